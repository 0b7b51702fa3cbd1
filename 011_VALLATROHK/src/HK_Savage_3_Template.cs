/*
 * Computes the same Bull, BearRed and PDot series as the oscillator, but returns coded signal
 * series built from them in place of the shaded areas.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Savage_3_Template: FormulaBase
{
	public override string LongName => "Template";
	public override string Description => "";

	public HK_Savage_3_Template()	{	}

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
		FormulaData S1 = (MAX(-100, MIN(100, D1)) - 50)/50.01;
		S1.Name = "S1";
		FormulaData S2 = (MAX(-100, MIN(100, D2)) - 50)/50.01;
		S2.Name = "S2";
		FormulaData S3 = (MAX(-100, MIN(100, R1)) - 50)/50.01;
		S3.Name = "S3";

		FormulaData Bull = EMA((S1 + S2 + S3)/3, 1) * 10;
		Bull.Name = "Bull";
		Bull.SetAttrs("Width2,ColorGreen");
		FormulaData Bear = IF(Bull < 1.5, WMA(Bull, 20) - 1.5, WMA(Bull, 10) - 1.5);
		Bear.Name = "SpdChng";
		FormulaData BearRed = Bear - Bull;
		BearRed.Name = "Bear";
		BearRed.SetAttrs("Width2,ColorRed");

		FormulaData AVol = SMA(VOLUME, 20);
		AVol.Name = "AVol";
		FormulaData PVol = (VOLUME - REF(AVol, 1))/REF(AVol, 1)*100;
		PVol.Name = "PVol";
		FormulaData PDot = PVol >= 60;
		PDot.Name = "PDot";
		PDot.SetAttrs("colorBlue");
	
		// 1 on a bar where Bull crosses above BearRed, -1 where it crosses below, otherwise 0.
		FormulaData BSsig = IF(CROSSABOVE(Bull, BearRed), 1, IF(CROSSBELOW(Bull, BearRed), -1, 0));
		BSsig.Name = "BSsig";
		
		// Unlike BSsig, this holds a value on every bar: 1 while Bull is at or above BearRed, -1
		// while it is below.
		FormulaData BorB = IF(Bull >= BearRed, 1, IF(Bull < BearRed, -1, 0));
		BorB.Name = "BorB";
		
		// The ±8 limits are inclusive here, so Bull at exactly 8 already gives 1.
		FormulaData OBOSsig = IF(Bull >= 8, 1, IF(Bull <= -8, -1, 0));
		OBOSsig.Name = "OBOSsig";
		
		// Absolute gap between the lines; Bull at 4 and BearRed at -2.5 give 6.5.
		FormulaData Diff = ABS(Bull - BearRed);
		Diff.Name = "Diff";
	
		return new FormulaPackage(new FormulaData[]{
			Bull, BearRed, PDot, BSsig, BorB, OBOSsig, Diff
		},"");
	}
}

}
