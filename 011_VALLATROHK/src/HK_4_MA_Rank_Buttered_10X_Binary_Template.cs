/*
 * Scores how a ladder of smoothed price lines is stacked, then turns the scores into 0/1 flags,
 * lagged copies of those flags and change signals. Run filters the open/close midpoint with 22
 * two-pole Butterworth filters of rising period and forms ten overlapping groups. Each group pairs
 * a short-period set of four with a long-period set of four, and every set gets an ordering score:
 * −5..5 for the short set and −50..50 for the long set. For each group and for the ten-group
 * average it returns the combined score and a flag that, once the long-set scores cancel, tests
 * whether the short-set score is zero or more. It also returns REF copies of each flag at offsets
 * 1 to 4 and a ±1 signal wherever a flag and REF(flag, 1) disagree. Everything is computed in one
 * pass of Run using locals only.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Declares no fields of its own. Every series is a local inside Run, so each call recomputes
	/// all filters and scores from the provider it is handed.
	/// </summary>
	[UserCategory("HK")]
	public class HK_4_MA_Rank_Buttered_10X_Binary_Template : FormulaBase
	{
		/// <summary>
		/// Takes no arguments and only chains to base(). All work waits for Run.
		/// </summary>
		public HK_4_MA_Rank_Buttered_10X_Binary_Template()
			: base() { }

		/// <summary>
		/// Builds the whole pipeline in one straight pass with no C# loops or branches: filters,
		/// group clones, rank scores, totals, flags, REF copies and signals. Each step reads only
		/// locals defined earlier, and the results are then bundled into the returned package. Each
		/// FormulaData is given a Name equal to its variable name.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stored first, ahead of every read of OPEN and CLOSE below.
			DataProvider = DP;
			// Every filter takes the per-bar midpoint (OPEN + CLOSE) / 2 as input; for example,
			// open 100 and close 102 give 101. The 22 periods rise strictly: 3, 5, 8, 10, 12, 15,
			// 20, 25, 30, 35, 40, 45, 50, 60, 75, 100, 125, 150, 175, 200, 225, 250. Butt1 is
			// therefore the shortest and Butt22 the longest. The group sets below pick series by
			// index, so changing one period changes every group that draws on that index.
			FormulaData Butt1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 3);
			Butt1.Name = "Butt1";
			FormulaData Butt2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 5);
			Butt2.Name = "Butt2";
			FormulaData Butt3 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 8);
			Butt3.Name = "Butt3";
			FormulaData Butt4 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 10);
			Butt4.Name = "Butt4";
			FormulaData Butt5 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 12);
			Butt5.Name = "Butt5";
			FormulaData Butt6 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 15);
			Butt6.Name = "Butt6";
			FormulaData Butt7 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 20);
			Butt7.Name = "Butt7";
			FormulaData Butt8 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 25);
			Butt8.Name = "Butt8";
			FormulaData Butt9 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 30);
			Butt9.Name = "Butt9";
			FormulaData Butt10 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 35);
			Butt10.Name = "Butt10";
			FormulaData Butt11 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 40);
			Butt11.Name = "Butt11";
			FormulaData Butt12 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 45);
			Butt12.Name = "Butt12";
			FormulaData Butt13 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 50);
			Butt13.Name = "Butt13";
			FormulaData Butt14 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 60);
			Butt14.Name = "Butt14";
			FormulaData Butt15 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 75);
			Butt15.Name = "Butt15";
			FormulaData Butt16 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 100);
			Butt16.Name = "Butt16";
			FormulaData Butt17 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 125);
			Butt17.Name = "Butt17";
			FormulaData Butt18 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 150);
			Butt18.Name = "Butt18";
			FormulaData Butt19 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 175);
			Butt19.Name = "Butt19";
			FormulaData Butt20 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 200);
			Butt20.Name = "Butt20";
			FormulaData Butt21 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 225);
			Butt21.Name = "Butt21";
			FormulaData Butt22 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 250);
			Butt22.Name = "Butt22";
			// First group: D1..D4 are Butt1..Butt4 (periods 3, 5, 8, 10) and W1..W4 are Butt6,
			// Butt8, Butt11, Butt13 (periods 15, 25, 40, 50). In every set, index 1 holds the
			// shortest period and index 4 the longest, which is the order the rank scores below
			// assume.
			FormulaData D1 = Butt1.Clone();
			D1.Name = "D1";
			FormulaData W1 = Butt6.Clone();
			W1.Name = "W1";
			FormulaData D2 = Butt2.Clone();
			D2.Name = "D2";
			FormulaData W2 = Butt8.Clone();
			W2.Name = "W2";
			FormulaData D3 = Butt3.Clone();
			D3.Name = "D3";
			FormulaData W3 = Butt11.Clone();
			W3.Name = "W3";
			FormulaData D4 = Butt4.Clone();
			D4.Name = "D4";
			FormulaData W4 = Butt13.Clone();
			W4.Name = "W4";
			// Each later letter slides both windows one step. The D window moves along
			// Butt1..Butt13, and the W window moves along the list Butt6, Butt8, Butt11, Butt13,
			// Butt14, …, Butt22. Group B therefore has BD periods 5, 8, 10, 12 and BW periods 25,
			// 40, 50, 60. One filter can sit in several groups and in both roles; Butt8, for
			// example, is BW1 here and ED4 later.
			FormulaData BD1 = Butt2.Clone();
			BD1.Name = "BD1";
			FormulaData BW1 = Butt8.Clone();
			BW1.Name = "BW1";
			FormulaData BD2 = Butt3.Clone();
			BD2.Name = "BD2";
			FormulaData BW2 = Butt11.Clone();
			BW2.Name = "BW2";
			FormulaData BD3 = Butt4.Clone();
			BD3.Name = "BD3";
			FormulaData BW3 = Butt13.Clone();
			BW3.Name = "BW3";
			FormulaData BD4 = Butt5.Clone();
			BD4.Name = "BD4";
			FormulaData BW4 = Butt14.Clone();
			BW4.Name = "BW4";
			// Group C: CD periods 8, 10, 12, 15 and CW periods 40, 50, 60, 75.
			FormulaData CD1 = Butt3.Clone();
			CD1.Name = "CD1";
			FormulaData CW1 = Butt11.Clone();
			CW1.Name = "CW1";
			FormulaData CD2 = Butt4.Clone();
			CD2.Name = "CD2";
			FormulaData CW2 = Butt13.Clone();
			CW2.Name = "CW2";
			FormulaData CD3 = Butt5.Clone();
			CD3.Name = "CD3";
			FormulaData CW3 = Butt14.Clone();
			CW3.Name = "CW3";
			FormulaData CD4 = Butt6.Clone();
			CD4.Name = "CD4";
			FormulaData CW4 = Butt15.Clone();
			CW4.Name = "CW4";
			// Group D: DD periods 10, 12, 15, 20 and DW periods 50, 60, 75, 100. From this group
			// on, the W set is four consecutive Butt indices, each nine above the matching D index
			// (DD1 is Butt4, DW1 is Butt13).
			FormulaData DD1 = Butt4.Clone();
			DD1.Name = "DD1";
			FormulaData DW1 = Butt13.Clone();
			DW1.Name = "DW1";
			FormulaData DD2 = Butt5.Clone();
			DD2.Name = "DD2";
			FormulaData DW2 = Butt14.Clone();
			DW2.Name = "DW2";
			FormulaData DD3 = Butt6.Clone();
			DD3.Name = "DD3";
			FormulaData DW3 = Butt15.Clone();
			DW3.Name = "DW3";
			FormulaData DD4 = Butt7.Clone();
			DD4.Name = "DD4";
			FormulaData DW4 = Butt16.Clone();
			DW4.Name = "DW4";
			// Group E: ED periods 12, 15, 20, 25 and EW periods 60, 75, 100, 125.
			FormulaData ED1 = Butt5.Clone();
			ED1.Name = "ED1";
			FormulaData EW1 = Butt14.Clone();
			EW1.Name = "EW1";
			FormulaData ED2 = Butt6.Clone();
			ED2.Name = "ED2";
			FormulaData EW2 = Butt15.Clone();
			EW2.Name = "EW2";
			FormulaData ED3 = Butt7.Clone();
			ED3.Name = "ED3";
			FormulaData EW3 = Butt16.Clone();
			EW3.Name = "EW3";
			FormulaData ED4 = Butt8.Clone();
			ED4.Name = "ED4";
			FormulaData EW4 = Butt17.Clone();
			EW4.Name = "EW4";
			// Group F: FD periods 15, 20, 25, 30 and FW periods 75, 100, 125, 150.
			FormulaData FD1 = Butt6.Clone();
			FD1.Name = "FD1";
			FormulaData FW1 = Butt15.Clone();
			FW1.Name = "FW1";
			FormulaData FD2 = Butt7.Clone();
			FD2.Name = "FD2";
			FormulaData FW2 = Butt16.Clone();
			FW2.Name = "FW2";
			FormulaData FD3 = Butt8.Clone();
			FD3.Name = "FD3";
			FormulaData FW3 = Butt17.Clone();
			FW3.Name = "FW3";
			FormulaData FD4 = Butt9.Clone();
			FD4.Name = "FD4";
			FormulaData FW4 = Butt18.Clone();
			FW4.Name = "FW4";
			// Group G: GD periods 20, 25, 30, 35 and GW periods 100, 125, 150, 175.
			FormulaData GD1 = Butt7.Clone();
			GD1.Name = "GD1";
			FormulaData GW1 = Butt16.Clone();
			GW1.Name = "GW1";
			FormulaData GD2 = Butt8.Clone();
			GD2.Name = "GD2";
			FormulaData GW2 = Butt17.Clone();
			GW2.Name = "GW2";
			FormulaData GD3 = Butt9.Clone();
			GD3.Name = "GD3";
			FormulaData GW3 = Butt18.Clone();
			GW3.Name = "GW3";
			FormulaData GD4 = Butt10.Clone();
			GD4.Name = "GD4";
			FormulaData GW4 = Butt19.Clone();
			GW4.Name = "GW4";
			// Group H: HD periods 25, 30, 35, 40 and HW periods 125, 150, 175, 200.
			FormulaData HD1 = Butt8.Clone();
			HD1.Name = "HD1";
			FormulaData HW1 = Butt17.Clone();
			HW1.Name = "HW1";
			FormulaData HD2 = Butt9.Clone();
			HD2.Name = "HD2";
			FormulaData HW2 = Butt18.Clone();
			HW2.Name = "HW2";
			FormulaData HD3 = Butt10.Clone();
			HD3.Name = "HD3";
			FormulaData HW3 = Butt19.Clone();
			HW3.Name = "HW3";
			FormulaData HD4 = Butt11.Clone();
			HD4.Name = "HD4";
			FormulaData HW4 = Butt20.Clone();
			HW4.Name = "HW4";
			// Group I: ID periods 30, 35, 40, 45 and IW periods 150, 175, 200, 225.
			FormulaData ID1 = Butt9.Clone();
			ID1.Name = "ID1";
			FormulaData IW1 = Butt18.Clone();
			IW1.Name = "IW1";
			FormulaData ID2 = Butt10.Clone();
			ID2.Name = "ID2";
			FormulaData IW2 = Butt19.Clone();
			IW2.Name = "IW2";
			FormulaData ID3 = Butt11.Clone();
			ID3.Name = "ID3";
			FormulaData IW3 = Butt20.Clone();
			IW3.Name = "IW3";
			FormulaData ID4 = Butt12.Clone();
			ID4.Name = "ID4";
			FormulaData IW4 = Butt21.Clone();
			IW4.Name = "IW4";
			// Group J, the last: JD periods 35, 40, 45, 50 and JW periods 175, 200, 225, 250, so
			// its W window ends on Butt22.
			FormulaData JD1 = Butt10.Clone();
			JD1.Name = "JD1";
			FormulaData JW1 = Butt19.Clone();
			JW1.Name = "JW1";
			FormulaData JD2 = Butt11.Clone();
			JD2.Name = "JD2";
			FormulaData JW2 = Butt20.Clone();
			JW2.Name = "JW2";
			FormulaData JD3 = Butt12.Clone();
			JD3.Name = "JD3";
			FormulaData JW3 = Butt21.Clone();
			JW3.Name = "JW3";
			FormulaData JD4 = Butt13.Clone();
			JD4.Name = "JD4";
			FormulaData JW4 = Butt22.Clone();
			JW4.Name = "JW4";
			// Scores the order of D1..D4 on each bar through nested IFs, where the first matching
			// tier wins. The tiers are 5 for D1 > D2 > D3 > D4, 4 for the three orders one
			// adjacent swap away, then 3, 2 and 1 for the listed orders, and 0 otherwise. C# binds
			// > and == tighter than &, and & tighter than |, so each | separates whole four-way
			// chains. Example: D = 10, 9, 7, 8 matches D1 > D2 > D4 > D3 and scores 4. Because >
			// is strict, any tie fails every chain and gives 0.
			FormulaData DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, (IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4, (IF(D2 > D1 & D1 > D4 & D4 > D3, 3, (IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2, (IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1, 0)))))))));
			DCondition1.Name = "DCondition1";
			// Mirror of DCondition1: each index i becomes 5 − i and the score is negated, so D4 >
			// D3 > D2 > D1 scores −5. The eleven orders scored here and the eleven in DCondition1
			// are all distinct, so on any bar at most one of the pair is nonzero. Their sum is
			// therefore one signed score from −5 to 5. D2 > D4 > D1 > D3 and D3 > D1 > D4 > D2
			// appear in neither formula and score 0.
			FormulaData DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, (- 5), (IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, (- 4), (IF(D3 > D4 & D4 > D1 & D1 > D2, (- 3), (IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, (- 2), (IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, (- 1), 0)))))))));
			DCondition2.Name = "DCondition2";
			// Applies the same ranking table as DCondition1 to W1..W4, with every score multiplied
			// by ten (50, 40, 30, 20, 10). Since the D score never exceeds 5 in size, a combined
			// total such as 38 can only come from W 40 and D −2. Totals ending in 5 are ambiguous,
			// though: 45 is either 40 + 5 or 50 − 5.
			FormulaData WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, (IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40, (IF(W2 > W1 & W1 > W4 & W4 > W3, 30, (IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20, (IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10, 0)))))))));
			WCondition1.Name = "WCondition1";
			// Negative mirror for the W set, from −50 to −10. Added to WCondition1, it gives the W
			// score from −50 to 50 in steps of 10.
			FormulaData WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, (- 50), (IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, (- 40), (IF(W3 > W4 & W4 > W1 & W1 > W2, (- 30), (IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, (- 20), (IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, (- 10), 0)))))))));
			WCondition2.Name = "WCondition2";
			// Groups B to J repeat the four formulas above unchanged on their own D and W sets. A
			// change to the ranking table has to be copied into all ten copies of each formula for
			// the group scores to stay comparable.
			FormulaData BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5, (IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4, (IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3, (IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2, (IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1, 0)))))))));
			BDCondition1.Name = "BDCondition1";
			FormulaData BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, (- 5), (IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, (- 4), (IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, (- 3), (IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, (- 2), (IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, (- 1), 0)))))))));
			BDCondition2.Name = "BDCondition2";
			FormulaData BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50, (IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40, (IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30, (IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20, (IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10, 0)))))))));
			BWCondition1.Name = "BWCondition1";
			FormulaData BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, (- 50), (IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, (- 40), (IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, (- 30), (IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, (- 20), (IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, (- 10), 0)))))))));
			BWCondition2.Name = "BWCondition2";
			FormulaData CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5, (IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4, (IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3, (IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2, (IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1, 0)))))))));
			CDCondition1.Name = "CDCondition1";
			FormulaData CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, (- 5), (IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, (- 4), (IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, (- 3), (IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, (- 2), (IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, (- 1), 0)))))))));
			CDCondition2.Name = "CDCondition2";
			FormulaData CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50, (IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40, (IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30, (IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20, (IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10, 0)))))))));
			CWCondition1.Name = "CWCondition1";
			FormulaData CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, (- 50), (IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, (- 40), (IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, (- 30), (IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, (- 20), (IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, (- 10), 0)))))))));
			CWCondition2.Name = "CWCondition2";
			FormulaData DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5, (IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4, (IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3, (IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2, (IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1, 0)))))))));
			DDCondition1.Name = "DDCondition1";
			FormulaData DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, (- 5), (IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, (- 4), (IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, (- 3), (IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, (- 2), (IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, (- 1), 0)))))))));
			DDCondition2.Name = "DDCondition2";
			FormulaData DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50, (IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40, (IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30, (IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20, (IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10, 0)))))))));
			DWCondition1.Name = "DWCondition1";
			FormulaData DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, (- 50), (IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, (- 40), (IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, (- 30), (IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, (- 20), (IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, (- 10), 0)))))))));
			DWCondition2.Name = "DWCondition2";
			FormulaData EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5, (IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4, (IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3, (IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2, (IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1, 0)))))))));
			EDCondition1.Name = "EDCondition1";
			FormulaData EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, (- 5), (IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, (- 4), (IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, (- 3), (IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, (- 2), (IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, (- 1), 0)))))))));
			EDCondition2.Name = "EDCondition2";
			FormulaData EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50, (IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40, (IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30, (IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20, (IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10, 0)))))))));
			EWCondition1.Name = "EWCondition1";
			FormulaData EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, (- 50), (IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, (- 40), (IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, (- 30), (IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, (- 20), (IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, (- 10), 0)))))))));
			EWCondition2.Name = "EWCondition2";
			FormulaData FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5, (IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4, (IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3, (IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2, (IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1, 0)))))))));
			FDCondition1.Name = "FDCondition1";
			FormulaData FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, (- 5), (IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, (- 4), (IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, (- 3), (IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, (- 2), (IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, (- 1), 0)))))))));
			FDCondition2.Name = "FDCondition2";
			FormulaData FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50, (IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40, (IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30, (IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20, (IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10, 0)))))))));
			FWCondition1.Name = "FWCondition1";
			FormulaData FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, (- 50), (IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, (- 40), (IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, (- 30), (IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, (- 20), (IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, (- 10), 0)))))))));
			FWCondition2.Name = "FWCondition2";
			FormulaData GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5, (IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4, (IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3, (IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2, (IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1, 0)))))))));
			GDCondition1.Name = "GDCondition1";
			FormulaData GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, (- 5), (IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, (- 4), (IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, (- 3), (IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, (- 2), (IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, (- 1), 0)))))))));
			GDCondition2.Name = "GDCondition2";
			FormulaData GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50, (IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40, (IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30, (IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20, (IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10, 0)))))))));
			GWCondition1.Name = "GWCondition1";
			FormulaData GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, (- 50), (IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, (- 40), (IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, (- 30), (IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, (- 20), (IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, (- 10), 0)))))))));
			GWCondition2.Name = "GWCondition2";
			FormulaData HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5, (IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4, (IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3, (IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2, (IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1, 0)))))))));
			HDCondition1.Name = "HDCondition1";
			FormulaData HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, (- 5), (IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, (- 4), (IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, (- 3), (IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, (- 2), (IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, (- 1), 0)))))))));
			HDCondition2.Name = "HDCondition2";
			FormulaData HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50, (IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40, (IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30, (IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20, (IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10, 0)))))))));
			HWCondition1.Name = "HWCondition1";
			FormulaData HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, (- 50), (IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, (- 40), (IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, (- 30), (IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, (- 20), (IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, (- 10), 0)))))))));
			HWCondition2.Name = "HWCondition2";
			FormulaData IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5, (IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4, (IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3, (IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2, (IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1, 0)))))))));
			IDCondition1.Name = "IDCondition1";
			FormulaData IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, (- 5), (IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, (- 4), (IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, (- 3), (IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, (- 2), (IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, (- 1), 0)))))))));
			IDCondition2.Name = "IDCondition2";
			FormulaData IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50, (IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40, (IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30, (IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20, (IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10, 0)))))))));
			IWCondition1.Name = "IWCondition1";
			FormulaData IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, (- 50), (IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, (- 40), (IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, (- 30), (IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, (- 20), (IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, (- 10), 0)))))))));
			IWCondition2.Name = "IWCondition2";
			FormulaData JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5, (IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4, (IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3, (IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2, (IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1, 0)))))))));
			JDCondition1.Name = "JDCondition1";
			FormulaData JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, (- 5), (IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, (- 4), (IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, (- 3), (IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, (- 2), (IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, (- 1), 0)))))))));
			JDCondition2.Name = "JDCondition2";
			FormulaData JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50, (IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40, (IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30, (IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20, (IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10, 0)))))))));
			JWCondition1.Name = "JWCondition1";
			FormulaData JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, (- 50), (IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, (- 40), (IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, (- 30), (IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, (- 20), (IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, (- 10), 0)))))))));
			JWCondition2.Name = "JWCondition2";
			// WT is the group's W score alone (−50..50). TT adds the D score, giving whole numbers
			// from −55 to 55. Only TT and its lettered twins are returned; the WT series feed only
			// the A comparisons and WTTotal.
			FormulaData WT = WCondition1 + WCondition2;
			WT.Name = "WT";
			// The lettered xWT/xTT pairs below follow this same formula for groups B to J.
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
			// Mean of the ten group totals. Dividing by 10 can give fractions: totals 38, 45, 50,
			// −5 and six zeros sum to 128 and average 12.8.
			FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10;
			TTTotal.Name = "TTTotal";
			// Mean of the ten W scores. It is used only as the reference side of A11.
			FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10;
			WTTotal.Name = "WTTotal";
			// TT − WT is exactly DCondition1 + DCondition2, so this tests whether the D score is
			// zero or more; the W scores cancel out. Example: W 40 and D −2 give TT 38 against WT
			// 40, so A1 is 0. A D score of 0, from a tie or an unscored order, gives A1 = 1.
			FormulaData A1 = IF(TT >= WT, 1, 0);
			A1.Name = "A1";
			// A2..A10 apply the same test to groups B..J. Each reduces to that group's own D score
			// being at least zero.
			FormulaData A2 = IF(BTT >= BWT, 1, 0);
			A2.Name = "A2";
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
			// TTTotal − WTTotal equals the mean of the ten D scores, so A11 is 1 when those ten
			// scores sum to zero or more. For example, five groups at +1 and five at −1 sum to 0
			// and give A11 = 1.
			FormulaData A11 = IF(TTTotal >= WTTotal, 1, 0);
			A11.Name = "A11";
			// Each of the eleven flags goes through REF with offsets 1, 2, 3 and 4, giving 44
			// series named R<offset>A<flag>. All 44 are returned, so a consumer gets each flag
			// next to its four REF copies.
			FormulaData R1A1 = REF(A1, 1);
			R1A1.Name = "R1A1";
			FormulaData R2A1 = REF(A1, 2);
			R2A1.Name = "R2A1";
			FormulaData R3A1 = REF(A1, 3);
			R3A1.Name = "R3A1";
			FormulaData R4A1 = REF(A1, 4);
			R4A1.Name = "R4A1";
			FormulaData R1A2 = REF(A2, 1);
			R1A2.Name = "R1A2";
			FormulaData R2A2 = REF(A2, 2);
			R2A2.Name = "R2A2";
			FormulaData R3A2 = REF(A2, 3);
			R3A2.Name = "R3A2";
			FormulaData R4A2 = REF(A2, 4);
			R4A2.Name = "R4A2";
			FormulaData R1A3 = REF(A3, 1);
			R1A3.Name = "R1A3";
			FormulaData R2A3 = REF(A3, 2);
			R2A3.Name = "R2A3";
			FormulaData R3A3 = REF(A3, 3);
			R3A3.Name = "R3A3";
			FormulaData R4A3 = REF(A3, 4);
			R4A3.Name = "R4A3";
			FormulaData R1A4 = REF(A4, 1);
			R1A4.Name = "R1A4";
			FormulaData R2A4 = REF(A4, 2);
			R2A4.Name = "R2A4";
			FormulaData R3A4 = REF(A4, 3);
			R3A4.Name = "R3A4";
			FormulaData R4A4 = REF(A4, 4);
			R4A4.Name = "R4A4";
			FormulaData R1A5 = REF(A5, 1);
			R1A5.Name = "R1A5";
			FormulaData R2A5 = REF(A5, 2);
			R2A5.Name = "R2A5";
			FormulaData R3A5 = REF(A5, 3);
			R3A5.Name = "R3A5";
			FormulaData R4A5 = REF(A5, 4);
			R4A5.Name = "R4A5";
			FormulaData R1A6 = REF(A6, 1);
			R1A6.Name = "R1A6";
			FormulaData R2A6 = REF(A6, 2);
			R2A6.Name = "R2A6";
			FormulaData R3A6 = REF(A6, 3);
			R3A6.Name = "R3A6";
			FormulaData R4A6 = REF(A6, 4);
			R4A6.Name = "R4A6";
			FormulaData R1A7 = REF(A7, 1);
			R1A7.Name = "R1A7";
			FormulaData R2A7 = REF(A7, 2);
			R2A7.Name = "R2A7";
			FormulaData R3A7 = REF(A7, 3);
			R3A7.Name = "R3A7";
			FormulaData R4A7 = REF(A7, 4);
			R4A7.Name = "R4A7";
			FormulaData R1A8 = REF(A8, 1);
			R1A8.Name = "R1A8";
			FormulaData R2A8 = REF(A8, 2);
			R2A8.Name = "R2A8";
			FormulaData R3A8 = REF(A8, 3);
			R3A8.Name = "R3A8";
			FormulaData R4A8 = REF(A8, 4);
			R4A8.Name = "R4A8";
			FormulaData R1A9 = REF(A9, 1);
			R1A9.Name = "R1A9";
			FormulaData R2A9 = REF(A9, 2);
			R2A9.Name = "R2A9";
			FormulaData R3A9 = REF(A9, 3);
			R3A9.Name = "R3A9";
			FormulaData R4A9 = REF(A9, 4);
			R4A9.Name = "R4A9";
			FormulaData R1A10 = REF(A10, 1);
			R1A10.Name = "R1A10";
			FormulaData R2A10 = REF(A10, 2);
			R2A10.Name = "R2A10";
			FormulaData R3A10 = REF(A10, 3);
			R3A10.Name = "R3A10";
			FormulaData R4A10 = REF(A10, 4);
			R4A10.Name = "R4A10";
			FormulaData R1A11 = REF(A11, 1);
			R1A11.Name = "R1A11";
			FormulaData R2A11 = REF(A11, 2);
			R2A11.Name = "R2A11";
			FormulaData R3A11 = REF(A11, 3);
			R3A11.Name = "R3A11";
			FormulaData R4A11 = REF(A11, 4);
			R4A11.Name = "R4A11";
			// Compares A1 with REF(A1, 1): +1 when A1 is 1 and the REF value is 0, −1 when A1 is 0
			// and the REF value is 1, and 0 otherwise. When both are 0 or 1, these two tests cover
			// every case where the pair differ. REF is called inline here with the same arguments
			// that built R1A1.
			FormulaData A1Signal = IF(A1 == 1 & REF(A1, 1) == 0, 1, (IF(A1 == 0 & REF(A1, 1) == 1, - 1, 0)));
			A1Signal.Name = "A1Signal";
			FormulaData A2Signal = IF(A2 == 1 & REF(A2, 1) == 0, 1, (IF(A2 == 0 & REF(A2, 1) == 1, - 1, 0)));
			A2Signal.Name = "A2Signal";
			FormulaData A3Signal = IF(A3 == 1 & REF(A3, 1) == 0, 1, (IF(A3 == 0 & REF(A3, 1) == 1, - 1, 0)));
			A3Signal.Name = "A3Signal";
			FormulaData A4Signal = IF(A4 == 1 & REF(A4, 1) == 0, 1, (IF(A4 == 0 & REF(A4, 1) == 1, - 1, 0)));
			A4Signal.Name = "A4Signal";
			FormulaData A5Signal = IF(A5 == 1 & REF(A5, 1) == 0, 1, (IF(A5 == 0 & REF(A5, 1) == 1, - 1, 0)));
			A5Signal.Name = "A5Signal";
			FormulaData A6Signal = IF(A6 == 1 & REF(A6, 1) == 0, 1, (IF(A6 == 0 & REF(A6, 1) == 1, - 1, 0)));
			A6Signal.Name = "A6Signal";
			FormulaData A7Signal = IF(A7 == 1 & REF(A7, 1) == 0, 1, (IF(A7 == 0 & REF(A7, 1) == 1, - 1, 0)));
			A7Signal.Name = "A7Signal";
			FormulaData A8Signal = IF(A8 == 1 & REF(A8, 1) == 0, 1, (IF(A8 == 0 & REF(A8, 1) == 1, - 1, 0)));
			A8Signal.Name = "A8Signal";
			FormulaData A9Signal = IF(A9 == 1 & REF(A9, 1) == 0, 1, (IF(A9 == 0 & REF(A9, 1) == 1, - 1, 0)));
			A9Signal.Name = "A9Signal";
			FormulaData A10Signal = IF(A10 == 1 & REF(A10, 1) == 0, 1, (IF(A10 == 0 & REF(A10, 1) == 1, - 1, 0)));
			A10Signal.Name = "A10Signal";
			// Applies the same rule to A11, so A11Signal is nonzero only where the average-based
			// flag and REF(A11, 1) disagree.
			FormulaData A11Signal = IF(A11 == 1 & REF(A11, 1) == 0, 1, (IF(A11 == 0 & REF(A11, 1) == 1, - 1, 0)));
			A11Signal.Name = "A11Signal";
			// Repeats the TTTotal expression term for term, so the two returned series hold equal
			// values. An edit to one of the two formulas has to be mirrored in the other to keep
			// them equal.
			FormulaData Strength = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10;
			Strength.Name = "Strength";
			// Packages 78 series: the ten group totals, TTTotal, A1..A11, the 44 REF copies, the
			// eleven signals and Strength. The Butt filters, the D/W clones, the individual
			// condition scores, the WT series and WTTotal are intermediates only and are left out
			// of the package.
			return new FormulaPackage(new FormulaData[] {TT, BTT, CTT, DTT, ETT, FTT, GTT, HTT, ITT, JTT, TTTotal, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1A1, R2A1, R3A1, R4A1, R1A2, R2A2, R3A2, R4A2, R1A3, R2A3, R3A3, R4A3, R1A4, R2A4, R3A4, R4A4, R1A5, R2A5, R3A5, R4A5, R1A6, R2A6, R3A6, R4A6, R1A7, R2A7, R3A7, R4A7, R1A8, R2A8, R3A8, R4A8, R1A9, R2A9, R3A9, R4A9, R1A10, R2A10, R3A10, R4A10, R1A11, R2A11, R3A11, R4A11, A1Signal, A2Signal, A3Signal, A4Signal, A5Signal, A6Signal, A7Signal, A8Signal, A9Signal, A10Signal, A11Signal, Strength}, "");
		}

		/// <summary>
		/// Fixed label returned for every instance. Nothing in Run reads it.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Template";
			}
		}

		/// <summary>
		/// Also fixed, and not read by Run.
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
