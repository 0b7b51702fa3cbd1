/*
 * Counts how many of ten close-to-close percent changes are zero or positive, using lookbacks 7 to
 * 70 bars in steps of 7, and scales the count to a 0–100 score. MA over 3 bars gives a smoothed
 * copy of the score. The one series handed back, Event, marks bars where the raw score crosses
 * above that smoothed copy.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_7_Thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v1_7_Thru_70_LANDANIX()
	    {
	
	    }

        public override FormulaPackage Run(IDataProvider DP)
	    {
		    // Set first so that every CLOSE-based expression below is built after the provider is
		    // in place.
		    this.DataProvider = DP;
			
			// Change against the close 7 bars back, in percent. The next nine lines use 14, 21, …
			// 70 bars, although their labels read ROC10 to ROC50.
			var ROC5 = (CLOSE - REF(CLOSE, 7)) / REF(CLOSE, 7) * 100; ROC5.Name = "ROC5";
			var ROC10 = (CLOSE - REF(CLOSE, 14)) / REF(CLOSE, 14) * 100; ROC10.Name = "ROC10";
			var ROC15 = (CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21) * 100; ROC15.Name = "ROC15";
			var ROC20 = (CLOSE - REF(CLOSE, 28)) / REF(CLOSE, 28) * 100; ROC20.Name = "ROC20";
			var ROC25 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * 100; ROC25.Name = "ROC25";
			var ROC30 = (CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42) * 100; ROC30.Name = "ROC30";
			var ROC35 = (CLOSE - REF(CLOSE, 49)) / REF(CLOSE, 49) * 100; ROC35.Name = "ROC35";
			var ROC40 = (CLOSE - REF(CLOSE, 56)) / REF(CLOSE, 56) * 100; ROC40.Name = "ROC40";
			var ROC45 = (CLOSE - REF(CLOSE, 63)) / REF(CLOSE, 63) * 100; ROC45.Name = "ROC45";
			var ROC50 = (CLOSE - REF(CLOSE, 70)) / REF(CLOSE, 70) * 100; ROC50.Name = "ROC50";

			// The test is >= 0, so an unchanged close is scored the same as a rise.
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

			// Each set flag adds 10. For example, four non-negative changes out of ten give 40,
			// and all ten give 100.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			var TotalA = MA(Total, 3d); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// Only this crossing series goes into the returned FormulaPackage.
			var Event = CROSSABOVE(Total, TotalA); Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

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
