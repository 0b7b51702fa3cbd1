/*
 * Flags bars where the score crosses above its 3-bar moving average. Here the EMA periods are 12
 * to 120 in steps of 12, so each vote reacts a little more slowly than in the period-11 set. Total
 * is ten times the number of EMAs of RAW that are at or above zero.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Force_Index_12_Thru_120_LANDANIX : JalveVel.Edge.Scripting.FormulaBase {
	 public HK_Oracle_Bands_Force_Index_12_Thru_120_LANDANIX() : base () { }
	 public override FormulaPackage Run(IDataProvider DP)
	{
	 DataProvider = DP;
	FormulaData RAW = V*(C-REF(C,1));RAW.Name = "RAW";
	// The comparison uses >= 0, so an EMA that sits exactly at zero votes 1 rather than 0.
	FormulaData A5 = IF(EMA(RAW,12)>=0,1,0);A5.Name = "A5";
	FormulaData A10 = IF(EMA(RAW,24)>=0,1,0);A10.Name = "A10";
	FormulaData A15 = IF(EMA(RAW,36)>=0,1,0);A15.Name = "A15";
	FormulaData A20 = IF(EMA(RAW,48)>=0,1,0);A20.Name = "A20";
	FormulaData A25 = IF(EMA(RAW,60)>=0,1,0);A25.Name = "A25";
	FormulaData A30 = IF(EMA(RAW,72)>=0,1,0);A30.Name = "A30";
	FormulaData A35 = IF(EMA(RAW,84)>=0,1,0);A35.Name = "A35";
	FormulaData A40 = IF(EMA(RAW,96)>=0,1,0);A40.Name = "A40";
	FormulaData A45 = IF(EMA(RAW,108)>=0,1,0);A45.Name = "A45";
	FormulaData A50 = IF(EMA(RAW,120)>=0,1,0);A50.Name = "A50";
	// The sum of the votes runs from 0 to 10, and multiplying by 10 turns it into a 0-to-100
	// scale. For example, three non-negative EMAs give 30.
	FormulaData Total = (((((((((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10))))))));
	Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
	FormulaData TotalA = MA(Total,3);
	TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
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
