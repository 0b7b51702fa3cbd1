/*
 * Builds a per-bar signal from price pressure. On each bar the ratio ((H - O) + (C - L)) / (2 * (H
 * - L)) is exponentially averaged over ten periods: 6, 12, 18 and so on up to 60. Each average
 * becomes a flag: 1 when it is at least 0.5, and 0 otherwise. The ten flags are summed and scaled
 * into Total, and Total is smoothed over 3 bars into TotalA. Event is CROSSBELOW of Total against
 * TotalA. Eleven fixed band levels from 100 down to 0 are also built, spaced at the same step as
 * Total's values.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_6_Thru_60_XBS : FormulaBase {

        public HK_Oracle_Bands_Morris_Daily_Pressure_6_Thru_60_XBS() { }

        public override FormulaPackage Run(IDataProvider DP) {
            // Attaches the caller's data provider to the instance before any of the series below
            // are created.
            this.DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // With the constants above, BandWidth is (110 - 0) / 11 = 10.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";


            // band1 is 110 - 10 = 100, and each following band steps down another 10. The levels
            // therefore run 100, 90, ..., 0, one for every value Total can take.
            var band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            // band11 ends at 110 - 11 * 10 = 0, equal to lowest. The bands depend only on the
            // constants, not on price.
            var band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // A5 = If(ExpAverage(((High - Open)+(Close-Low))/(2*High-2*Low),6)*100>=50,1,0)
            var A5 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 6) * 100 >= 50, 1, 0); A5.Name = "A5";
            // A10 = If(ExpAverage(((High - Open)+(Close-Low))/(2*High-2*Low),12)*100>=50,1,0)
            var A10 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 12) * 100 >= 50, 1, 0); A10.Name = "A10";
            // A15 = If(ExpAverage(((High - Open)+(Close-Low))/(2*High-2*Low),18)*100 >= 50,1,0)
            var A15 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 18) * 100 >= 50, 1, 0); A15.Name = "A15";
            // A20 = If(ExpAverage(((High - Open)+(Close-Low))/(2*High-2*Low),24)*100 >= 50,1,0)
            var A20 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0); A20.Name = "A20";
            // A25 = If(ExpAverage(((High - Open)+(Close-Low))/(2*High-2*Low),30)*100 >= 50,1,0)
            var A25 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 30) * 100 >= 50, 1, 0); A25.Name = "A25";
            // A30 = If(ExpAverage(((High - Open)+(Close-Low))/(2*High-2*Low),36)*100 >= 50,1,0)
            var A30 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 36) * 100 >= 50, 1, 0); A30.Name = "A30";
            // A35 = If(ExpAverage(((High - Open)+(Close-Low))/(2*High-2*Low),42)*100 >= 50,1,0)
            var A35 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 42) * 100 >= 50, 1, 0); A35.Name = "A35";
            // A40 = If(ExpAverage(((High - Open)+(Close-Low))/(2*High-2*Low),48)*100 >= 50,1,0)
            var A40 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 48) * 100 >= 50, 1, 0); A40.Name = "A40";
            // A45 = If(ExpAverage(((High - Open)+(Close-Low))/(2*High-2*Low),54)*100 >= 50,1,0)
            var A45 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 54) * 100 >= 50, 1, 0); A45.Name = "A45";
            // A50 = If(ExpAverage(((High - Open)+(Close-Low))/(2*High-2*Low),60)*100 >= 50,1,0)
            var A50 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 60) * 100 >= 50, 1, 0); A50.Name = "A50";

            // Each flag is 1 or 0, so Total is ten times the count of averages at or above 0.5. It
            // is always a multiple of 10 from 0 to 100; seven flags set gives 70. When open and
            // close lie inside the bar, the ratio stays between 0 and 1. For example, H 10, L 8, O
            // 9, C 10 gives (1 + 2) / 4 = 0.75. A bar with H equal to L is given 0.5 instead of
            // dividing by zero.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // TotalA = ma(total,3)
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Event = Totalxacrossesb(totala)
            var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");

            // The returned package carries the Event series alone.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Gives the formula the same name as its returned series.
        /// </summary>
        public override string LongName {
            get { return "Event"; }
        }

        public override string Description {
            get { return ""; }
        }

    }

}
