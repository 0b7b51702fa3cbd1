/*
 * Builds a stacked rank chart from Butterworth-smoothed midpoints of each bar's open and close.
 * Twenty-three 2-pole filters at rising periods are taken in overlapping sets of four short-period
 * (D) and four long-period (W) series, forming ten groups: a first group, then B through J. On
 * every bar the order of each set from highest to lowest is scored, D sets from -5 to 5 and W sets
 * from -50 to 50, and each group's TT adds its D score to its W-only score WT. Run then draws
 * eleven horizontal rows, one per group plus one for the averaged totals. Each row is filled with
 * one brush where its TT is at least its WT and with another where it is not.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// The class is tagged through the platform's UserCategory attribute with the string HK, and
    /// derives from FormulaBase, whose Run, LongName and Description members it overrides.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_MA_Rank_Buttered_Binary_3X3 : FormulaBase {
        /// <summary>
        /// Holds no state of its own; all series are built inside Run on each call.
        /// </summary>
        public HK_4_MA_Rank_Buttered_Binary_3X3() {}

        /// <summary>
        /// Works strictly top to bottom: filters, group members, order scores, group sums, band
        /// levels, and finally the drawn rows. Every series is a local built from earlier ones, so
        /// the order of statements is the order of dependencies. The only state written outside the
        /// method is the inherited DataProvider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Stored ahead of the first read of OPEN and CLOSE on the next line. If it were moved
            // below the filters, those reads would come before the provider for this call is set.
            this.DataProvider = DP;
            // Each filter smooths the bar midpoint (OPEN + CLOSE)/2 with a 2-pole Butterworth
            // filter, and the second argument is the period. For a bar with open 100 and close 104
            // the input is 102. Butt1 to Butt13 step the period by 3, from 3 up to 39.
            FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,3); Butt1.Name = "Butt1";
            FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,6); Butt2.Name = "Butt2";
            FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,9); Butt3.Name = "Butt3";
            FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,12); Butt4.Name = "Butt4";
            FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,15); Butt5.Name = "Butt5";
            FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,18); Butt6.Name = "Butt6";
            FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,21); Butt7.Name = "Butt7";
            FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,24); Butt8.Name = "Butt8";
            FormulaData Butt9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,27); Butt9.Name = "Butt9";
            FormulaData Butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,30); Butt10.Name = "Butt10";
            FormulaData Butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,33); Butt11.Name = "Butt11";
            FormulaData Butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,36); Butt12.Name = "Butt12";
            FormulaData Butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,39); Butt13.Name = "Butt13";
            // From here the period steps by 9 instead of 3: Butt14 is 45, Butt15 is 54, and so on
            // to Butt23 at 126. The gap from Butt13 (39) to Butt14 (45) is 6, the only step of
            // that size.
            FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,45); Butt14.Name = "Butt14";
            FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,54); Butt15.Name = "Butt15";
            FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,63); Butt16.Name = "Butt16";
            FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,72); Butt17.Name = "Butt17";
            FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,81); Butt18.Name = "Butt18";
            FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,90); Butt19.Name = "Butt19";
            FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,99); Butt20.Name = "Butt20";
            FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,108); Butt21.Name = "Butt21";
            FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,117); Butt22.Name = "Butt22";
            FormulaData Butt23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,126); Butt23.Name = "Butt23";
            // The first group uses D1..D4 = Butt1..Butt4 (periods 3, 6, 9, 12) and W1..W4 = Butt3,
            // Butt6, Butt9, Butt12 (periods 9, 18, 27, 36). In every group the W period at each
            // position is three times the D period at the same position. Each later group shifts
            // its D set one filter longer.
            FormulaData D1 = Butt1.Clone(); D1.Name = "D1";
            FormulaData W1 = Butt3.Clone(); W1.Name = "W1";
            FormulaData D2 = Butt2.Clone(); D2.Name = "D2";
            FormulaData W2 = Butt6.Clone(); W2.Name = "W2";
            FormulaData D3 = Butt3.Clone(); D3.Name = "D3";
            FormulaData W3 = Butt9.Clone(); W3.Name = "W3";
            FormulaData D4 = Butt4.Clone(); D4.Name = "D4";
            FormulaData W4 = Butt12.Clone(); W4.Name = "W4";
            // Group B: D periods 6, 9, 12, 15 and W periods 18, 27, 36, 45. From here the W set
            // reaches into the 9-step range, where Butt14 (45) follows Butt12 (36).
            FormulaData BD1 = Butt2.Clone(); BD1.Name = "BD1";
            FormulaData BW1 = Butt6.Clone(); BW1.Name = "BW1";
            FormulaData BD2 = Butt3.Clone(); BD2.Name = "BD2";
            FormulaData BW2 = Butt9.Clone(); BW2.Name = "BW2";
            FormulaData BD3 = Butt4.Clone(); BD3.Name = "BD3";
            FormulaData BW3 = Butt12.Clone(); BW3.Name = "BW3";
            FormulaData BD4 = Butt5.Clone(); BD4.Name = "BD4";
            FormulaData BW4 = Butt14.Clone(); BW4.Name = "BW4";
            // Group C: D periods 9, 12, 15, 18 and W periods 27, 36, 45, 54.
            FormulaData CD1 = Butt3.Clone(); CD1.Name = "CD1";
            FormulaData CW1 = Butt9.Clone(); CW1.Name = "CW1";
            FormulaData CD2 = Butt4.Clone(); CD2.Name = "CD2";
            FormulaData CW2 = Butt12.Clone(); CW2.Name = "CW2";
            FormulaData CD3 = Butt5.Clone(); CD3.Name = "CD3";
            FormulaData CW3 = Butt14.Clone(); CW3.Name = "CW3";
            FormulaData CD4 = Butt6.Clone(); CD4.Name = "CD4";
            FormulaData CW4 = Butt15.Clone(); CW4.Name = "CW4";
            // Group D: D periods 12, 15, 18, 21 and W periods 36, 45, 54, 63. The names DD and DW
            // belong to this group, not to the first group's D and W series.
            FormulaData DD1 = Butt4.Clone(); DD1.Name = "DD1";
            FormulaData DW1 = Butt12.Clone(); DW1.Name = "DW1";
            FormulaData DD2 = Butt5.Clone(); DD2.Name = "DD2";
            FormulaData DW2 = Butt14.Clone(); DW2.Name = "DW2";
            FormulaData DD3 = Butt6.Clone(); DD3.Name = "DD3";
            FormulaData DW3 = Butt15.Clone(); DW3.Name = "DW3";
            FormulaData DD4 = Butt7.Clone(); DD4.Name = "DD4";
            FormulaData DW4 = Butt16.Clone(); DW4.Name = "DW4";
            // Group E: D periods 15, 18, 21, 24 and W periods 45, 54, 63, 72. From this group on,
            // all four W series come from consecutive filters in the 9-step range.
            FormulaData ED1 = Butt5.Clone(); ED1.Name = "ED1";
            FormulaData EW1 = Butt14.Clone(); EW1.Name = "EW1";
            FormulaData ED2 = Butt6.Clone(); ED2.Name = "ED2";
            FormulaData EW2 = Butt15.Clone(); EW2.Name = "EW2";
            FormulaData ED3 = Butt7.Clone(); ED3.Name = "ED3";
            FormulaData EW3 = Butt16.Clone(); EW3.Name = "EW3";
            FormulaData ED4 = Butt8.Clone(); ED4.Name = "ED4";
            FormulaData EW4 = Butt17.Clone(); EW4.Name = "EW4";
            // Group F: D periods 18, 21, 24, 27 and W periods 54, 63, 72, 81.
            FormulaData FD1 = Butt6.Clone(); FD1.Name = "FD1";
            FormulaData FW1 = Butt15.Clone(); FW1.Name = "FW1";
            FormulaData FD2 = Butt7.Clone(); FD2.Name = "FD2";
            FormulaData FW2 = Butt16.Clone(); FW2.Name = "FW2";
            FormulaData FD3 = Butt8.Clone(); FD3.Name = "FD3";
            FormulaData FW3 = Butt17.Clone(); FW3.Name = "FW3";
            FormulaData FD4 = Butt9.Clone(); FD4.Name = "FD4";
            FormulaData FW4 = Butt18.Clone(); FW4.Name = "FW4";
            // Group G: D periods 21, 24, 27, 30 and W periods 63, 72, 81, 90.
            FormulaData GD1 = Butt7.Clone(); GD1.Name = "GD1";
            FormulaData GW1 = Butt16.Clone(); GW1.Name = "GW1";
            FormulaData GD2 = Butt8.Clone(); GD2.Name = "GD2";
            FormulaData GW2 = Butt17.Clone(); GW2.Name = "GW2";
            FormulaData GD3 = Butt9.Clone(); GD3.Name = "GD3";
            FormulaData GW3 = Butt18.Clone(); GW3.Name = "GW3";
            FormulaData GD4 = Butt10.Clone(); GD4.Name = "GD4";
            FormulaData GW4 = Butt19.Clone(); GW4.Name = "GW4";
            // Group H: D periods 24, 27, 30, 33 and W periods 72, 81, 90, 99.
            FormulaData HD1 = Butt8.Clone(); HD1.Name = "HD1";
            FormulaData HW1 = Butt17.Clone(); HW1.Name = "HW1";
            FormulaData HD2 = Butt9.Clone(); HD2.Name = "HD2";
            FormulaData HW2 = Butt18.Clone(); HW2.Name = "HW2";
            FormulaData HD3 = Butt10.Clone(); HD3.Name = "HD3";
            FormulaData HW3 = Butt19.Clone(); HW3.Name = "HW3";
            FormulaData HD4 = Butt11.Clone(); HD4.Name = "HD4";
            FormulaData HW4 = Butt20.Clone(); HW4.Name = "HW4";
            // Group I: D periods 27, 30, 33, 36 and W periods 81, 90, 99, 108.
            FormulaData ID1 = Butt9.Clone(); ID1.Name = "ID1";
            FormulaData IW1 = Butt18.Clone(); IW1.Name = "IW1";
            FormulaData ID2 = Butt10.Clone(); ID2.Name = "ID2";
            FormulaData IW2 = Butt19.Clone(); IW2.Name = "IW2";
            FormulaData ID3 = Butt11.Clone(); ID3.Name = "ID3";
            FormulaData IW3 = Butt20.Clone(); IW3.Name = "IW3";
            FormulaData ID4 = Butt12.Clone(); ID4.Name = "ID4";
            FormulaData IW4 = Butt21.Clone(); IW4.Name = "IW4";
            // Group J has the longest periods: D periods 30, 33, 36, 39 and W periods 90, 99, 108,
            // 117. It drives the top row of the chart.
            FormulaData JD1 = Butt10.Clone(); JD1.Name = "JD1";
            FormulaData JW1 = Butt19.Clone(); JW1.Name = "JW1";
            FormulaData JD2 = Butt11.Clone(); JD2.Name = "JD2";
            FormulaData JW2 = Butt20.Clone(); JW2.Name = "JW2";
            FormulaData JD3 = Butt12.Clone(); JD3.Name = "JD3";
            FormulaData JW3 = Butt21.Clone(); JW3.Name = "JW3";
            FormulaData JD4 = Butt13.Clone(); JD4.Name = "JD4";
            FormulaData JW4 = Butt22.Clone(); JW4.Name = "JW4";
            // Scores the strict order of D1..D4 on each bar, written here from highest to lowest.
            // 1234 (D1>D2>D3>D4) scores 5. One swapped neighbour pair (1243, 1324, 2134) scores 4.
            // 2143 scores 3. 1342, 1423, 2314 and 3124 score 2. 1432 and 3214 score 1. Every other
            // order scores 0. No order meets two branches, so the nesting of IF only sets which
            // value is returned, not which wins a clash.
            FormulaData DCondition1 = IF(D1>D2 & D2>D3 & D3>D4, 5, IF(D1>D2 & D2>D4 & D4>D3 | D1>D3 & D3>D2 & D2>D4 | D2>D1 & D1>D3 & D3>D4, 4, IF(D2>D1 & D1>D4 & D4>D3, 3, IF(D1>D3 & D3>D4 & D4>D2 | D1>D4 & D4>D2 & D2>D3 | D2>D3 & D3>D1 & D1>D4 | D3>D1 & D1>D2 & D2>D4, 2, IF(D1>D4 & D4>D3 & D3>D2 | D3>D2 & D2>D1 & D1>D4, 1, 0)))));DCondition1.Name = "DCondition1";
            // Mirror of DCondition1: each order scored here is the reverse of one scored above and
            // gets the negated value. 4321 gives -5, and 3421, the reverse of 1243, gives -4. The
            // two cover disjoint orders, so at most one is non-zero and their sum lies in -5..5.
            // Orders 2413 and 3142 are scored by neither.
            FormulaData DCondition2 = IF(D4>D3 & D3>D2 & D2>D1, -5, IF(D3>D4 & D4>D2 & D2>D1 | D4>D2 & D2>D3 & D3>D1 | D4>D3 & D3>D1 & D1>D2, -4, IF(D3>D4 & D4>D1 & D1>D2, -3, IF(D2>D4 & D4>D3 & D3>D1 | D3>D2 & D2>D4 & D4>D1 | D4>D1 & D1>D3 & D3>D2 | D4>D2 & D2>D1 & D1>D3, -2, IF(D2>D3 & D3>D4 & D4>D1 | D4>D1 & D1>D2 & D2>D3, -1, 0)))));DCondition2.Name = "DCondition2";
            // Same order table as the D sets with each score multiplied by ten, giving 50, 40, 30,
            // 20, 10 or 0. For W1=4, W2=5, W3=2, W4=1 the order is 2134, so the result is 40.
            FormulaData WCondition1 = IF(W1>W2 & W2>W3 & W3>W4, 50, IF(W1>W2 & W2>W4 & W4>W3 | W1>W3 & W3>W2 & W2>W4 | W2>W1 & W1>W3 & W3>W4, 40, IF(W2>W1 & W1>W4 & W4>W3, 30, IF(W1>W3 & W3>W4 & W4>W2 | W1>W4 & W4>W2 & W2>W3 | W2>W3 & W3>W1 & W1>W4 | W3>W1 & W1>W2 & W2>W4, 20, IF(W1>W4 & W4>W3 & W3>W2 | W3>W2 & W2>W1 & W1>W4, 10, 0)))));WCondition1.Name = "WCondition1";
            // Negated mirror of WCondition1, so WCondition1 + WCondition2 is a multiple of ten in
            // -50..50. Any tie between two W series breaks every strict chain, and both conditions
            // give 0.
            FormulaData WCondition2 = IF(W4>W3 & W3>W2 & W2>W1, -50, IF(W3>W4 & W4>W2 & W2>W1 | W4>W2 & W2>W3 & W3>W1 | W4>W3 & W3>W1 & W1>W2, -40, IF(W3>W4 & W4>W1 & W1>W2, -30, IF(W2>W4 & W4>W3 & W3>W1 | W3>W2 & W2>W4 & W4>W1 | W4>W1 & W1>W3 & W3>W2 | W4>W2 & W2>W1 & W1>W3, -20, IF(W2>W3 & W3>W4 & W4>W1 | W4>W1 & W1>W2 & W2>W3, -10, 0)))));WCondition2.Name = "WCondition2";
            // Groups B through J repeat the same four formulas on their own sets. A change to the
            // score table has to be made in all forty condition lines, or the groups stop being
            // comparable row to row.
            FormulaData BDCondition1 = IF(BD1>BD2 & BD2>BD3 & BD3>BD4, 5, IF(BD1>BD2 & BD2>BD4 & BD4>BD3 | BD1>BD3 & BD3>BD2 & BD2>BD4 | BD2>BD1 & BD1>BD3 & BD3>BD4, 4, IF(BD2>BD1 & BD1>BD4 & BD4>BD3, 3, IF(BD1>BD3 & BD3>BD4 & BD4>BD2 | BD1>BD4 & BD4>BD2 & BD2>BD3 | BD2>BD3 & BD3>BD1 & BD1>BD4 | BD3>BD1 & BD1>BD2 & BD2>BD4, 2, IF(BD1>BD4 & BD4>BD3 & BD3>BD2 | BD3>BD2 & BD2>BD1 & BD1>BD4, 1, 0)))));BDCondition1.Name = "BDCondition1";
            FormulaData BDCondition2 = IF(BD4>BD3 & BD3>BD2 & BD2>BD1, -5, IF(BD3>BD4 & BD4>BD2 & BD2>BD1 | BD4>BD2 & BD2>BD3 & BD3>BD1 | BD4>BD3 & BD3>BD1 & BD1>BD2, -4, IF(BD3>BD4 & BD4>BD1 & BD1>BD2, -3, IF(BD2>BD4 & BD4>BD3 & BD3>BD1 | BD3>BD2 & BD2>BD4 & BD4>BD1 | BD4>BD1 & BD1>BD3 & BD3>BD2 | BD4>BD2 & BD2>BD1 & BD1>BD3, -2, IF(BD2>BD3 & BD3>BD4 & BD4>BD1 | BD4>BD1 & BD1>BD2 & BD2>BD3, -1, 0)))));BDCondition2.Name = "BDCondition2";
            FormulaData BWCondition1 = IF(BW1>BW2 & BW2>BW3 & BW3>BW4, 50, IF(BW1>BW2 & BW2>BW4 & BW4>BW3 | BW1>BW3 & BW3>BW2 & BW2>BW4 | BW2>BW1 & BW1>BW3 & BW3>BW4, 40, IF(BW2>BW1 & BW1>BW4 & BW4>BW3, 30, IF(BW1>BW3 & BW3>BW4 & BW4>BW2 | BW1>BW4 & BW4>BW2 & BW2>BW3 | BW2>BW3 & BW3>BW1 & BW1>BW4 | BW3>BW1 & BW1>BW2 & BW2>BW4, 20, IF(BW1>BW4 & BW4>BW3 & BW3>BW2 | BW3>BW2 & BW2>BW1 & BW1>BW4, 10, 0)))));BWCondition1.Name = "BWCondition1";
            FormulaData BWCondition2 = IF(BW4>BW3 & BW3>BW2 & BW2>BW1, -50, IF(BW3>BW4 & BW4>BW2 & BW2>BW1 | BW4>BW2 & BW2>BW3 & BW3>BW1 | BW4>BW3 & BW3>BW1 & BW1>BW2, -40, IF(BW3>BW4 & BW4>BW1 & BW1>BW2, -30, IF(BW2>BW4 & BW4>BW3 & BW3>BW1 | BW3>BW2 & BW2>BW4 & BW4>BW1 | BW4>BW1 & BW1>BW3 & BW3>BW2 | BW4>BW2 & BW2>BW1 & BW1>BW3, -20, IF(BW2>BW3 & BW3>BW4 & BW4>BW1 | BW4>BW1 & BW1>BW2 & BW2>BW3, -10, 0)))));BWCondition2.Name = "BWCondition2";
            // Group C scores, used by row BR8 through CTT and CWT.
            FormulaData CDCondition1 = IF(CD1>CD2 & CD2>CD3 & CD3>CD4, 5, IF(CD1>CD2 & CD2>CD4 & CD4>CD3 | CD1>CD3 & CD3>CD2 & CD2>CD4 | CD2>CD1 & CD1>CD3 & CD3>CD4, 4, IF(CD2>CD1 & CD1>CD4 & CD4>CD3, 3, IF(CD1>CD3 & CD3>CD4 & CD4>CD2 | CD1>CD4 & CD4>CD2 & CD2>CD3 | CD2>CD3 & CD3>CD1 & CD1>CD4 | CD3>CD1 & CD1>CD2 & CD2>CD4, 2, IF(CD1>CD4 & CD4>CD3 & CD3>CD2 | CD3>CD2 & CD2>CD1 & CD1>CD4, 1, 0)))));CDCondition1.Name = "CDCondition1";
            FormulaData CDCondition2 = IF(CD4>CD3 & CD3>CD2 & CD2>CD1, -5, IF(CD3>CD4 & CD4>CD2 & CD2>CD1 | CD4>CD2 & CD2>CD3 & CD3>CD1 | CD4>CD3 & CD3>CD1 & CD1>CD2, -4, IF(CD3>CD4 & CD4>CD1 & CD1>CD2, -3, IF(CD2>CD4 & CD4>CD3 & CD3>CD1 | CD3>CD2 & CD2>CD4 & CD4>CD1 | CD4>CD1 & CD1>CD3 & CD3>CD2 | CD4>CD2 & CD2>CD1 & CD1>CD3, -2, IF(CD2>CD3 & CD3>CD4 & CD4>CD1 | CD4>CD1 & CD1>CD2 & CD2>CD3, -1, 0)))));CDCondition2.Name = "CDCondition2";
            FormulaData CWCondition1 = IF(CW1>CW2 & CW2>CW3 & CW3>CW4, 50, IF(CW1>CW2 & CW2>CW4 & CW4>CW3 | CW1>CW3 & CW3>CW2 & CW2>CW4 | CW2>CW1 & CW1>CW3 & CW3>CW4, 40, IF(CW2>CW1 & CW1>CW4 & CW4>CW3, 30, IF(CW1>CW3 & CW3>CW4 & CW4>CW2 | CW1>CW4 & CW4>CW2 & CW2>CW3 | CW2>CW3 & CW3>CW1 & CW1>CW4 | CW3>CW1 & CW1>CW2 & CW2>CW4, 20, IF(CW1>CW4 & CW4>CW3 & CW3>CW2 | CW3>CW2 & CW2>CW1 & CW1>CW4, 10, 0)))));CWCondition1.Name = "CWCondition1";
            FormulaData CWCondition2 = IF(CW4>CW3 & CW3>CW2 & CW2>CW1, -50, IF(CW3>CW4 & CW4>CW2 & CW2>CW1 | CW4>CW2 & CW2>CW3 & CW3>CW1 | CW4>CW3 & CW3>CW1 & CW1>CW2, -40, IF(CW3>CW4 & CW4>CW1 & CW1>CW2, -30, IF(CW2>CW4 & CW4>CW3 & CW3>CW1 | CW3>CW2 & CW2>CW4 & CW4>CW1 | CW4>CW1 & CW1>CW3 & CW3>CW2 | CW4>CW2 & CW2>CW1 & CW1>CW3, -20, IF(CW2>CW3 & CW3>CW4 & CW4>CW1 | CW4>CW1 & CW1>CW2 & CW2>CW3, -10, 0)))));CWCondition2.Name = "CWCondition2";
            // Group D scores, used by row BR7 through DTT and DWT.
            FormulaData DDCondition1 = IF(DD1>DD2 & DD2>DD3 & DD3>DD4, 5, IF(DD1>DD2 & DD2>DD4 & DD4>DD3 | DD1>DD3 & DD3>DD2 & DD2>DD4 | DD2>DD1 & DD1>DD3 & DD3>DD4, 4, IF(DD2>DD1 & DD1>DD4 & DD4>DD3, 3, IF(DD1>DD3 & DD3>DD4 & DD4>DD2 | DD1>DD4 & DD4>DD2 & DD2>DD3 | DD2>DD3 & DD3>DD1 & DD1>DD4 | DD3>DD1 & DD1>DD2 & DD2>DD4, 2, IF(DD1>DD4 & DD4>DD3 & DD3>DD2 | DD3>DD2 & DD2>DD1 & DD1>DD4, 1, 0)))));DDCondition1.Name = "DDCondition1";
            FormulaData DDCondition2 = IF(DD4>DD3 & DD3>DD2 & DD2>DD1, -5, IF(DD3>DD4 & DD4>DD2 & DD2>DD1 | DD4>DD2 & DD2>DD3 & DD3>DD1 | DD4>DD3 & DD3>DD1 & DD1>DD2, -4, IF(DD3>DD4 & DD4>DD1 & DD1>DD2, -3, IF(DD2>DD4 & DD4>DD3 & DD3>DD1 | DD3>DD2 & DD2>DD4 & DD4>DD1 | DD4>DD1 & DD1>DD3 & DD3>DD2 | DD4>DD2 & DD2>DD1 & DD1>DD3, -2, IF(DD2>DD3 & DD3>DD4 & DD4>DD1 | DD4>DD1 & DD1>DD2 & DD2>DD3, -1, 0)))));DDCondition2.Name = "DDCondition2";
            FormulaData DWCondition1 = IF(DW1>DW2 & DW2>DW3 & DW3>DW4, 50, IF(DW1>DW2 & DW2>DW4 & DW4>DW3 | DW1>DW3 & DW3>DW2 & DW2>DW4 | DW2>DW1 & DW1>DW3 & DW3>DW4, 40, IF(DW2>DW1 & DW1>DW4 & DW4>DW3, 30, IF(DW1>DW3 & DW3>DW4 & DW4>DW2 | DW1>DW4 & DW4>DW2 & DW2>DW3 | DW2>DW3 & DW3>DW1 & DW1>DW4 | DW3>DW1 & DW1>DW2 & DW2>DW4, 20, IF(DW1>DW4 & DW4>DW3 & DW3>DW2 | DW3>DW2 & DW2>DW1 & DW1>DW4, 10, 0)))));DWCondition1.Name = "DWCondition1";
            FormulaData DWCondition2 = IF(DW4>DW3 & DW3>DW2 & DW2>DW1, -50, IF(DW3>DW4 & DW4>DW2 & DW2>DW1 | DW4>DW2 & DW2>DW3 & DW3>DW1 | DW4>DW3 & DW3>DW1 & DW1>DW2, -40, IF(DW3>DW4 & DW4>DW1 & DW1>DW2, -30, IF(DW2>DW4 & DW4>DW3 & DW3>DW1 | DW3>DW2 & DW2>DW4 & DW4>DW1 | DW4>DW1 & DW1>DW3 & DW3>DW2 | DW4>DW2 & DW2>DW1 & DW1>DW3, -20, IF(DW2>DW3 & DW3>DW4 & DW4>DW1 | DW4>DW1 & DW1>DW2 & DW2>DW3, -10, 0)))));DWCondition2.Name = "DWCondition2";
            // Group E scores, used by row BR6 through ETT and EWT.
            FormulaData EDCondition1 = IF(ED1>ED2 & ED2>ED3 & ED3>ED4, 5, IF(ED1>ED2 & ED2>ED4 & ED4>ED3 | ED1>ED3 & ED3>ED2 & ED2>ED4 | ED2>ED1 & ED1>ED3 & ED3>ED4, 4, IF(ED2>ED1 & ED1>ED4 & ED4>ED3, 3, IF(ED1>ED3 & ED3>ED4 & ED4>ED2 | ED1>ED4 & ED4>ED2 & ED2>ED3 | ED2>ED3 & ED3>ED1 & ED1>ED4 | ED3>ED1 & ED1>ED2 & ED2>ED4, 2, IF(ED1>ED4 & ED4>ED3 & ED3>ED2 | ED3>ED2 & ED2>ED1 & ED1>ED4, 1, 0)))));EDCondition1.Name = "EDCondition1";
            FormulaData EDCondition2 = IF(ED4>ED3 & ED3>ED2 & ED2>ED1, -5, IF(ED3>ED4 & ED4>ED2 & ED2>ED1 | ED4>ED2 & ED2>ED3 & ED3>ED1 | ED4>ED3 & ED3>ED1 & ED1>ED2, -4, IF(ED3>ED4 & ED4>ED1 & ED1>ED2, -3, IF(ED2>ED4 & ED4>ED3 & ED3>ED1 | ED3>ED2 & ED2>ED4 & ED4>ED1 | ED4>ED1 & ED1>ED3 & ED3>ED2 | ED4>ED2 & ED2>ED1 & ED1>ED3, -2, IF(ED2>ED3 & ED3>ED4 & ED4>ED1 | ED4>ED1 & ED1>ED2 & ED2>ED3, -1, 0)))));EDCondition2.Name = "EDCondition2";
            FormulaData EWCondition1 = IF(EW1>EW2 & EW2>EW3 & EW3>EW4, 50, IF(EW1>EW2 & EW2>EW4 & EW4>EW3 | EW1>EW3 & EW3>EW2 & EW2>EW4 | EW2>EW1 & EW1>EW3 & EW3>EW4, 40, IF(EW2>EW1 & EW1>EW4 & EW4>EW3, 30, IF(EW1>EW3 & EW3>EW4 & EW4>EW2 | EW1>EW4 & EW4>EW2 & EW2>EW3 | EW2>EW3 & EW3>EW1 & EW1>EW4 | EW3>EW1 & EW1>EW2 & EW2>EW4, 20, IF(EW1>EW4 & EW4>EW3 & EW3>EW2 | EW3>EW2 & EW2>EW1 & EW1>EW4, 10, 0)))));EWCondition1.Name = "EWCondition1";
            FormulaData EWCondition2 = IF(EW4>EW3 & EW3>EW2 & EW2>EW1, -50, IF(EW3>EW4 & EW4>EW2 & EW2>EW1 | EW4>EW2 & EW2>EW3 & EW3>EW1 | EW4>EW3 & EW3>EW1 & EW1>EW2, -40, IF(EW3>EW4 & EW4>EW1 & EW1>EW2, -30, IF(EW2>EW4 & EW4>EW3 & EW3>EW1 | EW3>EW2 & EW2>EW4 & EW4>EW1 | EW4>EW1 & EW1>EW3 & EW3>EW2 | EW4>EW2 & EW2>EW1 & EW1>EW3, -20, IF(EW2>EW3 & EW3>EW4 & EW4>EW1 | EW4>EW1 & EW1>EW2 & EW2>EW3, -10, 0)))));EWCondition2.Name = "EWCondition2";
            // Group F scores, used by row BR5 through FTT and FWT.
            FormulaData FDCondition1 = IF(FD1>FD2 & FD2>FD3 & FD3>FD4, 5, IF(FD1>FD2 & FD2>FD4 & FD4>FD3 | FD1>FD3 & FD3>FD2 & FD2>FD4 | FD2>FD1 & FD1>FD3 & FD3>FD4, 4, IF(FD2>FD1 & FD1>FD4 & FD4>FD3, 3, IF(FD1>FD3 & FD3>FD4 & FD4>FD2 | FD1>FD4 & FD4>FD2 & FD2>FD3 | FD2>FD3 & FD3>FD1 & FD1>FD4 | FD3>FD1 & FD1>FD2 & FD2>FD4, 2, IF(FD1>FD4 & FD4>FD3 & FD3>FD2 | FD3>FD2 & FD2>FD1 & FD1>FD4, 1, 0)))));FDCondition1.Name = "FDCondition1";
            FormulaData FDCondition2 = IF(FD4>FD3 & FD3>FD2 & FD2>FD1, -5, IF(FD3>FD4 & FD4>FD2 & FD2>FD1 | FD4>FD2 & FD2>FD3 & FD3>FD1 | FD4>FD3 & FD3>FD1 & FD1>FD2, -4, IF(FD3>FD4 & FD4>FD1 & FD1>FD2, -3, IF(FD2>FD4 & FD4>FD3 & FD3>FD1 | FD3>FD2 & FD2>FD4 & FD4>FD1 | FD4>FD1 & FD1>FD3 & FD3>FD2 | FD4>FD2 & FD2>FD1 & FD1>FD3, -2, IF(FD2>FD3 & FD3>FD4 & FD4>FD1 | FD4>FD1 & FD1>FD2 & FD2>FD3, -1, 0)))));FDCondition2.Name = "FDCondition2";
            FormulaData FWCondition1 = IF(FW1>FW2 & FW2>FW3 & FW3>FW4, 50, IF(FW1>FW2 & FW2>FW4 & FW4>FW3 | FW1>FW3 & FW3>FW2 & FW2>FW4 | FW2>FW1 & FW1>FW3 & FW3>FW4, 40, IF(FW2>FW1 & FW1>FW4 & FW4>FW3, 30, IF(FW1>FW3 & FW3>FW4 & FW4>FW2 | FW1>FW4 & FW4>FW2 & FW2>FW3 | FW2>FW3 & FW3>FW1 & FW1>FW4 | FW3>FW1 & FW1>FW2 & FW2>FW4, 20, IF(FW1>FW4 & FW4>FW3 & FW3>FW2 | FW3>FW2 & FW2>FW1 & FW1>FW4, 10, 0)))));FWCondition1.Name = "FWCondition1";
            FormulaData FWCondition2 = IF(FW4>FW3 & FW3>FW2 & FW2>FW1, -50, IF(FW3>FW4 & FW4>FW2 & FW2>FW1 | FW4>FW2 & FW2>FW3 & FW3>FW1 | FW4>FW3 & FW3>FW1 & FW1>FW2, -40, IF(FW3>FW4 & FW4>FW1 & FW1>FW2, -30, IF(FW2>FW4 & FW4>FW3 & FW3>FW1 | FW3>FW2 & FW2>FW4 & FW4>FW1 | FW4>FW1 & FW1>FW3 & FW3>FW2 | FW4>FW2 & FW2>FW1 & FW1>FW3, -20, IF(FW2>FW3 & FW3>FW4 & FW4>FW1 | FW4>FW1 & FW1>FW2 & FW2>FW3, -10, 0)))));FWCondition2.Name = "FWCondition2";
            // Group G scores, used by row BR4 through GTT and GWT.
            FormulaData GDCondition1 = IF(GD1>GD2 & GD2>GD3 & GD3>GD4, 5, IF(GD1>GD2 & GD2>GD4 & GD4>GD3 | GD1>GD3 & GD3>GD2 & GD2>GD4 | GD2>GD1 & GD1>GD3 & GD3>GD4, 4, IF(GD2>GD1 & GD1>GD4 & GD4>GD3, 3, IF(GD1>GD3 & GD3>GD4 & GD4>GD2 | GD1>GD4 & GD4>GD2 & GD2>GD3 | GD2>GD3 & GD3>GD1 & GD1>GD4 | GD3>GD1 & GD1>GD2 & GD2>GD4, 2, IF(GD1>GD4 & GD4>GD3 & GD3>GD2 | GD3>GD2 & GD2>GD1 & GD1>GD4, 1, 0)))));GDCondition1.Name = "GDCondition1";
            FormulaData GDCondition2 = IF(GD4>GD3 & GD3>GD2 & GD2>GD1, -5, IF(GD3>GD4 & GD4>GD2 & GD2>GD1 | GD4>GD2 & GD2>GD3 & GD3>GD1 | GD4>GD3 & GD3>GD1 & GD1>GD2, -4, IF(GD3>GD4 & GD4>GD1 & GD1>GD2, -3, IF(GD2>GD4 & GD4>GD3 & GD3>GD1 | GD3>GD2 & GD2>GD4 & GD4>GD1 | GD4>GD1 & GD1>GD3 & GD3>GD2 | GD4>GD2 & GD2>GD1 & GD1>GD3, -2, IF(GD2>GD3 & GD3>GD4 & GD4>GD1 | GD4>GD1 & GD1>GD2 & GD2>GD3, -1, 0)))));GDCondition2.Name = "GDCondition2";
            FormulaData GWCondition1 = IF(GW1>GW2 & GW2>GW3 & GW3>GW4, 50, IF(GW1>GW2 & GW2>GW4 & GW4>GW3 | GW1>GW3 & GW3>GW2 & GW2>GW4 | GW2>GW1 & GW1>GW3 & GW3>GW4, 40, IF(GW2>GW1 & GW1>GW4 & GW4>GW3, 30, IF(GW1>GW3 & GW3>GW4 & GW4>GW2 | GW1>GW4 & GW4>GW2 & GW2>GW3 | GW2>GW3 & GW3>GW1 & GW1>GW4 | GW3>GW1 & GW1>GW2 & GW2>GW4, 20, IF(GW1>GW4 & GW4>GW3 & GW3>GW2 | GW3>GW2 & GW2>GW1 & GW1>GW4, 10, 0)))));GWCondition1.Name = "GWCondition1";
            FormulaData GWCondition2 = IF(GW4>GW3 & GW3>GW2 & GW2>GW1, -50, IF(GW3>GW4 & GW4>GW2 & GW2>GW1 | GW4>GW2 & GW2>GW3 & GW3>GW1 | GW4>GW3 & GW3>GW1 & GW1>GW2, -40, IF(GW3>GW4 & GW4>GW1 & GW1>GW2, -30, IF(GW2>GW4 & GW4>GW3 & GW3>GW1 | GW3>GW2 & GW2>GW4 & GW4>GW1 | GW4>GW1 & GW1>GW3 & GW3>GW2 | GW4>GW2 & GW2>GW1 & GW1>GW3, -20, IF(GW2>GW3 & GW3>GW4 & GW4>GW1 | GW4>GW1 & GW1>GW2 & GW2>GW3, -10, 0)))));GWCondition2.Name = "GWCondition2";
            // Group H scores, used by row BR3 through HTT and HWT.
            FormulaData HDCondition1 = IF(HD1>HD2 & HD2>HD3 & HD3>HD4, 5, IF(HD1>HD2 & HD2>HD4 & HD4>HD3 | HD1>HD3 & HD3>HD2 & HD2>HD4 | HD2>HD1 & HD1>HD3 & HD3>HD4, 4, IF(HD2>HD1 & HD1>HD4 & HD4>HD3, 3, IF(HD1>HD3 & HD3>HD4 & HD4>HD2 | HD1>HD4 & HD4>HD2 & HD2>HD3 | HD2>HD3 & HD3>HD1 & HD1>HD4 | HD3>HD1 & HD1>HD2 & HD2>HD4, 2, IF(HD1>HD4 & HD4>HD3 & HD3>HD2 | HD3>HD2 & HD2>HD1 & HD1>HD4, 1, 0)))));HDCondition1.Name = "HDCondition1";
            FormulaData HDCondition2 = IF(HD4>HD3 & HD3>HD2 & HD2>HD1, -5, IF(HD3>HD4 & HD4>HD2 & HD2>HD1 | HD4>HD2 & HD2>HD3 & HD3>HD1 | HD4>HD3 & HD3>HD1 & HD1>HD2, -4, IF(HD3>HD4 & HD4>HD1 & HD1>HD2, -3, IF(HD2>HD4 & HD4>HD3 & HD3>HD1 | HD3>HD2 & HD2>HD4 & HD4>HD1 | HD4>HD1 & HD1>HD3 & HD3>HD2 | HD4>HD2 & HD2>HD1 & HD1>HD3, -2, IF(HD2>HD3 & HD3>HD4 & HD4>HD1 | HD4>HD1 & HD1>HD2 & HD2>HD3, -1, 0)))));HDCondition2.Name = "HDCondition2";
            FormulaData HWCondition1 = IF(HW1>HW2 & HW2>HW3 & HW3>HW4, 50, IF(HW1>HW2 & HW2>HW4 & HW4>HW3 | HW1>HW3 & HW3>HW2 & HW2>HW4 | HW2>HW1 & HW1>HW3 & HW3>HW4, 40, IF(HW2>HW1 & HW1>HW4 & HW4>HW3, 30, IF(HW1>HW3 & HW3>HW4 & HW4>HW2 | HW1>HW4 & HW4>HW2 & HW2>HW3 | HW2>HW3 & HW3>HW1 & HW1>HW4 | HW3>HW1 & HW1>HW2 & HW2>HW4, 20, IF(HW1>HW4 & HW4>HW3 & HW3>HW2 | HW3>HW2 & HW2>HW1 & HW1>HW4, 10, 0)))));HWCondition1.Name = "HWCondition1";
            FormulaData HWCondition2 = IF(HW4>HW3 & HW3>HW2 & HW2>HW1, -50, IF(HW3>HW4 & HW4>HW2 & HW2>HW1 | HW4>HW2 & HW2>HW3 & HW3>HW1 | HW4>HW3 & HW3>HW1 & HW1>HW2, -40, IF(HW3>HW4 & HW4>HW1 & HW1>HW2, -30, IF(HW2>HW4 & HW4>HW3 & HW3>HW1 | HW3>HW2 & HW2>HW4 & HW4>HW1 | HW4>HW1 & HW1>HW3 & HW3>HW2 | HW4>HW2 & HW2>HW1 & HW1>HW3, -20, IF(HW2>HW3 & HW3>HW4 & HW4>HW1 | HW4>HW1 & HW1>HW2 & HW2>HW3, -10, 0)))));HWCondition2.Name = "HWCondition2";
            FormulaData IDCondition1 = IF(ID1>ID2 & ID2>ID3 & ID3>ID4, 5, IF(ID1>ID2 & ID2>ID4 & ID4>ID3 | ID1>ID3 & ID3>ID2 & ID2>ID4 | ID2>ID1 & ID1>ID3 & ID3>ID4, 4, IF(ID2>ID1 & ID1>ID4 & ID4>ID3, 3, IF(ID1>ID3 & ID3>ID4 & ID4>ID2 | ID1>ID4 & ID4>ID2 & ID2>ID3 | ID2>ID3 & ID3>ID1 & ID1>ID4 | ID3>ID1 & ID1>ID2 & ID2>ID4, 2, IF(ID1>ID4 & ID4>ID3 & ID3>ID2 | ID3>ID2 & ID2>ID1 & ID1>ID4, 1, 0)))));IDCondition1.Name = "IDCondition1";
            FormulaData IDCondition2 = IF(ID4>ID3 & ID3>ID2 & ID2>ID1, -5, IF(ID3>ID4 & ID4>ID2 & ID2>ID1 | ID4>ID2 & ID2>ID3 & ID3>ID1 | ID4>ID3 & ID3>ID1 & ID1>ID2, -4, IF(ID3>ID4 & ID4>ID1 & ID1>ID2, -3, IF(ID2>ID4 & ID4>ID3 & ID3>ID1 | ID3>ID2 & ID2>ID4 & ID4>ID1 | ID4>ID1 & ID1>ID3 & ID3>ID2 | ID4>ID2 & ID2>ID1 & ID1>ID3, -2, IF(ID2>ID3 & ID3>ID4 & ID4>ID1 | ID4>ID1 & ID1>ID2 & ID2>ID3, -1, 0)))));IDCondition2.Name = "IDCondition2";
            FormulaData IWCondition1 = IF(IW1>IW2 & IW2>IW3 & IW3>IW4, 50, IF(IW1>IW2 & IW2>IW4 & IW4>IW3 | IW1>IW3 & IW3>IW2 & IW2>IW4 | IW2>IW1 & IW1>IW3 & IW3>IW4, 40, IF(IW2>IW1 & IW1>IW4 & IW4>IW3, 30, IF(IW1>IW3 & IW3>IW4 & IW4>IW2 | IW1>IW4 & IW4>IW2 & IW2>IW3 | IW2>IW3 & IW3>IW1 & IW1>IW4 | IW3>IW1 & IW1>IW2 & IW2>IW4, 20, IF(IW1>IW4 & IW4>IW3 & IW3>IW2 | IW3>IW2 & IW2>IW1 & IW1>IW4, 10, 0)))));IWCondition1.Name = "IWCondition1";
            FormulaData IWCondition2 = IF(IW4>IW3 & IW3>IW2 & IW2>IW1, -50, IF(IW3>IW4 & IW4>IW2 & IW2>IW1 | IW4>IW2 & IW2>IW3 & IW3>IW1 | IW4>IW3 & IW3>IW1 & IW1>IW2, -40, IF(IW3>IW4 & IW4>IW1 & IW1>IW2, -30, IF(IW2>IW4 & IW4>IW3 & IW3>IW1 | IW3>IW2 & IW2>IW4 & IW4>IW1 | IW4>IW1 & IW1>IW3 & IW3>IW2 | IW4>IW2 & IW2>IW1 & IW1>IW3, -20, IF(IW2>IW3 & IW3>IW4 & IW4>IW1 | IW4>IW1 & IW1>IW2 & IW2>IW3, -10, 0)))));IWCondition2.Name = "IWCondition2";
            // Group J scores, used by the top row BR1 through JTT and JWT.
            FormulaData JDCondition1 = IF(JD1>JD2 & JD2>JD3 & JD3>JD4, 5, IF(JD1>JD2 & JD2>JD4 & JD4>JD3 | JD1>JD3 & JD3>JD2 & JD2>JD4 | JD2>JD1 & JD1>JD3 & JD3>JD4, 4, IF(JD2>JD1 & JD1>JD4 & JD4>JD3, 3, IF(JD1>JD3 & JD3>JD4 & JD4>JD2 | JD1>JD4 & JD4>JD2 & JD2>JD3 | JD2>JD3 & JD3>JD1 & JD1>JD4 | JD3>JD1 & JD1>JD2 & JD2>JD4, 2, IF(JD1>JD4 & JD4>JD3 & JD3>JD2 | JD3>JD2 & JD2>JD1 & JD1>JD4, 1, 0)))));JDCondition1.Name = "JDCondition1";
            FormulaData JDCondition2 = IF(JD4>JD3 & JD3>JD2 & JD2>JD1, -5, IF(JD3>JD4 & JD4>JD2 & JD2>JD1 | JD4>JD2 & JD2>JD3 & JD3>JD1 | JD4>JD3 & JD3>JD1 & JD1>JD2, -4, IF(JD3>JD4 & JD4>JD1 & JD1>JD2, -3, IF(JD2>JD4 & JD4>JD3 & JD3>JD1 | JD3>JD2 & JD2>JD4 & JD4>JD1 | JD4>JD1 & JD1>JD3 & JD3>JD2 | JD4>JD2 & JD2>JD1 & JD1>JD3, -2, IF(JD2>JD3 & JD3>JD4 & JD4>JD1 | JD4>JD1 & JD1>JD2 & JD2>JD3, -1, 0)))));JDCondition2.Name = "JDCondition2";
            FormulaData JWCondition1 = IF(JW1>JW2 & JW2>JW3 & JW3>JW4, 50, IF(JW1>JW2 & JW2>JW4 & JW4>JW3 | JW1>JW3 & JW3>JW2 & JW2>JW4 | JW2>JW1 & JW1>JW3 & JW3>JW4, 40, IF(JW2>JW1 & JW1>JW4 & JW4>JW3, 30, IF(JW1>JW3 & JW3>JW4 & JW4>JW2 | JW1>JW4 & JW4>JW2 & JW2>JW3 | JW2>JW3 & JW3>JW1 & JW1>JW4 | JW3>JW1 & JW1>JW2 & JW2>JW4, 20, IF(JW1>JW4 & JW4>JW3 & JW3>JW2 | JW3>JW2 & JW2>JW1 & JW1>JW4, 10, 0)))));JWCondition1.Name = "JWCondition1";
            FormulaData JWCondition2 = IF(JW4>JW3 & JW3>JW2 & JW2>JW1, -50, IF(JW3>JW4 & JW4>JW2 & JW2>JW1 | JW4>JW2 & JW2>JW3 & JW3>JW1 | JW4>JW3 & JW3>JW1 & JW1>JW2, -40, IF(JW3>JW4 & JW4>JW1 & JW1>JW2, -30, IF(JW2>JW4 & JW4>JW3 & JW3>JW1 | JW3>JW2 & JW2>JW4 & JW4>JW1 | JW4>JW1 & JW1>JW3 & JW3>JW2 | JW4>JW2 & JW2>JW1 & JW1>JW3, -20, IF(JW2>JW3 & JW3>JW4 & JW4>JW1 | JW4>JW1 & JW1>JW2 & JW2>JW3, -10, 0)))));JWCondition2.Name = "JWCondition2";
            // WT holds the W score alone. Since it is a multiple of ten and a D score stays within
            // -5..5, the two parts of TT can be read apart: W 40 with D -2 gives TT 38.
            FormulaData WT = WCondition1 + WCondition2;WT.Name = "WT";
            // TT equals WT plus the D score, so TT >= WT holds exactly when DCondition1 +
            // DCondition2 is zero or positive. Every TT-versus-WT test below therefore follows the
            // D order of its group. When D1..D4 contain a tie the D score is 0 and TT equals WT,
            // which lands on the >= side.
            FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2;TT.Name = "TT";
            FormulaData BWT = BWCondition1 + BWCondition2;BWT.Name = "BWT";
            FormulaData BTT = BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2;BTT.Name = "BTT";
            FormulaData CWT = CWCondition1 + CWCondition2;CWT.Name = "CWT";
            FormulaData CTT = CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2;CTT.Name = "CTT";
            FormulaData DWT = DWCondition1 + DWCondition2;DWT.Name = "DWT";
            FormulaData DTT = DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2;DTT.Name = "DTT";
            FormulaData EWT = EWCondition1 + EWCondition2;EWT.Name = "EWT";
            FormulaData ETT = EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2;ETT.Name = "ETT";
            FormulaData FWT = FWCondition1 + FWCondition2;FWT.Name = "FWT";
            FormulaData FTT = FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2;FTT.Name = "FTT";
            FormulaData GWT = GWCondition1 + GWCondition2;GWT.Name = "GWT";
            FormulaData GTT = GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2;GTT.Name = "GTT";
            FormulaData HWT = HWCondition1 + HWCondition2;HWT.Name = "HWT";
            FormulaData HTT = HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2;HTT.Name = "HTT";
            FormulaData IWT = IWCondition1 + IWCondition2;IWT.Name = "IWT";
            FormulaData ITT = IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2;ITT.Name = "ITT";
            FormulaData JWT = JWCondition1 + JWCondition2;JWT.Name = "JWT";
            FormulaData JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2;JTT.Name = "JTT";
            // Averages the ten group TT values by summing and dividing by 10. TTTotal minus
            // WTTotal equals the sum of the ten D scores divided by 10. Example: six groups at +1
            // and two at -4 sum to -2, so TTTotal is 0.2 below WTTotal.
            FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT)/10;TTTotal.Name = "TTTotal";
            // Averages the ten W-only scores the same way. Each WT lies in -50..50, so the average
            // does too.
            FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT)/10;WTTotal.Name = "WTTotal";
            // A1 to A10 are 1 where a group's TT is at least its WT and 0 otherwise, and A11 does
            // the same for the averaged totals. They hold the same tests that choose the fills of
            // the rows below.
            FormulaData A1 = IF(TT >= WT, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(BTT >= BWT, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(CTT >= CWT, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(DTT >= DWT, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(ETT >= EWT, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(FTT >= FWT, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(GTT >= GWT, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(HTT >= HWT, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(ITT >= IWT, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(JTT >= JWT, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(TTTotal >= WTTotal, 1, 0); A11.Name = "A11";
            // Band levels follow from these three values: BandWidth = (highest - lowest) / width =
            // (22 - 0) / 11 = 2.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 22; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest)/width; BandWidth.Name = "BandWidth";
            // Each band lies one BandWidth below the last: band1 = 20, band2 = 18, and so on down
            // to band11 = 0 and band12 = -2. Row BRn lies between band n and band n+1, so the
            // eleven rows span 20 down to -2.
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
            // Top row BR1 shows group J between band1 (20) and band2 (18). The condition only
            // decides which of the two levels is called track1. For JTT >= JWT track1 is 20,
            // otherwise 18.
            FormulaData track1_BR1 = IF(JTT >= JWT, band1, band2); track1_BR1.Name = "track1_BR1";track1_BR1.SetAttrs("Width2,ColorBlack");
            // Always takes the level track1 did not, so on every bar the pair is 18 and 20. The
            // two lines stay fixed while only the fill beneath them changes.
            FormulaData track2_BR1 = IF(JTT >= JWT, band2, band1); track2_BR1.Name = "track2_BR1";track2_BR1.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR1, false);
            SETTEXTVISIBLE(track2_BR1, false);
            // Fills between the two tracks on bars where JTT >= JWT, which by the TT = WT + D
            // score rule means J's D score is zero or positive.
            FormulaData BR1 = FILLRGN(JTT >= JWT, track1_BR1, track2_BR1); BR1.SetAttrs("Brush#FF0000FF");
            // The complementary test JTT < JWT, so on any bar one of the two fills of this row
            // applies, each with its own brush.
            FormulaData ElseBR1 = FILLRGN(JTT < JWT, track1_BR1, track2_BR1); ElseBR1.SetAttrs("Brush#FFFF0000");
            FormulaData track1_BR2 = IF(ITT >= IWT, band2, band3); track1_BR2.Name = "track1_BR2";track1_BR2.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR2 = IF(ITT >= IWT, band3, band2); track2_BR2.Name = "track2_BR2";track2_BR2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR2, false);
            SETTEXTVISIBLE(track2_BR2, false);
            FormulaData BR2 = FILLRGN(ITT >= IWT, track1_BR2, track2_BR2); BR2.SetAttrs("Brush#FF0000FF");
            FormulaData ElseBR2 = FILLRGN(ITT < IWT, track1_BR2, track2_BR2); ElseBR2.SetAttrs("Brush#FFFF0000");
            // Row BR3: group H between band3 (16) and band4 (14).
            FormulaData track1_BR3 = IF(HTT >= HWT, band3, band4); track1_BR3.Name = "track1_BR3";track1_BR3.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR3 = IF(HTT >= HWT, band4, band3); track2_BR3.Name = "track2_BR3";track2_BR3.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR3, false);
            SETTEXTVISIBLE(track2_BR3, false);
            FormulaData BR3 = FILLRGN(HTT >= HWT, track1_BR3, track2_BR3); BR3.SetAttrs("Brush#FF0000FF");
            FormulaData ElseBR3 = FILLRGN(HTT < HWT, track1_BR3, track2_BR3); ElseBR3.SetAttrs("Brush#FFFF0000");
            // Row BR4: group G between band4 (14) and band5 (12).
            FormulaData track1_BR4 = IF(GTT >= GWT, band4, band5); track1_BR4.Name = "track1_BR4";track1_BR4.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR4 = IF(GTT >= GWT, band5, band4); track2_BR4.Name = "track2_BR4";track2_BR4.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR4, false);
            SETTEXTVISIBLE(track2_BR4, false);
            FormulaData BR4 = FILLRGN(GTT >= GWT, track1_BR4, track2_BR4); BR4.SetAttrs("Brush#FF0000FF");
            FormulaData ElseBR4 = FILLRGN(GTT < GWT, track1_BR4, track2_BR4); ElseBR4.SetAttrs("Brush#FFFF0000");
            // Row BR5: group F between band5 (12) and band6 (10). It is the last row using the
            // first pair of brush values.
            FormulaData track1_BR5 = IF(FTT >= FWT, band5, band6); track1_BR5.Name = "track1_BR5";track1_BR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR5 = IF(FTT >= FWT, band6, band5); track2_BR5.Name = "track2_BR5";track2_BR5.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR5, false);
            SETTEXTVISIBLE(track2_BR5, false);
            FormulaData BR5 = FILLRGN(FTT >= FWT, track1_BR5, track2_BR5); BR5.SetAttrs("Brush#FF0000FF");
            FormulaData ElseBR5 = FILLRGN(FTT < FWT, track1_BR5, track2_BR5); ElseBR5.SetAttrs("Brush#FFFF0000");
            // Row BR6: group E between band6 (10) and band7 (8).
            FormulaData track1_BR6 = IF(ETT >= EWT, band6, band7); track1_BR6.Name = "track1_BR6";track1_BR6.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR6 = IF(ETT >= EWT, band7, band6); track2_BR6.Name = "track2_BR6";track2_BR6.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR6, false);
            SETTEXTVISIBLE(track2_BR6, false);
            // From this row through BR10, the true and false fills use a second pair of brush
            // values, unlike rows BR1 to BR5.
            FormulaData BR6 = FILLRGN(ETT >= EWT, track1_BR6, track2_BR6); BR6.SetAttrs("Brush#FF00FFFF");
            FormulaData ElseBR6 = FILLRGN(ETT < EWT, track1_BR6, track2_BR6); ElseBR6.SetAttrs("Brush#FFFF00FF");
            // Row BR7: group D between band7 (8) and band8 (6).
            FormulaData track1_BR7 = IF(DTT >= DWT, band7, band8); track1_BR7.Name = "track1_BR7";track1_BR7.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR7 = IF(DTT >= DWT, band8, band7); track2_BR7.Name = "track2_BR7";track2_BR7.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR7, false);
            SETTEXTVISIBLE(track2_BR7, false);
            FormulaData BR7 = FILLRGN(DTT >= DWT, track1_BR7, track2_BR7); BR7.SetAttrs("Brush#FF00FFFF");
            FormulaData ElseBR7 = FILLRGN(DTT < DWT, track1_BR7, track2_BR7); ElseBR7.SetAttrs("Brush#FFFF00FF");
            // Row BR8: group C between band8 (6) and band9 (4).
            FormulaData track1_BR8 = IF(CTT >= CWT, band8, band9); track1_BR8.Name = "track1_BR8";track1_BR8.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR8 = IF(CTT >= CWT, band9, band8); track2_BR8.Name = "track2_BR8";track2_BR8.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR8, false);
            SETTEXTVISIBLE(track2_BR8, false);
            FormulaData BR8 = FILLRGN(CTT >= CWT, track1_BR8, track2_BR8); BR8.SetAttrs("Brush#FF00FFFF");
            FormulaData ElseBR8 = FILLRGN(CTT < CWT, track1_BR8, track2_BR8); ElseBR8.SetAttrs("Brush#FFFF00FF");
            // Row BR9: group B between band9 (4) and band10 (2).
            FormulaData track1_BR9 = IF(BTT >= BWT, band9, band10); track1_BR9.Name = "track1_BR9";track1_BR9.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR9 = IF(BTT >= BWT, band10, band9); track2_BR9.Name = "track2_BR9";track2_BR9.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR9, false);
            SETTEXTVISIBLE(track2_BR9, false);
            FormulaData BR9 = FILLRGN(BTT >= BWT, track1_BR9, track2_BR9); BR9.SetAttrs("Brush#FF00FFFF");
            FormulaData ElseBR9 = FILLRGN(BTT < BWT, track1_BR9, track2_BR9); ElseBR9.SetAttrs("Brush#FFFF00FF");
            // Row BR10: the first group, TT against WT, between band10 (2) and band11 (0). Its D
            // periods are 3, 6, 9 and 12, the shortest on the chart.
            FormulaData track1_BR10 = IF(TT >= WT, band10, band11); track1_BR10.Name = "track1_BR10";track1_BR10.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR10 = IF(TT >= WT, band11, band10); track2_BR10.Name = "track2_BR10";track2_BR10.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR10, false);
            SETTEXTVISIBLE(track2_BR10, false);
            FormulaData BR10 = FILLRGN(TT >= WT, track1_BR10, track2_BR10); BR10.SetAttrs("Brush#FF00FFFF");
            FormulaData ElseBR10 = FILLRGN(TT < WT, track1_BR10, track2_BR10); ElseBR10.SetAttrs("Brush#FFFF00FF");
            // Summary row BR11 sits between band11 (0) and band12 (-2) and compares the averaged
            // totals. It therefore follows the sign of the summed D scores of all ten groups, not
            // any single group.
            FormulaData track1_BR11 = IF(TTTotal >= WTTotal, band11, band12); track1_BR11.Name = "track1_BR11";track1_BR11.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR11 = IF(TTTotal >= WTTotal, band12, band11); track2_BR11.Name = "track2_BR11";track2_BR11.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR11, false);
            SETTEXTVISIBLE(track2_BR11, false);
            // The summary row's true fill uses a third brush value. Its false fill reuses the
            // value from rows BR1 to BR5.
            FormulaData BR11 = FILLRGN(TTTotal >= WTTotal, track1_BR11, track2_BR11); BR11.SetAttrs("Brush#FF00FF00");
            FormulaData ElseBR11 = FILLRGN(TTTotal < WTTotal, track1_BR11, track2_BR11); ElseBR11.SetAttrs("Brush#FFFF0000");
            // Returns 44 series, four per row from BR1 down to BR11: track1, track2, the true fill
            // and the false fill. Filters, order scores, group sums and A flags are not in the
            // package. Adding a row means appending its four series here as well.
            return new FormulaPackage(new FormulaData[]{track1_BR1,track2_BR1,BR1,ElseBR1,track1_BR2,track2_BR2,BR2,ElseBR2,track1_BR3,track2_BR3,BR3,ElseBR3,track1_BR4,track2_BR4,BR4,ElseBR4,track1_BR5,track2_BR5,BR5,ElseBR5,track1_BR6,track2_BR6,BR6,ElseBR6,track1_BR7,track2_BR7,BR7,ElseBR7,track1_BR8,track2_BR8,BR8,ElseBR8,track1_BR9,track2_BR9,BR9,ElseBR9,track1_BR10,track2_BR10,BR10,ElseBR10,track1_BR11,track2_BR11,BR11,ElseBR11}, "");
        }

        /// <summary>
        /// Supplies the name text Rank for the formula.
        /// </summary>
        public override string LongName {
            get { return "Rank"; }
        }
        /// <summary>
        /// Returns an empty string, so no description text is supplied.
        /// </summary>
        public override string Description {
            get { return ""; }
        }
    }
}
