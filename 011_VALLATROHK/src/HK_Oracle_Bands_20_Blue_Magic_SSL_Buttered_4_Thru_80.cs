/*
 * Builds a chart indicator that scores trend over twenty lookback lengths and paints one
 * horizontal strip for each length. For each period 4, 8, …, 80 it smooths HIGH and LOW with a
 * two-pole Butterworth filter, compares CLOSE against both filtered lines, and reduces the result
 * to a 0/1 flag. The twenty flags are summed into Total. Each flag also sets the order of two
 * constant-level tracks in its own two-unit row of a fixed scale running from 40 down to -2, and
 * two FILLRGN calls with opposite conditions colour that row by the flag. A bottom row is driven
 * instead by whether Total rose or fell against the previous bar, and Run returns all tracks and
 * fills as one FormulaPackage, top row first.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// FormulaBase supplies the price series (HIGH, LOW, CLOSE) and the series functions used in
    /// Run (BUTTERWORTHFILTER_2POLE, IF, MA, REF, FILLRGN, BARSSINCEWITHRESET, SETTEXTVISIBLE). Run
    /// is where all of the class's computation happens.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Blue_Magic_SSL_Buttered_4_Thru_80 : FormulaBase

    {
        /// <summary>
        /// No setup is done here; every series is built later, inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_Blue_Magic_SSL_Buttered_4_Thru_80()
            
        { }
        /// <summary>
        /// Each line below builds a whole series from earlier series rather than looping over bars,
        /// so the statement order only has to respect data dependencies. Nothing is stored in
        /// fields except the inherited DataProvider, so each call rebuilds every series from
        /// scratch.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is assigned before any of HIGH, LOW or CLOSE is read in the lines that
            // follow.
            DataProvider = DP;

            // These are twenty pairs of smoothed HIGH and LOW lines, and pair n uses period 4n, so
            // h1/l1 use 4, h5/l5 use 20 and h20/l20 use 80. The upper and lower lines of a pair
            // always get the same period. Changing one period affects only that pair and the hlv,
            // ssl, A and row series built from it.
            FormulaData h1 = BUTTERWORTHFILTER_2POLE(HIGH, 4); h1.Name = "H1";
            FormulaData l1 = BUTTERWORTHFILTER_2POLE(LOW, 4); l1.Name = "L1";
            FormulaData h2 = BUTTERWORTHFILTER_2POLE(HIGH, 8); h2.Name = "H2";
            FormulaData l2 = BUTTERWORTHFILTER_2POLE(LOW, 8); l2.Name = "L2";
            FormulaData h3 = BUTTERWORTHFILTER_2POLE(HIGH, 12); h3.Name = "H3";
            FormulaData l3 = BUTTERWORTHFILTER_2POLE(LOW, 12); l3.Name = "L3";
            FormulaData h4 = BUTTERWORTHFILTER_2POLE(HIGH, 16); h4.Name = "H4";
            FormulaData l4 = BUTTERWORTHFILTER_2POLE(LOW, 16); l4.Name = "L4";
            FormulaData h5 = BUTTERWORTHFILTER_2POLE(HIGH, 20); h5.Name = "H5";
            FormulaData l5 = BUTTERWORTHFILTER_2POLE(LOW, 20); l5.Name = "L5";
            FormulaData h6 = BUTTERWORTHFILTER_2POLE(HIGH, 24); h6.Name = "H6";
            FormulaData l6 = BUTTERWORTHFILTER_2POLE(LOW, 24); l6.Name = "L6";
            FormulaData h7 = BUTTERWORTHFILTER_2POLE(HIGH, 28); h7.Name = "H7";
            FormulaData l7 = BUTTERWORTHFILTER_2POLE(LOW, 28); l7.Name = "L7";
            FormulaData h8 = BUTTERWORTHFILTER_2POLE(HIGH, 32); h8.Name = "H8";
            FormulaData l8 = BUTTERWORTHFILTER_2POLE(LOW, 32); l8.Name = "L8";
            FormulaData h9 = BUTTERWORTHFILTER_2POLE(HIGH, 36); h9.Name = "H9";
            FormulaData l9 = BUTTERWORTHFILTER_2POLE(LOW, 36); l9.Name = "L9";
            FormulaData h10 = BUTTERWORTHFILTER_2POLE(HIGH, 40); h10.Name = "H10";
            FormulaData l10 = BUTTERWORTHFILTER_2POLE(LOW, 40); l10.Name = "L10";
            FormulaData h11 = BUTTERWORTHFILTER_2POLE(HIGH, 44); h11.Name = "H11";
            FormulaData l11 = BUTTERWORTHFILTER_2POLE(LOW, 44); l11.Name = "L11";
            FormulaData h12 = BUTTERWORTHFILTER_2POLE(HIGH, 48); h12.Name = "H12";
            FormulaData l12 = BUTTERWORTHFILTER_2POLE(LOW, 48); l12.Name = "L12";
            FormulaData h13 = BUTTERWORTHFILTER_2POLE(HIGH, 52); h13.Name = "H13";
            FormulaData l13 = BUTTERWORTHFILTER_2POLE(LOW, 52); l13.Name = "L13";
            FormulaData h14 = BUTTERWORTHFILTER_2POLE(HIGH, 56); h14.Name = "H14";
            FormulaData l14 = BUTTERWORTHFILTER_2POLE(LOW, 56); l14.Name = "L14";
            FormulaData h15 = BUTTERWORTHFILTER_2POLE(HIGH, 60); h15.Name = "H15";
            FormulaData l15 = BUTTERWORTHFILTER_2POLE(LOW, 60); l15.Name = "L15";
            FormulaData h16 = BUTTERWORTHFILTER_2POLE(HIGH, 64); h16.Name = "H16";
            FormulaData l16 = BUTTERWORTHFILTER_2POLE(LOW, 64); l16.Name = "L16";
            FormulaData h17 = BUTTERWORTHFILTER_2POLE(HIGH, 68); h17.Name = "H17";
            FormulaData l17 = BUTTERWORTHFILTER_2POLE(LOW, 68); l17.Name = "L17";
            FormulaData h18 = BUTTERWORTHFILTER_2POLE(HIGH, 72); h18.Name = "H18";
            FormulaData l18 = BUTTERWORTHFILTER_2POLE(LOW, 72); l18.Name = "L18";
            FormulaData h19 = BUTTERWORTHFILTER_2POLE(HIGH, 76); h19.Name = "H19";
            FormulaData l19 = BUTTERWORTHFILTER_2POLE(LOW, 76); l19.Name = "L19";
            // Period 80, the longest, feeds A20, which is drawn in the top row (band1 to band2).
            FormulaData h20 = BUTTERWORTHFILTER_2POLE(HIGH, 80); h20.Name = "H20";
            FormulaData l20 = BUTTERWORTHFILTER_2POLE(LOW, 80); l20.Name = "L20";


            // Each hlv is a three-state comparison made only on the current bar: 1 when CLOSE is
            // above the pair's filtered high, -1 when it is below the filtered low, and 0 in
            // between. Example with h1 = 104 and l1 = 100: CLOSE 105 gives 1, CLOSE 102 gives 0
            // and CLOSE 99 gives -1. No earlier state is carried forward, so a close that falls
            // back inside the pair gives 0 on that bar.
            FormulaData hlvA = IF(CLOSE > h1, 1, IF(CLOSE < l1, -1, 0)); hlvA.Name = "HlvA";
            FormulaData hlvB = IF(CLOSE > h2, 1, IF(CLOSE < l2, -1, 0)); hlvB.Name = "HlvB";
            FormulaData hlvC = IF(CLOSE > h3, 1, IF(CLOSE < l3, -1, 0)); hlvC.Name = "HlvC";
            FormulaData hlvD = IF(CLOSE > h4, 1, IF(CLOSE < l4, -1, 0)); hlvD.Name = "HlvD";
            FormulaData hlvE = IF(CLOSE > h5, 1, IF(CLOSE < l5, -1, 0)); hlvE.Name = "HlvE";
            FormulaData hlvF = IF(CLOSE > h6, 1, IF(CLOSE < l6, -1, 0)); hlvF.Name = "HlvF";
            FormulaData hlvG = IF(CLOSE > h7, 1, IF(CLOSE < l7, -1, 0)); hlvG.Name = "HlvG";
            FormulaData hlvH = IF(CLOSE > h8, 1, IF(CLOSE < l8, -1, 0)); hlvH.Name = "HlvH";
            FormulaData hlvI = IF(CLOSE > h9, 1, IF(CLOSE < l9, -1, 0)); hlvI.Name = "HlvI";
            FormulaData hlvJ = IF(CLOSE > h10, 1, IF(CLOSE < l10, -1, 0)); hlvJ.Name = "HlvJ";
            FormulaData hlvK = IF(CLOSE > h11, 1, IF(CLOSE < l11, -1, 0)); hlvK.Name = "HlvK";
            FormulaData hlvL = IF(CLOSE > h12, 1, IF(CLOSE < l12, -1, 0)); hlvL.Name = "HlvL";
            FormulaData hlvM = IF(CLOSE > h13, 1, IF(CLOSE < l13, -1, 0)); hlvM.Name = "HlvM";
            FormulaData hlvN = IF(CLOSE > h14, 1, IF(CLOSE < l14, -1, 0)); hlvN.Name = "HlvN";
            FormulaData hlvO = IF(CLOSE > h15, 1, IF(CLOSE < l15, -1, 0)); hlvO.Name = "HlvO";
            FormulaData hlvP = IF(CLOSE > h16, 1, IF(CLOSE < l16, -1, 0)); hlvP.Name = "HlvP";
            FormulaData hlvQ = IF(CLOSE > h17, 1, IF(CLOSE < l17, -1, 0)); hlvQ.Name = "HlvQ";
            FormulaData hlvR = IF(CLOSE > h18, 1, IF(CLOSE < l18, -1, 0)); hlvR.Name = "HlvR";
            FormulaData hlvS = IF(CLOSE > h19, 1, IF(CLOSE < l19, -1, 0)); hlvS.Name = "HlvS";
            FormulaData hlvT = IF(CLOSE > h20, 1, IF(CLOSE < l20, -1, 0)); hlvT.Name = "HlvT";


            // Each Down/Up pair swaps the filtered lines only when hlv is negative. If hlv < 0,
            // Down takes the high and Up takes the low. Otherwise, including hlv == 0, Up takes
            // the high and Down takes the low. So a close between the lines is treated the same as
            // a close above them.
            FormulaData sslDownA = IF(hlvA < 0, h1, l1); sslDownA.Name = "sslDownA";
            FormulaData sslUpA = IF(hlvA < 0, l1, h1); sslUpA.Name = "sslUpA";
            FormulaData sslDownB = IF(hlvB < 0, h2, l2); sslDownB.Name = "sslDownB";
            FormulaData sslUpB = IF(hlvB < 0, l2, h2); sslUpB.Name = "sslUpB";
            FormulaData sslDownC = IF(hlvC < 0, h3, l3); sslDownC.Name = "sslDownC";
            FormulaData sslUpC = IF(hlvC < 0, l3, h3); sslUpC.Name = "sslUpC";
            FormulaData sslDownD = IF(hlvD < 0, h4, l4); sslDownD.Name = "sslDownD";
            FormulaData sslUpD = IF(hlvD < 0, l4, h4); sslUpD.Name = "sslUpD";
            FormulaData sslDownE = IF(hlvE < 0, h5, l5); sslDownE.Name = "sslDownE";
            FormulaData sslUpE = IF(hlvE < 0, l5, h5); sslUpE.Name = "sslUpE";
            FormulaData sslDownF = IF(hlvF < 0, h6, l6); sslDownF.Name = "sslDownF";
            FormulaData sslUpF = IF(hlvF < 0, l6, h6); sslUpF.Name = "sslUpF";
            FormulaData sslDownG = IF(hlvG < 0, h7, l7); sslDownG.Name = "sslDownG";
            FormulaData sslUpG = IF(hlvG < 0, l7, h7); sslUpG.Name = "sslUpG";
            FormulaData sslDownH = IF(hlvH < 0, h8, l8); sslDownH.Name = "sslDownH";
            FormulaData sslUpH = IF(hlvH < 0, l8, h8); sslUpH.Name = "sslUpH";
            FormulaData sslDownI = IF(hlvI < 0, h9, l9); sslDownI.Name = "sslDownI";
            FormulaData sslUpI = IF(hlvI < 0, l9, h9); sslUpI.Name = "sslUpI";
            FormulaData sslDownJ = IF(hlvJ < 0, h10, l10); sslDownJ.Name = "sslDownJ";
            FormulaData sslUpJ = IF(hlvJ < 0, l10, h10); sslUpJ.Name = "sslUpJ";
            FormulaData sslDownK = IF(hlvK < 0, h11, l11); sslDownK.Name = "sslDownK";
            FormulaData sslUpK = IF(hlvK < 0, l11, h11); sslUpK.Name = "sslUpK";
            FormulaData sslDownL = IF(hlvL < 0, h12, l12); sslDownL.Name = "sslDownL";
            FormulaData sslUpL = IF(hlvL < 0, l12, h12); sslUpL.Name = "sslUpL";
            FormulaData sslDownM = IF(hlvM < 0, h13, l13); sslDownM.Name = "sslDownM";
            FormulaData sslUpM = IF(hlvM < 0, l13, h13); sslUpM.Name = "sslUpM";
            FormulaData sslDownN = IF(hlvN < 0, h14, l14); sslDownN.Name = "sslDownN";
            FormulaData sslUpN = IF(hlvN < 0, l14, h14); sslUpN.Name = "sslUpN";
            FormulaData sslDownO = IF(hlvO < 0, h15, l15); sslDownO.Name = "sslDownO";
            FormulaData sslUpO = IF(hlvO < 0, l15, h15); sslUpO.Name = "sslUpO";
            FormulaData sslDownP = IF(hlvP < 0, h16, l16); sslDownP.Name = "sslDownP";
            FormulaData sslUpP = IF(hlvP < 0, l16, h16); sslUpP.Name = "sslUpP";
            FormulaData sslDownQ = IF(hlvQ < 0, h17, l17); sslDownQ.Name = "sslDownQ";
            FormulaData sslUpQ = IF(hlvQ < 0, l17, h17); sslUpQ.Name = "sslUpQ";
            FormulaData sslDownR = IF(hlvR < 0, h18, l18); sslDownR.Name = "sslDownR";
            FormulaData sslUpR = IF(hlvR < 0, l18, h18); sslUpR.Name = "sslUpR";
            FormulaData sslDownS = IF(hlvS < 0, h19, l19); sslDownS.Name = "sslDownS";
            FormulaData sslUpS = IF(hlvS < 0, l19, h19); sslUpS.Name = "sslUpS";
            FormulaData sslDownT = IF(hlvT < 0, h20, l20); sslDownT.Name = "sslDownT";
            FormulaData sslUpT = IF(hlvT < 0, l20, h20); sslUpT.Name = "sslUpT";


            // Each A is 1 when Up exceeds Down and 0 otherwise. While the filtered high sits above
            // the filtered low, this comes out as 1 for hlv of 0 or 1 and as 0 for hlv of -1.
            // Example: h3 = 104, l3 = 100 and hlvC = -1 give sslUpC 100 against sslDownC 104, so
            // A3 = 0. If the two lines are equal, A is 0 whatever hlv is. If the filtered low
            // rises above the filtered high, the result flips.
            FormulaData A1 = IF(sslUpA > sslDownA, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(sslUpB > sslDownB, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(sslUpC > sslDownC, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(sslUpD > sslDownD, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(sslUpE > sslDownE, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(sslUpF > sslDownF, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(sslUpG > sslDownG, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(sslUpH > sslDownH, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(sslUpI > sslDownI, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(sslUpJ > sslDownJ, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(sslUpK > sslDownK, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(sslUpL > sslDownL, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(sslUpM > sslDownM, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(sslUpN > sslDownN, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(sslUpO > sslDownO, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(sslUpP > sslDownP, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(sslUpQ > sslDownQ, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(sslUpR > sslDownR, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(sslUpS > sslDownS, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(sslUpT > sslDownT, 1, 0); A20.Name = "A20";


            // Total counts how many of the twenty flags are 1, so it is always a whole number from
            // 0 to 20. For example, if thirteen periods pass the test, Total is 13.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
            // The width and colour are set through an attribute string that the platform reads.
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA is a five-bar moving average of Total. For example, Totals of 10, 11, 12, 13
            // and 14 average to 12.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // These three constants fix the drawing scale and do not depend on price. width sets
            // how many steps the range from lowest to highest is divided into.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            // (42 - 0) / 21 = 2, so each row is two units tall and every band below is two units
            // under the one before it.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth from highest, so band n = 42 - 2n: band1 = 40,
            // band2 = 38, band10 = 22, band20 = 2 and band21 = 0.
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
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            // band22 = -2 lies one row below lowest. It gives the bottom row, which follows
            // changes in Total, its own strip under the twenty flag rows.
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";



            // Row AR20 spans band1 (40) to band2 (38). Both tracks always cover those same two
            // levels, and A20 only decides which of them is track1. At A20 == 1, track1 is 40 and
            // track2 is 38; at A20 == 0 they are swapped. The same pattern repeats for every row
            // below.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            // track2 is always the mirror of track1 within the row, so at every bar one track is
            // at band1 and the other at band2.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            // A20 can only be 0 or 1, so the conditions A20 == 1 and A20 == 0 cover every bar
            // between them. Each bar of the row gets exactly one of the two brushes. ExtendLR is
            // passed in the same attribute string as the brush.
            FormulaData AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            // This is the complementary fill for bars where A20 is 0. It uses a different brush
            // string over the same two tracks.
            FormulaData AR20_u = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AR20_u.SetAttrs("ExtendLR,Brush#FFFF0000");



            // This is the same pattern one row lower: A19, from period 76, sits between band2 (38)
            // and band3 (36). Each later block moves down by one band as the period gets shorter.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");

            FormulaData AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR19_u = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            AR19_u.SetAttrs("ExtendLR,Brush#FFFF0000");


            // A18 (period 72) occupies band3 (36) to band4 (34).
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");

            FormulaData AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR18_u = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            AR18_u.SetAttrs("ExtendLR,Brush#FFFF0000");



            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");

            FormulaData AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR17_u = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            AR17_u.SetAttrs("ExtendLR,Brush#FFFF0000");


            // A16 (period 64) occupies band5 (32) to band6 (30).
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");

            FormulaData AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR16_u = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            AR16_u.SetAttrs("ExtendLR,Brush#FFFF0000");


            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR15_u = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AR15_u.SetAttrs("ExtendLR,Brush#FFFF0000");


            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");

            FormulaData AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR14_u = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            AR14_u.SetAttrs("ExtendLR,Brush#FFFF0000");


            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");

            FormulaData AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR13_u = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            AR13_u.SetAttrs("ExtendLR,Brush#FFFF0000");


            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");

            FormulaData AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR12_u = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            AR12_u.SetAttrs("ExtendLR,Brush#FFFF0000");


            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");

            FormulaData AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR11_u = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            AR11_u.SetAttrs("ExtendLR,Brush#FFFF0000");

            // From A10 (period 40, band11 = 20 to band12 = 18) downward, the fills use a second
            // pair of brush strings. The ten longest periods and the ten shortest are therefore
            // drawn in two different colour schemes.
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR10_u = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AR10_u.SetAttrs("ExtendLR,Brush#FFFF00FF");



            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");

            FormulaData AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR9_u = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            AR9_u.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A8 (period 32) occupies band13 (16) to band14 (14).
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");

            FormulaData AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR8_u = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            AR8_u.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");

            FormulaData AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR7_u = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            AR7_u.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");

            FormulaData AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR6_u = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            AR6_u.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // A5 (period 20) occupies band16 (10) to band17 (8).
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR5_u = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AR5_u.SetAttrs("ExtendLR,Brush#FFFF00FF");


            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");

            FormulaData AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR4_u = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            AR4_u.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A3 (period 12) occupies band18 (6) to band19 (4).
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");

            FormulaData AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR3_u = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            AR3_u.SetAttrs("ExtendLR,Brush#FFFF00FF");



            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");

            FormulaData AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR2_u = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            AR2_u.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // A1, from the shortest period (4), is the lowest flag row, spanning band20 (2) to
            // band21 (0).
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");

            FormulaData AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR1_u = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            AR1_u.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom row spans band21 (0) to band22 (-2). Its track order comes from comparing
            // Total with its value one bar earlier: an unchanged Total counts the same as a rise
            // here. Example: Total 12 after 11, or 12 after 12, puts track1 at 0, while 12 after
            // 13 puts track1 at -2.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");

            // BSL encodes the change in Total from the previous bar: 1 for a rise, -1 for a fall
            // and 0 when unchanged. Unlike the track order above, it keeps "unchanged" separate
            // from "rose".
            FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));BSL.Name = "BSL";
            // Both event tests fire only on the first bar of a new direction. The first fires when
            // BSL becomes 1 after a bar where it was not 1, and the second when BSL becomes -1
            // after a bar where it was not -1. A run of rising bars fires only once at its start.
            // The BARSSINCEWITHRESET result is passed straight to FILLRGN as the fill condition
            // for this brush.
            FormulaData AR1_BSL = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);
            AR1_BSL.SetAttrs("ExtendLR,Brush#FF00FF00");
            // This call passes the same two events in the opposite order, so the fresh fall is the
            // first argument and the fresh rise the second. It is paired with a different brush
            // over the same two tracks.
            FormulaData AR1_BSL_u = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
            AR1_BSL_u.SetAttrs("ExtendLR,Brush#FF800000");
            // Text display is turned off for all 42 track series: two for each of rows AR1 to AR20
            // and two for AR0. The fills and other returned series are not passed here.
            SETTEXTVISIBLE(track1_AR1, false); SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false); SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false); SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false); SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false); SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false); SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false); SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false); SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false); SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false); SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false); SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false); SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false); SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false); SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false); SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false); SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
            // The AR0 tracks need their own calls because they sit outside the twenty numbered
            // rows above.
            SETTEXTVISIBLE(track1_AR0, false); SETTEXTVISIBLE(track2_AR0, false);
            


            // The package holds 84 series, four for each of the 21 rows, ordered from the top row
            // (AR20) down to the bottom row (AR0). Within each row the order is track1, track2,
            // the A == 1 fill (or the rise fill for AR0) and then the A == 0 fill (or the fall
            // fill). Only the series listed here are handed back to the caller.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, AR20, AR20_u, track1_AR19, track2_AR19, AR19, AR19_u, track1_AR18, track2_AR18, AR18,
              AR18_u, track1_AR17, track2_AR17, AR17, AR17_u, track1_AR16, track2_AR16, AR16, AR16_u, track1_AR15, track2_AR15, AR15, AR15_u, track1_AR14,
              track2_AR14, AR14, AR14_u, track1_AR13, track2_AR13, AR13, AR13_u, track1_AR12, track2_AR12, AR12, AR12_u, track1_AR11, track2_AR11, AR11, AR11_u,
              track1_AR10, track2_AR10, AR10, AR10_u, track1_AR9, track2_AR9, AR9, AR9_u, track1_AR8, track2_AR8, AR8, AR8_u, track1_AR7, track2_AR7, AR7, AR7_u,
              track1_AR6, track2_AR6, AR6, AR6_u, track1_AR5, track2_AR5, AR5, AR5_u, track1_AR4, track2_AR4, AR4, AR4_u, track1_AR3, track2_AR3, AR3, AR3_u,
              track1_AR2, track2_AR2, AR2, AR2_u, track1_AR1, track2_AR1, AR1, AR1_u, track1_AR0, track2_AR0, AR1_BSL, AR1_BSL_u }, "");
        }
        /// <summary>
        /// This fixed text is what the property returns as the formula's long name.
        /// </summary>
        public override string LongName => "Binary";

        public override string Description => "";
    }
}
