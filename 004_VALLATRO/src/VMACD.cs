/*
 * Applies the MACD construction to VOLUME instead of the close, in a sub-pane. It takes a fast EMA
 * minus a slow EMA, then an EMA signal of that gap, then their difference as a histogram.
 */
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO {
    [UserCategory(@"Trend Indicators")]
    [PanePlacement(Overlay = false)]
    public class VMACD : FormulaBase {

        public double FASTPERIOD;
        public double SLOWPERIOD;
        public double M;

        public VMACD() {
            // The bounds differ from MACD: fast runs from 1 to 50, slow from 20 to 100, and M from
            // 1 to 50.
            AddParam("FASTPERIOD","12","1","50","");
            AddParam("SLOWPERIOD","26","20","100","");
            AddParam("M","9","1","50","");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            PANE("SUB");

            // Values are in volume units, so they scale with traded volume rather than with price.
            var MACD = (EMA(VOLUME, FASTPERIOD) - EMA(VOLUME, SLOWPERIOD));
            MACD.Name = "MACD";
            var SIG = (EMA(MACD, M));
            SIG.Name = "SIG";
            // The histogram changes sign where MACD crosses SIG.
            var HIST = (MACD - SIG);
            HIST.Name = "HIST";
            HIST.SetAttrs(" COLORSTICK");

            return new FormulaPackage(new FormulaData[] { MACD, SIG, HIST }, "");
        }

        public override string LongName {
            get {
                return "Volume Moving Average Convergence Divergence";
            }
        }

        public override string Description {
            get {
                return "A MACD of volume";
            }
        }

    }

}
