/*
 * Builds eleven two-state rows for a chart from forty-four KAMA series of the bar midpoint (OPEN +
 * CLOSE) / 2. Run computes those series for second arguments 5 to 55 in steps of 5, each with four
 * argument pairs. It then forms ten overlapping groups, each setting the four lines of one step
 * (the D side) against the four lines of the next step (the W side). Each side is scored by which
 * strict ordering its four lines are in, D from -5 to 5 and W from -50 to 50. Per group, the test
 * TT >= WT picks one of two fills for that group's row, and an eleventh row compares the averages
 * of all ten groups.
 */
namespace VALLATRO.HK
{
    //綜合指標4條KAMA排名 變化色標
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_KAMA_4_MA_Rank_10X_Binary_5 : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Adds nothing to the base constructor. Run stores its provider in the base DataProvider
        /// member and builds every series again on each call.
        /// </summary>
        public HK_KAMA_4_MA_Rank_10X_Binary_5() : base()
        {
        }

        /// <summary>
        /// Builds every series in dependency order: the KAMA lines, the grouped copies, the
        /// ordering scores, the per-group sums, the band levels, and the eleven rows of tracks and
        /// fills. Only the 44 track and fill series, four per row, go into the returned package.
        /// The K, score and sum series serve only as inputs to those rows.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first, so the provider is in place before the first expression below reads
            // OPEN and CLOSE.
            DataProvider = DP;
            // Every KAMA call uses the per-bar midpoint (OPEN + CLOSE) / 2 as input; a bar with
            // open 100 and close 104 feeds 102. The second argument takes eleven values, 5 to 55
            // in steps of 5. For each of them the last two arguments run through (2,4), (4,8),
            // (6,12) and (8,16), which gives forty-four series named K, the step, then a letter A
            // to D.
            JalveVel.Edge.Scripting.FormulaData K5A = KAMA((OPEN + CLOSE) / 2, 5, 2, 4);
            K5A.Name = "K5A";
            // Letter number k (A = 1 through D = 4) always takes the pair (2k, 4k), so B uses
            // (4,8). This letter becomes the index 1 to 4 of a line inside each group, and the
            // order tables below rank the lines by that index.
            JalveVel.Edge.Scripting.FormulaData K5B = KAMA((OPEN + CLOSE) / 2, 5, 4, 8);
            K5B.Name = "K5B";
            JalveVel.Edge.Scripting.FormulaData K5C = KAMA((OPEN + CLOSE) / 2, 5, 6, 12);
            K5C.Name = "K5C";
            JalveVel.Edge.Scripting.FormulaData K5D = KAMA((OPEN + CLOSE) / 2, 5, 8, 16);
            K5D.Name = "K5D";
            // The step-10 lines are used twice: as W1..W4, the W side of the first group, and as
            // BD1..BD4, the D side of group B. Neighbouring groups are linked in this way through
            // the step they share.
            JalveVel.Edge.Scripting.FormulaData K10A = KAMA((OPEN + CLOSE) / 2, 10, 2, 4);
            K10A.Name = "K10A";
            JalveVel.Edge.Scripting.FormulaData K10B = KAMA((OPEN + CLOSE) / 2, 10, 4, 8);
            K10B.Name = "K10B";
            JalveVel.Edge.Scripting.FormulaData K10C = KAMA((OPEN + CLOSE) / 2, 10, 6, 12);
            K10C.Name = "K10C";
            JalveVel.Edge.Scripting.FormulaData K10D = KAMA((OPEN + CLOSE) / 2, 10, 8, 16);
            K10D.Name = "K10D";
            // The step-15 lines feed BW1..BW4, the W side of group B, and CD1..CD4, the D side of
            // group C.
            JalveVel.Edge.Scripting.FormulaData K15A = KAMA((OPEN + CLOSE) / 2, 15, 2, 4);
            K15A.Name = "K15A";
            JalveVel.Edge.Scripting.FormulaData K15B = KAMA((OPEN + CLOSE) / 2, 15, 4, 8);
            K15B.Name = "K15B";
            JalveVel.Edge.Scripting.FormulaData K15C = KAMA((OPEN + CLOSE) / 2, 15, 6, 12);
            K15C.Name = "K15C";
            JalveVel.Edge.Scripting.FormulaData K15D = KAMA((OPEN + CLOSE) / 2, 15, 8, 16);
            K15D.Name = "K15D";
            // The step-20 lines feed CW1..CW4 for group C and DD1..DD4 for group D.
            JalveVel.Edge.Scripting.FormulaData K20A = KAMA((OPEN + CLOSE) / 2, 20, 2, 4);
            K20A.Name = "K20A";
            JalveVel.Edge.Scripting.FormulaData K20B = KAMA((OPEN + CLOSE) / 2, 20, 4, 8);
            K20B.Name = "K20B";
            JalveVel.Edge.Scripting.FormulaData K20C = KAMA((OPEN + CLOSE) / 2, 20, 6, 12);
            K20C.Name = "K20C";
            JalveVel.Edge.Scripting.FormulaData K20D = KAMA((OPEN + CLOSE) / 2, 20, 8, 16);
            K20D.Name = "K20D";
            // The step-25 lines feed DW1..DW4 for group D and ED1..ED4 for group E.
            JalveVel.Edge.Scripting.FormulaData K25A = KAMA((OPEN + CLOSE) / 2, 25, 2, 4);
            K25A.Name = "K25A";
            JalveVel.Edge.Scripting.FormulaData K25B = KAMA((OPEN + CLOSE) / 2, 25, 4, 8);
            K25B.Name = "K25B";
            JalveVel.Edge.Scripting.FormulaData K25C = KAMA((OPEN + CLOSE) / 2, 25, 6, 12);
            K25C.Name = "K25C";
            JalveVel.Edge.Scripting.FormulaData K25D = KAMA((OPEN + CLOSE) / 2, 25, 8, 16);
            K25D.Name = "K25D";
            // The step-30 lines feed EW1..EW4 for group E and FD1..FD4 for group F.
            JalveVel.Edge.Scripting.FormulaData K30A = KAMA((OPEN + CLOSE) / 2, 30, 2, 4);
            K30A.Name = "K30A";
            JalveVel.Edge.Scripting.FormulaData K30B = KAMA((OPEN + CLOSE) / 2, 30, 4, 8);
            K30B.Name = "K30B";
            JalveVel.Edge.Scripting.FormulaData K30C = KAMA((OPEN + CLOSE) / 2, 30, 6, 12);
            K30C.Name = "K30C";
            JalveVel.Edge.Scripting.FormulaData K30D = KAMA((OPEN + CLOSE) / 2, 30, 8, 16);
            K30D.Name = "K30D";
            // The step-35 lines feed FW1..FW4 for group F and GD1..GD4 for group G.
            JalveVel.Edge.Scripting.FormulaData K35A = KAMA((OPEN + CLOSE) / 2, 35, 2, 4);
            K35A.Name = "K35A";
            JalveVel.Edge.Scripting.FormulaData K35B = KAMA((OPEN + CLOSE) / 2, 35, 4, 8);
            K35B.Name = "K35B";
            JalveVel.Edge.Scripting.FormulaData K35C = KAMA((OPEN + CLOSE) / 2, 35, 6, 12);
            K35C.Name = "K35C";
            JalveVel.Edge.Scripting.FormulaData K35D = KAMA((OPEN + CLOSE) / 2, 35, 8, 16);
            K35D.Name = "K35D";
            // The step-40 lines feed GW1..GW4 for group G and HD1..HD4 for group H.
            JalveVel.Edge.Scripting.FormulaData K40A = KAMA((OPEN + CLOSE) / 2, 40, 2, 4);
            K40A.Name = "K40A";
            JalveVel.Edge.Scripting.FormulaData K40B = KAMA((OPEN + CLOSE) / 2, 40, 4, 8);
            K40B.Name = "K40B";
            JalveVel.Edge.Scripting.FormulaData K40C = KAMA((OPEN + CLOSE) / 2, 40, 6, 12);
            K40C.Name = "K40C";
            JalveVel.Edge.Scripting.FormulaData K40D = KAMA((OPEN + CLOSE) / 2, 40, 8, 16);
            K40D.Name = "K40D";
            // The step-45 lines feed HW1..HW4 for group H and ID1..ID4 for group I.
            JalveVel.Edge.Scripting.FormulaData K45A = KAMA((OPEN + CLOSE) / 2, 45, 2, 4);
            K45A.Name = "K45A";
            JalveVel.Edge.Scripting.FormulaData K45B = KAMA((OPEN + CLOSE) / 2, 45, 4, 8);
            K45B.Name = "K45B";
            JalveVel.Edge.Scripting.FormulaData K45C = KAMA((OPEN + CLOSE) / 2, 45, 6, 12);
            K45C.Name = "K45C";
            JalveVel.Edge.Scripting.FormulaData K45D = KAMA((OPEN + CLOSE) / 2, 45, 8, 16);
            K45D.Name = "K45D";
            JalveVel.Edge.Scripting.FormulaData K50A = KAMA((OPEN + CLOSE) / 2, 50, 2, 4);
            K50A.Name = "K50A";
            JalveVel.Edge.Scripting.FormulaData K50B = KAMA((OPEN + CLOSE) / 2, 50, 4, 8);
            K50B.Name = "K50B";
            JalveVel.Edge.Scripting.FormulaData K50C = KAMA((OPEN + CLOSE) / 2, 50, 6, 12);
            K50C.Name = "K50C";
            JalveVel.Edge.Scripting.FormulaData K50D = KAMA((OPEN + CLOSE) / 2, 50, 8, 16);
            K50D.Name = "K50D";
            // Step 55 is the last one, so its lines appear only once, as JW1..JW4 on the W side of
            // group J. Step 5 likewise appears only once, as D1..D4 of the first group.
            JalveVel.Edge.Scripting.FormulaData K55A = KAMA((OPEN + CLOSE) / 2, 55, 2, 4);
            K55A.Name = "K55A";
            JalveVel.Edge.Scripting.FormulaData K55B = KAMA((OPEN + CLOSE) / 2, 55, 4, 8);
            K55B.Name = "K55B";
            JalveVel.Edge.Scripting.FormulaData K55C = KAMA((OPEN + CLOSE) / 2, 55, 6, 12);
            K55C.Name = "K55C";
            JalveVel.Edge.Scripting.FormulaData K55D = KAMA((OPEN + CLOSE) / 2, 55, 8, 16);
            K55D.Name = "K55D";

            // The first group has no prefix and compares step 5 on the D side with step 10 on the
            // W side. The digit in Dn and Wn is the argument-pair letter, so D1 is cloned from K5A
            // and D4 from K5D. Its sums TT and WT drive row 10, the lowest of the group rows.
            JalveVel.Edge.Scripting.FormulaData D1 = K5A.Clone(); D1.Name = "D1";
            JalveVel.Edge.Scripting.FormulaData W1 = K10A.Clone(); W1.Name = "W1";
            JalveVel.Edge.Scripting.FormulaData D2 = K5B.Clone(); D2.Name = "D2";
            JalveVel.Edge.Scripting.FormulaData W2 = K10B.Clone(); W2.Name = "W2";
            JalveVel.Edge.Scripting.FormulaData D3 = K5C.Clone(); D3.Name = "D3";
            JalveVel.Edge.Scripting.FormulaData W3 = K10C.Clone(); W3.Name = "W3";
            JalveVel.Edge.Scripting.FormulaData D4 = K5D.Clone(); D4.Name = "D4";
            JalveVel.Edge.Scripting.FormulaData W4 = K10D.Clone(); W4.Name = "W4";

            // Group B moves one step up: BD is cloned from step 10 and BW from step 15. Each later
            // group repeats this shift, so the k-th group compares step 5k with step 5k + 5, for k
            // from 1 (no prefix) to 10 (J). Group B drives row 9.
            JalveVel.Edge.Scripting.FormulaData BD1 = K10A.Clone(); BD1.Name = "BD1";
            JalveVel.Edge.Scripting.FormulaData BW1 = K15A.Clone(); BW1.Name = "BW1";
            JalveVel.Edge.Scripting.FormulaData BD2 = K10B.Clone(); BD2.Name = "BD2";
            JalveVel.Edge.Scripting.FormulaData BW2 = K15B.Clone(); BW2.Name = "BW2";
            JalveVel.Edge.Scripting.FormulaData BD3 = K10C.Clone(); BD3.Name = "BD3";
            JalveVel.Edge.Scripting.FormulaData BW3 = K15C.Clone(); BW3.Name = "BW3";
            JalveVel.Edge.Scripting.FormulaData BD4 = K10D.Clone(); BD4.Name = "BD4";
            JalveVel.Edge.Scripting.FormulaData BW4 = K15D.Clone(); BW4.Name = "BW4";

            // Group C clones step 15 for its D side and step 20 for its W side. Its CTT and CWT
            // sums drive row 8.
            JalveVel.Edge.Scripting.FormulaData CD1 = K15A.Clone(); CD1.Name = "CD1";
            JalveVel.Edge.Scripting.FormulaData CW1 = K20A.Clone(); CW1.Name = "CW1";
            JalveVel.Edge.Scripting.FormulaData CD2 = K15B.Clone(); CD2.Name = "CD2";
            JalveVel.Edge.Scripting.FormulaData CW2 = K20B.Clone(); CW2.Name = "CW2";
            JalveVel.Edge.Scripting.FormulaData CD3 = K15C.Clone(); CD3.Name = "CD3";
            JalveVel.Edge.Scripting.FormulaData CW3 = K20C.Clone(); CW3.Name = "CW3";
            JalveVel.Edge.Scripting.FormulaData CD4 = K15D.Clone(); CD4.Name = "CD4";
            JalveVel.Edge.Scripting.FormulaData CW4 = K20D.Clone(); CW4.Name = "CW4";

            // Group D clones step 20 for its D side and step 25 for its W side. Its DTT and DWT
            // sums drive row 7.
            JalveVel.Edge.Scripting.FormulaData DD1 = K20A.Clone(); DD1.Name = "DD1";
            JalveVel.Edge.Scripting.FormulaData DW1 = K25A.Clone(); DW1.Name = "DW1";
            JalveVel.Edge.Scripting.FormulaData DD2 = K20B.Clone(); DD2.Name = "DD2";
            JalveVel.Edge.Scripting.FormulaData DW2 = K25B.Clone(); DW2.Name = "DW2";
            JalveVel.Edge.Scripting.FormulaData DD3 = K20C.Clone(); DD3.Name = "DD3";
            JalveVel.Edge.Scripting.FormulaData DW3 = K25C.Clone(); DW3.Name = "DW3";
            JalveVel.Edge.Scripting.FormulaData DD4 = K20D.Clone(); DD4.Name = "DD4";
            JalveVel.Edge.Scripting.FormulaData DW4 = K25D.Clone(); DW4.Name = "DW4";

            // Group E clones step 25 for its D side and step 30 for its W side. Its sums drive row
            // 6, the first of the lower five group rows.
            JalveVel.Edge.Scripting.FormulaData ED1 = K25A.Clone(); ED1.Name = "ED1";
            JalveVel.Edge.Scripting.FormulaData EW1 = K30A.Clone(); EW1.Name = "EW1";
            JalveVel.Edge.Scripting.FormulaData ED2 = K25B.Clone(); ED2.Name = "ED2";
            JalveVel.Edge.Scripting.FormulaData EW2 = K30B.Clone(); EW2.Name = "EW2";
            JalveVel.Edge.Scripting.FormulaData ED3 = K25C.Clone(); ED3.Name = "ED3";
            JalveVel.Edge.Scripting.FormulaData EW3 = K30C.Clone(); EW3.Name = "EW3";
            JalveVel.Edge.Scripting.FormulaData ED4 = K25D.Clone(); ED4.Name = "ED4";
            JalveVel.Edge.Scripting.FormulaData EW4 = K30D.Clone(); EW4.Name = "EW4";

            // Group F clones step 30 for its D side and step 35 for its W side. Its sums drive row
            // 5, the last of the upper five group rows.
            JalveVel.Edge.Scripting.FormulaData FD1 = K30A.Clone(); FD1.Name = "FD1";
            JalveVel.Edge.Scripting.FormulaData FW1 = K35A.Clone(); FW1.Name = "FW1";
            JalveVel.Edge.Scripting.FormulaData FD2 = K30B.Clone(); FD2.Name = "FD2";
            JalveVel.Edge.Scripting.FormulaData FW2 = K35B.Clone(); FW2.Name = "FW2";
            JalveVel.Edge.Scripting.FormulaData FD3 = K30C.Clone(); FD3.Name = "FD3";
            JalveVel.Edge.Scripting.FormulaData FW3 = K35C.Clone(); FW3.Name = "FW3";
            JalveVel.Edge.Scripting.FormulaData FD4 = K30D.Clone(); FD4.Name = "FD4";
            JalveVel.Edge.Scripting.FormulaData FW4 = K35D.Clone(); FW4.Name = "FW4";

            // Group G clones step 35 for its D side and step 40 for its W side. Its sums drive row
            // 4.
            JalveVel.Edge.Scripting.FormulaData GD1 = K35A.Clone(); GD1.Name = "GD1";
            JalveVel.Edge.Scripting.FormulaData GW1 = K40A.Clone(); GW1.Name = "GW1";
            JalveVel.Edge.Scripting.FormulaData GD2 = K35B.Clone(); GD2.Name = "GD2";
            JalveVel.Edge.Scripting.FormulaData GW2 = K40B.Clone(); GW2.Name = "GW2";
            JalveVel.Edge.Scripting.FormulaData GD3 = K35C.Clone(); GD3.Name = "GD3";
            JalveVel.Edge.Scripting.FormulaData GW3 = K40C.Clone(); GW3.Name = "GW3";
            JalveVel.Edge.Scripting.FormulaData GD4 = K35D.Clone(); GD4.Name = "GD4";
            JalveVel.Edge.Scripting.FormulaData GW4 = K40D.Clone(); GW4.Name = "GW4";

            // Group H clones step 40 for its D side and step 45 for its W side. Its sums drive row
            // 3.
            JalveVel.Edge.Scripting.FormulaData HD1 = K40A.Clone(); HD1.Name = "HD1";
            JalveVel.Edge.Scripting.FormulaData HW1 = K45A.Clone(); HW1.Name = "HW1";
            JalveVel.Edge.Scripting.FormulaData HD2 = K40B.Clone(); HD2.Name = "HD2";
            JalveVel.Edge.Scripting.FormulaData HW2 = K45B.Clone(); HW2.Name = "HW2";
            JalveVel.Edge.Scripting.FormulaData HD3 = K40C.Clone(); HD3.Name = "HD3";
            JalveVel.Edge.Scripting.FormulaData HW3 = K45C.Clone(); HW3.Name = "HW3";
            JalveVel.Edge.Scripting.FormulaData HD4 = K40D.Clone(); HD4.Name = "HD4";
            JalveVel.Edge.Scripting.FormulaData HW4 = K45D.Clone(); HW4.Name = "HW4";

            JalveVel.Edge.Scripting.FormulaData ID1 = K45A.Clone(); ID1.Name = "ID1";
            JalveVel.Edge.Scripting.FormulaData IW1 = K50A.Clone(); IW1.Name = "IW1";
            JalveVel.Edge.Scripting.FormulaData ID2 = K45B.Clone(); ID2.Name = "ID2";
            JalveVel.Edge.Scripting.FormulaData IW2 = K50B.Clone(); IW2.Name = "IW2";
            JalveVel.Edge.Scripting.FormulaData ID3 = K45C.Clone(); ID3.Name = "ID3";
            JalveVel.Edge.Scripting.FormulaData IW3 = K50C.Clone(); IW3.Name = "IW3";
            JalveVel.Edge.Scripting.FormulaData ID4 = K45D.Clone(); ID4.Name = "ID4";
            JalveVel.Edge.Scripting.FormulaData IW4 = K50D.Clone(); IW4.Name = "IW4";

            // Group J clones step 50 for its D side and step 55 for its W side. Its sums drive row
            // 1, the top row.
            JalveVel.Edge.Scripting.FormulaData JD1 = K50A.Clone(); JD1.Name = "JD1";
            JalveVel.Edge.Scripting.FormulaData JW1 = K55A.Clone(); JW1.Name = "JW1";
            JalveVel.Edge.Scripting.FormulaData JD2 = K50B.Clone(); JD2.Name = "JD2";
            JalveVel.Edge.Scripting.FormulaData JW2 = K55B.Clone(); JW2.Name = "JW2";
            JalveVel.Edge.Scripting.FormulaData JD3 = K50C.Clone(); JD3.Name = "JD3";
            JalveVel.Edge.Scripting.FormulaData JW3 = K55C.Clone(); JW3.Name = "JW3";
            JalveVel.Edge.Scripting.FormulaData JD4 = K50D.Clone(); JD4.Name = "JD4";
            JalveVel.Edge.Scripting.FormulaData JW4 = K55D.Clone(); JW4.Name = "JW4";



            // Scores how close the D lines are to the strict order D1 > D2 > D3 > D4, testing the
            // nested IF from the highest score down. Writing an order as indices from largest to
            // smallest, 1234 gives 5; 1243, 1324 and 2134 give 4; 2143 gives 3; 1342, 1423, 2314
            // and 3124 give 2; 1432 and 3214 give 1; everything else gives 0. Each tested chain is
            // a full strict order of all four lines, so a tie between any two D lines fails every
            // branch. Example: D1 = 10, D2 = 9, D3 = 11, D4 = 8 is order 3124 and scores 2.
            JalveVel.Edge.Scripting.FormulaData DCondition1 = IF(((((D1 > D2) & (D2 > D3)) & (D3 > D4))),
                    5,
                    IF((((D1 > D2) & (D2 > D4) & (D4 > D3)) |
                    ((D1 > D3) & (D3 > D2) & (D2 > D4)) |
                    ((D2 > D1) & (D1 > D3) & (D3 > D4))),
                    4,
                    IF(((D2 > D1) & (D1 > D4) & (D4 > D3)),
                    3,
                    IF((((D1 > D3) & (D3 > D4) & (D4 > D2)) |
                    ((D1 > D4) & (D4 > D2) & (D2 > D3)) |
                    ((D2 > D3) & (D3 > D1) & (D1 > D4)) |
                    ((D3 > D1) & (D1 > D2) & (D2 > D4))),
                    2,
                    IF((((D1 > D4) & (D4 > D3) & (D3 > D2)) |
                    ((D3 > D2) & (D2 > D1) & (D1 > D4))),
                    1,
                    0)))));
            DCondition1.Name = "DCondition1";

            // Each order checked here is the exact reverse of an order scored in DCondition1, with
            // the sign flipped. So 4321 gives -5; 3421, 4231 and 4312 give -4; 3412 gives -3;
            // 2431, 3241, 4132 and 4213 give -2; and 2341 and 4123 give -1. The two lists share no
            // order, so at most one of the pair is nonzero on any bar. Of the 24 strict orders,
            // only 2413 and 3142 appear in neither list, and they score 0 in both, as ties do. The
            // example 3124 gives 0 here, so the pair sums to 2.
            JalveVel.Edge.Scripting.FormulaData DCondition2 = IF(((((D4 > D3) & (D3 > D2)) & (D2 > D1))),
                        -5,
                        IF((((D3 > D4) & (D4 > D2) & (D2 > D1)) |
                        ((D4 > D2) & (D2 > D3) & (D3 > D1)) |
                        ((D4 > D3) & (D3 > D1) & (D1 > D2))),
                        -4,
                        IF(((D3 > D4) & (D4 > D1) & (D1 > D2)),
                        -3,
                        IF((((D2 > D4) & (D4 > D3) & (D3 > D1)) |
                        ((D3 > D2) & (D2 > D4) & (D4 > D1)) |
                        ((D4 > D1) & (D1 > D3) & (D3 > D2)) |
                        ((D4 > D2) & (D2 > D1) & (D1 > D3))),
                        -2,
                        IF((((D2 > D3) & (D3 > D4) & (D4 > D1)) |
                        ((D4 > D1) & (D1 > D2) & (D2 > D3))),
                        -1,
                        0)))));
            DCondition2.Name = "DCondition2";

            // Applies the same order table to the W lines, but each score is multiplied by ten: 50
            // for W1 > W2 > W3 > W4, then 40, 30, 20, 10, and 0 for the rest. The W part of TT
            // therefore moves in steps of ten.
            JalveVel.Edge.Scripting.FormulaData WCondition1 = IF(((((W1 > W2) & (W2 > W3)) & (W3 > W4))),
                        50,
                        IF((((W1 > W2) & (W2 > W4) & (W4 > W3)) |
                        ((W1 > W3) & (W3 > W2) & (W2 > W4)) |
                        ((W2 > W1) & (W1 > W3) & (W3 > W4))),
                        40,
                        IF(((W2 > W1) & (W1 > W4) & (W4 > W3)),
                        30,
                        IF((((W1 > W3) & (W3 > W4) & (W4 > W2)) |
                        ((W1 > W4) & (W4 > W2) & (W2 > W3)) |
                        ((W2 > W3) & (W3 > W1) & (W1 > W4)) |
                        ((W3 > W1) & (W1 > W2) & (W2 > W4))),
                        20,
                        IF((((W1 > W4) & (W4 > W3) & (W3 > W2)) |
                        ((W3 > W2) & (W2 > W1) & (W1 > W4))),
                        10,
                        0)))));
            WCondition1.Name = "WCondition1";
            // The reverse-order counterpart for the W lines, scoring -50 to -10 exactly as
            // DCondition2 mirrors DCondition1. Since the two W lists are disjoint, their sum WT
            // always lies in -50..50 in steps of ten.
            JalveVel.Edge.Scripting.FormulaData WCondition2 = IF(((((W4 > W3) & (W3 > W2)) & (W2 > W1))),
                    -50,
                    IF((((W3 > W4) & (W4 > W2) & (W2 > W1)) |
                    ((W4 > W2) & (W2 > W3) & (W3 > W1)) |
                    ((W4 > W3) & (W3 > W1) & (W1 > W2))),-40,
                    IF(((W3 > W4) & (W4 > W1) & (W1 > W2)),-30,
                    IF((((W2 > W4) & (W4 > W3) & (W3 > W1)) |
                    ((W3 > W2) & (W2 > W4) & (W4 > W1)) |
                    ((W4 > W1) & (W1 > W3) & (W3 > W2)) |
                    ((W4 > W2) & (W2 > W1) & (W1 > W3))),-20,
                    IF((((W2 > W3) & (W3 > W4) & (W4 > W1)) |
                    ((W4 > W1) & (W1 > W2) & (W2 > W3))),-10,0)))));
            WCondition2.Name = "WCondition2";
            // Repeats the D-side table on the step-10 lines of group B. On a bar ordered BD2 > BD1
            // > BD4 > BD3 (order 2143) it returns 3, and BDCondition2 returns 0 for the same bar.
            JalveVel.Edge.Scripting.FormulaData BDCondition1 = IF(((((BD1 > BD2) & (BD2 > BD3)) & (BD3 > BD4))),
                     5,
                     IF((((BD1 > BD2) & (BD2 > BD4) & (BD4 > BD3)) |
                     ((BD1 > BD3) & (BD3 > BD2) & (BD2 > BD4)) |
                     ((BD2 > BD1) & (BD1 > BD3) & (BD3 > BD4))),
                     4,
                     IF(((BD2 > BD1) & (BD1 > BD4) & (BD4 > BD3)),
                     3,
                     IF((((BD1 > BD3) & (BD3 > BD4) & (BD4 > BD2)) |
                     ((BD1 > BD4) & (BD4 > BD2) & (BD2 > BD3)) |
                     ((BD2 > BD3) & (BD3 > BD1) & (BD1 > BD4)) |
                     ((BD3 > BD1) & (BD1 > BD2) & (BD2 > BD4))),
                     2,
                     IF((((BD1 > BD4) & (BD4 > BD3) & (BD3 > BD2)) |
                     ((BD3 > BD2) & (BD2 > BD1) & (BD1 > BD4))),
                     1,
                     0)))));
            BDCondition1.Name = "BDCondition1";
            // The negative table for group B's D side. BD3 > BD4 > BD1 > BD2 (order 3412, the
            // reverse of 2143) gives -3.
            JalveVel.Edge.Scripting.FormulaData BDCondition2 = IF(((((BD4 > BD3) & (BD3 > BD2)) & (BD2 > BD1))),
                        -5,
                        IF((((BD3 > BD4) & (BD4 > BD2) & (BD2 > BD1)) |
                        ((BD4 > BD2) & (BD2 > BD3) & (BD3 > BD1)) |
                        ((BD4 > BD3) & (BD3 > BD1) & (BD1 > BD2))),
                        -4,
                        IF(((BD3 > BD4) & (BD4 > BD1) & (BD1 > BD2)),
                        -3,
                        IF((((BD2 > BD4) & (BD4 > BD3) & (BD3 > BD1)) |
                        ((BD3 > BD2) & (BD2 > BD4) & (BD4 > BD1)) |
                        ((BD4 > BD1) & (BD1 > BD3) & (BD3 > BD2)) |
                        ((BD4 > BD2) & (BD2 > BD1) & (BD1 > BD3))),
                        -2,
                        IF((((BD2 > BD3) & (BD3 > BD4) & (BD4 > BD1)) |
                        ((BD4 > BD1) & (BD1 > BD2) & (BD2 > BD3))),
                        -1,
                        0)))));
            BDCondition2.Name = "BDCondition2";
            // Applies the W-side table, scaled by ten, to the step-15 lines. BW1 > BW3 > BW2 > BW4
            // (order 1324) gives 40.
            JalveVel.Edge.Scripting.FormulaData BWCondition1 = IF(((((BW1 > BW2) & (BW2 > BW3)) & (BW3 > BW4))),
                        50,
                        IF((((BW1 > BW2) & (BW2 > BW4) & (BW4 > BW3)) |
                        ((BW1 > BW3) & (BW3 > BW2) & (BW2 > BW4)) |
                        ((BW2 > BW1) & (BW1 > BW3) & (BW3 > BW4))),
                        40,
                        IF(((BW2 > BW1) & (BW1 > BW4) & (BW4 > BW3)),
                        30,
                        IF((((BW1 > BW3) & (BW3 > BW4) & (BW4 > BW2)) |
                        ((BW1 > BW4) & (BW4 > BW2) & (BW2 > BW3)) |
                        ((BW2 > BW3) & (BW3 > BW1) & (BW1 > BW4)) |
                        ((BW3 > BW1) & (BW1 > BW2) & (BW2 > BW4))),
                        20,
                        IF((((BW1 > BW4) & (BW4 > BW3) & (BW3 > BW2)) |
                        ((BW3 > BW2) & (BW2 > BW1) & (BW1 > BW4))),
                        10,
                        0)))));
            BWCondition1.Name = "BWCondition1";
            // BW4 > BW2 > BW3 > BW1 (order 4231), the reverse of the example above, gives -40.
            JalveVel.Edge.Scripting.FormulaData BWCondition2 = IF(((((BW4 > BW3) & (BW3 > BW2)) & (BW2 > BW1))),
                    -50,
                    IF((((BW3 > BW4) & (BW4 > BW2) & (BW2 > BW1)) |
                    ((BW4 > BW2) & (BW2 > BW3) & (BW3 > BW1)) |
                    ((BW4 > BW3) & (BW3 > BW1) & (BW1 > BW2))),
                    -40,
                    IF(((BW3 > BW4) & (BW4 > BW1) & (BW1 > BW2)),
                    -30,
                    IF((((BW2 > BW4) & (BW4 > BW3) & (BW3 > BW1)) |
                    ((BW3 > BW2) & (BW2 > BW4) & (BW4 > BW1)) |
                    ((BW4 > BW1) & (BW1 > BW3) & (BW3 > BW2)) |
                    ((BW4 > BW2) & (BW2 > BW1) & (BW1 > BW3))),
                    -20,
                    IF((((BW2 > BW3) & (BW3 > BW4) & (BW4 > BW1)) |
                    ((BW4 > BW1) & (BW1 > BW2) & (BW2 > BW3))),
                    -10,
                    0)))));
            BWCondition2.Name = "BWCondition2";
            // CD1..CD4 and BW1..BW4 are both cloned from K15A..K15D and go through the same order
            // table, with scores ten times smaller here. An ordering scored 40 in BWCondition1 is
            // therefore scored 4 in this table.
            JalveVel.Edge.Scripting.FormulaData CDCondition1 = IF(((((CD1 > CD2) & (CD2 > CD3)) & (CD3 > CD4))),
                        5,
                        IF((((CD1 > CD2) & (CD2 > CD4) & (CD4 > CD3)) |
                        ((CD1 > CD3) & (CD3 > CD2) & (CD2 > CD4)) |
                        ((CD2 > CD1) & (CD1 > CD3) & (CD3 > CD4))),
                        4,
                        IF(((CD2 > CD1) & (CD1 > CD4) & (CD4 > CD3)),
                        3,
                        IF((((CD1 > CD3) & (CD3 > CD4) & (CD4 > CD2)) |
                        ((CD1 > CD4) & (CD4 > CD2) & (CD2 > CD3)) |
                        ((CD2 > CD3) & (CD3 > CD1) & (CD1 > CD4)) |
                        ((CD3 > CD1) & (CD1 > CD2) & (CD2 > CD4))),
                        2,
                        IF((((CD1 > CD4) & (CD4 > CD3) & (CD3 > CD2)) |
                        ((CD3 > CD2) & (CD2 > CD1) & (CD1 > CD4))),
                        1,
                        0)))));
            CDCondition1.Name = "CDCondition1";
            // The negative table for the CD lines. CD2 > CD3 > CD4 > CD1 (order 2341) gives -1,
            // the smallest nonzero negative D score.
            JalveVel.Edge.Scripting.FormulaData CDCondition2 = IF(((((CD4 > CD3) & (CD3 > CD2)) & (CD2 > CD1))),
                        -5,
                        IF((((CD3 > CD4) & (CD4 > CD2) & (CD2 > CD1)) |
                        ((CD4 > CD2) & (CD2 > CD3) & (CD3 > CD1)) |
                        ((CD4 > CD3) & (CD3 > CD1) & (CD1 > CD2))),
                        -4,
                        IF(((CD3 > CD4) & (CD4 > CD1) & (CD1 > CD2)),
                        -3,
                        IF((((CD2 > CD4) & (CD4 > CD3) & (CD3 > CD1)) |
                        ((CD3 > CD2) & (CD2 > CD4) & (CD4 > CD1)) |
                        ((CD4 > CD1) & (CD1 > CD3) & (CD3 > CD2)) |
                        ((CD4 > CD2) & (CD2 > CD1) & (CD1 > CD3))),
                        -2,
                        IF((((CD2 > CD3) & (CD3 > CD4) & (CD4 > CD1)) |
                        ((CD4 > CD1) & (CD1 > CD2) & (CD2 > CD3))),
                        -1,
                        0)))));
            CDCondition2.Name = "CDCondition2";
            // Applies the W-side table to step 20. CW1 > CW4 > CW3 > CW2 (order 1432) gives 10,
            // the smallest nonzero positive W score.
            JalveVel.Edge.Scripting.FormulaData CWCondition1 = IF(((((CW1 > CW2) & (CW2 > CW3)) & (CW3 > CW4))),
                        50,
                        IF((((CW1 > CW2) & (CW2 > CW4) & (CW4 > CW3)) |
                        ((CW1 > CW3) & (CW3 > CW2) & (CW2 > CW4)) |
                        ((CW2 > CW1) & (CW1 > CW3) & (CW3 > CW4))),
                        40,
                        IF(((CW2 > CW1) & (CW1 > CW4) & (CW4 > CW3)),
                        30,
                        IF((((CW1 > CW3) & (CW3 > CW4) & (CW4 > CW2)) |
                        ((CW1 > CW4) & (CW4 > CW2) & (CW2 > CW3)) |
                        ((CW2 > CW3) & (CW3 > CW1) & (CW1 > CW4)) |
                        ((CW3 > CW1) & (CW1 > CW2) & (CW2 > CW4))),
                        20,
                        IF((((CW1 > CW4) & (CW4 > CW3) & (CW3 > CW2)) |
                        ((CW3 > CW2) & (CW2 > CW1) & (CW1 > CW4))),
                        10,
                        0)))));
            CWCondition1.Name = "CWCondition1";
            // CW2 > CW4 > CW1 > CW3 (order 2413) matches no branch here or in CWCondition1, so
            // both CW scores stay at 0 and CWT is 0.
            JalveVel.Edge.Scripting.FormulaData CWCondition2 = IF(((((CW4 > CW3) & (CW3 > CW2)) & (CW2 > CW1))),
                            -50,
                            IF((((CW3 > CW4) & (CW4 > CW2) & (CW2 > CW1)) |
                            ((CW4 > CW2) & (CW2 > CW3) & (CW3 > CW1)) |
                            ((CW4 > CW3) & (CW3 > CW1) & (CW1 > CW2))),
                            -40,
                            IF(((CW3 > CW4) & (CW4 > CW1) & (CW1 > CW2)),
                            -30,
                            IF((((CW2 > CW4) & (CW4 > CW3) & (CW3 > CW1)) |
                            ((CW3 > CW2) & (CW2 > CW4) & (CW4 > CW1)) |
                            ((CW4 > CW1) & (CW1 > CW3) & (CW3 > CW2)) |
                            ((CW4 > CW2) & (CW2 > CW1) & (CW1 > CW3))),
                            -20,
                            IF((((CW2 > CW3) & (CW3 > CW4) & (CW4 > CW1)) |
                            ((CW4 > CW1) & (CW1 > CW2) & (CW2 > CW3))),
                            -10,
                            0)))));
            CWCondition2.Name = "CWCondition2";
            // Scores the step-20 lines as the D side of group D. An exact tie, such as DD1 equal
            // to DD2, makes every strict chain false, so this returns 0 and so does DDCondition2.
            JalveVel.Edge.Scripting.FormulaData DDCondition1 = IF(((((DD1 > DD2) & (DD2 > DD3)) & (DD3 > DD4))),
                        5,
                        IF((((DD1 > DD2) & (DD2 > DD4) & (DD4 > DD3)) |
                        ((DD1 > DD3) & (DD3 > DD2) & (DD2 > DD4)) |
                        ((DD2 > DD1) & (DD1 > DD3) & (DD3 > DD4))),
                        4,
                        IF(((DD2 > DD1) & (DD1 > DD4) & (DD4 > DD3)),
                        3,
                        IF((((DD1 > DD3) & (DD3 > DD4) & (DD4 > DD2)) |
                        ((DD1 > DD4) & (DD4 > DD2) & (DD2 > DD3)) |
                        ((DD2 > DD3) & (DD3 > DD1) & (DD1 > DD4)) |
                        ((DD3 > DD1) & (DD1 > DD2) & (DD2 > DD4))),
                        2,
                        IF((((DD1 > DD4) & (DD4 > DD3) & (DD3 > DD2)) |
                        ((DD3 > DD2) & (DD2 > DD1) & (DD1 > DD4))),
                        1,
                        0)))));
            DDCondition1.Name = "DDCondition1";
            // The negative table for the DD lines. DD4 > DD1 > DD3 > DD2 (order 4132) gives -2.
            JalveVel.Edge.Scripting.FormulaData DDCondition2 = IF(((((DD4 > DD3) & (DD3 > DD2)) & (DD2 > DD1))),
                            -5,
                            IF((((DD3 > DD4) & (DD4 > DD2) & (DD2 > DD1)) |
                            ((DD4 > DD2) & (DD2 > DD3) & (DD3 > DD1)) |
                            ((DD4 > DD3) & (DD3 > DD1) & (DD1 > DD2))),
                            -4,
                            IF(((DD3 > DD4) & (DD4 > DD1) & (DD1 > DD2)),
                            -3,
                            IF((((DD2 > DD4) & (DD4 > DD3) & (DD3 > DD1)) |
                            ((DD3 > DD2) & (DD2 > DD4) & (DD4 > DD1)) |
                            ((DD4 > DD1) & (DD1 > DD3) & (DD3 > DD2)) |
                            ((DD4 > DD2) & (DD2 > DD1) & (DD1 > DD3))),
                            -2,
                            IF((((DD2 > DD3) & (DD3 > DD4) & (DD4 > DD1)) |
                            ((DD4 > DD1) & (DD1 > DD2) & (DD2 > DD3))),
                            -1,
                            0)))));
            DDCondition2.Name = "DDCondition2";
            // Scores group D's W side on step 25. DW3 > DW1 > DW2 > DW4 (order 3124) gives 20.
            JalveVel.Edge.Scripting.FormulaData DWCondition1 = IF(((((DW1 > DW2) & (DW2 > DW3)) & (DW3 > DW4))),
                        50,
                        IF((((DW1 > DW2) & (DW2 > DW4) & (DW4 > DW3)) |
                        ((DW1 > DW3) & (DW3 > DW2) & (DW2 > DW4)) |
                        ((DW2 > DW1) & (DW1 > DW3) & (DW3 > DW4))),
                        40,
                        IF(((DW2 > DW1) & (DW1 > DW4) & (DW4 > DW3)),
                        30,
                        IF((((DW1 > DW3) & (DW3 > DW4) & (DW4 > DW2)) |
                        ((DW1 > DW4) & (DW4 > DW2) & (DW2 > DW3)) |
                        ((DW2 > DW3) & (DW3 > DW1) & (DW1 > DW4)) |
                        ((DW3 > DW1) & (DW1 > DW2) & (DW2 > DW4))),
                        20,
                        IF((((DW1 > DW4) & (DW4 > DW3) & (DW3 > DW2)) |
                        ((DW3 > DW2) & (DW2 > DW1) & (DW1 > DW4))),
                        10,
                        0)))));
            DWCondition1.Name = "DWCondition1";
            // DW4 > DW3 > DW2 > DW1, the fully reversed order, gives -50, the lowest value any W
            // score can take.
            JalveVel.Edge.Scripting.FormulaData DWCondition2 = IF(((((DW4 > DW3) & (DW3 > DW2)) & (DW2 > DW1))),
                         -50,
                         IF((((DW3 > DW4) & (DW4 > DW2) & (DW2 > DW1)) |
                         ((DW4 > DW2) & (DW2 > DW3) & (DW3 > DW1)) |
                         ((DW4 > DW3) & (DW3 > DW1) & (DW1 > DW2))),
                         -40,
                         IF(((DW3 > DW4) & (DW4 > DW1) & (DW1 > DW2)),
                         -30,
                         IF((((DW2 > DW4) & (DW4 > DW3) & (DW3 > DW1)) |
                         ((DW3 > DW2) & (DW2 > DW4) & (DW4 > DW1)) |
                         ((DW4 > DW1) & (DW1 > DW3) & (DW3 > DW2)) |
                         ((DW4 > DW2) & (DW2 > DW1) & (DW1 > DW3))),
                         -20,
                         IF((((DW2 > DW3) & (DW3 > DW4) & (DW4 > DW1)) |
                         ((DW4 > DW1) & (DW1 > DW2) & (DW2 > DW3))),
                         -10,
                         0)))));
            DWCondition2.Name = "DWCondition2";
            // Scores the step-25 lines as group E's D side. ED1 > ED4 > ED2 > ED3 (order 1423)
            // gives 2.
            JalveVel.Edge.Scripting.FormulaData EDCondition1 = IF(((((ED1 > ED2) & (ED2 > ED3)) & (ED3 > ED4))),
                        5,
                        IF((((ED1 > ED2) & (ED2 > ED4) & (ED4 > ED3)) |
                        ((ED1 > ED3) & (ED3 > ED2) & (ED2 > ED4)) |
                        ((ED2 > ED1) & (ED1 > ED3) & (ED3 > ED4))),
                        4,
                        IF(((ED2 > ED1) & (ED1 > ED4) & (ED4 > ED3)),
                        3,
                        IF((((ED1 > ED3) & (ED3 > ED4) & (ED4 > ED2)) |
                        ((ED1 > ED4) & (ED4 > ED2) & (ED2 > ED3)) |
                        ((ED2 > ED3) & (ED3 > ED1) & (ED1 > ED4)) |
                        ((ED3 > ED1) & (ED1 > ED2) & (ED2 > ED4))),
                        2,
                        IF((((ED1 > ED4) & (ED4 > ED3) & (ED3 > ED2)) |
                        ((ED3 > ED2) & (ED2 > ED1) & (ED1 > ED4))),
                        1,
                        0)))));
            EDCondition1.Name = "EDCondition1";
            // The negative table for the ED lines. ED3 > ED2 > ED4 > ED1 (order 3241) gives -2.
            JalveVel.Edge.Scripting.FormulaData EDCondition2 = IF(((((ED4 > ED3) & (ED3 > ED2)) & (ED2 > ED1))),
                        -5,
                        IF((((ED3 > ED4) & (ED4 > ED2) & (ED2 > ED1)) |
                        ((ED4 > ED2) & (ED2 > ED3) & (ED3 > ED1)) |
                        ((ED4 > ED3) & (ED3 > ED1) & (ED1 > ED2))),
                        -4,
                        IF(((ED3 > ED4) & (ED4 > ED1) & (ED1 > ED2)),
                        -3,
                        IF((((ED2 > ED4) & (ED4 > ED3) & (ED3 > ED1)) |
                        ((ED3 > ED2) & (ED2 > ED4) & (ED4 > ED1)) |
                        ((ED4 > ED1) & (ED1 > ED3) & (ED3 > ED2)) |
                        ((ED4 > ED2) & (ED2 > ED1) & (ED1 > ED3))),
                        -2,
                        IF((((ED2 > ED3) & (ED3 > ED4) & (ED4 > ED1)) |
                        ((ED4 > ED1) & (ED1 > ED2) & (ED2 > ED3))),
                        -1,
                        0)))));
            EDCondition2.Name = "EDCondition2";
            // Scores group E's W side on step 30. EW2 > EW1 > EW3 > EW4 (order 2134) gives 40.
            JalveVel.Edge.Scripting.FormulaData EWCondition1 = IF(((((EW1 > EW2) & (EW2 > EW3)) & (EW3 > EW4))),
                        50,
                        IF((((EW1 > EW2) & (EW2 > EW4) & (EW4 > EW3)) |
                        ((EW1 > EW3) & (EW3 > EW2) & (EW2 > EW4)) |
                        ((EW2 > EW1) & (EW1 > EW3) & (EW3 > EW4))),
                        40,
                        IF(((EW2 > EW1) & (EW1 > EW4) & (EW4 > EW3)),
                        30,
                        IF((((EW1 > EW3) & (EW3 > EW4) & (EW4 > EW2)) |
                        ((EW1 > EW4) & (EW4 > EW2) & (EW2 > EW3)) |
                        ((EW2 > EW3) & (EW3 > EW1) & (EW1 > EW4)) |
                        ((EW3 > EW1) & (EW1 > EW2) & (EW2 > EW4))),
                        20,
                        IF((((EW1 > EW4) & (EW4 > EW3) & (EW3 > EW2)) |
                        ((EW3 > EW2) & (EW2 > EW1) & (EW1 > EW4))),
                        10,
                        0)))));
            EWCondition1.Name = "EWCondition1";
            // EW4 > EW3 > EW1 > EW2 (order 4312) gives -40.
            JalveVel.Edge.Scripting.FormulaData EWCondition2 = IF(((((EW4 > EW3) & (EW3 > EW2)) & (EW2 > EW1))),
                             -50,
                             IF((((EW3 > EW4) & (EW4 > EW2) & (EW2 > EW1)) |
                             ((EW4 > EW2) & (EW2 > EW3) & (EW3 > EW1)) |
                             ((EW4 > EW3) & (EW3 > EW1) & (EW1 > EW2))),
                             -40,
                             IF(((EW3 > EW4) & (EW4 > EW1) & (EW1 > EW2)),
                             -30,
                             IF((((EW2 > EW4) & (EW4 > EW3) & (EW3 > EW1)) |
                             ((EW3 > EW2) & (EW2 > EW4) & (EW4 > EW1)) |
                             ((EW4 > EW1) & (EW1 > EW3) & (EW3 > EW2)) |
                             ((EW4 > EW2) & (EW2 > EW1) & (EW1 > EW3))),
                             -20,
                             IF((((EW2 > EW3) & (EW3 > EW4) & (EW4 > EW1)) |
                             ((EW4 > EW1) & (EW1 > EW2) & (EW2 > EW3))),
                             -10,
                             0)))));
            EWCondition2.Name = "EWCondition2";
            // Scores the step-30 lines as group F's D side. FD3 > FD2 > FD1 > FD4 (order 3214)
            // gives 1.
            JalveVel.Edge.Scripting.FormulaData FDCondition1 = IF(((((FD1 > FD2) & (FD2 > FD3)) & (FD3 > FD4))),
                         5,
                         IF((((FD1 > FD2) & (FD2 > FD4) & (FD4 > FD3)) |
                         ((FD1 > FD3) & (FD3 > FD2) & (FD2 > FD4)) |
                         ((FD2 > FD1) & (FD1 > FD3) & (FD3 > FD4))),
                         4,
                         IF(((FD2 > FD1) & (FD1 > FD4) & (FD4 > FD3)),
                         3,
                         IF((((FD1 > FD3) & (FD3 > FD4) & (FD4 > FD2)) |
                         ((FD1 > FD4) & (FD4 > FD2) & (FD2 > FD3)) |
                         ((FD2 > FD3) & (FD3 > FD1) & (FD1 > FD4)) |
                         ((FD3 > FD1) & (FD1 > FD2) & (FD2 > FD4))),
                         2,
                         IF((((FD1 > FD4) & (FD4 > FD3) & (FD3 > FD2)) |
                         ((FD3 > FD2) & (FD2 > FD1) & (FD1 > FD4))),
                         1,
                         0)))));
            FDCondition1.Name = "FDCondition1";
            // The negative table for the FD lines. FD4 > FD1 > FD2 > FD3 (order 4123) gives -1.
            JalveVel.Edge.Scripting.FormulaData FDCondition2 = IF(((((FD4 > FD3) & (FD3 > FD2)) & (FD2 > FD1))),
                         -5,
                         IF((((FD3 > FD4) & (FD4 > FD2) & (FD2 > FD1)) |
                         ((FD4 > FD2) & (FD2 > FD3) & (FD3 > FD1)) |
                         ((FD4 > FD3) & (FD3 > FD1) & (FD1 > FD2))),
                         -4,
                         IF(((FD3 > FD4) & (FD4 > FD1) & (FD1 > FD2)),
                         -3,
                         IF((((FD2 > FD4) & (FD4 > FD3) & (FD3 > FD1)) |
                         ((FD3 > FD2) & (FD2 > FD4) & (FD4 > FD1)) |
                         ((FD4 > FD1) & (FD1 > FD3) & (FD3 > FD2)) |
                         ((FD4 > FD2) & (FD2 > FD1) & (FD1 > FD3))),
                         -2,
                         IF((((FD2 > FD3) & (FD3 > FD4) & (FD4 > FD1)) |
                         ((FD4 > FD1) & (FD1 > FD2) & (FD2 > FD3))),
                         -1,
                         0)))));
            FDCondition2.Name = "FDCondition2";
            // Scores group F's W side on step 35. FW1 > FW3 > FW4 > FW2 (order 1342) gives 20.
            JalveVel.Edge.Scripting.FormulaData FWCondition1 = IF(((((FW1 > FW2) & (FW2 > FW3)) & (FW3 > FW4))),
                         50,
                         IF((((FW1 > FW2) & (FW2 > FW4) & (FW4 > FW3)) |
                         ((FW1 > FW3) & (FW3 > FW2) & (FW2 > FW4)) |
                         ((FW2 > FW1) & (FW1 > FW3) & (FW3 > FW4))),
                         40,
                         IF(((FW2 > FW1) & (FW1 > FW4) & (FW4 > FW3)),
                         30,
                         IF((((FW1 > FW3) & (FW3 > FW4) & (FW4 > FW2)) |
                         ((FW1 > FW4) & (FW4 > FW2) & (FW2 > FW3)) |
                         ((FW2 > FW3) & (FW3 > FW1) & (FW1 > FW4)) |
                         ((FW3 > FW1) & (FW1 > FW2) & (FW2 > FW4))),
                         20,
                         IF((((FW1 > FW4) & (FW4 > FW3) & (FW3 > FW2)) |
                         ((FW3 > FW2) & (FW2 > FW1) & (FW1 > FW4))),
                         10,
                         0)))));
            FWCondition1.Name = "FWCondition1";
            // FW2 > FW4 > FW3 > FW1 (order 2431) gives -20.
            JalveVel.Edge.Scripting.FormulaData FWCondition2 = IF(((((FW4 > FW3) & (FW3 > FW2)) & (FW2 > FW1))),
                    -50,
                    IF((((FW3 > FW4) & (FW4 > FW2) & (FW2 > FW1)) |
                    ((FW4 > FW2) & (FW2 > FW3) & (FW3 > FW1)) |
                    ((FW4 > FW3) & (FW3 > FW1) & (FW1 > FW2))),
                    -40,
                    IF(((FW3 > FW4) & (FW4 > FW1) & (FW1 > FW2)),
                    -30,
                    IF((((FW2 > FW4) & (FW4 > FW3) & (FW3 > FW1)) |
                    ((FW3 > FW2) & (FW2 > FW4) & (FW4 > FW1)) |
                    ((FW4 > FW1) & (FW1 > FW3) & (FW3 > FW2)) |
                    ((FW4 > FW2) & (FW2 > FW1) & (FW1 > FW3))),
                    -20,
                    IF((((FW2 > FW3) & (FW3 > FW4) & (FW4 > FW1)) |
                    ((FW4 > FW1) & (FW1 > FW2) & (FW2 > FW3))),
                    -10,
                    0)))));
            FWCondition2.Name = "FWCondition2";
            // Scores the step-35 lines as group G's D side. GD2 > GD3 > GD1 > GD4 (order 2314)
            // gives 2.
            JalveVel.Edge.Scripting.FormulaData GDCondition1 = IF(((((GD1 > GD2) & (GD2 > GD3)) & (GD3 > GD4))),
                        5,
                        IF((((GD1 > GD2) & (GD2 > GD4) & (GD4 > GD3)) |
                        ((GD1 > GD3) & (GD3 > GD2) & (GD2 > GD4)) |
                        ((GD2 > GD1) & (GD1 > GD3) & (GD3 > GD4))),
                        4,
                        IF(((GD2 > GD1) & (GD1 > GD4) & (GD4 > GD3)),
                        3,
                        IF((((GD1 > GD3) & (GD3 > GD4) & (GD4 > GD2)) |
                        ((GD1 > GD4) & (GD4 > GD2) & (GD2 > GD3)) |
                        ((GD2 > GD3) & (GD3 > GD1) & (GD1 > GD4)) |
                        ((GD3 > GD1) & (GD1 > GD2) & (GD2 > GD4))),
                        2,
                        IF((((GD1 > GD4) & (GD4 > GD3) & (GD3 > GD2)) |
                        ((GD3 > GD2) & (GD2 > GD1) & (GD1 > GD4))),
                        1,
                        0)))));
            GDCondition1.Name = "GDCondition1";
            // The negative table for the GD lines. GD4 > GD2 > GD1 > GD3 (order 4213) gives -2.
            JalveVel.Edge.Scripting.FormulaData GDCondition2 = IF(((((GD4 > GD3) & (GD3 > GD2)) & (GD2 > GD1))),
                        -5,
                        IF((((GD3 > GD4) & (GD4 > GD2) & (GD2 > GD1)) |
                        ((GD4 > GD2) & (GD2 > GD3) & (GD3 > GD1)) |
                        ((GD4 > GD3) & (GD3 > GD1) & (GD1 > GD2))),
                        -4,
                        IF(((GD3 > GD4) & (GD4 > GD1) & (GD1 > GD2)),
                        -3,
                        IF((((GD2 > GD4) & (GD4 > GD3) & (GD3 > GD1)) |
                        ((GD3 > GD2) & (GD2 > GD4) & (GD4 > GD1)) |
                        ((GD4 > GD1) & (GD1 > GD3) & (GD3 > GD2)) |
                        ((GD4 > GD2) & (GD2 > GD1) & (GD1 > GD3))),
                        -2,
                        IF((((GD2 > GD3) & (GD3 > GD4) & (GD4 > GD1)) |
                        ((GD4 > GD1) & (GD1 > GD2) & (GD2 > GD3))),
                        -1,
                        0)))));
            GDCondition2.Name = "GDCondition2";
            // Scores group G's W side on step 40. GW1 > GW2 > GW4 > GW3 (order 1243) gives 40.
            JalveVel.Edge.Scripting.FormulaData GWCondition1 = IF(((((GW1 > GW2) & (GW2 > GW3)) & (GW3 > GW4))),
                        50,
                        IF((((GW1 > GW2) & (GW2 > GW4) & (GW4 > GW3)) |
                        ((GW1 > GW3) & (GW3 > GW2) & (GW2 > GW4)) |
                        ((GW2 > GW1) & (GW1 > GW3) & (GW3 > GW4))),
                        40,
                        IF(((GW2 > GW1) & (GW1 > GW4) & (GW4 > GW3)),
                        30,
                        IF((((GW1 > GW3) & (GW3 > GW4) & (GW4 > GW2)) |
                        ((GW1 > GW4) & (GW4 > GW2) & (GW2 > GW3)) |
                        ((GW2 > GW3) & (GW3 > GW1) & (GW1 > GW4)) |
                        ((GW3 > GW1) & (GW1 > GW2) & (GW2 > GW4))),
                        20,
                        IF((((GW1 > GW4) & (GW4 > GW3) & (GW3 > GW2)) |
                        ((GW3 > GW2) & (GW2 > GW1) & (GW1 > GW4))),
                        10,
                        0)))));
            GWCondition1.Name = "GWCondition1";
            // GW3 > GW4 > GW2 > GW1 (order 3421) gives -40.
            JalveVel.Edge.Scripting.FormulaData GWCondition2 = IF(((((GW4 > GW3) & (GW3 > GW2)) & (GW2 > GW1))),
                         -50,
                         IF((((GW3 > GW4) & (GW4 > GW2) & (GW2 > GW1)) |
                         ((GW4 > GW2) & (GW2 > GW3) & (GW3 > GW1)) |
                         ((GW4 > GW3) & (GW3 > GW1) & (GW1 > GW2))),
                         -40,
                         IF(((GW3 > GW4) & (GW4 > GW1) & (GW1 > GW2)),
                         -30,
                         IF((((GW2 > GW4) & (GW4 > GW3) & (GW3 > GW1)) |
                         ((GW3 > GW2) & (GW2 > GW4) & (GW4 > GW1)) |
                         ((GW4 > GW1) & (GW1 > GW3) & (GW3 > GW2)) |
                         ((GW4 > GW2) & (GW2 > GW1) & (GW1 > GW3))),
                         -20,
                         IF((((GW2 > GW3) & (GW3 > GW4) & (GW4 > GW1)) |
                         ((GW4 > GW1) & (GW1 > GW2) & (GW2 > GW3))),
                         -10,
                         0)))));
            GWCondition2.Name = "GWCondition2";
            // Scores the step-40 lines as group H's D side. HD3 > HD1 > HD4 > HD2 (order 3142) is
            // in neither HD table, so it scores 0 here and in HDCondition2.
            JalveVel.Edge.Scripting.FormulaData HDCondition1 = IF(((((HD1 > HD2) & (HD2 > HD3)) & (HD3 > HD4))),
                        5,
                        IF((((HD1 > HD2) & (HD2 > HD4) & (HD4 > HD3)) |
                        ((HD1 > HD3) & (HD3 > HD2) & (HD2 > HD4)) |
                        ((HD2 > HD1) & (HD1 > HD3) & (HD3 > HD4))),
                        4,
                        IF(((HD2 > HD1) & (HD1 > HD4) & (HD4 > HD3)),
                        3,
                        IF((((HD1 > HD3) & (HD3 > HD4) & (HD4 > HD2)) |
                        ((HD1 > HD4) & (HD4 > HD2) & (HD2 > HD3)) |
                        ((HD2 > HD3) & (HD3 > HD1) & (HD1 > HD4)) |
                        ((HD3 > HD1) & (HD1 > HD2) & (HD2 > HD4))),
                        2,
                        IF((((HD1 > HD4) & (HD4 > HD3) & (HD3 > HD2)) |
                        ((HD3 > HD2) & (HD2 > HD1) & (HD1 > HD4))),
                        1,
                        0)))));
            HDCondition1.Name = "HDCondition1";
            // The negative table for the HD lines. HD3 > HD2 > HD4 > HD1 (order 3241) gives -2.
            JalveVel.Edge.Scripting.FormulaData HDCondition2 = IF(((((HD4 > HD3) & (HD3 > HD2)) & (HD2 > HD1))),
                            -5,
                            IF((((HD3 > HD4) & (HD4 > HD2) & (HD2 > HD1)) |
                            ((HD4 > HD2) & (HD2 > HD3) & (HD3 > HD1)) |
                            ((HD4 > HD3) & (HD3 > HD1) & (HD1 > HD2))),
                            -4,
                            IF(((HD3 > HD4) & (HD4 > HD1) & (HD1 > HD2)),
                            -3,
                            IF((((HD2 > HD4) & (HD4 > HD3) & (HD3 > HD1)) |
                            ((HD3 > HD2) & (HD2 > HD4) & (HD4 > HD1)) |
                            ((HD4 > HD1) & (HD1 > HD3) & (HD3 > HD2)) |
                            ((HD4 > HD2) & (HD2 > HD1) & (HD1 > HD3))),
                            -2,
                            IF((((HD2 > HD3) & (HD3 > HD4) & (HD4 > HD1)) |
                            ((HD4 > HD1) & (HD1 > HD2) & (HD2 > HD3))),
                            -1,
                            0)))));
            HDCondition2.Name = "HDCondition2";
            // Scores group H's W side on step 45. HW2 > HW1 > HW4 > HW3 (order 2143) is the only
            // order that gives 30.
            JalveVel.Edge.Scripting.FormulaData HWCondition1 = IF(((((HW1 > HW2) & (HW2 > HW3)) & (HW3 > HW4))),
                        50,
                        IF((((HW1 > HW2) & (HW2 > HW4) & (HW4 > HW3)) |
                        ((HW1 > HW3) & (HW3 > HW2) & (HW2 > HW4)) |
                        ((HW2 > HW1) & (HW1 > HW3) & (HW3 > HW4))),
                        40,
                        IF(((HW2 > HW1) & (HW1 > HW4) & (HW4 > HW3)),
                        30,
                        IF((((HW1 > HW3) & (HW3 > HW4) & (HW4 > HW2)) |
                        ((HW1 > HW4) & (HW4 > HW2) & (HW2 > HW3)) |
                        ((HW2 > HW3) & (HW3 > HW1) & (HW1 > HW4)) |
                        ((HW3 > HW1) & (HW1 > HW2) & (HW2 > HW4))),
                        20,
                        IF((((HW1 > HW4) & (HW4 > HW3) & (HW3 > HW2)) |
                        ((HW3 > HW2) & (HW2 > HW1) & (HW1 > HW4))),
                        10,
                        0)))));
            HWCondition1.Name = "HWCondition1";
            // HW3 > HW4 > HW1 > HW2 (order 3412) is the only order that gives -30.
            JalveVel.Edge.Scripting.FormulaData HWCondition2 = IF(((((HW4 > HW3) & (HW3 > HW2)) & (HW2 > HW1))),
                            -50,
                            IF((((HW3 > HW4) & (HW4 > HW2) & (HW2 > HW1)) |
                            ((HW4 > HW2) & (HW2 > HW3) & (HW3 > HW1)) |
                            ((HW4 > HW3) & (HW3 > HW1) & (HW1 > HW2))),
                            -40,
                            IF(((HW3 > HW4) & (HW4 > HW1) & (HW1 > HW2)),
                            -30,
                            IF((((HW2 > HW4) & (HW4 > HW3) & (HW3 > HW1)) |
                            ((HW3 > HW2) & (HW2 > HW4) & (HW4 > HW1)) |
                            ((HW4 > HW1) & (HW1 > HW3) & (HW3 > HW2)) |
                            ((HW4 > HW2) & (HW2 > HW1) & (HW1 > HW3))),
                            -20,
                            IF((((HW2 > HW3) & (HW3 > HW4) & (HW4 > HW1)) |
                            ((HW4 > HW1) & (HW1 > HW2) & (HW2 > HW3))),
                            -10,
                            0)))));
            HWCondition2.Name = "HWCondition2";
            // Scores the step-45 lines as group I's D side. ID1 > ID2 > ID3 > ID4 gives the top D
            // score of 5.
            JalveVel.Edge.Scripting.FormulaData IDCondition1 = IF(((((ID1 > ID2) & (ID2 > ID3)) & (ID3 > ID4))),
                        5,
                        IF((((ID1 > ID2) & (ID2 > ID4) & (ID4 > ID3)) |
                        ((ID1 > ID3) & (ID3 > ID2) & (ID2 > ID4)) |
                        ((ID2 > ID1) & (ID1 > ID3) & (ID3 > ID4))),
                        4,
                        IF(((ID2 > ID1) & (ID1 > ID4) & (ID4 > ID3)),
                        3,
                        IF((((ID1 > ID3) & (ID3 > ID4) & (ID4 > ID2)) |
                        ((ID1 > ID4) & (ID4 > ID2) & (ID2 > ID3)) |
                        ((ID2 > ID3) & (ID3 > ID1) & (ID1 > ID4)) |
                        ((ID3 > ID1) & (ID1 > ID2) & (ID2 > ID4))),
                        2,
                        IF((((ID1 > ID4) & (ID4 > ID3) & (ID3 > ID2)) |
                        ((ID3 > ID2) & (ID2 > ID1) & (ID1 > ID4))),
                        1,
                        0)))));
            IDCondition1.Name = "IDCondition1";
            // The negative table for the ID lines. ID2 > ID3 > ID4 > ID1 (order 2341) gives -1.
            JalveVel.Edge.Scripting.FormulaData IDCondition2 = IF(((((ID4 > ID3) & (ID3 > ID2)) & (ID2 > ID1))),
                    -5,
                    IF((((ID3 > ID4) & (ID4 > ID2) & (ID2 > ID1)) |
                    ((ID4 > ID2) & (ID2 > ID3) & (ID3 > ID1)) |
                    ((ID4 > ID3) & (ID3 > ID1) & (ID1 > ID2))),
                    -4,
                    IF(((ID3 > ID4) & (ID4 > ID1) & (ID1 > ID2)),
                    -3,
                    IF((((ID2 > ID4) & (ID4 > ID3) & (ID3 > ID1)) |
                    ((ID3 > ID2) & (ID2 > ID4) & (ID4 > ID1)) |
                    ((ID4 > ID1) & (ID1 > ID3) & (ID3 > ID2)) |
                    ((ID4 > ID2) & (ID2 > ID1) & (ID1 > ID3))),
                    -2,
                    IF((((ID2 > ID3) & (ID3 > ID4) & (ID4 > ID1)) |
                    ((ID4 > ID1) & (ID1 > ID2) & (ID2 > ID3))),
                    -1,
                    0)))));
            IDCondition2.Name = "IDCondition2";
            // Scores group I's W side on step 50. IW3 > IW2 > IW1 > IW4 (order 3214) gives 10.
            JalveVel.Edge.Scripting.FormulaData IWCondition1 = IF(((((IW1 > IW2) & (IW2 > IW3)) & (IW3 > IW4))),
                        50,
                        IF((((IW1 > IW2) & (IW2 > IW4) & (IW4 > IW3)) |
                        ((IW1 > IW3) & (IW3 > IW2) & (IW2 > IW4)) |
                        ((IW2 > IW1) & (IW1 > IW3) & (IW3 > IW4))),
                        40,
                        IF(((IW2 > IW1) & (IW1 > IW4) & (IW4 > IW3)),
                        30,
                        IF((((IW1 > IW3) & (IW3 > IW4) & (IW4 > IW2)) |
                        ((IW1 > IW4) & (IW4 > IW2) & (IW2 > IW3)) |
                        ((IW2 > IW3) & (IW3 > IW1) & (IW1 > IW4)) |
                        ((IW3 > IW1) & (IW1 > IW2) & (IW2 > IW4))),
                        20,
                        IF((((IW1 > IW4) & (IW4 > IW3) & (IW3 > IW2)) |
                        ((IW3 > IW2) & (IW2 > IW1) & (IW1 > IW4))),
                        10,
                        0)))));
            IWCondition1.Name = "IWCondition1";
            // IW4 > IW1 > IW2 > IW3 (order 4123) gives -10.
            JalveVel.Edge.Scripting.FormulaData IWCondition2 = IF(((((IW4 > IW3) & (IW3 > IW2)) & (IW2 > IW1))),
                        -50,
                        IF((((IW3 > IW4) & (IW4 > IW2) & (IW2 > IW1)) |
                        ((IW4 > IW2) & (IW2 > IW3) & (IW3 > IW1)) |
                        ((IW4 > IW3) & (IW3 > IW1) & (IW1 > IW2))),
                        -40,
                        IF(((IW3 > IW4) & (IW4 > IW1) & (IW1 > IW2)),
                        -30,
                        IF((((IW2 > IW4) & (IW4 > IW3) & (IW3 > IW1)) |
                        ((IW3 > IW2) & (IW2 > IW4) & (IW4 > IW1)) |
                        ((IW4 > IW1) & (IW1 > IW3) & (IW3 > IW2)) |
                        ((IW4 > IW2) & (IW2 > IW1) & (IW1 > IW3))),
                        -20,
                        IF((((IW2 > IW3) & (IW3 > IW4) & (IW4 > IW1)) |
                        ((IW4 > IW1) & (IW1 > IW2) & (IW2 > IW3))),
                        -10,
                        0)))));
            IWCondition2.Name = "IWCondition2";
            // Scores the step-50 lines as group J's D side. JD1 > JD3 > JD2 > JD4 (order 1324)
            // gives 4.
            JalveVel.Edge.Scripting.FormulaData JDCondition1 = IF(((((JD1 > JD2) & (JD2 > JD3)) & (JD3 > JD4))),
                         5,
                         IF((((JD1 > JD2) & (JD2 > JD4) & (JD4 > JD3)) |
                         ((JD1 > JD3) & (JD3 > JD2) & (JD2 > JD4)) |
                         ((JD2 > JD1) & (JD1 > JD3) & (JD3 > JD4))),
                         4,
                         IF(((JD2 > JD1) & (JD1 > JD4) & (JD4 > JD3)),
                         3,
                         IF((((JD1 > JD3) & (JD3 > JD4) & (JD4 > JD2)) |
                         ((JD1 > JD4) & (JD4 > JD2) & (JD2 > JD3)) |
                         ((JD2 > JD3) & (JD3 > JD1) & (JD1 > JD4)) |
                         ((JD3 > JD1) & (JD1 > JD2) & (JD2 > JD4))),
                         2,
                         IF((((JD1 > JD4) & (JD4 > JD3) & (JD3 > JD2)) |
                         ((JD3 > JD2) & (JD2 > JD1) & (JD1 > JD4))),
                         1,
                         0)))));
            JDCondition1.Name = "JDCondition1";
            // The negative table for the JD lines. JD4 > JD2 > JD3 > JD1 (order 4231) gives -4.
            JalveVel.Edge.Scripting.FormulaData JDCondition2 = IF(((((JD4 > JD3) & (JD3 > JD2)) & (JD2 > JD1))),
                    -5,
                    IF((((JD3 > JD4) & (JD4 > JD2) & (JD2 > JD1)) |
                    ((JD4 > JD2) & (JD2 > JD3) & (JD3 > JD1)) |
                    ((JD4 > JD3) & (JD3 > JD1) & (JD1 > JD2))),
                    -4,
                    IF(((JD3 > JD4) & (JD4 > JD1) & (JD1 > JD2)),
                    -3,
                    IF((((JD2 > JD4) & (JD4 > JD3) & (JD3 > JD1)) |
                    ((JD3 > JD2) & (JD2 > JD4) & (JD4 > JD1)) |
                    ((JD4 > JD1) & (JD1 > JD3) & (JD3 > JD2)) |
                    ((JD4 > JD2) & (JD2 > JD1) & (JD1 > JD3))),
                    -2,
                    IF((((JD2 > JD3) & (JD3 > JD4) & (JD4 > JD1)) |
                    ((JD4 > JD1) & (JD1 > JD2) & (JD2 > JD3))),
                    -1,
                    0)))));
            JDCondition2.Name = "JDCondition2";
            // Scores group J's W side on step 55, the largest step. JW1 > JW4 > JW2 > JW3 (order
            // 1423) gives 20.
            JalveVel.Edge.Scripting.FormulaData JWCondition1 = IF(((((JW1 > JW2) & (JW2 > JW3)) & (JW3 > JW4))),
                         50,
                         IF((((JW1 > JW2) & (JW2 > JW4) & (JW4 > JW3)) |
                         ((JW1 > JW3) & (JW3 > JW2) & (JW2 > JW4)) |
                         ((JW2 > JW1) & (JW1 > JW3) & (JW3 > JW4))),
                         40,
                         IF(((JW2 > JW1) & (JW1 > JW4) & (JW4 > JW3)),
                         30,
                         IF((((JW1 > JW3) & (JW3 > JW4) & (JW4 > JW2)) |
                         ((JW1 > JW4) & (JW4 > JW2) & (JW2 > JW3)) |
                         ((JW2 > JW3) & (JW3 > JW1) & (JW1 > JW4)) |
                         ((JW3 > JW1) & (JW1 > JW2) & (JW2 > JW4))),
                         20,
                         IF((((JW1 > JW4) & (JW4 > JW3) & (JW3 > JW2)) |
                         ((JW3 > JW2) & (JW2 > JW1) & (JW1 > JW4))),
                         10,
                         0)))));
            JWCondition1.Name = "JWCondition1";
            // JW3 > JW2 > JW4 > JW1 (order 3241) gives -20.
            JalveVel.Edge.Scripting.FormulaData JWCondition2 = IF(((((JW4 > JW3) & (JW3 > JW2)) & (JW2 > JW1))),
                         -50,
                         IF((((JW3 > JW4) & (JW4 > JW2) & (JW2 > JW1)) |
                         ((JW4 > JW2) & (JW2 > JW3) & (JW3 > JW1)) |
                         ((JW4 > JW3) & (JW3 > JW1) & (JW1 > JW2))),
                         -40,
                         IF(((JW3 > JW4) & (JW4 > JW1) & (JW1 > JW2)),
                         -30,
                         IF((((JW2 > JW4) & (JW4 > JW3) & (JW3 > JW1)) |
                         ((JW3 > JW2) & (JW2 > JW4) & (JW4 > JW1)) |
                         ((JW4 > JW1) & (JW1 > JW3) & (JW3 > JW2)) |
                         ((JW4 > JW2) & (JW2 > JW1) & (JW1 > JW3))),
                         -20,
                         IF((((JW2 > JW3) & (JW3 > JW4) & (JW4 > JW1)) |
                         ((JW4 > JW1) & (JW1 > JW2) & (JW2 > JW3))),
                         -10,
                         0)))));
            JWCondition2.Name = "JWCondition2";

            // WT holds only the W-side score of the first group. Since at most one W condition is
            // nonzero on a bar, it is one of -50, -40, …, 50.
            JalveVel.Edge.Scripting.FormulaData WT = WCondition1 + WCondition2;
            WT.Name = "WT";
            // TT adds the D-side score to WT, so TT ranges over -55..55 and TT - WT equals
            // DCondition1 + DCondition2. The test TT >= WT used by row 10 therefore holds exactly
            // when the D score is zero or positive. Example: D order 3124 (score 2) with W order
            // 4321 (score -50) gives WT = -50 and TT = -48, so the test is true whatever the W
            // order is.
            JalveVel.Edge.Scripting.FormulaData TT = DCondition1 + DCondition2 + WCondition1 + WCondition2;
            TT.Name = "TT";

            // Group B's sums follow the same pattern, so BTT >= BWT reduces to BDCondition1 +
            // BDCondition2 >= 0. Ties and the two unranked orders give a D score of 0 and fall on
            // the >= side.
            JalveVel.Edge.Scripting.FormulaData BWT = BWCondition1 + BWCondition2;
            BWT.Name = "BWT";
            JalveVel.Edge.Scripting.FormulaData BTT = BDCondition1 + BDCondition2 + BWCondition1 + BWCondition2;
            BTT.Name = "BTT";

            // Group C's sums. With CD order 3412 (score -3), CTT = CWT - 3, so row 8 takes its <
            // case for any CW order.
            JalveVel.Edge.Scripting.FormulaData CWT = CWCondition1 + CWCondition2;
            CWT.Name = "CWT";
            JalveVel.Edge.Scripting.FormulaData CTT = CDCondition1 + CDCondition2 + CWCondition1 + CWCondition2;
            CTT.Name = "CTT";

            // Group D's sums, which drive row 7. With DD order 1234 (score 5), DTT = DWT + 5 and
            // row 7 takes its >= case.
            JalveVel.Edge.Scripting.FormulaData DWT = DWCondition1 + DWCondition2;
            DWT.Name = "DWT";
            JalveVel.Edge.Scripting.FormulaData DTT = DDCondition1 + DDCondition2 + DWCondition1 + DWCondition2;
            DTT.Name = "DTT";

            // Group E's sums, which drive row 6. Only the ED score separates ETT from EWT.
            JalveVel.Edge.Scripting.FormulaData EWT = EWCondition1 + EWCondition2;
            EWT.Name = "EWT";
            JalveVel.Edge.Scripting.FormulaData ETT = EDCondition1 + EDCondition2 + EWCondition1 + EWCondition2;
            ETT.Name = "ETT";

            // Group F's sums, which drive row 5. FTT - FWT is always one of -5..5.
            JalveVel.Edge.Scripting.FormulaData FWT = FWCondition1 + FWCondition2;
            FWT.Name = "FWT";
            JalveVel.Edge.Scripting.FormulaData FTT = FDCondition1 + FDCondition2 + FWCondition1 + FWCondition2;
            FTT.Name = "FTT";

            // Group G's sums, which drive row 4. With GD order 4213 (score -2), GTT = GWT - 2 and
            // the row takes its < case.
            JalveVel.Edge.Scripting.FormulaData GWT = GWCondition1 + GWCondition2;
            GWT.Name = "GWT";
            JalveVel.Edge.Scripting.FormulaData GTT = GDCondition1 + GDCondition2 + GWCondition1 + GWCondition2;
            GTT.Name = "GTT";

            // Group H's sums, which drive row 3. Order 3142 on the HD lines leaves HTT equal to
            // HWT, which counts as >=.
            JalveVel.Edge.Scripting.FormulaData HWT = HWCondition1 + HWCondition2;
            HWT.Name = "HWT";
            JalveVel.Edge.Scripting.FormulaData HTT = HDCondition1 + HDCondition2 + HWCondition1 + HWCondition2;
            HTT.Name = "HTT";

            // Group I's sums, which drive row 2. With ID order 1234, ITT exceeds IWT by 5.
            JalveVel.Edge.Scripting.FormulaData IWT = IWCondition1 + IWCondition2;
            IWT.Name = "IWT";
            JalveVel.Edge.Scripting.FormulaData ITT = IDCondition1 + IDCondition2 + IWCondition1 + IWCondition2;
            ITT.Name = "ITT";

            // Group J's sums, which drive row 1 at the top. JTT - JWT is the JD score.
            JalveVel.Edge.Scripting.FormulaData JWT = JWCondition1 + JWCondition2;
            JWT.Name = "JWT";
            JalveVel.Edge.Scripting.FormulaData JTT = JDCondition1 + JDCondition2 + JWCondition1 + JWCondition2;
            JTT.Name = "JTT";

            // TTTotal is the mean of the ten TT sums. Since each TT lies in -55..55, so does the
            // mean.
            JalveVel.Edge.Scripting.FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10;
            TTTotal.Name = "TTTotal";
            // WTTotal is the mean of the ten W scores. Both totals are divided by the same 10, so
            // TTTotal >= WTTotal holds exactly when the ten D scores add up to zero or more. For
            // example, D scores of 5 and -1 with eight zeros sum to 4, so the test is true
            // whatever the W scores are.
            JalveVel.Edge.Scripting.FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10;
            WTTotal.Name = "WTTotal";

            //趨勢計數字 順勢為1 逆勢為0
            JalveVel.Edge.Scripting.FormulaBase.IF((TT >= WT), 1, 0).Name = "A1";
            JalveVel.Edge.Scripting.FormulaBase.IF((BTT >= BWT), 1, 0).Name = "A2";
            JalveVel.Edge.Scripting.FormulaBase.IF((CTT >= CWT), 1, 0).Name = "A3";
            JalveVel.Edge.Scripting.FormulaBase.IF((DTT >= DWT), 1, 0).Name = "A4";
            JalveVel.Edge.Scripting.FormulaBase.IF((ETT >= EWT), 1, 0).Name = "A5";
            JalveVel.Edge.Scripting.FormulaBase.IF((FTT >= FWT), 1, 0).Name = "A6";
            JalveVel.Edge.Scripting.FormulaBase.IF((GTT >= GWT), 1, 0).Name = "A7";
            JalveVel.Edge.Scripting.FormulaBase.IF((HTT >= HWT), 1, 0).Name = "A8";
            JalveVel.Edge.Scripting.FormulaBase.IF((ITT >= IWT), 1, 0).Name = "A9";
            JalveVel.Edge.Scripting.FormulaBase.IF((JTT >= JWT), 1, 0).Name = "A10";

            JalveVel.Edge.Scripting.FormulaBase.IF((TTTotal >= WTTotal), 1, 0).Name = "A11";

            // Eleven rows share the vertical range between lowest and highest: one row for each of
            // the ten groups and one for the totals.
            JalveVel.Edge.Scripting.FormulaData width = 11; width.Name = "width";    //資料寬度
            JalveVel.Edge.Scripting.FormulaData lowest = 0; lowest.Name = "lowest";  //最低點
            JalveVel.Edge.Scripting.FormulaData highest = 22; highest.Name = "highest";  //最高點
            // With the constants above, BandWidth is (22 - 0) / 11 = 2, so each row is two units
            // tall.
            JalveVel.Edge.Scripting.FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";//區塊寬度
            // band1 = 22 - 2 = 20. Row k always spans band k down to band k + 1, so row 1 lies
            // between 20 and 18.
            JalveVel.Edge.Scripting.FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            JalveVel.Edge.Scripting.FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            JalveVel.Edge.Scripting.FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            JalveVel.Edge.Scripting.FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            JalveVel.Edge.Scripting.FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            // band6 = 10 is the boundary between rows 1–5, which span 20 down to 10, and rows
            // 6–10, which span 10 down to 0. The two halves use different fill strings.
            JalveVel.Edge.Scripting.FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            JalveVel.Edge.Scripting.FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            JalveVel.Edge.Scripting.FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            JalveVel.Edge.Scripting.FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            JalveVel.Edge.Scripting.FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            // band11 = 22 - 11 × 2 = 0, equal to lowest. It is the lower edge of row 10 and the
            // upper edge of the totals row.
            JalveVel.Edge.Scripting.FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            // band12 = -2, so the totals row extends one band below lowest.
            JalveVel.Edge.Scripting.FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
            JalveVel.Edge.Scripting.FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
            // Row 1 shows group J. When JTT >= JWT, track1 takes the upper edge band1 = 20 and
            // track2 the lower edge band2 = 18; otherwise the two swap. Both tracks always stay on
            // these two values, so the strip between them is 18..20 on every bar, and the swap
            // records which case holds.
            JalveVel.Edge.Scripting.FormulaData track1_BR1 = JalveVel.Edge.Scripting.FormulaBase.IF((JTT >= JWT), band1, band2);
            track1_BR1.Name = "track1_BR1";
            track1_BR1.SetAttrs("Width2,ColorBlack");
            // track2 always takes the edge that track1 does not, so track1 - track2 is +2 on bars
            // where the group test is true and -2 where it is false.
            JalveVel.Edge.Scripting.FormulaData track2_BR1 = JalveVel.Edge.Scripting.FormulaBase.IF((JTT >= JWT), band2, band1);
            track2_BR1.Name = "track2_BR1";
            track2_BR1.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR1, false);
            SETTEXTVISIBLE(track2_BR1, false);
            // The two FILLRGN calls for a row take complementary conditions (>= and <) over the
            // same pair of tracks, so on each bar exactly one of BR1 and BRF1 has a true
            // condition. Equal sums, including ties and unranked D orders, fall on the BR1 side.
            JalveVel.Edge.Scripting.FormulaData BR1 = FILLRGN((JTT >= JWT), track1_BR1, track2_BR1);
            BR1.SetAttrs("Brush#FF0000FF");
            JalveVel.Edge.Scripting.FormulaData BRF1 = FILLRGN((JTT < JWT), track1_BR1, track2_BR1);
            BRF1.SetAttrs("Brush#FFFF0000");

            JalveVel.Edge.Scripting.FormulaData track1_BR2 = JalveVel.Edge.Scripting.FormulaBase.IF((ITT >= IWT), band2, band3);
            track1_BR2.Name = "track1_BR2";
            track1_BR2.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_BR2 = JalveVel.Edge.Scripting.FormulaBase.IF((ITT >= IWT), band3, band2);
            track2_BR2.Name = "track2_BR2";
            track2_BR2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR2, false);
            SETTEXTVISIBLE(track2_BR2, false);
            JalveVel.Edge.Scripting.FormulaData BR2 = FILLRGN((ITT >= IWT), track1_BR2, track2_BR2);
            BR2.SetAttrs("Brush#FF0000FF");
            JalveVel.Edge.Scripting.FormulaData BRF2 = FILLRGN((ITT < IWT), track1_BR2, track2_BR2);
            BRF2.SetAttrs("Brush#FFFF0000");

            // Row 3 shows group H between 16 and 14. An HD order of 3142 makes HTT equal HWT,
            // which selects the >= fill.
            JalveVel.Edge.Scripting.FormulaData track1_BR3 = JalveVel.Edge.Scripting.FormulaBase.IF((HTT >= HWT), band3, band4);
            track1_BR3.Name = "track1_BR3";
            track1_BR3.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_BR3 = JalveVel.Edge.Scripting.FormulaBase.IF((HTT >= HWT), band4, band3);
            track2_BR3.Name = "track2_BR3";
            track2_BR3.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR3, false);
            SETTEXTVISIBLE(track2_BR3, false);
            JalveVel.Edge.Scripting.FormulaData BR3 = FILLRGN((HTT >= HWT), track1_BR3, track2_BR3);
            BR3.SetAttrs("Brush#FF0000FF");
            JalveVel.Edge.Scripting.FormulaData BRF3 = FILLRGN((HTT < HWT), track1_BR3, track2_BR3);
            BRF3.SetAttrs("Brush#FFFF0000");

            // Row 4 shows group G between 14 and 12.
            JalveVel.Edge.Scripting.FormulaData track1_BR4 = JalveVel.Edge.Scripting.FormulaBase.IF((GTT >= GWT), band4, band5);
            track1_BR4.Name = "track1_BR4";
            track1_BR4.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_BR4 = JalveVel.Edge.Scripting.FormulaBase.IF((GTT >= GWT), band5, band4);
            track2_BR4.Name = "track2_BR4";
            track2_BR4.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR4, false);
            SETTEXTVISIBLE(track2_BR4, false);
            JalveVel.Edge.Scripting.FormulaData BR4 = FILLRGN((GTT >= GWT), track1_BR4, track2_BR4);
            BR4.SetAttrs("Brush#FF0000FF");
            JalveVel.Edge.Scripting.FormulaData BRF4 = FILLRGN((GTT < GWT), track1_BR4, track2_BR4);
            BRF4.SetAttrs("Brush#FFFF0000");

            // Row 5 shows group F between 12 and 10. It is the last row that uses the same fill
            // strings as row 1.
            JalveVel.Edge.Scripting.FormulaData track1_BR5 = JalveVel.Edge.Scripting.FormulaBase.IF((FTT >= FWT), band5, band6);
            track1_BR5.Name = "track1_BR5";
            track1_BR5.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_BR5 = JalveVel.Edge.Scripting.FormulaBase.IF((FTT >= FWT), band6, band5);
            track2_BR5.Name = "track2_BR5";
            track2_BR5.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR5, false);
            SETTEXTVISIBLE(track2_BR5, false);
            JalveVel.Edge.Scripting.FormulaData BR5 = FILLRGN((FTT >= FWT), track1_BR5, track2_BR5);
            BR5.SetAttrs("Brush#FF0000FF");
            JalveVel.Edge.Scripting.FormulaData BRF5 = FILLRGN((FTT < FWT), track1_BR5, track2_BR5);
            BRF5.SetAttrs("Brush#FFFF0000");

            // Row 6 shows group E between band6 = 10 and band7 = 8. It is the first row of the
            // lower half.
            JalveVel.Edge.Scripting.FormulaData track1_BR6 = JalveVel.Edge.Scripting.FormulaBase.IF((ETT >= EWT), band6, band7);
            track1_BR6.Name = "track1_BR6";
            track1_BR6.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_BR6 = JalveVel.Edge.Scripting.FormulaBase.IF((ETT >= EWT), band7, band6);
            track2_BR6.Name = "track2_BR6";
            track2_BR6.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR6, false);
            SETTEXTVISIBLE(track2_BR6, false);
            JalveVel.Edge.Scripting.FormulaData BR6 = FILLRGN((ETT >= EWT), track1_BR6, track2_BR6);
            // From row 6 down to row 10, the >= and < cases each use a fill string different from
            // those of rows 1–5. This sets the lower half apart from the upper half.
            BR6.SetAttrs("Brush#FF00FFFF");
            JalveVel.Edge.Scripting.FormulaData BRF6 = FILLRGN((ETT < EWT), track1_BR6, track2_BR6);
            BRF6.SetAttrs("Brush#FFFF00FF");

            // Row 7 shows group D between 8 and 6.
            JalveVel.Edge.Scripting.FormulaData track1_BR7 = JalveVel.Edge.Scripting.FormulaBase.IF((DTT >= DWT), band7, band8);
            track1_BR7.Name = "track1_BR7";
            track1_BR7.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_BR7 = JalveVel.Edge.Scripting.FormulaBase.IF((DTT >= DWT), band8, band7);
            track2_BR7.Name = "track2_BR7";
            track2_BR7.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR7, false);
            SETTEXTVISIBLE(track2_BR7, false);
            JalveVel.Edge.Scripting.FormulaData BR7 = FILLRGN((DTT >= DWT), track1_BR7, track2_BR7);
            BR7.SetAttrs("Brush#FF00FFFF");
            JalveVel.Edge.Scripting.FormulaData BRF7 = FILLRGN((DTT < DWT), track1_BR7, track2_BR7);
            BRF7.SetAttrs("Brush#FFFF00FF");

            // Row 8 shows group C between 6 and 4.
            JalveVel.Edge.Scripting.FormulaData track1_BR8 = JalveVel.Edge.Scripting.FormulaBase.IF((CTT >= CWT), band8, band9);
            track1_BR8.Name = "track1_BR8";
            track1_BR8.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_BR8 = JalveVel.Edge.Scripting.FormulaBase.IF((CTT >= CWT), band9, band8);
            track2_BR8.Name = "track2_BR8";
            track2_BR8.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR8, false);
            SETTEXTVISIBLE(track2_BR8, false);
            JalveVel.Edge.Scripting.FormulaData BR8 = FILLRGN((CTT >= CWT), track1_BR8, track2_BR8);
            BR8.SetAttrs("Brush#FF00FFFF");
            JalveVel.Edge.Scripting.FormulaData BRF8 = FILLRGN((CTT < CWT), track1_BR8, track2_BR8);
            BRF8.SetAttrs("Brush#FFFF00FF");

            // Row 9 shows group B between 4 and 2.
            JalveVel.Edge.Scripting.FormulaData track1_BR9 = JalveVel.Edge.Scripting.FormulaBase.IF((BTT >= BWT), band9, band10);
            track1_BR9.Name = "track1_BR9";
            track1_BR9.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_BR9 = JalveVel.Edge.Scripting.FormulaBase.IF((BTT >= BWT), band10, band9);
            track2_BR9.Name = "track2_BR9";
            track2_BR9.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR9, false);
            SETTEXTVISIBLE(track2_BR9, false);
            JalveVel.Edge.Scripting.FormulaData BR9 = FILLRGN((BTT >= BWT), track1_BR9, track2_BR9);
            BR9.SetAttrs("Brush#FF00FFFF");
            JalveVel.Edge.Scripting.FormulaData BRF9 = FILLRGN((BTT < BWT), track1_BR9, track2_BR9);
            BRF9.SetAttrs("Brush#FFFF00FF");

            // Row 10 shows the first group, step 5 against step 10, between band10 = 2 and band11
            // = 0. These are the smallest second arguments in use.
            JalveVel.Edge.Scripting.FormulaData track1_BR10 = JalveVel.Edge.Scripting.FormulaBase.IF((TT >= WT), band10, band11);
            track1_BR10.Name = "track1_BR10";
            track1_BR10.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_BR10 = JalveVel.Edge.Scripting.FormulaBase.IF((TT >= WT), band11, band10);
            track2_BR10.Name = "track2_BR10";
            track2_BR10.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR10, false);
            SETTEXTVISIBLE(track2_BR10, false);
            JalveVel.Edge.Scripting.FormulaData BR10 = FILLRGN((TT >= WT), track1_BR10, track2_BR10);
            BR10.SetAttrs("Brush#FF00FFFF");
            JalveVel.Edge.Scripting.FormulaData BRF10 = FILLRGN((TT < WT), track1_BR10, track2_BR10);
            BRF10.SetAttrs("Brush#FFFF00FF");

            // Row 11 shows the totals between band11 = 0 and band12 = -2. It takes the >= case
            // when the ten D scores sum to zero or more, as worked out at TTTotal.
            JalveVel.Edge.Scripting.FormulaData track1_BR11 = JalveVel.Edge.Scripting.FormulaBase.IF((TTTotal >= WTTotal), band11, band12);
            track1_BR11.Name = "track1_BR11";
            track1_BR11.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_BR11 = JalveVel.Edge.Scripting.FormulaBase.IF((TTTotal >= WTTotal), band12, band11);
            track2_BR11.Name = "track2_BR11";
            track2_BR11.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(track1_BR11, false);
            SETTEXTVISIBLE(track2_BR11, false);
            JalveVel.Edge.Scripting.FormulaData BR11 = FILLRGN((TTTotal >= WTTotal), track1_BR11, track2_BR11);
            // The totals row has its own fill string for the >= case. Its < case reuses the string
            // that rows 1–5 use for their < case.
            BR11.SetAttrs("Brush#FF00FF00");
            JalveVel.Edge.Scripting.FormulaData BRF11 = FILLRGN((TTTotal < WTTotal), track1_BR11, track2_BR11);
            BRF11.SetAttrs("Brush#FFFF0000");

            //手動加入畫色區塊
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{track1_BR1
            ,track2_BR1
            ,BR1,BRF1
            ,track1_BR2
            ,track2_BR2
            ,BR2,BRF2
            ,track1_BR3
            ,track2_BR3
            ,BR3,BRF3
            ,track1_BR4
            ,track2_BR4
            ,BR4,BRF4
            ,track1_BR5
            ,track2_BR5
            ,BR5,BRF5
            ,track1_BR6
            ,track2_BR6
            ,BR6,BRF6
            ,track1_BR7
            ,track2_BR7
            ,BR7,BRF7
            ,track1_BR8
            ,track2_BR8
            ,BR8,BRF8
            ,track1_BR9
            ,track2_BR9
            ,BR9,BRF9
            ,track1_BR10
            ,track2_BR10
            ,BR10,BRF10
            ,track1_BR11
            ,track2_BR11
            ,BR11,BRF11}
            , "");
        }

        /// <summary>
        /// A fixed string. Run never reads it, so changing it leaves every computed series
        /// unchanged.
        /// </summary>
        public override string LongName
        {
            get { return "Rank"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
