/*
 * Draws Ichimoku lines on the price pane from two periods. Tenkan and Kijun are midpoints of the
 * high-low range, Chikou shifts the close, and the two Senkou spans are shifted by the Kijun
 * period. Two fills colour the band between the spans, with a different brush depending on which
 * span is on top.
 */
using System.Drawing;
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO {
    [UserCategory(@"Trend Indicators")]
    [PanePlacement(Overlay = true)]
    public class Ichimoku : FormulaBase {

        public double TENKANPERIOD;
        public double KIJUNPERIOD;

        public Ichimoku() {
            AddParam("TenkanPeriod","9","1","1000","");
            AddParam("KijunPeriod","26","1","1000","");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            PANE("MAIN");

            // Midpoint of the high-low range over the Tenkan period. For example, a highest high
            // of 110 and a lowest low of 100 give 105.
            var Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
            Tenkan.Name = "Tenkan";
            var Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
            Kijun.Name = "Kijun";
            // The negative offset shifts the close in the opposite direction from the Senkou
            // spans, which use a positive offset.
            var Chikou = REF(C, -KIJUNPERIOD);
            Chikou.Name = "Chikou";
            // Averages the Tenkan and Kijun midpoints, then shifts the result by the Kijun period.
            var SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            // The range window is twice the Kijun period, so it is 52 bars with the default of 26.
            var SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            // Fills only where SenkouA is above SenkouB. FillBottom covers the reverse case, and
            // bars where the two spans are equal get neither fill.
            var FillTop = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FillTop.SetAttrs("Brush#20C0C000");
            var FillBottom = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FillBottom.SetAttrs("Brush#20C00000");

            return new FormulaPackage(new FormulaData[] { Tenkan, Kijun, Chikou, SenkouA, SenkouB, FillTop, FillBottom }, "");
        }

        public override string LongName {
            get {
                return "Ichimoku Kinko Hyo";
            }
        }

        public override string Description {
            get {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }

    }
}
