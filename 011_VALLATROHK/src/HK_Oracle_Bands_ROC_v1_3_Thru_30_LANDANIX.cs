/*
 * Builds the same 0 to 100 momentum score as its sibling formulas: ten percent rate-of-change
 * series with lookbacks of 3 to 30 bars, each reduced to a 1/0 flag, summed and scaled by 10. It
 * also builds a 3-period moving average of that score. Unlike a fixed level, the event here fires
 * when the score crosses above its own average, so signals follow the score's recent direction.
 * Only that event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_3_Thru_30_LANDANIX : FormulaBase {
        public HK_Oracle_Bands_ROC_v1_3_Thru_30_LANDANIX() { }

        public override FormulaPackage Run(IDataProvider DP) {
            // Set before the series below, since they all pull bars through this provider.
            this.DataProvider = DP;

            // Each of these lines compares the close with REF(CLOSE, n) as a percent of the older
            // close. Only the lookback changes, 3 through 30.
            var roc5 = (((CLOSE - REF(CLOSE, 3.0)) / REF(CLOSE, 3.0)) * 100.0);
            roc5.Name = "ROC5";
            var roc10 = (((CLOSE - REF(CLOSE, 6.0)) / REF(CLOSE, 6.0)) * 100.0);
            roc10.Name = "ROC10";
            var roc15 = (((CLOSE - REF(CLOSE, 9.0)) / REF(CLOSE, 9.0)) * 100.0);
            roc15.Name = "ROC15";
            var roc20 = (((CLOSE - REF(CLOSE, 12.0)) / REF(CLOSE, 12.0)) * 100.0);
            roc20.Name = "ROC20";
            var roc25 = (((CLOSE - REF(CLOSE, 15.0)) / REF(CLOSE, 15.0)) * 100.0);
            roc25.Name = "ROC25";
            var roc30 = (((CLOSE - REF(CLOSE, 18.0)) / REF(CLOSE, 18.0)) * 100.0);
            roc30.Name = "ROC30";
            var roc35 = (((CLOSE - REF(CLOSE, 21.0)) / REF(CLOSE, 21.0)) * 100.0);
            roc35.Name = "ROC35";
            var roc40 = (((CLOSE - REF(CLOSE, 24.0)) / REF(CLOSE, 24.0)) * 100.0);
            roc40.Name = "ROC40";
            var roc45 = (((CLOSE - REF(CLOSE, 27.0)) / REF(CLOSE, 27.0)) * 100.0);
            roc45.Name = "ROC45";
            var roc50 = (((CLOSE - REF(CLOSE, 30.0)) / REF(CLOSE, 30.0)) * 100.0);
            roc50.Name = "ROC50";
            // A change of exactly zero maps to 1 through the >= test.
            var A5 = IF((roc5 >= 0), 1.0, 0.0);
            A5.Name = "A5";
            var A10 = IF((roc10 >= 0), 1.0, 0.0);
            A10.Name = "A10";
            var A15 = IF((roc15 >= 0), 1.0, 0.0);
            A15.Name = "A15";
            var A20 = IF((roc20 >= 0), 1.0, 0.0);
            A20.Name = "A20";
            var A25 = IF((roc25 >= 0), 1.0, 0.0);
            A25.Name = "A25";
            var A30 = IF((roc30 >= 0), 1.0, 0.0);
            A30.Name = "A30";
            var A35 = IF((roc35 >= 0), 1.0, 0.0);
            A35.Name = "A35";
            var A40 = IF((roc40 >= 0), 1.0, 0.0);
            A40.Name = "A40";
            var A45 = IF((roc45 >= 0), 1.0, 0.0);
            A45.Name = "A45";
            var A50 = IF((roc50 >= 0), 1.0, 0.0);
            A50.Name = "A50";
            // Ten flags times 10 give a score in tens from 0 to 100. For example, four rising
            // lookbacks score 40.
            var Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Averages the last three score values. Scores of 40, 40 and 70 give 50, so the latest
            // 70 sits above its average.
            var TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Compares against the moving series rather than a constant. A jump like the 40, 40,
            // 70 case above puts the score over its average.
            var _val = CROSSABOVE(Total, TotalA);
            _val.Name = "Event";
            _val.SetAttrs("ColorGreen");
            // Only the crossing events are handed back, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { _val }, "");
        }

        public override string LongName {
            get {
                return "Event";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
}
