/*
 * Plots the Random Walk Index high and low lines together in a sub-pane. Both are computed by the
 * RWI_H and RWI_L helpers from the same pair of period bounds. A constant line at 1 and two fills
 * mark where either line rises above 1.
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
    public class RWI : FormulaBase {

        public double MINPERIODS;
        public double MAXPERIODS;

        public RWI() {
            AddParam("minPeriods","2","1","10000","");
            AddParam("maxPeriods","8","1","10000","");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            PANE("SUB");

            // Both lines take the same two bounds, which default to 2 and 8.
            var RWIH = RWI_H(MINPERIODS,MAXPERIODS);
            RWIH.Name = "RWIH";
            RWIH.SetAttrs("colorblue");
            var RWIL = RWI_L(MINPERIODS,MAXPERIODS);
            RWIL.Name = "RWIL";
            RWIL.SetAttrs("colorred");

            SETHLINE(1);
            // A constant series of 1, drawn grey without a value label, which serves as the
            // baseline for both fills.
            FormulaData FILL1 = 1;
            FILL1.SetAttrs("color#808080,NoValueLabel");
            // Fills between 1 and RWIH only on bars where RWIH exceeds 1. RWIL gets the same
            // treatment below, with the same brush.
            var FILL = FILLRGN(RWIH>1, 1, RWIH);
            FILL.SetAttrs("Brush#20808000");
            var FILLa = FILLRGN(RWIL>1, 1, RWIL);
            FILLa.SetAttrs("Brush#20808000");

            return new FormulaPackage(new FormulaData[] { RWIH, RWIL, FILL1, FILL, FILLa }, "");
        }

        public override string LongName {
            get {
                return "Random Walk Index";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }

    }

}
