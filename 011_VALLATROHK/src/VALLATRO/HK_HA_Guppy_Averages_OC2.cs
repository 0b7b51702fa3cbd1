/*
 * Plots twelve exponential averages of one price series so that a fast group and a slow group can
 * be compared on the same chart. Run reads the candle series from STOCKHEIKINASHI and takes its O
 * sub-series. It averages that with HC into Price, and every average is then built from Price. The
 * six short periods (3 to 15) are coloured blue and the six long periods (30 to 60) red. The
 * package returns them short group first, then long, each in ascending period order.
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
public class HK_HA_Guppy_Averages_OC2 : FormulaBase
{
	public HK_HA_Guppy_Averages_OC2 ()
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
		// Price is the midpoint of HO and HC on each bar; for HO 10 and HC 12 it is 11.
		FormulaData Price = (HO + HC) / 2;
		Price.Name = "Price";
		//////////////////////////////////////////////////////////
		// Short-term Averages
		//////////////////////////////////////////////////////////
		FormulaData A1 = EMA (Price, 3);
		A1.Name = "A1";
		A1.SetAttrs ("ColorBlue");
		FormulaData A2 = EMA (Price, 5);
		A2.Name = "A2";
		A2.SetAttrs ("ColorBlue");
		FormulaData A3 = EMA (Price, 8);
		A3.Name = "A3";
		A3.SetAttrs ("ColorBlue");
		FormulaData A4 = EMA (Price, 10);
		A4.Name = "A4";
		A4.SetAttrs ("ColorBlue");
		FormulaData A5 = EMA (Price, 12);
		A5.Name = "A5";
		A5.SetAttrs ("ColorBlue");
		FormulaData A6 = EMA (Price, 15);
		A6.Name = "A6";
		A6.SetAttrs ("ColorBlue");
		//////////////////////////////////////////////////////////
		// Long-term Averages
		//////////////////////////////////////////////////////////
		FormulaData B1 = EMA (Price, 30);
		B1.Name = "B1";
		B1.SetAttrs ("ColorRed");
		FormulaData B2 = EMA (Price, 35);
		B2.Name = "B2";
		B2.SetAttrs ("ColorRed");
		FormulaData B3 = EMA (Price, 40);
		B3.Name = "B3";
		B3.SetAttrs ("ColorRed");
		FormulaData B4 = EMA (Price, 45);
		B4.Name = "B4";
		B4.SetAttrs ("ColorRed");
		FormulaData B5 = EMA (Price, 50);
		B5.Name = "B5";
		B5.SetAttrs ("ColorRed");
		FormulaData B6 = EMA (Price, 60);
		B6.Name = "B6";
		B6.SetAttrs ("ColorRed");
		
		return new FormulaPackage (new FormulaData[] {A1,A2,A3,A4,A5,A6,B1,B2,B3,B4,B5,B6}, "");
	}
	public override string LongName {
		get {
			return "Averages";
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
