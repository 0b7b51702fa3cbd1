/*
 * Builds a chart of twenty stacked coloured strips from closing prices, one for each lookback
 * window from 3 to 60 bars in steps of 3, plus a bottom strip for the change in how many windows
 * agree. Run first splits each bar's close-to-close move into a rise series and a fall series. It
 * sums both over every window and turns each pair of sums into a score between -100 and 100. Each
 * score becomes a 1 or 0 flag, and the flags are added into Total. Every flag then picks the
 * colour of its own 2-unit strip on a fixed 0 to 42 scale, and Run returns the strip lines and
 * fills with the longest window on top.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula discovered by the engine under the "LANDERA" category. All work happens in Run. The
    /// constructor holds no state.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_CMO_3_Thru_60_Bands : FormulaBase
    {

        public HK_Oracle_Bands_20_CMO_3_Thru_60_Bands()
        {

        }

        /// <summary>
        /// Every step builds whole series rather than looping over bars, so the statement order is
        /// only the order of dependency: rises and falls, then sums and scores, then flags, then
        /// fixed band levels, then tracks and fills, then the package. Adding a window means adding
        /// a score, a flag and a row of tracks and fills, and adding them to Total and to the
        /// returned list.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Keep this assignment first: the price series C and every function call below come
            // after it.
            DataProvider = DP;
            // Upward move per bar: the close minus the previous close when the close rose,
            // otherwise 0. A close of 10 after 8 gives 2, and a flat or lower close gives 0, so
            // inc is never negative.
            var inc = IF((C > REF(C, 1)), C - REF(C, 1), 0); inc.Name = "inc";
            // Mirror of inc for down moves, also never negative: a close of 7 after 10 gives 3. On
            // any bar at most one of inc and dec is above 0.
            var dec = IF((REF(C, 1) > C), REF(C, 1) - C, 0); dec.Name = "dec";
            // The sums of the last 3 rises and the last 3 falls feed the first score. Later pairs
            // repeat this with windows of 6, 9 and so on up to 60, each 3 bars longer than the one
            // before.
            var sumInc1 = SUM(inc, 3); sumInc1.Name = "sumInc1";
            var sumDec1 = SUM(dec, 3); sumDec1.Name = "sumDec1";
            // Score for the 3-bar window: (rises - falls) / (rises + falls) * 100. Both sums are
            // non-negative, so the result stays between -100 (only falls) and 100 (only rises).
            // With moves +2, -1, +1 the sums are 3 and 1, giving (3 - 1) / 4 * 100 = 50. When the
            // sum is 0, meaning the close did not change over the window, the score is set to 0
            // rather than dividing by zero.
            var B1 = IF((sumInc1 + sumDec1 == 0), 0, (sumInc1 - sumDec1) / (sumInc1 + sumDec1) * 100); B1.Name = "B1";
            // 6-bar window. Each block from here repeats the same score with a window 3 bars
            // longer, so block k uses 3k bars.
            var sumInc2 = SUM(inc, 6); sumInc2.Name = "sumInc2";
            var sumDec2 = SUM(dec, 6); sumDec2.Name = "sumDec2";
            var B2 = IF((sumInc2 + sumDec2 == 0), 0, (sumInc2 - sumDec2) / (sumInc2 + sumDec2) * 100); B2.Name = "B2";
            var sumInc3 = SUM(inc, 9); sumInc3.Name = "sumInc3";
            var sumDec3 = SUM(dec, 9); sumDec3.Name = "sumDec3";
            var B3 = IF((sumInc3 + sumDec3 == 0), 0, (sumInc3 - sumDec3) / (sumInc3 + sumDec3) * 100); B3.Name = "B3";
            var sumInc4 = SUM(inc, 12); sumInc4.Name = "sumInc4";
            var sumDec4 = SUM(dec, 12); sumDec4.Name = "sumDec4";
            var B4 = IF((sumInc4 + sumDec4 == 0), 0, (sumInc4 - sumDec4) / (sumInc4 + sumDec4) * 100); B4.Name = "B4";
            var sumInc5 = SUM(inc, 15); sumInc5.Name = "sumInc5";
            var sumDec5 = SUM(dec, 15); sumDec5.Name = "sumDec5";
            var B5 = IF((sumInc5 + sumDec5 == 0), 0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100); B5.Name = "B5";
            var sumInc6 = SUM(inc, 18); sumInc6.Name = "sumInc6";
            var sumDec6 = SUM(dec, 18); sumDec6.Name = "sumDec6";
            var B6 = IF((sumInc6 + sumDec6 == 0), 0, (sumInc6 - sumDec6) / (sumInc6 + sumDec6) * 100); B6.Name = "B6";
            var sumInc7 = SUM(inc, 21); sumInc7.Name = "sumInc7";
            var sumDec7 = SUM(dec, 21); sumDec7.Name = "sumDec7";
            var B7 = IF((sumInc7 + sumDec7 == 0), 0, (sumInc7 - sumDec7) / (sumInc7 + sumDec7) * 100); B7.Name = "B7";
            var sumInc8 = SUM(inc, 24); sumInc8.Name = "sumInc8";
            var sumDec8 = SUM(dec, 24); sumDec8.Name = "sumDec8";
            var B8 = IF((sumInc8 + sumDec8 == 0), 0, (sumInc8 - sumDec8) / (sumInc8 + sumDec8) * 100); B8.Name = "B8";
            var sumInc9 = SUM(inc, 27); sumInc9.Name = "sumInc9";
            var sumDec9 = SUM(dec, 27); sumDec9.Name = "sumDec9";
            var B9 = IF((sumInc9 + sumDec9 == 0), 0, (sumInc9 - sumDec9) / (sumInc9 + sumDec9) * 100); B9.Name = "B9";
            var sumInc10 = SUM(inc, 30); sumInc10.Name = "sumInc10";
            var sumDec10 = SUM(dec, 30); sumDec10.Name = "sumDec10";
            var B10 = IF((sumInc10 + sumDec10 == 0), 0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100); B10.Name = "B10";
            var sumInc11 = SUM(inc, 33); sumInc11.Name = "sumInc11";
            var sumDec11 = SUM(dec, 33); sumDec11.Name = "sumDec11";
            var B11 = IF((sumInc11 + sumDec11 == 0), 0, (sumInc11 - sumDec11) / (sumInc11 + sumDec11) * 100); B11.Name = "B11";
            var sumInc12 = SUM(inc, 36); sumInc12.Name = "sumInc12";
            var sumDec12 = SUM(dec, 36); sumDec12.Name = "sumDec12";
            // Twelfth block, 36 bars. Its flag A12 fills the strip between 18 and 20 further down.
            var B12 = IF((sumInc12 + sumDec12 == 0), 0, (sumInc12 - sumDec12) / (sumInc12 + sumDec12) * 100); B12.Name = "B12";
            var sumInc13 = SUM(inc, 39); sumInc13.Name = "sumInc13";
            var sumDec13 = SUM(dec, 39); sumDec13.Name = "sumDec13";
            var B13 = IF((sumInc13 + sumDec13 == 0), 0, (sumInc13 - sumDec13) / (sumInc13 + sumDec13) * 100); B13.Name = "B13";
            var sumInc14 = SUM(inc, 42); sumInc14.Name = "sumInc14";
            var sumDec14 = SUM(dec, 42); sumDec14.Name = "sumDec14";
            var B14 = IF((sumInc14 + sumDec14 == 0), 0, (sumInc14 - sumDec14) / (sumInc14 + sumDec14) * 100); B14.Name = "B14";
            var sumInc15 = SUM(inc, 45); sumInc15.Name = "sumInc15";
            var sumDec15 = SUM(dec, 45); sumDec15.Name = "sumDec15";
            var B15 = IF((sumInc15 + sumDec15 == 0), 0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100); B15.Name = "B15";
            var sumInc16 = SUM(inc, 48); sumInc16.Name = "sumInc16";
            var sumDec16 = SUM(dec, 48); sumDec16.Name = "sumDec16";
            var B16 = IF((sumInc16 + sumDec16 == 0), 0, (sumInc16 - sumDec16) / (sumInc16 + sumDec16) * 100); B16.Name = "B16";
            var sumInc17 = SUM(inc, 51); sumInc17.Name = "sumInc17";
            var sumDec17 = SUM(dec, 51); sumDec17.Name = "sumDec17";
            var B17 = IF((sumInc17 + sumDec17 == 0), 0, (sumInc17 - sumDec17) / (sumInc17 + sumDec17) * 100); B17.Name = "B17";
            var sumInc18 = SUM(inc, 54); sumInc18.Name = "sumInc18";
            var sumDec18 = SUM(dec, 54); sumDec18.Name = "sumDec18";
            var B18 = IF((sumInc18 + sumDec18 == 0), 0, (sumInc18 - sumDec18) / (sumInc18 + sumDec18) * 100); B18.Name = "B18";
            var sumInc19 = SUM(inc, 57); sumInc19.Name = "sumInc19";
            var sumDec19 = SUM(dec, 57); sumDec19.Name = "sumDec19";
            var B19 = IF((sumInc19 + sumDec19 == 0), 0, (sumInc19 - sumDec19) / (sumInc19 + sumDec19) * 100); B19.Name = "B19";
            // Twentieth and longest block, 60 bars. Its flag A20 drives the top strip of the
            // chart.
            var sumInc20 = SUM(inc, 60); sumInc20.Name = "sumInc20";
            var sumDec20 = SUM(dec, 60); sumDec20.Name = "sumDec20";
            var B20 = IF((sumInc20 + sumDec20 == 0), 0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100); B20.Name = "B20";
            // Each flag is 1 when its score is 0 or more and 0 when it is negative. A score of
            // exactly 0, including the no-movement case above, therefore counts as 1.
            var A1 = IF((B1 >= 0), 1, 0); A1.Name = "A1";
            var A2 = IF((B2 >= 0), 1, 0); A2.Name = "A2";
            var A3 = IF((B3 >= 0), 1, 0); A3.Name = "A3";
            var A4 = IF((B4 >= 0), 1, 0); A4.Name = "A4";
            var A5 = IF((B5 >= 0), 1, 0); A5.Name = "A5";
            var A6 = IF((B6 >= 0), 1, 0); A6.Name = "A6";
            var A7 = IF((B7 >= 0), 1, 0); A7.Name = "A7";
            var A8 = IF((B8 >= 0), 1, 0); A8.Name = "A8";
            var A9 = IF((B9 >= 0), 1, 0); A9.Name = "A9";
            var A10 = IF((B10 >= 0), 1, 0); A10.Name = "A10";
            var A11 = IF((B11 >= 0), 1, 0); A11.Name = "A11";
            var A12 = IF((B12 >= 0), 1, 0); A12.Name = "A12";
            var A13 = IF((B13 >= 0), 1, 0); A13.Name = "A13";
            var A14 = IF((B14 >= 0), 1, 0); A14.Name = "A14";
            var A15 = IF((B15 >= 0), 1, 0); A15.Name = "A15";
            var A16 = IF((B16 >= 0), 1, 0); A16.Name = "A16";
            var A17 = IF((B17 >= 0), 1, 0); A17.Name = "A17";
            var A18 = IF((B18 >= 0), 1, 0); A18.Name = "A18";
            var A19 = IF((B19 >= 0), 1, 0); A19.Name = "A19";
            // A20 comes from the 60-bar score. Flag numbers match block numbers, not window
            // lengths, which are three times larger.
            var A20 = IF((B20 >= 0), 1, 0); A20.Name = "A20";
            // Counts the windows whose flag is 1, so Total runs from 0 (every window has more
            // falls than rises) to 20 (none does). The bottom strip also uses it, comparing it
            // with the previous bar's value.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Averages Total over 5 bars; as an average of values from 0 to 20 it stays in that
            // range.
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Fixed levels are wrapped as FormulaData so they combine with the series operators
            // below; together they describe 21 strips between 0 and 42.
            var width = (FormulaData)21d; width.Name = "width";
            var lowest = (FormulaData)0d; lowest.Name = "lowest";
            var highest = (FormulaData)42d; highest.Name = "highest";
            // (42 - 0) / 21 = 2, so every strip is 2 units tall.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each level sits one BandWidth below the last, so bandk = 42 - 2k: band1 = 40, band10
            // = 22, band20 = 2, band21 = 0. Changing width, lowest or highest moves every level at
            // once.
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
            var band21 = band20 - BandWidth; band21.Name = "band21";
            // band22 = -2 lies one step below lowest, which makes room for the Total-change strip
            // under the 0 line; the 22 levels bound the 21 strips.
            var band22 = band21 - BandWidth; band22.Name = "band22";
            // Top strip, between band1 (40) and band2 (38), shows the 60-bar flag A20. When A20 is
            // 1, track1 is the upper level and track2 the lower; when A20 is 0 they swap. The pair
            // therefore always spans the same 38 to 40 range, and only which line is above
            // changes.
            var track1_AR20 = IF((A20 == 1), band1, band2); track1_AR20.Name = "track1_AR20";
            // The tracks are styled as width-2 black lines, and every row below repeats this
            // styling.
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF((A20 == 1), band2, band1); track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // Only one of the two fills applies on a bar, because A20 is either 1 or 0. The first
            // brush marks bars where the 60-bar score is 0 or more, the second bars where it is
            // negative, and both fills use the same two tracks.
            var AR20_Bullish = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            AR20_Bullish.SetAttrs("ExtendLR,Brush#FF0000FF");
            // This fill draws where falls outweigh rises over the last 60 bars.
            var AR20_Bearish = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            AR20_Bearish.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Next strip down, 36 to 38, for the 57-bar flag A19. Each following row moves down
            // one BandWidth and uses the next shorter window.
            var track1_AR19 = IF((A19 == 1), band2, band3); track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            var track2_AR19 = IF((A19 == 1), band3, band2); track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            var AR19_Bullish = FILLRGN((A19 == 1), track1_AR19, track2_AR19);
            AR19_Bullish.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR19_Bearish = FILLRGN((A19 == 0), track1_AR19, track2_AR19);
            AR19_Bearish.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR18 = IF((A18 == 1), band3, band4); track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            var track2_AR18 = IF((A18 == 1), band4, band3); track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            var AR18_Bullish = FILLRGN((A18 == 1), track1_AR18, track2_AR18);
            AR18_Bullish.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR18_Bearish = FILLRGN((A18 == 0), track1_AR18, track2_AR18);
            AR18_Bearish.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR17 = IF((A17 == 1), band4, band5); track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            var track2_AR17 = IF((A17 == 1), band5, band4); track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            var AR17_Bullish = FILLRGN((A17 == 1), track1_AR17, track2_AR17);
            AR17_Bullish.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR17_Bearish = FILLRGN((A17 == 0), track1_AR17, track2_AR17);
            AR17_Bearish.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR16 = IF((A16 == 1), band5, band6); track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            var track2_AR16 = IF((A16 == 1), band6, band5); track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            var AR16_Bullish = FILLRGN((A16 == 1), track1_AR16, track2_AR16);
            AR16_Bullish.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR16_Bearish = FILLRGN((A16 == 0), track1_AR16, track2_AR16);
            AR16_Bearish.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR15 = IF((A15 == 1), band6, band7); track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF((A15 == 1), band7, band6); track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var AR15_Bullish = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            AR15_Bullish.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR15_Bearish = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            AR15_Bearish.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR14 = IF((A14 == 1), band7, band8); track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            var track2_AR14 = IF((A14 == 1), band8, band7); track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            var AR14_Bullish = FILLRGN((A14 == 1), track1_AR14, track2_AR14);
            AR14_Bullish.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR14_Bearish = FILLRGN((A14 == 0), track1_AR14, track2_AR14);
            AR14_Bearish.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR13 = IF((A13 == 1), band8, band9); track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = IF((A13 == 1), band9, band8); track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            var AR13_Bullish = FILLRGN((A13 == 1), track1_AR13, track2_AR13);
            AR13_Bullish.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR13_Bearish = FILLRGN((A13 == 0), track1_AR13, track2_AR13);
            AR13_Bearish.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR12 = IF((A12 == 1), band9, band10); track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            var track2_AR12 = IF((A12 == 1), band10, band9); track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            var AR12_Bullish = FILLRGN((A12 == 1), track1_AR12, track2_AR12);
            AR12_Bullish.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR12_Bearish = FILLRGN((A12 == 0), track1_AR12, track2_AR12);
            AR12_Bearish.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR11 = IF((A11 == 1), band10, band11); track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            var track2_AR11 = IF((A11 == 1), band11, band10); track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            var AR11_Bullish = FILLRGN((A11 == 1), track1_AR11, track2_AR11);
            AR11_Bullish.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR11_Bearish = FILLRGN((A11 == 0), track1_AR11, track2_AR11);
            AR11_Bearish.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Row for the 30-bar flag A10, between band11 (20) and band12 (18). From here down to
            // the last flag row, the fills use a second pair of brushes, so the ten longer windows
            // (33 to 60) and the ten shorter ones (3 to 30) differ by colour.
            var track1_AR10 = IF((A10 == 1), band11, band12); track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF((A10 == 1), band12, band11); track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var AR10_Bullish = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            AR10_Bullish.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR10_Bearish = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            AR10_Bearish.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR9 = IF((A9 == 1), band12, band13); track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            var track2_AR9 = IF((A9 == 1), band13, band12); track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            var AR9_Bullish = FILLRGN((A9 == 1), track1_AR9, track2_AR9);
            AR9_Bullish.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR9_Bearish = FILLRGN((A9 == 0), track1_AR9, track2_AR9);
            AR9_Bearish.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR8 = IF((A8 == 1), band13, band14); track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF((A8 == 1), band14, band13); track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            var AR8_Bullish = FILLRGN((A8 == 1), track1_AR8, track2_AR8);
            AR8_Bullish.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR8_Bearish = FILLRGN((A8 == 0), track1_AR8, track2_AR8);
            AR8_Bearish.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR7 = IF((A7 == 1), band14, band15); track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            var track2_AR7 = IF((A7 == 1), band15, band14); track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            var AR7_Bullish = FILLRGN((A7 == 1), track1_AR7, track2_AR7);
            AR7_Bullish.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR7_Bearish = FILLRGN((A7 == 0), track1_AR7, track2_AR7);
            AR7_Bearish.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR6 = IF((A6 == 1), band15, band16); track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            var track2_AR6 = IF((A6 == 1), band16, band15); track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            var AR6_Bullish = FILLRGN((A6 == 1), track1_AR6, track2_AR6);
            AR6_Bullish.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR6_Bearish = FILLRGN((A6 == 0), track1_AR6, track2_AR6);
            AR6_Bearish.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR5 = IF((A5 == 1), band16, band17); track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF((A5 == 1), band17, band16); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var AR5_Bullish = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            AR5_Bullish.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR5_Bearish = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            AR5_Bearish.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR4 = IF((A4 == 1), band17, band18); track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            var track2_AR4 = IF((A4 == 1), band18, band17); track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            var AR4_Bullish = FILLRGN((A4 == 1), track1_AR4, track2_AR4);
            AR4_Bullish.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR4_Bearish = FILLRGN((A4 == 0), track1_AR4, track2_AR4);
            AR4_Bearish.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR3 = IF((A3 == 1), band18, band19); track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF((A3 == 1), band19, band18); track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            var AR3_Bullish = FILLRGN((A3 == 1), track1_AR3, track2_AR3);
            AR3_Bullish.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR3_Bearish = FILLRGN((A3 == 0), track1_AR3, track2_AR3);
            AR3_Bearish.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR2 = IF((A2 == 1), band19, band20); track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            var track2_AR2 = IF((A2 == 1), band20, band19); track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            var AR2_Bullish = FILLRGN((A2 == 1), track1_AR2, track2_AR2);
            AR2_Bullish.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR2_Bearish = FILLRGN((A2 == 0), track1_AR2, track2_AR2);
            AR2_Bearish.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Lowest flag row, 0 to 2, for A1, the 3-bar window and the shortest of the twenty.
            var track1_AR1 = IF((A1 == 1), band20, band21); track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            var track2_AR1 = IF((A1 == 1), band21, band20); track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            var AR1_Bullish = FILLRGN((A1 == 1), track1_AR1, track2_AR1);
            AR1_Bullish.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR1_Bearish = FILLRGN((A1 == 0), track1_AR1, track2_AR1);
            AR1_Bearish.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip, between band21 (0) and band22 (-2), is driven by Total itself
            // rather than a single flag: it compares Total with its value one bar back. A Total of
            // 12 after 12 or 11 counts as rising or level, while 12 after 13 counts as falling.
            var track1_AR0 = IF((Total >= REF(Total, 1)), band21, band22); track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            var track2_AR0 = IF((Total >= REF(Total, 1)), band22, band21); track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // The two conditions are opposites (>= against <), so on any bar where both values
            // exist only one of them holds. This row has its own pair of brushes.
            var AR0_Bullish = FILLRGN((Total >= REF(Total, 1)), track1_AR0, track2_AR0);
            AR0_Bullish.SetAttrs("ExtendLR,Brush#FF00FF00");
            var AR0_Bearish = FILLRGN((Total < REF(Total, 1)), track1_AR0, track2_AR0);
            AR0_Bearish.SetAttrs("ExtendLR,Brush#FF800000");
            // Text display is switched off for all 42 track lines: both tracks of rows AR1 to AR20
            // and of AR0. The fill series are not passed to SETTEXTVISIBLE.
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
            // The package lists 84 series, four for each row (track1, track2, bullish fill,
            // bearish fill), ordered from AR20 at the top of the scale down to AR0. A new row
            // needs its four entries added here to be returned.
            return new FormulaPackage(new[] { track1_AR20, track2_AR20, AR20_Bullish, AR20_Bearish, track1_AR19, track2_AR19, AR19_Bullish, AR19_Bearish, track1_AR18, track2_AR18, AR18_Bullish, AR18_Bearish, track1_AR17, track2_AR17, AR17_Bullish, AR17_Bearish, track1_AR16, track2_AR16, AR16_Bullish, AR16_Bearish, track1_AR15, track2_AR15, AR15_Bullish, AR15_Bearish, track1_AR14, track2_AR14, AR14_Bullish, AR14_Bearish, track1_AR13, track2_AR13, AR13_Bullish, AR13_Bearish, track1_AR12, track2_AR12, AR12_Bullish, AR12_Bearish, track1_AR11, track2_AR11, AR11_Bullish, AR11_Bearish, track1_AR10, track2_AR10, AR10_Bullish, AR10_Bearish, track1_AR9, track2_AR9, AR9_Bullish, AR9_Bearish, track1_AR8, track2_AR8, AR8_Bullish, AR8_Bearish, track1_AR7, track2_AR7, AR7_Bullish, AR7_Bearish, track1_AR6, track2_AR6, AR6_Bullish, AR6_Bearish, track1_AR5, track2_AR5, AR5_Bullish, AR5_Bearish, track1_AR4, track2_AR4, AR4_Bullish, AR4_Bearish, track1_AR3, track2_AR3, AR3_Bullish, AR3_Bearish, track1_AR2, track2_AR2, AR2_Bullish, AR2_Bearish, track1_AR1, track2_AR1, AR1_Bullish, AR1_Bearish, track1_AR0, track2_AR0, AR0_Bullish, AR0_Bearish }, "");
        }

        /// <summary>
        /// In this class, Run, LongName and Description are the only overrides of FormulaBase.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
