using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using DevExpress.XtraBars;
using JalveVel.Edge.Scripting;
using System.Diagnostics;

namespace JalveVel.Controls
{
	/// <summary>
	/// ControlsHelper class, some generic control manipulation
	/// and various winApi helper functions
	/// </summary>
    internal sealed class ControlsHelper
    {
        #region normal distribution and statistical functions

        /// <summary>
        /// compute and sort distribution and statistics based on global universe list
        /// for VS multi-symbol buffered results
        /// </summary>
        internal static void CalculateStats(
            List<double> sourceData,
            List<double> rangeData,
            out List<double> normDist,
            out double mean,
            out double median,
            out double trimmean,
            out double stddev)
        {
            // ToArray copies, so the in-place sorts for median and trimmed mean leave sourceData
            // in its original order.
            double[] x = sourceData.ToArray();
            stddev = StandardDeviation(x, out mean);
            normDist = new List<double>(rangeData.Count);
            foreach (double d in rangeData)
            {
                // Each entry is the cumulative probability at d, not the density height. The list
                // therefore rises from near 0 to near 1 across rangeData.
                double y = NormalDistribution(d, mean, stddev);
                normDist.Add(y);
            }
            median = getMedian(x);
            // 0.2 is the total fraction trimmed, split over both ends; see getTrimMean.
            trimmean = getTrimMean(x, 0.2);
        }

        /// <summary>
        /// Sample standard deviation with divisor n - 1. An empty array gives NaN, and a single
        /// value gives 0/0, which is also NaN.
        /// </summary>
        internal static double StandardDeviation(double[] x, out double xbar)
        {
            int populationSize = x.GetLength(0);

            // compute the sample mean
            xbar = 0.0;
            for (int i = 0; i < populationSize; i++)
            {
                xbar = xbar + x[i];
            }
            xbar = xbar / populationSize;

            // compute variance (sigma**2) by 'averaging' the 
            // sum of squared deviations from the mean 
            double variance = 0.0, diff = 0.0;
            for (int i = 0; i < populationSize; i++)
            {
                diff = x[i] - xbar;
                variance += diff * diff;
            }

            variance = variance / (populationSize - 1);

            // standard deviation (sigma) is the square root of variance (sigma**2).
            return Math.Sqrt(variance);
        }

        /// <summary>
        /// Cumulative normal probability P(X &lt;= x) for mean u and standard deviation s, found by
        /// integrating the density with Simpson's rule. Example: x = u + s gives about 0.8413, and
        /// x = u - s about 0.1587.
        /// </summary>
        public static double NormalDistribution(
            double x,
            double u,
            double s
            )
        {
            double a, b; // a interval tracer left; b interval tracer right
            int limit = 32; // initial number of subintervals

            // The interval is mirrored around u so its area is the central probability; the tails
            // are added back at the end. When x equals u the interval is empty, the area is 0 and
            // the result is 0.5.
            if (x > u)   // interval from u -> x  -- range of integration
            {
                a = u - (x - u);
                b = x;
            }
            else
            {
                a = x;
                b = u + (u - x);
            }

            double h = (b - a) / limit; // width of subintervals
            double h3 = h / 3.0;

            // Simpson's rule (Newton-Cotes) for high precision integration
            // this implementation assumes the following esoteric characteristics
            // of the normal distribution:
            // 1. the range of integration is symmetric around the mean

            // Calculate all the terms with coefficient 1
            double sum1 = normaldensity(a, u, s) + normaldensity(b, u, s);      // terms at left and right interval points only
            // Calculate all terms with coefficient 4
            double termfour = 0.0;
            for (int i = 1; i < limit; i += 2) // odd multiples of h3
                termfour += 4 * normaldensity(a + i * h, u, s);
            // Calculate all the evenly spaced terms with coefficients 2
            double termtwo = 0.0;
            for (int i = 2; i < limit; i += 2) // even multiples of h3
                termtwo += 2 * normaldensity(a + i * h, u, s);
            // multiply by scaling factor
            double area = h3 * (sum1 + termtwo + termfour);

            double previousArea = area;
            double TOLERANCE = 0.0000001;
            // Each pass doubles the subintervals, at most 10 times (32 up to 32768). It stops once
            // the relative change falls below 1e-7.
            for (int z = 0; z < 10; z++)
            {
                limit *= 2;
                // All old points become even points at the finer level. termfour still holds its
                // factor 4, so halving it gives the coefficient 2.
                termtwo = termtwo + termfour / 2.0;
                termfour = 0.0;
                h = (b - a) / limit;
                // Only the new odd points need the density evaluated.
                for (int i = 0; i < limit; i++)
                {
                    if ((i % 2) == 1) // term with coefficient 4 -- oddly spaced terms
                    {
                        double d = normaldensity(a + h * i, u, s);
                        termfour += d;
                    }
                }

                // this is all incremental -- we can get away with this since the procedure 
                // performs the same computation to within them, so by recomputing these  
                // constants we eliminate un-needed multiplications in the Normal Density computations
                termfour *= 4;
                h3 = h / 3.0;
                area = h3 * (sum1 + termtwo + termfour);
                if (Math.Abs((area - previousArea) / previousArea) < TOLERANCE)
                {
                    break;
                }
                previousArea = area;
            }

            if (x > u)
            {
                // Adds the lower tail, which is half of what lies outside the central area. Below
                // the mean only that tail remains.
                return (area + ((1 - area) / 2.0));
            }
            else
            {
                return ((1 - area) / 2.0);
            }
        } // NormalDistribution

        private static double normaldensity(
            double x,
            double u,
            double s
            )
        {
            // Gaussian density; s must be non-zero.
            return (
                (1.0 / (Math.Sqrt(2.0 * Math.PI) * s)) * Math.Exp((-(x - u) * (x - u)) / (2.0 * s * s))
                );
        } // normaldensity


        /// <summary>
        /// trimFraction is the total fraction trimmed, split over both ends. Example: 10 values with 0.2
        /// give n = 1 from each end, so the middle 8 are averaged; fewer than 5 values trim
        /// nothing. The array is sorted in place, and empty input returns NaN.
        /// </summary>
        private static double getTrimMean(double[] doubleArray, double trimFraction)
        {
            int oldLength = doubleArray.GetLength(0);
            int n = (int)(trimFraction * oldLength);
            n = n / 2;
            Array.Sort(doubleArray);
            double sum = 0.0;
            oldLength -= n;
            for (int i = n; i < oldLength; i++)
                sum += doubleArray[i];
            return sum / (oldLength - n);
        }

        private static double getMedian(double[] doubleArray)
        {
            // Sorts in place. Even counts average the two middle values, e.g. {1,2,3,4} gives 2.5.
            // An empty array throws.
            Array.Sort(doubleArray);
            int Loc = doubleArray.GetLength(0) / 2;
            if (doubleArray.GetLength(0) % 2 == 1) return doubleArray[Loc];
            return (doubleArray[Loc] + doubleArray[Loc - 1]) / 2.0;
        }

        #endregion


        #region MS windowv API helpers

        const int WM_NCLBUTTONDBLCLK = 0x00A3;

        internal static void MdiClientFormWndProc(Form form, ref Message m)
        {
            switch (m.Msg)
            {
                default:
                    return;
            }
        }

        #endregion

        #region Toolwindow positioning utils

        /// <summary>
        /// Validate point against the monitor desktop layout.
        /// </summary>
        /// <param name="location">Point</param>
        /// <param name="size">Size</param>
        /// <returns>True if the toolwindow lies within the desktop, false if not</returns>
        public static bool IsOnScreen(Point location, Size size)
        {
            // Both the top-left and the bottom-right corner must lie in some working area, though
            // not necessarily on the same monitor.
            return IsOnScreen(location) && IsOnScreen(location + size);
        }

        /// <summary>
        /// Validate point against the monitor desktop layout.
        /// </summary>
        /// <param name="location">Point</param>
        /// <returns>True if the toolwindow lies within the desktop, false if not</returns>
        public static bool IsOnScreen(Point location)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                Rectangle formRectangle = new Rectangle(screen.WorkingArea.Location, screen.WorkingArea.Size);
                // Rectangle.Contains excludes the right and bottom edges, and location + size lies
                // one pixel past the window. One pixel of slack lets a window that exactly fills
                // the working area pass.
                formRectangle.Inflate(1, 1);

                if (formRectangle.Contains(location))
                    return true;
            }
            return false;
        }

        #endregion

        #region Stockrendering -> resulttext mappings

        /// <summary>
        /// These strings must match the edit item's list entries and GetStockRenderType. Unknown
        /// types show as Candlesticks.
        /// </summary>
        public static void UpdateBarType(StockRenderType stockRenderType, DevExpress.XtraBars.BarEditItem editItem)
        {
            switch (stockRenderType)
            {
                case StockRenderType.CANDLE:
                    editItem.EditValue = "Candlesticks";
                    break;
                case StockRenderType.BAR:
                    editItem.EditValue = "OHLC Bars";
                    break;
                case StockRenderType.LINE:
                    editItem.EditValue = "Line";
                    break;
                case StockRenderType.HeikinAshi:
                    editItem.EditValue = "Heikin Ashi";
                    break;
                case StockRenderType.HLC:
                    editItem.EditValue = "HLC Bars";
                    break;
                default:
                    editItem.EditValue = "Candlesticks";
                    break;

            }
        }

        /// <summary>
        /// Inverse of UpdateBarType. Unmatched or null text falls back to CANDLE.
        /// </summary>
        public static StockRenderType GetStockRenderType(string editValue)
        {
            StockRenderType type = StockRenderType.CANDLE;
            switch (editValue)
            {
                case "Candlesticks":
                    type = StockRenderType.CANDLE;
                    break;
                case "OHLC Bars":
                    type = StockRenderType.BAR;
                    break;
                case "HLC Bars":
                    type = StockRenderType.HLC;
                    break;
                case "Heikin Ashi":
                    type = StockRenderType.HeikinAshi;
                    break;
                case "Line":
                    type = StockRenderType.LINE;
                    break;
                default:
                    type = StockRenderType.CANDLE;
                    break;
            }
            return type;
        }
        #endregion

        /// <summary>
        /// Check if we are running in VS DesigntimeMode
        /// </summary>
        /// <returns></returns>
        public static bool InDesignMode()
        {
            // Only a process named devenv counts here. Any failure reading the process name is
            // treated as not in design mode.
            bool designMode = false;
            try
            {
                designMode = (Process.GetCurrentProcess()
                    .ProcessName == "devenv");
            }

            catch
            {
                designMode = false;
            }
            return designMode;
        }

        /// <summary>
        /// Helper method for debugging to dump the control hierarchy up to its Form class ancestor
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static string GetAllAncestors(Control control)
        {
            // Walks Parent up to the top-level control, starting with control itself, e.g. " ==>
            // button1 ==> panel1 ==> form1".
            StringBuilder sb = new StringBuilder();
            sb.Append(" ==> ");
            sb.Append(control.Name);
            Control parent = control.Parent;
            while (parent != null)
            {
                sb.Append(" ==> ");
                sb.Append(parent.Name);
                parent = parent.Parent;
            }
            return sb.ToString();
        }
    }
}
