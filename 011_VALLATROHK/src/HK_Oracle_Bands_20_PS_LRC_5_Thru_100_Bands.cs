/*
 * Builds a stacked strip indicator. For each of twenty periods, 5 to 100 in steps of 5, it
 * compares LRC(C, n) with MA(C, n) and reduces the two comparisons to a state that IF sets to 1 or
 * 0. Each state drives one horizontal strip two units high, with the 100-period row on top and the
 * 5-period row lowest. One more strip sits beneath them, driven by the sum of all twenty states
 * compared with REF(total, 1). Each strip is returned as two track lines and two fills on opposite
 * conditions, from top to bottom. Run sets DataProvider before it builds anything, and every other
 * value is local to one call.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    using JalveVel.Edge;
    /// <summary>
    /// Files the formula under the category HK. The class declares no fields, so everything it
    /// returns is rebuilt from the provider on each Run call.
    /// </summary>
    [UserCategory("HK")]

    public class HK_Oracle_Bands_20_PS_LRC_5_Thru_100_Bands : FormulaBase
    {
        /// <summary>
        /// Builds every series in one straight pass with no loops or branches. Only tracks and
        /// fills are returned. The comparison series, states, band levels and total are used to
        /// build them but are not part of the package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This assignment comes before every series expression below, so each inherited helper
            // is called only after the provider is set. Moving it further down would run those
            // helpers before DataProvider holds DP.
            DataProvider = DP;

            // Row 1 uses period 5 with a strict greater-than, and its partner E1 uses a strict
            // less-than. On a bar where LRC and MA are equal, both D1 and E1 are false. Every
            // later row repeats this pair with period 5 times its row number.
            FormulaData above1 = LRC(C, 5) > MA(C, 5); above1.Name = "D1";
            FormulaData below1 = LRC(C, 5) < MA(C, 5); below1.Name = "E1";
            // Row 2, period 10. Rows differ only in period and name suffix, so changing the step
            // means editing both the LRC and MA arguments of both lines in each row.
            FormulaData above2 = LRC(C, 10) > MA(C, 10); above2.Name = "D2";
            FormulaData below2 = LRC(C, 10) < MA(C, 10); below2.Name = "E2";
            FormulaData above3 = LRC(C, 15) > MA(C, 15); above3.Name = "D3";
            FormulaData below3 = LRC(C, 15) < MA(C, 15); below3.Name = "E3";
            FormulaData above4 = LRC(C, 20) > MA(C, 20); above4.Name = "D4";
            FormulaData below4 = LRC(C, 20) < MA(C, 20); below4.Name = "E4";
            FormulaData above5 = LRC(C, 25) > MA(C, 25); above5.Name = "D5";
            FormulaData below5 = LRC(C, 25) < MA(C, 25); below5.Name = "E5";
            FormulaData above6 = LRC(C, 30) > MA(C, 30); above6.Name = "D6";
            FormulaData below6 = LRC(C, 30) < MA(C, 30); below6.Name = "E6";
            FormulaData above7 = LRC(C, 35) > MA(C, 35); above7.Name = "D7";
            FormulaData below7 = LRC(C, 35) < MA(C, 35); below7.Name = "E7";
            FormulaData above8 = LRC(C, 40) > MA(C, 40); above8.Name = "D8";
            FormulaData below8 = LRC(C, 40) < MA(C, 40); below8.Name = "E8";
            FormulaData above9 = LRC(C, 45) > MA(C, 45); above9.Name = "D9";
            FormulaData below9 = LRC(C, 45) < MA(C, 45); below9.Name = "E9";
            FormulaData above10 = LRC(C, 50) > MA(C, 50); above10.Name = "D10";
            FormulaData below10 = LRC(C, 50) < MA(C, 50); below10.Name = "E10";
            FormulaData above11 = LRC(C, 55) > MA(C, 55); above11.Name = "D11";
            FormulaData below11 = LRC(C, 55) < MA(C, 55); below11.Name = "E11";
            FormulaData above12 = LRC(C, 60) > MA(C, 60); above12.Name = "D12";
            FormulaData below12 = LRC(C, 60) < MA(C, 60); below12.Name = "E12";
            FormulaData above13 = LRC(C, 65) > MA(C, 65); above13.Name = "D13";
            FormulaData below13 = LRC(C, 65) < MA(C, 65); below13.Name = "E13";
            FormulaData above14 = LRC(C, 70) > MA(C, 70); above14.Name = "D14";
            FormulaData below14 = LRC(C, 70) < MA(C, 70); below14.Name = "E14";
            FormulaData above15 = LRC(C, 75) > MA(C, 75); above15.Name = "D15";
            FormulaData below15 = LRC(C, 75) < MA(C, 75); below15.Name = "E15";
            FormulaData above16 = LRC(C, 80) > MA(C, 80); above16.Name = "D16";
            FormulaData below16 = LRC(C, 80) < MA(C, 80); below16.Name = "E16";
            FormulaData above17 = LRC(C, 85) > MA(C, 85); above17.Name = "D17";
            FormulaData below17 = LRC(C, 85) < MA(C, 85); below17.Name = "E17";
            FormulaData above18 = LRC(C, 90) > MA(C, 90); above18.Name = "D18";
            FormulaData below18 = LRC(C, 90) < MA(C, 90); below18.Name = "E18";
            FormulaData above19 = LRC(C, 95) > MA(C, 95); above19.Name = "D19";
            FormulaData below19 = LRC(C, 95) < MA(C, 95); below19.Name = "E19";
            // Row 20 uses period 100, the longest window. Its state drives the topmost strip.
            FormulaData above20 = LRC(C, 100) > MA(C, 100); above20.Name = "D20";
            FormulaData below20 = LRC(C, 100) < MA(C, 100); below20.Name = "E20";
            // A1 is given 1 and 0 by IF depending on whether BARSSINCE(D1) is strictly smaller
            // than BARSSINCE(E1). Because the test is strict, equal counts land on the 0 side, so
            // a tie is treated as the down state.
            FormulaData bull1 = IF((BARSSINCE(above1) < BARSSINCE(below1)), 1, 0); bull1.Name = "A1";
            FormulaData bull2 = IF((BARSSINCE(above2) < BARSSINCE(below2)), 1, 0); bull2.Name = "A2";
            FormulaData bull3 = IF((BARSSINCE(above3) < BARSSINCE(below3)), 1, 0); bull3.Name = "A3";
            FormulaData bull4 = IF((BARSSINCE(above4) < BARSSINCE(below4)), 1, 0); bull4.Name = "A4";
            FormulaData bull5 = IF((BARSSINCE(above5) < BARSSINCE(below5)), 1, 0); bull5.Name = "A5";
            FormulaData bull6 = IF((BARSSINCE(above6) < BARSSINCE(below6)), 1, 0); bull6.Name = "A6";
            FormulaData bull7 = IF((BARSSINCE(above7) < BARSSINCE(below7)), 1, 0); bull7.Name = "A7";
            FormulaData bull8 = IF((BARSSINCE(above8) < BARSSINCE(below8)), 1, 0); bull8.Name = "A8";
            FormulaData bull9 = IF((BARSSINCE(above9) < BARSSINCE(below9)), 1, 0); bull9.Name = "A9";
            FormulaData bull10 = IF((BARSSINCE(above10) < BARSSINCE(below10)), 1, 0); bull10.Name = "A10";
            FormulaData bull11 = IF((BARSSINCE(above11) < BARSSINCE(below11)), 1, 0); bull11.Name = "A11";
            FormulaData bull12 = IF((BARSSINCE(above12) < BARSSINCE(below12)), 1, 0); bull12.Name = "A12";
            FormulaData bull13 = IF((BARSSINCE(above13) < BARSSINCE(below13)), 1, 0); bull13.Name = "A13";
            FormulaData bull14 = IF((BARSSINCE(above14) < BARSSINCE(below14)), 1, 0); bull14.Name = "A14";
            FormulaData bull15 = IF((BARSSINCE(above15) < BARSSINCE(below15)), 1, 0); bull15.Name = "A15";
            FormulaData bull16 = IF((BARSSINCE(above16) < BARSSINCE(below16)), 1, 0); bull16.Name = "A16";
            FormulaData bull17 = IF((BARSSINCE(above17) < BARSSINCE(below17)), 1, 0); bull17.Name = "A17";
            FormulaData bull18 = IF((BARSSINCE(above18) < BARSSINCE(below18)), 1, 0); bull18.Name = "A18";
            FormulaData bull19 = IF((BARSSINCE(above19) < BARSSINCE(below19)), 1, 0); bull19.Name = "A19";
            // A20 is the 100-period state. The strips are laid out in reverse row order, so A20
            // feeds the top strip and A1 the lowest of the twenty.
            FormulaData bull20 = IF((BARSSINCE(above20) < BARSSINCE(below20)), 1, 0); bull20.Name = "A20";
            // Sums the twenty states, so with each state at 1 or 0 the total runs from 0 to 20.
            // For example, 13 rows in state 1 give 13. The total is never returned itself; it
            // reaches the output only through the bottom strip's conditions.
            FormulaData total = bull1 + bull2 + bull3 + bull4 + bull5 + bull6 + bull7 + bull8 + bull9 + bull10 + bull11 + bull12 + bull13 + bull14 + bull15 + bull16 + bull17 + bull18 + bull19 + bull20; total.Name = "Total"; total.SetAttrs("Width3,ColorBlack");
            FormulaData totalAverage = MA(total, 5); totalAverage.Name = "TotalA"; totalAverage.SetAttrs("Width3,ColorRed");
            // Here width is the number of equal slices the range is cut into, not a line width. It
            // divides the range, so it must stay nonzero.
            FormulaData width = 21; width.Name = "width";
            // Together with highest, this sets the vertical range that the band levels are cut
            // from.
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            // (42 − 0) / 21 = 2, so every strip is 2 units tall. Each band is derived from the one
            // above it, so changing highest, lowest or width moves every level.
            FormulaData bandWidth = (highest - lowest) / width; bandWidth.Name = "BandWidth";
            // band1 = 42 − 2 = 40. Each following band steps down by bandWidth, so bandN = 42 −
            // 2N: band2 is 38, band11 is 20 and band20 is 2. No strip uses the span from 40 to 42.
            FormulaData band1 = highest - bandWidth; band1.Name = "band1";
            FormulaData band2 = band1 - bandWidth; band2.Name = "band2";
            FormulaData band3 = band2 - bandWidth; band3.Name = "band3";
            FormulaData band4 = band3 - bandWidth; band4.Name = "band4";
            FormulaData band5 = band4 - bandWidth; band5.Name = "band5";
            FormulaData band6 = band5 - bandWidth; band6.Name = "band6";
            FormulaData band7 = band6 - bandWidth; band7.Name = "band7";
            FormulaData band8 = band7 - bandWidth; band8.Name = "band8";
            FormulaData band9 = band8 - bandWidth; band9.Name = "band9";
            FormulaData band10 = band9 - bandWidth; band10.Name = "band10";
            FormulaData band11 = band10 - bandWidth; band11.Name = "band11";
            FormulaData band12 = band11 - bandWidth; band12.Name = "band12";
            FormulaData band13 = band12 - bandWidth; band13.Name = "band13";
            FormulaData band14 = band13 - bandWidth; band14.Name = "band14";
            FormulaData band15 = band14 - bandWidth; band15.Name = "band15";
            FormulaData band16 = band15 - bandWidth; band16.Name = "band16";
            FormulaData band17 = band16 - bandWidth; band17.Name = "band17";
            FormulaData band18 = band17 - bandWidth; band18.Name = "band18";
            FormulaData band19 = band18 - bandWidth; band19.Name = "band19";
            FormulaData band20 = band19 - bandWidth; band20.Name = "band20";
            // band21 = 42 − 2 × 21 = 0, the same as lowest.
            FormulaData band21 = band20 - bandWidth; band21.Name = "band21";
            // band22 = −2, one step below lowest. It is used only as the bottom edge of the total
            // strip, which therefore lies below the 0 to 42 range.
            FormulaData band22 = band21 - bandWidth; band22.Name = "band22";
            // The row 20 strip lies between band1 (40) and band2 (38). The IF branches are swapped
            // between track1 and track2, so the pair always covers the same two levels and only
            // which track is on top changes. In state 1, track1 is 40 and track2 is 38; in state 0
            // it is the reverse.
            FormulaData track1Ar20 = IF(bull20 == 1, band1, band2); track1Ar20.Name = "track1_AR20"; track1Ar20.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar20 = IF(bull20 == 1, band2, band1); track2Ar20.Name = "track2_AR20"; track2Ar20.SetAttrs("width2,ColorBlack");
            // The conditions bull20 == 1 and bull20 == 0 cannot both hold. On any bar at most one
            // of this strip's two fills has its condition met, and both span the same pair of
            // tracks with different brushes.
            FormulaData fillUpAr20 = FILLRGN(bull20 == 1, track1Ar20, track2Ar20); fillUpAr20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillDownAr20 = FILLRGN(bull20 == 0, track1Ar20, track2Ar20); fillDownAr20.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each lower row moves down one band: row k uses band(21 − k) and band(22 − k). Row 19
            // therefore lies between band2 (38) and band3 (36), so neighbouring strips share an
            // edge and never overlap.
            FormulaData track1Ar19 = IF(bull19 == 1, band2, band3); track1Ar19.Name = "track1_AR19"; track1Ar19.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar19 = IF(bull19 == 1, band3, band2); track2Ar19.Name = "track2_AR19"; track2Ar19.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr19 = FILLRGN(bull19 == 1, track1Ar19, track2Ar19); fillUpAr19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillDownAr19 = FILLRGN(bull19 == 0, track1Ar19, track2Ar19); fillDownAr19.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Row 18 lies between band3 (34) and band4 (32). The same swap and fill pattern as row
            // 20 applies.
            FormulaData track1Ar18 = IF(bull18 == 1, band3, band4); track1Ar18.Name = "track1_AR18"; track1Ar18.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar18 = IF(bull18 == 1, band4, band3); track2Ar18.Name = "track2_AR18"; track2Ar18.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr18 = FILLRGN(bull18 == 1, track1Ar18, track2Ar18); fillUpAr18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillDownAr18 = FILLRGN(bull18 == 0, track1Ar18, track2Ar18); fillDownAr18.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1Ar17 = IF(bull17 == 1, band4, band5); track1Ar17.Name = "track1_AR17"; track1Ar17.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar17 = IF(bull17 == 1, band5, band4); track2Ar17.Name = "track2_AR17"; track2Ar17.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr17 = FILLRGN(bull17 == 1, track1Ar17, track2Ar17); fillUpAr17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillDownAr17 = FILLRGN(bull17 == 0, track1Ar17, track2Ar17); fillDownAr17.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1Ar16 = IF(bull16 == 1, band5, band6); track1Ar16.Name = "track1_AR16"; track1Ar16.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar16 = IF(bull16 == 1, band6, band5); track2Ar16.Name = "track2_AR16"; track2Ar16.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr16 = FILLRGN(bull16 == 1, track1Ar16, track2Ar16); fillUpAr16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillDownAr16 = FILLRGN(bull16 == 0, track1Ar16, track2Ar16); fillDownAr16.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Row 15 (period 75) lies between band6 (30) and band7 (28).
            FormulaData track1Ar15 = IF(bull15 == 1, band6, band7); track1Ar15.Name = "track1_AR15"; track1Ar15.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar15 = IF(bull15 == 1, band7, band6); track2Ar15.Name = "track2_AR15"; track2Ar15.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr15 = FILLRGN(bull15 == 1, track1Ar15, track2Ar15); fillUpAr15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillDownAr15 = FILLRGN(bull15 == 0, track1Ar15, track2Ar15); fillDownAr15.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1Ar14 = IF(bull14 == 1, band7, band8); track1Ar14.Name = "track1_AR14"; track1Ar14.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar14 = IF(bull14 == 1, band8, band7); track2Ar14.Name = "track2_AR14"; track2Ar14.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr14 = FILLRGN(bull14 == 1, track1Ar14, track2Ar14); fillUpAr14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillDownAr14 = FILLRGN(bull14 == 0, track1Ar14, track2Ar14); fillDownAr14.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1Ar13 = IF(bull13 == 1, band8, band9); track1Ar13.Name = "track1_AR13"; track1Ar13.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar13 = IF(bull13 == 1, band9, band8); track2Ar13.Name = "track2_AR13"; track2Ar13.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr13 = FILLRGN(bull13 == 1, track1Ar13, track2Ar13); fillUpAr13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillDownAr13 = FILLRGN(bull13 == 0, track1Ar13, track2Ar13); fillDownAr13.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1Ar12 = IF(bull12 == 1, band9, band10); track1Ar12.Name = "track1_AR12"; track1Ar12.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar12 = IF(bull12 == 1, band10, band9); track2Ar12.Name = "track2_AR12"; track2Ar12.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr12 = FILLRGN(bull12 == 1, track1Ar12, track2Ar12); fillUpAr12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillDownAr12 = FILLRGN(bull12 == 0, track1Ar12, track2Ar12); fillDownAr12.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Row 11 (period 55) lies between band10 (22) and band11 (20). It is the last row to
            // use the first brush pair.
            FormulaData track1Ar11 = IF(bull11 == 1, band10, band11); track1Ar11.Name = "track1_AR11"; track1Ar11.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar11 = IF(bull11 == 1, band11, band10); track2Ar11.Name = "track2_AR11"; track2Ar11.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr11 = FILLRGN(bull11 == 1, track1Ar11, track2Ar11); fillUpAr11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillDownAr11 = FILLRGN(bull11 == 0, track1Ar11, track2Ar11); fillDownAr11.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1Ar10 = IF(bull10 == 1, band11, band12); track1Ar10.Name = "track1_AR10"; track1Ar10.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar10 = IF(bull10 == 1, band12, band11); track2Ar10.Name = "track2_AR10"; track2Ar10.SetAttrs("width2,ColorBlack");
            // From row 10 (period 50) downward, the fills use a second brush pair, so the ten
            // shorter periods are set apart from the ten longer ones. Row 10 lies between band11
            // (20) and band12 (18).
            FormulaData fillUpAr10 = FILLRGN(bull10 == 1, track1Ar10, track2Ar10); fillUpAr10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillDownAr10 = FILLRGN(bull10 == 0, track1Ar10, track2Ar10); fillDownAr10.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1Ar9 = IF(bull9 == 1, band12, band13); track1Ar9.Name = "track1_AR9"; track1Ar9.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar9 = IF(bull9 == 1, band13, band12); track2Ar9.Name = "track2_AR9"; track2Ar9.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr9 = FILLRGN(bull9 == 1, track1Ar9, track2Ar9); fillUpAr9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillDownAr9 = FILLRGN(bull9 == 0, track1Ar9, track2Ar9); fillDownAr9.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1Ar8 = IF(bull8 == 1, band13, band14); track1Ar8.Name = "track1_AR8"; track1Ar8.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar8 = IF(bull8 == 1, band14, band13); track2Ar8.Name = "track2_AR8"; track2Ar8.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr8 = FILLRGN(bull8 == 1, track1Ar8, track2Ar8); fillUpAr8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillDownAr8 = FILLRGN(bull8 == 0, track1Ar8, track2Ar8); fillDownAr8.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1Ar7 = IF(bull7 == 1, band14, band15); track1Ar7.Name = "track1_AR7"; track1Ar7.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar7 = IF(bull7 == 1, band15, band14); track2Ar7.Name = "track2_AR7"; track2Ar7.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr7 = FILLRGN(bull7 == 1, track1Ar7, track2Ar7); fillUpAr7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillDownAr7 = FILLRGN(bull7 == 0, track1Ar7, track2Ar7); fillDownAr7.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1Ar6 = IF(bull6 == 1, band15, band16); track1Ar6.Name = "track1_AR6"; track1Ar6.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar6 = IF(bull6 == 1, band16, band15); track2Ar6.Name = "track2_AR6"; track2Ar6.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr6 = FILLRGN(bull6 == 1, track1Ar6, track2Ar6); fillUpAr6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillDownAr6 = FILLRGN(bull6 == 0, track1Ar6, track2Ar6); fillDownAr6.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Row 5 (period 25) lies between band16 (10) and band17 (8).
            FormulaData track1Ar5 = IF(bull5 == 1, band16, band17); track1Ar5.Name = "track1_AR5"; track1Ar5.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar5 = IF(bull5 == 1, band17, band16); track2Ar5.Name = "track2_AR5"; track2Ar5.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr5 = FILLRGN(bull5 == 1, track1Ar5, track2Ar5); fillUpAr5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillDownAr5 = FILLRGN(bull5 == 0, track1Ar5, track2Ar5); fillDownAr5.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1Ar4 = IF(bull4 == 1, band17, band18); track1Ar4.Name = "track1_AR4"; track1Ar4.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar4 = IF(bull4 == 1, band18, band17); track2Ar4.Name = "track2_AR4"; track2Ar4.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr4 = FILLRGN(bull4 == 1, track1Ar4, track2Ar4); fillUpAr4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillDownAr4 = FILLRGN(bull4 == 0, track1Ar4, track2Ar4); fillDownAr4.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1Ar3 = IF(bull3 == 1, band18, band19); track1Ar3.Name = "track1_AR3"; track1Ar3.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar3 = IF(bull3 == 1, band19, band18); track2Ar3.Name = "track2_AR3"; track2Ar3.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr3 = FILLRGN(bull3 == 1, track1Ar3, track2Ar3); fillUpAr3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillDownAr3 = FILLRGN(bull3 == 0, track1Ar3, track2Ar3); fillDownAr3.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1Ar2 = IF(bull2 == 1, band19, band20); track1Ar2.Name = "track1_AR2"; track1Ar2.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar2 = IF(bull2 == 1, band20, band19); track2Ar2.Name = "track2_AR2"; track2Ar2.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr2 = FILLRGN(bull2 == 1, track1Ar2, track2Ar2); fillUpAr2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillDownAr2 = FILLRGN(bull2 == 0, track1Ar2, track2Ar2); fillDownAr2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Row 1 (period 5) is the lowest state strip. It lies between band20 (2) and band21
            // (0), at the bottom of the 0 to 42 range.
            FormulaData track1Ar1 = IF(bull1 == 1, band20, band21); track1Ar1.Name = "track1_AR1"; track1Ar1.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar1 = IF(bull1 == 1, band21, band20); track2Ar1.Name = "track2_AR1"; track2Ar1.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr1 = FILLRGN(bull1 == 1, track1Ar1, track2Ar1); fillUpAr1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillDownAr1 = FILLRGN(bull1 == 0, track1Ar1, track2Ar1); fillDownAr1.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip lies between band21 (0) and band22 (−2) and is driven by total
            // compared with REF(total, 1) rather than by a state. The >= comparison puts equal
            // values on the up side: total 12 against 12 counts as up, and 11 against 12 as down.
            FormulaData track1Ar0 = IF(total >= REF(total, 1), band21, band22); track1Ar0.Name = "track1_AR0"; track1Ar0.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar0 = IF(total >= REF(total, 1), band22, band21); track2Ar0.Name = "track2_AR0"; track2Ar0.SetAttrs("width2,ColorBlack");
            // The fill conditions >= and < are exact complements. They repeat the track condition,
            // so the fill chosen agrees with which track is on top. This strip uses a third brush
            // pair.
            FormulaData fillUpAr0 = FILLRGN(total >= REF(total, 1), track1Ar0, track2Ar0); fillUpAr0.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData fillDownAr0 = FILLRGN(total < REF(total, 1), track1Ar0, track2Ar0); fillDownAr0.SetAttrs("ExtendLR,Brush#FF800000");

            // Text display is turned off for all 42 track lines, rows 1 to 20 and then row 0. No
            // fill series is passed here. A new strip's two tracks would need to be added to this
            // list too.
            SETTEXTVISIBLE(track1Ar1, false);
            SETTEXTVISIBLE(track2Ar1, false);
            SETTEXTVISIBLE(track1Ar2, false);
            SETTEXTVISIBLE(track2Ar2, false);
            SETTEXTVISIBLE(track1Ar3, false);
            SETTEXTVISIBLE(track2Ar3, false);
            SETTEXTVISIBLE(track1Ar4, false);
            SETTEXTVISIBLE(track2Ar4, false);
            SETTEXTVISIBLE(track1Ar5, false);
            SETTEXTVISIBLE(track2Ar5, false);
            SETTEXTVISIBLE(track1Ar6, false);
            SETTEXTVISIBLE(track2Ar6, false);
            SETTEXTVISIBLE(track1Ar7, false);
            SETTEXTVISIBLE(track2Ar7, false);
            SETTEXTVISIBLE(track1Ar8, false);
            SETTEXTVISIBLE(track2Ar8, false);
            SETTEXTVISIBLE(track1Ar9, false);
            SETTEXTVISIBLE(track2Ar9, false);
            SETTEXTVISIBLE(track1Ar10, false);
            SETTEXTVISIBLE(track2Ar10, false);
            SETTEXTVISIBLE(track1Ar11, false);
            SETTEXTVISIBLE(track2Ar11, false);
            SETTEXTVISIBLE(track1Ar12, false);
            SETTEXTVISIBLE(track2Ar12, false);
            SETTEXTVISIBLE(track1Ar13, false);
            SETTEXTVISIBLE(track2Ar13, false);
            SETTEXTVISIBLE(track1Ar14, false);
            SETTEXTVISIBLE(track2Ar14, false);
            SETTEXTVISIBLE(track1Ar15, false);
            SETTEXTVISIBLE(track2Ar15, false);
            SETTEXTVISIBLE(track1Ar16, false);
            SETTEXTVISIBLE(track2Ar16, false);
            SETTEXTVISIBLE(track1Ar17, false);
            SETTEXTVISIBLE(track2Ar17, false);
            SETTEXTVISIBLE(track1Ar18, false);
            SETTEXTVISIBLE(track2Ar18, false);
            SETTEXTVISIBLE(track1Ar19, false);
            SETTEXTVISIBLE(track2Ar19, false);
            SETTEXTVISIBLE(track1Ar20, false);
            SETTEXTVISIBLE(track2Ar20, false);
            // Row 0's tracks are handled last, matching their place at the end of the package.
            SETTEXTVISIBLE(track1Ar0, false);
            SETTEXTVISIBLE(track2Ar0, false);

            // The package lists strips from top to bottom, row 20 down to row 0, with four series
            // per strip (track1, track2, up fill, down fill), 84 in all. A strip left out of this
            // array is not part of the result even though it was built above.
            return new FormulaPackage(new FormulaData[] { track1Ar20, track2Ar20, fillUpAr20, fillDownAr20, track1Ar19, track2Ar19, fillUpAr19, fillDownAr19, track1Ar18, track2Ar18, fillUpAr18, fillDownAr18, track1Ar17, track2Ar17, fillUpAr17, fillDownAr17, track1Ar16, track2Ar16, fillUpAr16, fillDownAr16, track1Ar15, track2Ar15, fillUpAr15, fillDownAr15, track1Ar14, track2Ar14, fillUpAr14, fillDownAr14, track1Ar13, track2Ar13, fillUpAr13, fillDownAr13, track1Ar12, track2Ar12, fillUpAr12, fillDownAr12, track1Ar11, track2Ar11, fillUpAr11, fillDownAr11, track1Ar10, track2Ar10, fillUpAr10, fillDownAr10, track1Ar9, track2Ar9, fillUpAr9, fillDownAr9, track1Ar8, track2Ar8, fillUpAr8, fillDownAr8, track1Ar7, track2Ar7, fillUpAr7, fillDownAr7, track1Ar6, track2Ar6, fillUpAr6, fillDownAr6, track1Ar5, track2Ar5, fillUpAr5, fillDownAr5, track1Ar4, track2Ar4, fillUpAr4, fillDownAr4, track1Ar3, track2Ar3, fillUpAr3, fillDownAr3, track1Ar2, track2Ar2, fillUpAr2, fillDownAr2, track1Ar1, track2Ar1, fillUpAr1, fillDownAr1, track1Ar0, track2Ar0, fillUpAr0, fillDownAr0, }, "");

        }
        /// <summary>
        /// The short display name is a plain word that does not repeat the period range carried by
        /// the class name.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// Left empty, so no description text is supplied.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
