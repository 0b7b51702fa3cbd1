/*
 * Rates each bar with ((H - O) + (C - L)) / (2 * (H - L)), smooths that ratio with EMA at ten
 * periods from 3 to 30, and votes 1 for each smoothed value that reaches 50 after scaling by 100.
 * The sum of the votes times 10 gives Total, a score from 0 to 100 in steps of 10. Run sets
 * DataProvider from DP before building any series. It returns a single series, named Event and
 * drawn in red: CROSSBELOW of Total against 50.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_3_Thru_30_XB50 : FormulaBase
    {

        public HK_Oracle_Bands_Morris_Daily_Pressure_3_Thru_30_XB50()
        {
        }

        #region FormulaBase Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // A bar whose high equals its low counts as 0.5, and that value flows
            // into every EMA below.
            var A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 3) * 100 >= 50, 1, 0); A5.Name = "A5";
            // Example: O=11, H=12, L=8, C=9 gives (1 + 1) / 8 = 0.25, while O=8, H=12, L=8, C=12
            // gives (4 + 4) / 8 = 1. The ten lines differ only in the EMA period, 3 to 30 in steps
            // of 3. A smoothed value of exactly 0.5 scales to 50 and still votes 1, because the
            // test is >=.
            var A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 6) * 100 >= 50, 1, 0); A10.Name = "A10";
            var A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 9) * 100 >= 50, 1, 0); A15.Name = "A15";
            var A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 12) * 100 >= 50, 1, 0); A20.Name = "A20";
            var A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 15) * 100 >= 50, 1, 0); A25.Name = "A25";
            var A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 18) * 100 >= 50, 1, 0); A30.Name = "A30";
            var A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 21) * 100 >= 50, 1, 0); A35.Name = "A35";
            var A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0); A40.Name = "A40";
            var A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 27) * 100 >= 50, 1, 0); A45.Name = "A45";
            var A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 30) * 100 >= 50, 1, 0); A50.Name = "A50";

            // The ten votes sum to 0..10, and the factor 10 gives 0..100; four votes of 1 give 40.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The level is the constant 50. Total moves in steps of 10, so in one bar it can fall
            // from 60 to 50 or jump from 60 to 40 when two votes turn to 0. This is the only
            // series placed in the package.
            var retVal = CROSSBELOW(Total, 50); retVal.Name = "Event"; retVal.SetAttrs("Width2,ColorRed");

            return new FormulaPackage(new FormulaData[] { retVal }, "");
        }
        /// <summary>
        /// This returns Event, matching the Name set on the returned series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

        #endregion
    }
}
