/*
 * Builds an 11-row ribbon chart from how 23 BUTTERWORTHFILTER_2POLE series of the bar midpoint
 * (OPEN+CLOSE)/2 are ordered against one another on each bar. Run computes the filters and picks
 * ten overlapping groups from them. Each group has a four-series short set (the D names) and a
 * four-series long set (the W names). The ordering of each set becomes a score through one nested
 * IF template, and each group's combined score is compared with its long-set score. The ten groups
 * plus an average of all of them form eleven stacked rows, each made of two swapping track lines
 * and two complementary fills, and the 44 resulting series are returned in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula carrying the UserCategory "HK" attribute; it declares no fields, so all working
	/// state lives in the locals of Run and each call rebuilds everything from the provider it is
	/// given.
	/// </summary>
	[UserCategory("HK")]
	public class HK_4_MA_Rank_Buttered_Binary_4X4 : FormulaBase
	{
		public HK_4_MA_Rank_Buttered_Binary_4X4() { }
		/// <summary>
		/// Evaluates the whole indicator for one data provider. Each block reads locals made by the
		/// blocks above it, so the order must hold: filters, then group members, ordering scores,
		/// group totals, band levels and finally the rows. Only the track and fill series are
		/// listed in the returned package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stores the provider on the base class before OPEN, CLOSE or any filter below is
			// evaluated.
			DataProvider = DP;

			// Every filter takes the same input, the average of each bar's open and close. Butt1
			// to Butt13 use periods 4 to 52 in steps of 4, so ButtN has period 4 times N (Butt3
			// uses 12).
			FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 4);
			Butt1.Name = "Butt1";
			FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 8);
			Butt2.Name = "Butt2";
			FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 12);
			Butt3.Name = "Butt3";
			FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 16);
			Butt4.Name = "Butt4";
			FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 20);
			Butt5.Name = "Butt5";
			FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 24);
			Butt6.Name = "Butt6";
			FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 28);
			Butt7.Name = "Butt7";
			FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 32);
			Butt8.Name = "Butt8";
			FormulaData Butt9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 36);
			Butt9.Name = "Butt9";
			FormulaData Butt10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 40);
			Butt10.Name = "Butt10";
			FormulaData Butt11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 44);
			Butt11.Name = "Butt11";
			FormulaData Butt12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 48);
			Butt12.Name = "Butt12";
			FormulaData Butt13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 52);
			Butt13.Name = "Butt13";
			// From Butt14 on, the step widens to 16: Butt14 uses 64 and each later one adds 16,
			// ending with Butt23 at 208. Changing one period here moves several groups at once,
			// because most Butt series are picked by more than one group below (Butt14 alone is a
			// long-set member of four groups).
			FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 64);
			Butt14.Name = "Butt14";
			FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 80);
			Butt15.Name = "Butt15";
			FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 96);
			Butt16.Name = "Butt16";
			FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 112);
			Butt17.Name = "Butt17";
			FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 128);
			Butt18.Name = "Butt18";
			FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 144);
			Butt19.Name = "Butt19";
			FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 160);
			Butt20.Name = "Butt20";
			FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 176);
			Butt21.Name = "Butt21";
			FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 192);
			Butt22.Name = "Butt22";
			FormulaData Butt23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 208);
			Butt23.Name = "Butt23";

			// First group, with unprefixed names: D1 to D4 are Butt1 to Butt4 (periods 4, 8, 12,
			// 16) and W1 to W4 are Butt4, Butt8, Butt12 and Butt14 (16, 32, 48, 64). W1 and D4
			// both come from Butt4, so here the short and long sets share their period-16 series.
			// In every set the index runs from shortest period to longest, and the ordering scores
			// below depend on that direction.
			FormulaData D1 = Butt1.Clone();
			D1.Name = "D1";
			FormulaData W1 = Butt4.Clone();
			W1.Name = "W1";
			FormulaData D2 = Butt2.Clone();
			D2.Name = "D2";
			FormulaData W2 = Butt8.Clone();
			W2.Name = "W2";
			FormulaData D3 = Butt3.Clone();
			D3.Name = "D3";
			FormulaData W3 = Butt12.Clone();
			W3.Name = "W3";
			FormulaData D4 = Butt4.Clone();
			D4.Name = "D4";
			FormulaData W4 = Butt14.Clone();
			W4.Name = "W4";

			// Group B moves the short set one position along (Butt2 to Butt5, periods 8 to 20) and
			// takes Butt8, Butt12, Butt14 and Butt15 as its long set (32, 48, 64, 80).
			FormulaData BD1 = Butt2.Clone();
			BD1.Name = "BD1";
			FormulaData BW1 = Butt8.Clone();
			BW1.Name = "BW1";
			FormulaData BD2 = Butt3.Clone();
			BD2.Name = "BD2";
			FormulaData BW2 = Butt12.Clone();
			BW2.Name = "BW2";
			FormulaData BD3 = Butt4.Clone();
			BD3.Name = "BD3";
			FormulaData BW3 = Butt14.Clone();
			BW3.Name = "BW3";
			FormulaData BD4 = Butt5.Clone();
			BD4.Name = "BD4";
			FormulaData BW4 = Butt15.Clone();
			BW4.Name = "BW4";

			// Group C: short set Butt3 to Butt6 (periods 12 to 24), long set Butt12, Butt14,
			// Butt15 and Butt16 (48, 64, 80, 96).
			FormulaData CD1 = Butt3.Clone();
			CD1.Name = "CD1";
			FormulaData CW1 = Butt12.Clone();
			CW1.Name = "CW1";
			FormulaData CD2 = Butt4.Clone();
			CD2.Name = "CD2";
			FormulaData CW2 = Butt14.Clone();
			CW2.Name = "CW2";
			FormulaData CD3 = Butt5.Clone();
			CD3.Name = "CD3";
			FormulaData CW3 = Butt15.Clone();
			CW3.Name = "CW3";
			FormulaData CD4 = Butt6.Clone();
			CD4.Name = "CD4";
			FormulaData CW4 = Butt16.Clone();
			CW4.Name = "CW4";

			// From group D through group J the layout is regular: the short set is four
			// consecutive Butt series starting one later per group, and each long member sits ten
			// positions after the short member with the same index (DD1 is Butt4 with period 16,
			// DW1 is Butt14 with period 64).
			FormulaData DD1 = Butt4.Clone();
			DD1.Name = "DD1";
			FormulaData DW1 = Butt14.Clone();
			DW1.Name = "DW1";
			FormulaData DD2 = Butt5.Clone();
			DD2.Name = "DD2";
			FormulaData DW2 = Butt15.Clone();
			DW2.Name = "DW2";
			FormulaData DD3 = Butt6.Clone();
			DD3.Name = "DD3";
			FormulaData DW3 = Butt16.Clone();
			DW3.Name = "DW3";
			FormulaData DD4 = Butt7.Clone();
			DD4.Name = "DD4";
			FormulaData DW4 = Butt17.Clone();
			DW4.Name = "DW4";

			// Group E: short periods 20 to 32 (Butt5 to Butt8), long periods 80 to 128 (Butt15 to
			// Butt18).
			FormulaData ED1 = Butt5.Clone();
			ED1.Name = "ED1";
			FormulaData EW1 = Butt15.Clone();
			EW1.Name = "EW1";
			FormulaData ED2 = Butt6.Clone();
			ED2.Name = "ED2";
			FormulaData EW2 = Butt16.Clone();
			EW2.Name = "EW2";
			FormulaData ED3 = Butt7.Clone();
			ED3.Name = "ED3";
			FormulaData EW3 = Butt17.Clone();
			EW3.Name = "EW3";
			FormulaData ED4 = Butt8.Clone();
			ED4.Name = "ED4";
			FormulaData EW4 = Butt18.Clone();
			EW4.Name = "EW4";

			// Group F: short periods 24 to 36 (Butt6 to Butt9), long periods 96 to 144 (Butt16 to
			// Butt19).
			FormulaData FD1 = Butt6.Clone();
			FD1.Name = "FD1";
			FormulaData FW1 = Butt16.Clone();
			FW1.Name = "FW1";
			FormulaData FD2 = Butt7.Clone();
			FD2.Name = "FD2";
			FormulaData FW2 = Butt17.Clone();
			FW2.Name = "FW2";
			FormulaData FD3 = Butt8.Clone();
			FD3.Name = "FD3";
			FormulaData FW3 = Butt18.Clone();
			FW3.Name = "FW3";
			FormulaData FD4 = Butt9.Clone();
			FD4.Name = "FD4";
			FormulaData FW4 = Butt19.Clone();
			FW4.Name = "FW4";

			// Group G: short periods 28 to 40 (Butt7 to Butt10), long periods 112 to 160 (Butt17
			// to Butt20).
			FormulaData GD1 = Butt7.Clone();
			GD1.Name = "GD1";
			FormulaData GW1 = Butt17.Clone();
			GW1.Name = "GW1";
			FormulaData GD2 = Butt8.Clone();
			GD2.Name = "GD2";
			FormulaData GW2 = Butt18.Clone();
			GW2.Name = "GW2";
			FormulaData GD3 = Butt9.Clone();
			GD3.Name = "GD3";
			FormulaData GW3 = Butt19.Clone();
			GW3.Name = "GW3";
			FormulaData GD4 = Butt10.Clone();
			GD4.Name = "GD4";
			FormulaData GW4 = Butt20.Clone();
			GW4.Name = "GW4";

			// Group H: short periods 32 to 44 (Butt8 to Butt11), long periods 128 to 176 (Butt18
			// to Butt21).
			FormulaData HD1 = Butt8.Clone();
			HD1.Name = "HD1";
			FormulaData HW1 = Butt18.Clone();
			HW1.Name = "HW1";
			FormulaData HD2 = Butt9.Clone();
			HD2.Name = "HD2";
			FormulaData HW2 = Butt19.Clone();
			HW2.Name = "HW2";
			FormulaData HD3 = Butt10.Clone();
			HD3.Name = "HD3";
			FormulaData HW3 = Butt20.Clone();
			HW3.Name = "HW3";
			FormulaData HD4 = Butt11.Clone();
			HD4.Name = "HD4";
			FormulaData HW4 = Butt21.Clone();
			HW4.Name = "HW4";

			// Group I: short periods 36 to 48 (Butt9 to Butt12), long periods 144 to 192 (Butt19
			// to Butt22).
			FormulaData ID1 = Butt9.Clone();
			ID1.Name = "ID1";
			FormulaData IW1 = Butt19.Clone();
			IW1.Name = "IW1";
			FormulaData ID2 = Butt10.Clone();
			ID2.Name = "ID2";
			FormulaData IW2 = Butt20.Clone();
			IW2.Name = "IW2";
			FormulaData ID3 = Butt11.Clone();
			ID3.Name = "ID3";
			FormulaData IW3 = Butt21.Clone();
			IW3.Name = "IW3";
			FormulaData ID4 = Butt12.Clone();
			ID4.Name = "ID4";
			FormulaData IW4 = Butt22.Clone();
			IW4.Name = "IW4";

			// Group J reaches the end of both runs, with short periods 40 to 52 and long periods
			// 160 to 208. It is the only group that uses Butt13 and Butt23.
			FormulaData JD1 = Butt10.Clone();
			JD1.Name = "JD1";
			FormulaData JW1 = Butt20.Clone();
			JW1.Name = "JW1";
			FormulaData JD2 = Butt11.Clone();
			JD2.Name = "JD2";
			FormulaData JW2 = Butt21.Clone();
			JW2.Name = "JW2";
			FormulaData JD3 = Butt12.Clone();
			JD3.Name = "JD3";
			FormulaData JW3 = Butt22.Clone();
			JW3.Name = "JW3";
			FormulaData JD4 = Butt13.Clone();
			JD4.Name = "JD4";
			FormulaData JW4 = Butt23.Clone();
			JW4.Name = "JW4";

			// Scores the order of D1 to D4 on each bar. C# precedence makes each clause read as (a
			// > b & b > c & c > d) | (next chain), and the first matching level wins. Listing
			// indices from highest value to lowest, it gives 5 for 1234; 4 for the orders one
			// adjacent swap away (1243, 1324, 2134); 3 for 2143; 2 for 1342, 1423, 2314 and 3124;
			// 1 for 1432 and 3214; otherwise 0. Each chain is a strict total order, so any tie
			// among the four gives 0.
			FormulaData DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4, IF(D2 > D1 & D1 > D4 & D4 > D3, 3, IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2, IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1, 0)))));
			DCondition1.Name = "DCondition1";
			// Mirror of the line above: each order scores minus the positive score of its reversed
			// order (4321 gives -5, 3421 gives -4, 3412 gives -3). The two lists cover 22 of the
			// 24 orders and never share one, so at most one of DCondition1 and DCondition2 is
			// nonzero on a bar; 2413 and 3142 score 0 in both.
			FormulaData DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4, IF(D3 > D4 & D4 > D1 & D1 > D2, -3, IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2, IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1, 0)))));
			DCondition2.Name = "DCondition2";
			// Same template on the long set, scaled by ten to 50, 40, 30, 20, 10 or 0. The factor
			// keeps the long-set score in the tens place once the short-set score is added to it
			// below.
			FormulaData WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40, IF(W2 > W1 & W1 > W4 & W4 > W3, 30, IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20, IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10, 0)))));
			WCondition1.Name = "WCondition1";
			// Negative long-set score, -50 to 0 in steps of 10, mirroring WCondition1 in the same
			// way DCondition2 mirrors DCondition1.
			FormulaData WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40, IF(W3 > W4 & W4 > W1 & W1 > W2, -30, IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20, IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10, 0)))));
			WCondition2.Name = "WCondition2";
			// Groups B through J repeat these four templates unchanged on their own D and W
			// members. An edit to one copy leaves every other group on the old scoring, so the
			// forty expressions only stay comparable if they change together.
			FormulaData BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5, IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4, IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3, IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2, IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1, 0)))));
			BDCondition1.Name = "BDCondition1";
			FormulaData BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5, IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4, IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3, IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2, IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1, 0)))));
			BDCondition2.Name = "BDCondition2";
			FormulaData BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50, IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40, IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30, IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20, IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10, 0)))));
			BWCondition1.Name = "BWCondition1";
			FormulaData BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50, IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40, IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30, IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20, IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10, 0)))));
			BWCondition2.Name = "BWCondition2";
			FormulaData CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5, IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4, IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3, IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2, IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1, 0)))));
			CDCondition1.Name = "CDCondition1";
			FormulaData CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5, IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4, IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3, IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2, IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1, 0)))));
			CDCondition2.Name = "CDCondition2";
			FormulaData CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50, IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40, IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30, IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20, IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10, 0)))));
			CWCondition1.Name = "CWCondition1";
			FormulaData CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50, IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40, IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30, IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20, IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10, 0)))));
			CWCondition2.Name = "CWCondition2";
			FormulaData DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5, IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4, IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3, IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2, IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1, 0)))));
			DDCondition1.Name = "DDCondition1";
			FormulaData DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5, IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4, IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3, IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2, IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1, 0)))));
			DDCondition2.Name = "DDCondition2";
			FormulaData DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50, IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40, IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30, IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20, IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10, 0)))));
			DWCondition1.Name = "DWCondition1";
			FormulaData DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50, IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40, IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30, IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20, IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10, 0)))));
			DWCondition2.Name = "DWCondition2";
			FormulaData EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5, IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4, IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3, IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2, IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1, 0)))));
			EDCondition1.Name = "EDCondition1";
			FormulaData EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5, IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4, IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3, IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2, IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1, 0)))));
			EDCondition2.Name = "EDCondition2";
			FormulaData EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50, IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40, IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30, IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20, IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10, 0)))));
			EWCondition1.Name = "EWCondition1";
			FormulaData EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50, IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40, IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30, IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20, IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10, 0)))));
			EWCondition2.Name = "EWCondition2";
			FormulaData FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5, IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4, IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3, IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2, IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1, 0)))));
			FDCondition1.Name = "FDCondition1";
			FormulaData FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5, IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4, IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3, IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2, IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1, 0)))));
			FDCondition2.Name = "FDCondition2";
			FormulaData FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50, IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40, IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30, IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20, IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10, 0)))));
			FWCondition1.Name = "FWCondition1";
			FormulaData FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50, IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40, IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30, IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20, IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10, 0)))));
			FWCondition2.Name = "FWCondition2";
			FormulaData GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5, IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4, IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3, IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2, IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1, 0)))));
			GDCondition1.Name = "GDCondition1";
			FormulaData GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5, IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4, IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3, IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2, IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1, 0)))));
			GDCondition2.Name = "GDCondition2";
			FormulaData GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50, IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40, IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30, IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20, IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10, 0)))));
			GWCondition1.Name = "GWCondition1";
			FormulaData GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50, IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40, IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30, IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20, IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10, 0)))));
			GWCondition2.Name = "GWCondition2";
			FormulaData HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5, IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4, IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3, IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2, IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1, 0)))));
			HDCondition1.Name = "HDCondition1";
			FormulaData HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5, IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4, IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3, IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2, IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1, 0)))));
			HDCondition2.Name = "HDCondition2";
			FormulaData HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50, IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40, IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30, IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20, IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10, 0)))));
			HWCondition1.Name = "HWCondition1";
			FormulaData HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50, IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40, IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30, IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20, IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10, 0)))));
			HWCondition2.Name = "HWCondition2";
			FormulaData IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5, IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4, IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3, IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2, IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1, 0)))));
			IDCondition1.Name = "IDCondition1";
			FormulaData IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5, IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4, IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3, IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2, IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1, 0)))));
			IDCondition2.Name = "IDCondition2";
			FormulaData IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50, IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40, IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30, IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20, IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10, 0)))));
			IWCondition1.Name = "IWCondition1";
			FormulaData IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50, IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40, IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30, IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20, IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10, 0)))));
			IWCondition2.Name = "IWCondition2";
			FormulaData JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5, IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4, IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3, IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2, IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1, 0)))));
			JDCondition1.Name = "JDCondition1";
			FormulaData JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5, IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4, IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3, IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2, IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1, 0)))));
			JDCondition2.Name = "JDCondition2";
			FormulaData JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50, IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40, IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30, IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20, IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10, 0)))));
			JWCondition1.Name = "JWCondition1";
			FormulaData JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50, IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40, IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30, IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20, IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10, 0)))));
			JWCondition2.Name = "JWCondition2";
			// Net long-set score for the first group. Since at most one term is nonzero, it is one
			// of -50, -40 and so on up to 50.
			FormulaData WT = WCondition1 + WCondition2;
			WT.Name = "WT";
			// Combined score: the long score fills the tens and the short score the units.
			// Example: W1>W2>W3>W4 gives 50 and a D order of 2143 gives 3, so TT is 53; with D
			// order 4321 instead, TT is 45. TT minus WT is therefore exactly the first group's
			// short-set score, and the row comparisons below rely on this.
			FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2;
			TT.Name = "TT";
			// Groups B to J build their WT and TT pairs the same way, so for every letter the TT
			// value minus the WT value equals that group's short-set score.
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
			// Average of the ten combined scores. Before the division, the TT sum minus the WT sum
			// on the next line equals the sum of all ten short-set scores, and the eleventh row
			// compares these two averages.
			FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT)/10;
			TTTotal.Name = "TTTotal";
			// Average of the ten long-set scores, divided by the same 10 as TTTotal so the two
			// totals stay on one scale.
			FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT)/10;
			WTTotal.Name = "WTTotal";

			FormulaData A1 = IF(TT >= WT, 1, 0);
			A1.Name = "A1";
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
			FormulaData A11 = IF(TTTotal >= WTTotal, 1, 0);
			A11.Name = "A11";

			// Fixed layout constants for the rows; none of them depends on price data.
			FormulaData width = (FormulaData)11;
			width.Name = "width";
			FormulaData lowest = (FormulaData)0;
			lowest.Name = "lowest";
			FormulaData highest = (FormulaData)22;
			highest.Name = "highest";
			// (22 - 0) / 11 = 2, the height of each row.
			FormulaData BandWidth = (highest - lowest)/width;
			BandWidth.Name = "BandWidth";
			// Levels step down from the top by BandWidth: band1 is 20, band2 is 18, and in general
			// bandN is 22 - 2N, so band10 is 2 and band11 is 0.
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
			// band12 is -2, the lower edge of the bottom row, so the eleventh row sits just under
			// zero, from 0 to -2.
			FormulaData band12 = band11 - BandWidth;
			band12.Name = "band12";
			FormulaData band13 = band12 - BandWidth;
			band13.Name = "band13";

			// Row 1, the top row from 20 to 18, shows group J. When JTT >= JWT, meaning J's
			// short-set score is zero or positive, track1 takes the upper level and track2 the
			// lower; otherwise they swap. Either way the pair spans the same two-unit strip, so
			// the row keeps its place and only which line is on top changes. A bar where two J
			// short series are equal scores 0 and so counts as true.
			FormulaData track1_BR1 = IF(JTT >= JWT, band1, band2);
			track1_BR1.Name = "track1_BR1";
			// Both track lines of every row get the same width and color attributes, so the two
			// states of a row differ only through its fills.
			track1_BR1.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR1 = IF(JTT >= JWT, band2, band1);
			track2_BR1.Name = "track2_BR1";
			track2_BR1.SetAttrs("Width2,ColorBlack");
			// Hides both track series from text display; each of the eleven rows makes the same
			// two calls for its own tracks.
			SETTEXTVISIBLE(track1_BR1, false);
			SETTEXTVISIBLE(track2_BR1, false);
			// Two fills between the same pair of tracks with complementary conditions, >= and <.
			// The first brush marks bars where the group's short-set score is non-negative and the
			// second brush marks bars where it is negative.
			FormulaData Fc_BR1 = FILLRGN(JTT >= JWT, track1_BR1, track2_BR1);
			Fc_BR1.SetAttrs("Brush#FF0000FF");
			FormulaData Fc_BR1_2 = FILLRGN(JTT < JWT, track1_BR1, track2_BR1);
			Fc_BR1_2.SetAttrs("Brush#FFFF0000");
			FormulaData track1_BR2 = IF(ITT >= IWT, band2, band3);
			track1_BR2.Name = "track1_BR2";
			track1_BR2.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR2 = IF(ITT >= IWT, band3, band2);
			track2_BR2.Name = "track2_BR2";
			track2_BR2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR2, false);
			SETTEXTVISIBLE(track2_BR2, false);
			FormulaData Fc_BR2 = FILLRGN(ITT >= IWT, track1_BR2, track2_BR2);
			Fc_BR2.SetAttrs("Brush#FF0000FF");
			FormulaData Fc_BR2_2 = FILLRGN(ITT < IWT, track1_BR2, track2_BR2);
			Fc_BR2_2.SetAttrs("Brush#FFFF0000");
			// Row 3, from 16 to 14: group H.
			FormulaData track1_BR3 = IF(HTT >= HWT, band3, band4);
			track1_BR3.Name = "track1_BR3";
			track1_BR3.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR3 = IF(HTT >= HWT, band4, band3);
			track2_BR3.Name = "track2_BR3";
			track2_BR3.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR3, false);
			SETTEXTVISIBLE(track2_BR3, false);
			FormulaData Fc_BR3 = FILLRGN(HTT >= HWT, track1_BR3, track2_BR3);
			Fc_BR3.SetAttrs("Brush#FF0000FF");
			FormulaData Fc_BR3_2 = FILLRGN(HTT < HWT, track1_BR3, track2_BR3);
			Fc_BR3_2.SetAttrs("Brush#FFFF0000");
			// Row 4, from 14 to 12: group G.
			FormulaData track1_BR4 = IF(GTT >= GWT, band4, band5);
			track1_BR4.Name = "track1_BR4";
			track1_BR4.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR4 = IF(GTT >= GWT, band5, band4);
			track2_BR4.Name = "track2_BR4";
			track2_BR4.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR4, false);
			SETTEXTVISIBLE(track2_BR4, false);
			FormulaData Fc_BR4 = FILLRGN(GTT >= GWT, track1_BR4, track2_BR4);
			Fc_BR4.SetAttrs("Brush#FF0000FF");
			FormulaData Fc_BR4_2 = FILLRGN(GTT < GWT, track1_BR4, track2_BR4);
			Fc_BR4_2.SetAttrs("Brush#FFFF0000");
			// Row 5, from 12 to 10: group F, the last row drawn with the first pair of brushes.
			FormulaData track1_BR5 = IF(FTT >= FWT, band5, band6);
			track1_BR5.Name = "track1_BR5";
			track1_BR5.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR5 = IF(FTT >= FWT, band6, band5);
			track2_BR5.Name = "track2_BR5";
			track2_BR5.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR5, false);
			SETTEXTVISIBLE(track2_BR5, false);
			FormulaData Fc_BR5 = FILLRGN(FTT >= FWT, track1_BR5, track2_BR5);
			Fc_BR5.SetAttrs("Brush#FF0000FF");
			FormulaData Fc_BR5_2 = FILLRGN(FTT < FWT, track1_BR5, track2_BR5);
			Fc_BR5_2.SetAttrs("Brush#FFFF0000");
			// Row 6, from 10 to 8: group E. Rows 6 to 10 use a second pair of brush strings, so
			// the five groups with shorter periods are filled in different colors from the five
			// rows above.
			FormulaData track1_BR6 = IF(ETT >= EWT, band6, band7);
			track1_BR6.Name = "track1_BR6";
			track1_BR6.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR6 = IF(ETT >= EWT, band7, band6);
			track2_BR6.Name = "track2_BR6";
			track2_BR6.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR6, false);
			SETTEXTVISIBLE(track2_BR6, false);
			FormulaData Fc_BR6 = FILLRGN(ETT >= EWT, track1_BR6, track2_BR6);
			Fc_BR6.SetAttrs("Brush#FF00FFFF");
			FormulaData Fc_BR6_2 = FILLRGN(ETT < EWT, track1_BR6, track2_BR6);
			Fc_BR6_2.SetAttrs("Brush#FFFF00FF");
			// Row 7, from 8 to 6: group D.
			FormulaData track1_BR7 = IF(DTT >= DWT, band7, band8);
			track1_BR7.Name = "track1_BR7";
			track1_BR7.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR7 = IF(DTT >= DWT, band8, band7);
			track2_BR7.Name = "track2_BR7";
			track2_BR7.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR7, false);
			SETTEXTVISIBLE(track2_BR7, false);
			FormulaData Fc_BR7 = FILLRGN(DTT >= DWT, track1_BR7, track2_BR7);
			Fc_BR7.SetAttrs("Brush#FF00FFFF");
			FormulaData Fc_BR7_2 = FILLRGN(DTT < DWT, track1_BR7, track2_BR7);
			Fc_BR7_2.SetAttrs("Brush#FFFF00FF");
			// Row 8, from 6 to 4: group C.
			FormulaData track1_BR8 = IF(CTT >= CWT, band8, band9);
			track1_BR8.Name = "track1_BR8";
			track1_BR8.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR8 = IF(CTT >= CWT, band9, band8);
			track2_BR8.Name = "track2_BR8";
			track2_BR8.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR8, false);
			SETTEXTVISIBLE(track2_BR8, false);
			FormulaData Fc_BR8 = FILLRGN(CTT >= CWT, track1_BR8, track2_BR8);
			Fc_BR8.SetAttrs("Brush#FF00FFFF");
			FormulaData Fc_BR8_2 = FILLRGN(CTT < CWT, track1_BR8, track2_BR8);
			Fc_BR8_2.SetAttrs("Brush#FFFF00FF");
			// Row 9, from 4 to 2: group B.
			FormulaData track1_BR9 = IF(BTT >= BWT, band9, band10);
			track1_BR9.Name = "track1_BR9";
			track1_BR9.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR9 = IF(BTT >= BWT, band10, band9);
			track2_BR9.Name = "track2_BR9";
			track2_BR9.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR9, false);
			SETTEXTVISIBLE(track2_BR9, false);
			FormulaData Fc_BR9 = FILLRGN(BTT >= BWT, track1_BR9, track2_BR9);
			Fc_BR9.SetAttrs("Brush#FF00FFFF");
			FormulaData Fc_BR9_2 = FILLRGN(BTT < BWT, track1_BR9, track2_BR9);
			Fc_BR9_2.SetAttrs("Brush#FFFF00FF");
			// Row 10, from 2 to 0: the unprefixed first group, with the shortest periods,
			// comparing TT with WT.
			FormulaData track1_BR10 = IF(TT >= WT, band10, band11);
			track1_BR10.Name = "track1_BR10";
			track1_BR10.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR10 = IF(TT >= WT, band11, band10);
			track2_BR10.Name = "track2_BR10";
			track2_BR10.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR10, false);
			SETTEXTVISIBLE(track2_BR10, false);
			FormulaData Fc_BR10 = FILLRGN(TT >= WT, track1_BR10, track2_BR10);
			Fc_BR10.SetAttrs("Brush#FF00FFFF");
			FormulaData Fc_BR10_2 = FILLRGN(TT < WT, track1_BR10, track2_BR10);
			Fc_BR10_2.SetAttrs("Brush#FFFF00FF");
			// Row 11, from 0 to -2, compares the two ten-group averages instead of one group's
			// scores, using band11 and band12 the same way the rows above use their two levels.
			FormulaData track1_BR11 = IF(TTTotal >= WTTotal, band11, band12);
			track1_BR11.Name = "track1_BR11";
			track1_BR11.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR11 = IF(TTTotal >= WTTotal, band12, band11);
			track2_BR11.Name = "track2_BR11";
			track2_BR11.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR11, false);
			SETTEXTVISIBLE(track2_BR11, false);
			FormulaData Fc_BR11 = FILLRGN(TTTotal >= WTTotal, track1_BR11, track2_BR11);
			// The true fill of this row uses a third brush string, while its false fill on the
			// next lines reuses the same brush string as the false fills of rows 1 to 5.
			Fc_BR11.SetAttrs("Brush#FF00FF00");
			FormulaData Fc_BR11_2 = FILLRGN(TTTotal < WTTotal, track1_BR11, track2_BR11);
			Fc_BR11_2.SetAttrs("Brush#FFFF0000");
			// The package lists the 44 series row by row from the top row down, each row as
			// track1, track2, the fill for the true case, then the fill for the false case.
			return new FormulaPackage(new FormulaData[]
						{
							track1_BR1,
							track2_BR1,
							Fc_BR1,
							Fc_BR1_2,
							track1_BR2,
							track2_BR2,
							Fc_BR2,
							Fc_BR2_2,
							track1_BR3,
							track2_BR3,
							Fc_BR3,
							Fc_BR3_2,
							track1_BR4,
							track2_BR4,
							Fc_BR4,
							Fc_BR4_2,
							track1_BR5,
							track2_BR5,
							Fc_BR5,
							Fc_BR5_2,
							track1_BR6,
							track2_BR6,
							Fc_BR6,
							Fc_BR6_2,
							track1_BR7,
							track2_BR7,
							Fc_BR7,
							Fc_BR7_2,
							track1_BR8,
							track2_BR8,
							Fc_BR8,
							Fc_BR8_2,
							track1_BR9,
							track2_BR9,
							Fc_BR9,
							Fc_BR9_2,
							track1_BR10,
							track2_BR10,
							Fc_BR10,
							Fc_BR10_2,
							track1_BR11,
							track2_BR11,
							Fc_BR11,
							Fc_BR11_2
						}, "");	
		}
		/// <summary>
		/// Display name reported for the formula.
		/// </summary>
		public override string LongName{get{return "Rank";}}
		public override string Description{get{return "";}}
	}
}
