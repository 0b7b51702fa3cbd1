/*
 * Scores each bar's buying pressure from its open, high, low and close, and reports where that
 * score falls below its own recent average. The ten EMA periods run from 3 to 30 in steps of 3,
 * and each one casts a 0-or-1 vote. Run builds every value as a per-bar series expression, after
 * assigning DP to the base class. The votes are summed and scaled to 0..100, then averaged over
 * three bars. Only the crossing-below event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_3_Thru_30_XBS : FormulaBase {
        public HK_Oracle_Bands_Morris_Daily_Pressure_3_Thru_30_XBS() { }

        /// <summary>
        /// Each FormulaData here is a whole series, so one pass of expressions yields a value for
        /// every bar. Total and TotalA feed the final Event, which is the only series packaged.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP) {
            base.DataProvider = DP;
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // BandWidth is (110 - 0) / 11 = 10. So band1 through band11 step down from 100 to 0 in
            // tens, each a constant level styled black at width 2.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Each reading is ((H - O) + (C - L)) / (2 * (H - L)), smoothed by EMA and scored 1
            // when at or above 0.5. Example: O 10, H 12, L 8, C 11 gives (2 + 3) / 8 = 0.625,
            // which scores 1. A bar with H equal to L counts as 0.5.
            FormulaData A5 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 3d)) * 100d >= 50d, 1d, 0d); A5.Name = "A5";
            // The ten votes differ only in EMA period: 3, 6, 9 and so on up to 30, whatever the A5
            // to A50 labels say. Longer periods respond later to a change in the ratio.
            FormulaData A10 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 6d)) * 100d >= 50d, 1d, 0d); A10.Name = "A10";
            FormulaData A15 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 9d)) * 100d >= 50d, 1d, 0d); A15.Name = "A15";
            FormulaData A20 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 12d)) * 100d >= 50d, 1d, 0d); A20.Name = "A20";
            FormulaData A25 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 15d)) * 100d >= 50d, 1d, 0d); A25.Name = "A25";
            FormulaData A30 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 18d)) * 100d >= 50d, 1d, 0d); A30.Name = "A30";
            FormulaData A35 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 21d)) * 100d >= 50d, 1d, 0d); A35.Name = "A35";
            FormulaData A40 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 24d)) * 100d >= 50d, 1d, 0d); A40.Name = "A40";
            FormulaData A45 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 27d)) * 100d >= 50d, 1d, 0d); A45.Name = "A45";
            FormulaData A50 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 30d)) * 100d >= 50d, 1d, 0d); A50.Name = "A50";
            // Each vote is 0 or 1, so Total is the count of votes times 10, ranging 0 to 100.
            // Seven votes at 1 give 70.
            FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // TotalA is the three-bar moving average of Total, a slower line for the crossing
            // test.
            FormulaData TotalA = MA(total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where Total crosses below TotalA. Example: Totals 70, 70, 60 give
            // TotalA 66.7 on the third bar, leaving Total under its average.
            FormulaData e = CROSSBELOW(total, TotalA); e.Name = "Event";
            e.SetAttrs("Width2,ColorRed");
            // Only Event goes into the package; Total, TotalA and the bands are not returned.
            return new FormulaPackage(new[] { e }, "");
        }
        /// <summary>
        /// LongName labels the indicator by its single returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
