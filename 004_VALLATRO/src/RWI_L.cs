/*
 * Draws only the Random Walk Index low line in a sub-pane. It adds a grey constant line at 1 and a
 * fill between the two on bars where the low line is above 1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO {
    [UserCategory(@"Trend Indicators")]
    [PanePlacement(Overlay = false)]
    public class RWI_L : FormulaBase {

        public double MINPERIODS;
        public double MAXPERIODS;

        public RWI_L() {
            AddParam("minPeriods","2","1","10000","");
            AddParam("maxPeriods","8","1","10000","");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            PANE("SUB");

            // Calls the RWI_L helper with the period bounds, which default to 2 and 8.
            var RWIL = RWI_L(MINPERIODS,MAXPERIODS);
            RWIL.Name = "RWIL";
            RWIL.SetAttrs("colorred");

            SETHLINE(1);
            // A constant series of 1. It is returned alongside the line so the fill has a visible
            // baseline.
            FormulaData FILL1 = 1;
            FILL1.SetAttrs("color#808080,NoValueLabel");
            // Fills only where RWIL > 1. Bars at or below 1 stay unfilled.
            var FILL = FILLRGN(RWIL>1, 1, RWIL);
            FILL.SetAttrs("Brush#20808000");

            return new FormulaPackage(new FormulaData[] { RWIL, FILL1, FILL }, "");
        }

        public override string LongName {
            get {
                return "Random Walk Index Low Line";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }

    }

}
