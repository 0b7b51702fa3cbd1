/*
 * Builds a stacked strip chart from closing prices. For each of twenty look-back windows of 5, 10,
 * ... 100 bars it computes the Chande Momentum Oscillator and reduces it to a 0/1 flag for a
 * non-negative reading. Each window gets one horizontal strip whose fill depends on that flag. A
 * twenty-first strip at the bottom is painted by whether the count of set flags rose, held or fell
 * against the previous bar. All the work happens in Run, which sets DataProvider first and then
 * builds momentum values, flags, fixed band levels, strip edges and fills in that order, returning
 * the strip series in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    using JalveVel.Edge;
    /// <summary>
    /// Indicator drawn as twenty coloured momentum strips plus one strip for the change in their
    /// positive count. It is grouped under the "LANDERA" category.
    /// </summary>
    [UserCategory("HK")]
        public class HK_Oracle_Bands_20_CMO_5_Thru_100_Bands : FormulaBase
        {
            public HK_Oracle_Bands_20_CMO_5_Thru_100_Bands()
            {
            }

            /// <summary>
            /// Each stage only reads series built above it. inc and dec feed the twenty sums, the
            /// sums feed B1..B20, those feed the flags A1..A20, and the flags feed Total and the
            /// strip fills. The constant band levels give every strip its edges. Every window is
            /// written out by hand, so a change to one window has to be repeated in its sum, B, A,
            /// track and fill lines, and any series must stay declared above its first use.
            /// </summary>
            public override FormulaPackage Run(IDataProvider DP)
            {

                // Assigned before any series is built, so the C, REF and SUM calls below all run
                // after the provider for this call is in place.
                DataProvider = DP;

                // Per-bar gain: the rise of the close over the previous close, or 0 when the close
                // fell or stayed the same. For closes 10 then 12, inc is 2 on the second bar and
                // dec is 0.
                FormulaData inc = IF((C > REF(C, 1)),  C - REF(C, 1),   0);
                inc.Name = "inc";

                // Per-bar loss, the mirror of inc: the fall from the previous close as a positive
                // number, or 0. On any bar at most one of inc and dec is non-zero, and on an
                // unchanged close both are 0.
                FormulaData dec = IF((REF(C, 1) > C),   REF(C, 1) - C,     0);
                dec.Name = "dec";

                // Total gain over the last 5 bars. Every later window reuses the same inc and dec
                // series and only changes the length, growing by 5 per block up to 100.
                FormulaData sumInc1 = SUM(inc,5);
                sumInc1.Name = "sumInc1";

                FormulaData sumDec1 = SUM(dec,5);
                sumDec1.Name = "sumDec1";

                // Momentum for the 5-bar window: (gains - losses) / (gains + losses) * 100, which
                // stays between -100 and 100. Example: sumInc1 = 6 and sumDec1 = 2 give (6 - 2) /
                // 8 * 100 = 50. When both sums are 0, meaning no close changed in the window, the
                // denominator is zero and the IF selects 0 on those bars instead of the quotient.
                FormulaData B1 = IF((sumInc1 + sumDec1) == 0, 0, ((sumInc1 - sumDec1) / (sumInc1 + sumDec1)) * 100);
                B1.Name = "B1";

                // Second window, 10 bars. All twenty blocks follow one pattern: block k sums inc
                // and dec over 5 * k bars and applies the same ratio as B1, so B1 reacts fastest
                // and B20 slowest.
                FormulaData sumInc2 = SUM(inc,10);
                sumInc2.Name = "sumInc2";

                FormulaData sumDec2 = SUM(dec,10);
                sumDec2.Name = "sumDec2";

                // Same ratio and zero guard as B1. A reading of -100 means every close change in
                // the last 10 bars was a fall.
                FormulaData B2 = IF((sumInc2 + sumDec2) == 0, 0, ((sumInc2 - sumDec2) / (sumInc2 + sumDec2)) * 100);
                B2.Name = "B2";

                FormulaData sumInc3 = SUM(inc,15);
                sumInc3.Name = "sumInc3";

                FormulaData sumDec3 = SUM(dec,15);
                sumDec3.Name = "sumDec3";

                FormulaData B3 = IF((sumInc3 + sumDec3) == 0, 0, ((sumInc3 - sumDec3) / (sumInc3 + sumDec3)) * 100);
                B3.Name = "B3";

                FormulaData sumInc4 = SUM(inc,20);
                sumInc4.Name = "sumInc4";

                FormulaData sumDec4 = SUM(dec,20);
                sumDec4.Name = "sumDec4";

                FormulaData B4 = IF((sumInc4 + sumDec4) == 0, 0, ((sumInc4 - sumDec4) / (sumInc4 + sumDec4)) * 100);
                B4.Name = "B4";

                FormulaData sumInc5 = SUM(inc,25);
                sumInc5.Name = "sumInc5";

                FormulaData sumDec5 = SUM(dec,25);
                sumDec5.Name = "sumDec5";

                FormulaData B5 = IF((sumInc5 + sumDec5) == 0, 0, ((sumInc5 - sumDec5) / (sumInc5 + sumDec5)) * 100);
                B5.Name = "B5";

                FormulaData sumInc6 = SUM(inc,30);
                sumInc6.Name = "sumInc6";

                FormulaData sumDec6 = SUM(dec,30);
                sumDec6.Name = "sumDec6";

                FormulaData B6 = IF((sumInc6 + sumDec6) == 0, 0, ((sumInc6 - sumDec6) / (sumInc6 + sumDec6)) * 100);
                B6.Name = "B6";

                FormulaData sumInc7 = SUM(inc,35);
                sumInc7.Name = "sumInc7";

                FormulaData sumDec7 = SUM(dec,35);
                sumDec7.Name = "sumDec7";

                FormulaData B7 = IF((sumInc7 + sumDec7) == 0, 0, ((sumInc7 - sumDec7) / (sumInc7 + sumDec7)) * 100);
                B7.Name = "B7";

                FormulaData sumInc8 = SUM(inc,40);
                sumInc8.Name = "sumInc8";

                FormulaData sumDec8 = SUM(dec,40);
                sumDec8.Name = "sumDec8";

                FormulaData B8 = IF((sumInc8 + sumDec8) == 0, 0, ((sumInc8 - sumDec8) / (sumInc8 + sumDec8)) * 100);
                B8.Name = "B8";

                FormulaData sumInc9 = SUM(inc,45);
                sumInc9.Name = "sumInc9";

                FormulaData sumDec9 = SUM(dec,45);
                sumDec9.Name = "sumDec9";

                FormulaData B9 = IF((sumInc9 + sumDec9) == 0, 0, ((sumInc9 - sumDec9) / (sumInc9 + sumDec9)) * 100);
                B9.Name = "B9";

                FormulaData sumInc10 = SUM(inc,50);
                sumInc10.Name = "sumInc10";

                FormulaData sumDec10 = SUM(dec,50);
                sumDec10.Name = "sumDec10";

                // Block 10 uses a 50-bar window. It is the boundary where the strips switch brush
                // pairs: windows of 50 bars and shorter are filled with the second pair.
                FormulaData B10 = IF((sumInc10 + sumDec10) == 0, 0, ((sumInc10 - sumDec10) / (sumInc10 + sumDec10)) * 100);
                B10.Name = "B10";

                FormulaData sumInc11 = SUM(inc,55);
                sumInc11.Name = "sumInc11";

                FormulaData sumDec11 = SUM(dec,55);
                sumDec11.Name = "sumDec11";

                FormulaData B11 = IF((sumInc11 + sumDec11) == 0, 0, ((sumInc11 - sumDec11) / (sumInc11 + sumDec11)) * 100);
                B11.Name = "B11";

                FormulaData sumInc12 = SUM(inc,60);
                sumInc12.Name = "sumInc12";

                FormulaData sumDec12 = SUM(dec,60);
                sumDec12.Name = "sumDec12";

                FormulaData B12 = IF((sumInc12 + sumDec12) == 0, 0, ((sumInc12 - sumDec12) / (sumInc12 + sumDec12)) * 100);
                B12.Name = "B12";

                FormulaData sumInc13 = SUM(inc,65);
                sumInc13.Name = "sumInc13";

                FormulaData sumDec13 = SUM(dec,65);
                sumDec13.Name = "sumDec13";

                FormulaData B13 = IF((sumInc13 + sumDec13) == 0, 0, ((sumInc13 - sumDec13) / (sumInc13 + sumDec13)) * 100);
                B13.Name = "B13";

                FormulaData sumInc14 = SUM(inc,70);
                sumInc14.Name = "sumInc14";

                FormulaData sumDec14 = SUM(dec,70);
                sumDec14.Name = "sumDec14";

                FormulaData B14 = IF((sumInc14 + sumDec14) == 0, 0, ((sumInc14 - sumDec14) / (sumInc14 + sumDec14)) * 100);
                B14.Name = "B14";

                FormulaData sumInc15 = SUM(inc,75);
                sumInc15.Name = "sumInc15";

                FormulaData sumDec15 = SUM(dec,75);
                sumDec15.Name = "sumDec15";

                FormulaData B15 = IF((sumInc15 + sumDec15) == 0, 0, ((sumInc15 - sumDec15) / (sumInc15 + sumDec15)) * 100);
                B15.Name = "B15";

                FormulaData sumInc16 = SUM(inc,80);
                sumInc16.Name = "sumInc16";

                FormulaData sumDec16 = SUM(dec,80);
                sumDec16.Name = "sumDec16";

                FormulaData B16 = IF((sumInc16 + sumDec16) == 0, 0, ((sumInc16 - sumDec16) / (sumInc16 + sumDec16)) * 100);
                B16.Name = "B16";

                FormulaData sumInc17 = SUM(inc,85);
                sumInc17.Name = "sumInc17";

                FormulaData sumDec17 = SUM(dec,85);
                sumDec17.Name = "sumDec17";

                FormulaData B17 = IF((sumInc17 + sumDec17) == 0, 0, ((sumInc17 - sumDec17) / (sumInc17 + sumDec17)) * 100);
                B17.Name = "B17";

                FormulaData sumInc18 = SUM(inc,90);
                sumInc18.Name = "sumInc18";

                FormulaData sumDec18 = SUM(dec,90);
                sumDec18.Name = "sumDec18";

                FormulaData B18 = IF((sumInc18 + sumDec18) == 0, 0, ((sumInc18 - sumDec18) / (sumInc18 + sumDec18)) * 100);
                B18.Name = "B18";

                FormulaData sumInc19 = SUM(inc,95);
                sumInc19.Name = "sumInc19";

                FormulaData sumDec19 = SUM(dec,95);
                sumDec19.Name = "sumDec19";

                FormulaData B19 = IF((sumInc19 + sumDec19) == 0, 0, ((sumInc19 - sumDec19) / (sumInc19 + sumDec19)) * 100);
                B19.Name = "B19";

                FormulaData sumInc20 = SUM(inc,100);
                sumInc20.Name = "sumInc20";

                FormulaData sumDec20 = SUM(dec,100);
                sumDec20.Name = "sumDec20";

                // Longest window, 100 bars. Its flag drives the topmost strip.
                FormulaData B20 = IF((sumInc20 + sumDec20) == 0, 0, ((sumInc20 - sumDec20) / (sumInc20 + sumDec20)) * 100);
                B20.Name = "B20";

                // Flag for window 1: 1 when B1 is zero or positive, 0 when negative. Because the
                // zero guard in B1 yields 0, a window with no close changes counts as 1, the same
                // as rising momentum. Only the sign is kept, so B1 = 0.5 and B1 = 90 give the same
                // flag.
                FormulaData A1 = IF((B1 >= 0), 1, 0);
                A1.Name = "A1";

                FormulaData A2 = IF((B2 >= 0), 1, 0);
                A2.Name = "A2";

                FormulaData A3 = IF((B3 >= 0), 1, 0);
                A3.Name = "A3";

                FormulaData A4 = IF((B4 >= 0), 1, 0);
                A4.Name = "A4";

                FormulaData A5 = IF((B5 >= 0), 1, 0);
                A5.Name = "A5";

                FormulaData A6 = IF((B6 >= 0), 1, 0);
                A6.Name = "A6";

                FormulaData A7 = IF((B7 >= 0), 1, 0);
                A7.Name = "A7";

                FormulaData A8 = IF((B8 >= 0), 1, 0);
                A8.Name = "A8";

                FormulaData A9 = IF((B9 >= 0), 1, 0);
                A9.Name = "A9";

                FormulaData A10 = IF((B10 >= 0), 1, 0);
                A10.Name = "A10";

                FormulaData A11 = IF((B11 >= 0), 1, 0);
                A11.Name = "A11";

                FormulaData A12 = IF((B12 >= 0), 1, 0);
                A12.Name = "A12";

                FormulaData A13 = IF((B13 >= 0), 1, 0);
                A13.Name = "A13";

                FormulaData A14 = IF((B14 >= 0), 1, 0);
                A14.Name = "A14";

                FormulaData A15 = IF((B15 >= 0), 1, 0);
                A15.Name = "A15";

                FormulaData A16 = IF((B16 >= 0), 1, 0);
                A16.Name = "A16";

                FormulaData A17 = IF((B17 >= 0), 1, 0);
                A17.Name = "A17";

                FormulaData A18 = IF((B18 >= 0), 1, 0);
                A18.Name = "A18";

                FormulaData A19 = IF((B19 >= 0), 1, 0);
                A19.Name = "A19";

                // Flag for the 100-bar window, used by the AR20 strip at the top.
                FormulaData A20 = IF((B20 >= 0), 1, 0);
                A20.Name = "A20";

                // Number of windows whose momentum is non-negative, an integer from 0 to 20.
                // Example: if the 5 through 60 bar windows are non-negative and the rest negative,
                // Total is 12. Only its bar-to-bar change is drawn, through the bottom strip built
                // from AR0.
                FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20);
                Total.Name = "Total";
                Total.SetAttrs("Width3,ColorBlack");

                FormulaData TotalA = MA(Total,5);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed");

                // width, lowest and highest are constants that fix the vertical layout of the
                // strips. They do not depend on the data.
                FormulaData width = 21;
                width.Name = "width";

                FormulaData lowest= 0;
                lowest.Name = "lowest";

                FormulaData highest = 42;
                highest.Name = "highest";

                // Height of each strip: (42 - 0) / 21 = 2. Each band below is derived from the one
                // above it, so changing any of the three constants moves every band level.
                FormulaData BandWidth = (highest - lowest) / width;
                BandWidth.Name = "BandWidth";

                // Band levels step down from highest by BandWidth: band1 = 40, band2 = 38, and in
                // general band k = 42 - 2k. Each strip lies between two neighbouring bands. The
                // band numbers run opposite to the window numbers, so the 100-bar flag uses band1
                // and band2.
                FormulaData band1 = (highest) - (BandWidth);
                band1.Name = "band1";

                FormulaData band2 = (band1) - (BandWidth);
                band2.Name = "band2";


                FormulaData band3 = (band2) - (BandWidth);
                band3.Name = "band3";


                FormulaData band4 = (band3) - (BandWidth);
                band4.Name = "band4";


                FormulaData band5 = (band4) - (BandWidth);
                band5.Name = "band5";


                FormulaData band6 = (band5) - (BandWidth);
                band6.Name = "band6";


                FormulaData band7 = (band6) - (BandWidth);
                band7.Name = "band7";


                FormulaData band8 = (band7) - (BandWidth);
                band8.Name = "band8";


                FormulaData band9 = (band8) - (BandWidth);
                band9.Name = "band9";


                FormulaData band10 = (band9) - (BandWidth);
                band10.Name = "band10";


                FormulaData band11 = (band10) - (BandWidth);
                band11.Name = "band11";


                FormulaData band12 = (band11) - (BandWidth);
                band12.Name = "band12";


                FormulaData band13 = (band12) - (BandWidth);
                band13.Name = "band13";


                FormulaData band14 = (band13) - (BandWidth);
                band14.Name = "band14";


                FormulaData band15 = (band14) - (BandWidth);
                band15.Name = "band15";


                FormulaData band16 = (band15) - (BandWidth);
                band16.Name = "band16";


                FormulaData band17 = (band16) - (BandWidth);
                band17.Name = "band17";


                FormulaData band18 = (band17) - (BandWidth);
                band18.Name = "band18";


                FormulaData band19 = (band18) - (BandWidth);
                band19.Name = "band19";


                FormulaData band20 = (band19) - (BandWidth);
                band20.Name = "band20";


                // band21 = 42 - 42 = 0, equal to lowest. It is the lower edge of the 5-bar strip
                // and the upper edge of the strip for Total.
                FormulaData band21 = (band20) - (BandWidth);
                band21.Name = "band21";


                // band22 = -2, one step below lowest. Only the AR0 strip uses it, so that strip
                // sits under the range set by lowest and highest.
                FormulaData band22 = (band21) - (BandWidth);
                band22.Name = "band22";


                // Edge pair for the top strip, between band1 (40) and band2 (38). When A20 is 1,
                // track1 holds the upper level and track2 the lower; when A20 is 0 they swap.
                // Either way the two tracks together cover the same 38 to 40 span, so the strip
                // never moves; only the fill chosen below changes.
                FormulaData track1_AR20 = IF(A20 == 1, band1,band2);
                track1_AR20.Name = "track1_AR20";
                track1_AR20.SetAttrs("width2,ColorBlack");


                // Always the level opposite to track1_AR20, so on every bar one track is at 40 and
                // the other at 38.
                FormulaData track2_AR20 = IF(A20 == 1, band2,band1);
                track2_AR20.Name = "track2_AR20";
                track2_AR20.SetAttrs("width2,ColorBlack");

                // Fills between the two tracks on bars where A20 is 1. AR20red uses A20 == 0.
                // Since A20 is only ever 0 or 1, each bar of the strip gets exactly one of the two
                // brushes.
                FormulaData AR20grn = FILLRGN(A20 == 1, track1_AR20,track2_AR20);
                AR20grn.SetAttrs("ExtendLR,Brush#FF0000FF");

                // Complement of AR20grn: used on bars where the 100-bar momentum is negative, over
                // the same track pair.
                FormulaData AR20red = FILLRGN(A20 == 0, track1_AR20,track2_AR20);
                AR20red.SetAttrs("ExtendLR,Brush#FFFF0000");


                // Next strip down, 38 to 36, for the 95-bar window. Each following block repeats
                // the AR20 pattern one band lower per step, so window k uses band(21 - k) and
                // band(22 - k); for example, A19 uses band2 and band3.
                FormulaData track1_AR19 = IF(A19 == 1, band2,band3);
                track1_AR19.Name = "track1_AR19";
                track1_AR19.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR19 = IF(A19 == 1, band3,band2);
                track2_AR19.Name = "track2_AR19";
                track2_AR19.SetAttrs("width2,ColorBlack");

                FormulaData AR19grn = FILLRGN(A19 == 1, track1_AR19,track2_AR19);
                AR19grn.SetAttrs("ExtendLR,Brush#FF0000FF");

                FormulaData AR19red = FILLRGN(A19 == 0, track1_AR19,track2_AR19);
                AR19red.SetAttrs("ExtendLR,Brush#FFFF0000");


                FormulaData track1_AR18 = IF(A18 == 1, band3,band4);
                track1_AR18.Name = "track1_AR18";
                track1_AR18.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR18 = IF(A18 == 1, band4,band3);
                track2_AR18.Name = "track2_AR18";
                track2_AR18.SetAttrs("width2,ColorBlack");

                FormulaData AR18grn = FILLRGN(A18 == 1, track1_AR18,track2_AR18);
                AR18grn.SetAttrs("ExtendLR,Brush#FF0000FF");

                FormulaData AR18red = FILLRGN(A18 == 0, track1_AR18,track2_AR18);
                AR18red.SetAttrs("ExtendLR,Brush#FFFF0000");


                FormulaData track1_AR17 = IF(A17 == 1, band4,band5);
                track1_AR17.Name = "track1_AR17";
                track1_AR17.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR17 = IF(A17 == 1, band5,band4);
                track2_AR17.Name = "track2_AR17";
                track2_AR17.SetAttrs("width2,ColorBlack");

                FormulaData AR17grn = FILLRGN(A17 == 1, track1_AR17,track2_AR17);
                AR17grn.SetAttrs("ExtendLR,Brush#FF0000FF");

                FormulaData AR17red = FILLRGN(A17 == 0, track1_AR17,track2_AR17);
                AR17red.SetAttrs("ExtendLR,Brush#FFFF0000");


                FormulaData track1_AR16 = IF(A16 == 1, band5,band6);
                track1_AR16.Name = "track1_AR16";
                track1_AR16.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR16 = IF(A16 == 1, band6,band5);
                track2_AR16.Name = "track2_AR16";
                track2_AR16.SetAttrs("width2,ColorBlack");

                FormulaData AR16grn = FILLRGN(A16 == 1, track1_AR16,track2_AR16);
                AR16grn.SetAttrs("ExtendLR,Brush#FF0000FF");

                FormulaData AR16red = FILLRGN(A16 == 0, track1_AR16,track2_AR16);
                AR16red.SetAttrs("ExtendLR,Brush#FFFF0000");


                FormulaData track1_AR15 = IF(A15 == 1, band6,band7);
                track1_AR15.Name = "track1_AR15";
                track1_AR15.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR15 = IF(A15 == 1, band7,band6);
                track2_AR15.Name = "track2_AR15";
                track2_AR15.SetAttrs("width2,ColorBlack");

                FormulaData AR15grn = FILLRGN(A15 == 1, track1_AR15,track2_AR15);
                AR15grn.SetAttrs("ExtendLR,Brush#FF0000FF");

                FormulaData AR15red = FILLRGN(A15 == 0, track1_AR15,track2_AR15);
                AR15red.SetAttrs("ExtendLR,Brush#FFFF0000");


                FormulaData track1_AR14 = IF(A14 == 1, band7,band8);
                track1_AR14.Name = "track1_AR14";
                track1_AR14.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR14 = IF(A14 == 1, band8,band7);
                track2_AR14.Name = "track2_AR14";
                track2_AR14.SetAttrs("width2,ColorBlack");

                FormulaData AR14grn = FILLRGN(A14 == 1, track1_AR14,track2_AR14);
                AR14grn.SetAttrs("ExtendLR,Brush#FF0000FF");

                FormulaData AR14red = FILLRGN(A14 == 0, track1_AR14,track2_AR14);
                AR14red.SetAttrs("ExtendLR,Brush#FFFF0000");


                FormulaData track1_AR13 = IF(A13 == 1, band8,band9);
                track1_AR13.Name = "track1_AR13";
                track1_AR13.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR13 = IF(A13 == 1, band9,band8);
                track2_AR13.Name = "track2_AR13";
                track2_AR13.SetAttrs("width2,ColorBlack");

                FormulaData AR13grn = FILLRGN(A13 == 1, track1_AR13,track2_AR13);
                AR13grn.SetAttrs("ExtendLR,Brush#FF0000FF");

                FormulaData AR13red = FILLRGN(A13 == 0, track1_AR13,track2_AR13);
                AR13red.SetAttrs("ExtendLR,Brush#FFFF0000");


                FormulaData track1_AR12 = IF(A12 == 1, band9,band10);
                track1_AR12.Name = "track1_AR12";
                track1_AR12.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR12 = IF(A12 == 1, band10,band9);
                track2_AR12.Name = "track2_AR12";
                track2_AR12.SetAttrs("width2,ColorBlack");

                FormulaData AR12grn = FILLRGN(A12 == 1, track1_AR12,track2_AR12);
                AR12grn.SetAttrs("ExtendLR,Brush#FF0000FF");

                FormulaData AR12red = FILLRGN(A12 == 0, track1_AR12,track2_AR12);
                AR12red.SetAttrs("ExtendLR,Brush#FFFF0000");


                FormulaData track1_AR11 = IF(A11 == 1, band10,band11);
                track1_AR11.Name = "track1_AR11";
                track1_AR11.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR11 = IF(A11 == 1, band11,band10);
                track2_AR11.Name = "track2_AR11";
                track2_AR11.SetAttrs("width2,ColorBlack");

                FormulaData AR11grn = FILLRGN(A11 == 1, track1_AR11,track2_AR11);
                AR11grn.SetAttrs("ExtendLR,Brush#FF0000FF");

                FormulaData AR11red = FILLRGN(A11 == 0, track1_AR11,track2_AR11);
                AR11red.SetAttrs("ExtendLR,Brush#FFFF0000");


                FormulaData track1_AR10 = IF(A10 == 1, band11,band12);
                track1_AR10.Name = "track1_AR10";
                track1_AR10.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR10 = IF(A10 == 1, band12,band11);
                track2_AR10.Name = "track2_AR10";
                track2_AR10.SetAttrs("width2,ColorBlack");

                FormulaData AR10grn = FILLRGN(A10 == 1, track1_AR10,track2_AR10);
                // From this strip downward, the windows of 50 bars and shorter use a different
                // pair of brush strings than the ten strips above. This splits the chart into two
                // colour groups.
                AR10grn.SetAttrs("ExtendLR,Brush#FF00FFFF");

                FormulaData AR10red = FILLRGN(A10 == 0, track1_AR10,track2_AR10);
                AR10red.SetAttrs("ExtendLR,Brush#FFFF00FF");


                FormulaData track1_AR9 = IF(A9 == 1, band12,band13);
                track1_AR9.Name = "track1_AR9";
                track1_AR9.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR9 = IF(A9 == 1, band13,band12);
                track2_AR9.Name = "track2_AR9";
                track2_AR9.SetAttrs("width2,ColorBlack");

                FormulaData AR9grn = FILLRGN(A9 == 1, track1_AR9,track2_AR9);
                AR9grn.SetAttrs("ExtendLR,Brush#FF00FFFF");

                FormulaData AR9red = FILLRGN(A9 == 0, track1_AR9,track2_AR9);
                AR9red.SetAttrs("ExtendLR,Brush#FFFF00FF");


                FormulaData track1_AR8 = IF(A8 == 1, band13,band14);
                track1_AR8.Name = "track1_AR8";
                track1_AR8.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR8 = IF(A8 == 1, band14,band13);
                track2_AR8.Name = "track2_AR8";
                track2_AR8.SetAttrs("width2,ColorBlack");

                FormulaData AR8grn = FILLRGN(A8 == 1, track1_AR8,track2_AR8);
                AR8grn.SetAttrs("ExtendLR,Brush#FF00FFFF");

                FormulaData AR8red = FILLRGN(A8 == 0, track1_AR8,track2_AR8);
                AR8red.SetAttrs("ExtendLR,Brush#FFFF00FF");


                FormulaData track1_AR7 = IF(A7 == 1, band14,band15);
                track1_AR7.Name = "track1_AR7";
                track1_AR7.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR7 = IF(A7 == 1, band15,band14);
                track2_AR7.Name = "track2_AR7";
                track2_AR7.SetAttrs("width2,ColorBlack");

                FormulaData AR7grn = FILLRGN(A7 == 1, track1_AR7,track2_AR7);
                AR7grn.SetAttrs("ExtendLR,Brush#FF00FFFF");

                FormulaData AR7red = FILLRGN(A7 == 0, track1_AR7,track2_AR7);
                AR7red.SetAttrs("ExtendLR,Brush#FFFF00FF");


                FormulaData track1_AR6 = IF(A6 == 1, band15,band16);
                track1_AR6.Name = "track1_AR6";
                track1_AR6.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR6 = IF(A6 == 1, band16,band15);
                track2_AR6.Name = "track2_AR6";
                track2_AR6.SetAttrs("width2,ColorBlack");

                FormulaData AR6grn = FILLRGN(A6 == 1, track1_AR6,track2_AR6);
                AR6grn.SetAttrs("ExtendLR,Brush#FF00FFFF");

                FormulaData AR6red = FILLRGN(A6 == 0, track1_AR6,track2_AR6);
                AR6red.SetAttrs("ExtendLR,Brush#FFFF00FF");


                FormulaData track1_AR5 = IF(A5 == 1, band16,band17);
                track1_AR5.Name = "track1_AR5";
                track1_AR5.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR5 = IF(A5 == 1, band17,band16);
                track2_AR5.Name = "track2_AR5";
                track2_AR5.SetAttrs("width2,ColorBlack");

                FormulaData AR5grn = FILLRGN(A5 == 1, track1_AR5,track2_AR5);
                AR5grn.SetAttrs("ExtendLR,Brush#FF00FFFF");

                FormulaData AR5red = FILLRGN(A5 == 0, track1_AR5,track2_AR5);
                AR5red.SetAttrs("ExtendLR,Brush#FFFF00FF");


                FormulaData track1_AR4 = IF(A4 == 1, band17,band18);
                track1_AR4.Name = "track1_AR4";
                track1_AR4.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR4 = IF(A4 == 1, band18,band17);
                track2_AR4.Name = "track2_AR4";
                track2_AR4.SetAttrs("width2,ColorBlack");

                FormulaData AR4grn = FILLRGN(A4 == 1, track1_AR4,track2_AR4);
                AR4grn.SetAttrs("ExtendLR,Brush#FF00FFFF");

                FormulaData AR4red = FILLRGN(A4 == 0, track1_AR4,track2_AR4);
                AR4red.SetAttrs("ExtendLR,Brush#FFFF00FF");


                FormulaData track1_AR3 = IF(A3 == 1, band18,band19);
                track1_AR3.Name = "track1_AR3";
                track1_AR3.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR3 = IF(A3 == 1, band19,band18);
                track2_AR3.Name = "track2_AR3";
                track2_AR3.SetAttrs("width2,ColorBlack");

                FormulaData AR3grn = FILLRGN(A3 == 1, track1_AR3,track2_AR3);
                AR3grn.SetAttrs("ExtendLR,Brush#FF00FFFF");

                FormulaData AR3red = FILLRGN(A3 == 0, track1_AR3,track2_AR3);
                AR3red.SetAttrs("ExtendLR,Brush#FFFF00FF");


                FormulaData track1_AR2 = IF(A2 == 1, band19,band20);
                track1_AR2.Name = "track1_AR2";
                track1_AR2.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR2 = IF(A2 == 1, band20,band19);
                track2_AR2.Name = "track2_AR2";
                track2_AR2.SetAttrs("width2,ColorBlack");

                FormulaData AR2grn = FILLRGN(A2 == 1, track1_AR2,track2_AR2);
                AR2grn.SetAttrs("ExtendLR,Brush#FF00FFFF");

                FormulaData AR2red = FILLRGN(A2 == 0, track1_AR2,track2_AR2);
                AR2red.SetAttrs("ExtendLR,Brush#FFFF00FF");


                // Lowest momentum strip, 2 to 0, for the 5-bar window. Its lower edge, band21, is
                // shared with the top edge of the AR0 strip.
                FormulaData track1_AR1 = IF(A1 == 1, band20,band21);
                track1_AR1.Name = "track1_AR1";
                track1_AR1.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR1 = IF(A1 == 1, band21,band20);
                track2_AR1.Name = "track2_AR1";
                track2_AR1.SetAttrs("width2,ColorBlack");

                FormulaData AR1grn = FILLRGN(A1 == 1, track1_AR1,track2_AR1);
                AR1grn.SetAttrs("ExtendLR,Brush#FF00FFFF");

                FormulaData AR1red = FILLRGN(A1 == 0, track1_AR1,track2_AR1);
                AR1red.SetAttrs("ExtendLR,Brush#FFFF00FF");


                // Bottom strip, 0 to -2, driven by the change in Total instead of a single flag.
                // The condition holds when Total rose or stayed the same against the previous bar,
                // so a tie counts with a rise. Example: Total 12 after 13 makes it false, so the
                // tracks swap and the AR0red fill is used.
                FormulaData track1_AR0 = IF(Total >= REF(Total, 1),band21,band22);
                track1_AR0.Name = "track1_AR0";
                track1_AR0.SetAttrs("width2,ColorBlack");


                FormulaData track2_AR0 = IF(Total >= REF(Total, 1),band22,band21);
                track2_AR0.Name = "track2_AR0";
                track2_AR0.SetAttrs("width2,ColorBlack");

                // Uses >= while AR0red uses <, so the two conditions are complementary and each
                // bar gets one fill. The brush strings differ from those of the flag strips.
                FormulaData AR0grn = FILLRGN(Total >= REF(Total, 1), track1_AR0,track2_AR0);
                AR0grn.SetAttrs("ExtendLR,Brush#FF00FF00");

                FormulaData AR0red = FILLRGN(Total < REF(Total, 1), track1_AR0,track2_AR0);
                AR0red.SetAttrs("ExtendLR,Brush#FF800000");


// Each of the 42 track series, two per strip, is passed to SETTEXTVISIBLE with false; the fill
// series are not.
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

SETTEXTVISIBLE (track1_AR0, false);
SETTEXTVISIBLE (track2_AR0, false);

    // Returns 84 series, four per strip, in the order track1, track2, the fill for a set
    // condition, then the fill for a cleared condition. The list starts at the top strip (AR20)
    // and ends with the Total strip (AR0). Series built above but left out of this list, such as
    // the B and A values and Total itself, are not part of the result.
    return new FormulaPackage (new[]{track1_AR20, track2_AR20, AR20grn, AR20red, track1_AR19, track2_AR19, AR19grn, AR19red, track1_AR18, track2_AR18, AR18grn, AR18red, track1_AR17, track2_AR17, AR17grn, AR17red, track1_AR16, track2_AR16, AR16grn, AR16red, track1_AR15, track2_AR15, AR15grn, AR15red, track1_AR14, track2_AR14, AR14grn, AR14red, track1_AR13, track2_AR13, AR13grn, AR13red, track1_AR12, track2_AR12, AR12grn, AR12red, track1_AR11, track2_AR11, AR11grn, AR11red, track1_AR10, track2_AR10, AR10grn, AR10red, track1_AR9, track2_AR9, AR9grn, AR9red, track1_AR8, track2_AR8, AR8grn, AR8red, track1_AR7, track2_AR7, AR7grn, AR7red, track1_AR6, track2_AR6, AR6grn, AR6red, track1_AR5, track2_AR5, AR5grn, AR5red, track1_AR4, track2_AR4, AR4grn, AR4red, track1_AR3, track2_AR3, AR3grn, AR3red, track1_AR2, track2_AR2, AR2grn, AR2red, track1_AR1, track2_AR1, AR1grn, AR1red, track1_AR0, track2_AR0, AR0grn, AR0red}, ""); 
}
            /// <summary>
            /// Fixed text that does not depend on the data passed to Run.
            /// </summary>
            public override string LongName
            {
                get
                {
                    return "Bands";
                }
            }

            /// <summary>
            /// Returns a constant value; like LongName, it does not depend on the data passed to
            /// Run.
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
