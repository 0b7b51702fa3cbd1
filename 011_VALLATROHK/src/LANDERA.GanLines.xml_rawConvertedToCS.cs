/*
 * Builds a chart formula that measures where the close sits within the high–low range of ten
 * windows, from 7 to 70 bars in steps of 7. Each window gives a 0-or-1 flag for a close above its
 * range midpoint. Run combines the flags into a 0–100 score and its 3-bar average, then lays out
 * eleven fixed levels 10 apart, from 100 down to 0. Each flag gets its own 10-unit strip between
 * two adjacent levels, with the longest window at the top, filled by one of two brushes depending
 * on whether the flag is 1 or 0. Run must receive its data provider before any series is computed,
 * and it returns the score lines first and then the strips from top to bottom.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the formula under the "HK" user category of the scripting host.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_M_Midpoint_7_Thru_70 : FormulaBase
    {
        /// <summary>
        /// Takes no setup of its own; all series are built inside Run.
        /// </summary>
        public HK_Oracle_Bands_Pct_M_Midpoint_7_Thru_70()
        {
        }

        /// <summary>
        /// Computes every series from the provider's bars but returns only the score lines, track
        /// lines and fills; the B and A series are intermediates that feed them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, before any line that reads the C, H and L series or calls HHV and LLV,
            // which come from FormulaBase.
            this.DataProvider = DP;

            // B5 ranks the close within the 7-bar window: 2*C - HHV - LLV is twice the close's
            // distance from the window midpoint, and dividing by the window height makes it run
            // from -100 at the lowest low to +100 at the highest high. Example: high 120, low 100,
            // close 115 gives 100*(230-220)/20 = 50.
            FormulaData B5 = 100 * (2 * C - HHV(H, 7) - LLV(L, 7)) / (HHV(H, 7) - LLV(L, 7));
            B5.Name = "B5";
            B5.SetAttrs("ColorGreen");
            // The same measure repeats with each window 7 bars longer than the last, ending at 70
            // bars for B50; the number in each name is not its window length.
            FormulaData B10 = 100 * (2 * C - HHV(H, 14) - LLV(L, 14)) / (HHV(H, 14) - LLV(L, 14));
            B10.Name = "B10";
            B10.SetAttrs("ColorGreen");
            FormulaData B15 = 100 * (2 * C - HHV(H, 21) - LLV(L, 21)) / (HHV(H, 21) - LLV(L, 21));
            B15.Name = "B15";
            B15.SetAttrs("ColorGreen");
            FormulaData B20 = 100 * (2 * C - HHV(H, 28) - LLV(L, 28)) / (HHV(H, 28) - LLV(L, 28));
            B20.Name = "B20";
            B20.SetAttrs("ColorGreen");
            FormulaData B25 = 100 * (2 * C - HHV(H, 35) - LLV(L, 35)) / (HHV(H, 35) - LLV(L, 35));
            B25.Name = "B25";
            B25.SetAttrs("ColorGreen");
            FormulaData B30 = 100 * (2 * C - HHV(H, 42) - LLV(L, 42)) / (HHV(H, 42) - LLV(L, 42));
            B30.Name = "B30";
            B30.SetAttrs("ColorGreen");
            FormulaData B35 = 100 * (2 * C - HHV(H, 49) - LLV(L, 49)) / (HHV(H, 49) - LLV(L, 49));
            B35.Name = "B35";
            B35.SetAttrs("ColorGreen");
            FormulaData B40 = 100 * (2 * C - HHV(H, 56) - LLV(L, 56)) / (HHV(H, 56) - LLV(L, 56));
            B40.Name = "B40";
            B40.SetAttrs("ColorGreen");
            FormulaData B45 = 100 * (2 * C - HHV(H, 63) - LLV(L, 63)) / (HHV(H, 63) - LLV(L, 63));
            B45.Name = "B45";
            B45.SetAttrs("ColorGreen");
            FormulaData B50 = 100 * (2 * C - HHV(H, 70) - LLV(L, 70)) / (HHV(H, 70) - LLV(L, 70));
            B50.Name = "B50";
            B50.SetAttrs("ColorGreen");

            // Each A flag is 1 only when its B value is strictly positive, that is, the close is
            // above the window midpoint; a close exactly on the midpoint gives 0.
            FormulaData A5 = IF(B5 > 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(B10 > 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(B15 > 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(B20 > 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(B25 > 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(B30 > 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(B35 > 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(B40 > 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(B45 > 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(B50 > 0, 1, 0);
            A50.Name = "A50";

            // Total counts the set flags and scales the count by 10, so it ranges from 0 to 100;
            // with 7 of the 10 flags set it is 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar moving average of Total; Totals of 70, 80 and 90 give 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // width, lowest and highest are constant series that only set the geometry of the
            // strip grid below.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            // BandWidth = (110 - 0) / 11 = 10, so band1 is 100 and each later band is 10 lower,
            // down to band11 at 0.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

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

            // Each strip pairs two adjacent bands, and its two tracks swap bands with the flag:
            // for A50 = 1, track1 is band1 (100) and track2 is band2 (90); for A50 = 0 the two are
            // reversed. The strip for the 70-bar flag sits at the top of the grid.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Both fills use the same pair of tracks with complementary conditions, and A50 is
            // always 0 or 1, so on each bar exactly one of them applies, and the flag picks the
            // brush.
            FormulaData auviAR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            auviAR50.SetAttrs("Brush#70008000");
            FormulaData audiAR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            audiAR50.SetAttrs("Brush#70800000");

            // The remaining strips repeat the same pattern, each one band lower than the previous
            // strip and tied to the flag of the next shorter window.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData auviAR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            auviAR45.SetAttrs("Brush#70008000");
            FormulaData audiAR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            audiAR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData auviAR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            auviAR40.SetAttrs("Brush#70008000");
            FormulaData audiAR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            audiAR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData auviAR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            auviAR35.SetAttrs("Brush#70008000");
            FormulaData audiAR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            audiAR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData auviAR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            auviAR30.SetAttrs("Brush#70008000");
            FormulaData audiAR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            audiAR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData auviAR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            auviAR25.SetAttrs("Brush#70008000");
            FormulaData audiAR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            audiAR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData auviAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            auviAR20.SetAttrs("Brush#70008000");
            FormulaData audiAR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            audiAR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData auviAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            auviAR15.SetAttrs("Brush#70008000");
            FormulaData audiAR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            audiAR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData auviAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            auviAR10.SetAttrs("Brush#70008000");
            FormulaData audiAR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            audiAR10.SetAttrs("Brush#70800000");

            // Bottom strip: the 7-bar flag A5 uses band10 (10) and band11 (0), the last pair of
            // the grid.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData auviAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            auviAR5.SetAttrs("Brush#70008000");
            FormulaData audiAR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            audiAR5.SetAttrs("Brush#70800000");

            // SETTEXTVISIBLE is called with false on all twenty track series; the fills and the
            // Total and TotalA lines get no such call.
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

            // The package order is Total and TotalA, then four series per strip from the 70-bar
            // strip down to the 7-bar strip: track1, track2, the fill for flag 1 and the fill for
            // flag 0, giving 42 series in all.
            return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, auviAR50, audiAR50, track1_AR45, track2_AR45, auviAR45, audiAR45, track1_AR40, track2_AR40, auviAR40, audiAR40, track1_AR35, track2_AR35, auviAR35, audiAR35, track1_AR30, track2_AR30, auviAR30, audiAR30, track1_AR25, track2_AR25, auviAR25, audiAR25, track1_AR20, track2_AR20, auviAR20, audiAR20, track1_AR15, track2_AR15, auviAR15, audiAR15, track1_AR10, track2_AR10, auviAR10, audiAR10, track1_AR5, track2_AR5, auviAR5, audiAR5}, "");

        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
