/*
 * Builds a chart study that stacks twenty coloured strips, one per trend flag, above a bottom
 * strip that follows the direction of a running count. Thirty smoothed copies of each bar's
 * open–close midpoint are made. Each of twenty flags is 1 when a shorter smoothing sits above one
 * exactly twice as long. The flags are summed into Total. Each flag also sets the order of two
 * tracks on a fixed grid of levels, so that one of two conditional fills paints its strip with one
 * brush or the other. Run does all of this in one pass and returns only the track and fill series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class appears under the LANDERA category. LongName is what the chart shows, while the
    /// class name stays long.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Divide_BMA_5_Thru_100_Bands : FormulaBase
    {
        public HK_Oracle_Bands_20_BMA_Divide_BMA_5_Thru_100_Bands() { }
        /// <summary>
        /// The chart shows this short label rather than the class name; the UserCategory attribute
        /// above decides the grouping.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
        /// <summary>
        /// Every series here is a local built from the bars of the provider passed in, so each call
        /// recomputes everything and nothing carries over between calls except the DataProvider
        /// assignment.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else because every series below starts from OPEN and CLOSE,
            // which are read only after this line.
            DataProvider = DP;
            #region"Band Cals"
            // Each filter smooths the bar midpoint (OPEN + CLOSE) / 2 with
            // BUTTERWORTHFILTER_2POLE. For B1 to B20 the second argument is 5 times the index,
            // running from 5 to 100 in steps of 5.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5); B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10); B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25); B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35); B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45); B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50); B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55); B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65); B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70); B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75); B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80); B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85); B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90); B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95); B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100); B20.Name = "B20";
            // From B21 on, the step changes to 10, so B21 to B30 take 110 to 200. This spacing
            // makes B(i+10) take twice the argument of Bi for i from 11 to 20, which the A flags
            // below rely on.
            FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 110); B21.Name = "B21";
            FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120); B22.Name = "B22";
            FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 130); B23.Name = "B23";
            FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 140); B24.Name = "B24";
            FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150); B25.Name = "B25";
            FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160); B26.Name = "B26";
            FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 170); B27.Name = "B27";
            FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180); B28.Name = "B28";
            FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 190); B29.Name = "B29";
            FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200); B30.Name = "B30";

            // Each flag is 1 when the ratio of a shorter filter to a longer one exceeds 1, and 0
            // otherwise. A ratio above 1 means the shorter filter is higher whenever the longer
            // one is positive. For A1 to A10 the partner is B(2i), so A1 compares 5 against 10 and
            // A10 compares 50 against 100.
            FormulaData A1 = IF(B1 / B2 > 1, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(B2 / B4 > 1, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(B3 / B6 > 1, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(B4 / B8 > 1, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(B5 / B10 > 1, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(B6 / B12 > 1, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(B7 / B14 > 1, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(B8 / B16 > 1, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(B9 / B18 > 1, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(B10 / B20 > 1, 1, 0); A10.Name = "A10";
            // From A11 the partner index switches to i + 10, which still doubles the argument: A11
            // is 55 against 110 and A20 is 100 against 200. Every flag therefore pairs 5·i with
            // 10·i.
            FormulaData A11 = IF(B11 / B21 > 1, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(B12 / B22 > 1, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(B13 / B23 > 1, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(B14 / B24 > 1, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(B15 / B25 > 1, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(B16 / B26 > 1, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(B17 / B27 > 1, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(B18 / B28 > 1, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(B19 / B29 > 1, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(B20 / B30 > 1, 1, 0); A20.Name = "A20";

            // Counts how many of the twenty flags are set on each bar, so Total runs from 0 to 20.
            // The bottom strip compares it with its own previous bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // These three constants fix the vertical grid the strips are drawn on. They do not
            // depend on price, so the strips keep the same positions on every bar.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            // (42 − 0) / 21 gives a spacing of 2 between neighbouring levels.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Levels step down from the top by BandWidth each time, so band k equals 42 − 2k.
            // band1 is 40, band10 is 22 and band20 is 2.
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
            // band21 lands on 0, the same value as lowest. That makes it the shared edge between
            // the A1 strip above it and the bottom strip.
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            // band22 is −2, one step below lowest. The bottom strip needs this level as its lower
            // edge.
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";

            //Band Trackers         
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            // The two tracks of a row always hold the same pair of levels, here 40 and 38 for A20.
            // When the flag is 1, track1 is the upper level; when it is 0, the two swap. Only
            // which series sits above changes, not the strip itself.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // Two fills share the same pair of tracks with opposite conditions (flag == 1 and flag
            // == 0). The strip between the levels is therefore painted on every bar where the flag
            // is 0 or 1, using one brush or the other. ExtendLR is passed to both fills.
            FormulaData composite_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            composite_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData composite2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            composite2_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each lower row repeats the same four-series pattern one grid step down. A19 uses
            // band2 and band3 (38 and 36), A18 uses 36 and 34, and so on. The row for flag An sits
            // between band(21 − n) and band(22 − n).
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            composite_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData composite2_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            composite2_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            composite_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData composite2_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            composite2_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            composite_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData composite2_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            composite2_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            composite_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData composite2_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            composite2_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            composite_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData composite2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            composite2_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            composite_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData composite2_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            composite2_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            composite_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData composite2_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            composite2_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            composite_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData composite2_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            composite2_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            composite_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData composite2_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            composite2_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");

            // From A10 downward, the pair of brushes differs from the one used for A11 to A20.
            // This visually separates the ten flags that compare B against B(2i) from the ten that
            // compare B against B(i + 10).
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            composite_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData composite2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            composite2_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            composite_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData composite2_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            composite2_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            composite_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData composite2_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            composite2_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            composite_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData composite2_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            composite2_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            composite_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData composite2_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            composite2_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            composite_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData composite2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            composite2_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData composite_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            composite_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData composite2_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            composite2_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.SetAttrs("width2,ColorBlack"); track1_AR3.Name = "track1_AR3";
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.SetAttrs("width2,ColorBlack"); track2_AR3.Name = "track2_AR3";
            FormulaData composite_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            composite_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData composite2_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            composite2_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.SetAttrs("width2,ColorBlack"); track1_AR2.Name = "track1_AR2";
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.SetAttrs("width2,ColorBlack"); track2_AR2.Name = "track2_AR2";
            FormulaData composite_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            composite_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData composite2_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            composite2_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The last flag row, A1, compares the two fastest filters (5 and 10). It sits on the
            // lowest flag strip, between band20 at 2 and band21 at 0.
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.SetAttrs("width2,ColorBlack"); track1_AR1.Name = "track1_AR1";
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.SetAttrs("width2,ColorBlack"); track2_AR1.Name = "track2_AR1";
            FormulaData composite_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            composite_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData composite2_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            composite2_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip, between 0 and −2, has its track order driven by Total rather than
            // by a single flag. It uses >=, so a bar where Total is unchanged takes the same order
            // as a rising bar. For example, if Total goes 12 then 12, track1_AR0 is band21.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            track1_AR0.SetAttrs("width2,ColorBlack"); track1_AR0.Name = "track1_AR0";
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.SetAttrs("width2,ColorBlack"); track2_AR0.Name = "track2_AR0";
            // BSL encodes the direction of Total as +1 when rising, −1 when falling and 0 when
            // unchanged. For Total values 10, 12, 12, 11 it gives +1, 0, −1 on the last three
            // bars.
            FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
            BSL.Name = "BSL";
            // The condition passed to this fill is the BARSSINCEWITHRESET value. Its first
            // argument is the bar where BSL first becomes 1 after not being 1. Its second argument
            // is the bar where BSL first becomes −1. In the 10, 12, 12, 11 example, the rise
            // starts on the second bar and the fall arrives on the fourth. The edge tests with
            // REF(BSL, 1) make only the first bar of a run count as the event, so a flat bar in
            // between does not restart it.
            FormulaData Long = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);
            Long.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Short mirrors Long with the two events swapped: it is armed by a new fall and reset
            // by a new rise. It fills the same two tracks with its own brush.
            FormulaData Short = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
            Short.SetAttrs("ExtendLR,Brush#FF800000");
            #endregion

            // Text display is switched off for all 42 track lines. This covers every row from AR1
            // to AR20 plus AR0, and each row has two lines. The filters, flags and levels are not
            // in the output package, so they need no such call.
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

            // Only the series in this array reach the chart. The array holds four series for each
            // of the twenty flag rows, listed from the top strip (A20) down to A1. It then adds
            // the two AR0 tracks and the Long and Short fills, for 84 entries in all. Adding a new
            // series to the display means listing it here, and its position in this array is its
            // order in the package.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, composite_AR20, composite2_AR20, track1_AR19, track2_AR19, composite_AR19, composite2_AR19, track1_AR18, track2_AR18, composite_AR18, composite2_AR18, track1_AR17, track2_AR17, composite_AR17, composite2_AR17, track1_AR16, track2_AR16, composite_AR16, composite2_AR16, track1_AR15, track2_AR15, composite_AR15, composite2_AR15, track1_AR14, track2_AR14, composite_AR14, composite2_AR14, track1_AR13, track2_AR13, composite_AR13, composite2_AR13, track1_AR12, track2_AR12, composite_AR12, composite2_AR12, track1_AR11, track2_AR11, composite_AR11, composite2_AR11, track1_AR10, track2_AR10, composite_AR10, composite2_AR10, track1_AR9, track2_AR9, composite_AR9, composite2_AR9, track1_AR8, track2_AR8, composite_AR8, composite2_AR8, track1_AR7, track2_AR7, composite_AR7, composite2_AR7, track1_AR6, track2_AR6, composite_AR6, composite2_AR6, track1_AR5, track2_AR5, composite_AR5, composite2_AR5, track1_AR4, track2_AR4, composite_AR4, composite2_AR4, track1_AR3, track2_AR3, composite_AR3, composite2_AR3, track1_AR2, track2_AR2, composite_AR2, composite2_AR2, track1_AR1, track2_AR1, composite_AR1, composite2_AR1, track1_AR0, track2_AR0, Long, Short}, "");
        }
    }
}
