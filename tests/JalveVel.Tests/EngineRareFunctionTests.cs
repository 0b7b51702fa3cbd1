using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Xunit;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace JalveVel.Tests
{
    // The less common engine functions (FormulaBase.Rare.cs, FormulaBase.Candles.cs and their
    // neighbours), on short bar series with values worked out by hand.
    public class EngineRareFunctionTests
    {
        const double N = double.NaN;

        // Daily bars from Monday 2024-01-01 (volume 100).
        static MemoryDataProvider Bars(double[] o, double[] h, double[] l, double[] c)
        {
            var dates = Enumerable.Range(0, c.Length).Select(i => new DateTime(2024, 1, 1).AddDays(i)).ToArray();
            return new MemoryDataProvider(dates, o, h, l, c, c.Select(_ => 100.0).ToArray());
        }

        // Six bars: closes 10 11 12 11 13 14, highs 11 12 13 12 14 15, lows 9 10 11 9 12 13.
        static EngineProbe Six() => new EngineProbe
        {
            DataProvider = Bars(new double[] { 10, 10, 11, 12, 12, 13 }, new double[] { 11, 12, 13, 12, 14, 15 },
                new double[] { 9, 10, 11, 9, 12, 13 }, new double[] { 10, 11, 12, 11, 13, 14 })
        };

        static FormulaData S(params double[] v) => new FormulaData(v);

        static void Eq(double[] expected, FormulaData actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
                Assert.True(double.IsNaN(expected[i]) ? double.IsNaN(actual[i]) : Math.Abs(expected[i] - actual[i]) < 1e-9,
                    $"bar {i}: expected {expected[i]}, got {actual[i]}");
        }

        [Fact]
        public void EngulfingScanFlagsTheBullishEngulfingBarOnly()
        {
            // Bar 1 is white and engulfs bar 0's black body; bar 2 is black but does not reach
            // below bar 1's open, so the bearish scan stays 0.
            var dp = Bars(new[] { 10, 8.8, 10.6 }, new[] { 10.5, 10.6, 10.8 }, new[] { 8.5, 8.7, 9.9 }, new[] { 9, 10.5, 10.0 });
            Eq(new[] { N, 1, 0 }, new VALLATRO.TALib.CdlEngulfing_Bull().Execute(dp)["Event"]);
            Eq(new[] { N, 0, 0 }, new VALLATRO.TALib.CdlEngulfing_Bear().Execute(dp)["Event"]);
        }

        [Fact]
        public void DojiIsMeasuredAgainstTheAverageRangeOfTheTenBarsBefore()
        {
            // Ten bars of range 2 and body 1; bar 10 has no body (a doji), bar 11 a body of 0.5,
            // more than a tenth of the average range of 2.
            var o = Enumerable.Repeat(10.0, 10).Concat(new[] { 10.3, 10 }).ToArray();
            var c = Enumerable.Repeat(11.0, 10).Concat(new[] { 10.3, 10.5 }).ToArray();
            var h = Enumerable.Repeat(11.5, 10).Concat(new[] { 11, 11.0 }).ToArray();
            var l = Enumerable.Repeat(9.5, 10).Concat(new[] { 9, 9.5 }).ToArray();
            new EngineProbe { DataProvider = Bars(o, h, l, c) };
            Eq(Enumerable.Repeat(N, 10).Concat(new double[] { 100, 0 }).ToArray(), CDL_DOJI());
        }

        [Fact]
        public void ParabolicSarTrailsTheLowsAndReversesToTheExtremeHigh()
        {
            // Long from bar 1 (bar 1 moved up more than down): stop 9, then 9 + 0.02 * (12 - 9);
            // bar 2's new high raises the step to 0.04; bar 3's low of 9 hits the stop, which
            // jumps to the extreme high 13; bar 4's high of 14 reverses it back to the low 9.
            Six();
            Eq(new[] { N, 9, 9.06, 13, 9, 9 }, PSAR(0.02, 0.2));
        }

        [Fact]
        public void CorrelationIsPearsonOverTheWindow()
        {
            Six();
            Eq(new[] { N, N, 1, 0.5 }, CORRELATION(S(1, 2, 3, 4), S(2, 4, 6, 5), 3));
        }

        [Fact]
        public void DatesBecomeBarOffsetsAndCalendarDaysBecomeBars()
        {
            Six();
            // Jan 3 is bar 2, three bars before the last.
            Eq(new double[] { 3, 3, 3, 3, 3, 3 }, DATEOFFSET(OADATE(2024, 1, 3)));
            // Two calendar days ahead; past the last bar (Saturday Jan 6) only weekdays count.
            Eq(new double[] { 2, 2, 2, 2, 1, 1 }, DAYSTOBARS(2));
            // The close as of 2 calendar days before each bar.
            Eq(new double[] { N, N, 10, 11, 12, 11 }, REFCDAYS(Six().C, 2));
        }

        [Fact]
        public void RegressionLinesCoverOnlyTheirWindow()
        {
            var f = Six();
            // Bars 2..4 (12, 11, 13): slope 0.5 through the mean 12 at the middle bar.
            Eq(new[] { N, N, 11.5, 12, 12.5, N }, LRL(f.C, 3, 1));
            Eq(new[] { N, N, N, N, 13, 14 }, LR(f.C, 2));
            // Residuals of 12, 11, 13 around 11.5, 12, 12.5 are 0.5, -1, 0.5.
            Eq(new[] { N, N, N, N, Math.Sqrt(1.5 / 3), N }, DEVIATION(f.C, LRL(f.C, 3, 1), 3));
        }

        [Theory]
        [InlineData("VALUEWHENLASTSAME")]
        [InlineData("EXTENDSIGNAL")]
        [InlineData("HHVBARS")]
        [InlineData("RECUR")]
        [InlineData("SIGNALLENGTH")]
        public void StateFunctionsCarryValuesAcrossBars(string function)
        {
            var f = Six();
            switch (function)
            {
                case "VALUEWHENLASTSAME":
                    // The value from the last earlier bar with the same key.
                    Eq(new[] { N, N, N, 1, 2, 3 }, VALUEWHENLASTSAME(S(1, 2, 3, 4, 5, 6), S(3, 2, 1, 3, 2, 1)));
                    break;
                case "EXTENDSIGNAL":
                    Eq(new double[] { 0, 1, 1, 0, 0, 1 }, EXTENDSIGNAL(S(0, 1, 0, 0, 0, 1), S(0, 0, 0, 1, 0, 0)));
                    break;
                case "HHVBARS":
                    // Highs 11 12 13 12 14 15: bars back to the 3-bar high.
                    Eq(new double[] { N, N, 0, 1, 0, 0 }, HHVBARS(f.H, 3));
                    break;
                case "RECUR":
                    // X = 0.5 * X[1] + C from a seed of 0.
                    Eq(new double[] { 10, 16, 20, 21, 23.5, 25.75 }, RECUR(0.5, f.C, 0));
                    break;
                case "SIGNALLENGTH":
                    Eq(new double[] { 1, 2, 0, 1, 0, 1 }, SIGNALLENGTH(S(1, 1, 0, 1, N, 1)));
                    break;
            }
        }

        [Fact]
        public void EarningsBarsComeFromTheHookAndAreNaNWithoutIt()
        {
            Six();
            // The hook a main window opened by another test set is not this test's.
            EarningsDatesHook = null;
            Eq(new[] { N, N, N, N, N, N }, EARNINGS_FIRST_BAR_AFTER());
            EarningsDatesHook = dp => new[] { new DateTime(2024, 1, 3, 16, 30, 0), new DateTime(2024, 1, 5, 8, 0, 0) };
            try
            {
                // After the close of Jan 3 trades first on Jan 4 (bar 3); before the open of Jan 5 on bar 4.
                Eq(new double[] { 0, 0, 0, 1, 1, 0 }, EARNINGS_FIRST_BAR_AFTER());
                Eq(new double[] { 0, 0, 1, 1, 0, 0 }, EARNINGS_LAST_BAR_BEFORE());
            }
            finally
            {
                EarningsDatesHook = null;
            }
        }
    }
}
