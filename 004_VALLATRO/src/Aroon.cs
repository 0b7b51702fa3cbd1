/*
 * Plots two lines in a separate pane, Up and Down, from how many bars back the highest high and
 * lowest low of the last N+1 bars lie. Run builds the two bar-count series, turns each into a
 * percentage of N, and returns Up and Down with fixed reference levels.
 */
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO {
    [UserCategory(@"Trend Indicators")]
    [PanePlacement(Overlay = false)]
    public class Aroon : FormulaBase {

        /// <summary>
        /// Lookback length read by Run. The window that is searched is N+1 bars, not N.
        /// </summary>
        public double N;

        public Aroon() {
            AddParam("N","25","2","1000","");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            PANE("SUB");

            // Bars whose close is NaN get NaN instead of a bar count. The NaN then carries through
            // the arithmetic into Up.
            var BSHH = IF(ISNAN(C), double.NaN, HHVBARS(H, N + 1));
            BSHH.Name = "BSHH";
            var BSLL = IF(ISNAN(C), double.NaN, LLVBARS(L, N + 1));
            BSLL.Name = "BSLL";
            // A BSHH of 1 gives (N-0)/N*100 = 100, and each further bar lowers Up by 100/N. With N
            // = 25 the step is 4, and a BSHH of 26 gives 0.
            var Up = ((N-(BSHH-1))/N)*100;
            Up.Name = "Up";
            Up.SetAttrs("colorgreen,width2");
            // Uses the same scale and step as Up, driven by the lowest-low bar count instead of
            // the highest-high one.
            var Down = ((N-(BSLL-1))/N)*100;
            Down.Name = "Down";
            Down.SetAttrs("colorred,width2");

            // Reference levels drawn across the 0 to 100 range that Up and Down span.
            SETHLINE(30, 50, 70);

            return new FormulaPackage(new FormulaData[] { Up, Down }, "");
        }

        public override string LongName {
            get {
                return "Aroon Indicator";
            }
        }

        public override string Description {
            get {
                // The (1 / # of periods) x 100 step in this text matches the 100/N step in the Up
                // and Down formulas.
                return "The Aroon system was developed by Tushar Chande to highlight the start of a new trend and to measure trend strength. The Aroon indicator consists of two lines, 'Aroon(up)' and 'Aroon(down)'. It takes a single parameter which is the number of time periods to use in the calculation. Aroon(up) is the amount of time (on a percentage basis) that has elapsed between the start of the time period and the point at which the highest price during that time period occurred. If the stock closes at a new high for the given period, Aroon(up) will be +100. For each subsequent period that passes without another new high, Aroon(up) moves down by an amount equal to (1 / # of periods) x 100. See also AroonOsc.";
            }
        }

    }

}
