/*
 * Draws a price overlay with three layers and colours the bars by one selectable rule. The first
 * layer is a channel built from the previous PER bars' highs and lows, split at fixed fractions
 * and shaded. Twenty-four Butterworth filters of the open-close midpoint feed the second layer,
 * three crossing ribbons, and also ten groups of four-line rank scores; two slow stochastics are
 * computed as further inputs. Run builds every series in one pass, each from series defined above
 * it, so a new series must be placed after its inputs. Apart from storing the data provider, Run
 * keeps nothing between calls, and the DALDARA field decides which AA series paint bars.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using System.Runtime.CompilerServices;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the class with the category string HK, the same suffix as the namespace.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_6_Ma_Buttered_Tradewave_w_DC_Slow_Stoch_4_MA_Rank_Buttered : FormulaBase
    {
        /// <summary>
        /// The six public fields are read as numbers throughout Run; PER sets the channel window,
        /// LB and WLB the two stochastic windows, N1 and N2 the two smoothing lengths, and DALDARA
        /// selects the bar-colouring mode.
        /// </summary>
        public double PER = 0;
        public double LB = 0;
        public double WLB = 0;
        public double N1 = 0;
        public double N2 = 0;
        /// <summary>
        /// Run compares DALDARA with == against the whole numbers 1 to 17, so it selects a
        /// colouring mode only when it holds one of those exact values; any other value leaves
        /// every AA series NaN on every bar.
        /// </summary>
        public double DALDARA = 0;
        /// <summary>
        /// The defaults passed here are Per 64, LB 10, WLB 50, N1 3, N2 3 and DALDARA 1. By default
        /// the bars are therefore coloured by the EM1/EM2 band of mode 1, and the stochastic
        /// windows are 10 and 50 bars with two 3-bar smoothings.
        /// </summary>
        public DALDARA_HK_6_Ma_Buttered_Tradewave_w_DC_Slow_Stoch_4_MA_Rank_Buttered()
        {
            // The parameter names match the field names above, and the DALDARA range 0 to 17 covers
            // every mode tested in the AA section; 0 matches no mode, so no coloured bars are
            // drawn.
            AddParam("Per", "64", "32", "200", "");
            AddParam("LB", "10", "0", "200", "");
            AddParam("WLB", "50", "0", "200", "");
            AddParam("N1", "3", "0", "100", "");
            AddParam("N2", "3", "0", "100", "");
            AddParam("DALDARA", "1", "0", "17", "");
        }

        /// <summary>
        /// Builds the whole indicator on each call in a fixed order: the channel and Butterworth
        /// ranks first, then the ribbons, the stochastics, the close-direction flags and finally
        /// the AA bar series that combine them. The comparisons, arithmetic and IF calls below
        /// combine whole series bar by bar rather than single numbers.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Stores the provider given for this call on the base class before any price series
            // such as HIGH or CLOSE is read.
            DataProvider = DP;
            #region -----------Tradewave-----------
            // REF(HIGH, 1) shifts the high back one bar, so hh is the highest high of the PER bars
            // before the current one, and the current bar never sets its own channel top. With PER
            // 64, bar 100 looks at the highs of bars 36 to 99.
            FormulaData hh = HHV(REF(HIGH, 1), PER);
            hh.Name = "hh"; hh.SetAttrs("Width3,ColorBlack");

            // hl takes the highest of the previous lows, and lh, built next, takes the lowest of
            // the previous highs. Each bar's low is at most its high, so hl never exceeds hh and
            // lh never falls below ll. However, hl can end up either above or below lh, depending
            // on the bars in the window.
            FormulaData hl = HHV(REF(LOW, 1), PER);
            hl.Name = "hl";
            hl.SetAttrs("Width2,ColorBlack");

            FormulaData lh = LLV(REF(HIGH, 1), PER);
            lh.Name = "lh";
            lh.SetAttrs("Width2,ColorBlack");

            // ll, the lowest prior low, is the outer floor and gets the same width 3 as hh, which
            // sets the two outer edges apart from the width-2 inner pair hl and lh.
            FormulaData ll = LLV(REF(LOW, 1), PER);
            ll.Name = "ll";
            ll.SetAttrs("Width3,ColorBlack");

            // Height is the gap from lh up to hl and sets the scale of the five levels. Example:
            // lh 90 and hl 110 give Height 20. When hl is below lh, Height is negative, and the
            // levels below are placed under lh instead of above it, in reverse order.
            FormulaData Height = hl - lh; Height.Name = "Height";

            // Each level is lh plus a fixed fraction of Height. With lh 90 and Height 20: DCH1 =
            // 90 + 20 * 0.236 = 94.72, DCH2 = 97.64, DCH3 = 100, DCH4 = 102.36 and DCH5 = 105.72.
            // DCH2 and DCH4 mirror each other around DCH3 because 0.382 + 0.618 = 1. The fractions
            // 0.236 and 0.786 do not add up to 1, so DCH1 and DCH5 are not mirrored.
            FormulaData DCH1 = lh + Height * 0.236; DCH1.Name = "DCH1";
            DCH1.SetAttrs("Width1,ColorBlack");

            FormulaData DCH2 = lh + Height * 0.382; DCH2.Name = "DCH2";
            DCH2.SetAttrs("Width1,ColorBlack");

            // DCH3 is the exact midpoint between lh and hl. It is the only level drawn wider and
            // in blue.
            FormulaData DCH3 = lh + Height * 0.5; DCH3.Name = "DCH3";
            DCH3.SetAttrs("Width3,ColorBlue");

            FormulaData DCH4 = lh + Height * 0.618; DCH4.Name = "DCH4";
            DCH4.SetAttrs("Width1,ColorBlack");

            FormulaData DCH5 = lh + Height * 0.786; DCH5.Name = "DCH5";
            DCH5.SetAttrs("Width1,ColorBlack");

            // Each of these fills passes a constant 1 as its first argument, the same slot where
            // the ribbon fills below pass a bar-by-bar comparison, so all eight bands are shaded
            // on every bar. l1 covers the band from hh down to hl.
            FormulaData l1 = FILLRGN(1, hh, hl);
            l1.SetAttrs("Brush#10FF0000");

            // The fills run from top to bottom with no gaps: hh to hl, hl to DCH5, down through
            // each level, then lh to ll. Their brush strings repeat in mirror order around DCH3:
            // l1 with l8, l2 with l7, l3 with l6 and l4 with l5.
            FormulaData l2 = FILLRGN(1, hl, DCH5);
            l2.SetAttrs("Brush#20FFD700");

            FormulaData l3 = FILLRGN(1, DCH5, DCH4);
            l3.SetAttrs("Brush#2098FB98");

            FormulaData l4 = FILLRGN(1, DCH4, DCH3);
            l4.SetAttrs("Brush#2000FFFF");

            FormulaData l5 = FILLRGN(1, DCH3, DCH2);
            l5.SetAttrs("Brush#2000FFFF");

            FormulaData l6 = FILLRGN(1, DCH2, DCH1);
            l6.SetAttrs("Brush#2098FB98");


            FormulaData l7 = FILLRGN(1, DCH1, lh);
            l7.SetAttrs("Brush#20FFD700");

            FormulaData l8 = FILLRGN(1, lh, ll);
            l8.SetAttrs("Brush#10FF0000");
            #region -----No Text-----

            // Text display is switched off for the nine channel lines, each by its own call, so
            // any new channel line needs its own call to match. The fills get no such call.
            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);
            SETTEXTVISIBLE(DCH1, false);
            SETTEXTVISIBLE(DCH2, false);
            SETTEXTVISIBLE(DCH3, false);
            SETTEXTVISIBLE(DCH4, false);
            SETTEXTVISIBLE(DCH5, false);
            #endregion--------------------
            // All 24 filters take the same input, the midpoint of open and close (open 100 and
            // close 102 give 101), and differ only in the length argument. Butt1 to Butt22 have
            // rising lengths from 3 to 250 and form the pool the rank groups draw from. Changing
            // one length changes every group and ribbon that clones that filter.
            FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3); Butt1.Name = "Butt1";
            FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5); Butt2.Name = "Butt2";
            FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8); Butt3.Name = "Butt3";
            FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10); Butt4.Name = "Butt4";
            FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); Butt5.Name = "Butt5";
            FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); Butt6.Name = "Butt6";
            FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); Butt7.Name = "Butt7";
            FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25); Butt8.Name = "Butt8";
            FormulaData Butt9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); Butt9.Name = "Butt9";
            FormulaData Butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35); Butt10.Name = "Butt10";
            FormulaData Butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); Butt11.Name = "Butt11";
            FormulaData Butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45); Butt12.Name = "Butt12";
            FormulaData Butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50); Butt13.Name = "Butt13";
            FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); Butt14.Name = "Butt14";
            FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75); Butt15.Name = "Butt15";
            FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100); Butt16.Name = "Butt16";
            FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125); Butt17.Name = "Butt17";
            FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150); Butt18.Name = "Butt18";
            FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175); Butt19.Name = "Butt19";
            FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200); Butt20.Name = "Butt20";
            FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225); Butt21.Name = "Butt21";
            FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250); Butt22.Name = "Butt22";
            // Butt23 and Butt24, lengths 9 and 34, sit outside the rising sequence and are used
            // only as the EM4 and EM5 ribbon lines.
            FormulaData Butt23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9); Butt23.Name = "Butt23";
            FormulaData Butt24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 34); Butt24.Name = "Butt24";

            // Each rank group takes four fast lines (D1 to D4 here) and four slow lines (W1 to W4)
            // as clones of the shared filters, so each length is filtered once and then reused
            // across groups. This first group uses lengths 3, 5, 8 and 10 for the fast lines and
            // 15, 25, 40 and 50 for the slow ones.
            FormulaData D1 = Butt1.Clone(); D1.Name = "D1";
            FormulaData W1 = Butt6.Clone(); W1.Name = "W1";
            FormulaData D2 = Butt2.Clone(); D2.Name = "D2";
            FormulaData W2 = Butt8.Clone(); W2.Name = "W2";
            FormulaData D3 = Butt3.Clone(); D3.Name = "D3";
            FormulaData W3 = Butt11.Clone(); W3.Name = "W3";
            FormulaData D4 = Butt4.Clone(); D4.Name = "D4";
            FormulaData W4 = Butt13.Clone(); W4.Name = "W4";
            // Group B moves the fast lines one filter along, to lengths 5, 8, 10 and 12, and moves
            // the slow lines one step along their own sequence (Butt6, 8, 11, 13, 14 and on to
            // 22), giving 25, 40, 50 and 60. Each later letter moves both sets one step further in
            // the same way.
            FormulaData BD1 = Butt2.Clone(); BD1.Name = "BD1";
            FormulaData BW1 = Butt8.Clone(); BW1.Name = "BW1";
            FormulaData BD2 = Butt3.Clone(); BD2.Name = "BD2";
            FormulaData BW2 = Butt11.Clone(); BW2.Name = "BW2";
            FormulaData BD3 = Butt4.Clone(); BD3.Name = "BD3";
            FormulaData BW3 = Butt13.Clone(); BW3.Name = "BW3";
            FormulaData BD4 = Butt5.Clone(); BD4.Name = "BD4";
            FormulaData BW4 = Butt14.Clone(); BW4.Name = "BW4";
            FormulaData CD1 = Butt3.Clone(); CD1.Name = "CD1";
            FormulaData CW1 = Butt11.Clone(); CW1.Name = "CW1";
            FormulaData CD2 = Butt4.Clone(); CD2.Name = "CD2";
            FormulaData CW2 = Butt13.Clone(); CW2.Name = "CW2";
            FormulaData CD3 = Butt5.Clone(); CD3.Name = "CD3";
            FormulaData CW3 = Butt14.Clone(); CW3.Name = "CW3";
            FormulaData CD4 = Butt6.Clone(); CD4.Name = "CD4";
            FormulaData CW4 = Butt15.Clone(); CW4.Name = "CW4";
            // Letter group D uses fast lengths 10, 12, 15 and 20 and slow lengths 50, 60, 75 and
            // 100. Its DD and DW names are separate from the first group's D1 and W1 lines.
            FormulaData DD1 = Butt4.Clone(); DD1.Name = "DD1";
            FormulaData DW1 = Butt13.Clone(); DW1.Name = "DW1";
            FormulaData DD2 = Butt5.Clone(); DD2.Name = "DD2";
            FormulaData DW2 = Butt14.Clone(); DW2.Name = "DW2";
            FormulaData DD3 = Butt6.Clone(); DD3.Name = "DD3";
            FormulaData DW3 = Butt15.Clone(); DW3.Name = "DW3";
            FormulaData DD4 = Butt7.Clone(); DD4.Name = "DD4";
            FormulaData DW4 = Butt16.Clone(); DW4.Name = "DW4";
            FormulaData ED1 = Butt5.Clone(); ED1.Name = "ED1";
            FormulaData EW1 = Butt14.Clone(); EW1.Name = "EW1";
            FormulaData ED2 = Butt6.Clone(); ED2.Name = "ED2";
            FormulaData EW2 = Butt15.Clone(); EW2.Name = "EW2";
            FormulaData ED3 = Butt7.Clone(); ED3.Name = "ED3";
            FormulaData EW3 = Butt16.Clone(); EW3.Name = "EW3";
            FormulaData ED4 = Butt8.Clone(); ED4.Name = "ED4";
            FormulaData EW4 = Butt17.Clone(); EW4.Name = "EW4";
            FormulaData FD1 = Butt6.Clone(); FD1.Name = "FD1";
            FormulaData FW1 = Butt15.Clone(); FW1.Name = "FW1";
            FormulaData FD2 = Butt7.Clone(); FD2.Name = "FD2";
            FormulaData FW2 = Butt16.Clone(); FW2.Name = "FW2";
            FormulaData FD3 = Butt8.Clone(); FD3.Name = "FD3";
            FormulaData FW3 = Butt17.Clone(); FW3.Name = "FW3";
            FormulaData FD4 = Butt9.Clone(); FD4.Name = "FD4";
            FormulaData FW4 = Butt18.Clone(); FW4.Name = "FW4";
            FormulaData GD1 = Butt7.Clone(); GD1.Name = "GD1";
            FormulaData GW1 = Butt16.Clone(); GW1.Name = "GW1";
            FormulaData GD2 = Butt8.Clone(); GD2.Name = "GD2";
            FormulaData GW2 = Butt17.Clone(); GW2.Name = "GW2";
            FormulaData GD3 = Butt9.Clone(); GD3.Name = "GD3";
            FormulaData GW3 = Butt18.Clone(); GW3.Name = "GW3";
            FormulaData GD4 = Butt10.Clone(); GD4.Name = "GD4";
            FormulaData GW4 = Butt19.Clone(); GW4.Name = "GW4";
            FormulaData HD1 = Butt8.Clone(); HD1.Name = "HD1";
            FormulaData HW1 = Butt17.Clone(); HW1.Name = "HW1";
            FormulaData HD2 = Butt9.Clone(); HD2.Name = "HD2";
            FormulaData HW2 = Butt18.Clone(); HW2.Name = "HW2";
            FormulaData HD3 = Butt10.Clone(); HD3.Name = "HD3";
            FormulaData HW3 = Butt19.Clone(); HW3.Name = "HW3";
            FormulaData HD4 = Butt11.Clone(); HD4.Name = "HD4";
            FormulaData HW4 = Butt20.Clone(); HW4.Name = "HW4";
            FormulaData ID1 = Butt9.Clone(); ID1.Name = "ID1";
            FormulaData IW1 = Butt18.Clone(); IW1.Name = "IW1";
            FormulaData ID2 = Butt10.Clone(); ID2.Name = "ID2";
            FormulaData IW2 = Butt19.Clone(); IW2.Name = "IW2";
            FormulaData ID3 = Butt11.Clone(); ID3.Name = "ID3";
            FormulaData IW3 = Butt20.Clone(); IW3.Name = "IW3";
            FormulaData ID4 = Butt12.Clone(); ID4.Name = "ID4";
            FormulaData IW4 = Butt21.Clone(); IW4.Name = "IW4";
            // Group J is the slowest: fast lengths 35, 40, 45 and 50, and slow lengths 175, 200,
            // 225 and 250, the last filters of the pool.
            FormulaData JD1 = Butt10.Clone(); JD1.Name = "JD1";
            FormulaData JW1 = Butt19.Clone(); JW1.Name = "JW1";
            FormulaData JD2 = Butt11.Clone(); JD2.Name = "JD2";
            FormulaData JW2 = Butt20.Clone(); JW2.Name = "JW2";
            FormulaData JD3 = Butt12.Clone(); JD3.Name = "JD3";
            FormulaData JW3 = Butt21.Clone(); JW3.Name = "JW3";
            FormulaData JD4 = Butt13.Clone(); JD4.Name = "JD4";
            FormulaData JW4 = Butt22.Clone(); JW4.Name = "JW4";

            // Scores the order of the four fast lines from 5 down to 0. A score of 5 means D1 > D2
            // > D3 > D4, with the shortest length on top. The three orders one adjacent swap away
            // score 4, D2 > D1 > D4 > D3 scores 3, four more orders score 2 and two score 1.
            // Example: D1 101, D2 100, D3 99, D4 98 gives 5, and swapping the last two gives 4.
            // Every branch needs a strict order of all four lines, so any tie falls through to 0.
            FormulaData DCondition1 = IF((D1 > D2 & D2 > D3 & D3 > D4), 5, IF((D1 > D2 & D2 > D4 & D4 > D3) | (D1 > D3 & D3 > D2 & D2 > D4) | (D2 > D1 & D1 > D3 & D3 > D4), 4, IF((D2 > D1 & D1 > D4 & D4 > D3), 3, IF((D1 > D3 & D3 > D4 & D4 > D2) | (D1 > D4 & D4 > D2 & D2 > D3) | (D2 > D3 & D3 > D1 & D1 > D4) | (D3 > D1 & D1 > D2 & D2 > D4), 2, IF((D1 > D4 & D4 > D3 & D3 > D2) | (D3 > D2 & D2 > D1 & D1 > D4), 1, 0))))); DCondition1.Name = "DCondition1";
            // The negative score uses the reverse of each positive order, so the fully reversed
            // stack D4 > D3 > D2 > D1 gives -5, and reversing any order flips the sign of its
            // score. The 22 orders listed across the two conditions never overlap, so at most one
            // of the pair is non-zero, and their sum runs from -5 to 5. The two orders D2 > D4 >
            // D1 > D3 and D3 > D1 > D4 > D2 appear in neither condition and score 0.
            FormulaData DCondition2 = IF((D4 > D3 & D3 > D2 & D2 > D1), -5, IF((D3 > D4 & D4 > D2 & D2 > D1) | (D4 > D2 & D2 > D3 & D3 > D1) | (D4 > D3 & D3 > D1 & D1 > D2), -4, IF((D3 > D4 & D4 > D1 & D1 > D2), -3, IF((D2 > D4 & D4 > D3 & D3 > D1) | (D3 > D2 & D2 > D4 & D4 > D1) | (D4 > D1 & D1 > D3 & D3 > D2) | (D4 > D2 & D2 > D1 & D1 > D3), -2, IF((D2 > D3 & D3 > D4 & D4 > D1) | (D4 > D1 & D1 > D2 & D2 > D3), -1, 0))))); DCondition2.Name = "DCondition2";

            // The slow lines use the same order table scaled by 10, giving steps of 10 from 50
            // down to 0.
            FormulaData WCondition1 = IF((W1 > W2 & W2 > W3 & W3 > W4), 50, IF((W1 > W2 & W2 > W4 & W4 > W3) | (W1 > W3 & W3 > W2 & W2 > W4) | (W2 > W1 & W1 > W3 & W3 > W4), 40, IF((W2 > W1 & W1 > W4 & W4 > W3), 30, IF((W1 > W3 & W3 > W4 & W4 > W2) | (W1 > W4 & W4 > W2 & W2 > W3) | (W2 > W3 & W3 > W1 & W1 > W4) | (W3 > W1 & W1 > W2 & W2 > W4), 20, IF((W1 > W4 & W4 > W3 & W3 > W2) | (W3 > W2 & W2 > W1 & W1 > W4), 10, 0))))); WCondition1.Name = "WCondition1";

            // This mirrors DCondition2 scaled by 10, so the sum of the two W conditions runs from
            // -50 to 50 in steps of 10.
            FormulaData WCondition2 = IF((W4 > W3 & W3 > W2 & W2 > W1), -50, IF((W3 > W4 & W4 > W2 & W2 > W1) | (W4 > W2 & W2 > W3 & W3 > W1) | (W4 > W3 & W3 > W1 & W1 > W2), -40, IF((W3 > W4 & W4 > W1 & W1 > W2), -30, IF((W2 > W4 & W4 > W3 & W3 > W1) | (W3 > W2 & W2 > W4 & W4 > W1) | (W4 > W1 & W1 > W3 & W3 > W2) | (W4 > W2 & W2 > W1 & W1 > W3), -20, IF((W2 > W3 & W3 > W4 & W4 > W1) | (W4 > W1 & W1 > W2 & W2 > W3), -10, 0))))); WCondition2.Name = "WCondition2";

            // Groups B to J repeat the same pair of tables on their own clones, with only the
            // letter prefix changing. Any edit to the order table has to be made in all twenty D
            // conditions and all twenty W conditions to keep the groups comparable.
            FormulaData BDCondition1 = IF((BD1 > BD2 & BD2 > BD3 & BD3 > BD4), 5, IF((BD1 > BD2 & BD2 > BD4 & BD4 > BD3) | (BD1 > BD3 & BD3 > BD2 & BD2 > BD4) | (BD2 > BD1 & BD1 > BD3 & BD3 > BD4), 4, IF((BD2 > BD1 & BD1 > BD4 & BD4 > BD3), 3, IF((BD1 > BD3 & BD3 > BD4 & BD4 > BD2) | (BD1 > BD4 & BD4 > BD2 & BD2 > BD3) | (BD2 > BD3 & BD3 > BD1 & BD1 > BD4) | (BD3 > BD1 & BD1 > BD2 & BD2 > BD4), 2, IF((BD1 > BD4 & BD4 > BD3 & BD3 > BD2) | (BD3 > BD2 & BD2 > BD1 & BD1 > BD4), 1, 0))))); BDCondition1.Name = "BDCondition1";

            FormulaData BDCondition2 = IF((BD4 > BD3 & BD3 > BD2 & BD2 > BD1), -5, IF((BD3 > BD4 & BD4 > BD2 & BD2 > BD1) | (BD4 > BD2 & BD2 > BD3 & BD3 > BD1) | (BD4 > BD3 & BD3 > BD1 & BD1 > BD2), -4, IF((BD3 > BD4 & BD4 > BD1 & BD1 > BD2), -3, IF((BD2 > BD4 & BD4 > BD3 & BD3 > BD1) | (BD3 > BD2 & BD2 > BD4 & BD4 > BD1) | (BD4 > BD1 & BD1 > BD3 & BD3 > BD2) | (BD4 > BD2 & BD2 > BD1 & BD1 > BD3), -2, IF((BD2 > BD3 & BD3 > BD4 & BD4 > BD1) | (BD4 > BD1 & BD1 > BD2 & BD2 > BD3), -1, 0))))); BDCondition2.Name = "BDCondition2";

            FormulaData BWCondition1 = IF((BW1 > BW2 & BW2 > BW3 & BW3 > BW4), 50, IF((BW1 > BW2 & BW2 > BW4 & BW4 > BW3) | (BW1 > BW3 & BW3 > BW2 & BW2 > BW4) | (BW2 > BW1 & BW1 > BW3 & BW3 > BW4), 40, IF((BW2 > BW1 & BW1 > BW4 & BW4 > BW3), 30, IF((BW1 > BW3 & BW3 > BW4 & BW4 > BW2) | (BW1 > BW4 & BW4 > BW2 & BW2 > BW3) | (BW2 > BW3 & BW3 > BW1 & BW1 > BW4) | (BW3 > BW1 & BW1 > BW2 & BW2 > BW4), 20, IF((BW1 > BW4 & BW4 > BW3 & BW3 > BW2) | (BW3 > BW2 & BW2 > BW1 & BW1 > BW4), 10, 0))))); BWCondition1.Name = "BWCondition1";

            FormulaData BWCondition2 = IF((BW4 > BW3 & BW3 > BW2 & BW2 > BW1), -50, IF((BW3 > BW4 & BW4 > BW2 & BW2 > BW1) | (BW4 > BW2 & BW2 > BW3 & BW3 > BW1) | (BW4 > BW3 & BW3 > BW1 & BW1 > BW2), -40, IF((BW3 > BW4 & BW4 > BW1 & BW1 > BW2), -30, IF((BW2 > BW4 & BW4 > BW3 & BW3 > BW1) | (BW3 > BW2 & BW2 > BW4 & BW4 > BW1) | (BW4 > BW1 & BW1 > BW3 & BW3 > BW2) | (BW4 > BW2 & BW2 > BW1 & BW1 > BW3), -20, IF((BW2 > BW3 & BW3 > BW4 & BW4 > BW1) | (BW4 > BW1 & BW1 > BW2 & BW2 > BW3), -10, 0))))); BWCondition2.Name = "BWCondition2";

            FormulaData CDCondition1 = IF((CD1 > CD2 & CD2 > CD3 & CD3 > CD4), 5, IF((CD1 > CD2 & CD2 > CD4 & CD4 > CD3) | (CD1 > CD3 & CD3 > CD2 & CD2 > CD4) | (CD2 > CD1 & CD1 > CD3 & CD3 > CD4), 4, IF((CD2 > CD1 & CD1 > CD4 & CD4 > CD3), 3, IF((CD1 > CD3 & CD3 > CD4 & CD4 > CD2) | (CD1 > CD4 & CD4 > CD2 & CD2 > CD3) | (CD2 > CD3 & CD3 > CD1 & CD1 > CD4) | (CD3 > CD1 & CD1 > CD2 & CD2 > CD4), 2, IF((CD1 > CD4 & CD4 > CD3 & CD3 > CD2) | (CD3 > CD2 & CD2 > CD1 & CD1 > CD4), 1, 0))))); CDCondition1.Name = "CDCondition1";

            FormulaData CDCondition2 = IF((CD4 > CD3 & CD3 > CD2 & CD2 > CD1), -5, IF((CD3 > CD4 & CD4 > CD2 & CD2 > CD1) | (CD4 > CD2 & CD2 > CD3 & CD3 > CD1) | (CD4 > CD3 & CD3 > CD1 & CD1 > CD2), -4, IF((CD3 > CD4 & CD4 > CD1 & CD1 > CD2), -3, IF((CD2 > CD4 & CD4 > CD3 & CD3 > CD1) | (CD3 > CD2 & CD2 > CD4 & CD4 > CD1) | (CD4 > CD1 & CD1 > CD3 & CD3 > CD2) | (CD4 > CD2 & CD2 > CD1 & CD1 > CD3), -2, IF((CD2 > CD3 & CD3 > CD4 & CD4 > CD1) | (CD4 > CD1 & CD1 > CD2 & CD2 > CD3), -1, 0))))); CDCondition2.Name = "CDCondition2";

            FormulaData CWCondition1 = IF((CW1 > CW2 & CW2 > CW3 & CW3 > CW4), 50, IF((CW1 > CW2 & CW2 > CW4 & CW4 > CW3) | (CW1 > CW3 & CW3 > CW2 & CW2 > CW4) | (CW2 > CW1 & CW1 > CW3 & CW3 > CW4), 40, IF((CW2 > CW1 & CW1 > CW4 & CW4 > CW3), 30, IF((CW1 > CW3 & CW3 > CW4 & CW4 > CW2) | (CW1 > CW4 & CW4 > CW2 & CW2 > CW3) | (CW2 > CW3 & CW3 > CW1 & CW1 > CW4) | (CW3 > CW1 & CW1 > CW2 & CW2 > CW4), 20, IF((CW1 > CW4 & CW4 > CW3 & CW3 > CW2) | (CW3 > CW2 & CW2 > CW1 & CW1 > CW4), 10, 0))))); CWCondition1.Name = "CWCondition1";

            FormulaData CWCondition2 = IF((CW4 > CW3 & CW3 > CW2 & CW2 > CW1), -50, IF((CW3 > CW4 & CW4 > CW2 & CW2 > CW1) | (CW4 > CW2 & CW2 > CW3 & CW3 > CW1) | (CW4 > CW3 & CW3 > CW1 & CW1 > CW2), -40, IF((CW3 > CW4 & CW4 > CW1 & CW1 > CW2), -30, IF((CW2 > CW4 & CW4 > CW3 & CW3 > CW1) | (CW3 > CW2 & CW2 > CW4 & CW4 > CW1) | (CW4 > CW1 & CW1 > CW3 & CW3 > CW2) | (CW4 > CW2 & CW2 > CW1 & CW1 > CW3), -20, IF((CW2 > CW3 & CW3 > CW4 & CW4 > CW1) | (CW4 > CW1 & CW1 > CW2 & CW2 > CW3), -10, 0))))); CWCondition2.Name = "CWCondition2";

            FormulaData DDCondition1 = IF((DD1 > DD2 & DD2 > DD3 & DD3 > DD4), 5, IF((DD1 > DD2 & DD2 > DD4 & DD4 > DD3) | (DD1 > DD3 & DD3 > DD2 & DD2 > DD4) | (DD2 > DD1 & DD1 > DD3 & DD3 > DD4), 4, IF((DD2 > DD1 & DD1 > DD4 & DD4 > DD3), 3, IF((DD1 > DD3 & DD3 > DD4 & DD4 > DD2) | (DD1 > DD4 & DD4 > DD2 & DD2 > DD3) | (DD2 > DD3 & DD3 > DD1 & DD1 > DD4) | (DD3 > DD1 & DD1 > DD2 & DD2 > DD4), 2, IF((DD1 > DD4 & DD4 > DD3 & DD3 > DD2) | (DD3 > DD2 & DD2 > DD1 & DD1 > DD4), 1, 0))))); DDCondition1.Name = "DDCondition1";

            FormulaData DDCondition2 = IF((DD4 > DD3 & DD3 > DD2 & DD2 > DD1), -5, IF((DD3 > DD4 & DD4 > DD2 & DD2 > DD1) | (DD4 > DD2 & DD2 > DD3 & DD3 > DD1) | (DD4 > DD3 & DD3 > DD1 & DD1 > DD2), -4, IF((DD3 > DD4 & DD4 > DD1 & DD1 > DD2), -3, IF((DD2 > DD4 & DD4 > DD3 & DD3 > DD1) | (DD3 > DD2 & DD2 > DD4 & DD4 > DD1) | (DD4 > DD1 & DD1 > DD3 & DD3 > DD2) | (DD4 > DD2 & DD2 > DD1 & DD1 > DD3), -2, IF((DD2 > DD3 & DD3 > DD4 & DD4 > DD1) | (DD4 > DD1 & DD1 > DD2 & DD2 > DD3), -1, 0))))); DDCondition2.Name = "DDCondition2";

            FormulaData DWCondition1 = IF((DW1 > DW2 & DW2 > DW3 & DW3 > DW4), 50, IF((DW1 > DW2 & DW2 > DW4 & DW4 > DW3) | (DW1 > DW3 & DW3 > DW2 & DW2 > DW4) | (DW2 > DW1 & DW1 > DW3 & DW3 > DW4), 40, IF((DW2 > DW1 & DW1 > DW4 & DW4 > DW3), 30, IF((DW1 > DW3 & DW3 > DW4 & DW4 > DW2) | (DW1 > DW4 & DW4 > DW2 & DW2 > DW3) | (DW2 > DW3 & DW3 > DW1 & DW1 > DW4) | (DW3 > DW1 & DW1 > DW2 & DW2 > DW4), 20, IF((DW1 > DW4 & DW4 > DW3 & DW3 > DW2) | (DW3 > DW2 & DW2 > DW1 & DW1 > DW4), 10, 0))))); DWCondition1.Name = "DWCondition1";

            FormulaData DWCondition2 = IF((DW4 > DW3 & DW3 > DW2 & DW2 > DW1), -50, IF((DW3 > DW4 & DW4 > DW2 & DW2 > DW1) | (DW4 > DW2 & DW2 > DW3 & DW3 > DW1) | (DW4 > DW3 & DW3 > DW1 & DW1 > DW2), -40, IF((DW3 > DW4 & DW4 > DW1 & DW1 > DW2), -30, IF((DW2 > DW4 & DW4 > DW3 & DW3 > DW1) | (DW3 > DW2 & DW2 > DW4 & DW4 > DW1) | (DW4 > DW1 & DW1 > DW3 & DW3 > DW2) | (DW4 > DW2 & DW2 > DW1 & DW1 > DW3), -20, IF((DW2 > DW3 & DW3 > DW4 & DW4 > DW1) | (DW4 > DW1 & DW1 > DW2 & DW2 > DW3), -10, 0))))); DWCondition2.Name = "DWCondition2";

            FormulaData EDCondition1 = IF((ED1 > ED2 & ED2 > ED3 & ED3 > ED4), 5, IF((ED1 > ED2 & ED2 > ED4 & ED4 > ED3) | (ED1 > ED3 & ED3 > ED2 & ED2 > ED4) | (ED2 > ED1 & ED1 > ED3 & ED3 > ED4), 4, IF((ED2 > ED1 & ED1 > ED4 & ED4 > ED3), 3, IF((ED1 > ED3 & ED3 > ED4 & ED4 > ED2) | (ED1 > ED4 & ED4 > ED2 & ED2 > ED3) | (ED2 > ED3 & ED3 > ED1 & ED1 > ED4) | (ED3 > ED1 & ED1 > ED2 & ED2 > ED4), 2, IF((ED1 > ED4 & ED4 > ED3 & ED3 > ED2) | (ED3 > ED2 & ED2 > ED1 & ED1 > ED4), 1, 0))))); EDCondition1.Name = "EDCondition1";

            FormulaData EDCondition2 = IF((ED4 > ED3 & ED3 > ED2 & ED2 > ED1), -5, IF((ED3 > ED4 & ED4 > ED2 & ED2 > ED1) | (ED4 > ED2 & ED2 > ED3 & ED3 > ED1) | (ED4 > ED3 & ED3 > ED1 & ED1 > ED2), -4, IF((ED3 > ED4 & ED4 > ED1 & ED1 > ED2), -3, IF((ED2 > ED4 & ED4 > ED3 & ED3 > ED1) | (ED3 > ED2 & ED2 > ED4 & ED4 > ED1) | (ED4 > ED1 & ED1 > ED3 & ED3 > ED2) | (ED4 > ED2 & ED2 > ED1 & ED1 > ED3), -2, IF((ED2 > ED3 & ED3 > ED4 & ED4 > ED1) | (ED4 > ED1 & ED1 > ED2 & ED2 > ED3), -1, 0))))); EDCondition2.Name = "EDCondition2";

            FormulaData EWCondition1 = IF((EW1 > EW2 & EW2 > EW3 & EW3 > EW4), 50, IF((EW1 > EW2 & EW2 > EW4 & EW4 > EW3) | (EW1 > EW3 & EW3 > EW2 & EW2 > EW4) | (EW2 > EW1 & EW1 > EW3 & EW3 > EW4), 40, IF((EW2 > EW1 & EW1 > EW4 & EW4 > EW3), 30, IF((EW1 > EW3 & EW3 > EW4 & EW4 > EW2) | (EW1 > EW4 & EW4 > EW2 & EW2 > EW3) | (EW2 > EW3 & EW3 > EW1 & EW1 > EW4) | (EW3 > EW1 & EW1 > EW2 & EW2 > EW4), 20, IF((EW1 > EW4 & EW4 > EW3 & EW3 > EW2) | (EW3 > EW2 & EW2 > EW1 & EW1 > EW4), 10, 0))))); EWCondition1.Name = "EWCondition1";

            FormulaData EWCondition2 = IF((EW4 > EW3 & EW3 > EW2 & EW2 > EW1), -50, IF((EW3 > EW4 & EW4 > EW2 & EW2 > EW1) | (EW4 > EW2 & EW2 > EW3 & EW3 > EW1) | (EW4 > EW3 & EW3 > EW1 & EW1 > EW2), -40, IF((EW3 > EW4 & EW4 > EW1 & EW1 > EW2), -30, IF((EW2 > EW4 & EW4 > EW3 & EW3 > EW1) | (EW3 > EW2 & EW2 > EW4 & EW4 > EW1) | (EW4 > EW1 & EW1 > EW3 & EW3 > EW2) | (EW4 > EW2 & EW2 > EW1 & EW1 > EW3), -20, IF((EW2 > EW3 & EW3 > EW4 & EW4 > EW1) | (EW4 > EW1 & EW1 > EW2 & EW2 > EW3), -10, 0))))); EWCondition2.Name = "EWCondition2";

            FormulaData FDCondition1 = IF((FD1 > FD2 & FD2 > FD3 & FD3 > FD4), 5, IF((FD1 > FD2 & FD2 > FD4 & FD4 > FD3) | (FD1 > FD3 & FD3 > FD2 & FD2 > FD4) | (FD2 > FD1 & FD1 > FD3 & FD3 > FD4), 4, IF((FD2 > FD1 & FD1 > FD4 & FD4 > FD3), 3, IF((FD1 > FD3 & FD3 > FD4 & FD4 > FD2) | (FD1 > FD4 & FD4 > FD2 & FD2 > FD3) | (FD2 > FD3 & FD3 > FD1 & FD1 > FD4) | (FD3 > FD1 & FD1 > FD2 & FD2 > FD4), 2, IF((FD1 > FD4 & FD4 > FD3 & FD3 > FD2) | (FD3 > FD2 & FD2 > FD1 & FD1 > FD4), 1, 0))))); FDCondition1.Name = "FDCondition1";

            FormulaData FDCondition2 = IF((FD4 > FD3 & FD3 > FD2 & FD2 > FD1), -5, IF((FD3 > FD4 & FD4 > FD2 & FD2 > FD1) | (FD4 > FD2 & FD2 > FD3 & FD3 > FD1) | (FD4 > FD3 & FD3 > FD1 & FD1 > FD2), -4, IF((FD3 > FD4 & FD4 > FD1 & FD1 > FD2), -3, IF((FD2 > FD4 & FD4 > FD3 & FD3 > FD1) | (FD3 > FD2 & FD2 > FD4 & FD4 > FD1) | (FD4 > FD1 & FD1 > FD3 & FD3 > FD2) | (FD4 > FD2 & FD2 > FD1 & FD1 > FD3), -2, IF((FD2 > FD3 & FD3 > FD4 & FD4 > FD1) | (FD4 > FD1 & FD1 > FD2 & FD2 > FD3), -1, 0))))); FDCondition2.Name = "FDCondition2";

            FormulaData FWCondition1 = IF((FW1 > FW2 & FW2 > FW3 & FW3 > FW4), 50, IF((FW1 > FW2 & FW2 > FW4 & FW4 > FW3) | (FW1 > FW3 & FW3 > FW2 & FW2 > FW4) | (FW2 > FW1 & FW1 > FW3 & FW3 > FW4), 40, IF((FW2 > FW1 & FW1 > FW4 & FW4 > FW3), 30, IF((FW1 > FW3 & FW3 > FW4 & FW4 > FW2) | (FW1 > FW4 & FW4 > FW2 & FW2 > FW3) | (FW2 > FW3 & FW3 > FW1 & FW1 > FW4) | (FW3 > FW1 & FW1 > FW2 & FW2 > FW4), 20, IF((FW1 > FW4 & FW4 > FW3 & FW3 > FW2) | (FW3 > FW2 & FW2 > FW1 & FW1 > FW4), 10, 0))))); FWCondition1.Name = "FWCondition1";

            FormulaData FWCondition2 = IF((FW4 > FW3 & FW3 > FW2 & FW2 > FW1), -50, IF((FW3 > FW4 & FW4 > FW2 & FW2 > FW1) | (FW4 > FW2 & FW2 > FW3 & FW3 > FW1) | (FW4 > FW3 & FW3 > FW1 & FW1 > FW2), -40, IF((FW3 > FW4 & FW4 > FW1 & FW1 > FW2), -30, IF((FW2 > FW4 & FW4 > FW3 & FW3 > FW1) | (FW3 > FW2 & FW2 > FW4 & FW4 > FW1) | (FW4 > FW1 & FW1 > FW3 & FW3 > FW2) | (FW4 > FW2 & FW2 > FW1 & FW1 > FW3), -20, IF((FW2 > FW3 & FW3 > FW4 & FW4 > FW1) | (FW4 > FW1 & FW1 > FW2 & FW2 > FW3), -10, 0))))); FWCondition2.Name = "FWCondition2";

            FormulaData GDCondition1 = IF((GD1 > GD2 & GD2 > GD3 & GD3 > GD4), 5, IF((GD1 > GD2 & GD2 > GD4 & GD4 > GD3) | (GD1 > GD3 & GD3 > GD2 & GD2 > GD4) | (GD2 > GD1 & GD1 > GD3 & GD3 > GD4), 4, IF((GD2 > GD1 & GD1 > GD4 & GD4 > GD3), 3, IF((GD1 > GD3 & GD3 > GD4 & GD4 > GD2) | (GD1 > GD4 & GD4 > GD2 & GD2 > GD3) | (GD2 > GD3 & GD3 > GD1 & GD1 > GD4) | (GD3 > GD1 & GD1 > GD2 & GD2 > GD4), 2, IF((GD1 > GD4 & GD4 > GD3 & GD3 > GD2) | (GD3 > GD2 & GD2 > GD1 & GD1 > GD4), 1, 0))))); GDCondition1.Name = "GDCondition1";

            FormulaData GDCondition2 = IF((GD4 > GD3 & GD3 > GD2 & GD2 > GD1), -5, IF((GD3 > GD4 & GD4 > GD2 & GD2 > GD1) | (GD4 > GD2 & GD2 > GD3 & GD3 > GD1) | (GD4 > GD3 & GD3 > GD1 & GD1 > GD2), -4, IF((GD3 > GD4 & GD4 > GD1 & GD1 > GD2), -3, IF((GD2 > GD4 & GD4 > GD3 & GD3 > GD1) | (GD3 > GD2 & GD2 > GD4 & GD4 > GD1) | (GD4 > GD1 & GD1 > GD3 & GD3 > GD2) | (GD4 > GD2 & GD2 > GD1 & GD1 > GD3), -2, IF((GD2 > GD3 & GD3 > GD4 & GD4 > GD1) | (GD4 > GD1 & GD1 > GD2 & GD2 > GD3), -1, 0))))); GDCondition2.Name = "GDCondition2";

            FormulaData GWCondition1 = IF((GW1 > GW2 & GW2 > GW3 & GW3 > GW4), 50, IF((GW1 > GW2 & GW2 > GW4 & GW4 > GW3) | (GW1 > GW3 & GW3 > GW2 & GW2 > GW4) | (GW2 > GW1 & GW1 > GW3 & GW3 > GW4), 40, IF((GW2 > GW1 & GW1 > GW4 & GW4 > GW3), 30, IF((GW1 > GW3 & GW3 > GW4 & GW4 > GW2) | (GW1 > GW4 & GW4 > GW2 & GW2 > GW3) | (GW2 > GW3 & GW3 > GW1 & GW1 > GW4) | (GW3 > GW1 & GW1 > GW2 & GW2 > GW4), 20, IF((GW1 > GW4 & GW4 > GW3 & GW3 > GW2) | (GW3 > GW2 & GW2 > GW1 & GW1 > GW4), 10, 0))))); GWCondition1.Name = "GWCondition1";

            FormulaData GWCondition2 = IF((GW4 > GW3 & GW3 > GW2 & GW2 > GW1), -50, IF((GW3 > GW4 & GW4 > GW2 & GW2 > GW1) | (GW4 > GW2 & GW2 > GW3 & GW3 > GW1) | (GW4 > GW3 & GW3 > GW1 & GW1 > GW2), -40, IF((GW3 > GW4 & GW4 > GW1 & GW1 > GW2), -30, IF((GW2 > GW4 & GW4 > GW3 & GW3 > GW1) | (GW3 > GW2 & GW2 > GW4 & GW4 > GW1) | (GW4 > GW1 & GW1 > GW3 & GW3 > GW2) | (GW4 > GW2 & GW2 > GW1 & GW1 > GW3), -20, IF((GW2 > GW3 & GW3 > GW4 & GW4 > GW1) | (GW4 > GW1 & GW1 > GW2 & GW2 > GW3), -10, 0))))); GWCondition2.Name = "GWCondition2";

            FormulaData HDCondition1 = IF((HD1 > HD2 & HD2 > HD3 & HD3 > HD4), 5, IF((HD1 > HD2 & HD2 > HD4 & HD4 > HD3) | (HD1 > HD3 & HD3 > HD2 & HD2 > HD4) | (HD2 > HD1 & HD1 > HD3 & HD3 > HD4), 4, IF((HD2 > HD1 & HD1 > HD4 & HD4 > HD3), 3, IF((HD1 > HD3 & HD3 > HD4 & HD4 > HD2) | (HD1 > HD4 & HD4 > HD2 & HD2 > HD3) | (HD2 > HD3 & HD3 > HD1 & HD1 > HD4) | (HD3 > HD1 & HD1 > HD2 & HD2 > HD4), 2, IF((HD1 > HD4 & HD4 > HD3 & HD3 > HD2) | (HD3 > HD2 & HD2 > HD1 & HD1 > HD4), 1, 0))))); HDCondition1.Name = "HDCondition1";

            FormulaData HDCondition2 = IF((HD4 > HD3 & HD3 > HD2 & HD2 > HD1), -5, IF((HD3 > HD4 & HD4 > HD2 & HD2 > HD1) | (HD4 > HD2 & HD2 > HD3 & HD3 > HD1) | (HD4 > HD3 & HD3 > HD1 & HD1 > HD2), -4, IF((HD3 > HD4 & HD4 > HD1 & HD1 > HD2), -3, IF((HD2 > HD4 & HD4 > HD3 & HD3 > HD1) | (HD3 > HD2 & HD2 > HD4 & HD4 > HD1) | (HD4 > HD1 & HD1 > HD3 & HD3 > HD2) | (HD4 > HD2 & HD2 > HD1 & HD1 > HD3), -2, IF((HD2 > HD3 & HD3 > HD4 & HD4 > HD1) | (HD4 > HD1 & HD1 > HD2 & HD2 > HD3), -1, 0))))); HDCondition2.Name = "HDCondition2";

            FormulaData HWCondition1 = IF((HW1 > HW2 & HW2 > HW3 & HW3 > HW4), 50, IF((HW1 > HW2 & HW2 > HW4 & HW4 > HW3) | (HW1 > HW3 & HW3 > HW2 & HW2 > HW4) | (HW2 > HW1 & HW1 > HW3 & HW3 > HW4), 40, IF((HW2 > HW1 & HW1 > HW4 & HW4 > HW3), 30, IF((HW1 > HW3 & HW3 > HW4 & HW4 > HW2) | (HW1 > HW4 & HW4 > HW2 & HW2 > HW3) | (HW2 > HW3 & HW3 > HW1 & HW1 > HW4) | (HW3 > HW1 & HW1 > HW2 & HW2 > HW4), 20, IF((HW1 > HW4 & HW4 > HW3 & HW3 > HW2) | (HW3 > HW2 & HW2 > HW1 & HW1 > HW4), 10, 0))))); HWCondition1.Name = "HWCondition1";

            FormulaData HWCondition2 = IF((HW4 > HW3 & HW3 > HW2 & HW2 > HW1), -50, IF((HW3 > HW4 & HW4 > HW2 & HW2 > HW1) | (HW4 > HW2 & HW2 > HW3 & HW3 > HW1) | (HW4 > HW3 & HW3 > HW1 & HW1 > HW2), -40, IF((HW3 > HW4 & HW4 > HW1 & HW1 > HW2), -30, IF((HW2 > HW4 & HW4 > HW3 & HW3 > HW1) | (HW3 > HW2 & HW2 > HW4 & HW4 > HW1) | (HW4 > HW1 & HW1 > HW3 & HW3 > HW2) | (HW4 > HW2 & HW2 > HW1 & HW1 > HW3), -20, IF((HW2 > HW3 & HW3 > HW4 & HW4 > HW1) | (HW4 > HW1 & HW1 > HW2 & HW2 > HW3), -10, 0))))); HWCondition2.Name = "HWCondition2";

            FormulaData IDCondition1 = IF((ID1 > ID2 & ID2 > ID3 & ID3 > ID4), 5, IF((ID1 > ID2 & ID2 > ID4 & ID4 > ID3) | (ID1 > ID3 & ID3 > ID2 & ID2 > ID4) | (ID2 > ID1 & ID1 > ID3 & ID3 > ID4), 4, IF((ID2 > ID1 & ID1 > ID4 & ID4 > ID3), 3, IF((ID1 > ID3 & ID3 > ID4 & ID4 > ID2) | (ID1 > ID4 & ID4 > ID2 & ID2 > ID3) | (ID2 > ID3 & ID3 > ID1 & ID1 > ID4) | (ID3 > ID1 & ID1 > ID2 & ID2 > ID4), 2, IF((ID1 > ID4 & ID4 > ID3 & ID3 > ID2) | (ID3 > ID2 & ID2 > ID1 & ID1 > ID4), 1, 0))))); IDCondition1.Name = "IDCondition1";

            FormulaData IDCondition2 = IF((ID4 > ID3 & ID3 > ID2 & ID2 > ID1), -5, IF((ID3 > ID4 & ID4 > ID2 & ID2 > ID1) | (ID4 > ID2 & ID2 > ID3 & ID3 > ID1) | (ID4 > ID3 & ID3 > ID1 & ID1 > ID2), -4, IF((ID3 > ID4 & ID4 > ID1 & ID1 > ID2), -3, IF((ID2 > ID4 & ID4 > ID3 & ID3 > ID1) | (ID3 > ID2 & ID2 > ID4 & ID4 > ID1) | (ID4 > ID1 & ID1 > ID3 & ID3 > ID2) | (ID4 > ID2 & ID2 > ID1 & ID1 > ID3), -2, IF((ID2 > ID3 & ID3 > ID4 & ID4 > ID1) | (ID4 > ID1 & ID1 > ID2 & ID2 > ID3), -1, 0))))); IDCondition2.Name = "IDCondition2";

            FormulaData IWCondition1 = IF((IW1 > IW2 & IW2 > IW3 & IW3 > IW4), 50, IF((IW1 > IW2 & IW2 > IW4 & IW4 > IW3) | (IW1 > IW3 & IW3 > IW2 & IW2 > IW4) | (IW2 > IW1 & IW1 > IW3 & IW3 > IW4), 40, IF((IW2 > IW1 & IW1 > IW4 & IW4 > IW3), 30, IF((IW1 > IW3 & IW3 > IW4 & IW4 > IW2) | (IW1 > IW4 & IW4 > IW2 & IW2 > IW3) | (IW2 > IW3 & IW3 > IW1 & IW1 > IW4) | (IW3 > IW1 & IW1 > IW2 & IW2 > IW4), 20, IF((IW1 > IW4 & IW4 > IW3 & IW3 > IW2) | (IW3 > IW2 & IW2 > IW1 & IW1 > IW4), 10, 0))))); IWCondition1.Name = "IWCondition1";

            FormulaData IWCondition2 = IF((IW4 > IW3 & IW3 > IW2 & IW2 > IW1), -50, IF((IW3 > IW4 & IW4 > IW2 & IW2 > IW1) | (IW4 > IW2 & IW2 > IW3 & IW3 > IW1) | (IW4 > IW3 & IW3 > IW1 & IW1 > IW2), -40, IF((IW3 > IW4 & IW4 > IW1 & IW1 > IW2), -30, IF((IW2 > IW4 & IW4 > IW3 & IW3 > IW1) | (IW3 > IW2 & IW2 > IW4 & IW4 > IW1) | (IW4 > IW1 & IW1 > IW3 & IW3 > IW2) | (IW4 > IW2 & IW2 > IW1 & IW1 > IW3), -20, IF((IW2 > IW3 & IW3 > IW4 & IW4 > IW1) | (IW4 > IW1 & IW1 > IW2 & IW2 > IW3), -10, 0))))); IWCondition2.Name = "IWCondition2";

            FormulaData JDCondition1 = IF((JD1 > JD2 & JD2 > JD3 & JD3 > JD4), 5, IF((JD1 > JD2 & JD2 > JD4 & JD4 > JD3) | (JD1 > JD3 & JD3 > JD2 & JD2 > JD4) | (JD2 > JD1 & JD1 > JD3 & JD3 > JD4), 4, IF((JD2 > JD1 & JD1 > JD4 & JD4 > JD3), 3, IF((JD1 > JD3 & JD3 > JD4 & JD4 > JD2) | (JD1 > JD4 & JD4 > JD2 & JD2 > JD3) | (JD2 > JD3 & JD3 > JD1 & JD1 > JD4) | (JD3 > JD1 & JD1 > JD2 & JD2 > JD4), 2, IF((JD1 > JD4 & JD4 > JD3 & JD3 > JD2) | (JD3 > JD2 & JD2 > JD1 & JD1 > JD4), 1, 0))))); JDCondition1.Name = "JDCondition1";
            FormulaData JDCondition2 = IF((JD4 > JD3 & JD3 > JD2 & JD2 > JD1), -5, IF((JD3 > JD4 & JD4 > JD2 & JD2 > JD1) | (JD4 > JD2 & JD2 > JD3 & JD3 > JD1) | (JD4 > JD3 & JD3 > JD1 & JD1 > JD2), -4, IF((JD3 > JD4 & JD4 > JD1 & JD1 > JD2), -3, IF((JD2 > JD4 & JD4 > JD3 & JD3 > JD1) | (JD3 > JD2 & JD2 > JD4 & JD4 > JD1) | (JD4 > JD1 & JD1 > JD3 & JD3 > JD2) | (JD4 > JD2 & JD2 > JD1 & JD1 > JD3), -2, IF((JD2 > JD3 & JD3 > JD4 & JD4 > JD1) | (JD4 > JD1 & JD1 > JD2 & JD2 > JD3), -1, 0))))); JDCondition2.Name = "JDCondition2";

            FormulaData JWCondition1 = IF((JW1 > JW2 & JW2 > JW3 & JW3 > JW4), 50, IF((JW1 > JW2 & JW2 > JW4 & JW4 > JW3) | (JW1 > JW3 & JW3 > JW2 & JW2 > JW4) | (JW2 > JW1 & JW1 > JW3 & JW3 > JW4), 40, IF((JW2 > JW1 & JW1 > JW4 & JW4 > JW3), 30, IF((JW1 > JW3 & JW3 > JW4 & JW4 > JW2) | (JW1 > JW4 & JW4 > JW2 & JW2 > JW3) | (JW2 > JW3 & JW3 > JW1 & JW1 > JW4) | (JW3 > JW1 & JW1 > JW2 & JW2 > JW4), 20, IF((JW1 > JW4 & JW4 > JW3 & JW3 > JW2) | (JW3 > JW2 & JW2 > JW1 & JW1 > JW4), 10, 0))))); JWCondition1.Name = "JWCondition1";

            FormulaData JWCondition2 = IF((JW4 > JW3 & JW3 > JW2 & JW2 > JW1), -50, IF((JW3 > JW4 & JW4 > JW2 & JW2 > JW1) | (JW4 > JW2 & JW2 > JW3 & JW3 > JW1) | (JW4 > JW3 & JW3 > JW1 & JW1 > JW2), -40, IF((JW3 > JW4 & JW4 > JW1 & JW1 > JW2), -30, IF((JW2 > JW4 & JW4 > JW3 & JW3 > JW1) | (JW3 > JW2 & JW2 > JW4 & JW4 > JW1) | (JW4 > JW1 & JW1 > JW3 & JW3 > JW2) | (JW4 > JW2 & JW2 > JW1 & JW1 > JW3), -20, IF((JW2 > JW3 & JW3 > JW4 & JW4 > JW1) | (JW4 > JW1 & JW1 > JW2 & JW2 > JW3), -10, 0))))); JWCondition2.Name = "JWCondition2";

            // WT is the slow score alone, from -50 to 50, and TT adds the fast score to it.
            // Example: slow orders scoring 40 and fast orders scoring -3 give WT 40 and TT 37.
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

            // TTTotal and WTTotal are plain means over the ten groups, with each group counting
            // once. If the ten TT values sum to 120, TTTotal is 12.
            FormulaData TTTotal = (TT + FTT + DTT + BTT + ETT + HTT + GTT + CTT + ITT + JTT) / 10; TTTotal.Name = "TTTotal";

            FormulaData WTTotal = (WT + FWT + DWT + BWT + EWT + HWT + GWT + CWT + IWT + JWT) / 10; WTTotal.Name = "WTTotal";

            // The weighted version gives the groups weights 1 to 10, from the first group up to J,
            // and divides by 55, the sum of those weights, so the mean leans toward the slower
            // groups. Example: if only JTT is 10 and all others are 0, TTTotalW = 100 / 55, about
            // 1.82. The same 10 in TT alone would give 10 / 55, about 0.18.
            FormulaData TTTotalW = (TT + 2 * BTT + 3 * CTT + 4 * DTT + 5 * ETT + 6 * FTT + 7 * GTT + 8 * HTT + 9 * ITT + 10 * JTT) / 55; TTTotalW.Name = "TTTotalW";
            FormulaData WTTotalW = (WT + 2 * BWT + 3 * CWT + 4 * DWT + 5 * EWT + 6 * FWT + 7 * GWT + 8 * HWT + 9 * IWT + 10 * JWT) / 55; WTTotalW.Name = "WTTotalW";

            // TT is WT plus the fast-line score, so TT >= WT holds exactly when DCondition1 +
            // DCondition2 is 0 or more. A1 is therefore 1 whenever the first group's fast lines
            // are in a non-negative order, whatever the slow lines do. A2 to A10 apply the same
            // test to groups B to J.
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
            // Both means are divided by the same 10, so A11 is 1 exactly when the ten fast-line
            // scores sum to 0 or more.
            FormulaData A11 = IF((TTTotal >= WTTotal), 1, 0); A11.Name = "A11";
            // A12 applies the same reduction to the weighted means: it is 1 when the weighted sum
            // of fast-line scores is 0 or more, with group J counted ten times and the first group
            // once.
            FormulaData A12 = IF((TTTotalW >= WTTotalW), 1, 0); A12.Name = "A12";
            #endregion


            #region -----Double Trouble-----

            // The six ribbon lines are clones of the filters with lengths 5, 12, 8, 9, 34 and 50.
            // They are paired as EM1/EM2, EM3/EM4 and EM5/EM6, and each pair feeds one of the
            // Mx/Mn bands used by modes 1 to 3.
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

            // Mx and Mn take the higher and the lower line of each pair on every bar, whichever
            // line that is, so the band edges change lines when a pair crosses.
            FormulaData Mx1 = MAX(EM1, EM2); Mx1.Name = "Mx1";
            FormulaData Mn1 = MIN(EM1, EM2); Mn1.Name = "Mn1";
            FormulaData Mx2 = MAX(EM3, EM4); Mx2.Name = "Mx2";
            FormulaData Mn2 = MIN(EM3, EM4); Mn2.Name = "Mn2";
            FormulaData Mx3 = MAX(EM5, EM6); Mx3.Name = "Mx3";
            FormulaData Mn3 = MIN(EM5, EM6); Mn3.Name = "Mn3";

            // EMnR is 1 when a line is at or above its own value one bar back, so a flat line
            // counts as rising.
            FormulaData EM1R = IF((REF(EM1, 1) <= EM1), 1, 0); EM1R.Name = "EM1R";
            FormulaData EM2R = IF((REF(EM2, 1) <= EM2), 1, 0); EM2R.Name = "EM2R";
            FormulaData EM3R = IF((REF(EM3, 1) <= EM3), 1, 0); EM3R.Name = "EM3R";
            FormulaData EM4R = IF((REF(EM4, 1) <= EM4), 1, 0); EM4R.Name = "EM4R";
            FormulaData EM5R = IF((REF(EM5, 1) <= EM5), 1, 0); EM5R.Name = "EM5R";
            FormulaData EM6R = IF((REF(EM6, 1) <= EM6), 1, 0); EM6R.Name = "EM6R";

            // EMnF is 1 only on a strict fall. For two ordinary numbers it is the complement of
            // EMnR, so a bar is in exactly one of the two.
            FormulaData EM1F = IF((REF(EM1, 1) > EM1), 1, 0); EM1F.Name = "EM1F";
            FormulaData EM2F = IF((REF(EM2, 1) > EM2), 1, 0); EM2F.Name = "EM2F";
            FormulaData EM3F = IF((REF(EM3, 1) > EM3), 1, 0); EM3F.Name = "EM3F";
            FormulaData EM4F = IF((REF(EM4, 1) > EM4), 1, 0); EM4F.Name = "EM4F";
            FormulaData EM5F = IF((REF(EM5, 1) > EM5), 1, 0); EM5F.Name = "EM5F";
            FormulaData EM6F = IF((REF(EM6, 1) > EM6), 1, 0); EM6F.Name = "EM6F";

            // EM1U keeps EM1 where it rose and EM1D keeps it where it fell, with NaN on all other
            // bars, so the same line is drawn in two colours split by direction. The other five
            // lines repeat this, with their own colour pairs.
            FormulaData EM1U = IF((EM1R == 1), EM1, double.NaN); EM1U.Name = "EM1U";
            EM1U.SetAttrs("ColorGreen,Partline,Width2");
            FormulaData EM1D = IF((EM1F == 1), EM1, double.NaN); EM1D.Name = "EM1D";
            EM1D.SetAttrs("ColorRed,Partline,Width2");

            FormulaData EM2U = IF((EM2R == 1), EM2, double.NaN); EM2U.Name = "EM2U";
            EM2U.SetAttrs("ColorGreen,Partline,Width2");
            FormulaData EM2D = IF((EM2F == 1), EM2, double.NaN); EM2D.Name = "EM2D";
            EM2D.SetAttrs("ColorRed,Partline,Width2");

            FormulaData EM3U = IF((EM3R == 1), EM3, double.NaN); EM3U.Name = "EM3U";
            EM3U.SetAttrs("ColorDarkGreen,Partline,Width2");
            FormulaData EM3D = IF((EM3F == 1), EM3, double.NaN); EM3D.Name = "EM3D";
            EM3D.SetAttrs("ColorDarkRed,Partline,Width2");

            FormulaData EM4U = IF((EM4R == 1), EM4, double.NaN); EM4U.Name = "EM4U";
            EM4U.SetAttrs("ColorDarkGreen,Partline,Width2");
            FormulaData EM4D = IF((EM4F == 1), EM4, double.NaN); EM4D.Name = "EM4D";
            EM4D.SetAttrs("ColorDarkRed,Partline,Width2");

            FormulaData EM5U = IF((EM5R == 1), EM5, double.NaN); EM5U.Name = "EM5U";
            EM5U.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData EM5D = IF((EM5F == 1), EM5, double.NaN); EM5D.Name = "EM5D";
            EM5D.SetAttrs("ColorDarkOrange,Partline,Width2");

            FormulaData EM6U = IF((EM6R == 1), EM6, double.NaN); EM6U.Name = "EM6U";
            EM6U.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData EM6D = IF((EM6F == 1), EM6, double.NaN); EM6D.Name = "EM6D";
            EM6D.SetAttrs("ColorDarkOrange,Partline,Width2");

            // Each pair gets two fills keyed on which line is above: KS11 applies when EM1 > EM2
            // and KS12 when EM2 > EM1. On a bar where the two lines are equal, neither strict
            // comparison is true and neither fill applies.
            FormulaData KS11 = FILLRGN(EM1 > EM2, EM1, EM2);
            KS11.SetAttrs(",Brush#30008000");
            FormulaData KS12 = FILLRGN(EM2 > EM1, EM2, EM1);
            KS12.SetAttrs(",Brush#30FF0000");

            FormulaData KS21 = FILLRGN(EM3 > EM4, EM3, EM4);
            KS21.SetAttrs(",Brush#70008000");
            FormulaData KS22 = FILLRGN(EM4 > EM3, EM4, EM3);
            KS22.SetAttrs(",Brush#70FF0000");

            FormulaData KS31 = FILLRGN(EM5 > EM6, EM5, EM6);
            KS31.SetAttrs(",Brush#300000FF");
            FormulaData KS32 = FILLRGN(EM6 > EM5, EM6, EM5);
            KS32.SetAttrs(",Brush#30FF8C00");
            #region -----No Text-----
            // Text display is turned off for the six ribbon lines and all twelve direction
            // segments.
            SETTEXTVISIBLE(EM1, false);
            SETTEXTVISIBLE(EM2, false);
            SETTEXTVISIBLE(EM3, false);
            SETTEXTVISIBLE(EM4, false);
            SETTEXTVISIBLE(EM5, false);
            SETTEXTVISIBLE(EM6, false);
            SETTEXTVISIBLE(EM1U, false);
            SETTEXTVISIBLE(EM1D, false);
            SETTEXTVISIBLE(EM2U, false);
            SETTEXTVISIBLE(EM2D, false);
            SETTEXTVISIBLE(EM3U, false);
            SETTEXTVISIBLE(EM3D, false);
            SETTEXTVISIBLE(EM4U, false);
            SETTEXTVISIBLE(EM4D, false);
            SETTEXTVISIBLE(EM5U, false);
            SETTEXTVISIBLE(EM5D, false);
            SETTEXTVISIBLE(EM6U, false);
            SETTEXTVISIBLE(EM6D, false);
            #endregion-------------------

            #endregion


            #region -----Slow Stochs Butt-----
            // K places the close within the range of the last LB bars on a 0 to 100 scale. Unlike
            // the channel, these windows include the current bar. Example: a lowest LOW of 90, an
            // HHV of H of 110 and a close of 105 give (105 - 90) / (110 - 90) * 100 = 75.
            FormulaData K;
            K = (CLOSE - LLV(LOW, LB)) / (HHV(H, LB) - LLV(LOW, LB)) * 100;
            K.Name = "K";
            K.SetAttrs("Width2,ColorBlue");

            FormulaData D;
            // D smooths K with an N1-bar MA, and DS smooths D again over N2 bars. With the
            // defaults of 3 and 3, DS on a bar depends on K over five bars.
            D = MA(K, N1);
            D.Name = "D";
            D.SetAttrs("Width2,ColorGreen");

            FormulaData DS;
            DS = MA(D, N2);
            DS.Name = "DS";
            DS.SetAttrs("Width2,ColorBlack");

            FormulaData WK;
            // WK, WD and WDS repeat the same three steps over WLB bars, using the same N1 and N2.
            // None of the six stochastic series is in the returned package; they are read only by
            // AA19 to AA26.
            WK = (CLOSE - LLV(LOW, WLB)) / (HHV(H, WLB) - LLV(LOW, WLB)) * 100;
            WK.Name = "WK";
            WK.SetAttrs("Width2,ColorBlue");

            FormulaData WD;
            WD = MA(WK, N1);
            WD.Name = "WD";
            WD.SetAttrs("Width2,ColorBlue");

            FormulaData WDS;
            WDS = MA(WD, N2);
            WDS.Name = "WDS";
            WDS.SetAttrs("Width2,ColorRed");
            #endregion


            #region -----Closeup & CloseDn-----

            // Closeup is true when the close is at or above the previous close, so an unchanged
            // close counts as up.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            // CloseDn is the strict opposite, so for two ordinary closes a bar falls into exactly
            // one of the two series of each AA pair.
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            #endregion


            #region -----AA34-----

            // Each AA series draws the whole bar (STOCK) or NaN. Within one DALDARA value, the
            // conditions split bars into below the band, at or above the top, or inside it, and
            // then split each case by close direction. Closeup bars use a white brush (hollow) and
            // CloseDn bars use a solid brush.
            FormulaData AA1 = IF((DALDARA == 1) & CLOSE < Mn1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF((DALDARA == 1) & CLOSE < Mn1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // The top test is >= Mx1 while the bottom test is < Mn1, so a close exactly on either
            // edge is never counted as below. Example: EM1 101 and EM2 100 give Mx1 101 and Mn1
            // 100. A close of 101 goes to AA3/AA4, closes of 100.5 or 100 go to AA5/AA6, and 99.9
            // goes to AA1/AA2.
            FormulaData AA3 = IF((DALDARA == 1) & CLOSE >= Mx1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((DALDARA == 1) & CLOSE >= Mx1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // The inside test needs both edges. On bars where Mx1 equals Mn1, no close satisfies
            // it, and every bar goes to the top or bottom group.
            FormulaData AA5 = IF((DALDARA == 1) & CLOSE < Mx1 & CLOSE >= Mn1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF((DALDARA == 1) & CLOSE < Mx1 & CLOSE >= Mn1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 2 repeats the three-way split on the EM3/EM4 band, lengths 8 and 9, with the
            // same attribute strings as mode 1.
            FormulaData AA7 = IF((DALDARA == 2) & CLOSE < Mn2 & Closeup, STOCK, double.NaN); AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF((DALDARA == 2) & CLOSE < Mn2 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA9 = IF((DALDARA == 2) & CLOSE >= Mx2 & Closeup, STOCK, double.NaN); AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF((DALDARA == 2) & CLOSE >= Mx2 & CloseDn, STOCK, double.NaN); AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA11 = IF((DALDARA == 2) & CLOSE < Mx2 & CLOSE >= Mn2 & Closeup, STOCK, double.NaN); AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF((DALDARA == 2) & CLOSE < Mx2 & CLOSE >= Mn2 & CloseDn, STOCK, double.NaN); AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 3 applies the same split to the EM5/EM6 band, lengths 34 and 50.
            FormulaData AA13 = IF((DALDARA == 3) & CLOSE < Mn3 & Closeup, STOCK, double.NaN); AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA14 = IF((DALDARA == 3) & CLOSE < Mn3 & CloseDn, STOCK, double.NaN); AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA15 = IF((DALDARA == 3) & CLOSE >= Mx3 & Closeup, STOCK, double.NaN); AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF((DALDARA == 3) & CLOSE >= Mx3 & CloseDn, STOCK, double.NaN); AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA17 = IF((DALDARA == 3) & CLOSE < Mx3 & CLOSE >= Mn3 & Closeup, STOCK, double.NaN); AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF((DALDARA == 3) & CLOSE < Mx3 & CLOSE >= Mn3 & CloseDn, STOCK, double.NaN); AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 4 has only two states. When D is below DS, the bar takes the same attributes as
            // the below-band case of modes 1 to 3; when D is at or above DS, including equal
            // values, it takes the top-case attributes.
            FormulaData AA19 = IF((DALDARA == 4) & D < DS & Closeup, STOCK, double.NaN); AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA20 = IF((DALDARA == 4) & D < DS & CloseDn, STOCK, double.NaN); AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA21 = IF((DALDARA == 4) & D >= DS & Closeup, STOCK, double.NaN); AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA22 = IF((DALDARA == 4) & D >= DS & CloseDn, STOCK, double.NaN); AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Mode 5 applies the same two-state split to WD and WDS, which are built from the WLB
            // window.
            FormulaData AA23 = IF((DALDARA == 5) & WD < WDS & Closeup, STOCK, double.NaN); AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA24 = IF((DALDARA == 5) & WD < WDS & CloseDn, STOCK, double.NaN); AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA25 = IF((DALDARA == 5) & WD >= WDS & Closeup, STOCK, double.NaN); AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF((DALDARA == 5) & WD >= WDS & CloseDn, STOCK, double.NaN); AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Modes 6 and 7 share these series through the nested IF. DALDARA can hold only one value,
            // so at most one branch applies on any bar.
            FormulaData AA27 = IF((DALDARA == 6) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A11 == 0 & Closeup, STOCK, double.NaN)); AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA28 = IF((DALDARA == 6) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A11 == 0 & CloseDn, STOCK, double.NaN)); AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Green marks bars where A12 (mode 6) or A11 (mode 7) is 1, meaning the combined
            // fast-line scores are 0 or more. The red series above take the bars where that flag
            // is 0.
            FormulaData AA29 = IF((DALDARA == 6) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A11 == 1 & Closeup, STOCK, double.NaN)); AA29.Name = "AA29";
            AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA30 = IF((DALDARA == 6) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A11 == 1 & CloseDn, STOCK, double.NaN)); AA30.Name = "AA30";
            AA30.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // Modes 8 to 17 each read the flag of one group: DALDARA n uses A(n - 7), so 8 reads
            // A1 for the first group and 17 reads A10 for group J. AA31 takes the up-close bars
            // where the chosen flag is 0.
            FormulaData AA31 = IF((DALDARA == 8) & A1 == 0 & Closeup, STOCK,
                IF((DALDARA == 9) & A2 == 0 & Closeup, STOCK,
                IF((DALDARA == 10) & A3 == 0 & Closeup, STOCK,
                IF((DALDARA == 11) & A4 == 0 & Closeup, STOCK,
                IF((DALDARA == 12) & A5 == 0 & Closeup, STOCK,
                IF((DALDARA == 13) & A6 == 0 & Closeup, STOCK,
                IF((DALDARA == 14) & A7 == 0 & Closeup, STOCK,
                IF((DALDARA == 15) & A8 == 0 & Closeup, STOCK,
                IF((DALDARA == 16) & A9 == 0 & Closeup, STOCK,
                IF((DALDARA == 17) & A10 == 0 & Closeup, STOCK, double.NaN)))))))))); AA31.Name = "AA31";
            AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA32 follows the same chain for down-close bars where the chosen flag is 0.
            FormulaData AA32 = IF((DALDARA == 8) & A1 == 0 & CloseDn, STOCK,
                IF((DALDARA == 9) & A2 == 0 & CloseDn, STOCK,
                IF((DALDARA == 10) & A3 == 0 & CloseDn, STOCK,
                IF((DALDARA == 11) & A4 == 0 & CloseDn, STOCK,
                IF((DALDARA == 12) & A5 == 0 & CloseDn, STOCK,
                IF((DALDARA == 13) & A6 == 0 & CloseDn, STOCK,
                IF((DALDARA == 14) & A7 == 0 & CloseDn, STOCK,
                IF((DALDARA == 15) & A8 == 0 & CloseDn, STOCK,
                IF((DALDARA == 16) & A9 == 0 & CloseDn, STOCK,
                IF((DALDARA == 17) & A10 == 0 & CloseDn, STOCK, double.NaN)))))))))); AA32.Name = "AA32";
            AA32.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA33 and AA34 take the bars where the chosen flag is 1, split by close direction.
            // For ordinary prices, each DALDARA value from 8 to 17 paints every bar with one of
            // these four series, since both the flag and the close direction are always one of two
            // values.
            FormulaData AA33 = IF((DALDARA == 8) & A1 == 1 & Closeup, STOCK,
                IF((DALDARA == 9) & A2 == 1 & Closeup, STOCK,
                IF((DALDARA == 10) & A3 == 1 & Closeup, STOCK,
                IF((DALDARA == 11) & A4 == 1 & Closeup, STOCK,
                IF((DALDARA == 12) & A5 == 1 & Closeup, STOCK,
                IF((DALDARA == 13) & A6 == 1 & Closeup, STOCK,
                IF((DALDARA == 14) & A7 == 1 & Closeup, STOCK,
                IF((DALDARA == 15) & A8 == 1 & Closeup, STOCK,
                IF((DALDARA == 16) & A9 == 1 & Closeup, STOCK,
                IF((DALDARA == 17) & A10 == 1 & Closeup, STOCK, double.NaN)))))))))); AA33.Name = "AA33";
            AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA34 = IF((DALDARA == 8) & A1 == 1 & CloseDn, STOCK,
                IF((DALDARA == 9) & A2 == 1 & CloseDn, STOCK,
                IF((DALDARA == 10) & A3 == 1 & CloseDn, STOCK,
                IF((DALDARA == 11) & A4 == 1 & CloseDn, STOCK,
                IF((DALDARA == 12) & A5 == 1 & CloseDn, STOCK,
                IF((DALDARA == 13) & A6 == 1 & CloseDn, STOCK,
                IF((DALDARA == 14) & A7 == 1 & CloseDn, STOCK,
                IF((DALDARA == 15) & A8 == 1 & CloseDn, STOCK,
                IF((DALDARA == 16) & A9 == 1 & CloseDn, STOCK,
                IF((DALDARA == 17) & A10 == 1 & CloseDn, STOCK, double.NaN)))))))))); AA34.Name = "AA34";
            AA34.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            #region -----NO Text-----
            // Text display is turned off for all 34 AA series.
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
            #endregion-------------------
            #endregion


            // The package lists the 17 channel series, the 24 ribbon series and the 34 AA series.
            // The filters, rank scores, A flags and stochastics are left out and reach the chart
            // only through the AA conditions. A new series is returned only if it is added to this
            // array.
            return new FormulaPackage(new FormulaData[] { hh, hl, lh, ll, DCH1, DCH2, DCH3, DCH4, DCH5, l1, l2, l3, l4, l5, l6, l7, l8,
                 EM1, EM2, EM3, EM4, EM5, EM6, EM1U, EM1D, EM2U, EM2D, EM3U, EM3D, EM4U, EM4D, EM5U, EM5D, EM6U, EM6D, KS11, KS12, KS21, KS22, KS31, KS32,
                 AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34
            }, "");
        }

        /// <summary>
        /// The display name is fixed text and does not change with DALDARA or any other field.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Plot on Price";
            }
        }

        public override string Description
        {
            get
            {
                // The mode ranges in this text must match the DALDARA tests in Run.
                return "DALDARA 1 thru 3 : Tradewave\nDALDARA 4 & 5 : Slow Stoch\nDALDARA 6 thru 17 : 4 MA Rank Buttered 10X";
            }
        }
    }
}
