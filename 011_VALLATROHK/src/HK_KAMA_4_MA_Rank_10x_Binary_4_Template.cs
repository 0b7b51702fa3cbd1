/*
 * Computes 44 KAMA series of the per-bar average of OPEN and CLOSE, ranks them in groups of four,
 * and turns those ranks into scores, 0/1 flags and change signals. Run is a single straight
 * pipeline. It builds eleven rows of four KAMA calls, then ten overlapping groups that each pair
 * one row (the D side) with the next row (the W side). Each side gets a pair of ordering-score
 * tables, then come per-group totals, a flag per group plus one for the average over all groups,
 * and REF-based lagged copies and transition signals of those flags. Each block reads only series
 * defined earlier in the method, so the blocks must stay in this order. The class declares no
 * fields of its own, and the returned FormulaPackage holds 55 of these series in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The add-in's scripting engine lists this formula under the "LANDERA" category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_KAMA_4_MA_Rank_10x_Binary_4_Template : FormulaBase
	{
		/// <summary>
		/// Empty constructor: all computation happens in Run, which the scripting engine calls with
		/// a data provider.
		/// </summary>
		public HK_KAMA_4_MA_Rank_10x_Binary_4_Template()
		{
		}

		/// <summary>
		/// Builds every series from the provider's bars and returns them in one FormulaPackage.
		/// Nothing is cached between calls, so each call recomputes all 44 KAMA series and every
		/// score derived from them. The work falls into stages: KAMA grid, group aliases, ordering
		/// scores, totals, flags, lagged flags, signals. Each stage uses only the names created in
		/// the stages above it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any OPEN, CLOSE or KAMA expression below, so every series in this
			// method is built after the provider for this run is in place.
			base.DataProvider = DP;
			//Write your code below this line
			FormulaData K4A = KAMA((OPEN + CLOSE)/2, 4, 2, 4);
			// K4A and the 43 KAMA calls after it form a grid of 11 rows by 4 columns. The first
			// argument steps 4, 8, ..., 44 across rows, and the suffixes A to D pick the argument
			// pairs (2,4), (4,8), (6,12) and (8,16). For example, K20C is KAMA of the midpoint
			// with 20, 6, 12. Every call uses the same (OPEN + CLOSE)/2 input, so rows differ only
			// in these arguments.
			K4A.Name = "K4A";
			FormulaData K4B = KAMA((OPEN + CLOSE)/2, 4, 4, 8);
			K4B.Name = "K4B";
			FormulaData K4C = KAMA((OPEN + CLOSE)/2, 4, 6, 12);
			K4C.Name = "K4C";
			FormulaData K4D = KAMA((OPEN + CLOSE)/2, 4, 8, 16);
			K4D.Name = "K4D";
			// The K8 row is the first row read by two groups. It is the W side of the first group
			// and the D side of the second group (BD), so changing it shifts both.
			FormulaData K8A = KAMA((OPEN + CLOSE)/2, 8, 2, 4);
			K8A.Name = "K8A";
			FormulaData K8B = KAMA((OPEN + CLOSE)/2, 8, 4, 8);
			K8B.Name = "K8B";
			FormulaData K8C = KAMA((OPEN + CLOSE)/2, 8, 6, 12);
			K8C.Name = "K8C";
			FormulaData K8D = KAMA((OPEN + CLOSE)/2, 8, 8, 16);
			K8D.Name = "K8D";
			// Like K8, each row from K12 through K40 feeds two adjacent groups: the W side of one
			// and the D side of the next.
			FormulaData K12A = KAMA((OPEN + CLOSE)/2, 12, 2, 4);
			K12A.Name = "K12A";
			FormulaData K12B = KAMA((OPEN + CLOSE)/2, 12, 4, 8);
			K12B.Name = "K12B";
			FormulaData K12C = KAMA((OPEN + CLOSE)/2, 12, 6, 12);
			K12C.Name = "K12C";
			FormulaData K12D = KAMA((OPEN + CLOSE)/2, 12, 8, 16);
			K12D.Name = "K12D";
			FormulaData K16A = KAMA((OPEN + CLOSE)/2, 16, 2, 4);
			K16A.Name = "K16A";
			FormulaData K16B = KAMA((OPEN + CLOSE)/2, 16, 4, 8);
			K16B.Name = "K16B";
			FormulaData K16C = KAMA((OPEN + CLOSE)/2, 16, 6, 12);
			K16C.Name = "K16C";
			FormulaData K16D = KAMA((OPEN + CLOSE)/2, 16, 8, 16);
			K16D.Name = "K16D";
			// K20 row: W side of the DD/DW group and D side of the ED/EW group.
			FormulaData K20A = KAMA((OPEN + CLOSE)/2, 20, 2, 4);
			K20A.Name = "K20A";
			FormulaData K20B = KAMA((OPEN + CLOSE)/2, 20, 4, 8);
			K20B.Name = "K20B";
			FormulaData K20C = KAMA((OPEN + CLOSE)/2, 20, 6, 12);
			K20C.Name = "K20C";
			FormulaData K20D = KAMA((OPEN + CLOSE)/2, 20, 8, 16);
			K20D.Name = "K20D";
			FormulaData K24A = KAMA((OPEN + CLOSE)/2, 24, 2, 4);
			K24A.Name = "K24A";
			FormulaData K24B = KAMA((OPEN + CLOSE)/2, 24, 4, 8);
			K24B.Name = "K24B";
			FormulaData K24C = KAMA((OPEN + CLOSE)/2, 24, 6, 12);
			K24C.Name = "K24C";
			FormulaData K24D = KAMA((OPEN + CLOSE)/2, 24, 8, 16);
			K24D.Name = "K24D";
			// K28 row: W side of the FD/FW group and D side of the GD/GW group.
			FormulaData K28A = KAMA((OPEN + CLOSE)/2, 28, 2, 4);
			K28A.Name = "K28A";
			FormulaData K28B = KAMA((OPEN + CLOSE)/2, 28, 4, 8);
			K28B.Name = "K28B";
			FormulaData K28C = KAMA((OPEN + CLOSE)/2, 28, 6, 12);
			K28C.Name = "K28C";
			FormulaData K28D = KAMA((OPEN + CLOSE)/2, 28, 8, 16);
			K28D.Name = "K28D";
			FormulaData K32A = KAMA((OPEN + CLOSE)/2, 32, 2, 4);
			K32A.Name = "K32A";
			FormulaData K32B = KAMA((OPEN + CLOSE)/2, 32, 4, 8);
			K32B.Name = "K32B";
			FormulaData K32C = KAMA((OPEN + CLOSE)/2, 32, 6, 12);
			K32C.Name = "K32C";
			FormulaData K32D = KAMA((OPEN + CLOSE)/2, 32, 8, 16);
			K32D.Name = "K32D";
			// K36 row: W side of the HD/HW group and D side of the ID/IW group.
			FormulaData K36A = KAMA((OPEN + CLOSE)/2, 36, 2, 4);
			K36A.Name = "K36A";
			FormulaData K36B = KAMA((OPEN + CLOSE)/2, 36, 4, 8);
			K36B.Name = "K36B";
			FormulaData K36C = KAMA((OPEN + CLOSE)/2, 36, 6, 12);
			K36C.Name = "K36C";
			FormulaData K36D = KAMA((OPEN + CLOSE)/2, 36, 8, 16);
			K36D.Name = "K36D";
			FormulaData K40A = KAMA((OPEN + CLOSE)/2, 40, 2, 4);
			K40A.Name = "K40A";
			FormulaData K40B = KAMA((OPEN + CLOSE)/2, 40, 4, 8);
			K40B.Name = "K40B";
			FormulaData K40C = KAMA((OPEN + CLOSE)/2, 40, 6, 12);
			K40C.Name = "K40C";
			FormulaData K40D = KAMA((OPEN + CLOSE)/2, 40, 8, 16);
			K40D.Name = "K40D";
			// The K44 row is the last row and is read only as the W side of the final group (JW1
			// to JW4). The K4 row at the top is read only as the D side of the first group.
			FormulaData K44A = KAMA((OPEN + CLOSE)/2, 44, 2, 4);
			K44A.Name = "K44A";
			FormulaData K44B = KAMA((OPEN + CLOSE)/2, 44, 4, 8);
			K44B.Name = "K44B";
			FormulaData K44C = KAMA((OPEN + CLOSE)/2, 44, 6, 12);
			K44C.Name = "K44C";
			FormulaData K44D = KAMA((OPEN + CLOSE)/2, 44, 8, 16);
			K44D.Name = "K44D";
			
			// First group: D1 to D4 are clones of the K4 row, in column order A to D, and W1 to W4
			// are clones of the K8 row. The index 1 to 4 always matches column A to D. The scoring
			// tables below depend on this: they treat index 1 as the first column, and swapping
			// two clones changes which orderings score high.
			FormulaData D1 = (K4A.Clone()); D1.Name = "D1";
			FormulaData W1 = (K8A.Clone()); W1.Name = "W1";
			FormulaData D2 = (K4B.Clone()); D2.Name = "D2";
			FormulaData W2 = (K8B.Clone()); W2.Name = "W2";
			FormulaData D3 = (K4C.Clone()); D3.Name = "D3";
			FormulaData W3 = (K8C.Clone()); W3.Name = "W3";
			FormulaData D4 = (K4D.Clone()); D4.Name = "D4";
			FormulaData W4 = (K8D.Clone()); W4.Name = "W4";

			// Second group shifts one row down: BD from K8, BW from K12. BD1 to BD4 are cloned
			// from the same K8A to K8D as W1 to W4, so BDCondition rankings are taken over the
			// same source series as WCondition rankings.
			FormulaData BD1 = (K8A.Clone()); BD1.Name = "BD1";
			FormulaData BW1 = (K12A.Clone()); BW1.Name = "BW1";
			FormulaData BD2 = (K8B.Clone()); BD2.Name = "BD2";
			FormulaData BW2 = (K12B.Clone()); BW2.Name = "BW2";
			FormulaData BD3 = (K8C.Clone()); BD3.Name = "BD3";
			FormulaData BW3 = (K12C.Clone()); BW3.Name = "BW3";
			FormulaData BD4 = (K8D.Clone()); BD4.Name = "BD4";
			FormulaData BW4 = (K12D.Clone()); BW4.Name = "BW4";

			// Third group: CD from K12, CW from K16. The same one-row shift continues for each
			// following letter up to J.
			FormulaData CD1 = (K12A.Clone()); CD1.Name = "CD1";
			FormulaData CW1 = (K16A.Clone()); CW1.Name = "CW1";
			FormulaData CD2 = (K12B.Clone()); CD2.Name = "CD2";
			FormulaData CW2 = (K16B.Clone()); CW2.Name = "CW2";
			FormulaData CD3 = (K12C.Clone()); CD3.Name = "CD3";
			FormulaData CW3 = (K16C.Clone()); CW3.Name = "CW3";
			FormulaData CD4 = (K12D.Clone()); CD4.Name = "CD4";
			FormulaData CW4 = (K16D.Clone()); CW4.Name = "CW4";

			// Fourth group: DD from K16, DW from K20.
			FormulaData DD1 = (K16A.Clone()); DD1.Name = "DD1";
			FormulaData DW1 = (K20A.Clone()); DW1.Name = "DW1";
			FormulaData DD2 = (K16B.Clone()); DD2.Name = "DD2";
			FormulaData DW2 = (K20B.Clone()); DW2.Name = "DW2";
			FormulaData DD3 = (K16C.Clone()); DD3.Name = "DD3";
			FormulaData DW3 = (K20C.Clone()); DW3.Name = "DW3";
			FormulaData DD4 = (K16D.Clone()); DD4.Name = "DD4";
			FormulaData DW4 = (K20D.Clone()); DW4.Name = "DW4";

			// Fifth group: ED from K20, EW from K24.
			FormulaData ED1 = (K20A.Clone()); ED1.Name = "ED1";
			FormulaData EW1 = (K24A.Clone()); EW1.Name = "EW1";
			FormulaData ED2 = (K20B.Clone()); ED2.Name = "ED2";
			FormulaData EW2 = (K24B.Clone()); EW2.Name = "EW2";
			FormulaData ED3 = (K20C.Clone()); ED3.Name = "ED3";
			FormulaData EW3 = (K24C.Clone()); EW3.Name = "EW3";
			FormulaData ED4 = (K20D.Clone()); ED4.Name = "ED4";
			FormulaData EW4 = (K24D.Clone()); EW4.Name = "EW4";

			// Sixth group: FD from K24, FW from K28.
			FormulaData FD1 = (K24A.Clone()); FD1.Name = "FD1";
			FormulaData FW1 = (K28A.Clone()); FW1.Name = "FW1";
			FormulaData FD2 = (K24B.Clone()); FD2.Name = "FD2";
			FormulaData FW2 = (K28B.Clone()); FW2.Name = "FW2";
			FormulaData FD3 = (K24C.Clone()); FD3.Name = "FD3";
			FormulaData FW3 = (K28C.Clone()); FW3.Name = "FW3";
			FormulaData FD4 = (K24D.Clone()); FD4.Name = "FD4";
			FormulaData FW4 = (K28D.Clone()); FW4.Name = "FW4";

			// Seventh group: GD from K28, GW from K32.
			FormulaData GD1 = (K28A.Clone()); GD1.Name = "GD1";
			FormulaData GW1 = (K32A.Clone()); GW1.Name = "GW1";
			FormulaData GD2 = (K28B.Clone()); GD2.Name = "GD2";
			FormulaData GW2 = (K32B.Clone()); GW2.Name = "GW2";
			FormulaData GD3 = (K28C.Clone()); GD3.Name = "GD3";
			FormulaData GW3 = (K32C.Clone()); GW3.Name = "GW3";
			FormulaData GD4 = (K28D.Clone()); GD4.Name = "GD4";
			FormulaData GW4 = (K32D.Clone()); GW4.Name = "GW4";

			// Eighth group: HD from K32, HW from K36.
			FormulaData HD1 = (K32A.Clone()); HD1.Name = "HD1";
			FormulaData HW1 = (K36A.Clone()); HW1.Name = "HW1";
			FormulaData HD2 = (K32B.Clone()); HD2.Name = "HD2";
			FormulaData HW2 = (K36B.Clone()); HW2.Name = "HW2";
			FormulaData HD3 = (K32C.Clone()); HD3.Name = "HD3";
			FormulaData HW3 = (K36C.Clone()); HW3.Name = "HW3";
			FormulaData HD4 = (K32D.Clone()); HD4.Name = "HD4";
			FormulaData HW4 = (K36D.Clone()); HW4.Name = "HW4";

			// Ninth group: ID from K36, IW from K40.
			FormulaData ID1 = (K36A.Clone()); ID1.Name = "ID1";
			FormulaData IW1 = (K40A.Clone()); IW1.Name = "IW1";
			FormulaData ID2 = (K36B.Clone()); ID2.Name = "ID2";
			FormulaData IW2 = (K40B.Clone()); IW2.Name = "IW2";
			FormulaData ID3 = (K36C.Clone()); ID3.Name = "ID3";
			FormulaData IW3 = (K40C.Clone()); IW3.Name = "IW3";
			FormulaData ID4 = (K36D.Clone()); ID4.Name = "ID4";
			FormulaData IW4 = (K40D.Clone()); IW4.Name = "IW4";

			// Tenth group: JD from K40, JW from K44.
			FormulaData JD1 = (K40A.Clone()); JD1.Name = "JD1";
			FormulaData JW1 = (K44A.Clone()); JW1.Name = "JW1";
			FormulaData JD2 = (K40B.Clone()); JD2.Name = "JD2";
			FormulaData JW2 = (K44B.Clone()); JW2.Name = "JW2";
			FormulaData JD3 = (K40C.Clone()); JD3.Name = "JD3";
			FormulaData JW3 = (K44C.Clone()); JW3.Name = "JW3";
			FormulaData JD4 = (K40D.Clone()); JD4.Name = "JD4";
			FormulaData JW4 = (K44D.Clone()); JW4.Name = "JW4";

			// Scores how D1 to D4 are ordered on each bar by testing strict orderings. In C#, >
			// binds tighter than &, which binds tighter than |, so each line is one full chain of
			// comparisons and the lines are OR-ed. It gives 5 for D1>D2>D3>D4, 4 for three
			// orderings, 3 for one, 2 for four and 1 for two, which is 11 of the 24 orderings. The
			// IF nesting checks 5 first and falls through to 0.
			FormulaData DCondition1 =
			IF((D1 > D2 & D2 > D3 & D3 > D4),5,
			IF((D1 > D2 & D2 > D4 & D4 > D3 |
			    D1 > D3 & D3 > D2 & D2 > D4 |
			    D2 > D1 & D1 > D3 & D3 > D4),4,
			IF((D2 > D1 & D1 > D4 & D4 > D3),3,
			IF((D1 > D3 & D3 > D4 & D4 > D2 |
			    D1 > D4 & D4 > D2 & D2 > D3 |
			    D2 > D3 & D3 > D1 & D1 > D4 |
			    D3 > D1 & D1 > D2 & D2 > D4),2,
			IF((D1 > D4 & D4 > D3 & D3 > D2 |
			    D3 > D2 & D2 > D1 & D1 > D4),1,
			0)))));
			DCondition1.Name = "DCondition1";

			// Mirror table with negative scores. Each ordering here is the reverse of an ordering
			// in DCondition1 and gets the negated score; for example D3>D4>D2>D1 reverses
			// D1>D2>D4>D3 and scores -4. The orderings D2>D4>D1>D3 and D3>D1>D4>D2 appear in
			// neither table and score 0 in both. Because a bar can match only one strict ordering,
			// at most one of the two tables is nonzero, and their sum lies in -5..5. Any tie
			// between two of D1 to D4 breaks every chain, so both tables give 0.
			FormulaData DCondition2 =
			IF((D4 > D3 & D3 > D2 & D2 > D1),-5,
			IF((D3 > D4 & D4 > D2 & D2 > D1 |
			    D4 > D2 & D2 > D3 & D3 > D1 |
			    D4 > D3 & D3 > D1 & D1 > D2),-4,
			IF((D3 > D4 & D4 > D1 & D1 > D2),-3,
			IF((D2 > D4 & D4 > D3 & D3 > D1 |
			    D3 > D2 & D2 > D4 & D4 > D1 |
			    D4 > D1 & D1 > D3 & D3 > D2 |
			    D4 > D2 & D2 > D1 & D1 > D3),-2,
			IF((D2 > D3 & D3 > D4 & D4 > D1 |
			    D4 > D1 & D1 > D2 & D2 > D3),-1,
			0)))));
			DCondition2.Name = "DCondition2";

			// Same ordering table as DCondition1, applied to W1 to W4 and scaled by 10: 50, 40,
			// 30, 20, 10, else 0. The tenfold weights keep the W score in steps of 10, which
			// leaves room for a D score of -5..5 to be added without overlapping another W step.
			FormulaData WCondition1 =
			IF((W1 > W2 & W2 > W3 & W3 > W4),50,
			IF((W1 > W2 & W2 > W4 & W4 > W3 |
			    W1 > W3 & W3 > W2 & W2 > W4 |
			    W2 > W1 & W1 > W3 & W3 > W4),40,
			IF((W2 > W1 & W1 > W4 & W4 > W3),30,
			IF((W1 > W3 & W3 > W4 & W4 > W2 |
			    W1 > W4 & W4 > W2 & W2 > W3 |
			    W2 > W3 & W3 > W1 & W1 > W4 |
			    W3 > W1 & W1 > W2 & W2 > W4),20,
			IF((W1 > W4 & W4 > W3 & W3 > W2 |
			    W3 > W2 & W2 > W1 & W1 > W4),10,
			0)))));
			WCondition1.Name = "WCondition1";

			// Negative mirror of WCondition1 with scores from -50 to -10. The same two unlisted
			// orderings and any ties give 0. WCondition1 + WCondition2 takes one of the values
			// -50, -40, ..., 40, 50.
			FormulaData WCondition2 =
			IF((W4 > W3 & W3 > W2 & W2 > W1),-50,
			IF((W3 > W4 & W4 > W2 & W2 > W1 |
			    W4 > W2 & W2 > W3 & W3 > W1 |
			    W4 > W3 & W3 > W1 & W1 > W2),-40,
			IF((W3 > W4 & W4 > W1 & W1 > W2),-30,
			IF((W2 > W4 & W4 > W3 & W3 > W1 |
			    W3 > W2 & W2 > W4 & W4 > W1 |
			    W4 > W1 & W1 > W3 & W3 > W2 |
			    W4 > W2 & W2 > W1 & W1 > W3),-20,
			IF((W2 > W3 & W3 > W4 & W4 > W1 |
			    W4 > W1 & W1 > W2 & W2 > W3),-10,
			0)))));
			WCondition2.Name = "WCondition2";

			// BD version of the D table, with scores 5 down to 1. Every group below repeats the
			// same pair of tables on its own four D-side series and four W-side series, so a
			// change to the scoring rule has to be made in all twenty tables alike.
			FormulaData BDCondition1 =
			IF((BD1 > BD2 & BD2 > BD3 & BD3 > BD4),5,
			IF((BD1 > BD2 & BD2 > BD4 & BD4 > BD3 |
			    BD1 > BD3 & BD3 > BD2 & BD2 > BD4 |
			    BD2 > BD1 & BD1 > BD3 & BD3 > BD4),4,
			IF((BD2 > BD1 & BD1 > BD4 & BD4 > BD3),3,
			IF((BD1 > BD3 & BD3 > BD4 & BD4 > BD2 |
			    BD1 > BD4 & BD4 > BD2 & BD2 > BD3 |
			    BD2 > BD3 & BD3 > BD1 & BD1 > BD4 |
			    BD3 > BD1 & BD1 > BD2 & BD2 > BD4),2,
			IF((BD1 > BD4 & BD4 > BD3 & BD3 > BD2 |
			    BD3 > BD2 & BD2 > BD1 & BD1 > BD4),1,
			0)))));
			BDCondition1.Name = "BDCondition1";

			// Negative mirror for BD1 to BD4, range -5..-1, with 0 for the two unlisted orderings
			// and for ties.
			FormulaData BDCondition2 =
			IF((BD4 > BD3 & BD3 > BD2 & BD2 > BD1),-5,
			IF((BD3 > BD4 & BD4 > BD2 & BD2 > BD1 |
			    BD4 > BD2 & BD2 > BD3 & BD3 > BD1 |
			    BD4 > BD3 & BD3 > BD1 & BD1 > BD2),-4,
			IF((BD3 > BD4 & BD4 > BD1 & BD1 > BD2),-3,
			IF((BD2 > BD4 & BD4 > BD3 & BD3 > BD1 |
			    BD3 > BD2 & BD2 > BD4 & BD4 > BD1 |
			    BD4 > BD1 & BD1 > BD3 & BD3 > BD2 |
			    BD4 > BD2 & BD2 > BD1 & BD1 > BD3),-2,
			IF((BD2 > BD3 & BD3 > BD4 & BD4 > BD1 |
			    BD4 > BD1 & BD1 > BD2 & BD2 > BD3),-1,
			0)))));
			BDCondition2.Name = "BDCondition2";

			// BW table, 10x scale, ranking the K12 row.
			FormulaData BWCondition1 =
			IF((BW1 > BW2 & BW2 > BW3 & BW3 > BW4),50,
			IF((BW1 > BW2 & BW2 > BW4 & BW4 > BW3 |
			    BW1 > BW3 & BW3 > BW2 & BW2 > BW4 |
			    BW2 > BW1 & BW1 > BW3 & BW3 > BW4),40,
			IF((BW2 > BW1 & BW1 > BW4 & BW4 > BW3),30,
			IF((BW1 > BW3 & BW3 > BW4 & BW4 > BW2 |
			    BW1 > BW4 & BW4 > BW2 & BW2 > BW3 |
			    BW2 > BW3 & BW3 > BW1 & BW1 > BW4 |
			    BW3 > BW1 & BW1 > BW2 & BW2 > BW4),20,
			IF((BW1 > BW4 & BW4 > BW3 & BW3 > BW2 |
			    BW3 > BW2 & BW2 > BW1 & BW1 > BW4),10,
			0)))));
			BWCondition1.Name = "BWCondition1";

			// Negative BW table, -50..-10.
			FormulaData BWCondition2 =
			IF((BW4 > BW3 & BW3 > BW2 & BW2 > BW1),-50,
			IF((BW3 > BW4 & BW4 > BW2 & BW2 > BW1 |
			    BW4 > BW2 & BW2 > BW3 & BW3 > BW1 |
			    BW4 > BW3 & BW3 > BW1 & BW1 > BW2),-40,
			IF((BW3 > BW4 & BW4 > BW1 & BW1 > BW2),-30,
			IF((BW2 > BW4 & BW4 > BW3 & BW3 > BW1 |
			    BW3 > BW2 & BW2 > BW4 & BW4 > BW1 |
			    BW4 > BW1 & BW1 > BW3 & BW3 > BW2 |
			    BW4 > BW2 & BW2 > BW1 & BW1 > BW3),-20,
			IF((BW2 > BW3 & BW3 > BW4 & BW4 > BW1 |
			    BW4 > BW1 & BW1 > BW2 & BW2 > BW3),-10,
			0)))));
			BWCondition2.Name = "BWCondition2";

			// CD table over the K12 row. It ranks the same source series as BW but on the 1 to 5
			// scale.
			FormulaData CDCondition1 =
			IF((CD1 > CD2 & CD2 > CD3 & CD3 > CD4),5,
			IF((CD1 > CD2 & CD2 > CD4 & CD4 > CD3 |
			    CD1 > CD3 & CD3 > CD2 & CD2 > CD4 |
			    CD2 > CD1 & CD1 > CD3 & CD3 > CD4),4,
			IF((CD2 > CD1 & CD1 > CD4 & CD4 > CD3),3,
			IF((CD1 > CD3 & CD3 > CD4 & CD4 > CD2 |
			    CD1 > CD4 & CD4 > CD2 & CD2 > CD3 |
			    CD2 > CD3 & CD3 > CD1 & CD1 > CD4 |
			    CD3 > CD1 & CD1 > CD2 & CD2 > CD4),2,
			IF((CD1 > CD4 & CD4 > CD3 & CD3 > CD2 |
			    CD3 > CD2 & CD2 > CD1 & CD1 > CD4),1,
			0)))));
			CDCondition1.Name = "CDCondition1";

			// Negative CD table.
			FormulaData CDCondition2 =
			IF((CD4 > CD3 & CD3 > CD2 & CD2 > CD1),-5,
			IF((CD3 > CD4 & CD4 > CD2 & CD2 > CD1 |
			    CD4 > CD2 & CD2 > CD3 & CD3 > CD1 |
			    CD4 > CD3 & CD3 > CD1 & CD1 > CD2),-4,
			IF((CD3 > CD4 & CD4 > CD1 & CD1 > CD2),-3,
			IF((CD2 > CD4 & CD4 > CD3 & CD3 > CD1 |
			    CD3 > CD2 & CD2 > CD4 & CD4 > CD1 |
			    CD4 > CD1 & CD1 > CD3 & CD3 > CD2 |
			    CD4 > CD2 & CD2 > CD1 & CD1 > CD3),-2,
			IF((CD2 > CD3 & CD3 > CD4 & CD4 > CD1 |
			    CD4 > CD1 & CD1 > CD2 & CD2 > CD3),-1,
			0)))));
			CDCondition2.Name = "CDCondition2";

			// CW table over the K16 row.
			FormulaData CWCondition1 =
			IF((CW1 > CW2 & CW2 > CW3 & CW3 > CW4),50,
			IF((CW1 > CW2 & CW2 > CW4 & CW4 > CW3 |
			    CW1 > CW3 & CW3 > CW2 & CW2 > CW4 |
			    CW2 > CW1 & CW1 > CW3 & CW3 > CW4),40,
			IF((CW2 > CW1 & CW1 > CW4 & CW4 > CW3),30,
			IF((CW1 > CW3 & CW3 > CW4 & CW4 > CW2 |
			    CW1 > CW4 & CW4 > CW2 & CW2 > CW3 |
			    CW2 > CW3 & CW3 > CW1 & CW1 > CW4 |
			    CW3 > CW1 & CW1 > CW2 & CW2 > CW4),20,
			IF((CW1 > CW4 & CW4 > CW3 & CW3 > CW2 |
			    CW3 > CW2 & CW2 > CW1 & CW1 > CW4),10,
			0)))));
			CWCondition1.Name = "CWCondition1";
			
			// Negative CW table.
			FormulaData CWCondition2 =
			IF((CW4 > CW3 & CW3 > CW2 & CW2 > CW1),-50,
			IF((CW3 > CW4 & CW4 > CW2 & CW2 > CW1 |
			    CW4 > CW2 & CW2 > CW3 & CW3 > CW1 |
			    CW4 > CW3 & CW3 > CW1 & CW1 > CW2),-40,
			IF((CW3 > CW4 & CW4 > CW1 & CW1 > CW2),-30,
			IF((CW2 > CW4 & CW4 > CW3 & CW3 > CW1 |
			    CW3 > CW2 & CW2 > CW4 & CW4 > CW1 |
			    CW4 > CW1 & CW1 > CW3 & CW3 > CW2 |
			    CW4 > CW2 & CW2 > CW1 & CW1 > CW3),-20,
			IF((CW2 > CW3 & CW3 > CW4 & CW4 > CW1 |
			    CW4 > CW1 & CW1 > CW2 & CW2 > CW3),-10,
			0)))));
			CWCondition2.Name = "CWCondition2";

			// DD table over the K16 row.
			FormulaData DDCondition1 =
			IF((DD1 > DD2 & DD2 > DD3 & DD3 > DD4),5,
			IF((DD1 > DD2 & DD2 > DD4 & DD4 > DD3 |
			    DD1 > DD3 & DD3 > DD2 & DD2 > DD4 |
			    DD2 > DD1 & DD1 > DD3 & DD3 > DD4),4,
			IF((DD2 > DD1 & DD1 > DD4 & DD4 > DD3),3,
			IF((DD1 > DD3 & DD3 > DD4 & DD4 > DD2 |
			    DD1 > DD4 & DD4 > DD2 & DD2 > DD3 |
			    DD2 > DD3 & DD3 > DD1 & DD1 > DD4 |
			    DD3 > DD1 & DD1 > DD2 & DD2 > DD4),2,
			IF((DD1 > DD4 & DD4 > DD3 & DD3 > DD2 |
			    DD3 > DD2 & DD2 > DD1 & DD1 > DD4),1,
			0)))));
			DDCondition1.Name = "DDCondition1";
			
			// Negative DD table.
			FormulaData DDCondition2 =
			IF((DD4 > DD3 & DD3 > DD2 & DD2 > DD1),-5,
			IF((DD3 > DD4 & DD4 > DD2 & DD2 > DD1 |
			    DD4 > DD2 & DD2 > DD3 & DD3 > DD1 |
			    DD4 > DD3 & DD3 > DD1 & DD1 > DD2),-4,
			IF((DD3 > DD4 & DD4 > DD1 & DD1 > DD2),-3,
			IF((DD2 > DD4 & DD4 > DD3 & DD3 > DD1 |
			    DD3 > DD2 & DD2 > DD4 & DD4 > DD1 |
			    DD4 > DD1 & DD1 > DD3 & DD3 > DD2 |
			    DD4 > DD2 & DD2 > DD1 & DD1 > DD3),-2,
			IF((DD2 > DD3 & DD3 > DD4 & DD4 > DD1 |
			    DD4 > DD1 & DD1 > DD2 & DD2 > DD3),-1,
			0)))));
			DDCondition2.Name = "DDCondition2";

			// DW table over the K20 row.
			FormulaData DWCondition1 =
			IF((DW1 > DW2 & DW2 > DW3 & DW3 > DW4),50,
			IF((DW1 > DW2 & DW2 > DW4 & DW4 > DW3 |
			    DW1 > DW3 & DW3 > DW2 & DW2 > DW4 |
			    DW2 > DW1 & DW1 > DW3 & DW3 > DW4),40,
			IF((DW2 > DW1 & DW1 > DW4 & DW4 > DW3),30,
			IF((DW1 > DW3 & DW3 > DW4 & DW4 > DW2 |
			    DW1 > DW4 & DW4 > DW2 & DW2 > DW3 |
			    DW2 > DW3 & DW3 > DW1 & DW1 > DW4 |
			    DW3 > DW1 & DW1 > DW2 & DW2 > DW4),20,
			IF((DW1 > DW4 & DW4 > DW3 & DW3 > DW2 |
			    DW3 > DW2 & DW2 > DW1 & DW1 > DW4),10,
			0)))));
			DWCondition1.Name = "DWCondition1";
			
			// Negative DW table.
			FormulaData DWCondition2 =
			IF((DW4 > DW3 & DW3 > DW2 & DW2 > DW1),-50,
			IF((DW3 > DW4 & DW4 > DW2 & DW2 > DW1 |
			    DW4 > DW2 & DW2 > DW3 & DW3 > DW1 |
			    DW4 > DW3 & DW3 > DW1 & DW1 > DW2),-40,
			IF((DW3 > DW4 & DW4 > DW1 & DW1 > DW2),-30,
			IF((DW2 > DW4 & DW4 > DW3 & DW3 > DW1 |
			    DW3 > DW2 & DW2 > DW4 & DW4 > DW1 |
			    DW4 > DW1 & DW1 > DW3 & DW3 > DW2 |
			    DW4 > DW2 & DW2 > DW1 & DW1 > DW3),-20,
			IF((DW2 > DW3 & DW3 > DW4 & DW4 > DW1 |
			    DW4 > DW1 & DW1 > DW2 & DW2 > DW3),-10,
			0)))));
			DWCondition2.Name = "DWCondition2";

			// ED table over the K20 row.
			FormulaData EDCondition1 =
			IF((ED1 > ED2 & ED2 > ED3 & ED3 > ED4),5,
			IF((ED1 > ED2 & ED2 > ED4 & ED4 > ED3 |
			    ED1 > ED3 & ED3 > ED2 & ED2 > ED4 |
			    ED2 > ED1 & ED1 > ED3 & ED3 > ED4),4,
			IF((ED2 > ED1 & ED1 > ED4 & ED4 > ED3),3,
			IF((ED1 > ED3 & ED3 > ED4 & ED4 > ED2 |
			    ED1 > ED4 & ED4 > ED2 & ED2 > ED3 |
			    ED2 > ED3 & ED3 > ED1 & ED1 > ED4 |
			    ED3 > ED1 & ED1 > ED2 & ED2 > ED4),2,
			IF((ED1 > ED4 & ED4 > ED3 & ED3 > ED2 |
			    ED3 > ED2 & ED2 > ED1 & ED1 > ED4),1,
			0)))));
			EDCondition1.Name = "EDCondition1";

			// Negative ED table.
			FormulaData EDCondition2 =
			IF((ED4 > ED3 & ED3 > ED2 & ED2 > ED1),-5,
			IF((ED3 > ED4 & ED4 > ED2 & ED2 > ED1 |
			    ED4 > ED2 & ED2 > ED3 & ED3 > ED1 |
			    ED4 > ED3 & ED3 > ED1 & ED1 > ED2),-4,
			IF((ED3 > ED4 & ED4 > ED1 & ED1 > ED2),-3,
			IF((ED2 > ED4 & ED4 > ED3 & ED3 > ED1 |
			    ED3 > ED2 & ED2 > ED4 & ED4 > ED1 |
			    ED4 > ED1 & ED1 > ED3 & ED3 > ED2 |
			    ED4 > ED2 & ED2 > ED1 & ED1 > ED3),-2,
			IF((ED2 > ED3 & ED3 > ED4 & ED4 > ED1 |
			    ED4 > ED1 & ED1 > ED2 & ED2 > ED3),-1,
			0)))));
			EDCondition2.Name = "EDCondition2";

			// EW table over the K24 row.
			FormulaData EWCondition1 =
			IF((EW1 > EW2 & EW2 > EW3 & EW3 > EW4),50,
			IF((EW1 > EW2 & EW2 > EW4 & EW4 > EW3 |
			    EW1 > EW3 & EW3 > EW2 & EW2 > EW4 |
			    EW2 > EW1 & EW1 > EW3 & EW3 > EW4),40,
			IF((EW2 > EW1 & EW1 > EW4 & EW4 > EW3),30,
			IF((EW1 > EW3 & EW3 > EW4 & EW4 > EW2 |
			    EW1 > EW4 & EW4 > EW2 & EW2 > EW3 |
			    EW2 > EW3 & EW3 > EW1 & EW1 > EW4 |
			    EW3 > EW1 & EW1 > EW2 & EW2 > EW4),20,
			IF((EW1 > EW4 & EW4 > EW3 & EW3 > EW2 |
			    EW3 > EW2 & EW2 > EW1 & EW1 > EW4),10,
			0)))));
			EWCondition1.Name = "EWCondition1";
			
			// Negative EW table.
			FormulaData EWCondition2 =
			IF((EW4 > EW3 & EW3 > EW2 & EW2 > EW1),-50,
			IF((EW3 > EW4 & EW4 > EW2 & EW2 > EW1 |
			    EW4 > EW2 & EW2 > EW3 & EW3 > EW1 |
			    EW4 > EW3 & EW3 > EW1 & EW1 > EW2),-40,
			IF((EW3 > EW4 & EW4 > EW1 & EW1 > EW2),-30,
			IF((EW2 > EW4 & EW4 > EW3 & EW3 > EW1 |
			    EW3 > EW2 & EW2 > EW4 & EW4 > EW1 |
			    EW4 > EW1 & EW1 > EW3 & EW3 > EW2 |
			    EW4 > EW2 & EW2 > EW1 & EW1 > EW3),-20,
			IF((EW2 > EW3 & EW3 > EW4 & EW4 > EW1 |
			    EW4 > EW1 & EW1 > EW2 & EW2 > EW3),-10,
			0)))));
			EWCondition2.Name = "EWCondition2";

			// FD table over the K24 row.
			FormulaData FDCondition1 =
			IF((FD1 > FD2 & FD2 > FD3 & FD3 > FD4),5,
			IF((FD1 > FD2 & FD2 > FD4 & FD4 > FD3 |
			    FD1 > FD3 & FD3 > FD2 & FD2 > FD4 |
			    FD2 > FD1 & FD1 > FD3 & FD3 > FD4),4,
			IF((FD2 > FD1 & FD1 > FD4 & FD4 > FD3),3,
			IF((FD1 > FD3 & FD3 > FD4 & FD4 > FD2 |
			    FD1 > FD4 & FD4 > FD2 & FD2 > FD3 |
			    FD2 > FD3 & FD3 > FD1 & FD1 > FD4 |
			    FD3 > FD1 & FD1 > FD2 & FD2 > FD4),2,
			IF((FD1 > FD4 & FD4 > FD3 & FD3 > FD2 |
			    FD3 > FD2 & FD2 > FD1 & FD1 > FD4),1,
			0)))));
			FDCondition1.Name = "FDCondition1";
			
			// Negative FD table.
			FormulaData FDCondition2 =
			IF((FD4 > FD3 & FD3 > FD2 & FD2 > FD1),-5,
			IF((FD3 > FD4 & FD4 > FD2 & FD2 > FD1 |
			    FD4 > FD2 & FD2 > FD3 & FD3 > FD1 |
			    FD4 > FD3 & FD3 > FD1 & FD1 > FD2),-4,
			IF((FD3 > FD4 & FD4 > FD1 & FD1 > FD2),-3,
			IF((FD2 > FD4 & FD4 > FD3 & FD3 > FD1 |
			    FD3 > FD2 & FD2 > FD4 & FD4 > FD1 |
			    FD4 > FD1 & FD1 > FD3 & FD3 > FD2 |
			    FD4 > FD2 & FD2 > FD1 & FD1 > FD3),-2,
			IF((FD2 > FD3 & FD3 > FD4 & FD4 > FD1 |
			    FD4 > FD1 & FD1 > FD2 & FD2 > FD3),-1,
			0)))));
			FDCondition2.Name = "FDCondition2";

			// FW table over the K28 row.
			FormulaData FWCondition1 =
			IF((FW1 > FW2 & FW2 > FW3 & FW3 > FW4),50,
			IF((FW1 > FW2 & FW2 > FW4 & FW4 > FW3 |
			    FW1 > FW3 & FW3 > FW2 & FW2 > FW4 |
			    FW2 > FW1 & FW1 > FW3 & FW3 > FW4),40,
			IF((FW2 > FW1 & FW1 > FW4 & FW4 > FW3),30,
			IF((FW1 > FW3 & FW3 > FW4 & FW4 > FW2 |
			    FW1 > FW4 & FW4 > FW2 & FW2 > FW3 |
			    FW2 > FW3 & FW3 > FW1 & FW1 > FW4 |
			    FW3 > FW1 & FW1 > FW2 & FW2 > FW4),20,
			IF((FW1 > FW4 & FW4 > FW3 & FW3 > FW2 |
			    FW3 > FW2 & FW2 > FW1 & FW1 > FW4),10,
			0)))));
			FWCondition1.Name = "FWCondition1";
			
			// Negative FW table.
			FormulaData FWCondition2 =
			IF((FW4 > FW3 & FW3 > FW2 & FW2 > FW1),-50,
			IF((FW3 > FW4 & FW4 > FW2 & FW2 > FW1 |
			    FW4 > FW2 & FW2 > FW3 & FW3 > FW1 |
			    FW4 > FW3 & FW3 > FW1 & FW1 > FW2),-40,
			IF((FW3 > FW4 & FW4 > FW1 & FW1 > FW2),-30,
			IF((FW2 > FW4 & FW4 > FW3 & FW3 > FW1 |
			    FW3 > FW2 & FW2 > FW4 & FW4 > FW1 |
			    FW4 > FW1 & FW1 > FW3 & FW3 > FW2 |
			    FW4 > FW2 & FW2 > FW1 & FW1 > FW3),-20,
			IF((FW2 > FW3 & FW3 > FW4 & FW4 > FW1 |
			    FW4 > FW1 & FW1 > FW2 & FW2 > FW3),-10,
			0)))));
			FWCondition2.Name = "FWCondition2";

			// GD table over the K28 row.
			FormulaData GDCondition1 =
			IF((GD1 > GD2 & GD2 > GD3 & GD3 > GD4),5,
			IF((GD1 > GD2 & GD2 > GD4 & GD4 > GD3 |
			    GD1 > GD3 & GD3 > GD2 & GD2 > GD4 |
			    GD2 > GD1 & GD1 > GD3 & GD3 > GD4),4,
			IF((GD2 > GD1 & GD1 > GD4 & GD4 > GD3),3,
			IF((GD1 > GD3 & GD3 > GD4 & GD4 > GD2 |
			    GD1 > GD4 & GD4 > GD2 & GD2 > GD3 |
			    GD2 > GD3 & GD3 > GD1 & GD1 > GD4 |
			    GD3 > GD1 & GD1 > GD2 & GD2 > GD4),2,
			IF((GD1 > GD4 & GD4 > GD3 & GD3 > GD2 |
			    GD3 > GD2 & GD2 > GD1 & GD1 > GD4),1,
			0)))));
			GDCondition1.Name = "GDCondition1";
			
			// Negative GD table.
			FormulaData GDCondition2 =
			IF((GD4 > GD3 & GD3 > GD2 & GD2 > GD1),-5,
			IF((GD3 > GD4 & GD4 > GD2 & GD2 > GD1 |
			    GD4 > GD2 & GD2 > GD3 & GD3 > GD1 |
			    GD4 > GD3 & GD3 > GD1 & GD1 > GD2),-4,
			IF((GD3 > GD4 & GD4 > GD1 & GD1 > GD2),-3,
			IF((GD2 > GD4 & GD4 > GD3 & GD3 > GD1 |
			    GD3 > GD2 & GD2 > GD4 & GD4 > GD1 |
			    GD4 > GD1 & GD1 > GD3 & GD3 > GD2 |
			    GD4 > GD2 & GD2 > GD1 & GD1 > GD3),-2,
			IF((GD2 > GD3 & GD3 > GD4 & GD4 > GD1 |
			    GD4 > GD1 & GD1 > GD2 & GD2 > GD3),-1,
			0)))));
			GDCondition2.Name = "GDCondition2";

			// GW table over the K32 row.
			FormulaData GWCondition1 =
			IF((GW1 > GW2 & GW2 > GW3 & GW3 > GW4),50,
			IF((GW1 > GW2 & GW2 > GW4 & GW4 > GW3 |
			    GW1 > GW3 & GW3 > GW2 & GW2 > GW4 |
			    GW2 > GW1 & GW1 > GW3 & GW3 > GW4),40,
			IF((GW2 > GW1 & GW1 > GW4 & GW4 > GW3),30,
			IF((GW1 > GW3 & GW3 > GW4 & GW4 > GW2 |
			    GW1 > GW4 & GW4 > GW2 & GW2 > GW3 |
			    GW2 > GW3 & GW3 > GW1 & GW1 > GW4 |
			    GW3 > GW1 & GW1 > GW2 & GW2 > GW4),20,
			IF((GW1 > GW4 & GW4 > GW3 & GW3 > GW2 |
			    GW3 > GW2 & GW2 > GW1 & GW1 > GW4),10,
			0)))));
			GWCondition1.Name = "GWCondition1";
			
			// Negative GW table.
			FormulaData GWCondition2 =
			IF((GW4 > GW3 & GW3 > GW2 & GW2 > GW1),-50,
			IF((GW3 > GW4 & GW4 > GW2 & GW2 > GW1 |
			    GW4 > GW2 & GW2 > GW3 & GW3 > GW1 |
			    GW4 > GW3 & GW3 > GW1 & GW1 > GW2),-40,
			IF((GW3 > GW4 & GW4 > GW1 & GW1 > GW2),-30,
			IF((GW2 > GW4 & GW4 > GW3 & GW3 > GW1 |
			    GW3 > GW2 & GW2 > GW4 & GW4 > GW1 |
			    GW4 > GW1 & GW1 > GW3 & GW3 > GW2 |
			    GW4 > GW2 & GW2 > GW1 & GW1 > GW3),-20,
			IF((GW2 > GW3 & GW3 > GW4 & GW4 > GW1 |
			    GW4 > GW1 & GW1 > GW2 & GW2 > GW3),-10,
			0)))));
			GWCondition2.Name = "GWCondition2";

			// HD table over the K32 row.
			FormulaData HDCondition1 =
			IF((HD1 > HD2 & HD2 > HD3 & HD3 > HD4),5,
			IF((HD1 > HD2 & HD2 > HD4 & HD4 > HD3 |
			    HD1 > HD3 & HD3 > HD2 & HD2 > HD4 |
			    HD2 > HD1 & HD1 > HD3 & HD3 > HD4),4,
			IF((HD2 > HD1 & HD1 > HD4 & HD4 > HD3),3,
			IF((HD1 > HD3 & HD3 > HD4 & HD4 > HD2 |
			    HD1 > HD4 & HD4 > HD2 & HD2 > HD3 |
			    HD2 > HD3 & HD3 > HD1 & HD1 > HD4 |
			    HD3 > HD1 & HD1 > HD2 & HD2 > HD4),2,
			IF((HD1 > HD4 & HD4 > HD3 & HD3 > HD2 |
			    HD3 > HD2 & HD2 > HD1 & HD1 > HD4),1,
			0)))));
			HDCondition1.Name = "HDCondition1";
			
			// Negative HD table.
			FormulaData HDCondition2 =
			IF((HD4 > HD3 & HD3 > HD2 & HD2 > HD1),-5,
			IF((HD3 > HD4 & HD4 > HD2 & HD2 > HD1 |
			    HD4 > HD2 & HD2 > HD3 & HD3 > HD1 |
			    HD4 > HD3 & HD3 > HD1 & HD1 > HD2),-4,
			IF((HD3 > HD4 & HD4 > HD1 & HD1 > HD2),-3,
			IF((HD2 > HD4 & HD4 > HD3 & HD3 > HD1 |
			    HD3 > HD2 & HD2 > HD4 & HD4 > HD1 |
			    HD4 > HD1 & HD1 > HD3 & HD3 > HD2 |
			    HD4 > HD2 & HD2 > HD1 & HD1 > HD3),-2,
			IF((HD2 > HD3 & HD3 > HD4 & HD4 > HD1 |
			    HD4 > HD1 & HD1 > HD2 & HD2 > HD3),-1,
			0)))));
			HDCondition2.Name = "HDCondition2";

			// HW table over the K36 row.
			FormulaData HWCondition1 =
			IF((HW1 > HW2 & HW2 > HW3 & HW3 > HW4),50,
			IF((HW1 > HW2 & HW2 > HW4 & HW4 > HW3 |
			    HW1 > HW3 & HW3 > HW2 & HW2 > HW4 |
			    HW2 > HW1 & HW1 > HW3 & HW3 > HW4),40,
			IF((HW2 > HW1 & HW1 > HW4 & HW4 > HW3),30,
			IF((HW1 > HW3 & HW3 > HW4 & HW4 > HW2 |
			    HW1 > HW4 & HW4 > HW2 & HW2 > HW3 |
			    HW2 > HW3 & HW3 > HW1 & HW1 > HW4 |
			    HW3 > HW1 & HW1 > HW2 & HW2 > HW4),20,
			IF((HW1 > HW4 & HW4 > HW3 & HW3 > HW2 |
			    HW3 > HW2 & HW2 > HW1 & HW1 > HW4),10,
			0)))));
			HWCondition1.Name = "HWCondition1";
			
			// Negative HW table.
			FormulaData HWCondition2 =
			IF((HW4 > HW3 & HW3 > HW2 & HW2 > HW1),-50,
			IF((HW3 > HW4 & HW4 > HW2 & HW2 > HW1 |
			    HW4 > HW2 & HW2 > HW3 & HW3 > HW1 |
			    HW4 > HW3 & HW3 > HW1 & HW1 > HW2),-40,
			IF((HW3 > HW4 & HW4 > HW1 & HW1 > HW2),-30,
			IF((HW2 > HW4 & HW4 > HW3 & HW3 > HW1 |
			    HW3 > HW2 & HW2 > HW4 & HW4 > HW1 |
			    HW4 > HW1 & HW1 > HW3 & HW3 > HW2 |
			    HW4 > HW2 & HW2 > HW1 & HW1 > HW3),-20,
			IF((HW2 > HW3 & HW3 > HW4 & HW4 > HW1 |
			    HW4 > HW1 & HW1 > HW2 & HW2 > HW3),-10,
			0)))));
			HWCondition2.Name = "HWCondition2";

			// ID table over the K36 row.
			FormulaData IDCondition1 =
			IF((ID1 > ID2 & ID2 > ID3 & ID3 > ID4),5,
			IF((ID1 > ID2 & ID2 > ID4 & ID4 > ID3 |
			    ID1 > ID3 & ID3 > ID2 & ID2 > ID4 |
			    ID2 > ID1 & ID1 > ID3 & ID3 > ID4),4,
			IF((ID2 > ID1 & ID1 > ID4 & ID4 > ID3),3,
			IF((ID1 > ID3 & ID3 > ID4 & ID4 > ID2 |
			    ID1 > ID4 & ID4 > ID2 & ID2 > ID3 |
			    ID2 > ID3 & ID3 > ID1 & ID1 > ID4 |
			    ID3 > ID1 & ID1 > ID2 & ID2 > ID4),2,
			IF((ID1 > ID4 & ID4 > ID3 & ID3 > ID2 |
			    ID3 > ID2 & ID2 > ID1 & ID1 > ID4),1,
			0)))));
			IDCondition1.Name = "IDCondition1";
			
			// Negative ID table.
			FormulaData IDCondition2 =
			IF((ID4 > ID3 & ID3 > ID2 & ID2 > ID1),-5,
			IF((ID3 > ID4 & ID4 > ID2 & ID2 > ID1 |
			    ID4 > ID2 & ID2 > ID3 & ID3 > ID1 |
			    ID4 > ID3 & ID3 > ID1 & ID1 > ID2),-4,
			IF((ID3 > ID4 & ID4 > ID1 & ID1 > ID2),-3,
			IF((ID2 > ID4 & ID4 > ID3 & ID3 > ID1 |
			    ID3 > ID2 & ID2 > ID4 & ID4 > ID1 |
			    ID4 > ID1 & ID1 > ID3 & ID3 > ID2 |
			    ID4 > ID2 & ID2 > ID1 & ID1 > ID3),-2,
			IF((ID2 > ID3 & ID3 > ID4 & ID4 > ID1 |
			    ID4 > ID1 & ID1 > ID2 & ID2 > ID3),-1,
			0)))));
			IDCondition2.Name = "IDCondition2";

			// IW table over the K40 row.
			FormulaData IWCondition1 =
			IF((IW1 > IW2 & IW2 > IW3 & IW3 > IW4),50,
			IF((IW1 > IW2 & IW2 > IW4 & IW4 > IW3 |
			    IW1 > IW3 & IW3 > IW2 & IW2 > IW4 |
			    IW2 > IW1 & IW1 > IW3 & IW3 > IW4),40,
			IF((IW2 > IW1 & IW1 > IW4 & IW4 > IW3),30,
			IF((IW1 > IW3 & IW3 > IW4 & IW4 > IW2 |
			    IW1 > IW4 & IW4 > IW2 & IW2 > IW3 |
			    IW2 > IW3 & IW3 > IW1 & IW1 > IW4 |
			    IW3 > IW1 & IW1 > IW2 & IW2 > IW4),20,
			IF((IW1 > IW4 & IW4 > IW3 & IW3 > IW2 |
			    IW3 > IW2 & IW2 > IW1 & IW1 > IW4),10,
			0)))));
			IWCondition1.Name = "IWCondition1";
			
			// Negative IW table.
			FormulaData IWCondition2 =
			IF((IW4 > IW3 & IW3 > IW2 & IW2 > IW1),-50,
			IF((IW3 > IW4 & IW4 > IW2 & IW2 > IW1 |
			    IW4 > IW2 & IW2 > IW3 & IW3 > IW1 |
			    IW4 > IW3 & IW3 > IW1 & IW1 > IW2),-40,
			IF((IW3 > IW4 & IW4 > IW1 & IW1 > IW2),-30,
			IF((IW2 > IW4 & IW4 > IW3 & IW3 > IW1 |
			    IW3 > IW2 & IW2 > IW4 & IW4 > IW1 |
			    IW4 > IW1 & IW1 > IW3 & IW3 > IW2 |
			    IW4 > IW2 & IW2 > IW1 & IW1 > IW3),-20,
			IF((IW2 > IW3 & IW3 > IW4 & IW4 > IW1 |
			    IW4 > IW1 & IW1 > IW2 & IW2 > IW3),-10,
			0)))));
			IWCondition2.Name = "IWCondition2";

			// JD table over the K40 row.
			FormulaData JDCondition1 =
			IF((JD1 > JD2 & JD2 > JD3 & JD3 > JD4),5,
			IF((JD1 > JD2 & JD2 > JD4 & JD4 > JD3 |
			    JD1 > JD3 & JD3 > JD2 & JD2 > JD4 |
			    JD2 > JD1 & JD1 > JD3 & JD3 > JD4),4,
			IF((JD2 > JD1 & JD1 > JD4 & JD4 > JD3),3,
			IF((JD1 > JD3 & JD3 > JD4 & JD4 > JD2 |
			    JD1 > JD4 & JD4 > JD2 & JD2 > JD3 |
			    JD2 > JD3 & JD3 > JD1 & JD1 > JD4 |
			    JD3 > JD1 & JD1 > JD2 & JD2 > JD4),2,
			IF((JD1 > JD4 & JD4 > JD3 & JD3 > JD2 |
			    JD3 > JD2 & JD2 > JD1 & JD1 > JD4),1,
			0)))));
			JDCondition1.Name = "JDCondition1";
			
			// Negative JD table.
			FormulaData JDCondition2 =
			IF((JD4 > JD3 & JD3 > JD2 & JD2 > JD1),-5,
			IF((JD3 > JD4 & JD4 > JD2 & JD2 > JD1 |
			    JD4 > JD2 & JD2 > JD3 & JD3 > JD1 |
			    JD4 > JD3 & JD3 > JD1 & JD1 > JD2),-4,
			IF((JD3 > JD4 & JD4 > JD1 & JD1 > JD2),-3,
			IF((JD2 > JD4 & JD4 > JD3 & JD3 > JD1 |
			    JD3 > JD2 & JD2 > JD4 & JD4 > JD1 |
			    JD4 > JD1 & JD1 > JD3 & JD3 > JD2 |
			    JD4 > JD2 & JD2 > JD1 & JD1 > JD3),-2,
			IF((JD2 > JD3 & JD3 > JD4 & JD4 > JD1 |
			    JD4 > JD1 & JD1 > JD2 & JD2 > JD3),-1,
			0)))));
			JDCondition2.Name = "JDCondition2";

			// JW table over the K44 row, the only place the K44 row is scored.
			FormulaData JWCondition1 =
			IF((JW1 > JW2 & JW2 > JW3 & JW3 > JW4),50,
			IF((JW1 > JW2 & JW2 > JW4 & JW4 > JW3 |
			    JW1 > JW3 & JW3 > JW2 & JW2 > JW4 |
			    JW2 > JW1 & JW1 > JW3 & JW3 > JW4),40,
			IF((JW2 > JW1 & JW1 > JW4 & JW4 > JW3),30,
			IF((JW1 > JW3 & JW3 > JW4 & JW4 > JW2 |
			    JW1 > JW4 & JW4 > JW2 & JW2 > JW3 |
			    JW2 > JW3 & JW3 > JW1 & JW1 > JW4 |
			    JW3 > JW1 & JW1 > JW2 & JW2 > JW4),20,
			IF((JW1 > JW4 & JW4 > JW3 & JW3 > JW2 |
			    JW3 > JW2 & JW2 > JW1 & JW1 > JW4),10,
			0)))));
			JWCondition1.Name = "JWCondition1";
			
			// Negative JW table.
			FormulaData JWCondition2 =
			IF((JW4 > JW3 & JW3 > JW2 & JW2 > JW1),-50,
			IF((JW3 > JW4 & JW4 > JW2 & JW2 > JW1 |
			    JW4 > JW2 & JW2 > JW3 & JW3 > JW1 |
			    JW4 > JW3 & JW3 > JW1 & JW1 > JW2),-40,
			IF((JW3 > JW4 & JW4 > JW1 & JW1 > JW2),-30,
			IF((JW2 > JW4 & JW4 > JW3 & JW3 > JW1 |
			    JW3 > JW2 & JW2 > JW4 & JW4 > JW1 |
			    JW4 > JW1 & JW1 > JW3 & JW3 > JW2 |
			    JW4 > JW2 & JW2 > JW1 & JW1 > JW3),-20,
			IF((JW2 > JW3 & JW3 > JW4 & JW4 > JW1 |
			    JW4 > JW1 & JW1 > JW2 & JW2 > JW3),-10,
			0)))));
			JWCondition2.Name = "JWCondition2";

			// WT is the first group's W score (-50..50). TT adds the D score to it, giving
			// -55..55. For example, W4>W3>W2>W1 with D1>D2>D3>D4 gives WT = -50 and TT = -50 + 5 =
			// -45. TT minus WT is always just the D score.
			FormulaData WT = WCondition1 + WCondition2; WT.Name = "WT";
			FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2; TT.Name = "TT";
			// Each of these lines builds the same WT/TT pair for one later group: the xWT sum of
			// its two W tables, and xTT that sum plus its two D tables.
			FormulaData BWT = BWCondition1 + BWCondition2; BWT.Name = "BWT"; FormulaData BTT = BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2;	BTT.Name = "BTT";
			FormulaData CWT = CWCondition1 + CWCondition2; CWT.Name = "CWT"; FormulaData CTT = CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2;	CTT.Name = "CTT";
			FormulaData DWT = DWCondition1 + DWCondition2; DWT.Name = "DWT"; FormulaData DTT = DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2;	DTT.Name = "DTT";
			FormulaData EWT = EWCondition1 + EWCondition2; EWT.Name = "EWT"; FormulaData ETT = EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2;	ETT.Name = "ETT";
			FormulaData FWT = FWCondition1 + FWCondition2; FWT.Name = "FWT"; FormulaData FTT = FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2;	FTT.Name = "FTT";
			FormulaData GWT = GWCondition1 + GWCondition2; GWT.Name = "GWT"; FormulaData GTT = GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2;	GTT.Name = "GTT";
			FormulaData HWT = HWCondition1 + HWCondition2; HWT.Name = "HWT"; FormulaData HTT = HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2;	HTT.Name = "HTT";
			FormulaData IWT = IWCondition1 + IWCondition2; IWT.Name = "IWT"; FormulaData ITT = IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2;	ITT.Name = "ITT";
			FormulaData JWT = JWCondition1 + JWCondition2; JWT.Name = "JWT"; FormulaData JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2;	JTT.Name = "JTT";

			// Average of the ten group totals. Each TT lies in -55..55, so the average does too;
			// if all ten groups score 55, the sum is 550 and TTTotal is 55.
			FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT)/10; TTTotal.Name = "TTTotal";
			// Average of the ten W-only scores, in -50..50. It is the W part of TTTotal, in the
			// same way WT is the W part of TT.
			FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT)/10; WTTotal.Name = "WTTotal";

			// Each flag is 1 when a group's combined score is at least its W-only score. Since TT
			// is WT plus the D score, this reduces to DCondition1 + DCondition2 >= 0, and the W
			// ranking does not change the flag. With the scores from the WT example, -45 >= -50
			// gives A1 = 1. With D4>D3>D2>D1, the D score is -5 and A1 = 0. Ties or the two
			// unlisted D orderings give a D score of 0, so A1 = 1.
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
			// Overall flag. In ordinary arithmetic, TTTotal minus WTTotal is the sum of all ten D
			// scores divided by 10. So A11 is 1 when that sum is not negative, whatever the W
			// rankings are.
			FormulaData A11 = IF(TTTotal >= WTTotal, 1, 0); A11.Name = "A11";
			
			// REF of each flag with offsets 1 and 2 is placed in the package next to the flag
			// itself. The signals below use REF(A,1) directly, not these named copies.
			FormulaData R1A1 = REF(A1,1); R1A1.Name = "R1A1";
			FormulaData R2A1 = REF(A1,2); R2A1.Name = "R2A1";
			FormulaData R1A2 = REF(A2,1); R1A2.Name = "R1A2";
			FormulaData R2A2 = REF(A2,2); R2A2.Name = "R2A2";
			FormulaData R1A3 = REF(A3,1); R1A3.Name = "R1A3";
			FormulaData R2A3 = REF(A3,2); R2A3.Name = "R2A3";
			FormulaData R1A4 = REF(A4,1); R1A4.Name = "R1A4";
			FormulaData R2A4 = REF(A4,2); R2A4.Name = "R2A4";
			FormulaData R1A5 = REF(A5,1); R1A5.Name = "R1A5";
			FormulaData R2A5 = REF(A5,2); R2A5.Name = "R2A5";
			FormulaData R1A6 = REF(A6,1); R1A6.Name = "R1A6";
			FormulaData R2A6 = REF(A6,2); R2A6.Name = "R2A6";
			FormulaData R1A7 = REF(A7,1); R1A7.Name = "R1A7";
			FormulaData R2A7 = REF(A7,2); R2A7.Name = "R2A7";
			FormulaData R1A8 = REF(A8,1); R1A8.Name = "R1A8";
			FormulaData R2A8 = REF(A8,2); R2A8.Name = "R2A8";
			FormulaData R1A9 = REF(A9,1); R1A9.Name = "R1A9";
			FormulaData R2A9 = REF(A9,2); R2A9.Name = "R2A9";
			FormulaData R1A10 = REF(A10,1); R1A10.Name = "R1A10";
			FormulaData R2A10 = REF(A10,2); R2A10.Name = "R2A10";
			FormulaData R1A11 = REF(A11,1); R1A11.Name = "R1A11";
			FormulaData R2A11 = REF(A11,2); R2A11.Name = "R2A11";

			// Transition signal built from a flag and REF of it with offset 1. It is 1 when A1 is
			// 1 and the offset value is 0, -1 when A1 is 0 and the offset value is 1, and 0 when
			// the two match. For example, the pairs (1,0), (0,1) and (1,1) give 1, -1 and 0.
			FormulaData A1Signal = IF(A1 == 1 & REF(A1,1) == 0, 1, IF(A1 == 0 & REF(A1,1) == 1, -1, 0)); A1Signal.Name = "A1Signal";
			FormulaData A2Signal = IF(A2 == 1 & REF(A2,1) == 0, 1, IF(A2 == 0 & REF(A2,1) == 1, -1, 0)); A2Signal.Name = "A2Signal";
			FormulaData A3Signal = IF(A3 == 1 & REF(A3,1) == 0, 1, IF(A3 == 0 & REF(A3,1) == 1, -1, 0)); A3Signal.Name = "A3Signal";
			FormulaData A4Signal = IF(A4 == 1 & REF(A4,1) == 0, 1, IF(A4 == 0 & REF(A4,1) == 1, -1, 0)); A4Signal.Name = "A4Signal";
			FormulaData A5Signal = IF(A5 == 1 & REF(A5,1) == 0, 1, IF(A5 == 0 & REF(A5,1) == 1, -1, 0)); A5Signal.Name = "A5Signal";
			FormulaData A6Signal = IF(A6 == 1 & REF(A6,1) == 0, 1, IF(A6 == 0 & REF(A6,1) == 1, -1, 0)); A6Signal.Name = "A6Signal";
			FormulaData A7Signal = IF(A7 == 1 & REF(A7,1) == 0, 1, IF(A7 == 0 & REF(A7,1) == 1, -1, 0)); A7Signal.Name = "A7Signal";
			FormulaData A8Signal = IF(A8 == 1 & REF(A8,1) == 0, 1, IF(A8 == 0 & REF(A8,1) == 1, -1, 0)); A8Signal.Name = "A8Signal";
			FormulaData A9Signal = IF(A9 == 1 & REF(A9,1) == 0, 1, IF(A9 == 0 & REF(A9,1) == 1, -1, 0)); A9Signal.Name = "A9Signal";
			FormulaData A10Signal = IF(A10 == 1 & REF(A10,1) == 0, 1, IF(A10 == 0 & REF(A10,1) == 1, -1, 0)); A10Signal.Name = "A10Signal";
			// Same transition rule applied to the overall flag A11.
			FormulaData A11Signal = IF(A11 == 1 & REF(A11,1) == 0, 1, IF(A11 == 0 & REF(A11,1) == 1, -1, 0)); A11Signal.Name = "A11Signal";
			
			// The package order is fixed: ten group totals TT to JTT, then TTTotal, eleven flags
			// A1 to A11, the 22 REF copies in pairs (offset 1 then 2 per flag), and eleven
			// signals, 55 series in all. The per-side scores, WT to JWT and WTTotal are computed
			// and named above but are not placed in the package.
			return new FormulaPackage(new FormulaData[]{TT, BTT, CTT, DTT, ETT, FTT, GTT, HTT, ITT, JTT, TTTotal,
			A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7,
			R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, A1Signal, A2Signal, A3Signal, A4Signal, A5Signal, A6Signal, A7Signal, A8Signal, A9Signal, A10Signal, A11Signal}, "");
		}

		/// <summary>
		/// Long name reported for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Template";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
