/*
 * Builds a stacked strip chart of twenty breakout rows plus a trend row, recomputed from one data
 * provider on each Run call. For each window n from 4 to 80 bars in steps of 4, A marks bars where
 * C clears LLV(L, n) by more than two ATR(10), and B marks bars where C sits more than two ATR(10)
 * under HHV(H, n). The twenty latched AB states are summed into Total. Fixed levels from 40 down
 * to -2, two apart, give each window its own horizontal strip, with longer windows higher up, and
 * each strip is painted with one of two brushes depending on its A value on that bar. A bottom
 * strip is painted by whether Total held or rose versus the previous bar, or fell.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// Tags the class with the HK category.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_20_Close_Breakout_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Needs no setup beyond the base constructor; every series is rebuilt inside Run, so
        /// nothing carries over between calls.
        /// </summary>
        public HK_Oracle_Bands_20_Close_Breakout_4_Thru_80_Bands() : base()
        {

        }

        /// <summary>
        /// Computes everything from DP in one pass and returns only the drawable edges and fills.
        /// The statements depend on earlier ones: each band is derived from the band above it, each
        /// track from two bands, and each fill from a track pair. Reordering them breaks those
        /// references.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is read, so that C, L, H and the indicator calls below
            // are evaluated against DP.
            base.DataProvider = DP;
            // A1 is true where C exceeds the lowest L of the last 4 bars plus twice ATR(10).
            // Example: with a lowest L of 100 and an ATR of 1.5, C must be above 103.
            FormulaData A1 = (C > LLV(L, 4) + 2 * ATR(10)); A1.Name = "A1";
            // B1 mirrors A1 downward: it is true where C is below the highest H of the last 4 bars
            // minus twice ATR(10). With a highest H of 110 and an ATR of 1.5, C must be under 107.
            // When HHV minus LLV exceeds four ATR, a single bar can satisfy both A1 and B1.
            FormulaData B1 = (C < HHV(H, 4) - 2 * ATR(10)); B1.Name = "B1";
            // AB1 latches the more recent of the two signals. It is 1 while A1 fired more recently
            // than B1, and 0 otherwise. A bar where both fire gives equal counts and so gives 0,
            // the same as a bar where only B1 fires.
            FormulaData AB1 = IF(BARSSINCE(A1)<BARSSINCE(B1), 1, 0); AB1.Name = "AB1"; AB1.SetAttrs("Colorstick");

            // Each later block repeats the same three steps with the window grown by 4 bars, up to
            // 80 for A20. The ATR period stays at 10 and the multiplier stays at 2 throughout.
            FormulaData A2 = (C > LLV(L, 8) + 2 * ATR(10)); A2.Name = "A2";
            FormulaData B2 = (C < HHV(H, 8) - 2 * ATR(10)); B2.Name = "B2";
            FormulaData AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2), 1, 0); AB2.Name = "AB2"; AB2.SetAttrs("Colorstick");

            FormulaData A3 = (C > LLV(L, 12) + 2 * ATR(10)); A3.Name = "A3";
            FormulaData B3 = (C < HHV(H, 12) - 2 * ATR(10)); B3.Name = "B3";
            FormulaData AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3), 1, 0); AB3.Name = "AB3"; AB3.SetAttrs("Colorstick");

            FormulaData A4 = (C > LLV(L, 16) + 2 * ATR(10)); A4.Name = "A4";
            FormulaData B4 = (C < HHV(H, 16) - 2 * ATR(10)); B4.Name = "B4";
            FormulaData AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4), 1, 0); AB4.Name = "AB4"; AB4.SetAttrs("Colorstick");

            FormulaData A5 = (C > LLV(L, 20) + 2 * ATR(10)); A5.Name = "A5";
            FormulaData B5 = (C < HHV(H, 20) - 2 * ATR(10)); B5.Name = "B5";
            FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0); AB5.Name = "AB5"; AB5.SetAttrs("Colorstick");

            FormulaData A6 = (C > LLV(L, 24) + 2 * ATR(10)); A6.Name = "A6";
            FormulaData B6 = (C < HHV(H, 24) - 2 * ATR(10)); B6.Name = "B6";
            FormulaData AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6), 1, 0); AB6.Name = "AB6"; AB6.SetAttrs("Colorstick");

            FormulaData A7 = (C > LLV(L, 28) + 2 * ATR(10)); A7.Name = "A7";
            FormulaData B7 = (C < HHV(H, 28) - 2 * ATR(10)); B7.Name = "B7";
            FormulaData AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7), 1, 0); AB7.Name = "AB7"; AB7.SetAttrs("Colorstick");

            FormulaData A8 = (C > LLV(L, 32) + 2 * ATR(10)); A8.Name = "A8";
            FormulaData B8 = (C < HHV(H, 32) - 2 * ATR(10)); B8.Name = "B8";
            FormulaData AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8), 1, 0); AB8.Name = "AB8"; AB8.SetAttrs("Colorstick");

            FormulaData A9 = (C > LLV(L, 36) + 2 * ATR(10)); A9.Name = "A9";
            FormulaData B9 = (C < HHV(H, 36) - 2 * ATR(10)); B9.Name = "B9";
            FormulaData AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9), 1, 0); AB9.Name = "AB9"; AB9.SetAttrs("Colorstick");

            // Window 40 is the widest window whose strip uses the lower brush pair.
            FormulaData A10 = (C > LLV(L, 40) + 2 * ATR(10)); A10.Name = "A10";
            FormulaData B10 = (C < HHV(H, 40) - 2 * ATR(10)); B10.Name = "B10";
            FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0); AB10.Name = "AB10"; AB10.SetAttrs("Colorstick");

            // Window 44 is the first window drawn with the upper brush pair.
            FormulaData A11 = (C > LLV(L, 44) + 2 * ATR(10)); A11.Name = "A11";
            FormulaData B11 = (C < HHV(H, 44) - 2 * ATR(10)); B11.Name = "B11";
            FormulaData AB11 = IF(BARSSINCE(A11) < BARSSINCE(B11), 1, 0); AB11.Name = "AB11"; AB11.SetAttrs("Colorstick");

            FormulaData A12 = (C > LLV(L, 48) + 2 * ATR(10)); A12.Name = "A12";
            FormulaData B12 = (C < HHV(H, 48) - 2 * ATR(10)); B12.Name = "B12";
            FormulaData AB12 = IF(BARSSINCE(A12) < BARSSINCE(B12), 1, 0); AB12.Name = "AB12"; AB12.SetAttrs("Colorstick");

            FormulaData A13 = (C > LLV(L, 52) + 2 * ATR(10)); A13.Name = "A13";
            FormulaData B13 = (C < HHV(H, 52) - 2 * ATR(10)); B13.Name = "B13";
            FormulaData AB13 = IF(BARSSINCE(A13) < BARSSINCE(B13), 1, 0); AB13.Name = "AB13"; AB13.SetAttrs("Colorstick");

            FormulaData A14 = (C > LLV(L, 56) + 2 * ATR(10)); A14.Name = "A14";
            FormulaData B14 = (C < HHV(H, 56) - 2 * ATR(10)); B14.Name = "B14";
            FormulaData AB14 = IF(BARSSINCE(A14) < BARSSINCE(B14), 1, 0); AB14.Name = "AB14"; AB14.SetAttrs("Colorstick");

            FormulaData A15 = (C > LLV(L, 60) + 2 * ATR(10)); A15.Name = "A15";
            FormulaData B15 = (C < HHV(H, 60) - 2 * ATR(10)); B15.Name = "B15";
            FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0); AB15.Name = "AB15"; AB15.SetAttrs("Colorstick");

            FormulaData A16 = (C > LLV(L, 64) + 2 * ATR(10)); A16.Name = "A16";
            FormulaData B16 = (C < HHV(H, 64) - 2 * ATR(10)); B16.Name = "B16";
            FormulaData AB16 = IF(BARSSINCE(A16) < BARSSINCE(B16), 1, 0); AB16.Name = "AB16"; AB16.SetAttrs("Colorstick");

            FormulaData A17 = (C > LLV(L, 68) + 2 * ATR(10)); A17.Name = "A17";
            FormulaData B17 = (C < HHV(H, 68) - 2 * ATR(10)); B17.Name = "B17";
            FormulaData AB17 = IF(BARSSINCE(A17) < BARSSINCE(B17), 1, 0); AB17.Name = "AB17"; AB17.SetAttrs("Colorstick");

            FormulaData A18 = (C > LLV(L, 72) + 2 * ATR(10)); A18.Name = "A18";
            FormulaData B18 = (C < HHV(H, 72) - 2 * ATR(10)); B18.Name = "B18";
            FormulaData AB18 = IF(BARSSINCE(A18) < BARSSINCE(B18), 1, 0); AB18.Name = "AB18"; AB18.SetAttrs("Colorstick");

            FormulaData A19 = (C > LLV(L, 76) + 2 * ATR(10)); A19.Name = "A19";
            FormulaData B19 = (C < HHV(H, 76) - 2 * ATR(10)); B19.Name ="B19";
            FormulaData AB19 = IF(BARSSINCE(A19) < BARSSINCE(B19), 1, 0); AB19.Name ="AB19"; AB19.SetAttrs("Colorstick");

            // Window 80 is the widest; its strip is the top one, between levels 38 and 40.
            FormulaData A20 = (C > LLV(L, 80) + 2 * ATR(10)); A20.Name = "A20";
            FormulaData B20 = (C < HHV(H, 80) - 2 * ATR(10)); B20.Name = "B20";
            FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0); AB20.Name = "AB20"; AB20.SetAttrs("Colorstick");

      
            // Totals to look like high density oracle win/loss bar graph

            FormulaData Total = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20;
            // Total counts how many of the twenty AB states are 1 on each bar, so it ranges from 0
            // to 20. With 12 windows latched on A and 8 on B, it reads 12.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Five-bar simple moving average of Total. For example, totals of 10, 12, 14, 12 and
            // 12 average to 12.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // Create Band for oracle win/loss bar graph
            FormulaData width = 21; width.Name = "width";
            // lowest and highest fix the vertical span of the strip stack: 0 and 2 × 21 = 42.
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = width * 2; highest.Name = "highest";
            // BandWidth = (42 - 0) / 21 = 2, which is the height of one strip.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth from the one above: band1 = 40, band2 = 38, and in
            // general band k = 42 - 2k, through band21 = 0 and band22 = -2. The strip for window
            // 4k therefore lies between levels 2k - 2 and 2k.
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
            FormulaData band15 = band14 - BandWidth; band15.Name ="band15";
            FormulaData band16 = band15 - BandWidth; band16.Name ="band16";
            FormulaData band17 = band16 - BandWidth; band17.Name ="band17";
            FormulaData band18 = band17 - BandWidth; band18.Name ="band18";
            FormulaData band19 = band18 - BandWidth; band19.Name="band19";
            FormulaData band20 = band19 - BandWidth; band20.Name ="band20";
            FormulaData band21 = band20 - BandWidth; band21.Name ="band21";
            FormulaData band22 = band21 - BandWidth; band22.Name ="band22";

            // Need to organize the odd and even bands into proper order with out the P function
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            // Both tracks always sit on band1 and band2, at 40 and 38. A20 only swaps which of the
            // two series holds the upper level.
            FormulaData track2_AR20 = IF( A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart
            FormulaData zAB1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); zAB1.SetAttrs("ExtendLR,Brush#FF0000FF");
            // The two fills share the same edges and have complementary conditions, so one of them
            // paints the strip on a given bar. They test A20 on that bar itself, not the latched
            // AB20, so a bar with neither signal is painted the same as a bar where only B20
            // fired.
            FormulaData zAB0 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); zAB0.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            
            // Window 76 strip, between band2 and band3 (36 to 38). Same edge swap and paired fills
            // as the top strip.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart
            FormulaData zAB1_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); zAB1_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData zAB0_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19); zAB0_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Window 72 strip, 34 to 36.
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart
            FormulaData zAB1_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); zAB1_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData zAB0_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18); zAB0_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Window 68 strip, 32 to 34.
            FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart
            FormulaData zAB1_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); zAB1_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData zAB0_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17); zAB0_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Window 64 strip, 30 to 32.
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart
            FormulaData zAB1_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); zAB1_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData zAB0_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16); zAB0_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Window 60 strip, 28 to 30.
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart
            FormulaData zAB1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); zAB1_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData zAB0_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); zAB0_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Window 56 strip, 26 to 28.
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart
            FormulaData zAB1_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); zAB1_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData zAB0_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14); zAB0_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Window 52 strip, 24 to 26.
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart
            FormulaData zAB1_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); zAB1_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData zAB0_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); zAB0_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Window 48 strip, 22 to 24.
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart
            FormulaData zAB1_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); zAB1_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData zAB0_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12); zAB0_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Window 44 strip, 20 to 22. It is the last strip using the upper brush pair.
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart
            FormulaData zAB1_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); zAB1_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData zAB0_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11); zAB0_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Window 40 strip, 18 to 20. From this strip down to window 4, the two fills use a
            // different brush pair from the strips above.
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart, other colors darker when past 10 bars
            FormulaData zAB1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); zAB1_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData zAB0_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); zAB0_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Window 36 strip, 16 to 18.
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart, other colors darker when past 9 bars
            FormulaData zAB1_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); zAB1_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData zAB0_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9); zAB0_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Window 32 strip, 14 to 16.
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart, other colors darker when past 8 bars
            FormulaData zAB1_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); zAB1_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData zAB0_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); zAB0_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Window 28 strip, 12 to 14.
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart, other colors darker when past 7 bars
            FormulaData zAB1_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); zAB1_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData zAB0_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7); zAB0_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Window 24 strip, 10 to 12.
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart, other colors darker when past 6 bars
            FormulaData zAB1_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); zAB1_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData zAB0_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6); zAB0_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Window 20 strip, 8 to 10.
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart, other colors darker when past 5 bars
            FormulaData zAB1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); zAB1_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData zAB0_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); zAB0_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Window 16 strip, 6 to 8.
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart, other colors darker when past 4 bars
            FormulaData zAB1_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); zAB1_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData zAB0_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4); zAB0_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Window 12 strip, 4 to 6.
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart, other colors darker when past 3 bars
            FormulaData zAB1_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); zAB1_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData zAB0_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); zAB0_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Window 8 strip, 2 to 4.
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart, other colors darker when past 2 bars
            FormulaData zAB1_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); zAB1_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData zAB0_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2); zAB0_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Window 4 strip, 0 to 2, the lowest of the breakout strips.
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");

            // Select Oracle verdict we want to color in brighter colors at top of chart, other colors darker when past 1 bars
            FormulaData zAB1_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); zAB1_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData zAB0_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1); zAB0_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom strip, from 0 down to -2, follows Total rather than any single window.
            // Its edges swap on whether Total is at least its previous-bar value from REF(Total,
            // 1).
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(Total >= REF(Total,1 ), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // A tie counts as rising: a Total of 12 after 12 takes this brush, while 11 after 12
            // takes the brush below.
            FormulaData z2_AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); z2_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
            // The strict less-than makes this condition the exact complement of the one above, so
            // the two fills never paint the same bar.
            FormulaData z1_AR0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0); z1_AR0.SetAttrs("ExtendLR,Brush#FF800000");

            // Turn off data point labels for display group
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

            // Labels are hidden only for the track series; the fill series get no such call.
            SETTEXTVISIBLE(track1_AR0, false);
            // The package returned next holds 84 series, four per strip, listed from the top strip
            // down to the Total strip. Each group gives the two edges, then the A == 1 fill (or
            // the rising fill), then its complement. The AB series and Total are not themselves in
            // it.
            SETTEXTVISIBLE(track2_AR0, false);

            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, zAB1, zAB0
                , track1_AR19, track2_AR19, zAB1_AR19, zAB0_AR19
                , track1_AR18, track2_AR18, zAB1_AR18, zAB0_AR18
                , track1_AR17, track2_AR17, zAB1_AR17, zAB0_AR17
                , track1_AR16, track2_AR16, zAB1_AR16, zAB0_AR16
                , track1_AR15, track2_AR15, zAB1_AR15, zAB0_AR15
                , track1_AR14, track2_AR14, zAB1_AR14, zAB0_AR14
                , track1_AR13, track2_AR13, zAB1_AR13, zAB0_AR13
                , track1_AR12, track2_AR12, zAB1_AR12, zAB0_AR12
                , track1_AR11, track2_AR11, zAB1_AR11, zAB0_AR11
                , track1_AR10, track2_AR10, zAB1_AR10, zAB0_AR10
                , track1_AR9, track2_AR9, zAB1_AR9, zAB0_AR9
                , track1_AR8, track2_AR8, zAB1_AR8, zAB0_AR8
                , track1_AR7, track2_AR7, zAB1_AR7, zAB0_AR7
                , track1_AR6, track2_AR6, zAB1_AR6, zAB0_AR6
                , track1_AR5, track2_AR5, zAB1_AR5, zAB0_AR5
                , track1_AR4, track2_AR4, zAB1_AR4, zAB0_AR4
                , track1_AR3, track2_AR3, zAB1_AR3, zAB0_AR3
                , track1_AR2, track2_AR2, zAB1_AR2, zAB0_AR2
                , track1_AR1, track2_AR1, zAB1_AR1, zAB0_AR1 , track1_AR0, track2_AR0, z2_AR0, z1_AR0}, "");
        }

        /// <summary>
        /// Fixed label reported through the LongName override; it does not depend on DP.
        /// </summary>
        public override string LongName
        {
            get
            {
                return @"Bands";
            }
        }

        /// <summary>
        /// Fixed text reported through the Description override, independent of DP.
        /// </summary>
        public override string Description
        {
            get
            {
                return @"";
            }
        }
    }
}
