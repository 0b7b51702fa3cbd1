/*
 * Scores each bar by taking the percent change of the close over ten lookbacks, 6 to 60 bars in
 * steps of 6, and counting how many are zero or positive. That count, scaled to 0–100, is smoothed
 * with MA over 3 bars. The single returned series, Event, flags bars where the raw score crosses
 * below its smoothed line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v1_6_Thru_60_XBS()
	    {
	
	    }

        public override FormulaPackage Run(IDataProvider DP)
	    {
		    // Assigned before any series expression is built from CLOSE.
		    this.DataProvider = DP;


			// Percent change against the close 6 bars back. The ROC5 to ROC50 labels only number
			// the ten slots; the lookbacks actually run 6, 12, … 60.
			var ROC5 = (CLOSE - REF(CLOSE, 6)) / REF(CLOSE, 6) * 100; ROC5.Name = "ROC5";
			var ROC10 = (CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12) * 100; ROC10.Name = "ROC10";
			var ROC15 = (CLOSE - REF(CLOSE, 18)) / REF(CLOSE, 18) * 100; ROC15.Name = "ROC15";
			var ROC20 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100; ROC20.Name = "ROC20";
			var ROC25 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100; ROC25.Name = "ROC25";
			var ROC30 = (CLOSE - REF(CLOSE, 36)) / REF(CLOSE, 36) * 100; ROC30.Name = "ROC30";
			var ROC35 = (CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42) * 100; ROC35.Name = "ROC35";
			var ROC40 = (CLOSE - REF(CLOSE, 48)) / REF(CLOSE, 48) * 100; ROC40.Name = "ROC40";
			var ROC45 = (CLOSE - REF(CLOSE, 54)) / REF(CLOSE, 54) * 100; ROC45.Name = "ROC45";
			var ROC50 = (CLOSE - REF(CLOSE, 60)) / REF(CLOSE, 60) * 100; ROC50.Name = "ROC50";

			// A flat close counts as rising, because a change of exactly 0 still gives 1.
			var A5 = IF(ROC5 >= 0, 1, 0); A5.Name = "A5";
			var A10 = IF(ROC10 >= 0, 1, 0); A10.Name = "A10";
			var A15 = IF(ROC15 >= 0, 1, 0); A15.Name = "A15";
			var A20 = IF(ROC20 >= 0, 1, 0); A20.Name = "A20";
			var A25 = IF(ROC25 >= 0, 1, 0); A25.Name = "A25";
			var A30 = IF(ROC30 >= 0, 1, 0); A30.Name = "A30";
			var A35 = IF(ROC35 >= 0, 1, 0); A35.Name = "A35";
			var A40 = IF(ROC40 >= 0, 1, 0); A40.Name = "A40";
			var A45 = IF(ROC45 >= 0, 1, 0); A45.Name = "A45";
			var A50 = IF(ROC50 >= 0, 1, 0); A50.Name = "A50";

			// Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
			// non-negative changes give 70.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			var TotalA = MA(Total, 3d); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			 
			// Only Event is placed in the returned package.
			var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
			Event.SetAttrs("ColorRed"); 

		   FormulaPackage FP = new FormulaPackage(new FormulaData[] { Event },"");
		   
		   return FP;
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return "";  }
        }

 
    }
}
