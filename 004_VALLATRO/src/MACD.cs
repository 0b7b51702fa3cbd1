/*
 * Computes MACD on closing prices in a sub-pane. The MACD line is the gap between a fast and a
 * slow EMA, the signal line is an EMA of that gap, and the histogram is their difference. The
 * three series are built in that order because each later one reads the earlier ones.
 */
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO {
    [UserCategory(@"Trend Indicators")]
    [PanePlacement(Overlay = false)]
    public class MACD : FormulaBase {

        public double FASTPERIOD;
        public double SLOWPERIOD;
        public double M;

        public MACD() {
            AddParam("FASTPERIOD","12","1","1000","");
            AddParam("SLOWPERIOD","26","1","1000","");
            AddParam("M","9","1","1000","");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            PANE("SUB");

            // A fast EMA of 101.5 and a slow EMA of 100 give 1.5. The value stays positive while
            // the fast average is above the slow one.
            var MACD = (EMA(CLOSE, FASTPERIOD) - EMA(CLOSE, SLOWPERIOD));
            MACD.Name = "MACD";
            // Smooths the MACD series over M bars, with a default of 9.
            var SIG = (EMA(MACD, M));
            SIG.Name = "SIG";
            // With MACD at 1.5 and SIG at 1.2, the bar is 0.3. It changes sign where MACD crosses
            // SIG.
            var HIST = (MACD - SIG);
            HIST.Name = "HIST";
            // Sets the histogram to be drawn as sticks rather than as a line.
            HIST.SetAttrs(" COLORSTICK");

            return new FormulaPackage(new FormulaData[] { MACD, SIG, HIST }, "");
        }

        public override string LongName {
            get {
                return "Moving Average Convergence Divergence";
            }
        }

        public override string Description {
            get {
                return "The MACD indicator was created by Gerald Appel in the 1960s. It shows the difference between a fast and a slow exponential moving average of closing prices. MACD is a trend following indicator, and is designed to identify trend changes.\nThree types of trading signals are generated:\nMACD line crossing the signal line\nMACD line crossing 0\nDivergence between price and histogram, or between MACD line and price";
            }
        }

    }

}
