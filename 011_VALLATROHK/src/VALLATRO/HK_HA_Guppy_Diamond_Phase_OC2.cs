/*
 * Computes the same six-phase classification as the Phase formula built on HC, but every moving
 * average here is taken over Price, the midpoint of HO and HC. The three spreads M1, M2 and M3
 * subtract a long MA from a shorter one (3 and 30, 8 and 40, 12 and 50). The six IF series each
 * test one strict ordering of the spreads. One FILLRGN band per phase is returned, stacked at
 * heights 1 to 3 above zero or -1 to -3 below it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using Scripting = JalveVel.Edge.Scripting;
using FormulaParamType = JalveVel.Edge.Scripting.FormulaParamType;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO
{
namespace LANDERA
{
[UserCategory("LANDERA")]
public class HK_HA_Guppy_Diamond_Phase_OC2 : FormulaBase
{
	public HK_HA_Guppy_Diamond_Phase_OC2 ()
	{
	}
	public override FormulaPackage Run (Scripting.DataProvider.IDataProvider DP)
	{
		DataProvider = DP;
		FormulaData HC = STOCKHEIKINASHI;
		HC.Name = "HC";
		FormulaData HO = HC ["O"];
		HO.Name = "HO";
		FormulaData HH = HC ["H"];
		HH.Name = "HH";
		FormulaData HL = HC ["L"];
		HL.Name = "HL";
		FormulaData Price = (HO + HC) / 2;
		Price.Name = "Price";
		FormulaData M1 = MA (Price, 3) - MA (Price, 30);
		M1.Name = "M1";
		FormulaData M2 = MA (Price, 8) - MA (Price, 40);
		M2.Name = "M2";
		FormulaData M3 = MA (Price, 12) - MA (Price, 50);
		M3.Name = "M3";
		// Each IF tests one of the six orderings of three values, so with distinct spreads only
		// one phase is non-zero per bar. RecP holds for M2 < M1 < M3.
		FormulaData RecP = IF (M2 < M3 & M1 < M3 & M1 > M2, 1, 0);
		RecP.Name = "RecP";
		RecP.SetAttrs ("ColorLightGreen");
		FormulaData WarnP = IF (M2 > M3 & M1 > M3 & M1 < M2, -1, 0);
		WarnP.Name = "WarnP";
		WarnP.SetAttrs ("ColorOrange");
		FormulaData AcumP = IF (M2 < M3 & M1 > M3 & M1 > M2, 2, 0);
		AcumP.Name = "AcumP";
		AcumP.SetAttrs ("ColorGreen");
		FormulaData DispP = IF (M2 > M3 & M1 < M3 & M1 < M2, -2, 0);
		DispP.Name = "DispP";
		DispP.SetAttrs ("ColorRed");
		FormulaData BullP = IF (M2 > M3 & M1 > M3 & M1 > M2, 3, 0);
		BullP.Name = "BullP";
		BullP.SetAttrs ("ColorDarkGreen");
		// BearP holds when M1 < M2 < M3, the shortest spread lowest; for example M1 -4, M2 -2 and
		// M3 -1 give -3.
		FormulaData BearP = IF (M2 < M3 & M1 < M3 & M1 < M2, -3, 0);
		BearP.Name = "BearP";
		BearP.SetAttrs ("ColorDarkRed");
		FormulaData PlotUp1 = FILLRGN (RecP, 0, 1);
		PlotUp1.Name = "PlotUp1";
		PlotUp1.SetAttrs ("ExtendLR,Brush#80ADFF2F");
		FormulaData PlotUp2 = FILLRGN (AcumP, 0, 2);
		PlotUp2.Name = "PlotUp2";
		PlotUp2.SetAttrs ("ExtendLR,Brush#8000FF00");
		FormulaData PlotUp3 = FILLRGN (BullP, 0, 3);
		PlotUp3.Name = "PlotUp3";
		PlotUp3.SetAttrs ("ExtendLR,Brush#80008000");
		FormulaData PlotDn1 = FILLRGN (WarnP, -1, 0);
		PlotDn1.Name = "PlotDn1";
		PlotDn1.SetAttrs ("ExtendLR,Brush#80FFA500");
		FormulaData PlotDn2 = FILLRGN (DispP, -2, 0);
		PlotDn2.Name = "PlotDn2";
		PlotDn2.SetAttrs ("ExtendLR,Brush#80FF0000");
		FormulaData PlotDn3 = FILLRGN (BearP, -3, 0);
		PlotDn3.Name = "PlotDn3";
		PlotDn3.SetAttrs ("ExtendLR,Brush#808B008B");

		return new FormulaPackage (new FormulaData[] {PlotUp1,PlotUp2,PlotUp3,PlotDn1,PlotDn2,PlotDn3}, "");
	}
	public override string LongName {
		get {
			return "Phase";
		}
	}
	public override string Description {
		get {
			return "";
		}
	}
}
}
}
