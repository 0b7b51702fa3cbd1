/*
 * Builds a chart indicator that shades each bar long, short or neutral. Run smooths the bar's
 * average price through four cascades of six EMAs with periods 3, 5, 8 and 13. It blends the last
 * four stages of each cascade into one line per period, then scores how the four lines are ordered
 * on a scale from -5 to 5. Separately, it tracks crossings of the close against five-bar breakout
 * levels. A bar is long or short when the newer crossing agrees with the sign of the score. Only
 * the two signals and three fills are returned.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Holds no state of its own, so all of the work happens in Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_5_Day_Range_Switch_w_Tilson : FormulaBase
    {
        public HK_PS_5_Day_Range_Switch_w_Tilson()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series is read below.
            DataProvider = DP;

            FormulaData A1count;

            // Per-bar mean of open, high, low and close, so O=10, H=12, L=9, C=11 gives 10.5. All
            // four cascades start from this one series.
            A1count = (O + H + L + C) / 4;
            A1count.Name = "A1";

            FormulaData e1;

            // First of six chained EMAs at period 3. Each later stage smooths the one before it,
            // so e6 is the price smoothed six times. The a, b and c chains repeat this pattern at
            // periods 5, 8 and 13.
            e1 = EMA(A1count, 3);
            e1.Name = "e1";

            FormulaData e2;

            e2 = EMA(e1, 3);
            e2.Name = "e2";

            FormulaData e3;

            e3 = EMA(e2, 3);
            e3.Name = "e3";

            FormulaData e4;

            e4 = EMA(e3, 3);
            e4.Name = "e4";

            FormulaData e5;

            e5 = EMA(e4, 3);
            e5.Name = "e5";

            FormulaData e6;

            e6 = EMA(e5, 3);
            e6.Name = "e6";

            FormulaData e1a;

            e1a = EMA(A1count, 5);
            e1a.Name = "e1a";

            FormulaData e2a;

            e2a = EMA(e1a, 5);
            e2a.Name = "e2a";

            FormulaData e3a;

            e3a = EMA(e2a, 5);
            e3a.Name = "e3a";

            FormulaData e4a;

            e4a = EMA(e3a, 5);
            e4a.Name = "e4a";

            FormulaData e5a;

            e5a = EMA(e4a, 5);
            e5a.Name = "e5a";

            FormulaData e6a;

            e6a = EMA(e5a, 5);
            e6a.Name = "e6a";

            FormulaData e1b;

            e1b = EMA(A1count, 8);
            e1b.Name = "e1b";

            FormulaData e2b;

            e2b = EMA(e1b, 8);
            e2b.Name = "e2b";

            FormulaData e3b;

            e3b = EMA(e2b, 8);
            e3b.Name = "e3b";

            FormulaData e4b;

            e4b = EMA(e3b, 8);
            e4b.Name = "e4b";

            FormulaData e5b;

            e5b = EMA(e4b, 8);
            e5b.Name = "e5b";

            FormulaData e6b;

            e6b = EMA(e5b, 8);
            e6b.Name = "e6b";

            FormulaData e1c;

            e1c = EMA(A1count, 13);
            e1c.Name = "e1c";

            FormulaData e2c;

            e2c = EMA(e1c, 13);
            e2c.Name = "e2c";

            FormulaData e3c;

            e3c = EMA(e2c, 13);
            e3c.Name = "e3c";

            FormulaData e4c;

            e4c = EMA(e3c, 13);
            e4c.Name = "e4c";

            FormulaData e5c;

            e5c = EMA(e4c, 13);
            e5c.Name = "e5c";

            FormulaData e6c;

            e6c = EMA(e5c, 13);
            e6c.Name = "e6c";

            FormulaData c1;

            // Blend weights shared by all four lines. They sum to exactly 1 (-0.236029032 +
            // 1.853859096 - 4.853631096 + 4.235801032 = 1), so a flat price comes back as the same
            // flat line.
            c1 = (-0.236029032);
            c1.Name = "c1";

            FormulaData c2;

            c2 = 1.85385909600000;
            c2.Name = "c2";

            FormulaData c3;

            c3 = (-4.85363109600000);
            c3.Name = "c3";

            FormulaData c4;

            c4 = 4.23580103200000;
            c4.Name = "c4";

            FormulaData T13count;

            // Each T line weights stages three to six of its own cascade, while stages one and two
            // only feed the later stages. T13 is the slowest line and T3 the fastest.
            T13count = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13count.Name = "T13";
            T13count.SetAttrs("Width2,ColorBlue");

            FormulaData T8count;

            T8count = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8count.Name = "T8";
            T8count.SetAttrs("Width2,ColorCyan");

            FormulaData T5count;

            T5count = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5count.Name = "T5";
            T5count.SetAttrs("Width2,ColorRed");

            FormulaData T3count;

            T3count = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3count.Name = "T3";
            T3count.SetAttrs("Width2,ColorGreen");

            FormulaData SMA1;

            // Copies of the four T lines, ordered from fastest (SMA1) to slowest (SMA4). Every
            // ordering test below reads only these copies.
            SMA1 = T3count.Clone();
            SMA1.Name = "SMA1";

            FormulaData SMA2;

            SMA2 = T5count.Clone();
            SMA2.Name = "SMA2";

            FormulaData SMA3;

            SMA3 = T8count.Clone();
            SMA3.Name = "SMA3";

            FormulaData SMA4;

            SMA4 = T13count.Clone();
            SMA4.Name = "SMA4";

            FormulaData P5;

            // Scores the strict ordering of the four lines. Fastest over slowest in full order
            // scores 5, and the full reverse scores -5 in M5. Every test uses strict >, so any tie
            // makes all tests false and the bar scores 0.
            P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A;

            Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B;

            Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            FormulaData Con4C;

            Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

            FormulaData P4;

            // The three orderings tested here exclude one another, so P4 is either 4 or 0. The
            // same holds for P2, P1 and the M sums.
            P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3;

            P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A;

            Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";

            FormulaData Con2B;

            Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";

            FormulaData Con2C;

            Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";

            FormulaData Con2D;

            Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";

            FormulaData P2;

            P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A;

            Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";

            FormulaData Con1B;

            Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";

            FormulaData P1;

            P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData M5;

            M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (-5), 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A;

            ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (-4), 0);
            ConM4A.Name = "ConM4A";

            FormulaData ConM4B;

            ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (-4), 0);
            ConM4B.Name = "ConM4B";

            FormulaData ConM4C;

            ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (-4), 0);
            ConM4C.Name = "ConM4C";

            FormulaData M4;

            M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3;

            M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (-3), 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A;

            ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (-2), 0);
            ConM2A.Name = "ConM2A";

            FormulaData ConM2B;

            ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (-2), 0);
            ConM2B.Name = "ConM2B";

            FormulaData ConM2C;

            ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (-2), 0);
            ConM2C.Name = "ConM2C";

            FormulaData ConM2D;

            ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (-2), 0);
            ConM2D.Name = "ConM2D";

            FormulaData M2;

            M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A;

            ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (-1), 0);
            ConM1A.Name = "ConM1A";

            FormulaData ConM1B;

            ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (-1), 0);
            ConM1B.Name = "ConM1B";

            FormulaData M1;

            M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData TD;

            // At most one ordering holds on a bar, so TD is a single value from -5 to 5. Eleven
            // orderings score positive and eleven negative. The remaining two, SMA2>SMA4>SMA1>SMA3
            // and SMA3>SMA1>SMA4>SMA2, match no test and give 0.
            TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");

            FormulaData D1;

            // The nested MAX and MIN find the highest high and lowest low of the current and four
            // previous bars. If the close beats the previous bar's five-bar high, D1 switches to
            // the five-bar low; otherwise it is the five-bar high. For example, highs 10, 12, 11,
            // 13, 12 give 13, and a later close of 14 above that 13 turns D1 into the five-bar
            // low.
            D1 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))));
            D1.Name = "D1";

            FormulaData D2;

            // Mirror of D1: a close under the previous bar's five-bar low switches D2 to the
            // five-bar high; otherwise D2 is the five-bar low.
            D2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))));
            D2.Name = "D2";

            FormulaData a;

            // Flags crossings of the close over D1. The line for b below takes its arguments in
            // the opposite order, crossings of D2 over the close.
            a = CROSS(C, D1);
            a.Name = "a";

            FormulaData b;

            b = CROSS(D2, C);
            b.Name = "b";

            FormulaData Long;

            // Long needs the last a to be more recent than the last b (fewer bars since it) and a
            // positive ordering score. Equal counts, or a TD of 0, leave both Long and Short
            // false.
            Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short;

            // Because Long needs TD above 0 and Short needs TD below 0, the two can never hold on
            // the same bar.
            Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData _unnamed_0;

            // Shades from 0 up to the Long value wherever Long is set, and the brush string sets
            // the fill colour.
            _unnamed_0 = FILLRGN(Long > 0, 0, Long);
            _unnamed_0.SetAttrs("Brush#50008000");

            FormulaData _unnamed_1;

            _unnamed_1 = FILLRGN(Short > 0, 0, Short);
            _unnamed_1.SetAttrs("Brush#50800000");

            FormulaData _unnamed_2;

            // Neutral band from 0 to 1 wherever neither signal is set. Together with the two fills
            // above, each bar receives exactly one fill.
            _unnamed_2 = FILLRGN(Long == 0 & Short == 0, 0, 1);
            _unnamed_2.SetAttrs("Brush#501E90FF");

            // Only these five series are returned, so the T lines, scores and breakout levels
            // serve only to compute them.
            return new FormulaPackage(new FormulaData[]{Long, Short, _unnamed_0, _unnamed_1, _unnamed_2}, "");
        }

        /// <summary>
        /// Name reported for the formula. Description is left empty.
        /// </summary>
        public override string LongName => "System";

        public override string Description => "";
    }
}
