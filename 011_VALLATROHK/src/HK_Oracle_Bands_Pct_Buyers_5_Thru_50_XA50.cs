/*
 * Counts, across ten smoothing lengths from 5 to 50 bars in steps of 5, how many smoothed per-bar
 * scores sit above 50, and fires Event when that count, scaled to Total on 0–100, rises through
 * 50. The score puts (HIGH−OPEN)+(CLOSE−LOW) over twice the bar range, with a zero-range bar taken
 * as 50. Each length then gets two further 2-bar averages before the strict > 50 test.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_5_Thru_50_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Buyers_5_Thru_50_XA50 () { }
        public override FormulaPackage Run (IDataProvider DP)
        {
            DataProvider = DP;
			// In this variant the first average's length matches the number in each name, from 5
			// for AB5 to 50 for AB50.
			FormulaData AB5 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 5.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB5.Name = "AB5";  
			FormulaData AB10 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 10.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB10.Name = "AB10";  
			FormulaData AB15 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 15.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB15.Name = "AB15";  
			FormulaData AB20 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 20.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB20.Name = "AB20";  
			FormulaData AB25 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 25.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB25.Name = "AB25";  
			FormulaData AB30 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 30.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB30.Name = "AB30";  
			FormulaData AB35 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 35.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB35.Name = "AB35";  
			FormulaData AB40 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 40.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB40.Name = "AB40";  
			FormulaData AB45 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 45.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB45.Name = "AB45";  
			FormulaData AB50 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 50.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB50.Name = "AB50";  
			
			// Each flag adds 10, so Total takes only multiples of 10; six flags give 60.
			FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10.0; Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");                                   
			FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Fires on the bar where Total moves from below 50 to above it, for example 40 then
			// 60, and is drawn green.
			FormulaData Event = CROSSABOVE(Total, 50.0); Event.Name = "Event"; Event.SetAttrs("ColorGreen");              
			// Only Event is packaged; Total and TotalA are built and styled but not returned.
			return new FormulaPackage (new [] { Event }, "");
        }   
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return  ""; } }
    }
}
