/*
 * Plots the gap between a fast and a slow EMA as a percentage of the slow EMA, with an EMA of that
 * percentage as a signal line, in a sub-pane. Dividing by the slow EMA expresses the gap relative
 * to the price level rather than in price units.
 */
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO {
    [UserCategory(@"Trend Indicators")]
    [PanePlacement(Overlay = false)]
    public class PPO : FormulaBase {

        public double SLOWPERIOD;
        public double FASTPERIOD;
        public double N;

        public PPO() {
            AddParam("SLOWPERIOD","26","5","100","");
            AddParam("FASTPERIOD","12","2","40","");
            AddParam("N","9","1","100","");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            PANE("SUB");

            // A fast EMA of 102 and a slow EMA of 100 give (102-100)/100*100 = 2.
            var PPO = (((EMA(CLOSE, FASTPERIOD) - EMA(CLOSE, SLOWPERIOD)) / EMA(CLOSE, SLOWPERIOD)) * 100);
            PPO.Name = "PPO";
            // Signal line over N bars, with a default of 9. It is returned without a Name.
            var Sig = (EMA(PPO, N));

            return new FormulaPackage(new FormulaData[] { PPO, Sig }, "");
        }

        public override string LongName {
            get {
                return "Percentage Price Oscillator";
            }
        }

        public override string Description {
            get {
                return "The Percentage Price Oscillator is based on the difference between a fast and a slow moving average and is expressed in percentage terms.";
            }
        }

    }

}
