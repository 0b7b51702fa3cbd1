using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Xunit;

namespace JalveVel.Tests
{
    /// <summary>One real script of each script part run through the engine on made-up bars.</summary>
    public class ScriptPartTests
    {
        // Daily bars from the price columns; open defaults to the close, volume to 1000.
        private static MemoryDataProvider Bars(double[] h, double[] l, double[] c, double[] o = null)
        {
            var dates = Enumerable.Range(0, c.Length).Select(i => new DateTime(2024, 1, 1).AddDays(i)).ToArray();
            return new MemoryDataProvider(dates, o ?? c, h, l, c, c.Select(_ => 1000.0).ToArray());
        }

        // Runs the script with the parameters (name, value, name, value ...) and returns its outputs.
        private static FormulaPackage Run(FormulaBase script, IDataProvider dp, params string[] nameValues)
        {
            for (int i = 0; i < nameValues.Length; i += 2)
                Assert.True(script.SetParam(nameValues[i], nameValues[i + 1]));
            return script.Execute(dp);
        }

        // Five bars with true ranges 2, 2, 2, 3, 3: ATR(3) on the last bar is 8/3.
        private static readonly double[] H5 = { 11, 12, 13, 13, 14 }, L5 = { 9, 10, 11, 10, 12 }, C5 = { 10, 11, 12, 11, 13 };

        [Theory]
        // The "Penetration" parameter fills the PENETRATION field: the black bar closes 0.8 into the
        // white body of 2, which is deep enough for 0.3 (0.6) but not for the default 0.5 (1.0).
        [InlineData(null, 0)]
        [InlineData("0.3", 1)]
        public void TALib_DarkCloudCover_TakesItsPenetrationParameter(string penetration, double expected)
        {
            double[] o = Enumerable.Repeat(10.0, 10).Concat(new[] { 10, 12.5 }).ToArray();
            double[] c = Enumerable.Repeat(10.1, 10).Concat(new[] { 12, 11.2 }).ToArray();
            double[] h = Enumerable.Repeat(10.2, 10).Concat(new[] { 12.1, 12.6 }).ToArray();
            double[] l = Enumerable.Repeat(9.9, 10).Concat(new[] { 9.9, 11.1 }).ToArray();
            var outputs = Run(new VALLATRO.TALib.CdlDarkCloudCover(), Bars(h, l, c, o), penetration == null ? new string[0] : new[] { "Penetration", penetration });
            Assert.Equal(expected, outputs["Event"].LASTVALUE);
        }

        [Fact]
        public void Options_OI_CALL_GivesCallOpenInterestAndItsMonthlyAverage()
        {
            double[] c = Enumerable.Repeat(50.0, 30).ToArray();
            var dp = Bars(c, c, c);
            dp.SetData("CALLOI", Enumerable.Range(1, 30).Select(i => (double)i).ToArray());
            var package = Run(new VALLATRO.Options.OI_CALL(), dp);
            // The trailing "" of new FormulaPackage(CALLOI, CALLOI22, "") is the short name, not an output.
            Assert.Equal(new[] { "CALLOI", "CALLOI22" }, package.OutputNames);
            Assert.Equal(19.5, package["CALLOI22"].LASTVALUE, 9); // mean of 9..30
        }

        [Fact]
        public void VALLATRO_FastSTO_PlacesTheCloseInTheRange()
        {
            var outputs = Run(new VALLATRO.FastSTO(), Bars(new double[] { 50, 55, 60, 58 }, new double[] { 40, 42, 45, 44 }, new double[] { 45, 50, 52, 56 }), "N", "3", "M", "2");
            // Bar 2: (52 - 40) / (60 - 40) = 60; bar 3: (56 - 42) / (60 - 42) = 77.78; D is their mean.
            Assert.Equal(60, outputs["K"][2], 9);
            Assert.Equal(1400 / 18.0, outputs["K"][3], 9);
            Assert.Equal((60 + 1400 / 18.0) / 2, outputs["D"][3], 9);
        }

        [Fact]
        public void VALLATRO_ColorSar_DrawsRedDotsOnlyWhereTheSarIsAboveTheClose()
        {
            // Fifteen rising closes, then ten falling: the SAR sits below the closes, then above them.
            double[] c = Enumerable.Range(0, 15).Select(i => 10.0 + i).Concat(Enumerable.Range(0, 10).Select(i => 22.0 - 2 * i)).ToArray();
            var dots = Run(new VALLATRO.ColorSar(), Bars(c.Select(x => x + 0.5).ToArray(), c.Select(x => x - 0.5).ToArray(), c))["A3"];
            var dotted = Enumerable.Range(0, c.Length).Where(i => !double.IsNaN(dots[i])).ToList();
            Assert.NotEmpty(dotted);
            Assert.All(dotted, i => Assert.True(dots[i] > c[i]));
        }

        [Fact]
        public void VALLATRO_KL_MACD_DrawsItsSignalLine()
        {
            double[] c = Enumerable.Range(0, 50).Select(i => 10.0 + i % 7).ToArray();
            Assert.Equal(new[] { "MACD", "SIG" }, Run(new VALLATRO.KL_MACD(), Bars(c, c, c)).OutputNames);
        }

        [Fact]
        public void VALLATRO_VPA_Overlay_MarksANutWhenTheCloseClearsThePriorFourHighs()
        {
            // 99 quiet bars, then a wide bar on rising volume that closes near its low but above the
            // highs of the four bars before.
            var dates = Enumerable.Range(0, 100).Select(i => new DateTime(2024, 1, 1).AddDays(i)).ToArray();
            double[] h = Enumerable.Repeat(101.0, 99).Concat(new[] { 120.0 }).ToArray();
            double[] l = Enumerable.Repeat(99.0, 99).Concat(new[] { 102.0 }).ToArray();
            double[] c = Enumerable.Repeat(100.0, 99).Concat(new[] { 103.0 }).ToArray();
            double[] v = Enumerable.Repeat(1000.0, 98).Concat(new[] { 1100.0, 1200.0 }).ToArray();
            var outputs = Run(new VALLATRO.VPA_Overlay(), new MemoryDataProvider(dates, c, h, l, c, v));
            Assert.Equal(1, outputs["nut"].LASTVALUE);
        }

        [Theory]
        [InlineData(typeof(VALLATRO.Stop.ATR), "SIM_STOPDISTANCE", 16.0 / 3)] // M 2 * ATR 8/3
        [InlineData(typeof(VALLATRO.Stop.ATRTrail), "SIM_TRAILDISTANCE", 8.0)] // M 3 * ATR 8/3
        [InlineData(typeof(VALLATRO.Stop.Chandelier), "SIM_STOPLEVEL", 6.0)] // HHV 14 - M 3 * ATR 8/3
        [InlineData(typeof(VALLATRO.Stop.MA), "SIM_TARGETLEVEL", 12.0)] // (12 + 11 + 13) / 3
        public void Stop_Scripts_GiveTheirLevelUnderTheNameTheSimulatorReads(Type script, string output, double expected)
        {
            var outputs = Run((FormulaBase)Activator.CreateInstance(script), Bars(H5, L5, C5), "N", "3");
            Assert.Equal(expected, outputs[output].LASTVALUE, 9);
        }

        [Fact]
        public void Scan_AUBB_FiresWhenTheCloseCrossesTheUpperBandOfTheBBScriptInVALLATRO()
        {
            // The program loads every script library; here the test's reference loads VALLATRO (004),
            // where FML finds BB by its class name.
            Assert.Equal(typeof(VALLATRO.BB), FormulaBase.FindFormulaType("BB"));
            double[] c = { 10, 10, 10, 10, 10, 10, 12 };
            // Bar 6: MID 10.4, STDP 0.8, UPPER 11.2 < 12, while on bar 5 the close equals UPPER (10).
            var outputs = Run(new VALLATRO.Scan.AUBB(), Bars(c, c, c), "N", "5", "P", "1");
            Assert.Equal(new[] { 0.0, 1.0 }, new[] { outputs["Event"][5], outputs["Event"][6] });
        }

        [Fact]
        public void Scan_Force2N13PCAMA3ORBCP_FiresWhenTheFastForceTurnsNegativeInAnUptrend()
        {
            // 230 closes rising by 1, then one falling by 3: the 2-period force index is negative,
            // the 13-period one still positive and the close above its 22, 50 and 200 SMAs.
            double[] c = Enumerable.Range(0, 230).Select(i => 100.0 + i).Concat(new[] { 326.0 }).ToArray();
            Assert.Equal(1, Run(new VALLATRO.Scan.Force2N13PCAMA3ORBCP(), Bars(c, c, c))["Event"].LASTVALUE);
        }

        [Fact]
        public void Scan_Force2And13CPW5_FiresWhenThe13PeriodForceTurnedPositiveTwoBarsBefore()
        {
            // An uptrend dips by 5 for three bars, then rises by 5, 5, 1, 1: the 2-period force
            // index turns positive on the first rise, the 13-period one on the second.
            double[] c = Enumerable.Range(0, 230).Select(i => 100.0 + i).Concat(new[] { 324.0, 319, 314, 319, 324, 325, 326 }).ToArray();
            Assert.Equal(1, Run(new VALLATRO.Scan.Force2And13CPW5(), Bars(c, c, c))["Event"].LASTVALUE);
        }
        [Fact]
        public void ND_IS_INDEX_CONSTITUENT_AsksForTheIndexOfItsTextParameter()
        {
            double[] c = { 10, 11, 12 };
            FormulaBase.IndexConstituentHook = (dp, index) => index == "S&P 100" ? new double[] { 0, 1, 1 } : null;
            try
            {
                var outputs = Run(new VALLATRO.ND.IS_INDEX_CONSTITUENT(), Bars(c, c, c));
                Assert.Equal(new double[] { 0, 1, 1 }, outputs["event"].Data);
            }
            finally
            {
                FormulaBase.IndexConstituentHook = null;
            }
        }

        [Theory]
        // Released on Jan 4 (bar 3): before the 9:30 open the first bar after is bar 3 (close 13),
        // after the close it is bar 4 (close 14).
        [InlineData(8, 13)]
        [InlineData(16, 14)]
        public void Earnings_FBAE_PRICE_LEVEL_HoldsTheCloseOfTheFirstBarAfterEarnings(int releaseHour, double expected)
        {
            double[] c = { 10, 11, 12, 13, 14, 15 };
            FormulaBase.EarningsDatesHook = dp => new[] { new DateTime(2024, 1, 4, releaseHour, 0, 0) };
            try
            {
                var outputs = Run(new VALLATRO.Earnings.FBAE_PRICE_LEVEL(), Bars(c, c, c));
                Assert.True(double.IsNaN(outputs["VAL"][2]));
                Assert.Equal(expected, outputs["VAL"][5]);
            }
            finally
            {
                FormulaBase.EarningsDatesHook = null;
            }
        }

        [Fact]
        public void HPETF_PercentB_PlacesTheCloseBetweenTheBands()
        {
            // The script's own example: close 102, MID 100, STDP 2 and P 1 give B = (102 - 98) / (102 - 98) = 1.
            double[] c = { 98, 102 };
            var outputs = Run(new VALLATRO.HPETF.PercentB(), Bars(c, c, c), "N", "2");
            Assert.Equal(1.0, outputs["B"][1], 9);
        }

        [Fact]
        public void PR_TRENDLINES_FIXED_LENGTH_TouchesTheHighestAndLowestClose()
        {
            // Closes 12, 11, 13 fit 11.5 + 0.5x; the line moves up 0.5 and down 1 to touch them.
            double[] c = { 10, 12, 11, 13 };
            var outputs = Run(new VALLATRO.PR.TRENDLINES_FIXED_LENGTH(), Bars(c, c, c), "LENGTH", "3", "USELOG", "0");
            Assert.Equal(new[] { 13, 11.5 }, new[] { outputs["UPPER"][3], outputs["LOWER"][3] });
            Assert.True(double.IsNaN(outputs["UPPER"][0]));
        }
        [Fact]
        public void PR_TMPL_TRENDLINE_VALS_FindsEveryLineValueItReads()
        {
            // Of lengths 2 and 3 the 2 bars 11, 13 fit exactly (error 0), so both lines take slope 2 and length 2.
            double[] c = { 10, 12, 11, 13 };
            var package = Run(new VALLATRO.PR.TMPL_TRENDLINE_VALS(), Bars(c, c, c), "MINLENGTH", "2", "MAXLENGTH", "3", "OFFSET", "0", "USELOG", "0");
            Assert.Equal(new[] { "UPPER", "LOWER", "UPPER_SLOPE", "LOWER_SLOPE", "UPPER_LENGTH", "LOWER_LENGTH", "UPPER_ERROR", "LOWER_ERROR" }, package.OutputNames);
            Assert.Equal(new[] { 2.0, 2, 0 }, new[] { package["LOWER_SLOPE"].LASTVALUE, package["UPPER_LENGTH"].LASTVALUE, package["UPPER_ERROR"].LASTVALUE });
        }
        private sealed class SpyOnly : IDataManager
        {
            public IDataProvider Spy;
            public IDataProvider GetData(string symbol) => symbol == "SPY" ? Spy : null;
        }

        [Fact]
        public void VALLATRO_FixedSymbol_DrawsTheOtherSymbolsBarsOnTheChartsDates()
        {
            // SPY starts a day later than the chart, so the chart's first bar has no SPY bar.
            double[] spy = { 400, 401, 402 };
            var dates = new[] { 2, 3, 4 }.Select(d => new DateTime(2024, 1, d)).ToArray();
            double[] c = { 10, 11, 12, 13 };
            var chart = Bars(c, c, c);
            chart.DataManager = new SpyOnly { Spy = new MemoryDataProvider(dates, spy, spy.Select(x => x + 5).ToArray(), spy, spy, spy) };
            FormulaData bars = Run(new VALLATRO.FixedSymbol(), chart)[0];
            Assert.True(double.IsNaN(bars[0]));
            Assert.Equal(new[] { 402.0, 407 }, new[] { bars[3], bars["H"][3] });
        }
        [Theory]
        // 010's MK_MAVIOL reads FML("ATR(40)"): the system ATR of VALLATRO, not the stop script ATR
        // of VALLATRO.Stop (whose first parameter is the multiple M), whichever library loads first.
        [InlineData("ATR", typeof(VALLATRO.ATR))]
        [InlineData("Stop.ATR", typeof(VALLATRO.Stop.ATR))]
        public void Fml_BareNameSharedByLibrariesMeansTheSystemScript(string name, Type expected)
        {
            Assert.Equal(expected, FormulaBase.FindFormulaType(name));
        }

        [Theory]
        // 60 closes rising by 1, then a bar reaching up to 180 (so ADX stays high and +DI over -DI)
        // that closes low: at 152 the close is under the 10-bar average (153.8) but over the
        // 20-bar one (149.15), at 148 under both; the TS setup asks for the close under the 20-bar average.
        [InlineData(152, 0)]
        [InlineData(148, 1)]
        public void Scan_KL_101_Entry_TS_TestsTheCloseAgainstThe20BarAverage(double last, double expected)
        {
            double[] c = Enumerable.Range(0, 60).Select(i => 100.0 + i).Concat(new[] { last }).ToArray();
            double[] h = c.Select((x, i) => i < 60 ? x + 0.5 : 180).ToArray();
            var outputs = Run(new VALLATRO.Scan.KL_101_Scan_Swing_Systems_Course_Entry(), Bars(h, c.Select(x => x - 0.5).ToArray(), c), "model", "6");
            Assert.Equal(expected, outputs["Event"].LASTVALUE);
        }

        [Fact]
        public void VALLATRO_ClearingBars_MarkTheBarsThatClearTheSwingLine()
        {
            // The highest low is 18 until bar 3's high of 17 clears under it; bar 4 clears under that high,
            // and bar 5's low of 17 clears over the lowest high, 16. Bar 6 straddles the new line (17):
            // one noise bar of the two in the up swing.
            double[] h = { 20, 19, 18, 17, 16, 20, 19 }, l = { 18, 17, 16, 15, 14, 17, 16 };
            var bars = Bars(h, l, h.Zip(l, (a, b) => (a + b) / 2).ToArray());
            Assert.Equal(new double[] { 0, 0, 0, 1, 1, 0, 0 }, Run(new VALLATRO.ClearingBars(), bars)["DN"].Data);
            Assert.Equal(new double[] { 0, 0, 0, 0, 0, 1, 0 }, Run(new VALLATRO.Scan.RB_CLU(), bars)["event"].Data);
            Assert.Equal(50, Run(new VALLATRO.RB_NoisePctSwing(), bars)["NPct"].LASTVALUE);
        }

        [Theory]
        // Closes rising by 1 a bar: KAMA's K is 4/9 (ER 1), each VIDYA's 0.2, so each line trails the
        // close by at most 1.25 or 4 once it starts from the price; started from 0 it begins near K * C.
        [InlineData(typeof(VALLATRO.KAMA_RECUR))]
        [InlineData(typeof(VALLATRO.VIDYA_RECUR))]
        [InlineData(typeof(VALLATRO.VIDYA_CMO_RECUR))]
        public void VALLATRO_RecurAverages_StartFromThePrice(Type script)
        {
            double[] c = Enumerable.Range(0, 40).Select(i => 100.0 + i).ToArray();
            FormulaData line = Run((FormulaBase)Activator.CreateInstance(script), Bars(c, c, c))[0];
            Assert.All(Enumerable.Range(0, c.Length).Where(i => !double.IsNaN(line[i])), i => Assert.InRange(line[i], c[i] - 4, c[i]));
        }

        [Fact]
        public void Scan_CMFI_FiresWhenChaikinMoneyFlowCrossesAbovePointOne()
        {
            // N = 2: closes at the low, the low, the high, the high give CMF -1, 0, 1 on bars 1 to 3.
            double[] h = { 11, 11, 11, 11 }, l = { 9, 9, 9, 9 };
            var outputs = Run(new VALLATRO.Scan.CMFI(), Bars(h, l, new double[] { 9, 9, 11, 11 }), "N", "2");
            Assert.Equal(new[] { 0.0, 1.0 }, new[] { outputs["Event"][2], outputs["Event"][3] });
        }
    }
}
