/*
 * Tests the formula engine against six in-memory daily bars: its static series functions,
 * operators, indicators, drawing attributes, parameters, and FML calls to other formulas and other
 * symbols. Bars builds the bars. On wraps a provider in an EngineProbe so that instance members
 * such as C, H, L, STOCK and ATR read those bars without calling Run. Eq compares two series bar
 * by bar, with NaN matching only NaN. EngineProbe exposes parameters whose names differ from its
 * fields in case and spacing, and outputs the close plus its PER-bar average named M. Manager
 * hands FML other symbols' bars by name.
 */
using JalveVel.Edge.DataProviders;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Xunit;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace JalveVel.Tests
{
    // A script with a trailing-space parameter name and a field of other case, for the parameter mechanism and FML.
    public class EngineProbe : FormulaBase
    {
        /// <summary>
        /// Receives the "Per " parameter; the tests expect 3 here right after construction and 2
        /// after SetParam("per", "2").
        /// </summary>
        public double PER;
        /// <summary>
        /// Receives the "SYM" parameter, so it reads "XYZ" after construction.
        /// </summary>
        public string sym;

        public EngineProbe()
        {
            // The name has a trailing space and a different case from the field PER, yet the field
            // is still filled.
            AddParam("Per ", "3", "1", "100", "", FormulaParamType.Integer);
            AddParam("SYM", "XYZ", "", "", "", FormulaParamType.Symbol);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is set first because C and MA read their bars from it.
            DataProvider = DP;
            // With PER 2 and closes 10, 11, 12, 11, 13, 14, this gives NaN, 10.5, 11.5, 11.5, 12,
            // 13.5.
            var m = MA(C, PER);
            // "M" is the key that Execute(...)["M"] and the "[M]" suffix in FML look up.
            m.Name = "M";
            // The output order is C then M, so LastOutputLineNames is CLOSE, M and an FML index of
            // 0 selects the close.
            return new FormulaPackage(new[] { C, m }, "");
        }
    }

    public class EngineTests
    {
        /// <summary>
        /// Short name for NaN so the expected arrays line up bar by bar.
        /// </summary>
        const double N = double.NaN;

        // Six daily bars from 2024-01-01.
        static MemoryDataProvider Bars(IDataManager manager = null)
        {
            // Consecutive days, so FML in the last test can align another symbol's bars by date.
            var dates = Enumerable.Range(0, 6).Select(i => new DateTime(2024, 1, 1).AddDays(i)).ToArray();
            // The arrays are open, high, low, close and volume; the expectations below prove this
            // order (for example HHV(H, 3) reads 13, 13, 14, 15). DataManager is where FML looks
            // up other symbols.
            return new MemoryDataProvider(dates,
                new double[] { 9, 10, 12, 12, 12, 13 },
                new double[] { 11, 12, 13, 12, 14, 15 },
                new double[] { 8, 10, 11, 10, 12, 13 },
                new double[] { 10, 11, 12, 11, 13, 14 },
                new double[] { 100, 100, 100, 100, 100, 100 }) { DataManager = manager };
        }

        /// <summary>
        /// Setting DataProvider alone lets instance members read dp without going through Run.
        /// </summary>
        static EngineProbe On(IDataProvider dp) => new EngineProbe { DataProvider = dp };

        /// <summary>
        /// Lengths are checked first, so a short result fails before any index is read.
        /// </summary>
        static void Eq(double[] expected, FormulaData actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            // The 1e-9 tolerance absorbs rounding in values like 34 / 3.0; a NaN expectation
            // accepts only NaN.
            for (int i = 0; i < expected.Length; i++)
                Assert.True(double.IsNaN(expected[i]) ? double.IsNaN(actual[i]) : Math.Abs(expected[i] - actual[i]) < 1e-9,
                    $"bar {i}: expected {expected[i]}, got {actual[i]}");
        }

        class Manager : IDataManager
        {
            public Dictionary<string, IDataProvider> Symbols = new Dictionary<string, IDataProvider>();
            /// <summary>
            /// Returns null for any symbol that was not registered.
            /// </summary>
            public IDataProvider GetData(string symbol) => Symbols.TryGetValue(symbol, out var dp) ? dp : null;
        }

        [Fact]
        public void TestIndicatorGivesTheTenBarAverageOfTheClose()
        {
            // Closes 1 to 12, so the ten-bar average at bar 9 is (1 + … + 10) / 10 = 5.5.
            var closes = Enumerable.Range(1, 12).Select(i => (double)i).ToArray();
            var dp = new MemoryDataProvider();
            // All six columns get the same array, so whichever column the indicator reads, it sees
            // 1 to 12.
            dp.LoadBinary(new[] { closes, closes, closes, closes, closes, closes });
            var output = new VALLATRO.My.TestIndicator().Execute(dp)["Out"];
            Eq(new double[] { N, N, N, N, N, N, N, N, N, 5.5, 6.5, 7.5 }, output);
        }

        [Fact]
        public void WindowsCoverTheCurrentBarAndAreNaNUntilFull()
        {
            var f = On(Bars());
            // Each window ends at the current bar: bar 2 gives (10 + 11 + 12) / 3 = 11, and bar 3
            // gives (11 + 12 + 11) / 3 = 34 / 3.
            Eq(new double[] { N, N, 11, 34 / 3.0, 12, 38 / 3.0 }, MA(f.C, 3));
            Eq(new double[] { N, N, 33, 34, 36, 38 }, SUM(f.C, 3));
            // Without a period, SUM is a running total: 10, 10 + 11 = 21, 21 + 12 = 33.
            Eq(new double[] { 10, 21, 33, 44, 57, 71 }, SUM(f.C));
            Eq(new double[] { N, N, 13, 13, 14, 15 }, HHV(f.H, 3));
            Eq(new double[] { N, 8, 10, 10, 10, 12 }, LLV(f.L, 2));
            // Population deviation over two bars: bar 4 has 11 and 13 with mean 12, giving 1.
            Eq(new double[] { N, 0.5, 0.5, 0.5, 1, 0.5 }, STDP(f.C, 2));
            // Sample deviation divides by n - 1: two values 1 apart give sqrt(0.5).
            Eq(new double[] { N, Math.Sqrt(0.5), Math.Sqrt(0.5), Math.Sqrt(0.5), Math.Sqrt(2), Math.Sqrt(0.5) }, STD(f.C, 2));
            // Weights 1, 2, 3 with the newest heaviest: bar 2 gives (10·1 + 11·2 + 12·3) / 6 = 68
            // / 6.
            Eq(new double[] { N, N, 68 / 6.0, 68 / 6.0, 73 / 6.0, 79 / 6.0 }, WMA(f.C, 3));
            // A per-bar period: 1 bar, then 2 bars.
            Eq(new double[] { 10, 10.5, 12, 11.5, 13, 13.5 }, MA(f.C, new FormulaData(new double[] { 1, 2, 1, 2, 1, 2 })));
            // NaN inside the window gives NaN.
            Eq(new double[] { N, N, 21, 23, 23, 24 }, SUM(REF(f.C, 1), 2));
        }

        [Fact]
        public void RefLooksBackForPositiveAndAheadForNegative()
        {
            var f = On(Bars());
            // A positive shift reads earlier bars, so bar 0 has nothing to read and is NaN.
            Eq(new double[] { N, 10, 11, 12, 11, 13 }, REF(f.C, 1));
            // A negative shift reads ahead: bar 0 gets bar 2's close 12, and the last two bars run
            // past the end and are NaN.
            Eq(new double[] { 12, 11, 13, 14, N, N }, REF(f.C, -2));
        }

        [Fact]
        public void RecursiveAveragesStartOnTheFirstValue()
        {
            var f = On(Bars());
            // A factor of 2 / (3 + 1) = 0.5 seeded with the first close: bar 1 gives 0.5·11 +
            // 0.5·10 = 10.5, and bar 2 gives 0.5·12 + 0.5·10.5 = 11.25.
            Eq(new double[] { 10, 10.5, 11.25, 11.125, 12.0625, 13.03125 }, EMA(f.C, 3));
            // SMA(C, 2) yields exactly the same series, so it applies the same 0.5 factor starting
            // from the first value.
            Eq(new double[] { 10, 10.5, 11.25, 11.125, 12.0625, 13.03125 }, SMA(f.C, 2));
        }

        [Fact]
        public void CrossesCountsAndCarriedValues()
        {
            var f = On(Bars());
            // The condition is 0, 0, 1, 0, 1, 1 for closes 10, 11, 12, 11, 13, 14.
            FormulaData up = f.C > 11.5;
            // Bar 0 has no previous bar, so it is NaN; the close rises through 11.5 at bars 2 and
            // 4.
            Eq(new double[] { N, 0, 1, 0, 1, 0 }, CROSS(f.C, 11.5));
            Eq(new double[] { N, 0, 0, 1, 0, 0 }, CROSSBELOW(f.C, 11.5));
            // NaN until the condition first holds at bar 2, then the number of bars since it last
            // held.
            Eq(new double[] { N, N, 0, 1, 0, 0 }, BARSSINCE(up));
            // Carries the low from the latest bar where up held: bar 2's 11 stays through bar 3,
            // then becomes 12 and 13.
            Eq(new double[] { N, N, 11, 11, 12, 13 }, VALUEWHEN(f.L, up));
            // The second-latest occurrence: at bar 4 that is bar 2 (low 11), and at bar 5 it is
            // bar 4 (low 12).
            Eq(new double[] { N, N, N, N, 11, 12 }, VALUEWHEN(f.L, up, 2));
            // The reset condition holds at bars 0, 1 and 3, which read 0; the other bars read 1.
            Eq(new double[] { 0, 0, 1, 0, 1, 1 }, BARSSINCEWITHRESET(up, f.C < 11.5));
        }

        [Fact]
        public void OperatorsBroadcastConstantsAndKeepNaNUndecided()
        {
            var f = On(Bars());
            // The constant 1 is broadcast to every bar.
            Eq(new double[] { 11, 12, 13, 12, 14, 15 }, f.C + 1);
            // A NaN condition, from REF at bar 0, yields NaN rather than either branch.
            Eq(new double[] { N, 1, 1, -1, 1, 1 }, IF(f.C > REF(f.C, 1), 1, -1));
            // 0 & NaN is 0; 1 & NaN is NaN; 1 | NaN is 1.
            Eq(new double[] { 0, 0, 1, 0, 1, 1 }, (f.C > 11) & (REF(f.C, 1) > 10));
            // Bar 0 is 1 & NaN, which stays NaN.
            Eq(new double[] { N, 0, 1, 1, 1, 1 }, (f.C > 9) & (REF(f.C, 1) > 10));
            // The left side is 1 on every bar, so OR gives 1 even where the right side is NaN.
            Eq(new double[] { 1, 1, 1, 1, 1, 1 }, (f.C > 9) | (REF(f.C, 1) > 10));
            // A constant combined with a constant stays marked constant.
            Assert.True(((FormulaData)3.0 * 2).IsConstant);
            // IF(cond, STOCK, NaN) keeps the bars and their highs.
            Eq(new double[] { N, N, 13, N, 14, 15 }, IF(f.C > 11.5, f.STOCK, NaN)["H"]);
        }

        [Fact]
        public void IndicatorsAtrRsiAndZig()
        {
            var f = On(Bars());
            // True range: bar 0 is H − L = 3; bar 4 is max(14 − 12, |14 − 11|, |12 − 11|) = 3.
            Eq(new double[] { 3, 2, 2, 2, 3, 2 }, f.ATR(1));
            // Averages two true ranges: bar 1 gives (3 + 2) / 2 = 2.5.
            Eq(new double[] { N, 2.5, 2, 2, 2.5, 2.5 }, f.ATR(2));
            // Gains and absolute moves are each smoothed as (new + old) / 2: bar 3 gives gain 0.5
            // over move 1, so 50; bar 4 gives (2 + 0.5) / 2 = 1.25 over (2 + 1) / 2 = 1.5.
            Eq(new double[] { N, 100, 100, 50, 1.25 / 1.5 * 100, 90 }, f.RSI(f.C, 2));
            // Pivots 10, 15, 12 and 14 are joined by straight lines, so bar 1 is 12.5 and bar 3 is
            // 13.5.
            Eq(new double[] { 10, 12.5, 15, 13.5, 12, 14 }, f.ZIG(new FormulaData(new double[] { 10, 12, 15, 13, 12, 14 }), 10));
        }

        [Fact]
        public void DrawingCallsRecordWhatToDraw()
        {
            var f = On(Bars());
            // One attribute string sets the brush as ARGB hex, the line width, the line colour, a
            // style and the font.
            var fill = f.FILLRGN(f.C > 11.5, f.H, f.L).SetAttrs("Brush#70008000,Width2,ColorRed,ExpandLR,Font(Verdana,8pt)");
            // The fill keeps the condition itself as its values.
            Eq(new double[] { 0, 0, 1, 0, 1, 1 }, fill);
            Assert.Equal(FormulaRenderType.FillRegion, fill.RenderType);
            Assert.Equal(System.Drawing.Color.FromArgb(0x70, 0, 0x80, 0), fill.BrushColor);
            // Compared through ToArgb because Color equality also compares whether a colour is a
            // named one.
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), fill.LineColor.ToArgb());
            Assert.Equal(2, fill.LineWidth);
            // The attribute is written ExpandLR but is checked as the style EXTENDLR.
            Assert.True(fill.HasStyle("EXTENDLR"));
            Assert.Equal(8f, fill.FontSize);
            // Hiding the text sets ValueTextMode to None.
            f.SETTEXTVISIBLE(fill, isVisible: false);
            Assert.Equal(ValueTextMode.None, fill.ValueTextMode);
        }

        [Fact]
        public void ParametersFillFieldsIgnoringCaseAndSpaces()
        {
            var probe = new EngineProbe();
            // The default "3" is already parsed into the double field by the constructor.
            Assert.Equal(3, probe.PER);
            Assert.Equal("XYZ", probe.sym);
            // "per" matches "Per " regardless of case and the trailing space, and SetParam returns
            // true.
            Assert.True(probe.SetParam("per", "2"));
            // FullName lists the current parameter values in declaration order.
            Assert.Equal("EngineProbe(2,XYZ)", probe.FullName);
            // Execute runs Run on the given bars, so M is now the two-bar average.
            Eq(new double[] { N, 10.5, 11.5, 11.5, 12, 13.5 }, probe.Execute(Bars())["M"]);
            // The close line is reported under the name CLOSE.
            Assert.Equal(new List<string> { "CLOSE", "M" }, probe.LastOutputLineNames);
        }

        [Fact]
        public void FmlRunsAnotherFormulaOrAnotherSymbolAlignedByDate()
        {
            var manager = new Manager();
            // Another symbol with only Jan 2 and Jan 4, with closes 100 and 200 in the fourth
            // array.
            var other = new MemoryDataProvider(new[] { new DateTime(2024, 1, 2), new DateTime(2024, 1, 4) },
                new double[] { 1, 1 }, new double[] { 1, 1 }, new double[] { 1, 1 }, new double[] { 100, 200 }, new double[] { 1, 1 });
            manager.Symbols["SPY"] = other;
            var f = On(Bars(manager));
            // FML reads PER from this instance, so "EngineProbe(PER)" below runs with period 2.
            f.PER = 2;
            Eq(new double[] { N, 10.5, 11.5, 11.5, 12, 13.5 }, f.FML("EngineProbe(PER)[M]"));
            // A full type name with no arguments, where [0] selects the first output line, the
            // close.
            Eq(new double[] { 10, 11, 12, 11, 13, 14 }, f.FML("JalveVel.Tests.EngineProbe[0]"));
            // Aligned by date: Jan 1 precedes SPY's first bar, so it is NaN; Jan 2 and 3 take 100;
            // Jan 4 onwards takes 200.
            Eq(new double[] { N, 100, 100, 200, 200, 200 }, f.FML("SPY", "C"));
            // This probe's own M line, with PER 2, runs on SPY's two bars: NaN, then (100 + 200) /
            // 2 = 150, carried from Jan 4 onwards; SPY's NaN first bar covers Jan 2 and 3.
            Eq(new double[] { N, N, N, 150, 150, 150 }, f.FML("SPY", "M"));
            // A fresh probe with explicit bars and period 3 reproduces the MA(C, 3) series from
            // the window test.
            Eq(new double[] { N, N, 11, 34 / 3.0, 12, 38 / 3.0 }, new EngineProbe().GetFormulaData(Bars(), "EngineProbe(3)[M]"));
        }
    }
}
