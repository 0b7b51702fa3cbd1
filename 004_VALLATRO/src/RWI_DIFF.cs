/*
 * Plots, in a sub-pane, the difference between the Random Walk Index high and low lines, both
 * computed from the same period bounds. Only the difference is returned; the two source lines are
 * named but not drawn.
 */
using System;
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO {
    [UserCategory(@"Trend Indicators")]
    [PanePlacement(Overlay = false)]
    public class RWI_DIFF : FormulaBase {

        public double MINPERIODS;
        public double MAXPERIODS;

        public RWI_DIFF() {
            AddParam("minPeriods","2","1","10000","");
            AddParam("maxPeriods","8","1","10000","");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            PANE("SUB");

            // Both helpers take the same bounds, which default to 2 and 8.
            var RWIH = RWI_H(MINPERIODS,MAXPERIODS);
            RWIH.Name = "RWIH";
            var RWIL = RWI_L(MINPERIODS,MAXPERIODS);
            RWIL.Name = "RWIL";
            // An RWIH of 1.4 and an RWIL of 0.9 give 0.5. Positive values mean the high line is
            // above the low line.
            var RWI_DIFF = (RWIH-RWIL);
            RWI_DIFF.Name = "RWI_DIFF";

            // Draws a reference line at 1 on the difference scale.
            SETHLINE(1);

            return new FormulaPackage(new FormulaData[] { RWI_DIFF }, "");
        }

        public override string LongName {
            get {
                return "Random Walk Index Difference between High and Low";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }

    }

}
