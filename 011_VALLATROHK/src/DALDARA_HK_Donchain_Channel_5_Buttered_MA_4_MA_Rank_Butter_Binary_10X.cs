/*
 * Builds a chart formula with three parts: a channel from the prior bars' highs and lows, five
 * Butterworth-smoothed averages, and price bars coloured by a trend-ordering test that DALDARA
 * selects. Run does everything in one pass. It builds the channel over PER bars, then smooths the
 * midpoint of open and close at 27 fixed periods. Twenty-two of those filtered series are reused
 * as ten overlapping groups, each with a faster quad (D) and a slower quad (W). Each quad's
 * ordering is scored, and the D scores set a 0/1 flag per group plus two combined flags. DALDARA
 * picks one flag, or for mode 13 the close against MA1 and MA2, and that choice drives eighteen
 * bar series that return STOCK where their colour applies and NaN elsewhere.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Donchain_Channel_5_Buttered_MA_4_MA_Rank_Butter_Binary_10X : FormulaBase
    {
        /// <summary>
        /// PER is the lookback of the four channel lines. DALDARA is compared for exact equality
        /// with 1 through 13 to choose the colouring: 1 and 2 use the combined flags, 3 to 12 use
        /// one group flag each, and 13 uses the MA1/MA2 band.
        /// </summary>
        public double PER, DALDARA;

        /// <summary>
        /// Registers the two inputs by name. Run reads the PER and DALDARA fields, so the values
        /// those fields hold when Run executes decide the channel lookback and the colouring mode.
        /// </summary>
        public DALDARA_HK_Donchain_Channel_5_Buttered_MA_4_MA_Rank_Butter_Binary_10X()
        {
            // Only the channel lookback in Run comes from PER. All 27 filter periods are literals,
            // and no parameter changes them.
            this.AddParam("Per", "60", "0", "100", "");
            // Run tests the mode only with ==, so a fractional value such as 3.5 matches no
            // branch, just as an out-of-range one does.
            this.AddParam("DALDARA", "3", "0", "13", "");
        }

        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }

        /// <summary>
        /// Builds every series from the bars in dependency order: channel, averages, filter ladder,
        /// groups, ordering scores, sums, flags, and finally the bar series. It then returns the
        /// drawable subset. Series arithmetic and comparisons such as hl - lh or D1 &gt; D2 give
        /// one value per bar, and IF picks between its two results for each bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is not used again. The series below come from inherited members such as HIGH,
            // CLOSE and HHV, so the provider is stored before the first of them is built.
            this.DataProvider = DP;
            // REF(HIGH, 1) shifts the series back one bar, so the current bar never counts toward
            // its own channel. With PER 60, hh on a bar is the highest high of the 60 bars before
            // it.
            var hh = HHV(REF(HIGH, 1), PER); hh.Name = "hh"; hh.SetAttrs("Width2,ColorBlack");
            // hl is the highest of the prior lows over the same window. Together with hh it bounds
            // the upper band, reg1.
            var hl = HHV(REF(LOW, 1), PER); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlack");
            // lh and ll are the lowest of the same shifted highs and lows. As long as each bar's
            // high is at least its low, hh >= hl and lh >= ll, so each fill band spans two lines
            // on the same side.
            var lh = LLV(REF(HIGH, 1), PER); lh.Name = "lh"; lh.SetAttrs("Width2,ColorBlack");
            var ll = LLV(REF(LOW, 1), PER); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlack");
            // Height is hl minus lh. It goes negative whenever the highest prior low sits below
            // the lowest prior high, which is common when the window's bars overlap.
            var height = hl - lh; height.Name = "Height";
            // mid = lh + (hl - lh) / 2, the plain midpoint of hl and lh whichever is larger.
            // Example: hl 100 and lh 105 give height -5 and mid 102.5.
            var mid = lh + height * 0.5; mid.Name = "DCA2"; mid.SetAttrs("Width2,ColorBlue");
            // The constant condition 1 fills between hh and hl on every bar instead of on a tested
            // subset.
            var reg1 = FILLRGN(1, hh, hl); reg1.SetAttrs("ExtendLR,Brush#20FF0000");
            // Uses the same constant-condition fill for the band from lh down to ll, with its own
            // brush.
            var reg2 = FILLRGN(1, lh, ll); reg2.SetAttrs("ExtendLR,Brush#2098FB98");
            // Each of the five channel lines gets SETTEXTVISIBLE(false); the fills reg1 and reg2
            // are left as they are.
            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);
            SETTEXTVISIBLE(mid, false);

            ((O + H + L + C) / 4).Name = "Price";
            // Every filter in this method takes the same source, the midpoint (OPEN + CLOSE) / 2,
            // and the filters differ only in period. MA1 at 9 and MA2 at 15 are the pair read by
            // the fills reg3/reg4 and by the mode-13 band.
            var ma1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9); ma1.Name = "MA1"; ma1.SetAttrs("width2,ColorGreen");
            var ma2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); ma2.Name = "MA2"; ma2.SetAttrs("Width2,ColorRed");
            var ma3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); ma3.Name = "MA3"; ma3.SetAttrs("Width2,ColorBlue");
            // MA3, MA4 and MA5 are only returned for drawing. No score, flag or bar series reads
            // them.
            var ma4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65); ma4.Name = "MA4"; ma4.SetAttrs("Width2,ColorBlack");
            var ma5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200); ma5.Name = "MA5"; ma5.SetAttrs("Width2,ColorGold");
            // mx and mn are the per-bar upper and lower of MA1 and MA2. They are not returned and
            // only feed the mode-13 tests.
            var mx = MAX(ma1, ma2); mx.Name = "Mx";
            var mn = MIN(ma1, ma2); mn.Name = "Mn";
            // reg3 fills where MA1 is above MA2, and reg4 fills in the reverse case. On a bar
            // where the two are equal, both strict conditions fail and neither fills.
            var reg3 = FILLRGN(ma1 > ma2, ma1, ma2); reg3.SetAttrs("Brush#35008000");
            var reg4 = FILLRGN(ma2 > ma1, ma2, ma1); reg4.SetAttrs("Brush#35FF0000");
            SETTEXTVISIBLE(ma1, false);
            SETTEXTVISIBLE(ma2, false);
            SETTEXTVISIBLE(ma3, false);
            SETTEXTVISIBLE(ma4, false);
            SETTEXTVISIBLE(ma5, false);

            // The ladder Butt1..Butt22 uses periods 3, 5, 8, 10, 12, 15, 20, 25, 30, 35, 40, 45,
            // 50, 60, 75, 100, 125, 150, 175, 200, 225 and 250, rising with the index. The group
            // tables below depend on that order. A lower number within a quad is always the
            // shorter period, so a score of 5 means shortest period on top.
            var butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3); butt1.Name = "Butt1";
            var butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5); butt2.Name = "Butt2";
            var butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8); butt3.Name = "Butt3";
            var butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10); butt4.Name = "Butt4";
            var butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); butt5.Name = "Butt5";
            var butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); butt6.Name = "Butt6";
            var butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); butt7.Name = "Butt7";
            var butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25); butt8.Name = "Butt8";
            var butt9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); butt9.Name = "Butt9";
            var butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35); butt10.Name = "Butt10";
            var butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); butt11.Name = "Butt11";
            var butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45); butt12.Name = "Butt12";
            var butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50); butt13.Name = "Butt13";
            var butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); butt14.Name = "Butt14";
            var butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75); butt15.Name = "Butt15";
            var butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100); butt16.Name = "Butt16";
            var butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125); butt17.Name = "Butt17";
            var butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150); butt18.Name = "Butt18";
            var butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175); butt19.Name = "Butt19";
            var butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200); butt20.Name = "Butt20";
            var butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225); butt21.Name = "Butt21";
            var butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250); butt22.Name = "Butt22";

            // Ten groups are drawn from the ladder, named A (no prefix) and B through J. In group
            // k (0 for A up to 9 for J), the D quad is Butt(k+1)..Butt(k+4). The W quad is the
            // four consecutive entries starting at position k of the list Butt6, Butt8, Butt11,
            // Butt13, Butt14, …, Butt22. Group A has D periods 3, 5, 8, 10 and W periods 15, 25,
            // 40, 50.
            var D1 = butt1.Clone(); D1.Name = "D1";
            var W1 = butt6.Clone(); W1.Name = "W1";
            var D2 = butt2.Clone(); D2.Name = "D2";
            var W2 = butt8.Clone(); W2.Name = "W2";
            var D3 = butt3.Clone(); D3.Name = "D3";
            var W3 = butt11.Clone(); W3.Name = "W3";
            var D4 = butt4.Clone(); D4.Name = "D4";
            var W4 = butt13.Clone(); W4.Name = "W4";
            // Group B shifts both quads one step slower: D periods 5, 8, 10, 12 and W periods 25,
            // 40, 50, 60.
            var BD1 = butt2.Clone(); BD1.Name = "BD1";
            var BW1 = butt8.Clone(); BW1.Name = "BW1";
            var BD2 = butt3.Clone(); BD2.Name = "BD2";
            var BW2 = butt11.Clone(); BW2.Name = "BW2";
            var BD3 = butt4.Clone(); BD3.Name = "BD3";
            var BW3 = butt13.Clone(); BW3.Name = "BW3";
            var BD4 = butt5.Clone(); BD4.Name = "BD4";
            var BW4 = butt14.Clone(); BW4.Name = "BW4";
            // Group C has D periods 8, 10, 12, 15 and W periods 40, 50, 60, 75.
            var CD1 = butt3.Clone(); CD1.Name = "CD1";
            var CW1 = butt11.Clone(); CW1.Name = "CW1";
            var CD2 = butt4.Clone(); CD2.Name = "CD2";
            var CW2 = butt13.Clone(); CW2.Name = "CW2";
            var CD3 = butt5.Clone(); CD3.Name = "CD3";
            var CW3 = butt14.Clone(); CW3.Name = "CW3";
            var CD4 = butt6.Clone(); CD4.Name = "CD4";
            var CW4 = butt15.Clone(); CW4.Name = "CW4";
            // Group D has D periods 10, 12, 15, 20 and W periods 50, 60, 75, 100. From this group
            // on, each W quad is four neighbouring Butt entries.
            var DD1 = butt4.Clone(); DD1.Name = "DD1";
            var DW1 = butt13.Clone(); DW1.Name = "DW1";
            var DD2 = butt5.Clone(); DD2.Name = "DD2";
            var DW2 = butt14.Clone(); DW2.Name = "DW2";
            var DD3 = butt6.Clone(); DD3.Name = "DD3";
            var DW3 = butt15.Clone(); DW3.Name = "DW3";
            var DD4 = butt7.Clone(); DD4.Name = "DD4";
            var DW4 = butt16.Clone(); DW4.Name = "DW4";
            // Group E has D periods 12, 15, 20, 25 and W periods 60, 75, 100, 125.
            var ED1 = butt5.Clone(); ED1.Name = "ED1";
            var EW1 = butt14.Clone(); EW1.Name = "EW1";
            var ED2 = butt6.Clone(); ED2.Name = "ED2";
            var EW2 = butt15.Clone(); EW2.Name = "EW2";
            var ED3 = butt7.Clone(); ED3.Name = "ED3";
            var EW3 = butt16.Clone(); EW3.Name = "EW3";
            var ED4 = butt8.Clone(); ED4.Name = "ED4";
            var EW4 = butt17.Clone(); EW4.Name = "EW4";
            // Group F has D periods 15, 20, 25, 30 and W periods 75, 100, 125, 150.
            var FD1 = butt6.Clone(); FD1.Name = "FD1";
            var FW1 = butt15.Clone(); FW1.Name = "FW1";
            var FD2 = butt7.Clone(); FD2.Name = "FD2";
            var FW2 = butt16.Clone(); FW2.Name = "FW2";
            var FD3 = butt8.Clone(); FD3.Name = "FD3";
            var FW3 = butt17.Clone(); FW3.Name = "FW3";
            var FD4 = butt9.Clone(); FD4.Name = "FD4";
            var FW4 = butt18.Clone(); FW4.Name = "FW4";
            // Group G has D periods 20, 25, 30, 35 and W periods 100, 125, 150, 175.
            var GD1 = butt7.Clone(); GD1.Name = "GD1";
            var GW1 = butt16.Clone(); GW1.Name = "GW1";
            var GD2 = butt8.Clone(); GD2.Name = "GD2";
            var GW2 = butt17.Clone(); GW2.Name = "GW2";
            var GD3 = butt9.Clone(); GD3.Name = "GD3";
            var GW3 = butt18.Clone(); GW3.Name = "GW3";
            var GD4 = butt10.Clone(); GD4.Name = "GD4";
            var GW4 = butt19.Clone(); GW4.Name = "GW4";
            // Group H has D periods 25, 30, 35, 40 and W periods 125, 150, 175, 200.
            var HD1 = butt8.Clone(); HD1.Name = "HD1";
            var HW1 = butt17.Clone(); HW1.Name = "HW1";
            var HD2 = butt9.Clone(); HD2.Name = "HD2";
            var HW2 = butt18.Clone(); HW2.Name = "HW2";
            var HD3 = butt10.Clone(); HD3.Name = "HD3";
            var HW3 = butt19.Clone(); HW3.Name = "HW3";
            var HD4 = butt11.Clone(); HD4.Name = "HD4";
            var HW4 = butt20.Clone(); HW4.Name = "HW4";
            var ID1 = butt9.Clone(); ID1.Name = "ID1";
            var IW1 = butt18.Clone(); IW1.Name = "IW1";
            var ID2 = butt10.Clone(); ID2.Name = "ID2";
            var IW2 = butt19.Clone(); IW2.Name = "IW2";
            var ID3 = butt11.Clone(); ID3.Name = "ID3";
            var IW3 = butt20.Clone(); IW3.Name = "IW3";
            var ID4 = butt12.Clone(); ID4.Name = "ID4";
            var IW4 = butt21.Clone(); IW4.Name = "IW4";
            // Group J has D periods 35, 40, 45, 50 and W periods 175, 200, 225, 250. JD4 is cloned
            // from Butt13, which is also the source of group A's W4.
            var JD1 = butt10.Clone(); JD1.Name = "JD1";
            var JW1 = butt19.Clone(); JW1.Name = "JW1";
            var JD2 = butt11.Clone(); JD2.Name = "JD2";
            var JW2 = butt20.Clone(); JW2.Name = "JW2";
            var JD3 = butt12.Clone(); JD3.Name = "JD3";
            var JW3 = butt21.Clone(); JW3.Name = "JW3";
            var JD4 = butt13.Clone(); JD4.Name = "JD4";
            var JW4 = butt22.Clone(); JW4.Name = "JW4";


            // This scores the ordering of the four D series, D1, D2, D3, D4, from fastest to
            // slowest. It gives 5 when they are strictly stacked fastest-on-top, and lower values
            // as the ordering moves away from that. All comparisons are strict, so any tie between
            // two of the four makes every branch fail and the result is 0.
            var d1Condition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4, IF(D2 > D1 & D1 > D4 & D4 > D3, 3, IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2, IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1, 0)))));
            // Worked case: D1 10, D2 9, D3 11, D4 8 is the order D3 > D1 > D2 > D4. That order
            // first matches the 2 branch, so DCondition1 is 2 and DCondition2 below is 0.
            d1Condition1.Name = "DCondition1";
            // The mirror table scores -5 for D4 > D3 > D2 > D1 and moves toward 0 as the order
            // moves away from it. Its orderings never overlap DCondition1's, so at most one of the
            // pair is nonzero and their sum runs from -5 to 5. Two strict orderings, D2 > D4 > D1
            // > D3 and D3 > D1 > D4 > D2, appear in neither table and score 0 in both.
            var d1Condition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4, IF(D3 > D4 & D4 > D1 & D1 > D2, -3, IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2, IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1, 0)))));
            d1Condition2.Name = "DCondition2";

            // This is the same ordering table as DCondition1, applied to the W series W1, W2, W3,
            // W4. Its scores are ten times larger, so the step is 10 and the range is ±50.
            var wCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40, IF(W2 > W1 & W1 > W4 & W4 > W3, 30, IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20, IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10, 0)))));
            wCondition1.Name = "WCondition1";
            // The W mirror table scores -50 for W4 > W3 > W2 > W1. The same two orderings left out
            // of the D tables score 0 here as well.
            var wCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40, IF(W3 > W4 & W4 > W1 & W1 > W2, -30, IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20, IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10, 0)))));
            wCondition2.Name = "WCondition2";

            // C# gives & higher precedence than |, also for overloaded operators. Each run of
            // three & terms is therefore one full ordering of the quad, and | chooses among them
            // without parentheses. The BD quad uses the D table unchanged, scoring within ±5.
            var bdCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5, IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4, IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3, IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2, IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1, 0)))));
            bdCondition1.Name = "BDCondition1";
            // A tie between any two BD series makes both BD tables 0, and a 0 counts as a
            // non-negative score when A2 is decided.
            var bdCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5, IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4, IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3, IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2, IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1, 0)))));
            bdCondition2.Name = "BDCondition2";

            // The BW quad uses the W table, scoring within ±50. Groups C to J below repeat this
            // D-then-W pattern with their own quads.
            var bwCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50, IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40, IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30, IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20, IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10, 0)))));
            bwCondition1.Name = "BWCondition1";
            var bwCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50, IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40, IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30, IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20, IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10, 0)))));
            bwCondition2.Name = "BWCondition2";

            // The tables key on index positions only, so CD1 must stay the shortest-period member
            // of its quad (8) and CD4 the longest (15) for 5 to mean shortest on top.
            var cdCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5, IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4, IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3, IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2, IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1, 0)))));
            cdCondition1.Name = "CDCondition1";
            var cdCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5, IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4, IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3, IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2, IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1, 0)))));
            cdCondition2.Name = "CDCondition2";

            var cwCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50, IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40, IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30, IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20, IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10, 0)))));
            cwCondition1.Name = "CWCondition1";
            var cwCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50, IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40, IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30, IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20, IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10, 0)))));
            cwCondition2.Name = "CWCondition2";

            // Group D's D table reads DD1..DD4, periods 10 to 20. This group is distinct from the
            // group-A series D1..D4 despite the similar names.
            var ddCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5, IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4, IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3, IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2, IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1, 0)))));
            ddCondition1.Name = "DDCondition1";
            var ddCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5, IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4, IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3, IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2, IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1, 0)))));
            ddCondition2.Name = "DDCondition2";

            var dwCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50, IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40, IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30, IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20, IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10, 0)))));
            dwCondition1.Name = "DWCondition1";
            var dwCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50, IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40, IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30, IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20, IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10, 0)))));
            dwCondition2.Name = "DWCondition2";

            var edCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5, IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4, IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3, IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2, IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1, 0)))));
            edCondition1.Name = "EDCondition1";
            var edCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5, IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4, IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3, IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2, IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1, 0)))));
            edCondition2.Name = "EDCondition2";

            var ewCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50, IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40, IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30, IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20, IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10, 0)))));
            ewCondition1.Name = "EWCondition1";
            var ewCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50, IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40, IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30, IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20, IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10, 0)))));
            ewCondition2.Name = "EWCondition2";

            var fdCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5, IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4, IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3, IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2, IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1, 0)))));
            fdCondition1.Name = "FDCondition1";
            var fdCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5, IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4, IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3, IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2, IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1, 0)))));
            fdCondition2.Name = "FDCondition2";

            var fwCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50, IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40, IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30, IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20, IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10, 0)))));
            fwCondition1.Name = "FWCondition1";
            var fwCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50, IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40, IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30, IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20, IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10, 0)))));
            fwCondition2.Name = "FWCondition2";

            var gdCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5, IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4, IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3, IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2, IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1, 0)))));
            gdCondition1.Name = "GDCondition1";
            var gdCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5, IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4, IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3, IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2, IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1, 0)))));
            gdCondition2.Name = "GDCondition2";

            var gwCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50, IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40, IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30, IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20, IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10, 0)))));
            gwCondition1.Name = "GWCondition1";
            var gwCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50, IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40, IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30, IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20, IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10, 0)))));
            gwCondition2.Name = "GWCondition2";

            var hdCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5, IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4, IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3, IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2, IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1, 0)))));
            hdCondition1.Name = "HDCondition1";
            var hdCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5, IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4, IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3, IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2, IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1, 0)))));
            hdCondition2.Name = "HDCondition2";

            var hwCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50, IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40, IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30, IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20, IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10, 0)))));
            hwCondition1.Name = "HWCondition1";
            var hwCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50, IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40, IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30, IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20, IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10, 0)))));
            hwCondition2.Name = "HWCondition2";

            var idCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5, IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4, IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3, IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2, IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1, 0)))));
            idCondition1.Name = "IDCondition1";
            var idCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5, IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4, IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3, IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2, IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1, 0)))));
            idCondition2.Name = "IDCondition2";

            var iwCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50, IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40, IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30, IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20, IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10, 0)))));
            iwCondition1.Name = "IWCondition1";
            var iwCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50, IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40, IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30, IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20, IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10, 0)))));
            iwCondition2.Name = "IWCondition2";

            // Group J's D quad is the slowest D quad, periods 35 to 50, and its scores carry
            // weight 1 in the weighted totals.
            var jdCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5, IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4, IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3, IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2, IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1, 0)))));
            jdCondition1.Name = "JDCondition1";
            var jdCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5, IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4, IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3, IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2, IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1, 0)))));
            jdCondition2.Name = "JDCondition2";

            // The JW quad covers the four slowest ladder entries, periods 175 to 250.
            var jwCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50, IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40, IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30, IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20, IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10, 0)))));
            jwCondition1.Name = "JWCondition1";
            var jwCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50, IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40, IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30, IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20, IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10, 0)))));
            jwCondition2.Name = "JWCondition2";

            // wt is group A's W score alone, and tt adds the D score on top. Example: W 40 with D
            // -2 gives tt 38 and wt 40.
            var wt = wCondition1 + wCondition2; wt.Name = "WT";
            var tt = wCondition1 + wCondition2 + d1Condition1 + d1Condition2; tt.Name = "TT";
            var bwt = bwCondition1 + bwCondition2; bwt.Name = "BWT";
            var btt = bwCondition1 + bwCondition2 + bdCondition1 + bdCondition2; btt.Name = "BTT";
            var cwt = cwCondition1 + cwCondition2; cwt.Name = "CWT";
            var ctt = cwCondition1 + cwCondition2 + cdCondition1 + cdCondition2; ctt.Name = "CTT";
            var dwt = dwCondition1 + dwCondition2; dwt.Name = "DWT";
            var dtt = dwCondition1 + dwCondition2 + ddCondition1 + ddCondition2; dtt.Name = "DTT";
            var ewt = ewCondition1 + ewCondition2; ewt.Name = "EWT";
            var ett = ewCondition1 + ewCondition2 + edCondition1 + edCondition2; ett.Name = "ETT";
            var fwt = fwCondition1 + fwCondition2; fwt.Name = "FWT";
            var ftt = fwCondition1 + fwCondition2 + fdCondition1 + fdCondition2; ftt.Name = "FTT";
            var gwt = gwCondition1 + gwCondition2; gwt.Name = "GWT";
            var gtt = gwCondition1 + gwCondition2 + gdCondition1 + gdCondition2; gtt.Name = "GTT";
            var hwt = hwCondition1 + hwCondition2; hwt.Name = "HWT";
            var htt = hwCondition1 + hwCondition2 + hdCondition1 + hdCondition2; htt.Name = "HTT";
            var iwt = iwCondition1 + iwCondition2; iwt.Name = "IWT";
            var itt = iwCondition1 + iwCondition2 + idCondition1 + idCondition2; itt.Name = "ITT";
            var jwt = jwCondition1 + jwCondition2; jwt.Name = "JWT";
            var jtt = jwCondition1 + jwCondition2 + jdCondition1 + jdCondition2; jtt.Name = "JTT";
            // TTTotal and WTTotal are plain averages over the ten groups. Their difference is the
            // sum of the ten D scores divided by 10, since every W term appears on both sides.
            var ttTotal = (tt + btt + ctt + dtt + ett + ftt + gtt + htt + itt + jtt) / 10; ttTotal.Name = "TTTotal";
            var wtTotal = (wt + bwt + cwt + dwt + ewt + fwt + gwt + hwt + iwt + jwt) / 10; wtTotal.Name = "WTTotal";
            // The weights run from 10 for group A down to 1 for group J and sum to 55, so the
            // weighted totals stay on a single group's scale. Example: if only group A scores,
            // with tt 38, TTTotalW is 380 / 55, about 6.91.
            var ttTotalW = (10.0 * tt + 9.0 * btt + 8.0 * ctt + 7.0 * dtt + 6.0 * ett + 5.0 * ftt + 4.0 * gtt + 3.0 * htt + 2.0 * itt + 1.0 * jtt) / 55; ttTotalW.Name = "TTTotalW";
            var wtTotalW = (10.0 * wt + 9.0 * bwt + 8.0 * cwt + 7.0 * dwt + 6.0 * ewt + 5.0 * fwt + 4.0 * gwt + 3.0 * hwt + 2.0 * iwt + 1.0 * jwt) / 55; wtTotalW.Name = "WTTotalW";

            // tt and wt share their W terms, so tt >= wt reduces to DCondition1 + DCondition2 >=
            // 0. A1 is 1 when group A's D score is zero or positive, whatever its W quad does.
            // With tt 38 and wt 40 the D score is -2, so A1 is 0. A2..A10 apply the same test to
            // groups B..J.
            var a1Total = IF(tt >= wt, 1, 0); a1Total.Name = "A1";
            var a2Total = IF(btt >= bwt, 1, 0); a2Total.Name = "A2";
            var a3Total = IF(ctt >= cwt, 1, 0); a3Total.Name = "A3";
            var a4Total = IF(dtt >= dwt, 1, 0); a4Total.Name = "A4";
            var a5Total = IF(ett >= ewt, 1, 0); a5Total.Name = "A5";
            var a6Total = IF(ftt >= fwt, 1, 0); a6Total.Name = "A6";
            var a7Total = IF(gtt >= gwt, 1, 0); a7Total.Name = "A7";
            var a8Total = IF(htt >= hwt, 1, 0); a8Total.Name = "A8";
            var a9Total = IF(itt >= iwt, 1, 0); a9Total.Name = "A9";
            var a10Total = IF(jtt >= jwt, 1, 0); a10Total.Name = "A10";
            // A11 is 1 when the sum of all ten D scores is zero or above, because the W parts
            // cancel as they do in A1.
            var a11Total = IF(ttTotal >= wtTotal, 1, 0); a11Total.Name = "A11";
            // A12 is the weighted form: it is 1 when 10·dA + 9·dB + … + 1·dJ >= 0, since dividing
            // both sides by 55 keeps the sign. Example: dA -5 with dB through dJ all +1 gives -50
            // + 45 = -5, so A12 is 0, while A11 (sum 4) is 1.
            var a12Total = IF(ttTotalW >= wtTotalW, 1, 0); a12Total.Name = "A12";

            // Closeup includes an unchanged close, so on any bar where both closes are defined,
            // exactly one of Closeup and CloseDn holds. Each colour below therefore comes as a
            // pair: a White brush for Closeup and a brush in the outline colour for CloseDn.
            var closeup = CLOSE >= REF(CLOSE, 1); closeup.Name = "Closeup";
            var closeDn = CLOSE < REF(CLOSE, 1); closeDn.Name = "CloseDn";
            // Modes 1 and 2 share these four series: mode 1 reads the weighted flag A12 and mode 2
            // the plain A11. When the flag is 0 and the close did not fall, AA1 returns STOCK and
            // AA2, AA3 and AA4 return NaN.
            var aa1 = IF(DALDARA == 1 & a12Total == 0 & closeup, STOCK,
                     IF(DALDARA == 2 & a11Total == 0 & closeup, STOCK, double.NaN));
            aa1.Name = "AA1";
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Uses the same flag-0 test as AA1 for a falling close. AA1 and AA2 share the DarkRed
            // outline and differ only in brush.
            var aa2 = IF(DALDARA == 1 & a12Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 2 & a11Total == 0 & closeDn, STOCK, double.NaN));
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // In modes 1 and 2, flag 1 colours Green, against DarkRed for flag 0.
            var aa3 = IF(DALDARA == 1 & a12Total == 1 & closeup, STOCK,
                     IF(DALDARA == 2 & a11Total == 1 & closeup, STOCK, double.NaN));
            aa3.Name = "AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

            var aa4 = IF(DALDARA == 1 & a12Total == 1 & closeDn, STOCK,
                     IF(DALDARA == 2 & a11Total == 1 & closeDn, STOCK, double.NaN));
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // Modes 3 to 7 map to groups A to E through A1..A5. For one DALDARA value at most one
            // IF level can match, so the nesting order does not change the result.
            var aa5 = IF(DALDARA == 3 & a1Total == 0 & closeup, STOCK,
                     IF(DALDARA == 4 & a2Total == 0 & closeup, STOCK,
                     IF(DALDARA == 5 & a3Total == 0 & closeup, STOCK,
                     IF(DALDARA == 6 & a4Total == 0 & closeup, STOCK,
                     IF(DALDARA == 7 & a5Total == 0 & closeup, STOCK, double.NaN)))));
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // This is the falling-close partner of AA5, with the same flag-0 tests and a DarkRed
            // brush.
            var aa6 = IF(DALDARA == 3 & a1Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 4 & a2Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 5 & a3Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 6 & a4Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 7 & a5Total == 0 & closeDn, STOCK, double.NaN)))));
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // In modes 3 to 12, flag 1 colours Blue, whereas modes 1 and 2 use Green.
            var aa7 = IF(DALDARA == 3 & a1Total == 1 & closeup, STOCK,
                     IF(DALDARA == 4 & a2Total == 1 & closeup, STOCK,
                     IF(DALDARA == 5 & a3Total == 1 & closeup, STOCK,
                     IF(DALDARA == 6 & a4Total == 1 & closeup, STOCK,
                     IF(DALDARA == 7 & a5Total == 1 & closeup, STOCK, double.NaN)))));
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var aa8 = IF(DALDARA == 3 & a1Total == 1 & closeDn, STOCK,
                     IF(DALDARA == 4 & a2Total == 1 & closeDn, STOCK,
                     IF(DALDARA == 5 & a3Total == 1 & closeDn, STOCK,
                     IF(DALDARA == 6 & a4Total == 1 & closeDn, STOCK,
                     IF(DALDARA == 7 & a5Total == 1 & closeDn, STOCK, double.NaN)))));
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Modes 8..12 map to groups 6..10 (A6..A10). Any DALDARA value with no matching branch,
            // including 0, leaves every AA series NaN, and no bar is coloured.
            var aa9 = IF(DALDARA == 8 & a6Total == 0 & closeup, STOCK,
                     IF(DALDARA == 9 & a7Total == 0 & closeup, STOCK,
                     IF(DALDARA == 10 & a8Total == 0 & closeup, STOCK,
                     IF(DALDARA == 11 & a9Total == 0 & closeup, STOCK,
                     IF(DALDARA == 12 & a10Total == 0 & closeup, STOCK, double.NaN)))));
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // This is the falling-close partner of AA9 for groups F to J, with a DarkRed brush.
            var aa10 = IF(DALDARA == 8 & a6Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 9 & a7Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 10 & a8Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 11 & a9Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 12 & a10Total == 0 & closeDn, STOCK, double.NaN)))));
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Flag 1 for groups F to J colours Blue, as it does for groups A to E in AA7 and AA8.
            var aa11 = IF(DALDARA == 8 & a6Total == 1 & closeup, STOCK,
                     IF(DALDARA == 9 & a7Total == 1 & closeup, STOCK,
                     IF(DALDARA == 10 & a8Total == 1 & closeup, STOCK,
                     IF(DALDARA == 11 & a9Total == 1 & closeup, STOCK,
                     IF(DALDARA == 12 & a10Total == 1 & closeup, STOCK, double.NaN)))));
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var aa12 = IF(DALDARA == 8 & a6Total == 1 & closeDn, STOCK,
                     IF(DALDARA == 9 & a7Total == 1 & closeDn, STOCK,
                     IF(DALDARA == 10 & a8Total == 1 & closeDn, STOCK,
                     IF(DALDARA == 11 & a9Total == 1 & closeDn, STOCK,
                     IF(DALDARA == 12 & a10Total == 1 & closeDn, STOCK, double.NaN)))));
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 13 ignores the ordering scores. It colours bars by where the close sits against
            // the MA1/MA2 pair: below the lower one (DarkRed), at or above the upper one (Blue),
            // or between them (or on mn) (Gold).
            var aa13 = IF(DALDARA == 13 & this.CLOSE < mn & closeup, STOCK, double.NaN); aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            var aa14 = IF(DALDARA == 13 & this.CLOSE < mn & closeDn, STOCK, double.NaN); aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // The test is against mx, the higher of MA1 and MA2, so the close must clear both
            // averages.
            var aa15 = IF(DALDARA == 13 & this.CLOSE >= mx & closeup, STOCK, double.NaN); aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var aa16 = IF(DALDARA == 13 & this.CLOSE >= mx & closeDn, STOCK, double.NaN); aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The lower bound here is inclusive and the upper strict, while AA15/AA16 use >= mx.
            // A close exactly equal to mx therefore belongs to the Blue series.
            var aa17 = IF(DALDARA == 13 & this.CLOSE >= mn & CLOSE < mx & closeup, STOCK, double.NaN); aa17.Name = "AA17";
            aa17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // If MA1 equals MA2, mn and mx coincide and no close can satisfy mn <= close < mx, so
            // AA17 and AA18 stay NaN on that bar.
            var aa18 = IF(DALDARA == 13 & this.CLOSE >= mn & CLOSE < mx & closeDn, STOCK, double.NaN); aa18.Name = "AA18";
            aa18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // All eighteen bar series get SETTEXTVISIBLE(false), as the channel lines and averages
            // did above.
            this.SETTEXTVISIBLE(aa1, false);
            this.SETTEXTVISIBLE(aa2, false);
            this.SETTEXTVISIBLE(aa3, false);
            this.SETTEXTVISIBLE(aa4, false);
            this.SETTEXTVISIBLE(aa5, false);
            this.SETTEXTVISIBLE(aa6, false);
            this.SETTEXTVISIBLE(aa7, false);
            this.SETTEXTVISIBLE(aa8, false);
            this.SETTEXTVISIBLE(aa9, false);
            this.SETTEXTVISIBLE(aa10, false);
            this.SETTEXTVISIBLE(aa11, false);
            this.SETTEXTVISIBLE(aa12, false);
            this.SETTEXTVISIBLE(aa13, false);
            this.SETTEXTVISIBLE(aa14, false);
            this.SETTEXTVISIBLE(aa15, false);
            this.SETTEXTVISIBLE(aa16, false);
            this.SETTEXTVISIBLE(aa17, false);
            this.SETTEXTVISIBLE(aa18, false);

            // The array returns only the channel lines, the five averages, the four fills and the
            // eighteen bar series. The Butt ladder, the group clones, the scores, totals and
            // flags, and mx and mn are computed solely to reach the AA conditions.
            return new FormulaPackage(new FormulaData[]{hh, hl, lh, ll, mid, reg1, reg2,
             ma1, ma2, ma3, ma4, ma5, reg3, reg4,
             aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16, aa17, aa18}, "");
        }
    }
}
