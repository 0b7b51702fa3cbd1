/*
 * Scores ten EMA smoothings of one derived series, periods 6 to 60 in steps of 6, as 1 or 0 each.
 * It sums them into Total and marks the bars where Total crosses below 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_6_Thru_60_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Force_Index_6_Thru_60_XB50() {}

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // RAW is V times the difference between C and REF(C,1), and all ten flags are built
            // from this one series.
            var RAW = V * (C - REF (C,1));
            
            RAW.Name = "RAW";

          // A flag is 1 when its average is zero or above, so an average of exactly zero counts as
          // positive.
          var A5  = IF( EMA(RAW, 6)  >=  0, 1, 0);
          A5.Name = "A5";
          var A10 = IF( EMA(RAW, 12) >=  0, 1, 0);
          A10.Name = "A10";
          var A15 = IF( EMA(RAW, 18) >=  0, 1, 0);
          A15.Name = "A15";
          var A20 = IF (EMA(RAW, 24) >=  0, 1, 0);
          A20.Name = "A20";
          var A25 = IF (EMA(RAW, 30) >=  0, 1, 0);
          A25.Name = "A25";
          var A30 = IF (EMA(RAW, 36) >=  0, 1, 0);
          A30.Name = "A30";
          var A35 = IF (EMA(RAW, 42) >=  0, 1, 0);
          A35.Name = "A35";
          var A40 = IF (EMA(RAW, 48) >=  0, 1, 0);
          A40.Name = "A40";
          var A45 = IF (EMA(RAW, 54) >=  0, 1, 0);
          A45.Name = "A45";
          var A50 = IF (EMA(RAW, 60) >=  0, 1, 0);
          A50.Name = "A50";

          // Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10; for example, seven
          // flags set give 70.
          var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
          Total.Name    = "Total";
          Total.SetAttrs("Width2,ColorBlack");

          var TotalA = MA(Total, 3);
          TotalA.Name   = "TotalA";
          TotalA.SetAttrs("Width2,ColorRed");

          // Since Total only takes multiples of 10, the 50 level means exactly five of the ten
          // flags are set.
          var Event  = CROSSBELOW(Total, 50);
          Event.Name = "Event";
          Event.SetAttrs("ColorRed");
            // Only Event is placed in the package; RAW, the flags, Total and TotalA are not
            // returned.
            return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        #region IFormula Members

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion
    }
}
