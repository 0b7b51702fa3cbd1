/*
 * Builds an oscillator that scores how a ladder of two-pole Butterworth filters of price is
 * stacked, once for the symbol held in SYM1 and once for the chart's own OPEN, HIGH, LOW and CLOSE
 * series, and plots both scores. Run does all the work: it stores the data provider, picks a price
 * blend by TYPE1, filters that price at 22 periods from 3 to 250, and slides ten overlapping
 * windows of four short and four long filters along the ladder. It then turns each window's
 * ordering into a signed score and averages the ten group scores. The SYM1 half and the chart half
 * are the same pipeline written twice, with an x suffix on every SYM1-side name. The two halves
 * share only TYPE1 and meet only in the returned package of lines and filled regions. TYPE1 and
 * SYM1 are read but never written inside Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class filed under the HK category. The helpers Run calls without qualification (FML,
	/// IF, BUTTERWORTHFILTER_2POLE, MA, MAX, MIN, FILLRGN, SETTEXTVISIBLE, AddParam) come from the
	/// inherited FormulaBase side, as do the OPEN, HIGH, LOW and CLOSE series.
	/// </summary>
	[UserCategory("HK")]
	public class HK_4_MA_Rank_Buttered_10X_Market_Strength_vs_Index : FormulaBase
	{
		/// <summary>
		/// Registers the two settings this formula exposes, a symbol named SYM1 and a number named
		/// Type1. Run never calls AddParam itself, so these two are the only inputs besides the
		/// data provider.
		/// </summary>
		public HK_4_MA_Rank_Buttered_10X_Market_Strength_vs_Index()
		{
			// SYM1 is typed as a symbol and defaults to SPY. The whole x-suffixed half of Run
			// draws its prices from whichever symbol this names.
			AddParam("SYM1", "SPY", "", "", "", FormulaParamType.Symbol);
			// Type1 defaults to 5, with the strings 1 and 7 in the slots after the default. These
			// match the seven numbered price blends that the two selectors in Run test for.
			AddParam("Type1", "5", "1", "7", "", FormulaParamType.Numeric);
		}
		/// <summary>
		/// Both price selectors compare this against the whole numbers 1 to 7 with ==. A fractional
		/// value such as 2.5, or an out-of-range one such as 0 or 8, matches no branch and falls
		/// through to (O+H+L+C)/4.
		/// </summary>
		public double TYPE1;
		/// <summary>
		/// Symbol passed to every FML call in Run. It starts as an empty string until something
		/// assigns it.
		/// </summary>
		public string SYM1 = "";
		/// <summary>
		/// Computes every series in one pass and returns them in a FormulaPackage. Nothing is kept
		/// between calls, so each call rebuilds all 44 filters (22 per half) and all 80 ordering
		/// scores (four per group, ten groups, two halves) from the provider it is given.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stores the provider in the inherited DataProvider member before any series is
			// touched. Every FML call below, and the OPEN, HIGH, LOW and CLOSE reads in the chart
			// half, come after this assignment.
			DataProvider = DP;
			// The four FML calls fetch fields of the SYM1 symbol by letter. The H, L, C and O
			// results are used only by the Pricex selector and are not returned.
			var S_H = FML(SYM1, "H");
			// Names such as SH only label the series objects. No later code in this class looks a
			// series up by its name.
			S_H.Name = "SH";
			var S_L = FML(SYM1, "L");
			S_L.Name = "SL";
			var S_C = FML(SYM1, "C");
			S_C.Name = "SC";
			var S_O = FML(SYM1, "O");
			S_O.Name = "SO";
			// Picks the SYM1 price by TYPE1 through nested IFs tested in order 1 to 7, with the
			// four-price mean as the final fallback. Example with O=10, H=12, L=8, C=11: TYPE1 5
			// gives (10+11)/2 = 10.5, 6 gives 10, 7 gives 31/3 ≈ 10.33, and 0 or 8 gives 41/4 =
			// 10.25. TYPE1 is a single double, so the same branch is taken on every bar.
			var Pricex = IF( TYPE1 == 1, S_O, IF( TYPE1 == 2, S_H, IF( TYPE1 == 3, S_L, IF( TYPE1 == 4, S_C, IF( TYPE1 == 5, ( S_O + S_C ) / 2, IF( TYPE1 == 6, ( S_H + S_L ) / 2, IF( TYPE1 == 7, ( S_H + S_L + S_C ) / 3, ( S_O + S_H + S_L + S_C ) / 4 )))))));
			Pricex.Name = "Pricex";
			// Smooths Pricex with two-pole Butterworth filters at 22 rising periods: 3, 5, 8, 10,
			// 12, 15, 20, 25, 30, 35, 40, 45, 50, 60, 75, 100, 125, 150, 175, 200, 225 and 250.
			// The number in each ButtNx name is the rung's position in this ladder, not its
			// period; Butt6x, for example, is the 15-period filter. The windows below refer to
			// filters only by that position.
			var Butt1x = BUTTERWORTHFILTER_2POLE(Pricex, 3);
			Butt1x.Name = "Butt1x";
			var Butt2x = BUTTERWORTHFILTER_2POLE(Pricex, 5);
			Butt2x.Name = "Butt2x";
			var Butt3x = BUTTERWORTHFILTER_2POLE(Pricex, 8);
			Butt3x.Name = "Butt3x";
			var Butt4x = BUTTERWORTHFILTER_2POLE(Pricex, 10);
			Butt4x.Name = "Butt4x";
			var Butt5x = BUTTERWORTHFILTER_2POLE(Pricex, 12);
			Butt5x.Name = "Butt5x";
			var Butt6x = BUTTERWORTHFILTER_2POLE(Pricex, 15);
			Butt6x.Name = "Butt6x";
			// Butt7x, Butt9x, Butt10x and Butt12x are read only by short (D) windows. The long (W)
			// ladder jumps from rung 6 to 8 to 11 to 13 and never touches them.
			var Butt7x = BUTTERWORTHFILTER_2POLE(Pricex, 20);
			Butt7x.Name = "Butt7x";
			var Butt8x = BUTTERWORTHFILTER_2POLE(Pricex, 25);
			Butt8x.Name = "Butt8x";
			var Butt9x = BUTTERWORTHFILTER_2POLE(Pricex, 30);
			Butt9x.Name = "Butt9x";
			var Butt10x = BUTTERWORTHFILTER_2POLE(Pricex, 35);
			Butt10x.Name = "Butt10x";
			var Butt11x = BUTTERWORTHFILTER_2POLE(Pricex, 40);
			Butt11x.Name = "Butt11x";
			var Butt12x = BUTTERWORTHFILTER_2POLE(Pricex, 45);
			Butt12x.Name = "Butt12x";
			var Butt13x = BUTTERWORTHFILTER_2POLE(Pricex, 50);
			Butt13x.Name = "Butt13x";
			// From Butt14x upward, only long (W) windows read these rungs. The short windows stop
			// at Butt13x.
			var Butt14x = BUTTERWORTHFILTER_2POLE(Pricex, 60);
			Butt14x.Name = "Butt14x";
			var Butt15x = BUTTERWORTHFILTER_2POLE(Pricex, 75);
			Butt15x.Name = "Butt15x";
			var Butt16x = BUTTERWORTHFILTER_2POLE(Pricex, 100);
			Butt16x.Name = "Butt16x";
			var Butt17x = BUTTERWORTHFILTER_2POLE(Pricex, 125);
			Butt17x.Name = "Butt17x";
			var Butt18x = BUTTERWORTHFILTER_2POLE(Pricex, 150);
			Butt18x.Name = "Butt18x";
			var Butt19x = BUTTERWORTHFILTER_2POLE(Pricex, 175);
			Butt19x.Name = "Butt19x";
			var Butt20x = BUTTERWORTHFILTER_2POLE(Pricex, 200);
			Butt20x.Name = "Butt20x";
			var Butt21x = BUTTERWORTHFILTER_2POLE(Pricex, 225);
			Butt21x.Name = "Butt21x";
			// Butt22x, the 250-period rung, is the slowest filter. It is read only by the last
			// group's JW4x.
			var Butt22x = BUTTERWORTHFILTER_2POLE(Pricex, 250);
			Butt22x.Name = "Butt22x";
			// Group A's windows. D1x..D4x take rungs 1 to 4 (periods 3, 5, 8, 10), and W1x..W4x
			// take rungs 6, 8, 11, 13 (periods 15, 25, 40, 50). In every window index 1 is the
			// shortest period and index 4 the longest, which is what makes a descending stack
			// score positive below. Each member is a Clone of a rung given its own Name, and the
			// condition formulas read only these members.
			var D1x = Butt1x.Clone();
			D1x.Name = "D1x";
			var W1x = Butt6x.Clone();
			W1x.Name = "W1x";
			var D2x = Butt2x.Clone();
			D2x.Name = "D2x";
			var W2x = Butt8x.Clone();
			W2x.Name = "W2x";
			var D3x = Butt3x.Clone();
			D3x.Name = "D3x";
			var W3x = Butt11x.Clone();
			W3x.Name = "W3x";
			var D4x = Butt4x.Clone();
			D4x.Name = "D4x";
			var W4x = Butt13x.Clone();
			W4x.Name = "W4x";
			// Group B shifts both windows one rung up the ladder: BD is periods 5, 8, 10, 12 and
			// BW is periods 25, 40, 50, 60. Each later group repeats the shift, dropping its
			// window's shortest rung and adding the next one. As a result, neighbouring groups
			// share three of their four D members and three of their four W members.
			var BD1x = Butt2x.Clone();
			BD1x.Name = "BD1x";
			var BW1x = Butt8x.Clone();
			BW1x.Name = "BW1x";
			var BD2x = Butt3x.Clone();
			BD2x.Name = "BD2x";
			var BW2x = Butt11x.Clone();
			BW2x.Name = "BW2x";
			var BD3x = Butt4x.Clone();
			BD3x.Name = "BD3x";
			var BW3x = Butt13x.Clone();
			BW3x.Name = "BW3x";
			var BD4x = Butt5x.Clone();
			BD4x.Name = "BD4x";
			var BW4x = Butt14x.Clone();
			BW4x.Name = "BW4x";
			// Group C: CD is periods 8, 10, 12, 15 and CW is periods 40, 50, 60, 75. CW still
			// straddles the jump from rung 11 to 13. From group D on, every W window is four
			// consecutive rungs.
			var CD1x = Butt3x.Clone();
			CD1x.Name = "CD1x";
			var CW1x = Butt11x.Clone();
			CW1x.Name = "CW1x";
			var CD2x = Butt4x.Clone();
			CD2x.Name = "CD2x";
			var CW2x = Butt13x.Clone();
			CW2x.Name = "CW2x";
			var CD3x = Butt5x.Clone();
			CD3x.Name = "CD3x";
			var CW3x = Butt14x.Clone();
			CW3x.Name = "CW3x";
			var CD4x = Butt6x.Clone();
			CD4x.Name = "CD4x";
			var CW4x = Butt15x.Clone();
			CW4x.Name = "CW4x";
			// Group D: DD is periods 10, 12, 15, 20 and DW is periods 50, 60, 75, 100, which are
			// the consecutive rungs 13 to 16.
			var DD1x = Butt4x.Clone();
			DD1x.Name = "DD1x";
			var DW1x = Butt13x.Clone();
			DW1x.Name = "DW1x";
			var DD2x = Butt5x.Clone();
			DD2x.Name = "DD2x";
			var DW2x = Butt14x.Clone();
			DW2x.Name = "DW2x";
			var DD3x = Butt6x.Clone();
			DD3x.Name = "DD3x";
			var DW3x = Butt15x.Clone();
			DW3x.Name = "DW3x";
			var DD4x = Butt7x.Clone();
			DD4x.Name = "DD4x";
			var DW4x = Butt16x.Clone();
			DW4x.Name = "DW4x";
			// Group E: ED is periods 12, 15, 20, 25 and EW is periods 60, 75, 100, 125.
			var ED1x = Butt5x.Clone();
			ED1x.Name = "ED1x";
			var EW1x = Butt14x.Clone();
			EW1x.Name = "EW1x";
			var ED2x = Butt6x.Clone();
			ED2x.Name = "ED2x";
			var EW2x = Butt15x.Clone();
			EW2x.Name = "EW2x";
			var ED3x = Butt7x.Clone();
			ED3x.Name = "ED3x";
			var EW3x = Butt16x.Clone();
			EW3x.Name = "EW3x";
			var ED4x = Butt8x.Clone();
			ED4x.Name = "ED4x";
			var EW4x = Butt17x.Clone();
			EW4x.Name = "EW4x";
			// Group F: FD is periods 15, 20, 25, 30 and FW is periods 75, 100, 125, 150. The
			// 15-period rung Butt6x appears here as FD1x, and also as W1x, CD4x, DD3x and ED2x in
			// earlier groups, each time at a different position in its window.
			var FD1x = Butt6x.Clone();
			FD1x.Name = "FD1x";
			var FW1x = Butt15x.Clone();
			FW1x.Name = "FW1x";
			var FD2x = Butt7x.Clone();
			FD2x.Name = "FD2x";
			var FW2x = Butt16x.Clone();
			FW2x.Name = "FW2x";
			var FD3x = Butt8x.Clone();
			FD3x.Name = "FD3x";
			var FW3x = Butt17x.Clone();
			FW3x.Name = "FW3x";
			var FD4x = Butt9x.Clone();
			FD4x.Name = "FD4x";
			var FW4x = Butt18x.Clone();
			FW4x.Name = "FW4x";
			// Group G: GD is periods 20, 25, 30, 35 and GW is periods 100, 125, 150, 175.
			var GD1x = Butt7x.Clone();
			GD1x.Name = "GD1x";
			var GW1x = Butt16x.Clone();
			GW1x.Name = "GW1x";
			var GD2x = Butt8x.Clone();
			GD2x.Name = "GD2x";
			var GW2x = Butt17x.Clone();
			GW2x.Name = "GW2x";
			var GD3x = Butt9x.Clone();
			GD3x.Name = "GD3x";
			var GW3x = Butt18x.Clone();
			GW3x.Name = "GW3x";
			var GD4x = Butt10x.Clone();
			GD4x.Name = "GD4x";
			var GW4x = Butt19x.Clone();
			GW4x.Name = "GW4x";
			// Group H: HD is periods 25, 30, 35, 40 and HW is periods 125, 150, 175, 200.
			var HD1x = Butt8x.Clone();
			HD1x.Name = "HD1x";
			var HW1x = Butt17x.Clone();
			HW1x.Name = "HW1x";
			var HD2x = Butt9x.Clone();
			HD2x.Name = "HD2x";
			var HW2x = Butt18x.Clone();
			HW2x.Name = "HW2x";
			var HD3x = Butt10x.Clone();
			HD3x.Name = "HD3x";
			var HW3x = Butt19x.Clone();
			HW3x.Name = "HW3x";
			var HD4x = Butt11x.Clone();
			HD4x.Name = "HD4x";
			var HW4x = Butt20x.Clone();
			HW4x.Name = "HW4x";
			// Group I: ID is periods 30, 35, 40, 45 and IW is periods 150, 175, 200, 225.
			var ID1x = Butt9x.Clone();
			ID1x.Name = "ID1x";
			var IW1x = Butt18x.Clone();
			IW1x.Name = "IW1x";
			var ID2x = Butt10x.Clone();
			ID2x.Name = "ID2x";
			var IW2x = Butt19x.Clone();
			IW2x.Name = "IW2x";
			var ID3x = Butt11x.Clone();
			ID3x.Name = "ID3x";
			var IW3x = Butt20x.Clone();
			IW3x.Name = "IW3x";
			var ID4x = Butt12x.Clone();
			ID4x.Name = "ID4x";
			var IW4x = Butt21x.Clone();
			IW4x.Name = "IW4x";
			// Group J, the slowest group: JD is periods 35, 40, 45, 50 and JW is periods 175, 200,
			// 225, 250. JD4x takes the last rung any D window uses (Butt13x), and JW4x is the only
			// reader of Butt22x.
			var JD1x = Butt10x.Clone();
			JD1x.Name = "JD1x";
			var JW1x = Butt19x.Clone();
			JW1x.Name = "JW1x";
			var JD2x = Butt11x.Clone();
			JD2x.Name = "JD2x";
			var JW2x = Butt20x.Clone();
			JW2x.Name = "JW2x";
			var JD3x = Butt12x.Clone();
			JD3x.Name = "JD3x";
			var JW3x = Butt21x.Clone();
			JW3x.Name = "JW3x";
			var JD4x = Butt13x.Clone();
			JD4x.Name = "JD4x";
			var JW4x = Butt22x.Clone();
			JW4x.Name = "JW4x";
			// Scores the positive orderings of D1x..D4x from 5 down to 1, with 0 for anything
			// else. In C#, & binds tighter than |, so each clause is a chain of three comparisons
			// and | joins whole clauses. Counted in inversions: 5 is the full stack
			// D1x>D2x>D3x>D4x; 4 is every stack with one adjacent pair swapped; 3 and 2 together
			// cover all five stacks with two inversions; 1 covers two of the six with three.
			// Example: D values 10.4, 10.1, 10.2, 9.9 are in order 1,3,2,4, which fails the 5 test
			// and matches the second clause of the 4 tier.
			var DCondition1x = IF( ( D1x > D2x ) & ( D2x > D3x ) & ( D3x > D4x ), 5, IF( ( D1x > D2x ) & ( D2x > D4x ) & ( D4x > D3x ) | ( D1x > D3x ) & ( D3x > D2x ) & ( D2x > D4x ) | ( D2x > D1x ) & ( D1x > D3x ) & ( D3x > D4x ), 4, IF( ( D2x > D1x ) & ( D1x > D4x ) & ( D4x > D3x ), 3, IF( ( D1x > D3x ) & ( D3x > D4x ) & ( D4x > D2x ) | ( D1x > D4x ) & ( D4x > D2x ) & ( D2x > D3x ) | ( D2x > D3x ) & ( D3x > D1x ) & ( D1x > D4x ) | ( D3x > D1x ) & ( D1x > D2x ) & ( D2x > D4x ), 2, IF( ( D1x > D4x ) & ( D4x > D3x ) & ( D3x > D2x ) | ( D3x > D2x ) & ( D2x > D1x ) & ( D1x > D4x ), 1, 0 ) ) ) ) );
			DCondition1x.Name = "DCondition1x";
			// Mirror of the line above with the indices reversed (1 swapped with 4, 2 with 3) and
			// the signs flipped, so D4x>D3x>D2x>D1x (longest filter on top) gives -5. The two
			// tables share no stack, so at most one of the pair is non-zero on a bar and their sum
			// runs from -5 to 5. Two stacks, 2>4>1>3 and 3>1>4>2, appear in neither table and
			// score 0 in both.
			var DCondition2x = IF( ( D4x > D3x ) & ( D3x > D2x ) & ( D2x > D1x ), (FormulaData)( -5 ), IF( ( D3x > D4x ) & ( D4x > D2x ) & ( D2x > D1x ) | ( D4x > D2x ) & ( D2x > D3x ) & ( D3x > D1x ) | ( D4x > D3x ) & ( D3x > D1x ) & ( D1x > D2x ), (FormulaData)( -4 ), IF( ( D3x > D4x ) & ( D4x > D1x ) & ( D1x > D2x ), (FormulaData)( -3 ), IF( ( D2x > D4x ) & ( D4x > D3x ) & ( D3x > D1x ) | ( D3x > D2x ) & ( D2x > D4x ) & ( D4x > D1x ) | ( D4x > D1x ) & ( D1x > D3x ) & ( D3x > D2x ) | ( D4x > D2x ) & ( D2x > D1x ) & ( D1x > D3x ), (FormulaData)( -2 ), IF( ( D2x > D3x ) & ( D3x > D4x ) & ( D4x > D1x ) | ( D4x > D1x ) & ( D1x > D2x ) & ( D2x > D3x ), (FormulaData)( -1 ), 0 ) ) ) ) );
			DCondition2x.Name = "DCondition2x";
			// Same tier table applied to the long window W1x..W4x, with every score multiplied by
			// ten (50 down to 10). A full W stack alone therefore outweighs any D result, since
			// the D pair can add at most 5. The extra parentheses around the first clause do not
			// change its meaning.
			var WCondition1x = IF( ( ( W1x > W2x ) & ( W2x > W3x ) & ( W3x > W4x ) ), 50, IF( ( W1x > W2x ) & ( W2x > W4x ) & ( W4x > W3x ) | ( W1x > W3x ) & ( W3x > W2x ) & ( W2x > W4x ) | ( W2x > W1x ) & ( W1x > W3x ) & ( W3x > W4x ), 40, IF( ( W2x > W1x ) & ( W1x > W4x ) & ( W4x > W3x ), 30, IF( ( W1x > W3x ) & ( W3x > W4x ) & ( W4x > W2x ) | ( W1x > W4x ) & ( W4x > W2x ) & ( W2x > W3x ) | ( W2x > W3x ) & ( W3x > W1x ) & ( W1x > W4x ) | ( W3x > W1x ) & ( W1x > W2x ) & ( W2x > W4x ), 20, IF( ( W1x > W4x ) & ( W4x > W3x ) & ( W3x > W2x ) | ( W3x > W2x ) & ( W2x > W1x ) & ( W1x > W4x ), 10, 0 ) ) ) ) );
			WCondition1x.Name = "WCondition1x";
			// Mirror for the W window, from -50 to -10. Together with the line above, the W
			// contribution per group runs from -50 to 50 in steps of 10.
			var WCondition2x = IF( ( ( W4x > W3x ) & ( W3x > W2x ) & ( W2x > W1x ) ), (FormulaData)( -50 ), IF( ( W3x > W4x ) & ( W4x > W2x ) & ( W2x > W1x ) | ( W4x > W2x ) & ( W2x > W3x ) & ( W3x > W1x ) | ( W4x > W3x ) & ( W3x > W1x ) & ( W1x > W2x ), (FormulaData)( -40 ), IF( ( W3x > W4x ) & ( W4x > W1x ) & ( W1x > W2x ), (FormulaData)( -30 ), IF( ( W2x > W4x ) & ( W4x > W3x ) & ( W3x > W1x ) | ( W3x > W2x ) & ( W2x > W4x ) & ( W4x > W1x ) | ( W4x > W1x ) & ( W1x > W3x ) & ( W3x > W2x ) | ( W4x > W2x ) & ( W2x > W1x ) & ( W1x > W3x ), (FormulaData)( -20 ), IF( ( W2x > W3x ) & ( W3x > W4x ) & ( W4x > W1x ) | ( W4x > W1x ) & ( W1x > W2x ) & ( W2x > W3x ), (FormulaData)( -10 ), 0 ) ) ) ) );
			WCondition2x.Name = "WCondition2x";
			// Every clause is a strict chain over all four members. If any two BD members are
			// equal on a bar, no clause can hold, and this score and its mirror are both 0 even
			// when the other members are in order.
			var BDCondition1x = IF( ( BD1x > BD2x ) & ( BD2x > BD3x ) & ( BD3x > BD4x ), 5, IF( ( BD1x > BD2x ) & ( BD2x > BD4x ) & ( BD4x > BD3x ) | ( BD1x > BD3x ) & ( BD3x > BD2x ) & ( BD2x > BD4x ) | ( BD2x > BD1x ) & ( BD1x > BD3x ) & ( BD3x > BD4x ), 4, IF( ( BD2x > BD1x ) & ( BD1x > BD4x ) & ( BD4x > BD3x ), 3, IF( ( BD1x > BD3x ) & ( BD3x > BD4x ) & ( BD4x > BD2x ) | ( BD1x > BD4x ) & ( BD4x > BD2x ) & ( BD2x > BD3x ) | ( BD2x > BD3x ) & ( BD3x > BD1x ) & ( BD1x > BD4x ) | ( BD3x > BD1x ) & ( BD1x > BD2x ) & ( BD2x > BD4x ), 2, IF( ( BD1x > BD4x ) & ( BD4x > BD3x ) & ( BD3x > BD2x ) | ( BD3x > BD2x ) & ( BD2x > BD1x ) & ( BD1x > BD4x ), 1, 0 ) ) ) ) );
			BDCondition1x.Name = "BDCondition1x";
			// Within one table no stack appears in two tiers, so for strictly ordered values the
			// first-match order of the nested IFs never decides between tiers. Reordering the
			// tiers would not change any result.
			var BDCondition2x = IF( ( BD4x > BD3x ) & ( BD3x > BD2x ) & ( BD2x > BD1x ), (FormulaData)( -5 ), IF( ( BD3x > BD4x ) & ( BD4x > BD2x ) & ( BD2x > BD1x ) | ( BD4x > BD2x ) & ( BD2x > BD3x ) & ( BD3x > BD1x ) | ( BD4x > BD3x ) & ( BD3x > BD1x ) & ( BD1x > BD2x ), (FormulaData)( -4 ), IF( ( BD3x > BD4x ) & ( BD4x > BD1x ) & ( BD1x > BD2x ), (FormulaData)( -3 ), IF( ( BD2x > BD4x ) & ( BD4x > BD3x ) & ( BD3x > BD1x ) | ( BD3x > BD2x ) & ( BD2x > BD4x ) & ( BD4x > BD1x ) | ( BD4x > BD1x ) & ( BD1x > BD3x ) & ( BD3x > BD2x ) | ( BD4x > BD2x ) & ( BD2x > BD1x ) & ( BD1x > BD3x ), (FormulaData)( -2 ), IF( ( BD2x > BD3x ) & ( BD3x > BD4x ) & ( BD4x > BD1x ) | ( BD4x > BD1x ) & ( BD1x > BD2x ) & ( BD2x > BD3x ), (FormulaData)( -1 ), 0 ) ) ) ) );
			BDCondition2x.Name = "BDCondition2x";
			// Example for group B's long window (periods 25, 40, 50, 60): BW values 100, 102, 101,
			// 99 are in order 2,3,1,4. That matches the third clause of the 20 tier, while the
			// mirror on the next line gives 0.
			var BWCondition1x = IF( ( ( BW1x > BW2x ) & ( BW2x > BW3x ) & ( BW3x > BW4x ) ), 50, IF( ( BW1x > BW2x ) & ( BW2x > BW4x ) & ( BW4x > BW3x ) | ( BW1x > BW3x ) & ( BW3x > BW2x ) & ( BW2x > BW4x ) | ( BW2x > BW1x ) & ( BW1x > BW3x ) & ( BW3x > BW4x ), 40, IF( ( BW2x > BW1x ) & ( BW1x > BW4x ) & ( BW4x > BW3x ), 30, IF( ( BW1x > BW3x ) & ( BW3x > BW4x ) & ( BW4x > BW2x ) | ( BW1x > BW4x ) & ( BW4x > BW2x ) & ( BW2x > BW3x ) | ( BW2x > BW3x ) & ( BW3x > BW1x ) & ( BW1x > BW4x ) | ( BW3x > BW1x ) & ( BW1x > BW2x ) & ( BW2x > BW4x ), 20, IF( ( BW1x > BW4x ) & ( BW4x > BW3x ) & ( BW3x > BW2x ) | ( BW3x > BW2x ) & ( BW2x > BW1x ) & ( BW1x > BW4x ), 10, 0 ) ) ) ) );
			BWCondition1x.Name = "BWCondition1x";
			// Mirror example: BW values 99, 101, 102, 100 are in order 3,2,4,1. That matches the
			// second clause of the -20 tier, while the line above gives 0.
			var BWCondition2x = IF( ( ( BW4x > BW3x ) & ( BW3x > BW2x ) & ( BW2x > BW1x ) ), (FormulaData)( -50 ), IF( ( BW3x > BW4x ) & ( BW4x > BW2x ) & ( BW2x > BW1x ) | ( BW4x > BW2x ) & ( BW2x > BW3x ) & ( BW3x > BW1x ) | ( BW4x > BW3x ) & ( BW3x > BW1x ) & ( BW1x > BW2x ), (FormulaData)( -40 ), IF( ( BW3x > BW4x ) & ( BW4x > BW1x ) & ( BW1x > BW2x ), (FormulaData)( -30 ), IF( ( BW2x > BW4x ) & ( BW4x > BW3x ) & ( BW3x > BW1x ) | ( BW3x > BW2x ) & ( BW2x > BW4x ) & ( BW4x > BW1x ) | ( BW4x > BW1x ) & ( BW1x > BW3x ) & ( BW3x > BW2x ) | ( BW4x > BW2x ) & ( BW2x > BW1x ) & ( BW1x > BW3x ), (FormulaData)( -20 ), IF( ( BW2x > BW3x ) & ( BW3x > BW4x ) & ( BW4x > BW1x ) | ( BW4x > BW1x ) & ( BW1x > BW2x ) & ( BW2x > BW3x ), (FormulaData)( -10 ), 0 ) ) ) ) );
			BWCondition2x.Name = "BWCondition2x";
			// Tie example: CD values 12, 12, 11, 10 have CD1x equal to CD2x, so both CD scores are
			// 0 even though the rest of the stack descends.
			var CDCondition1x = IF( ( CD1x > CD2x ) & ( CD2x > CD3x ) & ( CD3x > CD4x ), 5, IF( ( CD1x > CD2x ) & ( CD2x > CD4x ) & ( CD4x > CD3x ) | ( CD1x > CD3x ) & ( CD3x > CD2x ) & ( CD2x > CD4x ) | ( CD2x > CD1x ) & ( CD1x > CD3x ) & ( CD3x > CD4x ), 4, IF( ( CD2x > CD1x ) & ( CD1x > CD4x ) & ( CD4x > CD3x ), 3, IF( ( CD1x > CD3x ) & ( CD3x > CD4x ) & ( CD4x > CD2x ) | ( CD1x > CD4x ) & ( CD4x > CD2x ) & ( CD2x > CD3x ) | ( CD2x > CD3x ) & ( CD3x > CD1x ) & ( CD1x > CD4x ) | ( CD3x > CD1x ) & ( CD1x > CD2x ) & ( CD2x > CD4x ), 2, IF( ( CD1x > CD4x ) & ( CD4x > CD3x ) & ( CD3x > CD2x ) | ( CD3x > CD2x ) & ( CD2x > CD1x ) & ( CD1x > CD4x ), 1, 0 ) ) ) ) );
			CDCondition1x.Name = "CDCondition1x";
			// For group C, the -5 tier needs CD4x, the 15-period filter, above the 12-, 10- and
			// 8-period filters in that order.
			var CDCondition2x = IF( ( CD4x > CD3x ) & ( CD3x > CD2x ) & ( CD2x > CD1x ), (FormulaData)( -5 ), IF( ( CD3x > CD4x ) & ( CD4x > CD2x ) & ( CD2x > CD1x ) | ( CD4x > CD2x ) & ( CD2x > CD3x ) & ( CD3x > CD1x ) | ( CD4x > CD3x ) & ( CD3x > CD1x ) & ( CD1x > CD2x ), (FormulaData)( -4 ), IF( ( CD3x > CD4x ) & ( CD4x > CD1x ) & ( CD1x > CD2x ), (FormulaData)( -3 ), IF( ( CD2x > CD4x ) & ( CD4x > CD3x ) & ( CD3x > CD1x ) | ( CD3x > CD2x ) & ( CD2x > CD4x ) & ( CD4x > CD1x ) | ( CD4x > CD1x ) & ( CD1x > CD3x ) & ( CD3x > CD2x ) | ( CD4x > CD2x ) & ( CD2x > CD1x ) & ( CD1x > CD3x ), (FormulaData)( -2 ), IF( ( CD2x > CD3x ) & ( CD3x > CD4x ) & ( CD4x > CD1x ) | ( CD4x > CD1x ) & ( CD1x > CD2x ) & ( CD2x > CD3x ), (FormulaData)( -1 ), 0 ) ) ) ) );
			CDCondition2x.Name = "CDCondition2x";
			// Group C's long window is periods 40, 50, 60, 75, so the 50 tier needs the 40-period
			// filter highest and the 75-period filter lowest.
			var CWCondition1x = IF( ( ( CW1x > CW2x ) & ( CW2x > CW3x ) & ( CW3x > CW4x ) ), 50, IF( ( CW1x > CW2x ) & ( CW2x > CW4x ) & ( CW4x > CW3x ) | ( CW1x > CW3x ) & ( CW3x > CW2x ) & ( CW2x > CW4x ) | ( CW2x > CW1x ) & ( CW1x > CW3x ) & ( CW3x > CW4x ), 40, IF( ( CW2x > CW1x ) & ( CW1x > CW4x ) & ( CW4x > CW3x ), 30, IF( ( CW1x > CW3x ) & ( CW3x > CW4x ) & ( CW4x > CW2x ) | ( CW1x > CW4x ) & ( CW4x > CW2x ) & ( CW2x > CW3x ) | ( CW2x > CW3x ) & ( CW3x > CW1x ) & ( CW1x > CW4x ) | ( CW3x > CW1x ) & ( CW1x > CW2x ) & ( CW2x > CW4x ), 20, IF( ( CW1x > CW4x ) & ( CW4x > CW3x ) & ( CW3x > CW2x ) | ( CW3x > CW2x ) & ( CW2x > CW1x ) & ( CW1x > CW4x ), 10, 0 ) ) ) ) );
			CWCondition1x.Name = "CWCondition1x";
			var CWCondition2x = IF( ( ( CW4x > CW3x ) & ( CW3x > CW2x ) & ( CW2x > CW1x ) ), (FormulaData)( -50 ), IF( ( CW3x > CW4x ) & ( CW4x > CW2x ) & ( CW2x > CW1x ) | ( CW4x > CW2x ) & ( CW2x > CW3x ) & ( CW3x > CW1x ) | ( CW4x > CW3x ) & ( CW3x > CW1x ) & ( CW1x > CW2x ), (FormulaData)( -40 ), IF( ( CW3x > CW4x ) & ( CW4x > CW1x ) & ( CW1x > CW2x ), (FormulaData)( -30 ), IF( ( CW2x > CW4x ) & ( CW4x > CW3x ) & ( CW3x > CW1x ) | ( CW3x > CW2x ) & ( CW2x > CW4x ) & ( CW4x > CW1x ) | ( CW4x > CW1x ) & ( CW1x > CW3x ) & ( CW3x > CW2x ) | ( CW4x > CW2x ) & ( CW2x > CW1x ) & ( CW1x > CW3x ), (FormulaData)( -20 ), IF( ( CW2x > CW3x ) & ( CW3x > CW4x ) & ( CW4x > CW1x ) | ( CW4x > CW1x ) & ( CW1x > CW2x ) & ( CW2x > CW3x ), (FormulaData)( -10 ), 0 ) ) ) ) );
			CWCondition2x.Name = "CWCondition2x";
			// Example of the lone 3 tier: DD values 20, 21, 19, 19.5 are in order 2,1,4,3, the
			// stack with both outer pairs swapped.
			var DDCondition1x = IF( ( DD1x > DD2x ) & ( DD2x > DD3x ) & ( DD3x > DD4x ), 5, IF( ( DD1x > DD2x ) & ( DD2x > DD4x ) & ( DD4x > DD3x ) | ( DD1x > DD3x ) & ( DD3x > DD2x ) & ( DD2x > DD4x ) | ( DD2x > DD1x ) & ( DD1x > DD3x ) & ( DD3x > DD4x ), 4, IF( ( DD2x > DD1x ) & ( DD1x > DD4x ) & ( DD4x > DD3x ), 3, IF( ( DD1x > DD3x ) & ( DD3x > DD4x ) & ( DD4x > DD2x ) | ( DD1x > DD4x ) & ( DD4x > DD2x ) & ( DD2x > DD3x ) | ( DD2x > DD3x ) & ( DD3x > DD1x ) & ( DD1x > DD4x ) | ( DD3x > DD1x ) & ( DD1x > DD2x ) & ( DD2x > DD4x ), 2, IF( ( DD1x > DD4x ) & ( DD4x > DD3x ) & ( DD3x > DD2x ) | ( DD3x > DD2x ) & ( DD2x > DD1x ) & ( DD1x > DD4x ), 1, 0 ) ) ) ) );
			DDCondition1x.Name = "DDCondition1x";
			// Example of an unscored stack: DD values 20, 22, 19, 21 are in order 2,4,1,3. That
			// stack is in neither table, so both DD scores are 0.
			var DDCondition2x = IF( ( DD4x > DD3x ) & ( DD3x > DD2x ) & ( DD2x > DD1x ), (FormulaData)( -5 ), IF( ( DD3x > DD4x ) & ( DD4x > DD2x ) & ( DD2x > DD1x ) | ( DD4x > DD2x ) & ( DD2x > DD3x ) & ( DD3x > DD1x ) | ( DD4x > DD3x ) & ( DD3x > DD1x ) & ( DD1x > DD2x ), (FormulaData)( -4 ), IF( ( DD3x > DD4x ) & ( DD4x > DD1x ) & ( DD1x > DD2x ), (FormulaData)( -3 ), IF( ( DD2x > DD4x ) & ( DD4x > DD3x ) & ( DD3x > DD1x ) | ( DD3x > DD2x ) & ( DD2x > DD4x ) & ( DD4x > DD1x ) | ( DD4x > DD1x ) & ( DD1x > DD3x ) & ( DD3x > DD2x ) | ( DD4x > DD2x ) & ( DD2x > DD1x ) & ( DD1x > DD3x ), (FormulaData)( -2 ), IF( ( DD2x > DD3x ) & ( DD3x > DD4x ) & ( DD4x > DD1x ) | ( DD4x > DD1x ) & ( DD1x > DD2x ) & ( DD2x > DD3x ), (FormulaData)( -1 ), 0 ) ) ) ) );
			DDCondition2x.Name = "DDCondition2x";
			// Group D's long window is periods 50, 60, 75, 100. DW values 30, 27, 28, 29 are in
			// order 1,4,3,2 and take the first clause of the 10 tier.
			var DWCondition1x = IF( ( ( DW1x > DW2x ) & ( DW2x > DW3x ) & ( DW3x > DW4x ) ), 50, IF( ( DW1x > DW2x ) & ( DW2x > DW4x ) & ( DW4x > DW3x ) | ( DW1x > DW3x ) & ( DW3x > DW2x ) & ( DW2x > DW4x ) | ( DW2x > DW1x ) & ( DW1x > DW3x ) & ( DW3x > DW4x ), 40, IF( ( DW2x > DW1x ) & ( DW1x > DW4x ) & ( DW4x > DW3x ), 30, IF( ( DW1x > DW3x ) & ( DW3x > DW4x ) & ( DW4x > DW2x ) | ( DW1x > DW4x ) & ( DW4x > DW2x ) & ( DW2x > DW3x ) | ( DW2x > DW3x ) & ( DW3x > DW1x ) & ( DW1x > DW4x ) | ( DW3x > DW1x ) & ( DW1x > DW2x ) & ( DW2x > DW4x ), 20, IF( ( DW1x > DW4x ) & ( DW4x > DW3x ) & ( DW3x > DW2x ) | ( DW3x > DW2x ) & ( DW2x > DW1x ) & ( DW1x > DW4x ), 10, 0 ) ) ) ) );
			DWCondition1x.Name = "DWCondition1x";
			var DWCondition2x = IF( ( ( DW4x > DW3x ) & ( DW3x > DW2x ) & ( DW2x > DW1x ) ), (FormulaData)( -50 ), IF( ( DW3x > DW4x ) & ( DW4x > DW2x ) & ( DW2x > DW1x ) | ( DW4x > DW2x ) & ( DW2x > DW3x ) & ( DW3x > DW1x ) | ( DW4x > DW3x ) & ( DW3x > DW1x ) & ( DW1x > DW2x ), (FormulaData)( -40 ), IF( ( DW3x > DW4x ) & ( DW4x > DW1x ) & ( DW1x > DW2x ), (FormulaData)( -30 ), IF( ( DW2x > DW4x ) & ( DW4x > DW3x ) & ( DW3x > DW1x ) | ( DW3x > DW2x ) & ( DW2x > DW4x ) & ( DW4x > DW1x ) | ( DW4x > DW1x ) & ( DW1x > DW3x ) & ( DW3x > DW2x ) | ( DW4x > DW2x ) & ( DW2x > DW1x ) & ( DW1x > DW3x ), (FormulaData)( -20 ), IF( ( DW2x > DW3x ) & ( DW3x > DW4x ) & ( DW4x > DW1x ) | ( DW4x > DW1x ) & ( DW1x > DW2x ) & ( DW2x > DW3x ), (FormulaData)( -10 ), 0 ) ) ) ) );
			DWCondition2x.Name = "DWCondition2x";
			// In C#, & and | never short-circuit, and every argument of IF is evaluated before IF
			// is called. So every comparison on this line is built whatever tier finally matches,
			// and the cost per line is fixed.
			var EDCondition1x = IF( ( ED1x > ED2x ) & ( ED2x > ED3x ) & ( ED3x > ED4x ), 5, IF( ( ED1x > ED2x ) & ( ED2x > ED4x ) & ( ED4x > ED3x ) | ( ED1x > ED3x ) & ( ED3x > ED2x ) & ( ED2x > ED4x ) | ( ED2x > ED1x ) & ( ED1x > ED3x ) & ( ED3x > ED4x ), 4, IF( ( ED2x > ED1x ) & ( ED1x > ED4x ) & ( ED4x > ED3x ), 3, IF( ( ED1x > ED3x ) & ( ED3x > ED4x ) & ( ED4x > ED2x ) | ( ED1x > ED4x ) & ( ED4x > ED2x ) & ( ED2x > ED3x ) | ( ED2x > ED3x ) & ( ED3x > ED1x ) & ( ED1x > ED4x ) | ( ED3x > ED1x ) & ( ED1x > ED2x ) & ( ED2x > ED4x ), 2, IF( ( ED1x > ED4x ) & ( ED4x > ED3x ) & ( ED3x > ED2x ) | ( ED3x > ED2x ) & ( ED2x > ED1x ) & ( ED1x > ED4x ), 1, 0 ) ) ) ) );
			EDCondition1x.Name = "EDCondition1x";
			var EDCondition2x = IF( ( ED4x > ED3x ) & ( ED3x > ED2x ) & ( ED2x > ED1x ), (FormulaData)( -5 ), IF( ( ED3x > ED4x ) & ( ED4x > ED2x ) & ( ED2x > ED1x ) | ( ED4x > ED2x ) & ( ED2x > ED3x ) & ( ED3x > ED1x ) | ( ED4x > ED3x ) & ( ED3x > ED1x ) & ( ED1x > ED2x ), (FormulaData)( -4 ), IF( ( ED3x > ED4x ) & ( ED4x > ED1x ) & ( ED1x > ED2x ), (FormulaData)( -3 ), IF( ( ED2x > ED4x ) & ( ED4x > ED3x ) & ( ED3x > ED1x ) | ( ED3x > ED2x ) & ( ED2x > ED4x ) & ( ED4x > ED1x ) | ( ED4x > ED1x ) & ( ED1x > ED3x ) & ( ED3x > ED2x ) | ( ED4x > ED2x ) & ( ED2x > ED1x ) & ( ED1x > ED3x ), (FormulaData)( -2 ), IF( ( ED2x > ED3x ) & ( ED3x > ED4x ) & ( ED4x > ED1x ) | ( ED4x > ED1x ) & ( ED1x > ED2x ) & ( ED2x > ED3x ), (FormulaData)( -1 ), 0 ) ) ) ) );
			EDCondition2x.Name = "EDCondition2x";
			// Group E's long window is periods 60, 75, 100, 125. A full descending stack here
			// gives 50 from the W side for group E alone.
			var EWCondition1x = IF( ( ( EW1x > EW2x ) & ( EW2x > EW3x ) & ( EW3x > EW4x ) ), 50, IF( ( EW1x > EW2x ) & ( EW2x > EW4x ) & ( EW4x > EW3x ) | ( EW1x > EW3x ) & ( EW3x > EW2x ) & ( EW2x > EW4x ) | ( EW2x > EW1x ) & ( EW1x > EW3x ) & ( EW3x > EW4x ), 40, IF( ( EW2x > EW1x ) & ( EW1x > EW4x ) & ( EW4x > EW3x ), 30, IF( ( EW1x > EW3x ) & ( EW3x > EW4x ) & ( EW4x > EW2x ) | ( EW1x > EW4x ) & ( EW4x > EW2x ) & ( EW2x > EW3x ) | ( EW2x > EW3x ) & ( EW3x > EW1x ) & ( EW1x > EW4x ) | ( EW3x > EW1x ) & ( EW1x > EW2x ) & ( EW2x > EW4x ), 20, IF( ( EW1x > EW4x ) & ( EW4x > EW3x ) & ( EW3x > EW2x ) | ( EW3x > EW2x ) & ( EW2x > EW1x ) & ( EW1x > EW4x ), 10, 0 ) ) ) ) );
			EWCondition1x.Name = "EWCondition1x";
			var EWCondition2x = IF( ( ( EW4x > EW3x ) & ( EW3x > EW2x ) & ( EW2x > EW1x ) ), (FormulaData)( -50 ), IF( ( EW3x > EW4x ) & ( EW4x > EW2x ) & ( EW2x > EW1x ) | ( EW4x > EW2x ) & ( EW2x > EW3x ) & ( EW3x > EW1x ) | ( EW4x > EW3x ) & ( EW3x > EW1x ) & ( EW1x > EW2x ), (FormulaData)( -40 ), IF( ( EW3x > EW4x ) & ( EW4x > EW1x ) & ( EW1x > EW2x ), (FormulaData)( -30 ), IF( ( EW2x > EW4x ) & ( EW4x > EW3x ) & ( EW3x > EW1x ) | ( EW3x > EW2x ) & ( EW2x > EW4x ) & ( EW4x > EW1x ) | ( EW4x > EW1x ) & ( EW1x > EW3x ) & ( EW3x > EW2x ) | ( EW4x > EW2x ) & ( EW2x > EW1x ) & ( EW1x > EW3x ), (FormulaData)( -20 ), IF( ( EW2x > EW3x ) & ( EW3x > EW4x ) & ( EW4x > EW1x ) | ( EW4x > EW1x ) & ( EW1x > EW2x ) & ( EW2x > EW3x ), (FormulaData)( -10 ), 0 ) ) ) ) );
			EWCondition2x.Name = "EWCondition2x";
			// Group F's short window is periods 15, 20, 25, 30, the same spans as group A's long
			// window would reach with its second and third rungs removed. Scoring is unchanged.
			var FDCondition1x = IF( ( FD1x > FD2x ) & ( FD2x > FD3x ) & ( FD3x > FD4x ), 5, IF( ( FD1x > FD2x ) & ( FD2x > FD4x ) & ( FD4x > FD3x ) | ( FD1x > FD3x ) & ( FD3x > FD2x ) & ( FD2x > FD4x ) | ( FD2x > FD1x ) & ( FD1x > FD3x ) & ( FD3x > FD4x ), 4, IF( ( FD2x > FD1x ) & ( FD1x > FD4x ) & ( FD4x > FD3x ), 3, IF( ( FD1x > FD3x ) & ( FD3x > FD4x ) & ( FD4x > FD2x ) | ( FD1x > FD4x ) & ( FD4x > FD2x ) & ( FD2x > FD3x ) | ( FD2x > FD3x ) & ( FD3x > FD1x ) & ( FD1x > FD4x ) | ( FD3x > FD1x ) & ( FD1x > FD2x ) & ( FD2x > FD4x ), 2, IF( ( FD1x > FD4x ) & ( FD4x > FD3x ) & ( FD3x > FD2x ) | ( FD3x > FD2x ) & ( FD2x > FD1x ) & ( FD1x > FD4x ), 1, 0 ) ) ) ) );
			FDCondition1x.Name = "FDCondition1x";
			var FDCondition2x = IF( ( FD4x > FD3x ) & ( FD3x > FD2x ) & ( FD2x > FD1x ), (FormulaData)( -5 ), IF( ( FD3x > FD4x ) & ( FD4x > FD2x ) & ( FD2x > FD1x ) | ( FD4x > FD2x ) & ( FD2x > FD3x ) & ( FD3x > FD1x ) | ( FD4x > FD3x ) & ( FD3x > FD1x ) & ( FD1x > FD2x ), (FormulaData)( -4 ), IF( ( FD3x > FD4x ) & ( FD4x > FD1x ) & ( FD1x > FD2x ), (FormulaData)( -3 ), IF( ( FD2x > FD4x ) & ( FD4x > FD3x ) & ( FD3x > FD1x ) | ( FD3x > FD2x ) & ( FD2x > FD4x ) & ( FD4x > FD1x ) | ( FD4x > FD1x ) & ( FD1x > FD3x ) & ( FD3x > FD2x ) | ( FD4x > FD2x ) & ( FD2x > FD1x ) & ( FD1x > FD3x ), (FormulaData)( -2 ), IF( ( FD2x > FD3x ) & ( FD3x > FD4x ) & ( FD4x > FD1x ) | ( FD4x > FD1x ) & ( FD1x > FD2x ) & ( FD2x > FD3x ), (FormulaData)( -1 ), 0 ) ) ) ) );
			FDCondition2x.Name = "FDCondition2x";
			// Group F's long window is periods 75, 100, 125, 150.
			var FWCondition1x = IF( ( ( FW1x > FW2x ) & ( FW2x > FW3x ) & ( FW3x > FW4x ) ), 50, IF( ( FW1x > FW2x ) & ( FW2x > FW4x ) & ( FW4x > FW3x ) | ( FW1x > FW3x ) & ( FW3x > FW2x ) & ( FW2x > FW4x ) | ( FW2x > FW1x ) & ( FW1x > FW3x ) & ( FW3x > FW4x ), 40, IF( ( FW2x > FW1x ) & ( FW1x > FW4x ) & ( FW4x > FW3x ), 30, IF( ( FW1x > FW3x ) & ( FW3x > FW4x ) & ( FW4x > FW2x ) | ( FW1x > FW4x ) & ( FW4x > FW2x ) & ( FW2x > FW3x ) | ( FW2x > FW3x ) & ( FW3x > FW1x ) & ( FW1x > FW4x ) | ( FW3x > FW1x ) & ( FW1x > FW2x ) & ( FW2x > FW4x ), 20, IF( ( FW1x > FW4x ) & ( FW4x > FW3x ) & ( FW3x > FW2x ) | ( FW3x > FW2x ) & ( FW2x > FW1x ) & ( FW1x > FW4x ), 10, 0 ) ) ) ) );
			FWCondition1x.Name = "FWCondition1x";
			var FWCondition2x = IF( ( ( FW4x > FW3x ) & ( FW3x > FW2x ) & ( FW2x > FW1x ) ), (FormulaData)( -50 ), IF( ( FW3x > FW4x ) & ( FW4x > FW2x ) & ( FW2x > FW1x ) | ( FW4x > FW2x ) & ( FW2x > FW3x ) & ( FW3x > FW1x ) | ( FW4x > FW3x ) & ( FW3x > FW1x ) & ( FW1x > FW2x ), (FormulaData)( -40 ), IF( ( FW3x > FW4x ) & ( FW4x > FW1x ) & ( FW1x > FW2x ), (FormulaData)( -30 ), IF( ( FW2x > FW4x ) & ( FW4x > FW3x ) & ( FW3x > FW1x ) | ( FW3x > FW2x ) & ( FW2x > FW4x ) & ( FW4x > FW1x ) | ( FW4x > FW1x ) & ( FW1x > FW3x ) & ( FW3x > FW2x ) | ( FW4x > FW2x ) & ( FW2x > FW1x ) & ( FW1x > FW3x ), (FormulaData)( -20 ), IF( ( FW2x > FW3x ) & ( FW3x > FW4x ) & ( FW4x > FW1x ) | ( FW4x > FW1x ) & ( FW1x > FW2x ) & ( FW2x > FW3x ), (FormulaData)( -10 ), 0 ) ) ) ) );
			FWCondition2x.Name = "FWCondition2x";
			// Group G's short window is periods 20, 25, 30, 35.
			var GDCondition1x = IF( ( GD1x > GD2x ) & ( GD2x > GD3x ) & ( GD3x > GD4x ), 5, IF( ( GD1x > GD2x ) & ( GD2x > GD4x ) & ( GD4x > GD3x ) | ( GD1x > GD3x ) & ( GD3x > GD2x ) & ( GD2x > GD4x ) | ( GD2x > GD1x ) & ( GD1x > GD3x ) & ( GD3x > GD4x ), 4, IF( ( GD2x > GD1x ) & ( GD1x > GD4x ) & ( GD4x > GD3x ), 3, IF( ( GD1x > GD3x ) & ( GD3x > GD4x ) & ( GD4x > GD2x ) | ( GD1x > GD4x ) & ( GD4x > GD2x ) & ( GD2x > GD3x ) | ( GD2x > GD3x ) & ( GD3x > GD1x ) & ( GD1x > GD4x ) | ( GD3x > GD1x ) & ( GD1x > GD2x ) & ( GD2x > GD4x ), 2, IF( ( GD1x > GD4x ) & ( GD4x > GD3x ) & ( GD3x > GD2x ) | ( GD3x > GD2x ) & ( GD2x > GD1x ) & ( GD1x > GD4x ), 1, 0 ) ) ) ) );
			GDCondition1x.Name = "GDCondition1x";
			var GDCondition2x = IF( ( GD4x > GD3x ) & ( GD3x > GD2x ) & ( GD2x > GD1x ), (FormulaData)( -5 ), IF( ( GD3x > GD4x ) & ( GD4x > GD2x ) & ( GD2x > GD1x ) | ( GD4x > GD2x ) & ( GD2x > GD3x ) & ( GD3x > GD1x ) | ( GD4x > GD3x ) & ( GD3x > GD1x ) & ( GD1x > GD2x ), (FormulaData)( -4 ), IF( ( GD3x > GD4x ) & ( GD4x > GD1x ) & ( GD1x > GD2x ), (FormulaData)( -3 ), IF( ( GD2x > GD4x ) & ( GD4x > GD3x ) & ( GD3x > GD1x ) | ( GD3x > GD2x ) & ( GD2x > GD4x ) & ( GD4x > GD1x ) | ( GD4x > GD1x ) & ( GD1x > GD3x ) & ( GD3x > GD2x ) | ( GD4x > GD2x ) & ( GD2x > GD1x ) & ( GD1x > GD3x ), (FormulaData)( -2 ), IF( ( GD2x > GD3x ) & ( GD3x > GD4x ) & ( GD4x > GD1x ) | ( GD4x > GD1x ) & ( GD1x > GD2x ) & ( GD2x > GD3x ), (FormulaData)( -1 ), 0 ) ) ) ) );
			GDCondition2x.Name = "GDCondition2x";
			// Group G's long window is periods 100, 125, 150, 175.
			var GWCondition1x = IF( ( ( GW1x > GW2x ) & ( GW2x > GW3x ) & ( GW3x > GW4x ) ), 50, IF( ( GW1x > GW2x ) & ( GW2x > GW4x ) & ( GW4x > GW3x ) | ( GW1x > GW3x ) & ( GW3x > GW2x ) & ( GW2x > GW4x ) | ( GW2x > GW1x ) & ( GW1x > GW3x ) & ( GW3x > GW4x ), 40, IF( ( GW2x > GW1x ) & ( GW1x > GW4x ) & ( GW4x > GW3x ), 30, IF( ( GW1x > GW3x ) & ( GW3x > GW4x ) & ( GW4x > GW2x ) | ( GW1x > GW4x ) & ( GW4x > GW2x ) & ( GW2x > GW3x ) | ( GW2x > GW3x ) & ( GW3x > GW1x ) & ( GW1x > GW4x ) | ( GW3x > GW1x ) & ( GW1x > GW2x ) & ( GW2x > GW4x ), 20, IF( ( GW1x > GW4x ) & ( GW4x > GW3x ) & ( GW3x > GW2x ) | ( GW3x > GW2x ) & ( GW2x > GW1x ) & ( GW1x > GW4x ), 10, 0 ) ) ) ) );
			GWCondition1x.Name = "GWCondition1x";
			var GWCondition2x = IF( ( ( GW4x > GW3x ) & ( GW3x > GW2x ) & ( GW2x > GW1x ) ), (FormulaData)( -50 ), IF( ( GW3x > GW4x ) & ( GW4x > GW2x ) & ( GW2x > GW1x ) | ( GW4x > GW2x ) & ( GW2x > GW3x ) & ( GW3x > GW1x ) | ( GW4x > GW3x ) & ( GW3x > GW1x ) & ( GW1x > GW2x ), (FormulaData)( -40 ), IF( ( GW3x > GW4x ) & ( GW4x > GW1x ) & ( GW1x > GW2x ), (FormulaData)( -30 ), IF( ( GW2x > GW4x ) & ( GW4x > GW3x ) & ( GW3x > GW1x ) | ( GW3x > GW2x ) & ( GW2x > GW4x ) & ( GW4x > GW1x ) | ( GW4x > GW1x ) & ( GW1x > GW3x ) & ( GW3x > GW2x ) | ( GW4x > GW2x ) & ( GW2x > GW1x ) & ( GW1x > GW3x ), (FormulaData)( -20 ), IF( ( GW2x > GW3x ) & ( GW3x > GW4x ) & ( GW4x > GW1x ) | ( GW4x > GW1x ) & ( GW1x > GW2x ) & ( GW2x > GW3x ), (FormulaData)( -10 ), 0 ) ) ) ) );
			GWCondition2x.Name = "GWCondition2x";
			// Group H's short window is periods 25, 30, 35, 40.
			var HDCondition1x = IF( ( HD1x > HD2x ) & ( HD2x > HD3x ) & ( HD3x > HD4x ), 5, IF( ( HD1x > HD2x ) & ( HD2x > HD4x ) & ( HD4x > HD3x ) | ( HD1x > HD3x ) & ( HD3x > HD2x ) & ( HD2x > HD4x ) | ( HD2x > HD1x ) & ( HD1x > HD3x ) & ( HD3x > HD4x ), 4, IF( ( HD2x > HD1x ) & ( HD1x > HD4x ) & ( HD4x > HD3x ), 3, IF( ( HD1x > HD3x ) & ( HD3x > HD4x ) & ( HD4x > HD2x ) | ( HD1x > HD4x ) & ( HD4x > HD2x ) & ( HD2x > HD3x ) | ( HD2x > HD3x ) & ( HD3x > HD1x ) & ( HD1x > HD4x ) | ( HD3x > HD1x ) & ( HD1x > HD2x ) & ( HD2x > HD4x ), 2, IF( ( HD1x > HD4x ) & ( HD4x > HD3x ) & ( HD3x > HD2x ) | ( HD3x > HD2x ) & ( HD2x > HD1x ) & ( HD1x > HD4x ), 1, 0 ) ) ) ) );
			HDCondition1x.Name = "HDCondition1x";
			var HDCondition2x = IF( ( HD4x > HD3x ) & ( HD3x > HD2x ) & ( HD2x > HD1x ), (FormulaData)( -5 ), IF( ( HD3x > HD4x ) & ( HD4x > HD2x ) & ( HD2x > HD1x ) | ( HD4x > HD2x ) & ( HD2x > HD3x ) & ( HD3x > HD1x ) | ( HD4x > HD3x ) & ( HD3x > HD1x ) & ( HD1x > HD2x ), (FormulaData)( -4 ), IF( ( HD3x > HD4x ) & ( HD4x > HD1x ) & ( HD1x > HD2x ), (FormulaData)( -3 ), IF( ( HD2x > HD4x ) & ( HD4x > HD3x ) & ( HD3x > HD1x ) | ( HD3x > HD2x ) & ( HD2x > HD4x ) & ( HD4x > HD1x ) | ( HD4x > HD1x ) & ( HD1x > HD3x ) & ( HD3x > HD2x ) | ( HD4x > HD2x ) & ( HD2x > HD1x ) & ( HD1x > HD3x ), (FormulaData)( -2 ), IF( ( HD2x > HD3x ) & ( HD3x > HD4x ) & ( HD4x > HD1x ) | ( HD4x > HD1x ) & ( HD1x > HD2x ) & ( HD2x > HD3x ), (FormulaData)( -1 ), 0 ) ) ) ) );
			HDCondition2x.Name = "HDCondition2x";
			// Group H's long window is periods 125, 150, 175, 200.
			var HWCondition1x = IF( ( ( HW1x > HW2x ) & ( HW2x > HW3x ) & ( HW3x > HW4x ) ), 50, IF( ( HW1x > HW2x ) & ( HW2x > HW4x ) & ( HW4x > HW3x ) | ( HW1x > HW3x ) & ( HW3x > HW2x ) & ( HW2x > HW4x ) | ( HW2x > HW1x ) & ( HW1x > HW3x ) & ( HW3x > HW4x ), 40, IF( ( HW2x > HW1x ) & ( HW1x > HW4x ) & ( HW4x > HW3x ), 30, IF( ( HW1x > HW3x ) & ( HW3x > HW4x ) & ( HW4x > HW2x ) | ( HW1x > HW4x ) & ( HW4x > HW2x ) & ( HW2x > HW3x ) | ( HW2x > HW3x ) & ( HW3x > HW1x ) & ( HW1x > HW4x ) | ( HW3x > HW1x ) & ( HW1x > HW2x ) & ( HW2x > HW4x ), 20, IF( ( HW1x > HW4x ) & ( HW4x > HW3x ) & ( HW3x > HW2x ) | ( HW3x > HW2x ) & ( HW2x > HW1x ) & ( HW1x > HW4x ), 10, 0 ) ) ) ) );
			HWCondition1x.Name = "HWCondition1x";
			var HWCondition2x = IF( ( ( HW4x > HW3x ) & ( HW3x > HW2x ) & ( HW2x > HW1x ) ), (FormulaData)( -50 ), IF( ( HW3x > HW4x ) & ( HW4x > HW2x ) & ( HW2x > HW1x ) | ( HW4x > HW2x ) & ( HW2x > HW3x ) & ( HW3x > HW1x ) | ( HW4x > HW3x ) & ( HW3x > HW1x ) & ( HW1x > HW2x ), (FormulaData)( -40 ), IF( ( HW3x > HW4x ) & ( HW4x > HW1x ) & ( HW1x > HW2x ), (FormulaData)( -30 ), IF( ( HW2x > HW4x ) & ( HW4x > HW3x ) & ( HW3x > HW1x ) | ( HW3x > HW2x ) & ( HW2x > HW4x ) & ( HW4x > HW1x ) | ( HW4x > HW1x ) & ( HW1x > HW3x ) & ( HW3x > HW2x ) | ( HW4x > HW2x ) & ( HW2x > HW1x ) & ( HW1x > HW3x ), (FormulaData)( -20 ), IF( ( HW2x > HW3x ) & ( HW3x > HW4x ) & ( HW4x > HW1x ) | ( HW4x > HW1x ) & ( HW1x > HW2x ) & ( HW2x > HW3x ), (FormulaData)( -10 ), 0 ) ) ) ) );
			HWCondition2x.Name = "HWCondition2x";
			// Group I's short window is periods 30, 35, 40, 45.
			var IDCondition1x = IF( ( ID1x > ID2x ) & ( ID2x > ID3x ) & ( ID3x > ID4x ), 5, IF( ( ID1x > ID2x ) & ( ID2x > ID4x ) & ( ID4x > ID3x ) | ( ID1x > ID3x ) & ( ID3x > ID2x ) & ( ID2x > ID4x ) | ( ID2x > ID1x ) & ( ID1x > ID3x ) & ( ID3x > ID4x ), 4, IF( ( ID2x > ID1x ) & ( ID1x > ID4x ) & ( ID4x > ID3x ), 3, IF( ( ID1x > ID3x ) & ( ID3x > ID4x ) & ( ID4x > ID2x ) | ( ID1x > ID4x ) & ( ID4x > ID2x ) & ( ID2x > ID3x ) | ( ID2x > ID3x ) & ( ID3x > ID1x ) & ( ID1x > ID4x ) | ( ID3x > ID1x ) & ( ID1x > ID2x ) & ( ID2x > ID4x ), 2, IF( ( ID1x > ID4x ) & ( ID4x > ID3x ) & ( ID3x > ID2x ) | ( ID3x > ID2x ) & ( ID2x > ID1x ) & ( ID1x > ID4x ), 1, 0 ) ) ) ) );
			IDCondition1x.Name = "IDCondition1x";
			var IDCondition2x = IF( ( ID4x > ID3x ) & ( ID3x > ID2x ) & ( ID2x > ID1x ), (FormulaData)( -5 ), IF( ( ID3x > ID4x ) & ( ID4x > ID2x ) & ( ID2x > ID1x ) | ( ID4x > ID2x ) & ( ID2x > ID3x ) & ( ID3x > ID1x ) | ( ID4x > ID3x ) & ( ID3x > ID1x ) & ( ID1x > ID2x ), (FormulaData)( -4 ), IF( ( ID3x > ID4x ) & ( ID4x > ID1x ) & ( ID1x > ID2x ), (FormulaData)( -3 ), IF( ( ID2x > ID4x ) & ( ID4x > ID3x ) & ( ID3x > ID1x ) | ( ID3x > ID2x ) & ( ID2x > ID4x ) & ( ID4x > ID1x ) | ( ID4x > ID1x ) & ( ID1x > ID3x ) & ( ID3x > ID2x ) | ( ID4x > ID2x ) & ( ID2x > ID1x ) & ( ID1x > ID3x ), (FormulaData)( -2 ), IF( ( ID2x > ID3x ) & ( ID3x > ID4x ) & ( ID4x > ID1x ) | ( ID4x > ID1x ) & ( ID1x > ID2x ) & ( ID2x > ID3x ), (FormulaData)( -1 ), 0 ) ) ) ) );
			IDCondition2x.Name = "IDCondition2x";
			// Group I's long window is periods 150, 175, 200, 225.
			var IWCondition1x = IF( ( ( IW1x > IW2x ) & ( IW2x > IW3x ) & ( IW3x > IW4x ) ), 50, IF( ( IW1x > IW2x ) & ( IW2x > IW4x ) & ( IW4x > IW3x ) | ( IW1x > IW3x ) & ( IW3x > IW2x ) & ( IW2x > IW4x ) | ( IW2x > IW1x ) & ( IW1x > IW3x ) & ( IW3x > IW4x ), 40, IF( ( IW2x > IW1x ) & ( IW1x > IW4x ) & ( IW4x > IW3x ), 30, IF( ( IW1x > IW3x ) & ( IW3x > IW4x ) & ( IW4x > IW2x ) | ( IW1x > IW4x ) & ( IW4x > IW2x ) & ( IW2x > IW3x ) | ( IW2x > IW3x ) & ( IW3x > IW1x ) & ( IW1x > IW4x ) | ( IW3x > IW1x ) & ( IW1x > IW2x ) & ( IW2x > IW4x ), 20, IF( ( IW1x > IW4x ) & ( IW4x > IW3x ) & ( IW3x > IW2x ) | ( IW3x > IW2x ) & ( IW2x > IW1x ) & ( IW1x > IW4x ), 10, 0 ) ) ) ) );
			IWCondition1x.Name = "IWCondition1x";
			var IWCondition2x = IF( ( ( IW4x > IW3x ) & ( IW3x > IW2x ) & ( IW2x > IW1x ) ), (FormulaData)( -50 ), IF( ( IW3x > IW4x ) & ( IW4x > IW2x ) & ( IW2x > IW1x ) | ( IW4x > IW2x ) & ( IW2x > IW3x ) & ( IW3x > IW1x ) | ( IW4x > IW3x ) & ( IW3x > IW1x ) & ( IW1x > IW2x ), (FormulaData)( -40 ), IF( ( IW3x > IW4x ) & ( IW4x > IW1x ) & ( IW1x > IW2x ), (FormulaData)( -30 ), IF( ( IW2x > IW4x ) & ( IW4x > IW3x ) & ( IW3x > IW1x ) | ( IW3x > IW2x ) & ( IW2x > IW4x ) & ( IW4x > IW1x ) | ( IW4x > IW1x ) & ( IW1x > IW3x ) & ( IW3x > IW2x ) | ( IW4x > IW2x ) & ( IW2x > IW1x ) & ( IW1x > IW3x ), (FormulaData)( -20 ), IF( ( IW2x > IW3x ) & ( IW3x > IW4x ) & ( IW4x > IW1x ) | ( IW4x > IW1x ) & ( IW1x > IW2x ) & ( IW2x > IW3x ), (FormulaData)( -10 ), 0 ) ) ) ) );
			IWCondition2x.Name = "IWCondition2x";
			// Group J's short window is periods 35, 40, 45, 50.
			var JDCondition1x = IF( ( JD1x > JD2x ) & ( JD2x > JD3x ) & ( JD3x > JD4x ), 5, IF( ( JD1x > JD2x ) & ( JD2x > JD4x ) & ( JD4x > JD3x ) | ( JD1x > JD3x ) & ( JD3x > JD2x ) & ( JD2x > JD4x ) | ( JD2x > JD1x ) & ( JD1x > JD3x ) & ( JD3x > JD4x ), 4, IF( ( JD2x > JD1x ) & ( JD1x > JD4x ) & ( JD4x > JD3x ), 3, IF( ( JD1x > JD3x ) & ( JD3x > JD4x ) & ( JD4x > JD2x ) | ( JD1x > JD4x ) & ( JD4x > JD2x ) & ( JD2x > JD3x ) | ( JD2x > JD3x ) & ( JD3x > JD1x ) & ( JD1x > JD4x ) | ( JD3x > JD1x ) & ( JD1x > JD2x ) & ( JD2x > JD4x ), 2, IF( ( JD1x > JD4x ) & ( JD4x > JD3x ) & ( JD3x > JD2x ) | ( JD3x > JD2x ) & ( JD2x > JD1x ) & ( JD1x > JD4x ), 1, 0 ) ) ) ) );
			JDCondition1x.Name = "JDCondition1x";
			var JDCondition2x = IF( ( JD4x > JD3x ) & ( JD3x > JD2x ) & ( JD2x > JD1x ), (FormulaData)( -5 ), IF( ( JD3x > JD4x ) & ( JD4x > JD2x ) & ( JD2x > JD1x ) | ( JD4x > JD2x ) & ( JD2x > JD3x ) & ( JD3x > JD1x ) | ( JD4x > JD3x ) & ( JD3x > JD1x ) & ( JD1x > JD2x ), (FormulaData)( -4 ), IF( ( JD3x > JD4x ) & ( JD4x > JD1x ) & ( JD1x > JD2x ), (FormulaData)( -3 ), IF( ( JD2x > JD4x ) & ( JD4x > JD3x ) & ( JD3x > JD1x ) | ( JD3x > JD2x ) & ( JD2x > JD4x ) & ( JD4x > JD1x ) | ( JD4x > JD1x ) & ( JD1x > JD3x ) & ( JD3x > JD2x ) | ( JD4x > JD2x ) & ( JD2x > JD1x ) & ( JD1x > JD3x ), (FormulaData)( -2 ), IF( ( JD2x > JD3x ) & ( JD3x > JD4x ) & ( JD4x > JD1x ) | ( JD4x > JD1x ) & ( JD1x > JD2x ) & ( JD2x > JD3x ), (FormulaData)( -1 ), 0 ) ) ) ) );
			JDCondition2x.Name = "JDCondition2x";
			// Group J's long window is periods 175, 200, 225, 250, the four slowest rungs.
			var JWCondition1x = IF( ( ( JW1x > JW2x ) & ( JW2x > JW3x ) & ( JW3x > JW4x ) ), 50, IF( ( JW1x > JW2x ) & ( JW2x > JW4x ) & ( JW4x > JW3x ) | ( JW1x > JW3x ) & ( JW3x > JW2x ) & ( JW2x > JW4x ) | ( JW2x > JW1x ) & ( JW1x > JW3x ) & ( JW3x > JW4x ), 40, IF( ( JW2x > JW1x ) & ( JW1x > JW4x ) & ( JW4x > JW3x ), 30, IF( ( JW1x > JW3x ) & ( JW3x > JW4x ) & ( JW4x > JW2x ) | ( JW1x > JW4x ) & ( JW4x > JW2x ) & ( JW2x > JW3x ) | ( JW2x > JW3x ) & ( JW3x > JW1x ) & ( JW1x > JW4x ) | ( JW3x > JW1x ) & ( JW1x > JW2x ) & ( JW2x > JW4x ), 20, IF( ( JW1x > JW4x ) & ( JW4x > JW3x ) & ( JW3x > JW2x ) | ( JW3x > JW2x ) & ( JW2x > JW1x ) & ( JW1x > JW4x ), 10, 0 ) ) ) ) );
			JWCondition1x.Name = "JWCondition1x";
			// Last ordering score of the SYM1 half. The per-group totals are built from here on.
			var JWCondition2x = IF( ( ( JW4x > JW3x ) & ( JW3x > JW2x ) & ( JW2x > JW1x ) ), (FormulaData)( -50 ), IF( ( JW3x > JW4x ) & ( JW4x > JW2x ) & ( JW2x > JW1x ) | ( JW4x > JW2x ) & ( JW2x > JW3x ) & ( JW3x > JW1x ) | ( JW4x > JW3x ) & ( JW3x > JW1x ) & ( JW1x > JW2x ), (FormulaData)( -40 ), IF( ( JW3x > JW4x ) & ( JW4x > JW1x ) & ( JW1x > JW2x ), (FormulaData)( -30 ), IF( ( JW2x > JW4x ) & ( JW4x > JW3x ) & ( JW3x > JW1x ) | ( JW3x > JW2x ) & ( JW2x > JW4x ) & ( JW4x > JW1x ) | ( JW4x > JW1x ) & ( JW1x > JW3x ) & ( JW3x > JW2x ) | ( JW4x > JW2x ) & ( JW2x > JW1x ) & ( JW1x > JW3x ), (FormulaData)( -20 ), IF( ( JW2x > JW3x ) & ( JW3x > JW4x ) & ( JW4x > JW1x ) | ( JW4x > JW1x ) & ( JW1x > JW2x ) & ( JW2x > JW3x ), (FormulaData)( -10 ), 0 ) ) ) ) );
			JWCondition2x.Name = "JWCondition2x";
			var WTx = ( WCondition1x + WCondition2x );
			WTx.Name = "WTx";
			// Group A's total is its W pair (-50..50) plus its D pair (-5..5), so TTx lies in
			// -55..55. Example: a full W stack (50) with D order 1,3,2,4 (4) gives 54. A fully
			// reversed W stack (-50) with a full D stack (5) gives -45.
			var TTx = ( WCondition1x + WCondition2x + DCondition1x + DCondition2x );
			TTx.Name = "TTx";
			var BWTx = ( BWCondition1x + BWCondition2x );
			BWTx.Name = "BWTx";
			// Same per-group total for group B. Groups C to J follow on the lines below in the
			// same pattern.
			var BTTx = ( BWCondition1x + BWCondition2x + BDCondition1x + BDCondition2x );
			BTTx.Name = "BTTx";
			var CWTx = ( CWCondition1x + CWCondition2x );
			CWTx.Name = "CWTx";
			var CTTx = ( CWCondition1x + CWCondition2x + CDCondition1x + CDCondition2x );
			CTTx.Name = "CTTx";
			var DWTx = ( DWCondition1x + DWCondition2x );
			DWTx.Name = "DWTx";
			var DTTx = ( DWCondition1x + DWCondition2x + DDCondition1x + DDCondition2x );
			DTTx.Name = "DTTx";
			var EWTx = ( EWCondition1x + EWCondition2x );
			EWTx.Name = "EWTx";
			var ETTx = ( EWCondition1x + EWCondition2x + EDCondition1x + EDCondition2x );
			ETTx.Name = "ETTx";
			var FWTx = ( FWCondition1x + FWCondition2x );
			FWTx.Name = "FWTx";
			var FTTx = ( FWCondition1x + FWCondition2x + FDCondition1x + FDCondition2x );
			FTTx.Name = "FTTx";
			var GWTx = ( GWCondition1x + GWCondition2x );
			GWTx.Name = "GWTx";
			var GTTx = ( GWCondition1x + GWCondition2x + GDCondition1x + GDCondition2x );
			GTTx.Name = "GTTx";
			var HWTx = ( HWCondition1x + HWCondition2x );
			HWTx.Name = "HWTx";
			var HTTx = ( HWCondition1x + HWCondition2x + HDCondition1x + HDCondition2x );
			HTTx.Name = "HTTx";
			var IWTx = ( IWCondition1x + IWCondition2x );
			IWTx.Name = "IWTx";
			var ITTx = ( IWCondition1x + IWCondition2x + IDCondition1x + IDCondition2x );
			ITTx.Name = "ITTx";
			var JWTx = ( JWCondition1x + JWCondition2x );
			JWTx.Name = "JWTx";
			var JTTx = ( JWCondition1x + JWCondition2x + JDCondition1x + JDCondition2x );
			JTTx.Name = "JTTx";
			// Plain mean of the ten group totals, so it also lies in -55..55. Example: if groups A
			// to E each total 55 and F to J each total -5, the sum is 275 - 25 = 250 and TTTotalx
			// is 25.
			var TTTotalx = ( TTx + BTTx + CTTx + DTTx + ETTx + FTTx + GTTx + HTTx + ITTx + JTTx ) / 10;
			TTTotalx.Name = "TTTotalx";
			// One comma-separated style string gives the plotted line both its width and its
			// colour.
			TTTotalx.SetAttrs("width2,colorCyan");
			// Three-bar moving average of TTTotalx, the line the two SYM1 crossover fills near the
			// end compare against.
			var TTTotalXA = MA(TTTotalx, 3);
			TTTotalXA.Name = "TTTotalXA";
			TTTotalXA.SetAttrs("width2,ColorMagenta");
			var WTTotalx = ( WTx + BWTx + CWTx + DWTx + EWTx + FWTx + GWTx + HWTx + IWTx + JWTx ) / 10;
			WTTotalx.Name = "WTTotalx";
			// Weighted mean of the group totals, with weight 10 for group A down to 1 for group J.
			// The weights sum to 55, so dividing by 55 keeps the -55..55 range. Example: TTx = 55
			// with every other group at 0 gives 550/55 = 10, where the plain mean would give 5.5,
			// so the faster groups pull this line harder.
			var TTTotalWx = ( ( 10 * TTx ) + ( 9 * BTTx ) + ( 8 * CTTx ) + ( 7 * DTTx ) + ( 6 * ETTx ) + ( 5 * FTTx ) + ( 4 * GTTx ) + ( 3 * HTTx ) + ( 2 * ITTx ) + ( 1 * JTTx ) ) / 55;
			TTTotalWx.Name = "TTTotalWx";
			TTTotalWx.SetAttrs("width2,ColorOrange");
			var WTTotalWx = ( ( 10 * WTx ) + ( 9 * BWTx ) + ( 8 * CWTx ) + ( 7 * DWTx ) + ( 6 * EWTx ) + ( 5 * FWTx ) + ( 4 * GWTx ) + ( 3 * HWTx ) + ( 2 * IWTx ) + ( 1 * JWTx ) ) / 55;
			WTTotalWx.Name = "WTTotalWx";
			// Chart-side copy of the Pricex selector, built from the inherited OPEN, HIGH, LOW and
			// CLOSE series instead of the SYM1 fields. It reads the same TYPE1, so both halves
			// always blend price the same way.
			var Price = IF( TYPE1 == 1, OPEN, IF( TYPE1 == 2, HIGH, IF( TYPE1 == 3, LOW, IF( TYPE1 == 4, CLOSE, IF( TYPE1 == 5, ( OPEN + CLOSE ) / 2, IF( TYPE1 == 6, ( HIGH + LOW ) / 2, IF( TYPE1 == 7, ( HIGH + LOW + CLOSE ) / 3, ( OPEN + HIGH + LOW + CLOSE ) / 4 )))))));
			Price.Name = "Price";
			// Same 22-rung ladder and periods as the SYM1 half, applied to Price. The names drop
			// the x suffix but keep the rung positions, so Butt6 here pairs with Butt6x above.
			var Butt1 = BUTTERWORTHFILTER_2POLE(Price, 3);
			Butt1.Name = "Butt1";
			var Butt2 = BUTTERWORTHFILTER_2POLE(Price, 5);
			Butt2.Name = "Butt2";
			var Butt3 = BUTTERWORTHFILTER_2POLE(Price, 8);
			Butt3.Name = "Butt3";
			var Butt4 = BUTTERWORTHFILTER_2POLE(Price, 10);
			Butt4.Name = "Butt4";
			var Butt5 = BUTTERWORTHFILTER_2POLE(Price, 12);
			Butt5.Name = "Butt5";
			var Butt6 = BUTTERWORTHFILTER_2POLE(Price, 15);
			Butt6.Name = "Butt6";
			var Butt7 = BUTTERWORTHFILTER_2POLE(Price, 20);
			Butt7.Name = "Butt7";
			var Butt8 = BUTTERWORTHFILTER_2POLE(Price, 25);
			Butt8.Name = "Butt8";
			var Butt9 = BUTTERWORTHFILTER_2POLE(Price, 30);
			Butt9.Name = "Butt9";
			var Butt10 = BUTTERWORTHFILTER_2POLE(Price, 35);
			Butt10.Name = "Butt10";
			var Butt11 = BUTTERWORTHFILTER_2POLE(Price, 40);
			Butt11.Name = "Butt11";
			var Butt12 = BUTTERWORTHFILTER_2POLE(Price, 45);
			Butt12.Name = "Butt12";
			var Butt13 = BUTTERWORTHFILTER_2POLE(Price, 50);
			Butt13.Name = "Butt13";
			var Butt14 = BUTTERWORTHFILTER_2POLE(Price, 60);
			Butt14.Name = "Butt14";
			var Butt15 = BUTTERWORTHFILTER_2POLE(Price, 75);
			Butt15.Name = "Butt15";
			var Butt16 = BUTTERWORTHFILTER_2POLE(Price, 100);
			Butt16.Name = "Butt16";
			var Butt17 = BUTTERWORTHFILTER_2POLE(Price, 125);
			Butt17.Name = "Butt17";
			var Butt18 = BUTTERWORTHFILTER_2POLE(Price, 150);
			Butt18.Name = "Butt18";
			var Butt19 = BUTTERWORTHFILTER_2POLE(Price, 175);
			Butt19.Name = "Butt19";
			var Butt20 = BUTTERWORTHFILTER_2POLE(Price, 200);
			Butt20.Name = "Butt20";
			var Butt21 = BUTTERWORTHFILTER_2POLE(Price, 225);
			Butt21.Name = "Butt21";
			var Butt22 = BUTTERWORTHFILTER_2POLE(Price, 250);
			Butt22.Name = "Butt22";
			// Chart-side windows, built exactly like the SYM1 ones: group A reads rungs 1 to 4 and
			// rungs 6, 8, 11, 13, and each later group slides one rung. A change to any window
			// here has to be matched in the x block above, or the two oscillators no longer
			// measure the same spans.
			var D1 = Butt1.Clone();
			D1.Name = "D1";
			var W1 = Butt6.Clone();
			W1.Name = "W1";
			var D2 = Butt2.Clone();
			D2.Name = "D2";
			var W2 = Butt8.Clone();
			W2.Name = "W2";
			var D3 = Butt3.Clone();
			D3.Name = "D3";
			var W3 = Butt11.Clone();
			W3.Name = "W3";
			var D4 = Butt4.Clone();
			D4.Name = "D4";
			var W4 = Butt13.Clone();
			W4.Name = "W4";
			var BD1 = Butt2.Clone();
			BD1.Name = "BD1";
			var BW1 = Butt8.Clone();
			BW1.Name = "BW1";
			var BD2 = Butt3.Clone();
			BD2.Name = "BD2";
			var BW2 = Butt11.Clone();
			BW2.Name = "BW2";
			var BD3 = Butt4.Clone();
			BD3.Name = "BD3";
			var BW3 = Butt13.Clone();
			BW3.Name = "BW3";
			var BD4 = Butt5.Clone();
			BD4.Name = "BD4";
			var BW4 = Butt14.Clone();
			BW4.Name = "BW4";
			var CD1 = Butt3.Clone();
			CD1.Name = "CD1";
			var CW1 = Butt11.Clone();
			CW1.Name = "CW1";
			var CD2 = Butt4.Clone();
			CD2.Name = "CD2";
			var CW2 = Butt13.Clone();
			CW2.Name = "CW2";
			var CD3 = Butt5.Clone();
			CD3.Name = "CD3";
			var CW3 = Butt14.Clone();
			CW3.Name = "CW3";
			var CD4 = Butt6.Clone();
			CD4.Name = "CD4";
			var CW4 = Butt15.Clone();
			CW4.Name = "CW4";
			// Group D on chart prices repeats the periods 10, 12, 15, 20 and 50, 60, 75, 100.
			var DD1 = Butt4.Clone();
			DD1.Name = "DD1";
			var DW1 = Butt13.Clone();
			DW1.Name = "DW1";
			var DD2 = Butt5.Clone();
			DD2.Name = "DD2";
			var DW2 = Butt14.Clone();
			DW2.Name = "DW2";
			var DD3 = Butt6.Clone();
			DD3.Name = "DD3";
			var DW3 = Butt15.Clone();
			DW3.Name = "DW3";
			var DD4 = Butt7.Clone();
			DD4.Name = "DD4";
			var DW4 = Butt16.Clone();
			DW4.Name = "DW4";
			var ED1 = Butt5.Clone();
			ED1.Name = "ED1";
			var EW1 = Butt14.Clone();
			EW1.Name = "EW1";
			var ED2 = Butt6.Clone();
			ED2.Name = "ED2";
			var EW2 = Butt15.Clone();
			EW2.Name = "EW2";
			var ED3 = Butt7.Clone();
			ED3.Name = "ED3";
			var EW3 = Butt16.Clone();
			EW3.Name = "EW3";
			var ED4 = Butt8.Clone();
			ED4.Name = "ED4";
			var EW4 = Butt17.Clone();
			EW4.Name = "EW4";
			var FD1 = Butt6.Clone();
			FD1.Name = "FD1";
			var FW1 = Butt15.Clone();
			FW1.Name = "FW1";
			var FD2 = Butt7.Clone();
			FD2.Name = "FD2";
			var FW2 = Butt16.Clone();
			FW2.Name = "FW2";
			var FD3 = Butt8.Clone();
			FD3.Name = "FD3";
			var FW3 = Butt17.Clone();
			FW3.Name = "FW3";
			var FD4 = Butt9.Clone();
			FD4.Name = "FD4";
			var FW4 = Butt18.Clone();
			FW4.Name = "FW4";
			var GD1 = Butt7.Clone();
			GD1.Name = "GD1";
			var GW1 = Butt16.Clone();
			GW1.Name = "GW1";
			var GD2 = Butt8.Clone();
			GD2.Name = "GD2";
			var GW2 = Butt17.Clone();
			GW2.Name = "GW2";
			var GD3 = Butt9.Clone();
			GD3.Name = "GD3";
			var GW3 = Butt18.Clone();
			GW3.Name = "GW3";
			var GD4 = Butt10.Clone();
			GD4.Name = "GD4";
			var GW4 = Butt19.Clone();
			GW4.Name = "GW4";
			var HD1 = Butt8.Clone();
			HD1.Name = "HD1";
			var HW1 = Butt17.Clone();
			HW1.Name = "HW1";
			var HD2 = Butt9.Clone();
			HD2.Name = "HD2";
			var HW2 = Butt18.Clone();
			HW2.Name = "HW2";
			var HD3 = Butt10.Clone();
			HD3.Name = "HD3";
			var HW3 = Butt19.Clone();
			HW3.Name = "HW3";
			var HD4 = Butt11.Clone();
			HD4.Name = "HD4";
			var HW4 = Butt20.Clone();
			HW4.Name = "HW4";
			var ID1 = Butt9.Clone();
			ID1.Name = "ID1";
			var IW1 = Butt18.Clone();
			IW1.Name = "IW1";
			var ID2 = Butt10.Clone();
			ID2.Name = "ID2";
			var IW2 = Butt19.Clone();
			IW2.Name = "IW2";
			var ID3 = Butt11.Clone();
			ID3.Name = "ID3";
			var IW3 = Butt20.Clone();
			IW3.Name = "IW3";
			var ID4 = Butt12.Clone();
			ID4.Name = "ID4";
			var IW4 = Butt21.Clone();
			IW4.Name = "IW4";
			// Group J on chart prices. JW4 is the only reader of the 250-period Butt22.
			var JD1 = Butt10.Clone();
			JD1.Name = "JD1";
			var JW1 = Butt19.Clone();
			JW1.Name = "JW1";
			var JD2 = Butt11.Clone();
			JD2.Name = "JD2";
			var JW2 = Butt20.Clone();
			JW2.Name = "JW2";
			var JD3 = Butt12.Clone();
			JD3.Name = "JD3";
			var JW3 = Butt21.Clone();
			JW3.Name = "JW3";
			var JD4 = Butt13.Clone();
			JD4.Name = "JD4";
			var JW4 = Butt22.Clone();
			JW4.Name = "JW4";
			// Chart-side short-window score, using the same tier table as DCondition1x. The two
			// halves' scores are never added together; they are only shown side by side.
			var DCondition1 = IF( ( D1 > D2 ) & ( D2 > D3 ) & ( D3 > D4 ), 5, IF( ( D1 > D2 ) & ( D2 > D4 ) & ( D4 > D3 ) | ( D1 > D3 ) & ( D3 > D2 ) & ( D2 > D4 ) | ( D2 > D1 ) & ( D1 > D3 ) & ( D3 > D4 ), 4, IF( ( D2 > D1 ) & ( D1 > D4 ) & ( D4 > D3 ), 3, IF( ( D1 > D3 ) & ( D3 > D4 ) & ( D4 > D2 ) | ( D1 > D4 ) & ( D4 > D2 ) & ( D2 > D3 ) | ( D2 > D3 ) & ( D3 > D1 ) & ( D1 > D4 ) | ( D3 > D1 ) & ( D1 > D2 ) & ( D2 > D4 ), 2, IF( ( D1 > D4 ) & ( D4 > D3 ) & ( D3 > D2 ) | ( D3 > D2 ) & ( D2 > D1 ) & ( D1 > D4 ), 1, 0 ) ) ) ) );
			DCondition1.Name = "DCondition1";
			// Mirror for the chart's group A, with the same two stacks (2>4>1>3 and 3>1>4>2) left
			// at 0 in both tables.
			var DCondition2 = IF( ( D4 > D3 ) & ( D3 > D2 ) & ( D2 > D1 ), (FormulaData)( -5 ), IF( ( D3 > D4 ) & ( D4 > D2 ) & ( D2 > D1 ) | ( D4 > D2 ) & ( D2 > D3 ) & ( D3 > D1 ) | ( D4 > D3 ) & ( D3 > D1 ) & ( D1 > D2 ), (FormulaData)( -4 ), IF( ( D3 > D4 ) & ( D4 > D1 ) & ( D1 > D2 ), (FormulaData)( -3 ), IF( ( D2 > D4 ) & ( D4 > D3 ) & ( D3 > D1 ) | ( D3 > D2 ) & ( D2 > D4 ) & ( D4 > D1 ) | ( D4 > D1 ) & ( D1 > D3 ) & ( D3 > D2 ) | ( D4 > D2 ) & ( D2 > D1 ) & ( D1 > D3 ), (FormulaData)( -2 ), IF( ( D2 > D3 ) & ( D3 > D4 ) & ( D4 > D1 ) | ( D4 > D1 ) & ( D1 > D2 ) & ( D2 > D3 ), (FormulaData)( -1 ), 0 ) ) ) ) );
			DCondition2.Name = "DCondition2";
			// Ten-times W scoring on the chart's 15-, 25-, 40- and 50-period filters.
			var WCondition1 = IF( ( ( W1 > W2 ) & ( W2 > W3 ) & ( W3 > W4 ) ), 50, IF( ( W1 > W2 ) & ( W2 > W4 ) & ( W4 > W3 ) | ( W1 > W3 ) & ( W3 > W2 ) & ( W2 > W4 ) | ( W2 > W1 ) & ( W1 > W3 ) & ( W3 > W4 ), 40, IF( ( W2 > W1 ) & ( W1 > W4 ) & ( W4 > W3 ), 30, IF( ( W1 > W3 ) & ( W3 > W4 ) & ( W4 > W2 ) | ( W1 > W4 ) & ( W4 > W2 ) & ( W2 > W3 ) | ( W2 > W3 ) & ( W3 > W1 ) & ( W1 > W4 ) | ( W3 > W1 ) & ( W1 > W2 ) & ( W2 > W4 ), 20, IF( ( W1 > W4 ) & ( W4 > W3 ) & ( W3 > W2 ) | ( W3 > W2 ) & ( W2 > W1 ) & ( W1 > W4 ), 10, 0 ) ) ) ) );
			WCondition1.Name = "WCondition1";
			var WCondition2 = IF( ( ( W4 > W3 ) & ( W3 > W2 ) & ( W2 > W1 ) ), (FormulaData)( -50 ), IF( ( W3 > W4 ) & ( W4 > W2 ) & ( W2 > W1 ) | ( W4 > W2 ) & ( W2 > W3 ) & ( W3 > W1 ) | ( W4 > W3 ) & ( W3 > W1 ) & ( W1 > W2 ), (FormulaData)( -40 ), IF( ( W3 > W4 ) & ( W4 > W1 ) & ( W1 > W2 ), (FormulaData)( -30 ), IF( ( W2 > W4 ) & ( W4 > W3 ) & ( W3 > W1 ) | ( W3 > W2 ) & ( W2 > W4 ) & ( W4 > W1 ) | ( W4 > W1 ) & ( W1 > W3 ) & ( W3 > W2 ) | ( W4 > W2 ) & ( W2 > W1 ) & ( W1 > W3 ), (FormulaData)( -20 ), IF( ( W2 > W3 ) & ( W3 > W4 ) & ( W4 > W1 ) | ( W4 > W1 ) & ( W1 > W2 ) & ( W2 > W3 ), (FormulaData)( -10 ), 0 ) ) ) ) );
			WCondition2.Name = "WCondition2";
			var BDCondition1 = IF( ( BD1 > BD2 ) & ( BD2 > BD3 ) & ( BD3 > BD4 ), 5, IF( ( BD1 > BD2 ) & ( BD2 > BD4 ) & ( BD4 > BD3 ) | ( BD1 > BD3 ) & ( BD3 > BD2 ) & ( BD2 > BD4 ) | ( BD2 > BD1 ) & ( BD1 > BD3 ) & ( BD3 > BD4 ), 4, IF( ( BD2 > BD1 ) & ( BD1 > BD4 ) & ( BD4 > BD3 ), 3, IF( ( BD1 > BD3 ) & ( BD3 > BD4 ) & ( BD4 > BD2 ) | ( BD1 > BD4 ) & ( BD4 > BD2 ) & ( BD2 > BD3 ) | ( BD2 > BD3 ) & ( BD3 > BD1 ) & ( BD1 > BD4 ) | ( BD3 > BD1 ) & ( BD1 > BD2 ) & ( BD2 > BD4 ), 2, IF( ( BD1 > BD4 ) & ( BD4 > BD3 ) & ( BD3 > BD2 ) | ( BD3 > BD2 ) & ( BD2 > BD1 ) & ( BD1 > BD4 ), 1, 0 ) ) ) ) );
			BDCondition1.Name = "BDCondition1";
			var BDCondition2 = IF( ( BD4 > BD3 ) & ( BD3 > BD2 ) & ( BD2 > BD1 ), (FormulaData)( -5 ), IF( ( BD3 > BD4 ) & ( BD4 > BD2 ) & ( BD2 > BD1 ) | ( BD4 > BD2 ) & ( BD2 > BD3 ) & ( BD3 > BD1 ) | ( BD4 > BD3 ) & ( BD3 > BD1 ) & ( BD1 > BD2 ), (FormulaData)( -4 ), IF( ( BD3 > BD4 ) & ( BD4 > BD1 ) & ( BD1 > BD2 ), (FormulaData)( -3 ), IF( ( BD2 > BD4 ) & ( BD4 > BD3 ) & ( BD3 > BD1 ) | ( BD3 > BD2 ) & ( BD2 > BD4 ) & ( BD4 > BD1 ) | ( BD4 > BD1 ) & ( BD1 > BD3 ) & ( BD3 > BD2 ) | ( BD4 > BD2 ) & ( BD2 > BD1 ) & ( BD1 > BD3 ), (FormulaData)( -2 ), IF( ( BD2 > BD3 ) & ( BD3 > BD4 ) & ( BD4 > BD1 ) | ( BD4 > BD1 ) & ( BD1 > BD2 ) & ( BD2 > BD3 ), (FormulaData)( -1 ), 0 ) ) ) ) );
			BDCondition2.Name = "BDCondition2";
			var BWCondition1 = IF( ( ( BW1 > BW2 ) & ( BW2 > BW3 ) & ( BW3 > BW4 ) ), 50, IF( ( BW1 > BW2 ) & ( BW2 > BW4 ) & ( BW4 > BW3 ) | ( BW1 > BW3 ) & ( BW3 > BW2 ) & ( BW2 > BW4 ) | ( BW2 > BW1 ) & ( BW1 > BW3 ) & ( BW3 > BW4 ), 40, IF( ( BW2 > BW1 ) & ( BW1 > BW4 ) & ( BW4 > BW3 ), 30, IF( ( BW1 > BW3 ) & ( BW3 > BW4 ) & ( BW4 > BW2 ) | ( BW1 > BW4 ) & ( BW4 > BW2 ) & ( BW2 > BW3 ) | ( BW2 > BW3 ) & ( BW3 > BW1 ) & ( BW1 > BW4 ) | ( BW3 > BW1 ) & ( BW1 > BW2 ) & ( BW2 > BW4 ), 20, IF( ( BW1 > BW4 ) & ( BW4 > BW3 ) & ( BW3 > BW2 ) | ( BW3 > BW2 ) & ( BW2 > BW1 ) & ( BW1 > BW4 ), 10, 0 ) ) ) ) );
			BWCondition1.Name = "BWCondition1";
			var BWCondition2 = IF( ( ( BW4 > BW3 ) & ( BW3 > BW2 ) & ( BW2 > BW1 ) ), (FormulaData)( -50 ), IF( ( BW3 > BW4 ) & ( BW4 > BW2 ) & ( BW2 > BW1 ) | ( BW4 > BW2 ) & ( BW2 > BW3 ) & ( BW3 > BW1 ) | ( BW4 > BW3 ) & ( BW3 > BW1 ) & ( BW1 > BW2 ), (FormulaData)( -40 ), IF( ( BW3 > BW4 ) & ( BW4 > BW1 ) & ( BW1 > BW2 ), (FormulaData)( -30 ), IF( ( BW2 > BW4 ) & ( BW4 > BW3 ) & ( BW3 > BW1 ) | ( BW3 > BW2 ) & ( BW2 > BW4 ) & ( BW4 > BW1 ) | ( BW4 > BW1 ) & ( BW1 > BW3 ) & ( BW3 > BW2 ) | ( BW4 > BW2 ) & ( BW2 > BW1 ) & ( BW1 > BW3 ), (FormulaData)( -20 ), IF( ( BW2 > BW3 ) & ( BW3 > BW4 ) & ( BW4 > BW1 ) | ( BW4 > BW1 ) & ( BW1 > BW2 ) & ( BW2 > BW3 ), (FormulaData)( -10 ), 0 ) ) ) ) );
			BWCondition2.Name = "BWCondition2";
			var CDCondition1 = IF( ( CD1 > CD2 ) & ( CD2 > CD3 ) & ( CD3 > CD4 ), 5, IF( ( CD1 > CD2 ) & ( CD2 > CD4 ) & ( CD4 > CD3 ) | ( CD1 > CD3 ) & ( CD3 > CD2 ) & ( CD2 > CD4 ) | ( CD2 > CD1 ) & ( CD1 > CD3 ) & ( CD3 > CD4 ), 4, IF( ( CD2 > CD1 ) & ( CD1 > CD4 ) & ( CD4 > CD3 ), 3, IF( ( CD1 > CD3 ) & ( CD3 > CD4 ) & ( CD4 > CD2 ) | ( CD1 > CD4 ) & ( CD4 > CD2 ) & ( CD2 > CD3 ) | ( CD2 > CD3 ) & ( CD3 > CD1 ) & ( CD1 > CD4 ) | ( CD3 > CD1 ) & ( CD1 > CD2 ) & ( CD2 > CD4 ), 2, IF( ( CD1 > CD4 ) & ( CD4 > CD3 ) & ( CD3 > CD2 ) | ( CD3 > CD2 ) & ( CD2 > CD1 ) & ( CD1 > CD4 ), 1, 0 ) ) ) ) );
			CDCondition1.Name = "CDCondition1";
			var CDCondition2 = IF( ( CD4 > CD3 ) & ( CD3 > CD2 ) & ( CD2 > CD1 ), (FormulaData)( -5 ), IF( ( CD3 > CD4 ) & ( CD4 > CD2 ) & ( CD2 > CD1 ) | ( CD4 > CD2 ) & ( CD2 > CD3 ) & ( CD3 > CD1 ) | ( CD4 > CD3 ) & ( CD3 > CD1 ) & ( CD1 > CD2 ), (FormulaData)( -4 ), IF( ( CD3 > CD4 ) & ( CD4 > CD1 ) & ( CD1 > CD2 ), (FormulaData)( -3 ), IF( ( CD2 > CD4 ) & ( CD4 > CD3 ) & ( CD3 > CD1 ) | ( CD3 > CD2 ) & ( CD2 > CD4 ) & ( CD4 > CD1 ) | ( CD4 > CD1 ) & ( CD1 > CD3 ) & ( CD3 > CD2 ) | ( CD4 > CD2 ) & ( CD2 > CD1 ) & ( CD1 > CD3 ), (FormulaData)( -2 ), IF( ( CD2 > CD3 ) & ( CD3 > CD4 ) & ( CD4 > CD1 ) | ( CD4 > CD1 ) & ( CD1 > CD2 ) & ( CD2 > CD3 ), (FormulaData)( -1 ), 0 ) ) ) ) );
			CDCondition2.Name = "CDCondition2";
			var CWCondition1 = IF( ( ( CW1 > CW2 ) & ( CW2 > CW3 ) & ( CW3 > CW4 ) ), 50, IF( ( CW1 > CW2 ) & ( CW2 > CW4 ) & ( CW4 > CW3 ) | ( CW1 > CW3 ) & ( CW3 > CW2 ) & ( CW2 > CW4 ) | ( CW2 > CW1 ) & ( CW1 > CW3 ) & ( CW3 > CW4 ), 40, IF( ( CW2 > CW1 ) & ( CW1 > CW4 ) & ( CW4 > CW3 ), 30, IF( ( CW1 > CW3 ) & ( CW3 > CW4 ) & ( CW4 > CW2 ) | ( CW1 > CW4 ) & ( CW4 > CW2 ) & ( CW2 > CW3 ) | ( CW2 > CW3 ) & ( CW3 > CW1 ) & ( CW1 > CW4 ) | ( CW3 > CW1 ) & ( CW1 > CW2 ) & ( CW2 > CW4 ), 20, IF( ( CW1 > CW4 ) & ( CW4 > CW3 ) & ( CW3 > CW2 ) | ( CW3 > CW2 ) & ( CW2 > CW1 ) & ( CW1 > CW4 ), 10, 0 ) ) ) ) );
			CWCondition1.Name = "CWCondition1";
			var CWCondition2 = IF( ( ( CW4 > CW3 ) & ( CW3 > CW2 ) & ( CW2 > CW1 ) ), (FormulaData)( -50 ), IF( ( CW3 > CW4 ) & ( CW4 > CW2 ) & ( CW2 > CW1 ) | ( CW4 > CW2 ) & ( CW2 > CW3 ) & ( CW3 > CW1 ) | ( CW4 > CW3 ) & ( CW3 > CW1 ) & ( CW1 > CW2 ), (FormulaData)( -40 ), IF( ( CW3 > CW4 ) & ( CW4 > CW1 ) & ( CW1 > CW2 ), (FormulaData)( -30 ), IF( ( CW2 > CW4 ) & ( CW4 > CW3 ) & ( CW3 > CW1 ) | ( CW3 > CW2 ) & ( CW2 > CW4 ) & ( CW4 > CW1 ) | ( CW4 > CW1 ) & ( CW1 > CW3 ) & ( CW3 > CW2 ) | ( CW4 > CW2 ) & ( CW2 > CW1 ) & ( CW1 > CW3 ), (FormulaData)( -20 ), IF( ( CW2 > CW3 ) & ( CW3 > CW4 ) & ( CW4 > CW1 ) | ( CW4 > CW1 ) & ( CW1 > CW2 ) & ( CW2 > CW3 ), (FormulaData)( -10 ), 0 ) ) ) ) );
			CWCondition2.Name = "CWCondition2";
			// Group D on chart prices, short window 10, 12, 15, 20. Ties between any two members
			// give 0 here too.
			var DDCondition1 = IF( ( DD1 > DD2 ) & ( DD2 > DD3 ) & ( DD3 > DD4 ), 5, IF( ( DD1 > DD2 ) & ( DD2 > DD4 ) & ( DD4 > DD3 ) | ( DD1 > DD3 ) & ( DD3 > DD2 ) & ( DD2 > DD4 ) | ( DD2 > DD1 ) & ( DD1 > DD3 ) & ( DD3 > DD4 ), 4, IF( ( DD2 > DD1 ) & ( DD1 > DD4 ) & ( DD4 > DD3 ), 3, IF( ( DD1 > DD3 ) & ( DD3 > DD4 ) & ( DD4 > DD2 ) | ( DD1 > DD4 ) & ( DD4 > DD2 ) & ( DD2 > DD3 ) | ( DD2 > DD3 ) & ( DD3 > DD1 ) & ( DD1 > DD4 ) | ( DD3 > DD1 ) & ( DD1 > DD2 ) & ( DD2 > DD4 ), 2, IF( ( DD1 > DD4 ) & ( DD4 > DD3 ) & ( DD3 > DD2 ) | ( DD3 > DD2 ) & ( DD2 > DD1 ) & ( DD1 > DD4 ), 1, 0 ) ) ) ) );
			DDCondition1.Name = "DDCondition1";
			var DDCondition2 = IF( ( DD4 > DD3 ) & ( DD3 > DD2 ) & ( DD2 > DD1 ), (FormulaData)( -5 ), IF( ( DD3 > DD4 ) & ( DD4 > DD2 ) & ( DD2 > DD1 ) | ( DD4 > DD2 ) & ( DD2 > DD3 ) & ( DD3 > DD1 ) | ( DD4 > DD3 ) & ( DD3 > DD1 ) & ( DD1 > DD2 ), (FormulaData)( -4 ), IF( ( DD3 > DD4 ) & ( DD4 > DD1 ) & ( DD1 > DD2 ), (FormulaData)( -3 ), IF( ( DD2 > DD4 ) & ( DD4 > DD3 ) & ( DD3 > DD1 ) | ( DD3 > DD2 ) & ( DD2 > DD4 ) & ( DD4 > DD1 ) | ( DD4 > DD1 ) & ( DD1 > DD3 ) & ( DD3 > DD2 ) | ( DD4 > DD2 ) & ( DD2 > DD1 ) & ( DD1 > DD3 ), (FormulaData)( -2 ), IF( ( DD2 > DD3 ) & ( DD3 > DD4 ) & ( DD4 > DD1 ) | ( DD4 > DD1 ) & ( DD1 > DD2 ) & ( DD2 > DD3 ), (FormulaData)( -1 ), 0 ) ) ) ) );
			DDCondition2.Name = "DDCondition2";
			var DWCondition1 = IF( ( ( DW1 > DW2 ) & ( DW2 > DW3 ) & ( DW3 > DW4 ) ), 50, IF( ( DW1 > DW2 ) & ( DW2 > DW4 ) & ( DW4 > DW3 ) | ( DW1 > DW3 ) & ( DW3 > DW2 ) & ( DW2 > DW4 ) | ( DW2 > DW1 ) & ( DW1 > DW3 ) & ( DW3 > DW4 ), 40, IF( ( DW2 > DW1 ) & ( DW1 > DW4 ) & ( DW4 > DW3 ), 30, IF( ( DW1 > DW3 ) & ( DW3 > DW4 ) & ( DW4 > DW2 ) | ( DW1 > DW4 ) & ( DW4 > DW2 ) & ( DW2 > DW3 ) | ( DW2 > DW3 ) & ( DW3 > DW1 ) & ( DW1 > DW4 ) | ( DW3 > DW1 ) & ( DW1 > DW2 ) & ( DW2 > DW4 ), 20, IF( ( DW1 > DW4 ) & ( DW4 > DW3 ) & ( DW3 > DW2 ) | ( DW3 > DW2 ) & ( DW2 > DW1 ) & ( DW1 > DW4 ), 10, 0 ) ) ) ) );
			DWCondition1.Name = "DWCondition1";
			var DWCondition2 = IF( ( ( DW4 > DW3 ) & ( DW3 > DW2 ) & ( DW2 > DW1 ) ), (FormulaData)( -50 ), IF( ( DW3 > DW4 ) & ( DW4 > DW2 ) & ( DW2 > DW1 ) | ( DW4 > DW2 ) & ( DW2 > DW3 ) & ( DW3 > DW1 ) | ( DW4 > DW3 ) & ( DW3 > DW1 ) & ( DW1 > DW2 ), (FormulaData)( -40 ), IF( ( DW3 > DW4 ) & ( DW4 > DW1 ) & ( DW1 > DW2 ), (FormulaData)( -30 ), IF( ( DW2 > DW4 ) & ( DW4 > DW3 ) & ( DW3 > DW1 ) | ( DW3 > DW2 ) & ( DW2 > DW4 ) & ( DW4 > DW1 ) | ( DW4 > DW1 ) & ( DW1 > DW3 ) & ( DW3 > DW2 ) | ( DW4 > DW2 ) & ( DW2 > DW1 ) & ( DW1 > DW3 ), (FormulaData)( -20 ), IF( ( DW2 > DW3 ) & ( DW3 > DW4 ) & ( DW4 > DW1 ) | ( DW4 > DW1 ) & ( DW1 > DW2 ) & ( DW2 > DW3 ), (FormulaData)( -10 ), 0 ) ) ) ) );
			DWCondition2.Name = "DWCondition2";
			var EDCondition1 = IF( ( ED1 > ED2 ) & ( ED2 > ED3 ) & ( ED3 > ED4 ), 5, IF( ( ED1 > ED2 ) & ( ED2 > ED4 ) & ( ED4 > ED3 ) | ( ED1 > ED3 ) & ( ED3 > ED2 ) & ( ED2 > ED4 ) | ( ED2 > ED1 ) & ( ED1 > ED3 ) & ( ED3 > ED4 ), 4, IF( ( ED2 > ED1 ) & ( ED1 > ED4 ) & ( ED4 > ED3 ), 3, IF( ( ED1 > ED3 ) & ( ED3 > ED4 ) & ( ED4 > ED2 ) | ( ED1 > ED4 ) & ( ED4 > ED2 ) & ( ED2 > ED3 ) | ( ED2 > ED3 ) & ( ED3 > ED1 ) & ( ED1 > ED4 ) | ( ED3 > ED1 ) & ( ED1 > ED2 ) & ( ED2 > ED4 ), 2, IF( ( ED1 > ED4 ) & ( ED4 > ED3 ) & ( ED3 > ED2 ) | ( ED3 > ED2 ) & ( ED2 > ED1 ) & ( ED1 > ED4 ), 1, 0 ) ) ) ) );
			EDCondition1.Name = "EDCondition1";
			var EDCondition2 = IF( ( ED4 > ED3 ) & ( ED3 > ED2 ) & ( ED2 > ED1 ), (FormulaData)( -5 ), IF( ( ED3 > ED4 ) & ( ED4 > ED2 ) & ( ED2 > ED1 ) | ( ED4 > ED2 ) & ( ED2 > ED3 ) & ( ED3 > ED1 ) | ( ED4 > ED3 ) & ( ED3 > ED1 ) & ( ED1 > ED2 ), (FormulaData)( -4 ), IF( ( ED3 > ED4 ) & ( ED4 > ED1 ) & ( ED1 > ED2 ), (FormulaData)( -3 ), IF( ( ED2 > ED4 ) & ( ED4 > ED3 ) & ( ED3 > ED1 ) | ( ED3 > ED2 ) & ( ED2 > ED4 ) & ( ED4 > ED1 ) | ( ED4 > ED1 ) & ( ED1 > ED3 ) & ( ED3 > ED2 ) | ( ED4 > ED2 ) & ( ED2 > ED1 ) & ( ED1 > ED3 ), (FormulaData)( -2 ), IF( ( ED2 > ED3 ) & ( ED3 > ED4 ) & ( ED4 > ED1 ) | ( ED4 > ED1 ) & ( ED1 > ED2 ) & ( ED2 > ED3 ), (FormulaData)( -1 ), 0 ) ) ) ) );
			EDCondition2.Name = "EDCondition2";
			var EWCondition1 = IF( ( ( EW1 > EW2 ) & ( EW2 > EW3 ) & ( EW3 > EW4 ) ), 50, IF( ( EW1 > EW2 ) & ( EW2 > EW4 ) & ( EW4 > EW3 ) | ( EW1 > EW3 ) & ( EW3 > EW2 ) & ( EW2 > EW4 ) | ( EW2 > EW1 ) & ( EW1 > EW3 ) & ( EW3 > EW4 ), 40, IF( ( EW2 > EW1 ) & ( EW1 > EW4 ) & ( EW4 > EW3 ), 30, IF( ( EW1 > EW3 ) & ( EW3 > EW4 ) & ( EW4 > EW2 ) | ( EW1 > EW4 ) & ( EW4 > EW2 ) & ( EW2 > EW3 ) | ( EW2 > EW3 ) & ( EW3 > EW1 ) & ( EW1 > EW4 ) | ( EW3 > EW1 ) & ( EW1 > EW2 ) & ( EW2 > EW4 ), 20, IF( ( EW1 > EW4 ) & ( EW4 > EW3 ) & ( EW3 > EW2 ) | ( EW3 > EW2 ) & ( EW2 > EW1 ) & ( EW1 > EW4 ), 10, 0 ) ) ) ) );
			EWCondition1.Name = "EWCondition1";
			var EWCondition2 = IF( ( ( EW4 > EW3 ) & ( EW3 > EW2 ) & ( EW2 > EW1 ) ), (FormulaData)( -50 ), IF( ( EW3 > EW4 ) & ( EW4 > EW2 ) & ( EW2 > EW1 ) | ( EW4 > EW2 ) & ( EW2 > EW3 ) & ( EW3 > EW1 ) | ( EW4 > EW3 ) & ( EW3 > EW1 ) & ( EW1 > EW2 ), (FormulaData)( -40 ), IF( ( EW3 > EW4 ) & ( EW4 > EW1 ) & ( EW1 > EW2 ), (FormulaData)( -30 ), IF( ( EW2 > EW4 ) & ( EW4 > EW3 ) & ( EW3 > EW1 ) | ( EW3 > EW2 ) & ( EW2 > EW4 ) & ( EW4 > EW1 ) | ( EW4 > EW1 ) & ( EW1 > EW3 ) & ( EW3 > EW2 ) | ( EW4 > EW2 ) & ( EW2 > EW1 ) & ( EW1 > EW3 ), (FormulaData)( -20 ), IF( ( EW2 > EW3 ) & ( EW3 > EW4 ) & ( EW4 > EW1 ) | ( EW4 > EW1 ) & ( EW1 > EW2 ) & ( EW2 > EW3 ), (FormulaData)( -10 ), 0 ) ) ) ) );
			EWCondition2.Name = "EWCondition2";
			// Group F on chart prices, short window 15, 20, 25, 30.
			var FDCondition1 = IF( ( FD1 > FD2 ) & ( FD2 > FD3 ) & ( FD3 > FD4 ), 5, IF( ( FD1 > FD2 ) & ( FD2 > FD4 ) & ( FD4 > FD3 ) | ( FD1 > FD3 ) & ( FD3 > FD2 ) & ( FD2 > FD4 ) | ( FD2 > FD1 ) & ( FD1 > FD3 ) & ( FD3 > FD4 ), 4, IF( ( FD2 > FD1 ) & ( FD1 > FD4 ) & ( FD4 > FD3 ), 3, IF( ( FD1 > FD3 ) & ( FD3 > FD4 ) & ( FD4 > FD2 ) | ( FD1 > FD4 ) & ( FD4 > FD2 ) & ( FD2 > FD3 ) | ( FD2 > FD3 ) & ( FD3 > FD1 ) & ( FD1 > FD4 ) | ( FD3 > FD1 ) & ( FD1 > FD2 ) & ( FD2 > FD4 ), 2, IF( ( FD1 > FD4 ) & ( FD4 > FD3 ) & ( FD3 > FD2 ) | ( FD3 > FD2 ) & ( FD2 > FD1 ) & ( FD1 > FD4 ), 1, 0 ) ) ) ) );
			FDCondition1.Name = "FDCondition1";
			var FDCondition2 = IF( ( FD4 > FD3 ) & ( FD3 > FD2 ) & ( FD2 > FD1 ), (FormulaData)( -5 ), IF( ( FD3 > FD4 ) & ( FD4 > FD2 ) & ( FD2 > FD1 ) | ( FD4 > FD2 ) & ( FD2 > FD3 ) & ( FD3 > FD1 ) | ( FD4 > FD3 ) & ( FD3 > FD1 ) & ( FD1 > FD2 ), (FormulaData)( -4 ), IF( ( FD3 > FD4 ) & ( FD4 > FD1 ) & ( FD1 > FD2 ), (FormulaData)( -3 ), IF( ( FD2 > FD4 ) & ( FD4 > FD3 ) & ( FD3 > FD1 ) | ( FD3 > FD2 ) & ( FD2 > FD4 ) & ( FD4 > FD1 ) | ( FD4 > FD1 ) & ( FD1 > FD3 ) & ( FD3 > FD2 ) | ( FD4 > FD2 ) & ( FD2 > FD1 ) & ( FD1 > FD3 ), (FormulaData)( -2 ), IF( ( FD2 > FD3 ) & ( FD3 > FD4 ) & ( FD4 > FD1 ) | ( FD4 > FD1 ) & ( FD1 > FD2 ) & ( FD2 > FD3 ), (FormulaData)( -1 ), 0 ) ) ) ) );
			FDCondition2.Name = "FDCondition2";
			var FWCondition1 = IF( ( ( FW1 > FW2 ) & ( FW2 > FW3 ) & ( FW3 > FW4 ) ), 50, IF( ( FW1 > FW2 ) & ( FW2 > FW4 ) & ( FW4 > FW3 ) | ( FW1 > FW3 ) & ( FW3 > FW2 ) & ( FW2 > FW4 ) | ( FW2 > FW1 ) & ( FW1 > FW3 ) & ( FW3 > FW4 ), 40, IF( ( FW2 > FW1 ) & ( FW1 > FW4 ) & ( FW4 > FW3 ), 30, IF( ( FW1 > FW3 ) & ( FW3 > FW4 ) & ( FW4 > FW2 ) | ( FW1 > FW4 ) & ( FW4 > FW2 ) & ( FW2 > FW3 ) | ( FW2 > FW3 ) & ( FW3 > FW1 ) & ( FW1 > FW4 ) | ( FW3 > FW1 ) & ( FW1 > FW2 ) & ( FW2 > FW4 ), 20, IF( ( FW1 > FW4 ) & ( FW4 > FW3 ) & ( FW3 > FW2 ) | ( FW3 > FW2 ) & ( FW2 > FW1 ) & ( FW1 > FW4 ), 10, 0 ) ) ) ) );
			FWCondition1.Name = "FWCondition1";
			var FWCondition2 = IF( ( ( FW4 > FW3 ) & ( FW3 > FW2 ) & ( FW2 > FW1 ) ), (FormulaData)( -50 ), IF( ( FW3 > FW4 ) & ( FW4 > FW2 ) & ( FW2 > FW1 ) | ( FW4 > FW2 ) & ( FW2 > FW3 ) & ( FW3 > FW1 ) | ( FW4 > FW3 ) & ( FW3 > FW1 ) & ( FW1 > FW2 ), (FormulaData)( -40 ), IF( ( FW3 > FW4 ) & ( FW4 > FW1 ) & ( FW1 > FW2 ), (FormulaData)( -30 ), IF( ( FW2 > FW4 ) & ( FW4 > FW3 ) & ( FW3 > FW1 ) | ( FW3 > FW2 ) & ( FW2 > FW4 ) & ( FW4 > FW1 ) | ( FW4 > FW1 ) & ( FW1 > FW3 ) & ( FW3 > FW2 ) | ( FW4 > FW2 ) & ( FW2 > FW1 ) & ( FW1 > FW3 ), (FormulaData)( -20 ), IF( ( FW2 > FW3 ) & ( FW3 > FW4 ) & ( FW4 > FW1 ) | ( FW4 > FW1 ) & ( FW1 > FW2 ) & ( FW2 > FW3 ), (FormulaData)( -10 ), 0 ) ) ) ) );
			FWCondition2.Name = "FWCondition2";
			var GDCondition1 = IF( ( GD1 > GD2 ) & ( GD2 > GD3 ) & ( GD3 > GD4 ), 5, IF( ( GD1 > GD2 ) & ( GD2 > GD4 ) & ( GD4 > GD3 ) | ( GD1 > GD3 ) & ( GD3 > GD2 ) & ( GD2 > GD4 ) | ( GD2 > GD1 ) & ( GD1 > GD3 ) & ( GD3 > GD4 ), 4, IF( ( GD2 > GD1 ) & ( GD1 > GD4 ) & ( GD4 > GD3 ), 3, IF( ( GD1 > GD3 ) & ( GD3 > GD4 ) & ( GD4 > GD2 ) | ( GD1 > GD4 ) & ( GD4 > GD2 ) & ( GD2 > GD3 ) | ( GD2 > GD3 ) & ( GD3 > GD1 ) & ( GD1 > GD4 ) | ( GD3 > GD1 ) & ( GD1 > GD2 ) & ( GD2 > GD4 ), 2, IF( ( GD1 > GD4 ) & ( GD4 > GD3 ) & ( GD3 > GD2 ) | ( GD3 > GD2 ) & ( GD2 > GD1 ) & ( GD1 > GD4 ), 1, 0 ) ) ) ) );
			GDCondition1.Name = "GDCondition1";
			var GDCondition2 = IF( ( GD4 > GD3 ) & ( GD3 > GD2 ) & ( GD2 > GD1 ), (FormulaData)( -5 ), IF( ( GD3 > GD4 ) & ( GD4 > GD2 ) & ( GD2 > GD1 ) | ( GD4 > GD2 ) & ( GD2 > GD3 ) & ( GD3 > GD1 ) | ( GD4 > GD3 ) & ( GD3 > GD1 ) & ( GD1 > GD2 ), (FormulaData)( -4 ), IF( ( GD3 > GD4 ) & ( GD4 > GD1 ) & ( GD1 > GD2 ), (FormulaData)( -3 ), IF( ( GD2 > GD4 ) & ( GD4 > GD3 ) & ( GD3 > GD1 ) | ( GD3 > GD2 ) & ( GD2 > GD4 ) & ( GD4 > GD1 ) | ( GD4 > GD1 ) & ( GD1 > GD3 ) & ( GD3 > GD2 ) | ( GD4 > GD2 ) & ( GD2 > GD1 ) & ( GD1 > GD3 ), (FormulaData)( -2 ), IF( ( GD2 > GD3 ) & ( GD3 > GD4 ) & ( GD4 > GD1 ) | ( GD4 > GD1 ) & ( GD1 > GD2 ) & ( GD2 > GD3 ), (FormulaData)( -1 ), 0 ) ) ) ) );
			GDCondition2.Name = "GDCondition2";
			var GWCondition1 = IF( ( ( GW1 > GW2 ) & ( GW2 > GW3 ) & ( GW3 > GW4 ) ), 50, IF( ( GW1 > GW2 ) & ( GW2 > GW4 ) & ( GW4 > GW3 ) | ( GW1 > GW3 ) & ( GW3 > GW2 ) & ( GW2 > GW4 ) | ( GW2 > GW1 ) & ( GW1 > GW3 ) & ( GW3 > GW4 ), 40, IF( ( GW2 > GW1 ) & ( GW1 > GW4 ) & ( GW4 > GW3 ), 30, IF( ( GW1 > GW3 ) & ( GW3 > GW4 ) & ( GW4 > GW2 ) | ( GW1 > GW4 ) & ( GW4 > GW2 ) & ( GW2 > GW3 ) | ( GW2 > GW3 ) & ( GW3 > GW1 ) & ( GW1 > GW4 ) | ( GW3 > GW1 ) & ( GW1 > GW2 ) & ( GW2 > GW4 ), 20, IF( ( GW1 > GW4 ) & ( GW4 > GW3 ) & ( GW3 > GW2 ) | ( GW3 > GW2 ) & ( GW2 > GW1 ) & ( GW1 > GW4 ), 10, 0 ) ) ) ) );
			GWCondition1.Name = "GWCondition1";
			var GWCondition2 = IF( ( ( GW4 > GW3 ) & ( GW3 > GW2 ) & ( GW2 > GW1 ) ), (FormulaData)( -50 ), IF( ( GW3 > GW4 ) & ( GW4 > GW2 ) & ( GW2 > GW1 ) | ( GW4 > GW2 ) & ( GW2 > GW3 ) & ( GW3 > GW1 ) | ( GW4 > GW3 ) & ( GW3 > GW1 ) & ( GW1 > GW2 ), (FormulaData)( -40 ), IF( ( GW3 > GW4 ) & ( GW4 > GW1 ) & ( GW1 > GW2 ), (FormulaData)( -30 ), IF( ( GW2 > GW4 ) & ( GW4 > GW3 ) & ( GW3 > GW1 ) | ( GW3 > GW2 ) & ( GW2 > GW4 ) & ( GW4 > GW1 ) | ( GW4 > GW1 ) & ( GW1 > GW3 ) & ( GW3 > GW2 ) | ( GW4 > GW2 ) & ( GW2 > GW1 ) & ( GW1 > GW3 ), (FormulaData)( -20 ), IF( ( GW2 > GW3 ) & ( GW3 > GW4 ) & ( GW4 > GW1 ) | ( GW4 > GW1 ) & ( GW1 > GW2 ) & ( GW2 > GW3 ), (FormulaData)( -10 ), 0 ) ) ) ) );
			GWCondition2.Name = "GWCondition2";
			// Group H on chart prices, short window 25, 30, 35, 40.
			var HDCondition1 = IF( ( HD1 > HD2 ) & ( HD2 > HD3 ) & ( HD3 > HD4 ), 5, IF( ( HD1 > HD2 ) & ( HD2 > HD4 ) & ( HD4 > HD3 ) | ( HD1 > HD3 ) & ( HD3 > HD2 ) & ( HD2 > HD4 ) | ( HD2 > HD1 ) & ( HD1 > HD3 ) & ( HD3 > HD4 ), 4, IF( ( HD2 > HD1 ) & ( HD1 > HD4 ) & ( HD4 > HD3 ), 3, IF( ( HD1 > HD3 ) & ( HD3 > HD4 ) & ( HD4 > HD2 ) | ( HD1 > HD4 ) & ( HD4 > HD2 ) & ( HD2 > HD3 ) | ( HD2 > HD3 ) & ( HD3 > HD1 ) & ( HD1 > HD4 ) | ( HD3 > HD1 ) & ( HD1 > HD2 ) & ( HD2 > HD4 ), 2, IF( ( HD1 > HD4 ) & ( HD4 > HD3 ) & ( HD3 > HD2 ) | ( HD3 > HD2 ) & ( HD2 > HD1 ) & ( HD1 > HD4 ), 1, 0 ) ) ) ) );
			HDCondition1.Name = "HDCondition1";
			var HDCondition2 = IF( ( HD4 > HD3 ) & ( HD3 > HD2 ) & ( HD2 > HD1 ), (FormulaData)( -5 ), IF( ( HD3 > HD4 ) & ( HD4 > HD2 ) & ( HD2 > HD1 ) | ( HD4 > HD2 ) & ( HD2 > HD3 ) & ( HD3 > HD1 ) | ( HD4 > HD3 ) & ( HD3 > HD1 ) & ( HD1 > HD2 ), (FormulaData)( -4 ), IF( ( HD3 > HD4 ) & ( HD4 > HD1 ) & ( HD1 > HD2 ), (FormulaData)( -3 ), IF( ( HD2 > HD4 ) & ( HD4 > HD3 ) & ( HD3 > HD1 ) | ( HD3 > HD2 ) & ( HD2 > HD4 ) & ( HD4 > HD1 ) | ( HD4 > HD1 ) & ( HD1 > HD3 ) & ( HD3 > HD2 ) | ( HD4 > HD2 ) & ( HD2 > HD1 ) & ( HD1 > HD3 ), (FormulaData)( -2 ), IF( ( HD2 > HD3 ) & ( HD3 > HD4 ) & ( HD4 > HD1 ) | ( HD4 > HD1 ) & ( HD1 > HD2 ) & ( HD2 > HD3 ), (FormulaData)( -1 ), 0 ) ) ) ) );
			HDCondition2.Name = "HDCondition2";
			var HWCondition1 = IF( ( ( HW1 > HW2 ) & ( HW2 > HW3 ) & ( HW3 > HW4 ) ), 50, IF( ( HW1 > HW2 ) & ( HW2 > HW4 ) & ( HW4 > HW3 ) | ( HW1 > HW3 ) & ( HW3 > HW2 ) & ( HW2 > HW4 ) | ( HW2 > HW1 ) & ( HW1 > HW3 ) & ( HW3 > HW4 ), 40, IF( ( HW2 > HW1 ) & ( HW1 > HW4 ) & ( HW4 > HW3 ), 30, IF( ( HW1 > HW3 ) & ( HW3 > HW4 ) & ( HW4 > HW2 ) | ( HW1 > HW4 ) & ( HW4 > HW2 ) & ( HW2 > HW3 ) | ( HW2 > HW3 ) & ( HW3 > HW1 ) & ( HW1 > HW4 ) | ( HW3 > HW1 ) & ( HW1 > HW2 ) & ( HW2 > HW4 ), 20, IF( ( HW1 > HW4 ) & ( HW4 > HW3 ) & ( HW3 > HW2 ) | ( HW3 > HW2 ) & ( HW2 > HW1 ) & ( HW1 > HW4 ), 10, 0 ) ) ) ) );
			HWCondition1.Name = "HWCondition1";
			var HWCondition2 = IF( ( ( HW4 > HW3 ) & ( HW3 > HW2 ) & ( HW2 > HW1 ) ), (FormulaData)( -50 ), IF( ( HW3 > HW4 ) & ( HW4 > HW2 ) & ( HW2 > HW1 ) | ( HW4 > HW2 ) & ( HW2 > HW3 ) & ( HW3 > HW1 ) | ( HW4 > HW3 ) & ( HW3 > HW1 ) & ( HW1 > HW2 ), (FormulaData)( -40 ), IF( ( HW3 > HW4 ) & ( HW4 > HW1 ) & ( HW1 > HW2 ), (FormulaData)( -30 ), IF( ( HW2 > HW4 ) & ( HW4 > HW3 ) & ( HW3 > HW1 ) | ( HW3 > HW2 ) & ( HW2 > HW4 ) & ( HW4 > HW1 ) | ( HW4 > HW1 ) & ( HW1 > HW3 ) & ( HW3 > HW2 ) | ( HW4 > HW2 ) & ( HW2 > HW1 ) & ( HW1 > HW3 ), (FormulaData)( -20 ), IF( ( HW2 > HW3 ) & ( HW3 > HW4 ) & ( HW4 > HW1 ) | ( HW4 > HW1 ) & ( HW1 > HW2 ) & ( HW2 > HW3 ), (FormulaData)( -10 ), 0 ) ) ) ) );
			HWCondition2.Name = "HWCondition2";
			var IDCondition1 = IF( ( ID1 > ID2 ) & ( ID2 > ID3 ) & ( ID3 > ID4 ), 5, IF( ( ID1 > ID2 ) & ( ID2 > ID4 ) & ( ID4 > ID3 ) | ( ID1 > ID3 ) & ( ID3 > ID2 ) & ( ID2 > ID4 ) | ( ID2 > ID1 ) & ( ID1 > ID3 ) & ( ID3 > ID4 ), 4, IF( ( ID2 > ID1 ) & ( ID1 > ID4 ) & ( ID4 > ID3 ), 3, IF( ( ID1 > ID3 ) & ( ID3 > ID4 ) & ( ID4 > ID2 ) | ( ID1 > ID4 ) & ( ID4 > ID2 ) & ( ID2 > ID3 ) | ( ID2 > ID3 ) & ( ID3 > ID1 ) & ( ID1 > ID4 ) | ( ID3 > ID1 ) & ( ID1 > ID2 ) & ( ID2 > ID4 ), 2, IF( ( ID1 > ID4 ) & ( ID4 > ID3 ) & ( ID3 > ID2 ) | ( ID3 > ID2 ) & ( ID2 > ID1 ) & ( ID1 > ID4 ), 1, 0 ) ) ) ) );
			IDCondition1.Name = "IDCondition1";
			var IDCondition2 = IF( ( ID4 > ID3 ) & ( ID3 > ID2 ) & ( ID2 > ID1 ), (FormulaData)( -5 ), IF( ( ID3 > ID4 ) & ( ID4 > ID2 ) & ( ID2 > ID1 ) | ( ID4 > ID2 ) & ( ID2 > ID3 ) & ( ID3 > ID1 ) | ( ID4 > ID3 ) & ( ID3 > ID1 ) & ( ID1 > ID2 ), (FormulaData)( -4 ), IF( ( ID3 > ID4 ) & ( ID4 > ID1 ) & ( ID1 > ID2 ), (FormulaData)( -3 ), IF( ( ID2 > ID4 ) & ( ID4 > ID3 ) & ( ID3 > ID1 ) | ( ID3 > ID2 ) & ( ID2 > ID4 ) & ( ID4 > ID1 ) | ( ID4 > ID1 ) & ( ID1 > ID3 ) & ( ID3 > ID2 ) | ( ID4 > ID2 ) & ( ID2 > ID1 ) & ( ID1 > ID3 ), (FormulaData)( -2 ), IF( ( ID2 > ID3 ) & ( ID3 > ID4 ) & ( ID4 > ID1 ) | ( ID4 > ID1 ) & ( ID1 > ID2 ) & ( ID2 > ID3 ), (FormulaData)( -1 ), 0 ) ) ) ) );
			IDCondition2.Name = "IDCondition2";
			var IWCondition1 = IF( ( ( IW1 > IW2 ) & ( IW2 > IW3 ) & ( IW3 > IW4 ) ), 50, IF( ( IW1 > IW2 ) & ( IW2 > IW4 ) & ( IW4 > IW3 ) | ( IW1 > IW3 ) & ( IW3 > IW2 ) & ( IW2 > IW4 ) | ( IW2 > IW1 ) & ( IW1 > IW3 ) & ( IW3 > IW4 ), 40, IF( ( IW2 > IW1 ) & ( IW1 > IW4 ) & ( IW4 > IW3 ), 30, IF( ( IW1 > IW3 ) & ( IW3 > IW4 ) & ( IW4 > IW2 ) | ( IW1 > IW4 ) & ( IW4 > IW2 ) & ( IW2 > IW3 ) | ( IW2 > IW3 ) & ( IW3 > IW1 ) & ( IW1 > IW4 ) | ( IW3 > IW1 ) & ( IW1 > IW2 ) & ( IW2 > IW4 ), 20, IF( ( IW1 > IW4 ) & ( IW4 > IW3 ) & ( IW3 > IW2 ) | ( IW3 > IW2 ) & ( IW2 > IW1 ) & ( IW1 > IW4 ), 10, 0 ) ) ) ) );
			IWCondition1.Name = "IWCondition1";
			var IWCondition2 = IF( ( ( IW4 > IW3 ) & ( IW3 > IW2 ) & ( IW2 > IW1 ) ), (FormulaData)( -50 ), IF( ( IW3 > IW4 ) & ( IW4 > IW2 ) & ( IW2 > IW1 ) | ( IW4 > IW2 ) & ( IW2 > IW3 ) & ( IW3 > IW1 ) | ( IW4 > IW3 ) & ( IW3 > IW1 ) & ( IW1 > IW2 ), (FormulaData)( -40 ), IF( ( IW3 > IW4 ) & ( IW4 > IW1 ) & ( IW1 > IW2 ), (FormulaData)( -30 ), IF( ( IW2 > IW4 ) & ( IW4 > IW3 ) & ( IW3 > IW1 ) | ( IW3 > IW2 ) & ( IW2 > IW4 ) & ( IW4 > IW1 ) | ( IW4 > IW1 ) & ( IW1 > IW3 ) & ( IW3 > IW2 ) | ( IW4 > IW2 ) & ( IW2 > IW1 ) & ( IW1 > IW3 ), (FormulaData)( -20 ), IF( ( IW2 > IW3 ) & ( IW3 > IW4 ) & ( IW4 > IW1 ) | ( IW4 > IW1 ) & ( IW1 > IW2 ) & ( IW2 > IW3 ), (FormulaData)( -10 ), 0 ) ) ) ) );
			IWCondition2.Name = "IWCondition2";
			// Group J on chart prices, short window 35, 40, 45, 50.
			var JDCondition1 = IF( ( JD1 > JD2 ) & ( JD2 > JD3 ) & ( JD3 > JD4 ), 5, IF( ( JD1 > JD2 ) & ( JD2 > JD4 ) & ( JD4 > JD3 ) | ( JD1 > JD3 ) & ( JD3 > JD2 ) & ( JD2 > JD4 ) | ( JD2 > JD1 ) & ( JD1 > JD3 ) & ( JD3 > JD4 ), 4, IF( ( JD2 > JD1 ) & ( JD1 > JD4 ) & ( JD4 > JD3 ), 3, IF( ( JD1 > JD3 ) & ( JD3 > JD4 ) & ( JD4 > JD2 ) | ( JD1 > JD4 ) & ( JD4 > JD2 ) & ( JD2 > JD3 ) | ( JD2 > JD3 ) & ( JD3 > JD1 ) & ( JD1 > JD4 ) | ( JD3 > JD1 ) & ( JD1 > JD2 ) & ( JD2 > JD4 ), 2, IF( ( JD1 > JD4 ) & ( JD4 > JD3 ) & ( JD3 > JD2 ) | ( JD3 > JD2 ) & ( JD2 > JD1 ) & ( JD1 > JD4 ), 1, 0 ) ) ) ) );
			JDCondition1.Name = "JDCondition1";
			var JDCondition2 = IF( ( JD4 > JD3 ) & ( JD3 > JD2 ) & ( JD2 > JD1 ), (FormulaData)( -5 ), IF( ( JD3 > JD4 ) & ( JD4 > JD2 ) & ( JD2 > JD1 ) | ( JD4 > JD2 ) & ( JD2 > JD3 ) & ( JD3 > JD1 ) | ( JD4 > JD3 ) & ( JD3 > JD1 ) & ( JD1 > JD2 ), (FormulaData)( -4 ), IF( ( JD3 > JD4 ) & ( JD4 > JD1 ) & ( JD1 > JD2 ), (FormulaData)( -3 ), IF( ( JD2 > JD4 ) & ( JD4 > JD3 ) & ( JD3 > JD1 ) | ( JD3 > JD2 ) & ( JD2 > JD4 ) & ( JD4 > JD1 ) | ( JD4 > JD1 ) & ( JD1 > JD3 ) & ( JD3 > JD2 ) | ( JD4 > JD2 ) & ( JD2 > JD1 ) & ( JD1 > JD3 ), (FormulaData)( -2 ), IF( ( JD2 > JD3 ) & ( JD3 > JD4 ) & ( JD4 > JD1 ) | ( JD4 > JD1 ) & ( JD1 > JD2 ) & ( JD2 > JD3 ), (FormulaData)( -1 ), 0 ) ) ) ) );
			JDCondition2.Name = "JDCondition2";
			var JWCondition1 = IF( ( ( JW1 > JW2 ) & ( JW2 > JW3 ) & ( JW3 > JW4 ) ), 50, IF( ( JW1 > JW2 ) & ( JW2 > JW4 ) & ( JW4 > JW3 ) | ( JW1 > JW3 ) & ( JW3 > JW2 ) & ( JW2 > JW4 ) | ( JW2 > JW1 ) & ( JW1 > JW3 ) & ( JW3 > JW4 ), 40, IF( ( JW2 > JW1 ) & ( JW1 > JW4 ) & ( JW4 > JW3 ), 30, IF( ( JW1 > JW3 ) & ( JW3 > JW4 ) & ( JW4 > JW2 ) | ( JW1 > JW4 ) & ( JW4 > JW2 ) & ( JW2 > JW3 ) | ( JW2 > JW3 ) & ( JW3 > JW1 ) & ( JW1 > JW4 ) | ( JW3 > JW1 ) & ( JW1 > JW2 ) & ( JW2 > JW4 ), 20, IF( ( JW1 > JW4 ) & ( JW4 > JW3 ) & ( JW3 > JW2 ) | ( JW3 > JW2 ) & ( JW2 > JW1 ) & ( JW1 > JW4 ), 10, 0 ) ) ) ) );
			JWCondition1.Name = "JWCondition1";
			// Last chart-side ordering score, after which the chart totals mirror the SYM1 totals
			// line for line.
			var JWCondition2 = IF( ( ( JW4 > JW3 ) & ( JW3 > JW2 ) & ( JW2 > JW1 ) ), (FormulaData)( -50 ), IF( ( JW3 > JW4 ) & ( JW4 > JW2 ) & ( JW2 > JW1 ) | ( JW4 > JW2 ) & ( JW2 > JW3 ) & ( JW3 > JW1 ) | ( JW4 > JW3 ) & ( JW3 > JW1 ) & ( JW1 > JW2 ), (FormulaData)( -40 ), IF( ( JW3 > JW4 ) & ( JW4 > JW1 ) & ( JW1 > JW2 ), (FormulaData)( -30 ), IF( ( JW2 > JW4 ) & ( JW4 > JW3 ) & ( JW3 > JW1 ) | ( JW3 > JW2 ) & ( JW2 > JW4 ) & ( JW4 > JW1 ) | ( JW4 > JW1 ) & ( JW1 > JW3 ) & ( JW3 > JW2 ) | ( JW4 > JW2 ) & ( JW2 > JW1 ) & ( JW1 > JW3 ), (FormulaData)( -20 ), IF( ( JW2 > JW3 ) & ( JW3 > JW4 ) & ( JW4 > JW1 ) | ( JW4 > JW1 ) & ( JW1 > JW2 ) & ( JW2 > JW3 ), (FormulaData)( -10 ), 0 ) ) ) ) );
			JWCondition2.Name = "JWCondition2";
			var WT = ( WCondition1 + WCondition2 );
			WT.Name = "WT";
			// Chart-side total for group A, in the range -55..55 like TTx.
			var TT = ( WCondition1 + WCondition2 + DCondition1 + DCondition2 );
			TT.Name = "TT";
			var BWT = ( BWCondition1 + BWCondition2 );
			BWT.Name = "BWT";
			var BTT = ( BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2 );
			BTT.Name = "BTT";
			var CWT = ( CWCondition1 + CWCondition2 );
			CWT.Name = "CWT";
			var CTT = ( CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2 );
			CTT.Name = "CTT";
			var DWT = ( DWCondition1 + DWCondition2 );
			DWT.Name = "DWT";
			var DTT = ( DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2 );
			DTT.Name = "DTT";
			var EWT = ( EWCondition1 + EWCondition2 );
			EWT.Name = "EWT";
			var ETT = ( EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2 );
			ETT.Name = "ETT";
			var FWT = ( FWCondition1 + FWCondition2 );
			FWT.Name = "FWT";
			var FTT = ( FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2 );
			FTT.Name = "FTT";
			var GWT = ( GWCondition1 + GWCondition2 );
			GWT.Name = "GWT";
			var GTT = ( GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2 );
			GTT.Name = "GTT";
			var HWT = ( HWCondition1 + HWCondition2 );
			HWT.Name = "HWT";
			var HTT = ( HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2 );
			HTT.Name = "HTT";
			var IWT = ( IWCondition1 + IWCondition2 );
			IWT.Name = "IWT";
			var ITT = ( IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2 );
			ITT.Name = "ITT";
			var JWT = ( JWCondition1 + JWCondition2 );
			JWT.Name = "JWT";
			var JTT = ( JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2 );
			JTT.Name = "JTT";
			// Plain mean of the ten chart-side group totals, in the range -55..55.
			var TTTotal = ( TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT ) / 10;
			TTTotal.Name = "TTTotal";
			TTTotal.SetAttrs("width2,ColorBlue");
			// Three-bar moving average of TTTotal, used by the chart crossover fills and by the
			// level bands below.
			var TTTotalA = MA(TTTotal, 3);
			TTTotalA.Name = "TTTotalA";
			TTTotalA.SetAttrs("Width2,ColorRed");
			var WTTotal = ( WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT ) / 10;
			WTTotal.Name = "WTTotal";
			// Chart-side weighted mean with weights 10 to 1 over 55, matching TTTotalWx.
			var TTTotalW = ( ( 10 * TT ) + ( 9 * BTT ) + ( 8 * CTT ) + ( 7 * DTT ) + ( 6 * ETT ) + ( 5 * FTT ) + ( 4 * GTT ) + ( 3 * HTT ) + ( 2 * ITT ) + ( 1 * JTT ) ) / 55;
			TTTotalW.Name = "TTTotalW";
			TTTotalW.SetAttrs("width2,ColorBlack");
			var WTTotalW = ( ( 10 * WT ) + ( 9 * BWT ) + ( 8 * CWT ) + ( 7 * DWT ) + ( 6 * EWT ) + ( 5 * FWT ) + ( 4 * GWT ) + ( 3 * HWT ) + ( 2 * IWT ) + ( 1 * JWT ) ) / 55;
			WTTotalW.Name = "WTTotalW";
			// Fills between TTTotal and its average on bars where TTTotal is above it; the next
			// fill covers bars where it is below. On a bar where the two are equal, neither
			// condition holds and nothing is filled.
			var TTUPTREND = FILLRGN(TTTotal > TTTotalA, TTTotal, TTTotalA);
			TTUPTREND.SetAttrs("Brush#FF0000FF");
			var TTDNTREND = FILLRGN(TTTotal < TTTotalA, TTTotal, TTTotalA);
			TTDNTREND.SetAttrs("Brush#FFFF0000");
			// The same pair of crossover fills for the SYM1 line and its average, each with its
			// own brush.
			var TTxb_TTx = FILLRGN(TTTotalx > TTTotalXA, TTTotalx, TTTotalXA);
			TTxb_TTx.SetAttrs("Brush#FF00FFFF");
			var TTxs_TTTotalXA = FILLRGN(TTTotalx < TTTotalXA, TTTotalx, TTTotalXA);
			TTxs_TTTotalXA.SetAttrs("Brush#FFFF00FF");
			// Upper and lower of the chart line and its average on each bar. The positive bands
			// test Mn, so both lines must be at or above a level. The negative bands test Mx, so
			// both must be at or below it.
			var Mx = MAX(TTTotal, TTTotalA);
			Mx.Name = "Mx";
			var Mn = MIN(TTTotal, TTTotalA);
			Mn.Name = "Mn";
			// The five positive bands share one translucent brush and overlap. Example: TTTotal 35
			// with average 25 gives Mn = 25, so the 20, 10 and 0 bands fire. The strip from 20 to
			// 25 is covered three times, 10 to 20 twice, and 0 to 10 once, so shading deepens
			// nearer the lines.
			var Ms_40 = FILLRGN(Mn >= 40, Mn, 40);
			Ms_40.SetAttrs("Brush#20008000");
			var Ms_30 = FILLRGN(Mn >= 30, Mn, 30);
			Ms_30.SetAttrs("Brush#20008000");
			var Ms_20 = FILLRGN(Mn >= 20, Mn, 20);
			Ms_20.SetAttrs("Brush#20008000");
			var Ms_10 = FILLRGN(Mn >= 10, Mn, 10);
			Ms_10.SetAttrs("Brush#20008000");
			var Ms_0 = FILLRGN(Mn >= 0, Mn, 0);
			Ms_0.SetAttrs("Brush#20008000");
			// The five negative bands share a second brush and stack the same way. Example:
			// TTTotal -25 with average -32 gives Mx = -25, so the 0, -10 and -20 bands fire, and
			// the strip from -25 to -20 is covered three times.
			var Mr_0 = FILLRGN(Mx <= 0, Mx, 0);
			Mr_0.SetAttrs("Brush#208B008B");
			var Mr_10 = FILLRGN(Mx <= -10, Mx, -10);
			Mr_10.SetAttrs("Brush#208B008B");
			var Mr_20 = FILLRGN(Mx <= -20, Mx, -20);
			Mr_20.SetAttrs("Brush#208B008B");
			var Mr_30 = FILLRGN(Mx <= -30, Mx, -30);
			Mr_30.SetAttrs("Brush#208B008B");
			var Mr_40 = FILLRGN(Mx <= -40, Mx, -40);
			Mr_40.SetAttrs("Brush#208B008B");
			// The same upper and lower bound and the same ten stacked bands, computed for the SYM1
			// line and its average.
			var Mxx = MAX(TTTotalx, TTTotalXA);
			Mxx.Name = "Mxx";
			var Mnx = MIN(TTTotalx, TTTotalXA);
			Mnx.Name = "Mnx";
			// The SYM1 positive bands use the same brush and levels as the chart ones, so on a
			// shared scale the two sets overlap where both oscillators are high.
			var Msx_40 = FILLRGN(Mnx >= 40, Mnx, 40);
			Msx_40.SetAttrs("Brush#20008000");
			var Msx_30 = FILLRGN(Mnx >= 30, Mnx, 30);
			Msx_30.SetAttrs("Brush#20008000");
			var Msx_20 = FILLRGN(Mnx >= 20, Mnx, 20);
			Msx_20.SetAttrs("Brush#20008000");
			var Msx_10 = FILLRGN(Mnx >= 10, Mnx, 10);
			Msx_10.SetAttrs("Brush#20008000");
			var Msx_0 = FILLRGN(Mnx >= 0, Mnx, 0);
			Msx_0.SetAttrs("Brush#20008000");
			// The SYM1 negative bands mirror Mr_0 to Mr_40 at 0 to -40.
			var Mrx_0 = FILLRGN(Mxx <= 0, Mxx, 0);
			Mrx_0.SetAttrs("Brush#208B008B");
			var Mrx_10 = FILLRGN(Mxx <= -10, Mxx, -10);
			Mrx_10.SetAttrs("Brush#208B008B");
			var Mrx_20 = FILLRGN(Mxx <= -20, Mxx, -20);
			Mrx_20.SetAttrs("Brush#208B008B");
			var Mrx_30 = FILLRGN(Mxx <= -30, Mxx, -30);
			Mrx_30.SetAttrs("Brush#208B008B");
			var Mrx_40 = FILLRGN(Mxx <= -40, Mxx, -40);
			Mrx_40.SetAttrs("Brush#208B008B");
			// Hides the value text for the six oscillator lines. The fills are not passed here.
			SETTEXTVISIBLE(TTTotal, false);
			SETTEXTVISIBLE(TTTotalA, false);
			SETTEXTVISIBLE(TTTotalW, false);
			SETTEXTVISIBLE(TTTotalx, false);
			SETTEXTVISIBLE(TTTotalXA, false);
			SETTEXTVISIBLE(TTTotalWx, false);
			// The returned order is the three SYM1 lines, the three chart lines, the four
			// crossover fills, then ten chart bands and ten SYM1 bands, 30 series in all.
			return new FormulaPackage( new FormulaData[] { TTTotalx, TTTotalXA, TTTotalWx, TTTotal, TTTotalA, TTTotalW, TTUPTREND, TTDNTREND, TTxb_TTx, TTxs_TTTotalXA, Ms_40, Ms_30, Ms_20, Ms_10, Ms_0, Mr_0, Mr_10, Mr_20, Mr_30, Mr_40, Msx_40, Msx_30, Msx_20, Msx_10, Msx_0, Mrx_0, Mrx_10, Mrx_20, Mrx_30, Mrx_40 }, "" );
		}
		/// <summary>
		/// Short display name the formula reports.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "osc";
			}
		}
		/// <summary>
		/// The formula reports an empty description.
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
