/*
 * Builds an eleven-row band chart from KAMA series of the per-bar midpoint of open and close. Run
 * computes 44 such series over eleven lengths and four parameter pairs. It then pairs each length
 * with the next one into ten groups and scores how each group's two sets of four series are
 * ordered. For each group, the score comparison decides which of two fixed levels each of its two
 * track lines sits on and which of two fills is drawn between them. The eleventh row applies the
 * same test to totals over all ten groups.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the formula with the category string "HK". The class declares no fields of its own, so
    /// everything Run computes lives in its locals and is rebuilt on each call.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_KAMA_4_MA_Rank_10X_Binary_3 : FormulaBase
    {
        #region Constructor and Formula Properties
        /// <summary>
        /// Nothing is initialized here because Run assigns DataProvider itself and builds every
        /// series it needs locally.
        /// </summary>
        public HK_KAMA_4_MA_Rank_10X_Binary_3() { }

        /// <summary>
        /// Fixed display name, independent of the data or any parameter.
        /// </summary>
        public override string LongName
        {
            get { return "Rank"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion

        #region Formula

        /// <summary>
        /// Builds every series in one pass from the given provider and returns 44 of them: for each
        /// of the 11 rows, in order, the two track lines, then the fill used where the row's
        /// condition holds, then the fill used where it fails.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series expression below, so every OPEN, CLOSE and KAMA use in
            // this method comes after the provider is set on the base.
            DataProvider = DP;

            // First of 44 KAMA calls on the same input, the per-bar midpoint (OPEN + CLOSE) / 2;
            // open 10 and close 12 give 11. The second argument steps 3, 6, ..., 33 (11 values),
            // and for each value the last two arguments run through the pairs labelled A to D.
            FormulaData K3A = KAMA((OPEN + CLOSE) / 2, 3, 2, 4);
            // Names follow the pattern K, then the second KAMA argument, then the letter of the
            // parameter pair, so K3A is length 3 with (2, 4).
            K3A.Name = "K3A";
            // Pair B (4, 8) doubles pair A's last two arguments; C and D continue as (6, 12) and
            // (8, 16), the fourth argument always being twice the third.
            FormulaData K3B = KAMA((OPEN + CLOSE) / 2, 3, 4, 8);
            K3B.Name = "K3B";
            FormulaData K3C = KAMA((OPEN + CLOSE) / 2, 3, 6, 12);
            K3C.Name = "K3C";
            FormulaData K3D = KAMA((OPEN + CLOSE) / 2, 3, 8, 16);
            K3D.Name = "K3D";
            // The length-6 series serve twice: as the W side of the first group (against length 3)
            // and as the BD side of group B (against length 9).
            FormulaData K6A = KAMA((OPEN + CLOSE) / 2, 6, 2, 4);
            K6A.Name = "K6A";
            FormulaData K6B = KAMA((OPEN + CLOSE) / 2, 6, 4, 8);
            K6B.Name = "K6B";
            FormulaData K6C = KAMA((OPEN + CLOSE) / 2, 6, 6, 12);
            K6C.Name = "K6C";
            FormulaData K6D = KAMA((OPEN + CLOSE) / 2, 6, 8, 16);
            K6D.Name = "K6D";
            // The length-9 series are the BW side of group B and the CD side of group C.
            FormulaData K9A = KAMA((OPEN + CLOSE) / 2, 9, 2, 4);
            K9A.Name = "K9A";
            FormulaData K9B = KAMA((OPEN + CLOSE) / 2, 9, 4, 8);
            K9B.Name = "K9B";
            FormulaData K9C = KAMA((OPEN + CLOSE) / 2, 9, 6, 12);
            K9C.Name = "K9C";
            FormulaData K9D = KAMA((OPEN + CLOSE) / 2, 9, 8, 16);
            K9D.Name = "K9D";
            // The length-12 series are the CW side of group C and the DD side of group D.
            FormulaData K12A = KAMA((OPEN + CLOSE) / 2, 12, 2, 4);
            K12A.Name = "K12A";
            FormulaData K12B = KAMA((OPEN + CLOSE) / 2, 12, 4, 8);
            K12B.Name = "K12B";
            FormulaData K12C = KAMA((OPEN + CLOSE) / 2, 12, 6, 12);
            K12C.Name = "K12C";
            FormulaData K12D = KAMA((OPEN + CLOSE) / 2, 12, 8, 16);
            K12D.Name = "K12D";
            // The length-15 series are the DW side of group D and the ED side of group E.
            FormulaData K15A = KAMA((OPEN + CLOSE) / 2, 15, 2, 4);
            K15A.Name = "K15A";
            FormulaData K15B = KAMA((OPEN + CLOSE) / 2, 15, 4, 8);
            K15B.Name = "K15B";
            FormulaData K15C = KAMA((OPEN + CLOSE) / 2, 15, 6, 12);
            K15C.Name = "K15C";
            FormulaData K15D = KAMA((OPEN + CLOSE) / 2, 15, 8, 16);
            K15D.Name = "K15D";
            // The length-18 series are the EW side of group E and the FD side of group F.
            FormulaData K18A = KAMA((OPEN + CLOSE) / 2, 18, 2, 4);
            K18A.Name = "K18A";
            FormulaData K18B = KAMA((OPEN + CLOSE) / 2, 18, 4, 8);
            K18B.Name = "K18B";
            FormulaData K18C = KAMA((OPEN + CLOSE) / 2, 18, 6, 12);
            K18C.Name = "K18C";
            FormulaData K18D = KAMA((OPEN + CLOSE) / 2, 18, 8, 16);
            K18D.Name = "K18D";
            // The length-21 series are the FW side of group F and the GD side of group G.
            FormulaData K21A = KAMA((OPEN + CLOSE) / 2, 21, 2, 4);
            K21A.Name = "K21A";
            FormulaData K21B = KAMA((OPEN + CLOSE) / 2, 21, 4, 8);
            K21B.Name = "K21B";
            FormulaData K21C = KAMA((OPEN + CLOSE) / 2, 21, 6, 12);
            K21C.Name = "K21C";
            FormulaData K21D = KAMA((OPEN + CLOSE) / 2, 21, 8, 16);
            K21D.Name = "K21D";
            // The length-24 series are the GW side of group G and the HD side of group H.
            FormulaData K24A = KAMA((OPEN + CLOSE) / 2, 24, 2, 4);
            K24A.Name = "K24A";
            FormulaData K24B = KAMA((OPEN + CLOSE) / 2, 24, 4, 8);
            K24B.Name = "K24B";
            FormulaData K24C = KAMA((OPEN + CLOSE) / 2, 24, 6, 12);
            K24C.Name = "K24C";
            FormulaData K24D = KAMA((OPEN + CLOSE) / 2, 24, 8, 16);
            K24D.Name = "K24D";
            // The length-27 series are the HW side of group H and the ID side of group I.
            FormulaData K27A = KAMA((OPEN + CLOSE) / 2, 27, 2, 4);
            K27A.Name = "K27A";
            FormulaData K27B = KAMA((OPEN + CLOSE) / 2, 27, 4, 8);
            K27B.Name = "K27B";
            FormulaData K27C = KAMA((OPEN + CLOSE) / 2, 27, 6, 12);
            K27C.Name = "K27C";
            FormulaData K27D = KAMA((OPEN + CLOSE) / 2, 27, 8, 16);
            K27D.Name = "K27D";
            FormulaData K30A = KAMA((OPEN + CLOSE) / 2, 30, 2, 4);
            K30A.Name = "K30A";
            FormulaData K30B = KAMA((OPEN + CLOSE) / 2, 30, 4, 8);
            K30B.Name = "K30B";
            FormulaData K30C = KAMA((OPEN + CLOSE) / 2, 30, 6, 12);
            K30C.Name = "K30C";
            FormulaData K30D = KAMA((OPEN + CLOSE) / 2, 30, 8, 16);
            K30D.Name = "K30D";
            // Length 33 appears in only one group, as the JW side of group J, just as length 3
            // only feeds D1 to D4 of the first group.
            FormulaData K33A = KAMA((OPEN + CLOSE) / 2, 33, 2, 4);
            K33A.Name = "K33A";
            FormulaData K33B = KAMA((OPEN + CLOSE) / 2, 33, 4, 8);
            K33B.Name = "K33B";
            FormulaData K33C = KAMA((OPEN + CLOSE) / 2, 33, 6, 12);
            K33C.Name = "K33C";
            FormulaData K33D = KAMA((OPEN + CLOSE) / 2, 33, 8, 16);
            K33D.Name = "K33D";
            // Each group takes its four series through Clone() under new names. D1..D4 come from
            // length 3 and W1..W4 from length 6. Index 1..4 always maps to parameter pair A..D,
            // which the ordering tests below rely on.
            FormulaData D1 = K3A.Clone();
            D1.Name = "D1";
            FormulaData W1 = K6A.Clone();
            W1.Name = "W1";
            FormulaData D2 = K3B.Clone();
            D2.Name = "D2";
            FormulaData W2 = K6B.Clone();
            W2.Name = "W2";
            FormulaData D3 = K3C.Clone();
            D3.Name = "D3";
            FormulaData W3 = K6C.Clone();
            W3.Name = "W3";
            FormulaData D4 = K3D.Clone();
            D4.Name = "D4";
            FormulaData W4 = K6D.Clone();
            W4.Name = "W4";
            // Group B: BD1..BD4 from length 6 and BW1..BW4 from length 9, with indices 1 to 4
            // again following pairs A to D.
            FormulaData BD1 = K6A.Clone();
            BD1.Name = "BD1";
            FormulaData BW1 = K9A.Clone();
            BW1.Name = "BW1";
            FormulaData BD2 = K6B.Clone();
            BD2.Name = "BD2";
            FormulaData BW2 = K9B.Clone();
            BW2.Name = "BW2";
            FormulaData BD3 = K6C.Clone();
            BD3.Name = "BD3";
            FormulaData BW3 = K9C.Clone();
            BW3.Name = "BW3";
            FormulaData BD4 = K6D.Clone();
            BD4.Name = "BD4";
            FormulaData BW4 = K9D.Clone();
            BW4.Name = "BW4";
            // Group C: CD1..CD4 from length 9 and CW1..CW4 from length 12.
            FormulaData CD1 = K9A.Clone();
            CD1.Name = "CD1";
            FormulaData CW1 = K12A.Clone();
            CW1.Name = "CW1";
            FormulaData CD2 = K9B.Clone();
            CD2.Name = "CD2";
            FormulaData CW2 = K12B.Clone();
            CW2.Name = "CW2";
            FormulaData CD3 = K9C.Clone();
            CD3.Name = "CD3";
            FormulaData CW3 = K12C.Clone();
            CW3.Name = "CW3";
            FormulaData CD4 = K9D.Clone();
            CD4.Name = "CD4";
            FormulaData CW4 = K12D.Clone();
            CW4.Name = "CW4";
            // Group D: DD1..DD4 from length 12 and DW1..DW4 from length 15.
            FormulaData DD1 = K12A.Clone();
            DD1.Name = "DD1";
            FormulaData DW1 = K15A.Clone();
            DW1.Name = "DW1";
            FormulaData DD2 = K12B.Clone();
            DD2.Name = "DD2";
            FormulaData DW2 = K15B.Clone();
            DW2.Name = "DW2";
            FormulaData DD3 = K12C.Clone();
            DD3.Name = "DD3";
            FormulaData DW3 = K15C.Clone();
            DW3.Name = "DW3";
            FormulaData DD4 = K12D.Clone();
            DD4.Name = "DD4";
            FormulaData DW4 = K15D.Clone();
            DW4.Name = "DW4";
            // Group E: ED1..ED4 from length 15 and EW1..EW4 from length 18.
            FormulaData ED1 = K15A.Clone();
            ED1.Name = "ED1";
            FormulaData EW1 = K18A.Clone();
            EW1.Name = "EW1";
            FormulaData ED2 = K15B.Clone();
            ED2.Name = "ED2";
            FormulaData EW2 = K18B.Clone();
            EW2.Name = "EW2";
            FormulaData ED3 = K15C.Clone();
            ED3.Name = "ED3";
            FormulaData EW3 = K18C.Clone();
            EW3.Name = "EW3";
            FormulaData ED4 = K15D.Clone();
            ED4.Name = "ED4";
            FormulaData EW4 = K18D.Clone();
            EW4.Name = "EW4";
            // Group F: FD1..FD4 from length 18 and FW1..FW4 from length 21.
            FormulaData FD1 = K18A.Clone();
            FD1.Name = "FD1";
            FormulaData FW1 = K21A.Clone();
            FW1.Name = "FW1";
            FormulaData FD2 = K18B.Clone();
            FD2.Name = "FD2";
            FormulaData FW2 = K21B.Clone();
            FW2.Name = "FW2";
            FormulaData FD3 = K18C.Clone();
            FD3.Name = "FD3";
            FormulaData FW3 = K21C.Clone();
            FW3.Name = "FW3";
            FormulaData FD4 = K18D.Clone();
            FD4.Name = "FD4";
            FormulaData FW4 = K21D.Clone();
            FW4.Name = "FW4";
            // Group G: GD1..GD4 from length 21 and GW1..GW4 from length 24.
            FormulaData GD1 = K21A.Clone();
            GD1.Name = "GD1";
            FormulaData GW1 = K24A.Clone();
            GW1.Name = "GW1";
            FormulaData GD2 = K21B.Clone();
            GD2.Name = "GD2";
            FormulaData GW2 = K24B.Clone();
            GW2.Name = "GW2";
            FormulaData GD3 = K21C.Clone();
            GD3.Name = "GD3";
            FormulaData GW3 = K24C.Clone();
            GW3.Name = "GW3";
            FormulaData GD4 = K21D.Clone();
            GD4.Name = "GD4";
            FormulaData GW4 = K24D.Clone();
            GW4.Name = "GW4";
            // Group H: HD1..HD4 from length 24 and HW1..HW4 from length 27.
            FormulaData HD1 = K24A.Clone();
            HD1.Name = "HD1";
            FormulaData HW1 = K27A.Clone();
            HW1.Name = "HW1";
            FormulaData HD2 = K24B.Clone();
            HD2.Name = "HD2";
            FormulaData HW2 = K27B.Clone();
            HW2.Name = "HW2";
            FormulaData HD3 = K24C.Clone();
            HD3.Name = "HD3";
            FormulaData HW3 = K27C.Clone();
            HW3.Name = "HW3";
            FormulaData HD4 = K24D.Clone();
            HD4.Name = "HD4";
            FormulaData HW4 = K27D.Clone();
            HW4.Name = "HW4";
            // Group I: ID1..ID4 from length 27 and IW1..IW4 from length 30.
            FormulaData ID1 = K27A.Clone();
            ID1.Name = "ID1";
            FormulaData IW1 = K30A.Clone();
            IW1.Name = "IW1";
            FormulaData ID2 = K27B.Clone();
            ID2.Name = "ID2";
            FormulaData IW2 = K30B.Clone();
            IW2.Name = "IW2";
            FormulaData ID3 = K27C.Clone();
            ID3.Name = "ID3";
            FormulaData IW3 = K30C.Clone();
            IW3.Name = "IW3";
            FormulaData ID4 = K27D.Clone();
            ID4.Name = "ID4";
            FormulaData IW4 = K30D.Clone();
            IW4.Name = "IW4";
            // Group J, the last pairing: JD1..JD4 from length 30 and JW1..JW4 from length 33. Its
            // comparison drives the top row BR1.
            FormulaData JD1 = K30A.Clone();
            JD1.Name = "JD1";
            FormulaData JW1 = K33A.Clone();
            JW1.Name = "JW1";
            FormulaData JD2 = K30B.Clone();
            JD2.Name = "JD2";
            FormulaData JW2 = K33B.Clone();
            JW2.Name = "JW2";
            FormulaData JD3 = K30C.Clone();
            JD3.Name = "JD3";
            FormulaData JW3 = K33C.Clone();
            JW3.Name = "JW3";
            FormulaData JD4 = K30D.Clone();
            JD4.Name = "JD4";
            FormulaData JW4 = K33D.Clone();
            JW4.Name = "JW4";
            // Scores the strict order of D1..D4, written as indices from highest to lowest: 1234
            // gives 5; 1243, 1324 and 2134 give 4; 2143 gives 3; 1342, 1423, 2314 and 3124 give 2;
            // 1432 and 3214 give 1; any other order gives 0. Each alternative is a strict chain
            // over all four values, so any tie yields 0. Since & binds tighter than |, each |
            // joins whole chains.
            FormulaData DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4, IF(D2 > D1 & D1 > D4 & D4 > D3, 3, IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2, IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1, 0)))));
            DCondition1.Name = "DCondition1";
            // Negative mirror of DCondition1: each order here is the reverse of one scored there,
            // for example 4321 gives -5 and 3421 (the reverse of 1243) gives -4. The two tables
            // cover 22 of the 24 strict orders without overlap, so at most one is nonzero and
            // their sum stays in -5..5. Orders 2413 and 3142 match neither table.
            FormulaData DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4, IF(D3 > D4 & D4 > D1 & D1 > D2, -3, IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2, IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1, 0)))));
            DCondition2.Name = "DCondition2";
            // Same ordering table applied to W1..W4 but scaled by 10, so W1>W2>W3>W4 gives 50.
            // Once WCondition2 is added, W scores are multiples of 10 from -50 to 50, while D
            // scores stay within -5..5.
            FormulaData WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40, IF(W2 > W1 & W1 > W4 & W4 > W3, 30, IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20, IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10, 0)))));
            WCondition1.Name = "WCondition1";
            // Negative W table; W3>W4>W1>W2 gives -30, the reverse of the 30 case W2>W1>W4>W3.
            FormulaData WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40, IF(W3 > W4 & W4 > W1 & W1 > W2, -30, IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20, IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10, 0)))));
            WCondition2.Name = "WCondition2";
            // Group B repeats the D table on BD1..BD4; BD2>BD1>BD3>BD4 scores 4.
            FormulaData BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5, IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4, IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3, IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2, IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1, 0)))));
            BDCondition1.Name = "BDCondition1";
            // Negative table for BD1..BD4; BD4>BD1>BD2>BD3 scores -1.
            FormulaData BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5, IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4, IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3, IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2, IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1, 0)))));
            BDCondition2.Name = "BDCondition2";
            // W table (tens) for BW1..BW4; BW1>BW3>BW4>BW2 scores 20.
            FormulaData BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50, IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40, IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30, IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20, IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10, 0)))));
            BWCondition1.Name = "BWCondition1";
            // Negative W table for group B; BW2>BW4>BW3>BW1 scores -20.
            FormulaData BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50, IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40, IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30, IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20, IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10, 0)))));
            BWCondition2.Name = "BWCondition2";
            // Group C D-side table; CD1>CD4>CD3>CD2 scores 1.
            FormulaData CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5, IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4, IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3, IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2, IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1, 0)))));
            CDCondition1.Name = "CDCondition1";
            // Negative table for CD1..CD4; CD3>CD4>CD2>CD1 scores -4.
            FormulaData CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5, IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4, IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3, IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2, IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1, 0)))));
            CDCondition2.Name = "CDCondition2";
            // Group C W-side table; CW3>CW2>CW1>CW4 scores 10.
            FormulaData CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50, IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40, IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30, IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20, IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10, 0)))));
            CWCondition1.Name = "CWCondition1";
            // Negative W table for group C; the fully rising order CW4>CW3>CW2>CW1 scores -50.
            FormulaData CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50, IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40, IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30, IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20, IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10, 0)))));
            CWCondition2.Name = "CWCondition2";
            // Group D D-side table; DD1>DD2>DD3>DD4 scores 5, while DD2>DD4>DD1>DD3 scores 0 here
            // and in DDCondition2.
            FormulaData DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5, IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4, IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3, IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2, IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1, 0)))));
            DDCondition1.Name = "DDCondition1";
            // Negative table for DD1..DD4; DD4>DD2>DD1>DD3 scores -2.
            FormulaData DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5, IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4, IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3, IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2, IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1, 0)))));
            DDCondition2.Name = "DDCondition2";
            // Group D W-side table; DW3>DW1>DW2>DW4 scores 20.
            FormulaData DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50, IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40, IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30, IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20, IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10, 0)))));
            DWCondition1.Name = "DWCondition1";
            // Negative W table for group D; DW2>DW3>DW4>DW1 scores -10.
            FormulaData DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50, IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40, IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30, IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20, IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10, 0)))));
            DWCondition2.Name = "DWCondition2";
            // Group E D-side table; if any two of ED1..ED4 are equal on a bar, no strict chain
            // matches and both E D-side scores are 0.
            FormulaData EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5, IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4, IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3, IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2, IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1, 0)))));
            EDCondition1.Name = "EDCondition1";
            // Negative table for ED1..ED4; ED4>ED3>ED1>ED2 scores -4.
            FormulaData EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5, IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4, IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3, IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2, IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1, 0)))));
            EDCondition2.Name = "EDCondition2";
            // Group E W-side table; EW1>EW2>EW4>EW3 scores 40.
            FormulaData EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50, IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40, IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30, IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20, IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10, 0)))));
            EWCondition1.Name = "EWCondition1";
            // Negative W table for group E; EW3>EW2>EW4>EW1 scores -20.
            FormulaData EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50, IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40, IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30, IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20, IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10, 0)))));
            EWCondition2.Name = "EWCondition2";
            // Group F D-side table; FD2>FD3>FD1>FD4 scores 2.
            FormulaData FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5, IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4, IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3, IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2, IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1, 0)))));
            FDCondition1.Name = "FDCondition1";
            // Negative table for FD1..FD4; FD4>FD1>FD3>FD2 scores -2.
            FormulaData FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5, IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4, IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3, IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2, IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1, 0)))));
            FDCondition2.Name = "FDCondition2";
            // Group F W-side table; FW1>FW4>FW2>FW3 scores 20.
            FormulaData FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50, IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40, IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30, IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20, IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10, 0)))));
            FWCondition1.Name = "FWCondition1";
            // Negative W table for group F; FW3>FW1>FW4>FW2 matches neither F W-side table, so
            // both are 0.
            FormulaData FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50, IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40, IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30, IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20, IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10, 0)))));
            FWCondition2.Name = "FWCondition2";
            // Group G D-side table; GD3>GD2>GD1>GD4 scores 1.
            FormulaData GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5, IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4, IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3, IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2, IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1, 0)))));
            GDCondition1.Name = "GDCondition1";
            // Negative table for GD1..GD4; GD3>GD4>GD1>GD2 scores -3.
            FormulaData GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5, IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4, IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3, IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2, IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1, 0)))));
            GDCondition2.Name = "GDCondition2";
            // Group G W-side table; GW2>GW1>GW4>GW3 scores 30.
            FormulaData GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50, IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40, IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30, IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20, IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10, 0)))));
            GWCondition1.Name = "GWCondition1";
            // Negative W table for group G; GW4>GW2>GW3>GW1 scores -40.
            FormulaData GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50, IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40, IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30, IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20, IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10, 0)))));
            GWCondition2.Name = "GWCondition2";
            // Group H D-side table; HD1>HD3>HD2>HD4 scores 4.
            FormulaData HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5, IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4, IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3, IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2, IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1, 0)))));
            HDCondition1.Name = "HDCondition1";
            // Negative table for HD1..HD4; HD4>HD1>HD2>HD3 scores -1.
            FormulaData HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5, IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4, IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3, IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2, IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1, 0)))));
            HDCondition2.Name = "HDCondition2";
            // Group H W-side table; HW1>HW2>HW3>HW4 scores 50.
            FormulaData HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50, IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40, IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30, IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20, IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10, 0)))));
            HWCondition1.Name = "HWCondition1";
            // Negative W table for group H; HW4>HW3>HW1>HW2 scores -40.
            FormulaData HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50, IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40, IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30, IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20, IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10, 0)))));
            HWCondition2.Name = "HWCondition2";
            // Group I D-side table; ID1>ID4>ID2>ID3 scores 2.
            FormulaData IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5, IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4, IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3, IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2, IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1, 0)))));
            IDCondition1.Name = "IDCondition1";
            // Negative table for ID1..ID4; ID2>ID4>ID3>ID1 scores -2.
            FormulaData IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5, IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4, IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3, IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2, IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1, 0)))));
            IDCondition2.Name = "IDCondition2";
            // Group I W-side table; IW2>IW3>IW1>IW4 scores 20.
            FormulaData IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50, IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40, IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30, IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20, IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10, 0)))));
            IWCondition1.Name = "IWCondition1";
            // Negative W table for group I; IW3>IW4>IW2>IW1 scores -40.
            FormulaData IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50, IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40, IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30, IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20, IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10, 0)))));
            IWCondition2.Name = "IWCondition2";
            // Group J D-side table; JD1>JD3>JD4>JD2 scores 2.
            FormulaData JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5, IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4, IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3, IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2, IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1, 0)))));
            JDCondition1.Name = "JDCondition1";
            // Negative table for JD1..JD4; JD4>JD3>JD2>JD1 scores -5.
            FormulaData JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5, IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4, IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3, IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2, IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1, 0)))));
            JDCondition2.Name = "JDCondition2";
            // Group J W-side table; JW1>JW4>JW3>JW2 scores 10.
            FormulaData JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50, IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40, IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30, IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20, IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10, 0)))));
            JWCondition1.Name = "JWCondition1";
            // Negative W table for group J; JW4>JW1>JW2>JW3 scores -10.
            FormulaData JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50, IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40, IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30, IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20, IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10, 0)))));
            JWCondition2.Name = "JWCondition2";
            // W-side score of the first group, a multiple of 10 in -50..50.
            FormulaData WT = WCondition1 + WCondition2;
            WT.Name = "WT";
            // Adds the D-side score to WT. Because WT is itself a term of TT, the later TT >= WT
            // test holds exactly when DCondition1 + DCondition2 >= 0. For example, a W sum of 40
            // and a D sum of -2 give TT 38, which is below WT 40.
            FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2;
            TT.Name = "TT";
            // Groups B to J repeat the same pair of sums. For each group, the ...TT >= ...WT test
            // below reduces to that group's D-side score sum being at least 0.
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
            // Group J's sums feed row BR1; JW scores of 10 and 0 with JD scores of 0 and -1 give
            // JWT 10 and JTT 9, so that row takes its failing state.
            FormulaData JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2;
            JTT.Name = "JTT";
            // Average of the ten TT values. WTTotal averages the matching WT values, so TTTotal >=
            // WTTotal holds exactly when the ten D-side sums add up to at least 0. For example,
            // eight groups at +1 and two at -4 total 0, and the test holds.
            FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10;
            TTTotal.Name = "TTTotal";
            // Average of the ten W-side scores, so it lies between -50 and 50.
            FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10;
            WTTotal.Name = "WTTotal";
            // A1 to A10 are 1 where each group's TT >= WT holds and 0 otherwise, in group order
            // first, B, ..., J. A11 applies the same test to the two totals.
            FormulaBase.IF((TT >= WT), 1, 0).Name = "A1";
            FormulaBase.IF((BTT >= BWT), 1, 0).Name = "A2";
            FormulaBase.IF((CTT >= CWT), 1, 0).Name = "A3";
            FormulaBase.IF((DTT >= DWT), 1, 0).Name = "A4";
            FormulaBase.IF((ETT >= EWT), 1, 0).Name = "A5";
            FormulaBase.IF((FTT >= FWT), 1, 0).Name = "A6";
            FormulaBase.IF((GTT >= GWT), 1, 0).Name = "A7";
            FormulaBase.IF((HTT >= HWT), 1, 0).Name = "A8";
            FormulaBase.IF((ITT >= IWT), 1, 0).Name = "A9";
            FormulaBase.IF((JTT >= JWT), 1, 0).Name = "A10";
            FormulaBase.IF((TTTotal >= WTTotal), 1, 0).Name = "A11";
            // Band layout: 11 rows spread over 0..22.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 22;
            highest.Name = "highest";
            // (22 - 0) / 11 = 2, the height of each row.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Levels step down from the top by BandWidth: band1 20, band2 18, ..., band10 2,
            // band11 0, band12 -2. Row n spans band n to band n+1.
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
            // band12 (-2) is the lower edge of the eleventh row, the lowest level any track line
            // uses.
            band12.Name = "band12";
            (band12 - BandWidth).Name = "band13";
            // Row BR1 at the top, between band1 (20) and band2 (18), is driven by group J. Where
            // JTT >= JWT, track1 sits at 20 and track2 at 18; otherwise they swap. The pair always
            // spans the same two levels, and only their roles flip.
            FormulaData track1_BR1 = FormulaBase.IF((JTT >= JWT), band1, band2);
            track1_BR1.Name = "track1_BR1";
            track1_BR1.SetAttrs("Width2,ColorBlack");
            // On every bar, track2 takes the level track1 does not, so the two lines are always
            // one BandWidth apart.
            FormulaData track2_BR1 = FormulaBase.IF((JTT >= JWT), band2, band1);
            track2_BR1.Name = "track2_BR1";
            track2_BR1.SetAttrs("Width2,ColorBlack");
            // Both track lines of every row get this same pair of SETTEXTVISIBLE(..., false)
            // calls.
            SETTEXTVISIBLE(track1_BR1, false);
            SETTEXTVISIBLE(track2_BR1, false);
            // Fill between the two tracks where the J condition holds. Its brush string
            // "#FF0000FF" is reused by rows BR1 to BR5.
            FormulaData FILL_BLUE_BR1 = FILLRGN((JTT >= JWT), track1_BR1, track2_BR1);
            FILL_BLUE_BR1.SetAttrs("Brush#FF0000FF");
            // Uses the exact complement of the previous condition, so on each bar exactly one of
            // the two fill conditions is true. Brush "#FFFF0000" is shared by BR1 to BR5 and by
            // the failing side of BR11.
            FormulaData FILLRED_BR1 = FILLRGN((JTT < JWT), track1_BR1, track2_BR1);
            FILLRED_BR1.SetAttrs("Brush#FFFF0000");
            // Row BR2, from band2 (18) to band3 (16), is driven by group I (lengths 27 and 30).
            FormulaData track1_BR2 = FormulaBase.IF((ITT >= IWT), band2, band3);
            track1_BR2.Name = "track1_BR2";
            track1_BR2.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR2 = FormulaBase.IF((ITT >= IWT), band3, band2);
            track2_BR2.Name = "track2_BR2";
            track2_BR2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR2, false);
            SETTEXTVISIBLE(track2_BR2, false);
            FormulaData FILL_BLUE_BR2 = FILLRGN((ITT >= IWT), track1_BR2, track2_BR2);
            FILL_BLUE_BR2.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRED_BR2 = FILLRGN((ITT < IWT), track1_BR2, track2_BR2);
            FILLRED_BR2.SetAttrs("Brush#FFFF0000");
            // Row BR3, from band3 (16) to band4 (14), is driven by group H (lengths 24 and 27).
            FormulaData track1_BR3 = FormulaBase.IF((HTT >= HWT), band3, band4);
            track1_BR3.Name = "track1_BR3";
            track1_BR3.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR3 = FormulaBase.IF((HTT >= HWT), band4, band3);
            track2_BR3.Name = "track2_BR3";
            track2_BR3.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR3, false);
            SETTEXTVISIBLE(track2_BR3, false);
            FormulaData FILL_BLUE_BR3 = FILLRGN((HTT >= HWT), track1_BR3, track2_BR3);
            FILL_BLUE_BR3.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRED_BR3 = FILLRGN((HTT < HWT), track1_BR3, track2_BR3);
            FILLRED_BR3.SetAttrs("Brush#FFFF0000");
            // Row BR4, from band4 (14) to band5 (12), is driven by group G (lengths 21 and 24).
            FormulaData track1_BR4 = FormulaBase.IF((GTT >= GWT), band4, band5);
            track1_BR4.Name = "track1_BR4";
            track1_BR4.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR4 = FormulaBase.IF((GTT >= GWT), band5, band4);
            track2_BR4.Name = "track2_BR4";
            track2_BR4.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR4, false);
            SETTEXTVISIBLE(track2_BR4, false);
            FormulaData FILL_BLUE_BR4 = FILLRGN((GTT >= GWT), track1_BR4, track2_BR4);
            FILL_BLUE_BR4.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRED_BR4 = FILLRGN((GTT < GWT), track1_BR4, track2_BR4);
            FILLRED_BR4.SetAttrs("Brush#FFFF0000");
            // Row BR5, from band5 (12) to band6 (10), is driven by group F (lengths 18 and 21); it
            // is the last row using the first brush pair.
            FormulaData track1_BR5 = FormulaBase.IF((FTT >= FWT), band5, band6);
            track1_BR5.Name = "track1_BR5";
            track1_BR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR5 = FormulaBase.IF((FTT >= FWT), band6, band5);
            track2_BR5.Name = "track2_BR5";
            track2_BR5.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR5, false);
            SETTEXTVISIBLE(track2_BR5, false);
            FormulaData FILL_BLUE_BR5 = FILLRGN((FTT >= FWT), track1_BR5, track2_BR5);
            FILL_BLUE_BR5.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRED_BR5 = FILLRGN((FTT < FWT), track1_BR5, track2_BR5);
            FILLRED_BR5.SetAttrs("Brush#FFFF0000");
            // Row BR6, from band6 (10) to band7 (8), is driven by group E (lengths 15 and 18).
            FormulaData track1_BR6 = FormulaBase.IF((ETT >= EWT), band6, band7);
            track1_BR6.Name = "track1_BR6";
            track1_BR6.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR6 = FormulaBase.IF((ETT >= EWT), band7, band6);
            track2_BR6.Name = "track2_BR6";
            track2_BR6.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR6, false);
            SETTEXTVISIBLE(track2_BR6, false);
            // From BR6 through BR10 the fills switch to brush "#FF00FFFF" where the condition
            // holds and "#FFFF00FF" where it fails.
            FormulaData FILL_TEAL_BR6 = FILLRGN((ETT >= EWT), track1_BR6, track2_BR6);
            FILL_TEAL_BR6.SetAttrs("Brush#FF00FFFF");
            FormulaData FILLPURPLE_BR6 = FILLRGN((ETT < EWT), track1_BR6, track2_BR6);
            FILLPURPLE_BR6.SetAttrs("Brush#FFFF00FF");
            // Row BR7, from band7 (8) to band8 (6), is driven by group D (lengths 12 and 15).
            FormulaData track1_BR7 = FormulaBase.IF((DTT >= DWT), band7, band8);
            track1_BR7.Name = "track1_BR7";
            track1_BR7.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR7 = FormulaBase.IF((DTT >= DWT), band8, band7);
            track2_BR7.Name = "track2_BR7";
            track2_BR7.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR7, false);
            SETTEXTVISIBLE(track2_BR7, false);
            FormulaData FILL_TEAL_BR7 = FILLRGN((DTT >= DWT), track1_BR7, track2_BR7);
            FILL_TEAL_BR7.SetAttrs("Brush#FF00FFFF");
            FormulaData FILLPURPLE_BR7 = FILLRGN((DTT < DWT), track1_BR7, track2_BR7);
            FILLPURPLE_BR7.SetAttrs("Brush#FFFF00FF");
            // Row BR8, from band8 (6) to band9 (4), is driven by group C (lengths 9 and 12).
            FormulaData track1_BR8 = FormulaBase.IF((CTT >= CWT), band8, band9);
            track1_BR8.Name = "track1_BR8";
            track1_BR8.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR8 = FormulaBase.IF((CTT >= CWT), band9, band8);
            track2_BR8.Name = "track2_BR8";
            track2_BR8.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR8, false);
            SETTEXTVISIBLE(track2_BR8, false);
            FormulaData FILL_TEAL_BR8 = FILLRGN((CTT >= CWT), track1_BR8, track2_BR8);
            FILL_TEAL_BR8.SetAttrs("Brush#FF00FFFF");
            FormulaData FILLPURPLE_BR8 = FILLRGN((CTT < CWT), track1_BR8, track2_BR8);
            FILLPURPLE_BR8.SetAttrs("Brush#FFFF00FF");
            // Row BR9, from band9 (4) to band10 (2), is driven by group B (lengths 6 and 9).
            FormulaData track1_BR9 = FormulaBase.IF((BTT >= BWT), band9, band10);
            track1_BR9.Name = "track1_BR9";
            track1_BR9.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR9 = FormulaBase.IF((BTT >= BWT), band10, band9);
            track2_BR9.Name = "track2_BR9";
            track2_BR9.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR9, false);
            SETTEXTVISIBLE(track2_BR9, false);
            FormulaData FILL_TEAL_BR9 = FILLRGN((BTT >= BWT), track1_BR9, track2_BR9);
            FILL_TEAL_BR9.SetAttrs("Brush#FF00FFFF");
            FormulaData FILLPURPLE_BR9 = FILLRGN((BTT < BWT), track1_BR9, track2_BR9);
            FILLPURPLE_BR9.SetAttrs("Brush#FFFF00FF");
            // Row BR10, from band10 (2) to band11 (0), is driven by the first group (lengths 3 and
            // 6) through TT and WT. Rows therefore run from the longest lengths at the top to the
            // shortest at the bottom.
            FormulaData track1_BR10 = FormulaBase.IF((TT >= WT), band10, band11);
            track1_BR10.Name = "track1_BR10";
            track1_BR10.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR10 = FormulaBase.IF((TT >= WT), band11, band10);
            track2_BR10.Name = "track2_BR10";
            track2_BR10.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR10, false);
            SETTEXTVISIBLE(track2_BR10, false);
            FormulaData FILL_TEAL_BR10 = FILLRGN((TT >= WT), track1_BR10, track2_BR10);
            FILL_TEAL_BR10.SetAttrs("Brush#FF00FFFF");
            FormulaData FILLPURPLE_BR10 = FILLRGN((TT < WT), track1_BR10, track2_BR10);
            FILLPURPLE_BR10.SetAttrs("Brush#FFFF00FF");
            // Row BR11, from band11 (0) to band12 (-2), is driven by the totals. Its state follows
            // the sign of the D-side scores summed over all ten groups.
            FormulaData track1_BR11 = FormulaBase.IF((TTTotal >= WTTotal), band11, band12);
            track1_BR11.Name = "track1_BR11";
            track1_BR11.SetAttrs("Width2,ColorBlack");
            FormulaData track2_BR11 = FormulaBase.IF((TTTotal >= WTTotal), band12, band11);
            track2_BR11.Name = "track2_BR11";
            track2_BR11.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR11, false);
            SETTEXTVISIBLE(track2_BR11, false);
            // The holding side of BR11 has its own brush "#FF00FF00", while the failing side
            // reuses the BR1 to BR5 brush.
            FormulaData FILL_GREEN_BR11 = FILLRGN((TTTotal >= WTTotal), track1_BR11, track2_BR11);
            FILL_GREEN_BR11.SetAttrs("Brush#FF00FF00");
            FormulaData FILLRED_BR11 = FILLRGN((TTTotal < WTTotal), track1_BR11, track2_BR11);
            FILLRED_BR11.SetAttrs("Brush#FFFF0000");
            // Returns 11 blocks of four, from row BR1 (group J, top) down to BR11 (totals,
            // bottom), each block ordered as track1, track2, holding fill, failing fill. Changing
            // this order changes which series the caller receives at each position.
            return new FormulaPackage(new FormulaData[] { track1_BR1, track2_BR1, FILL_BLUE_BR1, FILLRED_BR1, track1_BR2, track2_BR2, FILL_BLUE_BR2, FILLRED_BR2, track1_BR3, track2_BR3, FILL_BLUE_BR3, FILLRED_BR3, track1_BR4, track2_BR4, FILL_BLUE_BR4, FILLRED_BR4, track1_BR5, track2_BR5, FILL_BLUE_BR5, FILLRED_BR5, track1_BR6, track2_BR6, FILL_TEAL_BR6, FILLPURPLE_BR6, track1_BR7, track2_BR7, FILL_TEAL_BR7, FILLPURPLE_BR7, track1_BR8, track2_BR8, FILL_TEAL_BR8, FILLPURPLE_BR8, track1_BR9, track2_BR9, FILL_TEAL_BR9, FILLPURPLE_BR9, track1_BR10, track2_BR10, FILL_TEAL_BR10, FILLPURPLE_BR10, track1_BR11, track2_BR11, FILL_GREEN_BR11, FILLRED_BR11 }, "");
        }
        #endregion
    }
}
