/*
 * Builds a chart indicator from ten RSI lengths, 5 to 50 in steps of 5. For each length it checks
 * whether the stochastic of the RSI sits in the upper half of its own recent range, which gives a
 * 0/1 flag per bar. The flags are summed into a 0–100 score with a 3-bar average, and each flag
 * also colors one horizontal strip of a fixed 0–110 ladder of bands. Run does everything in one
 * pass: price series, then normalized RSIs, then band levels, flags, score and strips, returned
 * together as one package of plotted series.
 */
using JalveVel;
using JalveVel.Edge.Scripting;

using VALLATRO;

using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory(@"HK")]
    public class HK_Oracle_Bands_StochRSI_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_StochRSI_5_Thru_50() : base() { }

        /// <summary>
        /// Every series here is built from whole-series operations, so no loop over bars appears:
        /// RSI, LLV, HHV, MA, IF and FILLRGN each return a complete FormulaData at once.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored in the inherited property before any series is built; the CLOSE, HIGH and LOW
            // series used below are all read after this point, so keep this assignment ahead of
            // them.
            DataProvider = DP;

            // Each of the ten blocks repeats one pattern with period n: take the RSI of the close
            // over n bars, then place it within its own lowest-to-highest range over the last n
            // bars.
            var WRSI5 = RSI(CLOSE, 5);
            WRSI5.Name = "WRSI5";
            // The ratio is 0 when the RSI is at its n-bar low and 1 at its n-bar high. For
            // example, with a 5-bar RSI range of 40 to 60 and a current value of 55, the result is
            // (55 - 40) / (60 - 40) = 0.75. The same n sets both the RSI length and the window, so
            // changing a length means editing every occurrence in its block.
            var STOCHRSI5 = (WRSI5 - LLV(WRSI5, 5)) / (HHV(WRSI5, 5) - LLV(WRSI5, 5));
            STOCHRSI5.Name = "STOCHRSI5";

            var WRSI10 = RSI(CLOSE, 10);
            WRSI10.Name = "WRSI10";
            var STOCHRSI10 = (WRSI10 - LLV(WRSI10, 10)) / (HHV(WRSI10, 10) - LLV(WRSI10, 10));
            STOCHRSI10.Name = "STOCHRSI10";

            var WRSI15 = RSI(CLOSE, 15);
            WRSI15.Name = "WRSI15";
            var STOCHRSI15 = (WRSI15 - LLV(WRSI15, 15)) / (HHV(WRSI15, 15) - LLV(WRSI15, 15));
            STOCHRSI15.Name = "STOCHRSI15";

            var WRSI20 = RSI(CLOSE, 20);
            WRSI20.Name = "WRSI20";
            var STOCHRSI20 = (WRSI20 - LLV(WRSI20, 20)) / (HHV(WRSI20, 20) - LLV(WRSI20, 20));
            STOCHRSI20.Name = "STOCHRSI20";

            var WRSI25 = RSI(CLOSE, 25);
            WRSI25.Name = "WRSI25";
            var STOCHRSI25 = (WRSI25 - LLV(WRSI25, 25)) / (HHV(WRSI25, 25) - LLV(WRSI25, 25));
            STOCHRSI25.Name = "STOCHRSI25";

            var WRSI30 = RSI(CLOSE, 30);
            WRSI30.Name = "WRSI30";
            var STOCHRSI30 = (WRSI30 - LLV(WRSI30, 30)) / (HHV(WRSI30, 30) - LLV(WRSI30, 30));
            STOCHRSI30.Name = "STOCHRSI30";

            var WRSI35 = RSI(CLOSE, 35);
            WRSI35.Name = "WRSI35";
            var STOCHRSI35 = (WRSI35 - LLV(WRSI35, 35)) / (HHV(WRSI35, 35) - LLV(WRSI35, 35));
            STOCHRSI35.Name = "STOCHRSI35";

            var WRSI40 = RSI(CLOSE, 40);
            WRSI40.Name = "WRSI40";
            var STOCHRSI40 = (WRSI40 - LLV(WRSI40, 40)) / (HHV(WRSI40, 40) - LLV(WRSI40, 40));
            STOCHRSI40.Name = "STOCHRSI40";

            var WRSI45 = RSI(CLOSE, 45);
            WRSI45.Name = "WRSI45";
            var STOCHRSI45 = (WRSI45 - LLV(WRSI45, 45)) / (HHV(WRSI45, 45) - LLV(WRSI45, 45));
            STOCHRSI45.Name = "STOCHRSI45";

            var WRSI50 = RSI(CLOSE, 50);
            WRSI50.Name = "WRSI50";
            var STOCHRSI50 = (WRSI50 - LLV(WRSI50, 50)) / (HHV(WRSI50, 50) - LLV(WRSI50, 50));
            STOCHRSI50.Name = "STOCHRSI50";

            // The ladder spans 0 to 110 split into 11 steps, giving BandWidth = (110 - 0) / 11 =
            // 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the previous one: band1 = 100, band2 = 90, down
            // to band11 = 0. That gives ten adjacent pairs, one per RSI length, and changing
            // width, lowest or highest shifts every strip.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            //the main calculation: if 5, 10, 15, ... 50 is greather or equal to 0.5, regardness of the segments inside the band, it will give 1
            var TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";
            // Each flag is a per-bar series of 1s and 0s. These ten flags feed both the score and
            // the strips, and the later A == 1 and A == 0 tests rely on exactly this encoding.
            var A5 = IF(STOCHRSI5 >= 0.5, 1, 0);
            A5.Name = "A5";
            var A10 = IF(STOCHRSI10 >= 0.5, 1, 0);
            A10.Name = "A10";
            var A15 = IF(STOCHRSI15 >= 0.5, 1, 0);
            A15.Name = "A15";
            var A20 = IF(STOCHRSI20 >= 0.5, 1, 0);
            A20.Name = "A20";
            var A25 = IF(STOCHRSI25 >= 0.5, 1, 0);
            A25.Name = "A25";
            var A30 = IF(STOCHRSI30 >= 0.5, 1, 0);
            A30.Name = "A30";
            var A35 = IF(STOCHRSI35 >= 0.5, 1, 0);
            A35.Name = "A35";
            var A40 = IF(STOCHRSI40 >= 0.5, 1, 0);
            A40.Name = "A40";
            var A45 = IF(STOCHRSI45 >= 0.5, 1, 0);
            A45.Name = "A45";
            var A50 = IF(STOCHRSI50 >= 0.5, 1, 0);
            A50.Name = "A50";

            //never forget to make it in percentage
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // With 7 of the 10 flags set on a bar, Total is 7 * 10 = 70, so the score moves in
            // steps of 10 between 0 and 100.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Moving average of the score over 3 bars; for example, scores of 60, 70 and 80 on
            // consecutive bars give 70 on the third.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The 50-bar flag owns the top strip, between band1 (100) and band2 (90). Shorter
            // lengths take lower strips, ending with the 5-bar flag between band10 (10) and band11
            // (0).
            var track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // The two tracks hold the same pair of levels and only trade places with the flag.
            // When A50 is 1, track1 is 100 and track2 is 90; when it is 0, track1 is 90 and track2
            // is 100. Either way the strip between them covers the same range.
            var track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Since A50 is either 1 or 0, only one of the two fills has its condition met on any
            // bar. Both fills use the same pair of tracks and differ only in condition and brush,
            // so the strip shows which state the flag is in.
            var AR50_Green = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            AR50_Green.SetAttrs("Brush#70008000");
            var AR50_Red = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            AR50_Red.SetAttrs("Brush#70800000");

            // Same pattern as the row above, with the bands shifted down by one step. An edit to
            // one row's tracks, fills or brushes needs the matching edit in the other nine rows.
            var track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            var AR45_Green = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AR45_Green.SetAttrs("Brush#70008000");
            var AR45_Red = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            AR45_Red.SetAttrs("Brush#70800000");

            var track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            var AR40_Green = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AR40_Green.SetAttrs("Brush#70008000");
            var AR40_Red = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            AR40_Red.SetAttrs("Brush#70800000");

            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            var AR35_Green = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AR35_Green.SetAttrs("Brush#70008000");
            var AR35_Red = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            AR35_Red.SetAttrs("Brush#70800000");

            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            var AR30_Green = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AR30_Green.SetAttrs("Brush#70008000");
            var AR30_Red = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            AR30_Red.SetAttrs("Brush#70800000");

            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            var AR25_Green = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AR25_Green.SetAttrs("Brush#70008000");
            var AR25_Red = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            AR25_Red.SetAttrs("Brush#70800000");

            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            var AR20_Green = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AR20_Green.SetAttrs("Brush#70008000");
            var AR20_Red = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AR20_Red.SetAttrs("Brush#70800000");

            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var AR15_Green = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AR15_Green.SetAttrs("Brush#70008000");
            var AR15_Red = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AR15_Red.SetAttrs("Brush#70800000");

            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var AR10_Green = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AR10_Green.SetAttrs("Brush#70008000");
            var AR10_Red = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AR10_Red.SetAttrs("Brush#70800000");

            // Bottom row, between band10 (10) and band11 (0), driven by the shortest RSI length.
            var track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var AR5_Green = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AR5_Green.SetAttrs("Brush#70008000");
            var AR5_Red = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AR5_Red.SetAttrs("Brush#70800000");

            // Text display is switched off for all twenty track series; the fills and the two
            // score lines are not touched here.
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

            // Output order is the score, its average, then four series per row, going from the
            // 50-bar strip down to the 5-bar strip. The band series themselves are not in the
            // package; they only supply the levels the tracks take.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, 
                track1_AR50, track2_AR50, AR50_Green, AR50_Red,
                track1_AR45, track2_AR45, AR45_Green, AR45_Red,
                track1_AR40, track2_AR40, AR40_Green, AR40_Red,
                track1_AR35, track2_AR35, AR35_Green, AR35_Red,
                track1_AR30, track2_AR30, AR30_Green, AR30_Red,
                track1_AR25, track2_AR25, AR25_Green, AR25_Red,
                track1_AR20, track2_AR20, AR20_Green, AR20_Red,
                track1_AR15, track2_AR15, AR15_Green, AR15_Red,
                track1_AR10, track2_AR10, AR10_Green, AR10_Red,
                track1_AR5, track2_AR5, AR5_Green, AR5_Red }, "");
        }

        /// <summary>
        /// Display name of the indicator; the Description below is an empty string.
        /// </summary>
        public override string LongName { get { return @"Bands"; } }
        public override string Description { get { return @""; } }
    }
}
