/*
 * Builds a chart study that scores money-flow strength over ten lookbacks and draws that score as
 * stacked, two-colour strips. Run derives a typical price and splits price-times-volume into
 * up-bar and down-bar flow. For each averaging period from 4 to 40 in steps of 4, it turns the
 * ratio of average up flow to average down flow into a 0–100 index and then into a 1/0 flag. The
 * flags are summed into a 0–100 score with a 3-bar average, and each flag also selects the fill of
 * one 10-unit horizontal strip. Only the score, its average and the strip series are returned; the
 * intermediate series are not.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the study under the HK user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_4_Thru_40 : FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_4_Thru_40() { }

        /// <summary>
        /// Builds every series as a whole-series expression over the bars supplied by DP, in one
        /// pass with no loops. Later lines depend only on series defined above them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any price or volume series is referenced below.
            DataProvider = DP;
            // Typical price is the plain mean of high, low and close; for example, 12, 8 and 10
            // give 10.
            FormulaData TP = (HIGH + LOW + CLOSE) / 3; TP.Name = "TP";
            // REF by one bar lines each bar up with the previous bar's typical price, so the
            // comparisons below are bar-over-bar.
            FormulaData LTP = REF(TP, 1); LTP.Name = "LTP";
            // Raw money flow for a bar is its typical price times its volume.
            FormulaData MF = TP * V; MF.Name = "MF";
            // A bar's flow counts as positive only when typical price rises strictly; otherwise it
            // contributes 0 to this series.
            FormulaData PMF = IF(TP > LTP, MF, 0); PMF.Name = "PMF";
            // An unchanged typical price is grouped with a falling one, so each bar with a defined
            // comparison adds its flow to exactly one of PMF or NMF.
            FormulaData NMF = IF(TP <= LTP, MF, 0); NMF.Name = "NMF";
            // Both averages use the same window, so the ratio equals the ratio of the summed
            // flows. The number in each name does not match the period used: MR5 uses 4 bars, MR10
            // uses 8, and so on up to MR50 with 40.
            FormulaData MR5 = MA(PMF, 4) / MA(NMF, 4); MR5.Name = "MR5";
            // Maps the ratio onto 0–100. For example, averages of 300 and 100 give MR5 = 3, and
            // 100 - 100 / 4 = 75; a ratio of exactly 1 gives 50.
            FormulaData MFI5 = 100 - 100 / (1 + MR5); MFI5.Name = "MFI5";
            // The same ratio-then-index pair repeats, with the period growing by 4 at each step,
            // for ten lookbacks in all.
            FormulaData MR10 = MA(PMF, 8) / MA(NMF, 8); MR10.Name = "MR10";
            FormulaData MFI10 = 100 - 100 / (1 + MR10); MFI10.Name = "MFI10";
            FormulaData MR15 = MA(PMF, 12) / MA(NMF, 12); MR15.Name = "MR15";
            FormulaData MFI15 = 100 - 100 / (1 + MR15); MFI15.Name = "MFI15";
            FormulaData MR20 = MA(PMF, 16) / MA(NMF, 16); MR20.Name = "MR20";
            FormulaData MFI20 = 100 - 100 / (1 + MR20); MFI20.Name = "MFI20";
            FormulaData MR25 = MA(PMF, 20) / MA(NMF, 20); MR25.Name = "MR25";
            FormulaData MFI25 = 100 - 100 / (1 + MR25); MFI25.Name = "MFI25";
            FormulaData MR30 = MA(PMF, 24) / MA(NMF, 24); MR30.Name = "MR30";
            FormulaData MFI30 = 100 - 100 / (1 + MR30); MFI30.Name = "MFI30";
            FormulaData MR35 = MA(PMF, 28) / MA(NMF, 28); MR35.Name = "MR35";
            FormulaData MFI35 = 100 - 100 / (1 + MR35); MFI35.Name = "MFI35";
            FormulaData MR40 = MA(PMF, 32) / MA(NMF, 32); MR40.Name = "MR40";
            FormulaData MFI40 = 100 - 100 / (1 + MR40); MFI40.Name = "MFI40";
            FormulaData MR45 = MA(PMF, 36) / MA(NMF, 36); MR45.Name = "MR45";
            FormulaData MFI45 = 100 - 100 / (1 + MR45); MFI45.Name = "MFI45";
            FormulaData MR50 = MA(PMF, 40) / MA(NMF, 40); MR50.Name = "MR50";
            FormulaData MFI50 = 100 - 100 / (1 + MR50); MFI50.Name = "MFI50";
            // A flag is 1 when its index is at or above 50. For a non-negative ratio, this is the
            // same as average positive flow being at least equal to average negative flow.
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
            // Counts the set flags and scales the count by 10, so the score moves in steps of 10
            // from 0 (no flag set) to 100 (all ten set); for example, seven flags give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of the score; for example, scores of 70, 80 and 90 give 80.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Together with lowest and highest, this fixes the strip grid: (110 - 0) / 11 gives a
            // BandWidth of 10.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down by 10 from 110, so band1 = 100 and band11 = 0. These eleven
            // levels bound ten strips, one per flag.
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
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // The top strip, between band1 (100) and band2 (90), shows the 40-bar flag A50. When
            // the flag is 1, track1 is the upper edge and track2 the lower; when it is 0 they
            // swap, so the pair spans the same strip in reversed order.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fill conditions are complementary, so on each bar only one brush covers the
            // strip: the first when the flag is 1, the second when it is 0.
            FormulaData fillUp_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); fillUp_AR50.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); fillDown_AR50.SetAttrs("Brush#70800000");
            // The remaining strips repeat this pattern one band lower each time, pairing shorter
            // lookbacks with lower strips.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); fillUp_AR45.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); fillDown_AR45.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); fillUp_AR40.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); fillDown_AR40.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); fillUp_AR35.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); fillDown_AR35.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); fillUp_AR30.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); fillDown_AR30.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); fillUp_AR25.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); fillDown_AR25.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); fillUp_AR20.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); fillDown_AR20.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); fillUp_AR15.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); fillDown_AR15.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); fillUp_AR10.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); fillDown_AR10.SetAttrs("Brush#70800000");
            // The bottom strip, between band10 (10) and band11 (0), carries the shortest, 4-bar,
            // flag A5.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); fillUp_AR5.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); fillDown_AR5.SetAttrs("Brush#70800000");
            // Text display is switched off for all twenty track series; Total and TotalA are not
            // touched.
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR50, false);
            SETTEXTVISIBLE(track1_AR50, false);
            // The array order is the output order. The score and its average come first, then each
            // strip's two tracks and two fills from the top strip (A50) down to the bottom (A5),
            // for 42 series in all.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, fillUp_AR50, fillDown_AR50, track1_AR45, track2_AR45, fillUp_AR45, fillDown_AR45, track1_AR40, track2_AR40, fillUp_AR40, fillDown_AR40, track1_AR35, track2_AR35, fillUp_AR35, fillDown_AR35, track1_AR30, track2_AR30, fillUp_AR30, fillDown_AR30, track1_AR25, track2_AR25, fillUp_AR25, fillDown_AR25, track1_AR20, track2_AR20, fillUp_AR20, fillDown_AR20, track1_AR15, track2_AR15, fillUp_AR15, fillDown_AR15, track1_AR10, track2_AR10, fillUp_AR10, fillDown_AR10, track1_AR5, track2_AR5, fillUp_AR5, fillDown_AR5 }, string.Empty);
        }

        /// <summary>
        /// The display name is "Bands", and the description below is left empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
