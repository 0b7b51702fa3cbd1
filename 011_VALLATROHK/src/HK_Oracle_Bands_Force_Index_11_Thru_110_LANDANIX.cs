/*
 * Flags bars where a 0-to-100 score crosses above its own 3-bar moving average. RAW is V times the
 * change in C against REF(C,1). Ten EMAs of RAW, with periods 11 to 110 in steps of 11, each vote
 * 1 or 0, and ten times the sum of the votes becomes Total. Run returns only the Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Force_Index_11_Thru_110_LANDANIX : JalveVel.Edge.Scripting.FormulaBase {
	 public HK_Oracle_Bands_Force_Index_11_Thru_110_LANDANIX() : base () { }
	 public override FormulaPackage Run(IDataProvider DP)
	{
	 DataProvider = DP;
	FormulaData RAW = V*(C-REF(C,1));RAW.Name = "RAW";
	// The >= counts an EMA of exactly zero as a vote of 1, so if RAW is zero on every bar, Total
	// comes out as 100.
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
	FormulaData Total = (((((((((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10))))))));
	Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
	FormulaData TotalA = MA(Total,3);
	TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
	// Example: Total 50, 50, 30 gives TotalA of about 43.3, with Total below it. If Total is 60 on
	// the next bar, TotalA is (50+30+60)/3 = 46.7, Total is now above it, and that bar is flagged.
	FormulaData Event = CROSSABOVE(Total,TotalA);
	Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");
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
