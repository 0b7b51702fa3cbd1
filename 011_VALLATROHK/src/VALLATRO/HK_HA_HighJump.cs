/*
 * Measures how far each candle high stands from three moving averages of HC and sums the three
 * percentages into HighJump. Up and DN shade the area between HighJump and zero on bars where it
 * is positive or negative. HHVal and LLVal trace its highest and lowest value over the last 200
 * bars, giving an envelope for the oscillator.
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
public class HK_HA_HighJump : FormulaBase
{
	public HK_HA_HighJump ()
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
		FormulaData MA17 = MA (HC, 17);
		MA17.Name = "MA17";
		FormulaData MA50 = MA (HC, 50);
		MA50.Name = "MA50";
		FormulaData MA200 = MA (HC, 200);
		MA200.Name = "MA200";
		// Each PCT is the high's distance from its MA as a percent of that MA. HH 110 with MA17
		// 100 gives PCT17 10, and a high below the MA gives a negative value.
		FormulaData PCT17 = 100 * (HH - MA17) / MA17;
		PCT17.Name = "PCT17";
		FormulaData PCT50 = 100 * (HH - MA50) / MA50;
		PCT50.Name = "PCT50";
		FormulaData PCT200 = 100 * (HH - MA200) / MA200;
		PCT200.Name = "PCT200";
		FormulaData HighJump = PCT17 + PCT50 + PCT200;
		HighJump.Name = "HighJump";
		FormulaData Up = FILLRGN (HighJump > 0, HighJump, 0);
		Up.Name = "Up";
		Up.SetAttrs ("ExtendLR,Brush#2087CEFA");
		FormulaData DN = FILLRGN (HighJump < 0, HighJump, 0);
		DN.Name = "DN";
		DN.SetAttrs ("ExtendLR,Brush#2087CEFA");
		FormulaData HHVal = HHV (HighJump, 200);
		HHVal.Name = "HHVal";
		HHVal.SetAttrs ("Width2,ColorBlack");
		FormulaData LLVal = LLV (HighJump, 200);
		LLVal.Name = "LLVal";
		LLVal.SetAttrs ("Width2,ColorBlack");
		
		return new FormulaPackage (new FormulaData[] {HighJump,Up,DN,HHVal,LLVal}, "");
	}
	public override string LongName {
		get {
			return "High Jump";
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
