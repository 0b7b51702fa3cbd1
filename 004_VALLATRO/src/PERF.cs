/*
 * Shows, in a sub-pane, the percentage change of each close measured against the first close of
 * the series. It takes no parameters.
 */
using System.Linq;
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO {
    [UserCategory(@"Trend Indicators")]
    [PanePlacement(Overlay = false)]
    public class PERF : FormulaBase {

        public PERF() {
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            PANE("SUB");

            // A first close of 50 and a current close of 55 give (55-50)/50*100 = 10. No Name is
            // set on this series.
            var PERF = ((C - C.FIRST)/C.FIRST*100);

            return new FormulaPackage(new FormulaData[] { PERF }, "");
        }

        public override string LongName {
            get {
                return "Performance";
            }
        }

        public override string Description {
            get {
                return "This indicator shows the percentage change in the close price from the close price of the first available bar";
            }
        }

    }

}
