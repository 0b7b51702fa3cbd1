/*
 * Scores candlestick patterns bar by bar over four parallel price arrays. Each public pattern
 * hands Scan a lookback and a per-bar predicate. The predicate compares the bar measures (body,
 * range, shadows, gaps) with thresholds from Avg and maps a match to a signed score. Avg scales a
 * shared setting by the average of a measure over the bars before the one tested. The lookback is
 * the largest setting period plus how far back the pattern reaches, so Avg never reads before
 * index 0. The hikkake variants run their own loop, because a found pattern is carried forward to
 * later bars that may confirm it.
 */
using System;
using RangeType = JalveVel.Edge.Scripting.CandleRangeType;
using Setting = JalveVel.Edge.Scripting.CandleSetting;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// Candlestick pattern recognition over open, high, low and close arrays, behind the CDL_*
    /// functions of FormulaBase. The definitions are the usual ones (as in TA-Lib): a body or
    /// shadow is "long", "short", "doji" and so on when measured against the average of the same
    /// measure over the bars before it, and a bar that completes a pattern gets +100 (bullish) or
    /// -100 (bearish), 0 otherwise. The scripts split bulls from bears by the sign
    /// (CDL_BELT_HOLD() &gt; 0 / &lt; 0). CDL_HIKKAKE and CDL_HIKKAKE_MOD give +-200 on the bar that
    /// confirms an earlier pattern (callers test &gt; 100 / &lt; -100). Bars before a pattern's
    /// look-back is filled are NaN.
    /// </summary>
    internal sealed class CandlePatterns
    {
        // The settings are shared and can be changed (CandleSettings); a change applies to the
        // next pattern computed.
        private static readonly Setting BodyLong = CandleSettings.BodyLong;
        private static readonly Setting BodyShort = CandleSettings.BodyShort;
        private static readonly Setting BodyDoji = CandleSettings.BodyDoji;
        private static readonly Setting ShadowLong = CandleSettings.ShadowLong;
        private static readonly Setting ShadowVeryLong = CandleSettings.ShadowVeryLong;
        private static readonly Setting ShadowShort = CandleSettings.ShadowShort;
        private static readonly Setting ShadowVeryShort = CandleSettings.ShadowVeryShort;
        private static readonly Setting Near = CandleSettings.Near;
        private static readonly Setting Far = CandleSettings.Far;
        private static readonly Setting Equal = CandleSettings.Equal;

        /// <summary>
        /// The arrays are kept by reference, not copied, so later edits to them show in the next
        /// pattern computed. Open, high and low must be at least as long as close, because every
        /// pattern indexes them up to Count - 1.
        /// </summary>
        private readonly double[] o, h, l, c;

        public CandlePatterns(double[] open, double[] high, double[] low, double[] close)
        {
            o = open; h = high; l = low; c = close;
        }

        public int Count => c.Length;

        #region bar measures

        /// <summary>
        /// These measures assume high &gt;= max(open, close) and low &lt;= min(open, close);
        /// otherwise US or LS come out negative.
        /// </summary>
        private double RB(int i) => Math.Abs(c[i] - o[i]);
        private double HL(int i) => h[i] - l[i];
        private double US(int i) => h[i] - Math.Max(c[i], o[i]);
        private double LS(int i) => Math.Min(c[i], o[i]) - l[i];
        private double Top(int i) => Math.Max(c[i], o[i]);
        private double Bottom(int i) => Math.Min(c[i], o[i]);
        /// <summary>
        /// A bar whose close equals its open counts as white (+1), so every colour test treats a
        /// doji as a rising bar.
        /// </summary>
        private int Color(int i) => c[i] >= o[i] ? 1 : -1;
        /// <summary>
        /// In the gap tests i is the later bar and j the earlier one. Body gaps compare only open
        /// and close: if j's body is 100-105 and i's is 106-108, i gaps up. Candle gaps need the
        /// whole ranges, shadows included, to be apart.
        /// </summary>
        private bool RealBodyGapUp(int i, int j) => Bottom(i) > Top(j);
        private bool RealBodyGapDown(int i, int j) => Top(i) < Bottom(j);
        private bool CandleGapUp(int i, int j) => l[i] > h[j];
        private bool CandleGapDown(int i, int j) => h[i] < l[j];

        private double Range(RangeType t, int i)
        {
            switch (t)
            {
                case RangeType.RealBody: return RB(i);
                case RangeType.HighLow: return HL(i);
                // Any other range type measures the shadows, upper and lower added together.
                default: return US(i) + LS(i);
            }
        }

        /// <summary>The setting's yardstick for bar i: its factor times the average range of the
        /// Period bars before i (or of bar i itself when Period is 0); shadows count half.</summary>
        private double Avg(Setting s, int i)
        {
            double v;
            // Period 0 measures the bar being tested itself rather than an average.
            if (s.Period == 0)
                v = Range(s.Range, i);
            else
            {
                double sum = 0;
                // Averages the Period bars just before i, leaving i out: Period 10 at i = 12 sums
                // bars 2 to 11. i must be at least Period, which the lookbacks passed to Scan
                // ensure.
                for (int k = i - s.Period; k < i; k++)
                    sum += Range(s.Range, k);
                v = sum / s.Period;
            }
            // Shadows halve the result because Range adds both shadows, so a single shadow is
            // compared with half their sum. Example: Factor 1, Period 0, upper shadow 2 and lower
            // shadow 4 give a yardstick of 3.
            return s.Factor * v / (s.Range == RangeType.Shadows ? 2.0 : 1.0);
        }

        private static int Max(params Setting[] s)
        {
            // Starts at 0, so when every setting has Period 0 the lookback is just how far back
            // the pattern reaches.
            int m = 0;
            foreach (var x in s) m = Math.Max(m, x.Period);
            return m;
        }

        /// <summary>Runs a per-bar test from bar lookback on; earlier bars are NaN.</summary>
        private double[] Scan(int lookback, Func<int, double> test)
        {
            var r = new double[Count];
            // The test never runs on a bar below lookback, so a predicate may read back as far as
            // index i - lookback without going below 0.
            for (int i = 0; i < r.Length; i++)
                r[i] = i < lookback ? double.NaN : test(i);
            return r;
        }

        #endregion

        /// <summary>
        /// Here the oldest bar is i - 2, so the lookback is the period plus 2. With a BodyLong
        /// period of 10 the first scored bar is 12, whose Avg at bar 10 averages bars 0 to 9.
        /// </summary>
        public double[] TwoCrows() => Scan(Max(BodyLong) + 2, i =>
            Color(i - 2) == 1 && RB(i - 2) > Avg(BodyLong, i - 2) &&
            Color(i - 1) == -1 && RealBodyGapUp(i - 1, i - 2) &&
            Color(i) == -1 && o[i] < o[i - 1] && o[i] > c[i - 1] && c[i] > o[i - 2] && c[i] < c[i - 2] ? -100 : 0);

        /// <summary>
        /// Bar i - 3 only has to be white and reach higher than the first crow's close. The three
        /// black bars each open inside the previous body, have a very short lower shadow and close
        /// lower than the one before.
        /// </summary>
        public double[] ThreeBlackCrows() => Scan(Max(ShadowVeryShort) + 3, i =>
            Color(i - 3) == 1 &&
            Color(i - 2) == -1 && LS(i - 2) < Avg(ShadowVeryShort, i - 2) &&
            Color(i - 1) == -1 && LS(i - 1) < Avg(ShadowVeryShort, i - 1) &&
            Color(i) == -1 && LS(i) < Avg(ShadowVeryShort, i) &&
            o[i - 1] < o[i - 2] && o[i - 1] > c[i - 2] && o[i] < o[i - 1] && o[i] > c[i - 1] &&
            h[i - 3] > c[i - 2] && c[i - 2] > c[i - 1] && c[i - 1] > c[i] ? -100 : 0);

        /// <summary>
        /// The sign is against the first bar's colour: a long white bar, a small body inside it and
        /// a black bar closing below the white open score -100.
        /// </summary>
        public double[] ThreeInside() => Scan(Max(BodyShort, BodyLong) + 2, i =>
            RB(i - 2) > Avg(BodyLong, i - 2) && RB(i - 1) <= Avg(BodyShort, i - 1) &&
            Top(i - 1) < Top(i - 2) && Bottom(i - 1) > Bottom(i - 2) &&
            ((Color(i - 2) == 1 && Color(i) == -1 && c[i] < o[i - 2]) ||
             (Color(i - 2) == -1 && Color(i) == 1 && c[i] > o[i - 2])) ? -Color(i - 2) * 100 : 0);

        /// <summary>
        /// Three same-coloured bars each open near the previous body and close further in their
        /// direction. An opposite bar then opens beyond the third close and closes beyond the first
        /// open. The score follows the three-bar run, not the striking bar, so a rising white run
        /// struck down scores +100.
        /// </summary>
        public double[] ThreeLineStrike() => Scan(Max(Near) + 3, i =>
            Color(i - 3) == Color(i - 2) && Color(i - 2) == Color(i - 1) && Color(i) == -Color(i - 1) &&
            o[i - 2] >= Bottom(i - 3) - Avg(Near, i - 3) && o[i - 2] <= Top(i - 3) + Avg(Near, i - 3) &&
            o[i - 1] >= Bottom(i - 2) - Avg(Near, i - 2) && o[i - 1] <= Top(i - 2) + Avg(Near, i - 2) &&
            ((Color(i - 1) == 1 && c[i - 1] > c[i - 2] && c[i - 2] > c[i - 3] && o[i] > c[i - 1] && c[i] < o[i - 3]) ||
             (Color(i - 1) == -1 && c[i - 1] < c[i - 2] && c[i - 2] < c[i - 3] && o[i] < c[i - 1] && c[i] > o[i - 3]))
                ? Color(i - 1) * 100 : 0);

        /// <summary>
        /// A long black bar with a long lower shadow comes first. Then a smaller black bar opens
        /// within its range above its close, with a low no lower than the first bar's. Last comes a
        /// small black bar with very short shadows inside the second bar's range.
        /// </summary>
        public double[] ThreeStarsInSouth() => Scan(Max(ShadowVeryShort, ShadowLong, BodyLong, BodyShort) + 2, i =>
            Color(i - 2) == -1 && Color(i - 1) == -1 && Color(i) == -1 &&
            RB(i - 2) > Avg(BodyLong, i - 2) && LS(i - 2) > Avg(ShadowLong, i - 2) &&
            RB(i - 1) < RB(i - 2) && o[i - 1] > c[i - 2] && o[i - 1] <= h[i - 2] && l[i - 1] < c[i - 2] && l[i - 1] >= l[i - 2] &&
            LS(i - 1) > Avg(ShadowVeryShort, i - 1) &&
            RB(i) < Avg(BodyShort, i) && LS(i) < Avg(ShadowVeryShort, i) && US(i) < Avg(ShadowVeryShort, i) &&
            l[i] > l[i - 1] && h[i] < h[i - 1] ? 100 : 0);

        /// <summary>
        /// Each open is above the previous open yet within Near of the previous close. Each body
        /// may be at most Far smaller than the one before, and all three have very short upper
        /// shadows.
        /// </summary>
        public double[] ThreeWhiteSoldiers() => Scan(Max(ShadowVeryShort, BodyShort, Far, Near) + 2, i =>
            Color(i - 2) == 1 && US(i - 2) < Avg(ShadowVeryShort, i - 2) &&
            Color(i - 1) == 1 && US(i - 1) < Avg(ShadowVeryShort, i - 1) &&
            Color(i) == 1 && US(i) < Avg(ShadowVeryShort, i) &&
            c[i] > c[i - 1] && c[i - 1] > c[i - 2] &&
            o[i - 1] > o[i - 2] && o[i - 1] <= c[i - 2] + Avg(Near, i - 2) &&
            o[i] > o[i - 1] && o[i] <= c[i - 1] + Avg(Near, i - 1) &&
            RB(i - 1) > RB(i - 2) - Avg(Far, i - 2) && RB(i) > RB(i - 1) - Avg(Far, i - 1) &&
            RB(i) > Avg(BodyShort, i) ? 100 : 0);

        /// <summary>
        /// penetration is a fraction of the first body: a white first bar from 100 to 110 with 0.3
        /// needs the third bar to close below 107. The middle doji must gap, shadows included, away
        /// from both neighbours.
        /// </summary>
        public double[] AbandonedBaby(double penetration) => Scan(Max(BodyDoji, BodyLong, BodyShort) + 2, i =>
            RB(i - 2) > Avg(BodyLong, i - 2) && RB(i - 1) <= Avg(BodyDoji, i - 1) && RB(i) > Avg(BodyShort, i) &&
            ((Color(i - 2) == 1 && Color(i) == -1 && c[i] < c[i - 2] - RB(i - 2) * penetration &&
              CandleGapUp(i - 1, i - 2) && CandleGapDown(i, i - 1)) ||
             (Color(i - 2) == -1 && Color(i) == 1 && c[i] > c[i - 2] + RB(i - 2) * penetration &&
              CandleGapDown(i - 1, i - 2) && CandleGapUp(i, i - 1))) ? Color(i) * 100 : 0);

        /// <summary>
        /// Three rising white bars come first, the first long with a short upper shadow. Any one
        /// sign of weakening is then enough: the second body shrinks by more than Far and the third
        /// is not much larger; or the third shrinks by more than Far; or the bodies shrink in turn
        /// with an upper shadow over ShadowShort on either later bar; or the third is smaller with
        /// a long upper shadow.
        /// </summary>
        public double[] AdvanceBlock() => Scan(Max(ShadowLong, ShadowShort, Far, Near, BodyLong) + 2, i =>
            Color(i - 2) == 1 && Color(i - 1) == 1 && Color(i) == 1 &&
            c[i] > c[i - 1] && c[i - 1] > c[i - 2] &&
            o[i - 1] > o[i - 2] && o[i - 1] <= c[i - 2] + Avg(Near, i - 2) &&
            o[i] > o[i - 1] && o[i] <= c[i - 1] + Avg(Near, i - 1) &&
            RB(i - 2) > Avg(BodyLong, i - 2) && US(i - 2) < Avg(ShadowShort, i - 2) &&
            ((RB(i - 1) < RB(i - 2) - Avg(Far, i - 2) && RB(i) < RB(i - 1) + Avg(Near, i - 1)) ||
             (RB(i) < RB(i - 1) - Avg(Far, i - 1)) ||
             (RB(i) < RB(i - 1) && RB(i - 1) < RB(i - 2) &&
              (US(i) > Avg(ShadowShort, i) || US(i - 1) > Avg(ShadowShort, i - 1))) ||
             (RB(i) < RB(i - 1) && US(i) > Avg(ShadowLong, i))) ? -100 : 0);

        /// <summary>
        /// BeltHold limits the shadow on the opening side (lower for white, upper for black);
        /// ClosingMarubozu below limits the closing side.
        /// </summary>
        public double[] BeltHold() => Scan(Max(BodyLong, ShadowVeryShort), i =>
            RB(i) > Avg(BodyLong, i) &&
            ((Color(i) == 1 && LS(i) < Avg(ShadowVeryShort, i)) ||
             (Color(i) == -1 && US(i) < Avg(ShadowVeryShort, i))) ? Color(i) * 100 : 0);

        /// <summary>
        /// A long bar, then a same-coloured bar gapping away from it, then two bars pushing on in
        /// highs and lows. An opposite bar then closes between the second bar's open and the first
        /// bar's close, and the score takes that last bar's colour.
        /// </summary>
        public double[] Breakaway() => Scan(Max(BodyLong) + 4, i =>
            RB(i - 4) > Avg(BodyLong, i - 4) &&
            Color(i - 4) == Color(i - 3) && Color(i - 3) == Color(i - 1) && Color(i - 1) == -Color(i) &&
            ((Color(i - 4) == -1 && RealBodyGapDown(i - 3, i - 4) &&
              h[i - 2] < h[i - 3] && l[i - 2] < l[i - 3] && h[i - 1] < h[i - 2] && l[i - 1] < l[i - 2] &&
              c[i] > o[i - 3] && c[i] < c[i - 4]) ||
             (Color(i - 4) == 1 && RealBodyGapUp(i - 3, i - 4) &&
              h[i - 2] > h[i - 3] && l[i - 2] > l[i - 3] && h[i - 1] > h[i - 2] && l[i - 1] > l[i - 2] &&
              c[i] < o[i - 3] && c[i] > c[i - 4])) ? Color(i) * 100 : 0);

        public double[] ClosingMarubozu() => Scan(Max(BodyLong, ShadowVeryShort), i =>
            RB(i) > Avg(BodyLong, i) &&
            ((Color(i) == 1 && US(i) < Avg(ShadowVeryShort, i)) ||
             (Color(i) == -1 && LS(i) < Avg(ShadowVeryShort, i))) ? Color(i) * 100 : 0);

        /// <summary>
        /// Four black bars: two with almost no shadows, a third gapping down whose upper shadow
        /// reaches above the second close, and a fourth whose range takes in the third's.
        /// </summary>
        public double[] ConcealBabysWall() => Scan(Max(ShadowVeryShort) + 3, i =>
            Color(i - 3) == -1 && Color(i - 2) == -1 && Color(i - 1) == -1 && Color(i) == -1 &&
            LS(i - 3) < Avg(ShadowVeryShort, i - 3) && US(i - 3) < Avg(ShadowVeryShort, i - 3) &&
            LS(i - 2) < Avg(ShadowVeryShort, i - 2) && US(i - 2) < Avg(ShadowVeryShort, i - 2) &&
            RealBodyGapDown(i - 1, i - 2) && US(i - 1) > Avg(ShadowVeryShort, i - 1) && h[i - 1] > c[i - 2] &&
            h[i] > h[i - 1] && l[i] < l[i - 1] ? 100 : 0);

        /// <summary>
        /// Opposite-coloured long bars whose closes lie within Equal of each other; the score takes
        /// the second bar's colour.
        /// </summary>
        public double[] CounterAttack() => Scan(Max(Equal, BodyLong) + 1, i =>
            Color(i - 1) == -Color(i) &&
            RB(i - 1) > Avg(BodyLong, i - 1) && RB(i) > Avg(BodyLong, i) &&
            c[i] <= c[i - 1] + Avg(Equal, i - 1) && c[i] >= c[i - 1] - Avg(Equal, i - 1) ? Color(i) * 100 : 0);

        /// <summary>
        /// Example: a prior white bar from 100 to 110 with penetration 0.5 needs an open above its
        /// high and a close between 100 and 105.
        /// </summary>
        public double[] DarkCloudCover(double penetration) => Scan(Max(BodyLong) + 1, i =>
            Color(i - 1) == 1 && RB(i - 1) > Avg(BodyLong, i - 1) &&
            Color(i) == -1 && o[i] > h[i - 1] && c[i] > o[i - 1] && c[i] < c[i - 1] - RB(i - 1) * penetration ? -100 : 0);

        /// <summary>
        /// A single-bar pattern needs no extra bars, so the lookback is the period alone.
        /// </summary>
        public double[] Doji() => Scan(Max(BodyDoji), i => RB(i) <= Avg(BodyDoji, i) ? 100 : 0);

        /// <summary>
        /// A long bar, then a doji whose body gaps away in the same direction; the score is against
        /// the long bar's colour.
        /// </summary>
        public double[] DojiStar() => Scan(Max(BodyDoji, BodyLong) + 1, i =>
            RB(i - 1) > Avg(BodyLong, i - 1) && RB(i) <= Avg(BodyDoji, i) &&
            ((Color(i - 1) == 1 && RealBodyGapUp(i, i - 1)) ||
             (Color(i - 1) == -1 && RealBodyGapDown(i, i - 1))) ? -Color(i - 1) * 100 : 0);

        /// <summary>
        /// Dragonfly and gravestone below are mirrors: the doji keeps a very short shadow on one
        /// side and a longer one on the other.
        /// </summary>
        public double[] DragonflyDoji() => Scan(Max(BodyDoji, ShadowVeryShort), i =>
            RB(i) <= Avg(BodyDoji, i) && US(i) < Avg(ShadowVeryShort, i) && LS(i) > Avg(ShadowVeryShort, i) ? 100 : 0);

        /// <summary>
        /// Uses no averages, so one bar of lookback is enough. Both ends of the body must extend
        /// strictly past the previous body, so equal opens or closes don't engulf.
        /// </summary>
        public double[] Engulfing() => Scan(1, i =>
            (Color(i) == 1 && Color(i - 1) == -1 && c[i] > o[i - 1] && o[i] < c[i - 1]) ||
            (Color(i) == -1 && Color(i - 1) == 1 && o[i] > c[i - 1] && c[i] < o[i - 1]) ? Color(i) * 100 : 0);

        /// <summary>
        /// The doji and plain evening stars differ only in the middle bar's limit: BodyDoji here,
        /// BodyShort below. Penetration is measured into the first body as in AbandonedBaby.
        /// </summary>
        public double[] EveningDojiStar(double penetration) => Scan(Max(BodyDoji, BodyLong, BodyShort) + 2, i =>
            RB(i - 2) > Avg(BodyLong, i - 2) && Color(i - 2) == 1 &&
            RB(i - 1) <= Avg(BodyDoji, i - 1) && RealBodyGapUp(i - 1, i - 2) &&
            RB(i) > Avg(BodyShort, i) && Color(i) == -1 && c[i] < c[i - 2] - RB(i - 2) * penetration ? -100 : 0);

        public double[] EveningStar(double penetration) => Scan(Max(BodyShort, BodyLong) + 2, i =>
            RB(i - 2) > Avg(BodyLong, i - 2) && Color(i - 2) == 1 &&
            RB(i - 1) <= Avg(BodyShort, i - 1) && RealBodyGapUp(i - 1, i - 2) &&
            RB(i) > Avg(BodyShort, i) && Color(i) == -1 && c[i] < c[i - 2] - RB(i - 2) * penetration ? -100 : 0);

        /// <summary>
        /// Two white bars of near-equal body and open both gap the same way from the first bar. The
        /// score comes from the direction of that gap, whatever the first bar's colour.
        /// </summary>
        public double[] GapSideSideWhite() => Scan(Max(Near, Equal) + 2, i =>
            ((RealBodyGapUp(i - 1, i - 2) && RealBodyGapUp(i, i - 2)) ||
             (RealBodyGapDown(i - 1, i - 2) && RealBodyGapDown(i, i - 2))) &&
            Color(i - 1) == 1 && Color(i) == 1 &&
            RB(i) >= RB(i - 1) - Avg(Near, i - 1) && RB(i) <= RB(i - 1) + Avg(Near, i - 1) &&
            o[i] >= o[i - 1] - Avg(Equal, i - 1) && o[i] <= o[i - 1] + Avg(Equal, i - 1)
                ? (RealBodyGapUp(i - 1, i - 2) ? 100 : -100) : 0);

        public double[] GravestoneDoji() => Scan(Max(BodyDoji, ShadowVeryShort), i =>
            RB(i) <= Avg(BodyDoji, i) && LS(i) < Avg(ShadowVeryShort, i) && US(i) > Avg(ShadowVeryShort, i) ? 100 : 0);

        /// <summary>
        /// Hammer and HangingMan share the shape and differ by where the body sits against the
        /// previous bar. Here it is at or below that bar's low plus Near; for the hanging man it is
        /// at or above that bar's high minus Near.
        /// </summary>
        public double[] Hammer() => Scan(Max(BodyShort, ShadowLong, ShadowVeryShort, Near) + 1, i =>
            RB(i) < Avg(BodyShort, i) && LS(i) > Avg(ShadowLong, i) && US(i) < Avg(ShadowVeryShort, i) &&
            Bottom(i) <= l[i - 1] + Avg(Near, i - 1) ? 100 : 0);

        public double[] HangingMan() => Scan(Max(BodyShort, ShadowLong, ShadowVeryShort, Near) + 1, i =>
            RB(i) < Avg(BodyShort, i) && LS(i) > Avg(ShadowLong, i) && US(i) < Avg(ShadowVeryShort, i) &&
            Bottom(i) >= h[i - 1] - Avg(Near, i - 1) ? -100 : 0);

        /// <summary>
        /// The second body lies strictly inside the first, and the score is against the long bar's
        /// colour. HaramiCross only swaps the inner limit for BodyDoji.
        /// </summary>
        public double[] Harami() => Scan(Max(BodyShort, BodyLong) + 1, i =>
            RB(i - 1) > Avg(BodyLong, i - 1) && RB(i) <= Avg(BodyShort, i) &&
            Top(i) < Top(i - 1) && Bottom(i) > Bottom(i - 1) ? -Color(i - 1) * 100 : 0);

        public double[] HaramiCross() => Scan(Max(BodyDoji, BodyLong) + 1, i =>
            RB(i - 1) > Avg(BodyLong, i - 1) && RB(i) <= Avg(BodyDoji, i) &&
            Top(i) < Top(i - 1) && Bottom(i) > Bottom(i - 1) ? -Color(i - 1) * 100 : 0);

        /// <summary>Inside bar followed by a bar breaking out of it: +100 when the break is
        /// downward (a bull trap for the bears), -100 when upward. A close beyond the inside bar's
        /// far side within the next three bars confirms it with +-200.</summary>
        public double[] Hikkake() => HikkakeCore(false);

        /// <summary>The modified hikkake: two nested inside bars, the second closing near the end
        /// of its range the break goes against.</summary>
        public double[] HikkakeMod() => HikkakeCore(true);

        private double[] HikkakeCore(bool modified)
        {
            // Plain hikkake outputs from bar 5. The modified one also waits for Near's period,
            // counted as at least 1.
            int lookback = modified ? Math.Max(1, Max(Near)) + 5 : 5;
            var r = new double[Count];
            // patternIdx and patternResult carry the last unconfirmed pattern from bar to bar. The
            // start value -100 makes the window test i <= patternIdx + 3 fail until a pattern is
            // found.
            int patternIdx = -100;
            double patternResult = 0;
            for (int i = 0; i < r.Length; i++)
            {
                // The tests read back to i - 3, so the first three bars are skipped entirely.
                if (i < 3) { r[i] = double.NaN; continue; }
                bool pattern;
                if (!modified)
                    pattern = h[i - 1] < h[i - 2] && l[i - 1] > l[i - 2] &&
                              ((h[i] < h[i - 1] && l[i] < l[i - 1]) || (h[i] > h[i - 1] && l[i] > l[i - 1]));
                else
                    pattern = i >= Max(Near) + 3 &&
                              h[i - 2] < h[i - 3] && l[i - 2] > l[i - 3] && h[i - 1] < h[i - 2] && l[i - 1] > l[i - 2] &&
                              ((h[i] < h[i - 1] && l[i] < l[i - 1] && c[i - 2] <= l[i - 2] + Avg(Near, i - 2)) ||
                               (h[i] > h[i - 1] && l[i] > l[i - 1] && c[i - 2] >= h[i - 2] - Avg(Near, i - 2)));
                double v;
                if (pattern)
                {
                    // A lower high marks a downward break and scores +100, an upward one -100; a
                    // new pattern replaces any pending one.
                    patternResult = h[i] < h[i - 1] ? 100 : -100;
                    patternIdx = i;
                    v = patternResult;
                }
                else if (i <= patternIdx + 3 &&
                         ((patternResult > 0 && c[i] > h[patternIdx - 1]) || (patternResult < 0 && c[i] < l[patternIdx - 1])))
                {
                    v = patternResult + (patternResult > 0 ? 100 : -100);
                    // Clearing patternIdx allows only one confirmation per pattern.
                    patternIdx = -100;
                }
                else
                    v = 0;
                // Bars below the lookback are masked after the state update, so a pattern found
                // there can still be confirmed on a later, unmasked bar.
                r[i] = i < lookback ? double.NaN : v;
            }
            return r;
        }

        /// <summary>
        /// Two black bars, the second's body strictly inside the first's.
        /// </summary>
        public double[] HomingPigeon() => Scan(Max(BodyShort, BodyLong) + 1, i =>
            Color(i - 1) == -1 && Color(i) == -1 &&
            RB(i - 1) > Avg(BodyLong, i - 1) && RB(i) <= Avg(BodyShort, i) &&
            o[i] < o[i - 1] && c[i] > c[i - 1] ? 100 : 0);

        /// <summary>
        /// Three falling black bars with very short lower shadows, each opening within Equal of the
        /// previous close.
        /// </summary>
        public double[] IdenticalThreeCrows() => Scan(Max(ShadowVeryShort, Equal) + 2, i =>
            Color(i - 2) == -1 && LS(i - 2) < Avg(ShadowVeryShort, i - 2) &&
            Color(i - 1) == -1 && LS(i - 1) < Avg(ShadowVeryShort, i - 1) &&
            Color(i) == -1 && LS(i) < Avg(ShadowVeryShort, i) &&
            c[i - 2] > c[i - 1] && c[i - 1] > c[i] &&
            o[i - 1] <= c[i - 2] + Avg(Equal, i - 2) && o[i - 1] >= c[i - 2] - Avg(Equal, i - 2) &&
            o[i] <= c[i - 1] + Avg(Equal, i - 1) && o[i] >= c[i - 1] - Avg(Equal, i - 1) ? -100 : 0);

        /// <summary>
        /// InNeck, OnNeck and Thrusting share a long black bar and a white bar opening below its
        /// low; they differ by the close. InNeck closes from the prior close up to Equal above it.
        /// OnNeck closes within Equal of the prior low. Thrusting closes above the prior close plus
        /// Equal but not past the prior body's midpoint.
        /// </summary>
        public double[] InNeck() => Scan(Max(Equal, BodyLong) + 1, i =>
            Color(i - 1) == -1 && RB(i - 1) > Avg(BodyLong, i - 1) &&
            Color(i) == 1 && o[i] < l[i - 1] &&
            c[i] <= c[i - 1] + Avg(Equal, i - 1) && c[i] >= c[i - 1] ? -100 : 0);

        /// <summary>
        /// InvertedHammer and ShootingStar share the shape with a long upper shadow. A body gapping
        /// down from the previous one scores +100 here; gapping up scores -100 in ShootingStar.
        /// </summary>
        public double[] InvertedHammer() => Scan(Max(BodyShort, ShadowLong, ShadowVeryShort) + 1, i =>
            RB(i) < Avg(BodyShort, i) && US(i) > Avg(ShadowLong, i) && LS(i) < Avg(ShadowVeryShort, i) &&
            RealBodyGapDown(i, i - 1) ? 100 : 0);

        /// <summary>
        /// Two opposite-coloured long bars with very short shadows, parted by a full-range gap in
        /// the second bar's direction (black then white gaps up). Kicking scores by the second bar.
        /// KickingByLength scores by the longer body, and the second bar wins only when strictly
        /// longer.
        /// </summary>
        private bool KickingCore(int i) =>
            Color(i - 1) == -Color(i) &&
            RB(i - 1) > Avg(BodyLong, i - 1) && US(i - 1) < Avg(ShadowVeryShort, i - 1) && LS(i - 1) < Avg(ShadowVeryShort, i - 1) &&
            RB(i) > Avg(BodyLong, i) && US(i) < Avg(ShadowVeryShort, i) && LS(i) < Avg(ShadowVeryShort, i) &&
            ((Color(i - 1) == -1 && CandleGapUp(i, i - 1)) || (Color(i - 1) == 1 && CandleGapDown(i, i - 1)));

        public double[] Kicking() => Scan(Max(ShadowVeryShort, BodyLong) + 1, i => KickingCore(i) ? Color(i) * 100 : 0);

        /// <summary>Kicking, signed by the longer of the two marubozu.</summary>
        public double[] KickingByLength() => Scan(Max(ShadowVeryShort, BodyLong) + 1, i =>
            KickingCore(i) ? (RB(i) > RB(i - 1) ? Color(i) : Color(i - 1)) * 100 : 0);

        /// <summary>
        /// Three black bars with falling opens and closes, a fourth black one with an upper shadow,
        /// then a white bar opening above the fourth's open and closing above its high.
        /// </summary>
        public double[] LadderBottom() => Scan(Max(ShadowVeryShort) + 4, i =>
            Color(i - 4) == -1 && Color(i - 3) == -1 && Color(i - 2) == -1 &&
            o[i - 4] > o[i - 3] && o[i - 3] > o[i - 2] && c[i - 4] > c[i - 3] && c[i - 3] > c[i - 2] &&
            Color(i - 1) == -1 && US(i - 1) > Avg(ShadowVeryShort, i - 1) &&
            Color(i) == 1 && o[i] > o[i - 1] && c[i] > h[i - 1] ? 100 : 0);

        /// <summary>
        /// Either shadow being long is enough, unlike RickshawMan, which needs both and a centred
        /// body.
        /// </summary>
        public double[] LongLeggedDoji() => Scan(Max(BodyDoji, ShadowLong), i =>
            RB(i) <= Avg(BodyDoji, i) && (LS(i) > Avg(ShadowLong, i) || US(i) > Avg(ShadowLong, i)) ? 100 : 0);

        /// <summary>
        /// LongLine allows short shadows, Marubozu below only very short ones; both take their sign
        /// from the colour.
        /// </summary>
        public double[] LongLine() => Scan(Max(BodyLong, ShadowShort), i =>
            RB(i) > Avg(BodyLong, i) && US(i) < Avg(ShadowShort, i) && LS(i) < Avg(ShadowShort, i) ? Color(i) * 100 : 0);

        public double[] Marubozu() => Scan(Max(BodyLong, ShadowVeryShort), i =>
            RB(i) > Avg(BodyLong, i) && US(i) < Avg(ShadowVeryShort, i) && LS(i) < Avg(ShadowVeryShort, i) ? Color(i) * 100 : 0);

        /// <summary>
        /// Two black bars whose closes lie within Equal of each other.
        /// </summary>
        public double[] MatchingLow() => Scan(Max(Equal) + 1, i =>
            Color(i - 1) == -1 && Color(i) == -1 &&
            c[i] <= c[i - 1] + Avg(Equal, i - 1) && c[i] >= c[i - 1] - Avg(Equal, i - 1) ? 100 : 0);

        /// <summary>
        /// Example: a white first bar from 100 to 110 with penetration 0.5 needs the two middle
        /// bodies to bottom between 105 and 110. Their tops must fall and stay below the small
        /// gapping black bar's open. The last white bar opens above the fourth close and closes
        /// above the highs of the three middle bars.
        /// </summary>
        public double[] MatHold(double penetration) => Scan(Max(BodyShort, BodyLong) + 4, i =>
            RB(i - 4) > Avg(BodyLong, i - 4) &&
            RB(i - 3) < Avg(BodyShort, i - 3) && RB(i - 2) < Avg(BodyShort, i - 2) && RB(i - 1) < Avg(BodyShort, i - 1) &&
            Color(i - 4) == 1 && Color(i - 3) == -1 && Color(i) == 1 &&
            RealBodyGapUp(i - 3, i - 4) &&
            Bottom(i - 2) < c[i - 4] && Bottom(i - 1) < c[i - 4] &&
            Bottom(i - 2) > c[i - 4] - RB(i - 4) * penetration && Bottom(i - 1) > c[i - 4] - RB(i - 4) * penetration &&
            Top(i - 2) < o[i - 3] && Top(i - 1) < Top(i - 2) &&
            o[i] > c[i - 1] && c[i] > Math.Max(Math.Max(h[i - 3], h[i - 2]), h[i - 1]) ? 100 : 0);

        /// <summary>
        /// Mirror of the evening stars, scoring +100.
        /// </summary>
        public double[] MorningDojiStar(double penetration) => Scan(Max(BodyDoji, BodyLong, BodyShort) + 2, i =>
            RB(i - 2) > Avg(BodyLong, i - 2) && Color(i - 2) == -1 &&
            RB(i - 1) <= Avg(BodyDoji, i - 1) && RealBodyGapDown(i - 1, i - 2) &&
            RB(i) > Avg(BodyShort, i) && Color(i) == 1 && c[i] > c[i - 2] + RB(i - 2) * penetration ? 100 : 0);

        public double[] MorningStar(double penetration) => Scan(Max(BodyShort, BodyLong) + 2, i =>
            RB(i - 2) > Avg(BodyLong, i - 2) && Color(i - 2) == -1 &&
            RB(i - 1) <= Avg(BodyShort, i - 1) && RealBodyGapDown(i - 1, i - 2) &&
            RB(i) > Avg(BodyShort, i) && Color(i) == 1 && c[i] > c[i - 2] + RB(i - 2) * penetration ? 100 : 0);

        public double[] OnNeck() => Scan(Max(Equal, BodyLong) + 1, i =>
            Color(i - 1) == -1 && RB(i - 1) > Avg(BodyLong, i - 1) &&
            Color(i) == 1 && o[i] < l[i - 1] &&
            c[i] <= l[i - 1] + Avg(Equal, i - 1) && c[i] >= l[i - 1] - Avg(Equal, i - 1) ? -100 : 0);

        /// <summary>
        /// The midpoint here is fixed rather than a parameter. A black bar from 110 to 100 needs a
        /// long white bar opening below its low and closing between 105 and 110.
        /// </summary>
        public double[] Piercing() => Scan(Max(BodyLong) + 1, i =>
            Color(i - 1) == -1 && RB(i - 1) > Avg(BodyLong, i - 1) &&
            Color(i) == 1 && RB(i) > Avg(BodyLong, i) &&
            o[i] < l[i - 1] && c[i] < o[i - 1] && c[i] > c[i - 1] + RB(i - 1) * 0.5 ? 100 : 0);

        /// <summary>
        /// The body must reach within Near of the bar's midpoint. With low 100 and high 110 the
        /// midpoint is 105, so the body's bottom must be at most 105 plus Near and its top at least
        /// 105 minus Near.
        /// </summary>
        public double[] RickshawMan() => Scan(Max(BodyDoji, ShadowLong, Near), i =>
            RB(i) <= Avg(BodyDoji, i) && LS(i) > Avg(ShadowLong, i) && US(i) > Avg(ShadowLong, i) &&
            Bottom(i) <= l[i] + HL(i) / 2 + Avg(Near, i) && Top(i) >= l[i] + HL(i) / 2 - Avg(Near, i) ? 100 : 0);

        public double[] RiseFallThreeMethods() => Scan(Max(BodyShort, BodyLong) + 4, i =>
        {
            // k is the first bar's colour, and multiplying by it flips each comparison so one test
            // covers both directions. For a black first bar, c[i-2]*k < c[i-3]*k means the middle
            // closes rise.
            int k = Color(i - 4);
            return RB(i - 4) > Avg(BodyLong, i - 4) &&
                   RB(i - 3) < Avg(BodyShort, i - 3) && RB(i - 2) < Avg(BodyShort, i - 2) && RB(i - 1) < Avg(BodyShort, i - 1) &&
                   RB(i) > Avg(BodyLong, i) &&
                   k == -Color(i - 3) && Color(i - 3) == Color(i - 2) && Color(i - 2) == Color(i - 1) && Color(i - 1) == -Color(i) &&
                   Bottom(i - 3) < h[i - 4] && Top(i - 3) > l[i - 4] &&
                   Bottom(i - 2) < h[i - 4] && Top(i - 2) > l[i - 4] &&
                   Bottom(i - 1) < h[i - 4] && Top(i - 1) > l[i - 4] &&
                   c[i - 2] * k < c[i - 3] * k && c[i - 1] * k < c[i - 2] * k &&
                   o[i] * k > c[i - 1] * k && c[i] * k > c[i - 4] * k ? 100 * k : 0;
        });

        /// <summary>
        /// Opposite colours open within Equal of each other, and the second bar is long with a very
        /// short shadow on its opening side; the score takes the second bar's colour.
        /// </summary>
        public double[] SeparatingLines() => Scan(Max(ShadowVeryShort, BodyLong, Equal) + 1, i =>
            Color(i - 1) == -Color(i) &&
            o[i] <= o[i - 1] + Avg(Equal, i - 1) && o[i] >= o[i - 1] - Avg(Equal, i - 1) &&
            RB(i) > Avg(BodyLong, i) &&
            ((Color(i) == 1 && LS(i) < Avg(ShadowVeryShort, i)) ||
             (Color(i) == -1 && US(i) < Avg(ShadowVeryShort, i))) ? Color(i) * 100 : 0);

        public double[] ShootingStar() => Scan(Max(BodyShort, ShadowLong, ShadowVeryShort) + 1, i =>
            RB(i) < Avg(BodyShort, i) && US(i) > Avg(ShadowLong, i) && LS(i) < Avg(ShadowVeryShort, i) &&
            RealBodyGapUp(i, i - 1) ? -100 : 0);

        /// <summary>
        /// ShortLine keeps both shadows under ShadowShort; SpinningTop below instead needs each
        /// shadow longer than the small body.
        /// </summary>
        public double[] ShortLine() => Scan(Max(BodyShort, ShadowShort), i =>
            RB(i) < Avg(BodyShort, i) && US(i) < Avg(ShadowShort, i) && LS(i) < Avg(ShadowShort, i) ? Color(i) * 100 : 0);

        public double[] SpinningTop() => Scan(Max(BodyShort), i =>
            RB(i) < Avg(BodyShort, i) && US(i) > RB(i) && LS(i) > RB(i) ? Color(i) * 100 : 0);

        /// <summary>
        /// Two long rising white bars, then a small one. The last open must be at least the second
        /// close minus the last body and Near: a body of 1 after a close of 50 needs an open of at
        /// least 49 minus Near.
        /// </summary>
        public double[] StalledPattern() => Scan(Max(BodyLong, BodyShort, ShadowVeryShort, Near) + 2, i =>
            Color(i - 2) == 1 && Color(i - 1) == 1 && Color(i) == 1 &&
            c[i] > c[i - 1] && c[i - 1] > c[i - 2] &&
            RB(i - 2) > Avg(BodyLong, i - 2) && RB(i - 1) > Avg(BodyLong, i - 1) &&
            US(i - 1) < Avg(ShadowVeryShort, i - 1) &&
            o[i - 1] > o[i - 2] && o[i - 1] <= c[i - 2] + Avg(Near, i - 2) &&
            RB(i) < Avg(BodyShort, i) && o[i] >= c[i - 1] - RB(i) - Avg(Near, i - 1) ? -100 : 0);

        /// <summary>
        /// Black, then white with its low above the first close, then black closing within Equal of
        /// the first close.
        /// </summary>
        public double[] StickSandwich() => Scan(Max(Equal) + 2, i =>
            Color(i - 2) == -1 && Color(i - 1) == 1 && Color(i) == -1 &&
            l[i - 1] > c[i - 2] &&
            c[i] <= c[i - 2] + Avg(Equal, i - 2) && c[i] >= c[i - 2] - Avg(Equal, i - 2) ? 100 : 0);

        /// <summary>
        /// A doji with almost no upper shadow and a very long lower one.
        /// </summary>
        public double[] Takuri() => Scan(Max(BodyDoji, ShadowVeryShort, ShadowVeryLong), i =>
            RB(i) <= Avg(BodyDoji, i) && US(i) < Avg(ShadowVeryShort, i) && LS(i) > Avg(ShadowVeryLong, i) ? 100 : 0);

        /// <summary>
        /// Upward case: a white bar gaps up from bar i - 2. A black bar then opens inside the white
        /// body and closes below the white open but above bar i - 2's body, and the two bodies
        /// differ by less than Near. The score follows the gapping bar's colour.
        /// </summary>
        public double[] TasukiGap() => Scan(Max(Near) + 2, i =>
            (RealBodyGapUp(i - 1, i - 2) && Color(i - 1) == 1 && Color(i) == -1 &&
             o[i] < c[i - 1] && o[i] > o[i - 1] && c[i] < o[i - 1] && c[i] > Top(i - 2) &&
             Math.Abs(RB(i - 1) - RB(i)) < Avg(Near, i - 1)) ||
            (RealBodyGapDown(i - 1, i - 2) && Color(i - 1) == -1 && Color(i) == 1 &&
             o[i] < o[i - 1] && o[i] > c[i - 1] && c[i] > o[i - 1] && c[i] < Bottom(i - 2) &&
             Math.Abs(RB(i - 1) - RB(i)) < Avg(Near, i - 1)) ? Color(i - 1) * 100 : 0);

        public double[] Thrusting() => Scan(Max(Equal, BodyLong) + 1, i =>
            Color(i - 1) == -1 && RB(i - 1) > Avg(BodyLong, i - 1) &&
            Color(i) == 1 && o[i] < l[i - 1] &&
            c[i] > c[i - 1] + Avg(Equal, i - 1) && c[i] <= c[i - 1] + RB(i - 1) * 0.5 ? -100 : 0);

        public double[] Tristar() => Scan(Max(BodyDoji) + 2, i =>
        {
            // All three doji are measured against the first bar's yardstick, not each against its
            // own.
            double doji = Avg(BodyDoji, i - 2);
            if (!(RB(i - 2) <= doji && RB(i - 1) <= doji && RB(i) <= doji))
                return 0;
            // A middle doji gapping up with a lower third top scores -100; the mirror case scores
            // +100.
            if (RealBodyGapUp(i - 1, i - 2) && Top(i) < Top(i - 1))
                return -100;
            if (RealBodyGapDown(i - 1, i - 2) && Bottom(i) > Bottom(i - 1))
                return 100;
            return 0;
        });

        /// <summary>
        /// A long black bar, then a black bar with a higher close, an open no higher and a lower
        /// low, then a small white bar opening above that low.
        /// </summary>
        public double[] UniqueThreeRiver() => Scan(Max(BodyShort, BodyLong) + 2, i =>
            RB(i - 2) > Avg(BodyLong, i - 2) && Color(i - 2) == -1 &&
            Color(i - 1) == -1 && c[i - 1] > c[i - 2] && o[i - 1] <= o[i - 2] && l[i - 1] < l[i - 2] &&
            RB(i) < Avg(BodyShort, i) && Color(i) == 1 && o[i] > l[i - 1] ? 100 : 0);

        /// <summary>
        /// A long white bar, then a small black one gapping above it. A black bar then opens above
        /// the small one's open and closes below its close but still above the white close.
        /// </summary>
        public double[] UpsideGapTwoCrows() => Scan(Max(BodyShort, BodyLong) + 2, i =>
            Color(i - 2) == 1 && RB(i - 2) > Avg(BodyLong, i - 2) &&
            Color(i - 1) == -1 && RB(i - 1) <= Avg(BodyShort, i - 1) && RealBodyGapUp(i - 1, i - 2) &&
            Color(i) == -1 && o[i] > o[i - 1] && c[i] < c[i - 1] && c[i] > c[i - 2] ? -100 : 0);

        /// <summary>
        /// Uses no averages, so two bars of lookback suffice. The third bar opens inside the second
        /// body and closes inside the first; the score follows the first two bars' colour.
        /// </summary>
        public double[] XSideGapThreeMethods() => Scan(2, i =>
            Color(i - 2) == Color(i - 1) && Color(i - 1) == -Color(i) &&
            o[i] < Top(i - 1) && o[i] > Bottom(i - 1) && c[i] < Top(i - 2) && c[i] > Bottom(i - 2) &&
            ((Color(i - 2) == 1 && RealBodyGapUp(i - 1, i - 2)) ||
             (Color(i - 2) == -1 && RealBodyGapDown(i - 1, i - 2))) ? Color(i - 2) * 100 : 0);
    }
}
