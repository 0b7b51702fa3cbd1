/*
 * Overlays four exponential moving averages of the close on the price pane, one for each of the
 * period parameters P1 to P4. Each series is named so it can be told apart in the returned
 * package, and the four are returned in parameter order.
 */
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO {
    [UserCategory(@"Trend Indicators")]
    [PanePlacement(Overlay = true)]
    public class EMA4 : FormulaBase {

        public double P1;
        public double P2;
        public double P3;
        public double P4;

        /// <summary>
        /// Defaults are 5, 10, 20 and 60, and each period is bounded from 1 to 300.
        /// </summary>
        public EMA4() {
            AddParam("P1","5","1","300","");
            AddParam("P2","10","1","300","");
            AddParam("P3","20","1","300","");
            AddParam("P4","60","1","300","");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            PANE("MAIN");

            // Each line smooths CLOSE over its own period. The periods are independent of one
            // another, so they need not be in ascending order.
            var MA1 = (EMA(CLOSE, P1));
            MA1.Name = "MA1";
            var MA2 = (EMA(CLOSE, P2));
            MA2.Name = "MA2";
            var MA3 = (EMA(CLOSE, P3));
            MA3.Name = "MA3";
            var MA4 = (EMA(CLOSE, P4));
            MA4.Name = "MA4";

            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4 }, "");
        }

        public override string LongName {
            get {
                return "Exponential Moving Averages";
            }
        }

        public override string Description {
            get {
                return "A ribbon of 4 exponential moving averages.";
            }
        }

    }
}
