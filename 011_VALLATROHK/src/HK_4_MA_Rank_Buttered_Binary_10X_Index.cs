/*
 * Builds a chart of twelve stacked rows from one symbol's price. Run picks a price series from the
 * symbol's bar fields and smooths it with 22 two-pole Butterworth filters, periods 3 to 250. It
 * then scores ten overlapping sets, each of four short and four long filters, by how their values
 * are ordered on each bar. Each set's total score is compared with its long-filter score, and two
 * cross-set averages are compared the same way. Each comparison picks one of two fills for a
 * two-unit row between 22 and -2, and only the 48 track and fill series of those rows are
 * returned.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula tagged with the HK user category. Its only fields are the two parameters, which Run
    /// reads but never assigns, and every series it draws is built as a local inside each Run call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_MA_Rank_Buttered_Binary_10X_Index : FormulaBase
    {
        /// <summary>
        /// Symbol whose high, low, close and open series feed every calculation in Run; the
        /// constructor registers it as a symbol-type parameter.
        /// </summary>
        public String SYM1 = "";
        /// <summary>
        /// Selects the price input in Run: 1 open, 2 high, 3 low, 4 close, 5 the open/close
        /// midpoint, 6 the high/low midpoint, 7 the mean of high, low and close, and any other
        /// value the mean of all four. It is matched with ==, so a fractional value such as 2.5
        /// falls through to the four-price mean.
        /// </summary>
        public double TYPE1;

        /// <summary>
        /// Registers the two parameters. The strings 5, 1 and 8 given for Type1 all land on cases
        /// Run handles: 5 and 1 have their own branches, and 8 reaches the final four-price branch.
        /// </summary>
        public HK_4_MA_Rank_Buttered_Binary_10X_Index()
        {
            AddParam("Type1", "5", "1", "8");
            AddParam("SYM1", "SPY", "", "", "", FormulaParamType.Symbol);
        }

        /// <summary>
        /// Display name; Description is left empty.
        /// </summary>
        public override string LongName => "Rank";
        public override string Description => "";

        /// <summary>
        /// Computes everything from the symbol's series in one pass of locals: price selection,
        /// filters, ordering scores, per-set totals, cross-set averages, then band rows. Each step
        /// uses only locals built before it, so statement order follows the data flow. Named
        /// intermediates such as Price, the ButtN filters, the conditions and the totals are not in
        /// the returned package, so changing what is drawn means editing the final array.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored on the instance before the FML calls below request the symbol's series.
            DataProvider = DP;

            // High, low, close and open of SYM1, each given a Name; they are used only to form
            // Price.
            FormulaData Sh = FML(SYM1, "H");
            Sh.Name = "SH";
            FormulaData Sl = FML(SYM1, "L");
            Sl.Name = "SL";
            FormulaData Sc = FML(SYM1, "C");
            Sc.Name = "SC";
            FormulaData So = FML(SYM1, "O");
            So.Name = "SO";

            // Nested IF chain tested in order from 1 to 7, with the final (O+H+L+C)/4 taking every
            // other value. TYPE1 is a single number, so the same branch applies to every bar.
            // Example with O=99, H=103, L=97, C=101: Type1 5 gives (99+101)/2 = 100, Type1 6 gives
            // (103+97)/2 = 100, Type1 7 gives 301/3 ≈ 100.33, and Type1 8 gives 400/4 = 100.
            FormulaData Price = (
                                    IF(TYPE1 == 1, So,
                                        (
                                            IF(
                                                TYPE1 == 2, Sh,
                                                (
                                                    IF(
                                                            TYPE1 == 3, Sl,
                                                            (
                                                                IF(TYPE1 == 4, Sc,
                                                                    (
                                                                        IF(TYPE1 == 5, (So + Sc) / 2,
                                                                            (
                                                                                IF(TYPE1 == 6, (Sh + Sl) / 2,
                                                                                    (
                                                                                        IF(TYPE1 == 7, (Sh + Sl + Sc) / 3,
                                                                                            (So + Sh + Sl + Sc) / 4
                                                                                        ))))))))))))));
            // Price is the only input to the filters, so changing TYPE1 changes every filter,
            // score and row below.
            Price.Name = "Price";
            // Twenty-two filters of the same Price with rising second arguments. Butt1 to Butt22
            // take 3, 5, 8, 10, 12, 15, 20, 25, 30, 35, 40, 45, 50, 60, 75, 100, 125, 150, 175,
            // 200, 225 and 250. The sets below pick filters by ButtN index, so changing one period
            // here changes every set that uses that index.
            FormulaData Butt1 = BUTTERWORTHFILTER_2POLE(Price, 3); Butt1.Name = "Butt1";
            FormulaData Butt2 = BUTTERWORTHFILTER_2POLE(Price, 5); Butt2.Name = "Butt2";
            FormulaData Butt3 = BUTTERWORTHFILTER_2POLE(Price, 8); Butt3.Name = "Butt3";
            FormulaData Butt4 = BUTTERWORTHFILTER_2POLE(Price, 10); Butt4.Name = "Butt4";
            FormulaData Butt5 = BUTTERWORTHFILTER_2POLE(Price, 12); Butt5.Name = "Butt5";
            FormulaData Butt6 = BUTTERWORTHFILTER_2POLE(Price, 15); Butt6.Name = "Butt6";
            FormulaData Butt7 = BUTTERWORTHFILTER_2POLE(Price, 20); Butt7.Name = "Butt7";
            FormulaData Butt8 = BUTTERWORTHFILTER_2POLE(Price, 25); Butt8.Name = "Butt8";
            FormulaData Butt9 = BUTTERWORTHFILTER_2POLE(Price, 30); Butt9.Name = "Butt9";
            FormulaData Butt10 = BUTTERWORTHFILTER_2POLE(Price, 35); Butt10.Name = "Butt10";
            FormulaData Butt11 = BUTTERWORTHFILTER_2POLE(Price, 40); Butt11.Name = "Butt11";
            FormulaData Butt12 = BUTTERWORTHFILTER_2POLE(Price, 45); Butt12.Name = "Butt12";
            FormulaData Butt13 = BUTTERWORTHFILTER_2POLE(Price, 50); Butt13.Name = "Butt13";
            FormulaData Butt14 = BUTTERWORTHFILTER_2POLE(Price, 60); Butt14.Name = "Butt14";
            FormulaData Butt15 = BUTTERWORTHFILTER_2POLE(Price, 75); Butt15.Name = "Butt15";
            FormulaData Butt16 = BUTTERWORTHFILTER_2POLE(Price, 100); Butt16.Name = "Butt16";
            FormulaData Butt17 = BUTTERWORTHFILTER_2POLE(Price, 125); Butt17.Name = "Butt17";
            FormulaData Butt18 = BUTTERWORTHFILTER_2POLE(Price, 150); Butt18.Name = "Butt18";
            FormulaData Butt19 = BUTTERWORTHFILTER_2POLE(Price, 175); Butt19.Name = "Butt19";
            FormulaData Butt20 = BUTTERWORTHFILTER_2POLE(Price, 200); Butt20.Name = "Butt20";
            FormulaData Butt21 = BUTTERWORTHFILTER_2POLE(Price, 225); Butt21.Name = "Butt21";
            FormulaData Butt22 = BUTTERWORTHFILTER_2POLE(Price, 250); Butt22.Name = "Butt22";

            // First set, with unprefixed D and W. D1 to D4 are Butt1 to Butt4 (periods 3, 5, 8,
            // 10), and W1 to W4 are Butt6, Butt8, Butt11 and Butt13 (15, 25, 40, 50). In every set
            // index 1 has the shortest period and index 4 the longest, so the top ordering score
            // below means shorter-period values sit above longer ones.
            FormulaData D1 = (Butt1.Clone()); D1.Name = "D1";
            FormulaData W1 = (Butt6.Clone()); W1.Name = "W1";
            FormulaData D2 = (Butt2.Clone()); D2.Name = "D2";
            FormulaData W2 = (Butt8.Clone()); W2.Name = "W2";
            FormulaData D3 = (Butt3.Clone()); D3.Name = "D3";
            FormulaData W3 = (Butt11.Clone()); W3.Name = "W3";
            FormulaData D4 = (Butt4.Clone()); D4.Name = "D4";
            FormulaData W4 = (Butt13.Clone()); W4.Name = "W4";
            // Set B moves along the filter list: BD uses Butt2 to Butt5 (periods 5, 8, 10, 12),
            // and BW uses Butt8, Butt11, Butt13 and Butt14 (25, 40, 50, 60).
            FormulaData BD1 = (Butt2.Clone()); BD1.Name = "BD1";
            FormulaData BW1 = (Butt8.Clone()); BW1.Name = "BW1";
            FormulaData BD2 = (Butt3.Clone()); BD2.Name = "BD2";
            FormulaData BW2 = (Butt11.Clone()); BW2.Name = "BW2";
            FormulaData BD3 = (Butt4.Clone()); BD3.Name = "BD3";
            FormulaData BW3 = (Butt13.Clone()); BW3.Name = "BW3";
            FormulaData BD4 = (Butt5.Clone()); BD4.Name = "BD4";
            FormulaData BW4 = (Butt14.Clone()); BW4.Name = "BW4";
            // Set C: CD periods 8, 10, 12, 15; CW periods 40, 50, 60, 75.
            FormulaData CD1 = (Butt3.Clone()); CD1.Name = "CD1";
            FormulaData CW1 = (Butt11.Clone()); CW1.Name = "CW1";
            FormulaData CD2 = (Butt4.Clone()); CD2.Name = "CD2";
            FormulaData CW2 = (Butt13.Clone()); CW2.Name = "CW2";
            FormulaData CD3 = (Butt5.Clone()); CD3.Name = "CD3";
            FormulaData CW3 = (Butt14.Clone()); CW3.Name = "CW3";
            FormulaData CD4 = (Butt6.Clone()); CD4.Name = "CD4";
            FormulaData CW4 = (Butt15.Clone()); CW4.Name = "CW4";
            // Set D: DD periods 10, 12, 15, 20; DW periods 50, 60, 75, 100.
            FormulaData DD1 = (Butt4.Clone()); DD1.Name = "DD1";
            FormulaData DW1 = (Butt13.Clone()); DW1.Name = "DW1";
            FormulaData DD2 = (Butt5.Clone()); DD2.Name = "DD2";
            FormulaData DW2 = (Butt14.Clone()); DW2.Name = "DW2";
            FormulaData DD3 = (Butt6.Clone()); DD3.Name = "DD3";
            FormulaData DW3 = (Butt15.Clone()); DW3.Name = "DW3";
            FormulaData DD4 = (Butt7.Clone()); DD4.Name = "DD4";
            FormulaData DW4 = (Butt16.Clone()); DW4.Name = "DW4";
            // Set E: ED periods 12, 15, 20, 25; EW periods 60, 75, 100, 125. From set D onward,
            // each next set moves both its D and W groups up by exactly one filter index.
            FormulaData ED1 = (Butt5.Clone()); ED1.Name = "ED1";
            FormulaData EW1 = (Butt14.Clone()); EW1.Name = "EW1";
            FormulaData ED2 = (Butt6.Clone()); ED2.Name = "ED2";
            FormulaData EW2 = (Butt15.Clone()); EW2.Name = "EW2";
            FormulaData ED3 = (Butt7.Clone()); ED3.Name = "ED3";
            FormulaData EW3 = (Butt16.Clone()); EW3.Name = "EW3";
            FormulaData ED4 = (Butt8.Clone()); ED4.Name = "ED4";
            FormulaData EW4 = (Butt17.Clone()); EW4.Name = "EW4";
            // Set F: FD periods 15, 20, 25, 30; FW periods 75, 100, 125, 150.
            FormulaData FD1 = (Butt6.Clone()); FD1.Name = "FD1";
            FormulaData FW1 = (Butt15.Clone()); FW1.Name = "FW1";
            FormulaData FD2 = (Butt7.Clone()); FD2.Name = "FD2";
            FormulaData FW2 = (Butt16.Clone()); FW2.Name = "FW2";
            FormulaData FD3 = (Butt8.Clone()); FD3.Name = "FD3";
            FormulaData FW3 = (Butt17.Clone()); FW3.Name = "FW3";
            FormulaData FD4 = (Butt9.Clone()); FD4.Name = "FD4";
            FormulaData FW4 = (Butt18.Clone()); FW4.Name = "FW4";
            // Set G: GD periods 20, 25, 30, 35; GW periods 100, 125, 150, 175.
            FormulaData GD1 = (Butt7.Clone()); GD1.Name = "GD1";
            FormulaData GW1 = (Butt16.Clone()); GW1.Name = "GW1";
            FormulaData GD2 = (Butt8.Clone()); GD2.Name = "GD2";
            FormulaData GW2 = (Butt17.Clone()); GW2.Name = "GW2";
            FormulaData GD3 = (Butt9.Clone()); GD3.Name = "GD3";
            FormulaData GW3 = (Butt18.Clone()); GW3.Name = "GW3";
            FormulaData GD4 = (Butt10.Clone()); GD4.Name = "GD4";
            FormulaData GW4 = (Butt19.Clone()); GW4.Name = "GW4";
            // Set H: HD periods 25, 30, 35, 40; HW periods 125, 150, 175, 200.
            FormulaData HD1 = (Butt8.Clone()); HD1.Name = "HD1";
            FormulaData HW1 = (Butt17.Clone()); HW1.Name = "HW1";
            FormulaData HD2 = (Butt9.Clone()); HD2.Name = "HD2";
            FormulaData HW2 = (Butt18.Clone()); HW2.Name = "HW2";
            FormulaData HD3 = (Butt10.Clone()); HD3.Name = "HD3";
            FormulaData HW3 = (Butt19.Clone()); HW3.Name = "HW3";
            FormulaData HD4 = (Butt11.Clone()); HD4.Name = "HD4";
            FormulaData HW4 = (Butt20.Clone()); HW4.Name = "HW4";
            // Set I: ID periods 30, 35, 40, 45; IW periods 150, 175, 200, 225.
            FormulaData ID1 = (Butt9.Clone()); ID1.Name = "ID1";
            FormulaData IW1 = (Butt18.Clone()); IW1.Name = "IW1";
            FormulaData ID2 = (Butt10.Clone()); ID2.Name = "ID2";
            FormulaData IW2 = (Butt19.Clone()); IW2.Name = "IW2";
            FormulaData ID3 = (Butt11.Clone()); ID3.Name = "ID3";
            FormulaData IW3 = (Butt20.Clone()); IW3.Name = "IW3";
            FormulaData ID4 = (Butt12.Clone()); ID4.Name = "ID4";
            FormulaData IW4 = (Butt21.Clone()); IW4.Name = "IW4";
            // Set J: JD periods 35, 40, 45, 50; JW periods 175, 200, 225, 250, with JW4 taking the
            // last filter, Butt22.
            FormulaData JD1 = (Butt10.Clone()); JD1.Name = "JD1";
            FormulaData JW1 = (Butt19.Clone()); JW1.Name = "JW1";
            FormulaData JD2 = (Butt11.Clone()); JD2.Name = "JD2";
            FormulaData JW2 = (Butt20.Clone()); JW2.Name = "JW2";
            FormulaData JD3 = (Butt12.Clone()); JD3.Name = "JD3";
            FormulaData JW3 = (Butt21.Clone()); JW3.Name = "JW3";
            FormulaData JD4 = (Butt13.Clone()); JD4.Name = "JD4";
            FormulaData JW4 = (Butt22.Clone()); JW4.Name = "JW4";
            // Scores the order of D1 to D4 on each bar. C# binds > tighter than &, and & tighter
            // than |, so each tier is an OR of full four-value chains. The chains are mutually
            // exclusive, so at most one holds on a bar. A score of 5 means D1>D2>D3>D4, and 4
            // means exactly one adjacent pair is swapped, e.g. D1>D3>D2>D4. A score of 3 means
            // D2>D1>D4>D3, 2 and 1 cover the further orders listed, and anything else gives 0. A
            // tie among the four values breaks every strict chain and gives 0.
            FormulaData DCondition1 = (IF(D1 > D2 & D2 > D3 & D3 > D4, 5, IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4, IF(D2 > D1 & D1 > D4 & D4 > D3, 3, IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2, IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1, 0)))))); DCondition1.Name = "DCondition1";
            // Negative mirror of DCondition1, running from -5 for D4>D3>D2>D1 up to -1. Its eleven
            // orders never overlap DCondition1's eleven, so at most one of the pair is nonzero on
            // a bar. The two remaining strict orders, D2>D4>D1>D3 and D3>D1>D4>D2, leave both at
            // 0. The pair's sum is therefore one score from -5 to 5.
            FormulaData DCondition2 = (IF(D4 > D3 & D3 > D2 & D2 > D1, -5, IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4, IF(D3 > D4 & D4 > D1 & D1 > D2, -3, IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2, IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1, 0)))))); DCondition2.Name = "DCondition2";
            // Same chains as DCondition1 applied to W1 to W4, with every score multiplied by ten
            // (50 down to 10). In TT the long group can therefore move the total ten times as far
            // as the short group.
            FormulaData WCondition1 = (IF(W1 > W2 & W2 > W3 & W3 > W4, 50, IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40, IF(W2 > W1 & W1 > W4 & W4 > W3, 30, IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20, IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10, 0)))))); WCondition1.Name = "WCondition1";
            // Negative mirror for W1 to W4, from -50 up to -10. WCondition1 + WCondition2 ranges
            // over -50 to 50 in steps of 10.
            FormulaData WCondition2 = (IF(W4 > W3 & W3 > W2 & W2 > W1, -50, IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40, IF(W3 > W4 & W4 > W1 & W1 > W2, -30, IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20, IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10, 0)))))); WCondition2.Name = "WCondition2";
            // Sets B to J repeat the same four formulas on their own D and W groups with identical
            // tier scores. A change to the tiers has to be made in all forty lines for the sets to
            // stay comparable.
            FormulaData BDCondition1 = (IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5, IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4, IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3, IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2, IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1, 0)))))); BDCondition1.Name = "BDCondition1";
            FormulaData BDCondition2 = (IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5, IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4, IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3, IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2, IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1, 0)))))); BDCondition2.Name = "BDCondition2";
            FormulaData BWCondition1 = (IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50, IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40, IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30, IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20, IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10, 0)))))); BWCondition1.Name = "BWCondition1";
            FormulaData BWCondition2 = (IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50, IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40, IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30, IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20, IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10, 0)))))); BWCondition2.Name = "BWCondition2";
            FormulaData CDCondition1 = (IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5, IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4, IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3, IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2, IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1, 0)))))); CDCondition1.Name = "CDCondition1";
            FormulaData CDCondition2 = (IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5, IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4, IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3, IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2, IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1, 0)))))); CDCondition2.Name = "CDCondition2";
            FormulaData CWCondition1 = (IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50, IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40, IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30, IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20, IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10, 0)))))); CWCondition1.Name = "CWCondition1";
            FormulaData CWCondition2 = (IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50, IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40, IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30, IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20, IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10, 0)))))); CWCondition2.Name = "CWCondition2";
            FormulaData DDCondition1 = (IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5, IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4, IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3, IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2, IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1, 0)))))); DDCondition1.Name = "DDCondition1";
            FormulaData DDCondition2 = (IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5, IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4, IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3, IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2, IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1, 0)))))); DDCondition2.Name = "DDCondition2";
            FormulaData DWCondition1 = (IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50, IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40, IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30, IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20, IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10, 0)))))); DWCondition1.Name = "DWCondition1";
            FormulaData DWCondition2 = (IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50, IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40, IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30, IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20, IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10, 0)))))); DWCondition2.Name = "DWCondition2";
            FormulaData EDCondition1 = (IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5, IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4, IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3, IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2, IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1, 0)))))); EDCondition1.Name = "EDCondition1";
            FormulaData EDCondition2 = (IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5, IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4, IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3, IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2, IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1, 0)))))); EDCondition2.Name = "EDCondition2";
            FormulaData EWCondition1 = (IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50, IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40, IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30, IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20, IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10, 0)))))); EWCondition1.Name = "EWCondition1";
            FormulaData EWCondition2 = (IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50, IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40, IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30, IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20, IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10, 0)))))); EWCondition2.Name = "EWCondition2";
            FormulaData FDCondition1 = (IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5, IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4, IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3, IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2, IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1, 0)))))); FDCondition1.Name = "FDCondition1";
            FormulaData FDCondition2 = (IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5, IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4, IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3, IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2, IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1, 0)))))); FDCondition2.Name = "FDCondition2";
            FormulaData FWCondition1 = (IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50, IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40, IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30, IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20, IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10, 0)))))); FWCondition1.Name = "FWCondition1";
            FormulaData FWCondition2 = (IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50, IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40, IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30, IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20, IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10, 0)))))); FWCondition2.Name = "FWCondition2";
            // Set G scores use the same tiers; GTT and GWT drive row BR4.
            FormulaData GDCondition1 = (IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5, IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4, IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3, IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2, IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1, 0)))))); GDCondition1.Name = "GDCondition1";
            FormulaData GDCondition2 = (IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5, IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4, IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3, IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2, IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1, 0)))))); GDCondition2.Name = "GDCondition2";
            FormulaData GWCondition1 = (IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50, IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40, IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30, IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20, IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10, 0)))))); GWCondition1.Name = "GWCondition1";
            FormulaData GWCondition2 = (IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50, IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40, IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30, IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20, IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10, 0)))))); GWCondition2.Name = "GWCondition2";
            FormulaData HDCondition1 = (IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5, IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4, IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3, IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2, IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1, 0)))))); HDCondition1.Name = "HDCondition1";
            FormulaData HDCondition2 = (IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5, IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4, IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3, IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2, IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1, 0)))))); HDCondition2.Name = "HDCondition2";
            FormulaData HWCondition1 = (IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50, IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40, IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30, IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20, IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10, 0)))))); HWCondition1.Name = "HWCondition1";
            FormulaData HWCondition2 = (IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50, IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40, IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30, IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20, IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10, 0)))))); HWCondition2.Name = "HWCondition2";
            FormulaData IDCondition1 = (IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5, IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4, IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3, IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2, IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1, 0)))))); IDCondition1.Name = "IDCondition1";
            FormulaData IDCondition2 = (IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5, IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4, IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3, IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2, IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1, 0)))))); IDCondition2.Name = "IDCondition2";
            FormulaData IWCondition1 = (IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50, IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40, IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30, IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20, IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10, 0)))))); IWCondition1.Name = "IWCondition1";
            FormulaData IWCondition2 = (IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50, IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40, IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30, IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20, IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10, 0)))))); IWCondition2.Name = "IWCondition2";
            // Set J scores its longest filters; JTT and JWT drive the top row, BR1.
            FormulaData JDCondition1 = (IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5, IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4, IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3, IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2, IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1, 0)))))); JDCondition1.Name = "JDCondition1";
            FormulaData JDCondition2 = (IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5, IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4, IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3, IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2, IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1, 0)))))); JDCondition2.Name = "JDCondition2";
            FormulaData JWCondition1 = (IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50, IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40, IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30, IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20, IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10, 0)))))); JWCondition1.Name = "JWCondition1";
            FormulaData JWCondition2 = (IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50, IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40, IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30, IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20, IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10, 0)))))); JWCondition2.Name = "JWCondition2";


            // Long-group score of the first set, from -50 to 50.
            FormulaData WT = (WCondition1 + WCondition2); WT.Name = "WT";
            // Short plus long score, from -55 to 55. TT contains WT, so TT - WT equals DCondition1
            // + DCondition2, and TT >= WT holds on exactly the bars where the short-group score is
            // zero or positive. Example: D1>D3>D2>D4 gives 4 and W4>W3>W2>W1 gives -50, so WT =
            // -50, TT = -46 and TT >= WT.
            FormulaData TT = (DCondition1 + DCondition2 + WCondition1 + WCondition2); TT.Name = "TT";
            // Sets B to J build the same pair, and the same identity holds for each: xTT - xWT is
            // that set's D score, so every row comparison below follows the sign of one set's
            // short-group score.
            FormulaData BWT = (BWCondition1 + BWCondition2); BWT.Name = "BWT";
            FormulaData BTT = (BDCondition1 + BDCondition2 + BWCondition1 + BWCondition2); BTT.Name = "BTT";
            FormulaData CWT = (CWCondition1 + CWCondition2); CWT.Name = "CWT";
            FormulaData CTT = (CDCondition1 + CDCondition2 + CWCondition1 + CWCondition2); CTT.Name = "CTT";
            FormulaData DWT = (DWCondition1 + DWCondition2); DWT.Name = "DWT";
            FormulaData DTT = (DDCondition1 + DDCondition2 + DWCondition1 + DWCondition2); DTT.Name = "DTT";
            FormulaData EWT = (EWCondition1 + EWCondition2); EWT.Name = "EWT";
            FormulaData ETT = (EDCondition1 + EDCondition2 + EWCondition1 + EWCondition2); ETT.Name = "ETT";
            FormulaData FWT = (FWCondition1 + FWCondition2); FWT.Name = "FWT";
            FormulaData FTT = (FDCondition1 + FDCondition2 + FWCondition1 + FWCondition2); FTT.Name = "FTT";
            FormulaData GWT = (GWCondition1 + GWCondition2); GWT.Name = "GWT";
            FormulaData GTT = (GDCondition1 + GDCondition2 + GWCondition1 + GWCondition2); GTT.Name = "GTT";
            FormulaData HWT = (HWCondition1 + HWCondition2); HWT.Name = "HWT";
            FormulaData HTT = (HDCondition1 + HDCondition2 + HWCondition1 + HWCondition2); HTT.Name = "HTT";
            FormulaData IWT = (IWCondition1 + IWCondition2); IWT.Name = "IWT";
            FormulaData ITT = (IDCondition1 + IDCondition2 + IWCondition1 + IWCondition2); ITT.Name = "ITT";
            FormulaData JWT = (JWCondition1 + JWCondition2); JWT.Name = "JWT";
            FormulaData JTT = (JDCondition1 + JDCondition2 + JWCondition1 + JWCondition2); JTT.Name = "JTT";


            // Plain mean of the ten totals, from -55 to 55. TTTotal - WTTotal is the sum of the
            // ten D scores divided by 10, so row BR11 follows the sign of that sum. For example, D
            // scores of 5 in three sets and -2 in the other seven sum to 15 - 14 = 1, which gives
            // TTTotal >= WTTotal.
            FormulaData TTTotal = ((TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10); TTTotal.Name = "TTTotal";
            // Mean of the ten long-group scores alone, from -50 to 50.
            FormulaData WTTotal = ((WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10); WTTotal.Name = "WTTotal";
            // Weighted mean with weight 1 for the first set rising to 10 for set J. Dividing by 55
            // = 1+2+…+10 means equal totals in every set return that same value. Example: JTT = 55
            // with every other total 0 gives 550/55 = 10. Sets built from longer filters weigh
            // more.
            FormulaData TTTotalW = ((TT + (2 * BTT) + (3 * CTT) + (4 * DTT) + (5 * ETT) + (6 * FTT) + (7 * GTT) + (8 * HTT) + (9 * ITT) + (10 * JTT)) / 55); TTTotalW.Name = "TTTotalW";
            // Matching weighted mean of long-group scores. Its gap to TTTotalW is the weighted
            // D-score sum over 55, which decides row BR12.
            FormulaData WTTotalW = ((WT + (2 * BWT) + (3 * CWT) + (4 * DWT) + (5 * EWT) + (6 * FWT) + (7 * GWT) + (8 * HWT) + (9 * IWT) + (10 * JWT)) / 55); WTTotalW.Name = "WTTotalW";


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
            FormulaData A12 = IF(TTTotalW >= WTTotalW, 1, 0); A12.Name = "A12";


            // Row geometry: width is the number of equal rows fitted between lowest and highest.
            FormulaData width = 12; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 24; highest.Name = "highest"; // 12*2 = 24
            // (24 - 0) / 12 = 2, the height of each row.
            FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth: band1 = 22, band2 = 20, and in general bandN = 24
            // - 2N.
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1";
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2";
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3";
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4";
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5";
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6";
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7";
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8";
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9";
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10";
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11";
            // band12 = 0 equals lowest. band13 = -2 lies one row below it and forms the bottom
            // edge of row BR12, so the twelve rows span 22 down to -2.
            FormulaData band12 = (band11 - BandWidth); band12.Name = "band12";
            FormulaData band13 = (band12 - BandWidth); band13.Name = "band13";
            (band13 - BandWidth).Name = "band14";

            // Row BR1, between band1 (22) and band2 (20), shows set J. When JTT >= JWT, Track1
            // takes the upper edge and Track2 the lower; otherwise the two swap. Both tracks stay
            // on the same two levels, so the row keeps its height and only which series lies on
            // top changes.
            FormulaData BR1Track1 = IF(JTT >= JWT, band1, band2); BR1Track1.Name = "track1_BR1"; BR1Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR1Track2 = IF(JTT >= JWT, band2, band1); BR1Track2.Name = "track2_BR1"; BR1Track2.SetAttrs("Width2,ColorBlack");
            // Turns text visibility off for both track lines, as every row does.
            SETTEXTVISIBLE(BR1Track1, false); SETTEXTVISIBLE(BR1Track2, false);
            // Two fills over the same tracks with complementary conditions, >= and <, so on each
            // bar with numeric totals exactly one condition is true and the row takes that fill's
            // brush. In every row the first brush belongs to the >= case.
            FormulaData BR1TrackFill = FILLRGN((JTT >= JWT), BR1Track1, BR1Track2);
            BR1TrackFill.SetAttrs("Brush#FF0000FF");
            FormulaData BR1TrackFill2 = FILLRGN((JTT < JWT), BR1Track1, BR1Track2);
            BR1TrackFill2.SetAttrs("Brush#FFFF0000");

            FormulaData BR2Track1 = IF(ITT >= IWT, band2, band3); BR2Track1.Name = "track1_BR2"; BR2Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR2Track2 = IF(ITT >= IWT, band3, band2); BR2Track2.Name = "track2_BR2"; BR2Track2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BR2Track1, false); SETTEXTVISIBLE(BR2Track2, false);
            FormulaData BR2TrackFill = FILLRGN((ITT >= IWT), BR2Track1, BR2Track2);
            BR2TrackFill.SetAttrs("Brush#FF0000FF");
            FormulaData BR2TrackFill2 = FILLRGN((ITT < IWT), BR2Track1, BR2Track2);
            BR2TrackFill2.SetAttrs("Brush#FFFF0000");

            // Row BR3, from band3 (18) to band4 (16), shows set H.
            FormulaData BR3Track1 = IF(HTT >= HWT, band3, band4); BR3Track1.Name = "track1_BR3"; BR3Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR3Track2 = IF(HTT >= HWT, band4, band3); BR3Track2.Name = "track2_BR3"; BR3Track2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BR3Track1, false); SETTEXTVISIBLE(BR3Track2, false);
            FormulaData BR3TrackFill = FILLRGN((HTT >= HWT), BR3Track1, BR3Track2);
            BR3TrackFill.SetAttrs("Brush#FF0000FF");
            FormulaData BR3TrackFill2 = FILLRGN((HTT < HWT), BR3Track1, BR3Track2);
            BR3TrackFill2.SetAttrs("Brush#FFFF0000");

            // Row BR4, from band4 (16) to band5 (14), shows set G.
            FormulaData BR4Track1 = IF(GTT >= GWT, band4, band5); BR4Track1.Name = "track1_BR4"; BR4Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR4Track2 = IF(GTT >= GWT, band5, band4); BR4Track2.Name = "track2_BR4"; BR4Track2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BR4Track1, false); SETTEXTVISIBLE(BR4Track2, false);
            FormulaData BR4TrackFill = FILLRGN((GTT >= GWT), BR4Track1, BR4Track2);
            BR4TrackFill.SetAttrs("Brush#FF0000FF");
            FormulaData BR4TrackFill2 = FILLRGN((GTT < GWT), BR4Track1, BR4Track2);
            BR4TrackFill2.SetAttrs("Brush#FFFF0000");

            // Row BR5, from band5 (14) to band6 (12), shows set F; rows BR1 to BR5 share one pair
            // of brush strings.
            FormulaData BR5Track1 = IF(FTT >= FWT, band5, band6); BR5Track1.Name = "track1_BR5"; BR5Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR5Track2 = IF(FTT >= FWT, band6, band5); BR5Track2.Name = "track2_BR5"; BR5Track2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BR5Track1, false); SETTEXTVISIBLE(BR5Track2, false);
            FormulaData BR5TrackFill = FILLRGN((FTT >= FWT), BR5Track1, BR5Track2);
            BR5TrackFill.SetAttrs("Brush#FF0000FF");
            FormulaData BR5TrackFill2 = FILLRGN((FTT < FWT), BR5Track1, BR5Track2);
            BR5TrackFill2.SetAttrs("Brush#FFFF0000");

            // Row BR6, from band6 (12) to band7 (10), shows set E; rows BR6 to BR10 use a second
            // pair of brush strings.
            FormulaData BR6Track1 = IF(ETT >= EWT, band6, band7); BR6Track1.Name = "track1_BR6"; BR6Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR6Track2 = IF(ETT >= EWT, band7, band6); BR6Track2.Name = "track2_BR6"; BR6Track2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BR6Track1, false); SETTEXTVISIBLE(BR6Track2, false);
            FormulaData BR6TrackFill = FILLRGN((ETT >= EWT), BR6Track1, BR6Track2);
            BR6TrackFill.SetAttrs("Brush#FF00FFFF");
            FormulaData BR6TrackFill2 = FILLRGN((ETT < EWT), BR6Track1, BR6Track2);
            BR6TrackFill2.SetAttrs("Brush#FFFF00FF");

            // Row BR7, from band7 (10) to band8 (8), shows set D.
            FormulaData BR7Track1 = IF(DTT >= DWT, band7, band8); BR7Track1.Name = "track1_BR7"; BR7Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR7Track2 = IF(DTT >= DWT, band8, band7); BR7Track2.Name = "track2_BR7"; BR7Track2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BR7Track1, false); SETTEXTVISIBLE(BR7Track2, false);
            FormulaData BR7TrackFill = FILLRGN((DTT >= DWT), BR7Track1, BR7Track2);
            BR7TrackFill.SetAttrs("Brush#FF00FFFF");
            FormulaData BR7TrackFill2 = FILLRGN((DTT < DWT), BR7Track1, BR7Track2);
            BR7TrackFill2.SetAttrs("Brush#FFFF00FF");

            // Row BR8, from band8 (8) to band9 (6), shows set C.
            FormulaData BR8Track1 = IF(CTT >= CWT, band8, band9); BR8Track1.Name = "track1_BR8"; BR8Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR8Track2 = IF(CTT >= CWT, band9, band8); BR8Track2.Name = "track2_BR8"; BR8Track2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BR8Track1, false); SETTEXTVISIBLE(BR8Track2, false);
            FormulaData BR8TrackFill = FILLRGN((CTT >= CWT), BR8Track1, BR8Track2);
            BR8TrackFill.SetAttrs("Brush#FF00FFFF");
            FormulaData BR8TrackFill2 = FILLRGN((CTT < CWT), BR8Track1, BR8Track2);
            BR8TrackFill2.SetAttrs("Brush#FFFF00FF");

            // Row BR9, from band9 (6) to band10 (4), shows set B.
            FormulaData BR9Track1 = IF(BTT >= BWT, band9, band10); BR9Track1.Name = "track1_BR9"; BR9Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR9Track2 = IF(BTT >= BWT, band10, band9); BR9Track2.Name = "track2_BR9"; BR9Track2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BR9Track1, false); SETTEXTVISIBLE(BR9Track2, false);
            FormulaData BR9TrackFill = FILLRGN((BTT >= BWT), BR9Track1, BR9Track2);
            BR9TrackFill.SetAttrs("Brush#FF00FFFF");
            FormulaData BR9TrackFill2 = FILLRGN((BTT < BWT), BR9Track1, BR9Track2);
            BR9TrackFill2.SetAttrs("Brush#FFFF00FF");

            // Row BR10, from band10 (4) to band11 (2), shows the first set (TT and WT). Rows
            // therefore run from the longest filters at the top to the shortest just above the two
            // average rows.
            FormulaData BR10Track1 = IF(TT >= WT, band10, band11); BR10Track1.Name = "track1_BR10"; BR10Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR10Track2 = IF(TT >= WT, band11, band10); BR10Track2.Name = "track2_BR10"; BR10Track2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BR10Track1, false); SETTEXTVISIBLE(BR10Track2, false);
            FormulaData BR10TrackFill = FILLRGN((TT >= WT), BR10Track1, BR10Track2);
            BR10TrackFill.SetAttrs("Brush#FF00FFFF");
            FormulaData BR10TrackFill2 = FILLRGN((TT < WT), BR10Track1, BR10Track2);
            BR10TrackFill2.SetAttrs("Brush#FFFF00FF");

            // Row BR11, from band11 (2) to band12 (0), compares the plain averages with its own
            // brush pair. Its condition is the sign of the summed D scores across all ten sets.
            FormulaData BR11Track1 = IF(TTTotal >= WTTotal, band11, band12); BR11Track1.Name = "track1_BR11"; BR11Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR11Track2 = IF(TTTotal >= WTTotal, band12, band11); BR11Track2.Name = "track2_BR11"; BR11Track2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BR11Track1, false); SETTEXTVISIBLE(BR11Track2, false);
            FormulaData BR11TrackFill = FILLRGN((TTTotal >= WTTotal), BR11Track1, BR11Track2);
            BR11TrackFill.SetAttrs("Brush#FF00FF00");
            FormulaData BR11TrackFill2 = FILLRGN((TTTotal < WTTotal), BR11Track1, BR11Track2);
            BR11TrackFill2.SetAttrs("Brush#FFFF0000");

            // Row BR12, from band12 (0) to band13 (-2), compares the weighted averages. Its
            // condition is the sign of the D scores weighted 1 to 10.
            FormulaData BR12Track1 = IF(TTTotalW >= WTTotalW, band12, band13); BR12Track1.Name = "track1_BR12"; BR12Track1.SetAttrs("Width2,ColorBlack");
            FormulaData BR12Track2 = IF(TTTotalW >= WTTotalW, band13, band12); BR12Track2.Name = "track2_BR12"; BR12Track2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BR12Track1, false); SETTEXTVISIBLE(BR12Track2, false);
            FormulaData BR12TrackFill = FILLRGN((TTTotalW >= WTTotalW), BR12Track1, BR12Track2);
            BR12TrackFill.SetAttrs("Brush#95008000");
            FormulaData BR12TrackFill2 = FILLRGN((TTTotalW < WTTotalW), BR12Track1, BR12Track2);
            BR12TrackFill2.SetAttrs("Brush#958B0000");


            // Returns 48 series, four per row in the order Track1, Track2, >= fill, < fill, from
            // BR1 at the top down to BR12. Anything not listed here is computed but not drawn.
            return new FormulaPackage(new FormulaData[]{
                BR1Track1, BR1Track2, BR1TrackFill, BR1TrackFill2,
                BR2Track1, BR2Track2, BR2TrackFill, BR2TrackFill2,
                BR3Track1, BR3Track2, BR3TrackFill, BR3TrackFill2,
                BR4Track1, BR4Track2, BR4TrackFill, BR4TrackFill2,
                BR5Track1, BR5Track2, BR5TrackFill, BR5TrackFill2,
                BR6Track1, BR6Track2, BR6TrackFill, BR6TrackFill2,
                BR7Track1, BR7Track2, BR7TrackFill, BR7TrackFill2,
                BR8Track1, BR8Track2, BR8TrackFill, BR8TrackFill2,
                BR9Track1, BR9Track2, BR9TrackFill, BR9TrackFill2,
                BR10Track1, BR10Track2, BR10TrackFill, BR10TrackFill2,
                BR11Track1, BR11Track2, BR11TrackFill, BR11TrackFill2,
                BR12Track1, BR12Track2, BR12TrackFill, BR12TrackFill2
            },
            "");
        }
    }
}
