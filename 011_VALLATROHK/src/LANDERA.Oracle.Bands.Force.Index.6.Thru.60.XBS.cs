/*
 * Builds the same ten-flag Total as the other 6 to 60 file, from EMA periods 6 through 60 in steps
 * of 6. It then marks the bars where Total crosses below TotalA instead of a fixed level.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Force_Index_6_Thru_60_XBS() {}

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Every flag below depends on this product of V and the change of C against REF(C,1).
            var RAW = V * (C - REF (C,1));
            
            RAW.Name = "RAW";

          // Only the sign of each average matters here: positive or zero gives 1, negative gives
          // 0.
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

          // Scaling by 10 turns the count of set flags into a value from 0 to 100; for example,
          // three set flags give 30.
          var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
          Total.Name    = "Total";
          Total.SetAttrs("Width2,ColorBlack");

          var TotalA = MA(Total, 3);
          TotalA.Name   = "TotalA";
          TotalA.SetAttrs("Width2,ColorRed");

          // The test is against TotalA, which is derived from Total itself by MA with 3, rather
          // than against the fixed 50 used by the XB50 variant.
          var Event  = CROSSBELOW(Total, TotalA);
          Event.Name = "Event";
          Event.SetAttrs("ColorRed");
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
