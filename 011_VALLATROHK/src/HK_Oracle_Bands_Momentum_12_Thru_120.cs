/*
 * Builds a chart study that scores price momentum over ten lookbacks, from 12 to 120 bars in steps
 * of 12, and draws one colored row per lookback. Run reads closing prices from the supplied
 * provider and turns each lookback's momentum into a 1 or 0 flag. It sums the flags into a 0 to
 * 100 score with a 3-bar average, and maps each flag onto a fixed horizontal strip between two
 * constant levels. Each strip is shaded green where its flag is 1 and maroon where it is 0. The
 * score lines and all strip outputs go back together in one package.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the study under the HK user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_12_Thru_120 : FormulaBase
    {
        /// <summary>
        /// Does no setup, because Run does all the work and assigns its provider on each call.
        /// </summary>
        public HK_Oracle_Bands_Momentum_12_Thru_120()
        { }

        /// <summary>
        /// Builds every output fresh from DP on each call, and the only state it sets on the
        /// instance is the DataProvider property. Only closing prices feed the results.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before the first read of CLOSE below, so the reads that follow come after
            // the provider is in place.
            this.DataProvider = DP;
            // Each MTM series is the close minus the close a fixed number of bars earlier. The
            // suffix is not the lookback: MTM5 uses 12 bars, each next one adds 12, and MTM50 uses
            // 120. For example, a close of 105 against 100 twelve bars earlier gives MTM5 = 5.
            FormulaData MTM5 = CLOSE - REF(CLOSE, 12);
            MTM5.Name = "MTM5";
            FormulaData MTM10 = CLOSE - REF(CLOSE, 24);
            MTM10.Name = "MTM10";
            FormulaData MTM15 = CLOSE - REF(CLOSE, 36);
            MTM15.Name = "MTM15";
            FormulaData MTM20 = CLOSE - REF(CLOSE, 48);
            MTM20.Name = "MTM20";
            FormulaData MTM25 = CLOSE - REF(CLOSE, 60);
            MTM25.Name = "MTM25";
            FormulaData MTM30 = CLOSE - REF(CLOSE, 72);
            MTM30.Name = "MTM30";
            FormulaData MTM35 = CLOSE - REF(CLOSE, 84);
            MTM35.Name = "MTM35";
            FormulaData MTM40 = CLOSE - REF(CLOSE, 96);
            MTM40.Name = "MTM40";
            FormulaData MTM45 = CLOSE - REF(CLOSE, 108);
            MTM45.Name = "MTM45";
            FormulaData MTM50 = CLOSE - REF(CLOSE, 120);
            MTM50.Name = "MTM50";

            // Each A flag is 1 when its momentum is zero or positive and 0 when it is negative, so
            // an unchanged price counts as up. The same flags drive both the score and the color
            // of each strip.
            FormulaData A5 = IF(MTM5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(MTM10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(MTM15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(MTM20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(MTM25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(MTM30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(MTM35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(MTM40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(MTM45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(MTM50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
            // non-negative lookbacks give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A three-bar moving average of the score smooths single-bar jumps: scores of 60, 70
            // and 80 on the last three bars give 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // These constant series lay out the strips: 110 minus 0, split into 11, gives a
            // BandWidth of 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Levels step down by BandWidth from highest: band1 is 100, band2 is 90, and so on
            // down to band11 at 0. The ten gaps between neighboring bands therefore cover 0 to
            // 100, the same range as Total.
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
            // band11 lands on lowest (0) and forms the bottom edge of the A5 strip.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // The longest lookback (A50, 120 bars) gets the top strip, from 90 to 100, and each
            // later block moves one strip down with a shorter lookback. Both tracks hold the same
            // two levels but swap them by flag: when A50 is 1, track1 is the upper band and track2
            // the lower, and when A50 is 0 the order reverses.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills share the same pair of tracks under opposite conditions. Since A50 is only
            // ever 0 or 1, exactly one of them applies on each bar, giving green for an up flag
            // and maroon for a down flag.
            FormulaData FILLRGN_AR50_1 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            FILLRGN_AR50_1.SetAttrs("Brush#70008000"); //Green70
            FormulaData FILLRGN_AR50_2 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            FILLRGN_AR50_2.SetAttrs("Brush#70800000"); //Maroon70

            // Follows the A50 pattern one strip lower: A45 (108 bars) sits between band2 and
            // band3, from 80 to 90.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR45_1 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            FILLRGN_AR45_1.SetAttrs("Brush#70008000"); //Green70
            FormulaData FILLRGN_AR45_2 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            FILLRGN_AR45_2.SetAttrs("Brush#70800000"); //Maroon70

            // A40 (96 bars) uses the strip from 70 to 80.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR40_1 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            FILLRGN_AR40_1.SetAttrs("Brush#70008000"); //Green70
            FormulaData FILLRGN_AR40_2 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            FILLRGN_AR40_2.SetAttrs("Brush#70800000"); //Maroon70

            // A35 (84 bars) uses the strip from 60 to 70.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR35_1 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            FILLRGN_AR35_1.SetAttrs("Brush#70008000"); //Green70
            FormulaData FILLRGN_AR35_2 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            FILLRGN_AR35_2.SetAttrs("Brush#70800000"); //Maroon70

            // A30 (72 bars) uses the strip from 50 to 60.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR30_1 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            FILLRGN_AR30_1.SetAttrs("Brush#70008000"); //Green70
            FormulaData FILLRGN_AR30_2 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            FILLRGN_AR30_2.SetAttrs("Brush#70800000"); //Maroon70

            // A25 (60 bars) uses the strip from 40 to 50.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR25_1 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            FILLRGN_AR25_1.SetAttrs("Brush#70008000"); //Green70
            FormulaData FILLRGN_AR25_2 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            FILLRGN_AR25_2.SetAttrs("Brush#70800000"); //Maroon70

            // A20 (48 bars) uses the strip from 30 to 40.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR20_1 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            FILLRGN_AR20_1.SetAttrs("Brush#70008000"); //Green70
            FormulaData FILLRGN_AR20_2 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            FILLRGN_AR20_2.SetAttrs("Brush#70800000"); //Maroon70

            // A15 (36 bars) uses the strip from 20 to 30.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR15_1 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            FILLRGN_AR15_1.SetAttrs("Brush#70008000"); //Green70
            FormulaData FILLRGN_AR15_2 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            FILLRGN_AR15_2.SetAttrs("Brush#70800000"); //Maroon70

            // A10 (24 bars) uses the strip from 10 to 20.
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR10_1 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            FILLRGN_AR10_1.SetAttrs("Brush#70008000"); //Green70
            FormulaData FILLRGN_AR10_2 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            FILLRGN_AR10_2.SetAttrs("Brush#70800000"); //Maroon70

            // The shortest lookback, A5 (12 bars), takes the bottom strip from 0 to 10.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR5_1 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            FILLRGN_AR5_1.SetAttrs("Brush#70008000"); //Green70
            FormulaData FILLRGN_AR5_2 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            FILLRGN_AR5_2.SetAttrs("Brush#70800000"); //Maroon70

            // Turns text off for each of the twenty track series. Total, TotalA and the fills are
            // not changed here.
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
            // The output order is the two score lines first, then each strip's two tracks and two
            // fills, from the top strip (A50) down to the bottom (A5). The MTM, A and band series
            // are computed but are not part of the package.
            return new FormulaPackage(new FormulaData[]{
         Total,TotalA,track1_AR50,track2_AR50,FILLRGN_AR50_1,FILLRGN_AR50_2,track1_AR45,track2_AR45,FILLRGN_AR45_1,FILLRGN_AR45_2,track1_AR40,track2_AR40,FILLRGN_AR40_1,FILLRGN_AR40_2,track1_AR35,
         track2_AR35,FILLRGN_AR35_1,FILLRGN_AR35_2,track1_AR30,track2_AR30,FILLRGN_AR30_1,FILLRGN_AR30_2,track1_AR25,track2_AR25,FILLRGN_AR25_1,FILLRGN_AR25_2,track1_AR20,track2_AR20,FILLRGN_AR20_1,
         FILLRGN_AR20_2,track1_AR15,track2_AR15,FILLRGN_AR15_1,FILLRGN_AR15_2,track1_AR10,track2_AR10,FILLRGN_AR10_1,FILLRGN_AR10_2,track1_AR5,track2_AR5,FILLRGN_AR5_1,FILLRGN_AR5_2 }, "");

        }

        /// <summary>
        /// LongName reports the study name, and Description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
