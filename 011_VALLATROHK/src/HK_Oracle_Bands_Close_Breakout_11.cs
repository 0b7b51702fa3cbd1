/*
 * Builds a chart study that tests ten close-price breakouts, with lookbacks of 11, 22, … 110 bars,
 * and draws them as a score line over a stack of filled strips. Each breakout series Ax is 1 when
 * the close sits more than two 10-bar ATRs above the lowest low of its lookback. The ten are
 * summed and scaled into Total (0 to 100) and smoothed into TotalA. Fixed bands split that same
 * 0–100 scale into ten strips, longest lookback at the top, each filled with one of two brushes
 * according to its Ax. Run builds everything in one pass: breakouts, bands, score, tracks and
 * fills, then the output package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the study under the "HK" user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_11 : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_11() { }

        /// <summary>
        /// Builds every series from the data provider passed in and returns the plotted ones;
        /// nothing is kept between calls except the provider stored on the base.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any price series or function below is evaluated, so they all work on
            // this provider's data.
            DataProvider = DP;


            // Upward breakout over 11 bars: for example, a lowest low of 50 and an ATR of 1.5 give
            // a threshold of 53, so a close of 54 makes A5 true.
            FormulaData A5 = C > LLV(L, 11) + 2 * ATR(10);
            A5.Name  = "A5";

            // Downward counterpart measured from the highest high; it is not exclusive of A5, so
            // with a highest high of 60 the same close of 54 is below 60 − 3 = 57 and both hold on
            // that bar.
            FormulaData B5 = C < HHV(H, 11) - 2 * ATR(10);
            B5.Name = "B5";

            // 1 when the upward breakout fired more recently than the downward one; if A5 is true
            // now and B5 was last true 3 bars ago, 0 < 3 gives 1, while both true on the current
            // bar gives 0 < 0, hence 0.
            FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");



            // Each following block repeats the same three series with the lookback raised by 11
            // bars, keeping the 2 × ATR(10) offset fixed.
            FormulaData A10 = C > LLV(L, 22) + 2 * ATR(10);
            A10.Name = "A10";

            FormulaData B10 = C < HHV(H, 22) - 2 * ATR(10);
            B10.Name = "B10";

            FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");



            FormulaData A15 = C > LLV(L, 33) + 2 * ATR(10);
            A15.Name = "A15";

            FormulaData B15 = C < HHV(H, 33) - 2 * ATR(10);
            B15.Name = "B15";

            FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");



            FormulaData A20 = C > LLV(L, 44) + 2 * ATR(10);
            A20.Name = "A20";

            FormulaData B20 = C < HHV(H, 44) - 2 * ATR(10);
            B20.Name = "B20";

            FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");




            FormulaData A25 = C > LLV(L, 55) + 2 * ATR(10);
            A25.Name = "A25";

            FormulaData B25 = C < HHV(H, 55) - 2 * ATR(10);
            B25.Name = "B25";

            FormulaData AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0);
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");



            FormulaData A30 = C > LLV(L, 66) + 2 * ATR(10);
            A30.Name = "A30";

            FormulaData B30 = C < HHV(H, 66) - 2 * ATR(10);
            B30.Name = "B30";

            FormulaData AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0);
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");



            FormulaData A35 = C > LLV(L, 77) + 2 * ATR(10);
            A35.Name = "A35";

            FormulaData B35 = C < HHV(H, 77) - 2 * ATR(10);
            B35.Name = "B35";

            FormulaData AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0);
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");




            FormulaData A40 = C > LLV(L, 88) + 2 * ATR(10);
            A40.Name = "A40";

            FormulaData B40 = C < HHV(H, 88) - 2 * ATR(10);
            B40.Name = "B40";

            FormulaData AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0);
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");


            FormulaData A45 = C > LLV(L, 99) + 2 * ATR(10);
            A45.Name = "A45";

            FormulaData B45 = C < HHV(H, 99) - 2 * ATR(10);
            B45.Name = "B45";

            FormulaData AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0);
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");



            // The longest lookback, 110 bars, belongs to the top strip.
            FormulaData A50 = C > LLV(L, 110) + 2 * ATR(10);
            A50.Name = "A50";

            FormulaData B50 = C < HHV(H, 110) - 2 * ATR(10);
            B50.Name = "B50";

            FormulaData AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0);
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");



            // Width, lowest and highest fix a 0–110 scale cut into 11 equal steps, giving
            // BandWidth = (110 − 0) / 11 = 10.
            FormulaData width = 11.0;
            width.Name = "width";

            FormulaData lowest = 0f;
            lowest.Name = "lowest";



            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Bands step down by BandWidth from 100 (band1) to 0 (band11), so adjacent pairs bound
            // ten strips of height 10 that share the 0–100 range of Total.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";

            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";

            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";

            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";

            band4.SetAttrs("Width2,ColorBlack");


            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";

            band5.SetAttrs("Width2,ColorBlack");


            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";

            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";

            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";

            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";

            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";

            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";

            band11.SetAttrs("Width2,ColorBlack");


            // Adds the ten 1/0 breakout series and scales by 10, so each lookback in breakout adds
            // 10 points; 7 of 10 true gives 70, matching the band scale.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");

            // Three-bar simple average of Total; values of 70, 80 and 90 give 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The pair of tracks always holds band1 and band2, and A50 only decides which one is
            // first; strip edges stay fixed while the fill region's ordering flips.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");


            // Exactly one of the two fills applies on any bar where A50 is 1 or 0: the first brush
            // while A50 is 1, the second while it is 0, both over the band1–band2 strip.
            FormulaData FillLong1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FillLong1.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillSort1 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FillSort1.SetAttrs("extendLR,Brush#70800000");




            // The same track-and-fill pattern repeats for each shorter lookback, moving down one
            // strip per block: A45 uses band2–band3, A40 band3–band4, down to A5 on band10–band11.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");


            FormulaData FillLong2 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FillLong2.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillSort2 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FillSort2.SetAttrs("extendLR,Brush#70800000");




            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");


            FormulaData FillLong3 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FillLong3.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillSort3 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FillSort3.SetAttrs("extendLR,Brush#70800000");




            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");


            FormulaData FillLong4 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FillLong4.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillSort4 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FillSort4.SetAttrs("extendLR,Brush#70800000");




            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");


            FormulaData FillLong5 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FillLong5.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillSort5 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FillSort5.SetAttrs("extendLR,Brush#70800000");




            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");


            FormulaData FillLong6 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FillLong6.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillSort6 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FillSort6.SetAttrs("extendLR,Brush#70800000");




            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");


            FormulaData FillLong7 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FillLong7.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillSort7 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FillSort7.SetAttrs("extendLR,Brush#70800000");



            // A15 takes the band8–band9 strip, covering the 20–30 range of the scale.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");


            FormulaData FillLong8 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FillLong8.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillSort8 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FillSort8.SetAttrs("extendLR,Brush#70800000");




            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");


            FormulaData FillLong9 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FillLong9.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillSort9 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FillSort9.SetAttrs("extendLR,Brush#70800000");



            // The shortest lookback is drawn on the bottom strip, band10 to band11, covering
            // values 10 down to 0.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");


            FormulaData FillLong10 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FillLong10.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillSort10 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FillSort10.SetAttrs("extendLR,Brush#70800000");





            // Turns text display off for all twenty track series.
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






            // Only the series in this array are returned; the bands and breakout series appear
            // only through the tracks, fills and Total built from them. Order runs Total, TotalA,
            // then one track, track, fill, fill group per strip from top to bottom, and a new
            // plotted series must be added here.
            return new FormulaPackage
            (
                new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,FillLong1,FillSort1,
                    track1_AR45,track2_AR45,FillLong2,FillSort2,
                    track1_AR40,track2_AR40,FillLong3,FillSort3,
                    track1_AR35,track2_AR35,FillLong4,FillSort4,
                    track1_AR30,track2_AR30,FillLong5,FillSort5,
                    track1_AR25,track2_AR25,FillLong6,FillSort6,
                    track1_AR20,track2_AR20,FillLong7,FillSort7,
                    track1_AR15,track2_AR15,FillLong8,FillSort8,
                    track1_AR10,track2_AR10,FillLong9,FillSort9,
                    track1_AR5,track2_AR5,FillLong10,FillSort10},
                ""
            );
        }

        /// <summary>
        /// Display name of the study.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Empty description text.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
