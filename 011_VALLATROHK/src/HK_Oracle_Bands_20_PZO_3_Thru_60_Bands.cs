/*
 * Builds a banded chart indicator from C. It derives a signed series and turns it into twenty PZO
 * ratios with EMA periods 3, 6, ... 60. Each ratio becomes a 0/1 flag, and the flags are counted
 * into total. The flags then drive a stack of 21 horizontal strips, each two units tall, covering
 * 42 down to -2: one strip per flag, plus a bottom strip for the bar-to-bar change in total. For
 * every strip, Run builds two edge series whose order swaps with the flag and two fills under
 * complementary conditions with different brushes. The returned package lists these 84 series
 * strip by strip from top to bottom.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the indicator under the HK category through the scripting attribute; nothing else in
    /// the class reads it.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_PZO_3_Thru_60_Bands : FormulaBase
    {
        /// <summary>
        /// Needs no setup, since every series is built fresh inside Run on each call.
        /// </summary>
        public HK_Oracle_Bands_20_PZO_3_Thru_60_Bands()
        {
        }

        /// <summary>
        /// Builds every series from the provider passed in and returns only the strip edges and
        /// fills, so C, the PZO ratios and the flags are never plotted themselves. The steps run in
        /// dependency order: ratios, then flags, then total, then band levels, then strips, then
        /// text visibility, then the package.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before anything else so that the first formula reading C, and every one
            // after it, works on this provider's data.
            DataProvider = DP;
            // Keeps C on bars where C is above REF(C, 1) and negates it otherwise. A bar that only
            // holds level counts as a fall: C of 10 after 9 gives 10, but C of 10 after 10 gives
            // -10.
            FormulaData oR = IF(C > REF(C, 1), C, -C);
            oR.Name = "R";
            // Divides the EMA of the signed series by the EMA of C over the same period and scales
            // by 100. If every bar in reach rose, the signed series equals C and the ratio is 100.
            // If every bar fell or held, it is -C, and since the EMA is linear the ratio is -100.
            // For positive C, mixed runs land between those two values.
            FormulaData pZO1 = 100 * (EMA(oR, 3) / EMA(C, 3));
            pZO1.Name = "PZO1";
            // Each following ratio repeats the same formula with the period raised by 3, so PZO k
            // uses period 3k. PZO1 uses 3 and PZO20 uses 60, which gives the twenty periods named
            // in the class.
            FormulaData pZO2 = 100 * (EMA(oR, 6) / EMA(C, 6));
            pZO2.Name = "PZO2";
            FormulaData pZO3 = 100 * (EMA(oR, 9) / EMA(C, 9));
            pZO3.Name = "PZO3";
            FormulaData pZO4 = 100 * (EMA(oR, 12) / EMA(C, 12));
            pZO4.Name = "PZO4";
            FormulaData pZO5 = 100 * (EMA(oR, 15) / EMA(C, 15));
            pZO5.Name = "PZO5";
            FormulaData pZO6 = 100 * (EMA(oR, 18) / EMA(C, 18));
            pZO6.Name = "PZO6";
            FormulaData pZO7 = 100 * (EMA(oR, 21) / EMA(C, 21));
            pZO7.Name = "PZO7";
            FormulaData pZO8 = 100 * (EMA(oR, 24) / EMA(C, 24));
            pZO8.Name = "PZO8";
            FormulaData pZO9 = 100 * (EMA(oR, 27) / EMA(C, 27));
            pZO9.Name = "PZO9";
            FormulaData pZO10 = 100 * (EMA(oR, 30) / EMA(C, 30));
            pZO10.Name = "PZO10";
            FormulaData pZO11 = 100 * (EMA(oR, 33) / EMA(C, 33));
            pZO11.Name = "PZO11";
            FormulaData pZO12 = 100 * (EMA(oR, 36) / EMA(C, 36));
            pZO12.Name = "PZO12";
            FormulaData pZO13 = 100 * (EMA(oR, 39) / EMA(C, 39));
            pZO13.Name = "PZO13";
            FormulaData pZO14 = 100 * (EMA(oR, 42) / EMA(C, 42));
            pZO14.Name = "PZO14";
            FormulaData pZO15 = 100 * (EMA(oR, 45) / EMA(C, 45));
            pZO15.Name = "PZO15";
            FormulaData pZO16 = 100 * (EMA(oR, 48) / EMA(C, 48));
            pZO16.Name = "PZO16";
            FormulaData pZO17 = 100 * (EMA(oR, 51) / EMA(C, 51));
            pZO17.Name = "PZO17";
            FormulaData pZO18 = 100 * (EMA(oR, 54) / EMA(C, 54));
            pZO18.Name = "PZO18";
            FormulaData pZO19 = 100 * (EMA(oR, 57) / EMA(C, 57));
            pZO19.Name = "PZO19";
            // PZO20 has the longest period, 60, and it drives the top strip of the stack further
            // down.
            FormulaData pZO20 = 100 * (EMA(oR, 60) / EMA(C, 60));
            pZO20.Name = "PZO20";
            // Flags a non-negative ratio with 1 and a negative one with 0, so a ratio of exactly 0
            // counts as positive. Every strip condition below tests these flags against 1 or 0,
            // which relies on IF yielding only these two values.
            FormulaData a1 = IF(pZO1 >= 0, 1, 0);
            a1.Name = "A1";
            FormulaData a2 = IF(pZO2 >= 0, 1, 0);
            a2.Name = "A2";
            FormulaData a3 = IF(pZO3 >= 0, 1, 0);
            a3.Name = "A3";
            FormulaData a4 = IF(pZO4 >= 0, 1, 0);
            a4.Name = "A4";
            FormulaData a5 = IF(pZO5 >= 0, 1, 0);
            a5.Name = "A5";
            FormulaData a6 = IF(pZO6 >= 0, 1, 0);
            a6.Name = "A6";
            FormulaData a7 = IF(pZO7 >= 0, 1, 0);
            a7.Name = "A7";
            FormulaData a8 = IF(pZO8 >= 0, 1, 0);
            a8.Name = "A8";
            FormulaData a9 = IF(pZO9 >= 0, 1, 0);
            a9.Name = "A9";
            FormulaData a10 = IF(pZO10 >= 0, 1, 0);
            a10.Name = "A10";
            FormulaData a11 = IF(pZO11 >= 0, 1, 0);
            a11.Name = "A11";
            FormulaData a12 = IF(pZO12 >= 0, 1, 0);
            a12.Name = "A12";
            FormulaData a13 = IF(pZO13 >= 0, 1, 0);
            a13.Name = "A13";
            FormulaData a14 = IF(pZO14 >= 0, 1, 0);
            a14.Name = "A14";
            FormulaData a15 = IF(pZO15 >= 0, 1, 0);
            a15.Name = "A15";
            FormulaData a16 = IF(pZO16 >= 0, 1, 0);
            a16.Name = "A16";
            FormulaData a17 = IF(pZO17 >= 0, 1, 0);
            a17.Name = "A17";
            FormulaData a18 = IF(pZO18 >= 0, 1, 0);
            a18.Name = "A18";
            FormulaData a19 = IF(pZO19 >= 0, 1, 0);
            a19.Name = "A19";
            FormulaData a20 = IF(pZO20 >= 0, 1, 0);
            a20.Name = "A20";
            // Counts how many of the twenty periods have a non-negative ratio, so total runs from
            // 0 to 20. For example, if periods 3 through 30 are non-negative and 33 through 60 are
            // negative, total is 10.
            FormulaData total = a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20;
            total.Name = "Total";
            // Attributes are passed as one comma-separated string of style words. The same form is
            // used for every track and fill below.
            total.SetAttrs("Width3,ColorBlack");
            FormulaData totalA = MA(total, 5);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width3,ColorRed");
            // These three constants set the vertical layout. They are plain numbers held as
            // FormulaData so that they combine with the other series through the same operators.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 42;
            highest.Name = "highest";
            // With highest 42, lowest 0 and width 21, each strip is (42 - 0) / 21 = 2 units tall.
            // Exactly 22 band levels are written out below, so a new width or range that does not
            // keep highest - lowest = 2 × width leaves the stack off the intended range. For
            // example, a width of 20 gives 2.1 and pushes band22 to -4.2.
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";
            // Each level sits one bandWidth below the previous one, so band n = 42 - 2n. That puts
            // band1 at 40, band20 at 2, band21 at 0 and band22 at -2. The last strip therefore
            // falls below lowest.
            FormulaData band1 = highest - bandWidth;
            band1.Name = "band1";
            FormulaData band2 = band1 - bandWidth;
            band2.Name = "band2";
            FormulaData band3 = band2 - bandWidth;
            band3.Name = "band3";
            FormulaData band4 = band3 - bandWidth;
            band4.Name = "band4";
            FormulaData band5 = band4 - bandWidth;
            band5.Name = "band5";
            FormulaData band6 = band5 - bandWidth;
            band6.Name = "band6";
            FormulaData band7 = band6 - bandWidth;
            band7.Name = "band7";
            FormulaData band8 = band7 - bandWidth;
            band8.Name = "band8";
            FormulaData band9 = band8 - bandWidth;
            band9.Name = "band9";
            FormulaData band10 = band9 - bandWidth;
            band10.Name = "band10";
            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11";
            FormulaData band12 = band11 - bandWidth;
            band12.Name = "band12";
            FormulaData band13 = band12 - bandWidth;
            band13.Name = "band13";
            FormulaData band14 = band13 - bandWidth;
            band14.Name = "band14";
            FormulaData band15 = band14 - bandWidth;
            band15.Name = "band15";
            FormulaData band16 = band15 - bandWidth;
            band16.Name = "band16";
            FormulaData band17 = band16 - bandWidth;
            band17.Name = "band17";
            FormulaData band18 = band17 - bandWidth;
            band18.Name = "band18";
            FormulaData band19 = band18 - bandWidth;
            band19.Name = "band19";
            FormulaData band20 = band19 - bandWidth;
            band20.Name = "band20";
            FormulaData band21 = band20 - bandWidth;
            band21.Name = "band21";
            FormulaData band22 = band21 - bandWidth;
            band22.Name = "band22";
            // The strip for flag k lies between band(21 - k) and band(22 - k). Flag 20 gets the
            // top strip, 38 to 40, and flag 1 gets the strip from 0 to 2, so longer periods sit
            // higher. When a20 is 1 this edge takes the upper level, otherwise the lower one.
            FormulaData track1AR20 = IF(a20 == 1, band1, band2);
            track1AR20.Name = "track1_AR20";
            track1AR20.SetAttrs("width2,ColorBlack");
            // Mirrors track1 with the levels swapped. Whatever the flag, the pair always covers
            // the same strip; only which edge is upper changes from bar to bar.
            FormulaData track2AR20 = IF(a20 == 1, band2, band1);
            track2AR20.Name = "track2_AR20";
            track2AR20.SetAttrs("width2,ColorBlack");
            // Fills the strip on bars where a20 is 1, using this row's first brush.
            FormulaData fILLRGN20 = FILLRGN(a20 == 1, track1AR20, track2AR20);
            fILLRGN20.SetAttrs("ExtendLR,Brush#FF0000FF");
            // Fills the same two edges on bars where a20 is 0, using the other brush. Because a20
            // is only 1 or 0, each bar of the strip matches exactly one of the two fill
            // conditions.
            FormulaData fILLRGN021 = FILLRGN(a20 == 0, track1AR20, track2AR20);
            fILLRGN021.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Flag 19 repeats the same four-series pattern one strip lower, between band2 (38) and
            // band3 (36). Rows 18 down to 11 follow it, each stepping one band down.
            FormulaData track1AR19 = IF(a19 == 1, band2, band3);
            track1AR19.Name = "track1_AR19";
            track1AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2AR19 = IF(a19 == 1, band3, band2);
            track2AR19.Name = "track2_AR19";
            track2AR19.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN19 = FILLRGN(a19 == 1, track1AR19, track2AR19);
            fILLRGN19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fILLRGN022 = FILLRGN(a19 == 0, track1AR19, track2AR19);
            fILLRGN022.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1AR18 = IF(a18 == 1, band3, band4);
            track1AR18.Name = "track1_AR18";
            track1AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2AR18 = IF(a18 == 1, band4, band3);
            track2AR18.Name = "track2_AR18";
            track2AR18.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN18 = FILLRGN(a18 == 1, track1AR18, track2AR18);
            fILLRGN18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fILLRGN023 = FILLRGN(a18 == 0, track1AR18, track2AR18);
            fILLRGN023.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1AR17 = IF(a17 == 1, band4, band5);
            track1AR17.Name = "track1_AR17";
            track1AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2AR17 = IF(a17 == 1, band5, band4);
            track2AR17.Name = "track2_AR17";
            track2AR17.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN17 = FILLRGN(a17 == 1, track1AR17, track2AR17);
            fILLRGN17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fILLRGN024 = FILLRGN(a17 == 0, track1AR17, track2AR17);
            fILLRGN024.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1AR16 = IF(a16 == 1, band5, band6);
            track1AR16.Name = "track1_AR16";
            track1AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2AR16 = IF(a16 == 1, band6, band5);
            track2AR16.Name = "track2_AR16";
            track2AR16.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN16 = FILLRGN(a16 == 1, track1AR16, track2AR16);
            fILLRGN16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fILLRGN025 = FILLRGN(a16 == 0, track1AR16, track2AR16);
            fILLRGN025.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1AR15 = IF(a15 == 1, band6, band7);
            track1AR15.Name = "track1_AR15";
            track1AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2AR15 = IF(a15 == 1, band7, band6);
            track2AR15.Name = "track2_AR15";
            track2AR15.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN15 = FILLRGN(a15 == 1, track1AR15, track2AR15);
            fILLRGN15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fILLRGN026 = FILLRGN(a15 == 0, track1AR15, track2AR15);
            fILLRGN026.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1AR14 = IF(a14 == 1, band7, band8);
            track1AR14.Name = "track1_AR14";
            track1AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2AR14 = IF(a14 == 1, band8, band7);
            track2AR14.Name = "track2_AR14";
            track2AR14.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN14 = FILLRGN(a14 == 1, track1AR14, track2AR14);
            fILLRGN14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fILLRGN027 = FILLRGN(a14 == 0, track1AR14, track2AR14);
            fILLRGN027.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1AR13 = IF(a13 == 1, band8, band9);
            track1AR13.Name = "track1_AR13";
            track1AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2AR13 = IF(a13 == 1, band9, band8);
            track2AR13.Name = "track2_AR13";
            track2AR13.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN13 = FILLRGN(a13 == 1, track1AR13, track2AR13);
            fILLRGN13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fILLRGN028 = FILLRGN(a13 == 0, track1AR13, track2AR13);
            fILLRGN028.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1AR12 = IF(a12 == 1, band9, band10);
            track1AR12.Name = "track1_AR12";
            track1AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2AR12 = IF(a12 == 1, band10, band9);
            track2AR12.Name = "track2_AR12";
            track2AR12.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN12 = FILLRGN(a12 == 1, track1AR12, track2AR12);
            fILLRGN12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fILLRGN029 = FILLRGN(a12 == 0, track1AR12, track2AR12);
            fILLRGN029.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1AR11 = IF(a11 == 1, band10, band11);
            track1AR11.Name = "track1_AR11";
            track1AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2AR11 = IF(a11 == 1, band11, band10);
            track2AR11.Name = "track2_AR11";
            track2AR11.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN11 = FILLRGN(a11 == 1, track1AR11, track2AR11);
            fILLRGN11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fILLRGN030 = FILLRGN(a11 == 0, track1AR11, track2AR11);
            fILLRGN030.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1AR10 = IF(a10 == 1, band11, band12);
            track1AR10.Name = "track1_AR10";
            track1AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2AR10 = IF(a10 == 1, band12, band11);
            track2AR10.Name = "track2_AR10";
            track2AR10.SetAttrs("width2,ColorBlack");
            // From flag 10 down to flag 1, the strips switch to a second pair of brushes, so the
            // lower half of the stack is shaded with different fills from rows 20 to 11.
            FormulaData fILLRGN10 = FILLRGN(a10 == 1, track1AR10, track2AR10);
            fILLRGN10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fILLRGN031 = FILLRGN(a10 == 0, track1AR10, track2AR10);
            fILLRGN031.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1AR9 = IF(a9 == 1, band12, band13);
            track1AR9.Name = "track1_AR9";
            track1AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2AR9 = IF(a9 == 1, band13, band12);
            track2AR9.Name = "track2_AR9";
            track2AR9.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN9 = FILLRGN(a9 == 1, track1AR9, track2AR9);
            fILLRGN9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fILLRGN032 = FILLRGN(a9 == 0, track1AR9, track2AR9);
            fILLRGN032.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1AR8 = IF(a8 == 1, band13, band14);
            track1AR8.Name = "track1_AR8";
            track1AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2AR8 = IF(a8 == 1, band14, band13);
            track2AR8.Name = "track2_AR8";
            track2AR8.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN8 = FILLRGN(a8 == 1, track1AR8, track2AR8);
            fILLRGN8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fILLRGN033 = FILLRGN(a8 == 0, track1AR8, track2AR8);
            fILLRGN033.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1AR7 = IF(a7 == 1, band14, band15);
            track1AR7.Name = "track1_AR7";
            track1AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2AR7 = IF(a7 == 1, band15, band14);
            track2AR7.Name = "track2_AR7";
            track2AR7.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN7 = FILLRGN(a7 == 1, track1AR7, track2AR7);
            fILLRGN7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fILLRGN034 = FILLRGN(a7 == 0, track1AR7, track2AR7);
            fILLRGN034.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1AR6 = IF(a6 == 1, band15, band16);
            track1AR6.Name = "track1_AR6";
            track1AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2AR6 = IF(a6 == 1, band16, band15);
            track2AR6.Name = "track2_AR6";
            track2AR6.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN6 = FILLRGN(a6 == 1, track1AR6, track2AR6);
            fILLRGN6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fILLRGN035 = FILLRGN(a6 == 0, track1AR6, track2AR6);
            fILLRGN035.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1AR5 = IF(a5 == 1, band16, band17);
            track1AR5.Name = "track1_AR5";
            track1AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2AR5 = IF(a5 == 1, band17, band16);
            track2AR5.Name = "track2_AR5";
            track2AR5.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN5 = FILLRGN(a5 == 1, track1AR5, track2AR5);
            fILLRGN5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fILLRGN036 = FILLRGN(a5 == 0, track1AR5, track2AR5);
            fILLRGN036.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1AR4 = IF(a4 == 1, band17, band18);
            track1AR4.Name = "track1_AR4";
            track1AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2AR4 = IF(a4 == 1, band18, band17);
            track2AR4.Name = "track2_AR4";
            track2AR4.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN4 = FILLRGN(a4 == 1, track1AR4, track2AR4);
            fILLRGN4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fILLRGN037 = FILLRGN(a4 == 0, track1AR4, track2AR4);
            fILLRGN037.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1AR3 = IF(a3 == 1, band18, band19);
            track1AR3.Name = "track1_AR3";
            track1AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2AR3 = IF(a3 == 1, band19, band18);
            track2AR3.Name = "track2_AR3";
            track2AR3.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN3 = FILLRGN(a3 == 1, track1AR3, track2AR3);
            fILLRGN3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fILLRGN038 = FILLRGN(a3 == 0, track1AR3, track2AR3);
            fILLRGN038.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1AR2 = IF(a2 == 1, band19, band20);
            track1AR2.Name = "track1_AR2";
            track1AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2AR2 = IF(a2 == 1, band20, band19);
            track2AR2.Name = "track2_AR2";
            track2AR2.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN2 = FILLRGN(a2 == 1, track1AR2, track2AR2);
            fILLRGN2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fILLRGN039 = FILLRGN(a2 == 0, track1AR2, track2AR2);
            fILLRGN039.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Flag 1, with the 3-period ratio, takes the lowest flag strip, between band20 (2) and
            // band21 (0).
            FormulaData track1AR1 = IF(a1 == 1, band20, band21);
            track1AR1.Name = "track1_AR1";
            track1AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2AR1 = IF(a1 == 1, band21, band20);
            track2AR1.Name = "track2_AR1";
            track2AR1.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN1 = FILLRGN(a1 == 1, track1AR1, track2AR1);
            fILLRGN1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fILLRGN040 = FILLRGN(a1 == 0, track1AR1, track2AR1);
            fILLRGN040.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip, from band21 (0) to band22 (-2), follows the change in total rather
            // than a single flag. The condition holds when total is at least REF(total, 1). For
            // example, 12 after 11 and 12 after 12 both take the first branch, while 11 after 12
            // takes the second.
            FormulaData track1AR0 = IF(total >= REF(total, 1), band21, band22);
            track1AR0.Name = "track1_AR0";
            track1AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2AR0 = IF(total >= REF(total, 1), band22, band21);
            track2AR0.Name = "track2_AR0";
            track2AR0.SetAttrs("width2,ColorBlack");
            // Uses the same comparison as the two edges above, so this fill and the edge order
            // switch on the same bars.
            FormulaData fILLRGN0 = FILLRGN(total >= REF(total, 1), track1AR0, track2AR0);
            fILLRGN0.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Uses the strict opposite comparison with a third brush pair, so an unchanged total
            // is shaded by the first fill, not this one.
            FormulaData fILLRGN041 = FILLRGN(total < REF(total, 1), track1AR0, track2AR0);
            fILLRGN041.SetAttrs("ExtendLR,Brush#FF800000");
            // Hides the text for each of the 42 edge series, two per strip across all 21 strips.
            // The fill series get no such call.
            SETTEXTVISIBLE(track1AR1, false);
            SETTEXTVISIBLE(track2AR1, false);
            SETTEXTVISIBLE(track1AR2, false);
            SETTEXTVISIBLE(track2AR2, false);
            SETTEXTVISIBLE(track1AR3, false);
            SETTEXTVISIBLE(track2AR3, false);
            SETTEXTVISIBLE(track1AR4, false);
            SETTEXTVISIBLE(track2AR4, false);
            SETTEXTVISIBLE(track1AR5, false);
            SETTEXTVISIBLE(track2AR5, false);
            SETTEXTVISIBLE(track1AR6, false);
            SETTEXTVISIBLE(track2AR6, false);
            SETTEXTVISIBLE(track1AR7, false);
            SETTEXTVISIBLE(track2AR7, false);
            SETTEXTVISIBLE(track1AR8, false);
            SETTEXTVISIBLE(track2AR8, false);
            SETTEXTVISIBLE(track1AR9, false);
            SETTEXTVISIBLE(track2AR9, false);
            SETTEXTVISIBLE(track1AR10, false);
            SETTEXTVISIBLE(track2AR10, false);
            SETTEXTVISIBLE(track1AR11, false);
            SETTEXTVISIBLE(track2AR11, false);
            SETTEXTVISIBLE(track1AR12, false);
            SETTEXTVISIBLE(track2AR12, false);
            SETTEXTVISIBLE(track1AR13, false);
            SETTEXTVISIBLE(track2AR13, false);
            SETTEXTVISIBLE(track1AR14, false);
            SETTEXTVISIBLE(track2AR14, false);
            SETTEXTVISIBLE(track1AR15, false);
            SETTEXTVISIBLE(track2AR15, false);
            SETTEXTVISIBLE(track1AR16, false);
            SETTEXTVISIBLE(track2AR16, false);
            SETTEXTVISIBLE(track1AR17, false);
            SETTEXTVISIBLE(track2AR17, false);
            SETTEXTVISIBLE(track1AR18, false);
            SETTEXTVISIBLE(track2AR18, false);
            SETTEXTVISIBLE(track1AR19, false);
            SETTEXTVISIBLE(track2AR19, false);
            SETTEXTVISIBLE(track1AR20, false);
            SETTEXTVISIBLE(track2AR20, false);
            SETTEXTVISIBLE(track1AR0, false);
            SETTEXTVISIBLE(track2AR0, false);
            // Lists, for each strip from flag 20 down to the total strip, its first edge, second
            // edge, fill for the true condition and fill for the false condition. That makes 21
            // groups of four, 84 series in all. Any new strip needs its four series added here to
            // be returned.
            return new FormulaPackage(new FormulaData[]
            { track1AR20, track2AR20, fILLRGN20, fILLRGN021, track1AR19, track2AR19, fILLRGN19, fILLRGN022,
              track1AR18, track2AR18, fILLRGN18, fILLRGN023, track1AR17, track2AR17, fILLRGN17, fILLRGN024,
              track1AR16, track2AR16, fILLRGN16, fILLRGN025, track1AR15, track2AR15, fILLRGN15, fILLRGN026,
              track1AR14, track2AR14, fILLRGN14, fILLRGN027, track1AR13, track2AR13, fILLRGN13, fILLRGN028,
              track1AR12, track2AR12, fILLRGN12, fILLRGN029, track1AR11, track2AR11, fILLRGN11, fILLRGN030,
              track1AR10, track2AR10, fILLRGN10, fILLRGN031, track1AR9, track2AR9, fILLRGN9, fILLRGN032,
              track1AR8, track2AR8, fILLRGN8, fILLRGN033, track1AR7, track2AR7, fILLRGN7, fILLRGN034,
              track1AR6, track2AR6, fILLRGN6, fILLRGN035, track1AR5, track2AR5, fILLRGN5, fILLRGN036,
              track1AR4, track2AR4, fILLRGN4, fILLRGN037, track1AR3, track2AR3, fILLRGN3, fILLRGN038,
              track1AR2, track2AR2, fILLRGN2, fILLRGN039, track1AR1, track2AR1, fILLRGN1, fILLRGN040,
              track1AR0, track2AR0, fILLRGN0, fILLRGN041 }, "");
        }

        /// <summary>
        /// Returns the fixed display name used for the indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
