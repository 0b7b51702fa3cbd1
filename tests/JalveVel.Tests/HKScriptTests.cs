using System.Collections.Concurrent;
using System.Reflection;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Xunit;

namespace JalveVel.Tests
{
    /// <summary>The HK script library (011) run through the engine.</summary>
    public class HKScriptTests
    {
        // Daily bars whose close steps by the slope each bar.
        private static MemoryDataProvider Bars(int count, double slope, IDataManager symbols = null) =>
            Bars(Enumerable.Range(0, count).Select(i => 100 + slope * i).ToArray(), symbols);

        // Daily bars opening and closing at the given closes; high and low half a point either side.
        private static MemoryDataProvider Bars(double[] c, IDataManager symbols = null)
        {
            var dp = Bars(c, c.Select(x => x + 0.5).ToArray(), c.Select(x => x - 0.5).ToArray(), c);
            dp.DataManager = symbols;
            return dp;
        }

        // Daily bars from 2024-01-01 of the given prices, volume 1000.
        private static MemoryDataProvider Bars(double[] o, double[] h, double[] l, double[] c) =>
            new MemoryDataProvider(Enumerable.Range(0, c.Length).Select(i => new DateTime(2024, 1, 1).AddDays(i)).ToArray(), o, h, l, c, c.Select(_ => 1000.0).ToArray());

        // Closes that wander up and down by up to 2% a bar, the same for every call.
        private static double[] Walk(int count)
        {
            var rnd = new Random(5);
            double[] c = new double[count];
            for (int i = 0; i < c.Length; i++)
                c[i] = (i == 0 ? 100 : c[i - 1]) * (1 + (rnd.NextDouble() - 0.5) * 0.04);
            return c;
        }

        // Bars(150, 1) but for bar 140, whose high and low are its close: a bar with no range.
        private static MemoryDataProvider BarsWithAFlatBar()
        {
            var flat = Bars(150, 1);
            double[] h = (double[])flat["HIGH"].Clone(), l = (double[])flat["LOW"].Clone();
            h[140] = l[140] = flat["CLOSE"][140];
            flat.SetData("HIGH", h);
            flat.SetData("LOW", l);
            return flat;
        }

        private class Symbols : IDataManager
        {
            public Dictionary<string, IDataProvider> Data = new Dictionary<string, IDataProvider>();
            public IDataProvider GetData(string symbol) => Data.TryGetValue(symbol, out var dp) ? dp : null;
        }

        [Fact]
        public void Scripts_OfEachFamily_GiveTheHandComputedValues()
        {
            // 80 rising bars: true range 1.5 each bar, so ATR(10) is 1.5 and a rule of the
            // Close Breakout bands holds when the close is over LLV(L, n) + 3. The 3-bar low is
            // 2.5 under the close (rule 1 fails, its strip swaps to 0 over 2); the 6-bar low and
            // longer ones are far enough down (rule 20 takes the top strip, 40 over 38).
            var bands = new VALLATRO.HK.HK_Oracle_Bands_20_Close_Breakout_3_Thru_60_Bands().Execute(Bars(80, 1));
            Assert.Equal(40, bands["track1_AR20"].LASTVALUE);
            Assert.Equal(38, bands["track2_AR20"].LASTVALUE);
            Assert.Equal(0, bands["track1_AR1"].LASTVALUE);
            Assert.Equal(2, bands["track2_AR1"].LASTVALUE);

            // Averages of 2, 3, 4 and 5 bars of rising prices stand in order, the top rank: total 5,
            // its strip shaded; falling prices give -5.
            var rank = new VALLATRO.HK.HK_4_MA_Rank();
            string[] periods = { "N1", "2", "N2", "3", "N3", "4", "N4", "5" };
            for (int i = 0; i < periods.Length; i += 2)
                Assert.True(rank.SetParam(periods[i], periods[i + 1]));
            Assert.Equal(5, rank.Execute(Bars(10, 1))["Total"].LASTVALUE);
            Assert.Equal(1, rank.Execute(Bars(10, 1))["PlotUp5"].LASTVALUE);
            Assert.Equal(-5, rank.Execute(Bars(10, -1))["Total"].LASTVALUE);

            // The advance/decline line adds up $ADVA - $DECA from the other symbols: 20 a bar, so
            // 800 on bar 40, its 10-bar average 20 * 35.5 = 710, and the region above is shaded.
            var symbols = new Symbols();
            symbols.Data["$ADVA"] = Bars(40, 0, null);
            symbols.Data["$DECA"] = Bars(40, 0, null);
            ((MemoryDataProvider)symbols.Data["$ADVA"]).SetData("CLOSE", Enumerable.Repeat(30.0, 40).ToArray());
            ((MemoryDataProvider)symbols.Data["$DECA"]).SetData("CLOSE", Enumerable.Repeat(10.0, 40).ToArray());
            var adl = new VALLATRO.HK.HK_AMEX_Advance_Decline_Line().Execute(Bars(40, 1, symbols));
            Assert.Equal(800, adl["ADL"].LASTVALUE, 9);
            Assert.Equal(710, adl["ADLA"].LASTVALUE, 9);
            Assert.Equal(1, adl[3].LASTVALUE); // FILLRGN(ADL > ADLA, ...)
            Assert.Equal(0, adl[4].LASTVALUE); // FILLRGN(ADL < ADLA, ...)
        }

        [Theory]
        // 30 closes alternating 100, 101, then a bar 10 away and back, and later one 10 the other
        // way and back: the band oscillator leaves and re-enters the 5..95 range each time.
        // Rising back above 5 starts the long phase, falling back below 95 the short one, as the
        // entries formula signals.
        [InlineData(-10, "LE")]
        [InlineData(10, "SE")]
        public void CCT_Bollinger_Band_Osc_EntersTheLongPhaseOnTheRiseAboveFive(double spike, string phase)
        {
            double[] c = Enumerable.Range(0, 30).Select(i => 100.0 + i % 2).Concat(new[] { 100 - spike, 100, 100, 100, 100 + spike, 100 }).ToArray();
            var system = new VALLATRO.HK.HK_CCT_Bollinger_Band_Osc_21X5_95().Execute(Bars(c));
            Assert.Equal(1, system[phase].LASTVALUE);
        }

        [Fact]
        public void BalanceOfPower_TurnUp_ColoursTheBarsGreenNotRed()
        {
            // 60 falling bars closing under their open, then 20 rising bars closing over it: the
            // BOP averages turn up one after another, so Total rises and mode 1 paints green.
            double[] c = Enumerable.Range(0, 80).Select(i => i < 60 ? 200.0 - i : 140.0 + 2 * (i - 60)).ToArray();
            double[] o = c.Select((x, i) => i < 60 ? x + 1 : x - 1).ToArray();
            var dp = Bars(o, c.Select((x, i) => Math.Max(x, o[i]) + 0.5).ToArray(), c.Select((x, i) => Math.Min(x, o[i]) - 0.5).ToArray(), c);
            foreach (FormulaBase script in new FormulaBase[] { new VALLATRO.HK.DALDARA_HK_BoP_3_Thru_60_IC_BB60_PL_Dots(),
                new VALLATRO.HK.DALDARA_HK_BoP_4_Thru_80_IC_BB60_PL_Dots(), new VALLATRO.HK.DALDARA_HK_BoP_5_Thru_100_IC_BB60_PL_Dots() })
            {
                Assert.True(script.SetParam("DALDARA", "1"));
                var bars = script.Execute(dp);
                Assert.False(double.IsNaN(bars["AA3"].LASTVALUE), script.TypeName); // green, close up
                Assert.True(double.IsNaN(bars["AA1"].LASTVALUE), script.TypeName);  // dark red, close up
            }
        }

        [Fact]
        public void PressureScripts_CountABarWithNoRangeAsAnEvenSplit()
        {
            // Bars() opens each bar at its close, midway in its range, so every bar's buying share
            // is one half. A bar with O = H = L = C counts as one half too, so the painted candles
            // (AA series) on and after it are the same as without it.
            var flat = BarsWithAFlatBar();
            foreach (FormulaBase script in new FormulaBase[] { new VALLATRO.HK.DALDARA_HK_OB20_PctB_Barics_3_Thru_60_IC_BB60_PL_Dots(),
                new VALLATRO.HK.DALDARA_HK_OB20_Morris_Daily_Pressure_5_Thru_100_IC_BB60_PL_Dots(), new VALLATRO.HK.DALDARA_HK_OB20_Pct_Buyers_5_Thru_100_IC_BB60_PL_Dots(),
                new VALLATRO.HK.DALDARA_HK_OB20_Morris_Daily_Pressure_3_Thru_60_IC_ATR_Bands_PL_Dots(), new VALLATRO.HK.DALDARA_HK_OB20_Morris_Daily_Pressure_5_Thru_100_IC_ATR_Bands_PL_Dots() })
            {
                FormulaPackage plain = script.Execute(Bars(150, 1)), withFlat = script.Execute(flat);
                for (int i = 0; i < plain.Count; i++)
                    if (plain[i].Name != null && plain[i].Name.StartsWith("AA"))
                        for (int bar = 120; bar < 150; bar++)
                            Assert.True(double.IsNaN(plain[i][bar]) == double.IsNaN(withFlat[i][bar]), script.GetType().Name + " " + plain[i].Name + " bar " + bar);
                Assert.Contains(plain.Outputs, o => o.Name != null && o.Name.StartsWith("AA") && !double.IsNaN(o[140]));
            }
        }

        [Fact]
        public void WeeklyForceIndexEvent_IsTheCrossNotTheTotal()
        {
            // On rising prices all three force averages stay positive, so Total is 3 and never
            // crosses -2.25: the weekly wrapper, which takes the first output, gives the event 0.
            var weekly = new VALLATRO.HK.HK_3_Force_Index_XAn225_WKLY().Execute(Bars(100, 1));
            Assert.Equal(0, weekly["Event"].LASTVALUE);
        }

        [Fact]
        public void RankScripts_ScoreEachOrderingOfTheAveragesOnce()
        {
            // The averages named get periods 10, 11, 12, ... in turn, so on rising bars they stand
            // in the order named from the top, on falling bars from the bottom.
            FormulaPackage Run(FormulaBase script, string names, double slope)
            {
                string[] n = names.Split(' ');
                for (int i = 0; i < n.Length; i++)
                    Assert.True(script.SetParam(n[i], (10 + i).ToString()));
                return script.Execute(Bars(80, slope));
            }

            // Falling bars with 4 > 1 > 3 > 2, the mirror of the +2 ordering 2 > 3 > 1 > 4: the
            // score is -2, so Short holds (the high stays under the short stop).
            Assert.Equal(1, Run(new VALLATRO.HK.HK_4_MA_Rank_w_DevStop_3(), "N2 N3 N1 N4", -1)["Short"].LASTVALUE);
            // 4 > 2 > 1 > 5 > 3 (Con1H) and 4 > 2 > 3 > 1 > 5 (Con1I) score 1 in the fast group
            // and 10 in the slow one, so TotalC is 11.
            Assert.Equal(11, Run(new VALLATRO.HK.HK_10_MA_Rank(), "N4 N2 N1 N5 N3 N9 N7 N6 N10 N8", 1)["TotalC"].LASTVALUE);
            Assert.Equal(11, Run(new VALLATRO.HK.HK_10_MA_Rank(), "N4 N2 N3 N1 N5 N9 N7 N8 N6 N10", 1)["TotalC"].LASTVALUE);
        }

        [Fact]
        public void BarRangeScripts_CountABarWithNoRangeLikeItsNeighbours()
        {
            // Bars() opens each bar at its close, midway in its range, so every bar adds 0 to the
            // North line and sits at 50 on the bar strength scale, 0 on the volume rating and an
            // even split on the buy/sell shares. A bar with O = H = L = C takes the same values, so
            // every output is the same as without it, on that bar and after it.
            var flat = BarsWithAFlatBar();
            foreach (FormulaBase script in new FormulaBase[] { new VALLATRO.HK.HK_North_Price_Action_Line(), new VALLATRO.HK.HK_North_Price_Action_Line_w_3_EMAs(),
                new VALLATRO.HK.HK_Internal_Bar_Strength_Indicator(), new VALLATRO.HK.HK_Volume_Rating(), new VALLATRO.HK.Percent_Buy_Sell_Volume_Smoothed() })
            {
                FormulaPackage plain = script.Execute(Bars(150, 1)), withFlat = script.Execute(flat);
                for (int i = 0; i < plain.Count; i++)
                    for (int bar = 130; bar < 150; bar++)
                        Assert.True(plain[i][bar].Equals(withFlat[i][bar]), script.GetType().Name + " output " + i + " bar " + bar);
            }
        }

        [Fact]
        public void FlatCloseScripts_KeepTheirLines()
        {
            // The close never changes: the up and down sums of the momentum oscillators are both 0,
            // so each oscillator, its weights and its Signal are 0; the weighted close of the Matrix
            // scripts has no deviation, so its score is 0 and every band keeps its edges.
            var flat = Bars(250, 0);
            foreach (FormulaBase script in new FormulaBase[] { new VALLATRO.HK.HK_Chande_Momentum_Osc_Volatility(), new VALLATRO.HK.HK_Chande_Momentum_Osc_Volatility_Super(),
                new VALLATRO.HK.HK_Chande_Momentum_Osc_Smoothed(), new VALLATRO.HK.HK_Chande_Momentum_Osc_Filtered() })
                Assert.Equal(0, script.Execute(flat)["Signal"].LASTVALUE);
            foreach (FormulaBase script in new FormulaBase[] { new VALLATRO.HK.HK_Matrix_Binary(), new VALLATRO.HK.HK_Matrix_Binary_3_Thru_30() })
                Assert.All(script.Execute(flat).Outputs.Where(o => o.Name != null && o.Name.StartsWith("track")), o => Assert.False(double.IsNaN(o.LASTVALUE), o.Name));

            // Bars with no range at all: the true-range sums are 0, so both vortex lines are 0, the
            // oscillator 0 and every flag up (Total 100, no fall through 50).
            double[] still = Enumerable.Repeat(100.0, 60).ToArray();
            var none = Bars(still, still, still, still);
            Assert.Equal(0, new VALLATRO.HK.HK_Vortex_Indicator().Execute(none)["OST"].LASTVALUE);
            Assert.Equal(0, new VALLATRO.HK.HK_Oracle_Bands_Vortex_Osc_4_Thru_40_XB50().Execute(none)["Event"].LASTVALUE);
        }

        [Fact]
        public void TilsonRank_SmoothsEachChainWithItsOwnPeriod()
        {
            // A 200-bar rise by 1 a bar, then a 100-bar fall by 1; bars as in Bars(), so the OHLC
            // average the script smooths is the close. T(n) is the weighted 3rd..6th stage of six
            // chained n-bar EMAs (alpha 2/(n+1), started from the first value). WT is 50 while
            // T15 > T25 > T40 > T65 and leaves 50 on the first bar after the turn that breaks this.
            double[] c = Enumerable.Range(0, 300).Select(i => 100.0 + (i < 200 ? i : 400 - i)).ToArray();
            double[] T(int n)
            {
                var e = new List<double[]> { c };
                for (int k = 0; k < 6; k++)
                {
                    double a = 2.0 / (n + 1);
                    double[] p = e[k], r = new double[p.Length];
                    for (int i = 0; i < p.Length; i++)
                        r[i] = i == 0 ? p[0] : a * p[i] + (1 - a) * r[i - 1];
                    e.Add(r);
                }
                return c.Select((_, i) => -0.236029032 * e[6][i] + 1.853859096 * e[5][i] - 4.853631096 * e[4][i] + 4.235801032 * e[3][i]).ToArray();
            }
            double[] t15 = T(15), t25 = T(25), t40 = T(40), t65 = T(65);
            int b = Enumerable.Range(200, 100).First(i => !(t15[i] > t25[i] && t25[i] > t40[i] && t40[i] > t65[i]));
            var wt = new VALLATRO.HK.HK_4_MA_Rank_Tilson().Execute(Bars(c))["WT"];
            Assert.Equal(50, wt[b - 1]);
            Assert.True(wt[b] < 50, "WT " + wt[b] + " at bar " + b);
        }

        [Fact]
        public void FormulaArithmetic_GivesTheIndicatorsOwnValues()
        {
            // Bars(40, 1): the midpoint rises 1 a bar on a range of 1 and volume 1000, so each
            // bar's ease of movement is 1 / (1000 / 1) = 0.001, and so is its EMA.
            Assert.Equal(0.001, new VALLATRO.HK.HK_Ease_of_Movement().Execute(Bars(40, 1))["A"].LASTVALUE, 9);

            // Flat bars: the close equals the earlier range midpoint, so B = (LOG(1) + 1) * 50 = 50.
            Assert.Equal(50, new VALLATRO.HK.HK_BRALEMEX_HiLo_Index().Execute(Bars(60, 0))["B"].LASTVALUE, 9);
            Assert.Equal(50, new VALLATRO.HK.HK_BRALEMEX_HiLo_Index_Smoothed().Execute(Bars(60, 0))["Signal"].LASTVALUE, 9);

            // Breadth ratio 0 for 100 bars, then 0.5 for 200: the oscillator (EMA 19 - EMA 39)
            // has died away to about 0, where the summation stays near 0.5 * (20 - 10) = 5.
            var symbols = new Symbols();
            foreach (string s in new[] { "$ADVA", "$DECA", "$ADVQ", "$DECQ" })
            {
                var dp = Bars(300, 0);
                dp.SetData("CLOSE", Enumerable.Range(0, 300).Select(i => s.StartsWith("$ADV") && i >= 100 ? 30.0 : s.StartsWith("$ADV") ? 20.0 : i >= 100 ? 10.0 : 20.0).ToArray());
                symbols.Data[s] = dp;
            }
            Assert.Equal(0, new VALLATRO.HK.HK_AMEX_McClellan_Osc().Execute(Bars(300, 0, symbols))["ADL"].LASTVALUE, 3);
            Assert.Equal(0, new VALLATRO.HK.HK_Nasdaq_McClellan_Osc().Execute(Bars(300, 0, symbols))["ADL"].LASTVALUE, 3);

            // Close rising by 1 a bar: the smoothed SMA(C,4) (alpha 1/4) settles 3 below the close
            // and C - REF(C,3) = 3, so the four-bar modified average is C - 3 + 0.3 * 3 = C - 2.1,
            // also on the newest bar (C = 199).
            Assert.Equal(196.9, new VALLATRO.HK.HK_Modified_Moving_Average_04_Per().Execute(Bars(100, 1))[0].LASTVALUE, 6);

            // Bars(40, 1), last close 139: the 5-bar pivot takes the high 138.5 and low 133.5 of
            // the 5 bars before and their last close 138, so PP = 410 / 3.
            Assert.Equal(410 / 3.0, new VALLATRO.HK.HK_Pivot_Boss_Targets().Execute(Bars(40, 1))["PP"].LASTVALUE, 9);
            // Closes 2 apart on a range of 1: each bar's true range is its gap up to the high, 2.5.
            var starc = new VALLATRO.HK.HK_Starc_Bands().Execute(Bars(40, 2));
            Assert.Equal(1.33 * 2.5, starc["UB133"].LASTVALUE - starc["Sband"].LASTVALUE, 9);
            // Flat bars, close 100 on a range of 1 and volume 1000: (4 * 100 + 200 + 200) * 1000.
            Assert.Equal(800000, new VALLATRO.HK.HK_Smooth_Acc_Dist().Execute(Bars(60, 0))["A"].LASTVALUE, 6);
            // The KST Value scripts plot KST: 0 while the close stands still.
            Assert.Equal(0, new VALLATRO.HK.HK_Pring_KST_3_6_9_12_15_Value().Execute(Bars(200, 0))["KST"].LASTVALUE, 9);
            Assert.Equal(0, new VALLATRO.HK.HK_Pring_KST_15_30_45_60_75_Value().Execute(Bars(200, 0))["KST"].LASTVALUE, 9);
        }

        [Fact]
        public void SignalScripts_MarkTheBarsTheirRulesName()
        {
            // Closes that wander up and down: the Tilson lines pass through the +2 and +3 orderings,
            // so the P_2 and P_3 events fire where those scores come up.
            var wave = Bars(Walk(600));
            Assert.Contains(1.0, new VALLATRO.HK.HK_Tilson_4_MA_Rank_P_2().Execute(wave)["Event"].Data);
            Assert.Contains(1.0, new VALLATRO.HK.HK_Tilson_4_MA_Rank_P_3().Execute(wave)["Event"].Data);

            // 30 rising bars, 30 falling, then 60 rising: B and Ba hold the run closes, and the close
            // crosses over its 55-bar Hull average, so Bb takes that close.
            var runs = Bars(Enumerable.Range(0, 120).Select(i => 100.0 + (i < 30 ? i : i < 60 ? 60 - i : i - 60)).ToArray());
            Assert.False(double.IsNaN(new VALLATRO.HK.Strategy_Plateau().Execute(runs)["Bb"].LASTVALUE));

            // Rising bars closing over their open are two-up bars closing up, code 2.2, labelled.
            double[] c = Enumerable.Range(0, 20).Select(i => 100.0 + i).ToArray();
            var up = Bars(c.Select(x => x - 0.25).ToArray(), c.Select(x => x + 0.5).ToArray(), c.Select(x => x - 0.5).ToArray(), c);
            foreach (FormulaBase script in new FormulaBase[] { new VALLATRO.HK.R_Smith_Strat_Bar_Number(), new VALLATRO.HK.HK_R_Smith_Strat_Bar_Number() })
                Assert.Equal(c[19] + 0.5, script.Execute(up).Outputs.Single(o => o.Text == "2.2").LASTVALUE);
        }

        [Fact]
        public void StratBarNumber_NumbersInsideAndOutsideBarsClosingUp()
        {
            // Bar 1 lies inside bar 0 and bar 2 reaches outside bar 1, both closing over their
            // open: codes 1.1 and 3.1, each numbered at its high.
            var dp = Bars(new double[] { 100, 100.5, 100 }, new double[] { 102, 101.5, 103 }, new double[] { 99, 100, 98 }, new double[] { 101, 101, 102 });
            foreach (FormulaBase script in new FormulaBase[] { new VALLATRO.HK.R_Smith_Strat_Bar_Number(), new VALLATRO.HK.HK_R_Smith_Strat_Bar_Number() })
            {
                List<FormulaData> labels = script.Execute(dp).Outputs.Where(o => o.Text != null).ToList();
                Assert.Contains(labels, o => o[1] == 101.5);
                Assert.Contains(labels, o => o[2] == 103);
            }
        }

        [Fact]
        public void ButterworthPctDiffZeroEvents_FireWhereTheFastLineCrossesTheSlow()
        {
            // B is the ratio of the fast to the slow filter, so its zero percent line is B = 1:
            // falling then rising closes take B up through 1, rising then falling take it down.
            MemoryDataProvider Turn(double step) => Bars(Enumerable.Range(0, 300).Select(i => 250 - step * Math.Abs(150 - i)).ToArray());
            Assert.Contains(1.0, new VALLATRO.HK.HK_Butterworth_2_Pole_X2_Pct_Diff_XAzero().Execute(Turn(-1))["Event"].Data);
            Assert.Contains(1.0, new VALLATRO.HK.HK_Butterworth_2_Pole_X2_Pct_Diff_XBzero().Execute(Turn(1))["Event"].Data);
        }

        [Fact]
        public void ConvictionIndex_FallThroughABand_GivesTheBandCodeNotTheTurn()
        {
            // Flat bars (open = close) score 0; bar 50 closes a point over its open on doubled
            // volume, so the raw one-bar conviction jumps there and is 0 again on bar 51. Bar 51
            // turns down and falls back through the upper 30-bar band at once: the band cross (-3)
            // outranks the turn (-4), as the up side's band crosses outrank +4.
            var dp = Bars(60, 0);
            double[] c = (double[])dp["CLOSE"].Clone(), h = (double[])dp["HIGH"].Clone(), v = (double[])dp["VOLUME"].Clone();
            c[50] = 101;
            h[50] = 101.5;
            v[50] = 2000;
            dp.SetData("CLOSE", c);
            dp.SetData("HIGH", h);
            dp.SetData("VOLUME", v);
            var script = new VALLATRO.HK.HK_Conviction_Index_Template();
            Assert.True(script.SetParam("S1", "0"));
            Assert.True(script.SetParam("N1", "1"));
            var signals = script.Execute(dp)["ASignals"];
            Assert.Equal(1, signals[50]);
            Assert.Equal(-3, signals[51]);
        }

        [Fact]
        public void BandScripts_DrawEachStripOnItsOwnRowAndNoStrayLine()
        {
            // A strip's two fills share its pair of edges; two strips never share any height (the
            // OBV A8 strip lay on A9's, the first Coffee A5 strip on A50's). Besides Coffee's Total
            // lines these scripts return only strip edges and fills, no 0/1 flag (A11) or signal
            // line (Signalm) across the lowest strips. The closes climb 0..6 and drop back, so
            // every StochRSI window has a range and every flag a value.
            var dp = Bars(Enumerable.Range(0, 150).Select(i => 100.0 + i % 7).ToArray());
            foreach (FormulaBase script in new FormulaBase[] { new VALLATRO.HK.HK_Oracle_Bands_20_OBV_3_Thru_60_Bands(), new VALLATRO.HK.HK_Oracle_Bands_Coffee_4(),
                new VALLATRO.HK.HK_Oracle_Bands_20_StochRSI_3_Thru_60_Bands(), new VALLATRO.HK.HK_Oracle_Bands_20_StochRSI_4_Thru_80_Bands(),
                new VALLATRO.HK.HK_Oracle_Bands_20_StochRSI_5_Thru_100_Bands(), new VALLATRO.HK.HK_Expansion_Contraction_3_Thru_60_Bands() })
            {
                List<FormulaData> outputs = script.Execute(dp).Outputs;
                var strips = outputs.Where(o => !(o.FillUpper is null)).GroupBy(o => o.FillUpper).Select(g => g.First())
                    .Select(o => (Math.Min(o.FillUpper.LASTVALUE, o.FillLower.LASTVALUE), Math.Max(o.FillUpper.LASTVALUE, o.FillLower.LASTVALUE))).ToList();
                for (int i = 0; i < strips.Count; i++)
                    for (int j = i + 1; j < strips.Count; j++)
                        Assert.True(strips[i].Item2 <= strips[j].Item1 || strips[j].Item2 <= strips[i].Item1, script.GetType().Name + " " + strips[i] + " " + strips[j]);
                Assert.All(outputs, o => Assert.True(!(o.FillUpper is null) || o.Name.StartsWith("track") || o.Name.StartsWith("Total"), script.GetType().Name + " " + o.Name));
            }
        }

        [Fact]
        public void EveryScript_RunsOn300BarsWithoutThrowing()
        {
            Type[] scripts = typeof(VALLATRO.HK.HK_4_MA_Rank).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(FormulaBase)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null).ToArray();
            Assert.True(scripts.Length > 6800, scripts.Length + " scripts");
            // Prices that wander up and down, so crossings and both sides of each rule occur.
            double[] c = Walk(300);
            var dates = Enumerable.Range(0, c.Length).Select(i => new DateTime(2023, 1, 2).AddDays(i)).ToArray();
            double[] o = c.Select((x, i) => i == 0 ? x : c[i - 1]).ToArray();
            var dp = new MemoryDataProvider(dates, o, c.Select((x, i) => Math.Max(x, o[i]) * 1.01).ToArray(),
                c.Select((x, i) => Math.Min(x, o[i]) * 0.99).ToArray(), c, c.Select((x, i) => 1000.0 + 10 * (i % 7)).ToArray());

            var failures = new ConcurrentBag<string>();
            Parallel.ForEach(scripts, t =>
            {
                try
                {
                    ((FormulaBase)Activator.CreateInstance(t)).Execute(dp);
                }
                catch (Exception e)
                {
                    e = e is TargetInvocationException ? e.InnerException : e;
                    failures.Add(t.FullName + ": " + e.GetType().Name + " " + e.Message);
                }
            });
            Assert.True(failures.IsEmpty, failures.Count + " scripts throw:\n" + string.Join("\n", failures.OrderBy(f => f)));
        }

        [Theory]
        [InlineData(typeof(VALLATRO.HK.HK_Cycles_5_Thru_100_Template))]
        [InlineData(typeof(VALLATRO.HK.HK_Oracle_Bands_20_Pring_KST_5_Thru_100_Template))]
        [InlineData(typeof(VALLATRO.HK.HK_Cycles_3_Thru_60_Template))]
        [InlineData(typeof(VALLATRO.HK.HK_Cycles_4_Thru_80_Template))]
        public void CycleTemplates_ReturnEachSeriesOnce(Type script)
        {
            // Each series stands once in the package, so a name or a position finds one series.
            List<string> names = ((FormulaBase)Activator.CreateInstance(script)).Execute(Bars(150, 1)).OutputNames;
            Assert.Equal(names.Count, names.Distinct().Count());
        }

        [Fact]
        public void KSTTemplate_GivesEachCycleWithZoneBandsItsZoneSignal()
        {
            // Cycles a to t each have their zone bands UZ/LZ, and each its zone signal.
            List<string> names = new VALLATRO.HK.HK_Oracle_Bands_20_Pring_KST_5_Thru_100_Template().Execute(Bars(150, 1)).OutputNames;
            Assert.All(names.Where(n => n.StartsWith("UZ")), n => Assert.Contains("Zone" + n.Substring(2), names));
        }

        [Fact]
        public void PivotPointsWeekly_GivesTheLevelsOfTheWeekBefore()
        {
            // Bars(40, 1) from Monday 2024-01-01: bar 39 lies in week 5, whose week before (bars
            // 28..34) has H 134.5, L 127.5, C 134, so PP 132, R1 136.5, S1 129.5, R2 139, S2 125.
            var weekly = new VALLATRO.HK.HK_Pivot_Points_Weekly().Execute(Bars(40, 1));
            Assert.Equal(new[] { 139, 136.5, 132, 129.5, 125 }, new[] { "R2w", "R1w", "PPw", "S1w", "S2w" }.Select(n => weekly[n].LASTVALUE));
        }

        [Theory]
        [InlineData(typeof(VALLATRO.HK.HK_Oracle_Bands_20_VZO_4_Thru_80_Bands))]
        [InlineData(typeof(VALLATRO.HK.HK_Oracle_Bands_20_VZO_3_Thru_60_Bands))]
        [InlineData(typeof(VALLATRO.HK.HK_Oracle_Bands_20_VZO_5_Thru_100_Bands))]
        [InlineData(typeof(VALLATRO.HK.HK_Oracle_Bands_20_Force_Index_5_Thru_100_Bands))]
        public void VZOBandScripts_ReturnOnlyStripTracksAndFills(Type script)
        {
            // Each strip's two tracks and two fills, no 0/1 flag line across the lowest strips.
            List<FormulaData> outputs = ((FormulaBase)Activator.CreateInstance(script)).Execute(Bars(150, 1)).Outputs;
            Assert.All(outputs, o => Assert.True(!(o.FillUpper is null) || o.Name.StartsWith("track"), o.Name));
        }
    }
}
