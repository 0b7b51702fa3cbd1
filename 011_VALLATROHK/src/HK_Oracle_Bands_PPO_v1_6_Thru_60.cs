/*
 * Builds a chart indicator from closing prices. Ten percentage gaps between a faster and a slower
 * EMA are each reduced to a 1/0 flag: 1 when the gap is at or above zero. The flags are summed
 * into a 0–100 score, which also gets a 3-bar average. Each flag separately fills its own 10-unit
 * strip on a 0–110 scale, with the slowest pair at the top and the fastest at the bottom.
 * Everything is built in one pass inside Run and returned in a single FormulaPackage, so the score
 * and the strips share one vertical scale.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_6_Thru_60 : FormulaBase
    {
        /// <summary>
        /// Called once per evaluation. It takes its input only through the given provider and
        /// returns every plotted series; nothing is kept between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class first, so it is set before any series below
            // is built from CLOSE.
            DataProvider = DP;
            // Each line is (fast EMA − slow EMA) / slow EMA × 100 on the close. Successive lines
            // step both periods by 6, from 3/6 up to 54/60. When the slow EMA is positive, the
            // sign follows fast minus slow. For example, fast 102 against slow 100 gives 2.
            var PPO5 = (EMA(CLOSE, 3) - EMA(CLOSE, 6)) / EMA(CLOSE, 6) * 100; PPO5.Name = "PPO5";
            var PPO10 = (EMA(CLOSE, 6) - EMA(CLOSE, 12)) / EMA(CLOSE, 12) * 100; PPO10.Name = "PPO10";
            var PPO15 = (EMA(CLOSE, 12) - EMA(CLOSE, 18)) / EMA(CLOSE, 18) * 100; PPO15.Name = "PPO15";
            var PPO20 = (EMA(CLOSE, 18) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100; PPO20.Name = "PPO20";
            var PPO25 = (EMA(CLOSE, 24) - EMA(CLOSE, 30)) / EMA(CLOSE, 30) * 100; PPO25.Name = "PPO25";
            var PPO30 = (EMA(CLOSE, 30) - EMA(CLOSE, 36)) / EMA(CLOSE, 36) * 100; PPO30.Name = "PPO30";
            var PPO35 = (EMA(CLOSE, 36) - EMA(CLOSE, 42)) / EMA(CLOSE, 42) * 100; PPO35.Name = "PPO35";
            var PPO40 = (EMA(CLOSE, 42) - EMA(CLOSE, 48)) / EMA(CLOSE, 48) * 100; PPO40.Name = "PPO40";
            var PPO45 = (EMA(CLOSE, 48) - EMA(CLOSE, 54)) / EMA(CLOSE, 54) * 100; PPO45.Name = "PPO45";
            var PPO50 = (EMA(CLOSE, 54) - EMA(CLOSE, 60)) / EMA(CLOSE, 60) * 100; PPO50.Name = "PPO50";
          


            // width, lowest and highest are constant series. Changing any of them shifts every
            // band, because all the bands are derived from them below.
            var width = (FormulaData)11; width.Name = "width";      // Number of bands
            var lowest = (FormulaData)0; lowest.Name = "lowest";    // Lower bound for range
            var highest = (FormulaData)110; highest.Name = "highest"; //overall highest point for oracle

            // With the values above, (110 − 0) / 11 gives 10 units per band.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the previous one: band1 = 100, band2 = 90, and so
            // on down to band11 = 0. The eleven lines bound ten strips, one for each flag.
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

            // Zero counts as a 1. A gap of exactly 0 produces the same flag as a positive gap, and
            // only a negative gap gives 0.
            var A5 = IF(PPO5 >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(PPO10 >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(PPO15 >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(PPO20 >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(PPO25 >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(PPO30 >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(PPO35 >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(PPO40 >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(PPO45 >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(PPO50 >= 0, 1, 0); A50.Name = "A50";
           
            // Multiplying by 10 puts the count on the same 0–100 scale as the bands. For example,
            // 7 flags at 1 give 70, which lines up with band4.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack"); // Count of buy signals




            // This is a simple 3-bar average of Total. For example, totals of 60, 70 and 80
            // average to 70, so the line moves in steps smaller than 10.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");






            //START FILLRGN CALC
            //HIGHEST IN CHANNEL
            var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            // track1 and track2 always span the same strip, band1..band2 (100 down to 90). A50
            // only decides which of the two lines is the upper one, so the filled area stays in
            // the top strip either way.
            var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two FILLRGN calls use opposite conditions on the same pair of tracks, so on
            // every bar exactly one of the two brushes fills the strip. Buy covers bars where A50
            // is 1, and Sell covers bars where it is 0.
            var Buy_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); Buy_AR50.SetAttrs("Brush#70008000");
            var Sell_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); Sell_AR50.SetAttrs("Brush#70800000");

            // The same four-line pattern repeats one strip lower for each faster pair. A45 uses
            // band2..band3 (90–80), A40 uses band3..band4, and so on. Keeping each flag paired
            // with the next lower strip prevents overlaps.
            var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            var Buy_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); Buy_AR45.SetAttrs("Brush#70008000");
            var Sell_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); Sell_AR45.SetAttrs("Brush#70800000");

            var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            var Buy_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); Buy_AR40.SetAttrs("Brush#70008000");
            var Sell_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); Sell_AR40.SetAttrs("Brush#70800000");

            var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            var Buy_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); Buy_AR35.SetAttrs("Brush#70008000");
            var Sell_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); Sell_AR35.SetAttrs("Brush#70800000");

            var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            var Buy_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); Buy_AR30.SetAttrs("Brush#70008000");
            var Sell_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); Sell_AR30.SetAttrs("Brush#70800000");

            var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            var Buy_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); Buy_AR25.SetAttrs("Brush#70008000");
            var Sell_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); Sell_AR25.SetAttrs("Brush#70800000");

            var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            var Buy_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); Buy_AR20.SetAttrs("Brush#70008000");
            var Sell_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); Sell_AR20.SetAttrs("Brush#70800000");

            var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            var Buy_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); Buy_AR15.SetAttrs("Brush#70008000");
            var Sell_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); Sell_AR15.SetAttrs("Brush#70800000");

            var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            var Buy_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); Buy_AR10.SetAttrs("Brush#70008000");
            var Sell_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); Sell_AR10.SetAttrs("Brush#70800000");

            // The fastest pair gets the bottom strip, band10..band11 (10 down to 0). This strip's
            // lower edge is the lowest value.
            var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            var Buy_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); Buy_AR5.SetAttrs("Brush#70008000");
            var Sell_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); Sell_AR5.SetAttrs("Brush#70800000");

            // Text is switched off for all twenty track series; Total and TotalA are not included
            // in these calls.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);



            // The output order is Total and TotalA first, then four series per strip from the top
            // strip (AR50) down to the bottom one (AR5). Series not listed here, such as the PPO
            // lines, the flags and the bands, are computed but not returned.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, Buy_AR50, Sell_AR50, track1_AR45, track2_AR45, Buy_AR45, Sell_AR45, track1_AR40, track2_AR40, Buy_AR40, Sell_AR40, track1_AR35, track2_AR35, Buy_AR35, Sell_AR35, track1_AR30, track2_AR30, Buy_AR30, Sell_AR30, track1_AR25, track2_AR25, Buy_AR25, Sell_AR25, track1_AR20, track2_AR20, Buy_AR20, Sell_AR20, track1_AR15, track2_AR15, Buy_AR15, Sell_AR15, track1_AR10, track2_AR10, Buy_AR10, Sell_AR10, track1_AR5, track2_AR5, Buy_AR5, Sell_AR5 }, "");
        }

        /// <summary>
        /// LongName gives the display name "Bands", and Description is left as an empty string.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
