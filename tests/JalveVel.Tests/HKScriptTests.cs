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
        // Daily bars whose close steps by the slope each bar; high and low half a point either side.
        private static MemoryDataProvider Bars(int count, double slope, IDataManager symbols = null)
        {
            var dates = Enumerable.Range(0, count).Select(i => new DateTime(2024, 1, 1).AddDays(i)).ToArray();
            double[] c = Enumerable.Range(0, count).Select(i => 100 + slope * i).ToArray();
            var dp = new MemoryDataProvider(dates, c, c.Select(x => x + 0.5).ToArray(), c.Select(x => x - 0.5).ToArray(), c, c.Select(_ => 1000.0).ToArray());
            dp.DataManager = symbols;
            return dp;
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

        [Fact]
        public void BalanceOfPower_TurnUp_ColoursTheBarsGreenNotRed()
        {
            // 60 falling bars closing under their open, then 20 rising bars closing over it: the
            // BOP averages turn up one after another, so Total rises and mode 1 paints green.
            double[] c = Enumerable.Range(0, 80).Select(i => i < 60 ? 200.0 - i : 140.0 + 2 * (i - 60)).ToArray();
            double[] o = c.Select((x, i) => i < 60 ? x + 1 : x - 1).ToArray();
            var dates = Enumerable.Range(0, c.Length).Select(i => new DateTime(2024, 1, 1).AddDays(i)).ToArray();
            var dp = new MemoryDataProvider(dates, o, c.Select((x, i) => Math.Max(x, o[i]) + 0.5).ToArray(),
                c.Select((x, i) => Math.Min(x, o[i]) - 0.5).ToArray(), c, c.Select(_ => 1000.0).ToArray());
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
            var flat = Bars(150, 1);
            double[] h = (double[])flat["HIGH"].Clone(), l = (double[])flat["LOW"].Clone();
            h[140] = l[140] = flat["CLOSE"][140];
            flat.SetData("HIGH", h);
            flat.SetData("LOW", l);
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
        public void EveryScript_RunsOn300BarsWithoutThrowing()
        {
            Type[] scripts = typeof(VALLATRO.HK.HK_4_MA_Rank).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(FormulaBase)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null).ToArray();
            Assert.True(scripts.Length > 6800, scripts.Length + " scripts");
            // Prices that wander up and down, so crossings and both sides of each rule occur.
            var rnd = new Random(5);
            double[] c = new double[300];
            for (int i = 0; i < c.Length; i++)
                c[i] = (i == 0 ? 100 : c[i - 1]) * (1 + (rnd.NextDouble() - 0.5) * 0.04);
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
    }
}
