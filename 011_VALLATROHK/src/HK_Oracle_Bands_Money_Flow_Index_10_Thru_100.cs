/*
 * Builds a chart indicator from price and volume that scores how many of ten money-flow
 * oscillators sit at or above 50 and draws each one as a coloured strip. Run turns typical price
 * times volume into rising and falling money-flow series, then averages them over windows of 10 to
 * 100 bars to get ten oscillator values. Each value becomes a 0/1 flag. The flags are summed into
 * a 0–100 score with a 3-bar average. Each flag also fills one 10-unit strip on a fixed 0–110
 * scale, with the longest window at the top.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_10_Thru_100 : FormulaBase {
        public HK_Oracle_Bands_Money_Flow_Index_10_Thru_100() : base() {
        }

        /// <summary>
        /// Works as one straight pipeline with no branches in C#: every IF, MA, REF and FILLRGN
        /// call combines whole series bar by bar, so each step depends only on series built above
        /// it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned first so that HIGH, LOW, CLOSE and V below read from the provider passed
            // in.
            DataProvider = DP;
            // Typical price is the plain mean of high, low and close, e.g. high 12, low 8, close
            // 10 gives 10.
            FormulaData TP = ((HIGH + LOW) + CLOSE) / 3d; TP.Name = "TP";
            // The same typical-price series shifted back one bar, so each bar is compared with the
            // bar before it.
            FormulaData LTP = REF(TP, 1d); LTP.Name = "LTP";
            // Money flow weights typical price by volume, e.g. TP 10 with volume 500 gives 5000.
            FormulaData MF = TP * V; MF.Name = "MF";
            // Flow counts as positive only on a strict rise in typical price.
            FormulaData PMF = IF(TP > LTP, MF, 0d); PMF.Name = "PMF";
            // The test is <=, so a bar whose TP is unchanged counts as negative. Every bar's MF
            // therefore lands in exactly one of PMF or NMF.
            FormulaData NMF = IF(TP <= LTP, MF, 0d); NMF.Name = "NMF";
            // The window is twice the number in the name: MR5 uses 10 bars, and so on up to MR50
            // at 100 bars. Both averages use the same window, so the ratio equals positive flow
            // total over negative flow total in that window.
            FormulaData MR5 = MA(PMF, 10d) / MA(NMF, 10d); MR5.Name = "MR5";
            // Maps the ratio onto 0–100. A ratio of 3 gives 100 - 100/4 = 75, and a ratio of 1
            // gives exactly 50. The same formula is repeated for each window below.
            FormulaData MFI5 = 100d - 100d / (1d + MR5); MFI5.Name = "MFI5";
            FormulaData MR10 = MA(PMF, 20d) / MA(NMF, 20d); MR10.Name = "MR10";
            FormulaData MFI10 = 100d - 100d / (1d + MR10); MFI10.Name = "MFI10";
            FormulaData MR15 = MA(PMF, 30d) / MA(NMF, 30d); MR15.Name = "MR15";
            FormulaData MFI15 = 100d - 100d / (1d + MR15); MFI15.Name = "MFI15";
            FormulaData MR20 = MA(PMF, 40d) / MA(NMF, 40d); MR20.Name = "MR20";
            FormulaData MFI20 = 100d - 100d / (1d + MR20); MFI20.Name = "MFI20";
            FormulaData MR25 = MA(PMF, 50d) / MA(NMF, 50d); MR25.Name = "MR25";
            FormulaData MFI25 = 100d - 100d / (1d + MR25); MFI25.Name = "MFI25";
            FormulaData MR30 = MA(PMF, 60d) / MA(NMF, 60d); MR30.Name = "MR30";
            FormulaData MFI30 = 100d - 100d / (1d + MR30); MFI30.Name = "MFI30";
            FormulaData MR35 = MA(PMF, 70d) / MA(NMF, 70d); MR35.Name = "MR35";
            FormulaData MFI35 = 100d - 100d / (1d + MR35); MFI35.Name = "MFI35";
            FormulaData MR40 = MA(PMF, 80d) / MA(NMF, 80d); MR40.Name = "MR40";
            FormulaData MFI40 = 100d - 100d / (1d + MR40); MFI40.Name = "MFI40";
            FormulaData MR45 = MA(PMF, 90d) / MA(NMF, 90d); MR45.Name = "MR45";
            FormulaData MFI45 = 100d - 100d / (1d + MR45); MFI45.Name = "MFI45";
            FormulaData MR50 = MA(PMF, 100d) / MA(NMF, 100d); MR50.Name = "MR50";
            FormulaData MFI50 = 100d - 100d / (1d + MR50); MFI50.Name = "MFI50";
            // A flag is 1 when the oscillator is at or above 50, which happens when positive flow
            // in the window is at least as large as negative flow.
            FormulaData A5 = IF(MFI5 >= 50d, 1d, 0d); A5.Name = "A5";
            FormulaData A10 = IF(MFI10 >= 50d, 1d, 0d); A10.Name = "A10";
            FormulaData A15 = IF(MFI15 >= 50d, 1d, 0d); A15.Name = "A15";
            FormulaData A20 = IF(MFI20 >= 50d, 1d, 0d); A20.Name = "A20";
            FormulaData A25 = IF(MFI25 >= 50d, 1d, 0d); A25.Name = "A25";
            FormulaData A30 = IF(MFI30 >= 50d, 1d, 0d); A30.Name = "A30";
            FormulaData A35 = IF(MFI35 >= 50d, 1d, 0d); A35.Name = "A35";
            FormulaData A40 = IF(MFI40 >= 50d, 1d, 0d); A40.Name = "A40";
            FormulaData A45 = IF(MFI45 >= 50d, 1d, 0d); A45.Name = "A45";
            FormulaData A50 = IF(MFI50 >= 50d, 1d, 0d); A50.Name = "A50";
            // Sums the ten 0/1 flags and scales by 10, so the score runs from 0 to 100 in steps of
            // 10. For example, seven flags set gives 70.
            FormulaData _Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10d); _Total.Name = "Total";
            _Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar moving average of the score. It is drawn as its own line next to the raw
            // score.
            FormulaData TotalA = MA(_Total, 3d); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // A fixed scale of 0 to 110 split into 11 equal parts, so BandWidth is 110/11 = 10.
            FormulaData width = 11d; width.Name = "width";
            FormulaData lowest = 0d; lowest.Name = "lowest";
            FormulaData highest = 110d; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth from the top: band1 is 100, band2 is 90, and so on
            // down to band11 at 0. Changing width, lowest or highest moves every strip.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // The A50 strip lies between band1 and band2 (100 down to 90). When the flag is 1,
            // track1 is on the upper band and track2 on the lower; when it is 0 they swap. The
            // pair covers the same strip either way, but track1's level alone shows the flag.
            FormulaData track1_AR50 = IF(A50 == 1d, band1, band2); track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1d, band2, band1); track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills cover the same strip under opposite conditions, one for flag 1 and one for
            // flag 0. On each bar exactly one of them applies, so the strip shows one brush or the
            // other.
            FormulaData F_G_AR50 = FILLRGN(A50 == 1d, track1_AR50, track2_AR50); F_G_AR50.SetAttrs("Brush#70008000");
            FormulaData F_R_AR50 = FILLRGN(A50 == 0d, track1_AR50, track2_AR50); F_R_AR50.SetAttrs("Brush#70800000");
            // The same track-and-fill pattern repeats one strip lower for each shorter window. A45
            // uses 90 to 80, A40 uses 80 to 70, and so on downward.
            FormulaData track1_AR45 = IF(A45 == 1d, band2, band3); track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1d, band3, band2); track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData F_G_AR45 = FILLRGN(A45 == 1d, track1_AR45, track2_AR45); F_G_AR45.SetAttrs("Brush#70008000");
            FormulaData F_R_AR45 = FILLRGN(A45 == 0d, track1_AR45, track2_AR45); F_R_AR45.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1d, band3, band4); track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1d, band4, band3); track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData F_G_AR40 = FILLRGN(A40 == 1d, track1_AR40, track2_AR40); F_G_AR40.SetAttrs("Brush#70008000");
            FormulaData F_R_AR40 = FILLRGN(A40 == 0d, track1_AR40, track2_AR40); F_R_AR40.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1d, band4, band5); track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1d, band5, band4); track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData F_G_AR35 = FILLRGN(A35 == 1d, track1_AR35, track2_AR35); F_G_AR35.SetAttrs("Brush#70008000");
            FormulaData F_R_AR35 = FILLRGN(A35 == 0d, track1_AR35, track2_AR35); F_R_AR35.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1d, band5, band6); track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1d, band6, band5); track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData F_G_AR30 = FILLRGN(A30 == 1d, track1_AR30, track2_AR30); F_G_AR30.SetAttrs("Brush#70008000");
            FormulaData F_R_AR30 = FILLRGN(A30 == 0d, track1_AR30, track2_AR30); F_R_AR30.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1d, band6, band7); track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1d, band7, band6); track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData F_G_AR25 = FILLRGN(A25 == 1d, track1_AR25, track2_AR25); F_G_AR25.SetAttrs("Brush#70008000");
            FormulaData F_R_AR25 = FILLRGN(A25 == 0d, track1_AR25, track2_AR25); F_R_AR25.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1d, band7, band8); track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1d, band8, band7); track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData F_G_AR20 = FILLRGN(A20 == 1d, track1_AR20, track2_AR20); F_G_AR20.SetAttrs("Brush#70008000");
            FormulaData F_R_AR20 = FILLRGN(A20 == 0d, track1_AR20, track2_AR20); F_R_AR20.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1d, band8, band9); track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1d, band9, band8); track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData F_G_AR15 = FILLRGN(A15 == 1d, track1_AR15, track2_AR15); F_G_AR15.SetAttrs("Brush#70008000");
            FormulaData F_R_AR15 = FILLRGN(A15 == 0d, track1_AR15, track2_AR15); F_R_AR15.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1d, band9, band10); track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1d, band10, band9); track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData F_G_AR10 = FILLRGN(A10 == 1d, track1_AR10, track2_AR10); F_G_AR10.SetAttrs("Brush#70008000");
            FormulaData F_R_AR10 = FILLRGN(A10 == 0d, track1_AR10, track2_AR10); F_R_AR10.SetAttrs("Brush#70800000");
            // The shortest window, A5 (10-bar averages), gets the bottom strip from band10 at 10
            // down to band11 at 0.
            FormulaData track1_AR5 = IF(A5 == 1d, band10, band11); track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1d, band11, band10); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData F_G_AR5 = FILLRGN(A5 == 1d, track1_AR5, track2_AR5); F_G_AR5.SetAttrs("Brush#70008000");
            FormulaData F_R_AR5 = FILLRGN(A5 == 0d, track1_AR5, track2_AR5); F_R_AR5.SetAttrs("Brush#70800000");
            // Text display is turned off for all twenty track series so their values are not
            // labelled on the chart. The score and its average are not passed here.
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
            // Returns the score, its average, then four series per strip from top (A50) to bottom
            // (A5). The band lines, flags and oscillator series are not in the package, so they
            // show only through the tracks and fills.
            return new FormulaPackage(new FormulaData[] { _Total, TotalA, track1_AR50, track2_AR50, F_G_AR50, F_R_AR50, track1_AR45, track2_AR45, F_G_AR45, F_R_AR45, track1_AR40, track2_AR40, F_G_AR40, F_R_AR40, track1_AR35, track2_AR35, F_G_AR35, F_R_AR35, track1_AR30, track2_AR30, F_G_AR30, F_R_AR30, track1_AR25, track2_AR25, F_G_AR25, F_R_AR25, track1_AR20, track2_AR20, F_G_AR20, F_R_AR20, track1_AR15, track2_AR15, F_G_AR15, F_R_AR15, track1_AR10, track2_AR10, F_G_AR10, F_R_AR10, track1_AR5, track2_AR5, F_G_AR5, F_R_AR5, }, "");
        }

        /// <summary>
        /// The display name the platform shows for this indicator.
        /// </summary>
        public override string LongName { get { return @"Bands"; } }
        public override string Description { get { return @""; } }
    }
}
