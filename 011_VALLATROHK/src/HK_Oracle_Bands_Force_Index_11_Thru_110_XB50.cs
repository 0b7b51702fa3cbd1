/*
 * Flags bars where a score falls through the fixed level 50. The score counts how many of ten EMAs
 * of RAW are at or above zero, using periods 11 through 110 in steps of 11. That count is then
 * scaled by ten. Only the Event series goes into the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Force_Index_11_Thru_110_XB50 : JalveVel.Edge.Scripting.FormulaBase {
	 public HK_Oracle_Bands_Force_Index_11_Thru_110_XB50() : base () { }
	 public override FormulaPackage Run(IDataProvider DP)
	{
	 DataProvider = DP;
	FormulaData RAW = V*(C-REF(C,1));RAW.Name = "RAW";
	FormulaData A5 = IF(EMA(RAW,11)>=0,1,0);A5.Name = "A5";
	FormulaData A10 = IF(EMA(RAW,22)>=0,1,0);A10.Name = "A10";
	FormulaData A15 = IF(EMA(RAW,33)>=0,1,0);A15.Name = "A15";
	FormulaData A20 = IF(EMA(RAW,44)>=0,1,0);A20.Name = "A20";
	FormulaData A25 = IF(EMA(RAW,55)>=0,1,0);A25.Name = "A25";
	FormulaData A30 = IF(EMA(RAW,66)>=0,1,0);A30.Name = "A30";
	FormulaData A35 = IF(EMA(RAW,77)>=0,1,0);A35.Name = "A35";
	FormulaData A40 = IF(EMA(RAW,88)>=0,1,0);A40.Name = "A40";
	FormulaData A45 = IF(EMA(RAW,99)>=0,1,0);A45.Name = "A45";
	FormulaData A50 = IF(EMA(RAW,110)>=0,1,0);A50.Name = "A50";
	// Each vote is 0 or 1, so Total is a multiple of 10 between 0 and 100. For example, six
	// non-negative EMAs give 60.
	FormulaData Total = (((((((((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10))))))));
	Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
	FormulaData TotalA = MA(Total,3);
	TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
	// Because Total moves in steps of 10, a drop from 60 to 40 is one case that crosses below 50.
	FormulaData Event = CROSSBELOW(Total,50);
	Event.Name = "Event"; Event.SetAttrs("width2,colorRed");
	return new FormulaPackage(new FormulaData[] { Event }, "");
	 }
	public override string LongName
	{
		get{return "Event";}
	}
	public override string Description
	{
		get{return "";}
	}

	}
}
