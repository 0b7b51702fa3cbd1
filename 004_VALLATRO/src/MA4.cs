/*
 * Overlays four simple moving averages of the close on the price pane. The periods P1 to P4
 * default to 5, 10, 20 and 30. Run only computes and names the four series, with no shifting or
 * filling.
 */
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO {
    [UserCategory(@"Trend Indicators")]
    [PanePlacement(Overlay = true)]
    public class MA4 : FormulaBase {

        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public MA4() {
            // The lower bound here is 0, rather than the 1 used in EMA4.
            AddParam("P1","5","0","300","");
            AddParam("P2","10","0","300","");
            AddParam("P3","20","0","300","");
            AddParam("P4","30","0","300","");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            PANE("MAIN");

            // Uses MA rather than the EMA used in EMA4.
            var MA1 = (MA(CLOSE, P1));
            MA1.Name = "MA1";
            var MA2 = (MA(CLOSE, P2));
            MA2.Name = "MA2";
            var MA3 = (MA(CLOSE, P3));
            MA3.Name = "MA3";
            var MA4 = (MA(CLOSE, P4));
            MA4.Name = "MA4";

            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4 }, "");
        }

        public override string LongName {
            get {
                return "Moving Averages";
            }
        }

        public override string Description {
            get {
                return "A ribbon of 4 moving averages";
            }
        }

    }
}
