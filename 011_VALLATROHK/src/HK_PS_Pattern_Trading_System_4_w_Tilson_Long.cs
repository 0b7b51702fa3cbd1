/*
 * Scores a long/short regime from price and volume and returns it as two shaded regions and an
 * entry marker. Four smoothed curves are built from the average of open, high, low and close, each
 * a weighted sum of the third to sixth passes of a six-pass EMA chain, at periods 3, 5, 8 and 13.
 * How the curves are ordered against each other gives a score from -5 to +5. That score is
 * combined with volume-confirmed breaks of the high or low two bars back to decide whether the
 * long or short regime holds on each bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class whose Run method builds every series in one pass over the provider's bars.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_PS_Pattern_Trading_System_4_w_Tilson_Long : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series is read, so the series below are built from this
            // provider's bars.
            DataProvider = DP;
            // Typical bar price, for example open 10, high 12, low 9, close 11 gives 10.5.
            FormulaData avgPrice = (O + H + L + C) / 4;
            avgPrice.Name = "A1";
            // Each pass smooths the one before, so the chain must be built in order; e3 to e6 are
            // the passes used in the weighted sum.
            FormulaData e1 = EMA(avgPrice, 3);
            e1.Name = "e1";
            FormulaData e2 = EMA(e1, 3);
            e2.Name = "e2";
            FormulaData e3 = EMA(e2, 3);
            e3.Name = "e3";
            FormulaData e4 = EMA(e3, 3);
            e4.Name = "e4";
            FormulaData e5 = EMA(e4, 3);
            e5.Name = "e5";
            FormulaData e6 = EMA(e5, 3);
            e6.Name = "e6";
            FormulaData e1a = EMA(avgPrice, 5);
            e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a, 5);
            e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a, 5);
            e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a, 5);
            e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a, 5);
            e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a, 5);
            e6a.Name = "e6a";
            FormulaData e1b = EMA(avgPrice, 8);
            e1b.Name = "e1b";
            FormulaData e2b = EMA(e1b, 8);
            e2b.Name = "e2b";
            FormulaData e3b = EMA(e2b, 8);
            e3b.Name = "e3b";
            FormulaData e4b = EMA(e3b, 8);
            e4b.Name = "e4b";
            FormulaData e5b = EMA(e4b, 8);
            e5b.Name = "e5b";
            FormulaData e6b = EMA(e5b, 8);
            e6b.Name = "e6b";
            FormulaData e1c = EMA(avgPrice, 13);
            e1c.Name = "e1c";
            FormulaData e2c = EMA(e1c, 13);
            e2c.Name = "e2c";
            FormulaData e3c = EMA(e2c, 13);
            e3c.Name = "e3c";
            FormulaData e4c = EMA(e3c, 13);
            e4c.Name = "e4c";
            FormulaData e5c = EMA(e4c, 13);
            e5c.Name = "e5c";
            FormulaData e6c = EMA(e5c, 13);
            e6c.Name = "e6c";
            // The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032), so a flat price passes through the weighted sum unchanged.
            FormulaData c1 = -.236029032;
            c1.Name = "c1";
            FormulaData c2 = 1.8538590959999999;
            c2.Name = "c2";
            FormulaData c3 = -4.853631096;
            c3.Name = "c3";
            FormulaData c4 = 4.2358010319999995;
            c4.Name = "c4";
            // The slowest curve, built from passes three to six of the period-13 chain; the other
            // three use the same weights on their own chains.
            FormulaData t13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            t13.Name = "T13";
            t13.SetAttrs ("Width2,ColorBlue");
            FormulaData t8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            t8.Name = "T8";
            t8.SetAttrs ("Width2,ColorCyan");
            FormulaData t5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            t5.Name = "T5";
            t5.SetAttrs ("Width2,ColorRed");
            FormulaData t3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            t3.Name = "T3";
            t3.SetAttrs ("Width2,ColorGreen");
            // Renamed so that sma1 is the period-3 curve and sma4 the period-13 curve, which keeps
            // the ordering tests readable.
            FormulaData sma1 = t3.Clone ();
            sma1.Name = "SMA1";
            FormulaData sma2 = t5.Clone ();
            sma2.Name = "SMA2";
            FormulaData sma3 = t8.Clone ();
            sma3.Name = "SMA3";
            FormulaData sma4 = t13.Clone ();
            sma4.Name = "SMA4";
            // Scores +5 when the curves are strictly stacked from fastest on top to slowest at the
            // bottom.
            FormulaData p5 = IF (sma1 > sma2 & sma2 > sma3 & sma3 > sma4, 5, 0);
            p5.Name = "P5";
            p5.SetAttrs ("Width2,PointDot,ColorGreen");
            // Every condition uses strict comparisons on a distinct ordering, so at most one can
            // be true on a bar and summing the group never adds two scores.
            FormulaData con4A = IF (sma1 > sma2 & sma2 > sma4 & sma4 > sma3, 4, 0);
            con4A.Name = "Con4A";
            FormulaData con4B = IF (sma1 > sma3 & sma3 > sma2 & sma2 > sma4, 4, 0);
            con4B.Name = "Con4B";
            FormulaData con4C = IF (sma2 > sma1 & sma1 > sma3 & sma3 > sma4, 4, 0);
            con4C.Name = "Con4C";
            FormulaData p4 = con4A + con4B + con4C;
            p4.Name = "P4";
            p4.SetAttrs ("Width2,PointDot,ColorGreen");
            FormulaData p3 = IF (sma2 > sma1 & sma1 > sma4 & sma4 > sma3, 3, 0);
            p3.Name = "P3";
            p3.SetAttrs ("Width2,PointDot,ColorGreen");
            // Orderings further from the fully stacked one score lower, down to +1.
            FormulaData con2A = IF (sma1 > sma3 & sma3 > sma4 & sma4 > sma2, 2, 0);
            con2A.Name = "Con2A";
            FormulaData con2B = IF (sma1 > sma4 & sma4 > sma2 & sma2 > sma3, 2, 0);
            con2B.Name = "Con2B";
            FormulaData con2C = IF (sma2 > sma3 & sma3 > sma1 & sma1 > sma4, 2, 0);
            con2C.Name = "Con2C";
            FormulaData con2D = IF (sma3 > sma1 & sma1 > sma2 & sma2 > sma4, 2, 0);
            con2D.Name = "Con2D";
            FormulaData p2 = con2A + con2B + con2C + con2D;
            p2.Name = "P2";
            p2.SetAttrs ("Width2,PointDot,ColorGreen");
            FormulaData con1A = IF (sma1 > sma4 & sma4 > sma3 & sma3 > sma2, 1, 0);
            con1A.Name = "Con1A";
            FormulaData con1B = IF (sma3 > sma2 & sma2 > sma1 & sma1 > sma4, 1, 0);
            con1B.Name = "Con1B";
            FormulaData p1 = con1A + con1B;
            p1.Name = "P1";
            p1.SetAttrs ("Width2,PointDot,ColorGreen");
            // Mirror of the positive set: -5 when the slowest curve is on top and the fastest is
            // at the bottom.
            FormulaData m5 = IF (sma4 > sma3 & sma3 > sma2 & sma2 > sma1, -5, 0);
            m5.Name = "M5";
            m5.SetAttrs ("Width2,PointDot,ColorRed");
            FormulaData conM4A = IF (sma3 > sma4 & sma4 > sma2 & sma2 > sma1, -4, 0);
            conM4A.Name = "ConM4A";
            FormulaData conM4B = IF (sma4 > sma2 & sma2 > sma3 & sma3 > sma1, -4, 0);
            conM4B.Name = "ConM4B";
            FormulaData conM4C = IF (sma4 > sma3 & sma3 > sma1 & sma1 > sma2, -4, 0);
            conM4C.Name = "ConM4C";
            FormulaData m4 = conM4A + conM4B + conM4C;
            m4.Name = "M4";
            m4.SetAttrs ("Width2,PointDot,ColorRed");
            FormulaData m3 = IF (sma3 > sma4 & sma4 > sma1 & sma1 > sma2, -3, 0);
            m3.Name = "M3";
            m3.SetAttrs ("Width2,PointDot,ColorRed");
            FormulaData conM2A = IF (sma2 > sma4 & sma4 > sma3 & sma3 > sma1, -2, 0);
            conM2A.Name = "ConM2A";
            FormulaData conM2B = IF (sma3 > sma2 & sma2 > sma4 & sma4 > sma1, -2, 0);
            conM2B.Name = "ConM2B";
            FormulaData conM2C = IF (sma4 > sma1 & sma1 > sma3 & sma3 > sma2, -2, 0);
            conM2C.Name = "ConM2C";
            FormulaData conM2D = IF (sma4 > sma2 & sma2 > sma1 & sma1 > sma3, -2, 0);
            conM2D.Name = "ConM2D";
            FormulaData m2 = conM2A + conM2B + conM2C + conM2D;
            m2.Name = "M2";
            m2.SetAttrs ("Width2,PointDot,ColorRed");
            FormulaData conM1A = IF (sma2 > sma3 & sma3 > sma4 & sma4 > sma1, -1, 0);
            conM1A.Name = "ConM1A";
            FormulaData conM1B = IF (sma4 > sma1 & sma1 > sma2 & sma2 > sma3, -1, 0);
            conM1B.Name = "ConM1B";
            FormulaData m1 = conM1A + conM1B;
            m1.Name = "M1";
            m1.SetAttrs ("Width2,PointDot,ColorRed");
            // Because at most one ordering condition holds per bar, the total is that one score;
            // ties between curves, or an ordering with no condition, give 0.
            FormulaData td = p5 + p4 + p3 + p2 + p1 + m5 + m4 + m3 + m2 + m1;
            td.Name = "TD";
            td.SetAttrs ("ColorBlack");
            // Upward break: close above the high from two bars back, on volume above 1.75 times
            // its 20-bar mean; with a mean of 1000 the volume must exceed 1750.
            FormulaData upBreak = C > REF (H, 2) & V > 1.75f * MA (V, 20);
            upBreak.Name = "a";
            FormulaData downBreak = C < REF (L, 2) & V > 1.75f * MA (V, 20);
            downBreak.Name = "b";
            // Long holds while the latest upward break is more recent than the latest downward
            // break and the score is positive; if both breaks fall on the same bar, neither side
            // holds.
            FormulaData longSignal = BARSSINCE (upBreak) < BARSSINCE (downBreak) & td > 0;
            longSignal.Name = "Long";
            longSignal.SetAttrs ("ColorGreen");
            FormulaData shortSignal = BARSSINCE (upBreak) > BARSSINCE (downBreak) & td < 0;
            shortSignal.Name = "Short";
            shortSignal.SetAttrs ("ColorRed");
            // Shades from zero up to the signal on the bars where the long condition is true.
            FormulaData longFill = FILLRGN (longSignal > 0, 0, longSignal);
            longFill.SetAttrs ("Brush#50008000");
            FormulaData shortFill = FILLRGN (shortSignal > 0, 0, shortSignal);
            shortFill.SetAttrs ("Brush#50800000");
            // Fires on the bar where the long signal steps from 0 to 1 across the 0.5 level,
            // marking the start of a long regime.
            FormulaData longEvent = CROSS (longSignal, 0.5f);
            longEvent.Name = "Event";
            // Only the two fills and the crossing event are returned; the named intermediate
            // series are not part of the output.
            return new FormulaPackage (new FormulaData[] { longFill,shortFill,longEvent }, "");
        }
        /// <summary>
        /// Matches the name given to the crossing series above.
        /// </summary>
        public override string LongName {
            get {
                return "Event";
            }
        }
        public override string Description {
            get {
                return "";
            }
        }
    }
}
