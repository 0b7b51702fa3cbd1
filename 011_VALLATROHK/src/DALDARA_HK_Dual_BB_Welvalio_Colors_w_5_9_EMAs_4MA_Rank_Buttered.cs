/*
 * Draws two standard-deviation bands, a pair of fast EMAs with a shaded gap between them, and
 * candles recoloured by a rule that the DALDARA parameter picks. Run smooths the midpoint of open
 * and close with 22 Butterworth filters and splits them into ten sets of four short and four long
 * lines. It then scores the order of each group of four into trend values and 0/1 flags. The flags
 * and the EMA envelope reach the chart only through the candle series, each of which keeps a bar's
 * STOCK value where its rule holds and NaN elsewhere. Inside Run the names A3 and A7 are reused,
 * so the order of those steps matters.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute files the formula under the "HK" category. The class derives from FormulaBase,
    /// and its Run override builds every plotted series in one pass.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_4MA_Rank_Buttered : FormulaBase
    {
        /// <summary>
        /// These fields carry the values for the parameters declared below. N1 and N2 are the two
        /// band lengths, PZ and PZ2 are standard-deviation multipliers, and DALDARA picks the candle
        /// colouring rule used in Run.
        /// </summary>
        public double N1; public double N2; public double PZ; public double PZ2; public double DALDARA;
        /// <summary>
        /// Registers the five user parameters, each with a name, a default, a lower and an upper
        /// bound given as strings, and an unsigned-integer type; nothing is computed here, every
        /// series is built later in Run.
        /// </summary>
        public DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_4MA_Rank_Buttered()
        {
            // Defaults: a 60-bar band, a 20-bar band, multipliers 1 and 2, and colouring rule 1.
            // An DALDARA outside 1 to 15 matches no candle rule, so no bar is recoloured.
            AddParam("N1", "60", "0", "100", "", FormulaParamType.UINTEGER_TYPE);
            // N2 sets the length of the inner band only. MIDb, HH2b and LL2b depend on it, and
            // through them so do A3b, A7b and candle rule 14.
            AddParam("N2", "20", "0", "100", "", FormulaParamType.UINTEGER_TYPE);
            // PZ scales only HH and LL, which are drawn but feed no region, flag or candle rule,
            // so changing it moves those two lines and nothing else.
            AddParam("Pz", "1", ".8", "3", "", FormulaParamType.UINTEGER_TYPE);
            // PZ2 sets the width of both outer bands, HH2/LL2 and HH2b/LL2b, so it also moves the
            // 30% and 70% levels that candle rules 14 and 15 compare against.
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.UINTEGER_TYPE);
            // DALDARA is tested with == in every candle rule. Value 1 uses the weighted flag and 2
            // the plain average flag. Values 3 to 12 each use one set's flag, 13 uses the EMA
            // pair, 14 the N2 band and 15 the N1 band.
            AddParam("DALDARA", "1", "0", "15", "", FormulaParamType.UINTEGER_TYPE);
        }

        /// <summary>
        /// Run builds everything in a fixed order: filters, sets, ordering scores, trends, totals,
        /// flags, bands, EMAs and candles. It returns only the lines, levels, regions and candle
        /// series; no score, trend or flag series is part of the package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The data provider is stored on the base class before OPEN, CLOSE or any other price
            // series is read below.
            DataProvider = DP;

            //Butterworth filters
            FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3); Butt1.Name = "Butt1";
            // Every filter takes the same input, the midpoint of each bar's open and close, so a
            // bar with open 10 and close 12 feeds 11. Only the length changes, from 3 for Butt1 up
            // to 250 for Butt22.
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
            // From Butt14 on, the lengths rise in steps of 15 and then 25 (60, 75, 100 up to 250).
            // These longer filters serve only as long lines, because no set takes a short line
            // beyond Butt13, length 50.
            FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); Butt14.Name = "Butt14";
            FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75); Butt15.Name = "Butt15";
            FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100); Butt16.Name = "Butt16";
            FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125); Butt17.Name = "Butt17";
            FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150); Butt18.Name = "Butt18";
            FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175); Butt19.Name = "Butt19";
            FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200); Butt20.Name = "Butt20";
            FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225); Butt21.Name = "Butt21";
            // Butt22 is used in one place only, as JW4, the slowest long line of the last set.
            FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250); Butt22.Name = "Butt22";
            //End Butterworth filters

            //DWTTCDLBs
            FormulaData D1 = Butt1.Clone(); D1.Name = "D1";
            // Each set entry is a Clone of one filter renamed for its set. The first set pairs
            // short lines of lengths 3, 5, 8 and 10 with long lines of 15, 25, 40 and 50. Butt7,
            // Butt9, Butt10 and Butt12 never serve as long lines in any set.
            FormulaData W1 = Butt6.Clone(); W1.Name = "W1";

            FormulaData D2 = Butt2.Clone(); D2.Name = "D2";
            FormulaData W2 = Butt8.Clone(); W2.Name = "W2";

            FormulaData D3 = Butt3.Clone(); D3.Name = "D3";
            FormulaData W3 = Butt11.Clone(); W3.Name = "W3";

            FormulaData D4 = Butt4.Clone(); D4.Name = "D4";
            FormulaData W4 = Butt13.Clone(); W4.Name = "W4";
            //End DWTTCDLBs

            //Butterworth DWTTCDLBs
            FormulaData BD1 = Butt2.Clone(); BD1.Name = "BD1";
            // The B set has short lengths 5, 8, 10 and 12 and long lengths 25, 40, 50 and 60. Its
            // short lines are the first set's moved one filter along the Butt list.
            FormulaData BW1 = Butt8.Clone(); BW1.Name = "BW1";

            FormulaData BD2 = Butt3.Clone(); BD2.Name = "BD2";
            FormulaData BW2 = Butt11.Clone(); BW2.Name = "BW2";

            FormulaData BD3 = Butt4.Clone(); BD3.Name = "BD3";
            FormulaData BW3 = Butt13.Clone(); BW3.Name = "BW3";

            FormulaData BD4 = Butt5.Clone(); BD4.Name = "BD4";
            FormulaData BW4 = Butt14.Clone(); BW4.Name = "BW4";
            //End Butterworth DWTTCDLBs

            //CBT DWTTCDLBs
            FormulaData CD1 = Butt3.Clone(); CD1.Name = "CD1";
            // The C set has short lengths 8, 10, 12 and 15 and long lengths 40, 50, 60 and 75.
            // From here on, each set moves both its short and its long lines exactly one filter
            // further along the Butt list.
            FormulaData CW1 = Butt11.Clone(); CW1.Name = "CW1";

            FormulaData CD2 = Butt4.Clone(); CD2.Name = "CD2";
            FormulaData CW2 = Butt13.Clone(); CW2.Name = "CW2";

            FormulaData CD3 = Butt5.Clone(); CD3.Name = "CD3";
            FormulaData CW3 = Butt14.Clone(); CW3.Name = "CW3";

            FormulaData CD4 = Butt6.Clone(); CD4.Name = "CD4";
            FormulaData CW4 = Butt15.Clone(); CW4.Name = "CW4";
            //End CBT DWTTCDLBs

            //DBT DWTTCDLBs
            FormulaData DD1 = Butt4.Clone(); DD1.Name = "DD1";
            // The D-prefixed set has short lengths 10, 12, 15 and 20 and long lengths 50, 60, 75
            // and 100. The DD and DW names are separate from the first set's D and W series.
            FormulaData DW1 = Butt13.Clone(); DW1.Name = "DW1";

            FormulaData DD2 = Butt5.Clone(); DD2.Name = "DD2";
            FormulaData DW2 = Butt14.Clone(); DW2.Name = "DW2";

            FormulaData DD3 = Butt6.Clone(); DD3.Name = "DD3";
            FormulaData DW3 = Butt15.Clone(); DW3.Name = "DW3";

            FormulaData DD4 = Butt7.Clone(); DD4.Name = "DD4";
            FormulaData DW4 = Butt16.Clone(); DW4.Name = "DW4";
            //End DBT DWTTCDLBs

            //EBT DWTTCDLBs
            FormulaData ED1 = Butt5.Clone(); ED1.Name = "ED1";
            // The E set has short lengths 12, 15, 20 and 25 and long lengths 60, 75, 100 and 125.
            FormulaData EW1 = Butt14.Clone(); EW1.Name = "EW1";

            FormulaData ED2 = Butt6.Clone(); ED2.Name = "ED2";
            FormulaData EW2 = Butt15.Clone(); EW2.Name = "EW2";

            FormulaData ED3 = Butt7.Clone(); ED3.Name = "ED3";
            FormulaData EW3 = Butt16.Clone(); EW3.Name = "EW3";

            FormulaData ED4 = Butt8.Clone(); ED4.Name = "ED4";
            FormulaData EW4 = Butt17.Clone(); EW4.Name = "EW4";
            //End EBT DWTTCDLBs

            //FBT DWTTCDLBs
            FormulaData FD1 = Butt6.Clone(); FD1.Name = "FD1";
            // The F set has short lengths 15, 20, 25 and 30 and long lengths 75, 100, 125 and 150.
            FormulaData FW1 = Butt15.Clone(); FW1.Name = "FW1";

            FormulaData FD2 = Butt7.Clone(); FD2.Name = "FD2";
            FormulaData FW2 = Butt16.Clone(); FW2.Name = "FW2";

            FormulaData FD3 = Butt8.Clone(); FD3.Name = "FD3";
            FormulaData FW3 = Butt17.Clone(); FW3.Name = "FW3";

            FormulaData FD4 = Butt9.Clone(); FD4.Name = "FD4";
            FormulaData FW4 = Butt18.Clone(); FW4.Name = "FW4";
            //End FBT DWTTCDLBs

            //GBT DWTTCDLBs
            FormulaData GD1 = Butt7.Clone(); GD1.Name = "GD1";
            // The G set has short lengths 20, 25, 30 and 35 and long lengths 100, 125, 150 and
            // 175; its flag is the one later kept as A7Flag.
            FormulaData GW1 = Butt16.Clone(); GW1.Name = "GW1";

            FormulaData GD2 = Butt8.Clone(); GD2.Name = "GD2";
            FormulaData GW2 = Butt17.Clone(); GW2.Name = "GW2";

            FormulaData GD3 = Butt9.Clone(); GD3.Name = "GD3";
            FormulaData GW3 = Butt18.Clone(); GW3.Name = "GW3";

            FormulaData GD4 = Butt10.Clone(); GD4.Name = "GD4";
            FormulaData GW4 = Butt19.Clone(); GW4.Name = "GW4";
            //End GBT DWTTCDLBs

            //HBT DWTTCDLBs
            FormulaData HD1 = Butt8.Clone(); HD1.Name = "HD1";
            // The H set has short lengths 25, 30, 35 and 40 and long lengths 125, 150, 175 and
            // 200.
            FormulaData HW1 = Butt17.Clone(); HW1.Name = "HW1";

            FormulaData HD2 = Butt9.Clone(); HD2.Name = "HD2";
            FormulaData HW2 = Butt18.Clone(); HW2.Name = "HW2";

            FormulaData HD3 = Butt10.Clone(); HD3.Name = "HD3";
            FormulaData HW3 = Butt19.Clone(); HW3.Name = "HW3";

            FormulaData HD4 = Butt11.Clone(); HD4.Name = "HD4";
            FormulaData HW4 = Butt20.Clone(); HW4.Name = "HW4";
            //End HBT DWTTCDLBs

            //IBT DWTTCDLBs
            FormulaData ID1 = Butt9.Clone(); ID1.Name = "ID1";
            FormulaData IW1 = Butt18.Clone(); IW1.Name = "IW1";

            FormulaData ID2 = Butt10.Clone(); ID2.Name = "ID2";
            FormulaData IW2 = Butt19.Clone(); IW2.Name = "IW2";

            FormulaData ID3 = Butt11.Clone(); ID3.Name = "ID3";
            FormulaData IW3 = Butt20.Clone(); IW3.Name = "IW3";

            FormulaData ID4 = Butt12.Clone(); ID4.Name = "ID4";
            FormulaData IW4 = Butt21.Clone(); IW4.Name = "IW4";
            //End IBT DWTTCDLBs

            //JBT DWTTCDLBs
            FormulaData JD1 = Butt10.Clone(); JD1.Name = "JD1";
            // The J set has short lengths 35, 40, 45 and 50 and long lengths 175, 200, 225 and
            // 250. It gets weight 1 in the weighted totals, against 10 for the first set.
            FormulaData JW1 = Butt19.Clone(); JW1.Name = "JW1";

            FormulaData JD2 = Butt11.Clone(); JD2.Name = "JD2";
            FormulaData JW2 = Butt20.Clone(); JW2.Name = "JW2";

            FormulaData JD3 = Butt12.Clone(); JD3.Name = "JD3";
            FormulaData JW3 = Butt21.Clone(); JW3.Name = "JW3";

            FormulaData JD4 = Butt13.Clone(); JD4.Name = "JD4";
            FormulaData JW4 = Butt22.Clone(); JW4.Name = "JW4";
            //End JBT DWTTCDLBs

            //DCondition1
            FormulaData DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5,
                IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4,
                    IF(D2 > D1 & D1 > D4 & D4 > D3, 3,
                        IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2,
                            IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1, 0)))));
            // The nested IF above ranks the order of D1 to D4 from highest to lowest. It gives 5
            // for 1>2>3>4 and 4 for each single adjacent swap of that order (1>2>4>3, 1>3>2>4,
            // 2>1>3>4). It gives 3 for 2>1>4>3, then 2 and 1 for orderings farther away, and 0
            // otherwise. Because & binds tighter than |, each | alternative is a complete chain.
            // Example: D1=4, D2=3, D3=1, D4=2 orders as 1>2>4>3 and scores 4.
            DCondition1.Name = "DCondition1";
            //End DCondition1

            //DCondition2
            FormulaData DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5,
                IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4,
                    IF(D3 > D4 & D4 > D1 & D1 > D2, -3,
                        IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2,
                            IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1, 0)))));
            // Every ordering scored here is the reverse of one scored in DCondition1, with the
            // score negated, so 4>3>2>1 gives -5. The two expressions cover different orderings,
            // so at most one is nonzero on a bar. The orderings 2>4>1>3 and 3>1>4>2 appear in
            // neither and score 0 in both.
            DCondition2.Name = "DCondition2";
            //End DCondition2

            //WCondition1

            FormulaData WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50,
                IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40,
                    IF(W2 > W1 & W1 > W4 & W4 > W3, 30,
                        IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20,
                            IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10, 0)))));
            // The long lines W1 to W4 use the same tiers scaled by ten, giving 50, 40, 30, 20, 10
            // or 0. Since the smallest nonzero long-line score, 10, exceeds the largest short-line
            // score, 5, a nonzero long-line score decides the sign once the two are summed.
            WCondition1.Name = "WCondition1";

            //End WCondition1

            //WCondition2
            FormulaData WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50,
                IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40,
                    IF(W3 > W4 & W4 > W1 & W1 > W2, -30,
                        IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20,
                            IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10, 0)))));
            // This is the negative long-line counterpart, -50 for W4>W3>W2>W1. Added to
            // WCondition1 it gives a value from -50 to 50 in steps of 10.
            WCondition2.Name = "WCondition2";
            //End WCondition2

            //BDCondition1
            FormulaData BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5,
                IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4,
                    IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3,
                        IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2,
                            IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1, 0)))));
            // The B set's short lines use the same ranking. All twenty condition expressions share
            // this shape, so a change to the tiers must be repeated in each one to keep the sets
            // comparable.
            BDCondition1.Name = "BDCondition1";
            //End BDCondition1

            //BDCondition2
            FormulaData BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5,
                IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4,
                    IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3,
                        IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2,
                            IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1, 0)))));
            // For any set, Condition1 plus Condition2 on its short lines gives a score from -5 to
            // 5. That short-line score alone decides the set's flag further down.
            BDCondition2.Name = "BDCondition2";
            //End BDCondition2

            //BWCondition1

            FormulaData BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50,
                IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40,
                    IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30,
                        IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20,
                            IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10, 0)))));
            // The B long lines span lengths 25 to 60 and share three filters (25, 40, 50) with the
            // first set's long lines.
            BWCondition1.Name = "BWCondition1";

            //End BWCondition1

            //BWCondition2
            FormulaData BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50,
                IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40,
                    IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30,
                        IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20,
                            IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10, 0)))));
            BWCondition2.Name = "BWCondition2";
            //End BWCondition2

            //CDCondition1
            FormulaData CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5,
                IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4,
                    IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3,
                        IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2,
                            IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1, 0)))));
            CDCondition1.Name = "CDCondition1";
            //End CDCondition1

            //CDCondition2
            FormulaData CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5,
                IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4,
                    IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3,
                        IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2,
                            IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1, 0)))));
            CDCondition2.Name = "CDCondition2";
            //End CDCondition2

            //CWCondition1

            FormulaData CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50,
                IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40,
                    IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30,
                        IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20,
                            IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10, 0)))));
            // Example for the C long lines: CW2 > CW1 > CW4 > CW3 matches the 30 tier, and
            // CWCondition2 has no branch for that order, so the C set's long-line score is 30.
            CWCondition1.Name = "CWCondition1";

            //End CWCondition1

            //CWCondition2
            FormulaData CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50,
                IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40,
                    IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30,
                        IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20,
                            IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10, 0)))));
            CWCondition2.Name = "CWCondition2";
            //End CWCondition2

            //DDCondition1
            FormulaData DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5,
                IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4,
                    IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3,
                        IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2,
                            IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1, 0)))));
            // For the D-prefixed set, DD1 > DD3 > DD4 > DD2 scores 2, and its reverse, DD2 > DD4 >
            // DD3 > DD1, scores -2 in DDCondition2.
            DDCondition1.Name = "DDCondition1";
            //End DDCondition1

            //DDCondition2
            FormulaData DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5,
                IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4,
                    IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3,
                        IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2,
                            IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1, 0)))));
            DDCondition2.Name = "DDCondition2";
            //End DDCondition2

            //DWCondition1

            FormulaData DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50,
                IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40,
                    IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30,
                        IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20,
                            IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10, 0)))));
            // A tie between any two lines, such as DW2 equal to DW3, fails every alternative here.
            // Each chain of three strict comparisons implies a strict order of all four lines, so
            // the tied pair cannot satisfy it and the score falls to 0.
            DWCondition1.Name = "DWCondition1";

            //End DWCondition1

            //DWCondition2
            FormulaData DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50,
                IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40,
                    IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30,
                        IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20,
                            IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10, 0)))));
            DWCondition2.Name = "DWCondition2";
            //End DWCondition2

            //EDCondition1
            FormulaData EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5,
                IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4,
                    IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3,
                        IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2,
                            IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1, 0)))));
            // The E set's short lines (Butt5 to Butt8) share three filters with the D-prefixed
            // set's (Butt4 to Butt7), so neighbouring sets' short-line scores are built from
            // mostly the same lines.
            EDCondition1.Name = "EDCondition1";
            //End EDCondition1

            //EDCondition2
            FormulaData EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5,
                IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4,
                    IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3,
                        IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2,
                            IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1, 0)))));
            EDCondition2.Name = "EDCondition2";
            //End EDCondition2

            //EWCondition1

            FormulaData EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50,
                IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40,
                    IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30,
                        IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20,
                            IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10, 0)))));
            EWCondition1.Name = "EWCondition1";

            //End EWCondition1

            //EWCondition2
            FormulaData EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50,
                IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40,
                    IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30,
                        IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20,
                            IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10, 0)))));
            EWCondition2.Name = "EWCondition2";
            //End EWCondition2

            //FDCondition1
            FormulaData FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5,
                IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4,
                    IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3,
                        IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2,
                            IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1, 0)))));
            FDCondition1.Name = "FDCondition1";
            //End FDCondition1

            //FDCondition2
            FormulaData FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5,
                IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4,
                    IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3,
                        IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2,
                            IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1, 0)))));
            FDCondition2.Name = "FDCondition2";
            //End FDCondition2

            //FWCondition1

            FormulaData FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50,
                IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40,
                    IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30,
                        IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20,
                            IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10, 0)))));
            FWCondition1.Name = "FWCondition1";

            //End FWCondition1

            //FWCondition2
            FormulaData FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50,
                IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40,
                    IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30,
                        IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20,
                            IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10, 0)))));
            FWCondition2.Name = "FWCondition2";
            //End FWCondition2

            //GDCondition1
            FormulaData GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5,
                IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4,
                    IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3,
                        IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2,
                            IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1, 0)))));
            // In the G set, GD2 > GD1 > GD4 > GD3 is the only ordering worth 3. It swaps both the
            // top pair and the bottom pair of the ideal order.
            GDCondition1.Name = "GDCondition1";
            //End GDCondition1

            //GDCondition2
            FormulaData GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5,
                IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4,
                    IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3,
                        IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2,
                            IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1, 0)))));
            GDCondition2.Name = "GDCondition2";
            //End GDCondition2

            //GWCondition1

            FormulaData GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50,
                IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40,
                    IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30,
                        IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20,
                            IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10, 0)))));
            GWCondition1.Name = "GWCondition1";

            //End GWCondition1

            //GWCondition2
            FormulaData GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50,
                IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40,
                    IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30,
                        IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20,
                            IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10, 0)))));
            GWCondition2.Name = "GWCondition2";
            //End GWCondition2

            //HDCondition1
            FormulaData HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5,
                IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4,
                    IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3,
                        IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2,
                            IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1, 0)))));
            // Only two orderings earn 1 here: HD1 > HD4 > HD3 > HD2 and HD3 > HD2 > HD1 > HD4.
            HDCondition1.Name = "HDCondition1";
            //End HDCondition1

            //HDCondition2
            FormulaData HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5,
                IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4,
                    IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3,
                        IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2,
                            IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1, 0)))));
            HDCondition2.Name = "HDCondition2";
            //End HDCondition2

            //HWCondition1

            FormulaData HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50,
                IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40,
                    IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30,
                        IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20,
                            IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10, 0)))));
            HWCondition1.Name = "HWCondition1";

            //End HWCondition1

            //HWCondition2
            FormulaData HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50,
                IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40,
                    IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30,
                        IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20,
                            IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10, 0)))));
            HWCondition2.Name = "HWCondition2";
            //End HWCondition2

            //IDCondition1
            FormulaData IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5,
                IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4,
                    IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3,
                        IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2,
                            IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1, 0)))));
            IDCondition1.Name = "IDCondition1";
            //End IDCondition1

            //IDCondition2
            FormulaData IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5,
                IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4,
                    IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3,
                        IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2,
                            IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1, 0)))));
            IDCondition2.Name = "IDCondition2";
            //End IDCondition2

            //IWCondition1

            FormulaData IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50,
                IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40,
                    IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30,
                        IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20,
                            IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10, 0)))));
            IWCondition1.Name = "IWCondition1";

            //End IWCondition1

            //IWCondition2
            FormulaData IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50,
                IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40,
                    IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30,
                        IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20,
                            IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10, 0)))));
            IWCondition2.Name = "IWCondition2";
            //End IWCondition2

            //JDCondition1
            FormulaData JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5,
                IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4,
                    IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3,
                        IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2,
                            IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1, 0)))));
            JDCondition1.Name = "JDCondition1";
            //End JDCondition1

            //JDCondition2
            FormulaData JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5,
                IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4,
                    IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3,
                        IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2,
                            IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1, 0)))));
            JDCondition2.Name = "JDCondition2";
            //End JDCondition2

            //JWCondition1

            FormulaData JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50,
                IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40,
                    IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30,
                        IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20,
                            IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10, 0)))));
            JWCondition1.Name = "JWCondition1";

            //End JWCondition1

            //JWCondition2
            FormulaData JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50,
                IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40,
                    IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30,
                        IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20,
                            IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10, 0)))));
            // This completes the twenty ordering scores. Each set contributes four values, two for
            // its short lines and two for its long lines, which are combined below.
            JWCondition2.Name = "JWCondition2";
            //End JWCondition2

            //WayTrend
            FormulaData WT = WCondition1 + WCondition2; WT.Name = "WT";
            // TT adds the first set's short-line score to its long-line trend WT. With long lines
            // at -50 and short lines at 5, WT is -50 and TT is -45; TT always lies between -55 and
            // 55.
            FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2; TT.Name = "TT";

            FormulaData BWT = BWCondition1 + BWCondition2; BWT.Name = "BWT";
            // Every prefixed pair follows the same pattern, so each xTT minus its xWT equals that
            // set's short-line score alone.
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
            // JTT and JWT close the ten pairs. None of these twenty series is returned; they
            // affect the chart only through the flags and the candle rules.
            FormulaData JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2; JTT.Name = "JTT";
            //End WayTrend

            //Total
            FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10; TTTotal.Name = "TTTotal";
            // WTTotal averages the ten long-line trends in the same way TTTotal averages the ten
            // full trends. Their difference is the mean of the ten short-line scores, because the
            // long-line parts cancel.
            FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10; WTTotal.Name = "WTTotal";
            // TTTotalW weights the sets from 10 for the first down to 1 for the J set. The weights
            // sum to 55, so the result is a weighted mean in the same -55 to 55 range.
            FormulaData TTTotalW = (10 * TT + 9 * BTT + 8 * CTT + 7 * DTT + 6 * ETT + 5 * FTT + 4 * GTT + 3 * HTT + 2 * ITT + 1 * JTT) / 55; TTTotalW.Name = "TTTotalW";
            // WTTotalW uses the same weights, so TTTotalW minus WTTotalW is the weighted mean of
            // the short-line scores only.
            FormulaData WTTotalW = (10 * WT + 9 * BWT + 8 * CWT + 7 * DWT + 6 * EWT + 5 * FWT + 4 * GWT + 3 * HWT + 2 * IWT + 1 * JWT) / 55; WTTotalW.Name = "WTTotalW";
            //End Total

            //Signals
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
            // A11 is 1 when the ten short-line scores sum to 0 or more, since dividing both totals
            // by 10 keeps their order.
            FormulaData A11 = IF(TTTotal >= WTTotal, 1, 0); A11.Name = "A11";
            // A12 is the weighted version. Example: the first set scores -1 (weight 10), the J set
            // scores 5 (weight 1) and the rest score 0. The weighted sum is -10 + 5 = -5, so A12
            // is 0, while the plain sum of 4 makes A11 1.
            FormulaData A12 = IF(TTTotalW >= WTTotalW, 1, 0); A12.Name = "A12";
            //End Signals

            //HighLow
            FormulaData MID = MA(CLOSE, N1); MID.Name = "MID"; MID.SetAttrs("width3,ColorBlack");
            // STDP gives the population standard deviation of CLOSE over the same N1 bars as MID.
            // Example: MID 100, deviation 2 and PZ 1 put HH at 102 and LL at 98.
            FormulaData HH = MID + PZ * STDP(CLOSE, N1); HH.Name = "HH"; HH.SetAttrs("width3,colorBlack");
            FormulaData LL = MID - PZ * STDP(CLOSE, N1); LL.Name = "LL"; LL.SetAttrs("width3,colorBlack");
            // The outer lines use PZ2 instead. With the default of 2 and the same numbers, HH2 is
            // 104 and LL2 is 96.
            FormulaData HH2 = MID + PZ2 * STDP(CLOSE, N1); HH2.Name = "HH2"; HH2.SetAttrs("width3,colorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, N1); LL2.Name = "LL2"; LL2.SetAttrs("width3,colorBlack");
            // The inner band is centred on an N2-bar MA of CLOSE and has only PZ2 lines; no PZ
            // line is built for it.
            FormulaData MIDb = MA(CLOSE, N2); MIDb.Name = "MIDb"; MIDb.SetAttrs("width2,ColorBlue");
            FormulaData HH2b = MIDb + PZ2 * STDP(CLOSE, N2); HH2b.Name = "HH2b"; HH2b.SetAttrs("width2,colorBlue");
            FormulaData LL2b = MIDb - PZ2 * STDP(CLOSE, N2); LL2b.Name = "LL2b"; LL2b.SetAttrs("width2,colorBlue");
            // Height is the full outer-band width, which equals 2 * PZ2 * STDP(CLOSE, N1); it is 8
            // in the running example.
            FormulaData Height = HH2 - LL2; Height.Name = "Height";
            // A3Flag and A7Flag hold the 0/1 signal series before the next two lines rebind A3 and
            // A7 to band levels. Candle rules 5 and 9 read A3Flag and A7Flag, so moving this line
            // below the reassignments would make those rules compare price levels with 0 and 1.
            FormulaData A3Flag = A3; FormulaData A7Flag = A7;
            // From here on, A3 names the level 30% of the way up the outer band. With LL2 96 and
            // Height 8 it is 98.4, and this level is what rule 15 and the returned package use.
            A3 = LL2 + Height * 0.3; A3.Name = "A3"; A3.SetAttrs("Width2,ColorRed");
            // A7 is the 70% level, 101.6 in the same example, so the band is split into a lower
            // 30%, a middle 40% and an upper 30%.
            A7 = LL2 + Height * 0.7; A7.Name = "A7"; A7.SetAttrs("Width2,ColorGreen");
            // Heightb and the two levels below apply the same 30% and 70% split to the inner band,
            // for use by rule 14.
            FormulaData Heightb = HH2b - LL2b; Heightb.Name = "Heightb";
            FormulaData A3b = LL2b + Heightb * 0.3; A3b.Name = "A3b"; A3b.SetAttrs("Width2,ColorRed");
            FormulaData A7b = LL2b + Heightb * 0.7; A7b.Name = "A7b"; A7b.SetAttrs("Width2,ColorGreen");
            // The three regions share the A7 and A3 edges, so together they cover the outer band
            // from LL2 to HH2 without overlapping.
            FormulaData RGN1 = FILLRGN(HH2, HH2, A7); RGN1.SetAttrs("ExtendLR,Brush#157FFF00"); //Between 7 and HH2
            FormulaData RGN2 = FILLRGN(A3, A3, A7); RGN2.SetAttrs("ExtendLR,Brush#15FFFF00"); //Between 7 and 3
            FormulaData RGN3 = FILLRGN(A3, A3, LL2); RGN3.SetAttrs("ExtendLR,Brush#15FF0000"); //Between 3 and LL2
            // The inner band gets the same three regions, with their own brush settings.
            FormulaData RGN1b = FILLRGN(HH2b, HH2b, A7b); RGN1b.SetAttrs("ExtendLR,Brush#357FFF00"); //Between 7b and HH2b
            FormulaData RGN2b = FILLRGN(A3b, A3b, A7b); RGN2b.SetAttrs("ExtendLR,Brush#35FFFF00"); //Between 7b and 3b
            FormulaData RGN3b = FILLRGN(A3b, A3b, LL2b); RGN3b.SetAttrs("ExtendLR,Brush#35FF0000"); //Between 3b and LL2b
            // Text visibility is turned off for each band line and level; the series still go into
            // the returned package.
            SETTEXTVISIBLE(HH, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HH2, false); SETTEXTVISIBLE(LL2, false); SETTEXTVISIBLE(A3, false); SETTEXTVISIBLE(A7, false);
            SETTEXTVISIBLE(HH2b, false); SETTEXTVISIBLE(LL2b, false); SETTEXTVISIBLE(A3b, false); SETTEXTVISIBLE(A7b, false);
            //End HighLow

            //Fast MA's
            FormulaData MA1 = EMA(CLOSE, 5); MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
            // MA2 is the 9-bar EMA and MA1 above is the 5-bar one; together they form the envelope
            // that rule 13 uses.
            FormulaData MA2 = EMA(CLOSE, 9); MA2.Name = "MA2"; MA2.SetAttrs("Width2,ColorRed");
            // MAmx and MAmn take the larger and smaller of the two EMAs bar by bar. For example,
            // MA1 10 and MA2 12 give MAmx 12 and MAmn 10.
            FormulaData MAmx = MAX(new FormulaData[] { MA1, MA2 }); MAmx.Name = "MAmx";
            FormulaData MAmn = MIN(new FormulaData[] { MA1, MA2 }); MAmn.Name = "MAmn";
            // MAb shades between the EMAs only on bars where the 5-bar is above the 9-bar, and MAr
            // only where it is below. On bars where they are equal, neither comparison holds and
            // nothing is shaded.
            FormulaData MAb = FILLRGN(MA1 > MA2, MA1, MA2); MAb.SetAttrs("Brush#500000FF");
            FormulaData MAr = FILLRGN(MA2 > MA1, MA2, MA1); MAr.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(MA1, false); SETTEXTVISIBLE(MA2, false);
            //End Fast MA's

            // Candles
            FormulaData CloseUp = CLOSE >= REF(CLOSE, 1); CloseUp.Name = "Closeup";
            // CloseDn is the strict complement of CloseUp, so a bar whose close equals the
            // previous close counts as an up bar.
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Each AA series returns the bar (STOCK) only when its rule matches and NaN otherwise,
            // so it paints just the matching bars. Within one DALDARA value the conditions are
            // exclusive, so a bar gets at most one colour. DALDARA 1 uses the weighted flag A12 and
            // DALDARA 2 the plain flag A11: dark red when the flag is 0, green when it is 1.
            FormulaData AA1 = IF(DALDARA == 1 & A12 == 0 & CloseUp, STOCK, IF(DALDARA == 2 & A11 == 0 & CloseUp, STOCK, double.NaN)); AA1.Name = "AA1";
            // AA1 and AA2 split the bars with flag 0 by direction: the up version has a white
            // brush and the down version a dark red one, both outlined in dark red.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // DALDARA cannot equal 1 and 2 at once, so at most one of the two nested tests can
            // succeed. Any other DALDARA leaves these four series NaN on every bar.
            FormulaData AA2 = IF(DALDARA == 1 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 2 & A11 == 0 & CloseDn, STOCK, double.NaN)); AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Example: DALDARA 2, A11 equal to 1 and a close above the previous close select AA3,
            // and the same bar is NaN in AA1, AA2 and AA4.
            FormulaData AA3 = IF(DALDARA == 1 & A12 == 1 & CloseUp, STOCK, IF(DALDARA == 2 & A11 == 1 & CloseUp, STOCK, double.NaN)); AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA4 = IF(DALDARA == 1 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 2 & A11 == 1 & CloseDn, STOCK, double.NaN)); AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // DALDARA 3 to 7 select the per-group flags A1 to A5 in turn, with dark red for 0 and blue
            // for 1. Up bars get a white brush, so only the outline shows the colour.
            FormulaData AA5 = IF(DALDARA == 3 & A1 == 0 & CloseUp, STOCK, IF(DALDARA == 4 & A2 == 0 & CloseUp, STOCK, IF(DALDARA == 5 & A3Flag == 0 & CloseUp, STOCK, IF(DALDARA == 6 & A4 == 0 & CloseUp, STOCK, IF(DALDARA == 7 & A5 == 0 & CloseUp, STOCK, double.NaN))))); AA5.Name = "AA5";
            // DALDARA n from 3 to 12 reads flag A(n-2), so 5 tests the C set. It reads A3Flag
            // rather than A3 because A3 now holds a price level.
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA6 = IF(DALDARA == 3 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A3Flag == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A5 == 0 & CloseDn, STOCK, double.NaN))))); AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Blue marks a set whose short-line score is 0 or above. Up bars keep a white brush
            // here as well, and down bars are filled blue in AA8.
            FormulaData AA7 = IF(DALDARA == 3 & A1 == 1 & CloseUp, STOCK, IF(DALDARA == 4 & A2 == 1 & CloseUp, STOCK, IF(DALDARA == 5 & A3Flag == 1 & CloseUp, STOCK, IF(DALDARA == 6 & A4 == 1 & CloseUp, STOCK, IF(DALDARA == 7 & A5 == 1 & CloseUp, STOCK, double.NaN))))); AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 3 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A3Flag == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A5 == 1 & CloseDn, STOCK, double.NaN))))); AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 8 to 12 continue with A6 to A10 and use the same colour scheme as 3 to 7.
            FormulaData AA9 = IF(DALDARA == 8 & A6 == 0 & CloseUp, STOCK, IF(DALDARA == 9 & A7Flag == 0 & CloseUp, STOCK, IF(DALDARA == 10 & A8 == 0 & CloseUp, STOCK, IF(DALDARA == 11 & A9 == 0 & CloseUp, STOCK, IF(DALDARA == 12 & A10 == 0 & CloseUp, STOCK, double.NaN))))); AA9.Name = "AA9";
            // DALDARA 9 tests the G set through A7Flag, for the same reason rule 5 uses A3Flag.
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA10 = IF(DALDARA == 8 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A7Flag == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A10 == 0 & CloseDn, STOCK, double.NaN))))); AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Rules 8 to 12 reach down to the J set (A10), whose lines are the slowest of the ten.
            FormulaData AA11 = IF(DALDARA == 8 & A6 == 1 & CloseUp, STOCK, IF(DALDARA == 9 & A7Flag == 1 & CloseUp, STOCK, IF(DALDARA == 10 & A8 == 1 & CloseUp, STOCK, IF(DALDARA == 11 & A9 == 1 & CloseUp, STOCK, IF(DALDARA == 12 & A10 == 1 & CloseUp, STOCK, double.NaN))))); AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(DALDARA == 8 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A7Flag == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A10 == 1 & CloseDn, STOCK, double.NaN))))); AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Rule 13 ignores the ordering flags and compares the close with the EMA envelope; a
            // close below the lower EMA is dark red.
            FormulaData AA13 = IF(DALDARA == 13 & CLOSE < MAmn & CloseUp, STOCK, double.NaN); AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA14 = IF(DALDARA == 13 & CLOSE < MAmn & CloseDn, STOCK, double.NaN); AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // A close at or above the higher EMA is blue, and this branch also takes a bar where
            // both EMAs and the close are equal.
            FormulaData AA15 = IF(DALDARA == 13 & CLOSE >= MAmx & CloseUp, STOCK, double.NaN); AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 13 & CLOSE >= MAmx & CloseDn, STOCK, double.NaN); AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // The gold branch needs the close strictly inside the envelope. With EMAs 10 and 12
            // and a close of exactly 10, the close is not below MAmn, not at MAmx and not above
            // MAmn, so no series colours the bar.
            FormulaData AA17 = IF(DALDARA == 13 & CLOSE < MAmx & CLOSE > MAmn & CloseUp, STOCK, double.NaN); AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF(DALDARA == 13 & CLOSE < MAmx & CLOSE > MAmn & CloseDn, STOCK, double.NaN); AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Rule 14 compares the close with A3b and A7b, the 30% and 70% levels of the N2 band;
            // a close below A3b is dark red.
            FormulaData AA19 = IF(DALDARA == 14 & CLOSE < A3b & CloseUp, STOCK, double.NaN); AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA20 = IF(DALDARA == 14 & CLOSE < A3b & CloseDn, STOCK, double.NaN); AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // A close at or above A7b is blue.
            FormulaData AA21 = IF(DALDARA == 14 & CLOSE >= A7b & CloseUp, STOCK, double.NaN); AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA22 = IF(DALDARA == 14 & CLOSE >= A7b & CloseDn, STOCK, double.NaN); AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // Gold requires A3b < close < A7b, so a close exactly equal to A3b falls into no
            // branch and stays unpainted.
            FormulaData AA23 = IF(DALDARA == 14 & CLOSE < A7b & CLOSE > A3b & CloseUp, STOCK, double.NaN); AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA24 = IF(DALDARA == 14 & CLOSE < A7b & CLOSE > A3b & CloseDn, STOCK, double.NaN); AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Rule 15 uses A3 and A7 as rebound to the N1 band's 30% and 70% levels, not the
            // signal flags. With the example levels 98.4 and 101.6, a close of 98 is dark red.
            FormulaData AA25 = IF(DALDARA == 15 & CLOSE < A3 & CloseUp, STOCK, double.NaN); AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA26 = IF(DALDARA == 15 & CLOSE < A3 & CloseDn, STOCK, double.NaN); AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // In that example, a close of 101.6 or more is blue.
            FormulaData AA27 = IF(DALDARA == 15 & CLOSE >= A7 & CloseUp, STOCK, double.NaN); AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA28 = IF(DALDARA == 15 & CLOSE >= A7 & CloseDn, STOCK, double.NaN); AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // A close of 100 lies between 98.4 and 101.6 and is gold, while a close of exactly
            // 98.4 matches none of the rule-15 series.
            FormulaData AA29 = IF(DALDARA == 15 & CLOSE < A7 & CLOSE > A3 & CloseUp, STOCK, double.NaN); AA29.Name = "AA29";
            AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA30 = IF(DALDARA == 15 & CLOSE < A7 & CLOSE > A3 & CloseDn, STOCK, double.NaN); AA30.Name = "AA30";
            AA30.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text visibility is switched off for all thirty candle series. The package returned
            // next holds the band lines, levels, regions, EMAs, EMA fills and candle series. The
            // A3 and A7 in it are the band levels, not the flags.
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false); SETTEXTVISIBLE(AA19, false); SETTEXTVISIBLE(AA20, false); SETTEXTVISIBLE(AA21, false); SETTEXTVISIBLE(AA22, false); SETTEXTVISIBLE(AA23, false); SETTEXTVISIBLE(AA24, false); SETTEXTVISIBLE(AA25, false); SETTEXTVISIBLE(AA26, false); SETTEXTVISIBLE(AA27, false); SETTEXTVISIBLE(AA28, false); SETTEXTVISIBLE(AA29, false); SETTEXTVISIBLE(AA30, false);
            //End Candles

            return new FormulaPackage(new FormulaData[] { MID, HH, LL, HH2, LL2, MIDb, HH2b, LL2b, A3, A7, A3b, A7b, RGN1, RGN2, RGN3, RGN1b, RGN2b, RGN3b, MA1, MA2, MAb, MAr, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30 }, "");

        }

        /// <summary>
        /// LongName and Description are read-only overrides that return constant strings.
        /// </summary>
        public override string LongName
        {
            get
            {
                // The display name is the fixed text "Bands".
                return "Bands";
            }
        }
        public override string Description
        {
            get
            {
                // No description text is supplied.
                return "";
            }
        }
    }
}
