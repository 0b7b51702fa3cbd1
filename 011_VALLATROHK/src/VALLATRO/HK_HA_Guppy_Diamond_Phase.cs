/*
 * Sorts each bar into one of six phases by how three average spreads are ordered, and shades a
 * band for that phase. M1, M2 and M3 each subtract a long MA of HC from a shorter one, pairing 3
 * with 30, 8 with 40 and 12 with 50. Each phase series tests one of the six strict orderings of
 * M1, M2 and M3. On a bar with three distinct values exactly one phase is non-zero, and any tie
 * leaves all six at zero. Only the six FILLRGN regions are returned. Rising phases fill upward
 * from 0 to 1, 2 or 3, and falling ones fill downward to -1, -2 or -3.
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
public class HK_HA_Guppy_Diamond_Phase : FormulaBase
{
	public HK_HA_Guppy_Diamond_Phase ()
	{
	}
	public override FormulaPackage Run (Scripting.DataProvider.IDataProvider DP)
	{
		DataProvider = DP;
		FormulaData HC = STOCKHEIKINASHI;
		HC.Name = "HC";
		FormulaData M1 = MA (HC, 3) - MA (HC, 30);
		M1.Name = "M1";
		FormulaData M2 = MA (HC, 8) - MA (HC, 40);
		M2.Name = "M2";
		FormulaData M3 = MA (HC, 12) - MA (HC, 50);
		M3.Name = "M3";
		FormulaData RecP = IF (M2 < M3 & M1 < M3 & M1 > M2, 1, 0);
		RecP.Name = "RecP";
		RecP.SetAttrs ("ColorLightGreen");
		FormulaData WarnP = IF (M2 > M3 & M1 > M3 & M1 < M2, -1, 0);
		WarnP.Name = "WarnP";
		WarnP.SetAttrs ("ColorOrange");
		// Example: M1 5, M2 2 and M3 3 give M2 < M3 < M1, so AcumP is 2 and the other five phases
		// are 0.
		FormulaData AcumP = IF (M2 < M3 & M1 > M3 & M1 > M2, 2, 0);
		AcumP.Name = "AcumP";
		AcumP.SetAttrs ("ColorGreen");
		FormulaData DispP = IF (M2 > M3 & M1 < M3 & M1 < M2, -2, 0);
		DispP.Name = "DispP";
		DispP.SetAttrs ("ColorRed");
		FormulaData BullP = IF (M2 > M3 & M1 > M3 & M1 > M2, 3, 0);
		BullP.Name = "BullP";
		BullP.SetAttrs ("ColorDarkGreen");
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
