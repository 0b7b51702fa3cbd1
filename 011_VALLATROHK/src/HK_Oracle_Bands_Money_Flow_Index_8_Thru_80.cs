/*
 * Computes a Money Flow Index over ten look-back lengths, from 8 to 80 bars in steps of 8, and
 * turns each one into a 0 or 1 flag by testing whether it is at or above 50. The flags are summed
 * into a 0–100 score called Total, which is then smoothed over 3 bars. It also stacks eleven fixed
 * levels from 110 down to 0. Between each adjacent pair of levels it paints one row per look-back
 * length, with one brush when that length's flag is 1 and another when it is 0. The 80-bar row
 * sits at the top and the 8-bar row at the bottom. Run assigns the provider before any price or
 * volume series is used, and returns the score, its average and every row's tracks and fills in
 * one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_8_Thru_80() : base() { }

        override public FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Typical price per bar is the plain mean of high, low and close; for example, H=12,
            // L=9, C=10.5 gives 31.5/3 = 10.5.
            FormulaData TP = (HIGH + LOW + CLOSE) / 3.0;
            TP.Name = "TP";
            // Shifting by one bar lines each bar's typical price up against the previous bar's, so
            // the first bar has no earlier value to compare with.
            FormulaData LTP = REF(TP, 1.0);
            LTP.Name = "LTP";
            // Raw money flow is typical price times volume; for example, 10.5 × 1000 = 10500.
            FormulaData MF = TP * V;
            MF.Name = "MF";
            // Each bar's flow lands in exactly one of PMF or NMF, and the other series gets 0 for
            // that bar. Only a strict rise in typical price counts as positive.
            FormulaData PMF = IF(TP > LTP, MF, 0.0);
            PMF.Name = "PMF";
            // Because the test is <=, an unchanged typical price is booked as negative flow, so
            // the two conditions cover every bar with no overlap.
            FormulaData NMF = IF(TP <= LTP, MF, 0.0);
            NMF.Name = "NMF";
            // Both averages use the same 8-bar window, so their ratio equals the ratio of summed
            // positive flow to summed negative flow over those 8 bars.
            FormulaData MR5 = MA(PMF, 8) / MA(NMF, 8);
            MR5.Name = "MR5";
            // This maps the ratio onto 0–100. MR=3 gives 100−100/4 = 75, MR=1 gives exactly 50,
            // and MR=1/3 gives 25. The index is therefore at or above 50 exactly when positive
            // flow is at least as large as negative flow.
            FormulaData MFI5 = 100.0 - (100.0 / (1.0 + MR5));
            MFI5.Name = "MFI5";
            // The same ratio-then-index pair repeats for each longer window. The number in each
            // series name rises by 5 while the window rises by 8, so MR10 uses 16 bars and MR50
            // uses 80.
            FormulaData MR10 = MA(PMF, 16) / MA(NMF, 16);
            MR10.Name = "MR10";
            FormulaData MFI10 = 100.0 - (100.0 / (1.0 + MR10));
            MFI10.Name = "MFI10";
            FormulaData MR15 = MA(PMF, 24) / MA(NMF, 24);
            MR15.Name = "MR15";
            FormulaData MFI15 = 100.0 - (100.0 / (1.0 + MR15));
            MFI15.Name = "MFI15";
            FormulaData MR20 = MA(PMF, 32) / MA(NMF, 32);
            MR20.Name = "MR20";
            FormulaData MFI20 = 100.0 - (100.0 / (1.0 + MR20));
            MFI20.Name = "MFI20";
            FormulaData MR25 = MA(PMF, 40) / MA(NMF, 40);
            MR25.Name = "MR25";
            FormulaData MFI25 = 100.0 - (100.0 / (1.0 + MR25));
            MFI25.Name = "MFI25";
            FormulaData MR30 = MA(PMF, 48) / MA(NMF, 48);
            MR30.Name = "MR30";
            FormulaData MFI30 = 100.0 - (100.0 / (1.0 + MR30));
            MFI30.Name = "MFI30";
            FormulaData MR35 = MA(PMF, 56) / MA(NMF, 56);
            MR35.Name = "MR35";
            FormulaData MFI35 = 100.0 - (100.0 / (1.0 + MR35));
            MFI35.Name = "MFI35";
            FormulaData MR40 = MA(PMF, 64) / MA(NMF, 64);
            MR40.Name = "MR40";
            FormulaData MFI40 = 100.0 - (100.0 / (1.0 + MR40));
            MFI40.Name = "MFI40";
            FormulaData MR45 = MA(PMF, 72) / MA(NMF, 72);
            MR45.Name = "MR45";
            FormulaData MFI45 = 100.0 - (100.0 / (1.0 + MR45));
            MFI45.Name = "MFI45";
            FormulaData MR50 = MA(PMF, 80) / MA(NMF, 80);
            MR50.Name = "MR50";
            FormulaData MFI50 = 100.0 - (100.0 / (1.0 + MR50));
            MFI50.Name = "MFI50";
            // Each flag is 1.0 when its index is at or above 50 and 0.0 otherwise. An index of
            // exactly 50 counts as 1. These flags drive both the score and the row fills.
            FormulaData A5 = IF(MFI5 >= 50.0, 1.0, 0.0);
            A5.Name = "A5";
            FormulaData A10 = IF(MFI10 >= 50.0, 1.0, 0.0);
            A10.Name = "A10";
            FormulaData A15 = IF(MFI15 >= 50.0, 1.0, 0.0);
            A15.Name = "A15";
            FormulaData A20 = IF(MFI20 >= 50.0, 1.0, 0.0);
            A20.Name = "A20";
            FormulaData A25 = IF(MFI25 >= 50.0, 1.0, 0.0);
            A25.Name = "A25";
            FormulaData A30 = IF(MFI30 >= 50.0, 1.0, 0.0);
            A30.Name = "A30";
            FormulaData A35 = IF(MFI35 >= 50.0, 1.0, 0.0);
            A35.Name = "A35";
            FormulaData A40 = IF(MFI40 >= 50.0, 1.0, 0.0);
            A40.Name = "A40";
            FormulaData A45 = IF(MFI45 >= 50.0, 1.0, 0.0);
            A45.Name = "A45";
            FormulaData A50 = IF(MFI50 >= 50.0, 1.0, 0.0);
            A50.Name = "A50";
            // Ten 0/1 flags summed and scaled by 10 give a score from 0 to 100 in steps of 10. For
            // example, seven windows at or above 50 produce 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar simple average of the score. For example, scores of 70, 80 and 90 on
            // consecutive bars give 80, so this line can fall between the steps of Total.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The row layout is fixed: (110 − 0) / 11 gives a BandWidth of 10. Changing width,
            // lowest or highest moves every level and row together.
            FormulaData width = 11.0;
            width.Name = "width";
            FormulaData lowest = 0.0;
            lowest.Name = "lowest";
            FormulaData highest = 110.0;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each level is the previous one minus 10, so band1 through band11 run 100, 90, … down
            // to 0. These eleven levels bound the ten rows, and the gap between 110 and band1 is
            // left unfilled.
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
            // Whatever A50 is, the two tracks span the same row from band1 to band2 (100 to 90).
            // The flag only decides which track holds the upper level, so the filled area stays in
            // place and only the fill condition changes with the flag.
            FormulaData track1_AR50 = IF(A50 == 1.0, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1.0, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions on the same pair of tracks. Because A50
            // is only ever 0.0 or 1.0, each bar of the 90–100 row is painted by exactly one of the
            // two brushes.
            FormulaData FILLRGN_AR50_1 = FILLRGN(A50 == 1.0, track1_AR50, track2_AR50);
            FILLRGN_AR50_1.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_AR50_0 = FILLRGN(A50 == 0.0, track1_AR50, track2_AR50);
            FILLRGN_AR50_0.SetAttrs("Brush#70800000");
            // Each shorter window gets the next row down, one BandWidth lower than the last. The
            // 72-bar flag paints 80–90, and so on, until the 8-bar flag at band10–band11 paints
            // 0–10.
            FormulaData track1_AR45 = IF(A45 == 1.0, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1.0, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR45_1 = FILLRGN(A45 == 1.0, track1_AR45, track2_AR45);
            FILLRGN_AR45_1.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_AR45_0 = FILLRGN(A45 == 0.0, track1_AR45, track2_AR45);
            FILLRGN_AR45_0.SetAttrs("Brush#70800000");
            // The 64-bar flag controls the 70–80 row.
            FormulaData track1_AR40 = IF(A40 == 1.0, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1.0, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR40_1 = FILLRGN(A40 == 1.0, track1_AR40, track2_AR40);
            FILLRGN_AR40_1.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_AR40_0 = FILLRGN(A40 == 0.0, track1_AR40, track2_AR40);
            FILLRGN_AR40_0.SetAttrs("Brush#70800000");
            // The 56-bar flag controls the 60–70 row.
            FormulaData track1_AR35 = IF(A35 == 1.0, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1.0, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR35_1 = FILLRGN(A35 == 1.0, track1_AR35, track2_AR35);
            FILLRGN_AR35_1.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_AR35_0 = FILLRGN(A35 == 0.0, track1_AR35, track2_AR35);
            FILLRGN_AR35_0.SetAttrs("Brush#70800000");
            // The 48-bar flag controls the 50–60 row.
            FormulaData track1_AR30 = IF(A30 == 1.0, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1.0, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR30_1 = FILLRGN(A30 == 1.0, track1_AR30, track2_AR30);
            FILLRGN_AR30_1.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_AR30_0 = FILLRGN(A30 == 0.0, track1_AR30, track2_AR30);
            FILLRGN_AR30_0.SetAttrs("Brush#70800000");
            // The 40-bar flag controls the 40–50 row.
            FormulaData track1_AR25 = IF(A25 == 1.0, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1.0, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR25_1 = FILLRGN(A25 == 1.0, track1_AR25, track2_AR25);
            FILLRGN_AR25_1.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_AR25_0 = FILLRGN(A25 == 0.0, track1_AR25, track2_AR25);
            FILLRGN_AR25_0.SetAttrs("Brush#70800000");
            // The 32-bar flag controls the 30–40 row.
            FormulaData track1_AR20 = IF(A20 == 1.0, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1.0, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR20_1 = FILLRGN(A20 == 1.0, track1_AR20, track2_AR20);
            FILLRGN_AR20_1.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_AR20_0 = FILLRGN(A20 == 0.0, track1_AR20, track2_AR20);
            FILLRGN_AR20_0.SetAttrs("Brush#70800000");
            // The 24-bar flag controls the 20–30 row.
            FormulaData track1_AR15 = IF(A15 == 1.0, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1.0, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR15_1 = FILLRGN(A15 == 1.0, track1_AR15, track2_AR15);
            FILLRGN_AR15_1.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_AR15_0 = FILLRGN(A15 == 0.0, track1_AR15, track2_AR15);
            FILLRGN_AR15_0.SetAttrs("Brush#70800000");
            // The 16-bar flag controls the 10–20 row.
            FormulaData track1_AR10 = IF(A10 == 1.0, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1.0, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR10_1 = FILLRGN(A10 == 1.0, track1_AR10, track2_AR10);
            FILLRGN_AR10_1.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_AR10_0 = FILLRGN(A10 == 0.0, track1_AR10, track2_AR10);
            FILLRGN_AR10_0.SetAttrs("Brush#70800000");
            // The shortest, 8-bar window fills the bottom row between 10 and 0, so the flags read
            // from the fastest window at the bottom to the slowest at the top.
            FormulaData track1_AR5 = IF(A5 == 1.0, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1.0, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN_AR5_1 = FILLRGN(A5 == 1.0, track1_AR5, track2_AR5);
            FILLRGN_AR5_1.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_AR5_0 = FILLRGN(A5 == 0.0, track1_AR5, track2_AR5);
            FILLRGN_AR5_0.SetAttrs("Brush#70800000");
            // Text visibility is switched off for all twenty track series, while Total and TotalA
            // are left as they are.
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
            // Only the series listed here are returned. The intermediate flows, indices, flags and
            // band levels are computed but not placed in the package. The order is the score, its
            // average, and then the two tracks and two fills for each window, from 80 bars down to
            // 8.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FILLRGN_AR50_1, FILLRGN_AR50_0, track1_AR45, track2_AR45, FILLRGN_AR45_1, FILLRGN_AR45_0, track1_AR40, track2_AR40, FILLRGN_AR40_1, FILLRGN_AR40_0, track1_AR35, track2_AR35, FILLRGN_AR35_1, FILLRGN_AR35_0, track1_AR30, track2_AR30, FILLRGN_AR30_1, FILLRGN_AR30_0, track1_AR25, track2_AR25, FILLRGN_AR25_1, FILLRGN_AR25_0, track1_AR20, track2_AR20, FILLRGN_AR20_1, FILLRGN_AR20_0, track1_AR15, track2_AR15, FILLRGN_AR15_1, FILLRGN_AR15_0, track1_AR10, track2_AR10, FILLRGN_AR10_1, FILLRGN_AR10_0, track1_AR5, track2_AR5, FILLRGN_AR5_1, FILLRGN_AR5_0 }, "");
        }

        /// <summary>
        /// The display name returned for this formula is "Bands", and the description below is
        /// empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
