/*
 * Builds the same per-bar score and ten-length count as its siblings to get Total on a 0–100
 * scale, but fires Event when Total falls below its own 3-bar average rather than below a fixed
 * level. Each AB line averages the score over 4, 8, … 40 bars, smooths it twice more with 2-bar
 * averages and yields 1 when the result is above 50. Only Event is returned.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_4_Thru_40_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Buyers_4_Thru_40_XBS () { }
        public override FormulaPackage Run (IDataProvider DP)
        {
            DataProvider = DP;
			// The division by the range is guarded: a zero-range bar takes 50. Because the test is
			// strict, a window made only of such bars sets the flag to 0.
			FormulaData AB5 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 4.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB5.Name = "AB5";  
			FormulaData AB10 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 8.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB10.Name = "AB10";  
			FormulaData AB15 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 12.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB15.Name = "AB15";  
			FormulaData AB20 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 16.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB20.Name = "AB20";  
			FormulaData AB25 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 20.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB25.Name = "AB25";  
			FormulaData AB30 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 24.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB30.Name = "AB30";  
			FormulaData AB35 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 28.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB35.Name = "AB35";  
			FormulaData AB40 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 32.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB40.Name = "AB40";  
			FormulaData AB45 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 36.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB45.Name = "AB45";  
			FormulaData AB50 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 40.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB50.Name = "AB50";  
			
			FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10.0; Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");                                   
			// TotalA is the reference line for Event in this variant; for example, Totals of 70,
			// 80 and 90 give TotalA = 80 on the third bar.
			FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Fires when Total drops under TotalA. After 70, 80, 90, a fourth Total of 60 gives
			// TotalA = (80+90+60)/3 ≈ 76.7, so Total moves from above its average to below it.
			FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");        
			return new FormulaPackage (new [] { Event }, "");
        }   
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return  ""; } }
    }
}
