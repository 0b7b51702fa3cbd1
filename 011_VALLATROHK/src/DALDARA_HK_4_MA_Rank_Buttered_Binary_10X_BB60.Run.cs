/*
 * Turns the bar data from the data provider into a chart package of deviation bands,
 * Butterworth-filter ribbons and rank-coloured bars. Run first builds a moving-average centre line
 * shifted back one bar, with two pairs of bands around it. It then builds twenty-two two-pole
 * Butterworth filters of the open/close midpoint, and AMA picks four short and four long lines
 * from them, each four shaded against its longest member. Separately, ten fixed groups of those
 * filters are scored by how their four short and four long lines are ordered, and the scores are
 * reduced to 0/1 flags. DALDARA picks which flag sets each bar's colour, and up closes and down
 * closes are drawn in different series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    public partial class DALDARA_HK_4_MA_Rank_Buttered_Binary_10X_BB60 : FormulaBase
    {
        /// <summary>
        /// Computes every series in one pass and returns them in a single FormulaPackage. The
        /// package holds three kinds of entries: line series (the bands and the Ma lines), FILLRGN
        /// shadings between Ma lines, and twelve bar series that carry STOCK on chosen bars and NaN
        /// elsewhere. The rank scores, totals and 0/1 flags built along the way are not in the
        /// package; they only feed the bar series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so that the provider is in place before any series call that follows.
            base.DataProvider = DP;
            // Centre line: the BBN-bar MA of the per-bar mean of H, L and C, moved back one bar by
            // REF, so bar t shows the average that ended at bar t-1. With BBN 3 and means 10, 11,
            // 12 and 13 on bars 1 to 4, bar 4 shows 11, the average of bars 1 to 3. Only this line
            // is shifted; the STDP terms added to it below are taken at the current bar.
            FormulaData mid = REF(MA((H + L + C) / 3.0, BBN), 1.0);
            mid.Name = "MID";
            // SetAttrs takes a comma-separated style list; the centre line gets Width3 and blue,
            // while the four bands below get Width2 and black.
            mid.SetAttrs("Width3,ColorBlue");
            // Inner band pair: mid plus and minus PZ1 times STDP of CLOSE over BBN bars. With mid
            // 100, PZ1 2 and STDP 1.5, HL is 103 and LL is 97. A PZ1 of zero puts HL on LL, and a
            // negative PZ1 swaps them.
            FormulaData hl = mid + PZ1 * STDP(CLOSE, BBN);
            hl.Name = "HL";
            hl.SetAttrs("Width2,ColorBlack");
            FormulaData ll = mid - PZ1 * STDP(CLOSE, BBN);
            ll.Name = "LL";
            ll.SetAttrs("Width2,ColorBlack");
            // Outer band pair, the same formula with PZ2; it lies outside the inner pair only
            // where PZ2 exceeds PZ1 and STDP is above zero.
            FormulaData hl2 = mid + PZ2 * STDP(CLOSE, BBN);
            hl2.Name = "HL2";
            hl2.SetAttrs("Width2,ColorBlack");
            FormulaData ll2 = mid - PZ2 * STDP(CLOSE, BBN);
            ll2.Name = "LL2";
            ll2.SetAttrs("Width2,ColorBlack");
            // The five band series stay in the package; these calls only switch off their text
            // display.
            SETTEXTVISIBLE(mid, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl2, false);
            SETTEXTVISIBLE(ll2, false);
            // Twenty-two two-pole Butterworth filters of the open/close midpoint, ordered by
            // rising period: Butt1 to Butt22 use 3, 5, 8, 10, 12, 15, 20, 25, 30, 35, 40, 45, 50,
            // 60, 75, 100, 125, 150, 175, 200, 225 and 250. The Ma selectors and the rank groups
            // below refer to filters by index, not by period. Inserting or reordering a filter
            // here therefore shifts every series built from them.
            FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 3.0);
            Butt1.Name = "Butt1";
            FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 5.0);
            Butt2.Name = "Butt2";
            FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 8.0);
            Butt3.Name = "Butt3";
            FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 10.0);
            Butt4.Name = "Butt4";
            FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 12.0);
            Butt5.Name = "Butt5";
            FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 15.0);
            Butt6.Name = "Butt6";
            FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 20.0);
            Butt7.Name = "Butt7";
            FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 25.0);
            Butt8.Name = "Butt8";
            FormulaData Butt9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 30.0);
            Butt9.Name = "Butt9";
            FormulaData Butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 35.0);
            Butt10.Name = "Butt10";
            FormulaData Butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 40.0);
            Butt11.Name = "Butt11";
            FormulaData Butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 45.0);
            Butt12.Name = "Butt12";
            FormulaData Butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 50.0);
            Butt13.Name = "Butt13";
            FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 60.0);
            Butt14.Name = "Butt14";
            FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 75.0);
            Butt15.Name = "Butt15";
            FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 100.0);
            Butt16.Name = "Butt16";
            FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 125.0);
            Butt17.Name = "Butt17";
            FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 150.0);
            Butt18.Name = "Butt18";
            FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 175.0);
            Butt19.Name = "Butt19";
            FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 200.0);
            Butt20.Name = "Butt20";
            FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 225.0);
            Butt21.Name = "Butt21";
            FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 250.0);
            Butt22.Name = "Butt22";
            // Ma1 to Ma4 are four consecutive filters chosen by AMA. For AMA k in 1..9 they are
            // Butt k, k+1, k+2 and k+3, so AMA 3 yields periods 8, 10, 12 and 15. Any other AMA
            // value, such as 0, 10 or a fraction, fails every test and falls through to Butt10 to
            // Butt13 (periods 35, 40, 45 and 50).
            FormulaData Ma11 = (IF((AMA == 1.0), Butt1, IF((AMA == 2.0), Butt2, IF((AMA == 3.0), Butt3, IF((AMA == 4.0), Butt4, IF((AMA == 5.0), Butt5, IF((AMA == 6.0), Butt6, IF((AMA == 7.0), Butt7, IF((AMA == 8.0), Butt8, IF((AMA == 9.0), Butt9, Butt10))))))))));
            Ma11.Name = "Ma1";
            Ma11.SetAttrs("Width2,ColorBlue");
            // The same selector moved up one filter: for every AMA value, Ma2 is the next longer
            // filter after Ma1's.
            FormulaData Ma21 = (IF((AMA == 1.0), Butt2, IF((AMA == 2.0), Butt3, IF((AMA == 3.0), Butt4, IF((AMA == 4.0), Butt5, IF((AMA == 5.0), Butt6, IF((AMA == 6.0), Butt7, IF((AMA == 7.0), Butt8, IF((AMA == 8.0), Butt9, IF((AMA == 9.0), Butt10, Butt11))))))))));
            Ma21.Name = "Ma2";
            Ma21.SetAttrs("Width2,ColorBlue");
            FormulaData Ma31 = (IF((AMA == 1.0), Butt3, IF((AMA == 2.0), Butt4, IF((AMA == 3.0), Butt5, IF((AMA == 4.0), Butt6, IF((AMA == 5.0), Butt7, IF((AMA == 6.0), Butt8, IF((AMA == 7.0), Butt9, IF((AMA == 8.0), Butt10, IF((AMA == 9.0), Butt11, Butt12))))))))));
            Ma31.Name = "Ma3";
            Ma31.SetAttrs("Width2,ColorBlue");
            // Ma4 is the longest of the blue four and the line that all six blue fills below shade
            // against. For AMA 1 it is Butt4 (period 10); in the fall-through case it is Butt13
            // (period 50).
            FormulaData Ma41 = (IF((AMA == 1.0), Butt4, IF((AMA == 2.0), Butt5, IF((AMA == 3.0), Butt6, IF((AMA == 4.0), Butt7, IF((AMA == 5.0), Butt8, IF((AMA == 6.0), Butt9, IF((AMA == 7.0), Butt10, IF((AMA == 8.0), Butt11, IF((AMA == 9.0), Butt12, Butt13))))))))));
            Ma41.Name = "Ma4";
            Ma41.SetAttrs("Width2,ColorBlue");
            // Ma5 to Ma8 use a longer, uneven ladder. For AMA 1..9 and then the fall-through case,
            // Ma5 steps through Butt6, 8, 11, 13, 14, 15, 16, 17, 18 and 19, and Ma6, Ma7 and Ma8
            // each take the next entry of that same ladder. For AMA 1 the red lines are Butt6,
            // Butt8, Butt11 and Butt13 (periods 15, 25, 40 and 50). For AMA 4 they are Butt13 to
            // Butt16 (periods 50, 60, 75 and 100).
            FormulaData Ma51 = (IF((AMA == 1.0), Butt6, IF((AMA == 2.0), Butt8, IF((AMA == 3.0), Butt11, IF((AMA == 4.0), Butt13, IF((AMA == 5.0), Butt14, IF((AMA == 6.0), Butt15, IF((AMA == 7.0), Butt16, IF((AMA == 8.0), Butt17, IF((AMA == 9.0), Butt18, Butt19))))))))));
            Ma51.Name = "Ma5";
            Ma51.SetAttrs("Width2,ColorRed");
            FormulaData Ma61 = (IF((AMA == 1.0), Butt8, IF((AMA == 2.0), Butt11, IF((AMA == 3.0), Butt13, IF((AMA == 4.0), Butt14, IF((AMA == 5.0), Butt15, IF((AMA == 6.0), Butt16, IF((AMA == 7.0), Butt17, IF((AMA == 8.0), Butt18, IF((AMA == 9.0), Butt19, Butt20))))))))));
            Ma61.Name = "Ma6";
            Ma61.SetAttrs("Width2,ColorRed");
            FormulaData Ma71 = (IF((AMA == 1.0), Butt11, IF((AMA == 2.0), Butt13, IF((AMA == 3.0), Butt14, IF((AMA == 4.0), Butt15, IF((AMA == 5.0), Butt16, IF((AMA == 6.0), Butt17, IF((AMA == 7.0), Butt18, IF((AMA == 8.0), Butt19, IF((AMA == 9.0), Butt20, Butt21))))))))));
            Ma71.Name = "Ma7";
            Ma71.SetAttrs("Width2,ColorRed");
            // Ma8, the longest red line, is the line the red fills shade against. At AMA 9 it is
            // Butt21 (period 225), and in the fall-through case it is Butt22 (period 250).
            FormulaData Ma81 = (IF((AMA == 1.0), Butt13, IF((AMA == 2.0), Butt14, IF((AMA == 3.0), Butt15, IF((AMA == 4.0), Butt16, IF((AMA == 5.0), Butt17, IF((AMA == 6.0), Butt18, IF((AMA == 7.0), Butt19, IF((AMA == 8.0), Butt20, IF((AMA == 9.0), Butt21, Butt22))))))))));
            Ma81.Name = "Ma8";
            Ma81.SetAttrs("Width2,ColorRed");
            SETTEXTVISIBLE(Ma11, false);
            SETTEXTVISIBLE(Ma21, false);
            SETTEXTVISIBLE(Ma31, false);
            SETTEXTVISIBLE(Ma41, false);
            SETTEXTVISIBLE(Ma51, false);
            SETTEXTVISIBLE(Ma61, false);
            SETTEXTVISIBLE(Ma71, false);
            SETTEXTVISIBLE(Ma81, false);
            // Blue ribbon, upper part: Ma1, Ma2 and Ma3 are each shaded against Ma4 on bars where
            // that line lies above Ma4. The three regions overlap wherever more than one of the
            // shorter lines is above Ma4, and the strip between Ma3 and Ma4 then lies inside all
            // of them.
            FormulaData Ma1Mstr1Buttfill = FILLRGN(Ma11 > Ma41, Ma11, Ma41);
            Ma1Mstr1Buttfill.SetAttrs("Brush#100000FF");
            FormulaData Ma2Mstr1Buttfill = FILLRGN(Ma21 > Ma41, Ma21, Ma41);
            Ma2Mstr1Buttfill.SetAttrs("Brush#100000FF");
            FormulaData Ma3Mstr1Buttfill = FILLRGN(Ma31 > Ma41, Ma31, Ma41);
            Ma3Mstr1Buttfill.SetAttrs("Brush#100000FF");
            // Lower part: the same three pairs are shaded where the shorter line lies under Ma4,
            // with a brush string different from the upper case. A line exactly equal to Ma4 on a
            // bar meets neither < nor >, so that pair gets no fill on that bar.
            FormulaData Ma4Mstr1Buttfill = FILLRGN(Ma11 < Ma41, Ma11, Ma41);
            Ma4Mstr1Buttfill.SetAttrs("Brush#300000FF");
            FormulaData Ma5Mstr1Buttfill = FILLRGN(Ma21 < Ma41, Ma21, Ma41);
            Ma5Mstr1Buttfill.SetAttrs("Brush#300000FF");
            FormulaData Ma6Mstr1Buttfill = FILLRGN(Ma31 < Ma41, Ma31, Ma41);
            Ma6Mstr1Buttfill.SetAttrs("Brush#300000FF");
            // Red ribbon, built the same way from Ma5, Ma6 and Ma7 against Ma8, again with one
            // brush string for the above case and another for the below case.
            FormulaData Ma1Mstr2Buttfill = FILLRGN(Ma51 > Ma81, Ma51, Ma81);
            Ma1Mstr2Buttfill.SetAttrs("Brush#10FF0000");
            FormulaData Ma2Mstr2Buttfill = FILLRGN(Ma61 > Ma81, Ma61, Ma81);
            Ma2Mstr2Buttfill.SetAttrs("Brush#10FF0000");
            FormulaData Ma3Mstr2Buttfill = FILLRGN(Ma71 > Ma81, Ma71, Ma81);
            Ma3Mstr2Buttfill.SetAttrs("Brush#10FF0000");
            FormulaData Ma4Mstr2Buttfill = FILLRGN(Ma51 < Ma81, Ma51, Ma81);
            Ma4Mstr2Buttfill.SetAttrs("Brush#30FF0000");
            FormulaData Ma5Mstr2Buttfill = FILLRGN(Ma61 < Ma81, Ma61, Ma81);
            Ma5Mstr2Buttfill.SetAttrs("Brush#30FF0000");
            FormulaData Ma6Mstr2Buttfill = FILLRGN(Ma71 < Ma81, Ma71, Ma81);
            Ma6Mstr2Buttfill.SetAttrs("Brush#30FF0000");
            // The rank groups start here. Each group takes four short filters (the D series) and
            // four long filters (the W series) straight from the Butt objects, with no AMA test.
            // Group A's D1 to D4 are Butt1 to Butt4, and W1 to W4 are Butt6, Butt8, Butt11 and
            // Butt13, the filters Ma1 to Ma8 show when AMA is 1. Each later group moves both sets
            // one step along their ladders, so group k matches the Ma lines for AMA k.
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
            // Group B: BD1 to BD4 are Butt2 to Butt5 (periods 5, 8, 10 and 12), and BW1 to BW4 are
            // Butt8, Butt11, Butt13 and Butt14 (periods 25, 40, 50 and 60).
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
            // Group C: CD1 to CD4 are Butt3 to Butt6 (periods 8, 10, 12 and 15), and CW1 to CW4
            // are Butt11, Butt13, Butt14 and Butt15 (periods 40, 50, 60 and 75).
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
            // Group D: DD1 to DD4 are Butt4 to Butt7 (periods 10, 12, 15 and 20), and DW1 to DW4
            // are Butt13 to Butt16 (periods 50, 60, 75 and 100). From this group on, both the
            // short set and the long set are consecutive Butt indices.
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
            // Group E: Butt5 to Butt8 (periods 12 to 25) for ED, and Butt14 to Butt17 (periods 60
            // to 125) for EW.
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
            // Group F: Butt6 to Butt9 (periods 15 to 30) for FD, and Butt15 to Butt18 (periods 75
            // to 150) for FW.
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
            // Group G: Butt7 to Butt10 (periods 20 to 35) for GD, and Butt16 to Butt19 (periods
            // 100 to 175) for GW.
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
            // Group H: Butt8 to Butt11 (periods 25 to 40) for HD, and Butt17 to Butt20 (periods
            // 125 to 200) for HW.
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
            // Group I: Butt9 to Butt12 (periods 30 to 45) for ID, and Butt18 to Butt21 (periods
            // 150 to 225) for IW.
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
            // Group J, the last and longest: Butt10 to Butt13 (periods 35 to 50) for JD, and
            // Butt19 to Butt22 (periods 175 to 250) for JW. These are the same filters the Ma
            // lines fall back to when AMA matches no branch.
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
            // Positive rank score of a four-line set, based on pairs out of order, where a
            // higher-numbered line sits above a lower-numbered one. No such pair (D1>D2>D3>D4)
            // scores 5, and one adjacent swap such as D1>D3>D2>D4 scores 4. Two separate swaps,
            // D2>D1>D4>D3, score 3, and the other two-pair orders score 2. D1>D4>D3>D2 and
            // D3>D2>D1>D4 score 1, and every other order scores 0. All comparisons are strict, so
            // if any two of the four lines are equal no chain matches and the score is 0.
            FormulaData dCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5.0, IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4.0, IF(D2 > D1 & D1 > D4 & D4 > D3, 3.0, IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2.0, IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1.0, 0.0)))));
            dCondition1.Name = "DCondition1";
            // Mirror score for the reversed orders: D4>D3>D2>D1 gives -5, an order one swap away
            // from it gives -4, and D3>D4>D1>D2 gives -3. The other orders two pairs away give -2,
            // and D2>D3>D4>D1 or D4>D1>D2>D3 give -1. No order scores nonzero in both tables, so
            // their sum lies in -5..5. D2>D4>D1>D3 and D3>D1>D4>D2 give 0 in both.
            FormulaData dCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5.0, IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4.0, IF(D3 > D4 & D4 > D1 & D1 > D2, -3.0, IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2.0, IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1.0, 0.0)))));
            dCondition2.Name = "DCondition2";
            // The long set uses the same table scaled by ten (50, 40, 30, 20, 10), so one W step
            // of 10 outweighs the whole -5..5 range of the D score in the totals below.
            FormulaData wCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50.0, IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40.0, IF(W2 > W1 & W1 > W4 & W4 > W3, 30.0, IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20.0, IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10.0, 0.0)))));
            wCondition1.Name = "WCondition1";
            // Negative half of the W score, the mirror table times ten. As with the D pair, at
            // most one of wCondition1 and wCondition2 is nonzero on a bar.
            FormulaData wCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50.0, IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40.0, IF(W3 > W4 & W4 > W1 & W1 > W2, -30.0, IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20.0, IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10.0, 0.0)))));
            wCondition2.Name = "WCondition2";
            // Groups B to J repeat the same two tables on their own four-line sets: 5 down to 1
            // and -5 up to -1 for the D lines, and ten times that for the W lines.
            FormulaData bdCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5.0, IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4.0, IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3.0, IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2.0, IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1.0, 0.0)))));
            bdCondition1.Name = "BDCondition1";
            FormulaData bdCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5.0, IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4.0, IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3.0, IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2.0, IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1.0, 0.0)))));
            bdCondition2.Name = "BDCondition2";
            FormulaData bwCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50.0, IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40.0, IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30.0, IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20.0, IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10.0, 0.0)))));
            bwCondition1.Name = "BWCondition1";
            FormulaData bwCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50.0, IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40.0, IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30.0, IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20.0, IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10.0, 0.0)))));
            bwCondition2.Name = "BWCondition2";
            FormulaData cdCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5.0, IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4.0, IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3.0, IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2.0, IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1.0, 0.0)))));
            cdCondition1.Name = "CDCondition1";
            FormulaData cdCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5.0, IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4.0, IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3.0, IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2.0, IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1.0, 0.0)))));
            cdCondition2.Name = "CDCondition2";
            FormulaData cwCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50.0, IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40.0, IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30.0, IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20.0, IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10.0, 0.0)))));
            cwCondition1.Name = "CWCondition1";
            FormulaData cwCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50.0, IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40.0, IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30.0, IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20.0, IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10.0, 0.0)))));
            cwCondition2.Name = "CWCondition2";
            // From group D on, the first-half results are held in short locals (dd, dw, ed, fd and
            // so on), while their Name strings keep the xxCondition1 form. The sums below use
            // these locals, not the Name strings.
            FormulaData dd = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5.0, IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4.0, IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3.0, IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2.0, IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1.0, 0.0)))));
            dd.Name = "DDCondition1";
            FormulaData ddCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5.0, IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4.0, IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3.0, IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2.0, IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1.0, 0.0)))));
            ddCondition2.Name = "DDCondition2";
            FormulaData dw = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50.0, IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40.0, IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30.0, IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20.0, IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10.0, 0.0)))));
            dw.Name = "DWCondition1";
            FormulaData dwCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50.0, IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40.0, IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30.0, IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20.0, IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10.0, 0.0)))));
            dwCondition2.Name = "DWCondition2";
            FormulaData ed = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5.0, IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4.0, IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3.0, IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2.0, IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1.0, 0.0)))));
            ed.Name = "EDCondition1";
            FormulaData edCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5.0, IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4.0, IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3.0, IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2.0, IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1.0, 0.0)))));
            edCondition2.Name = "EDCondition2";
            FormulaData ew = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50.0, IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40.0, IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30.0, IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20.0, IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10.0, 0.0)))));
            ew.Name = "EWCondition1";
            FormulaData ewCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50.0, IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40.0, IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30.0, IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20.0, IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10.0, 0.0)))));
            ewCondition2.Name = "EWCondition2";
            FormulaData fd = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5.0, IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4.0, IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3.0, IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2.0, IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1.0, 0.0)))));
            fd.Name = "FDCondition1";
            FormulaData fdCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5.0, IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4.0, IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3.0, IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2.0, IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1.0, 0.0)))));
            fdCondition2.Name = "FDCondition2";
            FormulaData fw = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50.0, IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40.0, IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30.0, IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20.0, IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10.0, 0.0)))));
            fw.Name = "FWCondition1";
            FormulaData fwCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50.0, IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40.0, IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30.0, IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20.0, IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10.0, 0.0)))));
            fwCondition2.Name = "FWCondition2";
            FormulaData gd = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5.0, IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4.0, IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3.0, IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2.0, IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1.0, 0.0)))));
            gd.Name = "GDCondition1";
            FormulaData gdCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5.0, IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4.0, IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3.0, IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2.0, IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1.0, 0.0)))));
            gdCondition2.Name = "GDCondition2";
            FormulaData gw = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50.0, IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40.0, IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30.0, IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20.0, IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10.0, 0.0)))));
            gw.Name = "GWCondition1";
            FormulaData gwCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50.0, IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40.0, IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30.0, IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20.0, IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10.0, 0.0)))));
            gwCondition2.Name = "GWCondition2";
            FormulaData hd = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5.0, IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4.0, IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3.0, IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2.0, IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1.0, 0.0)))));
            hd.Name = "HDCondition1";
            FormulaData hdCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5.0, IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4.0, IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3.0, IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2.0, IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1.0, 0.0)))));
            hdCondition2.Name = "HDCondition2";
            FormulaData hw = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50.0, IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40.0, IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30.0, IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20.0, IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10.0, 0.0)))));
            hw.Name = "HWCondition1";
            FormulaData hwCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50.0, IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40.0, IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30.0, IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20.0, IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10.0, 0.0)))));
            hwCondition2.Name = "HWCondition2";
            FormulaData idd = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5.0, IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4.0, IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3.0, IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2.0, IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1.0, 0.0)))));
            idd.Name = "IDCondition1";
            FormulaData iddCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5.0, IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4.0, IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3.0, IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2.0, IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1.0, 0.0)))));
            iddCondition2.Name = "IDCondition2";
            FormulaData iw = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50.0, IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40.0, IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30.0, IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20.0, IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10.0, 0.0)))));
            iw.Name = "IWCondition1";
            FormulaData iwCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50.0, IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40.0, IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30.0, IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20.0, IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10.0, 0.0)))));
            iwCondition2.Name = "IWCondition2";
            FormulaData jd = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5.0, IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4.0, IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3.0, IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2.0, IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1.0, 0.0)))));
            jd.Name = "JDCondition1";
            FormulaData jdCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5.0, IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4.0, IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3.0, IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2.0, IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1.0, 0.0)))));
            jdCondition2.Name = "JDCondition2";
            FormulaData jw = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50.0, IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40.0, IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30.0, IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20.0, IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10.0, 0.0)))));
            jw.Name = "JWCondition1";
            FormulaData jwCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50.0, IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40.0, IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30.0, IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20.0, IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10.0, 0.0)))));
            jwCondition2.Name = "JWCondition2";
            // Per-group totals: WT is the W score alone (-50..50 in steps of 10), and TT adds the
            // D score, so TT minus WT is exactly the D score. With W ordered W4>W3>W2>W1 (-50) and
            // D ordered D2>D1>D4>D3 (+3), WT is -50 and TT is -47.
            FormulaData WT = wCondition1 + wCondition2;
            WT.Name = "WT";
            FormulaData TT = wCondition1 + wCondition2 + dCondition1 + dCondition2;
            TT.Name = "TT";
            FormulaData BWT = bwCondition1 + bwCondition2;
            BWT.Name = "BWT";
            FormulaData BTT = bwCondition1 + bwCondition2 + bdCondition1 + bdCondition2;
            BTT.Name = "BTT";
            FormulaData CWT = cwCondition1 + cwCondition2;
            CWT.Name = "CWT";
            FormulaData CTT = cwCondition1 + cwCondition2 + cdCondition1 + cdCondition2;
            CTT.Name = "CTT";
            // Groups D to J build their totals the same way from the short locals, so each xTT
            // minus its xWT equals that group's D score.
            FormulaData DWT = dw + dwCondition2;
            DWT.Name = "DWT";
            FormulaData DTT = dw + dwCondition2 + dd + ddCondition2;
            DTT.Name = "DTT";
            FormulaData EWT = ew + ewCondition2;
            EWT.Name = "EWT";
            FormulaData ETT = ew + ewCondition2 + ed + edCondition2;
            ETT.Name = "ETT";
            FormulaData FWT = fw + fwCondition2;
            FWT.Name = "FWT";
            FormulaData FTT = fw + fwCondition2 + fd + fdCondition2;
            FTT.Name = "FTT";
            FormulaData GWT = gw + gwCondition2;
            GWT.Name = "GWT";
            FormulaData GTT = gw + gwCondition2 + gd + gdCondition2;
            GTT.Name = "GTT";
            FormulaData HWT = hw + hwCondition2;
            HWT.Name = "HWT";
            FormulaData HTT = hw + hwCondition2 + hd + hdCondition2;
            HTT.Name = "HTT";
            FormulaData IWT = iw + iwCondition2;
            IWT.Name = "IWT";
            FormulaData ITT = iw + iwCondition2 + idd + iddCondition2;
            ITT.Name = "ITT";
            FormulaData JWT = jw + jwCondition2;
            JWT.Name = "JWT";
            FormulaData JTT = jw + jwCondition2 + jd + jdCondition2;
            JTT.Name = "JTT";
            // Plain mean of the ten TT values and of the ten WT values; each mean stays within the
            // -55..55 and -50..50 ranges of its inputs.
            FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10.0;
            TTTotal.Name = "TTTotal";
            FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10.0;
            WTTotal.Name = "WTTotal";
            // Weighted means with weights 10 down to 1, divided by their sum, 55, so group A (the
            // shortest filters) counts ten times as much as group J. If every TT is 20, the result
            // is 20.
            FormulaData TTTotalW = (10.0 * TT + 9.0 * BTT + 8.0 * CTT + 7.0 * DTT + 6.0 * ETT + 5.0 * FTT + 4.0 * GTT + 3.0 * HTT + 2.0 * ITT + 1.0 * JTT) / 55.0;
            TTTotalW.Name = "TTTotalW";
            FormulaData WTTotalW = (10.0 * WT + 9.0 * BWT + 8.0 * CWT + 7.0 * DWT + 6.0 * EWT + 5.0 * FWT + 4.0 * GWT + 3.0 * HWT + 2.0 * IWT + 1.0 * JWT) / 55.0;
            WTTotalW.Name = "WTTotalW";
            // A1 is 1 when group A's D score is zero or positive, because TT >= WT reduces to
            // dCondition1 + dCondition2 >= 0 and the W score cancels. In the example above, TT -47
            // >= WT -50, so A1 is 1 even though the long lines are fully reversed. A2 to A10 do
            // the same for groups B to J.
            FormulaData A1 = IF(TT >= WT, 1.0, 0.0);
            A1.Name = "A1";
            FormulaData A2 = IF(BTT >= BWT, 1.0, 0.0);
            A2.Name = "A2";
            FormulaData A3 = IF(CTT >= CWT, 1.0, 0.0);
            A3.Name = "A3";
            FormulaData A4 = IF(DTT >= DWT, 1.0, 0.0);
            A4.Name = "A4";
            FormulaData A5 = IF(ETT >= EWT, 1.0, 0.0);
            A5.Name = "A5";
            FormulaData A6 = IF(FTT >= FWT, 1.0, 0.0);
            A6.Name = "A6";
            FormulaData A7 = IF(GTT >= GWT, 1.0, 0.0);
            A7.Name = "A7";
            FormulaData A8 = IF(HTT >= HWT, 1.0, 0.0);
            A8.Name = "A8";
            FormulaData A9 = IF(ITT >= IWT, 1.0, 0.0);
            A9.Name = "A9";
            FormulaData A10 = IF(JTT >= JWT, 1.0, 0.0);
            A10.Name = "A10";
            // A11 compares the plain sum of the ten D scores with zero, since both sides are the
            // same kind of sum divided by 10 and the W parts cancel.
            FormulaData A11 = IF(TTTotal >= WTTotal, 1.0, 0.0);
            A11.Name = "A11";
            // A12 does the same with the weighted sum. With group A at +1, group J at -5 and the
            // rest at 0, the weighted sum is 10 - 5 = 5, so A12 is 1, while the plain sum is -4,
            // so A11 is 0.
            FormulaData A12 = IF(TTTotalW >= WTTotalW, 1.0, 0.0);
            A12.Name = "A12";
            // Closeup and CloseDn split bars by the close against the previous close, and an
            // unchanged close counts as up. Each bar series below pairs one flag value with one of
            // these two.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1.0);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1.0);
            CloseDn.Name = "CloseDn";
            // DALDARA selects the scoring mode. Mode 1 reads A12 (weighted mean), mode 2 reads A11
            // (plain mean), modes 3-7 read A1-A5, and modes 8-12 read A6-A10. For a given mode,
            // each bar ends up in exactly one of the four series of its group, and the others get
            // NaN there, which leaves them undrawn. An DALDARA value outside 1..12, or a fractional
            // one, matches no branch, so no bars are coloured.
            FormulaData DALDARA1D1 = IF(DALDARA == 1.0 & A12 == 0.0 & Closeup, STOCK, IF(DALDARA == 2.0 & A11 == 0.0 & Closeup, STOCK, double.NaN));
            // AA1 carries STOCK where the flag chosen by DALDARA is 0 and the close rose, styled
            // with a white brush and DarkRed colour. Its sibling AA2 covers flag 0 on down bars,
            // with a DarkRed brush.
            DALDARA1D1.Name = "AA1";
            DALDARA1D1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData DALDARA1D2 = IF(DALDARA == 1.0 & A12 == 0.0 & CloseDn, STOCK, IF(DALDARA == 2.0 & A11 == 0.0 & CloseDn, STOCK, double.NaN));
            DALDARA1D2.Name = "AA2";
            DALDARA1D2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 are the flag-1 pair for modes 1 and 2. They use Green as the colour, and
            // also as the brush on down bars, while up bars keep the white brush.
            FormulaData DALDARA1U1 = IF(DALDARA == 1.0 & A12 == 1.0 & Closeup, STOCK, IF(DALDARA == 2.0 & A11 == 1.0 & Closeup, STOCK, double.NaN));
            DALDARA1U1.Name = "AA3";
            DALDARA1U1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData DALDARA1U2 = IF(DALDARA == 1.0 & A12 == 1.0 & CloseDn, STOCK, IF(DALDARA == 2.0 & A11 == 1.0 & CloseDn, STOCK, double.NaN));
            DALDARA1U2.Name = "AA4";
            DALDARA1U2.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            // AA5 to AA8 repeat that four-way split for modes 3 to 7, which test rank groups A to
            // E. The flag-1 pair here uses Blue where the first group used Green.
            FormulaData DALDARA2D1 = IF(DALDARA == 3.0 & A1 == 0.0 & Closeup, STOCK, IF(DALDARA == 4.0 & A2 == 0.0 & Closeup, STOCK, IF(DALDARA == 5.0 & A3 == 0.0 & Closeup, STOCK, IF(DALDARA == 6.0 & A4 == 0.0 & Closeup, STOCK, IF(DALDARA == 7.0 & A5 == 0.0 & Closeup, STOCK, double.NaN)))));
            DALDARA2D1.Name = "AA5";
            DALDARA2D1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData DALDARA2D2 = IF(DALDARA == 3.0 & A1 == 0.0 & CloseDn, STOCK, IF(DALDARA == 4.0 & A2 == 0.0 & CloseDn, STOCK, IF(DALDARA == 5.0 & A3 == 0.0 & CloseDn, STOCK, IF(DALDARA == 6.0 & A4 == 0.0 & CloseDn, STOCK, IF(DALDARA == 7.0 & A5 == 0.0 & CloseDn, STOCK, double.NaN)))));
            DALDARA2D2.Name = "AA6";
            DALDARA2D2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData DALDARA2U1 = IF(DALDARA == 3.0 & A1 == 1.0 & Closeup, STOCK, IF(DALDARA == 4.0 & A2 == 1.0 & Closeup, STOCK, IF(DALDARA == 5.0 & A3 == 1.0 & Closeup, STOCK, IF(DALDARA == 6.0 & A4 == 1.0 & Closeup, STOCK, IF(DALDARA == 7.0 & A5 == 1.0 & Closeup, STOCK, double.NaN)))));
            DALDARA2U1.Name = "AA7";
            DALDARA2U1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData DALDARA2U2 = IF(DALDARA == 3.0 & A1 == 1.0 & CloseDn, STOCK, IF(DALDARA == 4.0 & A2 == 1.0 & CloseDn, STOCK, IF(DALDARA == 5.0 & A3 == 1.0 & CloseDn, STOCK, IF(DALDARA == 6.0 & A4 == 1.0 & CloseDn, STOCK, IF(DALDARA == 7.0 & A5 == 1.0 & CloseDn, STOCK, double.NaN)))));
            DALDARA2U2.Name = "AA8";
            DALDARA2U2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // AA9 to AA12 do the same for modes 8 to 12, which test rank groups F to J, with the
            // same DarkRed and Blue styling as AA5 to AA8.
            FormulaData DALDARA2D3 = IF(DALDARA == 8.0 & A6 == 0.0 & Closeup, STOCK, IF(DALDARA == 9.0 & A7 == 0.0 & Closeup, STOCK, IF(DALDARA == 10.0 & A8 == 0.0 & Closeup, STOCK, IF(DALDARA == 11.0 & A9 == 0.0 & Closeup, STOCK, IF(DALDARA == 12.0 & A10 == 0.0 & Closeup, STOCK, double.NaN)))));
            DALDARA2D3.Name = "AA9";
            DALDARA2D3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData DALDARA2D4 = IF(DALDARA == 8.0 & A6 == 0.0 & CloseDn, STOCK, IF(DALDARA == 9.0 & A7 == 0.0 & CloseDn, STOCK, IF(DALDARA == 10.0 & A8 == 0.0 & CloseDn, STOCK, IF(DALDARA == 11.0 & A9 == 0.0 & CloseDn, STOCK, IF(DALDARA == 12.0 & A10 == 0.0 & CloseDn, STOCK, double.NaN)))));
            DALDARA2D4.Name = "AA10";
            DALDARA2D4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData DALDARA2U3 = IF(DALDARA == 8.0 & A6 == 1.0 & Closeup, STOCK, IF(DALDARA == 9.0 & A7 == 1.0 & Closeup, STOCK, IF(DALDARA == 10.0 & A8 == 1.0 & Closeup, STOCK, IF(DALDARA == 11.0 & A9 == 1.0 & Closeup, STOCK, IF(DALDARA == 12.0 & A10 == 1.0 & Closeup, STOCK, double.NaN)))));
            DALDARA2U3.Name = "AA11";
            DALDARA2U3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData DALDARA2U4 = IF(DALDARA == 8.0 & A6 == 1.0 & CloseDn, STOCK, IF(DALDARA == 9.0 & A7 == 1.0 & CloseDn, STOCK, IF(DALDARA == 10.0 & A8 == 1.0 & CloseDn, STOCK, IF(DALDARA == 11.0 & A9 == 1.0 & CloseDn, STOCK, IF(DALDARA == 12.0 & A10 == 1.0 & CloseDn, STOCK, double.NaN)))));
            DALDARA2U4.Name = "AA12";
            DALDARA2U4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Text display is switched off for all twelve bar series.
            SETTEXTVISIBLE(DALDARA1D1, false);
            SETTEXTVISIBLE(DALDARA1D2, false);
            SETTEXTVISIBLE(DALDARA1U1, false);
            SETTEXTVISIBLE(DALDARA1U2, false);
            SETTEXTVISIBLE(DALDARA2D1, false);
            SETTEXTVISIBLE(DALDARA2D2, false);
            SETTEXTVISIBLE(DALDARA2U1, false);
            SETTEXTVISIBLE(DALDARA2U2, false);
            SETTEXTVISIBLE(DALDARA2D3, false);
            SETTEXTVISIBLE(DALDARA2D4, false);
            SETTEXTVISIBLE(DALDARA2U3, false);
            SETTEXTVISIBLE(DALDARA2U4, false);
            // The filters are built again with the same arguments and assigned to the same
            // variables. The D and W clones above were taken from the first Butt objects, so this
            // step does not touch the rank scores or bar flags; only the Ma lines and fills below
            // use the new objects.
            Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 3.0);
            Butt1.Name = "Butt1";
            Butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 5.0);
            Butt2.Name = "Butt2";
            Butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 8.0);
            Butt3.Name = "Butt3";
            Butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 10.0);
            Butt4.Name = "Butt4";
            Butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 12.0);
            Butt5.Name = "Butt5";
            Butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 15.0);
            Butt6.Name = "Butt6";
            Butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 20.0);
            Butt7.Name = "Butt7";
            Butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 25.0);
            Butt8.Name = "Butt8";
            Butt9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 30.0);
            Butt9.Name = "Butt9";
            Butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 35.0);
            Butt10.Name = "Butt10";
            Butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 40.0);
            Butt11.Name = "Butt11";
            Butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 45.0);
            Butt12.Name = "Butt12";
            Butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 50.0);
            Butt13.Name = "Butt13";
            Butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 60.0);
            Butt14.Name = "Butt14";
            Butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 75.0);
            Butt15.Name = "Butt15";
            Butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 100.0);
            Butt16.Name = "Butt16";
            Butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 125.0);
            Butt17.Name = "Butt17";
            Butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 150.0);
            Butt18.Name = "Butt18";
            Butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 175.0);
            Butt19.Name = "Butt19";
            Butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 200.0);
            Butt20.Name = "Butt20";
            Butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 225.0);
            Butt21.Name = "Butt21";
            Butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 250.0);
            Butt22.Name = "Butt22";
            // Reassigning Ma11 to Ma81 makes these variables name the recomputed series. The first
            // fill set was built from the earlier Ma objects, but the return array, which lists
            // Ma11 to Ma81 twice, gets these new objects in both places.
            Ma11 = (IF((AMA == 1.0), Butt1, IF((AMA == 2.0), Butt2, IF((AMA == 3.0), Butt3, IF((AMA == 4.0), Butt4, IF((AMA == 5.0), Butt5, IF((AMA == 6.0), Butt6, IF((AMA == 7.0), Butt7, IF((AMA == 8.0), Butt8, IF((AMA == 9.0), Butt9, Butt10))))))))));
            Ma11.Name = "Ma1";
            Ma11.SetAttrs("Width2,ColorBlue");
            Ma21 = (IF((AMA == 1.0), Butt2, IF((AMA == 2.0), Butt3, IF((AMA == 3.0), Butt4, IF((AMA == 4.0), Butt5, IF((AMA == 5.0), Butt6, IF((AMA == 6.0), Butt7, IF((AMA == 7.0), Butt8, IF((AMA == 8.0), Butt9, IF((AMA == 9.0), Butt10, Butt11))))))))));
            Ma21.Name = "Ma2";
            Ma21.SetAttrs("Width2,ColorBlue");
            Ma31 = (IF((AMA == 1.0), Butt3, IF((AMA == 2.0), Butt4, IF((AMA == 3.0), Butt5, IF((AMA == 4.0), Butt6, IF((AMA == 5.0), Butt7, IF((AMA == 6.0), Butt8, IF((AMA == 7.0), Butt9, IF((AMA == 8.0), Butt10, IF((AMA == 9.0), Butt11, Butt12))))))))));
            Ma31.Name = "Ma3";
            Ma31.SetAttrs("Width2,ColorBlue");
            Ma41 = (IF((AMA == 1.0), Butt4, IF((AMA == 2.0), Butt5, IF((AMA == 3.0), Butt6, IF((AMA == 4.0), Butt7, IF((AMA == 5.0), Butt8, IF((AMA == 6.0), Butt9, IF((AMA == 7.0), Butt10, IF((AMA == 8.0), Butt11, IF((AMA == 9.0), Butt12, Butt13))))))))));
            Ma41.Name = "Ma4";
            Ma41.SetAttrs("Width2,ColorBlue");
            Ma51 = (IF((AMA == 1.0), Butt6, IF((AMA == 2.0), Butt8, IF((AMA == 3.0), Butt11, IF((AMA == 4.0), Butt13, IF((AMA == 5.0), Butt14, IF((AMA == 6.0), Butt15, IF((AMA == 7.0), Butt16, IF((AMA == 8.0), Butt17, IF((AMA == 9.0), Butt18, Butt19))))))))));
            Ma51.Name = "Ma5";
            Ma51.SetAttrs("Width2,ColorRed");
            Ma61 = (IF((AMA == 1.0), Butt8, IF((AMA == 2.0), Butt11, IF((AMA == 3.0), Butt13, IF((AMA == 4.0), Butt14, IF((AMA == 5.0), Butt15, IF((AMA == 6.0), Butt16, IF((AMA == 7.0), Butt17, IF((AMA == 8.0), Butt18, IF((AMA == 9.0), Butt19, Butt20))))))))));
            Ma61.Name = "Ma6";
            Ma61.SetAttrs("Width2,ColorRed");
            Ma71 = (IF((AMA == 1.0), Butt11, IF((AMA == 2.0), Butt13, IF((AMA == 3.0), Butt14, IF((AMA == 4.0), Butt15, IF((AMA == 5.0), Butt16, IF((AMA == 6.0), Butt17, IF((AMA == 7.0), Butt18, IF((AMA == 8.0), Butt19, IF((AMA == 9.0), Butt20, Butt21))))))))));
            Ma71.Name = "Ma7";
            Ma71.SetAttrs("Width2,ColorRed");
            Ma81 = (IF((AMA == 1.0), Butt13, IF((AMA == 2.0), Butt14, IF((AMA == 3.0), Butt15, IF((AMA == 4.0), Butt16, IF((AMA == 5.0), Butt17, IF((AMA == 6.0), Butt18, IF((AMA == 7.0), Butt19, IF((AMA == 8.0), Butt20, IF((AMA == 9.0), Butt21, Butt22))))))))));
            Ma81.Name = "Ma8";
            Ma81.SetAttrs("Width2,ColorRed");
            SETTEXTVISIBLE(Ma11, false);
            SETTEXTVISIBLE(Ma21, false);
            SETTEXTVISIBLE(Ma31, false);
            SETTEXTVISIBLE(Ma41, false);
            SETTEXTVISIBLE(Ma51, false);
            SETTEXTVISIBLE(Ma61, false);
            SETTEXTVISIBLE(Ma71, false);
            SETTEXTVISIBLE(Ma81, false);
            // Second fill set, identical in conditions and brushes to the first but drawn from the
            // recomputed Ma lines. The return array lists the bands, the Ma lines, the first fill
            // set and the twelve bar series, then the Ma lines, this fill set and the twelve bar
            // series again. Repeated entries are the same objects.
            FormulaData Ma1Mstr1Buttfill2 = FILLRGN(Ma11 > Ma41, Ma11, Ma41);
            Ma1Mstr1Buttfill2.SetAttrs("Brush#100000FF");
            FormulaData Ma2Mstr1Buttfill2 = FILLRGN(Ma21 > Ma41, Ma21, Ma41);
            Ma2Mstr1Buttfill2.SetAttrs("Brush#100000FF");
            FormulaData Ma3Mstr1Buttfill2 = FILLRGN(Ma31 > Ma41, Ma31, Ma41);
            Ma3Mstr1Buttfill2.SetAttrs("Brush#100000FF");
            FormulaData Ma4Mstr1Buttfill2 = FILLRGN(Ma11 < Ma41, Ma11, Ma41);
            Ma4Mstr1Buttfill2.SetAttrs("Brush#300000FF");
            FormulaData Ma5Mstr1Buttfill2 = FILLRGN(Ma21 < Ma41, Ma21, Ma41);
            Ma5Mstr1Buttfill2.SetAttrs("Brush#300000FF");
            FormulaData Ma6Mstr1Buttfill2 = FILLRGN(Ma31 < Ma41, Ma31, Ma41);
            Ma6Mstr1Buttfill2.SetAttrs("Brush#300000FF");
            FormulaData Ma1Mstr2Buttfill2 = FILLRGN(Ma51 > Ma81, Ma51, Ma81);
            Ma1Mstr2Buttfill2.SetAttrs("Brush#10FF0000");
            FormulaData Ma2Mstr2Buttfill2 = FILLRGN(Ma61 > Ma81, Ma61, Ma81);
            Ma2Mstr2Buttfill2.SetAttrs("Brush#10FF0000");
            FormulaData Ma3Mstr2Buttfill2 = FILLRGN(Ma71 > Ma81, Ma71, Ma81);
            Ma3Mstr2Buttfill2.SetAttrs("Brush#10FF0000");
            FormulaData Ma4Mstr2Buttfill2 = FILLRGN(Ma51 < Ma81, Ma51, Ma81);
            Ma4Mstr2Buttfill2.SetAttrs("Brush#30FF0000");
            FormulaData Ma5Mstr2Buttfill2 = FILLRGN(Ma61 < Ma81, Ma61, Ma81);
            Ma5Mstr2Buttfill2.SetAttrs("Brush#30FF0000");
            FormulaData Ma6Mstr2Buttfill2 = FILLRGN(Ma71 < Ma81, Ma71, Ma81);
            Ma6Mstr2Buttfill2.SetAttrs("Brush#30FF0000");
            // Final Package =============================
            return new FormulaPackage(new FormulaData[] { mid, hl, ll, hl2, ll2, Ma11, Ma21, Ma31, Ma41, Ma51, Ma61, Ma71, Ma81, Ma1Mstr1Buttfill, Ma2Mstr1Buttfill, Ma3Mstr1Buttfill, Ma4Mstr1Buttfill, Ma5Mstr1Buttfill, Ma6Mstr1Buttfill, Ma1Mstr2Buttfill, Ma2Mstr2Buttfill, Ma3Mstr2Buttfill, Ma4Mstr2Buttfill, Ma5Mstr2Buttfill, Ma6Mstr2Buttfill, DALDARA1D1, DALDARA1D2, DALDARA1U1, DALDARA1U2, DALDARA2D1, DALDARA2D2, DALDARA2U1, DALDARA2U2, DALDARA2D3, DALDARA2D4, DALDARA2U3, DALDARA2U4, Ma11, Ma21, Ma31, Ma41, Ma51, Ma61, Ma71, Ma81, Ma1Mstr1Buttfill2, Ma2Mstr1Buttfill2, Ma3Mstr1Buttfill2, Ma4Mstr1Buttfill2, Ma5Mstr1Buttfill2, Ma6Mstr1Buttfill2, Ma1Mstr2Buttfill2, Ma2Mstr2Buttfill2, Ma3Mstr2Buttfill2, Ma4Mstr2Buttfill2, Ma5Mstr2Buttfill2, Ma6Mstr2Buttfill2, DALDARA1D1, DALDARA1D2, DALDARA1U1, DALDARA1U2, DALDARA2D1, DALDARA2D2, DALDARA2U1, DALDARA2U2, DALDARA2D3, DALDARA2D4, DALDARA2U3, DALDARA2U4 },
                "");
        }
    }
}
