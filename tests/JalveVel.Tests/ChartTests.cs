using System;
using System.Drawing;
using System.Linq;
using JalveVel.Controls.BarChart;
using JalveVel.Controls.BarChart.Win;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Xunit;

namespace JalveVel.Tests
{
    public class ChartTestAvg : FormulaBase
    {
        public double N = 5;

        public ChartTestAvg()
        {
            AddParam("N", "5", "1", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData avg = MA(C, N);
            avg.Name = "Avg";
            avg.SetAttrs("WIDTH2,COLORRED");
            return new FormulaPackage(new FormulaData[] { avg });
        }
    }

    public class ChartTests
    {
        static ChartTests()
        {
            // Loads the script library that holds MAIN.
            _ = typeof(VALLATRO.MAIN);
        }

        private static MemoryDataProvider bars(int n)
        {
            DateTime[] d = Enumerable.Range(0, n).Select(i => new DateTime(2020, 1, 1).AddDays(i)).ToArray();
            double[] c = Enumerable.Range(0, n).Select(i => 100 + Math.Sin(i / 5.0) * 10).ToArray();
            return new MemoryDataProvider(d, c.Select(x => x - 1).ToArray(), c.Select(x => x + 2).ToArray(), c.Select(x => x - 2).ToArray(), c, c.Select(x => 1000.0).ToArray());
        }

        [Fact]
        public void BoundChartDrawsTheBarsOfTheView()
        {
            using (var chart = new BarChartControl { DefaultFormulas = "MAIN", StockBars = 50 })
            using (var bmp = new Bitmap(600, 400))
            using (var g = Graphics.FromImage(bmp))
            {
                chart.BindData(bars(200));
                chart.Chart.Render(g, new Rectangle(0, 0, 600, 400));
                Assert.Equal(50, chart.Chart.GetTotalBars());
                Assert.Equal(new DateTime(2020, 1, 1).AddDays(199), chart.Chart.EndTime);
                FormulaArea main = chart.Chart.MainArea;
                Assert.True(main.IsMain());
                // each bar in view leaves coloured ink (not the grey grid or text) at its centre (within a pixel)
                Func<Color, bool> coloured = p => p.R != p.G || p.G != p.B;
                int inked = Enumerable.Range(chart.Chart.StartBar, 50).Count(i =>
                    Enumerable.Range(main.Rect.Top + 1, main.Rect.Height - 2).Any(y => coloured(bmp.GetPixel((int)chart.Chart.BarToX(i), y)) || coloured(bmp.GetPixel((int)chart.Chart.BarToX(i) - 1, y))));
                Assert.Equal(50, inked);
            }
        }

        [Fact]
        public void ScriptInAreaGivesItsNamedSeriesWithItsAttributes()
        {
            using (var chart = new BarChartControl { DefaultFormulas = "MAIN" })
            {
                chart.BindData(bars(60));
                FormulaArea area = chart.AddChartArea("ChartTestAvg(10)");
                FormulaData avg = area.FormulaDataArray.Single(f => f.Name == "Avg");
                Assert.Equal(2, avg.LineWidth);
                Assert.Equal(Color.Red.ToArgb(), avg.LineColor.ToArgb());
                Assert.Equal(60, avg.Length);
                Assert.True(double.IsNaN(avg[8]) && !double.IsNaN(avg[9]));
            }
        }

        [Fact]
        public void LayoutWithTwoAreasSavesAndLoads()
        {
            using (var chart = new BarChartControl { DefaultFormulas = "MAIN#ChartTestAvg(20);ChartTestAvg(7)", AreaPercent = "0.7;0.3" })
            using (var copy = new BarChartControl())
            {
                copy.DefaultFormulas = chart.DefaultFormulas;
                copy.AreaPercent = chart.AreaPercent;
                Assert.Equal(new[] { "MAIN#ChartTestAvg(20)", "ChartTestAvg(7)" }, copy.Chart.Areas.Select(a => a.Name));
                Assert.Equal(new[] { 0.7, 0.3 }, copy.Chart.Areas.Select(a => Math.Round(a.HeightPercent, 3)));
            }
        }

        [Fact]
        public void DateUnderPixelAndPixelOfDateAgree()
        {
            var chart = new FormulaChart();
            chart.SetDataProviderNoBind(bars(300));
            chart.SetView(100, 180);
            chart.Layout(new Rectangle(0, 0, 800, 500));
            foreach (int bar in new[] { 100, 137, 179 })
            {
                DateTime date = chart.IndexToDate(bar);
                int x = (int)chart.BarToX(chart.DateToIndex(date));
                Assert.Equal(date, chart.IndexToDate(chart.XToBar(x)));
            }
        }
    }
}
