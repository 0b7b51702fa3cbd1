/*
 * Scores ten EMA smoothings of one derived series, periods 7 to 70 in steps of 7, as 1 or 0 flags.
 * It sums them into Total and marks the bars where Total crosses above 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Force_Index_7_Thru_70_XA50() {}

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // All ten flags come from this one series, V times the change of C relative to
            // REF(C,1).
            var RAW = V * (C - REF (C,1));
            
            RAW.Name = "RAW";

          // IF with 1 and 0 turns each average into a flag: 1 for zero or above, 0 for negative.
          var A5  = IF( EMA(RAW, 7)  >=  0, 1, 0);
          A5.Name = "A5";
          var A10 = IF( EMA(RAW, 14) >=  0, 1, 0);
          A10.Name = "A10";
          var A15 = IF( EMA(RAW, 21) >=  0, 1, 0);
          A15.Name = "A15";
          var A20 = IF (EMA(RAW, 28) >=  0, 1, 0);
          A20.Name = "A20";
          var A25 = IF (EMA(RAW, 35) >=  0, 1, 0);
          A25.Name = "A25";
          var A30 = IF (EMA(RAW, 42) >=  0, 1, 0);
          A30.Name = "A30";
          var A35 = IF (EMA(RAW, 49) >=  0, 1, 0);
          A35.Name = "A35";
          var A40 = IF (EMA(RAW, 56) >=  0, 1, 0);
          A40.Name = "A40";
          var A45 = IF (EMA(RAW, 63) >=  0, 1, 0);
          A45.Name = "A45";
          var A50 = IF (EMA(RAW, 70) >=  0, 1, 0);
          A50.Name = "A50";

          // The sum counts set flags from 0 to 10, and the factor 10 maps that onto 0 to 100; for
          // example, six set flags give 60.
          var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
          Total.Name    = "Total";
          Total.SetAttrs("Width2,ColorBlack");

          var TotalA = MA(Total, 3);
          TotalA.Name   = "TotalA";
          TotalA.SetAttrs("Width2,ColorRed");

          // With Total moving in steps of 10, the 50 level corresponds to exactly five of the ten
          // averages being zero or above.
          var Event  = CROSSABOVE(Total, 50);
          Event.Name = "Event";
          Event.SetAttrs("ColorGreen");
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
