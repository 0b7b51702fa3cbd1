/*
 * Scores buying versus selling pressure over ten lookback lengths and marks bars where that score
 * turns up through its own short average. Each bar's close position within its range is weighted
 * by volume, averaged over 9 to 90 bars and divided by average volume. Every non-negative ratio
 * adds 10 points to Total, and only the crossing series is returned.
 */
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_9_Thru_90_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_9_Thru_90_LANDANIX()
        {
        }
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;
            var D = (HIGH - LOW); D.Name = "D";
            // Runs from -VOL (close at the low) to +VOL (close at the high). For high 10, low 8
            // and close 9.5 it is (1.5 - 0.5) / 2 = 0.5 of volume. A bar with no range gives 0
            // instead of dividing by zero.
            var AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";
            var MV5 = MA(VOL, 9); MV5.Name = "MV5";
            var MV10 = MA(VOL, 18); MV10.Name = "MV10";
            var MV15 = MA(VOL, 27); MV15.Name = "MV15";
            var MV20 = MA(VOL, 36); MV20.Name = "MV20";
            var MV25 = MA(VOL, 45); MV25.Name = "MV25";
            var MV30 = MA(VOL, 54); MV30.Name = "MV30";
            var MV35 = MA(VOL, 63); MV35.Name = "MV35";
            var MV40 = MA(VOL, 72); MV40.Name = "MV40";
            var MV45 = MA(VOL, 81); MV45.Name = "MV45";
            var MV50 = MA(VOL, 90); MV50.Name = "MV50";

            // Both averages share one period, so the ratio equals summed AD over summed volume.
            // Zero average volume makes the ratio 0, which still scores 1.
            var A5 = IF(IF(MV5 == 0, 0, MA(AD, 9) / MV5) >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(IF(MV10 == 0, 0, MA(AD, 18) / MV10) >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(IF(MV15 == 0, 0, MA(AD, 27) / MV15) >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(IF(MV20 == 0, 0, MA(AD, 36) / MV20) >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(IF(MV25 == 0, 0, MA(AD, 45) / MV25) >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(IF(MV30 == 0, 0, MA(AD, 54) / MV30) >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(IF(MV35 == 0, 0, MA(AD, 63) / MV35) >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(IF(MV40 == 0, 0, MA(AD, 72) / MV40) >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(IF(MV45 == 0, 0, MA(AD, 81) / MV45) >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(IF(MV50 == 0, 0, MA(AD, 90) / MV50) >= 0, 1, 0); A50.Name = "A50";
            // Ten flags times 10 keep Total between 0 and 100 in steps of 10; seven non-negative
            // ratios give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");

            var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Compares Total with its 3-bar average, so the signal tracks a turn in the score
            // rather than a fixed level.
            var Event = CROSSABOVE(Total, TotalA); Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
