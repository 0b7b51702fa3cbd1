/*
 * Builds a chart indicator made of twenty-one stacked two-colour strips, all derived from one
 * score that measures where the close sits in a price window. Run reads the bars through the
 * supplied provider and scores each bar between a ten-bar-back close and the bar's own high and
 * low. It smooths that score with weighted averages of 4, 8, …, 80 bars and turns each average
 * into a 0/1 flag. Each flag drives one horizontal strip drawn as two tracks plus two conditional
 * fills, and a bottom strip shows whether the count of positive flags rose or fell. All strips go
 * back in one package, top strip first.
 */
using System;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    /// <summary>
    /// Registers the formula under the HK user category; the class keeps no fields of its own, so
    /// every value it produces is built inside Run from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Coffee_4_Thru_80_Bands : FormulaBase
    {
        public  HK_Oracle_Bands_20_Coffee_4_Thru_80_Bands() : base() { }

        /// <summary>
        /// Rebuilds every series on each call and caches nothing between calls, so the package
        /// depends only on the provider passed in.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Stores the provider on the base before any price series such as CLOSE, HIGH or LOW
            // is read below, so all later series come from this provider's bars.
            DataProvider = DP;
            // Upper edge of the scoring window: the larger of the close ten bars back and this
            // bar's high. Because it includes HIGH, it is never below the current close.
            FormulaData MaxHigh = (MAX (REF (CLOSE, 10), HIGH));
            MaxHigh.Name = "MaxHigh";
            // Lower edge of the window: the smaller of the close ten bars back and this bar's low,
            // so it is never above the current close.
            FormulaData Min_Low = (MIN (REF (CLOSE, 10), LOW));
            Min_Low.Name = "MinLow";
            // Width of the window, never negative; it is zero only when both edges coincide, and
            // then the close must equal them too.
            FormulaData Rangeacess = ((MaxHigh - Min_Low));
            Rangeacess.Name = "Range";
            // Swaps a zero width for 0.0001 so the score below never divides by zero; in that case
            // the numerator is also zero, so the score comes out as 0.
            FormulaData Divisor = (IF (Rangeacess == 0, 0.0001, Rangeacess));
            Divisor.Name = "Divisor";
            // Equals (2·CLOSE − MinLow − MaxHigh) / range, so it runs from −1 with the close at
            // MinLow to +1 with the close at MaxHigh, and is 0 at the midpoint. Example: MaxHigh
            // 110, MinLow 100 and close 107 give (7 − 3) / 10 = 0.4.
            FormulaData Coffeeacess = (((CLOSE - Min_Low) - (MaxHigh - CLOSE)) / Divisor);
            Coffeeacess.Name = "Coffee";
            // Each flag Ak is 1 when the weighted moving average of the score over 4·k bars is
            // strictly positive and 0 otherwise, so an average of exactly zero counts as 0. A1
            // uses 4 bars, A10 uses 40 and A20 uses 80.
            FormulaData A1 = (IF ((WMA (Coffeeacess, 4) > 0), 1, 0));
            A1.Name = "A1";
            // Each step adds 4 bars to the averaging period, so the higher-numbered flags follow a
            // longer window of scores.
            FormulaData A2 = (IF ((WMA (Coffeeacess, 8) > 0), 1, 0));
            A2.Name = "A2";
            FormulaData A3 = (IF ((WMA (Coffeeacess, 12) > 0), 1, 0));
            A3.Name = "A3";
            FormulaData A4 = (IF ((WMA (Coffeeacess, 16) > 0), 1, 0));
            A4.Name = "A4";
            FormulaData A5 = (IF ((WMA (Coffeeacess, 20) > 0), 1, 0));
            A5.Name = "A5";
            FormulaData A6 = (IF ((WMA (Coffeeacess, 24) > 0), 1, 0));
            A6.Name = "A6";
            FormulaData A7 = (IF ((WMA (Coffeeacess, 28) > 0), 1, 0));
            A7.Name = "A7";
            FormulaData A8 = (IF ((WMA (Coffeeacess, 32) > 0), 1, 0));
            A8.Name = "A8";
            FormulaData A9 = (IF ((WMA (Coffeeacess, 36) > 0), 1, 0));
            A9.Name = "A9";
            FormulaData A10 = (IF ((WMA (Coffeeacess, 40) > 0), 1, 0));
            A10.Name = "A10";
            FormulaData A11 = (IF ((WMA (Coffeeacess, 44) > 0), 1, 0));
            A11.Name = "A11";
            FormulaData A12 = (IF ((WMA (Coffeeacess, 48) > 0), 1, 0));
            A12.Name = "A12";
            FormulaData A13 = (IF ((WMA (Coffeeacess, 52) > 0), 1, 0));
            A13.Name = "A13";
            FormulaData A14 = (IF ((WMA (Coffeeacess, 56) > 0), 1, 0));
            A14.Name = "A14";
            FormulaData A15 = (IF ((WMA (Coffeeacess, 60) > 0), 1, 0));
            A15.Name = "A15";
            FormulaData A16 = (IF ((WMA (Coffeeacess, 64) > 0), 1, 0));
            A16.Name = "A16";
            FormulaData A17 = (IF ((WMA (Coffeeacess, 68) > 0), 1, 0));
            A17.Name = "A17";
            FormulaData A18 = (IF ((WMA (Coffeeacess, 72) > 0), 1, 0));
            A18.Name = "A18";
            FormulaData A19 = (IF ((WMA (Coffeeacess, 76) > 0), 1, 0));
            A19.Name = "A19";
            FormulaData A20 = (IF ((WMA (Coffeeacess, 80) > 0), 1, 0));
            A20.Name = "A20";
            // Counts the flags that are 1, so Total ranges from 0 to 20. For example, it is 13
            // when 13 of the 20 averages are above zero. Below, it is read only through the
            // bar-to-bar comparison that drives the bottom strip.
            FormulaData Totalacess = (((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20);
            Totalacess.Name = "Total";
            // Line style for Total: width 3, drawn in black.
            Totalacess.SetAttrs ("Width3,ColorBlack");
            FormulaData TotalAacess = (MA (Totalacess, 5));
            TotalAacess.Name = "TotalA";
            TotalAacess.SetAttrs ("Width3,ColorRed");
            // The strip grid splits the span from lowest 0 to highest 42 into 21 equal steps, so
            // BandWidth below is (42 − 0) / 21 = 2.
            FormulaData width = (21);
            width.Name = "width";
            FormulaData lowest = (0);
            lowest.Name = "lowest";
            FormulaData highest = (42);
            highest.Name = "highest";
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            // Band levels step down from the top by BandWidth each time, so bandk = 42 − 2k: band1
            // = 40, band2 = 38, …, band20 = 2, band21 = 0. The strip for flag Ak lies between
            // band(21−k) and band(22−k).
            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            // For example, band10 is 42 − 20 = 22 and band11 is 20, the two edges of the A11
            // strip.
            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            FormulaData band12 = (band11 - BandWidth);
            band12.Name = "band12";
            FormulaData band13 = (band12 - BandWidth);
            band13.Name = "band13";
            FormulaData band14 = (band13 - BandWidth);
            band14.Name = "band14";
            FormulaData band15 = (band14 - BandWidth);
            band15.Name = "band15";
            FormulaData band16 = (band15 - BandWidth);
            band16.Name = "band16";
            FormulaData band17 = (band16 - BandWidth);
            band17.Name = "band17";
            FormulaData band18 = (band17 - BandWidth);
            band18.Name = "band18";
            FormulaData band19 = (band18 - BandWidth);
            band19.Name = "band19";
            FormulaData band20 = (band19 - BandWidth);
            band20.Name = "band20";
            FormulaData band21 = (band20 - BandWidth);
            band21.Name = "band21";
            // band22 falls one step below lowest, at −2, giving room for the Total strip under the
            // zero line, clear of the A1 strip that ends at 0.
            FormulaData band22 = (band21 - BandWidth);
            band22.Name = "band22";
            // Top strip, for the 80-bar flag A20, between 40 and 38. Both tracks always hold the
            // same two levels, and the flag only decides which one is track1. When A20 is 1,
            // track1 is 40 and track2 is 38; when it is 0 they swap.
            FormulaData track1_AR20 = (IF (A20 == 1, band1, band2));
            track1_AR20.Name = "track1_AR20";
            // Track line style: width 2, black.
            track1_AR20.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR20 = (IF (A20 == 1, band2, band1));
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs ("width2,ColorBlack");
            // Two fills cover the same strip with complementary conditions, A20 == 1 and A20 == 0.
            // Since a flag is only ever 0 or 1, exactly one brush applies on each bar, and the
            // strip's colour shows the flag's state bar by bar.
            FormulaData FILLRGN20 = (FILLRGN (A20 == 1, track1_AR20, track2_AR20));
            FILLRGN20.SetAttrs ("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN0_20 = (FILLRGN (A20 == 0, track1_AR20, track2_AR20));
            FILLRGN0_20.SetAttrs ("ExtendLR,Brush#FFFF0000");
            // Same pattern one step lower for A19, between 38 and 36. Every row down to A1 repeats
            // it with the band pair shifted down by 2 and the flag number reduced by 1.
            FormulaData track1_AR19 = (IF (A19 == 1, band2, band3));
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR19 = (IF (A19 == 1, band3, band2));
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN19 = (FILLRGN (A19 == 1, track1_AR19, track2_AR19));
            FILLRGN19.SetAttrs ("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN0_19 = (FILLRGN (A19 == 0, track1_AR19, track2_AR19));
            FILLRGN0_19.SetAttrs ("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = (IF (A18 == 1, band3, band4));
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR18 = (IF (A18 == 1, band4, band3));
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN18 = (FILLRGN (A18 == 1, track1_AR18, track2_AR18));
            FILLRGN18.SetAttrs ("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN0_18 = (FILLRGN (A18 == 0, track1_AR18, track2_AR18));
            FILLRGN0_18.SetAttrs ("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = (IF (A17 == 1, band4, band5));
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR17 = (IF (A17 == 1, band5, band4));
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN17 = (FILLRGN (A17 == 1, track1_AR17, track2_AR17));
            FILLRGN17.SetAttrs ("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN0_17 = (FILLRGN (A17 == 0, track1_AR17, track2_AR17));
            FILLRGN0_17.SetAttrs ("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = (IF (A16 == 1, band5, band6));
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR16 = (IF (A16 == 1, band6, band5));
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN16 = (FILLRGN (A16 == 1, track1_AR16, track2_AR16));
            FILLRGN16.SetAttrs ("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN0_16 = (FILLRGN (A16 == 0, track1_AR16, track2_AR16));
            FILLRGN0_16.SetAttrs ("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = (IF (A15 == 1, band6, band7));
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR15 = (IF (A15 == 1, band7, band6));
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN15 = (FILLRGN (A15 == 1, track1_AR15, track2_AR15));
            FILLRGN15.SetAttrs ("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN0_15 = (FILLRGN (A15 == 0, track1_AR15, track2_AR15));
            FILLRGN0_15.SetAttrs ("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = (IF (A14 == 1, band7, band8));
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR14 = (IF (A14 == 1, band8, band7));
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN14 = (FILLRGN (A14 == 1, track1_AR14, track2_AR14));
            FILLRGN14.SetAttrs ("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN0_14 = (FILLRGN (A14 == 0, track1_AR14, track2_AR14));
            FILLRGN0_14.SetAttrs ("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = (IF (A13 == 1, band8, band9));
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR13 = (IF (A13 == 1, band9, band8));
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN13 = (FILLRGN (A13 == 1, track1_AR13, track2_AR13));
            FILLRGN13.SetAttrs ("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN0_13 = (FILLRGN (A13 == 0, track1_AR13, track2_AR13));
            FILLRGN0_13.SetAttrs ("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = (IF (A12 == 1, band9, band10));
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR12 = (IF (A12 == 1, band10, band9));
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN12 = (FILLRGN (A12 == 1, track1_AR12, track2_AR12));
            FILLRGN12.SetAttrs ("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN0_12 = (FILLRGN (A12 == 0, track1_AR12, track2_AR12));
            FILLRGN0_12.SetAttrs ("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = (IF (A11 == 1, band10, band11));
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR11 = (IF (A11 == 1, band11, band10));
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN11 = (FILLRGN (A11 == 1, track1_AR11, track2_AR11));
            FILLRGN11.SetAttrs ("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN0_11 = (FILLRGN (A11 == 0, track1_AR11, track2_AR11));
            FILLRGN0_11.SetAttrs ("ExtendLR,Brush#FFFF0000");
            // From A10 downward the fills use a second pair of brushes, so the ten shorter
            // averages (4 to 40 bars) are coloured differently from the ten longer ones (44 to 80
            // bars). A10's strip spans band11 = 20 to band12 = 18.
            FormulaData track1_AR10 = (IF (A10 == 1, band11, band12));
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR10 = (IF (A10 == 1, band12, band11));
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN10 = (FILLRGN (A10 == 1, track1_AR10, track2_AR10));
            FILLRGN10.SetAttrs ("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN0_10 = (FILLRGN (A10 == 0, track1_AR10, track2_AR10));
            FILLRGN0_10.SetAttrs ("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = (IF (A9 == 1, band12, band13));
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR9 = (IF (A9 == 1, band13, band12));
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN9 = (FILLRGN (A9 == 1, track1_AR9, track2_AR9));
            FILLRGN9.SetAttrs ("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN0_9 = (FILLRGN (A9 == 0, track1_AR9, track2_AR9));
            FILLRGN0_9.SetAttrs ("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = (IF (A8 == 1, band13, band14));
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR8 = (IF (A8 == 1, band14, band13));
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN8 = (FILLRGN (A8 == 1, track1_AR8, track2_AR8));
            FILLRGN8.SetAttrs ("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN0_8 = (FILLRGN (A8 == 0, track1_AR8, track2_AR8));
            FILLRGN0_8.SetAttrs ("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = (IF (A7 == 1, band14, band15));
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR7 = (IF (A7 == 1, band15, band14));
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN7 = (FILLRGN (A7 == 1, track1_AR7, track2_AR7));
            FILLRGN7.SetAttrs ("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN0_7 = (FILLRGN (A7 == 0, track1_AR7, track2_AR7));
            FILLRGN0_7.SetAttrs ("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = (IF (A6 == 1, band15, band16));
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR6 = (IF (A6 == 1, band16, band15));
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN6 = (FILLRGN (A6 == 1, track1_AR6, track2_AR6));
            FILLRGN6.SetAttrs ("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN0_6 = (FILLRGN (A6 == 0, track1_AR6, track2_AR6));
            FILLRGN0_6.SetAttrs ("ExtendLR,Brush#FFFF00FF");
            // A5 (20-bar average) strip spans band16 = 10 to band17 = 8.
            FormulaData track1_AR5 = (IF (A5 == 1, band16, band17));
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR5 = (IF (A5 == 1, band17, band16));
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN5 = (FILLRGN (A5 == 1, track1_AR5, track2_AR5));
            FILLRGN5.SetAttrs ("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN0_5 = (FILLRGN (A5 == 0, track1_AR5, track2_AR5));
            FILLRGN0_5.SetAttrs ("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = (IF (A4 == 1, band17, band18));
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR4 = (IF (A4 == 1, band18, band17));
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN4 = (FILLRGN (A4 == 1, track1_AR4, track2_AR4));
            FILLRGN4.SetAttrs ("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN0_4 = (FILLRGN (A4 == 0, track1_AR4, track2_AR4));
            FILLRGN0_4.SetAttrs ("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = (IF (A3 == 1, band18, band19));
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR3 = (IF (A3 == 1, band19, band18));
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN3 = (FILLRGN (A3 == 1, track1_AR3, track2_AR3));
            FILLRGN3.SetAttrs ("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN0_3 = (FILLRGN (A3 == 0, track1_AR3, track2_AR3));
            FILLRGN0_3.SetAttrs ("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = (IF (A2 == 1, band19, band20));
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR2 = (IF (A2 == 1, band20, band19));
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN2 = (FILLRGN (A2 == 1, track1_AR2, track2_AR2));
            FILLRGN2.SetAttrs ("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN0_2 = (FILLRGN (A2 == 0, track1_AR2, track2_AR2));
            FILLRGN0_2.SetAttrs ("ExtendLR,Brush#FFFF00FF");
            // Lowest flag strip, for the 4-bar average A1, spans band20 = 2 to band21 = 0.
            FormulaData track1_AR1 = (IF (A1 == 1, band20, band21));
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR1 = (IF (A1 == 1, band21, band20));
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs ("width2,ColorBlack");
            FormulaData FILLRGN1 = (FILLRGN (A1 == 1, track1_AR1, track2_AR1));
            FILLRGN1.SetAttrs ("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN0_1 = (FILLRGN (A1 == 0, track1_AR1, track2_AR1));
            FILLRGN0_1.SetAttrs ("ExtendLR,Brush#FFFF00FF");
            // Extra strip from 0 to −2, driven by Total's direction rather than a single flag. The
            // first branch is taken when Total is at or above the previous bar's value, so an
            // unchanged count counts as rising. For example, 12 after 11 or after 12 takes the
            // first branch, and 12 after 13 takes the second.
            FormulaData track1_AR0 = (IF (Totalacess >= REF (Totalacess, 1), band21, band22));
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs ("width2,ColorBlack");
            FormulaData track2_AR0 = (IF (Totalacess >= REF (Totalacess, 1), band22, band21));
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs ("width2,ColorBlack");
            // The two conditions, >= and <, are complementary, like the == 1 and == 0 pair on the
            // flag rows, so one of the two brushes applies on each bar.
            FormulaData FILLRGN_0 = (FILLRGN (Totalacess >= REF (Totalacess, 1), track1_AR0, track2_AR0));
            FILLRGN_0.SetAttrs ("ExtendLR,Brush#FF00FF00");
            FormulaData FILLRGN0 = (FILLRGN (Totalacess < REF (Totalacess, 1), track1_AR0, track2_AR0));
            FILLRGN0.SetAttrs ("ExtendLR,Brush#FF800000");
            // Hides the text for every track series, two per strip across all 21 strips, 42 calls
            // in all; fills are not passed here.
            SETTEXTVISIBLE (track1_AR1, false);
            SETTEXTVISIBLE (track2_AR1, false);
            SETTEXTVISIBLE (track1_AR2, false);
            SETTEXTVISIBLE (track2_AR2, false);
            SETTEXTVISIBLE (track1_AR3, false);
            SETTEXTVISIBLE (track2_AR3, false);
            SETTEXTVISIBLE (track1_AR4, false);
            SETTEXTVISIBLE (track2_AR4, false);
            SETTEXTVISIBLE (track1_AR5, false);
            SETTEXTVISIBLE (track2_AR5, false);
            SETTEXTVISIBLE (track1_AR6, false);
            SETTEXTVISIBLE (track2_AR6, false);
            SETTEXTVISIBLE (track1_AR7, false);
            SETTEXTVISIBLE (track2_AR7, false);
            SETTEXTVISIBLE (track1_AR8, false);
            SETTEXTVISIBLE (track2_AR8, false);
            SETTEXTVISIBLE (track1_AR9, false);
            SETTEXTVISIBLE (track2_AR9, false);
            SETTEXTVISIBLE (track1_AR10, false);
            SETTEXTVISIBLE (track2_AR10, false);
            SETTEXTVISIBLE (track1_AR11, false);
            SETTEXTVISIBLE (track2_AR11, false);
            SETTEXTVISIBLE (track1_AR12, false);
            SETTEXTVISIBLE (track2_AR12, false);
            SETTEXTVISIBLE (track1_AR13, false);
            SETTEXTVISIBLE (track2_AR13, false);
            SETTEXTVISIBLE (track1_AR14, false);
            SETTEXTVISIBLE (track2_AR14, false);
            SETTEXTVISIBLE (track1_AR15, false);
            SETTEXTVISIBLE (track2_AR15, false);
            SETTEXTVISIBLE (track1_AR16, false);
            SETTEXTVISIBLE (track2_AR16, false);
            SETTEXTVISIBLE (track1_AR17, false);
            SETTEXTVISIBLE (track2_AR17, false);
            SETTEXTVISIBLE (track1_AR18, false);
            SETTEXTVISIBLE (track2_AR18, false);
            SETTEXTVISIBLE (track1_AR19, false);
            SETTEXTVISIBLE (track2_AR19, false);
            SETTEXTVISIBLE (track1_AR20, false);
            SETTEXTVISIBLE (track2_AR20, false);
            // The Total strip's tracks are hidden too, so every track placed in the package is
            // covered.
            SETTEXTVISIBLE (track1_AR0, false);
            SETTEXTVISIBLE (track2_AR0, false);
            // Returns 84 series: four per strip, running from the A20 strip at the top down to the
            // Total strip. Within each strip the order is track1, track2, the fill for the set
            // condition, then the fill for the cleared condition. A new strip would follow the
            // same four-item grouping.
            return new FormulaPackage (new FormulaData[] { track1_AR20, track2_AR20, FILLRGN20, FILLRGN0_20, track1_AR19, track2_AR19, FILLRGN19, FILLRGN0_19, track1_AR18, track2_AR18, FILLRGN18, FILLRGN0_18, track1_AR17, track2_AR17, FILLRGN17, FILLRGN0_17, track1_AR16, track2_AR16, FILLRGN16, FILLRGN0_16, track1_AR15, track2_AR15, FILLRGN15, FILLRGN0_15, track1_AR14, track2_AR14, FILLRGN14, FILLRGN0_14, track1_AR13, track2_AR13, FILLRGN13, FILLRGN0_13, track1_AR12, track2_AR12, FILLRGN12, FILLRGN0_12, track1_AR11, track2_AR11, FILLRGN11, FILLRGN0_11, track1_AR10, track2_AR10, FILLRGN10, FILLRGN0_10, track1_AR9, track2_AR9, FILLRGN9, FILLRGN0_9, track1_AR8, track2_AR8, FILLRGN8, FILLRGN0_8, track1_AR7, track2_AR7, FILLRGN7, FILLRGN0_7, track1_AR6, track2_AR6, FILLRGN6, FILLRGN0_6, track1_AR5, track2_AR5, FILLRGN5, FILLRGN0_5, track1_AR4, track2_AR4, FILLRGN4, FILLRGN0_4, track1_AR3, track2_AR3, FILLRGN3, FILLRGN0_3, track1_AR2, track2_AR2, FILLRGN2, FILLRGN0_2, track1_AR1, track2_AR1, FILLRGN1, FILLRGN0_1, track1_AR0, track2_AR0, FILLRGN_0, FILLRGN0 }, "");
        }

		/// <summary>
		/// Display name reported for the formula; Description returns an empty string.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
