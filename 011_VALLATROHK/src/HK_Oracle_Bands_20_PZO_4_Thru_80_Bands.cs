/*
 * Builds a chart study that scores how many of twenty smoothing lengths agree on direction, and
 * draws the result as stacked colored strips. Run turns each close into a signed series R, divides
 * the EMA of R by the EMA of close for lengths 4 through 80 in steps of 4, and flags a length with
 * 1 when that ratio is zero or above. Each flag drives one strip on a fixed scale from 0 to 42,
 * with the longest length at the top and the shortest just above zero. A further strip just below
 * zero shows whether the count of set flags rose or fell from the prior bar. Each strip is a pair
 * of band-bound tracks plus two fills with opposite conditions, and all are returned top to bottom
 * in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class is listed under the LANDERA category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_PZO_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Holds no setup of its own; all the work happens in Run, which rebuilds every series on
        /// each call.
        /// </summary>
        public HK_Oracle_Bands_20_PZO_4_Thru_80_Bands()
        {
        }

        /// <summary>
        /// Computes every series from the provider's closes and returns only the strip tracks and
        /// fills. Intermediate series such as the ratios, flags and band levels are used to build
        /// them but are not drawn.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series expression below is built, so the close series C and the
            // functions used on it work on the provider passed to this call.
            this.DataProvider = DP;

            // Signs each close by direction: the close itself when it is above the prior close,
            // its negative otherwise. A flat bar counts as down, so closes 10 then 11 give R = 11,
            // while 11 then 11 gives R = -11.
            var R = IF(C > REF(C, 1), C, -C); R.Name = "R";

            // Each ratio scales the EMA of the signed closes by the EMA of the plain closes of the
            // same length, times 100. With positive closes the denominator is positive, so the
            // sign of each ratio is the sign of EMA(R). For example, if EMA(R,4) is 3 and EMA(C,4)
            // is 60, PZO1 is 5.
            var PZO1 = 100 * (EMA(R, 4) / EMA(C, 4)); PZO1.Name = "PZO1";
            var PZO2 = 100 * (EMA(R, 8) / EMA(C, 8)); PZO2.Name = "PZO2";
            var PZO3 = 100 * (EMA(R, 12) / EMA(C, 12)); PZO3.Name = "PZO3";
            var PZO4 = 100 * (EMA(R, 16) / EMA(C, 16)); PZO4.Name = "PZO4";
            var PZO5 = 100 * (EMA(R, 20) / EMA(C, 20)); PZO5.Name = "PZO5";
            var PZO6 = 100 * (EMA(R, 24) / EMA(C, 24)); PZO6.Name = "PZO6";
            var PZO7 = 100 * (EMA(R, 28) / EMA(C, 28)); PZO7.Name = "PZO7";
            var PZO8 = 100 * (EMA(R, 32) / EMA(C, 32)); PZO8.Name = "PZO8";
            var PZO9 = 100 * (EMA(R, 36) / EMA(C, 36)); PZO9.Name = "PZO9";
            var PZO10 = 100 * (EMA(R, 40) / EMA(C, 40)); PZO10.Name = "PZO10";
            var PZO11 = 100 * (EMA(R, 44) / EMA(C, 44)); PZO11.Name = "PZO11";
            var PZO12 = 100 * (EMA(R, 48) / EMA(C, 48)); PZO12.Name = "PZO12";
            var PZO13 = 100 * (EMA(R, 52) / EMA(C, 52)); PZO13.Name = "PZO13";
            var PZO14 = 100 * (EMA(R, 56) / EMA(C, 56)); PZO14.Name = "PZO14";
            var PZO15 = 100 * (EMA(R, 60) / EMA(C, 60)); PZO15.Name = "PZO15";
            var PZO16 = 100 * (EMA(R, 64) / EMA(C, 64)); PZO16.Name = "PZO16";
            var PZO17 = 100 * (EMA(R, 68) / EMA(C, 68)); PZO17.Name = "PZO17";
            var PZO18 = 100 * (EMA(R, 72) / EMA(C, 72)); PZO18.Name = "PZO18";
            var PZO19 = 100 * (EMA(R, 76) / EMA(C, 76)); PZO19.Name = "PZO19";
            // The lengths run 4, 8, …, 80, so PZO k uses length 4k. PZO20 is the slowest and PZO1
            // the fastest.
            var PZO20 = 100 * (EMA(R, 80) / EMA(C, 80)); PZO20.Name = "PZO20";

            // Each flag is exactly 1 or 0, with a ratio of exactly zero counted as 1. Because the
            // values are only 1 or 0, the strip code below can test == 1 and == 0 as two
            // conditions that cover every bar.
            var A1 = IF(PZO1 >= 0, 1, 0); A1.Name = "A1";
            var A2 = IF(PZO2 >= 0, 1, 0); A2.Name = "A2";
            var A3 = IF(PZO3 >= 0, 1, 0); A3.Name = "A3";
            var A4 = IF(PZO4 >= 0, 1, 0); A4.Name = "A4";
            var A5 = IF(PZO5 >= 0, 1, 0); A5.Name = "A5";
            var A6 = IF(PZO6 >= 0, 1, 0); A6.Name = "A6";
            var A7 = IF(PZO7 >= 0, 1, 0); A7.Name = "A7";
            var A8 = IF(PZO8 >= 0, 1, 0); A8.Name = "A8";
            var A9 = IF(PZO9 >= 0, 1, 0); A9.Name = "A9";
            var A10 = IF(PZO10 >= 0, 1, 0); A10.Name = "A10";
            var A11 = IF(PZO11 >= 0, 1, 0); A11.Name = "A11";
            var A12 = IF(PZO12 >= 0, 1, 0); A12.Name = "A12";
            var A13 = IF(PZO13 >= 0, 1, 0); A13.Name = "A13";
            var A14 = IF(PZO14 >= 0, 1, 0); A14.Name = "A14";
            var A15 = IF(PZO15 >= 0, 1, 0); A15.Name = "A15";
            var A16 = IF(PZO16 >= 0, 1, 0); A16.Name = "A16";
            var A17 = IF(PZO17 >= 0, 1, 0); A17.Name = "A17";
            var A18 = IF(PZO18 >= 0, 1, 0); A18.Name = "A18";
            var A19 = IF(PZO19 >= 0, 1, 0); A19.Name = "A19";
            var A20 = IF(PZO20 >= 0, 1, 0); A20.Name = "A20";

            // Counts the set flags, so Total always lies between 0 and 20 inclusive. For example,
            // if only the twelve shortest lengths have non-negative ratios, Total is 12.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 +
                        A17 + A18 + A19 + A20; Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            var TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The scale is built from constant series: 21 equal steps spanning 0 to 42.
            var width = (FormulaData)21; width.Name = "width";
            var lowest = (FormulaData)0; lowest.Name = "lowest";
            var highest = (FormulaData)42; highest.Name = "highest";
            // BandWidth is (42 - 0) / 21 = 2, so every strip below is two units tall.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth from the top, giving band k = 42 - 2k. So band1 is
            // 40, band2 is 38, and so on down to band20 at 2.
            var band1 = highest - BandWidth; band1.Name = "band1";
            var band2 = band1 - BandWidth; band2.Name = "band2";
            var band3 = band2 - BandWidth; band3.Name = "band3";
            var band4 = band3 - BandWidth; band4.Name = "band4";
            var band5 = band4 - BandWidth; band5.Name = "band5";
            var band6 = band5 - BandWidth; band6.Name = "band6";
            var band7 = band6 - BandWidth; band7.Name = "band7";
            var band8 = band7 - BandWidth; band8.Name = "band8";
            var band9 = band8 - BandWidth; band9.Name = "band9";
            var band10 = band9 - BandWidth; band10.Name = "band10";
            var band11 = band10 - BandWidth; band11.Name = "band11";
            var band12 = band11 - BandWidth; band12.Name = "band12";
            var band13 = band12 - BandWidth; band13.Name = "band13";
            var band14 = band13 - BandWidth; band14.Name = "band14";
            var band15 = band14 - BandWidth; band15.Name = "band15";
            var band16 = band15 - BandWidth; band16.Name = "band16";
            var band17 = band16 - BandWidth; band17.Name = "band17";
            var band18 = band17 - BandWidth; band18.Name = "band18";
            var band19 = band18 - BandWidth; band19.Name = "band19";
            var band20 = band19 - BandWidth; band20.Name = "band20";
            // band21 reaches the lowest value, 0, and band22 goes one step past it to -2. The
            // bottom strip, built from Total, therefore sits below the scale's stated floor.
            var band21 = band20 - BandWidth; band21.Name = "band21";
            var band22 = band21 - BandWidth; band22.Name = "band22";

            // Strip for the slowest flag, A20, spans band1 and band2 (40 to 38). When A20 is 1,
            // track1 takes the upper band and track2 the lower; otherwise the pair is swapped.
            // Either way, the two tracks bound the same two-unit strip.
            var track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            // Mirror of track1: it always holds whichever band of the pair track1 does not. Both
            // tracks must come from the same two bands for the fills below to cover the whole
            // strip.
            var track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            // Fills between the two tracks only on bars where A20 is 1. Together with the fill
            // below, whose condition is A20 == 0, exactly one of the two brushes paints this strip
            // on every bar.
            var shadeColor_AR20_Up = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            shadeColor_AR20_Up.SetAttrs("ExtendLR,Brush#FF0000FF");

            // Counterpart fill for bars where A20 is 0, using a different brush from the fill
            // above. That brush choice is how a reader tells a non-negative ratio from a negative
            // one at this length.
            var shadeColor_AR20_Down = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            shadeColor_AR20_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each strip below repeats the same pattern one band lower, pairing flag A k with band
            // (21 - k) and band (22 - k). For example, A19 uses band2 and band3 (38 to 36), and
            // A11 uses band10 and band11 (22 to 20).
            var track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");

            var track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");

            var shadeColor_AR19_Up = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            shadeColor_AR19_Up.SetAttrs("ExtendLR,Brush#FF0000FF");

            var shadeColor_AR19_Down = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            shadeColor_AR19_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");

            var track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");

            var shadeColor_AR18_Up = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            shadeColor_AR18_Up.SetAttrs("ExtendLR,Brush#FF0000FF");

            var shadeColor_AR18_Down = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            shadeColor_AR18_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");

            var track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");

            var shadeColor_AR17_Up = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            shadeColor_AR17_Up.SetAttrs("ExtendLR,Brush#FF0000FF");

            var shadeColor_AR17_Down = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            shadeColor_AR17_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");

            var track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");

            var shadeColor_AR16_Up = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            shadeColor_AR16_Up.SetAttrs("ExtendLR,Brush#FF0000FF");

            var shadeColor_AR16_Down = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            shadeColor_AR16_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            var track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            var shadeColor_AR15_Up = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            shadeColor_AR15_Up.SetAttrs("ExtendLR,Brush#FF0000FF");

            var shadeColor_AR15_Down = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            shadeColor_AR15_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");

            var track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");

            var shadeColor_AR14_Up = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            shadeColor_AR14_Up.SetAttrs("ExtendLR,Brush#FF0000FF");

            var shadeColor_AR14_Down = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            shadeColor_AR14_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");

            var track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");

            var shadeColor_AR13_Up = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            shadeColor_AR13_Up.SetAttrs("ExtendLR,Brush#FF0000FF");

            var shadeColor_AR13_Down = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            shadeColor_AR13_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");

            var track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");

            var shadeColor_AR12_Up = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            shadeColor_AR12_Up.SetAttrs("ExtendLR,Brush#FF0000FF");

            var shadeColor_AR12_Down = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            shadeColor_AR12_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");

            var track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");

            var shadeColor_AR11_Up = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            shadeColor_AR11_Up.SetAttrs("ExtendLR,Brush#FF0000FF");

            var shadeColor_AR11_Down = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            shadeColor_AR11_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

            // From A10 downward, the same track pattern continues, but the fills use a second pair
            // of brushes. The ten shortest lengths therefore have different colors from the ten
            // longest.
            var track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            var track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            // Up fill for A10, with the same condition logic as the upper strips but the second
            // brush pair; the Down fill below pairs with it.
            var shadeColor_AR10_Up = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            shadeColor_AR10_Up.SetAttrs("ExtendLR,Brush#FF00FFFF");

            var shadeColor_AR10_Down = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            shadeColor_AR10_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");

            var track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");

            var shadeColor_AR9_Up = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            shadeColor_AR9_Up.SetAttrs("ExtendLR,Brush#FF00FFFF");

            var shadeColor_AR9_Down = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            shadeColor_AR9_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");

            var track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");

            var shadeColor_AR8_Up = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            shadeColor_AR8_Up.SetAttrs("ExtendLR,Brush#FF00FFFF");

            var shadeColor_AR8_Down = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            shadeColor_AR8_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");

            var track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");

            var shadeColor_AR7_Up = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            shadeColor_AR7_Up.SetAttrs("ExtendLR,Brush#FF00FFFF");

            var shadeColor_AR7_Down = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            shadeColor_AR7_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");

            var track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");

            var shadeColor_AR6_Up = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            shadeColor_AR6_Up.SetAttrs("ExtendLR,Brush#FF00FFFF");

            var shadeColor_AR6_Down = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            shadeColor_AR6_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            var track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            var shadeColor_AR5_Up = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            shadeColor_AR5_Up.SetAttrs("ExtendLR,Brush#FF00FFFF");

            var shadeColor_AR5_Down = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            shadeColor_AR5_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");

            var track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");

            var shadeColor_AR4_Up = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            shadeColor_AR4_Up.SetAttrs("ExtendLR,Brush#FF00FFFF");

            var shadeColor_AR4_Down = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            shadeColor_AR4_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");

            var track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");

            var shadeColor_AR3_Up = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            shadeColor_AR3_Up.SetAttrs("ExtendLR,Brush#FF00FFFF");

            var shadeColor_AR3_Down = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            shadeColor_AR3_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");

            var track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");

            var shadeColor_AR2_Up = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            shadeColor_AR2_Up.SetAttrs("ExtendLR,Brush#FF00FFFF");

            var shadeColor_AR2_Down = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            shadeColor_AR2_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The lowest flag strip, for A1 (length 4), spans band20 and band21, from 2 down to 0.
            var track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");

            var track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");

            var shadeColor_AR1_Up = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            shadeColor_AR1_Up.SetAttrs("ExtendLR,Brush#FF00FFFF");

            var shadeColor_AR1_Down = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            shadeColor_AR1_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Bottom strip, spanning band21 and band22 (0 to -2). It tracks the change in Total
            // rather than a single flag: tracks take the first order when Total is equal to or
            // above its prior-bar value. For example, Total going 12 then 12 counts as rising, and
            // 12 then 11 as falling.
            var track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");

            // Same swap rule as the flag strips, with Total >= REF(Total, 1) in place of the flag
            // test.
            var track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");

            // Painted on bars where Total held or rose. The condition matches the one used for the
            // tracks, so this fill and the tracks switch together.
            var shadeColor_AR0_Up = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
            shadeColor_AR0_Up.SetAttrs("ExtendLR,Brush#FF00FF00");

            // Uses the strict opposite of the condition above, so together the two fills cover
            // every bar on which the comparison can be made. Each uses its own brush, distinct
            // from both flag-strip pairs.
            var shadeColor_AR0_Down = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
            shadeColor_AR0_Down.SetAttrs("ExtendLR,Brush#FF800000");

            // Text display is turned off for every track series. That is 21 strips with two tracks
            // each, 42 calls in all, and none of the fills is included.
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

            // The bottom strip's tracks are handled last but in the same way as the flag strips.
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);

            // The package holds 84 series: 21 strips, each contributing track1, track2, the Up
            // fill and the Down fill, in that order. Strips run from AR20 at the top of the scale
            // down to AR0 below zero. The second argument passes an empty string.
            return new FormulaPackage(new FormulaData[]
            {
            track1_AR20,
            track2_AR20,
            shadeColor_AR20_Up,
            shadeColor_AR20_Down,
            track1_AR19,
            track2_AR19,
            shadeColor_AR19_Up,
            shadeColor_AR19_Down,
            track1_AR18,
            track2_AR18,
            shadeColor_AR18_Up,
            shadeColor_AR18_Down,
            track1_AR17,
            track2_AR17,
            shadeColor_AR17_Up,
            shadeColor_AR17_Down,
            track1_AR16,
            track2_AR16,
            shadeColor_AR16_Up,
            shadeColor_AR16_Down,
            track1_AR15,
            track2_AR15,
            shadeColor_AR15_Up,
            shadeColor_AR15_Down,
            track1_AR14,
            track2_AR14,
            shadeColor_AR14_Up,
            shadeColor_AR14_Down,
            track1_AR13,
            track2_AR13,
            shadeColor_AR13_Up,
            shadeColor_AR13_Down,
            track1_AR12,
            track2_AR12,
            shadeColor_AR12_Up,
            shadeColor_AR12_Down,
            track1_AR11,
            track2_AR11,
            shadeColor_AR11_Up,
            shadeColor_AR11_Down,
            track1_AR10,
            track2_AR10,
            shadeColor_AR10_Up,
            shadeColor_AR10_Down,
            track1_AR9,
            track2_AR9,
            shadeColor_AR9_Up,
            shadeColor_AR9_Down,
            track1_AR8,
            track2_AR8,
            shadeColor_AR8_Up,
            shadeColor_AR8_Down,
            track1_AR7,
            track2_AR7,
            shadeColor_AR7_Up,
            shadeColor_AR7_Down,
            track1_AR6,
            track2_AR6,
            shadeColor_AR6_Up,
            shadeColor_AR6_Down,
            track1_AR5,
            track2_AR5,
            shadeColor_AR5_Up,
            shadeColor_AR5_Down,
            track1_AR4,
            track2_AR4,
            shadeColor_AR4_Up,
            shadeColor_AR4_Down,
            track1_AR3,
            track2_AR3,
            shadeColor_AR3_Up,
            shadeColor_AR3_Down,
            track1_AR2,
            track2_AR2,
            shadeColor_AR2_Up,
            shadeColor_AR2_Down,
            track1_AR1,
            track2_AR1,
            shadeColor_AR1_Up,
            shadeColor_AR1_Down,
            track1_AR0,
            track2_AR0,
            shadeColor_AR0_Up,
            shadeColor_AR0_Down
            }, "");
        }
        /// <summary>
        /// Short display name reported for this study.
        /// </summary>
        public override string LongName => "Bands";

        /// <summary>
        /// Description is left as an empty string.
        /// </summary>
        public override string Description => "";
    }
}
