/*
 * Builds an oscillator from two smoothed stochastics (34 and 68 bars) and a 2-period RSI, and
 * scales their blend to roughly -10..10 as Bull. It derives a Bear line from weighted averages of
 * Bull, flags volume spikes, and shades fixed zones and the gap between the lines.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Savage_3: FormulaBase
{
	public override string LongName => "Osc";
	public override string Description => "";

	public HK_Savage_3()	{	}

	public override FormulaPackage Run (IDataProvider DP)
	{
		DataProvider = DP;
	
		FormulaData K1 = (C - LLV(L, 34))/(HHV(H, 34) - LLV(L, 34))*100;
		K1.Name = "K1";
		FormulaData D1 = MA(K1, 5);
		D1.Name = "D1";
		D1.SetAttrs("Width2,ColorBlack");
		FormulaData K2 = (C - LLV(L, 68))/(HHV(H, 68) - LLV(L, 68))*100;
		K2.Name = "K2";
		FormulaData D2 = MA(K2, 5);
		D2.Name = "D2";
		D2.SetAttrs("Width2,ColorBlack");
		FormulaData R1 = FML(DP, "RSI(2)[RSI]");
		R1.Name = "R1";
		// Clamps to -100..100, then centres on 50 and divides by 50.01, so 100 maps to about
		// 0.9998 and 0 to about -0.9998.
		FormulaData S1 = (MAX(-100, MIN(100, D1)) - 50)/50.01;
		S1.Name = "S1";
		FormulaData S2 = (MAX(-100, MIN(100, D2)) - 50)/50.01;
		S2.Name = "S2";
		FormulaData S3 = (MAX(-100, MIN(100, R1)) - 50)/50.01;
		S3.Name = "S3";

		FormulaData Bull = EMA((S1 + S2 + S3)/3, 1) * 10;
		Bull.Name = "Bull";
		Bull.SetAttrs("Width2,ColorGreen");
		// Below 1.5 this uses a 20-bar weighted average, otherwise a 10-bar one; with Bull at 4
		// and a 10-bar average of 3, Bear is 1.5 and BearRed is -2.5.
		FormulaData Bear = IF(Bull < 1.5, WMA(Bull, 20) - 1.5, WMA(Bull, 10) - 1.5);
		Bear.Name = "SpdChng";
		FormulaData BearRed = Bear - Bull;
		BearRed.Name = "Bear";
		BearRed.SetAttrs("Width2,ColorRed");

		FormulaData AVol = SMA(VOLUME, 20);
		AVol.Name = "AVol";
		// Volume as a percentage above the 20-bar average one bar back; an average of 1000 and
		// volume of 1600 give 60, which sets PDot.
		FormulaData PVol = (VOLUME - REF(AVol, 1))/REF(AVol, 1)*100;
		PVol.Name = "PVol";
		FormulaData PDot = PVol >= 60;
		PDot.Name = "PDot";
		PDot.SetAttrs("colorBlue");
	
		// Fixed bands at 8..9 and -8..-9 mark the levels beyond which OBGr and OBRd fill.
		FormulaData UB = FILLRGN(1, 8, 9);
		UB.SetAttrs("Brush#80FFFF00");
		FormulaData LB = FILLRGN(1, -8, -9);
		LB.SetAttrs("Brush#80FFFF00");
		FormulaData PB = FILLRGN(1, PDot, 0);
		PB.SetAttrs("Brush#FF0000FF");
		FormulaData BGr = FILLRGN(Bull >= BearRed, Bull, BearRed);
		BGr.SetAttrs("Brush#20008000");
		FormulaData BRd = FILLRGN(Bull < BearRed, Bull, BearRed);
		BRd.SetAttrs("Brush#20FF0000");
		FormulaData OBGr = FILLRGN(Bull > 8, Bull, 8);
		OBGr.SetAttrs("Brush#90008000");
		FormulaData OBRd = FILLRGN(Bull < -8, Bull, -8);
		OBRd.SetAttrs("Brush#90FF0000");
	
		return new FormulaPackage(new FormulaData[]{
			Bull, BearRed, PDot, UB, LB, PB, BGr, BRd, OBGr, OBRd
		},"");
	}
}

}
