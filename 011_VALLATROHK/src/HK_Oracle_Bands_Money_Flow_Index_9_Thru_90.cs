/*
 * Computes a money-flow reading over ten look-back windows of 9, 18, … 90 bars. It draws the
 * result as a score line plus a stacked strip of ten shaded rows. Run first takes the typical
 * price and splits its volume-weighted value into up and down flows. For each window it turns the
 * ratio of average up flow to average down flow into a 0..100 index, then reduces that index to a
 * 1/0 flag at 50. The flags are summed into a score, and each flag also picks the brush for its
 * own 10-unit row between fixed horizontal levels from 0 to 100.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_9_Thru_90 : FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_9_Thru_90() { }
        /// <summary>
        /// Builds every output series from the provider's bars and returns them in one package;
        /// each expression below yields a series with one value per bar, so every step applies bar
        /// by bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any price or volume series below is
            // used.
            this.DataProvider = DP;

            // Typical price is the average of high, low and close; for example, high 12, low 9 and
            // close 12 give 11.
            FormulaData TP = (HIGH + LOW + CLOSE) / 3; TP.Name = "TP";
            // The previous bar's typical price, used to classify each bar's flow as up or down.
            FormulaData LTP = REF(TP, 1); LTP.Name = "LTP";
            FormulaData MF = TP * V; MF.Name = "MF";
            // A bar's whole flow goes to PMF when typical price rose, and to NMF otherwise; an
            // unchanged price counts as negative because NMF uses <=, so each bar's flow lands in
            // exactly one of the two series.
            FormulaData PMF = IF(TP > LTP, MF, 0); PMF.Name = "PMF";
            FormulaData NMF = IF(TP <= LTP, MF, 0); NMF.Name = "NMF";
            // Ratio of average positive flow to average negative flow over 9 bars; the suffix in
            // MR5/MFI5 is a label, not the window length, and each following pair adds 9 bars, up
            // to 90.
            FormulaData MR5 = MA(PMF, 9) / MA(NMF, 9); MR5.Name = "MR5";
            // Maps the ratio into 0..100: ratio 1 gives 100 - 100/2 = 50, ratio 3 gives 100 - 25 =
            // 75, and ratio 0 gives 0.
            FormulaData MFI5 = 100 - 100 / (1 + MR5); MFI5.Name = "MFI5";
            FormulaData MR10 = MA(PMF, 18) / MA(NMF, 18); MR10.Name = "MR10";
            FormulaData MFI10 = 100 - 100 / (1 + MR10); MFI10.Name = "MFI10";
            FormulaData MR15 = MA(PMF, 27) / MA(NMF, 27); MR15.Name = "MR15";
            FormulaData MFI15 = 100 - 100 / (1 + MR15); MFI15.Name = "MFI15";
            FormulaData MR20 = MA(PMF, 36) / MA(NMF, 36); MR20.Name = "MR20";
            FormulaData MFI20 = 100 - 100 / (1 + MR20); MFI20.Name = "MFI20";
            FormulaData MR25 = MA(PMF, 45) / MA(NMF, 45); MR25.Name = "MR25";
            FormulaData MFI25 = 100 - 100 / (1 + MR25); MFI25.Name = "MFI25";
            FormulaData MR30 = MA(PMF, 54) / MA(NMF, 54); MR30.Name = "MR30";
            FormulaData MFI30 = 100 - 100 / (1 + MR30); MFI30.Name = "MFI30";
            FormulaData MR35 = MA(PMF, 63) / MA(NMF, 63); MR35.Name = "MR35";
            FormulaData MFI35 = 100 - 100 / (1 + MR35); MFI35.Name = "MFI35";
            FormulaData MR40 = MA(PMF, 72) / MA(NMF, 72); MR40.Name = "MR40";
            FormulaData MFI40 = 100 - 100 / (1 + MR40); MFI40.Name = "MFI40";
            FormulaData MR45 = MA(PMF, 81) / MA(NMF, 81); MR45.Name = "MR45";
            FormulaData MFI45 = 100 - 100 / (1 + MR45); MFI45.Name = "MFI45";
            // Longest window, 90 bars; its flag drives the top row of the strip.
            FormulaData MR50 = MA(PMF, 90) / MA(NMF, 90); MR50.Name = "MR50";
            FormulaData MFI50 = 100 - 100 / (1 + MR50); MFI50.Name = "MFI50";
            // The flag is 1 when MFI is at least 50, which holds exactly when average up flow is
            // at least average down flow; ratio 1 gives exactly 50 and counts as 1.
            FormulaData A5 = IF(MFI5 >= 50, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(MFI10 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(MFI15 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(MFI20 >= 50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(MFI25 >= 50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(MFI30 >= 50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(MFI35 >= 50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(MFI40 >= 50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(MFI45 >= 50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(MFI50 >= 50, 1, 0); A50.Name = "A50";

            // The score is the number of windows whose flag is 1, times 10, so it runs from 0 to
            // 100 in steps of 10; seven windows at 1 give 70.
            FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of the score, drawn in red, to smooth its steps of 10.
            FormulaData totalA = MA(total, 3); totalA.Name = "TotalA"; totalA.SetAttrs("Width2,ColorRed");

            // Fixed geometry: 110 split into 11 gives a BandWidth of 10, so band1..band11 run 100,
            // 90, … 0, and the strip covers the same 0..100 range as the score.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            // band11 is 0; rows lie between consecutive bands, so eleven levels give ten rows, one
            // per window.
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // The top row, 100 to 90, belongs to the 90-bar flag A50; both track lines hold the
            // same two levels and only swap which one comes first when the flag changes.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills for each row use complementary conditions, so every bar gets exactly
            // one of the two brushes between 90 and 100: the first when A50 is 1, the second when
            // it is 0.
            FormulaData TRACKAR50_1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); TRACKAR50_1.SetAttrs("Brush#70008000");
            FormulaData TRACKAR50_2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); TRACKAR50_2.SetAttrs("Brush#70800000");
            // Each following row steps one band lower and one window shorter: A45 (81 bars) fills
            // 90 to 80, and so on down to A5 (9 bars).
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData TRACKAR45_1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); TRACKAR45_1.SetAttrs("Brush#70008000");
            FormulaData TRACKAR45_2 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); TRACKAR45_2.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData TRACKAR40_1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); TRACKAR40_1.SetAttrs("Brush#70008000");
            FormulaData TRACKAR40_2 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); TRACKAR40_2.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData TRACKAR35_1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); TRACKAR35_1.SetAttrs("Brush#70008000");
            FormulaData TRACKAR35_2 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); TRACKAR35_2.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData TRACKAR30_1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); TRACKAR30_1.SetAttrs("Brush#70008000");
            FormulaData TRACKAR30_2 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); TRACKAR30_2.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData TRACKAR25_1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); TRACKAR25_1.SetAttrs("Brush#70008000");
            FormulaData TRACKAR25_2 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); TRACKAR25_2.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData TRACKAR20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); TRACKAR20_1.SetAttrs("Brush#70008000");
            FormulaData TRACKAR20_2 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); TRACKAR20_2.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData TRACKAR15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); TRACKAR15_1.SetAttrs("Brush#70008000");
            FormulaData TRACKAR15_2 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); TRACKAR15_2.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData TRACKAR10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); TRACKAR10_1.SetAttrs("Brush#70008000");
            FormulaData TRACKAR10_2 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); TRACKAR10_2.SetAttrs("Brush#70800000");
            // Bottom row, 10 to 0, for the 9-bar flag A5.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData TRACKAR5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); TRACKAR5_1.SetAttrs("Brush#70008000");
            FormulaData TRACKAR5_2 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); TRACKAR5_2.SetAttrs("Brush#70800000");
            // Hides the text labels of all twenty track lines; the score, its average and the
            // fills get no such call.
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
            // Output order is the score and its average first, then each row from top (A50) to
            // bottom (A5) with its two track lines and two fills; intermediate series such as the
            // MFI values and the flags are not returned.
            return new FormulaPackage(new FormulaData[] { total, totalA, track1_AR50, track2_AR50, TRACKAR50_1, TRACKAR50_2, track1_AR45, track2_AR45, TRACKAR45_1, TRACKAR45_2, track1_AR40, track2_AR40, TRACKAR40_1, TRACKAR40_2, track1_AR35, track2_AR35, TRACKAR35_1, TRACKAR35_2, track1_AR30, track2_AR30, TRACKAR30_1, TRACKAR30_2, track1_AR25, track2_AR25, TRACKAR25_1, TRACKAR25_2, track1_AR20, track2_AR20, TRACKAR20_1, TRACKAR20_2, track1_AR15, track2_AR15, TRACKAR15_1, TRACKAR15_2, track1_AR10, track2_AR10, TRACKAR10_1, TRACKAR10_2, track1_AR5, track2_AR5, TRACKAR5_1, TRACKAR5_2 }, "");
        }
        /// <summary>
        /// Display name for this formula; the description below is empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return String.Empty; } }
    }
}
