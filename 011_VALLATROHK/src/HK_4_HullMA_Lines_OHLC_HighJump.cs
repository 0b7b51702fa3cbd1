/*
 * Turns four Hull moving averages of the bar's open-high-low-close mean into an oscillator panel.
 * OSC1 to OSC3 are the gaps between adjacent averages, and OSC4 is their sum. Each oscillator gets
 * a fill for positive values and one for negative values. Each fill starts from zero or the
 * furthest earlier oscillator on that side, so the layers stack away from the zero line. The
 * averages are intermediates; the package holds the oscillators, a zero line and eight fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_HullMA_Lines_OHLC_HighJump : FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_HullMA_Lines_OHLC_HighJump()
        {
            AddParam("P1", "5", "0", "300", "", FormulaParamType.Double);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.Double);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.Double);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            var MA1 = HULLMA(Price, P1);
            MA1.Name = "MA1";
            MA1.SetAttrs("width2,ColorGreen");
            var MA2 = HULLMA(Price, P2);
            MA2.Name = "MA2";
            MA2.SetAttrs("width2,ColorRed");
            var MA3 = HULLMA(Price, P3);
            MA3.Name = "MA3";
            MA3.SetAttrs("width2,ColorBlue");
            var MA4 = HULLMA(Price, P4);
            MA4.Name = "MA4";
            MA4.SetAttrs("width2,ColorBlack");
            // Positive when the lower-numbered average is above the next one; with MA1 10.4 and
            // MA2 10.1, OSC1 is 0.3.
            var OSC1 = MA1 - MA2;
            OSC1.Name = "OSC1";
            OSC1.SetAttrs("Width2,ColorGreen");
            var OSC2 = MA2 - MA3;
            OSC2.Name = "OSC2";
            OSC2.SetAttrs("Width2,ColorRed");
            var OSC3 = MA3 - MA4;
            OSC3.Name = "OSC3";
            OSC3.SetAttrs("Width2,ColorBlue");
            // The differences telescope, so OSC4 equals MA1 minus MA4.
            var OSC4 = (OSC1 + OSC2 + OSC3);
            OSC4.Name = "OSC4";
            OSC4.SetAttrs("Width2,ColorBlack");
            // A constant series built from the literal 0 by conversion to FormulaData and drawn as
            // the reference line.
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            // Layer 1 fills from OSC1 straight to zero.
            var Cloud1UP = FILLRGN(OSC1 > 0, OSC1, 0);
            Cloud1UP.Name = "Up1";
            Cloud1UP.SetAttrs("Brush#30FFFF00");
            var Cloud1DN = FILLRGN(OSC1 < 0, OSC1, 0);
            Cloud1DN.Name = "Dn1";
            Cloud1DN.SetAttrs("Brush#50FFD700");
            // This fill starts at the higher of zero and OSC1. With OSC1 0.3 and OSC2 0.8 it
            // covers 0.3 to 0.8; with OSC1 -0.2 it covers 0 to 0.8.
            var Cloud2UP = FILLRGN(OSC2 > 0, OSC2, MAX(0, OSC1));
            Cloud2UP.Name = "Up2";
            Cloud2UP.SetAttrs("Brush#3000FF00");
            var Cloud2DN = FILLRGN(OSC2 < 0, OSC2, MIN(0, OSC1));
            Cloud2DN.Name = "Dn2";
            Cloud2DN.SetAttrs("Brush#50008000");
            var Cloud3UP = FILLRGN(OSC3 > 0, OSC3, MAX(0, MAX(OSC1, OSC2)));
            Cloud3UP.Name = "Up3";
            Cloud3UP.SetAttrs("Brush#30FA8072");
            // Negative layers use MIN, so they start at zero or the lowest earlier oscillator,
            // whichever is further down.
            var Cloud3DN = FILLRGN(OSC3 < 0, OSC3, MIN(0, MIN(OSC1, OSC2)));
            Cloud3DN.Name = "Dn3";
            Cloud3DN.SetAttrs("Brush#50FF0000");
            // Layer 4 compares against all three earlier oscillators. With OSC1 0.5, OSC2 -0.3 and
            // OSC3 0.1, OSC4 is 0.3 and the fill runs from 0.5 down to 0.3.
            var Cloud4UP = FILLRGN(OSC4 > 0, OSC4, MAX(0, MAX(OSC1, MAX(OSC2, OSC3))));
            Cloud4UP.Name = "Up4";
            Cloud4UP.SetAttrs("Brush#3000FFFF");
            var Cloud4DN = FILLRGN(OSC4 < 0, OSC4, MIN(0, MIN(OSC1, MIN(OSC2, OSC3))));
            Cloud4DN.Name = "Dn4";
            Cloud4DN.SetAttrs("Brush#504169E1");

            return new FormulaPackage(new FormulaData[] { OSC1, OSC2, OSC3, OSC4, ZeroLine, Cloud1UP, Cloud1DN, Cloud2UP, Cloud2DN, Cloud3UP, Cloud3DN, Cloud4UP, Cloud4DN }, "");
        }

        public override string LongName => "Moving Averages_Osc";

        public override string Description => "A ribbon of 4 moving averages";
    }
}
