/*
 * Builds a trading-system formula that smooths each bar's average price with four cascaded
 * exponential averages, ranks their order, and turns that rank into long, short and flat signals.
 * Run reads open, high, low and close through the provider it is given. It feeds the bar average
 * a1 into six chained EMAs at each of the periods 3, 5, 8 and 13, and blends the last four stages
 * of each chain into one line. The ordering of those four lines sets a score from -5 to 5, whose
 * sign picks which side of price a deviation band is drawn on. Signals come from price staying
 * beyond the middle band for two bars, and only the signals and their shaded regions are returned.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Overrides Run, LongName and Description from FormulaBase, and all of the work happens in
    /// Run.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Tilson_4_MA_Rank_w_DevStop_2 : FormulaBase
    {
        public HK_Tilson_4_MA_Rank_w_DevStop_2()
        {
        }

        /// <summary>
        /// Each statement builds a whole series over the bars, so the steps below are series
        /// arithmetic rather than per-bar loops, and each step reads results built earlier, so
        /// their order matters.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series below is read.
            DataProvider = DP;

            // Average of the four prices per bar: for example, O 10, H 12, L 9 and C 11 give 42 /
            // 4 = 10.5. This is the single input to all four EMA chains.
            FormulaData a1 = (O + H + L + C) / 4.0d;
            a1.Name = "A1";
            // Six EMAs are chained at period 3, but only stages e3 to e6 enter the blend, while e1
            // and e2 just feed the chain. The 5, 8 and 13 chains below repeat the pattern on the
            // same a1.
            FormulaData e1 = EMA(a1, 3d);
            e1.Name = "e1";
            FormulaData e2 = EMA(e1, 3d);
            e2.Name = "e2";
            FormulaData e3 = EMA(e2, 3d);
            e3.Name = "e3";
            FormulaData e4 = EMA(e3, 3d);
            e4.Name = "e4";
            FormulaData e5 = EMA(e4, 3d);
            e5.Name = "e5";
            FormulaData e6 = EMA(e5, 3d);
            e6.Name = "e6";

            FormulaData e1a = EMA(a1, 5d);
            e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a, 5d);
            e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a, 5d);
            e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a, 5d);
            e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a, 5d);
            e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a, 5d);
            e6a.Name = "e6a";

            FormulaData e1b = EMA(a1, 8d);
            e1b.Name = "e1b";
            FormulaData e2b = EMA(e1b, 8d);
            e2b.Name = "e2b";
            FormulaData e3b = EMA(e2b, 8d);
            e3b.Name = "e3b";
            FormulaData e4b = EMA(e3b, 8d);
            e4b.Name = "e4b";
            FormulaData e5b = EMA(e4b, 8d);
            e5b.Name = "e5b";
            FormulaData e6b = EMA(e5b, 8d);
            e6b.Name = "e6b";

            FormulaData e1c = EMA(a1, 13d);
            e1c.Name = "e1c";
            FormulaData e2c = EMA(e1c, 13d);
            e2c.Name = "e2c";
            FormulaData e3c = EMA(e2c, 13d);
            e3c.Name = "e3c";
            FormulaData e4c = EMA(e3c, 13d);
            e4c.Name = "e4c";
            FormulaData e5c = EMA(e4c, 13d);
            e5c.Name = "e5c";
            FormulaData e6c = EMA(e5c, 13d);
            e6c.Name = "e6c";

            // The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1), so a flat a1 that leaves every EMA stage at the same value comes
            // out unchanged.
            FormulaData c1 = -0.236029032d;
            c1.Name = "c1";
            FormulaData c2 = 1.853859096d;
            c2.Name = "c2";
            FormulaData c3 = -4.853631096d;
            c3.Name = "c3";
            FormulaData c4 = 4.2358010319999995d;
            c4.Name = "c4";

            // Each blend pairs c1 with the sixth stage and c4 with the third, and the four blends
            // differ only in which period's chain they read.
            FormulaData T13L = ((c1 * e6c) + (c2 * e5c) + (c3 * e4c) + (c4 * e3c));
            T13L.Name = "T13";
            T13L.SetAttrs("Width2,ColorBlue");

            FormulaData T8L = ((c1 * e6b) + (c2 * e5b) + (c3 * e4b) + (c4 * e3b));
            T8L.Name = "T8";
            T8L.SetAttrs("Width2,ColorCyan");

            FormulaData T5L = ((c1 * e6a) + (c2 * e5a) + (c3 * e4a) + (c4 * e3a));
            T5L.Name = "T5";
            T5L.SetAttrs("Width2,ColorRed");

            FormulaData T3L = ((c1 * e6) + (c2 * e5) + (c3 * e4) + (c4 * e3));
            T3L.Name = "T3";
            T3L.SetAttrs("Width2,ColorGreen");

            // The lines are ordered from fastest to slowest, with sma1 the period-3 blend and sma4
            // the period-13 blend. Every ranking condition below compares these four.
            FormulaData sma1 = T3L.Clone();
            sma1.Name = "SMA1";
            FormulaData sma2 = T5L.Clone();
            sma2.Name = "SMA2";
            FormulaData sma3 = T8L.Clone();
            sma3.Name = "SMA3";
            FormulaData sma4 = T13L.Clone();
            sma4.Name = "SMA4";

            // Each IF gives its score only on one strict ordering of the four lines, so at most
            // one condition is nonzero on a bar, and sums like P4 just gather the orderings that
            // share a score. A full stack of fast over slow, sma1 > sma2 > sma3 > sma4, scores 5.
            FormulaData p5 = IF((sma1 > sma2 & sma2 > sma3 & sma3 > sma4), 5d, 0d);
            p5.Name = "P5";
            p5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData con4A = IF((sma1 > sma2 & sma2 > sma4 & sma4 > sma3), 4d, 0d);
            con4A.Name = "Con4A";

            FormulaData con4B = IF((sma1 > sma3 & sma3 > sma2 & sma2 > sma4), 4d, 0d);
            con4B.Name = "Con4B";

            FormulaData con4C = IF((sma2 > sma1 & sma1 > sma3 & sma3 > sma4), 4d, 0d);
            con4C.Name = "Con4C";

            FormulaData p4 = con4A + con4B + con4C;
            p4.Name = "P4";
            p4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData p3 = IF((sma2 > sma1 & sma1 > sma4 & sma4 > sma3), 3d, 0d);
            p3.Name = "P3";
            p3.SetAttrs("Width2,PointDot,ColorGreen");

            // P2
            FormulaData con2A = IF((sma1 > sma3 & sma3 > sma4 & sma4 > sma2), 2d, 0d);
            con2A.Name = "Con2A";

            FormulaData con2B = IF((sma1 > sma4 & sma4 > sma2 & sma2 > sma3), 2d, 0d);
            con2B.Name = "Con2B";

            FormulaData con2C = IF((sma2 > sma3 & sma3 > sma1 & sma1 > sma4), 2d, 0d);
            con2C.Name = "Con2C";

            FormulaData con2D = IF((sma3 > sma1 & sma1 > sma2 & sma2 > sma4), 2d, 0d);
            con2D.Name = "Con2D";

            FormulaData p2 = con2A + con2B + con2C + con2D;
            p2.Name = "P2";
            p2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData con1A = IF((sma1 > sma4 & sma4 > sma3 & sma3 > sma2), 1d, 0d);
            con1A.Name = "Con1A";

            FormulaData con1B = IF((sma3 > sma2 & sma2 > sma1 & sma1 > sma4), 1d, 0d);
            con1B.Name = "Con1B";

            FormulaData p1 = con1A + con1B;
            p1.Name = "P1";
            p1.SetAttrs("Width2,PointDot,ColorGreen");

            // '2CD1 MINUS OR NO CROSS
            FormulaData m5 = IF((sma4 > sma3 & sma3 > sma2 & sma2 > sma1), -5d, 0d);
            m5.Name = "M5";
            m5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData conM4A = IF((sma3 > sma4 & sma4 > sma2 & sma2 > sma1), -4d, 0d);
            conM4A.Name = "ConM4A";

            FormulaData conM4B = IF((sma4 > sma2 & sma2 > sma3 & sma3 > sma1), -4d, 0d);
            conM4B.Name = "ConM4B";

            FormulaData conM4C = IF((sma4 > sma3 & sma3 > sma1 & sma1 > sma2), -4d, 0d);
            conM4C.Name = "ConM4C";

            FormulaData m4 = conM4A + conM4B + conM4C;
            m4.Name = "M4";
            m4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData m3 = IF((sma3 > sma4 & sma4 > sma1 & sma1 > sma2), -3d, 0d);
            m3.Name = "M3";
            m3.SetAttrs("Width2,PointDot,ColorRed");


            // -2MINUS
            FormulaData conM2A = IF((sma2 > sma4 & sma4 > sma3 & sma3 > sma1), -2d, 0d);
            conM2A.Name = "ConM2A";

            FormulaData conM2B = IF((sma3 > sma2 & sma2 > sma4 & sma4 > sma1), -2d, 0d);
            conM2B.Name = "ConM2B";

            FormulaData conM2C = IF((sma4 > sma1 & sma1 > sma3 & sma3 > sma2), -2d, 0d);
            conM2C.Name = "ConM2C";

            FormulaData conM2D = IF((sma4 > sma2 & sma2 > sma1 & sma1 > sma3), -2d, 0d);
            conM2D.Name = "ConM2D";

            FormulaData m2 = conM2A + conM2B + conM2C + conM2D;
            m2.Name = "M2";
            m2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData conM1A = IF((sma2 > sma3 & sma3 > sma4 & sma4 > sma1), -1d, 0d);
            conM1A.Name = "ConM1A";

            FormulaData conM1B = IF((sma4 > sma1 & sma1 > sma2 & sma2 > sma3), -1d, 0d);
            conM1B.Name = "ConM1B";

            FormulaData m1 = conM1A + conM1B;
            m1.Name = "M1";
            m1.SetAttrs("Width2,PointDot,ColorRed");

            // Because the conditions exclude each other, Total equals the one matched score, from
            // -5 to 5. Ties between lines, and the orderings sma2 > sma4 > sma1 > sma3 and sma3 >
            // sma1 > sma4 > sma2, match nothing and give 0.
            FormulaData total = p5 + p4 + p3 + p2 + p1 + m5 + m4 + m3 + m2 + m1;
            total.Name = "Total";
            total.SetAttrs("ColorBlack");

            // '=========================
            // 'VALUE BANDS

            FormulaData avtr = MA(HHV(H, 2) - LLV(L, 2), 20.0d);
            avtr.Name = "AVTR";

            FormulaData sd = STD(HHV(H, 2) - LLV(L, 2), 20.0d);
            sd.Name = "SD";

            // With Total above 0, each band trails under price as the 20-bar highest of H minus
            // AVTR and k deviations. Otherwise, including a Total of exactly 0, it sits above
            // price as the 20-bar lowest of L plus AVTR and k deviations. Val6 to Val3 use k = 4
            // down to 1, and Val2 uses none.
            FormulaData val6 = IF(total > 0d, HHV(H - avtr - 4.0d * sd, 20.0d), LLV(L + avtr + 4.0d * sd, 20.0d));
            val6.Name = "Val6";
            val6.SetAttrs("pointdot");

            FormulaData val5 = IF(total > 0d, HHV(H - avtr - 3.0d * sd, 20.0d), LLV(L + avtr + 3.0d * sd, 20.0d));
            val5.Name = "Val5";
            val5.SetAttrs("pointdot");

            FormulaData val4 = IF(total > 0d, HHV(H - avtr - 2.0d * sd, 20.0d), LLV(L + avtr + 2.0d * sd, 20.0d));
            val4.Name = "Val4";
            val4.SetAttrs("pointdot");

            FormulaData val3 = IF(total > 0d, HHV(H - avtr - 1.0d * sd, 20.0d), LLV(L + avtr + 1.0d * sd, 20.0d));
            val3.Name = "Val3";
            val3.SetAttrs("pointdot");

            FormulaData val2 = IF(total > 0d, HHV(H - avtr, 20.0d), LLV(L + avtr, 20.0d));
            val2.Name = "Val2";
            val2.SetAttrs("pointdot");

            // Val1 moves the other way, adding one deviation back on the long side and taking one
            // off on the short side, so it sits nearest to price.
            FormulaData val1 = IF(total > 0d, HHV(H - avtr + sd, 20.0d), LLV(L + avtr - sd, 20.0d));
            val1.Name = "Val1";
            val1.SetAttrs("pointdot");

            // The 2-bar SUM of the 0/1 test equals 2 only when the low cleared Val2 on both this
            // bar and the previous one, so a single bar above the band is not enough, and the bar
            // also needs a positive Total.
            FormulaData longSignal = IF(total > 0d & SUM((L > val2), 2d) == 2d, 1d, 0d);
            longSignal.Name = "Long";

            // Short mirrors Long, needing a negative Total and highs below Val2 on two bars in a
            // row. With Total at 0, neither signal fires.
            FormulaData shortSignal = IF(total < 0d & SUM((H < val2), 2d) == 2d, 1d, 0d);
            shortSignal.Name = "Short";

            // Shades from 0 up to the signal value of 1 on bars where Long is set, and the short
            // fill below works the same way.
            FormulaData longRegion = FILLRGN(longSignal > 0d, 0, longSignal);

            longRegion.SetAttrs("Brush#50008000");

            FormulaData shortRegion = FILLRGN(shortSignal > 0d, 0, shortSignal);
            shortRegion.SetAttrs("Brush#50800000");

            // Flat fills from 0 to 1 on every bar with neither signal, and since Long and Short
            // need opposite signs of Total, each bar falls in exactly one of the three regions.
            FormulaData flatRegion = FILLRGN(longSignal == 0 & shortSignal == 0, 0, 1);
            flatRegion.SetAttrs("Brush#501E90FF");


            // Only the two signals and three regions are returned, so the bands, averages and
            // scores above reach the output only through them.
            return new FormulaPackage(new[]{longSignal,   shortSignal, longRegion, shortRegion, 
                                            flatRegion    }, "");
        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
