/*
 * Builds a chart overlay from price bars. It draws a channel from the previous PER bars' highs and
 * lows, with two filled bands and a midline, and five EMAs of the mean bar price, with a fill
 * between the two fastest. Run computes every series in one pass. Twenty-two Butterworth series of
 * the body midpoint feed ten groups, and each group has a short set and a long set of four series.
 * RankUpScore and RankDownScore turn each set's ordering into signed scores, and these become
 * flags that, together with the mode in DALDARA, choose which of eighteen bar series shows each
 * bar.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class listed under the HK category. Run overrides the base formula's entry point and
    /// reads the two parameters registered by the constructor.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Donchain_Channel_5_EMA_4_MA_Rank_Butter_Binary_10X : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Lookback in bars for the four HHV and LLV calls that form the channel.
        /// </summary>
        public double PER;
        /// <summary>
        /// Bar-colouring mode. It is compared for exact equality with 1 to 13, so 0 or a value with
        /// a fraction matches no branch, and every AA series stays NaN.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_Donchain_Channel_5_EMA_4_MA_Rank_Butter_Binary_10X()
            : base()
        {
            // PER is the lookback length for the channel, with default 60 and range 0 to 100. DALDARA
            // selects the bar-colouring mode, with default 3 and range 0 to 13. Both are read into
            // the public fields of the same name.
            base.AddParam("Per", "60", "0", "100", "", FormulaParamType.Double);
            base.AddParam("DALDARA", "3", "0", "13", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Scores how close four series are to the descending order first &gt; second &gt; third
        /// &gt; fourth, as 5, 4, 3, 2 or 1 times step, or 0. The nested IF takes the first level
        /// that matches. Within a level, &amp; binds tighter than | in C#, so each | separates one
        /// whole ordering. Comparisons are strict, so any tie scores 0. The orderings second &gt;
        /// fourth &gt; first &gt; third and third &gt; first &gt; fourth &gt; second score 0 here
        /// and also in RankDownScore.
        /// </summary>
        private static FormulaData RankUpScore(FormulaData first, FormulaData second, FormulaData third, FormulaData fourth, double step)
        {
            // Example: first = 4, second = 3, third = 2, fourth = 1 gives 5 * step, which is 50
            // with step 10. first = 3, second = 4, third = 2, fourth = 1 matches second > first >
            // third > fourth and gives 4 * step.
            return IF(first > second & second > third & third > fourth, 5 * step,
                IF(first > second & second > fourth & fourth > third | first > third & third > second & second > fourth | second > first & first > third & third > fourth, 4 * step,
                IF(second > first & first > fourth & fourth > third, 3 * step,
                IF(first > third & third > fourth & fourth > second | first > fourth & fourth > second & second > third | second > third & third > first & first > fourth | third > first & first > second & second > fourth, 2 * step,
                IF(first > fourth & fourth > third & third > second | third > second & second > first & first > fourth, 1 * step, 0)))));
        }

        /// <summary>
        /// Negative counterpart of RankUpScore. Each ordering here is one of RankUpScore's
        /// orderings read in reverse, with the same magnitude and a minus sign. The two sets of
        /// orderings do not overlap, so for any set of inputs at most one of the pair is non-zero.
        /// </summary>
        private static FormulaData RankDownScore(FormulaData first, FormulaData second, FormulaData third, FormulaData fourth, double step)
        {
            // Example: first = 1, second = 2, third = 3, fourth = 4 with step 1 gives -5. first =
            // 2, second = 1, third = 3, fourth = 4 matches fourth > third > first > second and
            // gives -4.
            return IF(fourth > third & third > second & second > first, -5 * step,
                IF(third > fourth & fourth > second & second > first | fourth > second & second > third & third > first | fourth > third & third > first & first > second, -4 * step,
                IF(third > fourth & fourth > first & first > second, -3 * step,
                IF(second > fourth & fourth > third & third > first | third > second & second > fourth & fourth > first | fourth > first & first > third & third > second | fourth > second & second > first & first > third, -2 * step,
                IF(second > third & third > fourth & fourth > first | fourth > first & first > second & second > third, -1 * step, 0)))));
        }

        /// <summary>
        /// Builds every series from the bars in DP and returns only the drawn ones. The filter,
        /// score and flag series exist only inside this call.
        /// </summary>
        override public JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series such as HIGH, LOW or CLOSE is used below.
            this.DataProvider = DP;
            #region 订单块-DCA

            // REF(HIGH, 1) shifts the data by one bar, so the channel covers the PER bars before
            // the current one and the current bar can close outside it. hh is the highest of those
            // prior highs.
            FormulaData highHigh = HHV(REF(HIGH, 1), PER);
            highHigh.Name = "hh";
            highHigh.SetAttrs("Width2,ColorBlack");
            // hl is the highest prior low, the lower edge of the upper band.
            FormulaData highLow = HHV(REF(LOW, 1), PER);
            highLow.Name = "hl";
            highLow.SetAttrs("Width2,ColorBlack");
            // lh is the lowest prior high, the upper edge of the lower band. When the bars overlap
            // widely it can lie above hl.
            FormulaData lowHigh = LLV(REF(HIGH, 1), PER);
            lowHigh.Name = "lh";
            lowHigh.SetAttrs("Width2,ColorBlack");
            // ll is the lowest prior low, the bottom of the lower band.
            FormulaData lowLow = LLV(REF(LOW, 1), PER);
            lowLow.Name = "ll";
            lowLow.SetAttrs("Width2,ColorBlack");
            // Height is hl minus lh and can be negative. With hl = 110 and lh = 100 it is 10.
            FormulaData height = highLow - lowHigh;
            height.Name = "Height";
            // Midline halfway between lh and hl: 100 + 10 * 0.5 = 105 for the example above. With
            // hl = 98 and lh = 100 the result is 99, so the formula still gives the midpoint when
            // Height is negative.
            FormulaData midLine = lowHigh + height * 0.5;
            midLine.Name = "DCA2";
            midLine.SetAttrs("Width2,ColorBlue");
            // A condition of 1 fills the band between hh and hl on every bar.
            FormulaData upperZone = FILLRGN(1, highHigh, highLow);
            upperZone.SetAttrs("ExtendLR,Brush#20FF0000");
            // Lower band between lh and ll, filled on every bar in the same way.
            FormulaData lowerZone = FILLRGN(1, lowHigh, lowLow);
            lowerZone.SetAttrs("ExtendLR,Brush#2098FB98");
            // Text visibility is turned off for the five channel lines. They stay in the returned
            // package.
            SETTEXTVISIBLE(highHigh, false);
            SETTEXTVISIBLE(lowLow, false);
            SETTEXTVISIBLE(highLow, false);
            SETTEXTVISIBLE(lowHigh, false);
            SETTEXTVISIBLE(midLine, false);
            #endregion

            #region 订单块-5-EMA
            // Mean of open, high, low and close, so 10, 14, 8 and 12 give 11. All five EMAs are
            // taken of this series.
            FormulaData price = (O + H + L + C) / 4;
            price.Name = "Price";
            // The EMA periods rise from 9 to 200. Only MA1 and MA2 feed later logic, through Mx,
            // Mn and the two fills.
            FormulaData ma1 = EMA(price, 9);
            ma1.Name = "MA1";
            ma1.SetAttrs("width2,ColorGreen");
            // MA2, period 15, is the second line of the pair used by the fills and by mode 13.
            FormulaData ma2 = EMA(price, 15);
            ma2.Name = "MA2";
            ma2.SetAttrs("Width2,ColorRed");
            FormulaData ma3 = EMA(price, 30);
            ma3.Name = "MA3";
            ma3.SetAttrs("Width2,ColorBlue");
            FormulaData ma4 = EMA(price, 65);
            ma4.Name = "MA4";
            ma4.SetAttrs("Width2,ColorBlack");
            FormulaData ma5 = EMA(price, 200);
            ma5.Name = "MA5";
            ma5.SetAttrs("Width2,ColorGold");
            // Mx and Mn are the higher and lower of MA1 and MA2 on each bar. Only mode 13 reads
            // them.
            FormulaData maMax = MAX(new FormulaData[] { ma1, ma2 });
            maMax.Name = "Mx";
            FormulaData maMin = MIN(new FormulaData[] { ma1, ma2 });
            maMin.Name = "Mn";
            // Fills between MA1 and MA2 only on bars where MA1 is above MA2. The next fill covers
            // bars where MA2 is above, and bars where the two are equal get neither.
            FormulaData maBullFill = FILLRGN(ma1 > ma2, ma1, ma2);
            maBullFill.SetAttrs("Brush#35008000");
            FormulaData maBearFill = FILLRGN(ma2 > ma1, ma2, ma1);
            maBearFill.SetAttrs("Brush#35FF0000");
            // Text visibility is turned off for the five EMA lines.
            SETTEXTVISIBLE(ma1, false);
            SETTEXTVISIBLE(ma2, false);
            SETTEXTVISIBLE(ma3, false);
            SETTEXTVISIBLE(ma4, false);
            SETTEXTVISIBLE(ma5, false);

            #endregion

            #region 订单块-MA
            // Butt1 to Butt22 apply BUTTERWORTHFILTER_2POLE to the body midpoint (OPEN + CLOSE) /
            // 2. The periods are 3, 5, 8, 10, 12, 15, 20, 25, 30, 35, 40, 45, 50, 60, 75, 100,
            // 125, 150, 175, 200, 225 and 250. None of these series is returned; they only feed
            // the ranking groups.
            FormulaData butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            butt1.Name = "Butt1";
            FormulaData butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            butt2.Name = "Butt2";
            FormulaData butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            butt3.Name = "Butt3";
            FormulaData butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            butt4.Name = "Butt4";
            FormulaData butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            butt5.Name = "Butt5";
            FormulaData butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            butt6.Name = "Butt6";
            FormulaData butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            butt7.Name = "Butt7";
            FormulaData butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            butt8.Name = "Butt8";
            FormulaData butt9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            butt9.Name = "Butt9";
            FormulaData butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            butt10.Name = "Butt10";
            FormulaData butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            butt11.Name = "Butt11";
            FormulaData butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            butt12.Name = "Butt12";
            FormulaData butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            butt13.Name = "Butt13";
            FormulaData butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            butt14.Name = "Butt14";
            FormulaData butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            butt15.Name = "Butt15";
            FormulaData butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            butt16.Name = "Butt16";
            FormulaData butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125);
            butt17.Name = "Butt17";
            FormulaData butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150);
            butt18.Name = "Butt18";
            FormulaData butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175);
            butt19.Name = "Butt19";
            FormulaData butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
            butt20.Name = "Butt20";
            FormulaData butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225);
            butt21.Name = "Butt21";
            FormulaData butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250);
            butt22.Name = "Butt22";
            #endregion

            #region 订单块-秩序变量

            // Ten groups follow: the first has no letter, then B to J. In each group the D names
            // form a short set of four consecutive series, Butt1 to Butt4 at first and sliding by
            // one up to Butt10 to Butt13 for J. The W names form a long set. Within each set,
            // index 1 has the shortest period, so descending order means shorter-period series
            // above longer ones.
            FormulaData d1 = butt1.Clone();
            d1.Name = "D1";
            // W1 to W4 take Butt6, Butt8, Butt11 and Butt13, which have periods 15, 25, 40 and 50.
            FormulaData w1 = butt6.Clone();
            w1.Name = "W1";
            FormulaData d2 = butt2.Clone();
            d2.Name = "D2";
            FormulaData w2 = butt8.Clone();
            w2.Name = "W2";
            FormulaData d3 = butt3.Clone();
            d3.Name = "D3";
            FormulaData w3 = butt11.Clone();
            w3.Name = "W3";
            FormulaData d4 = butt4.Clone();
            d4.Name = "D4";
            FormulaData w4 = butt13.Clone();
            w4.Name = "W4";
            // Group B: BD uses periods 5, 8, 10 and 12, and BW uses 25, 40, 50 and 60.
            FormulaData bd1 = butt2.Clone();
            bd1.Name = "BD1";
            FormulaData bw1 = butt8.Clone();
            bw1.Name = "BW1";
            FormulaData bd2 = butt3.Clone();
            bd2.Name = "BD2";
            FormulaData bw2 = butt11.Clone();
            bw2.Name = "BW2";
            FormulaData bd3 = butt4.Clone();
            bd3.Name = "BD3";
            FormulaData bw3 = butt13.Clone();
            bw3.Name = "BW3";
            FormulaData bd4 = butt5.Clone();
            bd4.Name = "BD4";
            FormulaData bw4 = butt14.Clone();
            bw4.Name = "BW4";
            FormulaData cd1 = butt3.Clone();
            cd1.Name = "CD1";
            FormulaData cw1 = butt11.Clone();
            cw1.Name = "CW1";
            FormulaData cd2 = butt4.Clone();
            cd2.Name = "CD2";
            FormulaData cw2 = butt13.Clone();
            cw2.Name = "CW2";
            FormulaData cd3 = butt5.Clone();
            cd3.Name = "CD3";
            FormulaData cw3 = butt14.Clone();
            cw3.Name = "CW3";
            FormulaData cd4 = butt6.Clone();
            cd4.Name = "CD4";
            FormulaData cw4 = butt15.Clone();
            cw4.Name = "CW4";
            // Group D: DD uses periods 10, 12, 15 and 20, and DW uses 50, 60, 75 and 100.
            FormulaData dd1 = butt4.Clone();
            dd1.Name = "DD1";
            FormulaData dw1 = butt13.Clone();
            dw1.Name = "DW1";
            FormulaData dd2 = butt5.Clone();
            dd2.Name = "DD2";
            FormulaData dw2 = butt14.Clone();
            dw2.Name = "DW2";
            FormulaData dd3 = butt6.Clone();
            dd3.Name = "DD3";
            FormulaData dw3 = butt15.Clone();
            dw3.Name = "DW3";
            FormulaData dd4 = butt7.Clone();
            dd4.Name = "DD4";
            FormulaData dw4 = butt16.Clone();
            dw4.Name = "DW4";
            FormulaData ed1 = butt5.Clone();
            ed1.Name = "ED1";
            FormulaData ew1 = butt14.Clone();
            ew1.Name = "EW1";
            FormulaData ed2 = butt6.Clone();
            ed2.Name = "ED2";
            FormulaData ew2 = butt15.Clone();
            ew2.Name = "EW2";
            FormulaData ed3 = butt7.Clone();
            ed3.Name = "ED3";
            FormulaData ew3 = butt16.Clone();
            ew3.Name = "EW3";
            FormulaData ed4 = butt8.Clone();
            ed4.Name = "ED4";
            FormulaData ew4 = butt17.Clone();
            ew4.Name = "EW4";
            // Group F: FD uses periods 15, 20, 25 and 30, and FW uses 75, 100, 125 and 150.
            FormulaData fd1 = butt6.Clone();
            fd1.Name = "FD1";
            FormulaData fw1 = butt15.Clone();
            fw1.Name = "FW1";
            FormulaData fd2 = butt7.Clone();
            fd2.Name = "FD2";
            FormulaData fw2 = butt16.Clone();
            fw2.Name = "FW2";
            FormulaData fd3 = butt8.Clone();
            fd3.Name = "FD3";
            FormulaData fw3 = butt17.Clone();
            fw3.Name = "FW3";
            FormulaData fd4 = butt9.Clone();
            fd4.Name = "FD4";
            FormulaData fw4 = butt18.Clone();
            fw4.Name = "FW4";
            FormulaData gd1 = butt7.Clone();
            gd1.Name = "GD1";
            FormulaData gw1 = butt16.Clone();
            gw1.Name = "GW1";
            FormulaData gd2 = butt8.Clone();
            gd2.Name = "GD2";
            FormulaData gw2 = butt17.Clone();
            gw2.Name = "GW2";
            FormulaData gd3 = butt9.Clone();
            gd3.Name = "GD3";
            FormulaData gw3 = butt18.Clone();
            gw3.Name = "GW3";
            FormulaData gd4 = butt10.Clone();
            gd4.Name = "GD4";
            FormulaData gw4 = butt19.Clone();
            gw4.Name = "GW4";
            // Group H: HD uses periods 25, 30, 35 and 40, and HW uses 125, 150, 175 and 200.
            FormulaData hd1 = butt8.Clone();
            hd1.Name = "HD1";
            FormulaData hw1 = butt17.Clone();
            hw1.Name = "HW1";
            FormulaData hd2 = butt9.Clone();
            hd2.Name = "HD2";
            FormulaData hw2 = butt18.Clone();
            hw2.Name = "HW2";
            FormulaData hd3 = butt10.Clone();
            hd3.Name = "HD3";
            FormulaData hw3 = butt19.Clone();
            hw3.Name = "HW3";
            FormulaData hd4 = butt11.Clone();
            hd4.Name = "HD4";
            FormulaData hw4 = butt20.Clone();
            hw4.Name = "HW4";
            FormulaData id1 = butt9.Clone();
            id1.Name = "ID1";
            FormulaData iw1 = butt18.Clone();
            iw1.Name = "IW1";
            FormulaData id2 = butt10.Clone();
            id2.Name = "ID2";
            FormulaData iw2 = butt19.Clone();
            iw2.Name = "IW2";
            FormulaData id3 = butt11.Clone();
            id3.Name = "ID3";
            FormulaData iw3 = butt20.Clone();
            iw3.Name = "IW3";
            FormulaData id4 = butt12.Clone();
            id4.Name = "ID4";
            FormulaData iw4 = butt21.Clone();
            iw4.Name = "IW4";
            // Group J has the longest periods: JD uses 35, 40, 45 and 50, and JW uses 175, 200,
            // 225 and 250.
            FormulaData jd1 = butt10.Clone();
            jd1.Name = "JD1";
            FormulaData jw1 = butt19.Clone();
            jw1.Name = "JW1";
            FormulaData jd2 = butt11.Clone();
            jd2.Name = "JD2";
            FormulaData jw2 = butt20.Clone();
            jw2.Name = "JW2";
            FormulaData jd3 = butt12.Clone();
            jd3.Name = "JD3";
            FormulaData jw3 = butt21.Clone();
            jw3.Name = "JW3";
            FormulaData jd4 = butt13.Clone();
            jd4.Name = "JD4";
            FormulaData jw4 = butt22.Clone();
            jw4.Name = "JW4";

            // Short sets are scored with step 1, giving -5 to 5, and long sets with step 10,
            // giving -50 to 50. In a sum, the long score therefore fills the tens and the short
            // score the units. Condition1 is always the up score and Condition2 the down score.
            FormulaData dCondition1 = RankUpScore(d1, d2, d3, d4, 1);
            dCondition1.Name = "DCondition1";
            FormulaData dCondition2 = RankDownScore(d1, d2, d3, d4, 1);
            dCondition2.Name = "DCondition2";
            // Example: W2 > W1 > W3 > W4 gives WCondition1 = 40 and WCondition2 = 0.
            FormulaData wCondition1 = RankUpScore(w1, w2, w3, w4, 10);
            wCondition1.Name = "WCondition1";
            FormulaData wCondition2 = RankDownScore(w1, w2, w3, w4, 10);
            wCondition2.Name = "WCondition2";
            FormulaData bdCondition1 = RankUpScore(bd1, bd2, bd3, bd4, 1);
            bdCondition1.Name = "BDCondition1";
            FormulaData bdCondition2 = RankDownScore(bd1, bd2, bd3, bd4, 1);
            bdCondition2.Name = "BDCondition2";
            FormulaData bwCondition1 = RankUpScore(bw1, bw2, bw3, bw4, 10);
            bwCondition1.Name = "BWCondition1";
            FormulaData bwCondition2 = RankDownScore(bw1, bw2, bw3, bw4, 10);
            bwCondition2.Name = "BWCondition2";
            FormulaData cdCondition1 = RankUpScore(cd1, cd2, cd3, cd4, 1);
            cdCondition1.Name = "CDCondition1";
            FormulaData cdCondition2 = RankDownScore(cd1, cd2, cd3, cd4, 1);
            cdCondition2.Name = "CDCondition2";
            FormulaData cwCondition1 = RankUpScore(cw1, cw2, cw3, cw4, 10);
            cwCondition1.Name = "CWCondition1";
            FormulaData cwCondition2 = RankDownScore(cw1, cw2, cw3, cw4, 10);
            cwCondition2.Name = "CWCondition2";
            FormulaData ddCondition1 = RankUpScore(dd1, dd2, dd3, dd4, 1);
            ddCondition1.Name = "DDCondition1";
            FormulaData ddCondition2 = RankDownScore(dd1, dd2, dd3, dd4, 1);
            ddCondition2.Name = "DDCondition2";
            FormulaData dwCondition1 = RankUpScore(dw1, dw2, dw3, dw4, 10);
            dwCondition1.Name = "DWCondition1";
            FormulaData dwCondition2 = RankDownScore(dw1, dw2, dw3, dw4, 10);
            dwCondition2.Name = "DWCondition2";
            FormulaData edCondition1 = RankUpScore(ed1, ed2, ed3, ed4, 1);
            edCondition1.Name = "EDCondition1";
            FormulaData edCondition2 = RankDownScore(ed1, ed2, ed3, ed4, 1);
            edCondition2.Name = "EDCondition2";
            FormulaData ewCondition1 = RankUpScore(ew1, ew2, ew3, ew4, 10);
            ewCondition1.Name = "EWCondition1";
            FormulaData ewCondition2 = RankDownScore(ew1, ew2, ew3, ew4, 10);
            ewCondition2.Name = "EWCondition2";
            FormulaData fdCondition1 = RankUpScore(fd1, fd2, fd3, fd4, 1);
            fdCondition1.Name = "FDCondition1";
            FormulaData fdCondition2 = RankDownScore(fd1, fd2, fd3, fd4, 1);
            fdCondition2.Name = "FDCondition2";
            FormulaData fwCondition1 = RankUpScore(fw1, fw2, fw3, fw4, 10);
            fwCondition1.Name = "FWCondition1";
            FormulaData fwCondition2 = RankDownScore(fw1, fw2, fw3, fw4, 10);
            fwCondition2.Name = "FWCondition2";
            FormulaData gdCondition1 = RankUpScore(gd1, gd2, gd3, gd4, 1);
            gdCondition1.Name = "GDCondition1";
            FormulaData gdCondition2 = RankDownScore(gd1, gd2, gd3, gd4, 1);
            gdCondition2.Name = "GDCondition2";
            FormulaData gwCondition1 = RankUpScore(gw1, gw2, gw3, gw4, 10);
            gwCondition1.Name = "GWCondition1";
            FormulaData gwCondition2 = RankDownScore(gw1, gw2, gw3, gw4, 10);
            gwCondition2.Name = "GWCondition2";
            FormulaData hdCondition1 = RankUpScore(hd1, hd2, hd3, hd4, 1);
            hdCondition1.Name = "HDCondition1";
            FormulaData hdCondition2 = RankDownScore(hd1, hd2, hd3, hd4, 1);
            hdCondition2.Name = "HDCondition2";
            FormulaData hwCondition1 = RankUpScore(hw1, hw2, hw3, hw4, 10);
            hwCondition1.Name = "HWCondition1";
            FormulaData hwCondition2 = RankDownScore(hw1, hw2, hw3, hw4, 10);
            hwCondition2.Name = "HWCondition2";
            FormulaData idCondition1 = RankUpScore(id1, id2, id3, id4, 1);
            idCondition1.Name = "IDCondition1";
            FormulaData idCondition2 = RankDownScore(id1, id2, id3, id4, 1);
            idCondition2.Name = "IDCondition2";
            FormulaData iwCondition1 = RankUpScore(iw1, iw2, iw3, iw4, 10);
            iwCondition1.Name = "IWCondition1";
            FormulaData iwCondition2 = RankDownScore(iw1, iw2, iw3, iw4, 10);
            iwCondition2.Name = "IWCondition2";
            FormulaData jdCondition1 = RankUpScore(jd1, jd2, jd3, jd4, 1);
            jdCondition1.Name = "JDCondition1";
            FormulaData jdCondition2 = RankDownScore(jd1, jd2, jd3, jd4, 1);
            jdCondition2.Name = "JDCondition2";
            FormulaData jwCondition1 = RankUpScore(jw1, jw2, jw3, jw4, 10);
            jwCondition1.Name = "JWCondition1";
            FormulaData jwCondition2 = RankDownScore(jw1, jw2, jw3, jw4, 10);
            jwCondition2.Name = "JWCondition2";

            // WT is the long set's signed score, and TT adds the short set's score to it. For
            // example, WCondition1 = 40 and DCondition1 = 5, with both down scores 0, give WT = 40
            // and TT = 45.
            FormulaData wt = wCondition1 + wCondition2;
            wt.Name = "WT";
            FormulaData tt = wCondition1 + wCondition2 + dCondition1 + dCondition2;
            tt.Name = "TT";
            FormulaData bwt = bwCondition1 + bwCondition2;
            bwt.Name = "BWT";
            FormulaData btt = bwCondition1 + bwCondition2 + bdCondition1 + bdCondition2;
            btt.Name = "BTT";
            FormulaData cwt = cwCondition1 + cwCondition2;
            cwt.Name = "CWT";
            FormulaData ctt = cwCondition1 + cwCondition2 + cdCondition1 + cdCondition2;
            ctt.Name = "CTT";
            FormulaData dwt = dwCondition1 + dwCondition2;
            dwt.Name = "DWT";
            FormulaData dtt = dwCondition1 + dwCondition2 + ddCondition1 + ddCondition2;
            dtt.Name = "DTT";
            FormulaData ewt = ewCondition1 + ewCondition2;
            ewt.Name = "EWT";
            FormulaData ett = ewCondition1 + ewCondition2 + edCondition1 + edCondition2;
            ett.Name = "ETT";
            FormulaData fwt = fwCondition1 + fwCondition2;
            fwt.Name = "FWT";
            FormulaData ftt = fwCondition1 + fwCondition2 + fdCondition1 + fdCondition2;
            ftt.Name = "FTT";
            FormulaData gwt = gwCondition1 + gwCondition2;
            gwt.Name = "GWT";
            FormulaData gtt = gwCondition1 + gwCondition2 + gdCondition1 + gdCondition2;
            gtt.Name = "GTT";
            FormulaData hwt = hwCondition1 + hwCondition2;
            hwt.Name = "HWT";
            FormulaData htt = hwCondition1 + hwCondition2 + hdCondition1 + hdCondition2;
            htt.Name = "HTT";
            FormulaData iwt = iwCondition1 + iwCondition2;
            iwt.Name = "IWT";
            FormulaData itt = iwCondition1 + iwCondition2 + idCondition1 + idCondition2;
            itt.Name = "ITT";
            FormulaData jwt = jwCondition1 + jwCondition2;
            jwt.Name = "JWT";
            FormulaData jtt = jwCondition1 + jwCondition2 + jdCondition1 + jdCondition2;
            jtt.Name = "JTT";
            // Plain mean of the ten groups' TT values. WTTotal below takes the same mean of the WT
            // values.
            FormulaData ttTotal = (tt + btt + ctt + dtt + ett + ftt + gtt + htt + itt + jtt) / 10;
            ttTotal.Name = "TTTotal";
            FormulaData wtTotal = (wt + bwt + cwt + dwt + ewt + fwt + gwt + hwt + iwt + jwt) / 10;
            wtTotal.Name = "WTTotal";
            // Weighted mean with weight 10 for the first group down to 1 for group J. The weights
            // sum to 55, so a value of 5 in every group gives 5.
            FormulaData ttTotalW = (10 * tt + 9 * btt + 8 * ctt + 7 * dtt + 6 * ett + 5 * ftt + 4 * gtt + 3 * htt + 2 * itt + 1 * jtt) / 55;
            ttTotalW.Name = "TTTotalW";
            FormulaData wtTotalW = (10 * wt + 9 * bwt + 8 * cwt + 7 * dwt + 6 * ewt + 5 * fwt + 4 * gwt + 3 * hwt + 2 * iwt + 1 * jwt) / 55;
            wtTotalW.Name = "WTTotalW";
            // TT minus WT is exactly DCondition1 + DCondition2. A1 is therefore 1 when the short
            // set's score is zero or positive, and the long score has no effect on it; in the
            // example above, 45 >= 40 gives 1. A2 to A10 do the same for groups B to J.
            FormulaData a1 = IF(tt >= wt, 1, 0);
            a1.Name = "A1";
            FormulaData a2 = IF(btt >= bwt, 1, 0);
            a2.Name = "A2";
            FormulaData a3 = IF(ctt >= cwt, 1, 0);
            a3.Name = "A3";
            FormulaData a4 = IF(dtt >= dwt, 1, 0);
            a4.Name = "A4";
            FormulaData a5 = IF(ett >= ewt, 1, 0);
            a5.Name = "A5";
            FormulaData a6 = IF(ftt >= fwt, 1, 0);
            a6.Name = "A6";
            FormulaData a7 = IF(gtt >= gwt, 1, 0);
            a7.Name = "A7";
            FormulaData a8 = IF(htt >= hwt, 1, 0);
            a8.Name = "A8";
            FormulaData a9 = IF(itt >= iwt, 1, 0);
            a9.Name = "A9";
            FormulaData a10 = IF(jtt >= jwt, 1, 0);
            a10.Name = "A10";
            // A11 is 1 when the ten short scores sum to zero or more. A12 is 1 when their sum
            // weighted 10 down to 1 is zero or more. Example: a short score of 5 in the first
            // group and -1 in the other nine gives A11 = 0 (sum -4) but A12 = 1 (50 - 45 = 5).
            FormulaData a11 = IF(ttTotal >= wtTotal, 1, 0);
            a11.Name = "A11";
            FormulaData a12 = IF(ttTotalW >= wtTotalW, 1, 0);
            a12.Name = "A12";
            // Closeup holds when the close is at or above the previous close, and CloseDn when it
            // is below. When both closes have values, every bar falls into exactly one of the two.
            FormulaData closeUp = CLOSE >= REF(CLOSE, 1);
            closeUp.Name = "Closeup";
            FormulaData closeDown = CLOSE < REF(CLOSE, 1);
            closeDown.Name = "CloseDn";
            // Modes 1 and 2 colour by A12 and A11. A flag of 0 gives dark red and 1 gives green. A
            // rising close gets a white brush, while a falling close is filled in the border
            // colour. Each IF yields STOCK or NaN, so on any bar at most one of AA1 to AA4 is
            // drawn.
            FormulaData aa1 = IF(DALDARA == 1 & a12 == 0 & closeUp, STOCK, IF(DALDARA == 2 & a11 == 0 & closeUp, STOCK, double.NaN));
            aa1.Name = "AA1";
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa2 = IF(DALDARA == 1 & a12 == 0 & closeDown, STOCK, IF(DALDARA == 2 & a11 == 0 & closeDown, STOCK, double.NaN));
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 is the rising-close case with the flag at 1, drawn green with a white brush.
            FormulaData aa3 = IF(DALDARA == 1 & a12 == 1 & closeUp, STOCK, IF(DALDARA == 2 & a11 == 1 & closeUp, STOCK, double.NaN));
            aa3.Name = "AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            // AA4 is the falling-close case with the flag at 1, filled green.
            FormulaData aa4 = IF(DALDARA == 1 & a12 == 1 & closeDown, STOCK, IF(DALDARA == 2 & a11 == 1 & closeDown, STOCK, double.NaN));
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // Modes 3 to 7 test the single-group flags A1 to A5, and modes 8 to 12 test A6 to A10.
            // A flag of 0 colours the bar dark red and 1 colours it blue. Only the branch whose
            // DALDARA value matches can return STOCK; every other branch yields NaN, so nothing is
            // drawn from it.
            FormulaData aa5 = IF(DALDARA == 3 & a1 == 0 & closeUp, STOCK, IF(DALDARA == 4 & a2 == 0 & closeUp, STOCK, IF(DALDARA == 5 & a3 == 0 & closeUp, STOCK, IF(DALDARA == 6 & a4 == 0 & closeUp, STOCK, IF(DALDARA == 7 & a5 == 0 & closeUp, STOCK, double.NaN)))));
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA6 is the falling-close twin of AA5 and is filled dark red.
            FormulaData aa6 = IF(DALDARA == 3 & a1 == 0 & closeDown, STOCK, IF(DALDARA == 4 & a2 == 0 & closeDown, STOCK, IF(DALDARA == 5 & a3 == 0 & closeDown, STOCK, IF(DALDARA == 6 & a4 == 0 & closeDown, STOCK, IF(DALDARA == 7 & a5 == 0 & closeDown, STOCK, double.NaN)))));
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData aa7 = IF(DALDARA == 3 & a1 == 1 & closeUp, STOCK, IF(DALDARA == 4 & a2 == 1 & closeUp, STOCK, IF(DALDARA == 5 & a3 == 1 & closeUp, STOCK, IF(DALDARA == 6 & a4 == 1 & closeUp, STOCK, IF(DALDARA == 7 & a5 == 1 & closeUp, STOCK, double.NaN)))));
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA8 is the falling-close twin of AA7 and is filled blue.
            FormulaData aa8 = IF(DALDARA == 3 & a1 == 1 & closeDown, STOCK, IF(DALDARA == 4 & a2 == 1 & closeDown, STOCK, IF(DALDARA == 5 & a3 == 1 & closeDown, STOCK, IF(DALDARA == 6 & a4 == 1 & closeDown, STOCK, IF(DALDARA == 7 & a5 == 1 & closeDown, STOCK, double.NaN)))));
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // AA9 to AA12 repeat the colours and brushes of AA5 to AA8 in the same order, so a
            // colour change in one set needs the same change in the other to keep the modes
            // consistent.
            FormulaData aa9 = IF(DALDARA == 8 & a6 == 0 & closeUp, STOCK, IF(DALDARA == 9 & a7 == 0 & closeUp, STOCK, IF(DALDARA == 10 & a8 == 0 & closeUp, STOCK, IF(DALDARA == 11 & a9 == 0 & closeUp, STOCK, IF(DALDARA == 12 & a10 == 0 & closeUp, STOCK, double.NaN)))));
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa10 = IF(DALDARA == 8 & a6 == 0 & closeDown, STOCK, IF(DALDARA == 9 & a7 == 0 & closeDown, STOCK, IF(DALDARA == 10 & a8 == 0 & closeDown, STOCK, IF(DALDARA == 11 & a9 == 0 & closeDown, STOCK, IF(DALDARA == 12 & a10 == 0 & closeDown, STOCK, double.NaN)))));
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData aa11 = IF(DALDARA == 8 & a6 == 1 & closeUp, STOCK, IF(DALDARA == 9 & a7 == 1 & closeUp, STOCK, IF(DALDARA == 10 & a8 == 1 & closeUp, STOCK, IF(DALDARA == 11 & a9 == 1 & closeUp, STOCK, IF(DALDARA == 12 & a10 == 1 & closeUp, STOCK, double.NaN)))));
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa12 = IF(DALDARA == 8 & a6 == 1 & closeDown, STOCK, IF(DALDARA == 9 & a7 == 1 & closeDown, STOCK, IF(DALDARA == 10 & a8 == 1 & closeDown, STOCK, IF(DALDARA == 11 & a9 == 1 & closeDown, STOCK, IF(DALDARA == 12 & a10 == 1 & closeDown, STOCK, double.NaN)))));
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 13 ignores the flags and compares the close with Mn and Mx. A close below Mn is
            // dark red, at or above Mx is blue, and strictly between them is gold. A close exactly
            // equal to Mn while Mn is below Mx passes none of the tests, so that bar is not drawn.
            // When MA1 equals MA2, a close at that value counts as blue.
            FormulaData aa13 = IF(DALDARA == 13 & CLOSE < maMin & closeUp, STOCK, double.NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa14 = IF(DALDARA == 13 & CLOSE < maMin & closeDown, STOCK, double.NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData aa15 = IF(DALDARA == 13 & CLOSE >= maMax & closeUp, STOCK, double.NaN);
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa16 = IF(DALDARA == 13 & CLOSE >= maMax & closeDown, STOCK, double.NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold pair: the close lies strictly between Mn and Mx. As elsewhere, AA17 takes
            // rising closes and AA18 falling ones.
            FormulaData aa17 = IF(DALDARA == 13 & CLOSE > maMin & CLOSE < maMax & closeUp, STOCK, double.NaN);
            aa17.Name = "AA17";
            aa17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa18 = IF(DALDARA == 13 & CLOSE > maMin & CLOSE < maMax & closeDown, STOCK, double.NaN);
            aa18.Name = "AA18";
            aa18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            #endregion


            #region 隐藏

            // Text visibility is turned off for all eighteen bar series.
            SETTEXTVISIBLE(aa1, false);
            SETTEXTVISIBLE(aa2, false);
            SETTEXTVISIBLE(aa3, false);
            SETTEXTVISIBLE(aa4, false);
            SETTEXTVISIBLE(aa5, false);
            SETTEXTVISIBLE(aa6, false);
            SETTEXTVISIBLE(aa7, false);
            SETTEXTVISIBLE(aa8, false);
            SETTEXTVISIBLE(aa9, false);
            SETTEXTVISIBLE(aa10, false);
            SETTEXTVISIBLE(aa11, false);
            SETTEXTVISIBLE(aa12, false);
            SETTEXTVISIBLE(aa13, false);
            SETTEXTVISIBLE(aa14, false);
            SETTEXTVISIBLE(aa15, false);
            SETTEXTVISIBLE(aa16, false);
            SETTEXTVISIBLE(aa17, false);
            SETTEXTVISIBLE(aa18, false);

            #endregion

            // Returns 32 series in this order: the five channel lines, the two bands, the five
            // EMAs, the two EMA fills, then AA1 to AA18.
            return new FormulaPackage(new FormulaData[] { highHigh, highLow, lowHigh, lowLow, midLine, upperZone, lowerZone, ma1, ma2, ma3, ma4, ma5, maBullFill, maBearFill, aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16, aa17, aa18 }, "");
        }


        /// <summary>
        /// LongName returns an empty string, and Description below does the same.
        /// </summary>
        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
