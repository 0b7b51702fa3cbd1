/*
 * Two chart formulas that measure where the close sits inside its high-low range over ten
 * lookbacks and turn that into one crossing signal. For each window of 6, 12, 18 and so on up to
 * 60 bars, a band position is computed from the close's distance to the window's midpoint, scaled
 * by the range, then reduced to 1 when the close is above that midpoint and 0 otherwise. The ten
 * flags are summed into a Total on a 0 to 100 scale, and a three-bar average of Total is also
 * built. The two classes differ only in what Total must cross below to raise Event, the one series
 * each returns.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Signals when the breadth Total drops under the fixed level of 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60_XB50()
        {
        }


        /// <summary>
        /// Builds every series as a whole-history expression, so nothing here loops over bars; all
        /// the work is series arithmetic on the provider's data.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that the price series used in the expressions below are read from
            // this call's data provider.
            DataProvider = DP;


            // Position of the close in the 6-bar range, from -100 at the lowest low to +100 at the
            // highest high, with 0 at the midpoint. Example: high 110, low 90, close 105 gives
            // (210 - 200) / 20 * 100 = 50.
            FormulaData B5 = 100 *
                             ((2 * C - HHV(H, 6) - LLV(L, 6)) /
                              (HHV(H, 6) - LLV(L, 6)));
            B5.Name = "B5";
            B5.SetAttrs("ColorGreen");

            // The label number is not the window length: each band adds 6 bars, so B10 uses 12
            // bars and B50 uses 60.
            FormulaData B10 = 100 *
                              ((2 * C - HHV(H, 12) - LLV(L, 12)) /
                               (HHV(H, 12) - LLV(L, 12)));
            B10.Name = "B10";
            B10.SetAttrs("ColorGreen");

            FormulaData B15 = 100 *
                              ((2 * C - HHV(H, 18) - LLV(L, 18)) /
                               (HHV(H, 18) - LLV(L, 18)));
            B15.Name = "B15";
            B15.SetAttrs("ColorGreen");

            FormulaData B20 = 100 *
                              ((2 * C - HHV(H, 24) - LLV(L, 24)) /
                               (HHV(H, 24) - LLV(L, 24)));
            B20.Name = "B20";
            B20.SetAttrs("ColorGreen");

            FormulaData B25 = 100 *
                              ((2 * C - HHV(H, 30) - LLV(L, 30)) /
                               (HHV(H, 30) - LLV(L, 30)));
            B25.Name = "B25";
            B25.SetAttrs("ColorGreen");


            FormulaData B30 = 100 *
                              ((2 * C - HHV(H, 36) - LLV(L, 36)) /
                               (HHV(H, 36) - LLV(L, 36)));
            B30.Name = "B30";
            B30.SetAttrs("ColorGreen");

            FormulaData B35 = 100 *
                              ((2 * C - HHV(H, 42) - LLV(L, 42)) /
                               (HHV(H, 42) - LLV(L, 42)));
            B35.Name = "B35";
            B35.SetAttrs("ColorGreen");

            FormulaData B40 =
                100 * ((2 * C - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48)));
            B40.Name = "B40";
            B40.SetAttrs("ColorGreen");

            FormulaData B45 = 100 *
                              ((2 * C - HHV(H, 54) - LLV(L, 54)) /
                               (HHV(H, 54) - LLV(L, 54)));
            B45.Name = "B45";
            B45.SetAttrs("ColorGreen");

            FormulaData B50 = 100 *
                              ((2 * C - HHV(H, 60) - LLV(L, 60)) /
                               (HHV(H, 60) - LLV(L, 60)));
            B50.Name = "B50";
            B50.SetAttrs("ColorGreen");

            // The test is strictly greater than zero, so a close exactly on the midpoint counts as
            // 0, the same as a close below it.
            FormulaData A5 = IF(B5 > 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(B10 > 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(B15 > 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(B20 > 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(B25 > 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(B30 > 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(B35 > 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(B40 > 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(B45 > 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(B50 > 0, 1, 0);
            A50.Name = "A50";

            // Counts how many of the ten windows have the close above their midpoint, times 10, so
            // Total only takes the values 0, 10, ... 100. Example: seven positive bands give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar simple average of Total; Totals of 80, 60 and 40 average to 60.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The constant is cast to FormulaData so that both arguments are series; Event marks
            // bars where Total crosses from 50 or above to below it, such as a move from 50 to 40.
            FormulaData Event = CROSSBELOW(Total, (FormulaData)50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Only Event goes into the package; the band, flag and total series are intermediates
            // that feed it.
            return new FormulaPackage(new[] {Event}, "");
        }

        /// <summary>
        /// Both classes report the same long name, so the class name is what tells them apart.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }


    /// <summary>
    /// Same breadth calculation as the class above, but Event compares Total with its own three-bar
    /// average instead of with 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60_XBS()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData B5 = 100 *
                             ((2 * C - HHV(H, 6) - LLV(L, 6)) /
                              (HHV(H, 6) - LLV(L, 6)));
            B5.Name = "B5";
            B5.SetAttrs("ColorGreen");

            FormulaData B10 = 100 *
                              ((2 * C - HHV(H, 12) - LLV(L, 12)) /
                               (HHV(H, 12) - LLV(L, 12)));
            B10.Name = "B10";
            B10.SetAttrs("ColorGreen");

            FormulaData B15 = 100 *
                              ((2 * C - HHV(H, 18) - LLV(L, 18)) /
                               (HHV(H, 18) - LLV(L, 18)));
            B15.Name = "B15";
            B15.SetAttrs("ColorGreen");

            FormulaData B20 = 100 *
                              ((2 * C - HHV(H, 24) - LLV(L, 24)) /
                               (HHV(H, 24) - LLV(L, 24)));
            B20.Name = "B20";
            B20.SetAttrs("ColorGreen");

            FormulaData B25 = 100 *
                              ((2 * C - HHV(H, 30) - LLV(L, 30)) /
                               (HHV(H, 30) - LLV(L, 30)));
            B25.Name = "B25";
            B25.SetAttrs("ColorGreen");


            FormulaData B30 = 100 *
                              ((2 * C - HHV(H, 36) - LLV(L, 36)) /
                               (HHV(H, 36) - LLV(L, 36)));
            B30.Name = "B30";
            B30.SetAttrs("ColorGreen");

            FormulaData B35 = 100 *
                              ((2 * C - HHV(H, 42) - LLV(L, 42)) /
                               (HHV(H, 42) - LLV(L, 42)));
            B35.Name = "B35";
            B35.SetAttrs("ColorGreen");

            FormulaData B40 =
                100 * ((2 * C - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48)));
            B40.Name = "B40";
            B40.SetAttrs("ColorGreen");

            FormulaData B45 = 100 *
                              ((2 * C - HHV(H, 54) - LLV(L, 54)) /
                               (HHV(H, 54) - LLV(L, 54)));
            B45.Name = "B45";
            B45.SetAttrs("ColorGreen");

            FormulaData B50 = 100 *
                              ((2 * C - HHV(H, 60) - LLV(L, 60)) /
                               (HHV(H, 60) - LLV(L, 60)));
            B50.Name = "B50";
            B50.SetAttrs("ColorGreen");

            FormulaData A5 = IF(B5 > 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(B10 > 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(B15 > 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(B20 > 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(B25 > 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(B30 > 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(B35 > 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(B40 > 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(B45 > 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(B50 > 0, 1, 0);
            A50.Name = "A50";

            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Here the average is the reference line for the signal, so it lags Total by design
            // and a fall in Total shows up first in Total.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires when Total moves below its three-bar average. Example: Totals 80, 80, 50 give
            // an average of 70 on the last bar, and Total at 50 falls under it after sitting at
            // 80, equal to its average then.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new[] {Event}, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
