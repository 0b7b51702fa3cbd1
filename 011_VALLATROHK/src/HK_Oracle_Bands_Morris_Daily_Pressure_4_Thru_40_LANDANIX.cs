/*
 * Scores each bar's buying pressure from its open, high, low and close, and flags where that score
 * rises above its own recent average. The ten EMA periods run from 4 to 40 in steps of 4, and each
 * one casts a 0-or-1 vote. Run assigns DP to the base class first, then builds every value as a
 * per-bar series expression. The votes are summed, scaled to 0..100 and averaged over three bars.
 * Only the crossing-above event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_4_Thru_40_LANDANIX : FormulaBase {
        public HK_Oracle_Bands_Morris_Daily_Pressure_4_Thru_40_LANDANIX() { }

        /// <summary>
        /// The chain runs from the price ratio to the votes, then Total, TotalA and Event. Each
        /// step is a whole series, and only Event leaves the method.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP) {
            base.DataProvider = DP;
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // BandWidth is (110 - 0) / 11 = 10. So band1 is 100, band2 is 90, and so on down to
            // band11 at 0, all drawn black at width 2.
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
            // Each period's reading is ((H - O) + (C - L)) / (2 * (H - L)) smoothed by EMA, voting
            // 1 at 50% or more. Example: O 5, H 6, L 4, C 4.5 gives (1 + 0.5) / 4 = 0.375, voting
            // 0. Equal high and low count as 0.5.
            FormulaData A5 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 4d)) * 100d >= 50d, 1d, 0d); A5.Name = "A5";
            // The votes share one ratio and differ only in EMA period, 4, 8, 12 and so on to 40,
            // regardless of the A5 to A50 labels. Short periods flip first when pressure changes.
            FormulaData A10 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 8d)) * 100d >= 50d, 1d, 0d); A10.Name = "A10";
            FormulaData A15 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 12d)) * 100d >= 50d, 1d, 0d); A15.Name = "A15";
            FormulaData A20 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 16d)) * 100d >= 50d, 1d, 0d); A20.Name = "A20";
            FormulaData A25 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 20d)) * 100d >= 50d, 1d, 0d); A25.Name = "A25";
            FormulaData A30 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 24d)) * 100d >= 50d, 1d, 0d); A30.Name = "A30";
            FormulaData A35 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 28d)) * 100d >= 50d, 1d, 0d); A35.Name = "A35";
            FormulaData A40 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 32d)) * 100d >= 50d, 1d, 0d); A40.Name = "A40";
            FormulaData A45 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 36d)) * 100d >= 50d, 1d, 0d); A45.Name = "A45";
            FormulaData A50 = IF((EMA(IF(H - L == 0d, 0.5d, (H - O + (C - L)) / (2d * H - (2 * L))), 40d)) * 100d >= 50d, 1d, 0d); A50.Name = "A50";
            // Total counts the votes that are 1 and multiplies by 10, giving 0 to 100. Four votes
            // give 40.
            FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // TotalA smooths Total with a three-bar moving average; Event tests Total against it.
            FormulaData TotalA = MA(total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where Total crosses above TotalA. Example: Totals 40, 40, 60 give
            // TotalA 46.7 on the third bar, putting Total above its average.
            FormulaData e = CROSSABOVE(total, TotalA); e.Name = "Event";
            e.SetAttrs("Width2,ColorGreen");
            // Only Event is packaged; the bands, Total and TotalA stay internal.
            return new FormulaPackage(new[] { e }, "");
        }
        /// <summary>
        /// LongName names the indicator after the one series it returns.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
