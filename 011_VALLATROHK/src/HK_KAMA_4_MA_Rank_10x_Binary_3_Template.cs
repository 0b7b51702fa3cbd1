/*
 * Computes forty-four KAMA lines of the bar midpoint (OPEN + CLOSE) / 2 and turns the order of
 * those lines into scores and binary flags. Run first builds the KAMA grid. It then pairs
 * neighbouring period rows into ten groups, A to J, and scores how each row's four lines are
 * ordered, with the lower row giving a small D score and the upper row a W score ten times larger.
 * Each group's two scores are summed into a total, and flags A1 to A10 compare each total with its
 * W-only part. A11 does the same for the averages over all groups. Offset copies and change
 * signals of the flags are added, and the chosen series are returned in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the user category "HK". All of its work happens in Run, and the two
    /// overridden properties only supply a display name and a description.
    /// </summary>
    [UserCategory("HK")]
    public class HK_KAMA_4_MA_Rank_10x_Binary_3_Template : FormulaBase
    {

        /// <summary>
        /// Parameterless constructor that only chains to FormulaBase. The class has no fields, so
        /// each Run call builds all of its series from scratch.
        /// </summary>
        public HK_KAMA_4_MA_Rank_10x_Binary_3_Template()
            : base()
        {
        }

        /// <summary>
        /// Builds every output in one chain of dependent steps: KAMA grid, group copies, ordering
        /// scores, totals, flags, offsets and signals. Each block reads only series created above
        /// it, so blocks can be reordered only if that chain is kept.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class first, ahead of the first use of OPEN and
            // CLOSE in the KAMA calls below.
            base.DataProvider = DP;

			// KAMA grid. The first number runs 3, 6, 9 … 33, eleven rows in all, and the last two
			// form four pairs: (2,4), (4,8), (6,12) and (8,16). That gives 44 series. Display
			// names follow K<first number><letter>, where A to D stand for those four pairs in
			// order; for example, K12C is KAMA(midpoint, 12, 6, 12).
			FormulaData D31 = KAMA((OPEN + CLOSE) / 2, 3, 2, 4);
			D31.Name = "K3A";

			// Second pair of the period-3 row. Together with K3A, K3C and K3D it becomes group A's
			// D1 to D4.
			FormulaData D32 = KAMA((OPEN + CLOSE) / 2, 3, 4, 8);
			D32.Name = "K3B";

			FormulaData D33 = KAMA((OPEN + CLOSE) / 2, 3, 6, 12);
			D33.Name = "K3C";

			FormulaData D34 = KAMA((OPEN + CLOSE) / 2, 3, 8, 16);
			D34.Name = "K3D";

			// The period-6 row is used twice: as group A's W lines and as group B's D lines.
			FormulaData D61 = KAMA((OPEN + CLOSE) / 2, 6, 2, 4);
			D61.Name = "K6A";

			FormulaData D62 = KAMA((OPEN + CLOSE) / 2, 6, 4, 8);
			D62.Name = "K6B";

			FormulaData D63 = KAMA((OPEN + CLOSE) / 2, 6, 6, 12);
			D63.Name = "K6C";

			FormulaData D64 = KAMA((OPEN + CLOSE) / 2, 6, 8, 16);
			D64.Name = "K6D";

			// The period-9 row is group B's W lines and group C's D lines.
			FormulaData D91 = KAMA((OPEN + CLOSE) / 2, 9, 2, 4);
			D91.Name = "K9A";

			FormulaData D92 = KAMA((OPEN + CLOSE) / 2, 9, 4, 8);
			D92.Name = "K9B";

			FormulaData D93 = KAMA((OPEN + CLOSE) / 2, 9, 6, 12);
			D93.Name = "K9C";

			FormulaData D94 = KAMA((OPEN + CLOSE) / 2, 9, 8, 16);
			D94.Name = "K9D";

			// The period-12 row is group C's W lines and group D's D lines.
			FormulaData D121 = KAMA((OPEN + CLOSE) / 2, 12, 2, 4);
			D121.Name = "K12A";

			FormulaData D122 = KAMA((OPEN + CLOSE) / 2, 12, 4, 8);
			D122.Name = "K12B";

			FormulaData D123 = KAMA((OPEN + CLOSE) / 2, 12, 6, 12);
			D123.Name = "K12C";

			FormulaData D124 = KAMA((OPEN + CLOSE) / 2, 12, 8, 16);
			D124.Name = "K12D";

			FormulaData D151 = KAMA((OPEN + CLOSE) / 2, 15, 2, 4);
			D151.Name = "K15A";

			FormulaData D152 = KAMA((OPEN + CLOSE) / 2, 15, 4, 8);
			D152.Name = "K15B";

			FormulaData D153 = KAMA((OPEN + CLOSE) / 2, 15, 6, 12);
			D153.Name = "K15C";

			FormulaData D154 = KAMA((OPEN + CLOSE) / 2, 15, 8, 16);
			D154.Name = "K15D";

			// The period-18 row is group E's W lines and group F's D lines.
			FormulaData D181 = KAMA((OPEN + CLOSE) / 2, 18, 2, 4);
			D181.Name = "K18A";

			FormulaData D182 = KAMA((OPEN + CLOSE) / 2, 18, 4, 8);
			D182.Name = "K18B";

			FormulaData D183 = KAMA((OPEN + CLOSE) / 2, 18, 6, 12);
			D183.Name = "K18C";

			FormulaData D184 = KAMA((OPEN + CLOSE) / 2, 18, 8, 16);
			D184.Name = "K18D";

			FormulaData D211 = KAMA((OPEN + CLOSE) / 2, 21, 2, 4);
			D211.Name = "K21A";

			FormulaData D212 = KAMA((OPEN + CLOSE) / 2, 21, 4, 8);
			D212.Name = "K21B";

			FormulaData D213 = KAMA((OPEN + CLOSE) / 2, 21, 6, 12);
			D213.Name = "K21C";

			FormulaData D214 = KAMA((OPEN + CLOSE) / 2, 21, 8, 16);
			D214.Name = "K21D";

			// The period-24 row is group G's W lines and group H's D lines.
			FormulaData D241 = KAMA((OPEN + CLOSE) / 2, 24, 2, 4);
			D241.Name = "K24A";

			FormulaData D242 = KAMA((OPEN + CLOSE) / 2, 24, 4, 8);
			D242.Name = "K24B";

			FormulaData D243 = KAMA((OPEN + CLOSE) / 2, 24, 6, 12);
			D243.Name = "K24C";

			FormulaData D244 = KAMA((OPEN + CLOSE) / 2, 24, 8, 16);
			D244.Name = "K24D";

			FormulaData D271 = KAMA((OPEN + CLOSE) / 2, 27, 2, 4);
			D271.Name = "K27A";

			FormulaData D272 = KAMA((OPEN + CLOSE) / 2, 27, 4, 8);
			D272.Name = "K27B";

			FormulaData D273 = KAMA((OPEN + CLOSE) / 2, 27, 6, 12);
			D273.Name = "K27C";

			FormulaData D274 = KAMA((OPEN + CLOSE) / 2, 27, 8, 16);
			D274.Name = "K27D";

			// The period-30 row is group I's W lines and group J's D lines.
			FormulaData D301 = KAMA((OPEN + CLOSE) / 2, 30, 2, 4);
			D301.Name = "K30A";

			FormulaData D302 = KAMA((OPEN + CLOSE) / 2, 30, 4, 8);
			D302.Name = "K30B";

			FormulaData D303 = KAMA((OPEN + CLOSE) / 2, 30, 6, 12);
			D303.Name = "K30C";

			FormulaData D304 = KAMA((OPEN + CLOSE) / 2, 30, 8, 16);
			D304.Name = "K30D";

			// The period-33 row ends the chain and is used only for group J's W lines.
			FormulaData D331 = KAMA((OPEN + CLOSE) / 2, 33, 2, 4);
			D331.Name = "K33A";

			FormulaData D332 = KAMA((OPEN + CLOSE) / 2, 33, 4, 8);
			D332.Name = "K33B";

			FormulaData D333 = KAMA((OPEN + CLOSE) / 2, 33, 6, 12);
			D333.Name = "K33C";

			FormulaData D334 = KAMA((OPEN + CLOSE) / 2, 33, 8, 16);
			D334.Name = "K33D";

			//Process KAMA into Rank
			FormulaData D1 = D31.Clone();
			// Group A: D1 to D4 come from the period-3 row and W1 to W4 from the period-6 row. The
			// index follows the pair order in every group, so index 1 is the (2,4) line and index
			// 4 the (8,16) line of its row.
			D1.Name = "D1";

			FormulaData W1 = D61.Clone();
			W1.Name = "W1";

			FormulaData D2 = D32.Clone();
			D2.Name = "D2";

			FormulaData W2 = D62.Clone();
			W2.Name = "W2";

			FormulaData D3 = D33.Clone();
			D3.Name = "D3";

			FormulaData W3 = D63.Clone();
			W3.Name = "W3";

			FormulaData D4 = D34.Clone();
			D4.Name = "D4";

			FormulaData W4 = D64.Clone();
			W4.Name = "W4";

			// Group B repeats the pattern one row up: its D lines come from period 6 and its W
			// lines from period 9.
			FormulaData BD1 = D61.Clone();
			BD1.Name = "BD1";

			FormulaData BW1 = D91.Clone();
			BW1.Name = "BW1";

			FormulaData BD2 = D62.Clone();
			BD2.Name = "BD2";

			FormulaData BW2 = D92.Clone();
			BW2.Name = "BW2";

			FormulaData BD3 = D63.Clone();
			BD3.Name = "BD3";

			FormulaData BW3 = D93.Clone();
			BW3.Name = "BW3";

			FormulaData BD4 = D64.Clone();
			BD4.Name = "BD4";

			FormulaData BW4 = D94.Clone();
			BW4.Name = "BW4";

			// Group C: D lines from period 9, W lines from period 12.
			FormulaData CD1 = D91.Clone();
			CD1.Name = "CD1";

			FormulaData CW1 = D121.Clone();
			CW1.Name = "CW1";

			FormulaData CD2 = D92.Clone();
			CD2.Name = "CD2";

			FormulaData CW2 = D122.Clone();
			CW2.Name = "CW2";

			FormulaData CD3 = D93.Clone();
			CD3.Name = "CD3";

			FormulaData CW3 = D123.Clone();
			CW3.Name = "CW3";

			FormulaData CD4 = D94.Clone();
			CD4.Name = "CD4";

			FormulaData CW4 = D124.Clone();
			CW4.Name = "CW4";

			// Group D: D lines from period 12, W lines from period 15.
			FormulaData DD1 = D121.Clone();
			DD1.Name = "DD1";

			FormulaData DW1 = D151.Clone();
			DW1.Name = "DW1";

			FormulaData DD2 = D122.Clone();
			DD2.Name = "DD2";

			FormulaData DW2 = D152.Clone();
			DW2.Name = "DW2";

			FormulaData DD3 = D123.Clone();
			DD3.Name = "DD3";

			FormulaData DW3 = D153.Clone();
			DW3.Name = "DW3";

			FormulaData DD4 = D124.Clone();
			DD4.Name = "DD4";

			FormulaData DW4 = D154.Clone();
			DW4.Name = "DW4";

			// Group E: D lines from period 15, W lines from period 18.
			FormulaData ED1 = D151.Clone();
			ED1.Name = "ED1";

			FormulaData EW1 = D181.Clone();
			EW1.Name = "EW1";

			FormulaData ED2 = D152.Clone();
			ED2.Name = "ED2";

			FormulaData EW2 = D182.Clone();
			EW2.Name = "EW2";

			FormulaData ED3 = D153.Clone();
			ED3.Name = "ED3";

			FormulaData EW3 = D183.Clone();
			EW3.Name = "EW3";

			FormulaData ED4 = D154.Clone();
			ED4.Name = "ED4";

			FormulaData EW4 = D184.Clone();
			EW4.Name = "EW4";

			// Group F: D lines from period 18, W lines from period 21.
			FormulaData FD1 = D181.Clone();
			FD1.Name = "FD1";

			FormulaData FW1 = D211.Clone();
			FW1.Name = "FW1";

			FormulaData FD2 = D182.Clone();
			FD2.Name = "FD2";

			FormulaData FW2 = D212.Clone();
			FW2.Name = "FW2";

			FormulaData FD3 = D183.Clone();
			FD3.Name = "FD3";

			FormulaData FW3 = D213.Clone();
			FW3.Name = "FW3";

			FormulaData FD4 = D184.Clone();
			FD4.Name = "FD4";

			FormulaData FW4 = D214.Clone();
			FW4.Name = "FW4";

			// Group G: D lines from period 21, W lines from period 24.
			FormulaData GD1 = D211.Clone();
			GD1.Name = "GD1";

			FormulaData GW1 = D241.Clone();
			GW1.Name = "GW1";

			FormulaData GD2 = D212.Clone();
			GD2.Name = "GD2";

			FormulaData GW2 = D242.Clone();
			GW2.Name = "GW2";

			FormulaData GD3 = D213.Clone();
			GD3.Name = "GD3";

			FormulaData GW3 = D243.Clone();
			GW3.Name = "GW3";

			FormulaData GD4 = D214.Clone();
			GD4.Name = "GD4";

			FormulaData GW4 = D244.Clone();
			GW4.Name = "GW4";

			// Group H: D lines from period 24, W lines from period 27.
			FormulaData HD1 = D241.Clone();
			HD1.Name = "HD1";

			FormulaData HW1 = D271.Clone();
			HW1.Name = "HW1";

			FormulaData HD2 = D242.Clone();
			HD2.Name = "HD2";

			FormulaData HW2 = D272.Clone();
			HW2.Name = "HW2";

			FormulaData HD3 = D243.Clone();
			HD3.Name = "HD3";

			FormulaData HW3 = D273.Clone();
			HW3.Name = "HW3";

			FormulaData HD4 = D244.Clone();
			HD4.Name = "HD4";

			FormulaData HW4 = D274.Clone();
			HW4.Name = "HW4";

			// Group I: D lines from period 27, W lines from period 30.
			FormulaData ID1 = D271.Clone();
			ID1.Name = "ID1";

			FormulaData IW1 = D301.Clone();
			IW1.Name = "IW1";

			FormulaData ID2 = D272.Clone();
			ID2.Name = "ID2";

			FormulaData IW2 = D302.Clone();
			IW2.Name = "IW2";

			FormulaData ID3 = D273.Clone();
			ID3.Name = "ID3";

			FormulaData IW3 = D303.Clone();
			IW3.Name = "IW3";

			FormulaData ID4 = D274.Clone();
			ID4.Name = "ID4";

			FormulaData IW4 = D304.Clone();
			IW4.Name = "IW4";

			// Group J: D lines from period 30, W lines from period 33.
			FormulaData JD1 = D301.Clone();
			JD1.Name = "JD1";

			FormulaData JW1 = D331.Clone();
			JW1.Name = "JW1";

			FormulaData JD2 = D302.Clone();
			JD2.Name = "JD2";
			FormulaData JW2 = D332.Clone();
			JW2.Name = "JW2";

			FormulaData JD3 = D303.Clone();
			JD3.Name = "JD3";
			FormulaData JW3 = D333.Clone();
			JW3.Name = "JW3";

			FormulaData JD4 = D304.Clone();
			JD4.Name = "JD4";
			FormulaData JW4 = D334.Clone();
			JW4.Name = "JW4";

			// Scores the order of D1 to D4. In C#, > binds tighter than &, and & binds tighter
			// than |. So each run a > b & b > c & c > d is one complete strict ordering, and |
			// joins alternative orderings. D1 > D2 > D3 > D4 scores 5, and the listed orderings
			// score 4, 3, 2 or 1. Eleven of the 24 possible orderings score here; all others give
			// 0. Every comparison is strict, so if any two lines are equal no run matches and the
			// result is 0.
			FormulaData DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5,
			IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4,
			IF(D2 > D1 & D1 > D4 & D4 > D3, 3,
			IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2,
			IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1, 0)))));
			DCondition1.Name = "DCondition1";

			// Mirror of DCondition1. Each run is a DCondition1 run read backwards, with its score
			// negated; for example, D4 > D3 > D2 > D1 reverses the score-5 order and gives -5.
			// These eleven orderings and the eleven above do not overlap, so at most one of the
			// pair is non-zero and their sum lies in -5 to 5. The orderings D2 > D4 > D1 > D3 and
			// D3 > D1 > D4 > D2 appear in neither and score 0.
			FormulaData DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5,
			IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4,
			IF(D3 > D4 & D4 > D1 & D1 > D2, -3,
			IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2,
			IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1, 0)))));
			DCondition2.Name = "DCondition2";

			// The same ordering table applied to W1 to W4, with scores scaled by ten (50 down to
			// 10). A single W step of 10 therefore outweighs the largest possible D score of 5
			// when the two are added in TT.
			FormulaData WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50,
			IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40,
			IF(W2 > W1 & W1 > W4 & W4 > W3, 30,
			IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20,
			IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10, 0)))));
			WCondition1.Name = "WCondition1";

			// Negated mirror of WCondition1. The two W tables together give a multiple of 10 from
			// -50 to 50, and they also leave the two interleaved orderings and any tie at 0.
			FormulaData WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50,
			IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40,
			IF(W3 > W4 & W4 > W1 & W1 > W2, -30,
			IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20,
			IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10, 0)))));
			WCondition2.Name = "WCondition2";

			// Group B's copy of the D table, applied to the period-6 lines. All ten groups use
			// identical tables, so an edit to one must be copied to every group and to both signs,
			// or the group scores stop being on the same scale.
			FormulaData BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5,
			IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4,
			IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3,
			IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2,
			IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1, 0)))));
			BDCondition1.Name = "BDCondition1";

			// Negative half for group B; it matches exactly the reverses of the orderings in
			// BDCondition1.
			FormulaData BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5,
			IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4,
			IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3,
			IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2,
			IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1, 0)))));
			BDCondition2.Name = "BDCondition2";

			// Group B's W table on the period-9 lines, scaled by ten like group A's.
			FormulaData BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50,
			IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40,
			IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30,
			IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20,
			IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10, 0)))));
			BWCondition1.Name = "BWCondition1";

			// Negative W half for group B; together with BWCondition1 it gives -50 to 50.
			FormulaData BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50,
			IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40,
			IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30,
			IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20,
			IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10, 0)))));
			BWCondition2.Name = "BWCondition2";

			// Group C's D table on the period-9 lines, the same row that serves as group B's W
			// lines. The same line order thus scores ±1 to ±5 here and ±10 to ±50 in group B.
			FormulaData CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5,
			IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4,
			IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3,
			IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2,
			IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1, 0)))));
			CDCondition1.Name = "CDCondition1";

			FormulaData CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5,
			IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4,
			IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3,
			IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2,
			IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1, 0)))));
			CDCondition2.Name = "CDCondition2";

			// Group C's W table on the period-12 lines.
			FormulaData CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50,
			IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40,
			IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30,
			IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20,
			IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10, 0)))));
			CWCondition1.Name = "CWCondition1";

			FormulaData CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50,
			IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40,
			IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30,
			IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20,
			IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10, 0)))));
			CWCondition2.Name = "CWCondition2";

			// Group D's D table on the period-12 lines.
			FormulaData DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5,
			IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4,
			IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3,
			IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2,
			IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1, 0)))));
			DDCondition1.Name = "DDCondition1";

			FormulaData DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5,
			IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4,
			IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3,
			IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2,
			IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1, 0)))));
			DDCondition2.Name = "DDCondition2";

			// Group D's W table on the period-15 lines.
			FormulaData DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50,
			IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40,
			IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30,
			IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20,
			IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10, 0)))));
			DWCondition1.Name = "DWCondition1";

			FormulaData DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50,
			IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40,
			IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30,
			IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20,
			IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10, 0)))));
			DWCondition2.Name = "DWCondition2";

			// Group E's D table on the period-15 lines.
			FormulaData EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5,
			IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4,
			IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3,
			IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2,
			IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1, 0)))));
			EDCondition1.Name = "EDCondition1";

			FormulaData EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5,
			IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4,
			IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3,
			IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2,
			IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1, 0)))));
			EDCondition2.Name = "EDCondition2";

			// Group E's W table on the period-18 lines.
			FormulaData EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50,
			IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40,
			IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30,
			IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20,
			IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10, 0)))));
			EWCondition1.Name = "EWCondition1";

			FormulaData EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50,
			IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40,
			IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30,
			IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20,
			IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10, 0)))));
			EWCondition2.Name = "EWCondition2";


			// Group F's D table on the period-18 lines.
			FormulaData FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5,
			IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4,
			IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3,
			IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2,
			IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1, 0)))));
			FDCondition1.Name = "FDCondition1";

			FormulaData FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5,
			IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4,
			IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3,
			IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2,
			IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1, 0)))));
			FDCondition2.Name = "FDCondition2";

			// Group F's W table on the period-21 lines.
			FormulaData FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50,
			IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40,
			IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30,
			IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20,
			IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10, 0)))));
			FWCondition1.Name = "FWCondition1";

			FormulaData FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50,
			IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40,
			IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30,
			IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20,
			IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10, 0)))));
			FWCondition2.Name = "FWCondition2";
			
			// Group G's D table on the period-21 lines.
			FormulaData GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5,
			IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4,
			IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3,
			IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2,
			IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1, 0)))));
			GDCondition1.Name = "GDCondition1";

			FormulaData GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5,
			IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4,
			IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3,
			IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2,
			IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1, 0)))));
			GDCondition2.Name = "GDCondition2";

			// Group G's W table on the period-24 lines.
			FormulaData GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50,
			IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40,
			IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30,
			IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20,
			IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10, 0)))));
			GWCondition1.Name = "GWCondition1";

			FormulaData GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50,
			IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40,
			IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30,
			IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20,
			IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10, 0)))));
			GWCondition2.Name = "GWCondition2";

			// Group H's D table on the period-24 lines.
			FormulaData HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5,
			IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4,
			IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3,
			IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2,
			IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1, 0)))));
			HDCondition1.Name = "HDCondition1";

			FormulaData HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5,
			IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4,
			IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3,
			IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2,
			IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1, 0)))));
			HDCondition2.Name = "HDCondition2";

			// Group H's W table on the period-27 lines.
			FormulaData HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50,
			IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40,
			IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30,
			IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20,
			IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10, 0)))));
			HWCondition1.Name = "HWCondition1";

			FormulaData HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50,
			IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40,
			IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30,
			IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20,
			IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10, 0)))));
			HWCondition2.Name = "HWCondition2";

			// Group I's D table on the period-27 lines.
			FormulaData IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5,
			IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4,
			IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3,
			IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2,
			IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1, 0)))));
			IDCondition1.Name = "IDCondition1";

			FormulaData IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5,
			IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4,
			IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3,
			IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2,
			IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1, 0)))));
			IDCondition2.Name = "IDCondition2";

			// Group I's W table on the period-30 lines.
			FormulaData IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50,
			IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40,
			IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30,
			IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20,
			IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10, 0)))));
			IWCondition1.Name = "IWCondition1";

			FormulaData IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50,
			IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40,
			IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30,
			IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20,
			IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10, 0)))));
			IWCondition2.Name = "IWCondition2";

			// Group J's D table on the period-30 lines.
			FormulaData JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5,
			IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4,
			IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3,
			IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2,
			IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1, 0)))));
			JDCondition1.Name = "JDCondition1";

			FormulaData JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5,
			IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4,
			IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3,
			IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2,
			IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1, 0)))));
			JDCondition2.Name = "JDCondition2";

			// Group J's W table on the period-33 lines, the last row of the grid.
			FormulaData JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50,
			IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40,
			IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30,
			IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20,
			IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10, 0)))));
			JWCondition1.Name = "JWCondition1";

			FormulaData JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50,
			IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40,
			IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30,
			IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20,
			IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10, 0)))));
			JWCondition2.Name = "JWCondition2";

			// W-only part of group A's total: a multiple of 10 from -50 to 50. It is used in A1's
			// test and in WTTotal, but it is not packaged itself.
			FormulaData WT = (WCondition1 + WCondition2);
			WT.Name = ("WT");

			// Group A total: W score plus D score. For example, W1 > W2 > W4 > W3 scores 40 and D4
			// > D3 > D2 > D1 scores -5, so TT = 35. Totals range from -55 to 55.
			FormulaData TT = (WCondition1 + WCondition2 + DCondition1 + DCondition2);
			TT.Name = ("TT");

			// Group B's W-only part, kept separate for A2's comparison.
			FormulaData BWT = (BWCondition1 + BWCondition2);
			BWT.Name = ("BWT");

			// Group B total, built the same way as TT.
			FormulaData BTT = (BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2);
			BTT.Name = ("BTT");

			FormulaData CWT = (CWCondition1 + CWCondition2);
			CWT.Name = ("CWT");

			// Group C total; groups D to J below follow the same two-line pattern.
			FormulaData CTT = (CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2);
			CTT.Name = ("CTT");

			FormulaData DWT = (DWCondition1 + DWCondition2);
			DWT.Name = ("DWT");

			FormulaData DTT = (DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2);
			DTT.Name = ("DTT");

			FormulaData EWT = (EWCondition1 + EWCondition2);
			EWT.Name = ("EWT");

			FormulaData ETT = (EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2);
			ETT.Name = ("ETT");

			FormulaData FWT = (FWCondition1 + FWCondition2);
			FWT.Name = ("FWT");

			FormulaData FTT = (FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2);
			FTT.Name = ("FTT");

			FormulaData GWT = (GWCondition1 + GWCondition2);
			GWT.Name = ("GWT");

			FormulaData GTT = (GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2);
			GTT.Name = ("GTT");

			FormulaData HWT = (HWCondition1 + HWCondition2);
			HWT.Name = ("HWT");

			FormulaData HTT = (HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2);
			HTT.Name = ("HTT");

			FormulaData IWT = (IWCondition1 + IWCondition2);
			IWT.Name = ("IWT");

			FormulaData ITT = (IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2);
			ITT.Name = ("ITT");

			FormulaData JWT = (JWCondition1 + JWCondition2);
			JWT.Name = ("JWT");

			FormulaData JTT = (JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2);
			JTT.Name = ("JTT");

			// Mean of the ten group totals: their sum divided by 10. It is the only cross-group
			// series that is placed in the package.
			FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10;
			TTTotal.Name = "TTTotal";

			// Mean of the ten W-only parts. It exists only for A11's comparison and is not
			// packaged.
			FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10;
			WTTotal.Name = "WTTotal";

			// TT is WT plus the two D scores, so TT >= WT reduces to DCondition1 + DCondition2 >=
			// 0. A1 is therefore 1 when the D lines score zero or above, including ties and the
			// two unscored orderings, and 0 only when that score is negative. In the example above
			// (D score -5), A1 is 0 whatever the W score is.
			FormulaData A1 = IF(TT >= WT, 1, 0);
			A1.Name = "A1";

			// The same test for group B: 1 when the period-6 lines' D score is not negative.
			FormulaData A2 = IF(BTT >= BWT, 1, 0);
			A2.Name = "A2";
			
			// A3 to A10 repeat the test for groups C to J in order. Each one depends only on that
			// group's D score.
			FormulaData A3 = IF(CTT >= CWT, 1, 0);
			A3.Name = "A3";

			FormulaData A4 = IF(DTT >= DWT, 1, 0);
			A4.Name = "A4";

			FormulaData A5 = IF(ETT >= EWT, 1, 0);
			A5.Name = "A5";
			
			FormulaData A6 = IF(FTT >= FWT, 1, 0);
			A6.Name = "A6";

			FormulaData A7 = IF(GTT >= GWT, 1, 0);
			A7.Name = "A7";

			FormulaData A8 = IF(HTT >= HWT, 1, 0);
			A8.Name = "A8";

			FormulaData A9 = IF(ITT >= IWT, 1, 0);
			A9.Name = "A9";

			FormulaData A10 = IF(JTT >= JWT, 1, 0);
			A10.Name = "A10";

			// TTTotal and WTTotal are divided by the same 10, so their gap is the sum of all ten
			// groups' D scores divided by 10. A11 is 1 when that sum is zero or above. For
			// example, D scores of 5 and -2 with eight zeros give a gap of 3/10, so A11 is 1.
			FormulaData A11 = IF(TTTotal >= WTTotal, 1, 0);
			A11.Name = "A11";


			// Offset copies of each flag, taken with REF at offsets 1 and 2. Their display names
			// put the offset first (R1A1, R2A1), unlike the variable names.
			FormulaData A1_R1 = REF(A1, 1);
			A1_R1.Name = "R1A1";
			
			FormulaData A1_R2 = REF(A1, 2);
			A1_R2.Name = "R2A1";
			
			// Group B's flag at the same two offsets; A3 to A10 below follow this pattern.
			FormulaData A2_R1 = REF(A2, 1);
			A2_R1.Name = "R1A2";
			
			FormulaData A2_R2 = REF(A2, 2);
			A2_R2.Name = "R2A2";

			FormulaData A3_R1 = REF(A3, 1);
			A3_R1.Name = "R1A3";

			FormulaData A3_R2 = REF(A3, 2);
			A3_R2.Name = "R2A3";

			FormulaData A4_R1 = REF(A4, 1);
			A4_R1.Name = "R1A4";

			FormulaData A4_R2 = REF(A4, 2);
			A4_R2.Name = "R2A4";

			FormulaData A5_R1 = REF(A5, 1);
			A5_R1.Name = "R1A5";

			FormulaData A5_R2 = REF(A5, 2);
			A5_R2.Name = "R2A5";

			FormulaData A6_R1 = REF(A6, 1);
			A6_R1.Name = "R1A6";

			FormulaData A6_R2 = REF(A6, 2);
			A6_R2.Name = "R2A6";

			FormulaData A7_R1 = REF(A7, 1);
			A7_R1.Name = "R1A7";

			FormulaData A7_R2 = REF(A7, 2);
			A7_R2.Name = "R2A7";

			FormulaData A8_R1 = REF(A8, 1);
			A8_R1.Name = "R1A8";

			FormulaData A8_R2 = REF(A8, 2);
			A8_R2.Name = "R2A8";

			FormulaData A9_R1 = REF(A9, 1);
			A9_R1.Name = "R1A9";

			FormulaData A9_R2 = REF(A9, 2);
			A9_R2.Name = "R2A9";

			FormulaData A10_R1 = REF(A10, 1);
			A10_R1.Name = "R1A10";

			FormulaData A10_R2 = REF(A10, 2);
			A10_R2.Name = "R2A10";

			// The overall flag at the same two offsets, named R1A11 and R2A11.
			FormulaData A11_R1 = REF(A11, 1);
			A11_R1.Name = "R1A11";

			FormulaData A11_R2 = REF(A11, 2);
			A11_R2.Name = "R2A11";

			// Change signal for A1. If A1 is 1 and REF(A1, 1) is 0 the signal is 1; if A1 is 0 and
			// REF(A1, 1) is 1 it is -1; when both are equal it is 0. The flags only hold 0 or 1,
			// so the == tests are exact. The REF call repeats A1_R1's expression instead of using
			// that variable.
			FormulaData A1_Signal = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0));
			A1_Signal.Name = "A1Signal";

			// Signals for A2 to A11 apply the same rule, each to its own flag.
			FormulaData A2_Signal = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0));
			A2_Signal.Name = "A2Signal";

			FormulaData A3_Signal = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0));
			A3_Signal.Name = "A3Signal";

			FormulaData A4_Signal = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0));
			A4_Signal.Name = "A4Signal";

			FormulaData A5_Signal = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0));
			A5_Signal.Name = "A5Signal";

			FormulaData A6_Signal = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0));
			A6_Signal.Name = "A6Signal";

			FormulaData A7_Signal = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0));
			A7_Signal.Name = "A7Signal";

			FormulaData A8_Signal = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0));
			A8_Signal.Name = "A8Signal";

			FormulaData A9_Signal = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0));
			A9_Signal.Name = "A9Signal";

			FormulaData A10_Signal = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0));
			A10_Signal.Name = "A10Signal";

			// Signal for the overall flag A11, so it changes only when the sign of the summed D
			// scores crosses zero.
			FormulaData A11_Signal = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0));
			A11_Signal.Name = "A11Signal";

			// Output order is: the ten group totals, TTTotal, the eleven flags, the offset copies
			// in pairs per flag, then the eleven signals, 55 series in all. The KAMA grid, group
			// copies, ordering scores, W-only parts and WTTotal feed these but are not themselves
			// in the package.
			FormulaPackage fpk= new FormulaPackage(
			new FormulaData[] 
			{  
			TT,BTT,CTT,DTT,ETT,FTT,GTT,HTT,ITT,JTT,
			TTTotal,A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,
			A1_R1,A1_R2,A2_R1,A2_R2,A3_R1,A3_R2,A4_R1,A4_R2,A5_R1,A5_R2,A6_R1,A6_R2,A7_R1,A7_R2,A8_R1,A8_R2,A9_R1,A9_R2,A10_R1,A10_R2,A11_R1,A11_R2,
			A1_Signal,A2_Signal,A3_Signal,A4_Signal,A5_Signal,A6_Signal,A7_Signal,A8_Signal,A9_Signal,A10_Signal,A11_Signal
			}, "");

			// Hands the package back to the caller. Nothing is stored on the instance, so the next
			// Run call starts over from the provider it is given.
			return fpk;
		}

        /// <summary>
        /// Display name reported for this formula, fixed as "Template".
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Template";
            }
        }

        /// <summary>
        /// The description is always an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
