/*
 * Computes the same trend-breadth score from the closing price and flags the bars where it crosses
 * above the fixed level 50. Band levels from 100 down to 0 are derived first. Ten EMA-distance
 * flags for periods 5 to 50 are summed into Total, and TotalA is a 3-bar average of Total. Only
 * the Event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_5_thru_50_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Abstand_5_thru_50_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, ahead of every series that reads price data from the provider.
            DataProvider = DP;
            var width = new FormulaData(11) { Name = "width" };
            var lowest = new FormulaData(0) { Name = "lowest" };
            var highest = new FormulaData(110) { Name = "highest" };
            // (110 - 0) / 11 gives a BandWidth of 10.
            var BandWidth = (highest - lowest) / width ;
            BandWidth.Name = "BandWidth";

            // Each band steps one BandWidth lower, so the bands run 100, 90, down to band11 = 0.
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

            // The close's percent distance from its 5-bar EMA, smoothed over 3 bars, becomes 1
            // when it is zero or above and 0 otherwise. The following lines use periods 10 to 50.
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

            // Total counts the flags that are at 1 and scales the count by 10, so it ranges from 0
            // to 100; 5 flags at 1 give exactly 50.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // A 3-bar moving average of Total; for example, 50, 60 and 70 give 60.
            var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Total is tested against the constant 50, the midpoint of its range. Because Total
            // moves in steps of 10, a move such as 40 to 60 passes that level within one bar.
            var Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage( new[]{ Event }, string.Empty);
        }

        /// <summary>
        /// Shares its name with the Event series that Run returns.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => string.Empty;
    }
}
