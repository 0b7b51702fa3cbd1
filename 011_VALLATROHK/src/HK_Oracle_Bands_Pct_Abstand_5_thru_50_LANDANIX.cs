/*
 * Builds a trend-breadth score from the closing price and flags the bars where that score crosses
 * above its own 3-bar average. Fixed band levels from 100 down to 0 are derived first. Then each
 * period from 5 to 50, in steps of 5, yields a 0-or-1 flag. The flags are summed and scaled into
 * Total, and TotalA smooths Total. The returned package holds only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_5_thru_50_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Abstand_5_thru_50_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series below is built, so C and the indicator calls read from
            // the provider passed to this run.
            DataProvider = DP;
            var width = new FormulaData(11) { Name = "width" };
            var lowest = new FormulaData(0) { Name = "lowest" };
            var highest = new FormulaData(110) { Name = "highest" };
            // With width 11 over the range 0 to 110, BandWidth is (110 - 0) / 11 = 10.
            var BandWidth = (highest - lowest) / width ;
            BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the previous one: band1 = 110 - 10 = 100, band2 =
            // 90, and so on down to band11 = 0.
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

            // The percentage distance of the close from its 5-bar EMA is smoothed by a 3-bar EMA.
            // The flag is 1 when that value is zero or above and 0 when it is below, so an exact
            // zero counts as 1. The next lines repeat this test for longer periods.
            var A5 = IF( EMA( (C - EMA(C, 5)) * 100 / C, 3)  >= 0 , 1, 0); A5.Name = "A5";
            var A10 = IF( EMA( (C - EMA(C, 10)) * 100 / C, 3)  >= 0 , 1, 0); A10.Name = "A10";
            var A15 = IF( EMA( (C - EMA(C, 15)) * 100 / C, 3)  >= 0 , 1, 0); A15.Name = "A15";
            var A20 = IF( EMA( (C - EMA(C, 20)) * 100 / C, 3)  >= 0 , 1, 0); A20.Name = "A20";
            var A25 = IF( EMA( (C - EMA(C, 25)) * 100 / C, 3)  >= 0 , 1, 0); A25.Name = "A25";
            var A30 = IF( EMA( (C - EMA(C, 30)) * 100 / C, 3)  >= 0 , 1, 0); A30.Name = "A30";
            var A35 = IF( EMA( (C - EMA(C, 35)) * 100 / C, 3)  >= 0 , 1, 0); A35.Name = "A35";
            var A40 = IF( EMA( (C - EMA(C, 40)) * 100 / C, 3)  >= 0 , 1, 0); A40.Name = "A40";
            var A45 = IF( EMA( (C - EMA(C, 45)) * 100 / C, 3)  >= 0 , 1, 0); A45.Name = "A45";
            var A50 = IF( EMA( (C - EMA(C, 50)) * 100 / C, 3)  >= 0 , 1, 0); A50.Name = "A50";

            // Ten flags times 10 puts Total between 0 and 100 in steps of 10; for example, 7 flags
            // at 1 give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // A 3-bar moving average of Total; for example, Totals of 40, 60 and 80 average to 60.
            var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Compares Total with its own smoothed value rather than with a fixed level, so Event
            // reacts to a rise relative to the recent bars.
            var Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage( new[]{ Event }, string.Empty);
        }

        /// <summary>
        /// Matches the name given to the single series in the returned package.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => string.Empty;
    }
}
