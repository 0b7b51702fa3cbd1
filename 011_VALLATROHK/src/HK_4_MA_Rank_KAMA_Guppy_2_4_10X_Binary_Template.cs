/*
 * Builds 22 adaptive averages of each bar's open-close midpoint, one per period parameter, and
 * scores how they are ordered. The averages are split into ten overlapping sets, each with a short
 * quartet (D) and a long quartet (W). Two lookup tables turn each quartet's ordering into a score:
 * ±5 to ±1 for D and ±50 to ±10 for W. Per set, and for the mean of all ten, a 0/1 flag records
 * whether the combined score is at least the W score alone. Run returns the set totals, the flags,
 * their one- and two-bar-back copies and their 0→1 and 1→0 switches.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category string is the only attribute here; all computation lives in Run, which the
    /// platform calls through the FormulaBase override and which reads the N fields set up by the
    /// constructor.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_MA_Rank_KAMA_Guppy_2_4_10X_Binary_Template : FormulaBase
    {
        /// <summary>
        /// Period of the first adaptive average (default 3). Each N field feeds exactly one KAMA
        /// call in Run, so N1 only shapes Butt1, which is used as D1 in the first set.
        /// </summary>
        public double N1;
        /// <summary>
        /// Default 5. Through Butt2 this feeds D2 of the first set and BD1 of the second.
        /// </summary>
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        /// <summary>
        /// Default 15. Through Butt6 this period sits in both roles: W1 of the first set, and CD4,
        /// DD3, ED2 and FD1 in the short quartets of later sets.
        /// </summary>
        public double N6;
        public double N7;
        public double N8;
        public double N9;
        public double N10;
        public double N11;
        /// <summary>
        /// Default 45. Butt12 is the one average that never enters a W quartet; it appears only as
        /// ID4 and JD3.
        /// </summary>
        public double N12;
        public double N13;
        public double N14;
        public double N15;
        /// <summary>
        /// N16 to N22 (defaults 100 to 250) are the slowest periods and are registered with a wider
        /// upper value of 1000 rather than 700. They feed only the long quartets of the fourth set
        /// onward.
        /// </summary>
        public double N16;
        public double N17;
        public double N18;
        public double N19;
        public double N20;
        public double N21;
        /// <summary>
        /// Default 250, the longest period. It is used only as JW4, the last member of the tenth
        /// long quartet.
        /// </summary>
        public double N22;

        /// <summary>
        /// Registers all 22 period parameters with the platform. The field names and the name
        /// strings match one to one.
        /// </summary>
        public HK_4_MA_Rank_KAMA_Guppy_2_4_10X_Binary_Template()
        {
            // Calls run in string order (N1, N10 to N19, N2, N20 to N22, N3 to N9), not numeric
            // order, but each call names its own field, so the order has no effect on values.
            // Defaults still rise with the number: 3, 5, 8, 10, 12, 15, 20, 25, 30, 35, 40, 45,
            // 50, 60, 75, then 100 to 250 in steps of 25.
            AddParam("N1", "3", "0", "700", "", FormulaParamType.Default);
            AddParam("N10", "35", "0", "700", "", FormulaParamType.Default);
            AddParam("N11", "40", "0", "700", "", FormulaParamType.Default);
            AddParam("N12", "45", "0", "700", "", FormulaParamType.Default);
            AddParam("N13", "50", "0", "700", "", FormulaParamType.Default);
            AddParam("N14", "60", "0", "700", "", FormulaParamType.Default);
            AddParam("N15", "75", "0", "700", "", FormulaParamType.Default);
            // From N16 on, the third string changes from 700 to 1000, matching the wider range of
            // the slow periods.
            AddParam("N16", "100", "0", "1000", "", FormulaParamType.Default);
            AddParam("N17", "125", "0", "1000", "", FormulaParamType.Default);
            AddParam("N18", "150", "0", "1000", "", FormulaParamType.Default);
            AddParam("N19", "175", "0", "1000", "", FormulaParamType.Default);
            AddParam("N2", "5", "0", "700", "", FormulaParamType.Default);
            AddParam("N20", "200", "0", "1000", "", FormulaParamType.Default);
            AddParam("N21", "225", "0", "1000", "", FormulaParamType.Default);
            AddParam("N22", "250", "0", "1000", "", FormulaParamType.Default);
            AddParam("N3", "8", "0", "700", "", FormulaParamType.Default);
            AddParam("N4", "10", "0", "700", "", FormulaParamType.Default);
            AddParam("N5", "12", "0", "700", "", FormulaParamType.Default);
            AddParam("N6", "15", "0", "700", "", FormulaParamType.Default);
            AddParam("N7", "20", "0", "700", "", FormulaParamType.Default);
            AddParam("N8", "25", "0", "700", "", FormulaParamType.Default);
            AddParam("N9", "30", "0", "700", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Runs in a fixed order: store the provider, build the 22 averages, copy them into ten
        /// sets of short and long quartets, score each quartet's ordering, sum the scores per set,
        /// compare, then shift and difference the comparison flags. Each step uses only series
        /// built earlier in the method, so the order of the blocks cannot be changed freely.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, since every series below starts from the
            // inherited OPEN and CLOSE members that are read after this point.
            DataProvider = DP;
            // The input is the midpoint of open and close. For example, open 100 and close 104
            // give 102. All 22 calls pass the same trailing 2 and 4 and differ only in period, so
            // Butt1 to Butt22 differ only by period.
            FormulaData Butt1 = KAMA((OPEN + CLOSE) / 2, N1, 2, 4);
            Butt1.Name = "Butt1";
            FormulaData Butt2 = KAMA((OPEN + CLOSE) / 2, N2, 2, 4);
            Butt2.Name = "Butt2";
            FormulaData Butt3 = KAMA((OPEN + CLOSE) / 2, N3, 2, 4);
            Butt3.Name = "Butt3";
            FormulaData Butt4 = KAMA((OPEN + CLOSE) / 2, N4, 2, 4);
            Butt4.Name = "Butt4";
            FormulaData Butt5 = KAMA((OPEN + CLOSE) / 2, N5, 2, 4);
            Butt5.Name = "Butt5";
            FormulaData Butt6 = KAMA((OPEN + CLOSE) / 2, N6, 2, 4);
            Butt6.Name = "Butt6";
            FormulaData Butt7 = KAMA((OPEN + CLOSE) / 2, N7, 2, 4);
            Butt7.Name = "Butt7";
            FormulaData Butt8 = KAMA((OPEN + CLOSE) / 2, N8, 2, 4);
            Butt8.Name = "Butt8";
            FormulaData Butt9 = KAMA((OPEN + CLOSE) / 2, N9, 2, 4);
            Butt9.Name = "Butt9";
            FormulaData Butt10 = KAMA((OPEN + CLOSE) / 2, N10, 2, 4);
            Butt10.Name = "Butt10";
            FormulaData Butt11 = KAMA((OPEN + CLOSE) / 2, N11, 2, 4);
            Butt11.Name = "Butt11";
            FormulaData Butt12 = KAMA((OPEN + CLOSE) / 2, N12, 2, 4);
            Butt12.Name = "Butt12";
            FormulaData Butt13 = KAMA((OPEN + CLOSE) / 2, N13, 2, 4);
            Butt13.Name = "Butt13";
            FormulaData Butt14 = KAMA((OPEN + CLOSE) / 2, N14, 2, 4);
            Butt14.Name = "Butt14";
            FormulaData Butt15 = KAMA((OPEN + CLOSE) / 2, N15, 2, 4);
            Butt15.Name = "Butt15";
            FormulaData Butt16 = KAMA((OPEN + CLOSE) / 2, N16, 2, 4);
            Butt16.Name = "Butt16";
            FormulaData Butt17 = KAMA((OPEN + CLOSE) / 2, N17, 2, 4);
            Butt17.Name = "Butt17";
            FormulaData Butt18 = KAMA((OPEN + CLOSE) / 2, N18, 2, 4);
            Butt18.Name = "Butt18";
            FormulaData Butt19 = KAMA((OPEN + CLOSE) / 2, N19, 2, 4);
            Butt19.Name = "Butt19";
            FormulaData Butt20 = KAMA((OPEN + CLOSE) / 2, N20, 2, 4);
            Butt20.Name = "Butt20";
            FormulaData Butt21 = KAMA((OPEN + CLOSE) / 2, N21, 2, 4);
            Butt21.Name = "Butt21";
            // With defaults, Butt1 to Butt22 span periods 3 to 250. A larger index always means a
            // period at least as long, as long as the parameters keep their rising defaults.
            FormulaData Butt22 = KAMA((OPEN + CLOSE) / 2, N22, 2, 4);
            Butt22.Name = "Butt22";
            // First set. D1 to D4 copy Butt1 to Butt4 (default periods 3, 5, 8, 10). W1 to W4 copy
            // Butt6, Butt8, Butt11 and Butt13 (15, 25, 40, 50), skipping some indices. In both
            // quartets, index 1 is the shortest period and index 4 the longest.
            FormulaData D1 = Butt1.Clone(); D1.Name = "D1";
            FormulaData W1 = Butt6.Clone(); W1.Name = "W1";
            FormulaData D2 = Butt2.Clone(); D2.Name = "D2";
            FormulaData W2 = Butt8.Clone(); W2.Name = "W2";
            FormulaData D3 = Butt3.Clone(); D3.Name = "D3";
            FormulaData W3 = Butt11.Clone(); W3.Name = "W3";
            FormulaData D4 = Butt4.Clone(); D4.Name = "D4";
            FormulaData W4 = Butt13.Clone(); W4.Name = "W4";
            // Second set (prefix B). The short quartet slides one step to Butt2 to Butt5 (5, 8,
            // 10, 12). The long quartet is Butt8, Butt11, Butt13 and Butt14 (25, 40, 50, 60).
            FormulaData BD1 = Butt2.Clone(); BD1.Name = "BD1";
            FormulaData BW1 = Butt8.Clone(); BW1.Name = "BW1";
            FormulaData BD2 = Butt3.Clone(); BD2.Name = "BD2";
            FormulaData BW2 = Butt11.Clone(); BW2.Name = "BW2";
            FormulaData BD3 = Butt4.Clone(); BD3.Name = "BD3";
            FormulaData BW3 = Butt13.Clone(); BW3.Name = "BW3";
            FormulaData BD4 = Butt5.Clone(); BD4.Name = "BD4";
            FormulaData BW4 = Butt14.Clone(); BW4.Name = "BW4";
            // Third set (prefix C). Short quartet Butt3 to Butt6 (8, 10, 12, 15). Long quartet
            // Butt11, Butt13, Butt14, Butt15 (40, 50, 60, 75).
            FormulaData CD1 = Butt3.Clone(); CD1.Name = "CD1";
            FormulaData CW1 = Butt11.Clone(); CW1.Name = "CW1";
            FormulaData CD2 = Butt4.Clone(); CD2.Name = "CD2";
            FormulaData CW2 = Butt13.Clone(); CW2.Name = "CW2";
            FormulaData CD3 = Butt5.Clone(); CD3.Name = "CD3";
            FormulaData CW3 = Butt14.Clone(); CW3.Name = "CW3";
            FormulaData CD4 = Butt6.Clone(); CD4.Name = "CD4";
            FormulaData CW4 = Butt15.Clone(); CW4.Name = "CW4";
            // Fourth set (prefix D, so DD and DW are this set's quartets, not the first set's D).
            // Short quartet Butt4 to Butt7 (10, 12, 15, 20). From here on, the long quartet is
            // four consecutive averages, Butt13 to Butt16 (50, 60, 75, 100).
            FormulaData DD1 = Butt4.Clone(); DD1.Name = "DD1";
            FormulaData DW1 = Butt13.Clone(); DW1.Name = "DW1";
            FormulaData DD2 = Butt5.Clone(); DD2.Name = "DD2";
            FormulaData DW2 = Butt14.Clone(); DW2.Name = "DW2";
            FormulaData DD3 = Butt6.Clone(); DD3.Name = "DD3";
            FormulaData DW3 = Butt15.Clone(); DW3.Name = "DW3";
            FormulaData DD4 = Butt7.Clone(); DD4.Name = "DD4";
            FormulaData DW4 = Butt16.Clone(); DW4.Name = "DW4";
            // Fifth set (prefix E): short quartet Butt5 to Butt8 (12, 15, 20, 25), long quartet
            // Butt14 to Butt17 (60, 75, 100, 125).
            FormulaData ED1 = Butt5.Clone(); ED1.Name = "ED1";
            FormulaData EW1 = Butt14.Clone(); EW1.Name = "EW1";
            FormulaData ED2 = Butt6.Clone(); ED2.Name = "ED2";
            FormulaData EW2 = Butt15.Clone(); EW2.Name = "EW2";
            FormulaData ED3 = Butt7.Clone(); ED3.Name = "ED3";
            FormulaData EW3 = Butt16.Clone(); EW3.Name = "EW3";
            FormulaData ED4 = Butt8.Clone(); ED4.Name = "ED4";
            FormulaData EW4 = Butt17.Clone(); EW4.Name = "EW4";
            // Sixth set (prefix F): short quartet Butt6 to Butt9 (15, 20, 25, 30), long quartet
            // Butt15 to Butt18 (75, 100, 125, 150).
            FormulaData FD1 = Butt6.Clone(); FD1.Name = "FD1";
            FormulaData FW1 = Butt15.Clone(); FW1.Name = "FW1";
            FormulaData FD2 = Butt7.Clone(); FD2.Name = "FD2";
            FormulaData FW2 = Butt16.Clone(); FW2.Name = "FW2";
            FormulaData FD3 = Butt8.Clone(); FD3.Name = "FD3";
            FormulaData FW3 = Butt17.Clone(); FW3.Name = "FW3";
            FormulaData FD4 = Butt9.Clone(); FD4.Name = "FD4";
            FormulaData FW4 = Butt18.Clone(); FW4.Name = "FW4";
            // Seventh set (prefix G): short quartet Butt7 to Butt10 (20, 25, 30, 35), long quartet
            // Butt16 to Butt19 (100, 125, 150, 175).
            FormulaData GD1 = Butt7.Clone(); GD1.Name = "GD1";
            FormulaData GW1 = Butt16.Clone(); GW1.Name = "GW1";
            FormulaData GD2 = Butt8.Clone(); GD2.Name = "GD2";
            FormulaData GW2 = Butt17.Clone(); GW2.Name = "GW2";
            FormulaData GD3 = Butt9.Clone(); GD3.Name = "GD3";
            FormulaData GW3 = Butt18.Clone(); GW3.Name = "GW3";
            FormulaData GD4 = Butt10.Clone(); GD4.Name = "GD4";
            FormulaData GW4 = Butt19.Clone(); GW4.Name = "GW4";
            // Eighth set (prefix H): short quartet Butt8 to Butt11 (25, 30, 35, 40), long quartet
            // Butt17 to Butt20 (125, 150, 175, 200).
            FormulaData HD1 = Butt8.Clone(); HD1.Name = "HD1";
            FormulaData HW1 = Butt17.Clone(); HW1.Name = "HW1";
            FormulaData HD2 = Butt9.Clone(); HD2.Name = "HD2";
            FormulaData HW2 = Butt18.Clone(); HW2.Name = "HW2";
            FormulaData HD3 = Butt10.Clone(); HD3.Name = "HD3";
            FormulaData HW3 = Butt19.Clone(); HW3.Name = "HW3";
            FormulaData HD4 = Butt11.Clone(); HD4.Name = "HD4";
            FormulaData HW4 = Butt20.Clone(); HW4.Name = "HW4";
            // Ninth set (prefix I): short quartet Butt9 to Butt12 (30, 35, 40, 45), long quartet
            // Butt18 to Butt21 (150, 175, 200, 225).
            FormulaData ID1 = Butt9.Clone(); ID1.Name = "ID1";
            FormulaData IW1 = Butt18.Clone(); IW1.Name = "IW1";
            FormulaData ID2 = Butt10.Clone(); ID2.Name = "ID2";
            FormulaData IW2 = Butt19.Clone(); IW2.Name = "IW2";
            FormulaData ID3 = Butt11.Clone(); ID3.Name = "ID3";
            FormulaData IW3 = Butt20.Clone(); IW3.Name = "IW3";
            FormulaData ID4 = Butt12.Clone(); ID4.Name = "ID4";
            FormulaData IW4 = Butt21.Clone(); IW4.Name = "IW4";
            // Tenth set (prefix J): short quartet Butt10 to Butt13 (35, 40, 45, 50), long quartet
            // Butt19 to Butt22 (175, 200, 225, 250). Each set shifts both quartets one step toward
            // longer periods.
            FormulaData JD1 = Butt10.Clone(); JD1.Name = "JD1";
            FormulaData JW1 = Butt19.Clone(); JW1.Name = "JW1";
            FormulaData JD2 = Butt11.Clone(); JD2.Name = "JD2";
            FormulaData JW2 = Butt20.Clone(); JW2.Name = "JW2";
            FormulaData JD3 = Butt12.Clone(); JD3.Name = "JD3";
            FormulaData JW3 = Butt21.Clone(); JW3.Name = "JW3";
            FormulaData JD4 = Butt13.Clone(); JD4.Name = "JD4";
            FormulaData JW4 = Butt22.Clone(); JW4.Name = "JW4";
            // Maps each strict order of D1 to D4 to a level. D1>D2>D3>D4 gives 5. The orders 1243,
            // 1324 and 2134 give 4, and 2143 gives 3. The orders 1342, 1423, 2314 and 3124 give 2,
            // and 1432 and 3214 give 1; anything else gives 0. C# precedence makes > bind tighter
            // than &, and & tighter than |, so each | separates whole four-term chains. Every
            // chain needs strict inequalities across all four values, so any tie between two of
            // them yields 0.
            FormulaData DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4, IF(D2 > D1 & D1 > D4 & D4 > D3, 3, IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2, IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1, 0)))));
            DCondition1.Name = "DCondition1";
            // The mirror table. Each order here is the reverse of one in DCondition1 and gets the
            // negated level; for example, D4>D3>D2>D1 gives -5 and 3421 gives -4. No order scores
            // in both tables, so the sum of the pair always lies between -5 and 5. Only the orders
            // 2413 and 3142 score 0 in both tables.
            FormulaData DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4, IF(D3 > D4 & D4 > D1 & D1 > D2, -3, IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2, IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1, 0)))));
            DCondition2.Name = "DCondition2";
            // The same table as DCondition1 applied to the long quartet, with every level
            // multiplied by ten (50, 40, 30, 20, 10). For example, W1>W3>W2>W4 matches the second
            // branch and gives 40.
            FormulaData WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40, IF(W2 > W1 & W1 > W4 & W4 > W3, 30, IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20, IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10, 0)))));
            WCondition1.Name = "WCondition1";
            // The negative mirror for the long quartet, from -50 to -10. As with the D pair, at
            // most one of WCondition1 and WCondition2 is nonzero on any bar.
            FormulaData WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40, IF(W3 > W4 & W4 > W1 & W1 > W2, -30, IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20, IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10, 0)))));
            WCondition2.Name = "WCondition2";
            // Sets B to J repeat the four tables unchanged, with only the quartet prefix changing.
            // An edit to one table has to be repeated in all ten sets to keep the scores
            // comparable.
            FormulaData BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5, IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4, IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3, IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2, IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1, 0)))));
            BDCondition1.Name = "BDCondition1";
            FormulaData BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5, IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4, IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3, IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2, IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1, 0)))));
            BDCondition2.Name = "BDCondition2";
            FormulaData BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50, IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40, IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30, IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20, IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10, 0)))));
            BWCondition1.Name = "BWCondition1";
            FormulaData BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50, IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40, IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30, IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20, IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10, 0)))));
            BWCondition2.Name = "BWCondition2";
            // Example: if CD1 to CD4 read 20, 19, 21, 18, the order is 2134. That matches the
            // third clause of the level-4 branch (CD2>CD1, CD1>CD3 fails?). Checking against the
            // code: CD3 is the largest, so the order by value is CD3, CD1, CD2, CD4, which is
            // 3124. That matches the last clause of the level-2 branch, so CDCondition1 is 2 and
            // CDCondition2 is 0.
            FormulaData CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5, IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4, IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3, IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2, IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1, 0)))));
            CDCondition1.Name = "CDCondition1";
            FormulaData CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5, IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4, IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3, IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2, IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1, 0)))));
            CDCondition2.Name = "CDCondition2";
            FormulaData CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50, IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40, IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30, IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20, IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10, 0)))));
            CWCondition1.Name = "CWCondition1";
            FormulaData CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50, IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40, IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30, IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20, IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10, 0)))));
            CWCondition2.Name = "CWCondition2";
            // This pair scores set four's short quartet (Butt4 to Butt7). It is not related to
            // DCondition1 and DCondition2, which score the first set.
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
            // Example: if JW1 to JW4 fall strictly from the shortest to the longest period,
            // JWCondition1 is 50 and JWCondition2 is 0, so JWT becomes 50.
            FormulaData JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50, IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40, IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30, IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20, IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10, 0)))));
            JWCondition1.Name = "JWCondition1";
            FormulaData JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50, IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40, IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30, IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20, IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10, 0)))));
            JWCondition2.Name = "JWCondition2";
            // The long-quartet score of the first set, from -50 to 50. It is not in the returned
            // package; it is used only in A1 and WTTotal.
            FormulaData WT = WCondition1 + WCondition2; WT.Name = "WT";
            // The combined score, from -55 to 55. Because W levels step by 10 and the D sum never
            // exceeds 5 in size, a nonzero W score fixes the sign of TT. For example, W 10 with D
            // -5 gives TT 5.
            FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2; TT.Name = "TT";
            FormulaData BWT = BWCondition1 + BWCondition2; BWT.Name = "BWT";
            // Each set's TT-style total is computed the same way from its own four condition
            // series. BTT to JTT follow the same ranges as TT.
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
            // The mean of the ten combined totals, from -55 to 55. For example, nine sets at 55
            // and one at -55 sum to 440, giving 44.
            FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10; TTTotal.Name = "TTTotal";
            // The mean of the ten long-only totals. It is computed only so that A11 can compare
            // against it and is not returned.
            FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10; WTTotal.Name = "WTTotal";
            // Since TT minus WT equals DCondition1 plus DCondition2, A1 is 1 exactly when the
            // first set's short-quartet score is zero or more. For example, D order 2413 scores 0,
            // so A1 is 1 whatever W is; D -1 gives 0.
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
            // By the same cancellation, A11 is 1 when the ten short-quartet sums add up to zero or
            // more. Dividing both totals by 10 does not change the comparison.
            FormulaData A11 = IF(TTTotal >= WTTotal, 1, 0); A11.Name = "A11";
            // REF with offsets 1 and 2 gives each flag as it stood one and two bars earlier. These
            // copies are returned as separate series next to the live flags.
            FormulaData R1A1 = REF(A1, 1); R1A1.Name = "R1A1";
            FormulaData R2A1 = REF(A1, 2); R2A1.Name = "R2A1";
            FormulaData R1A2 = REF(A2, 1); R1A2.Name = "R1A2";
            FormulaData R2A2 = REF(A2, 2); R2A2.Name = "R2A2";
            FormulaData R1A3 = REF(A3, 1); R1A3.Name = "R1A3";
            FormulaData R2A3 = REF(A3, 2); R2A3.Name = "R2A3";
            FormulaData R1A4 = REF(A4, 1); R1A4.Name = "R1A4";
            FormulaData R2A4 = REF(A4, 2); R2A4.Name = "R2A4";
            FormulaData R1A5 = REF(A5, 1); R1A5.Name = "R1A5";
            FormulaData R2A5 = REF(A5, 2); R2A5.Name = "R2A5";
            FormulaData R1A6 = REF(A6, 1); R1A6.Name = "R1A6";
            FormulaData R2A6 = REF(A6, 2); R2A6.Name = "R2A6";
            FormulaData R1A7 = REF(A7, 1); R1A7.Name = "R1A7";
            FormulaData R2A7 = REF(A7, 2); R2A7.Name = "R2A7";
            FormulaData R1A8 = REF(A8, 1); R1A8.Name = "R1A8";
            FormulaData R2A8 = REF(A8, 2); R2A8.Name = "R2A8";
            FormulaData R1A9 = REF(A9, 1); R1A9.Name = "R1A9";
            FormulaData R2A9 = REF(A9, 2); R2A9.Name = "R2A9";
            FormulaData R1A10 = REF(A10, 1); R1A10.Name = "R1A10";
            FormulaData R2A10 = REF(A10, 2); R2A10.Name = "R2A10";
            FormulaData R1A11 = REF(A11, 1); R1A11.Name = "R1A11";
            FormulaData R2A11 = REF(A11, 2); R2A11.Name = "R2A11";
            // Gives 1 on a bar where A1 turns from 0 to 1, -1 where it turns from 1 to 0, and 0
            // while it holds. == binds tighter than &, so each side of & is a full comparison. The
            // REF(A1, 1) here is the same shift as R1A1, computed again inline.
            FormulaData A1Signal = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0)); A1Signal.Name = "A1Signal";
            FormulaData A2Signal = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0)); A2Signal.Name = "A2Signal";
            FormulaData A3Signal = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0)); A3Signal.Name = "A3Signal";
            FormulaData A4Signal = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0)); A4Signal.Name = "A4Signal";
            FormulaData A5Signal = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0)); A5Signal.Name = "A5Signal";
            FormulaData A6Signal = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0)); A6Signal.Name = "A6Signal";
            FormulaData A7Signal = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0)); A7Signal.Name = "A7Signal";
            FormulaData A8Signal = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0)); A8Signal.Name = "A8Signal";
            FormulaData A9Signal = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0)); A9Signal.Name = "A9Signal";
            FormulaData A10Signal = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0)); A10Signal.Name = "A10Signal";
            // Tracks switches of the ten-set mean flag in the same way as the per-set signals
            // above.
            FormulaData A11Signal = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0)); A11Signal.Name = "A11Signal";
            // Returns 55 series in a fixed order: the ten set totals, TTTotal, the eleven flags,
            // the 22 shifted flags (one and two bars back for each flag in turn), then the eleven
            // switch signals. The W-only totals, the quartet copies and the individual condition
            // series are named but not returned.
            return new FormulaPackage(new FormulaData[] { TT, BTT, CTT, DTT, ETT, FTT, GTT, HTT, ITT, JTT, TTTotal, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, A1Signal, A2Signal, A3Signal, A4Signal, A5Signal, A6Signal, A7Signal, A8Signal, A9Signal, A10Signal, A11Signal }, "");
        }

        /// <summary>
        /// The display name returned to the platform. It is a fixed string that does not match the
        /// class name.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// Returns an empty description string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
