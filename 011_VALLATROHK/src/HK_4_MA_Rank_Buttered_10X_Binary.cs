/*
 * Builds a twelve-strip ribbon that scores, on every bar, how a set of smoothed price curves are
 * ordered against each other. Twenty-two two-pole Butterworth filters of the bar midpoint, with
 * arguments from 3 to 250, are split into ten overlapping groups. Each group holds a quartet of
 * shorter filters and a quartet of longer ones. Each quartet's order becomes a signed score: the
 * short score lies in -5..5 and the long score in -50..50. The two scores are summed per group and
 * also averaged across the groups, plainly and with weights. Each group, and each of the two
 * averages, then fills one fixed-height strip with one of two brushes, depending on whether the
 * combined score reaches the long score alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator listed under the HK category. It declares no fields, and all of its work happens
    /// inside Run, apart from the inherited DataProvider that Run assigns.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_MA_Rank_Buttered_10X_Binary : FormulaBase
    {
        /// <summary>
        /// There is nothing to set up here, because every series is built afresh inside Run from
        /// the provider passed to it.
        /// </summary>
        public HK_4_MA_Rank_Buttered_10X_Binary( )
        {
        }

        /// <summary>
        /// Builds the chart in a fixed order: filters, grouped copies, ordering scores, group
        /// totals and averages, then the twelve strips. Each block reads only series created above
        /// it, so the blocks cannot be reordered. The result is a FormulaPackage of 48 series with
        /// an empty second argument.
        /// </summary>
        public override FormulaPackage Run( DataProvider.IDataProvider DP )
        {
            // Assigned first, before any read of OPEN or CLOSE, because every series built below
            // derives from those two price series.
            this.DataProvider = DP;

            // Each filter smooths the bar midpoint (OPEN + CLOSE) / 2, and only the float argument
            // changes. The argument rises strictly from 3 for Butt1 to 250 for Butt22. The scoring
            // below relies on this ascending order, because position 1 of every quartet is always
            // its smallest argument and position 4 its largest.
            var Butt1  = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3.0f)  ; Butt1.Name  = "Butt1" ;
            var Butt2  = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5.0f)  ; Butt2.Name  = "Butt2" ;
            var Butt3  = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8.0f)  ; Butt3.Name  = "Butt3" ;
            var Butt4  = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10.0f) ; Butt4.Name  = "Butt4" ;
            var Butt5  = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12.0f) ; Butt5.Name  = "Butt5" ;
            var Butt6  = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15.0f) ; Butt6.Name  = "Butt6" ;
            var Butt7  = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20.0f) ; Butt7.Name  = "Butt7" ;
            var Butt8  = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25.0f) ; Butt8.Name  = "Butt8" ;
            var Butt9  = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30.0f) ; Butt9.Name  = "Butt9" ;
            var Butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35.0f) ; Butt10.Name = "Butt10";
            var Butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40.0f) ; Butt11.Name = "Butt11";
            var Butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45.0f) ; Butt12.Name = "Butt12";
            var Butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50.0f) ; Butt13.Name = "Butt13";
            var Butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60.0f) ; Butt14.Name = "Butt14";
            var Butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75.0f) ; Butt15.Name = "Butt15";
            // Butt14 to Butt22 appear only in the long quartets below. Butt1 to Butt5, Butt7,
            // Butt9, Butt10 and Butt12 appear only in short quartets. Butt6, Butt8, Butt11 and
            // Butt13 serve in both roles, in different groups.
            var Butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100.0f); Butt16.Name = "Butt16";
            var Butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125.0f); Butt17.Name = "Butt17";
            var Butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150.0f); Butt18.Name = "Butt18";
            var Butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175.0f); Butt19.Name = "Butt19";
            var Butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200.0f); Butt20.Name = "Butt20";
            var Butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225.0f); Butt21.Name = "Butt21";
            var Butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250.0f); Butt22.Name = "Butt22";

            // Ten groups follow, each made of a short quartet (…D1 to …D4) and a long quartet (…W1
            // to …W4), every member a renamed Clone of one filter. The first group, with no letter
            // prefix, takes arguments 3, 5, 8, 10 for the short quartet and 15, 25, 40, 50 for the
            // long one.
            var D1  = Butt1.Clone()  ; D1.Name  = "D1" ;
            var W1  = Butt6.Clone()  ; W1.Name  = "W1" ;
            var D2  = Butt2.Clone()  ; D2.Name  = "D2" ;
            var W2  = Butt8.Clone()  ; W2.Name  = "W2" ;
            var D3  = Butt3.Clone()  ; D3.Name  = "D3" ;
            var W3  = Butt11.Clone() ; W3.Name  = "W3" ;
            var D4  = Butt4.Clone()  ; D4.Name  = "D4" ;
            var W4  = Butt13.Clone() ; W4.Name  = "W4" ;
            // Group B slides the short quartet one filter later, to 5, 8, 10, 12. Its long quartet
            // drops the first member and adds the next filter, giving 25, 40, 50, 60. Every later
            // group repeats this one-step slide, so neighbouring groups share three filters in
            // each quartet.
            var BD1 = Butt2.Clone()  ; BD1.Name = "BD1";
            var BW1 = Butt8.Clone()  ; BW1.Name = "BW1";
            var BD2 = Butt3.Clone()  ; BD2.Name = "BD2";
            var BW2 = Butt11.Clone() ; BW2.Name = "BW2";
            var BD3 = Butt4.Clone()  ; BD3.Name = "BD3";
            var BW3 = Butt13.Clone() ; BW3.Name = "BW3";
            var BD4 = Butt5.Clone()  ; BD4.Name = "BD4";
            var BW4 = Butt14.Clone() ; BW4.Name = "BW4";
            // Group C: short 8, 10, 12, 15 and long 40, 50, 60, 75.
            var CD1 = Butt3.Clone()  ; CD1.Name = "CD1";
            var CW1 = Butt11.Clone() ; CW1.Name = "CW1";
            var CD2 = Butt4.Clone()  ; CD2.Name = "CD2";
            var CW2 = Butt13.Clone() ; CW2.Name = "CW2";
            var CD3 = Butt5.Clone()  ; CD3.Name = "CD3";
            var CW3 = Butt14.Clone() ; CW3.Name = "CW3";
            var CD4 = Butt6.Clone()  ; CD4.Name = "CD4";
            var CW4 = Butt15.Clone() ; CW4.Name = "CW4";
            // Group D (prefix DD/DW) is a set of its own, separate from the first group's D1 to D4
            // despite the letter. Its short quartet is 10, 12, 15, 20 and its long quartet 50, 60,
            // 75, 100.
            var DD1 = Butt4.Clone()  ; DD1.Name = "DD1";
            var DW1 = Butt13.Clone() ; DW1.Name = "DW1";
            var DD2 = Butt5.Clone()  ; DD2.Name = "DD2";
            var DW2 = Butt14.Clone() ; DW2.Name = "DW2";
            var DD3 = Butt6.Clone()  ; DD3.Name = "DD3";
            var DW3 = Butt15.Clone() ; DW3.Name = "DW3";
            var DD4 = Butt7.Clone()  ; DD4.Name = "DD4";
            var DW4 = Butt16.Clone() ; DW4.Name = "DW4";
            // Group E: short 12, 15, 20, 25 and long 60, 75, 100, 125.
            var ED1 = Butt5.Clone()  ; ED1.Name = "ED1";
            var EW1 = Butt14.Clone() ; EW1.Name = "EW1";
            var ED2 = Butt6.Clone()  ; ED2.Name = "ED2";
            var EW2 = Butt15.Clone() ; EW2.Name = "EW2";
            var ED3 = Butt7.Clone()  ; ED3.Name = "ED3";
            var EW3 = Butt16.Clone() ; EW3.Name = "EW3";
            var ED4 = Butt8.Clone()  ; ED4.Name = "ED4";
            var EW4 = Butt17.Clone() ; EW4.Name = "EW4";
            // Group F: short 15, 20, 25, 30 and long 75, 100, 125, 150.
            var FD1 = Butt6.Clone()  ; FD1.Name = "FD1";
            var FW1 = Butt15.Clone() ; FW1.Name = "FW1";
            var FD2 = Butt7.Clone()  ; FD2.Name = "FD2";
            var FW2 = Butt16.Clone() ; FW2.Name = "FW2";
            var FD3 = Butt8.Clone()  ; FD3.Name = "FD3";
            var FW3 = Butt17.Clone() ; FW3.Name = "FW3";
            var FD4 = Butt9.Clone()  ; FD4.Name = "FD4";
            var FW4 = Butt18.Clone() ; FW4.Name = "FW4";
            // Group G: short 20, 25, 30, 35 and long 100, 125, 150, 175.
            var GD1 = Butt7.Clone()  ; GD1.Name = "GD1";
            var GW1 = Butt16.Clone() ; GW1.Name = "GW1";
            var GD2 = Butt8.Clone()  ; GD2.Name = "GD2";
            var GW2 = Butt17.Clone() ; GW2.Name = "GW2";
            var GD3 = Butt9.Clone()  ; GD3.Name = "GD3";
            var GW3 = Butt18.Clone() ; GW3.Name = "GW3";
            var GD4 = Butt10.Clone() ; GD4.Name = "GD4";
            var GW4 = Butt19.Clone() ; GW4.Name = "GW4";
            // Group H: short 25, 30, 35, 40 and long 125, 150, 175, 200.
            var HD1 = Butt8.Clone()  ; HD1.Name = "HD1";
            var HW1 = Butt17.Clone() ; HW1.Name = "HW1";
            var HD2 = Butt9.Clone()  ; HD2.Name = "HD2";
            var HW2 = Butt18.Clone() ; HW2.Name = "HW2";
            var HD3 = Butt10.Clone() ; HD3.Name = "HD3";
            var HW3 = Butt19.Clone() ; HW3.Name = "HW3";
            var HD4 = Butt11.Clone() ; HD4.Name = "HD4";
            var HW4 = Butt20.Clone() ; HW4.Name = "HW4";
            // Group I: short 30, 35, 40, 45 and long 150, 175, 200, 225.
            var ID1 = Butt9.Clone()  ; ID1.Name = "ID1";
            var IW1 = Butt18.Clone() ; IW1.Name = "IW1";
            var ID2 = Butt10.Clone() ; ID2.Name = "ID2";
            var IW2 = Butt19.Clone() ; IW2.Name = "IW2";
            var ID3 = Butt11.Clone() ; ID3.Name = "ID3";
            var IW3 = Butt20.Clone() ; IW3.Name = "IW3";
            var ID4 = Butt12.Clone() ; ID4.Name = "ID4";
            var IW4 = Butt21.Clone() ; IW4.Name = "IW4";
            // Group J reaches the top of both ranges: short 35, 40, 45, 50 and long 175, 200, 225,
            // 250.
            var JD1 = Butt10.Clone() ; JD1.Name = "JD1";
            var JW1 = Butt19.Clone() ; JW1.Name = "JW1";
            var JD2 = Butt11.Clone() ; JD2.Name = "JD2";
            var JW2 = Butt20.Clone() ; JW2.Name = "JW2";
            var JD3 = Butt12.Clone() ; JD3.Name = "JD3";
            var JW3 = Butt21.Clone() ; JW3.Name = "JW3";
            var JD4 = Butt13.Clone() ; JD4.Name = "JD4";
            var JW4 = Butt22.Clone() ; JW4.Name = "JW4";

            // Scores the short quartet's order when it leans toward D1 on top, counting pairs out
            // of place against D1 > D2 > D3 > D4. The fully descending order gives 5. The three
            // orders one adjacent swap away give 4. D2 > D1 > D4 > D3 gives 3, and the other four
            // orders with two pairs out of place give 2. D1 > D4 > D3 > D2 and D3 > D2 > D1 > D4
            // give 1, and every other order gives 0. C# precedence binds > before & and & before
            // |, so each | joins complete four-term chains.
            var DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4, IF(D2 > D1 & D1 > D4 & D4 > D3, 3, IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2, IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1, 0)))))  ; DCondition1.Name = "DCondition1";
            // Mirror of DCondition1 for orders leaning toward D4 on top, with the values negated.
            // D4 > D3 > D2 > D1 gives -5, and the three orders with five pairs out of place give
            // -4. D3 > D4 > D1 > D2 gives -3, and the other four orders with four pairs out of
            // place give -2. D2 > D3 > D4 > D1 and D4 > D1 > D2 > D3 give -1. At most one of the
            // pair is non-zero on any bar; D2 > D4 > D1 > D3 and D3 > D1 > D4 > D2 score 0 in
            // both.
            var DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4, IF(D3 > D4 & D4 > D1 & D1 > D2, -3, IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2, IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1, 0))))) ; DCondition2.Name = "DCondition2";
            // Same ranking applied to the long quartet with ten times the values, so the long
            // score outweighs the short one. Example: W1 = 50, W2 = 52, W3 = 49 and W4 = 48 form
            // the order W2 > W1 > W3 > W4. That order is one adjacent swap from fully descending,
            // so WCondition1 gives 40 and WCondition2 gives 0.
            var WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40, IF(W2 > W1 & W1 > W4 & W4 > W3, 30, IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20, IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10, 0)))))       ; WCondition1.Name = "WCondition1";
            // Every clause is a strict chain through all four values. So on a bar where any two
            // members of a quartet are equal, no clause can hold, and both conditions of that
            // quartet give 0.
            var WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40, IF(W3 > W4 & W4 > W1 & W1 > W2, -30, IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20, IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10, 0)))))     ; WCondition2.Name = "WCondition2";
            // Groups B to J repeat exactly these four formulas on their own quartets, and only the
            // prefix changes. Any edit to the scoring must be copied into all ten groups, or the
            // groups stop being comparable in the totals and averages below.
            var BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5, IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4, IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3, IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2, IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1, 0))))) ; BDCondition1.Name = "BDCondition1";
            var BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5, IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4, IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3, IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2, IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1, 0))))) ; BDCondition2.Name = "BDCondition2";
            var BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50, IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40, IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30, IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20, IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10, 0)))))       ; BWCondition1.Name = "BWCondition1";
            var BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50, IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40, IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30, IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20, IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10, 0)))))     ; BWCondition2.Name = "BWCondition2";
            var CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5, IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4, IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3, IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2, IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1, 0))))) ; CDCondition1.Name = "CDCondition1";
            var CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5, IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4, IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3, IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2, IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1, 0))))) ; CDCondition2.Name = "CDCondition2";
            var CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50, IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40, IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30, IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20, IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10, 0)))))       ; CWCondition1.Name = "CWCondition1";
            var CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50, IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40, IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30, IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20, IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10, 0)))))     ; CWCondition2.Name = "CWCondition2";
            // DDCondition1 and DDCondition2 belong to group D (short arguments 10 to 20). They are
            // not the first group's DCondition1 and DCondition2, which score arguments 3 to 10.
            var DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5, IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4, IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3, IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2, IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1, 0))))) ; DDCondition1.Name = "DDCondition1";
            var DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5, IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4, IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3, IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2, IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1, 0))))) ; DDCondition2.Name = "DDCondition2";
            var DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50, IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40, IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30, IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20, IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10, 0)))))       ; DWCondition1.Name = "DWCondition1";
            var DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50, IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40, IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30, IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20, IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10, 0)))))     ; DWCondition2.Name = "DWCondition2";
            var EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5, IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4, IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3, IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2, IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1, 0))))) ; EDCondition1.Name = "EDCondition1";
            var EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5, IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4, IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3, IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2, IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1, 0))))) ; EDCondition2.Name = "EDCondition2";
            var EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50, IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40, IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30, IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20, IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10, 0)))))       ; EWCondition1.Name = "EWCondition1";
            var EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50, IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40, IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30, IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20, IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10, 0)))))     ; EWCondition2.Name = "EWCondition2";
            var FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5, IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4, IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3, IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2, IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1, 0))))) ; FDCondition1.Name = "FDCondition1";
            var FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5, IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4, IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3, IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2, IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1, 0))))) ; FDCondition2.Name = "FDCondition2";
            var FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50, IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40, IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30, IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20, IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10, 0)))))       ; FWCondition1.Name = "FWCondition1";
            var FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50, IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40, IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30, IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20, IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10, 0)))))     ; FWCondition2.Name = "FWCondition2";
            var GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5, IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4, IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3, IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2, IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1, 0))))) ; GDCondition1.Name = "GDCondition1";
            var GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5, IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4, IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3, IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2, IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1, 0))))) ; GDCondition2.Name = "GDCondition2";
            var GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50, IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40, IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30, IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20, IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10, 0)))))       ; GWCondition1.Name = "GWCondition1";
            var GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50, IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40, IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30, IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20, IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10, 0)))))     ; GWCondition2.Name = "GWCondition2";
            var HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5, IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4, IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3, IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2, IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1, 0))))) ; HDCondition1.Name = "HDCondition1";
            var HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5, IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4, IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3, IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2, IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1, 0))))) ; HDCondition2.Name = "HDCondition2";
            var HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50, IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40, IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30, IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20, IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10, 0)))))       ; HWCondition1.Name = "HWCondition1";
            var HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50, IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40, IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30, IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20, IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10, 0)))))     ; HWCondition2.Name = "HWCondition2";
            var IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5, IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4, IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3, IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2, IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1, 0))))) ; IDCondition1.Name = "IDCondition1";
            var IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5, IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4, IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3, IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2, IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1, 0))))) ; IDCondition2.Name = "IDCondition2";
            var IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50, IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40, IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30, IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20, IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10, 0)))))       ; IWCondition1.Name = "IWCondition1";
            var IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50, IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40, IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30, IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20, IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10, 0)))))     ; IWCondition2.Name = "IWCondition2";
            var JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5, IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4, IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3, IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2, IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1, 0))))) ; JDCondition1.Name = "JDCondition1";
            var JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5, IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4, IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3, IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2, IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1, 0))))) ; JDCondition2.Name = "JDCondition2";
            var JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50, IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40, IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30, IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20, IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10, 0)))))       ; JWCondition1.Name = "JWCondition1";
            var JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50, IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40, IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30, IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20, IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10, 0)))))     ; JWCondition2.Name = "JWCondition2";

            // Because only one condition of each pair can be non-zero, WT is simply the long
            // score, from -50 to 50. TT adds the short score to it, giving -55 to 55.
            var WT  = (WCondition1 + WCondition2)                                 ; WT.Name  = "WT" ;
            // Example: the long order W2 > W1 > W3 > W4 gives WT = 40, and short values 105, 103,
            // 104, 100 (D1 > D3 > D2 > D4) add 4, so TT = 44. Since TT minus WT is exactly the
            // short score, every later TT >= WT test holds when the short score is zero or
            // positive.
            var TT  = (WCondition1 + WCondition2 + DCondition1 + DCondition2)     ; TT.Name  = "TT" ;
            // The B to J totals follow the same pattern: one long-only sum and one combined sum
            // per group.
            var BWT = (BWCondition1 + BWCondition2)                               ; BWT.Name = "BWT";
            var BTT = (BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2) ; BTT.Name = "BTT";
            var CWT = (CWCondition1 + CWCondition2)                               ; CWT.Name = "CWT";
            var CTT = (CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2) ; CTT.Name = "CTT";
            var DWT = (DWCondition1 + DWCondition2)                               ; DWT.Name = "DWT";
            var DTT = (DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2) ; DTT.Name = "DTT";
            var EWT = (EWCondition1 + EWCondition2)                               ; EWT.Name = "EWT";
            var ETT = (EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2) ; ETT.Name = "ETT";
            var FWT = (FWCondition1 + FWCondition2)                               ; FWT.Name = "FWT";
            var FTT = (FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2) ; FTT.Name = "FTT";
            var GWT = (GWCondition1 + GWCondition2)                               ; GWT.Name = "GWT";
            var GTT = (GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2) ; GTT.Name = "GTT";
            var HWT = (HWCondition1 + HWCondition2)                               ; HWT.Name = "HWT";
            var HTT = (HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2) ; HTT.Name = "HTT";
            var IWT = (IWCondition1 + IWCondition2)                               ; IWT.Name = "IWT";
            var ITT = (IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2) ; ITT.Name = "ITT";
            var JWT = (JWCondition1 + JWCondition2)                               ; JWT.Name = "JWT";
            // JWT and JTT drive the top strip, and WT and TT drive the tenth.
            var JTT = (JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2) ; JTT.Name = "JTT";

            // Plain mean of the ten combined totals, with each group counting equally, so the
            // range stays -55 to 55. The test TTTotal >= WTTotal reduces, apart from float
            // rounding, to the ten short scores summing to zero or more.
            var TTTotal  = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10.0f                                               ; TTTotal.Name  = "TTTotal" ;
            // Mean of the ten long scores alone, from -50 to 50. It is the baseline that TTTotal
            // is tested against in strip 11.
            var WTTotal  = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10.0f                                               ; WTTotal.Name  = "WTTotal" ;
            // Weighted mean with weights 10 down to 1, from the first group to group J. The
            // weights add up to 55, so the result stays on the scale of a single TT. If every TT
            // were 44, TTTotalW would be 44 × 55 / 55 = 44. The groups with the shortest filters
            // pull this average hardest.
            var TTTotalW = (10f * TT + 9f * BTT + 8f * CTT + 7f * DTT + 6f * ETT + 5f * FTT + 4f * GTT + 3f * HTT + 2f * ITT + 1f * JTT) / 55f  ; TTTotalW.Name = "TTTotalW";
            // Applies the same 10-to-1 weighting to the long scores only. TTTotalW minus WTTotalW
            // is therefore the weighted mean of the short scores, and the strip 12 test holds when
            // that mean is zero or more.
            var WTTotalW = (10f * WT + 9f * BWT + 8f * CWT + 7f * DWT + 6f * EWT + 5f * FWT + 4f * GWT + 3f * HWT + 2f * IWT + 1f * JWT) / 55f  ; WTTotalW.Name = "WTTotalW";

            var _A1  = IF((TT >= WT), 1, 0)   ; _A1.Name  = "A1" ;
            var _A2  = IF((BTT >= BWT), 1, 0) ; _A2.Name  = "A2" ;
            var _A3  = IF((CTT >= CWT), 1, 0) ; _A3.Name  = "A3" ;
            var _A4  = IF((DTT >= DWT), 1, 0) ; _A4.Name  = "A4" ;
            var _A5  = IF((ETT >= EWT), 1, 0) ; _A5.Name  = "A5" ;
            var _A6  = IF((FTT >= FWT), 1, 0) ; _A6.Name  = "A6" ;
            var _A7  = IF((GTT >= GWT), 1, 0) ; _A7.Name  = "A7" ;
            var _A8  = IF((HTT >= HWT), 1, 0) ; _A8.Name  = "A8" ;
            var _A9  = IF((ITT >= IWT), 1, 0) ; _A9.Name  = "A9" ;
            var _A10 = IF((JTT >= JWT), 1, 0) ; _A10.Name = "A10";
            var _A11 = IF((TTTotal >= WTTotal), 1, 0)    ; _A11.Name = "A11";
            var _A12 = IF((TTTotalW >= WTTotalW), 1, 0)  ; _A12.Name = "A12";
            // Layout constants for the strips, held as FormulaData and combined with the same
            // operators as the series: twelve strips laid over the span from 0 to 24.
            FormulaData width = 12   ; width.Name   = "width"    ;
            FormulaData lowest = 0   ; lowest.Name  = "lowest"   ;
            FormulaData highest = 24 ; highest.Name = "highest" ;

            // BandWidth is (24 - 0) / 12 = 2, so band1 = 22 and each following band is 2 lower:
            // bandN = 24 - 2N. That makes band12 = 0 and band13 = -2. Strip k lies between bandk
            // and band(k+1).
            var BandWidth = (highest - lowest) / width                            ; BandWidth.Name = "BandWidth";
            var band1     = (highest - BandWidth)                                 ; band1.Name     = "band1"    ;
            var band2     = band1 - BandWidth                                     ; band2.Name     = "band2"    ;
            var band3     = band2 - BandWidth                                     ; band3.Name     = "band3"    ;
            var band4     = band3 - BandWidth                                     ; band4.Name     = "band4"    ;
            var band5     = band4 - BandWidth                                     ; band5.Name     = "band5"    ;
            var band6     = band5 - BandWidth                                     ; band6.Name     = "band6"    ;
            var band7     = band6 - BandWidth                                     ; band7.Name     = "band7"    ;
            var band8     = band7 - BandWidth                                     ; band8.Name     = "band8"    ;
            var band9     = band8 - BandWidth                                     ; band9.Name     = "band9"    ;
            var band10    = band9 - BandWidth                                     ; band10.Name    = "band10"   ;
            var band11    = band10 - BandWidth                                    ; band11.Name    = "band11"   ;
            var band12    = band11 - BandWidth                                    ; band12.Name    = "band12"   ;
            var band13    = band12 - BandWidth                                    ; band13.Name    = "band13"   ;
            var band14    = band13 - BandWidth                                    ; band14.Name    = "band14"   ;
            // Top strip, driven by group J (the longest filters), with edges 22 and 20. When the
            // test holds, track1 sits at 22 and track2 at 20; otherwise they swap. Either way the
            // pair spans the whole strip on every bar.
            var track1_BR1  = IF((JTT >= JWT), band1, band2)                        ; track1_BR1.Name  = "track1_BR1"  ; track1_BR1.SetAttrs("Width2,ColorBlack")  ;
            var track2_BR1  = IF((JTT >= JWT), band2, band1)                        ; track2_BR1.Name  = "track2_BR1"  ; track2_BR1.SetAttrs("Width2,ColorBlack")  ;
            // Every track line in all twelve strips gets this same call with false, and the same
            // line attributes.
            SETTEXTVISIBLE(track1_BR1, false);
            SETTEXTVISIBLE(track2_BR1, false);
            // The two fills use complementary tests, >= and <, between the same two tracks. On
            // each bar only one of them has its condition true: the first when group J's short
            // score is zero or positive, the second when it is negative.
            var b00_1       = FILLRGN((JTT >= JWT), track1_BR1, track2_BR1)         ; b00_1.SetAttrs("Brush#FF0000FF")                                             ;
            var b01_1       = FILLRGN((JTT < JWT), track1_BR1, track2_BR1)          ; b01_1.SetAttrs("Brush#FFFF0000")                                             ;
            // Strips 2 to 10 walk down through groups I, H, G and onward to the first group, each
            // strip one band lower than the last. Strip 2 spans 20 to 18.
            var track1_BR2  = IF((ITT >= IWT), band2, band3)                        ; track1_BR2.Name  = "track1_BR2"  ; track1_BR2.SetAttrs("Width2,ColorBlack")  ;
            var track2_BR2  = IF((ITT >= IWT), band3, band2)                        ; track2_BR2.Name  = "track2_BR2"  ; track2_BR2.SetAttrs("Width2,ColorBlack")  ;
            SETTEXTVISIBLE(track1_BR2, false);
            SETTEXTVISIBLE(track2_BR2, false);
            var b00_2       = FILLRGN((ITT >= IWT), track1_BR2, track2_BR2)         ; b00_2.SetAttrs("Brush#FF0000FF")                                             ;
            var b01_2       = FILLRGN((ITT < IWT), track1_BR2, track2_BR2)          ; b01_2.SetAttrs("Brush#FFFF0000")                                             ;
            // Strip 3, group H, spans 18 to 16. With HTT >= HWT, track1 = 18 and track2 = 16;
            // otherwise track1 = 16 and track2 = 18.
            var track1_BR3  = IF((HTT >= HWT), band3, band4)                        ; track1_BR3.Name  = "track1_BR3"  ; track1_BR3.SetAttrs("Width2,ColorBlack")  ;
            var track2_BR3  = IF((HTT >= HWT), band4, band3)                        ; track2_BR3.Name  = "track2_BR3"  ; track2_BR3.SetAttrs("Width2,ColorBlack")  ;
            SETTEXTVISIBLE(track1_BR3, false);
            SETTEXTVISIBLE(track2_BR3, false);
            var b00_3       = FILLRGN((HTT >= HWT), track1_BR3, track2_BR3)         ; b00_3.SetAttrs("Brush#FF0000FF")                                             ;
            var b01_3       = FILLRGN((HTT < HWT), track1_BR3, track2_BR3)          ; b01_3.SetAttrs("Brush#FFFF0000")                                             ;
            // Strip 4, group G, spans 16 to 14.
            var track1_BR4  = IF((GTT >= GWT), band4, band5)                        ; track1_BR4.Name  = "track1_BR4"  ; track1_BR4.SetAttrs("Width2,ColorBlack")  ;
            var track2_BR4  = IF((GTT >= GWT), band5, band4)                        ; track2_BR4.Name  = "track2_BR4"  ; track2_BR4.SetAttrs("Width2,ColorBlack")  ;
            SETTEXTVISIBLE(track1_BR4, false);
            SETTEXTVISIBLE(track2_BR4, false);
            var b00_4       = FILLRGN((GTT >= GWT), track1_BR4, track2_BR4)         ; b00_4.SetAttrs("Brush#FF0000FF")                                             ;
            var b01_4       = FILLRGN((GTT < GWT), track1_BR4, track2_BR4)          ; b01_4.SetAttrs("Brush#FFFF0000")                                             ;
            // Strip 5, group F, spans 14 to 12. It is the last strip to use the first brush pair.
            var track1_BR5  = IF((FTT >= FWT), band5, band6)                        ; track1_BR5.Name  = "track1_BR5"  ; track1_BR5.SetAttrs("Width2,ColorBlack")  ;
            var track2_BR5  = IF((FTT >= FWT), band6, band5)                        ; track2_BR5.Name  = "track2_BR5"  ; track2_BR5.SetAttrs("Width2,ColorBlack")  ;
            SETTEXTVISIBLE(track1_BR5, false);
            SETTEXTVISIBLE(track2_BR5, false);
            var b00_5       = FILLRGN((FTT >= FWT), track1_BR5, track2_BR5)         ; b00_5.SetAttrs("Brush#FF0000FF")                                             ;
            var b01_5       = FILLRGN((FTT < FWT), track1_BR5, track2_BR5)          ; b01_5.SetAttrs("Brush#FFFF0000")                                             ;
            // Strip 6, group E, spans 12 to 10.
            var track1_BR6  = IF((ETT >= EWT), band6, band7)                        ; track1_BR6.Name  = "track1_BR6"  ; track1_BR6.SetAttrs("Width2,ColorBlack")  ;
            var track2_BR6  = IF((ETT >= EWT), band7, band6)                        ; track2_BR6.Name  = "track2_BR6"  ; track2_BR6.SetAttrs("Width2,ColorBlack")  ;
            SETTEXTVISIBLE(track1_BR6, false);
            SETTEXTVISIBLE(track2_BR6, false);
            // Strips 6 to 10 share a second brush pair, just as strips 1 to 5 share the first.
            var b00_6       = FILLRGN((ETT >= EWT), track1_BR6, track2_BR6)         ; b00_6.SetAttrs("Brush#FF00FFFF")                                             ;
            var b01_6       = FILLRGN((ETT < EWT), track1_BR6, track2_BR6)          ; b01_6.SetAttrs("Brush#FFFF00FF")                                             ;
            // Strip 7 uses group D (DTT and DWT, short arguments 10 to 20), not the first group's
            // quartets, and spans 10 to 8.
            var track1_BR7  = IF((DTT >= DWT), band7, band8)                        ; track1_BR7.Name  = "track1_BR7"  ; track1_BR7.SetAttrs("Width2,ColorBlack")  ;
            var track2_BR7  = IF((DTT >= DWT), band8, band7)                        ; track2_BR7.Name  = "track2_BR7"  ; track2_BR7.SetAttrs("Width2,ColorBlack")  ;
            SETTEXTVISIBLE(track1_BR7, false);
            SETTEXTVISIBLE(track2_BR7, false);
            var b00_7       = FILLRGN((DTT >= DWT), track1_BR7, track2_BR7)         ; b00_7.SetAttrs("Brush#FF00FFFF")                                             ;
            var b01_7       = FILLRGN((DTT < DWT), track1_BR7, track2_BR7)          ; b01_7.SetAttrs("Brush#FFFF00FF")                                             ;
            // Strip 8, group C, spans 8 to 6.
            var track1_BR8  = IF((CTT >= CWT), band8, band9)                        ; track1_BR8.Name  = "track1_BR8"  ; track1_BR8.SetAttrs("Width2,ColorBlack")  ;
            var track2_BR8  = IF((CTT >= CWT), band9, band8)                        ; track2_BR8.Name  = "track2_BR8"  ; track2_BR8.SetAttrs("Width2,ColorBlack")  ;
            SETTEXTVISIBLE(track1_BR8, false);
            SETTEXTVISIBLE(track2_BR8, false);
            var b00_8       = FILLRGN((CTT >= CWT), track1_BR8, track2_BR8)         ; b00_8.SetAttrs("Brush#FF00FFFF")                                             ;
            var b01_8       = FILLRGN((CTT < CWT), track1_BR8, track2_BR8)          ; b01_8.SetAttrs("Brush#FFFF00FF")                                             ;
            // Strip 9, group B, spans 6 to 4.
            var track1_BR9  = IF((BTT >= BWT), band9, band10)                       ; track1_BR9.Name  = "track1_BR9"  ; track1_BR9.SetAttrs("Width2,ColorBlack")  ;
            var track2_BR9  = IF((BTT >= BWT), band10, band9)                       ; track2_BR9.Name  = "track2_BR9"  ; track2_BR9.SetAttrs("Width2,ColorBlack")  ;
            SETTEXTVISIBLE(track1_BR9, false);
            SETTEXTVISIBLE(track2_BR9, false);
            var b00_9       = FILLRGN((BTT >= BWT), track1_BR9, track2_BR9)         ; b00_9.SetAttrs("Brush#FF00FFFF")                                             ;
            var b01_9       = FILLRGN((BTT < BWT), track1_BR9, track2_BR9)          ; b01_9.SetAttrs("Brush#FFFF00FF")                                             ;
            // Strip 10 uses the first group, with the shortest filters, and spans 4 to 2.
            var track1_BR10 = IF((TT >= WT), band10, band11)                        ; track1_BR10.Name = "track1_BR10" ; track1_BR10.SetAttrs("Width2,ColorBlack") ;
            var track2_BR10 = IF((TT >= WT), band11, band10)                        ; track2_BR10.Name = "track2_BR10" ; track2_BR10.SetAttrs("Width2,ColorBlack") ;
            SETTEXTVISIBLE(track1_BR10, false);
            SETTEXTVISIBLE(track2_BR10, false);
            var b00_10      = FILLRGN((TT >= WT), track1_BR10, track2_BR10)        ; b00_10.SetAttrs("Brush#FF00FFFF")                                          ;
            var b01_10      = FILLRGN((TT < WT), track1_BR10, track2_BR10)         ; b01_10.SetAttrs("Brush#FFFF00FF")                                          ;
            // Strip 11 compares the plain averages across all ten groups, spans 2 to 0, and has a
            // brush pair of its own.
            var track1_BR11 = IF((TTTotal >= WTTotal), band11, band12)              ; track1_BR11.Name = "track1_BR11" ; track1_BR11.SetAttrs("Width2,ColorBlack") ;
            var track2_BR11 = IF((TTTotal >= WTTotal), band12, band11)              ; track2_BR11.Name = "track2_BR11" ; track2_BR11.SetAttrs("Width2,ColorBlack") ;
            SETTEXTVISIBLE(track1_BR11, false);
            SETTEXTVISIBLE(track2_BR11, false);
            var b00_11      = FILLRGN((TTTotal >= WTTotal), track1_BR11, track2_BR11); b00_11.SetAttrs("Brush#FF00FF00")                                        ;
            var b01_11      = FILLRGN((TTTotal < WTTotal), track1_BR11, track2_BR11); b01_11.SetAttrs("Brush#FFFF0000")                                        ;
            // Strip 12 compares the weighted averages. It spans 0 to -2, because band13 = 24 - 2 ×
            // 13 = -2 continues the same 2-step descent.
            var track1_BR12 = IF((TTTotalW >= WTTotalW), band12, band13)            ; track1_BR12.Name = "track1_BR12" ; track1_BR12.SetAttrs("Width2,ColorBlack") ;
            var track2_BR12 = IF((TTTotalW >= WTTotalW), band13, band12)            ; track2_BR12.Name = "track2_BR12" ; track2_BR12.SetAttrs("Width2,ColorBlack") ;
            SETTEXTVISIBLE(track1_BR12, false);
            SETTEXTVISIBLE(track2_BR12, false);
            var b00_12      = FILLRGN((TTTotalW >= WTTotalW), track1_BR12, track2_BR12); b00_12.SetAttrs("Brush#95008000")                                      ;
            var b01_12      = FILLRGN((TTTotalW < WTTotalW), track1_BR12, track2_BR12); b01_12.SetAttrs("Brush#958B0000")                                      ;

            // Returns 48 series, four per strip, in strip order from top to bottom: track1,
            // track2, the fill for a true test, then the fill for a false one. The filters, scores
            // and averages are not in the package and reach the output only through the tests of
            // the tracks and fills.
            return new FormulaPackage(new FormulaData[] { track1_BR1, track2_BR1, b00_1, b01_1,
            track1_BR2, track2_BR2, b00_2, b01_2,
            track1_BR3, track2_BR3, b00_3, b01_3,
            track1_BR4, track2_BR4, b00_4, b01_4,
            track1_BR5, track2_BR5, b00_5, b01_5,
            track1_BR6, track2_BR6, b00_6, b01_6,
            track1_BR7, track2_BR7, b00_7, b01_7,
            track1_BR8, track2_BR8, b00_8, b01_8,
            track1_BR9, track2_BR9, b00_9, b01_9,
            track1_BR10, track2_BR10, b00_10, b01_10,
            track1_BR11, track2_BR11, b00_11, b01_11,
            track1_BR12, track2_BR12, b00_12, b01_12 }, "");
        }

        /// <summary>
        /// Display name of the indicator, fixed to the text "Rank".
        /// </summary>
        public override string LongName
        {
            get { return "Rank";  }
        }

        /// <summary>
        /// Returns an empty string, so no description text is supplied.
        /// </summary>
        public override string Description
        {
            get { return "";  }
        }
    }
}
