/*
 * Draws two Bollinger band sets on closing prices and shades the areas between them. A short band
 * (N1 bars, P deviations) is compared with a copy of itself shifted by REF. A long band (N2 bars,
 * inner PB and outer P deviations) frames the short band. Fills mark where the short band reaches
 * outside the long one and where the two moving averages cross. Run builds every series from the
 * provider it is given and returns them all as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Dual_Area_BB: FormulaBase
{
	public override string LongName => "Dual Bollinger Bands";
	public override string Description => "";

	/// <summary>
	/// Period and width inputs that Run reads; the constructor registers matching parameters with
	/// default values.
	/// </summary>
	public double N1,N2,P,PB;
	public HK_Dual_Area_BB()	
	{
		AddParam("N1", "20", "0", "100", "", FormulaParamType.Param);
		AddParam("N2", "60", "0", "100", "", FormulaParamType.Param);
		AddParam("P", "2", "0", "10", "", FormulaParamType.Param);
		AddParam("Pb", "1", "0", "100", "", FormulaParamType.Param);
	}

	public override FormulaPackage Run (IDataProvider DP)
	{
		DataProvider = DP;

		FormulaData MID1 = MA(CLOSE, N1);
		MID1.Name = "MID1";
		MID1.SetAttrs("width3,ColorGreen");
		// With MID1 at 100, P at 2 and a population deviation of 5, UPPER1 is 110 and LOWER1 is
		// 90.
		FormulaData UPPER1 = MID1 + P * STDP(CLOSE, N1);
		UPPER1.Name = "UPPER1";
		UPPER1.SetAttrs("Width3,ColorYellow");
		FormulaData LOWER1 = MID1 - P * STDP(CLOSE, N1);
		LOWER1.Name = "LOWER1";
		LOWER1.SetAttrs("Width3,ColorYellow");
		FormulaData RU1 = REF(UPPER1, -1);
		RU1.Name = "RU1";
		RU1.SetAttrs("Width3,ColorYellow");
		FormulaData RL1 = REF(LOWER1, -1);
		RL1.Name = "RL1";
		RL1.SetAttrs("Width3,ColorYellow");

		FormulaData TU1 = FILLRGN(UPPER1 > RU1, UPPER1, RU1);
		TU1.SetAttrs("Brush#80880000");
		FormulaData TL1 = FILLRGN(LOWER1 > RL1, LOWER1, RL1);
		TL1.SetAttrs("Brush#80880000");
		FormulaData TD1 = FILLRGN(UPPER1 < RU1, UPPER1, RU1);
		TD1.SetAttrs("Brush#50FFFF00");
		FormulaData TM1 = FILLRGN(LOWER1 < RL1, LOWER1, RL1);
		TM1.SetAttrs("Brush#50FFFF00");
		FormulaData BBUMx = MAX(UPPER1, RU1);
		BBUMx.Name = "BBUMx";
		FormulaData BBUMn = MIN(UPPER1, RU1);
		BBUMn.Name = "BBUMn";
		FormulaData BBLMx = MAX(LOWER1, RL1);
		BBLMx.Name = "BBLMx";
		FormulaData BBLMn = MIN(LOWER1, RL1);
		BBLMn.Name = "BBLMn";
		// BBLMx is the higher of the two lower lines and BBUMn the lower of the two upper lines,
		// so this fill covers the range that both the current and the shifted short bands share.
		FormulaData MCRS1 = FILLRGN(1, BBLMx, BBUMn);
		MCRS1.SetAttrs("Brush#50C0C0C0");
		
		
		FormulaData MID2 = MA(CLOSE, N2);
		MID2.Name = "MID2";
		MID2.SetAttrs("Width2,ColorRed");
		FormulaData UPPER21 = MID2 + PB * STDP(CLOSE, N2);
		UPPER21.Name = "UPPER21";
		UPPER21.SetAttrs("ColorBlue");
		FormulaData LOWER21 = MID2 - PB * STDP(CLOSE, N2);
		LOWER21.Name = "LOWER21";
		LOWER21.SetAttrs("ColorBlue");
		FormulaData UPPER2 = MID2 + P * STDP(CLOSE, N2);
		UPPER2.Name = "UPPER2";
		UPPER2.SetAttrs("ColorBlue");
		FormulaData LOWER2 = MID2 - P * STDP(CLOSE, N2);
		LOWER2.Name = "LOWER2";
		LOWER2.SetAttrs("ColorBlue");

		
		FormulaData MCR2 = FILLRGN(1, LOWER2, UPPER2);
		MCR2.SetAttrs("Brush#10D3D3D3");
		// On bars where UPPER1 is higher than UPPER2, this shades from BBUMn to UPPER2, the part
		// of the short band that reaches above the long band; BelowB mirrors it under LOWER2.
		FormulaData AboveB = FILLRGN(UPPER1 > UPPER2, BBUMn, UPPER2);
		AboveB.SetAttrs("Brush#95A9A9A9");
		FormulaData BelowB = FILLRGN(LOWER1 < LOWER2, BBLMx, LOWER2);
		BelowB.SetAttrs("Brush#95A9A9A9");
		FormulaData MidMA2 = FILLRGN(MID1 > MID2, MID1, MID2);
		MidMA2.SetAttrs("Brush#2000FF00");
		FormulaData MidMA1 = FILLRGN(MID1 < MID2, MID1, MID2);
		MidMA1.SetAttrs("Brush#20FF0000");
		
		return new FormulaPackage(new FormulaData[]{
	
			MID1,UPPER1,LOWER1,RU1,RL1,TU1,TL1,TD1,TM1,MCRS1,MID2,UPPER21,LOWER21,UPPER2,LOWER2,MCR2,AboveB,BelowB,MidMA2,MidMA1
		},"");
	}
}

}
