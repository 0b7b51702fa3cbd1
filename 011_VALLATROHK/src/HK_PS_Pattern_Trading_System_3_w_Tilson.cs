/*
 * Produces long and short signal series from OHLC bars. Four smoothed lines of the average price,
 * with periods 3, 5, 8 and 13, are ranked against each other on every bar, and that ranking
 * becomes a trend score from -5 to +5. A bar-pattern test then checks whether the latest bullish
 * or the latest bearish bar is more recent. A direction is kept only when the score agrees with
 * it. Run builds every step as a series expression and returns the Long and Short lines plus their
 * shaded fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_3_w_Tilson : FormulaBase
    {
        public HK_PS_Pattern_Trading_System_3_w_Tilson()
        {
        }
        /// <summary>
        /// Builds each series from the previous ones in order, so a series must be defined before
        /// any later line reads it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Average of the four prices per bar, e.g. O=10, H=12, L=9, C=11 gives 42/4 = 10.5;
            // every smoothing chain starts from this value.
            FormulaData A1 = (O + H + L + C) / 4; A1.Name = "A1";
            // Each EMA smooths the one before it, so e6 has had six passes; e1 and e2 only feed
            // the chain, while the T lines use e3 to e6.
            FormulaData e1 = EMA(A1, 3); e1.Name = "e1";
            FormulaData e2 = EMA(e1, 3); e2.Name = "e2";
            FormulaData e3 = EMA(e2, 3); e3.Name = "e3";
            FormulaData e4 = EMA(e3, 3); e4.Name = "e4";
            FormulaData e5 = EMA(e4, 3); e5.Name = "e5";
            FormulaData e6 = EMA(e5, 3); e6.Name = "e6";
            FormulaData e1a = EMA(A1, 5); e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a, 5); e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a, 5); e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a, 5); e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a, 5); e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a, 5); e6a.Name = "e6a";
            FormulaData e1b = EMA(A1, 8); e1b.Name = "e1b";
            FormulaData e2b = EMA(e1b, 8); e2b.Name = "e2b";
            FormulaData e3b = EMA(e2b, 8); e3b.Name = "e3b";
            FormulaData e4b = EMA(e3b, 8); e4b.Name = "e4b";
            FormulaData e5b = EMA(e4b, 8); e5b.Name = "e5b";
            FormulaData e6b = EMA(e5b, 8); e6b.Name = "e6b";
            FormulaData e1c = EMA(A1, 13); e1c.Name = "e1c";
            FormulaData e2c = EMA(e1c, 13); e2c.Name = "e2c";
            FormulaData e3c = EMA(e2c, 13); e3c.Name = "e3c";
            FormulaData e4c = EMA(e3c, 13); e4c.Name = "e4c";
            FormulaData e5c = EMA(e4c, 13); e5c.Name = "e5c";
            FormulaData e6c = EMA(e5c, 13); e6c.Name = "e6c";
            // The four weights add up to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032), so a flat price of 10 yields a line at 10; changing one weight without
            // rebalancing shifts the whole line's level.
            FormulaData c1 = -0.236029032; c1.Name = "c1";
            FormulaData c2 = 1.8538590959999999; c2.Name = "c2";
            FormulaData c3 = -4.853631096; c3.Name = "c3";
            FormulaData c4 = 4.2358010319999995; c4.Name = "c4";
            FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");
            // SMA1 to SMA4 are ordered from the fastest (period 3) to the slowest (period 13), and
            // every comparison below uses them.
            FormulaData SMA1 = T3.Clone(); SMA1.Name = "SMA1";
            FormulaData SMA2 = T5.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = T8.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = T13.Clone(); SMA4.Name = "SMA4";
            // Each IF tests one strict descending order of the four lines. The orders exclude each
            // other, so at most one term from here to M1 is nonzero on a bar. This one is the full
            // bullish stack, fastest on top.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            // Adds three exclusive orders, so P4 is only ever 4 or 0.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative terms mirror the positive ones; M5 is the full bearish stack, slowest
            // on top.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // TD ranges from -5 to 5. The terms cover 22 of the 24 orders; SMA2>SMA4>SMA1>SMA3 and
            // SMA3>SMA1>SMA4>SMA2 score 0, as does any tie, because every comparison is strict.
            // Example: SMA3>SMA1>SMA2>SMA4 matches only Con2D, so TD=2.
            FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; TD.Name = "TD";
            TD.SetAttrs("ColorBlack");
            FormulaData AroonUp = FML(DP, "Aroon(14)[Up]"); AroonUp.Name = "A1";
            FormulaData AroonDown = FML(DP, "Aroon(14)[Down]"); AroonDown.Name = "A2";
            (AroonUp == 100 & AroonDown == 0).Name = "a";
            FormulaData b = (AroonUp == 0 & AroonDown == 100); b.Name = "b";
            // Bullish bar: it closes above its open, opens above the prior close, and closes in
            // the upper half of its range. Example: prior C=9.5, O=10, C=11, H=11.5, L=9.8 gives a
            // midpoint of 10.65, and 11 ≥ 10.65 holds.
            FormulaData a = (C > O & O > REF(C, 1) & C >= (H + L) / 2); a.Name = "a";
            // Mirror test for a bearish bar; no bar can meet both tests, since C>O and C<O exclude
            // each other.
            b = (C < O & O < REF(C, 1) & C <= (H + L) / 2); b.Name = "b";
            // True when fewer bars have passed since the last bullish bar than since the last
            // bearish one and the trend score is positive. Example: bullish 2 bars ago and bearish
            // 5 bars ago gives 2 < 5, which counts only if TD > 0.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            // A bar with TD = 0 is neither Long nor Short, even when a pattern is recent.
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            // Shades the area between 0 and Long on bars where Long is positive; Sell does the
            // same for Short.
            FormulaData Buy = FILLRGN(Long > 0, 0, Long); Buy.SetAttrs("Brush#50008000");
            FormulaData Sell = FILLRGN(Short > 0, 0, Short); Sell.SetAttrs("Brush#50800000");
            // Only these four series are plotted; all other series are intermediates.
            return new FormulaPackage(new FormulaData[] { Long, Short, Buy, Sell }, "");
        }

        /// <summary>
        /// Name under which the formula is listed.
        /// </summary>
        override public string LongName { get { return "System"; } }
        override public string Description { get { return ""; } }

    }
}
