/*
 * Builds a chart oscillator from twenty-two smoothed versions of the bar midpoint (OPEN + CLOSE) /
 * 2, each passed through BUTTERWORTHFILTER_2POLE with a length from 3 to 250. Ten groups each take
 * a short set of four filters and a long set of four. On every bar each set's rank order is
 * scored, and the short score (-5 to 5) is added to the long score (-50 to 50). The ten group
 * totals are averaged into MS, smoothed into MSSignal, and weighted 10 down to 1 into FWMS. Run
 * then adds banded fills around MS and returns the lines and fills as one FormulaPackage; all
 * working state lives in locals of that single call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the HK category; all of its output comes from Run, and LongName and
    /// Description only return fixed labels.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_MA_Rank_Buttered_10X_Market_Strength : FormulaBase
    {
        /// <summary>
        /// Empty constructor; nothing is prepared here, so each Run call works only from the
        /// provider it is given.
        /// </summary>
        public HK_4_MA_Rank_Buttered_10X_Market_Strength()
        {
        }

        /// <summary>
        /// Computes every series from DP on each call and returns fifteen of them. The many
        /// intermediate series (filters, clones, scores, group totals) get names but reach the
        /// caller only through MS, MSSignal, FWMS and the fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider before any series is computed, so OPEN and CLOSE are read only
            // after this assignment.
            DataProvider = DP;
            // The filter lengths climb 3, 5, 8, 10, 12, 15, 20, 25, 30, 35, 40, 45, 50, 60, 75,
            // 100, 125, 150, 175, 200, 225, 250 from B1 to B22. The groups below rely on this
            // order, since every rank test compares a lower-numbered, shorter filter with a
            // higher-numbered one. Inserting or reordering a length shifts which lengths every
            // group reads.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            B1.Name = "Butt1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            B2.Name = "Butt2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            B3.Name = "Butt3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            B4.Name = "Butt4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            B5.Name = "Butt5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            B6.Name = "Butt6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            B7.Name = "Butt7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            B8.Name = "Butt8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            B9.Name = "Butt9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            B10.Name = "Butt10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            B11.Name = "Butt11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            B12.Name = "Butt12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            B13.Name = "Butt13";
            // B14 to B22 (60 to 250) are read only by the long sets. B1 to B13 feed the short
            // sets, and B6, B8, B11 and B13 feed both kinds.
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B14.Name = "Butt14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            B15.Name = "Butt15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            B16.Name = "Butt16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125);
            B17.Name = "Butt17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150);
            B18.Name = "Butt18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175);
            B19.Name = "Butt19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
            B20.Name = "Butt20";
            FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225);
            B21.Name = "Butt21";
            FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250);
            B22.Name = "Butt22";
            // Group one: D1 to D4 take B1 to B4 (lengths 3, 5, 8, 10) as its short set, and W1 to
            // W4 take B6, B8, B11, B13 (lengths 15, 25, 40, 50) as its long set. Each Clone gets
            // its own Name, so the score formulas below read it by letter and number.
            FormulaData D1 = B1.Clone();
            D1.Name = "D1";
            FormulaData W1 = B6.Clone();
            W1.Name = "W1";
            FormulaData D2 = B2.Clone();
            D2.Name = "D2";
            FormulaData W2 = B8.Clone();
            W2.Name = "W2";
            FormulaData D3 = B3.Clone();
            D3.Name = "D3";
            FormulaData W3 = B11.Clone();
            W3.Name = "W3";
            FormulaData D4 = B4.Clone();
            D4.Name = "D4";
            FormulaData W4 = B13.Clone();
            W4.Name = "W4";
            // Group B moves the short set up one filter to B2 to B5 (5, 8, 10, 12) and takes B8,
            // B11, B13, B14 (25, 40, 50, 60) as its long set.
            FormulaData BD1 = B2.Clone();
            BD1.Name = "BD1";
            FormulaData BW1 = B8.Clone();
            BW1.Name = "BW1";
            FormulaData BD2 = B3.Clone();
            BD2.Name = "BD2";
            FormulaData BW2 = B11.Clone();
            BW2.Name = "BW2";
            FormulaData BD3 = B4.Clone();
            BD3.Name = "BD3";
            FormulaData BW3 = B13.Clone();
            BW3.Name = "BW3";
            FormulaData BD4 = B5.Clone();
            BD4.Name = "BD4";
            FormulaData BW4 = B14.Clone();
            BW4.Name = "BW4";
            // Group C: short set B3 to B6 (8, 10, 12, 15), long set B11, B13, B14, B15 (40, 50,
            // 60, 75).
            FormulaData CD1 = B3.Clone();
            CD1.Name = "CD1";
            FormulaData CW1 = B11.Clone();
            CW1.Name = "CW1";
            FormulaData CD2 = B4.Clone();
            CD2.Name = "CD2";
            FormulaData CW2 = B13.Clone();
            CW2.Name = "CW2";
            FormulaData CD3 = B5.Clone();
            CD3.Name = "CD3";
            FormulaData CW3 = B14.Clone();
            CW3.Name = "CW3";
            FormulaData CD4 = B6.Clone();
            CD4.Name = "CD4";
            FormulaData CW4 = B15.Clone();
            CW4.Name = "CW4";
            // From group D on, each set is four neighbouring filters and each later group moves up
            // by one. Group D uses B4 to B7 (10, 12, 15, 20) and B13 to B16 (50, 60, 75, 100).
            FormulaData DD1 = B4.Clone();
            DD1.Name = "DD1";
            FormulaData DW1 = B13.Clone();
            DW1.Name = "DW1";
            FormulaData DD2 = B5.Clone();
            DD2.Name = "DD2";
            FormulaData DW2 = B14.Clone();
            DW2.Name = "DW2";
            FormulaData DD3 = B6.Clone();
            DD3.Name = "DD3";
            FormulaData DW3 = B15.Clone();
            DW3.Name = "DW3";
            FormulaData DD4 = B7.Clone();
            DD4.Name = "DD4";
            FormulaData DW4 = B16.Clone();
            DW4.Name = "DW4";
            // Group E: short set B5 to B8 (12, 15, 20, 25), long set B14 to B17 (60, 75, 100,
            // 125).
            FormulaData ED1 = B5.Clone();
            ED1.Name = "ED1";
            FormulaData EW1 = B14.Clone();
            EW1.Name = "EW1";
            FormulaData ED2 = B6.Clone();
            ED2.Name = "ED2";
            FormulaData EW2 = B15.Clone();
            EW2.Name = "EW2";
            FormulaData ED3 = B7.Clone();
            ED3.Name = "ED3";
            FormulaData EW3 = B16.Clone();
            EW3.Name = "EW3";
            FormulaData ED4 = B8.Clone();
            ED4.Name = "ED4";
            FormulaData EW4 = B17.Clone();
            EW4.Name = "EW4";
            // Group F: short set B6 to B9 (15, 20, 25, 30), long set B15 to B18 (75, 100, 125,
            // 150).
            FormulaData FD1 = B6.Clone();
            FD1.Name = "FD1";
            FormulaData FW1 = B15.Clone();
            FW1.Name = "FW1";
            FormulaData FD2 = B7.Clone();
            FD2.Name = "FD2";
            FormulaData FW2 = B16.Clone();
            FW2.Name = "FW2";
            FormulaData FD3 = B8.Clone();
            FD3.Name = "FD3";
            FormulaData FW3 = B17.Clone();
            FW3.Name = "FW3";
            FormulaData FD4 = B9.Clone();
            FD4.Name = "FD4";
            FormulaData FW4 = B18.Clone();
            FW4.Name = "FW4";
            // Group G: short set B7 to B10 (20, 25, 30, 35), long set B16 to B19 (100, 125, 150,
            // 175).
            FormulaData GD1 = B7.Clone();
            GD1.Name = "GD1";
            FormulaData GW1 = B16.Clone();
            GW1.Name = "GW1";
            FormulaData GD2 = B8.Clone();
            GD2.Name = "GD2";
            FormulaData GW2 = B17.Clone();
            GW2.Name = "GW2";
            FormulaData GD3 = B9.Clone();
            GD3.Name = "GD3";
            FormulaData GW3 = B18.Clone();
            GW3.Name = "GW3";
            FormulaData GD4 = B10.Clone();
            GD4.Name = "GD4";
            FormulaData GW4 = B19.Clone();
            GW4.Name = "GW4";
            // Group H: short set B8 to B11 (25, 30, 35, 40), long set B17 to B20 (125, 150, 175,
            // 200).
            FormulaData HD1 = B8.Clone();
            HD1.Name = "HD1";
            FormulaData HW1 = B17.Clone();
            HW1.Name = "HW1";
            FormulaData HD2 = B9.Clone();
            HD2.Name = "HD2";
            FormulaData HW2 = B18.Clone();
            HW2.Name = "HW2";
            FormulaData HD3 = B10.Clone();
            HD3.Name = "HD3";
            FormulaData HW3 = B19.Clone();
            HW3.Name = "HW3";
            FormulaData HD4 = B11.Clone();
            HD4.Name = "HD4";
            FormulaData HW4 = B20.Clone();
            HW4.Name = "HW4";
            // Group I: short set B9 to B12 (30, 35, 40, 45), long set B18 to B21 (150, 175, 200,
            // 225).
            FormulaData ID1 = B9.Clone();
            ID1.Name = "ID1";
            FormulaData IW1 = B18.Clone();
            IW1.Name = "IW1";
            FormulaData ID2 = B10.Clone();
            ID2.Name = "ID2";
            FormulaData IW2 = B19.Clone();
            IW2.Name = "IW2";
            FormulaData ID3 = B11.Clone();
            ID3.Name = "ID3";
            FormulaData IW3 = B20.Clone();
            IW3.Name = "IW3";
            FormulaData ID4 = B12.Clone();
            ID4.Name = "ID4";
            FormulaData IW4 = B21.Clone();
            IW4.Name = "IW4";
            // Group J, the last, ends the shift at B10 to B13 (35, 40, 45, 50) and B19 to B22
            // (175, 200, 225, 250).
            FormulaData JD1 = B10.Clone();
            JD1.Name = "JD1";
            FormulaData JW1 = B19.Clone();
            JW1.Name = "JW1";
            FormulaData JD2 = B11.Clone();
            JD2.Name = "JD2";
            FormulaData JW2 = B20.Clone();
            JW2.Name = "JW2";
            FormulaData JD3 = B12.Clone();
            JD3.Name = "JD3";
            FormulaData JW3 = B21.Clone();
            JW3.Name = "JW3";
            FormulaData JD4 = B13.Clone();
            JD4.Name = "JD4";
            FormulaData JW4 = B22.Clone();
            JW4.Name = "JW4";
            // Scores the bar's rank order of D1 to D4, written as indices from highest to lowest
            // value. 1234 gives 5; one swap of neighbours (1243, 1324, 2134) gives 4; 2143 gives
            // 3; 1342, 1423, 2314, 3124 give 2; 1432 and 3214 give 1; any other order gives 0.
            // Each test is a strict chain through all four series, so a tie matches none and
            // scores 0. Example: D1 to D4 = 105, 104, 103, 102 meets the first test and yields 5.
            FormulaData DCondition1 = IF(((D1 > D2) & (D2 > D3) & (D3 > D4)), 5, IF(((D1 > D2) & (D2 > D4) & (D4 > D3)) | ((D1 > D3) & (D3 > D2) & (D2 > D4)) | ((D2 > D1) & (D1 > D3) & (D3 > D4)), 4, IF(((D2 > D1) & (D1 > D4) & (D4 > D3)), 3, IF(((D1 > D3) & (D3 > D4) & (D4 > D2)) | ((D1 > D4) & (D4 > D2) & (D2 > D3)) | ((D2 > D3) & (D3 > D1) & (D1 > D4)) | ((D3 > D1) & (D1 > D2) & (D2 > D4)), 2, IF(((D1 > D4) & (D4 > D3) & (D3 > D2)) | ((D3 > D2) & (D2 > D1) & (D1 > D4)), 1, 0)))));
            DCondition1.Name = "DCondition1";
            // Mirror of DCondition1: each order scored here is the reverse of one scored there,
            // with the sign flipped, so 4321 gives -5, 3421 gives -4 and 3412 gives -3. A bar
            // matches at most one order, so at most one of the two conditions is non-zero and
            // their sum stays in -5 to 5. Orders 2413 and 3142 appear in neither and score 0 in
            // both.
            FormulaData DCondition2 = IF(((D4 > D3) & (D3 > D2) & (D2 > D1)), -5, IF(((D3 > D4) & (D4 > D2) & (D2 > D1)) | ((D4 > D2) & (D2 > D3) & (D3 > D1)) | ((D4 > D3) & (D3 > D1) & (D1 > D2)), -4, IF(((D3 > D4) & (D4 > D1) & (D1 > D2)), -3, IF(((D2 > D4) & (D4 > D3) & (D3 > D1)) | ((D3 > D2) & (D2 > D4) & (D4 > D1)) | ((D4 > D1) & (D1 > D3) & (D3 > D2)) | ((D4 > D2) & (D2 > D1) & (D1 > D3)), -2, IF(((D2 > D3) & (D3 > D4) & (D4 > D1)) | ((D4 > D1) & (D1 > D2) & (D2 > D3)), -1, 0)))));
            DCondition2.Name = "DCondition2";
            // Same order table as DCondition1, applied to W1 to W4 with every score multiplied by
            // ten (50, 40, 30, 20, 10, 0), so in each group total the long set outweighs the short
            // set tenfold. Example: W1 to W4 = 100, 101, 99, 98 is order 2134 and gives 40.
            FormulaData WCondition1 = IF(((W1 > W2) & (W2 > W3) & (W3 > W4)), 50, IF(((W1 > W2) & (W2 > W4) & (W4 > W3)) | ((W1 > W3) & (W3 > W2) & (W2 > W4)) | ((W2 > W1) & (W1 > W3) & (W3 > W4)), 40, IF(((W2 > W1) & (W1 > W4) & (W4 > W3)), 30, IF(((W1 > W3) & (W3 > W4) & (W4 > W2)) | ((W1 > W4) & (W4 > W2) & (W2 > W3)) | ((W2 > W3) & (W3 > W1) & (W1 > W4)) | ((W3 > W1) & (W1 > W2) & (W2 > W4)), 20, IF(((W1 > W4) & (W4 > W3) & (W3 > W2)) | ((W3 > W2) & (W2 > W1) & (W1 > W4)), 10, 0)))));
            WCondition1.Name = "WCondition1";
            // Negative mirror for the long set, from -50 to -10; together with WCondition1 it
            // spans -50 to 50.
            FormulaData WCondition2 = IF(((W4 > W3) & (W3 > W2) & (W2 > W1)), -50, IF(((W3 > W4) & (W4 > W2) & (W2 > W1)) | ((W4 > W2) & (W2 > W3) & (W3 > W1)) | ((W4 > W3) & (W3 > W1) & (W1 > W2)), -40, IF(((W3 > W4) & (W4 > W1) & (W1 > W2)), -30, IF(((W2 > W4) & (W4 > W3) & (W3 > W1)) | ((W3 > W2) & (W2 > W4) & (W4 > W1)) | ((W4 > W1) & (W1 > W3) & (W3 > W2)) | ((W4 > W2) & (W2 > W1) & (W1 > W3)), -20, IF(((W2 > W3) & (W3 > W4) & (W4 > W1)) | ((W4 > W1) & (W1 > W2) & (W2 > W3)), -10, 0)))));
            WCondition2.Name = "WCondition2";
            // Groups B to J repeat the four score formulas of group one unchanged, each on its own
            // clones. A change to one table has to be made in all ten copies of it to keep the
            // groups comparable.
            FormulaData BDCondition1 = IF(((BD1 > BD2) & (BD2 > BD3) & (BD3 > BD4)), 5, IF(((BD1 > BD2) & (BD2 > BD4) & (BD4 > BD3)) | ((BD1 > BD3) & (BD3 > BD2) & (BD2 > BD4)) | ((BD2 > BD1) & (BD1 > BD3) & (BD3 > BD4)), 4, IF(((BD2 > BD1) & (BD1 > BD4) & (BD4 > BD3)), 3, IF(((BD1 > BD3) & (BD3 > BD4) & (BD4 > BD2)) | ((BD1 > BD4) & (BD4 > BD2) & (BD2 > BD3)) | ((BD2 > BD3) & (BD3 > BD1) & (BD1 > BD4)) | ((BD3 > BD1) & (BD1 > BD2) & (BD2 > BD4)), 2, IF(((BD1 > BD4) & (BD4 > BD3) & (BD3 > BD2)) | ((BD3 > BD2) & (BD2 > BD1) & (BD1 > BD4)), 1, 0)))));
            BDCondition1.Name = "BDCondition1";
            FormulaData BDCondition2 = IF(((BD4 > BD3) & (BD3 > BD2) & (BD2 > BD1)), -5, IF(((BD3 > BD4) & (BD4 > BD2) & (BD2 > BD1)) | ((BD4 > BD2) & (BD2 > BD3) & (BD3 > BD1)) | ((BD4 > BD3) & (BD3 > BD1) & (BD1 > BD2)), -4, IF(((BD3 > BD4) & (BD4 > BD1) & (BD1 > BD2)), -3, IF(((BD2 > BD4) & (BD4 > BD3) & (BD3 > BD1)) | ((BD3 > BD2) & (BD2 > BD4) & (BD4 > BD1)) | ((BD4 > BD1) & (BD1 > BD3) & (BD3 > BD2)) | ((BD4 > BD2) & (BD2 > BD1) & (BD1 > BD3)), -2, IF(((BD2 > BD3) & (BD3 > BD4) & (BD4 > BD1)) | ((BD4 > BD1) & (BD1 > BD2) & (BD2 > BD3)), -1, 0)))));
            BDCondition2.Name = "BDCondition2";
            FormulaData BWCondition1 = IF(((BW1 > BW2) & (BW2 > BW3) & (BW3 > BW4)), 50, IF(((BW1 > BW2) & (BW2 > BW4) & (BW4 > BW3)) | ((BW1 > BW3) & (BW3 > BW2) & (BW2 > BW4)) | ((BW2 > BW1) & (BW1 > BW3) & (BW3 > BW4)), 40, IF(((BW2 > BW1) & (BW1 > BW4) & (BW4 > BW3)), 30, IF(((BW1 > BW3) & (BW3 > BW4) & (BW4 > BW2)) | ((BW1 > BW4) & (BW4 > BW2) & (BW2 > BW3)) | ((BW2 > BW3) & (BW3 > BW1) & (BW1 > BW4)) | ((BW3 > BW1) & (BW1 > BW2) & (BW2 > BW4)), 20, IF(((BW1 > BW4) & (BW4 > BW3) & (BW3 > BW2)) | ((BW3 > BW2) & (BW2 > BW1) & (BW1 > BW4)), 10, 0)))));
            BWCondition1.Name = "BWCondition1";
            FormulaData BWCondition2 = IF(((BW4 > BW3) & (BW3 > BW2) & (BW2 > BW1)), -50, IF(((BW3 > BW4) & (BW4 > BW2) & (BW2 > BW1)) | ((BW4 > BW2) & (BW2 > BW3) & (BW3 > BW1)) | ((BW4 > BW3) & (BW3 > BW1) & (BW1 > BW2)), -40, IF(((BW3 > BW4) & (BW4 > BW1) & (BW1 > BW2)), -30, IF(((BW2 > BW4) & (BW4 > BW3) & (BW3 > BW1)) | ((BW3 > BW2) & (BW2 > BW4) & (BW4 > BW1)) | ((BW4 > BW1) & (BW1 > BW3) & (BW3 > BW2)) | ((BW4 > BW2) & (BW2 > BW1) & (BW1 > BW3)), -20, IF(((BW2 > BW3) & (BW3 > BW4) & (BW4 > BW1)) | ((BW4 > BW1) & (BW1 > BW2) & (BW2 > BW3)), -10, 0)))));
            BWCondition2.Name = "BWCondition2";
            FormulaData CDCondition1 = IF(((CD1 > CD2) & (CD2 > CD3) & (CD3 > CD4)), 5, IF(((CD1 > CD2) & (CD2 > CD4) & (CD4 > CD3)) | ((CD1 > CD3) & (CD3 > CD2) & (CD2 > CD4)) | ((CD2 > CD1) & (CD1 > CD3) & (CD3 > CD4)), 4, IF(((CD2 > CD1) & (CD1 > CD4) & (CD4 > CD3)), 3, IF(((CD1 > CD3) & (CD3 > CD4) & (CD4 > CD2)) | ((CD1 > CD4) & (CD4 > CD2) & (CD2 > CD3)) | ((CD2 > CD3) & (CD3 > CD1) & (CD1 > CD4)) | ((CD3 > CD1) & (CD1 > CD2) & (CD2 > CD4)), 2, IF(((CD1 > CD4) & (CD4 > CD3) & (CD3 > CD2)) | ((CD3 > CD2) & (CD2 > CD1) & (CD1 > CD4)), 1, 0)))));
            CDCondition1.Name = "CDCondition1";
            FormulaData CDCondition2 = IF(((CD4 > CD3) & (CD3 > CD2) & (CD2 > CD1)), -5, IF(((CD3 > CD4) & (CD4 > CD2) & (CD2 > CD1)) | ((CD4 > CD2) & (CD2 > CD3) & (CD3 > CD1)) | ((CD4 > CD3) & (CD3 > CD1) & (CD1 > CD2)), -4, IF(((CD3 > CD4) & (CD4 > CD1) & (CD1 > CD2)), -3, IF(((CD2 > CD4) & (CD4 > CD3) & (CD3 > CD1)) | ((CD3 > CD2) & (CD2 > CD4) & (CD4 > CD1)) | ((CD4 > CD1) & (CD1 > CD3) & (CD3 > CD2)) | ((CD4 > CD2) & (CD2 > CD1) & (CD1 > CD3)), -2, IF(((CD2 > CD3) & (CD3 > CD4) & (CD4 > CD1)) | ((CD4 > CD1) & (CD1 > CD2) & (CD2 > CD3)), -1, 0)))));
            CDCondition2.Name = "CDCondition2";
            FormulaData CWCondition1 = IF(((CW1 > CW2) & (CW2 > CW3) & (CW3 > CW4)), 50, IF(((CW1 > CW2) & (CW2 > CW4) & (CW4 > CW3)) | ((CW1 > CW3) & (CW3 > CW2) & (CW2 > CW4)) | ((CW2 > CW1) & (CW1 > CW3) & (CW3 > CW4)), 40, IF(((CW2 > CW1) & (CW1 > CW4) & (CW4 > CW3)), 30, IF(((CW1 > CW3) & (CW3 > CW4) & (CW4 > CW2)) | ((CW1 > CW4) & (CW4 > CW2) & (CW2 > CW3)) | ((CW2 > CW3) & (CW3 > CW1) & (CW1 > CW4)) | ((CW3 > CW1) & (CW1 > CW2) & (CW2 > CW4)), 20, IF(((CW1 > CW4) & (CW4 > CW3) & (CW3 > CW2)) | ((CW3 > CW2) & (CW2 > CW1) & (CW1 > CW4)), 10, 0)))));
            CWCondition1.Name = "CWCondition1";
            FormulaData CWCondition2 = IF(((CW4 > CW3) & (CW3 > CW2) & (CW2 > CW1)), -50, IF(((CW3 > CW4) & (CW4 > CW2) & (CW2 > CW1)) | ((CW4 > CW2) & (CW2 > CW3) & (CW3 > CW1)) | ((CW4 > CW3) & (CW3 > CW1) & (CW1 > CW2)), -40, IF(((CW3 > CW4) & (CW4 > CW1) & (CW1 > CW2)), -30, IF(((CW2 > CW4) & (CW4 > CW3) & (CW3 > CW1)) | ((CW3 > CW2) & (CW2 > CW4) & (CW4 > CW1)) | ((CW4 > CW1) & (CW1 > CW3) & (CW3 > CW2)) | ((CW4 > CW2) & (CW2 > CW1) & (CW1 > CW3)), -20, IF(((CW2 > CW3) & (CW3 > CW4) & (CW4 > CW1)) | ((CW4 > CW1) & (CW1 > CW2) & (CW2 > CW3)), -10, 0)))));
            CWCondition2.Name = "CWCondition2";
            // Group D's scores read DD and DW clones, which are separate names from group one's D1
            // to D4 and W1 to W4 despite the similar letters.
            FormulaData DDCondition1 = IF(((DD1 > DD2) & (DD2 > DD3) & (DD3 > DD4)), 5, IF(((DD1 > DD2) & (DD2 > DD4) & (DD4 > DD3)) | ((DD1 > DD3) & (DD3 > DD2) & (DD2 > DD4)) | ((DD2 > DD1) & (DD1 > DD3) & (DD3 > DD4)), 4, IF(((DD2 > DD1) & (DD1 > DD4) & (DD4 > DD3)), 3, IF(((DD1 > DD3) & (DD3 > DD4) & (DD4 > DD2)) | ((DD1 > DD4) & (DD4 > DD2) & (DD2 > DD3)) | ((DD2 > DD3) & (DD3 > DD1) & (DD1 > DD4)) | ((DD3 > DD1) & (DD1 > DD2) & (DD2 > DD4)), 2, IF(((DD1 > DD4) & (DD4 > DD3) & (DD3 > DD2)) | ((DD3 > DD2) & (DD2 > DD1) & (DD1 > DD4)), 1, 0)))));
            DDCondition1.Name = "DDCondition1";
            FormulaData DDCondition2 = IF(((DD4 > DD3) & (DD3 > DD2) & (DD2 > DD1)), -5, IF(((DD3 > DD4) & (DD4 > DD2) & (DD2 > DD1)) | ((DD4 > DD2) & (DD2 > DD3) & (DD3 > DD1)) | ((DD4 > DD3) & (DD3 > DD1) & (DD1 > DD2)), -4, IF(((DD3 > DD4) & (DD4 > DD1) & (DD1 > DD2)), -3, IF(((DD2 > DD4) & (DD4 > DD3) & (DD3 > DD1)) | ((DD3 > DD2) & (DD2 > DD4) & (DD4 > DD1)) | ((DD4 > DD1) & (DD1 > DD3) & (DD3 > DD2)) | ((DD4 > DD2) & (DD2 > DD1) & (DD1 > DD3)), -2, IF(((DD2 > DD3) & (DD3 > DD4) & (DD4 > DD1)) | ((DD4 > DD1) & (DD1 > DD2) & (DD2 > DD3)), -1, 0)))));
            DDCondition2.Name = "DDCondition2";
            FormulaData DWCondition1 = IF(((DW1 > DW2) & (DW2 > DW3) & (DW3 > DW4)), 50, IF(((DW1 > DW2) & (DW2 > DW4) & (DW4 > DW3)) | ((DW1 > DW3) & (DW3 > DW2) & (DW2 > DW4)) | ((DW2 > DW1) & (DW1 > DW3) & (DW3 > DW4)), 40, IF(((DW2 > DW1) & (DW1 > DW4) & (DW4 > DW3)), 30, IF(((DW1 > DW3) & (DW3 > DW4) & (DW4 > DW2)) | ((DW1 > DW4) & (DW4 > DW2) & (DW2 > DW3)) | ((DW2 > DW3) & (DW3 > DW1) & (DW1 > DW4)) | ((DW3 > DW1) & (DW1 > DW2) & (DW2 > DW4)), 20, IF(((DW1 > DW4) & (DW4 > DW3) & (DW3 > DW2)) | ((DW3 > DW2) & (DW2 > DW1) & (DW1 > DW4)), 10, 0)))));
            DWCondition1.Name = "DWCondition1";
            FormulaData DWCondition2 = IF(((DW4 > DW3) & (DW3 > DW2) & (DW2 > DW1)), -50, IF(((DW3 > DW4) & (DW4 > DW2) & (DW2 > DW1)) | ((DW4 > DW2) & (DW2 > DW3) & (DW3 > DW1)) | ((DW4 > DW3) & (DW3 > DW1) & (DW1 > DW2)), -40, IF(((DW3 > DW4) & (DW4 > DW1) & (DW1 > DW2)), -30, IF(((DW2 > DW4) & (DW4 > DW3) & (DW3 > DW1)) | ((DW3 > DW2) & (DW2 > DW4) & (DW4 > DW1)) | ((DW4 > DW1) & (DW1 > DW3) & (DW3 > DW2)) | ((DW4 > DW2) & (DW2 > DW1) & (DW1 > DW3)), -20, IF(((DW2 > DW3) & (DW3 > DW4) & (DW4 > DW1)) | ((DW4 > DW1) & (DW1 > DW2) & (DW2 > DW3)), -10, 0)))));
            DWCondition2.Name = "DWCondition2";
            FormulaData EDCondition1 = IF(((ED1 > ED2) & (ED2 > ED3) & (ED3 > ED4)), 5, IF(((ED1 > ED2) & (ED2 > ED4) & (ED4 > ED3)) | ((ED1 > ED3) & (ED3 > ED2) & (ED2 > ED4)) | ((ED2 > ED1) & (ED1 > ED3) & (ED3 > ED4)), 4, IF(((ED2 > ED1) & (ED1 > ED4) & (ED4 > ED3)), 3, IF(((ED1 > ED3) & (ED3 > ED4) & (ED4 > ED2)) | ((ED1 > ED4) & (ED4 > ED2) & (ED2 > ED3)) | ((ED2 > ED3) & (ED3 > ED1) & (ED1 > ED4)) | ((ED3 > ED1) & (ED1 > ED2) & (ED2 > ED4)), 2, IF(((ED1 > ED4) & (ED4 > ED3) & (ED3 > ED2)) | ((ED3 > ED2) & (ED2 > ED1) & (ED1 > ED4)), 1, 0)))));
            EDCondition1.Name = "EDCondition1";
            FormulaData EDCondition2 = IF(((ED4 > ED3) & (ED3 > ED2) & (ED2 > ED1)), -5, IF(((ED3 > ED4) & (ED4 > ED2) & (ED2 > ED1)) | ((ED4 > ED2) & (ED2 > ED3) & (ED3 > ED1)) | ((ED4 > ED3) & (ED3 > ED1) & (ED1 > ED2)), -4, IF(((ED3 > ED4) & (ED4 > ED1) & (ED1 > ED2)), -3, IF(((ED2 > ED4) & (ED4 > ED3) & (ED3 > ED1)) | ((ED3 > ED2) & (ED2 > ED4) & (ED4 > ED1)) | ((ED4 > ED1) & (ED1 > ED3) & (ED3 > ED2)) | ((ED4 > ED2) & (ED2 > ED1) & (ED1 > ED3)), -2, IF(((ED2 > ED3) & (ED3 > ED4) & (ED4 > ED1)) | ((ED4 > ED1) & (ED1 > ED2) & (ED2 > ED3)), -1, 0)))));
            EDCondition2.Name = "EDCondition2";
            FormulaData EWCondition1 = IF(((EW1 > EW2) & (EW2 > EW3) & (EW3 > EW4)), 50, IF(((EW1 > EW2) & (EW2 > EW4) & (EW4 > EW3)) | ((EW1 > EW3) & (EW3 > EW2) & (EW2 > EW4)) | ((EW2 > EW1) & (EW1 > EW3) & (EW3 > EW4)), 40, IF(((EW2 > EW1) & (EW1 > EW4) & (EW4 > EW3)), 30, IF(((EW1 > EW3) & (EW3 > EW4) & (EW4 > EW2)) | ((EW1 > EW4) & (EW4 > EW2) & (EW2 > EW3)) | ((EW2 > EW3) & (EW3 > EW1) & (EW1 > EW4)) | ((EW3 > EW1) & (EW1 > EW2) & (EW2 > EW4)), 20, IF(((EW1 > EW4) & (EW4 > EW3) & (EW3 > EW2)) | ((EW3 > EW2) & (EW2 > EW1) & (EW1 > EW4)), 10, 0)))));
            EWCondition1.Name = "EWCondition1";
            FormulaData EWCondition2 = IF(((EW4 > EW3) & (EW3 > EW2) & (EW2 > EW1)), -50, IF(((EW3 > EW4) & (EW4 > EW2) & (EW2 > EW1)) | ((EW4 > EW2) & (EW2 > EW3) & (EW3 > EW1)) | ((EW4 > EW3) & (EW3 > EW1) & (EW1 > EW2)), -40, IF(((EW3 > EW4) & (EW4 > EW1) & (EW1 > EW2)), -30, IF(((EW2 > EW4) & (EW4 > EW3) & (EW3 > EW1)) | ((EW3 > EW2) & (EW2 > EW4) & (EW4 > EW1)) | ((EW4 > EW1) & (EW1 > EW3) & (EW3 > EW2)) | ((EW4 > EW2) & (EW2 > EW1) & (EW1 > EW3)), -20, IF(((EW2 > EW3) & (EW3 > EW4) & (EW4 > EW1)) | ((EW4 > EW1) & (EW1 > EW2) & (EW2 > EW3)), -10, 0)))));
            EWCondition2.Name = "EWCondition2";
            FormulaData FDCondition1 = IF(((FD1 > FD2) & (FD2 > FD3) & (FD3 > FD4)), 5, IF(((FD1 > FD2) & (FD2 > FD4) & (FD4 > FD3)) | ((FD1 > FD3) & (FD3 > FD2) & (FD2 > FD4)) | ((FD2 > FD1) & (FD1 > FD3) & (FD3 > FD4)), 4, IF(((FD2 > FD1) & (FD1 > FD4) & (FD4 > FD3)), 3, IF(((FD1 > FD3) & (FD3 > FD4) & (FD4 > FD2)) | ((FD1 > FD4) & (FD4 > FD2) & (FD2 > FD3)) | ((FD2 > FD3) & (FD3 > FD1) & (FD1 > FD4)) | ((FD3 > FD1) & (FD1 > FD2) & (FD2 > FD4)), 2, IF(((FD1 > FD4) & (FD4 > FD3) & (FD3 > FD2)) | ((FD3 > FD2) & (FD2 > FD1) & (FD1 > FD4)), 1, 0)))));
            FDCondition1.Name = "FDCondition1";
            FormulaData FDCondition2 = IF(((FD4 > FD3) & (FD3 > FD2) & (FD2 > FD1)), -5, IF(((FD3 > FD4) & (FD4 > FD2) & (FD2 > FD1)) | ((FD4 > FD2) & (FD2 > FD3) & (FD3 > FD1)) | ((FD4 > FD3) & (FD3 > FD1) & (FD1 > FD2)), -4, IF(((FD3 > FD4) & (FD4 > FD1) & (FD1 > FD2)), -3, IF(((FD2 > FD4) & (FD4 > FD3) & (FD3 > FD1)) | ((FD3 > FD2) & (FD2 > FD4) & (FD4 > FD1)) | ((FD4 > FD1) & (FD1 > FD3) & (FD3 > FD2)) | ((FD4 > FD2) & (FD2 > FD1) & (FD1 > FD3)), -2, IF(((FD2 > FD3) & (FD3 > FD4) & (FD4 > FD1)) | ((FD4 > FD1) & (FD1 > FD2) & (FD2 > FD3)), -1, 0)))));
            FDCondition2.Name = "FDCondition2";
            FormulaData FWCondition1 = IF(((FW1 > FW2) & (FW2 > FW3) & (FW3 > FW4)), 50, IF(((FW1 > FW2) & (FW2 > FW4) & (FW4 > FW3)) | ((FW1 > FW3) & (FW3 > FW2) & (FW2 > FW4)) | ((FW2 > FW1) & (FW1 > FW3) & (FW3 > FW4)), 40, IF(((FW2 > FW1) & (FW1 > FW4) & (FW4 > FW3)), 30, IF(((FW1 > FW3) & (FW3 > FW4) & (FW4 > FW2)) | ((FW1 > FW4) & (FW4 > FW2) & (FW2 > FW3)) | ((FW2 > FW3) & (FW3 > FW1) & (FW1 > FW4)) | ((FW3 > FW1) & (FW1 > FW2) & (FW2 > FW4)), 20, IF(((FW1 > FW4) & (FW4 > FW3) & (FW3 > FW2)) | ((FW3 > FW2) & (FW2 > FW1) & (FW1 > FW4)), 10, 0)))));
            FWCondition1.Name = "FWCondition1";
            FormulaData FWCondition2 = IF(((FW4 > FW3) & (FW3 > FW2) & (FW2 > FW1)), -50, IF(((FW3 > FW4) & (FW4 > FW2) & (FW2 > FW1)) | ((FW4 > FW2) & (FW2 > FW3) & (FW3 > FW1)) | ((FW4 > FW3) & (FW3 > FW1) & (FW1 > FW2)), -40, IF(((FW3 > FW4) & (FW4 > FW1) & (FW1 > FW2)), -30, IF(((FW2 > FW4) & (FW4 > FW3) & (FW3 > FW1)) | ((FW3 > FW2) & (FW2 > FW4) & (FW4 > FW1)) | ((FW4 > FW1) & (FW1 > FW3) & (FW3 > FW2)) | ((FW4 > FW2) & (FW2 > FW1) & (FW1 > FW3)), -20, IF(((FW2 > FW3) & (FW3 > FW4) & (FW4 > FW1)) | ((FW4 > FW1) & (FW1 > FW2) & (FW2 > FW3)), -10, 0)))));
            FWCondition2.Name = "FWCondition2";
            FormulaData GDCondition1 = IF(((GD1 > GD2) & (GD2 > GD3) & (GD3 > GD4)), 5, IF(((GD1 > GD2) & (GD2 > GD4) & (GD4 > GD3)) | ((GD1 > GD3) & (GD3 > GD2) & (GD2 > GD4)) | ((GD2 > GD1) & (GD1 > GD3) & (GD3 > GD4)), 4, IF(((GD2 > GD1) & (GD1 > GD4) & (GD4 > GD3)), 3, IF(((GD1 > GD3) & (GD3 > GD4) & (GD4 > GD2)) | ((GD1 > GD4) & (GD4 > GD2) & (GD2 > GD3)) | ((GD2 > GD3) & (GD3 > GD1) & (GD1 > GD4)) | ((GD3 > GD1) & (GD1 > GD2) & (GD2 > GD4)), 2, IF(((GD1 > GD4) & (GD4 > GD3) & (GD3 > GD2)) | ((GD3 > GD2) & (GD2 > GD1) & (GD1 > GD4)), 1, 0)))));
            GDCondition1.Name = "GDCondition1";
            FormulaData GDCondition2 = IF(((GD4 > GD3) & (GD3 > GD2) & (GD2 > GD1)), -5, IF(((GD3 > GD4) & (GD4 > GD2) & (GD2 > GD1)) | ((GD4 > GD2) & (GD2 > GD3) & (GD3 > GD1)) | ((GD4 > GD3) & (GD3 > GD1) & (GD1 > GD2)), -4, IF(((GD3 > GD4) & (GD4 > GD1) & (GD1 > GD2)), -3, IF(((GD2 > GD4) & (GD4 > GD3) & (GD3 > GD1)) | ((GD3 > GD2) & (GD2 > GD4) & (GD4 > GD1)) | ((GD4 > GD1) & (GD1 > GD3) & (GD3 > GD2)) | ((GD4 > GD2) & (GD2 > GD1) & (GD1 > GD3)), -2, IF(((GD2 > GD3) & (GD3 > GD4) & (GD4 > GD1)) | ((GD4 > GD1) & (GD1 > GD2) & (GD2 > GD3)), -1, 0)))));
            GDCondition2.Name = "GDCondition2";
            FormulaData GWCondition1 = IF(((GW1 > GW2) & (GW2 > GW3) & (GW3 > GW4)), 50, IF(((GW1 > GW2) & (GW2 > GW4) & (GW4 > GW3)) | ((GW1 > GW3) & (GW3 > GW2) & (GW2 > GW4)) | ((GW2 > GW1) & (GW1 > GW3) & (GW3 > GW4)), 40, IF(((GW2 > GW1) & (GW1 > GW4) & (GW4 > GW3)), 30, IF(((GW1 > GW3) & (GW3 > GW4) & (GW4 > GW2)) | ((GW1 > GW4) & (GW4 > GW2) & (GW2 > GW3)) | ((GW2 > GW3) & (GW3 > GW1) & (GW1 > GW4)) | ((GW3 > GW1) & (GW1 > GW2) & (GW2 > GW4)), 20, IF(((GW1 > GW4) & (GW4 > GW3) & (GW3 > GW2)) | ((GW3 > GW2) & (GW2 > GW1) & (GW1 > GW4)), 10, 0)))));
            GWCondition1.Name = "GWCondition1";
            FormulaData GWCondition2 = IF(((GW4 > GW3) & (GW3 > GW2) & (GW2 > GW1)), -50, IF(((GW3 > GW4) & (GW4 > GW2) & (GW2 > GW1)) | ((GW4 > GW2) & (GW2 > GW3) & (GW3 > GW1)) | ((GW4 > GW3) & (GW3 > GW1) & (GW1 > GW2)), -40, IF(((GW3 > GW4) & (GW4 > GW1) & (GW1 > GW2)), -30, IF(((GW2 > GW4) & (GW4 > GW3) & (GW3 > GW1)) | ((GW3 > GW2) & (GW2 > GW4) & (GW4 > GW1)) | ((GW4 > GW1) & (GW1 > GW3) & (GW3 > GW2)) | ((GW4 > GW2) & (GW2 > GW1) & (GW1 > GW3)), -20, IF(((GW2 > GW3) & (GW3 > GW4) & (GW4 > GW1)) | ((GW4 > GW1) & (GW1 > GW2) & (GW2 > GW3)), -10, 0)))));
            GWCondition2.Name = "GWCondition2";
            FormulaData HDCondition1 = IF(((HD1 > HD2) & (HD2 > HD3) & (HD3 > HD4)), 5, IF(((HD1 > HD2) & (HD2 > HD4) & (HD4 > HD3)) | ((HD1 > HD3) & (HD3 > HD2) & (HD2 > HD4)) | ((HD2 > HD1) & (HD1 > HD3) & (HD3 > HD4)), 4, IF(((HD2 > HD1) & (HD1 > HD4) & (HD4 > HD3)), 3, IF(((HD1 > HD3) & (HD3 > HD4) & (HD4 > HD2)) | ((HD1 > HD4) & (HD4 > HD2) & (HD2 > HD3)) | ((HD2 > HD3) & (HD3 > HD1) & (HD1 > HD4)) | ((HD3 > HD1) & (HD1 > HD2) & (HD2 > HD4)), 2, IF(((HD1 > HD4) & (HD4 > HD3) & (HD3 > HD2)) | ((HD3 > HD2) & (HD2 > HD1) & (HD1 > HD4)), 1, 0)))));
            HDCondition1.Name = "HDCondition1";
            FormulaData HDCondition2 = IF(((HD4 > HD3) & (HD3 > HD2) & (HD2 > HD1)), -5, IF(((HD3 > HD4) & (HD4 > HD2) & (HD2 > HD1)) | ((HD4 > HD2) & (HD2 > HD3) & (HD3 > HD1)) | ((HD4 > HD3) & (HD3 > HD1) & (HD1 > HD2)), -4, IF(((HD3 > HD4) & (HD4 > HD1) & (HD1 > HD2)), -3, IF(((HD2 > HD4) & (HD4 > HD3) & (HD3 > HD1)) | ((HD3 > HD2) & (HD2 > HD4) & (HD4 > HD1)) | ((HD4 > HD1) & (HD1 > HD3) & (HD3 > HD2)) | ((HD4 > HD2) & (HD2 > HD1) & (HD1 > HD3)), -2, IF(((HD2 > HD3) & (HD3 > HD4) & (HD4 > HD1)) | ((HD4 > HD1) & (HD1 > HD2) & (HD2 > HD3)), -1, 0)))));
            HDCondition2.Name = "HDCondition2";
            FormulaData HWCondition1 = IF(((HW1 > HW2) & (HW2 > HW3) & (HW3 > HW4)), 50, IF(((HW1 > HW2) & (HW2 > HW4) & (HW4 > HW3)) | ((HW1 > HW3) & (HW3 > HW2) & (HW2 > HW4)) | ((HW2 > HW1) & (HW1 > HW3) & (HW3 > HW4)), 40, IF(((HW2 > HW1) & (HW1 > HW4) & (HW4 > HW3)), 30, IF(((HW1 > HW3) & (HW3 > HW4) & (HW4 > HW2)) | ((HW1 > HW4) & (HW4 > HW2) & (HW2 > HW3)) | ((HW2 > HW3) & (HW3 > HW1) & (HW1 > HW4)) | ((HW3 > HW1) & (HW1 > HW2) & (HW2 > HW4)), 20, IF(((HW1 > HW4) & (HW4 > HW3) & (HW3 > HW2)) | ((HW3 > HW2) & (HW2 > HW1) & (HW1 > HW4)), 10, 0)))));
            HWCondition1.Name = "HWCondition1";
            FormulaData HWCondition2 = IF(((HW4 > HW3) & (HW3 > HW2) & (HW2 > HW1)), -50, IF(((HW3 > HW4) & (HW4 > HW2) & (HW2 > HW1)) | ((HW4 > HW2) & (HW2 > HW3) & (HW3 > HW1)) | ((HW4 > HW3) & (HW3 > HW1) & (HW1 > HW2)), -40, IF(((HW3 > HW4) & (HW4 > HW1) & (HW1 > HW2)), -30, IF(((HW2 > HW4) & (HW4 > HW3) & (HW3 > HW1)) | ((HW3 > HW2) & (HW2 > HW4) & (HW4 > HW1)) | ((HW4 > HW1) & (HW1 > HW3) & (HW3 > HW2)) | ((HW4 > HW2) & (HW2 > HW1) & (HW1 > HW3)), -20, IF(((HW2 > HW3) & (HW3 > HW4) & (HW4 > HW1)) | ((HW4 > HW1) & (HW1 > HW2) & (HW2 > HW3)), -10, 0)))));
            HWCondition2.Name = "HWCondition2";
            FormulaData IDCondition1 = IF(((ID1 > ID2) & (ID2 > ID3) & (ID3 > ID4)), 5, IF(((ID1 > ID2) & (ID2 > ID4) & (ID4 > ID3)) | ((ID1 > ID3) & (ID3 > ID2) & (ID2 > ID4)) | ((ID2 > ID1) & (ID1 > ID3) & (ID3 > ID4)), 4, IF(((ID2 > ID1) & (ID1 > ID4) & (ID4 > ID3)), 3, IF(((ID1 > ID3) & (ID3 > ID4) & (ID4 > ID2)) | ((ID1 > ID4) & (ID4 > ID2) & (ID2 > ID3)) | ((ID2 > ID3) & (ID3 > ID1) & (ID1 > ID4)) | ((ID3 > ID1) & (ID1 > ID2) & (ID2 > ID4)), 2, IF(((ID1 > ID4) & (ID4 > ID3) & (ID3 > ID2)) | ((ID3 > ID2) & (ID2 > ID1) & (ID1 > ID4)), 1, 0)))));
            IDCondition1.Name = "IDCondition1";
            FormulaData IDCondition2 = IF(((ID4 > ID3) & (ID3 > ID2) & (ID2 > ID1)), -5, IF(((ID3 > ID4) & (ID4 > ID2) & (ID2 > ID1)) | ((ID4 > ID2) & (ID2 > ID3) & (ID3 > ID1)) | ((ID4 > ID3) & (ID3 > ID1) & (ID1 > ID2)), -4, IF(((ID3 > ID4) & (ID4 > ID1) & (ID1 > ID2)), -3, IF(((ID2 > ID4) & (ID4 > ID3) & (ID3 > ID1)) | ((ID3 > ID2) & (ID2 > ID4) & (ID4 > ID1)) | ((ID4 > ID1) & (ID1 > ID3) & (ID3 > ID2)) | ((ID4 > ID2) & (ID2 > ID1) & (ID1 > ID3)), -2, IF(((ID2 > ID3) & (ID3 > ID4) & (ID4 > ID1)) | ((ID4 > ID1) & (ID1 > ID2) & (ID2 > ID3)), -1, 0)))));
            IDCondition2.Name = "IDCondition2";
            FormulaData IWCondition1 = IF(((IW1 > IW2) & (IW2 > IW3) & (IW3 > IW4)), 50, IF(((IW1 > IW2) & (IW2 > IW4) & (IW4 > IW3)) | ((IW1 > IW3) & (IW3 > IW2) & (IW2 > IW4)) | ((IW2 > IW1) & (IW1 > IW3) & (IW3 > IW4)), 40, IF(((IW2 > IW1) & (IW1 > IW4) & (IW4 > IW3)), 30, IF(((IW1 > IW3) & (IW3 > IW4) & (IW4 > IW2)) | ((IW1 > IW4) & (IW4 > IW2) & (IW2 > IW3)) | ((IW2 > IW3) & (IW3 > IW1) & (IW1 > IW4)) | ((IW3 > IW1) & (IW1 > IW2) & (IW2 > IW4)), 20, IF(((IW1 > IW4) & (IW4 > IW3) & (IW3 > IW2)) | ((IW3 > IW2) & (IW2 > IW1) & (IW1 > IW4)), 10, 0)))));
            IWCondition1.Name = "IWCondition1";
            FormulaData IWCondition2 = IF(((IW4 > IW3) & (IW3 > IW2) & (IW2 > IW1)), -50, IF(((IW3 > IW4) & (IW4 > IW2) & (IW2 > IW1)) | ((IW4 > IW2) & (IW2 > IW3) & (IW3 > IW1)) | ((IW4 > IW3) & (IW3 > IW1) & (IW1 > IW2)), -40, IF(((IW3 > IW4) & (IW4 > IW1) & (IW1 > IW2)), -30, IF(((IW2 > IW4) & (IW4 > IW3) & (IW3 > IW1)) | ((IW3 > IW2) & (IW2 > IW4) & (IW4 > IW1)) | ((IW4 > IW1) & (IW1 > IW3) & (IW3 > IW2)) | ((IW4 > IW2) & (IW2 > IW1) & (IW1 > IW3)), -20, IF(((IW2 > IW3) & (IW3 > IW4) & (IW4 > IW1)) | ((IW4 > IW1) & (IW1 > IW2) & (IW2 > IW3)), -10, 0)))));
            IWCondition2.Name = "IWCondition2";
            FormulaData JDCondition1 = IF(((JD1 > JD2) & (JD2 > JD3) & (JD3 > JD4)), 5, IF(((JD1 > JD2) & (JD2 > JD4) & (JD4 > JD3)) | ((JD1 > JD3) & (JD3 > JD2) & (JD2 > JD4)) | ((JD2 > JD1) & (JD1 > JD3) & (JD3 > JD4)), 4, IF(((JD2 > JD1) & (JD1 > JD4) & (JD4 > JD3)), 3, IF(((JD1 > JD3) & (JD3 > JD4) & (JD4 > JD2)) | ((JD1 > JD4) & (JD4 > JD2) & (JD2 > JD3)) | ((JD2 > JD3) & (JD3 > JD1) & (JD1 > JD4)) | ((JD3 > JD1) & (JD1 > JD2) & (JD2 > JD4)), 2, IF(((JD1 > JD4) & (JD4 > JD3) & (JD3 > JD2)) | ((JD3 > JD2) & (JD2 > JD1) & (JD1 > JD4)), 1, 0)))));
            JDCondition1.Name = "JDCondition1";
            FormulaData JDCondition2 = IF(((JD4 > JD3) & (JD3 > JD2) & (JD2 > JD1)), -5, IF(((JD3 > JD4) & (JD4 > JD2) & (JD2 > JD1)) | ((JD4 > JD2) & (JD2 > JD3) & (JD3 > JD1)) | ((JD4 > JD3) & (JD3 > JD1) & (JD1 > JD2)), -4, IF(((JD3 > JD4) & (JD4 > JD1) & (JD1 > JD2)), -3, IF(((JD2 > JD4) & (JD4 > JD3) & (JD3 > JD1)) | ((JD3 > JD2) & (JD2 > JD4) & (JD4 > JD1)) | ((JD4 > JD1) & (JD1 > JD3) & (JD3 > JD2)) | ((JD4 > JD2) & (JD2 > JD1) & (JD1 > JD3)), -2, IF(((JD2 > JD3) & (JD3 > JD4) & (JD4 > JD1)) | ((JD4 > JD1) & (JD1 > JD2) & (JD2 > JD3)), -1, 0)))));
            JDCondition2.Name = "JDCondition2";
            FormulaData JWCondition1 = IF(((JW1 > JW2) & (JW2 > JW3) & (JW3 > JW4)), 50, IF(((JW1 > JW2) & (JW2 > JW4) & (JW4 > JW3)) | ((JW1 > JW3) & (JW3 > JW2) & (JW2 > JW4)) | ((JW2 > JW1) & (JW1 > JW3) & (JW3 > JW4)), 40, IF(((JW2 > JW1) & (JW1 > JW4) & (JW4 > JW3)), 30, IF(((JW1 > JW3) & (JW3 > JW4) & (JW4 > JW2)) | ((JW1 > JW4) & (JW4 > JW2) & (JW2 > JW3)) | ((JW2 > JW3) & (JW3 > JW1) & (JW1 > JW4)) | ((JW3 > JW1) & (JW1 > JW2) & (JW2 > JW4)), 20, IF(((JW1 > JW4) & (JW4 > JW3) & (JW3 > JW2)) | ((JW3 > JW2) & (JW2 > JW1) & (JW1 > JW4)), 10, 0)))));
            JWCondition1.Name = "JWCondition1";
            FormulaData JWCondition2 = IF(((JW4 > JW3) & (JW3 > JW2) & (JW2 > JW1)), -50, IF(((JW3 > JW4) & (JW4 > JW2) & (JW2 > JW1)) | ((JW4 > JW2) & (JW2 > JW3) & (JW3 > JW1)) | ((JW4 > JW3) & (JW3 > JW1) & (JW1 > JW2)), -40, IF(((JW3 > JW4) & (JW4 > JW1) & (JW1 > JW2)), -30, IF(((JW2 > JW4) & (JW4 > JW3) & (JW3 > JW1)) | ((JW3 > JW2) & (JW2 > JW4) & (JW4 > JW1)) | ((JW4 > JW1) & (JW1 > JW3) & (JW3 > JW2)) | ((JW4 > JW2) & (JW2 > JW1) & (JW1 > JW3)), -20, IF(((JW2 > JW3) & (JW3 > JW4) & (JW4 > JW1)) | ((JW4 > JW1) & (JW1 > JW2) & (JW2 > JW3)), -10, 0)))));
            JWCondition2.Name = "JWCondition2";
            // Long-set score of group one alone, in -50 to 50; each xWT line below does the same
            // for its group.
            FormulaData WT = WCondition1 + WCondition2;
            WT.Name = "WT";
            // Full score of group one, in -55 to 55. Example: DCondition1 = 5 and WCondition1 = 40
            // with both mirrors at 0 give TT = 45; the xTT lines below repeat this per group.
            FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2;
            TT.Name = "TT";
            FormulaData BWT = BWCondition1 + BWCondition2;
            BWT.Name = "BWT";
            FormulaData BTT = BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2;
            BTT.Name = "BTT";
            FormulaData CWT = CWCondition1 + CWCondition2;
            CWT.Name = "CWT";
            FormulaData CTT = CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2;
            CTT.Name = "CTT";
            FormulaData DWT = DWCondition1 + DWCondition2;
            DWT.Name = "DWT";
            FormulaData DTT = DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2;
            DTT.Name = "DTT";
            FormulaData EWT = EWCondition1 + EWCondition2;
            EWT.Name = "EWT";
            FormulaData ETT = EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2;
            ETT.Name = "ETT";
            FormulaData FWT = FWCondition1 + FWCondition2;
            FWT.Name = "FWT";
            FormulaData FTT = FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2;
            FTT.Name = "FTT";
            FormulaData GWT = GWCondition1 + GWCondition2;
            GWT.Name = "GWT";
            FormulaData GTT = GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2;
            GTT.Name = "GTT";
            FormulaData HWT = HWCondition1 + HWCondition2;
            HWT.Name = "HWT";
            FormulaData HTT = HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2;
            HTT.Name = "HTT";
            FormulaData IWT = IWCondition1 + IWCondition2;
            IWT.Name = "IWT";
            FormulaData ITT = IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2;
            ITT.Name = "ITT";
            FormulaData JWT = JWCondition1 + JWCondition2;
            JWT.Name = "JWT";
            FormulaData JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2;
            JTT.Name = "JTT";
            // Plain average of the ten group totals, so it also lies in -55 to 55 and every group
            // counts equally. Example: group one at 45, group B at 55 and the other eight at 0 sum
            // to 100, giving TTTotal = 10.
            FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10;
            TTTotal.Name = "TTTotal";
            ((WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10).Name = "WTTotal";
            // Weighted average with weights 10 down to 1, which add up to 55, so the result keeps
            // the -55 to 55 range while group one (shortest lengths) counts ten times as much as
            // group J. Example: TT = 55 with every other total at 0 gives 550 / 55 = 10, while JTT
            // = 55 alone gives 1.
            FormulaData FWTTTotal = (10 * TT + 9 * BTT + 8 * CTT + 7 * DTT + 6 * ETT + 5 * FTT + 4 * GTT + 3 * HTT + 2 * ITT + JTT) / 55;
            FWTTTotal.Name = "FWTTTotal";
            // The main plotted line is the equal-weight average; the signal line and every fill
            // band are measured from it, so pointing MS at another series moves all of them.
            FormulaData MS = TTTotal;
            MS.Name = "MS";
            // Drawing style is passed as one comma-separated string, here a width and a colour
            // name.
            MS.SetAttrs("width2,ColorDarkGreen");
            // Signal line: MA of MS with period 3, so it trails MS and the two cross when MS
            // turns; A1 and A2 below colour the gap between them.
            FormulaData MSSignal = MA(MS, 3);
            MSSignal.Name = "MSSignal";
            MSSignal.SetAttrs("width2,ColorRed");
            // The weighted average is drawn as its own line from a Clone of FWTTTotal, with its
            // own name and style. No fill refers to it.
            FormulaData FWMS = FWTTTotal.Clone();
            FWMS.Name = "FWMS";
            FWMS.SetAttrs("Width2,ColorBlack");
            // Per-bar larger and smaller of MS and MSSignal. The positive bands test Mn and the
            // negative bands test Mx, so a band is drawn only where both lines are past its level.
            FormulaData Mx = MAX(MS, MSSignal);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(MS, MSSignal);
            Mn.Name = "Mn";
            // Five positive bands, one per step of 10 from 40 down to 0, all with the same brush
            // string. Each is taken where Mn is at or above its level and spans from Mn to that
            // level, so the bands nest. Example: MS = 35 and MSSignal = 25 give Mn = 25, which
            // passes only the 20, 10 and 0 tests, so FILL3, FILL4 and FILL5 cover that bar.
            FormulaData FILL1 = FILLRGN(Mn >= 40, Mn, 40);
            FILL1.SetAttrs("Brush#20008000");
            FormulaData FILL2 = FILLRGN(Mn >= 30, Mn, 30);
            FILL2.SetAttrs("Brush#20008000");
            FormulaData FILL3 = FILLRGN(Mn >= 20, Mn, 20);
            FILL3.SetAttrs("Brush#20008000");
            FormulaData FILL4 = FILLRGN(Mn >= 10, Mn, 10);
            FILL4.SetAttrs("Brush#20008000");
            FormulaData FILL5 = FILLRGN(Mn >= 0, Mn, 0);
            FILL5.SetAttrs("Brush#20008000");
            // Negative bands mirror the positive ones from 0 to -40 on Mx, sharing a second brush
            // string. Example: Mx = -15 passes the 0 and -10 tests, so FILL6 and FILL7 cover that
            // bar. When MS and MSSignal are both exactly 0, FILL5 and FILL6 both qualify.
            FormulaData FILL6 = FILLRGN(Mx <= 0, Mx, 0);
            FILL6.SetAttrs("Brush#208B008B");
            FormulaData FILL7 = FILLRGN(Mx <= -10, Mx, -10);
            FILL7.SetAttrs("Brush#208B008B");
            FormulaData FILL8 = FILLRGN(Mx <= -20, Mx, -20);
            FILL8.SetAttrs("Brush#208B008B");
            FormulaData FILL9 = FILLRGN(Mx <= -30, Mx, -30);
            FILL9.SetAttrs("Brush#208B008B");
            FormulaData FILL10 = FILLRGN(Mx <= -40, Mx, -40);
            FILL10.SetAttrs("Brush#208B008B");
            // Fills between MS and MSSignal: A1 where MS is above and A2 where it is below, each
            // with its own brush. On bars where the two are equal, neither applies.
            FormulaData A1 = FILLRGN(MS > MSSignal, MS, MSSignal);
            A1.SetAttrs("Brush#FF0000FF");
            FormulaData A2 = FILLRGN(MS < MSSignal, MS, MSSignal);
            A2.SetAttrs("Brush#FFFF0000");
            // Text display is switched off for the three plotted lines; the fills get no such
            // call.
            SETTEXTVISIBLE(MS, false);
            SETTEXTVISIBLE(MSSignal, false);
            SETTEXTVISIBLE(FWMS, false);
            // The array order is the order handed to the caller: the three lines first, then FILL1
            // to FILL10, then A1 and A2. The second argument is an empty string.
            return new FormulaPackage(new FormulaData[]
            {
                MS,
                MSSignal,
                FWMS,
                FILL1,
                FILL2,
                FILL3,
                FILL4,
                FILL5,
                FILL6,
                FILL7,
                FILL8,
                FILL9,
                FILL10,
                A1,
                A2
            }, "");
        }

        /// <summary>
        /// Fixed short display name of the formula, independent of any data.
        /// </summary>
        public override string LongName
        {
            get { return "Osc"; }
        }

        /// <summary>
        /// Description is empty; the name and the returned series carry all the labels.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
