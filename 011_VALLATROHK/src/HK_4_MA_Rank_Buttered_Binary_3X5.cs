/*
 * Builds an 11-row stacked ribbon display from twenty-four two-pole Butterworth filters of each
 * bar's open-close midpoint. The filters are split into ten overlapping groups, each pairing four
 * shorter periods with four longer periods. Nested IF ladders turn the order of each foursome into
 * a signed score that never falls as more pairs have the shorter period's value above the
 * longer's. For each group, whether the short-set score is zero or above picks which of two
 * brushes fills that group's row, and a last row does the same for the ten groups' average. Run
 * does all of this in one pass and returns the row tracks and fills, top row first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the "HK" category; the formula takes no parameters of its own and derives
    /// its series from the opens and closes of the provider handed to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_MA_Rank_Buttered_Binary_3X5 : FormulaBase
    {
        /// <summary>
        /// Parameterless constructor that only calls the base; the class declares no fields, so
        /// every intermediate series lives as a local inside Run.
        /// </summary>
        public HK_4_MA_Rank_Buttered_Binary_3X5()
            : base(){}

        /// <summary>
        /// Straight-line code with no C# loops or branches: all per-bar choices are made by the
        /// library's IF and FILLRGN series functions, so changing a period, a score or a row means
        /// editing series expressions rather than control flow.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored at the start of every call, before OPEN and CLOSE are first
            // read below.
            DataProvider = DP;

            // variable definition
            FormulaData butt1 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 3)); butt1.Name = "Butt1";
            // Each filter smooths the bar midpoint (OPEN + CLOSE) / 2, e.g. open 100 and close 104
            // give 102, with the period given as the second argument; Butt1 above uses 3, and from
            // there the period rises by 3 per filter up to 39 at Butt13.
            FormulaData butt2 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 6)); butt2.Name = "Butt2";
            FormulaData butt3 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 9)); butt3.Name = "Butt3";
            FormulaData butt4 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 12)); butt4.Name = "Butt4";
            FormulaData butt5 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 15)); butt5.Name = "Butt5";
            FormulaData butt6 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 18)); butt6.Name = "Butt6";
            FormulaData butt7 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 21)); butt7.Name = "Butt7";
            FormulaData butt8 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 24)); butt8.Name = "Butt8";
            FormulaData butt9 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 27)); butt9.Name = "Butt9";
            FormulaData butt10 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 30)); butt10.Name = "Butt10";
            FormulaData butt11 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 33)); butt11.Name = "Butt11";
            FormulaData butt12 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 36)); butt12.Name = "Butt12";
            FormulaData butt13 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 39)); butt13.Name = "Butt13";
            // From Butt14 the step widens to 15, giving 45, 60, ... 195 for Butt14 through Butt24,
            // so Butt13 (39) and Butt14 (45) are 6 apart.
            FormulaData butt14 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 45)); butt14.Name = "Butt14";
            FormulaData butt15 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 60)); butt15.Name = "Butt15";
            FormulaData butt16 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 75)); butt16.Name = "Butt16";
            FormulaData butt17 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 90)); butt17.Name = "Butt17";
            FormulaData butt18 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 105)); butt18.Name = "Butt18";
            FormulaData butt19 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 120)); butt19.Name = "Butt19";
            FormulaData butt20 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 135)); butt20.Name = "Butt20";
            FormulaData butt21 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 150)); butt21.Name = "Butt21";
            FormulaData butt22 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 165)); butt22.Name = "Butt22";
            FormulaData butt23 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 180)); butt23.Name = "Butt23";
            FormulaData butt24 = (BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 195)); butt24.Name = "Butt24";

            // Group one: D1..D4 are Butt1..Butt4 (periods 3, 6, 9, 12) and W1..W4 are Butt5,
            // Butt10, Butt14, Butt15 (15, 30, 45, 60). In every group index 1 has the shortest
            // period and 4 the longest, which the order scores rely on. A filter can serve several
            // groups under different names: Butt10 is W2 here and also BW1, GD4, HD3, ID2 and JD1.
            FormulaData D1 = butt1.Clone(); D1.Name = "D1";
            FormulaData W1 = butt5.Clone(); W1.Name = "W1";
            FormulaData D2 = butt2.Clone(); D2.Name = "D2";
            FormulaData W2 = butt10.Clone(); W2.Name = "W2";
            FormulaData D3 = butt3.Clone(); D3.Name = "D3";
            FormulaData W3 = butt14.Clone(); W3.Name = "W3";
            FormulaData D4 = butt4.Clone(); D4.Name = "D4";
            FormulaData W4 = butt15.Clone(); W4.Name = "W4";
            // Group B moves the short set one filter along, Butt2..Butt5 (6, 9, 12, 15), and the
            // long set to Butt10, Butt14, Butt15, Butt16 (30, 45, 60, 75), i.e. group one's W2..W4
            // plus the next filter.
            FormulaData BD1 = butt2.Clone(); BD1.Name = "BD1";
            FormulaData BW1 = butt10.Clone(); BW1.Name = "BW1";
            FormulaData BD2 = butt3.Clone(); BD2.Name = "BD2";
            FormulaData BW2 = butt14.Clone(); BW2.Name = "BW2";
            FormulaData BD3 = butt4.Clone(); BD3.Name = "BD3";
            FormulaData BW3 = butt15.Clone(); BW3.Name = "BW3";
            FormulaData BD4 = butt5.Clone(); BD4.Name = "BD4";
            FormulaData BW4 = butt16.Clone(); BW4.Name = "BW4";
            // Group C: short set Butt3..Butt6 (9, 12, 15, 18), long set Butt14..Butt17 (45, 60,
            // 75, 90). From here to group J both sets advance by exactly one filter per group.
            FormulaData CD1 = butt3.Clone(); CD1.Name = "CD1";
            FormulaData CW1 = butt14.Clone(); CW1.Name = "CW1";
            FormulaData CD2 = butt4.Clone(); CD2.Name = "CD2";
            FormulaData CW2 = butt15.Clone(); CW2.Name = "CW2";
            FormulaData CD3 = butt5.Clone(); CD3.Name = "CD3";
            FormulaData CW3 = butt16.Clone(); CW3.Name = "CW3";
            FormulaData CD4 = butt6.Clone(); CD4.Name = "CD4";
            FormulaData CW4 = butt17.Clone(); CW4.Name = "CW4";
            // Group D: short set Butt4..Butt7 (12, 15, 18, 21), long set Butt15..Butt18 (60, 75,
            // 90, 105).
            FormulaData DD1 = butt4.Clone(); DD1.Name = "DD1";
            FormulaData DW1 = butt15.Clone(); DW1.Name = "DW1";
            FormulaData DD2 = butt5.Clone(); DD2.Name = "DD2";
            FormulaData DW2 = butt16.Clone(); DW2.Name = "DW2";
            FormulaData DD3 = butt6.Clone(); DD3.Name = "DD3";
            FormulaData DW3 = butt17.Clone(); DW3.Name = "DW3";
            FormulaData DD4 = butt7.Clone(); DD4.Name = "DD4";
            FormulaData DW4 = butt18.Clone(); DW4.Name = "DW4";
            // Group E: short set Butt5..Butt8 (15, 18, 21, 24), long set Butt16..Butt19 (75, 90,
            // 105, 120); ED1 is the same period-15 filter that is W1 in group one.
            FormulaData ED1 = butt5.Clone(); ED1.Name = "ED1";
            FormulaData EW1 = butt16.Clone(); EW1.Name = "EW1";
            FormulaData ED2 = butt6.Clone(); ED2.Name = "ED2";
            FormulaData EW2 = butt17.Clone(); EW2.Name = "EW2";
            FormulaData ED3 = butt7.Clone(); ED3.Name = "ED3";
            FormulaData EW3 = butt18.Clone(); EW3.Name = "EW3";
            FormulaData ED4 = butt8.Clone(); ED4.Name = "ED4";
            FormulaData EW4 = butt19.Clone(); EW4.Name = "EW4";
            // Group F: short set Butt6..Butt9 (18, 21, 24, 27), long set Butt17..Butt20 (90, 105,
            // 120, 135).
            FormulaData FD1 = butt6.Clone(); FD1.Name = "FD1";
            FormulaData FW1 = butt17.Clone(); FW1.Name = "FW1";
            FormulaData FD2 = butt7.Clone(); FD2.Name = "FD2";
            FormulaData FW2 = butt18.Clone(); FW2.Name = "FW2";
            FormulaData FD3 = butt8.Clone(); FD3.Name = "FD3";
            FormulaData FW3 = butt19.Clone(); FW3.Name = "FW3";
            FormulaData FD4 = butt9.Clone(); FD4.Name = "FD4";
            FormulaData FW4 = butt20.Clone(); FW4.Name = "FW4";
            // Group G: short set Butt7..Butt10 (21, 24, 27, 30), long set Butt18..Butt21 (105,
            // 120, 135, 150); GD4 is the period-30 filter used as a long-set member in groups one
            // and B.
            FormulaData GD1 = butt7.Clone(); GD1.Name = "GD1";
            FormulaData GW1 = butt18.Clone(); GW1.Name = "GW1";
            FormulaData GD2 = butt8.Clone(); GD2.Name = "GD2";
            FormulaData GW2 = butt19.Clone(); GW2.Name = "GW2";
            FormulaData GD3 = butt9.Clone(); GD3.Name = "GD3";
            FormulaData GW3 = butt20.Clone(); GW3.Name = "GW3";
            FormulaData GD4 = butt10.Clone(); GD4.Name = "GD4";
            FormulaData GW4 = butt21.Clone(); GW4.Name = "GW4";
            // Group H: short set Butt8..Butt11 (24, 27, 30, 33), long set Butt19..Butt22 (120,
            // 135, 150, 165).
            FormulaData HD1 = butt8.Clone(); HD1.Name = "HD1";
            FormulaData HW1 = butt19.Clone(); HW1.Name = "HW1";
            FormulaData HD2 = butt9.Clone(); HD2.Name = "HD2";
            FormulaData HW2 = butt20.Clone(); HW2.Name = "HW2";
            FormulaData HD3 = butt10.Clone(); HD3.Name = "HD3";
            FormulaData HW3 = butt21.Clone(); HW3.Name = "HW3";
            FormulaData HD4 = butt11.Clone(); HD4.Name = "HD4";
            FormulaData HW4 = butt22.Clone(); HW4.Name = "HW4";
            // Group I: short set Butt9..Butt12 (27, 30, 33, 36), long set Butt20..Butt23 (135,
            // 150, 165, 180).
            FormulaData ID1 = butt9.Clone(); ID1.Name = "ID1";
            FormulaData IW1 = butt20.Clone(); IW1.Name = "IW1";
            FormulaData ID2 = butt10.Clone(); ID2.Name = "ID2";
            FormulaData IW2 = butt21.Clone(); IW2.Name = "IW2";
            FormulaData ID3 = butt11.Clone(); ID3.Name = "ID3";
            FormulaData IW3 = butt22.Clone(); IW3.Name = "IW3";
            FormulaData ID4 = butt12.Clone(); ID4.Name = "ID4";
            FormulaData IW4 = butt23.Clone(); IW4.Name = "IW4";
            // Group J: short set Butt10..Butt13 (30, 33, 36, 39), long set Butt21..Butt24 (150,
            // 165, 180, 195); Butt13 and Butt24 are used only here, as JD4 and JW4.
            FormulaData JD1 = butt10.Clone(); JD1.Name = "JD1";
            FormulaData JW1 = butt21.Clone(); JW1.Name = "JW1";
            FormulaData JD2 = butt11.Clone(); JD2.Name = "JD2";
            FormulaData JW2 = butt22.Clone(); JW2.Name = "JW2";
            FormulaData JD3 = butt12.Clone(); JD3.Name = "JD3";
            FormulaData JW3 = butt23.Clone(); JW3.Name = "JW3";
            FormulaData JD4 = butt13.Clone(); JD4.Name = "JD4";
            FormulaData JW4 = butt24.Clone(); JW4.Name = "JW4";

            // Scores D1..D4 by how many pairs (i < j) have Di above Dj: all six (D1 > D2 > D3 >
            // D4) give 5; the three orders with five give 4; of the five orders with four, D2 > D1
            // > D4 > D3 gives 3 and the other four give 2; two of the six orders with three give
            // 1. Anything else falls through to 0, including any tie, since every branch is a
            // strict chain of all four. C# binds & tighter than |, so each | separates whole
            // three-comparison chains.
            FormulaData DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5,
                                        IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4,
                                        IF(D2 > D1 & D1 > D4 & D4 > D3,3,
                                        IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4,2,
                                        IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4,1, 
                                        0)))));DCondition1.Name = "DCondition1";

            // Negative mirror of DCondition1: reversing an order scored +n there scores -n here,
            // e.g. D1 > D4 > D3 > D2 gives +1 there and D2 > D3 > D4 > D1 gives -1 here. The two
            // ladders test disjoint orders, so at most one is nonzero and their sum lies in -5..5;
            // D2 > D4 > D1 > D3 and its reverse D3 > D1 > D4 > D2 match neither and sum to 0.
            FormulaData DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5,
                                        IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4,
                                        IF(D3 > D4 & D4 > D1 & D1 > D2, -3,
                                        IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2,
                                        IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1,
                                        0)))));DCondition2.Name = "DCondition2";

            // Same order ladder as DCondition1 applied to W1..W4, with every score multiplied by
            // ten (50 down to 10), e.g. W2 > W1 > W4 > W3 gives 30 where the D ladder would give
            // 3.
            FormulaData WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50,
                                        IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40,
                                        IF(W2 > W1 & W1 > W4 & W4 > W3, 30,
                                        IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20,
                                        IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10,
                                        0)))));WCondition1.Name = "WCondition1";

            // Negative mirror of WCondition1, from -50 when W4 > W3 > W2 > W1 to -10; as with the
            // D pair, at most one of the two W ladders is nonzero, so WT below is a multiple of 10
            // in -50..50.
            FormulaData WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50,
                                        IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40,
                                        IF(W3 > W4 & W4 > W1 & W1 > W2, -30,
                                        IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20,
                                        IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10,
                                        0)))));WCondition2.Name = "WCondition2";

            // Group B short-set ladder (periods 6 to 15), scored 5 down to 1 exactly as
            // DCondition1; ties among BD1..BD4 give 0.
            FormulaData BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5,
                                        IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4,
                                        IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3,3,
                                        IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2,
                                        IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1,
                                        0)))));BDCondition1.Name = "BDCondition1";

            // Group B negative short-set mirror: -5 when the values rise strictly from BD1 to BD4,
            // down to -1 for the two mirrored three-pair orders.
            FormulaData BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5,
                                        IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4,
                                        IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3,
                                        IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2,
                                        IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1,
                                        0)))));BDCondition2.Name = "BDCondition2";

            // Group B long-set ladder (periods 30 to 75), scored in tens like WCondition1.
            FormulaData BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50,
                                        IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40,
                                        IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30,
                                        IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20,
                                        IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10,
                                        0)))));BWCondition1.Name = "BWCondition1";

            // Group B negative long-set ladder, -50 to -10; with BWCondition1 it forms BWT.
            FormulaData BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50,
                                        IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40,
                                        IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30,
                                        IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20,
                                        IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10,
                                        0)))));BWCondition2.Name = "BWCondition2";

            // Group C short-set ladder (periods 9 to 18), e.g. CD2 > CD1 > CD4 > CD3 scores 3.
            FormulaData CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5,
                                        IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4,
                                        IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3,3,
                                        IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2,
                                        IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1,
                                        0)))));CDCondition1.Name = "CDCondition1";

            // Group C negative mirror; CD3 > CD4 > CD1 > CD2, the reverse of the +3 order, scores
            // -3.
            FormulaData CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5,
                                        IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4,
                                        IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3,
                                        IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2,
                                        IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1,
                                        0)))));CDCondition2.Name = "CDCondition2";

            // Group C long-set ladder (periods 45 to 90) in tens, 50 for CW1 > CW2 > CW3 > CW4.
            FormulaData CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50,
                                        IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40,
                                        IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30,
                                        IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20,
                                        IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10,
                                        0)))));CWCondition1.Name = "CWCondition1";

            // Group C negative long-set ladder; it and CWCondition1 never both match, so CWT is
            // one of the two or 0.
            FormulaData CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50,
                                        IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40,
                                        IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30,
                                        IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20,
                                        IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10,
                                        0)))));CWCondition2.Name = "CWCondition2";

            // Group D short-set ladder (periods 12 to 21), same 5-to-1 scale as DCondition1.
            FormulaData DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5,
                                        IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4,
                                        IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3,3,
                                        IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2,
                                        IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1,
                                        0)))));DDCondition1.Name = "DDCondition1";

            // Group D negative mirror, -5 for DD4 > DD3 > DD2 > DD1.
            FormulaData DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5,
                                        IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4,
                                        IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3,
                                        IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2,
                                        IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1,
                                        0)))));DDCondition2.Name = "DDCondition2";

            // Group D long-set ladder (periods 60 to 105) in tens.
            FormulaData DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50,
                                        IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40,
                                        IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30,
                                        IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20,
                                        IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10,
                                        0)))));DWCondition1.Name = "DWCondition1";

            // Group D negative long-set ladder, -50 to -10.
            FormulaData DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50,
                                        IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40,
                                        IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30,
                                        IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20,
                                        IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10,
                                        0)))));DWCondition2.Name = "DWCondition2";

            // Group E short-set ladder (periods 15 to 24); a flat stretch where two filters are
            // equal scores 0 here and in EDCondition2.
            FormulaData EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5,
                                        IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4,
                                        IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3,3,
                                        IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2,
                                        IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1,
                                        0)))));EDCondition1.Name = "EDCondition1";

            // Group E negative short-set mirror.
            FormulaData EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5,
                                        IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4,
                                        IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3,
                                        IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2,
                                        IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1,
                                        0)))));EDCondition2.Name = "EDCondition2";

            // Group E long-set ladder (periods 75 to 120) in tens.
            FormulaData EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50,
                                        IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40,
                                        IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30,
                                        IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20,
                                        IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10,
                                        0)))));EWCondition1.Name = "EWCondition1";

            // Group E negative long-set ladder.
            FormulaData EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50,
                                        IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40,
                                        IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30,
                                        IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20,
                                        IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10,
                                        0)))));EWCondition2.Name = "EWCondition2";

            // Group F short-set ladder (periods 18 to 27), scored 5 to 1.
            FormulaData FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5,
                                        IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4,
                                        IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3,3,
                                        IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2,
                                        IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1,
                                        0)))));FDCondition1.Name = "FDCondition1";

            // Group F negative mirror, -5 to -1.
            FormulaData FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5,
                                        IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4,
                                        IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3,
                                        IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2,
                                        IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1,
                                        0)))));FDCondition2.Name = "FDCondition2";

            // Group F long-set ladder (periods 90 to 135) in tens.
            FormulaData FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50,
                                        IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40,
                                        IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30,
                                        IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20,
                                        IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10,
                                        0)))));FWCondition1.Name = "FWCondition1";

            // Group F negative long-set ladder.
            FormulaData FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50,
                                        IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40,
                                        IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30,
                                        IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20,
                                        IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10,
                                        0)))));FWCondition2.Name = "FWCondition2";

            // Group G short-set ladder (periods 21 to 30).
            FormulaData GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5,
                                        IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4,
                                        IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3,3,
                                        IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2,
                                        IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1,
                                        0)))));GDCondition1.Name = "GDCondition1";

            // Group G negative short-set mirror.
            FormulaData GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5,
                                        IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4,
                                        IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3,
                                        IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2,
                                        IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1,
                                        0)))));GDCondition2.Name = "GDCondition2";

            // Group G long-set ladder (periods 105 to 150) in tens.
            FormulaData GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50,
                                        IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40,
                                        IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30,
                                        IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20,
                                        IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10,
                                        0)))));GWCondition1.Name = "GWCondition1";

            // Group G negative long-set ladder.
            FormulaData GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50,
                                        IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40,
                                        IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30,
                                        IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20,
                                        IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10,
                                        0)))));GWCondition2.Name = "GWCondition2";

            // Group H short-set ladder (periods 24 to 33).
            FormulaData HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5,
                                        IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4,
                                        IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3,3,
                                        IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2,
                                        IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1,
                                        0)))));HDCondition1.Name = "HDCondition1";

            // Group H negative short-set mirror.
            FormulaData HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5,
                                        IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4,
                                        IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3,
                                        IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2,
                                        IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1,
                                        0)))));HDCondition2.Name = "HDCondition2";

            // Group H long-set ladder (periods 120 to 165) in tens.
            FormulaData HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50,
                                        IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40,
                                        IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30,
                                        IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20,
                                        IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10,
                                        0)))));HWCondition1.Name = "HWCondition1";

            // Group H negative long-set ladder.
            FormulaData HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50,
                                        IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40,
                                        IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30,
                                        IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20,
                                        IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10,
                                        0)))));HWCondition2.Name = "HWCondition2";

            FormulaData IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5,
                                        IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4,
                                        IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3,3,
                                        IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2,
                                        IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1,
                                        0)))));IDCondition1.Name = "IDCondition1";

            FormulaData IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5,
                                        IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4,
                                        IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3,
                                        IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2,
                                        IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1,
                                        0)))));IDCondition2.Name = "IDCondition2";

            FormulaData IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50,
                                        IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40,
                                        IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30,
                                        IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20,
                                        IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10,
                                        0)))));IWCondition1.Name = "IWCondition1";

            FormulaData IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50,
                                        IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40,
                                        IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30,
                                        IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20,
                                        IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10,
                                        0)))));IWCondition2.Name = "IWCondition2";

            // Group J short-set ladder (periods 30 to 39), the longest short set.
            FormulaData JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5,
                                        IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4,
                                        IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3,3,
                                        IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2,
                                        IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1,
                                        0)))));JDCondition1.Name = "JDCondition1";

            // Group J negative short-set mirror.
            FormulaData JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5,
                                        IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4,
                                        IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3,
                                        IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2,
                                        IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1,
                                        0)))));JDCondition2.Name = "JDCondition2";

            // Group J long-set ladder (periods 150 to 195) in tens.
            FormulaData JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50,
                                        IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40,
                                        IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30,
                                        IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20,
                                        IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10,
                                        0)))));JWCondition1.Name = "JWCondition1";

            // Group J negative long-set ladder; it feeds JWT, which drives the top row.
            FormulaData JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50,
                                        IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40,
                                        IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30,
                                        IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20,
                                        IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10,
                                        0)))));JWCondition2.Name = "JWCondition2";

            // Group one's long-set score alone, a multiple of 10 in -50..50.
            FormulaData WT = (WCondition1+WCondition2);WT.Name = "WT";
            // Adds the short-set score to WT, so TT - WT equals DCondition1 + DCondition2; e.g. WT
            // 40 with a short score of -2 gives TT 38, and the test TT >= WT used below then
            // fails.
            FormulaData TT = (WCondition1+WCondition2+DCondition1+DCondition2);TT.Name = "TT";
            // Groups B through J repeat the WT/TT pairing; in each, the TT value minus the WT
            // value is that group's short-set score alone.
            FormulaData BWT = (BWCondition1+BWCondition2);BWT.Name = "BWT";
            FormulaData BTT = (BWCondition1+BWCondition2+BDCondition1+BDCondition2);BTT.Name = "BTT";
            FormulaData CWT = (CWCondition1+CWCondition2);CWT.Name = "CWT";
            FormulaData CTT = (CWCondition1+CWCondition2+CDCondition1+CDCondition2);CTT.Name = "CTT";
            FormulaData DWT = (DWCondition1+DWCondition2);DWT.Name = "DWT";
            FormulaData DTT = (DWCondition1+DWCondition2+DDCondition1+DDCondition2);DTT.Name = "DTT";
            FormulaData EWT = (EWCondition1+EWCondition2);EWT.Name = "EWT";
            FormulaData ETT = (EWCondition1+EWCondition2+EDCondition1+EDCondition2);ETT.Name = "ETT";
            // FWT and FTT feed row 5 of the display.
            FormulaData FWT = (FWCondition1+FWCondition2);FWT.Name = "FWT";
            FormulaData FTT = (FWCondition1+FWCondition2+FDCondition1+FDCondition2);FTT.Name = "FTT";
            FormulaData GWT = (GWCondition1+GWCondition2);GWT.Name = "GWT";
            FormulaData GTT = (GWCondition1+GWCondition2+GDCondition1+GDCondition2);GTT.Name = "GTT";
            FormulaData HWT = (HWCondition1+HWCondition2);HWT.Name = "HWT";
            FormulaData HTT = (HWCondition1+HWCondition2+HDCondition1+HDCondition2);HTT.Name = "HTT";
            FormulaData IWT = (IWCondition1+IWCondition2);IWT.Name = "IWT";
            FormulaData ITT = (IWCondition1+IWCondition2+IDCondition1+IDCondition2);ITT.Name = "ITT";
            // JWT and JTT feed row 1, the top row.
            FormulaData JWT = (JWCondition1+JWCondition2);JWT.Name = "JWT";
            FormulaData JTT = (JWCondition1+JWCondition2+JDCondition1+JDCondition2);JTT.Name = "JTT";
            // Mean of the ten TT values; since each TT lies in -55..55, so does the mean.
            FormulaData TTTotal = ((TT+BTT+CTT+DTT+ETT+FTT+GTT+HTT+ITT+JTT)/10);TTTotal.Name = "TTTotal";
            // Mean of the ten WT values. TTTotal - WTTotal is the mean of the ten short-set
            // scores, so TTTotal >= WTTotal holds when those ten scores sum to zero or more,
            // whatever the long sets score.
            FormulaData WTTotal = ((WT+BWT+CWT+DWT+EWT+FWT+GWT+HWT+IWT+JWT)/10);WTTotal.Name = "WTTotal";
            // Each flag is 1 when its group's short-set score is zero or positive, because TT - WT
            // is that score; A11 applies the same test to the averages. These are the same
            // conditions the rows below use.
            FormulaData A1 = IF(TT >= WT, 1, 0);  A1.Name = "A1";
            FormulaData A2 = IF(BTT >= BWT, 1, 0);  A2.Name = "A2";
            FormulaData A3 = IF(CTT >= CWT, 1, 0);  A3.Name = "A3";
            FormulaData A4 = IF(DTT >= DWT, 1, 0);  A4.Name = "A4";
            FormulaData A5 = IF(ETT >= EWT, 1, 0);  A5.Name = "A5";
            FormulaData A6 = IF(FTT >= FWT, 1, 0);  A6.Name = "A6";
            FormulaData A7 = IF(GTT >= GWT, 1, 0);  A7.Name = "A7";
            FormulaData A8 = IF(HTT >= HWT, 1, 0);  A8.Name = "A8";
            FormulaData A9 = IF(ITT >= IWT, 1, 0);  A9.Name = "A9";
            // A10 tests group J, the longest periods, shown in the top row.
            FormulaData A10 = IF(JTT >= JWT, 1, 0);  A10.Name = "A10";
            FormulaData A11 = IF(TTTotal >= WTTotal, 1, 0);  A11.Name = "A11";

            // The display range 0..22 is cut into 11 steps: BandWidth = (22 - 0) / 11 = 2.
            FormulaData width = (FormulaData)11; width.Name = "width";
            FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)22; highest.Name = "highest";
            FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";

            // Each band is one step below the last, so band k is 22 - 2k: band1 is 20, band2 18,
            // down to band11 at 0, band12 at -2 and band13 at -4. Row k is drawn between band k
            // and band k+1.
            FormulaData band1 = (highest - BandWidth);band1.Name = "band1";
            FormulaData band2 = (band1 - BandWidth);band2.Name = "band2";
            FormulaData band3 = (band2 - BandWidth);band3.Name = "band3";
            FormulaData band4 = (band3 - BandWidth);band4.Name = "band4";
            FormulaData band5 = (band4 - BandWidth);band5.Name = "band5";
            FormulaData band6 = (band5 - BandWidth);band6.Name = "band6";
            FormulaData band7 = (band6 - BandWidth);band7.Name = "band7";
            FormulaData band8 = (band7 - BandWidth);band8.Name = "band8";
            FormulaData band9 = (band8 - BandWidth);band9.Name = "band9";
            FormulaData band10 = (band9 - BandWidth);band10.Name = "band10";
            FormulaData band11 = (band10 - BandWidth);band11.Name = "band11";
            FormulaData band12 = (band11 - BandWidth);band12.Name = "band12";
            FormulaData band13 = (band12 - BandWidth);band13.Name = "band13";

            // Row 1 (from 20 to 18) shows group J. Both tracks of a row always sit on band1 and
            // band2 and only swap: when JTT >= JWT, track1 is the upper line. Width2,ColorBlack
            // sets the style of both boundary lines.
            FormulaData track1_BR1 = IF(JTT >= JWT, band1, band2); track1_BR1.Name = "track1_BR1"; track1_BR1.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR1 = IF(JTT >= JWT, band2, band1); track2_BR1.Name = "track2_BR1"; track2_BR1.SetAttrs("Width2,ColorBlack");
            // SETTEXTVISIBLE(..., false) is applied to both tracks of each row; the fill series
            // get no such call.
            SETTEXTVISIBLE(track1_BR1, false); SETTEXTVISIBLE(track2_BR1, false);
            // The two fill conditions are complements, so on a given bar one is true and the other
            // false: the first brush is chosen when group J's short-set score is zero or positive,
            // the second when it is negative.
            FormulaData fill1_BR1 = FILLRGN(JTT >= JWT, track1_BR1, track2_BR1); fill1_BR1.SetAttrs("Brush#FF0000FF");
            FormulaData fill2_BR1 = FILLRGN(JTT < JWT, track1_BR1, track2_BR1); fill2_BR1.SetAttrs("Brush#FFFF0000");

            // Row 2 (18 to 16) shows group I, with the same brush pair as row 1.
            FormulaData track1_BR2 = IF(ITT >= IWT, band2, band3); track1_BR2.Name = "track1_BR2"; track1_BR2.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR2 = IF(ITT >= IWT, band3, band2); track2_BR2.Name = "track2_BR2"; track2_BR2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR2, false); SETTEXTVISIBLE(track2_BR2, false);
            FormulaData fill1_BR2 = FILLRGN(ITT >= IWT, track1_BR2, track2_BR2); fill1_BR2.SetAttrs("Brush#FF0000FF");
            FormulaData fill2_BR2 = FILLRGN(ITT < IWT, track1_BR2, track2_BR2); fill2_BR2.SetAttrs("Brush#FFFF0000");

            // Row 3 (16 to 14) shows group H.
            FormulaData track1_BR3 = IF(HTT >= HWT, band3, band4); track1_BR3.Name = "track1_BR3"; track1_BR3.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR3 = IF(HTT >= HWT, band4, band3); track2_BR3.Name = "track2_BR3"; track2_BR3.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR3, false); SETTEXTVISIBLE(track2_BR3, false);
            FormulaData fill1_BR3 = FILLRGN(HTT >= HWT, track1_BR3, track2_BR3); fill1_BR3.SetAttrs("Brush#FF0000FF");
            FormulaData fill2_BR3 = FILLRGN(HTT < HWT, track1_BR3, track2_BR3); fill2_BR3.SetAttrs("Brush#FFFF0000");

            // Row 4 (14 to 12) shows group G.
            FormulaData track1_BR4 = IF(GTT >= GWT, band4, band5); track1_BR4.Name = "track1_BR4"; track1_BR4.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR4 = IF(GTT >= GWT, band5, band4); track2_BR4.Name = "track2_BR4"; track2_BR4.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR4, false); SETTEXTVISIBLE(track2_BR4, false);
            FormulaData fill1_BR4 = FILLRGN(GTT >= GWT, track1_BR4, track2_BR4); fill1_BR4.SetAttrs("Brush#FF0000FF");
            FormulaData fill2_BR4 = FILLRGN(GTT < GWT, track1_BR4, track2_BR4); fill2_BR4.SetAttrs("Brush#FFFF0000");

            // Row 5 (12 to 10) shows group F, the last row using the first brush pair.
            FormulaData track1_BR5 = IF(FTT >= FWT, band5, band6); track1_BR5.Name = "track1_BR5"; track1_BR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR5 = IF(FTT >= FWT, band6, band5); track2_BR5.Name = "track2_BR5"; track2_BR5.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR5, false); SETTEXTVISIBLE(track2_BR5, false);
            FormulaData fill1_BR5 = FILLRGN(FTT >= FWT, track1_BR5, track2_BR5); fill1_BR5.SetAttrs("Brush#FF0000FF");
            FormulaData fill2_BR5 = FILLRGN(FTT < FWT, track1_BR5, track2_BR5); fill2_BR5.SetAttrs("Brush#FFFF0000");

            // Row 6 (10 to 8) shows group E; rows 6 to 10 switch to a second brush pair, so the
            // display reads as two blocks of five group rows.
            FormulaData track1_BR6 = IF(ETT >= EWT, band6, band7); track1_BR6.Name = "track1_BR6"; track1_BR6.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR6 = IF(ETT >= EWT, band7, band6); track2_BR6.Name = "track2_BR6"; track2_BR6.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR6, false); SETTEXTVISIBLE(track2_BR6, false);
            FormulaData fill1_BR6 = FILLRGN(ETT >= EWT, track1_BR6, track2_BR6); fill1_BR6.SetAttrs("Brush#FF00FFFF");
            FormulaData fill2_BR6 = FILLRGN(ETT < EWT, track1_BR6, track2_BR6); fill2_BR6.SetAttrs("Brush#FFFF00FF");

            // Row 7 (8 to 6) shows group D.
            FormulaData track1_BR7 = IF(DTT >= DWT, band7, band8); track1_BR7.Name = "track1_BR7"; track1_BR7.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR7 = IF(DTT >= DWT, band8, band7); track2_BR7.Name = "track2_BR7"; track2_BR7.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR7, false); SETTEXTVISIBLE(track2_BR7, false);
            FormulaData fill1_BR7 = FILLRGN(DTT >= DWT, track1_BR7, track2_BR7); fill1_BR7.SetAttrs("Brush#FF00FFFF");
            FormulaData fill2_BR7 = FILLRGN(DTT < DWT, track1_BR7, track2_BR7); fill2_BR7.SetAttrs("Brush#FFFF00FF");

            // Row 8 (6 to 4) shows group C.
            FormulaData track1_BR8 = IF(CTT >= CWT, band8, band9); track1_BR8.Name = "track1_BR8"; track1_BR8.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR8 = IF(CTT >= CWT, band9, band8); track2_BR8.Name = "track2_BR8"; track2_BR8.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR8, false); SETTEXTVISIBLE(track2_BR8, false);
            FormulaData fill1_BR8 = FILLRGN(CTT >= CWT, track1_BR8, track2_BR8); fill1_BR8.SetAttrs("Brush#FF00FFFF");
            FormulaData fill2_BR8 = FILLRGN(CTT < CWT, track1_BR8, track2_BR8); fill2_BR8.SetAttrs("Brush#FFFF00FF");

            // Row 9 (4 to 2) shows group B.
            FormulaData track1_BR9 = IF(BTT >= BWT, band9, band10); track1_BR9.Name = "track1_BR9"; track1_BR9.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR9 = IF(BTT >= BWT, band10, band9); track2_BR9.Name = "track2_BR9"; track2_BR9.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR9, false); SETTEXTVISIBLE(track2_BR9, false);
            FormulaData fill1_BR9 = FILLRGN(BTT >= BWT, track1_BR9, track2_BR9); fill1_BR9.SetAttrs("Brush#FF00FFFF");
            FormulaData fill2_BR9 = FILLRGN(BTT < BWT, track1_BR9, track2_BR9); fill2_BR9.SetAttrs("Brush#FFFF00FF");

            // Row 10 (2 to 0) shows group one, whose short set has the shortest periods (3 to 12).
            FormulaData track1_BR10 = IF(TT >= WT, band10, band11); track1_BR10.Name = "track1_BR10"; track1_BR10.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR10 = IF(TT >= WT, band11, band10); track2_BR10.Name = "track2_BR10"; track2_BR10.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR10, false); SETTEXTVISIBLE(track2_BR10, false);
            FormulaData fill1_BR10 = FILLRGN(TT >= WT, track1_BR10, track2_BR10); fill1_BR10.SetAttrs("Brush#FF00FFFF");
            FormulaData fill2_BR10 = FILLRGN(TT < WT, track1_BR10, track2_BR10); fill2_BR10.SetAttrs("Brush#FFFF00FF");

            // Row 11 (0 to -2) shows the averaged test TTTotal >= WTTotal, with its own brush for
            // the true case and, for the false case, the same brush as rows 1 to 5.
            FormulaData track1_BR11 = IF(TTTotal >= WTTotal, band11, band12); track1_BR11.Name = "track1_BR11"; track1_BR11.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR11 = IF(TTTotal >= WTTotal, band12, band11); track2_BR11.Name = "track2_BR11"; track2_BR11.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR11, false); SETTEXTVISIBLE(track2_BR11, false);
            FormulaData fill1_BR11 = FILLRGN(TTTotal >= WTTotal, track1_BR11, track2_BR11); fill1_BR11.SetAttrs("Brush#FF00FF00");
            FormulaData fill2_BR11 = FILLRGN(TTTotal < WTTotal, track1_BR11, track2_BR11); fill2_BR11.SetAttrs("Brush#FFFF0000");



            // The package holds 44 series, four per row in the order track1, track2, first fill,
            // second fill, from row 1 at the top down to row 11.
            return new FormulaPackage(new FormulaData[] {
track1_BR1,
track2_BR1,
fill1_BR1,
fill2_BR1,
track1_BR2,
track2_BR2,
fill1_BR2,
fill2_BR2,
track1_BR3,
track2_BR3,
fill1_BR3,
fill2_BR3,
track1_BR4,
track2_BR4,
fill1_BR4,
fill2_BR4,
track1_BR5,
track2_BR5,
fill1_BR5,
fill2_BR5,
track1_BR6,
track2_BR6,
fill1_BR6,
fill2_BR6,
track1_BR7,
track2_BR7,
fill1_BR7,
fill2_BR7,
track1_BR8,
track2_BR8,
fill1_BR8,
fill2_BR8,
track1_BR9,
track2_BR9,
fill1_BR9,
fill2_BR9,
track1_BR10,
track2_BR10,
fill1_BR10,
fill2_BR10,
track1_BR11,
track2_BR11,
fill1_BR11,
fill2_BR11,
}
 
            , "");
        }

        /// <summary>
        /// LongName and Description are fixed strings and do not depend on the data passed to Run.
        /// </summary>
        public override string LongName { get { return "Rank"; } }
        public override string Description { get { return ""; } }
    }
}
