/*
 * Paints a stack of horizontal strips that show, for twenty lookbacks of 4 to 80 bars in steps of
 * 4, whether price made a net rise or a net fall, plus one strip for whether the count of rises
 * went up. Run builds every series in dependency order: rounded efficiency ratios from closes,
 * 1-or-0 sign flags, their sum Total, a fixed grid of band levels, then two boundary tracks and
 * two conditional fills per strip. The 80-bar strip sits on top and the 4-bar strip at the bottom.
 * Only tracks and fills are returned.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    /// <summary>
    /// Places this formula in the HK user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Kaufman_Efficiency_Ratio_4_Thru_80_Bands : FormulaBase {
        /// <summary>
        /// Takes no settings: the lookbacks, band levels and styles are all fixed inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_Kaufman_Efficiency_Ratio_4_Thru_80_Bands() { }

        /// <summary>
        /// Builds and returns every series for the given provider; all series are locals created
        /// inside this call, so repeated calls share nothing except the stored provider.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // The provider is stored on the base class before any series is built, because CLOSE,
            // REF, SUM and the other helpers used below are inherited from that base.
            DataProvider = DP;

            // Net change over 4 bars: today's close minus the close 4 bars back. With closes 10,
            // 11, 10, 12, 13 (oldest first) it is 13 - 10 = 3. Positive means a net rise and
            // negative a net fall.
            FormulaData Netchg1 = CLOSE - REF(CLOSE, 4); Netchg1.Name = "Netchg1";
            // Path length over the same span: the sum of the absolute one-bar changes over the
            // last 4 bars. A 4-bar SUM of these changes covers exactly the 4 steps between the
            // close 4 bars back and today, so it matches Netchg1. For the closes above it is 1 + 1
            // + 2 + 1 = 5.
            FormulaData SumChg1 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 4); SumChg1.Name = "SumChg1";
            // Efficiency ratio, rounded to 2 decimals. The net change can never be larger in size
            // than the sum of the step sizes, so the ratio lies between -1 and 1. For the example
            // 3 / 5 = 0.60; a steady climb gives 1.00 and a steady slide -1.00. Only its sign is
            // used further on.
            FormulaData KER1 = ROUND((Netchg1 / SumChg1), 2); KER1.Name = "KER1";

            // Same three steps with an 8-bar window. Each block from here to the 80-bar one
            // repeats the pattern with the lookback raised by 4; the REF offset and the SUM length
            // must stay equal, or the net change and the path length would cover different spans.
            FormulaData Netchg2 = CLOSE - REF(CLOSE, 8); Netchg2.Name = "Netchg2";
            // The one-bar change series is built again in each block; only the SUM length differs
            // from block to block.
            FormulaData SumChg2 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 8); SumChg2.Name = "SumChg2";
            FormulaData KER2 = ROUND((Netchg2 / SumChg2), 2); KER2.Name = "KER2";

            // 12-bar block, the third; the block number times 4 always gives its lookback.
            FormulaData Netchg3 = CLOSE - REF(CLOSE, 12); Netchg3.Name = "Netchg3";
            FormulaData SumChg3 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 12); SumChg3.Name = "SumChg3";
            FormulaData KER3 = ROUND((Netchg3 / SumChg3), 2); KER3.Name = "KER3";

            FormulaData Netchg4 = CLOSE - REF(CLOSE, 16); Netchg4.Name = "Netchg4";
            FormulaData SumChg4 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 16); SumChg4.Name = "SumChg4";
            FormulaData KER4 = ROUND((Netchg4 / SumChg4), 2); KER4.Name = "KER4";

            // 20-bar block, the fifth of twenty.
            FormulaData Netchg5 = CLOSE - REF(CLOSE, 20); Netchg5.Name = "Netchg5";
            FormulaData SumChg5 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 20); SumChg5.Name = "SumChg5";
            FormulaData KER5 = ROUND((Netchg5 / SumChg5), 2); KER5.Name = "KER5";

            FormulaData Netchg6 = CLOSE - REF(CLOSE, 24); Netchg6.Name = "Netchg6";
            FormulaData SumChg6 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 24); SumChg6.Name = "SumChg6";
            FormulaData KER6 = ROUND((Netchg6 / SumChg6), 2); KER6.Name = "KER6";

            FormulaData Netchg7 = CLOSE - REF(CLOSE, 28); Netchg7.Name = "Netchg7";
            FormulaData SumChg7 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 28); SumChg7.Name = "SumChg7";
            FormulaData KER7 = ROUND((Netchg7 / SumChg7), 2); KER7.Name = "KER7";

            FormulaData Netchg8 = CLOSE - REF(CLOSE, 32); Netchg8.Name = "Netchg8";
            FormulaData SumChg8 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 32); SumChg8.Name = "SumChg8";
            FormulaData KER8 = ROUND((Netchg8 / SumChg8), 2); KER8.Name = "KER8";

            FormulaData Netchg9 = CLOSE - REF(CLOSE, 36); Netchg9.Name = "Netchg9";
            FormulaData SumChg9 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 36); SumChg9.Name = "SumChg9";
            FormulaData KER9 = ROUND((Netchg9 / SumChg9), 2); KER9.Name = "KER9";

            // 40-bar block, the tenth; blocks 1 to 10 drive the lower ten flag strips.
            FormulaData Netchg10 = CLOSE - REF(CLOSE, 40); Netchg10.Name = "Netchg10";
            FormulaData SumChg10 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 40); SumChg10.Name = "SumChg10";
            FormulaData KER10 = ROUND((Netchg10 / SumChg10), 2); KER10.Name = "KER10";

            // 44-bar block, the eleventh; blocks 11 to 20 drive the upper ten flag strips.
            FormulaData Netchg11 = CLOSE - REF(CLOSE, 44); Netchg11.Name = "Netchg11";
            FormulaData SumChg11 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 44); SumChg11.Name = "SumChg11";
            FormulaData KER11 = ROUND((Netchg11 / SumChg11), 2); KER11.Name = "KER11";

            FormulaData Netchg12 = CLOSE - REF(CLOSE, 48); Netchg12.Name = "Netchg12";
            FormulaData SumChg12 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 48); SumChg12.Name = "SumChg12";
            FormulaData KER12 = ROUND((Netchg12 / SumChg12), 2); KER12.Name = "KER12";

            FormulaData Netchg13 = CLOSE - REF(CLOSE, 52); Netchg13.Name = "Netchg13";
            FormulaData SumChg13 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 52); SumChg13.Name = "SumChg13";
            FormulaData KER13 = ROUND((Netchg13 / SumChg13), 2); KER13.Name = "KER13";

            FormulaData Netchg14 = CLOSE - REF(CLOSE, 56); Netchg14.Name = "Netchg14";
            FormulaData SumChg14 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 56); SumChg14.Name = "SumChg14";
            FormulaData KER14 = ROUND((Netchg14 / SumChg14), 2); KER14.Name = "KER14";

            FormulaData Netchg15 = CLOSE - REF(CLOSE, 60); Netchg15.Name = "Netchg15";
            FormulaData SumChg15 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 60); SumChg15.Name = "SumChg15";
            FormulaData KER15 = ROUND((Netchg15 / SumChg15), 2); KER15.Name = "KER15";

            FormulaData Netchg16 = CLOSE - REF(CLOSE, 64); Netchg16.Name = "Netchg16";
            FormulaData SumChg16 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 64); SumChg16.Name = "SumChg16";
            FormulaData KER16 = ROUND((Netchg16 / SumChg16), 2); KER16.Name = "KER16";

            FormulaData Netchg17 = CLOSE - REF(CLOSE, 68); Netchg17.Name = "Netchg17";
            FormulaData SumChg17 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 68); SumChg17.Name = "SumChg17";
            FormulaData KER17 = ROUND((Netchg17 / SumChg17), 2); KER17.Name = "KER17";

            FormulaData Netchg18 = CLOSE - REF(CLOSE, 72); Netchg18.Name = "Netchg18";
            FormulaData SumChg18 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 72); SumChg18.Name = "SumChg18";
            FormulaData KER18 = ROUND((Netchg18 / SumChg18), 2); KER18.Name = "KER18";

            FormulaData Netchg19 = CLOSE - REF(CLOSE, 76); Netchg19.Name = "Netchg19";
            FormulaData SumChg19 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 76); SumChg19.Name = "SumChg19";
            FormulaData KER19 = ROUND((Netchg19 / SumChg19), 2); KER19.Name = "KER19";

            // Longest window: the 80-bar ratio needs 81 closes in all, the most of any block.
            FormulaData Netchg20 = CLOSE - REF(CLOSE, 80); Netchg20.Name = "Netchg20";
            FormulaData SumChg20 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 80); SumChg20.Name = "SumChg20";
            FormulaData KER20 = ROUND((Netchg20 / SumChg20), 2); KER20.Name = "KER20";

            // Sign flag: 1 when the ratio is zero or above, 0 when below. Zero counts as a rise,
            // so a close equal to the one 4 bars back sets the flag. Because of the rounding, a
            // ratio such as -0.004 becomes 0.00 and also gives 1.
            FormulaData A1 = IF(KER1 >= 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(KER2 >= 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(KER3 >= 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(KER4 >= 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(KER5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(KER6 >= 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(KER7 >= 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(KER8 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(KER9 >= 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(KER10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(KER11 >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(KER12 >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(KER13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(KER14 >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(KER15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(KER16 >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(KER17 >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(KER18 >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(KER19 >= 0, 1, 0); A19.Name = "A19";
            // A20 comes from the 80-bar ratio and drives the top strip; the flags map to strips in
            // reverse order of their number.
            FormulaData A20 = IF(KER20 >= 0, 1, 0); A20.Name = "A20";

            // Count of lookbacks whose ratio is not negative, from 0 to 20. If the ten shortest
            // windows show net rises and the ten longest show net falls, Total is 10. It reaches
            // the chart only through the bottom strip, by its change from the previous bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar moving average of Total; Totals of 10, 12, 14, 16 and 18 give 14.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The grid splits the range from lowest to highest into width equal slices.
            FormulaData width = (FormulaData)21; width.Name = "width";
            FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)42; highest.Name = "highest";
            // (42 - 0) / 21 = 2, so each strip is 2 units tall.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Levels step down from highest by BandWidth each time, so band k = 42 - 2k: band1 is
            // 40, band20 is 2 and band21 is 0. Changing width, lowest or highest rescales every
            // strip, but the count of levels stays fixed at 22 here.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            // band22 is -2, one slice below lowest, which gives room for the extra Total strip
            // under the twenty flag strips.
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";

            // Top strip, for A20, between band1 (40) and band2 (38). When A20 is 1 the first track
            // takes the upper level and the second the lower; when it is 0 they swap. Either way
            // the pair spans the same 2-unit strip, so only the order of its edges follows the
            // flag.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // The two fills test A20 == 1 and A20 == 0, and A20 can only be 1 or 0, so on each bar
            // exactly one of them paints the strip, each with its own brush.
            FormulaData FillUp_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FillUp_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillDn_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FillDn_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Strip for A19, one slice lower, between band2 and band3. In general flag A_k uses
            // band(21 - k) and band(22 - k): A19 gives band2 and band3, and A1 gives band20 and
            // band21.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            FillUp_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillDn_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            FillDn_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each block below repeats the same four series for the next flag down, with both
            // levels one slice lower.
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            FillUp_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillDn_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            FillDn_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            FillUp_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillDn_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            FillDn_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A16 strip, between band5 (32) and band6 (30), from the 64-bar ratio.
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            FillUp_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillDn_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            FillDn_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FillUp_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillDn_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FillDn_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A14 strip, between band7 (28) and band8 (26).
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            FillUp_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillDn_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            FillDn_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A13 strip, between band8 (26) and band9 (24); as in every block, the second track
            // takes whichever of the two levels the first one did not.
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            FillUp_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillDn_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            FillDn_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            FillUp_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillDn_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            FillDn_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A11, from the 44-bar ratio, is the last strip that uses the first brush pair.
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            FillUp_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillDn_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            FillDn_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");

            // From A10 down to A1 the fills switch to a second brush pair, so the ten shorter
            // lookbacks look different from the ten longer ones. The rule is unchanged: the first
            // brush of the pair when the flag is 1, the second when it is 0.
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FillUp_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillDn_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FillDn_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            FillUp_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillDn_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            FillDn_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            FillUp_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillDn_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            FillDn_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            FillUp_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillDn_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            FillDn_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A6 strip, between band15 (12) and band16 (10), from the 24-bar ratio.
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            FillUp_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillDn_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            FillDn_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FillUp_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillDn_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FillDn_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A4 strip, between band17 (8) and band18 (6), from the 16-bar ratio.
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            FillUp_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillDn_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            FillDn_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            FillUp_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillDn_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            FillDn_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            FillUp_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillDn_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            FillDn_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Lowest flag strip, for the 4-bar ratio, between band20 (2) and band21 (0), the
            // lowest level of the grid.
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData FillUp_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            FillUp_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillDn_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            FillDn_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Extra strip between band21 (0) and band22 (-2). It is driven by Total against its
            // value one bar earlier, not by a single flag. A tie counts as up: Total going from 12
            // to 12 picks the same track order as 12 to 13.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // The up fill uses >= and the down fill uses <, so wherever both Total values exist
            // exactly one of the two applies. This pair has a third set of brushes of its own.
            FormulaData FillUp = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
            FillUp.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData FillDn = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
            FillDn.SetAttrs("ExtendLR,Brush#FF800000");

            // Turns off text display for all 42 track series, two for each of the 21 strips; the
            // fills are not passed to SETTEXTVISIBLE.
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);

            // Returns the series strip by strip, from the A20 strip at the top down to the Total
            // strip, each as its two tracks followed by its up and down fills. Ratios, flags,
            // Total, TotalA and the band levels are not in the list. Any strip that is added or
            // removed needs its four series changed here as well.
            return new FormulaPackage(
                new[] {
                    track1_AR20, track2_AR20, FillUp_AR20, FillDn_AR20,
                    track1_AR19, track2_AR19, FillUp_AR19, FillDn_AR19,
                    track1_AR18, track2_AR18, FillUp_AR18, FillDn_AR18,
                    track1_AR17, track2_AR17, FillUp_AR17, FillDn_AR17,
                    track1_AR16, track2_AR16, FillUp_AR16, FillDn_AR16,
                    track1_AR15, track2_AR15, FillUp_AR15, FillDn_AR15,
                    track1_AR14, track2_AR14, FillUp_AR14, FillDn_AR14,
                    track1_AR13, track2_AR13, FillUp_AR13, FillDn_AR13,
                    track1_AR12, track2_AR12, FillUp_AR12, FillDn_AR12,
                    track1_AR11, track2_AR11, FillUp_AR11, FillDn_AR11,
                    track1_AR10, track2_AR10, FillUp_AR10, FillDn_AR10,
                    track1_AR9, track2_AR9, FillUp_AR9, FillDn_AR9,
                    track1_AR8, track2_AR8, FillUp_AR8, FillDn_AR8,
                    track1_AR7, track2_AR7, FillUp_AR7, FillDn_AR7,
                    track1_AR6, track2_AR6, FillUp_AR6, FillDn_AR6,
                    track1_AR5, track2_AR5, FillUp_AR5, FillDn_AR5,
                    track1_AR4, track2_AR4, FillUp_AR4, FillDn_AR4,
                    track1_AR3, track2_AR3, FillUp_AR3, FillDn_AR3,
                    track1_AR2, track2_AR2, FillUp_AR2, FillDn_AR2,
                    track1_AR1, track2_AR1, FillUp_AR1, FillDn_AR1,
                    track1_AR0, track2_AR0, FillUp, FillDn
                }, "");
        }

        /// <summary>
        /// Returns the fixed text Bands.
        /// </summary>
        public override string LongName => "Bands";
        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description => "";
    }
}
