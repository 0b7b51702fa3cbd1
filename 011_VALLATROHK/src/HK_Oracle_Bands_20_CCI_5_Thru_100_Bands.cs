/*
 * Draws a stacked strip chart that shows, bar by bar, whether the typical price sits at or above
 * its moving average for twenty lookback lengths from 5 to 100 bars in steps of 5. Run builds
 * every series in one pass. The typical price feeds twenty 0/1 flags, and each flag decides which
 * of two fixed levels its row's pair of track lines takes. A pair of region fills per row then
 * shades that row according to the flag. A bottom row does the same for whether the count of set
 * flags rose or fell against the prior bar. All row levels are constants, so the strip keeps the
 * same layout whatever the price scale of the instrument.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the indicator under the LANDERA category in the formula list.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_CCI_5_Thru_100_Bands : FormulaBase
    {
        public HK_Oracle_Bands_20_CCI_5_Thru_100_Bands() : base()
        {
        }

        /// <summary>
        /// Builds every series from the bars supplied in DP and returns the track lines and region
        /// fills as one package. The rows are ordered from the longest lookback at the top down to
        /// the Total row at the bottom.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else, because HIGH, LOW and CLOSE in the next statement are
            // read through the formula's data provider.
            this.DataProvider = DP;

            // Typical price of each bar, the mean of high, low and close. For example, high 12,
            // low 9 and close 10.5 give 31.5 / 3 = 10.5.
            FormulaData TYP = ((HIGH + LOW) + CLOSE) / 3;
            TYP.Name = "TYP";

            // The ratio is the commodity channel index over 5 bars. While the mean deviation is
            // positive, dividing by 0.015 times it cannot change the sign, so the flag is 1
            // exactly when TYP is at or above its 5-bar mean. For example, TYP 10.5 against a mean
            // of 10 gives a positive ratio and flag 1, while TYP 9.8 gives flag 0. A bar equal to
            // its mean gives a ratio of 0, which also counts as 1.
            FormulaData A1 = IF(((TYP - MA(TYP, 5)) / (0.015 * AVEDEV(TYP, 5))) >= 0, 1, 0);
            A1.Name = "A1";

            // A2 through A20 repeat the same test with a lookback of 5 times the flag's index. So
            // A2 uses 10 bars, A10 uses 50 bars and A20 uses 100 bars. Every flag is only ever 0
            // or 1, which the row conditions below rely on.
            FormulaData A2 = IF(((TYP - MA(TYP, 10)) / (0.015 * AVEDEV(TYP, 10))) >= 0, 1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF(((TYP - MA(TYP, 15)) / (0.015 * AVEDEV(TYP, 15))) >= 0, 1, 0);
            A3.Name = "A3";

            FormulaData A4 = IF(((TYP - MA(TYP, 20)) / (0.015 * AVEDEV(TYP, 20))) >= 0, 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF(((TYP - MA(TYP, 25)) / (0.015 * AVEDEV(TYP, 25))) >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF(((TYP - MA(TYP, 30)) / (0.015 * AVEDEV(TYP, 30))) >= 0, 1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF(((TYP - MA(TYP, 35)) / (0.015 * AVEDEV(TYP, 35))) >= 0, 1, 0);
            A7.Name = "A7";

            FormulaData A8 = IF(((TYP - MA(TYP, 40)) / (0.015 * AVEDEV(TYP, 40))) >= 0, 1, 0);
            A8.Name = "A8";

            FormulaData A9 = IF(((TYP - MA(TYP, 45)) / (0.015 * AVEDEV(TYP, 45))) >= 0, 1, 0);
            A9.Name = "A9";

            FormulaData A10 = IF(((TYP - MA(TYP, 50)) / (0.015 * AVEDEV(TYP, 50))) >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF(((TYP - MA(TYP, 55)) / (0.015 * AVEDEV(TYP, 55))) >= 0, 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF(((TYP - MA(TYP, 60)) / (0.015 * AVEDEV(TYP, 60))) >= 0, 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF(((TYP - MA(TYP, 65)) / (0.015 * AVEDEV(TYP, 65))) >= 0, 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF(((TYP - MA(TYP, 70)) / (0.015 * AVEDEV(TYP, 70))) >= 0, 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF(((TYP - MA(TYP, 75)) / (0.015 * AVEDEV(TYP, 75))) >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF(((TYP - MA(TYP, 80)) / (0.015 * AVEDEV(TYP, 80))) >= 0, 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF(((TYP - MA(TYP, 85)) / (0.015 * AVEDEV(TYP, 85))) >= 0, 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF(((TYP - MA(TYP, 90)) / (0.015 * AVEDEV(TYP, 90))) >= 0, 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF(((TYP - MA(TYP, 95)) / (0.015 * AVEDEV(TYP, 95))) >= 0, 1, 0);
            A19.Name = "A19";

            FormulaData A20 = IF(((TYP - MA(TYP, 100)) / (0.015 * AVEDEV(TYP, 100))) >= 0, 1, 0);
            A20.Name = "A20";

            // Number of lookbacks for which the price is at or above its mean, from 0 to 20. For
            // example, if the flags for 5 through 60 bars are set and the longer ones are not,
            // Total is 12. The bottom row compares this value with the previous bar's value.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Five-bar moving average of the flag count, using the same MA routine as the flags.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Number of equal steps the span from lowest to highest is cut into. Together with
            // highest and lowest it fixes every row's position. Changing any one of the three
            // shifts or rescales all rows together.
            FormulaData width = 21;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 42;
            highest.Name = "highest";

            // Height of one row: (42 - 0) / 21 = 2.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the one before, so bandk = 42 - 2k. That gives
            // band1 = 40, band2 = 38, band20 = 2, band21 = 0 and band22 = -2. The 22 levels bound
            // 21 rows: twenty flag rows, plus the Total row between band21 and band22, which lies
            // below lowest.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";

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

            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";

            // Top row, for the 100-bar flag A20, spanning band1 (40) to band2 (38). track1 takes
            // the upper level when the flag is 1 and the lower level when it is 0, and track2
            // takes the other. On every bar the two lines therefore cover the same 38 to 40 strip
            // and only trade places.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            // Shades between the two tracks on bars where A20 is 1.
            FormulaData fillA20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fillA20.SetAttrs("ExtendLR,Brush#FF0000FF");

            // Shades the same strip on bars where A20 is 0. Since A20 is only 0 or 1, each bar of
            // the row gets exactly one of the two brushes.
            FormulaData fillB20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fillB20.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each shorter lookback moves one row down. A19 (95 bars) spans band2 to band3, which
            // is 38 down to 36, and the same track swap and paired fills are used.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");

            FormulaData fillA19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            fillA19.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData fillB19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            fillB19.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A18 (90 bars) spans band3 to band4, 36 down to 34. The row index and the band
            // indices always add up as k + first band = 21, so Ak uses band(21 - k) and band(22 -
            // k).
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");

            FormulaData fillA18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            fillA18.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData fillB18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            fillB18.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");

            FormulaData fillA17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            fillA17.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData fillB17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            fillB17.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");

            FormulaData fillA16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            fillA16.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData fillB16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            fillB16.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A15 (75 bars) spans band6 to band7, 30 down to 28. From here down to A11 the same
            // two brush strings as the top rows are used.
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData fillA15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fillA15.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData fillB15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fillB15.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");

            FormulaData fillA14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            fillA14.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData fillB14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            fillB14.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");

            FormulaData fillA13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            fillA13.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData fillB13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            fillB13.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");

            FormulaData fillA12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            fillA12.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData fillB12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            fillB12.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");

            FormulaData fillA11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            fillA11.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData fillB11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            fillB11.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A10 (50 bars) spans band11 to band12, 20 down to 18. From this row down to A1, the
            // fills use a different pair of brush strings from rows A11 to A20. This sets the
            // lower half of the strip, lookbacks of 50 bars or fewer, apart from the upper half.
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            // Shades the A10 row on bars where the flag is 1, with the lower-half brush for set
            // flags.
            FormulaData fillA10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fillA10.SetAttrs("ExtendLR,Brush#FF00FFFF");

            // Shades the A10 row on bars where the flag is 0, with the lower-half brush for
            // cleared flags.
            FormulaData fillB10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fillB10.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");

            FormulaData fillA9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            fillA9.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData fillB9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            fillB9.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");

            FormulaData fillA8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            fillA8.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData fillB8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            fillB8.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");

            FormulaData fillA7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            fillA7.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData fillB7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            fillB7.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");

            FormulaData fillA6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            fillA6.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData fillB6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            fillB6.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A5 (25 bars) spans band16 to band17, 10 down to 8.
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData fillA5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fillA5.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData fillB5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fillB5.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");

            FormulaData fillA4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            fillA4.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData fillB4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            fillB4.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");

            FormulaData fillA3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            fillA3.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData fillB3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            fillB3.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");

            FormulaData fillA2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            fillA2.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData fillB2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            fillB2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Lowest flag row, for the 5-bar flag A1, spanning band20 to band21, which is 2 down
            // to 0.
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");

            FormulaData fillA1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            fillA1.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData fillB1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            fillB1.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Total row, spanning band21 to band22, which is 0 down to -2. The condition compares
            // Total with its value one bar earlier. A count of 12 after 12 takes the first branch,
            // because ties count as not falling. A count of 11 after 12 takes the second branch.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");

            // Shades the Total row on bars where the count held or rose. The condition must stay
            // identical to the one in the two track selections above, or the fill and the track
            // order would disagree.
            FormulaData fillA22 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
            fillA22.SetAttrs("ExtendLR,Brush#FF00FF00");

            // Shades the Total row where the count fell. The < test is the exact complement of >=,
            // so each bar of this row gets exactly one brush, as in the flag rows.
            FormulaData fillB22 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
            fillB22.SetAttrs("ExtendLR,Brush#FF800000");

            // Turns off the text display for all 42 track series, two per row for 21 rows. Only
            // the tracks are listed here; the fills are not passed to this call.
            SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR0, false);
            SETTEXTVISIBLE(track1_AR0, false);

            // Returns the series row by row from the top (A20) down to the Total row. Each row
            // contributes its four series in a fixed order: track1, track2, the fill for the set
            // state, then the fill for the cleared state.
            return new FormulaPackage(new FormulaData[] {
                track1_AR20, track2_AR20, fillA20, fillB20,
                track1_AR19, track2_AR19, fillA19, fillB19,
                track1_AR18, track2_AR18, fillA18, fillB18,
                track1_AR17, track2_AR17, fillA17, fillB17,
                track1_AR16, track2_AR16, fillA16, fillB16,
                track1_AR15, track2_AR15, fillA15, fillB15,
                track1_AR14, track2_AR14, fillA14, fillB14,
                track1_AR13, track2_AR13, fillA13, fillB13,
                track1_AR12, track2_AR12, fillA12, fillB12,
                track1_AR11, track2_AR11, fillA11, fillB11,
                track1_AR10, track2_AR10, fillA10, fillB10,
                track1_AR9, track2_AR9, fillA9, fillB9,
                track1_AR8, track2_AR8, fillA8, fillB8,
                track1_AR7, track2_AR7, fillA7, fillB7,
                track1_AR6, track2_AR6, fillA6, fillB6,
                track1_AR5, track2_AR5, fillA5, fillB5,
                track1_AR4, track2_AR4, fillA4, fillB4,
                track1_AR3, track2_AR3, fillA3, fillB3,
                track1_AR2, track2_AR2, fillA2, fillB2,
                track1_AR1, track2_AR1, fillA1, fillB1,
                track1_AR0, track2_AR0, fillA22, fillB22
            }, "");
        }

        /// <summary>
        /// Name this indicator is shown under in the host application.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
