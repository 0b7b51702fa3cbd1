/*
 * Builds an oscillator from ten exponential averages of volume times the one-bar close change.
 * Each average scores 1 when above zero and 1 when below. Weekly and daily up and down flags are
 * read by name from another formula. Up scores sum into a blue count and down scores into a red
 * count, with the gap between the two counts shaded. A 120-bar high of the prior blue count and a
 * 120-bar low of the prior red count frame retracement bands.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Code_Blue_Code_Red_Count_10_Force_Index: FormulaBase 
{
	/// <summary>
	/// Periods for the ten averages, each registered as a parameter in the constructor.
	/// </summary>
	public double FN1, FN2, FN3, FN4, FN5, FN6, FN7, FN8, FN9, FN10;

	public HK_Code_Blue_Code_Red_Count_10_Force_Index() : base()
	{
		// Each call gives a default, a lower bound and an upper bound. Defaults step by 3 from 3
		// to 30. FN10 is registered second, out of field order.
		AddParam("FN1", "3", "0", "100");
		AddParam("FN10", "30", "0", "1000");
		AddParam("FN2", "6", "0", "200");
		AddParam("FN3", "9", "0", "300");
		AddParam("FN4", "12", "0", "400");
		AddParam("FN5", "15", "0", "500");
		AddParam("FN6", "18", "0", "600");
		AddParam("FN7", "21", "0", "700");
		AddParam("FN8", "24", "0", "800");
		AddParam("FN9", "27", "0", "900");
	}

	public override string LongName
	{
		get { return "Osc"; }
	}

	public override string Description
	{
		get { return ""; }
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;
		// Scales each bar's close change by its volume. For example, volume 1000 with a close of
		// 50 after 49 gives 1000.
		FormulaData RAW = V * (C - REF(C, 1)); RAW.Name = "RAW";
		FormulaData F1 = EMA(RAW, FN1); F1.Name = "F1";
		FormulaData F2 = EMA(RAW, FN2); F2.Name = "F2";
		FormulaData F3 = EMA(RAW, FN3); F3.Name = "F3";
		FormulaData F4 = EMA(RAW, FN4); F4.Name = "F4";
		FormulaData F5 = EMA(RAW, FN5); F5.Name = "F5";
		FormulaData F6 = EMA(RAW, FN6); F6.Name = "F6";
		FormulaData F7 = EMA(RAW, FN7); F7.Name = "F7";
		FormulaData F8 = EMA(RAW, FN8); F8.Name = "F8";
		FormulaData F9 = EMA(RAW, FN9); F9.Name = "F9";
		FormulaData F10 = EMA(RAW, FN10); F10.Name = "F10";

		// A bar whose average is exactly zero scores 0 in both Up and Dn, so it adds to neither
		// count.
		FormulaData F1Up = IF(F1 > 0, 1, 0); F1Up.Name = "F1Up";
		FormulaData F1Dn = IF(F1 < 0, 1, 0); F1Dn.Name = "F1Dn";
		FormulaData F2Up = IF(F2 > 0, 1, 0); F2Up.Name = "F2Up";
		FormulaData F2Dn = IF(F2 < 0, 1, 0); F2Dn.Name = "F2Dn";
		FormulaData F3Up = IF(F3 > 0, 1, 0); F3Up.Name = "F3Up";
		FormulaData F3Dn = IF(F3 < 0, 1, 0); F3Dn.Name = "F3Dn";
		FormulaData F4Up = IF(F4 > 0, 1, 0); F4Up.Name = "F4Up";
		FormulaData F4Dn = IF(F4 < 0, 1, 0); F4Dn.Name = "F4Dn";
		FormulaData F5Up = IF(F5 > 0, 1, 0); F5Up.Name = "F5Up";
		FormulaData F5Dn = IF(F5 < 0, 1, 0); F5Dn.Name = "F5Dn";
		FormulaData F6Up = IF(F6 > 0, 1, 0); F6Up.Name = "F6Up";
		FormulaData F6Dn = IF(F6 < 0, 1, 0); F6Dn.Name = "F6Dn";
		FormulaData F7Up = IF(F7 > 0, 1, 0); F7Up.Name = "F7Up";
		FormulaData F7Dn = IF(F7 < 0, 1, 0); F7Dn.Name = "F7Dn";
		FormulaData F8Up = IF(F8 > 0, 1, 0); F8Up.Name = "F8Up";
		FormulaData F8Dn = IF(F8 < 0, 1, 0); F8Dn.Name = "F8Dn";
		FormulaData F9Up = IF(F9 > 0, 1, 0); F9Up.Name = "F9Up";
		FormulaData F9Dn = IF(F9 < 0, 1, 0); F9Dn.Name = "F9Dn";
		FormulaData F10Up = IF(F10 > 0, 1, 0); F10Up.Name = "F10Up";
		FormulaData F10Dn = IF(F10 < 0, 1, 0); F10Dn.Name = "F10Dn";


		FormulaData BWUp = FML(DP, "Bongo[BongoUp]#WEEK1"); BWUp.Name = "BWUp";
		FormulaData BWDn = FML(DP, "Bongo[BongoDn]#WEEK1"); BWDn.Name = "BWDn";
		FormulaData BDUp = FML(DP, "Bongo[BongoUp]#DAY1"); BDUp.Name = "BDUp";
		FormulaData BDDn = FML(DP, "Bongo[BongoDn]#DAY1"); BDDn.Name = "BDDn";

		// When the four external flags are 0 or 1, each count runs from 0 to 12. For example,
		// seven negative averages plus both down flags give CDR = 9.
		FormulaData CDR = BDDn + BWDn + F1Dn + F2Dn + F3Dn + F4Dn + F5Dn + F6Dn + F7Dn + F8Dn + F9Dn + F10Dn; CDR.Name = "CDR"; CDR.SetAttrs("Width2,ColorRed");
		FormulaData CDB = BDUp + BWUp + F1Up + F2Up + F3Up + F4Up + F5Up + F6Up + F7Up + F8Up + F9Up + F10Up; CDB.Name = "CDB"; CDB.SetAttrs("Width2,ColorBlue");

		// Both fills span the area between the two counts. The condition picks which brush is
		// used: CRED when CDB is above CDR, CBLUE when it is below.
		FormulaData CRED = FILLRGN(CDB > CDR, CDR, CDB); CRED.SetAttrs("Brush#450000FF");
		FormulaData CBLUE = FILLRGN(CDB < CDR, CDR, CDB); CBLUE.SetAttrs("Brush#45FF0000");

		// The one-bar shift leaves the current bar out of the 120-bar window. The top comes from
		// the blue count and the bottom from the red count.
		FormulaData hhv = HHV(REF(CDB, 1), 120); hhv.Name = "hl"; hhv.SetAttrs("Width2,ColorBlue");
		FormulaData llv = LLV(REF(CDR, 1), 120); llv.Name = "ll"; llv.SetAttrs("Width2,ColorBlue");
		FormulaData dist = hhv - llv; dist.Name = "dist";
		// Levels sit 23.6%, 38.2%, 50%, 61.8% and 76.4% of the way down from hhv. For example, hhv
		// 10 and llv 2 give dist 8, hf 8.112, cfh 6.944 and mid 6.
		FormulaData hf = hhv - (dist * .236); hf.Name = "hf";
		FormulaData cfh = hhv - (dist * .382); cfh.Name = "cfh";
		FormulaData mid = hhv - (dist * .5); mid.Name = "Mid"; mid.SetAttrs("ColorBlack");
		FormulaData cfl = hhv - (dist * .618); cfl.Name = "cfl";
		FormulaData lf = hhv - (dist * .764); lf.Name = "lf";

		// The condition 1 fills every bar. The three bands are hhv to hf, cfh to cfl, and llv to
		// lf.
		FormulaData ax_0 = FILLRGN(1, hhv, hf); ax_0.SetAttrs("ExtendLR,Brush#40FFA500");
		FormulaData ax_1 = FILLRGN(1, cfh, cfl); ax_1.SetAttrs("ExtendLR,Brush#60B0C4DE");
		FormulaData ax_2 = FILLRGN(1, llv, lf); ax_2.SetAttrs("ExtendLR,Brush#40FFA500");
		SETTEXTVISIBLE(hhv, false);
		SETTEXTVISIBLE(llv, false);
		SETTEXTVISIBLE(mid, false);
		SETTEXTVISIBLE(false);

		// The ten averages and their scores are named but are not part of the returned package.
		return new FormulaPackage(new FormulaData[] {CDR, CDB, CRED, CBLUE, hhv, llv, mid, ax_0, ax_1, ax_2},"");
	}

}
}
