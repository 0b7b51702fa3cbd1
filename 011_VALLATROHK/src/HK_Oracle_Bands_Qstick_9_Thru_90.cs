/*
 * Draws ten stacked horizontal strips, one for each moving average of close minus open over 9, 18,
 * and so on up to 90 bars. Each strip is filled with one of two brushes depending on whether that
 * average is non-negative. Fixed levels spaced 10 apart from 100 down to 0 set the strips' edges,
 * with the longest period on top and the shortest at the bottom. The same ten flags are counted
 * and scaled into a 0 to 100 score, with a 3-bar smoothed copy. Run builds everything in one pass
 * and returns only the score lines, the strip edges and the fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the HK category.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Qstick_9_Thru_90 : FormulaBase
    {
        /// <summary>
        /// Recomputes every series from the supplied provider on each call; the class holds no
        /// state of its own between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that the price series and averages used below are drawn from the
            // provider passed in.
            DataProvider = DP;

            // width is the number of equal steps, not a line width; with lowest 0 and highest 110
            // the step is (110 - 0) / 11 = 10.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";

            // Each band steps down by bandWidth from the one above, so band1 = 100, band2 = 90,
            // down to band11 = 0. The bands are not returned themselves; they only feed the strip
            // edges below.
            FormulaData band1 = highest - bandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - bandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - bandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - bandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - bandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - bandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - bandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - bandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - bandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - bandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Each flag is 1 when the mean of close minus open over its period is zero or above,
            // else 0, so an exact zero counts as 1. Periods are multiples of 9, from 9 for A5 up
            // to 90 for A50.
            FormulaData A5 = IF(MA(C - O, 9) >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(MA(C - O, 18) >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(MA(C - O, 27) >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(MA(C - O, 36) >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(MA(C - O, 45) >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(MA(C - O, 54) >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(MA(C - O, 63) >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(MA(C - O, 72) >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(MA(C - O, 81) >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(MA(C - O, 90) >= 0, 1, 0);
            A50.Name = "A50";

            // Ten flags times 10 gives a score in steps of 10 from 0 to 100. For example, seven
            // non-negative averages give 70, which stays inside the span covered by the bands.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Averages the last three scores, so it can fall between the steps; scores of 70, 80
            // and 80 give about 76.7.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The 90-bar flag's strip lies between band1 and band2 (100 and 90). Both tracks
            // always hold the same two levels and only swap order when the flag changes. The
            // strip's position therefore stays fixed while the flag chooses the fill.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Exactly one of the two fills applies on each bar because the flag is only ever 0 or
            // 1. The first brush marks a non-negative average, the second a negative one.
            FormulaData fillRGN_AR50_1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fillRGN_AR50_1.SetAttrs("Brush#70008000");
            FormulaData fillRGN_AR50_2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fillRGN_AR50_2.SetAttrs("Brush#70800000");

            // Each following group moves one band lower, so the 81-bar flag uses 90 to 80, the
            // 72-bar flag 80 to 70, and so on.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fillRGN_AR45_1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fillRGN_AR45_1.SetAttrs("Brush#70008000");
            FormulaData fillRGN_AR45_2 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fillRGN_AR45_2.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fillRGN_AR40_1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fillRGN_AR40_1.SetAttrs("Brush#70008000");
            FormulaData fillRGN_AR40_2 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fillRGN_AR40_2.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fillRGN_AR35_1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fillRGN_AR35_1.SetAttrs("Brush#70008000");
            FormulaData fillRGN_AR35_2 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fillRGN_AR35_2.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fillRGN_AR30_1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fillRGN_AR30_1.SetAttrs("Brush#70008000");
            FormulaData fillRGN_AR30_2 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fillRGN_AR30_2.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fillRGN_AR25_1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fillRGN_AR25_1.SetAttrs("Brush#70008000");
            FormulaData fillRGN_AR25_2 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fillRGN_AR25_2.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fillRGN_AR20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fillRGN_AR20_1.SetAttrs("Brush#70008000");
            FormulaData fillRGN_AR20_2 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fillRGN_AR20_2.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillRGN_AR15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fillRGN_AR15_1.SetAttrs("Brush#70008000");
            FormulaData fillRGN_AR15_2 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fillRGN_AR15_2.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fillRGN_AR10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fillRGN_AR10_1.SetAttrs("Brush#70008000");
            FormulaData fillRGN_AR10_2 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fillRGN_AR10_2.SetAttrs("Brush#70800000");

            // The shortest period fills the bottom strip, between band10 (10) and band11 (0).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillRGN_AR5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fillRGN_AR5_1.SetAttrs("Brush#70008000");
            FormulaData fillRGN_AR5_2 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fillRGN_AR5_2.SetAttrs("Brush#70800000");

            // Text is hidden for all twenty edge tracks, so their constant levels do not label the
            // chart; Total and TotalA are not hidden here.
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

            // Output order is the two score lines first, then for each period from 90 down to 9
            // its two tracks followed by its two fills. The A flags and the bands are left out of
            // the package and serve only as inputs.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, fillRGN_AR50_1, fillRGN_AR50_2, track1_AR45, track2_AR45, fillRGN_AR45_1, fillRGN_AR45_2, track1_AR40, track2_AR40, fillRGN_AR40_1, fillRGN_AR40_2, track1_AR35, track2_AR35, fillRGN_AR35_1, fillRGN_AR35_2, track1_AR30, track2_AR30, fillRGN_AR30_1, fillRGN_AR30_2, track1_AR25, track2_AR25, fillRGN_AR25_1, fillRGN_AR25_2, track1_AR20, track2_AR20, fillRGN_AR20_1, fillRGN_AR20_2, track1_AR15, track2_AR15, fillRGN_AR15_1, fillRGN_AR15_2, track1_AR10, track2_AR10, fillRGN_AR10_1, fillRGN_AR10_2, track1_AR5, track2_AR5, fillRGN_AR5_1, fillRGN_AR5_2 }, "");
        }

        /// <summary>
        /// Name shown for the formula; the description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
