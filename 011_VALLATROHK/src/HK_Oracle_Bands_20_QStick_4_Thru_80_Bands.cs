/*
 * Builds a chart study that stacks horizontal colored strips: one strip for each of twenty
 * lookbacks, plus a bottom strip that tracks the direction of their combined count. For each
 * lookback from 4 to 80 bars, in steps of 4, it averages close minus open and turns the result
 * into a 0/1 flag, and it adds the twenty flags into a count from 0 to 20. Fixed levels 2 units
 * apart, running from 42 down to -2, give each flag its own strip, with the longest lookback at
 * the top. Each strip is drawn as two boundary lines and two fills with complementary conditions,
 * so on each bar only the brush changes to show the flag. All work happens in Run, which stores
 * the data provider before building any series.
 */
using FormulaBase = JalveVel.Edge.Scripting.FormulaBase;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
using FormulaPackage = JalveVel.Edge.Scripting.FormulaPackage;


using DataProvider = JalveVel.Edge.Scripting.DataProvider.IDataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the "LANDERA" category in the indicator picker.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_QStick_4_Thru_80_Bands : FormulaBase
    // Calculate ARs & generate graphics
    {
        /// <summary>
        /// Parameterless constructor that prepares no state; every series is built inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_QStick_4_Thru_80_Bands() { }
        /// <summary>
        /// Builds all series from the bar data on each call and returns only the track lines and
        /// fills, ordered from the top strip down to the bottom one.
        /// </summary>
        public override FormulaPackage Run(DataProvider DP)
        {
            // Runs before any series is built, so C, O and the base-class functions below are
            // computed against the provider passed in for this run.
            DataProvider = DP;  
            // A1 is 1 when the 4-bar average of close minus open is zero or positive, else 0.
            // Example: close minus open over the last 4 bars of +1, -3, +0.5 and +2 sums to 0.5,
            // the average is 0.125, and A1 is 1. An average of exactly 0 also gives 1.
            FormulaData A1 = IF(MA(C - O, 4) >= 0, 1, 0); A1.Name = "A1";
            // Each following flag repeats the same test with a window 4 bars longer, up to 80 bars
            // for A20. Every flag is strictly 0 or 1, and the == 1 and == 0 tests in the strip
            // rows depend on that.
            FormulaData A2 = IF(MA(C - O, 8) >= 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(MA(C - O, 12) >= 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(MA(C - O, 16) >= 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(MA(C - O, 20) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(MA(C - O, 24) >= 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(MA(C - O, 28) >= 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(MA(C - O, 32) >= 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(MA(C - O, 36) >= 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(MA(C - O, 40) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(MA(C - O, 44) >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(MA(C - O, 48) >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(MA(C - O, 52) >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(MA(C - O, 56) >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(MA(C - O, 60) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(MA(C - O, 64) >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(MA(C - O, 68) >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(MA(C - O, 72) >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(MA(C - O, 76) >= 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(MA(C - O, 80) >= 0, 1, 0); A20.Name = "A20";
            // Total counts how many of the twenty windows have a non-negative average, so it
            // ranges from 0 to 20. Example: if the 4 to 48 bar windows are non-negative and the
            // rest negative, flags A1 to A12 are 1 and Total is 12. Total drives the bottom strip.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs(    @"Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs(   @"Width3,ColorRed");
            //==============================
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 42;
            highest.Name = "highest";
            // BandWidth = (42 - 0) / 21 = 2, which is the height of every strip. Changing highest,
            // lowest or width moves all the levels below together.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            //-----
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            // Each level sits BandWidth below the previous one, so bandK = 42 - 2K: band1 = 40,
            // band2 = 38, and so on down to band21 = 0 and band22 = -2. That gives 22 levels
            // bounding 21 strips.
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth;
            band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth;
            band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth;
            band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth;
            band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth;
            band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth;
            band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth;
            band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth;
            band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth;
            band20.Name = "band20";
            FormulaData band21 = band20 - BandWidth;
            band21.Name = "band21";
            // band22 is used only by the bottom direction strip, so that strip lies below zero,
            // between 0 and -2.
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";
            //-----
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            // Top strip, between 40 and 38, belongs to the 80-bar flag A20. When A20 is 1, track1
            // takes the upper level 40; when A20 is 0, it takes the lower level 38.
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs( @"width2,ColorBlack");
            // Mirror of track1: track2 always takes the level track1 did not, so the pair bounds
            // the strip from 40 to 38 on every bar and only the two lines trade places.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs( @"width2,ColorBlack");
            // The two fills cover the same strip under complementary conditions, A20 == 1 and A20
            // == 0, so on each bar exactly one of them paints it. This holds only because A20 is
            // never anything but 0 or 1.
            FormulaData fill_0 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            // In each row of the first ten, the first fill carries the brush for the non-negative
            // state and the second fill carries the brush for the negative state.
            fill_0.SetAttrs(   @"ExtendLR,Brush#FF0000FF");
            FormulaData fill_1 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fill_1.SetAttrs(   @"ExtendLR,Brush#FFFF0000");
            //-----
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            // Next strip down, 38 to 36, uses the 76-bar flag A19. Each later row drops both
            // levels by one step and the flag index by one.
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_2 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            fill_2.SetAttrs(   @"ExtendLR,Brush#FF0000FF");
            FormulaData fill_3 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            fill_3.SetAttrs(   @"ExtendLR,Brush#FFFF0000");
            //-----
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            // Strip from 36 to 34, driven by the 72-bar flag A18.
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_4 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            fill_4.SetAttrs(   @"ExtendLR,Brush#FF0000FF");
            FormulaData fill_5 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            fill_5.SetAttrs(   @"ExtendLR,Brush#FFFF0000");
            //-----
            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            // Strip from 34 to 32, driven by the 68-bar flag A17.
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_6 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            fill_6.SetAttrs(   @"ExtendLR,Brush#FF0000FF");
            FormulaData fill_7 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            fill_7.SetAttrs(   @"ExtendLR,Brush#FFFF0000");
            //-----
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            // Strip from 32 to 30, driven by the 64-bar flag A16.
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_8 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            fill_8.SetAttrs(   @"ExtendLR,Brush#FF0000FF");
            FormulaData fill_9 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            fill_9.SetAttrs(   @"ExtendLR,Brush#FFFF0000");
            //-----
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            // Strip from 30 to 28, driven by the 60-bar flag A15.
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_10 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fill_10.SetAttrs(  @"ExtendLR,Brush#FF0000FF");
            FormulaData fill_11 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fill_11.SetAttrs(  @"ExtendLR,Brush#FFFF0000");
            //-----
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_12 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            fill_12.SetAttrs(  @"ExtendLR,Brush#FF0000FF");
            FormulaData fill_13 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            fill_13.SetAttrs(  @"ExtendLR,Brush#FFFF0000");
            //-----
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            // Strip from 24 to 22, driven by the 52-bar flag A13.
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_14 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            fill_14.SetAttrs(  @"ExtendLR,Brush#FF0000FF");
            FormulaData fill_15 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            fill_15.SetAttrs(  @"ExtendLR,Brush#FFFF0000");
            //-----
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_16 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            fill_16.SetAttrs(  @"ExtendLR,Brush#FF0000FF");
            FormulaData fill_17 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            fill_17.SetAttrs(  @"ExtendLR,Brush#FFFF0000");
            //-----
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            // Strip from 22 to 20, driven by the 44-bar flag A11. It is the last row that uses the
            // first brush pair.
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_18 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            fill_18.SetAttrs(  @"ExtendLR,Brush#FF0000FF");
            FormulaData fill_19 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            fill_19.SetAttrs(  @"ExtendLR,Brush#FFFF0000");
            //-----
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            // Strip from 20 to 18, driven by the 40-bar flag A10. From this row down to A1, the
            // fills use a second brush pair, so the ten shorter lookbacks are colored differently
            // from the ten longer ones.
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_20 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            // Same condition pattern as the rows above; only the brush values differ. The first
            // fill is for A10 == 1 and the second for A10 == 0.
            fill_20.SetAttrs(  @"ExtendLR,Brush#FF00FFFF");
            FormulaData fill_21 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fill_21.SetAttrs(  @"ExtendLR,Brush#FFFF00FF");
            //-----
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            // Strip from 18 to 16, driven by the 36-bar flag A9.
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_22 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            fill_22.SetAttrs(  @"ExtendLR,Brush#FF00FFFF");
            FormulaData fill_23 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            fill_23.SetAttrs(  @"ExtendLR,Brush#FFFF00FF");
            //-----
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_24 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            fill_24.SetAttrs(  @"ExtendLR,Brush#FF00FFFF");
            FormulaData fill_25 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            fill_25.SetAttrs(  @"ExtendLR,Brush#FFFF00FF");
            //-----
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_26 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            fill_26.SetAttrs(  @"ExtendLR,Brush#FF00FFFF");
            FormulaData fill_27 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            fill_27.SetAttrs(  @"ExtendLR,Brush#FFFF00FF");
            //-----
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_28 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            fill_28.SetAttrs(  @"ExtendLR,Brush#FF00FFFF");
            FormulaData fill_29 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            fill_29.SetAttrs(  @"ExtendLR,Brush#FFFF00FF");
            //-----
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            // Strip from 10 to 8, driven by the 20-bar flag A5.
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_30 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fill_30.SetAttrs(  @"ExtendLR,Brush#FF00FFFF");
            FormulaData fill_31 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fill_31.SetAttrs(  @"ExtendLR,Brush#FFFF00FF");
            //-----
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_32 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            fill_32.SetAttrs(  @"ExtendLR,Brush#FF00FFFF");
            FormulaData fill_33 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            fill_33.SetAttrs(  @"ExtendLR,Brush#FFFF00FF");
            //-----
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            // Strip from 6 to 4, driven by the 12-bar flag A3.
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_34 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            fill_34.SetAttrs(  @"ExtendLR,Brush#FF00FFFF");
            FormulaData fill_35 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            fill_35.SetAttrs(  @"ExtendLR,Brush#FFFF00FF");
            //-----
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            // Strip from 4 to 2, driven by the 8-bar flag A2.
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_36 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            fill_36.SetAttrs(  @"ExtendLR,Brush#FF00FFFF");
            FormulaData fill_37 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            fill_37.SetAttrs(  @"ExtendLR,Brush#FFFF00FF");
            //-----
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            // Lowest flag strip, from 2 to 0, driven by the 4-bar flag A1. Its lower edge is
            // shared with the top edge of the direction strip below.
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs( @"width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs( @"width2,ColorBlack");
            FormulaData fill_38 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            fill_38.SetAttrs(  @"ExtendLR,Brush#FF00FFFF");
            FormulaData fill_39 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            fill_39.SetAttrs(  @"ExtendLR,Brush#FFFF00FF");
            //-----
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            // Bottom strip, from 0 to -2, uses no flag. It compares Total with its value one bar
            // back, and track1 takes the upper level 0 when the count held or rose. Example: Total
            // going from 12 to 12 gives >= and selects 0; going from 12 to 11 selects -2.
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs( @"width2,ColorBlack");
            // Mirror of track1_AR0 under the same comparison, so the two lines always bound the
            // strip between 0 and -2.
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs( @"width2,ColorBlack");
            // The conditions >= and < are complements, so exactly one of fill_40 and fill_41
            // paints the bottom strip on any bar where both Total values exist. The comparison is
            // rebuilt in each call rather than shared.
            FormulaData fill_40 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
            // The bottom strip has its own brush pair, apart from both flag groups. The first
            // brush is for a held or rising count and the second for a falling one.
            fill_40.SetAttrs(  @"ExtendLR,Brush#FF00FF00");
            FormulaData fill_41 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
            fill_41.SetAttrs(  @"ExtendLR,Brush#FF800000");
            //==============================
            SETTEXTVISIBLE      (track1_AR1, false);
            // Turns text off for every track line: 42 calls, two per strip across all 21 strips.
            // No call is made for the fills.
            SETTEXTVISIBLE      (track2_AR1, false);
            SETTEXTVISIBLE      (track1_AR2, false);
            SETTEXTVISIBLE      (track2_AR2, false);
            SETTEXTVISIBLE      (track1_AR3, false);
            SETTEXTVISIBLE      (track2_AR3, false);
            SETTEXTVISIBLE      (track1_AR4, false);
            SETTEXTVISIBLE      (track2_AR4, false);
            SETTEXTVISIBLE      (track1_AR5, false);
            SETTEXTVISIBLE      (track2_AR5, false);
            SETTEXTVISIBLE      (track1_AR6, false);
            SETTEXTVISIBLE      (track2_AR6, false);
            SETTEXTVISIBLE      (track1_AR7, false);
            SETTEXTVISIBLE      (track2_AR7, false);
            SETTEXTVISIBLE      (track1_AR8, false);
            SETTEXTVISIBLE      (track2_AR8, false);
            SETTEXTVISIBLE      (track1_AR9, false);
            SETTEXTVISIBLE      (track2_AR9, false); 
            SETTEXTVISIBLE      (track1_AR10, false);
            SETTEXTVISIBLE      (track2_AR10, false);
            SETTEXTVISIBLE      (track1_AR11, false);
            SETTEXTVISIBLE      (track2_AR11, false);
            SETTEXTVISIBLE      (track1_AR12, false);
            SETTEXTVISIBLE      (track2_AR12, false);
            SETTEXTVISIBLE      (track1_AR13, false);
            SETTEXTVISIBLE      (track2_AR13, false);
            SETTEXTVISIBLE      (track1_AR14, false);
            SETTEXTVISIBLE      (track2_AR14, false);
            SETTEXTVISIBLE      (track1_AR15, false);
            SETTEXTVISIBLE      (track2_AR15, false);
            SETTEXTVISIBLE      (track1_AR16, false);
            SETTEXTVISIBLE      (track2_AR16, false);
            SETTEXTVISIBLE      (track1_AR17, false);
            SETTEXTVISIBLE      (track2_AR17, false);
            SETTEXTVISIBLE      (track1_AR18, false);
            SETTEXTVISIBLE      (track2_AR18, false);
            SETTEXTVISIBLE      (track1_AR19, false);
            SETTEXTVISIBLE      (track2_AR19, false);
            SETTEXTVISIBLE      (track1_AR20, false);
            SETTEXTVISIBLE      (track2_AR20, false);
            SETTEXTVISIBLE      (track1_AR0, false);
            SETTEXTVISIBLE      (track2_AR0, false);
            // The package lists strips from the top strip down to the bottom one. Each strip
            // contributes its two tracks followed by its two fills, 84 series in all. The flags,
            // Total, BandWidth and the levels are not listed, so they reach the chart only through
            // the tracks and fills built from them.
            return new FormulaPackage(new FormulaData[] {
                track1_AR20, track2_AR20, fill_0, fill_1, 
                track1_AR19, track2_AR19, fill_2, fill_3, 
                track1_AR18, track2_AR18, fill_4, fill_5, 
                track1_AR17, track2_AR17, fill_6, fill_7, 
                track1_AR16, track2_AR16, fill_8, fill_9, 
                track1_AR15, track2_AR15, 
                fill_10, fill_11, 
                track1_AR14, track2_AR14, 
                fill_12, fill_13, 
                track1_AR13, track2_AR13, 
                fill_14, fill_15, 
                track1_AR12, track2_AR12, 
                fill_16, fill_17, 
                track1_AR11, track2_AR11, 
                fill_18, fill_19, 
                track1_AR10, track2_AR10, 
                fill_20, 
                fill_21, 
                track1_AR9, track2_AR9, 
                fill_22, fill_23, 
                track1_AR8, track2_AR8, 
                fill_24, fill_25, 
                track1_AR7, track2_AR7, fill_26, fill_27, 
                track1_AR6, track2_AR6, fill_28, fill_29, 
                track1_AR5, track2_AR5, fill_30, fill_31, 
                track1_AR4, track2_AR4, fill_32, fill_33, 
                track1_AR3, track2_AR3, fill_34, fill_35, 
                track1_AR2, track2_AR2, fill_36, fill_37, 
                track1_AR1, track2_AR1, fill_38, fill_39, 
                track1_AR0, track2_AR0, fill_40, fill_41}, ""); 
        }
        /// <summary>
        /// Short name returned to the host for this study.
        /// </summary>
        public override string LongName
        {
            // A fixed string, independent of the class name.
            get { return "Bands"; }
        }
        /// <summary>
        /// Description text returned to the host.
        /// </summary>
        public override string Description
        {
             // Returns an empty string, so no description text is supplied.
             get { return ""; }
        }
    }
}
