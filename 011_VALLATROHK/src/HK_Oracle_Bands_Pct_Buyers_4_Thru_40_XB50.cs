/*
 * Scores each bar by where OPEN and CLOSE sit within its range, then checks at ten smoothing
 * lengths whether the smoothed score is above 50 and counts how many are. Run turns each length
 * into a 0/1 flag and sums the flags into Total, scaled to 0–100 in steps of 10. It returns only
 * Event, which marks bars where Total crosses down through 50.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_4_Thru_40_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Buyers_4_Thru_40_XB50 () { }
        public override FormulaPackage Run (IDataProvider DP)
        {
            // Assigned before the formulas below, since the price series they read come through
            // this provider.
            DataProvider = DP;
			// Per bar, (HIGH-OPEN)+(CLOSE-LOW) over twice the range gives 0–100. Example: O=10,
			// H=12, L=9, C=11 gives (2+2)/3/2*100 ≈ 66.7. A bar with HIGH equal to LOW counts as 50.
			FormulaData AB5 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 4.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB5.Name = "AB5";  
			// This line uses the same score and smoothing as AB5, with an 8-bar first average. The
			// lines through AB50 raise that length by 4 each, up to 40, and each is followed by
			// two 2-bar averages. The test is strict, so a smoothed score of exactly 50 gives 0.
			FormulaData AB10 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 8.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB10.Name = "AB10";  
			FormulaData AB15 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 12.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB15.Name = "AB15";  
			FormulaData AB20 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 16.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB20.Name = "AB20";  
			FormulaData AB25 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 20.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB25.Name = "AB25";  
			FormulaData AB30 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 24.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB30.Name = "AB30";  
			FormulaData AB35 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 28.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB35.Name = "AB35";  
			FormulaData AB40 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 32.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB40.Name = "AB40";  
			FormulaData AB45 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 36.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB45.Name = "AB45";  
			FormulaData AB50 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/2*100), 40.0), 2.0), 2.0) > 50.0, 1.0, 0.0); AB50.Name = "AB50";  
			
			// Ten flags times 10 gives 0–100; for example, seven lengths above 50 give Total = 70.
			FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10.0; Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");                                   
			FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Fires on a bar where Total moves from above 50 to below it, for example 60 then 40.
			FormulaData Event = CROSSBELOW(Total, 50.0); Event.Name = "Event"; Event.SetAttrs("ColorRed");
			return new FormulaPackage (new [] { Event }, "");
        }   
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return  ""; } }
    }
}
