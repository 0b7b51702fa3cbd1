using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Donchain_Channel_5_Buttered_MA_4_MA_Rank_Butter_Binary_10X : FormulaBase
    {
        public double PER, DALDARA;

        public DALDARA_HK_Donchain_Channel_5_Buttered_MA_4_MA_Rank_Butter_Binary_10X()
        {
            this.AddParam("Per", "60", "0", "100", "");
            this.AddParam("DALDARA", "3", "0", "13", "");
        }

        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // The channel lines look back from the previous bar (REF(..., 1)), so the current
            // bar's own high or low never moves the channel it is compared against. All four lines
            // use the same PER window.
            var hh = HHV(REF(HIGH, 1), PER); hh.Name = "hh"; hh.SetAttrs("Width2,ColorBlack");
            // The highest of the prior lows over PER bars. Together with hh it bounds the upper
            // band that reg1 fills.
            var hl = HHV(REF(LOW, 1), PER); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlack");
            // The lowest of the prior highs over PER bars. Together with ll it bounds the lower
            // band that reg2 fills.
            var lh = LLV(REF(HIGH, 1), PER); lh.Name = "lh"; lh.SetAttrs("Width2,ColorBlack");
            var ll = LLV(REF(LOW, 1), PER); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlack");
            // hl minus lh, the gap between the two inner channel lines. It is negative when lh
            // lies above hl.
            var height = hl - lh; height.Name = "Height";
            // This is the midpoint of hl and lh, not of hh and ll. For example, hl = 110 and lh =
            // 100 give a height of 10 and a mid of 100 + 5 = 105.
            var mid = lh + height * 0.5; mid.Name = "DCA2"; mid.SetAttrs("Width2,ColorBlue");
            // A constant condition of 1 fills between hh and hl on every bar.
            var reg1 = FILLRGN(1, hh, hl); reg1.SetAttrs("ExtendLR,Brush#20FF0000");
            var reg2 = FILLRGN(1, lh, ll); reg2.SetAttrs("ExtendLR,Brush#2098FB98");
            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);
            SETTEXTVISIBLE(mid, false);

            ((O + H + L + C) / 4).Name = "Price";
            // The five MAs all filter the open/close midpoint rather than the close. Their periods
            // are fixed and do not follow PER.
            var ma1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9); ma1.Name = "MA1"; ma1.SetAttrs("width2,ColorGreen");
            var ma2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); ma2.Name = "MA2"; ma2.SetAttrs("Width2,ColorRed");
            var ma3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); ma3.Name = "MA3"; ma3.SetAttrs("Width2,ColorBlue");
            var ma4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65); ma4.Name = "MA4"; ma4.SetAttrs("Width2,ColorBlack");
            var ma5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200); ma5.Name = "MA5"; ma5.SetAttrs("Width2,ColorGold");
            // mx and mn are the upper and lower of MA1 and MA2 on each bar. Mode 13 colours bars
            // by where the close sits relative to this pair.
            var mx = MAX(ma1, ma2); mx.Name = "Mx";
            var mn = MIN(ma1, ma2); mn.Name = "Mn";
            // reg3 and reg4 use strict comparisons, so neither fills on a bar where MA1 equals
            // MA2.
            var reg3 = FILLRGN(ma1 > ma2, ma1, ma2); reg3.SetAttrs("Brush#35008000");
            var reg4 = FILLRGN(ma2 > ma1, ma2, ma1); reg4.SetAttrs("Brush#35FF0000");
            SETTEXTVISIBLE(ma1, false);
            SETTEXTVISIBLE(ma2, false);
            SETTEXTVISIBLE(ma3, false);
            SETTEXTVISIBLE(ma4, false);
            SETTEXTVISIBLE(ma5, false);

            // Butt1..Butt22 form a ladder of periods in ascending order, from 3 up to 250. The
            // scoring groups below pick rungs from it by index, so inserting or reordering a rung
            // shifts every group.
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

            // Each scoring input is a Clone, so it can carry its own Name. Renaming the shared
            // butt series directly would rename it for every group that uses it. The odd-numbered
            // members of a group (the "D" set) are four adjacent fast rungs. The even-numbered
            // members (the "W" set) are four wider-spaced slower rungs.
            var x1 = butt1.Clone(); x1.Name = "D1";
            var x2 = butt6.Clone(); x2.Name = "W1";
            var x3 = butt2.Clone(); x3.Name = "D2";
            var x4 = butt8.Clone(); x4.Name = "W2";
            var x5 = butt3.Clone(); x5.Name = "D3";
            var x6 = butt11.Clone(); x6.Name = "W3";
            var x7 = butt4.Clone(); x7.Name = "D4";
            var x8 = butt13.Clone(); x8.Name = "W4";
            // Each later group (y, z, a ... g) slides the same pattern one rung slower. Here the D
            // set is Butt2, 3, 4, 5 and the W set is Butt8, 11, 13, 14. The tenth group ends at
            // Butt13 and Butt22.
            var y1 = butt2.Clone(); y1.Name = "BD1";
            var y2 = butt8.Clone(); y2.Name = "BW1";
            var y3 = butt3.Clone(); y3.Name = "BD2";
            var y4 = butt11.Clone(); y4.Name = "BW2";
            var y5 = butt4.Clone(); y5.Name = "BD3";
            var y6 = butt13.Clone(); y6.Name = "BW3";
            var y7 = butt5.Clone(); y7.Name = "BD4";
            var y8 = butt14.Clone(); y8.Name = "BW4";
            var z1 = butt3.Clone(); z1.Name = "CD1";
            var z2 = butt11.Clone(); z2.Name = "CW1";
            var z3 = butt4.Clone(); z3.Name = "CD2";
            var z4 = butt13.Clone(); z4.Name = "CW2";
            var z5 = butt5.Clone(); z5.Name = "CD3";
            var z6 = butt14.Clone(); z6.Name = "CW3";
            var z7 = butt6.Clone(); z7.Name = "CD4";
            var z8 = butt15.Clone(); z8.Name = "CW4";
            var a1 = butt4.Clone(); a1.Name = "DD1";
            var a2 = butt13.Clone(); a2.Name = "DW1";
            var a3 = butt5.Clone(); a3.Name = "DD2";
            var a4 = butt14.Clone(); a4.Name = "DW2";
            var a5 = butt6.Clone(); a5.Name = "DD3";
            var a6 = butt15.Clone(); a6.Name = "DW3";
            var a7 = butt7.Clone(); a7.Name = "DD4";
            var a8 = butt16.Clone(); a8.Name = "DW4";
            var b1 = butt5.Clone(); b1.Name = "ED1";
            var b2 = butt14.Clone(); b2.Name = "EW1";
            var b3 = butt6.Clone(); b3.Name = "ED2";
            var b4 = butt15.Clone(); b4.Name = "EW2";
            var b5 = butt7.Clone(); b5.Name = "ED3";
            var b6 = butt16.Clone(); b6.Name = "EW3";
            var b7 = butt8.Clone(); b7.Name = "ED4";
            var b8 = butt17.Clone(); b8.Name = "EW4";
            var c1 = butt6.Clone(); c1.Name = "FD1";
            var c2 = butt15.Clone(); c2.Name = "FW1";
            var c3 = butt7.Clone(); c3.Name = "FD2";
            var c4 = butt16.Clone(); c4.Name = "FW2";
            var c5 = butt8.Clone(); c5.Name = "FD3";
            var c6 = butt17.Clone(); c6.Name = "FW3";
            var c7 = butt9.Clone(); c7.Name = "FD4";
            var c8 = butt18.Clone(); c8.Name = "FW4";
            var d1 = butt7.Clone(); d1.Name = "GD1";
            var d2 = butt16.Clone(); d2.Name = "GW1";
            var d3 = butt8.Clone(); d3.Name = "GD2";
            var d4 = butt17.Clone(); d4.Name = "GW2";
            var d5 = butt9.Clone(); d5.Name = "GD3";
            var d6 = butt18.Clone(); d6.Name = "GW3";
            var d7 = butt10.Clone(); d7.Name = "GD4";
            var d8 = butt19.Clone(); d8.Name = "GW4";
            var e1 = butt8.Clone(); e1.Name = "HD1";
            var e2 = butt17.Clone(); e2.Name = "HW1";
            var e3 = butt9.Clone(); e3.Name = "HD2";
            var e4 = butt18.Clone(); e4.Name = "HW2";
            var e5 = butt10.Clone(); e5.Name = "HD3";
            var e6 = butt19.Clone(); e6.Name = "HW3";
            var e7 = butt11.Clone(); e7.Name = "HD4";
            var e8 = butt20.Clone(); e8.Name = "HW4";
            var f1 = butt9.Clone(); f1.Name = "ID1";
            var f2 = butt18.Clone(); f2.Name = "IW1";
            var f3 = butt10.Clone(); f3.Name = "ID2";
            var f4 = butt19.Clone(); f4.Name = "IW2";
            var f5 = butt11.Clone(); f5.Name = "ID3";
            var f6 = butt20.Clone(); f6.Name = "IW3";
            var f7 = butt12.Clone(); f7.Name = "ID4";
            var f8 = butt21.Clone(); f8.Name = "IW4";
            var g1 = butt10.Clone(); g1.Name = "JD1";
            var g2 = butt19.Clone(); g2.Name = "JW1";
            var g3 = butt11.Clone(); g3.Name = "JD2";
            var g4 = butt20.Clone(); g4.Name = "JW2";
            var g5 = butt12.Clone(); g5.Name = "JD3";
            var g6 = butt21.Clone(); g6.Name = "JW3";
            var g7 = butt13.Clone(); g7.Name = "JD4";
            var g8 = butt22.Clone(); g8.Name = "JW4";


            // This scores the ordering of the four D series, x1, x3, x5, x7, from fastest to
            // slowest. It gives 5 when they are strictly stacked fastest-on-top, and lower values
            // as the ordering moves away from that. All comparisons are strict, so any tie between
            // two of the four makes every branch fail and the result is 0.
            var d1Condition1 = IF(x1 > x3 & x3 > x5 & x5 > x7, 5, IF(x1 > x3 & x3 > x7 & x7 > x5 | x1 > x5 & x5 > x3 & x3 > x7 | x3 > x1 & x1 > x5 & x5 > x7, 4, IF(x3 > x1 & x1 > x7 & x7 > x5, 3, IF(x1 > x5 & x5 > x7 & x7 > x3 | x1 > x7 & x7 > x3 & x3 > x5 | x3 > x5 & x5 > x1 & x1 > x7 | x5 > x1 & x1 > x3 & x3 > x7, 2, IF(x1 > x7 & x7 > x5 & x5 > x3 | x5 > x3 & x3 > x1 & x1 > x7, 1, 0)))));
            d1Condition1.Name = "DCondition1";
            // This is the mirror of DCondition1 and scores fastest-at-bottom orderings from -5 to
            // -1. It also gives 0 on any tie. The two conditions are always added together, never
            // used alone.
            var d1Condition2 = IF(x7 > x5 & x5 > x3 & x3 > x1, -5, IF(x5 > x7 & x7 > x3 & x3 > x1 | x7 > x3 & x3 > x5 & x5 > x1 | x7 > x5 & x5 > x1 & x1 > x3, -4, IF(x5 > x7 & x7 > x1 & x1 > x3, -3, IF(x3 > x7 & x7 > x5 & x5 > x1 | x5 > x3 & x3 > x7 & x7 > x1 | x7 > x1 & x1 > x5 & x5 > x3 | x7 > x3 & x3 > x1 & x1 > x5, -2, IF(x3 > x5 & x5 > x7 & x7 > x1 | x7 > x1 & x1 > x3 & x3 > x5, -1, 0)))));
            d1Condition2.Name = "DCondition2";

            // This is the same ordering table as DCondition1, applied to the W series x2, x4, x6,
            // x8. Its scores are ten times larger, so the step is 10 and the range is ±50.
            var wCondition1 = IF(x2 > x4 & x4 > x6 & x6 > x8, 50, IF(x2 > x4 & x4 > x8 & x8 > x6 | x2 > x6 & x6 > x4 & x4 > x8 | x4 > x2 & x2 > x6 & x6 > x8, 40, IF(x4 > x2 & x2 > x8 & x8 > x6, 30, IF(x2 > x6 & x6 > x8 & x8 > x4 | x2 > x8 & x8 > x4 & x4 > x6 | x4 > x6 & x6 > x2 & x2 > x8 | x6 > x2 & x2 > x4 & x4 > x8, 20, IF(x2 > x8 & x8 > x6 & x6 > x4 | x6 > x4 & x4 > x2 & x2 > x8, 10, 0)))));
            wCondition1.Name = "WCondition1";
            // This is the negative mirror for the W series, ranging from -10 to -50.
            var wCondition2 = IF(x8 > x6 & x6 > x4 & x4 > x2, -50, IF(x6 > x8 & x8 > x4 & x4 > x2 | x8 > x4 & x4 > x6 & x6 > x2 | x8 > x6 & x6 > x2 & x2 > x4, -40, IF(x6 > x8 & x8 > x2 & x2 > x4, -30, IF(x4 > x8 & x8 > x6 & x6 > x2 | x6 > x4 & x4 > x8 & x8 > x2 | x8 > x2 & x2 > x6 & x6 > x4 | x8 > x4 & x4 > x2 & x2 > x6, -20, IF(x4 > x6 & x6 > x8 & x8 > x2 | x8 > x2 & x2 > x4 & x4 > x6, -10, 0)))));
            wCondition2.Name = "WCondition2";

            var bdCondition1 = IF(y1 > y3 & y3 > y5 & y5 > y7, 5, IF(y1 > y3 & y3 > y7 & y7 > y5 | y1 > y5 & y5 > y3 & y3 > y7 | y3 > y1 & y1 > y5 & y5 > y7, 4, IF(y3 > y1 & y1 > y7 & y7 > y5, 3, IF(y1 > y5 & y5 > y7 & y7 > y3 | y1 > y7 & y7 > y3 & y3 > y5 | y3 > y5 & y5 > y1 & y1 > y7 | y5 > y1 & y1 > y3 & y3 > y7, 2, IF(y1 > y7 & y7 > y5 & y5 > y3 | y5 > y3 & y3 > y1 & y1 > y7, 1, 0)))));
            bdCondition1.Name = "BDCondition1";
            var bdCondition2 = IF(y7 > y5 & y5 > y3 & y3 > y1, -5, IF(y5 > y7 & y7 > y3 & y3 > y1 | y7 > y3 & y3 > y5 & y5 > y1 | y7 > y5 & y5 > y1 & y1 > y3, -4, IF(y5 > y7 & y7 > y1 & y1 > y3, -3, IF(y3 > y7 & y7 > y5 & y5 > y1 | y5 > y3 & y3 > y7 & y7 > y1 | y7 > y1 & y1 > y5 & y5 > y3 | y7 > y3 & y3 > y1 & y1 > y5, -2, IF(y3 > y5 & y5 > y7 & y7 > y1 | y7 > y1 & y1 > y3 & y3 > y5, -1, 0)))));
            bdCondition2.Name = "BDCondition2";

            var bwCondition1 = IF(y2 > y4 & y4 > y6 & y6 > y8, 50, IF(y2 > y4 & y4 > y8 & y8 > y6 | y2 > y6 & y6 > y4 & y4 > y8 | y4 > y2 & y2 > y6 & y6 > y8, 40, IF(y4 > y2 & y2 > y8 & y8 > y6, 30, IF(y2 > y6 & y6 > y8 & y8 > y4 | y2 > y8 & y8 > y4 & y4 > y6 | y4 > y6 & y6 > y2 & y2 > y8 | y6 > y2 & y2 > y4 & y4 > y8, 20, IF(y2 > y8 & y8 > y6 & y6 > y4 | y6 > y4 & y4 > y2 & y2 > y8, 10, 0)))));
            bwCondition1.Name = "BWCondition1";
            var bwCondition2 = IF(y8 > y6 & y6 > y4 & y4 > y2, -50, IF(y6 > y8 & y8 > y4 & y4 > y2 | y8 > y4 & y4 > y6 & y6 > y2 | y8 > y6 & y6 > y2 & y2 > y4, -40, IF(y6 > y8 & y8 > y2 & y2 > y4, -30, IF(y4 > y8 & y8 > y6 & y6 > y2 | y6 > y4 & y4 > y8 & y8 > y2 | y8 > y2 & y2 > y6 & y6 > y4 | y8 > y4 & y4 > y2 & y2 > y6, -20, IF(y4 > y6 & y6 > y8 & y8 > y2 | y8 > y2 & y2 > y4 & y4 > y6, -10, 0)))));
            bwCondition2.Name = "BWCondition2";

            var cdCondition1 = IF(z1 > z3 & z3 > z5 & z5 > z7, 5, IF(z1 > z3 & z3 > z7 & z7 > z5 | z1 > z5 & z5 > z3 & z3 > z7 | z3 > z1 & z1 > z5 & z5 > z7, 4, IF(z3 > z1 & z1 > z7 & z7 > z5, 3, IF(z1 > z5 & z5 > z7 & z7 > z3 | z1 > z7 & z7 > z3 & z3 > z5 | z3 > z5 & z5 > z1 & z1 > z7 | z5 > z1 & z1 > z3 & z3 > z7, 2, IF(z1 > z7 & z7 > z5 & z5 > z3 | z5 > z3 & z3 > z1 & z1 > z7, 1, 0)))));
            cdCondition1.Name = "CDCondition1";
            var cdCondition2 = IF(z7 > z5 & z5 > z3 & z3 > z1, -5, IF(z5 > z7 & z7 > z3 & z3 > z1 | z7 > z3 & z3 > z5 & z5 > z1 | z7 > z5 & z5 > z1 & z1 > z3, -4, IF(z5 > z7 & z7 > z1 & z1 > z3, -3, IF(z3 > z7 & z7 > z5 & z5 > z1 | z5 > z3 & z3 > z7 & z7 > z1 | z7 > z1 & z1 > z5 & z5 > z3 | z7 > z3 & z3 > z1 & z1 > z5, -2, IF(z3 > z5 & z5 > z7 & z7 > z1 | z7 > z1 & z1 > z3 & z3 > z5, -1, 0)))));
            cdCondition2.Name = "CDCondition2";

            var cwCondition1 = IF(z2 > z4 & z4 > z6 & z6 > z8, 50, IF(z2 > z4 & z4 > z8 & z8 > z6 | z2 > z6 & z6 > z4 & z4 > z8 | z4 > z2 & z2 > z6 & z6 > z8, 40, IF(z4 > z2 & z2 > z8 & z8 > z6, 30, IF(z2 > z6 & z6 > z8 & z8 > z4 | z2 > z8 & z8 > z4 & z4 > z6 | z4 > z6 & z6 > z2 & z2 > z8 | z6 > z2 & z2 > z4 & z4 > z8, 20, IF(z2 > z8 & z8 > z6 & z6 > z4 | z6 > z4 & z4 > z2 & z2 > z8, 10, 0)))));
            cwCondition1.Name = "CWCondition1";
            var cwCondition2 = IF(z8 > z6 & z6 > z4 & z4 > z2, -50, IF(z6 > z8 & z8 > z4 & z4 > z2 | z8 > z4 & z4 > z6 & z6 > z2 | z8 > z6 & z6 > z2 & z2 > z4, -40, IF(z6 > z8 & z8 > z2 & z2 > z4, -30, IF(z4 > z8 & z8 > z6 & z6 > z2 | z6 > z4 & z4 > z8 & z8 > z2 | z8 > z2 & z2 > z6 & z6 > z4 | z8 > z4 & z4 > z2 & z2 > z6, -20, IF(z4 > z6 & z6 > z8 & z8 > z2 | z8 > z2 & z2 > z4 & z4 > z6, -10, 0)))));
            cwCondition2.Name = "CWCondition2";

            var ddCondition1 = IF(a1 > a3 & a3 > a5 & a5 > a7, 5, IF(a1 > a3 & a3 > a7 & a7 > a5 | a1 > a5 & a5 > a3 & a3 > a7 | a3 > a1 & a1 > a5 & a5 > a7, 4, IF(a3 > a1 & a1 > a7 & a7 > a5, 3, IF(a1 > a5 & a5 > a7 & a7 > a3 | a1 > a7 & a7 > a3 & a3 > a5 | a3 > a5 & a5 > a1 & a1 > a7 | a5 > a1 & a1 > a3 & a3 > a7, 2, IF(a1 > a7 & a7 > a5 & a5 > a3 | a5 > a3 & a3 > a1 & a1 > a7, 1, 0)))));
            ddCondition1.Name = "DDCondition1";
            var ddCondition2 = IF(a7 > a5 & a5 > a3 & a3 > a1, -5, IF(a5 > a7 & a7 > a3 & a3 > a1 | a7 > a3 & a3 > a5 & a5 > a1 | a7 > a5 & a5 > a1 & a1 > a3, -4, IF(a5 > a7 & a7 > a1 & a1 > a3, -3, IF(a3 > a7 & a7 > a5 & a5 > a1 | a5 > a3 & a3 > a7 & a7 > a1 | a7 > a1 & a1 > a5 & a5 > a3 | a7 > a3 & a3 > a1 & a1 > a5, -2, IF(a3 > a5 & a5 > a7 & a7 > a1 | a7 > a1 & a1 > a3 & a3 > a5, -1, 0)))));
            ddCondition2.Name = "DDCondition2";

            var dwCondition1 = IF(a2 > a4 & a4 > a6 & a6 > a8, 50, IF(a2 > a4 & a4 > a8 & a8 > a6 | a2 > a6 & a6 > a4 & a4 > a8 | a4 > a2 & a2 > a6 & a6 > a8, 40, IF(a4 > a2 & a2 > a8 & a8 > a6, 30, IF(a2 > a6 & a6 > a8 & a8 > a4 | a2 > a8 & a8 > a4 & a4 > a6 | a4 > a6 & a6 > a2 & a2 > a8 | a6 > a2 & a2 > a4 & a4 > a8, 20, IF(a2 > a8 & a8 > a6 & a6 > a4 | a6 > a4 & a4 > a2 & a2 > a8, 10, 0)))));
            dwCondition1.Name = "DWCondition1";
            var dwCondition2 = IF(a8 > a6 & a6 > a4 & a4 > a2, -50, IF(a6 > a8 & a8 > a4 & a4 > a2 | a8 > a4 & a4 > a6 & a6 > a2 | a8 > a6 & a6 > a2 & a2 > a4, -40, IF(a6 > a8 & a8 > a2 & a2 > a4, -30, IF(a4 > a8 & a8 > a6 & a6 > a2 | a6 > a4 & a4 > a8 & a8 > a2 | a8 > a2 & a2 > a6 & a6 > a4 | a8 > a4 & a4 > a2 & a2 > a6, -20, IF(a4 > a6 & a6 > a8 & a8 > a2 | a8 > a2 & a2 > a4 & a4 > a6, -10, 0)))));
            dwCondition2.Name = "DWCondition2";

            var edCondition1 = IF(b1 > b3 & b3 > b5 & b5 > b7, 5, IF(b1 > b3 & b3 > b7 & b7 > b5 | b1 > b5 & b5 > b3 & b3 > b7 | b3 > b1 & b1 > b5 & b5 > b7, 4, IF(b3 > b1 & b1 > b7 & b7 > b5, 3, IF(b1 > b5 & b5 > b7 & b7 > b3 | b1 > b7 & b7 > b3 & b3 > b5 | b3 > b5 & b5 > b1 & b1 > b7 | b5 > b1 & b1 > b3 & b3 > b7, 2, IF(b1 > b7 & b7 > b5 & b5 > b3 | b5 > b3 & b3 > b1 & b1 > b7, 1, 0)))));
            edCondition1.Name = "EDCondition1";
            var edCondition2 = IF(b7 > b5 & b5 > b3 & b3 > b1, -5, IF(b5 > b7 & b7 > b3 & b3 > b1 | b7 > b3 & b3 > b5 & b5 > b1 | b7 > b5 & b5 > b1 & b1 > b3, -4, IF(b5 > b7 & b7 > b1 & b1 > b3, -3, IF(b3 > b7 & b7 > b5 & b5 > b1 | b5 > b3 & b3 > b7 & b7 > b1 | b7 > b1 & b1 > b5 & b5 > b3 | b7 > b3 & b3 > b1 & b1 > b5, -2, IF(b3 > b5 & b5 > b7 & b7 > b1 | b7 > b1 & b1 > b3 & b3 > b5, -1, 0)))));
            edCondition2.Name = "EDCondition2";

            var ewCondition1 = IF(b2 > b4 & b4 > b6 & b6 > b8, 50, IF(b2 > b4 & b4 > b8 & b8 > b6 | b2 > b6 & b6 > b4 & b4 > b8 | b4 > b2 & b2 > b6 & b6 > b8, 40, IF(b4 > b2 & b2 > b8 & b8 > b6, 30, IF(b2 > b6 & b6 > b8 & b8 > b4 | b2 > b8 & b8 > b4 & b4 > b6 | b4 > b6 & b6 > b2 & b2 > b8 | b6 > b2 & b2 > b4 & b4 > b8, 20, IF(b2 > b8 & b8 > b6 & b6 > b4 | b6 > b4 & b4 > b2 & b2 > b8, 10, 0)))));
            ewCondition1.Name = "EWCondition1";
            var ewCondition2 = IF(b8 > b6 & b6 > b4 & b4 > b2, -50, IF(b6 > b8 & b8 > b4 & b4 > b2 | b8 > b4 & b4 > b6 & b6 > b2 | b8 > b6 & b6 > b2 & b2 > b4, -40, IF(b6 > b8 & b8 > b2 & b2 > b4, -30, IF(b4 > b8 & b8 > b6 & b6 > b2 | b6 > b4 & b4 > b8 & b8 > b2 | b8 > b2 & b2 > b6 & b6 > b4 | b8 > b4 & b4 > b2 & b2 > b6, -20, IF(b4 > b6 & b6 > b8 & b8 > b2 | b8 > b2 & b2 > b4 & b4 > b6, -10, 0)))));
            ewCondition2.Name = "EWCondition2";

            var fdCondition1 = IF(c1 > c3 & c3 > c5 & c5 > c7, 5, IF(c1 > c3 & c3 > c7 & c7 > c5 | c1 > c5 & c5 > c3 & c3 > c7 | c3 > c1 & c1 > c5 & c5 > c7, 4, IF(c3 > c1 & c1 > c7 & c7 > c5, 3, IF(c1 > c5 & c5 > c7 & c7 > c3 | c1 > c7 & c7 > c3 & c3 > c5 | c3 > c5 & c5 > c1 & c1 > c7 | c5 > c1 & c1 > c3 & c3 > c7, 2, IF(c1 > c7 & c7 > c5 & c5 > c3 | c5 > c3 & c3 > c1 & c1 > c7, 1, 0)))));
            fdCondition1.Name = "FDCondition1";
            var fdCondition2 = IF(c7 > c5 & c5 > c3 & c3 > c1, -5, IF(c5 > c7 & c7 > c3 & c3 > c1 | c7 > c3 & c3 > c5 & c5 > c1 | c7 > c5 & c5 > c1 & c1 > c3, -4, IF(c5 > c7 & c7 > c1 & c1 > c3, -3, IF(c3 > c7 & c7 > c5 & c5 > c1 | c5 > c3 & c3 > c7 & c7 > c1 | c7 > c1 & c1 > c5 & c5 > c3 | c7 > c3 & c3 > c1 & c1 > c5, -2, IF(c3 > c5 & c5 > c7 & c7 > c1 | c7 > c1 & c1 > c3 & c3 > c5, -1, 0)))));
            fdCondition2.Name = "FDCondition2";

            var fwCondition1 = IF(c2 > c4 & c4 > c6 & c6 > c8, 50, IF(c2 > c4 & c4 > c8 & c8 > c6 | c2 > c6 & c6 > c4 & c4 > c8 | c4 > c2 & c2 > c6 & c6 > c8, 40, IF(c4 > c2 & c2 > c8 & c8 > c6, 30, IF(c2 > c6 & c6 > c8 & c8 > c4 | c2 > c8 & c8 > c4 & c4 > c6 | c4 > c6 & c6 > c2 & c2 > c8 | c6 > c2 & c2 > c4 & c4 > c8, 20, IF(c2 > c8 & c8 > c6 & c6 > c4 | c6 > c4 & c4 > c2 & c2 > c8, 10, 0)))));
            fwCondition1.Name = "FWCondition1";
            var fwCondition2 = IF(c8 > c6 & c6 > c4 & c4 > c2, -50, IF(c6 > c8 & c8 > c4 & c4 > c2 | c8 > c4 & c4 > c6 & c6 > c2 | c8 > c6 & c6 > c2 & c2 > c4, -40, IF(c6 > c8 & c8 > c2 & c2 > c4, -30, IF(c4 > c8 & c8 > c6 & c6 > c2 | c6 > c4 & c4 > c8 & c8 > c2 | c8 > c2 & c2 > c6 & c6 > c4 | c8 > c4 & c4 > c2 & c2 > c6, -20, IF(c4 > c6 & c6 > c8 & c8 > c2 | c8 > c2 & c2 > c4 & c4 > c6, -10, 0)))));
            fwCondition2.Name = "FWCondition2";

            var gdCondition1 = IF(d1 > d3 & d3 > d5 & d5 > d7, 5, IF(d1 > d3 & d3 > d7 & d7 > d5 | d1 > d5 & d5 > d3 & d3 > d7 | d3 > d1 & d1 > d5 & d5 > d7, 4, IF(d3 > d1 & d1 > d7 & d7 > d5, 3, IF(d1 > d5 & d5 > d7 & d7 > d3 | d1 > d7 & d7 > d3 & d3 > d5 | d3 > d5 & d5 > d1 & d1 > d7 | d5 > d1 & d1 > d3 & d3 > d7, 2, IF(d1 > d7 & d7 > d5 & d5 > d3 | d5 > d3 & d3 > d1 & d1 > d7, 1, 0)))));
            gdCondition1.Name = "GDCondition1";
            var gdCondition2 = IF(d7 > d5 & d5 > d3 & d3 > d1, -5, IF(d5 > d7 & d7 > d3 & d3 > d1 | d7 > d3 & d3 > d5 & d5 > d1 | d7 > d5 & d5 > d1 & d1 > d3, -4, IF(d5 > d7 & d7 > d1 & d1 > d3, -3, IF(d3 > d7 & d7 > d5 & d5 > d1 | d5 > d3 & d3 > d7 & d7 > d1 | d7 > d1 & d1 > d5 & d5 > d3 | d7 > d3 & d3 > d1 & d1 > d5, -2, IF(d3 > d5 & d5 > d7 & d7 > d1 | d7 > d1 & d1 > d3 & d3 > d5, -1, 0)))));
            gdCondition2.Name = "GDCondition2";

            var gwCondition1 = IF(d2 > d4 & d4 > d6 & d6 > d8, 50, IF(d2 > d4 & d4 > d8 & d8 > d6 | d2 > d6 & d6 > d4 & d4 > d8 | d4 > d2 & d2 > d6 & d6 > d8, 40, IF(d4 > d2 & d2 > d8 & d8 > d6, 30, IF(d2 > d6 & d6 > d8 & d8 > d4 | d2 > d8 & d8 > d4 & d4 > d6 | d4 > d6 & d6 > d2 & d2 > d8 | d6 > d2 & d2 > d4 & d4 > d8, 20, IF(d2 > d8 & d8 > d6 & d6 > d4 | d6 > d4 & d4 > d2 & d2 > d8, 10, 0)))));
            gwCondition1.Name = "GWCondition1";
            var gwCondition2 = IF(d8 > d6 & d6 > d4 & d4 > d2, -50, IF(d6 > d8 & d8 > d4 & d4 > d2 | d8 > d4 & d4 > d6 & d6 > d2 | d8 > d6 & d6 > d2 & d2 > d4, -40, IF(d6 > d8 & d8 > d2 & d2 > d4, -30, IF(d4 > d8 & d8 > d6 & d6 > d2 | d6 > d4 & d4 > d8 & d8 > d2 | d8 > d2 & d2 > d6 & d6 > d4 | d8 > d4 & d4 > d2 & d2 > d6, -20, IF(d4 > d6 & d6 > d8 & d8 > d2 | d8 > d2 & d2 > d4 & d4 > d6, -10, 0)))));
            gwCondition2.Name = "GWCondition2";

            var hdCondition1 = IF(e1 > e3 & e3 > e5 & e5 > e7, 5, IF(e1 > e3 & e3 > e7 & e7 > e5 | e1 > e5 & e5 > e3 & e3 > e7 | e3 > e1 & e1 > e5 & e5 > e7, 4, IF(e3 > e1 & e1 > e7 & e7 > e5, 3, IF(e1 > e5 & e5 > e7 & e7 > e3 | e1 > e7 & e7 > e3 & e3 > e5 | e3 > e5 & e5 > e1 & e1 > e7 | e5 > e1 & e1 > e3 & e3 > e7, 2, IF(e1 > e7 & e7 > e5 & e5 > e3 | e5 > e3 & e3 > e1 & e1 > e7, 1, 0)))));
            hdCondition1.Name = "HDCondition1";
            var hdCondition2 = IF(e7 > e5 & e5 > e3 & e3 > e1, -5, IF(e5 > e7 & e7 > e3 & e3 > e1 | e7 > e3 & e3 > e5 & e5 > e1 | e7 > e5 & e5 > e1 & e1 > e3, -4, IF(e5 > e7 & e7 > e1 & e1 > e3, -3, IF(e3 > e7 & e7 > e5 & e5 > e1 | e5 > e3 & e3 > e7 & e7 > e1 | e7 > e1 & e1 > e5 & e5 > e3 | e7 > e3 & e3 > e1 & e1 > e5, -2, IF(e3 > e5 & e5 > e7 & e7 > e1 | e7 > e1 & e1 > e3 & e3 > e5, -1, 0)))));
            hdCondition2.Name = "HDCondition2";

            var hwCondition1 = IF(e2 > e4 & e4 > e6 & e6 > e8, 50, IF(e2 > e4 & e4 > e8 & e8 > e6 | e2 > e6 & e6 > e4 & e4 > e8 | e4 > e2 & e2 > e6 & e6 > e8, 40, IF(e4 > e2 & e2 > e8 & e8 > e6, 30, IF(e2 > e6 & e6 > e8 & e8 > e4 | e2 > e8 & e8 > e4 & e4 > e6 | e4 > e6 & e6 > e2 & e2 > e8 | e6 > e2 & e2 > e4 & e4 > e8, 20, IF(e2 > e8 & e8 > e6 & e6 > e4 | e6 > e4 & e4 > e2 & e2 > e8, 10, 0)))));
            hwCondition1.Name = "HWCondition1";
            var hwCondition2 = IF(e8 > e6 & e6 > e4 & e4 > e2, -50, IF(e6 > e8 & e8 > e4 & e4 > e2 | e8 > e4 & e4 > e6 & e6 > e2 | e8 > e6 & e6 > e2 & e2 > e4, -40, IF(e6 > e8 & e8 > e2 & e2 > e4, -30, IF(e4 > e8 & e8 > e6 & e6 > e2 | e6 > e4 & e4 > e8 & e8 > e2 | e8 > e2 & e2 > e6 & e6 > e4 | e8 > e4 & e4 > e2 & e2 > e6, -20, IF(e4 > e6 & e6 > e8 & e8 > e2 | e8 > e2 & e2 > e4 & e4 > e6, -10, 0)))));
            hwCondition2.Name = "HWCondition2";

            var idCondition1 = IF(f1 > f3 & f3 > f5 & f5 > f7, 5, IF(f1 > f3 & f3 > f7 & f7 > f5 | f1 > f5 & f5 > f3 & f3 > f7 | f3 > f1 & f1 > f5 & f5 > f7, 4, IF(f3 > f1 & f1 > f7 & f7 > f5, 3, IF(f1 > f5 & f5 > f7 & f7 > f3 | f1 > f7 & f7 > f3 & f3 > f5 | f3 > f5 & f5 > f1 & f1 > f7 | f5 > f1 & f1 > f3 & f3 > f7, 2, IF(f1 > f7 & f7 > f5 & f5 > f3 | f5 > f3 & f3 > f1 & f1 > f7, 1, 0)))));
            idCondition1.Name = "IDCondition1";
            var idCondition2 = IF(f7 > f5 & f5 > f3 & f3 > f1, -5, IF(f5 > f7 & f7 > f3 & f3 > f1 | f7 > f3 & f3 > f5 & f5 > f1 | f7 > f5 & f5 > f1 & f1 > f3, -4, IF(f5 > f7 & f7 > f1 & f1 > f3, -3, IF(f3 > f7 & f7 > f5 & f5 > f1 | f5 > f3 & f3 > f7 & f7 > f1 | f7 > f1 & f1 > f5 & f5 > f3 | f7 > f3 & f3 > f1 & f1 > f5, -2, IF(f3 > f5 & f5 > f7 & f7 > f1 | f7 > f1 & f1 > f3 & f3 > f5, -1, 0)))));
            idCondition2.Name = "IDCondition2";

            var iwCondition1 = IF(f2 > f4 & f4 > f6 & f6 > f8, 50, IF(f2 > f4 & f4 > f8 & f8 > f6 | f2 > f6 & f6 > f4 & f4 > f8 | f4 > f2 & f2 > f6 & f6 > f8, 40, IF(f4 > f2 & f2 > f8 & f8 > f6, 30, IF(f2 > f6 & f6 > f8 & f8 > f4 | f2 > f8 & f8 > f4 & f4 > f6 | f4 > f6 & f6 > f2 & f2 > f8 | f6 > f2 & f2 > f4 & f4 > f8, 20, IF(f2 > f8 & f8 > f6 & f6 > f4 | f6 > f4 & f4 > f2 & f2 > f8, 10, 0)))));
            iwCondition1.Name = "IWCondition1";
            var iwCondition2 = IF(f8 > f6 & f6 > f4 & f4 > f2, -50, IF(f6 > f8 & f8 > f4 & f4 > f2 | f8 > f4 & f4 > f6 & f6 > f2 | f8 > f6 & f6 > f2 & f2 > f4, -40, IF(f6 > f8 & f8 > f2 & f2 > f4, -30, IF(f4 > f8 & f8 > f6 & f6 > f2 | f6 > f4 & f4 > f8 & f8 > f2 | f8 > f2 & f2 > f6 & f6 > f4 | f8 > f4 & f4 > f2 & f2 > f6, -20, IF(f4 > f6 & f6 > f8 & f8 > f2 | f8 > f2 & f2 > f4 & f4 > f6, -10, 0)))));
            iwCondition2.Name = "IWCondition2";

            var jdCondition1 = IF(g1 > g3 & g3 > g5 & g5 > g7, 5, IF(g1 > g3 & g3 > g7 & g7 > g5 | g1 > g5 & g5 > g3 & g3 > g7 | g3 > g1 & g1 > g5 & g5 > g7, 4, IF(g3 > g1 & g1 > g7 & g7 > g5, 3, IF(g1 > g5 & g5 > g7 & g7 > g3 | g1 > g7 & g7 > g3 & g3 > g5 | g3 > g5 & g5 > g1 & g1 > g7 | g5 > g1 & g1 > g3 & g3 > g7, 2, IF(g1 > g7 & g7 > g5 & g5 > g3 | g5 > g3 & g3 > g1 & g1 > g7, 1, 0)))));
            jdCondition1.Name = "JDCondition1";
            var jdCondition2 = IF(g7 > g5 & g5 > g3 & g3 > g1, -5, IF(g5 > g7 & g7 > g3 & g3 > g1 | g7 > g3 & g3 > g5 & g5 > g1 | g7 > g5 & g5 > g1 & g1 > g3, -4, IF(g5 > g7 & g7 > g1 & g1 > g3, -3, IF(g3 > g7 & g7 > g5 & g5 > g1 | g5 > g3 & g3 > g7 & g7 > g1 | g7 > g1 & g1 > g5 & g5 > g3 | g7 > g3 & g3 > g1 & g1 > g5, -2, IF(g3 > g5 & g5 > g7 & g7 > g1 | g7 > g1 & g1 > g3 & g3 > g5, -1, 0)))));
            jdCondition2.Name = "JDCondition2";

            var jwCondition1 = IF(g2 > g4 & g4 > g6 & g6 > g8, 50, IF(g2 > g4 & g4 > g8 & g8 > g6 | g2 > g6 & g6 > g4 & g4 > g8 | g4 > g2 & g2 > g6 & g6 > g8, 40, IF(g4 > g2 & g2 > g8 & g8 > g6, 30, IF(g2 > g6 & g6 > g8 & g8 > g4 | g2 > g8 & g8 > g4 & g4 > g6 | g4 > g6 & g6 > g2 & g2 > g8 | g6 > g2 & g2 > g4 & g4 > g8, 20, IF(g2 > g8 & g8 > g6 & g6 > g4 | g6 > g4 & g4 > g2 & g2 > g8, 10, 0)))));
            jwCondition1.Name = "JWCondition1";
            var jwCondition2 = IF(g8 > g6 & g6 > g4 & g4 > g2, -50, IF(g6 > g8 & g8 > g4 & g4 > g2 | g8 > g4 & g4 > g6 & g6 > g2 | g8 > g6 & g6 > g2 & g2 > g4, -40, IF(g6 > g8 & g8 > g2 & g2 > g4, -30, IF(g4 > g8 & g8 > g6 & g6 > g2 | g6 > g4 & g4 > g8 & g8 > g2 | g8 > g2 & g2 > g6 & g6 > g4 | g8 > g4 & g4 > g2 & g2 > g6, -20, IF(g4 > g6 & g6 > g8 & g8 > g2 | g8 > g2 & g2 > g4 & g4 > g6, -10, 0)))));
            jwCondition2.Name = "JWCondition2";

            // WT is the W score alone. TT is the W score plus the D score. The same WT/TT pattern
            // repeats for every group below.
            var wt = wCondition1 + wCondition2; wt.Name = "WT";
            // Because the D score lies in -5..5 and the W score moves in steps of 10, the D part
            // never changes which tens band TT falls in. For example, W = 40 and D = -3 give TT =
            // 37.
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
            // This is the plain mean of the ten group TT scores. The divisor of 10 must match the
            // number of terms added.
            var ttTotal = (tt + btt + ctt + dtt + ett + ftt + gtt + htt + itt + jtt) / 10; ttTotal.Name = "TTTotal";
            // This is the plain mean of the ten group WT scores, with the same divisor rule.
            var wtTotal = (wt + bwt + cwt + dwt + ewt + fwt + gwt + hwt + iwt + jwt) / 10; wtTotal.Name = "WTTotal";
            // This is a weighted mean in which the fastest group has weight 10 and the slowest has
            // weight 1. The divisor 55 is 10 + 9 + ... + 1. If every group's TT equals 5, the
            // result is 5.
            var ttTotalW = (10.0 * tt + 9.0 * btt + 8.0 * ctt + 7.0 * dtt + 6.0 * ett + 5.0 * ftt + 4.0 * gtt + 3.0 * htt + 2.0 * itt + 1.0 * jtt) / 55; ttTotalW.Name = "TTTotalW";
            var wtTotalW = (10.0 * wt + 9.0 * bwt + 8.0 * cwt + 7.0 * dwt + 6.0 * ewt + 5.0 * fwt + 4.0 * gwt + 3.0 * hwt + 2.0 * iwt + 1.0 * jwt) / 55; wtTotalW.Name = "WTTotalW";

            // Since TT = WT + D, "TT >= WT" reduces to the group's D score (Condition1 +
            // Condition2) being >= 0. A zero D score, including the all-tie case, therefore counts
            // as 1.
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
            // A11 and A12 compare the averaged totals. They reduce in the same way to the mean, or
            // weighted mean, of the D scores being >= 0.
            var a11Total = IF(ttTotal >= wtTotal, 1, 0); a11Total.Name = "A11";
            var a12Total = IF(ttTotalW >= wtTotalW, 1, 0); a12Total.Name = "A12";

            // closeup uses >=, so an unchanged close counts as up. closeup and closeDn are exact
            // complements whenever both closes are comparable.
            var closeup = CLOSE >= REF(CLOSE, 1); closeup.Name = "Closeup";
            var closeDn = CLOSE < REF(CLOSE, 1); closeDn.Name = "CloseDn";
            // AA1..AA4 serve modes 1 (weighted, A12) and 2 (plain mean, A11). For one mode and one
            // bar, exactly one of the four series holds the price (STOCK). The others are NaN, so
            // only one colour style applies.
            var aa1 = IF(DALDARA == 1 & a12Total == 0 & closeup, STOCK,
                     IF(DALDARA == 2 & a11Total == 0 & closeup, STOCK, double.NaN));
            aa1.Name = "AA1";
            // Bars that close up are drawn hollow (white brush) and bars that close down are drawn
            // filled. A flag of 0 uses DarkRed, and a flag of 1 uses Green here and Blue in later
            // modes.
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            var aa2 = IF(DALDARA == 1 & a12Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 2 & a11Total == 0 & closeDn, STOCK, double.NaN));
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            var aa3 = IF(DALDARA == 1 & a12Total == 1 & closeup, STOCK,
                     IF(DALDARA == 2 & a11Total == 1 & closeup, STOCK, double.NaN));
            aa3.Name = "AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

            var aa4 = IF(DALDARA == 1 & a12Total == 1 & closeDn, STOCK,
                     IF(DALDARA == 2 & a11Total == 1 & closeDn, STOCK, double.NaN));
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // Modes 3..7 map to groups 1..5 (A1..A5). The mode number and the group index always
            // differ by 2.
            var aa5 = IF(DALDARA == 3 & a1Total == 0 & closeup, STOCK,
                     IF(DALDARA == 4 & a2Total == 0 & closeup, STOCK,
                     IF(DALDARA == 5 & a3Total == 0 & closeup, STOCK,
                     IF(DALDARA == 6 & a4Total == 0 & closeup, STOCK,
                     IF(DALDARA == 7 & a5Total == 0 & closeup, STOCK, double.NaN)))));
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            var aa6 = IF(DALDARA == 3 & a1Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 4 & a2Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 5 & a3Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 6 & a4Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 7 & a5Total == 0 & closeDn, STOCK, double.NaN)))));
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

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

            var aa10 = IF(DALDARA == 8 & a6Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 9 & a7Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 10 & a8Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 11 & a9Total == 0 & closeDn, STOCK,
                     IF(DALDARA == 12 & a10Total == 0 & closeDn, STOCK, double.NaN)))));
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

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

            var aa15 = IF(DALDARA == 13 & this.CLOSE >= mx & closeup, STOCK, double.NaN); aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var aa16 = IF(DALDARA == 13 & this.CLOSE >= mx & closeDn, STOCK, double.NaN); aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The lower bound here is inclusive and the upper strict, while AA15/AA16 use >= mx.
            // A close exactly equal to mx therefore belongs to the Blue series.
            var aa17 = IF(DALDARA == 13 & this.CLOSE >= mn & CLOSE < mx & closeup, STOCK, double.NaN); aa17.Name = "AA17";
            aa17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var aa18 = IF(DALDARA == 13 & this.CLOSE >= mn & CLOSE < mx & closeDn, STOCK, double.NaN); aa18.Name = "AA18";
            aa18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

            // Only the series listed here are output. The butt ladder, its clones, the scores and
            // Price are computed but not returned, so a new visible series must be added to this
            // array.
            return new FormulaPackage(new FormulaData[]{hh, hl, lh, ll, mid, reg1, reg2,
             ma1, ma2, ma3, ma4, ma5, reg3, reg4,
             aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16, aa17, aa18}, "");
        }
    }
}
