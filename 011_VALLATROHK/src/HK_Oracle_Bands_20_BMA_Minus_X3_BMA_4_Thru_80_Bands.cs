/*
 * Draws a stack of horizontal strips, one per trend comparison, built from the bar midpoint.
 * Thirty-four two-pole Butterworth filters of (open + close) / 2 are formed, and twenty 0/1 flags
 * each test whether the filter of period 4k sits above the one of period 12k, for k from 1 to 20.
 * The flags are summed into Total. Fixed levels spaced 2 apart, from 40 down to -2, give each flag
 * its own strip: a pair of track lines with one fill for flag 1 and another for flag 0. A bottom
 * strip is filled by whether Total rose or fell against the previous bar, and Run returns only the
 * tracks and fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    /// <summary>
    /// A formula with no fields: Run builds every series from the bars of the provider it is given
    /// and packs the drawable ones into a FormulaPackage.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Minus_X3_BMA_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Sets nothing; all state is created inside Run on each call.
        /// </summary>
        public HK_Oracle_Bands_20_BMA_Minus_X3_BMA_4_Thru_80_Bands() { }

        /// <summary>
        /// Builds the whole chart in one pass, in dependency order: filters, then flags, then
        /// Total, then band levels, then the strip tracks and fills, and finally the package. Each
        /// later series is an expression over the earlier ones, so moving a block above the series
        /// it reads will not compile.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else because OPEN, CLOSE and the filter functions on the
            // next lines are read from this provider.
            DataProvider = DP;
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 4
            var b1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 4);
            // The filters b1 to b21 step their period by 4, from 4 to 84. Each one gets the same
            // midpoint input, e.g. open 10 and close 12 give 11.
            b1.Name = "B1";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 8
            var b2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 8);
            b2.Name = "B2";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 12
            var b3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 12);
            b3.Name = "B3";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 16
            var b4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 16);
            b4.Name = "B4";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 20
            var b5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 20);
            b5.Name = "B5";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 24
            var b6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 24);
            b6.Name = "B6";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 28
            var b7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 28);
            b7.Name = "B7";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 32
            var b8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 32);
            b8.Name = "B8";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 36
            var b9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 36);
            b9.Name = "B9";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 40
            var b10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 40);
            b10.Name = "B10";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 44
            var b11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 44);
            b11.Name = "B11";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 48
            var b12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 48);
            b12.Name = "B12";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 52
            var b13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 52);
            b13.Name = "B13";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 56
            var b14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 56);
            b14.Name = "B14";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 60
            var b15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 60);
            b15.Name = "B15";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 64
            var b16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 64);
            b16.Name = "B16";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 68
            var b17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 68);
            b17.Name = "B17";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 72
            var b18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 72);
            // Period 72 is three times the 24 of b6, so this filter is only the slow side of flag
            // a6.
            b18.Name = "B18";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 76
            var b19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 76);
            b19.Name = "B19";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 80
            var b20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 80);
            b20.Name = "B20";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 84
            var b21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 84);
            // Last filter of the step-4 run. From b22 on, periods step by 12 instead, because they
            // only serve as slow partners at three times 32, 36, ... 80.
            b21.Name = "B21";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 96
            var b22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 96);
            // Period 96 = 3 × 32, the slow partner of b8 in flag a8. The index jumps from b21 to
            // b22 here while the 1:3 ratio of periods is kept.
            b22.Name = "B22";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 108
            var b23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 108);
            b23.Name = "B23";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 120
            var b24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 120);
            b24.Name = "B24";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 132
            var b25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 132);
            b25.Name = "B25";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 144
            var b26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 144);
            b26.Name = "B26";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 156
            var b27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 156);
            b27.Name = "B27";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 168
            var b28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 168);
            b28.Name = "B28";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 180
            var b29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 180);
            b29.Name = "B29";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 192
            var b30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 192);
            b30.Name = "B30";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 204
            var b31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 204);
            b31.Name = "B31";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 216
            var b32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 216);
            b32.Name = "B32";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 228
            var b33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 228);
            b33.Name = "B33";
            
            // ((open + close) / 2.0) BUTTERWORTHFILTER_2POLE 240
            var b34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 240);
            // Period 240 = 3 × 80, the slowest filter, used only by flag a20.
            b34.Name = "B34";
            
            // IF(b1 - b3 > 0, 1, 0)
            var a1 = IF(b1 - b3 > 0, 1.0, 0.0);
            // Each flag ak compares b(k) (period 4k) with the filter of period 12k and gives 1.0
            // only when the fast one is strictly above, so equal values give 0.0. For a1 that is
            // period 4 against 12; for instance 101.3 against 101.0 gives 1.0. Later tests of the
            // form a == 1 and a == 0 rely on these exact values.
            a1.Name = "A1";
            
            // IF(b2 - b6 > 0, 1, 0)
            var a2 = IF(b2 - b6 > 0, 1.0, 0.0);
            a2.Name = "A2";
            
            // IF(b3 - b9 > 0, 1, 0)
            var a3 = IF(b3 - b9 > 0, 1.0, 0.0);
            a3.Name = "A3";
            
            // IF(b4 - b12 > 0, 1, 0)
            var a4 = IF(b4 - b12 > 0, 1.0, 0.0);
            a4.Name = "A4";
            
            // IF(b5 - b15 > 0, 1, 0)
            var a5 = IF(b5 - b15 > 0, 1.0, 0.0);
            // Period 20 (b5) against period 60 (b15).
            a5.Name = "A5";
            
            // IF(b6 - b18 > 0, 1, 0)
            var a6 = IF(b6 - b18 > 0, 1.0, 0.0);
            a6.Name = "A6";
            
            // IF(b7 - b21 > 0, 1, 0)
            var a7 = IF(b7 - b21 > 0, 1.0, 0.0);
            a7.Name = "A7";
            
            // IF(b8 - b22 > 0, 1, 0)
            var a8 = IF(b8 - b22 > 0, 1.0, 0.0);
            // Period 32 (b8) against period 96 (b22), the first flag whose slow side comes from
            // the step-12 filters.
            a8.Name = "A8";
            
            // IF(b9 - b23 > 0, 1, 0)
            var a9 = IF(b9 - b23 > 0, 1.0, 0.0);
            a9.Name = "A9";
            
            // IF(b10 - b24 > 0, 1, 0)
            var a10 = IF(b10 - b24 > 0, 1.0, 0.0);
            a10.Name = "A10";
            
            // IF(b11 - b25 > 0, 1, 0)
            var a11 = IF(b11 - b25 > 0, 1.0, 0.0);
            a11.Name = "A11";
            
            // IF(b12 - b26 > 0, 1, 0)
            var a12 = IF(b12 - b26 > 0, 1.0, 0.0);
            a12.Name = "A12";
            
            // IF(b13 - b27 > 0, 1, 0)
            var a13 = IF(b13 - b27 > 0, 1.0, 0.0);
            a13.Name = "A13";
            
            // IF(b14 - b28 > 0, 1, 0)
            var a14 = IF(b14 - b28 > 0, 1.0, 0.0);
            // Period 56 (b14) against period 168 (b28).
            a14.Name = "A14";
            
            // IF(b15 - b29 > 0, 1, 0)
            var a15 = IF(b15 - b29 > 0, 1.0, 0.0);
            a15.Name = "A15";
            
            // IF(b16 - b30 > 0, 1, 0)
            var a16 = IF(b16 - b30 > 0, 1.0, 0.0);
            a16.Name = "A16";
            
            // IF(b17 - b31 > 0, 1, 0)
            var a17 = IF(b17 - b31 > 0, 1.0, 0.0);
            a17.Name = "A17";
            
            // IF(b18 - b32 > 0, 1, 0)
            var a18 = IF(b18 - b32 > 0, 1.0, 0.0);
            a18.Name = "A18";
            
            // IF(b19 - b33 > 0, 1, 0)
            var a19 = IF(b19 - b33 > 0, 1.0, 0.0);
            a19.Name = "A19";
            
            // IF(b20 - b34 > 0, 1, 0)
            var a20 = IF(b20 - b34 > 0, 1.0, 0.0);
            // Period 80 (b20) against period 240 (b34), the slowest pair and the top strip of the
            // chart.
            a20.Name = "A20";
            
            // Count of flags that are 1 on each bar, so it ranges from 0 to 20. For example 13
            // fast filters above their slow partners and 7 not gives 13.
            var total = a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20;
            total.Name = "Total";
            // Style for the Total line. Total itself is not in the returned package; it drives the
            // bottom strip through its bar-to-bar change.
            total.SetAttrs("Width3,ColorBlack");
            
            var totalA = MA(total, 5);
            // Five-bar moving average of Total with its own red style.
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width3,ColorRed");
            
            var width = (FormulaData)21;
            // Divides the 0 to 42 span into 21 steps of equal size.
            width.Name = "width";
            
            var lowest = (FormulaData)0;
            lowest.Name = "lowest";
            
            var highest = (FormulaData)42;
            highest.Name = "highest";
            
            // (42 − 0) / 21 = 2, the height of every strip. Changing highest, lowest or width
            // moves every band level below.
            var bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";
            
            var band1 = highest - bandWidth;
            // Each band is the one above it minus 2, so bandN = 42 − 2·N: band1 = 40, band2 = 38,
            // and so on.
            band1.Name = "band1";
            
            var band2 = band1 - bandWidth;
            band2.Name = "band2";
            
            var band3 = band2 - bandWidth;
            band3.Name = "band3";
            
            var band4 = band3 - bandWidth;
            band4.Name = "band4";
            
            var band5 = band4 - bandWidth;
            band5.Name = "band5";
            
            var band6 = band5 - bandWidth;
            band6.Name = "band6";
            
            var band7 = band6 - bandWidth;
            band7.Name = "band7";
            
            var band8 = band7 - bandWidth;
            band8.Name = "band8";
            
            var band9 = band8 - bandWidth;
            band9.Name = "band9";
            
            var band10 = band9 - bandWidth;
            band10.Name = "band10";
            
            var band11 = band10 - bandWidth;
            // 42 − 22 = 20, the middle of the stack.
            band11.Name = "band11";
            
            var band12 = band11 - bandWidth;
            band12.Name = "band12";
            
            var band13 = band12 - bandWidth;
            band13.Name = "band13";
            
            var band14 = band13 - bandWidth;
            band14.Name = "band14";
            
            var band15 = band14 - bandWidth;
            band15.Name = "band15";
            
            var band16 = band15 - bandWidth;
            band16.Name = "band16";
            
            var band17 = band16 - bandWidth;
            band17.Name = "band17";
            
            var band18 = band17 - bandWidth;
            band18.Name = "band18";
            
            var band19 = band18 - bandWidth;
            band19.Name = "band19";
            
            var band20 = band19 - bandWidth;
            // 42 − 40 = 2, the upper edge of the a1 strip.
            band20.Name = "band20";
            
            var band21 = band20 - bandWidth;
            // 42 − 42 = 0, equal to lowest. It is the lower edge of the a1 strip and the upper
            // edge of the bottom strip.
            band21.Name = "band21";
            
            var band22 = band21 - bandWidth;
            // 42 − 44 = −2, one step below lowest. It exists only as the lower edge of the
            // Total-change strip.
            band22.Name = "band22";
            
            var track1AR20 = IF(a20 == 1, band1, band2);
            // Strip for a20 lies between band1 (40) and band2 (38). Strip for flag ak spans
            // band(21−k) to band(22−k), so a20 is on top and a1 at the bottom. When the flag is 1,
            // track1 takes the upper level; otherwise it takes the lower one.
            track1AR20.Name = "track1_AR20";
            track1AR20.SetAttrs("width2,ColorBlack");
            
            var track2AR20 = IF(a20 == 1, band2, band1);
            // Mirror of track1. Together the two lines always cover the same strip, 40 and 38;
            // only which series holds which level changes with the flag.
            track2AR20.Name = "track2_AR20";
            track2AR20.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR20_blue = FILLRGN(a20 == 1, track1AR20, track2AR20);
            // Fills between the two tracks under the condition a20 == 1, with the first brush of
            // the pair.
            fillRgnAR20_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            var fillRgnAR20_red = FILLRGN(a20 == 0, track1AR20, track2AR20);
            // Condition a20 == 0 is the complement of the one above, because the flag is built
            // only from 1.0 and 0.0. On each bar, the strip therefore gets one brush or the other.
            fillRgnAR20_red.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            var track1AR19 = IF(a19 == 1, band2, band3);
            // Next strip down, 38 to 36, with the same swap and fill rules driven by a19.
            track1AR19.Name = "track1_AR19";
            track1AR19.SetAttrs("width2,ColorBlack");
            
            var track2AR19 = IF(a19 == 1, band3, band2);
            track2AR19.Name = "track2_AR19";
            track2AR19.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR19_blue = FILLRGN(a19 == 1, track1AR19, track2AR19);
            fillRgnAR19_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            var fillRgnAR19_red = FILLRGN(a19 == 0, track1AR19, track2AR19);
            fillRgnAR19_red.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            var track1AR18 = IF(a18 == 1, band3, band4);
            track1AR18.Name = "track1_AR18";
            track1AR18.SetAttrs("width2,ColorBlack");
            
            var track2AR18 = IF(a18 == 1, band4, band3);
            track2AR18.Name = "track2_AR18";
            track2AR18.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR18_blue = FILLRGN(a18 == 1, track1AR18, track2AR18);
            fillRgnAR18_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            var fillRgnAR18_red = FILLRGN(a18 == 0, track1AR18, track2AR18);
            fillRgnAR18_red.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            var track1AR17 = IF(a17 == 1, band4, band5);
            // a17 maps to band4 and band5, 34 and 32, following band(21−k) and band(22−k) with k =
            // 17.
            track1AR17.Name = "track1_AR17";
            track1AR17.SetAttrs("width2,ColorBlack");
            
            var track2AR17 = IF(a17 == 1, band5, band4);
            track2AR17.Name = "track2_AR17";
            track2AR17.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR17_blue = FILLRGN(a17 == 1, track1AR17, track2AR17);
            fillRgnAR17_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            var fillRgnAR17_red = FILLRGN(a17 == 0, track1AR17, track2AR17);
            fillRgnAR17_red.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            var track1AR16 = IF(a16 == 1, band5, band6);
            track1AR16.Name = "track1_AR16";
            track1AR16.SetAttrs("width2,ColorBlack");
            
            var track2AR16 = IF(a16 == 1, band6, band5);
            track2AR16.Name = "track2_AR16";
            track2AR16.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR16_blue = FILLRGN(a16 == 1, track1AR16, track2AR16);
            fillRgnAR16_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            var fillRgnAR16_red = FILLRGN(a16 == 0, track1AR16, track2AR16);
            fillRgnAR16_red.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            var track1AR15 = IF(a15 == 1, band6, band7);
            track1AR15.Name = "track1_AR15";
            track1AR15.SetAttrs("width2,ColorBlack");
            
            var track2AR15 = IF(a15 == 1, band7, band6);
            track2AR15.Name = "track2_AR15";
            track2AR15.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR15_blue = FILLRGN(a15 == 1, track1AR15, track2AR15);
            fillRgnAR15_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            var fillRgnAR15_red = FILLRGN(a15 == 0, track1AR15, track2AR15);
            fillRgnAR15_red.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            var track1AR14 = IF(a14 == 1, band7, band8);
            track1AR14.Name = "track1_AR14";
            track1AR14.SetAttrs("width2,ColorBlack");
            
            var track2AR14 = IF(a14 == 1, band8, band7);
            track2AR14.Name = "track2_AR14";
            track2AR14.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR14_blue = FILLRGN(a14 == 1, track1AR14, track2AR14);
            fillRgnAR14_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            var fillRgnAR14_red = FILLRGN(a14 == 0, track1AR14, track2AR14);
            fillRgnAR14_red.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            var track1AR13 = IF(a13 == 1, band8, band9);
            track1AR13.Name = "track1_AR13";
            track1AR13.SetAttrs("width2,ColorBlack");
            
            var track2AR13 = IF(a13 == 1, band9, band8);
            track2AR13.Name = "track2_AR13";
            track2AR13.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR13_blue = FILLRGN(a13 == 1, track1AR13, track2AR13);
            fillRgnAR13_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            var fillRgnAR13_red = FILLRGN(a13 == 0, track1AR13, track2AR13);
            fillRgnAR13_red.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            var track1AR12 = IF(a12 == 1, band9, band10);
            track1AR12.Name = "track1_AR12";
            track1AR12.SetAttrs("width2,ColorBlack");
            
            var track2AR12 = IF(a12 == 1, band10, band9);
            track2AR12.Name = "track2_AR12";
            track2AR12.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR12_blue = FILLRGN(a12 == 1, track1AR12, track2AR12);
            fillRgnAR12_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            var fillRgnAR12_red = FILLRGN(a12 == 0, track1AR12, track2AR12);
            fillRgnAR12_red.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            var track1AR11 = IF(a11 == 1, band10, band11);
            track1AR11.Name = "track1_AR11";
            track1AR11.SetAttrs("width2,ColorBlack");
            
            var track2AR11 = IF(a11 == 1, band11, band10);
            track2AR11.Name = "track2_AR11";
            track2AR11.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR11_blue = FILLRGN(a11 == 1, track1AR11, track2AR11);
            fillRgnAR11_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            var fillRgnAR11_red = FILLRGN(a11 == 0, track1AR11, track2AR11);
            fillRgnAR11_red.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            var track1AR10 = IF(a10 == 1, band11, band12);
            track1AR10.Name = "track1_AR10";
            track1AR10.SetAttrs("width2,ColorBlack");
            
            var track2AR10 = IF(a10 == 1, band12, band11);
            track2AR10.Name = "track2_AR10";
            track2AR10.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR10_blue = FILLRGN(a10 == 1, track1AR10, track2AR10);
            // First strip with the second brush pair. a10 spans band11 to band12, 20 to 18.
            fillRgnAR10_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            var fillRgnAR10_red = FILLRGN(a10 == 0, track1AR10, track2AR10);
            fillRgnAR10_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            var track1AR9 = IF(a9 == 1, band12, band13);
            track1AR9.Name = "track1_AR9";
            track1AR9.SetAttrs("width2,ColorBlack");
            
            var track2AR9 = IF(a9 == 1, band13, band12);
            track2AR9.Name = "track2_AR9";
            track2AR9.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR9_blue = FILLRGN(a9 == 1, track1AR9, track2AR9);
            fillRgnAR9_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            var fillRgnAR9_red = FILLRGN(a9 == 0, track1AR9, track2AR9);
            fillRgnAR9_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            var track1AR8 = IF(a8 == 1, band13, band14);
            track1AR8.Name = "track1_AR8";
            track1AR8.SetAttrs("width2,ColorBlack");
            
            var track2AR8 = IF(a8 == 1, band14, band13);
            track2AR8.Name = "track2_AR8";
            track2AR8.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR8_blue = FILLRGN(a8 == 1, track1AR8, track2AR8);
            fillRgnAR8_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            var fillRgnAR8_red = FILLRGN(a8 == 0, track1AR8, track2AR8);
            fillRgnAR8_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            var track1AR7 = IF(a7 == 1, band14, band15);
            track1AR7.Name = "track1_AR7";
            track1AR7.SetAttrs("width2,ColorBlack");
            
            var track2AR7 = IF(a7 == 1, band15, band14);
            track2AR7.Name = "track2_AR7";
            track2AR7.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR7_blue = FILLRGN(a7 == 1, track1AR7, track2AR7);
            fillRgnAR7_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            var fillRgnAR7_red = FILLRGN(a7 == 0, track1AR7, track2AR7);
            fillRgnAR7_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            var track1AR6 = IF(a6 == 1, band15, band16);
            track1AR6.Name = "track1_AR6";
            track1AR6.SetAttrs("width2,ColorBlack");
            
            var track2AR6 = IF(a6 == 1, band16, band15);
            track2AR6.Name = "track2_AR6";
            track2AR6.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR6_blue = FILLRGN(a6 == 1, track1AR6, track2AR6);
            fillRgnAR6_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            var fillRgnAR6_red = FILLRGN(a6 == 0, track1AR6, track2AR6);
            fillRgnAR6_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            var track1AR5 = IF(a5 == 1, band16, band17);
            track1AR5.Name = "track1_AR5";
            track1AR5.SetAttrs("width2,ColorBlack");
            
            var track2AR5 = IF(a5 == 1, band17, band16);
            track2AR5.Name = "track2_AR5";
            track2AR5.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR5_blue = FILLRGN(a5 == 1, track1AR5, track2AR5);
            fillRgnAR5_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            var fillRgnAR5_red = FILLRGN(a5 == 0, track1AR5, track2AR5);
            fillRgnAR5_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            var track1AR4 = IF(a4 == 1, band17, band18);
            track1AR4.Name = "track1_AR4";
            track1AR4.SetAttrs("width2,ColorBlack");
            
            var track2AR4 = IF(a4 == 1, band18, band17);
            track2AR4.Name = "track2_AR4";
            track2AR4.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR4_blue = FILLRGN(a4 == 1, track1AR4, track2AR4);
            fillRgnAR4_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            var fillRgnAR4_red = FILLRGN(a4 == 0, track1AR4, track2AR4);
            fillRgnAR4_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            var track1AR3 = IF(a3 == 1, band18, band19);
            track1AR3.Name = "track1_AR3";
            track1AR3.SetAttrs("width2,ColorBlack");
            
            var track2AR3 = IF(a3 == 1, band19, band18);
            track2AR3.Name = "track2_AR3";
            track2AR3.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR3_blue = FILLRGN(a3 == 1, track1AR3, track2AR3);
            fillRgnAR3_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            var fillRgnAR3_red = FILLRGN(a3 == 0, track1AR3, track2AR3);
            fillRgnAR3_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            var track1AR2 = IF(a2 == 1, band19, band20);
            track1AR2.Name = "track1_AR2";
            track1AR2.SetAttrs("width2,ColorBlack");
            
            var track2AR2 = IF(a2 == 1, band20, band19);
            track2AR2.Name = "track2_AR2";
            track2AR2.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR2_blue = FILLRGN(a2 == 1, track1AR2, track2AR2);
            fillRgnAR2_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            var fillRgnAR2_red = FILLRGN(a2 == 0, track1AR2, track2AR2);
            fillRgnAR2_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            var track1AR1 = IF(a1 == 1, band20, band21);
            // Lowest flag strip: a1 spans band20 to band21, 2 to 0, and is driven by the fastest
            // pair, periods 4 and 12.
            track1AR1.Name = "track1_AR1";
            track1AR1.SetAttrs("width2,ColorBlack");
            
            var track2AR1 = IF(a1 == 1, band21, band20);
            track2AR1.Name = "track2_AR1";
            track2AR1.SetAttrs("width2,ColorBlack");
            
            var fillRgnAR1_blue = FILLRGN(a1 == 1, track1AR1, track2AR1);
            fillRgnAR1_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            var fillRgnAR1_red = FILLRGN(a1 == 0, track1AR1, track2AR1);
            fillRgnAR1_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            var track1AR0 = IF(total >= REF(total, 1), band21, band22);
            // Bottom strip, 0 to −2, ordered by the change in Total. REF(total, 1) is the previous
            // bar's Total, and >= means an unchanged Total orders the tracks the same way as a
            // rise.
            track1AR0.Name = "track1_AR0";
            track1AR0.SetAttrs("width2,ColorBlack");
            
            var track2AR0 = IF(total >= REF(total, 1), band22, band21);
            // Mirror of track1AR0, so the pair always spans 0 and −2.
            track2AR0.Name = "track2_AR0";
            track2AR0.SetAttrs("width2,ColorBlack");
            
            var bsl = IF(total > REF(total, 1), 1, IF(total < REF(total, 1), -1, 0));
            // +1 when Total rose against the previous bar, −1 when it fell and 0 when unchanged.
            // Unlike the track order above, an unchanged bar is kept apart from a rise.
            bsl.Name = "BSL";
            
            var fillRgnUp = FILLRGN(BARSSINCEWITHRESET(bsl == 1 & REF(bsl, 1) != 1, bsl == -1 & REF(bsl, 1) != -1), track1AR0, track2AR0);
            // Each event term is true only on the bar where BSL becomes that value after a bar
            // with another value. Totals 10, 11, 11, 12 give BSL ?, 1, 0, 1, so the bar with 12 is
            // a fresh up event, because the bar before had 0. This fill passes the up event as the
            // first argument and the down event as the second.
            fillRgnUp.SetAttrs("ExtendLR,Brush#FF00FF00");
            
            var fillRgnDown = FILLRGN(BARSSINCEWITHRESET(bsl == -1 & REF(bsl, 1) != -1, bsl == 1 & REF(bsl, 1) != 1), track1AR0, track2AR0);
            // Same events as the fill above with their roles swapped, so down turns play the part
            // that up turns play there.
            fillRgnDown.SetAttrs("ExtendLR,Brush#FF800000");
            
            // Switches off the text display of every track line, including the bottom pair at 655.
            // Only the lines and fills are left.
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
            // Text is hidden for the bottom Total-change pair as well.
            SETTEXTVISIBLE(track1AR0, false);
            SETTEXTVISIBLE(track2AR0, false);
            
            // Returns 84 series in groups of four: track1, track2 and the two fills. Strips come
            // in order from a20 at the top down to a1, then the bottom strip with its up and down
            // fills. Filters, flags, Total, its average and the band levels are not in the list;
            // they only feed these series.
            return new FormulaPackage(new FormulaData[]{
                track1AR20, track2AR20, fillRgnAR20_blue, fillRgnAR20_red,
                track1AR19, track2AR19, fillRgnAR19_blue, fillRgnAR19_red,
                track1AR18, track2AR18, fillRgnAR18_blue, fillRgnAR18_red,
                track1AR17, track2AR17, fillRgnAR17_blue, fillRgnAR17_red,
                track1AR16, track2AR16, fillRgnAR16_blue, fillRgnAR16_red,
                track1AR15, track2AR15, fillRgnAR15_blue, fillRgnAR15_red,
                track1AR14, track2AR14, fillRgnAR14_blue, fillRgnAR14_red,
                track1AR13, track2AR13, fillRgnAR13_blue, fillRgnAR13_red,
                track1AR12, track2AR12, fillRgnAR12_blue, fillRgnAR12_red,
                track1AR11, track2AR11, fillRgnAR11_blue, fillRgnAR11_red,
                track1AR10, track2AR10, fillRgnAR10_blue, fillRgnAR10_red,
                track1AR9, track2AR9, fillRgnAR9_blue, fillRgnAR9_red,
                track1AR8, track2AR8, fillRgnAR8_blue, fillRgnAR8_red,
                track1AR7, track2AR7, fillRgnAR7_blue, fillRgnAR7_red,
                track1AR6, track2AR6, fillRgnAR6_blue, fillRgnAR6_red,
                track1AR5, track2AR5, fillRgnAR5_blue, fillRgnAR5_red,
                track1AR4, track2AR4, fillRgnAR4_blue, fillRgnAR4_red,
                track1AR3, track2AR3, fillRgnAR3_blue, fillRgnAR3_red,
                track1AR2, track2AR2, fillRgnAR2_blue, fillRgnAR2_red,
                track1AR1, track2AR1, fillRgnAR1_blue, fillRgnAR1_red,
                track1AR0, track2AR0, fillRgnUp, fillRgnDown
            }, "");
        }

        /// <summary>
        /// Name shown for this formula.
        /// </summary>
        public override string LongName => "Bands";
        /// <summary>
        /// Left empty.
        /// </summary>
        public override string Description => "";
    }
}
