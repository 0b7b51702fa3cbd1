/*
 * Rates each bar with a pressure ratio, smooths it with EMA at ten periods from 3 to 30, and turns
 * each smoothed value into a vote of 1 or 0 by comparing it, scaled by 100, with 50. The votes are
 * summed and multiplied by 10 into Total, a score from 0 to 100 in steps of 10. Run stores DP in
 * DataProvider before building any series. It then returns one series, named Event: CROSSABOVE of
 * Total against the fixed level 50.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_3_Thru_30_XA50 : FormulaBase
    {

        public HK_Oracle_Bands_Morris_Daily_Pressure_3_Thru_30_XA50()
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

            // Each bar's pressure ratio is ((H - O) + (C - L)) / (2 * (H - L)), which lies in 0..1
            // when O and C lie within the bar's range; a bar with H equal to L counts as 0.5.
            // Example: O=10, H=12, L=9, C=11 gives (2 + 2) / 6, about 0.67, or 67 after scaling.
            var A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 3) * 100 >= 50, 1, 0); A5.Name = "A5";
            // The ratio's two ends come from bars where O and C sit at the range limits. O=L with
            // C=H gives (H - L + H - L) / (2 * (H - L)) = 1, while O=H with C=L gives 0. The ten
            // lines differ only in the EMA period, 3 through 30 in steps of 3. Because the test is
            // >=, a smoothed value of exactly 0.5 still votes 1.
            var A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 6) * 100 >= 50, 1, 0); A10.Name = "A10";
            var A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 9) * 100 >= 50, 1, 0); A15.Name = "A15";
            var A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 12) * 100 >= 50, 1, 0); A20.Name = "A20";
            var A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 15) * 100 >= 50, 1, 0); A25.Name = "A25";
            var A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 18) * 100 >= 50, 1, 0); A30.Name = "A30";
            var A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 21) * 100 >= 50, 1, 0); A35.Name = "A35";
            var A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0); A40.Name = "A40";
            var A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 27) * 100 >= 50, 1, 0); A45.Name = "A45";
            var A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 30) * 100 >= 50, 1, 0); A50.Name = "A50";

            // Total is ten times the number of votes equal to 1, so it only takes the values 0,
            // 10, ..., 100. It reaches 50 when exactly five votes are 1, for example when the five
            // shorter periods vote 1 and the five longer ones vote 0.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The level is the constant 50. Since Total moves in steps of 10, it can land exactly
            // on 50 or pass it within one bar, as from 40 to 60 when two votes turn to 1. Only
            // this series is packaged and returned.
            var retVal = CROSSABOVE(Total, 50); retVal.Name = "Event"; retVal.SetAttrs("Width2,ColorGreen");

            return new FormulaPackage(new FormulaData[] { retVal }, "");
        }
        /// <summary>
        /// This is the same text as the Name given to the returned series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
        /// <summary>
        /// This always returns an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

        #endregion
    }
}
