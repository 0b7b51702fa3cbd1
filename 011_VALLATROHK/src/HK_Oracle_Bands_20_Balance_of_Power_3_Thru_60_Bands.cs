/*
 * Computes a per-bar balance-of-power value from open, high, low and close. It smooths that value
 * with twenty exponential averages, of periods 3 to 60 in steps of 3, and turns each average into
 * a 1 or 0 flag by its sign. Run stacks these flags as twenty horizontal strips, each made of two
 * lines and two filled regions, with the shortest period at the bottom and the longest at the top.
 * Below them it adds one more strip, driven by whether the count of positive flags rose or fell
 * from the previous bar. The band levels are constants, so every strip sits at the same height on
 * every bar, and Run builds everything in one pass with no state kept between calls.
 */
#region Using declarations
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
#endregion


namespace VALLATRO.HK
{
	using JalveVel.Edge;

	/// <summary>
	/// Formula listed under the HK category; the host calls Run with a data provider and draws the
	/// series in the returned package.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_Balance_of_Power_3_Thru_60_Bands : FormulaBase
    {
        /// <summary>
        /// Takes no settings; every period, level and brush is a constant inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_Balance_of_Power_3_Thru_60_Bands() : base()
        { 
        }

        /// <summary>
        /// Builds the series in a fixed order: flags, then band levels, then the tracks and fills
        /// for each row, and finally the hidden text. It returns them all as one package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        { 
            // Stored before any price series is used below.
            DataProvider = DP;

            // Bar range with a floor: when high equals low, the divisor becomes 0.00001 instead of
            // zero, so the six ratios below stay finite. For ordinary bars, open and close lie
            // within the range, so on such a bar every numerator is 0 and BOP comes out 0.
            var THL = IF(H - L == 0, 0.00001, H - L); THL.Name = "THL";
            // When open and close lie within the bar's range, each of these four ratios is between
            // 0 and 1, and each bullish/bearish pair adds up to 1.
            var BuRBoO = (((H - O) / THL)); BuRBoO.Name = "BuRBoO";
            var BeRBoO = (((O - L) / THL)); BeRBoO.Name = "BeRBoO";
            var BuRBoC = (((C - L) / THL)); BuRBoC.Name = "BuRBoC";
            var BeRBoC = (((H - C) / THL)); BeRBoC.Name = "BeRBoC";
            // Body ratio split by direction, so at most one of the pair is nonzero on a bar. When
            // close equals open, the bearish side is also 0, because O - C is 0.
            var BuRBoOC = (IF(C > O, (((C - O) / THL)), 0)); BuRBoOC.Name = "BuRBoOC";
            var BeRBoOC = (IF(C > O, 0, (((O - C) / THL)))); BeRBoOC.Name = "BeRBoOC";
            // The terms cancel, so BOP equals (C - O) / THL, a value from -1 to 1. Example: O 10,
            // H 12, L 9, C 11 gives THL 3, bullish terms 2/3, 2/3 and 1/3, and bearish terms 1/3,
            // 1/3 and 0. That makes BOP 5/9 - 2/9 = 1/3, the same as (11 - 10) / 3.
            var BOP = ((BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3); BOP.Name = "BOP";
            // Each flag is 1 when the EMA of BOP over its period is zero or above, and 0
            // otherwise, so an average of exactly zero counts as positive. A1 uses the fastest
            // period (3) and A20 the slowest (60), and each flag gets its own strip below.
            var A1 = (IF((EMA(BOP, 3)) >= 0, 1, 0)); A1.Name = "A1";
            var A2 = (IF((EMA(BOP, 6)) >= 0, 1, 0)); A2.Name = "A2";
            var A3 = (IF((EMA(BOP, 9)) >= 0, 1, 0)); A3.Name = "A3";
            var A4 = (IF((EMA(BOP, 12)) >= 0, 1, 0)); A4.Name = "A4";
            var A5 = (IF((EMA(BOP, 15)) >= 0, 1, 0)); A5.Name = "A5";
            var A6 = (IF((EMA(BOP, 18)) >= 0, 1, 0)); A6.Name = "A6";
            var A7 = (IF((EMA(BOP, 21)) >= 0, 1, 0)); A7.Name = "A7";
            var A8 = (IF((EMA(BOP, 24)) >= 0, 1, 0)); A8.Name = "A8";
            var A9 = (IF((EMA(BOP, 27)) >= 0, 1, 0)); A9.Name = "A9";
            var A10 = (IF((EMA(BOP, 30)) >= 0, 1, 0)); A10.Name = "A10";
            var A11 = (IF((EMA(BOP, 33)) >= 0, 1, 0)); A11.Name = "A11";
            var A12 = (IF((EMA(BOP, 36)) >= 0, 1, 0)); A12.Name = "A12";
            var A13 = (IF((EMA(BOP, 39)) >= 0, 1, 0)); A13.Name = "A13";
            var A14 = (IF((EMA(BOP, 42)) >= 0, 1, 0)); A14.Name = "A14";
            var A15 = (IF((EMA(BOP, 45)) >= 0, 1, 0)); A15.Name = "A15";
            var A16 = (IF((EMA(BOP, 48)) >= 0, 1, 0)); A16.Name = "A16";
            var A17 = (IF((EMA(BOP, 51)) >= 0, 1, 0)); A17.Name = "A17";
            var A18 = (IF((EMA(BOP, 54)) >= 0, 1, 0)); A18.Name = "A18";
            var A19 = (IF((EMA(BOP, 57)) >= 0, 1, 0)); A19.Name = "A19";
            var A20 = (IF((EMA(BOP, 60)) >= 0, 1, 0)); A20.Name = "A20";
            // compute total
            var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20); Total.Name = "Total";

            // Total counts the flags at or above zero, from 0 to 20. For instance, if the EMAs of
            // periods 3 through 30 are at or above zero and the rest are below, Total is 10; the
            // bottom row compares it bar to bar.
            Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // change the width here between 20/40 and +1.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            // With lowest 0, highest 42 and width 21, BandWidth is 2, so bandN = 42 - 2N. That
            // puts band1 at 40, band20 at 2, band21 at 0 and band22 at -2.
            var BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";
            // Each level is one BandWidth below the previous one. Twenty-two levels give
            // twenty-one strips: one per flag plus one for the Total row.
            var band1 = (highest - BandWidth); band1.Name = "band1";
            var band2 = (band1 - BandWidth); band2.Name = "band2";
            var band3 = (band2 - BandWidth); band3.Name = "band3";
            var band4 = (band3 - BandWidth); band4.Name = "band4";
            var band5 = (band4 - BandWidth); band5.Name = "band5";
            var band6 = (band5 - BandWidth); band6.Name = "band6";
            var band7 = (band6 - BandWidth); band7.Name = "band7";
            var band8 = (band7 - BandWidth); band8.Name = "band8";
            var band9 = (band8 - BandWidth); band9.Name = "band9";
            var band10 = (band9 - BandWidth); band10.Name = "band10";
            var band11 = (band10 - BandWidth); band11.Name = "band11";
            var band12 = (band11 - BandWidth); band12.Name = "band12";
            var band13 = (band12 - BandWidth); band13.Name = "band13";
            var band14 = (band13 - BandWidth); band14.Name = "band14";
            var band15 = (band14 - BandWidth); band15.Name = "band15";
            var band16 = (band15 - BandWidth); band16.Name = "band16";
            var band17 = (band16 - BandWidth); band17.Name = "band17";
            var band18 = (band17 - BandWidth); band18.Name = "band18";
            var band19 = (band18 - BandWidth); band19.Name = "band19";
            var band20 = (band19 - BandWidth); band20.Name = "band20";
            var band21 = (band20 - BandWidth); band21.Name = "band21";
            var band22 = (band21 - BandWidth); band22.Name = "band22";
            // The top strip, between band1 (40) and band2 (38), shows the slowest flag. When A20
            // is 1, track1 is the upper level and track2 the lower; when it is 0 they swap. Either
            // way the two lines cover the same strip, and only their order changes.
            var track1_AR20 = (IF(A20 == 1, band1, band2)); track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = (IF(A20 == 1, band2, band1)); track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            // A20 is always 0 or 1, so exactly one of the two fill conditions is true on any bar.
            // The fills use different brushes, so the brush painted in the strip shows the flag's
            // state.
            var fill1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); fill1_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fill2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); fill2_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each lower row repeats the same pattern one band lower: flag Ak sits between
            // band(21-k) and band(22-k). For A19 that is band2 (38) and band3 (36).
            var track1_AR19 = (IF(A19 == 1, band2, band3)); track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            var track2_AR19 = (IF(A19 == 1, band3, band2)); track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");

            var fill1_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); fill1_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fill2_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19); fill2_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR18 = (IF(A18 == 1, band3, band4)); track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            var track2_AR18 = (IF(A18 == 1, band4, band3)); track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");

            var fill1_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); fill1_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fill2_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18); fill2_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR17 = (IF(A17 == 1, band4, band5)); track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            var track2_AR17 = (IF(A17 == 1, band5, band4)); track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");

            var fill1_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); fill1_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fill2_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17); fill2_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR16 = (IF(A16 == 1, band5, band6)); track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            var track2_AR16 = (IF(A16 == 1, band6, band5)); track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");

            var fill1_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); fill1_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fill2_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16); fill2_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A15 (period 45) occupies band6 (32) to band7 (30); its fills still use the same
            // brush pair as the rows above.
            var track1_AR15 = (IF(A15 == 1, band6, band7)); track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = (IF(A15 == 1, band7, band6)); track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            var fill1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); fill1_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fill2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); fill2_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR14 = (IF(A14 == 1, band7, band8)); track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            var track2_AR14 = (IF(A14 == 1, band8, band7)); track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");

            var fill1_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); fill1_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fill2_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14); fill2_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR13 = (IF(A13 == 1, band8, band9)); track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = (IF(A13 == 1, band9, band8)); track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");

            var fill1_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); fill1_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fill2_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); fill2_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR12 = (IF(A12 == 1, band9, band10)); track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            var track2_AR12 = (IF(A12 == 1, band10, band9)); track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");

            var fill1_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); fill1_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fill2_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12); fill2_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR11 = (IF(A11 == 1, band10, band11)); track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            var track2_AR11 = (IF(A11 == 1, band11, band10)); track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");

            var fill1_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); fill1_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fill2_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11); fill2_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Midpoint of the stack: A10 (period 30) sits between band11 (20) and band12 (18). Its
            // fills switch to a second pair of brushes.
            var track1_AR10 = (IF(A10 == 1, band11, band12)); track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = (IF(A10 == 1, band12, band11)); track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            // From A10 down, the fills use this second brush pair, which sets the ten faster flags
            // apart from the ten slower ones above.
            var fill1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); fill1_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fill2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); fill2_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR9 = (IF(A9 == 1, band12, band13)); track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            var track2_AR9 = (IF(A9 == 1, band13, band12)); track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");

            var fill1_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); fill1_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fill2_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9); fill2_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR8 = (IF(A8 == 1, band13, band14)); track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = (IF(A8 == 1, band14, band13)); track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");

            var fill1_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); fill1_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fill2_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); fill2_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR7 = (IF(A7 == 1, band14, band15)); track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            var track2_AR7 = (IF(A7 == 1, band15, band14)); track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");

            var fill1_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); fill1_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fill2_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7); fill2_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR6 = (IF(A6 == 1, band15, band16)); track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            var track2_AR6 = (IF(A6 == 1, band16, band15)); track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");

            var fill1_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); fill1_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fill2_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6); fill2_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A5 (period 15) occupies band16 (10) to band17 (8).
            var track1_AR5 = (IF(A5 == 1, band16, band17)); track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = (IF(A5 == 1, band17, band16)); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            var fill1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); fill1_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fill2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); fill2_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR4 = (IF(A4 == 1, band17, band18)); track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            var track2_AR4 = (IF(A4 == 1, band18, band17)); track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");

            var fill1_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); fill1_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fill2_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4); fill2_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR3 = (IF(A3 == 1, band18, band19)); track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = (IF(A3 == 1, band19, band18)); track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");

            var fill1_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); fill1_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fill2_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); fill2_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR2 = (IF(A2 == 1, band19, band20)); track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            var track2_AR2 = (IF(A2 == 1, band20, band19)); track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");

            var fill1_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); fill1_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fill2_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2); fill2_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A1, the 3-period flag, takes the lowest flag strip, from band20 (2) down to band21
            // (0).
            var track1_AR1 = (IF(A1 == 1, band20, band21)); track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            var track2_AR1 = (IF(A1 == 1, band21, band20)); track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");

            var fill1_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); fill1_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fill2_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1); fill2_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom row, between band21 (0) and band22 (-2), follows Total rather than a
            // single flag. Line order depends on whether Total is at or above its previous value,
            // so an unchanged Total orders the lines as if it had risen.
            var track1_AR0 = (IF(Total >= REF(Total, 1), band21, band22)); track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            var track2_AR0 = (IF(Total >= REF(Total, 1), band22, band21)); track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");

            // BSL is 1 when Total rose from the previous bar, -1 when it fell, and 0 when it was
            // equal. Example: Totals 12, 14, 14, 11 give BSL 1, 0 and -1 on the last three bars.
            var BSL = (IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0))); BSL.Name = "BSL";
            // The first argument is true only on the bar where BSL turns to 1 from any other
            // value, and the second only where BSL turns to -1. The result of BARSSINCEWITHRESET
            // is passed directly as this fill's condition.
            var fill1_AR0 = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0); 
            fill1_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Same call with the two conditions swapped, so this fill is tied to turns into a fall
            // in the way the one above is tied to turns into a rise.
            var fill2_AR0 = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
            fill2_AR0.SetAttrs("ExtendLR,Brush#FF800000");

            // Hides the text shown for each of the forty-two track lines, two per row across
            // twenty-one rows. None of the fill series are passed here.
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
            // These calls run in order from the fastest row to the slowest, with the Total row
            // last; the order has no effect on the result, since each call names its own series.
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

            // Package order runs from the top strip down to the Total row, giving each row's two
            // tracks and then its two fills, 84 series in all. Adding or removing a row means
            // updating the calculation, the hidden-text calls and this list together.
            return new FormulaPackage(new FormulaData[] {track1_AR20,track2_AR20,
            fill1_AR20, fill2_AR20,
            track1_AR19,track2_AR19,
            fill1_AR19, fill2_AR19,
            track1_AR18,track2_AR18,
            fill1_AR18, fill2_AR18,
            track1_AR17,track2_AR17,
            fill1_AR17, fill2_AR17,
            track1_AR16,track2_AR16,
            fill1_AR16, fill2_AR16,
            track1_AR15,track2_AR15,
            fill1_AR15, fill2_AR15,
            track1_AR14,track2_AR14,
            fill1_AR14, fill2_AR14,
            track1_AR13,track2_AR13,
            fill1_AR13, fill2_AR13,
            track1_AR12,track2_AR12,
            fill1_AR12, fill2_AR12,
            track1_AR11,track2_AR11,
            fill1_AR11, fill2_AR11,
            track1_AR10,track2_AR10,
            fill1_AR10, fill2_AR10,
            track1_AR9,track2_AR9,
            fill1_AR9, fill2_AR9,
            track1_AR8,track2_AR8,
            fill1_AR8, fill2_AR8,
            track1_AR7,track2_AR7,
            fill1_AR7, fill2_AR7,
            track1_AR6,track2_AR6,
            fill1_AR6, fill2_AR6,
            track1_AR5,track2_AR5,
            fill1_AR5, fill2_AR5,
            track1_AR4,track2_AR4,
            fill1_AR4, fill2_AR4,
            track1_AR3,track2_AR3,
            fill1_AR3, fill2_AR3,
            track1_AR2,track2_AR2,
            fill1_AR2, fill2_AR2,
            track1_AR1,track2_AR1,
            fill1_AR1, fill2_AR1,
            track1_AR0,track2_AR0,
            fill1_AR0,
            fill2_AR0
            }
            , string.Empty); // Ticker Name

        }

        /// <summary>
        /// Name reported to the host for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Always returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
