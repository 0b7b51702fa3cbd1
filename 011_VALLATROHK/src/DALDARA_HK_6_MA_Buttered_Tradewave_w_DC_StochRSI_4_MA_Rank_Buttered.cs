/*
 * Draws a price overlay with three layers and a bar recoloring chosen by the DALDARA parameter.
 * The first layer is a channel cut at Fibonacci ratios between the highs and lows of the PER bars
 * before each bar. The second is three pairs of Butterworth-filtered midpoints, each drawn in two
 * colours by slope and shaded by which member is on top. Twenty-four filters of (OPEN + CLOSE) / 2
 * also feed ten groups of order scores, which are reduced to 0 or 1 flags, and two stochastic-RSI
 * chains run beside them. Everything is computed on each Run, and DALDARA then lets at most one
 * family of AA series hold STOCK on a bar, so the parameter changes colours but not the work done.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run calls HHV, REF, IF, FILLRGN and the other series functions without a receiver, and the
    /// class declares none of them, so they come from FormulaBase. The constructor only registers
    /// parameters, and Run does every computation on each call.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_6_MA_Buttered_Tradewave_w_DC_StochRSI_4_MA_Rank_Buttered : FormulaBase
    {
        /// <summary>
        /// DALDARA picks the bar-coloring method: 1 to 3 use average pairs, 4 and 5 use the two
        /// stochastic-RSI sets, and 6 to 17 use the rank scores. Any other value leaves every AA
        /// series NaN, so no bars are recolored.
        /// </summary>
        public double PER, RSN, STN1, PER1, SIG, RSN2, STN2, PER2, SIG2, DALDARA;
        /// <summary>
        /// Registers the parameters in field order. The DALDARA entry's 1, 0 and 17 show that the
        /// three strings after each name are the default, the lowest and the highest value. So Per
        /// defaults to 64 within 32 to 200, and RSN defaults to 14 within 0 to 200.
        /// </summary>
        public DALDARA_HK_6_MA_Buttered_Tradewave_w_DC_StochRSI_4_MA_Rank_Buttered()
        {
            // Per is the lookback of the channel drawn first in Run. At the default 64, each level
            // on a bar comes from the 64 bars before it, never from the bar itself.
            AddParam("Per ", "64", "32", "200", "", FormulaParamType.Simple);
            // RSN, STN1, Per1 and Sig set the first stochastic-RSI chain, which is used only when
            // DALDARA is 4.
            AddParam("RSN", "14", "0", "200", "", FormulaParamType.Simple);
            // STN1 is the window for RS's own highest and lowest in the K and STRSI formulas. Its
            // default of 14 matches RSN, so the RSI and its range look back the same number of
            // bars.
            AddParam("STN1", "14", "0", "200", "", FormulaParamType.Simple);
            // Per1 smooths the range position into STRSI, and Sig smooths STRSI into Signal. Both
            // default to 3, so the DALDARA 4 test compares a 3-bar MA with a 3-bar MA of it.
            AddParam("Per1", "3", "0", "100", "", FormulaParamType.Simple);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Simple);
            // RSN2, STN2, Per2 and Sig2 set the second, slower chain, which is used only when DALDARA
            // is 5.
            AddParam("RSN2", "42", "0", "300", "", FormulaParamType.Simple);
            // STN2 defaults to 42 like RSN2, three times the first chain's 14. Per2 and Sig2 keep
            // the same 3 and 3, so by default the second chain differs only in how far back it
            // looks.
            AddParam("STN2", "42", "0", "300", "", FormulaParamType.Simple);
            AddParam("Per2", "3", "0", "100", "", FormulaParamType.Simple);
            AddParam("Sig2", "3", "0", "100", "", FormulaParamType.Simple);
            // DALDARA runs from 0 to 17. Each value from 1 to 17 matches one branch of the AA series
            // at the end of Run.
            AddParam("DALDARA", "1", "0", "17", "", FormulaParamType.Simple);
        }

        /// <summary>
        /// Builds the layers in a fixed order, because each stage reads series made earlier:
        /// channel, filters, group scores and flags, average pairs, stochastic-RSI chains, and last
        /// the AA series that compare them with DALDARA. Nothing branches on DALDARA, so every
        /// series is computed on every call.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is stored before any series is built, because every later line works on bar data
            // and DP is the only input Run is given.
            DataProvider = DP;

            // REF(HIGH, 1) shifts the highs back one bar, so the current bar never enters the
            // window. With PER at 64, hh on a bar is the highest high of the 64 bars before it.
            // hl, lh and ll use the same shift.
            FormulaData hh = HHV(REF(HIGH, 1), PER);
            hh.Name = "hh";
            hh.SetAttrs("Width3,ColorBlack");
            // hl is the highest of the prior lows, and lh is the lowest of the prior highs. hl can
            // never exceed hh and lh can never fall below ll, but hl and lh may come in either
            // order.
            FormulaData hl = HHV(REF(LOW, 1), PER);
            hl.Name = "hl";
            hl.SetAttrs("Width2,ColorBlack");
            FormulaData lh = LLV(REF(HIGH, 1), PER);
            lh.Name = "lh";
            lh.SetAttrs("Width2,ColorBlack");
            FormulaData ll = LLV(REF(LOW, 1), PER);
            ll.Name = "ll";
            ll.SetAttrs("Width3,ColorBlack");
            // Height is negative when every prior high lies above every prior low, since lh then
            // sits above hl. In that case the DCH levels below run downward from lh instead of
            // upward toward hl.
            FormulaData Height = hl - lh;
            Height.Name = "Height";
            // The five levels split the hl to lh gap at the Fibonacci ratios 0.236 to 0.786,
            // measured from lh. Example: lh 100 and hl 110 give Height 10 and levels 102.36,
            // 103.82, 105, 106.18 and 107.86. DCH3 is the midpoint and is drawn wider and in blue.
            FormulaData DCH1 = lh + Height * 0.236;
            DCH1.Name = "DCH1";
            DCH1.SetAttrs("Width1,ColorBlack");
            FormulaData DCH2 = lh + Height * 0.382;
            DCH2.Name = "DCH2";
            DCH2.SetAttrs("Width1,ColorBlack");
            FormulaData DCH3 = lh + Height * 0.500;
            DCH3.Name = "DCH3";
            DCH3.SetAttrs("Width3,ColorBlue");
            FormulaData DCH4 = lh + Height * 0.618;
            DCH4.Name = "DCH4";
            DCH4.SetAttrs("Width1,ColorBlack");
            FormulaData DCH5 = lh + Height * 0.786;
            DCH5.Name = "DCH5";
            DCH5.SetAttrs("Width1,ColorBlack");
            // FILLRGN with a constant 1 as its condition fills on every bar. The eight bands cover
            // hh to hl, hl to DCH5, each gap between neighbouring levels, DCH1 to lh and lh to ll.
            // Their brushes mirror about DCH3: Fr0 matches Fr7, Fr1 matches Fr6, Fr2 matches Fr5
            // and Fr3 matches Fr4.
            FormulaData Fr0 = FILLRGN(1, hh, hl);
            Fr0.SetAttrs("Brush#10FF0000");
            FormulaData Fr1 = FILLRGN(1, hl, DCH5);
            Fr1.SetAttrs("Brush#20FFD700");
            FormulaData Fr2 = FILLRGN(1, DCH5, DCH4);
            Fr2.SetAttrs("Brush#2098FB98");
            FormulaData Fr3 = FILLRGN(1, DCH4, DCH3);
            Fr3.SetAttrs("Brush#2000FFFF");
            FormulaData Fr4 = FILLRGN(1, DCH3, DCH2);
            Fr4.SetAttrs("Brush#2000FFFF");
            FormulaData Fr5 = FILLRGN(1, DCH2, DCH1);
            Fr5.SetAttrs("Brush#2098FB98");
            FormulaData Fr6 = FILLRGN(1, DCH1, lh);
            Fr6.SetAttrs("Brush#20FFD700");
            FormulaData Fr7 = FILLRGN(1, lh, ll);
            Fr7.SetAttrs("Brush#10FF0000");
            // Text is switched off for the four channel edges and the five levels, which are still
            // returned.
            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);
            SETTEXTVISIBLE(DCH1, false);
            SETTEXTVISIBLE(DCH2, false);
            SETTEXTVISIBLE(DCH3, false);
            SETTEXTVISIBLE(DCH4, false);
            SETTEXTVISIBLE(DCH5, false);

            // All 24 filters run the same two-pole Butterworth over the bar midpoint and differ
            // only in period. Butt1 to Butt22 ascend from 3 to 250, and the groups below pick
            // filters from that ladder by position. Inserting a period in the middle would
            // therefore shift every group.
            FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            Butt1.Name = "Butt1";
            FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            Butt2.Name = "Butt2";
            FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            Butt3.Name = "Butt3";
            FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            Butt4.Name = "Butt4";
            FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            Butt5.Name = "Butt5";
            FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            Butt6.Name = "Butt6";
            FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            Butt7.Name = "Butt7";
            FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            Butt8.Name = "Butt8";
            FormulaData Butt9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            Butt9.Name = "Butt9";
            FormulaData Butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            Butt10.Name = "Butt10";
            FormulaData Butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            Butt11.Name = "Butt11";
            FormulaData Butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            Butt12.Name = "Butt12";
            FormulaData Butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            Butt13.Name = "Butt13";
            // From here the ladder steps widen. After 3, 5, 8, 10 and 12 it goes up by 5 to 50,
            // then to 60 and 75, and then by 25 from 100 to 250, so Butt22 is the slowest filter
            // in use.
            FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            Butt14.Name = "Butt14";
            FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            Butt15.Name = "Butt15";
            FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            Butt16.Name = "Butt16";
            FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125);
            Butt17.Name = "Butt17";
            FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150);
            Butt18.Name = "Butt18";
            FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175);
            Butt19.Name = "Butt19";
            FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
            Butt20.Name = "Butt20";
            FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225);
            Butt21.Name = "Butt21";
            FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250);
            Butt22.Name = "Butt22";
            // Butt23 and Butt24, at periods 9 and 34, sit outside the ascending ladder. They are
            // used only as EM4 and EM5 for the average pairs, so changing them does not touch any
            // rank score.
            FormulaData Butt23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9);
            Butt23.Name = "Butt23";
            FormulaData Butt24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 34);
            Butt24.Name = "Butt24";

            // Group A: D1 to D4 are the filters at periods 3, 5, 8 and 10, and W1 to W4 are those
            // at 15, 25, 40 and 50. In every group, index 1 is the shortest period and index 4 the
            // longest, which is the order the scores below measure against.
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
            // Group B moves one step up the ladder for its D set, with periods 5, 8, 10 and 12,
            // and uses 25, 40, 50 and 60 for W. Neighbouring groups share three D filters, so
            // their fast scores are built from largely the same series.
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
            // Group C: D at periods 8, 10, 12 and 15, and W at 40, 50, 60 and 75.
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
            // Group D: D at 10, 12, 15 and 20, and W at 50, 60, 75 and 100. From this group on,
            // each W set is four consecutive filters of the ladder, starting nine steps above the
            // D set's first.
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
            // Group E: D at 12, 15, 20 and 25, and W at 60, 75, 100 and 125.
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
            // Group F: D at 15, 20, 25 and 30, and W at 75, 100, 125 and 150.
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
            // Group G: D at 20, 25, 30 and 35, and W at 100, 125, 150 and 175.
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
            // Group H: D at 25, 30, 35 and 40, and W at 125, 150, 175 and 200.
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
            // Group I: D at 30, 35, 40 and 45, and W at 150, 175, 200 and 225.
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
            // Group J: D at 35, 40, 45 and 50, and W at 175, 200, 225 and 250, the slowest filters
            // of the ladder.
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

            // Scores how closely D1 to D4 stand in index order, with the fastest on top: 5 for D1
            // > D2 > D3 > D4, then 4, 3, 2 and 1 across 11 of the 24 strict orders. The value is 5
            // x (1 - S/10), where S sums the squared gap between each filter's rank from the top
            // and its index. That is five times their Spearman rank correlation. Example: D2 > D1
            // > D4 > D3 gives gaps of 1, -1, 1 and -1, so S is 4 and the score is 3.
            FormulaData DCondition1 = IF(((D1 > D2) & (D2 > D3) & (D3 > D4)), 5, IF((((D1 > D2) & (D2 > D4) & (D4 > D3)) | ((D1 > D3) & (D3 > D2) & (D2 > D4)) | ((D2 > D1) & (D1 > D3) & (D3 > D4))), 4, IF(((D2 > D1) & (D1 > D4) & (D4 > D3)), 3, IF((((D1 > D3) & (D3 > D4) & (D4 > D2)) | ((D1 > D4) & (D4 > D2) & (D2 > D3)) | ((D2 > D3) & (D3 > D1) & (D1 > D4)) | ((D3 > D1) & (D1 > D2) & (D2 > D4))), 2, IF((((D1 > D4) & (D4 > D3) & (D3 > D2)) | ((D3 > D2) & (D2 > D1) & (D1 > D4))), 1, 0)))));
            DCondition1.Name = "DCondition1";
            // Gives the 11 mirrored orders their negative scores: reversing any order scored in
            // DCondition1 yields its negation here, so D4 > D3 > D2 > D1 is -5. The two lists
            // share no order, so at most one of the pair is non-zero and their sum lies in -5 to
            // 5. D2 > D4 > D1 > D3 and D3 > D1 > D4 > D2 score 0 in both. So does any bar where
            // two filters are equal, because every test is strict.
            FormulaData DCondition2 = IF(((D4 > D3) & (D3 > D2) & (D2 > D1)), -5, IF((((D3 > D4) & (D4 > D2) & (D2 > D1)) | ((D4 > D2) & (D2 > D3) & (D3 > D1)) | ((D4 > D3) & (D3 > D1) & (D1 > D2))), -4, IF(((D3 > D4) & (D4 > D1) & (D1 > D2)), -3, IF((((D2 > D4) & (D4 > D3) & (D3 > D1)) | ((D3 > D2) & (D2 > D4) & (D4 > D1)) | ((D4 > D1) & (D1 > D3) & (D3 > D2)) | ((D4 > D2) & (D2 > D1) & (D1 > D3))), -2, IF((((D2 > D3) & (D3 > D4) & (D4 > D1)) | ((D4 > D1) & (D1 > D2) & (D2 > D3))), -1, 0)))));
            DCondition2.Name = "DCondition2";

            // Applies the same order table to the slow set W1 to W4 with every score ten times
            // larger: 50 down to 10 here, and -50 to -10 in WCondition2. Slow-set scores therefore
            // move in tens while fast-set scores move in ones.
            FormulaData WCondition1 = IF(((W1 > W2) & (W2 > W3) & (W3 > W4)), 50, IF((((W1 > W2) & (W2 > W4) & (W4 > W3)) | ((W1 > W3) & (W3 > W2) & (W2 > W4)) | ((W2 > W1) & (W1 > W3) & (W3 > W4))), 40, IF(((W2 > W1) & (W1 > W4) & (W4 > W3)), 30, IF((((W1 > W3) & (W3 > W4) & (W4 > W2)) | ((W1 > W4) & (W4 > W2) & (W2 > W3)) | ((W2 > W3) & (W3 > W1) & (W1 > W4)) | ((W3 > W1) & (W1 > W2) & (W2 > W4))), 20, IF((((W1 > W4) & (W4 > W3) & (W3 > W2)) | ((W3 > W2) & (W2 > W1) & (W1 > W4))), 10, 0)))));
            WCondition1.Name = "WCondition1";
            // Mirror of WCondition1, built exactly like DCondition2. The pair's sum is the slow
            // set's score in -50 to 50, and it is 0 for the two unscored orders or any tie.
            FormulaData WCondition2 = IF(((W4 > W3) & (W3 > W2) & (W2 > W1)), -50, IF((((W3 > W4) & (W4 > W2) & (W2 > W1)) | ((W4 > W2) & (W2 > W3) & (W3 > W1)) | ((W4 > W3) & (W3 > W1) & (W1 > W2))), -40, IF(((W3 > W4) & (W4 > W1) & (W1 > W2)), -30, IF((((W2 > W4) & (W4 > W3) & (W3 > W1)) | ((W3 > W2) & (W2 > W4) & (W4 > W1)) | ((W4 > W1) & (W1 > W3) & (W3 > W2)) | ((W4 > W2) & (W2 > W1) & (W1 > W3))), -20, IF((((W2 > W3) & (W3 > W4) & (W4 > W1)) | ((W4 > W1) & (W1 > W2) & (W2 > W3))), -10, 0)))));
            WCondition2.Name = "WCondition2";

            // Groups B to J repeat both tables with only the letters changed. A change to the
            // scoring has to be copied into all forty formulas, from DCondition1 to JWCondition2,
            // or the groups stop being comparable in the totals and flags below.
            FormulaData BDCondition1 = IF(((BD1 > BD2) & (BD2 > BD3) & (BD3 > BD4)), 5, IF((((BD1 > BD2) & (BD2 > BD4) & (BD4 > BD3)) | ((BD1 > BD3) & (BD3 > BD2) & (BD2 > BD4)) | ((BD2 > BD1) & (BD1 > BD3) & (BD3 > BD4))), 4, IF(((BD2 > BD1) & (BD1 > BD4) & (BD4 > BD3)), 3, IF((((BD1 > BD3) & (BD3 > BD4) & (BD4 > BD2)) | ((BD1 > BD4) & (BD4 > BD2) & (BD2 > BD3)) | ((BD2 > BD3) & (BD3 > BD1) & (BD1 > BD4)) | ((BD3 > BD1) & (BD1 > BD2) & (BD2 > BD4))), 2, IF((((BD1 > BD4) & (BD4 > BD3) & (BD3 > BD2)) | ((BD3 > BD2) & (BD2 > BD1) & (BD1 > BD4))), 1, 0)))));
            BDCondition1.Name = "BDCondition1";
            FormulaData BDCondition2 = IF(((BD4 > BD3) & (BD3 > BD2) & (BD2 > BD1)), -5, IF((((BD3 > BD4) & (BD4 > BD2) & (BD2 > BD1)) | ((BD4 > BD2) & (BD2 > BD3) & (BD3 > BD1)) | ((BD4 > BD3) & (BD3 > BD1) & (BD1 > BD2))), -4, IF(((BD3 > BD4) & (BD4 > BD1) & (BD1 > BD2)), -3, IF((((BD2 > BD4) & (BD4 > BD3) & (BD3 > BD1)) | ((BD3 > BD2) & (BD2 > BD4) & (BD4 > BD1)) | ((BD4 > BD1) & (BD1 > BD3) & (BD3 > BD2)) | ((BD4 > BD2) & (BD2 > BD1) & (BD1 > BD3))), -2, IF((((BD2 > BD3) & (BD3 > BD4) & (BD4 > BD1)) | ((BD4 > BD1) & (BD1 > BD2) & (BD2 > BD3))), -1, 0)))));
            BDCondition2.Name = "BDCondition2";

            // Example: BW2 > BW1 > BW3 > BW4 gives rank gaps of 1, -1, 0 and 0 and a squared sum
            // of 2. That makes 50 x (1 - 2/10) = 40, the value the second branch returns.
            FormulaData BWCondition1 = IF(((BW1 > BW2) & (BW2 > BW3) & (BW3 > BW4)), 50, IF((((BW1 > BW2) & (BW2 > BW4) & (BW4 > BW3)) | ((BW1 > BW3) & (BW3 > BW2) & (BW2 > BW4)) | ((BW2 > BW1) & (BW1 > BW3) & (BW3 > BW4))), 40, IF(((BW2 > BW1) & (BW1 > BW4) & (BW4 > BW3)), 30, IF((((BW1 > BW3) & (BW3 > BW4) & (BW4 > BW2)) | ((BW1 > BW4) & (BW4 > BW2) & (BW2 > BW3)) | ((BW2 > BW3) & (BW3 > BW1) & (BW1 > BW4)) | ((BW3 > BW1) & (BW1 > BW2) & (BW2 > BW4))), 20, IF((((BW1 > BW4) & (BW4 > BW3) & (BW3 > BW2)) | ((BW3 > BW2) & (BW2 > BW1) & (BW1 > BW4))), 10, 0)))));
            BWCondition1.Name = "BWCondition1";
            FormulaData BWCondition2 = IF(((BW4 > BW3) & (BW3 > BW2) & (BW2 > BW1)), -50, IF((((BW3 > BW4) & (BW4 > BW2) & (BW2 > BW1)) | ((BW4 > BW2) & (BW2 > BW3) & (BW3 > BW1)) | ((BW4 > BW3) & (BW3 > BW1) & (BW1 > BW2))), -40, IF(((BW3 > BW4) & (BW4 > BW1) & (BW1 > BW2)), -30, IF((((BW2 > BW4) & (BW4 > BW3) & (BW3 > BW1)) | ((BW3 > BW2) & (BW2 > BW4) & (BW4 > BW1)) | ((BW4 > BW1) & (BW1 > BW3) & (BW3 > BW2)) | ((BW4 > BW2) & (BW2 > BW1) & (BW1 > BW3))), -20, IF((((BW2 > BW3) & (BW3 > BW4) & (BW4 > BW1)) | ((BW4 > BW1) & (BW1 > BW2) & (BW2 > BW3))), -10, 0)))));
            BWCondition2.Name = "BWCondition2";

            // Example: CD1 > CD3 > CD4 > CD2 has gaps of 0, 2, -1 and -1 and a squared sum of 6.
            // It scores 5 x 0.4 = 2 through the fourth branch.
            FormulaData CDCondition1 = IF(((CD1 > CD2) & (CD2 > CD3) & (CD3 > CD4)), 5, IF((((CD1 > CD2) & (CD2 > CD4) & (CD4 > CD3)) | ((CD1 > CD3) & (CD3 > CD2) & (CD2 > CD4)) | ((CD2 > CD1) & (CD1 > CD3) & (CD3 > CD4))), 4, IF(((CD2 > CD1) & (CD1 > CD4) & (CD4 > CD3)), 3, IF((((CD1 > CD3) & (CD3 > CD4) & (CD4 > CD2)) | ((CD1 > CD4) & (CD4 > CD2) & (CD2 > CD3)) | ((CD2 > CD3) & (CD3 > CD1) & (CD1 > CD4)) | ((CD3 > CD1) & (CD1 > CD2) & (CD2 > CD4))), 2, IF((((CD1 > CD4) & (CD4 > CD3) & (CD3 > CD2)) | ((CD3 > CD2) & (CD2 > CD1) & (CD1 > CD4))), 1, 0)))));
            CDCondition1.Name = "CDCondition1";
            FormulaData CDCondition2 = IF(((CD4 > CD3) & (CD3 > CD2) & (CD2 > CD1)), -5, IF((((CD3 > CD4) & (CD4 > CD2) & (CD2 > CD1)) | ((CD4 > CD2) & (CD2 > CD3) & (CD3 > CD1)) | ((CD4 > CD3) & (CD3 > CD1) & (CD1 > CD2))), -4, IF(((CD3 > CD4) & (CD4 > CD1) & (CD1 > CD2)), -3, IF((((CD2 > CD4) & (CD4 > CD3) & (CD3 > CD1)) | ((CD3 > CD2) & (CD2 > CD4) & (CD4 > CD1)) | ((CD4 > CD1) & (CD1 > CD3) & (CD3 > CD2)) | ((CD4 > CD2) & (CD2 > CD1) & (CD1 > CD3))), -2, IF((((CD2 > CD3) & (CD3 > CD4) & (CD4 > CD1)) | ((CD4 > CD1) & (CD1 > CD2) & (CD2 > CD3))), -1, 0)))));
            CDCondition2.Name = "CDCondition2";

            FormulaData CWCondition1 = IF(((CW1 > CW2) & (CW2 > CW3) & (CW3 > CW4)), 50, IF((((CW1 > CW2) & (CW2 > CW4) & (CW4 > CW3)) | ((CW1 > CW3) & (CW3 > CW2) & (CW2 > CW4)) | ((CW2 > CW1) & (CW1 > CW3) & (CW3 > CW4))), 40, IF(((CW2 > CW1) & (CW1 > CW4) & (CW4 > CW3)), 30, IF((((CW1 > CW3) & (CW3 > CW4) & (CW4 > CW2)) | ((CW1 > CW4) & (CW4 > CW2) & (CW2 > CW3)) | ((CW2 > CW3) & (CW3 > CW1) & (CW1 > CW4)) | ((CW3 > CW1) & (CW1 > CW2) & (CW2 > CW4))), 20, IF((((CW1 > CW4) & (CW4 > CW3) & (CW3 > CW2)) | ((CW3 > CW2) & (CW2 > CW1) & (CW1 > CW4))), 10, 0)))));
            CWCondition1.Name = "CWCondition1";
            // Example: CW4 > CW2 > CW3 > CW1 swaps only the outer pair. The gaps are 3, 0, 0 and
            // -3, the squared sum is 18, and the score is 50 x (1 - 1.8) = -40.
            FormulaData CWCondition2 = IF(((CW4 > CW3) & (CW3 > CW2) & (CW2 > CW1)), -50, IF((((CW3 > CW4) & (CW4 > CW2) & (CW2 > CW1)) | ((CW4 > CW2) & (CW2 > CW3) & (CW3 > CW1)) | ((CW4 > CW3) & (CW3 > CW1) & (CW1 > CW2))), -40, IF(((CW3 > CW4) & (CW4 > CW1) & (CW1 > CW2)), -30, IF((((CW2 > CW4) & (CW4 > CW3) & (CW3 > CW1)) | ((CW3 > CW2) & (CW2 > CW4) & (CW4 > CW1)) | ((CW4 > CW1) & (CW1 > CW3) & (CW3 > CW2)) | ((CW4 > CW2) & (CW2 > CW1) & (CW1 > CW3))), -20, IF((((CW2 > CW3) & (CW3 > CW4) & (CW4 > CW1)) | ((CW4 > CW1) & (CW1 > CW2) & (CW2 > CW3))), -10, 0)))));
            CWCondition2.Name = "CWCondition2";

            // Example: DD1 > DD4 > DD3 > DD2 keeps the fastest filter on top but reverses the
            // other three. Gaps of 0, 2, 0 and -2 give a squared sum of 8 and a score of 1.
            FormulaData DDCondition1 = IF(((DD1 > DD2) & (DD2 > DD3) & (DD3 > DD4)), 5, IF((((DD1 > DD2) & (DD2 > DD4) & (DD4 > DD3)) | ((DD1 > DD3) & (DD3 > DD2) & (DD2 > DD4)) | ((DD2 > DD1) & (DD1 > DD3) & (DD3 > DD4))), 4, IF(((DD2 > DD1) & (DD1 > DD4) & (DD4 > DD3)), 3, IF((((DD1 > DD3) & (DD3 > DD4) & (DD4 > DD2)) | ((DD1 > DD4) & (DD4 > DD2) & (DD2 > DD3)) | ((DD2 > DD3) & (DD3 > DD1) & (DD1 > DD4)) | ((DD3 > DD1) & (DD1 > DD2) & (DD2 > DD4))), 2, IF((((DD1 > DD4) & (DD4 > DD3) & (DD3 > DD2)) | ((DD3 > DD2) & (DD2 > DD1) & (DD1 > DD4))), 1, 0)))));
            DDCondition1.Name = "DDCondition1";
            FormulaData DDCondition2 = IF(((DD4 > DD3) & (DD3 > DD2) & (DD2 > DD1)), -5, IF((((DD3 > DD4) & (DD4 > DD2) & (DD2 > DD1)) | ((DD4 > DD2) & (DD2 > DD3) & (DD3 > DD1)) | ((DD4 > DD3) & (DD3 > DD1) & (DD1 > DD2))), -4, IF(((DD3 > DD4) & (DD4 > DD1) & (DD1 > DD2)), -3, IF((((DD2 > DD4) & (DD4 > DD3) & (DD3 > DD1)) | ((DD3 > DD2) & (DD2 > DD4) & (DD4 > DD1)) | ((DD4 > DD1) & (DD1 > DD3) & (DD3 > DD2)) | ((DD4 > DD2) & (DD2 > DD1) & (DD1 > DD3))), -2, IF((((DD2 > DD3) & (DD3 > DD4) & (DD4 > DD1)) | ((DD4 > DD1) & (DD1 > DD2) & (DD2 > DD3))), -1, 0)))));
            DDCondition2.Name = "DDCondition2";

            FormulaData DWCondition1 = IF(((DW1 > DW2) & (DW2 > DW3) & (DW3 > DW4)), 50, IF((((DW1 > DW2) & (DW2 > DW4) & (DW4 > DW3)) | ((DW1 > DW3) & (DW3 > DW2) & (DW2 > DW4)) | ((DW2 > DW1) & (DW1 > DW3) & (DW3 > DW4))), 40, IF(((DW2 > DW1) & (DW1 > DW4) & (DW4 > DW3)), 30, IF((((DW1 > DW3) & (DW3 > DW4) & (DW4 > DW2)) | ((DW1 > DW4) & (DW4 > DW2) & (DW2 > DW3)) | ((DW2 > DW3) & (DW3 > DW1) & (DW1 > DW4)) | ((DW3 > DW1) & (DW1 > DW2) & (DW2 > DW4))), 20, IF((((DW1 > DW4) & (DW4 > DW3) & (DW3 > DW2)) | ((DW3 > DW2) & (DW2 > DW1) & (DW1 > DW4))), 10, 0)))));
            DWCondition1.Name = "DWCondition1";
            FormulaData DWCondition2 = IF(((DW4 > DW3) & (DW3 > DW2) & (DW2 > DW1)), -50, IF((((DW3 > DW4) & (DW4 > DW2) & (DW2 > DW1)) | ((DW4 > DW2) & (DW2 > DW3) & (DW3 > DW1)) | ((DW4 > DW3) & (DW3 > DW1) & (DW1 > DW2))), -40, IF(((DW3 > DW4) & (DW4 > DW1) & (DW1 > DW2)), -30, IF((((DW2 > DW4) & (DW4 > DW3) & (DW3 > DW1)) | ((DW3 > DW2) & (DW2 > DW4) & (DW4 > DW1)) | ((DW4 > DW1) & (DW1 > DW3) & (DW3 > DW2)) | ((DW4 > DW2) & (DW2 > DW1) & (DW1 > DW3))), -20, IF((((DW2 > DW3) & (DW3 > DW4) & (DW4 > DW1)) | ((DW4 > DW1) & (DW1 > DW2) & (DW2 > DW3))), -10, 0)))));
            DWCondition2.Name = "DWCondition2";

            FormulaData EDCondition1 = IF(((ED1 > ED2) & (ED2 > ED3) & (ED3 > ED4)), 5, IF((((ED1 > ED2) & (ED2 > ED4) & (ED4 > ED3)) | ((ED1 > ED3) & (ED3 > ED2) & (ED2 > ED4)) | ((ED2 > ED1) & (ED1 > ED3) & (ED3 > ED4))), 4, IF(((ED2 > ED1) & (ED1 > ED4) & (ED4 > ED3)), 3, IF((((ED1 > ED3) & (ED3 > ED4) & (ED4 > ED2)) | ((ED1 > ED4) & (ED4 > ED2) & (ED2 > ED3)) | ((ED2 > ED3) & (ED3 > ED1) & (ED1 > ED4)) | ((ED3 > ED1) & (ED1 > ED2) & (ED2 > ED4))), 2, IF((((ED1 > ED4) & (ED4 > ED3) & (ED3 > ED2)) | ((ED3 > ED2) & (ED2 > ED1) & (ED1 > ED4))), 1, 0)))));
            EDCondition1.Name = "EDCondition1";
            // Example: ED3 > ED4 > ED1 > ED2 puts the slower half above the faster half. Every gap
            // is 2 or -2, the squared sum is 16, and the score is 5 x (1 - 1.6) = -3.
            FormulaData EDCondition2 = IF(((ED4 > ED3) & (ED3 > ED2) & (ED2 > ED1)), -5, IF((((ED3 > ED4) & (ED4 > ED2) & (ED2 > ED1)) | ((ED4 > ED2) & (ED2 > ED3) & (ED3 > ED1)) | ((ED4 > ED3) & (ED3 > ED1) & (ED1 > ED2))), -4, IF(((ED3 > ED4) & (ED4 > ED1) & (ED1 > ED2)), -3, IF((((ED2 > ED4) & (ED4 > ED3) & (ED3 > ED1)) | ((ED3 > ED2) & (ED2 > ED4) & (ED4 > ED1)) | ((ED4 > ED1) & (ED1 > ED3) & (ED3 > ED2)) | ((ED4 > ED2) & (ED2 > ED1) & (ED1 > ED3))), -2, IF((((ED2 > ED3) & (ED3 > ED4) & (ED4 > ED1)) | ((ED4 > ED1) & (ED1 > ED2) & (ED2 > ED3))), -1, 0)))));
            EDCondition2.Name = "EDCondition2";

            FormulaData EWCondition1 = IF(((EW1 > EW2) & (EW2 > EW3) & (EW3 > EW4)), 50, IF((((EW1 > EW2) & (EW2 > EW4) & (EW4 > EW3)) | ((EW1 > EW3) & (EW3 > EW2) & (EW2 > EW4)) | ((EW2 > EW1) & (EW1 > EW3) & (EW3 > EW4))), 40, IF(((EW2 > EW1) & (EW1 > EW4) & (EW4 > EW3)), 30, IF((((EW1 > EW3) & (EW3 > EW4) & (EW4 > EW2)) | ((EW1 > EW4) & (EW4 > EW2) & (EW2 > EW3)) | ((EW2 > EW3) & (EW3 > EW1) & (EW1 > EW4)) | ((EW3 > EW1) & (EW1 > EW2) & (EW2 > EW4))), 20, IF((((EW1 > EW4) & (EW4 > EW3) & (EW3 > EW2)) | ((EW3 > EW2) & (EW2 > EW1) & (EW1 > EW4))), 10, 0)))));
            EWCondition1.Name = "EWCondition1";
            FormulaData EWCondition2 = IF(((EW4 > EW3) & (EW3 > EW2) & (EW2 > EW1)), -50, IF((((EW3 > EW4) & (EW4 > EW2) & (EW2 > EW1)) | ((EW4 > EW2) & (EW2 > EW3) & (EW3 > EW1)) | ((EW4 > EW3) & (EW3 > EW1) & (EW1 > EW2))), -40, IF(((EW3 > EW4) & (EW4 > EW1) & (EW1 > EW2)), -30, IF((((EW2 > EW4) & (EW4 > EW3) & (EW3 > EW1)) | ((EW3 > EW2) & (EW2 > EW4) & (EW4 > EW1)) | ((EW4 > EW1) & (EW1 > EW3) & (EW3 > EW2)) | ((EW4 > EW2) & (EW2 > EW1) & (EW1 > EW3))), -20, IF((((EW2 > EW3) & (EW3 > EW4) & (EW4 > EW1)) | ((EW4 > EW1) & (EW1 > EW2) & (EW2 > EW3))), -10, 0)))));
            EWCondition2.Name = "EWCondition2";

            // FD2 > FD4 > FD1 > FD3 and FD3 > FD1 > FD4 > FD2 reach no branch in either FD
            // formula. Unlike the other 22 orders, they leave the group's fast score at 0, the
            // same as a tie.
            FormulaData FDCondition1 = IF(((FD1 > FD2) & (FD2 > FD3) & (FD3 > FD4)), 5, IF((((FD1 > FD2) & (FD2 > FD4) & (FD4 > FD3)) | ((FD1 > FD3) & (FD3 > FD2) & (FD2 > FD4)) | ((FD2 > FD1) & (FD1 > FD3) & (FD3 > FD4))), 4, IF(((FD2 > FD1) & (FD1 > FD4) & (FD4 > FD3)), 3, IF((((FD1 > FD3) & (FD3 > FD4) & (FD4 > FD2)) | ((FD1 > FD4) & (FD4 > FD2) & (FD2 > FD3)) | ((FD2 > FD3) & (FD3 > FD1) & (FD1 > FD4)) | ((FD3 > FD1) & (FD1 > FD2) & (FD2 > FD4))), 2, IF((((FD1 > FD4) & (FD4 > FD3) & (FD3 > FD2)) | ((FD3 > FD2) & (FD2 > FD1) & (FD1 > FD4))), 1, 0)))));
            FDCondition1.Name = "FDCondition1";
            FormulaData FDCondition2 = IF(((FD4 > FD3) & (FD3 > FD2) & (FD2 > FD1)), -5, IF((((FD3 > FD4) & (FD4 > FD2) & (FD2 > FD1)) | ((FD4 > FD2) & (FD2 > FD3) & (FD3 > FD1)) | ((FD4 > FD3) & (FD3 > FD1) & (FD1 > FD2))), -4, IF(((FD3 > FD4) & (FD4 > FD1) & (FD1 > FD2)), -3, IF((((FD2 > FD4) & (FD4 > FD3) & (FD3 > FD1)) | ((FD3 > FD2) & (FD2 > FD4) & (FD4 > FD1)) | ((FD4 > FD1) & (FD1 > FD3) & (FD3 > FD2)) | ((FD4 > FD2) & (FD2 > FD1) & (FD1 > FD3))), -2, IF((((FD2 > FD3) & (FD3 > FD4) & (FD4 > FD1)) | ((FD4 > FD1) & (FD1 > FD2) & (FD2 > FD3))), -1, 0)))));
            FDCondition2.Name = "FDCondition2";

            FormulaData FWCondition1 = IF(((FW1 > FW2) & (FW2 > FW3) & (FW3 > FW4)), 50, IF((((FW1 > FW2) & (FW2 > FW4) & (FW4 > FW3)) | ((FW1 > FW3) & (FW3 > FW2) & (FW2 > FW4)) | ((FW2 > FW1) & (FW1 > FW3) & (FW3 > FW4))), 40, IF(((FW2 > FW1) & (FW1 > FW4) & (FW4 > FW3)), 30, IF((((FW1 > FW3) & (FW3 > FW4) & (FW4 > FW2)) | ((FW1 > FW4) & (FW4 > FW2) & (FW2 > FW3)) | ((FW2 > FW3) & (FW3 > FW1) & (FW1 > FW4)) | ((FW3 > FW1) & (FW1 > FW2) & (FW2 > FW4))), 20, IF((((FW1 > FW4) & (FW4 > FW3) & (FW3 > FW2)) | ((FW3 > FW2) & (FW2 > FW1) & (FW1 > FW4))), 10, 0)))));
            FWCondition1.Name = "FWCondition1";
            FormulaData FWCondition2 = IF(((FW4 > FW3) & (FW3 > FW2) & (FW2 > FW1)), -50, IF((((FW3 > FW4) & (FW4 > FW2) & (FW2 > FW1)) | ((FW4 > FW2) & (FW2 > FW3) & (FW3 > FW1)) | ((FW4 > FW3) & (FW3 > FW1) & (FW1 > FW2))), -40, IF(((FW3 > FW4) & (FW4 > FW1) & (FW1 > FW2)), -30, IF((((FW2 > FW4) & (FW4 > FW3) & (FW3 > FW1)) | ((FW3 > FW2) & (FW2 > FW4) & (FW4 > FW1)) | ((FW4 > FW1) & (FW1 > FW3) & (FW3 > FW2)) | ((FW4 > FW2) & (FW2 > FW1) & (FW1 > FW3))), -20, IF((((FW2 > FW3) & (FW3 > FW4) & (FW4 > FW1)) | ((FW4 > FW1) & (FW1 > FW2) & (FW2 > FW3))), -10, 0)))));
            FWCondition2.Name = "FWCondition2";

            FormulaData GDCondition1 = IF(((GD1 > GD2) & (GD2 > GD3) & (GD3 > GD4)), 5, IF((((GD1 > GD2) & (GD2 > GD4) & (GD4 > GD3)) | ((GD1 > GD3) & (GD3 > GD2) & (GD2 > GD4)) | ((GD2 > GD1) & (GD1 > GD3) & (GD3 > GD4))), 4, IF(((GD2 > GD1) & (GD1 > GD4) & (GD4 > GD3)), 3, IF((((GD1 > GD3) & (GD3 > GD4) & (GD4 > GD2)) | ((GD1 > GD4) & (GD4 > GD2) & (GD2 > GD3)) | ((GD2 > GD3) & (GD3 > GD1) & (GD1 > GD4)) | ((GD3 > GD1) & (GD1 > GD2) & (GD2 > GD4))), 2, IF((((GD1 > GD4) & (GD4 > GD3) & (GD3 > GD2)) | ((GD3 > GD2) & (GD2 > GD1) & (GD1 > GD4))), 1, 0)))));
            GDCondition1.Name = "GDCondition1";
            FormulaData GDCondition2 = IF(((GD4 > GD3) & (GD3 > GD2) & (GD2 > GD1)), -5, IF((((GD3 > GD4) & (GD4 > GD2) & (GD2 > GD1)) | ((GD4 > GD2) & (GD2 > GD3) & (GD3 > GD1)) | ((GD4 > GD3) & (GD3 > GD1) & (GD1 > GD2))), -4, IF(((GD3 > GD4) & (GD4 > GD1) & (GD1 > GD2)), -3, IF((((GD2 > GD4) & (GD4 > GD3) & (GD3 > GD1)) | ((GD3 > GD2) & (GD2 > GD4) & (GD4 > GD1)) | ((GD4 > GD1) & (GD1 > GD3) & (GD3 > GD2)) | ((GD4 > GD2) & (GD2 > GD1) & (GD1 > GD3))), -2, IF((((GD2 > GD3) & (GD3 > GD4) & (GD4 > GD1)) | ((GD4 > GD1) & (GD1 > GD2) & (GD2 > GD3))), -1, 0)))));
            GDCondition2.Name = "GDCondition2";

            FormulaData GWCondition1 = IF(((GW1 > GW2) & (GW2 > GW3) & (GW3 > GW4)), 50, IF((((GW1 > GW2) & (GW2 > GW4) & (GW4 > GW3)) | ((GW1 > GW3) & (GW3 > GW2) & (GW2 > GW4)) | ((GW2 > GW1) & (GW1 > GW3) & (GW3 > GW4))), 40, IF(((GW2 > GW1) & (GW1 > GW4) & (GW4 > GW3)), 30, IF((((GW1 > GW3) & (GW3 > GW4) & (GW4 > GW2)) | ((GW1 > GW4) & (GW4 > GW2) & (GW2 > GW3)) | ((GW2 > GW3) & (GW3 > GW1) & (GW1 > GW4)) | ((GW3 > GW1) & (GW1 > GW2) & (GW2 > GW4))), 20, IF((((GW1 > GW4) & (GW4 > GW3) & (GW3 > GW2)) | ((GW3 > GW2) & (GW2 > GW1) & (GW1 > GW4))), 10, 0)))));
            GWCondition1.Name = "GWCondition1";
            // Example: GW2 > GW3 > GW4 > GW1 has the fastest filter at the bottom. Gaps of 3, -1,
            // -1 and -1 give a squared sum of 12, and the last branch returns -10.
            FormulaData GWCondition2 = IF(((GW4 > GW3) & (GW3 > GW2) & (GW2 > GW1)), -50, IF((((GW3 > GW4) & (GW4 > GW2) & (GW2 > GW1)) | ((GW4 > GW2) & (GW2 > GW3) & (GW3 > GW1)) | ((GW4 > GW3) & (GW3 > GW1) & (GW1 > GW2))), -40, IF(((GW3 > GW4) & (GW4 > GW1) & (GW1 > GW2)), -30, IF((((GW2 > GW4) & (GW4 > GW3) & (GW3 > GW1)) | ((GW3 > GW2) & (GW2 > GW4) & (GW4 > GW1)) | ((GW4 > GW1) & (GW1 > GW3) & (GW3 > GW2)) | ((GW4 > GW2) & (GW2 > GW1) & (GW1 > GW3))), -20, IF((((GW2 > GW3) & (GW3 > GW4) & (GW4 > GW1)) | ((GW4 > GW1) & (GW1 > GW2) & (GW2 > GW3))), -10, 0)))));
            GWCondition2.Name = "GWCondition2";

            FormulaData HDCondition1 = IF(((HD1 > HD2) & (HD2 > HD3) & (HD3 > HD4)), 5, IF((((HD1 > HD2) & (HD2 > HD4) & (HD4 > HD3)) | ((HD1 > HD3) & (HD3 > HD2) & (HD2 > HD4)) | ((HD2 > HD1) & (HD1 > HD3) & (HD3 > HD4))), 4, IF(((HD2 > HD1) & (HD1 > HD4) & (HD4 > HD3)), 3, IF((((HD1 > HD3) & (HD3 > HD4) & (HD4 > HD2)) | ((HD1 > HD4) & (HD4 > HD2) & (HD2 > HD3)) | ((HD2 > HD3) & (HD3 > HD1) & (HD1 > HD4)) | ((HD3 > HD1) & (HD1 > HD2) & (HD2 > HD4))), 2, IF((((HD1 > HD4) & (HD4 > HD3) & (HD3 > HD2)) | ((HD3 > HD2) & (HD2 > HD1) & (HD1 > HD4))), 1, 0)))));
            HDCondition1.Name = "HDCondition1";
            FormulaData HDCondition2 = IF(((HD4 > HD3) & (HD3 > HD2) & (HD2 > HD1)), -5, IF((((HD3 > HD4) & (HD4 > HD2) & (HD2 > HD1)) | ((HD4 > HD2) & (HD2 > HD3) & (HD3 > HD1)) | ((HD4 > HD3) & (HD3 > HD1) & (HD1 > HD2))), -4, IF(((HD3 > HD4) & (HD4 > HD1) & (HD1 > HD2)), -3, IF((((HD2 > HD4) & (HD4 > HD3) & (HD3 > HD1)) | ((HD3 > HD2) & (HD2 > HD4) & (HD4 > HD1)) | ((HD4 > HD1) & (HD1 > HD3) & (HD3 > HD2)) | ((HD4 > HD2) & (HD2 > HD1) & (HD1 > HD3))), -2, IF((((HD2 > HD3) & (HD3 > HD4) & (HD4 > HD1)) | ((HD4 > HD1) & (HD1 > HD2) & (HD2 > HD3))), -1, 0)))));
            HDCondition2.Name = "HDCondition2";

            FormulaData HWCondition1 = IF(((HW1 > HW2) & (HW2 > HW3) & (HW3 > HW4)), 50, IF((((HW1 > HW2) & (HW2 > HW4) & (HW4 > HW3)) | ((HW1 > HW3) & (HW3 > HW2) & (HW2 > HW4)) | ((HW2 > HW1) & (HW1 > HW3) & (HW3 > HW4))), 40, IF(((HW2 > HW1) & (HW1 > HW4) & (HW4 > HW3)), 30, IF((((HW1 > HW3) & (HW3 > HW4) & (HW4 > HW2)) | ((HW1 > HW4) & (HW4 > HW2) & (HW2 > HW3)) | ((HW2 > HW3) & (HW3 > HW1) & (HW1 > HW4)) | ((HW3 > HW1) & (HW1 > HW2) & (HW2 > HW4))), 20, IF((((HW1 > HW4) & (HW4 > HW3) & (HW3 > HW2)) | ((HW3 > HW2) & (HW2 > HW1) & (HW1 > HW4))), 10, 0)))));
            HWCondition1.Name = "HWCondition1";
            FormulaData HWCondition2 = IF(((HW4 > HW3) & (HW3 > HW2) & (HW2 > HW1)), -50, IF((((HW3 > HW4) & (HW4 > HW2) & (HW2 > HW1)) | ((HW4 > HW2) & (HW2 > HW3) & (HW3 > HW1)) | ((HW4 > HW3) & (HW3 > HW1) & (HW1 > HW2))), -40, IF(((HW3 > HW4) & (HW4 > HW1) & (HW1 > HW2)), -30, IF((((HW2 > HW4) & (HW4 > HW3) & (HW3 > HW1)) | ((HW3 > HW2) & (HW2 > HW4) & (HW4 > HW1)) | ((HW4 > HW1) & (HW1 > HW3) & (HW3 > HW2)) | ((HW4 > HW2) & (HW2 > HW1) & (HW1 > HW3))), -20, IF((((HW2 > HW3) & (HW3 > HW4) & (HW4 > HW1)) | ((HW4 > HW1) & (HW1 > HW2) & (HW2 > HW3))), -10, 0)))));
            HWCondition2.Name = "HWCondition2";

            FormulaData IDCondition1 = IF(((ID1 > ID2) & (ID2 > ID3) & (ID3 > ID4)), 5, IF((((ID1 > ID2) & (ID2 > ID4) & (ID4 > ID3)) | ((ID1 > ID3) & (ID3 > ID2) & (ID2 > ID4)) | ((ID2 > ID1) & (ID1 > ID3) & (ID3 > ID4))), 4, IF(((ID2 > ID1) & (ID1 > ID4) & (ID4 > ID3)), 3, IF((((ID1 > ID3) & (ID3 > ID4) & (ID4 > ID2)) | ((ID1 > ID4) & (ID4 > ID2) & (ID2 > ID3)) | ((ID2 > ID3) & (ID3 > ID1) & (ID1 > ID4)) | ((ID3 > ID1) & (ID1 > ID2) & (ID2 > ID4))), 2, IF((((ID1 > ID4) & (ID4 > ID3) & (ID3 > ID2)) | ((ID3 > ID2) & (ID2 > ID1) & (ID1 > ID4))), 1, 0)))));
            IDCondition1.Name = "IDCondition1";
            FormulaData IDCondition2 = IF(((ID4 > ID3) & (ID3 > ID2) & (ID2 > ID1)), -5, IF((((ID3 > ID4) & (ID4 > ID2) & (ID2 > ID1)) | ((ID4 > ID2) & (ID2 > ID3) & (ID3 > ID1)) | ((ID4 > ID3) & (ID3 > ID1) & (ID1 > ID2))), -4, IF(((ID3 > ID4) & (ID4 > ID1) & (ID1 > ID2)), -3, IF((((ID2 > ID4) & (ID4 > ID3) & (ID3 > ID1)) | ((ID3 > ID2) & (ID2 > ID4) & (ID4 > ID1)) | ((ID4 > ID1) & (ID1 > ID3) & (ID3 > ID2)) | ((ID4 > ID2) & (ID2 > ID1) & (ID1 > ID3))), -2, IF((((ID2 > ID3) & (ID3 > ID4) & (ID4 > ID1)) | ((ID4 > ID1) & (ID1 > ID2) & (ID2 > ID3))), -1, 0)))));
            IDCondition2.Name = "IDCondition2";

            // Example: IW1 > IW4 > IW2 > IW3 gives gaps of 0, 1, 1 and -2 and a squared sum of 6.
            // It scores 20 through the fourth branch.
            FormulaData IWCondition1 = IF(((IW1 > IW2) & (IW2 > IW3) & (IW3 > IW4)), 50, IF((((IW1 > IW2) & (IW2 > IW4) & (IW4 > IW3)) | ((IW1 > IW3) & (IW3 > IW2) & (IW2 > IW4)) | ((IW2 > IW1) & (IW1 > IW3) & (IW3 > IW4))), 40, IF(((IW2 > IW1) & (IW1 > IW4) & (IW4 > IW3)), 30, IF((((IW1 > IW3) & (IW3 > IW4) & (IW4 > IW2)) | ((IW1 > IW4) & (IW4 > IW2) & (IW2 > IW3)) | ((IW2 > IW3) & (IW3 > IW1) & (IW1 > IW4)) | ((IW3 > IW1) & (IW1 > IW2) & (IW2 > IW4))), 20, IF((((IW1 > IW4) & (IW4 > IW3) & (IW3 > IW2)) | ((IW3 > IW2) & (IW2 > IW1) & (IW1 > IW4))), 10, 0)))));
            IWCondition1.Name = "IWCondition1";
            FormulaData IWCondition2 = IF(((IW4 > IW3) & (IW3 > IW2) & (IW2 > IW1)), -50, IF((((IW3 > IW4) & (IW4 > IW2) & (IW2 > IW1)) | ((IW4 > IW2) & (IW2 > IW3) & (IW3 > IW1)) | ((IW4 > IW3) & (IW3 > IW1) & (IW1 > IW2))), -40, IF(((IW3 > IW4) & (IW4 > IW1) & (IW1 > IW2)), -30, IF((((IW2 > IW4) & (IW4 > IW3) & (IW3 > IW1)) | ((IW3 > IW2) & (IW2 > IW4) & (IW4 > IW1)) | ((IW4 > IW1) & (IW1 > IW3) & (IW3 > IW2)) | ((IW4 > IW2) & (IW2 > IW1) & (IW1 > IW3))), -20, IF((((IW2 > IW3) & (IW3 > IW4) & (IW4 > IW1)) | ((IW4 > IW1) & (IW1 > IW2) & (IW2 > IW3))), -10, 0)))));
            IWCondition2.Name = "IWCondition2";

            FormulaData JDCondition1 = IF(((JD1 > JD2) & (JD2 > JD3) & (JD3 > JD4)), 5, IF((((JD1 > JD2) & (JD2 > JD4) & (JD4 > JD3)) | ((JD1 > JD3) & (JD3 > JD2) & (JD2 > JD4)) | ((JD2 > JD1) & (JD1 > JD3) & (JD3 > JD4))), 4, IF(((JD2 > JD1) & (JD1 > JD4) & (JD4 > JD3)), 3, IF((((JD1 > JD3) & (JD3 > JD4) & (JD4 > JD2)) | ((JD1 > JD4) & (JD4 > JD2) & (JD2 > JD3)) | ((JD2 > JD3) & (JD3 > JD1) & (JD1 > JD4)) | ((JD3 > JD1) & (JD1 > JD2) & (JD2 > JD4))), 2, IF((((JD1 > JD4) & (JD4 > JD3) & (JD3 > JD2)) | ((JD3 > JD2) & (JD2 > JD1) & (JD1 > JD4))), 1, 0)))));
            JDCondition1.Name = "JDCondition1";
            // JD4 > JD3 > JD2 > JD1 is -5 here. With periods 35 to 50, this is the slowest fast
            // set of all ten groups.
            FormulaData JDCondition2 = IF(((JD4 > JD3) & (JD3 > JD2) & (JD2 > JD1)), -5, IF((((JD3 > JD4) & (JD4 > JD2) & (JD2 > JD1)) | ((JD4 > JD2) & (JD2 > JD3) & (JD3 > JD1)) | ((JD4 > JD3) & (JD3 > JD1) & (JD1 > JD2))), -4, IF(((JD3 > JD4) & (JD4 > JD1) & (JD1 > JD2)), -3, IF((((JD2 > JD4) & (JD4 > JD3) & (JD3 > JD1)) | ((JD3 > JD2) & (JD2 > JD4) & (JD4 > JD1)) | ((JD4 > JD1) & (JD1 > JD3) & (JD3 > JD2)) | ((JD4 > JD2) & (JD2 > JD1) & (JD1 > JD3))), -2, IF((((JD2 > JD3) & (JD3 > JD4) & (JD4 > JD1)) | ((JD4 > JD1) & (JD1 > JD2) & (JD2 > JD3))), -1, 0)))));
            JDCondition2.Name = "JDCondition2";

            FormulaData JWCondition1 = IF(((JW1 > JW2) & (JW2 > JW3) & (JW3 > JW4)), 50, IF((((JW1 > JW2) & (JW2 > JW4) & (JW4 > JW3)) | ((JW1 > JW3) & (JW3 > JW2) & (JW2 > JW4)) | ((JW2 > JW1) & (JW1 > JW3) & (JW3 > JW4))), 40, IF(((JW2 > JW1) & (JW1 > JW4) & (JW4 > JW3)), 30, IF((((JW1 > JW3) & (JW3 > JW4) & (JW4 > JW2)) | ((JW1 > JW4) & (JW4 > JW2) & (JW2 > JW3)) | ((JW2 > JW3) & (JW3 > JW1) & (JW1 > JW4)) | ((JW3 > JW1) & (JW1 > JW2) & (JW2 > JW4))), 20, IF((((JW1 > JW4) & (JW4 > JW3) & (JW3 > JW2)) | ((JW3 > JW2) & (JW2 > JW1) & (JW1 > JW4))), 10, 0)))));
            JWCondition1.Name = "JWCondition1";
            FormulaData JWCondition2 = IF(((JW4 > JW3) & (JW3 > JW2) & (JW2 > JW1)), -50, IF((((JW3 > JW4) & (JW4 > JW2) & (JW2 > JW1)) | ((JW4 > JW2) & (JW2 > JW3) & (JW3 > JW1)) | ((JW4 > JW3) & (JW3 > JW1) & (JW1 > JW2))), -40, IF(((JW3 > JW4) & (JW4 > JW1) & (JW1 > JW2)), -30, IF((((JW2 > JW4) & (JW4 > JW3) & (JW3 > JW1)) | ((JW3 > JW2) & (JW2 > JW4) & (JW4 > JW1)) | ((JW4 > JW1) & (JW1 > JW3) & (JW3 > JW2)) | ((JW4 > JW2) & (JW2 > JW1) & (JW1 > JW3))), -20, IF((((JW2 > JW3) & (JW3 > JW4) & (JW4 > JW1)) | ((JW4 > JW1) & (JW1 > JW2) & (JW2 > JW3))), -10, 0)))));
            JWCondition2.Name = "JWCondition2";

            // WT holds group A's slow-set score, and TT adds the fast-set score to it. Every term
            // is a small whole number, so TT - WT equals DCondition1 + DCondition2 exactly. The
            // same relation holds for each lettered pair that follows.
            FormulaData WT = WCondition1 + WCondition2; WT.Name = "WT";
            FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2; TT.Name = "TT";
            FormulaData BWT = BWCondition1 + BWCondition2; BWT.Name = "BWT";
            FormulaData BTT = BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2; BTT.Name = "BTT";
            FormulaData CWT = CWCondition1 + CWCondition2; CWT.Name = "CWT";
            FormulaData CTT = CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2; CTT.Name = "CTT";
            FormulaData DWT = DWCondition1 + DWCondition2; DWT.Name = "DWT";
            FormulaData DTT = DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2; DTT.Name = "DTT";
            FormulaData EWT = EWCondition1 + EWCondition2; EWT.Name = "EWT";
            FormulaData ETT = EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2; ETT.Name = "ETT";
            FormulaData FWT = FWCondition1 + FWCondition2; FWT.Name = "FWT";
            FormulaData FTT = FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2; FTT.Name = "FTT";
            FormulaData GWT = GWCondition1 + GWCondition2; GWT.Name = "GWT";
            FormulaData GTT = GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2; GTT.Name = "GTT";
            FormulaData HWT = HWCondition1 + HWCondition2; HWT.Name = "HWT";
            FormulaData HTT = HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2; HTT.Name = "HTT";
            FormulaData IWT = IWCondition1 + IWCondition2; IWT.Name = "IWT";
            FormulaData ITT = IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2; ITT.Name = "ITT";
            FormulaData JWT = JWCondition1 + JWCondition2; JWT.Name = "JWT";
            FormulaData JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2; JTT.Name = "JTT";

            // TTTotal and WTTotal are the plain means of the ten TT and ten WT values, so their
            // difference is the mean fast-set score. Example: fast scores of 3 in groups A and B
            // and 0 elsewhere give TTTotal - WTTotal = 6 / 10 = 0.6.
            FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10; TTTotal.Name = "TTTotal";
            FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10; WTTotal.Name = "WTTotal";
            // The weights run from 1 for group A to 10 for group J and sum to 55, the divisor, so
            // groups built on longer periods count more. Example: a fast score of 5 in A, -1 in J
            // and 0 elsewhere gives (5 - 10) / 55, about -0.09, as TTTotalW - WTTotalW. The plain
            // mean difference for the same scores would be +0.4.
            FormulaData TTTotalW = (TT + 2 * BTT + 3 * CTT + 4 * DTT + 5 * ETT + 6 * FTT + 7 * GTT + 8 * HTT + 9 * ITT + 10 * JTT) / 55; TTTotalW.Name = "TTTotalW";
            FormulaData WTTotalW = (WT + 2 * BWT + 3 * CWT + 4 * DWT + 5 * EWT + 6 * FWT + 7 * GWT + 8 * HWT + 9 * IWT + 10 * JWT) / 55; WTTotalW.Name = "WTTotalW";

            // By the identity above, A1 is 1 exactly when group A's fast-set score is 0 or more,
            // whatever the W scores are. A tie or one of the two unscored orders therefore counts
            // as 1. A2 to A10 apply the same test to groups B to J.
            FormulaData A1 = IF((TT >= WT), 1, 0); A1.Name = "A1";
            FormulaData A2 = IF((BTT >= BWT), 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((CTT >= CWT), 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((DTT >= DWT), 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((ETT >= EWT), 1, 0); A5.Name = "A5";
            FormulaData A6 = IF((FTT >= FWT), 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((GTT >= GWT), 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((HTT >= HWT), 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((ITT >= IWT), 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((JTT >= JWT), 1, 0); A10.Name = "A10";
            // A11 is 1 when the ten fast-set scores sum to 0 or more, and A12 is 1 when their 1 to
            // 10 weighted sum does. Both sides of each test share a divisor, so the 10 and the 55
            // do not change the outcome. With the -0.09 example above, A11 is 1 and A12 is 0.
            FormulaData A11 = IF((TTTotal >= WTTotal), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((TTTotalW >= WTTotalW), 1, 0); A12.Name = "A12";

            // The six averages reuse the filters at periods 5 (EM1), 12 (EM2), 8 (EM3), 9 (EM4),
            // 34 (EM5) and 50 (EM6). They pair as EM1 with EM2, EM3 with EM4 and EM5 with EM6 in
            // the slope colours, the fills and the DALDARA 1 to 3 tests.
            FormulaData EM1 = Butt2.Clone(); EM1.Name = "EM1";
            EM1.SetAttrs("width2,ColorGray");
            FormulaData EM2 = Butt5.Clone(); EM2.Name = "EM2";
            EM2.SetAttrs("Width2,ColorGray");
            FormulaData EM3 = Butt3.Clone(); EM3.Name = "EM3";
            EM3.SetAttrs("Width2,ColorGray");
            FormulaData EM4 = Butt23.Clone(); EM4.Name = "EM4";
            EM4.SetAttrs("Width2,ColorGray");
            FormulaData EM5 = Butt24.Clone(); EM5.Name = "EM5";
            EM5.SetAttrs("Width2,ColorGray");
            FormulaData EM6 = Butt13.Clone(); EM6.Name = "EM6";
            EM6.SetAttrs("Width2,ColorGray");
            // EM7 and EM8 are the upper and lower of the first pair, EM9 and EM10 of the second,
            // and EM11 and EM12 of the third. The DALDARA 1 to 3 bar tests compare the close against
            // these envelopes.
            FormulaData EM7 = MAX(EM1, EM2);
            // The Name given here, and Mn1 to Mn3 below, does not match the variable name. None of
            // EM7 to EM12 is in the returned package, so they are used only by the AA tests.
            EM7.Name = "Mx1";
            FormulaData EM8 = MIN(EM1, EM2);
            EM8.Name = "Mn1";
            FormulaData EM9 = MAX(EM3, EM4);
            EM9.Name = "Mx2";
            FormulaData EM10 = MIN(EM3, EM4);
            EM10.Name = "Mn2";
            FormulaData EM11 = MAX(EM5, EM6);
            EM11.Name = "Mx3";
            FormulaData EM12 = MIN(EM5, EM6);
            EM12.Name = "Mn3";
            // EMxR is 1 when the average is level with or above its previous value, and EMxF is 1
            // when it is below. On a bar where both values are present, exactly one of them is 1,
            // and a flat step counts as rising.
            FormulaData EM1R = IF((REF(EM1, 1) <= EM1), 1, 0); EM1R.Name = "EM1R";
            FormulaData EM2R = IF((REF(EM2, 1) <= EM2), 1, 0); EM2R.Name = "EM2R";
            FormulaData EM3R = IF((REF(EM3, 1) <= EM3), 1, 0); EM3R.Name = "EM3R";
            FormulaData EM4R = IF((REF(EM4, 1) <= EM4), 1, 0); EM4R.Name = "EM4R";
            FormulaData EM5R = IF((REF(EM5, 1) <= EM5), 1, 0); EM5R.Name = "EM5R";
            FormulaData EM6R = IF((REF(EM6, 1) <= EM6), 1, 0); EM6R.Name = "EM6R";
            FormulaData EM1F = IF((REF(EM1, 1) > EM1), 1, 0); EM1F.Name = "EM1F";
            FormulaData EM2F = IF((REF(EM2, 1) > EM2), 1, 0); EM2F.Name = "EM2F";
            FormulaData EM3F = IF((REF(EM3, 1) > EM3), 1, 0); EM3F.Name = "EM3F";
            FormulaData EM4F = IF((REF(EM4, 1) > EM4), 1, 0); EM4F.Name = "EM4F";
            FormulaData EM5F = IF((REF(EM5, 1) > EM5), 1, 0); EM5F.Name = "EM5F";
            FormulaData EM6F = IF((REF(EM6, 1) > EM6), 1, 0); EM6F.Name = "EM6F";
          
            // Each average is split into a rising copy and a falling copy. Each copy keeps the
            // average's value only on its own bars and is NaN elsewhere, so together they trace
            // the average in two colours by slope. The first pair uses green and red.
            FormulaData EM1U = IF((EM1R == 1), EM1, double.NaN); EM1U.Name = "EM1U";
            EM1U.SetAttrs("ColorGreen,Partline,Width2");
            FormulaData EM1D = IF((EM1F == 1), EM1, double.NaN); EM1D.Name = "EM1D";
            EM1D.SetAttrs("ColorRed,Partline,Width2");
            FormulaData EM2U = IF((EM2R == 1), EM2, double.NaN); EM2U.Name = "EM2U";
            EM2U.SetAttrs("ColorGreen,Partline,Width2");
            FormulaData EM2D = IF((EM2F == 1), EM2, double.NaN); EM2D.Name = "EM2D";
            EM2D.SetAttrs("ColorRed,Partline,Width2");
           
            // The second pair, at periods 8 and 9, uses dark green and dark red for the same
            // split.
            FormulaData EM3U = IF((EM3R == 1), EM3, double.NaN); EM3U.Name = "EM3U";
            EM3U.SetAttrs("ColorDarkGreen,Partline,Width2");
            FormulaData EM3D = IF((EM3F == 1), EM3, double.NaN); EM3D.Name = "EM3D";
            EM3D.SetAttrs("ColorDarkRed,Partline,Width2");
            FormulaData EM4U = IF((EM4R == 1), EM4, double.NaN); EM4U.Name = "EM4U";
            EM4U.SetAttrs("ColorDarkGreen,Partline,Width2");
            FormulaData EM4D = IF((EM4F == 1), EM4, double.NaN); EM4D.Name = "EM4D";
            EM4D.SetAttrs("ColorDarkRed,Partline,Width2");
            
            // The third pair, at periods 34 and 50, uses blue for rising and dark orange for
            // falling.
            FormulaData EM5U = IF((EM5R == 1), EM5, double.NaN); EM5U.Name = "EM5U";
            EM5U.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData EM5D = IF((EM5F == 1), EM5, double.NaN); EM5D.Name = "EM5D";
            EM5D.SetAttrs("ColorDarkOrange,Partline,Width2");
            FormulaData EM6U = IF((EM6R == 1), EM6, double.NaN); EM6U.Name = "EM6U";
            EM6U.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData EM6D = IF((EM6F == 1), EM6, double.NaN); EM6D.Name = "EM6D";
            EM6D.SetAttrs("ColorDarkOrange,Partline,Width2");


            // Each pair gets two conditional fills: the U fill where the first member is above the
            // second, and the D fill where it is below, so the shading switches brush when the two
            // cross. On a bar where they are equal, neither condition holds and no fill is drawn.
            FormulaData Fr1U = FILLRGN((EM1 > EM2), EM1, EM2);
            Fr1U.SetAttrs(",Brush#30008000");
            FormulaData Fr1D = FILLRGN((EM2 > EM1), EM2, EM1);
            Fr1D.SetAttrs(",Brush#30FF0000");
            FormulaData Fr3U = FILLRGN((EM3 > EM4), EM3, EM4);
            Fr3U.SetAttrs(",Brush#70008000");
            FormulaData Fr3D = FILLRGN((EM4 > EM3), EM4, EM3);
            Fr3D.SetAttrs(",Brush#70FF0000");            
            FormulaData Fr5U = FILLRGN((EM5 > EM6), EM5, EM6);
            Fr5U.SetAttrs(",Brush#300000FF");
            FormulaData Fr5D = FILLRGN((EM6 > EM5), EM6, EM5);
            Fr5D.SetAttrs(",Brush#30FF8C00");

            // Text is turned off for the six averages and their twelve slope copies. The fills
            // have no such call.
            SETTEXTVISIBLE(EM1, false);
            SETTEXTVISIBLE(EM2, false);
            SETTEXTVISIBLE(EM3, false);
            SETTEXTVISIBLE(EM4, false);
            SETTEXTVISIBLE(EM5, false);
            SETTEXTVISIBLE(EM6, false);            
           

            SETTEXTVISIBLE(EM1U, false);
            SETTEXTVISIBLE(EM2U, false);

            SETTEXTVISIBLE(EM3U, false);
            SETTEXTVISIBLE(EM4U, false);
            SETTEXTVISIBLE(EM5U, false);
            SETTEXTVISIBLE(EM6U, false);
            SETTEXTVISIBLE(EM1D, false);
            SETTEXTVISIBLE(EM2D, false);

            SETTEXTVISIBLE(EM3D, false);
            SETTEXTVISIBLE(EM4D, false);
            SETTEXTVISIBLE(EM5D, false);
            SETTEXTVISIBLE(EM6D, false);

            // RS is the RSI of (O + C) / 2 over RSN bars. The second chain starts from the same
            // expression with RSN2.
            FormulaData RS = RSI((O + C) / 2, RSN); RS.Name = "RS";
            // K places RS within its own range over STN1 bars on a 0 to 100 scale. RS at 60 with a
            // low of 40 and a high of 80 gives (60 - 40) / (80 - 40) x 100 = 50. When RS is flat
            // over STN1 bars, the divisor is zero. STRSI below repeats this expression inside MA.
            FormulaData K = (((RS - LLV(RS, STN1)) / (HHV(RS, STN1) - LLV(RS, STN1))) * 100); K.Name = "K";
            // STRSI smooths that range position over PER1 bars, and Signal smooths STRSI again
            // over SIG bars. DALDARA 4 colors bars by whether STRSI is below Signal.
            FormulaData STRSI = MA(((RS - LLV(RS, STN1)) / (HHV(RS, STN1) - LLV(RS, STN1))) * 100, PER1); STRSI.Name = "STRSI"; STRSI.SetAttrs("Width2,ColorBlack");
            // STRSI and Signal carry plot attributes but are not in the returned package, so they
            // act only through AA19 to AA22. Signal is an MA of STRSI over SIG bars, so it trails
            // STRSI.
            FormulaData Signal = MA(STRSI, SIG); Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");
            // RSI2 is given the Name RS2.
            FormulaData RSI2 = RSI((O + C) / 2, RSN2); RSI2.Name = "RS2";
            // This is the same construction as the first chain, with its own lengths. It drives
            // DALDARA 5 only.
            FormulaData K2 = (((RSI2 - LLV(RSI2, STN2)) / (HHV(RSI2, STN2) - LLV(RSI2, STN2))) * 100); K2.Name = "K2";
            FormulaData STRSI2 = MA(((RSI2 - LLV(RSI2, STN2)) / (HHV(RSI2, STN2) - LLV(RSI2, STN2))) * 100, PER2); STRSI2.Name = "STRSI2"; STRSI2.SetAttrs("Width2,ColorBlack");
            
            // Signal2 smooths STRSI2 over SIG2 bars. Like STRSI2, it is not returned and reaches
            // the chart only through AA23 to AA26.
            FormulaData Signal2 = MA(STRSI2, SIG2); Signal2.Name = "Signal2"; Signal2.SetAttrs("Width2STRSI,ColorBlue");
           
            // Closeup and CloseDn split each bar that has a previous close, and a close equal to
            // the previous one counts as up. In every AA family, the up case gets a white brush
            // and the down case a brush in the outline colour. The body therefore shows the
            // close-to-close move, and the outline shows the DALDARA test.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Each AA series plots the bar only where its test passes and is NaN elsewhere. So for
            // the selected DALDARA, at most one of these series draws a given bar.
            FormulaData AA1 = IF(((DALDARA == 1) & (CLOSE < EM8) & Closeup), STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Under DALDARA 1, a close below EM8 is under both the 5 and 12 period averages and
            // shows dark red. AA3 and AA4 turn the bar blue once the close reaches EM7, the higher
            // of the two.
            FormulaData AA2 = IF(((DALDARA == 1) & (CLOSE < EM8) & CloseDn), STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF(((DALDARA == 1) & (CLOSE >= EM7) & Closeup), STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(((DALDARA == 1) & (CLOSE >= EM7) & CloseDn), STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // A close exactly on EM8, below EM7, is gold, and that bar keeps no recolor.
            FormulaData AA5 = IF(((DALDARA == 1) & (CLOSE < EM7) & (CLOSE >= EM8) & Closeup), STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF(((DALDARA == 1) & (CLOSE < EM7) & (CLOSE >= EM8) & CloseDn), STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 2 repeats the six cases against EM9 and EM10, the envelope of the 8 and 9
            // period filters. On a bar where those two filters are equal, EM9 equals EM10, so no
            // close can fall in the gold band.
            FormulaData AA7 = IF(((DALDARA == 2) & (CLOSE < EM10) & Closeup), STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF(((DALDARA == 2) & (CLOSE < EM10) & CloseDn), STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA9 = IF(((DALDARA == 2) & (CLOSE >= EM9) & Closeup), STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF(((DALDARA == 2) & (CLOSE >= EM9) & CloseDn), STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");            
            FormulaData AA11 = IF(((DALDARA == 2) & (CLOSE < EM9) & (CLOSE >= EM10) & Closeup), STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF(((DALDARA == 2) & (CLOSE < EM9) & (CLOSE >= EM10) & CloseDn), STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 3 uses EM11 and EM12 from the 34 and 50 period filters. Example: EM5 at 105
            // and EM6 at 100 make EM11 105 and EM12 100, so a close of 102 is gold, 106 is blue
            // and 99 is dark red.
            FormulaData AA13 = IF(((DALDARA == 3) & (CLOSE < EM12) & Closeup), STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA14 = IF(((DALDARA == 3) & (CLOSE < EM12) & CloseDn), STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA15 = IF(((DALDARA == 3) & (CLOSE >= EM11) & Closeup), STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(((DALDARA == 3) & (CLOSE >= EM11) & CloseDn), STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA17 = IF(((DALDARA == 3) & (CLOSE < EM11) & (CLOSE >= EM12) & Closeup), STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF(((DALDARA == 3) & (CLOSE < EM11) & (CLOSE >= EM12) & CloseDn), STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");                        
            // Under DALDARA 4, the bar is dark red when STRSI is below Signal and blue when it is at
            // or above Signal. Equal values count as blue.
            FormulaData AA19 = IF(((DALDARA == 4) & (STRSI < Signal) & Closeup), STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA20 = IF(((DALDARA == 4) & (STRSI < Signal) & CloseDn), STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA21 = IF(((DALDARA == 4) & (STRSI >= Signal) & Closeup), STOCK, double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA22 = IF(((DALDARA == 4) & (STRSI >= Signal) & CloseDn), STOCK, double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // DALDARA 5 applies the same split to STRSI2 and Signal2, with the same four colours
            // as DALDARA 4.
            FormulaData AA23 = IF(((DALDARA == 5) & (STRSI2 < Signal2) & Closeup), STOCK, double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA24 = IF(((DALDARA == 5) & (STRSI2 < Signal2) & CloseDn), STOCK, double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA25 = IF(((DALDARA == 5) & (STRSI2 >= Signal2) & Closeup), STOCK, double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF(((DALDARA == 5) & (STRSI2 >= Signal2) & CloseDn), STOCK, double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // DALDARA 6 reads the weighted total A12 and DALDARA 7 the plain total A11. Both share these
            // series, and 1 is drawn green, not blue.
            FormulaData AA27 = IF(((DALDARA == 6) & (A12 == 0) & Closeup), STOCK, IF((DALDARA == 7) & (A11 == 0) & Closeup, STOCK, (double.NaN))); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA28 = IF(((DALDARA == 6) & (A12 == 0) & CloseDn), STOCK, IF((DALDARA == 7) & (A11 == 0) & CloseDn, STOCK, (double.NaN))); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Example for DALDARA 6: with TTTotalW - WTTotalW near -0.09, A12 is 0, so the bar
            // takes AA27 or AA28 in dark red. At 0 or above, it takes AA29 or AA30.
            FormulaData AA29 = IF(((DALDARA == 6) & (A12 == 1) & Closeup), STOCK, IF((DALDARA == 7) & (A11 == 1) & Closeup, STOCK, (double.NaN))); AA29.Name = "AA29"; AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA30 = IF(((DALDARA == 6) & (A12 == 1) & CloseDn), STOCK, IF((DALDARA == 7) & (A11 == 1) & CloseDn, STOCK, (double.NaN))); AA30.Name = "AA30"; AA30.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            // DALDARA 8 to 17 map in order to A1 to A10, covering groups A to J. The nested IF only
            // lets the branch that matches DALDARA pass.
            FormulaData AA31 = IF((DALDARA == 8) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A2 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A5 == 0) & Closeup, STOCK, IF((DALDARA == 13) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 15) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 16) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A10 == 0) & Closeup, STOCK, (double.NaN))))))))))); AA31.Name = "AA31"; AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA32 = IF((DALDARA == 8) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A2 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A5 == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A10 == 0) & CloseDn, STOCK, (double.NaN))))))))))); AA32.Name = "AA32"; AA32.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");            
            // Under DALDARA 11, group D alone sets the colour. DD1 > DD4 > DD3 > DD2 scores 1, so
            // A4 is 1 and the bar is blue. DD2 > DD3 > DD4 > DD1 scores -1, so A4 is 0 and the bar
            // is dark red.
            FormulaData AA33 = IF((DALDARA == 8) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A2 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A5 == 1) & Closeup, STOCK, IF((DALDARA == 13) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 15) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 16) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A10 == 1) & Closeup, STOCK, (double.NaN))))))))))); AA33.Name = "AA33"; AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA34 = IF((DALDARA == 8) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A2 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A5 == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A10 == 1) & CloseDn, STOCK, (double.NaN))))))))))); AA34.Name = "AA34"; AA34.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // Text is turned off for all 34 AA series, as for the channel lines and the averages.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);            
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);
            SETTEXTVISIBLE(AA29, false);
            SETTEXTVISIBLE(AA30, false);
            SETTEXTVISIBLE(AA31, false);
            SETTEXTVISIBLE(AA32, false);
            SETTEXTVISIBLE(AA33, false);
            SETTEXTVISIBLE(AA34, false);

            // Only series in this array are output: the channel lines and fills, the six averages
            // with their slope copies and pair fills, and AA1 to AA34. The scores, flags,
            // envelopes, stochastic-RSI lines and Closeup feed the AA tests without being
            // returned.
            return new FormulaPackage(new FormulaData[] { hh, hl, lh, ll, DCH1, DCH2, DCH3, DCH4, DCH5, Fr0, Fr1, Fr2, Fr3, Fr4, Fr5, Fr6, Fr7, EM1, 
                EM2, EM3, EM4, EM5, EM6, EM1U, EM1D, EM2U, EM2D, EM3U, EM3D, EM4U, EM4D, EM5U, EM5D, EM6U, EM6D, Fr1U, Fr1D, Fr3U, Fr3D, 
                Fr5U, Fr5D,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24,AA25,AA26,AA27,AA28,AA29,AA30,AA31,AA32,AA33,AA34 }, "");        
        }


        /// <summary>
        /// LongName and Description are fixed strings that do not depend on any parameter.
        /// </summary>
        public override string LongName { get { return "Plot on Price"; } }
        /// <summary>
        /// The DALDARA ranges in this text must stay in step with the branches in Run and with the 0 to
        /// 17 range given to AddParam.
        /// </summary>
        public override string Description { get { return "DALDARA = 1 thru 3 : Tradewave\nDALDARA = 4 thru 5 : StochRSI\nDALDARA = 6 thru 17 : 4 MA Rank Buttered 10 X"; } }
    }
}
