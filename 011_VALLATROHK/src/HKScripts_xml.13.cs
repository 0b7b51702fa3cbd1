/*
 * Turns daily price bars into a 0-to-100 pressure score and publishes one signal series from it,
 * in three variants that differ only in the last step. Each Run builds a per-bar close-position
 * ratio, smooths it with ten exponential averages of periods 10 through 100, and counts how many
 * of those averages sit at or above the midpoint. That count, scaled by 10, becomes Total, and a
 * 3-bar average of it becomes TotalA. The first class flags Total crossing above TotalA, the
 * second flags Total crossing below the fixed level 50, and the third flags Total crossing below
 * TotalA. Only the Event series is handed back to the host.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
   /// <summary>
   /// Upward variant: its Event marks bars where the pressure score turns up through its own short
   /// average.
   /// </summary>
   [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_10_Thru_100_LANDANIX : FormulaBase
    {/// [Pressure RAW]
        // this indicator is based on research into Market Pressure 

        public HK_Oracle_Bands_Morris_Daily_Pressure_10_Thru_100_LANDANIX()
        {
        }

        /// <summary>
        /// Builds every series from scratch on each call and returns a package holding only the
        /// Event series; the other series named below stay local to this method.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the price fields H, L, O and C used below
            // refer to this provider's bars.
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";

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

            // The per-bar ratio is (H - O) + (C - L) over twice the range, which stays between 0
            // and 1 because each part is at most H - L. Example: O 10, H 12, L 9, C 11 gives (2 +
            // 2) / 6 = 0.667. A bar with H equal to L would divide by zero, so it counts as a
            // neutral 0.5 instead. The ratio is EMA-smoothed over 10 bars and scaled to percent,
            // and the flag is 1 when that is at least 50, else 0.
            FormulaData A5 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 10) * 100 >= 50, 1, 0); A5.Name = "A5";
            // Same test as A5 with the EMA period stepping by 10 up to 100; the period is the only
            // thing that differs between these ten flags.
            FormulaData A10 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 20) * 100 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 30) * 100 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 40) * 100 >= 50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 50) * 100 >= 50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 60) * 100 >= 50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 70) * 100 >= 50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 80) * 100 >= 50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 90) * 100 >= 50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 100) * 100 >= 50, 1, 0); A50.Name = "A50";

            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; for example, seven
            // averages at or above the midpoint give Total = 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, so it lags the score; Totals of 50, 60 and 70
            // average to 60 on the third bar.
            FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Green marker at bars where Total moves up through TotalA. Totals of 70, 60, 60 leave
            // Total 60 under its average 63.3; a next Total of 80 lifts the average only to 66.7,
            // so Total ends above it and that bar crosses.
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");

            // Only Event is packaged, so it is the one series the host receives from this formula.
            return new FormulaPackage(new FormulaData[] { Event }, string.Empty);
        }
        /// <summary>
        /// All three classes return this same name, so their entries show identical text wherever
        /// LongName is displayed.
        /// </summary>
        public override string LongName             // This is the long name that will show up on the ribbon
        {
            get
            {
                return "Event";
            }
        }
        public override string Description          // This is the description that will show up on the ribbon
        {
            get
            {
                return "";
            }
        }
    }

   /// <summary>
   /// Level variant: the pressure score is computed exactly as in the class above, but its Event
   /// compares Total against a fixed 50 rather than a moving average.
   /// </summary>
   [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_10_Thru_100_XB50 : FormulaBase
    {/// [Pressure RAW]
        // this indicator is based on research into Market Pressure 

        public HK_Oracle_Bands_Morris_Daily_Pressure_10_Thru_100_XB50()
        {
        }

        /// <summary>
        /// Same steps as the first class's Run up to Total; only the Event line differs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";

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

            // Same close-position ratio, flat-bar fallback of 0.5 and at-least-50 threshold as the
            // first class, repeated for EMA periods 10 through 100.
            FormulaData A5 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 10) * 100 >= 50, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 20) * 100 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 30) * 100 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 40) * 100 >= 50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 50) * 100 >= 50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 60) * 100 >= 50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 70) * 100 >= 50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 80) * 100 >= 50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 90) * 100 >= 50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 100) * 100 >= 50, 1, 0); A50.Name = "A50";

            // A score of 50 means exactly five of the ten averages are at or above the midpoint,
            // which is the level the Event below tests.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Red marker at bars where Total drops through the fixed level 50, for example from 60
            // to 40 as two of the ten flags turn to 0.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("width2,colorRed");;

            // Returns Event alone, as in the first class.
            return new FormulaPackage(new FormulaData[] { Event }, string.Empty);
        }
        public override string LongName             // This is the long name that will show up on the ribbon
        {
            get
            {
                return "Event";
            }
        }
        public override string Description          // This is the description that will show up on the ribbon
        {
            get
            {
                return "";
            }
        }
    }

   /// <summary>
   /// Downward variant: same score and 3-bar average as the first class, with the crossing
   /// direction reversed.
   /// </summary>
   [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_10_Thru_100_XBS : FormulaBase
    {/// [Pressure RAW]
        // this indicator is based on research into Market Pressure 

        public HK_Oracle_Bands_Morris_Daily_Pressure_10_Thru_100_XBS()
        {
        }

        /// <summary>
        /// Same steps as the first class's Run; only the direction of the final crossing test
        /// differs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";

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

            // Ten flags built exactly as in the first class, one per EMA period from 10 to 100.
            FormulaData A5 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 10) * 100 >= 50, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 20) * 100 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 30) * 100 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 40) * 100 >= 50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 50) * 100 >= 50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 60) * 100 >= 50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 70) * 100 >= 50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 80) * 100 >= 50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 90) * 100 >= 50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), 0.5), 100) * 100 >= 50, 1, 0); A50.Name = "A50";

            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA feeds the crossing test below; a Total that holds steady for three bars makes
            // TotalA equal to it, so no crossing can appear while the score holds still.
            FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Red marker at bars where Total falls through TotalA. Totals of 40, 50, 50 leave
            // Total 50 above its average 46.7; a next Total of 30 pulls the average only to 43.3,
            // so Total ends below it and that bar crosses.
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("width2,colorRed");;

            return new FormulaPackage(new FormulaData[] { Event }, string.Empty);
        }
        public override string LongName             // This is the long name that will show up on the ribbon
        {
            get
            {
                return "Event";
            }
        }
        /// <summary>
        /// Left empty in all three classes, so no text appears beside the shared name.
        /// </summary>
        public override string Description          // This is the description that will show up on the ribbon
        {
            get
            {
                return "";
            }
        }
    }
}
