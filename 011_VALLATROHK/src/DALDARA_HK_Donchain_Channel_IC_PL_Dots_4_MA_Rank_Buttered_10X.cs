/*
 * Builds a chart overlay from price series and hands it back as one FormulaPackage. It draws two
 * shaded channels from the prior PER bars' highs and lows, the standard Ichimoku Tenkan, Kijun,
 * Chikou and Senkou lines with filled zones, and a lagged three-bar typical-price average. Its
 * core is a ranking score: the midpoint of open and close goes through BUTTERWORTHFILTER_2POLE at
 * 22 settings, and the outputs are dealt into ten groups of four shorter (D) and four longer (W)
 * series. Each set of four is scored by how its members stack, giving -5 to 5 for D and -50 to 50
 * for W, and the scores become 0/1 flags per group and across groups. DALDARA then picks one flag,
 * or a price-zone test in modes 13 and 14, and the AA series recolour the price bars by that
 * result and by whether the close rose.
 */
using System;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Every input is a public double field that Run reads. DALDARA only acts at whole values from
    /// 1 to 14, because every mode test uses ==.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Donchain_Channel_IC_PL_Dots_4_MA_Rank_Buttered_10X : FormulaBase
    {
        /// <summary>
        /// PER sets the channel look-back. TENKANPERIOD and KIJUNPERIOD set the Ichimoku windows,
        /// and KIJUNPERIOD also sets the Senkou shift, the doubled Senkou B window and the Chikou
        /// offset. A non-zero CHIKOU_PLT shows Chikou. DALDARA picks the colouring mode, and a
        /// value such as 0 or 2.5 matches no mode, so every AA series stays NaN.
        /// </summary>
        public  double  PER, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// The three numeric strings in each call fit a default-then-range reading. DALDARA's 0 to
        /// 14 spans the modes Run tests, and Chikou_Plt's 0 to 1 covers its off/on switch.
        /// </summary>
        public DALDARA_HK_Donchain_Channel_IC_PL_Dots_4_MA_Rank_Buttered_10X()
        {
            // With the value 60, each channel line looks back over the 60 bars before the current
            // one.
            AddParam("Per", "60" , "0", "100", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9" , "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26" , "0", "100", "", FormulaParamType.Double);
            // At 0, the IF in Run makes Chikou NaN on every bar, so nothing is drawn for it.
            AddParam("Chikou_Plt", "0" , "0", "1", "", FormulaParamType.Double);
            // At 3, mode 3 colours bars by flag A1, the sign test on group one's D score.
            AddParam("DALDARA", "3" , "0", "14", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Builds every series in one pass, each from series built before it, and returns the
        /// drawable ones. The filter clones, scores, totals and flags only reach the chart through
        /// the AA bar series.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before HIGH, LOW, CLOSE or any other price series is read below.
            DataProvider = DP;

        // REF(...,1) moves the highs back one bar, so the current bar's high never sets the line.
        // With PER 60, hh on bar 100 is the highest high of bars 40 to 99.
        FormulaData hh = FormulaBase.HHV(FormulaBase.REF(HIGH, 1), PER); hh.Name = "hh"; hh.SetAttrs("Width2,ColorBlack");
        // Highest of the prior lows. The variable ll is shown under the name "hl", while llL below
        // carries the name "ll".
        FormulaData ll = FormulaBase.HHV(FormulaBase.REF(LOW, 1), PER); ll.Name = "hl"; ll.SetAttrs("Width2,ColorBlack");

        // Lowest of the prior highs over the same shifted window.
        FormulaData lh = FormulaBase.LLV(FormulaBase.REF(HIGH, 1), PER); lh.Name = "lh"; lh.SetAttrs("Width2,ColorBlack");
        // Lowest of the prior lows, the floor of the lower band.
        FormulaData llL = FormulaBase.LLV(FormulaBase.REF(LOW, 1), PER); llL.Name = "ll"; llL.SetAttrs("Width2,ColorBlack");

        // The highest low minus the lowest high, which can go either way. Separate bar ranges make
        // it positive, and bars that all overlap make it negative.
        FormulaData height = (ll - lh); height.Name = "Height";
        // Lands halfway between lh and ll whichever is higher. lh 100 and ll 110 give height 10
        // and DCA2 105, while lh 10 and ll 5 give height -5 and DCA2 7.5.
        FormulaData dca2 = (lh + (height * 0.5)); dca2.Name="DCA2";dca2.SetAttrs("Width2,ColorBlue");

        // A condition of 1 fills every bar, shading the upper band between the highest high and
        // the highest low.
        FormulaData fillrgn_1 = FILLRGN(1, hh, ll);
        fillrgn_1.SetAttrs("ExtendLR,Brush#40FF0000");

        // Lower band, between the lowest high and the lowest low, again filled on every bar.
        FormulaData fillrgn_2 = FILLRGN(1, lh, llL);
        fillrgn_2.SetAttrs("ExtendLR,Brush#4098FB98");

        // Text display is switched off for the channel lines. The lines themselves are still
        // returned in the package.
        SETTEXTVISIBLE(hh, false);
        SETTEXTVISIBLE(llL, false);
        SETTEXTVISIBLE(ll, false);
        SETTEXTVISIBLE(lh, false);
        SETTEXTVISIBLE(dca2, false);

        //*********  IC ******
        FormulaData tenkan = (FormulaBase.HHV(H, TENKANPERIOD) + FormulaBase.LLV(L, TENKANPERIOD)) / 2 ; tenkan.Name="Tenkan";tenkan.SetAttrs("ColorCyan");

        // Tenkan and Kijun, unlike the channel, include the current bar. With a 26-bar high of 120
        // and low of 100, Kijun is 110.
        FormulaData kijun = (FormulaBase.HHV(H, KIJUNPERIOD) + FormulaBase.LLV(L, KIJUNPERIOD))/2 ; kijun.Name="Kijun";kijun.SetAttrs("ColorMagenta");

        // The offset is minus KIJUNPERIOD, the opposite sign to every other REF here, so the close
        // moves 26 bars the other way at defaults. The test reads a plain double, so the series is
        // either NaN throughout or the shifted close throughout.
        FormulaData chikou= FormulaBase.IF ( CHIKOU_PLT==0 , double.NaN, FormulaBase.REF(C,-KIJUNPERIOD)  ); chikou.Name="Chikou";chikou.SetAttrs("ColorBlack");

        // Lower and upper of Tenkan and Kijun on each bar. They bound the bubble fills below and
        // the mode 14 zones.
        FormulaData mnTK = FormulaBase.MIN(tenkan,kijun) ; mnTK.Name="MnTK";
        FormulaData mxTK = FormulaBase.MAX(tenkan,kijun) ; mxTK.Name="MxTK";

        FormulaData bLTK = (tenkan >= kijun) ; bLTK.Name="BLTK";
        FormulaData bRTK = (tenkan < kijun) ; bRTK.Name="BRTK";

        // Midpoint of Tenkan and Kijun taken KIJUNPERIOD bars back. At defaults, SenkouA on bar
        // 100 is (Tenkan + Kijun) / 2 from bar 74.
        FormulaData senkouA = FormulaBase.REF ( ((tenkan+kijun)/2), KIJUNPERIOD) ; senkouA.Name="SenkouA";senkouA.SetAttrs("colorBlue");
        // Midpoint of a 2 * KIJUNPERIOD window (52 bars at defaults), shifted by the same 26 bars.
        // Both Senkou lines therefore come from the same earlier bar.
        FormulaData senkouB = FormulaBase.REF (  ((FormulaBase.HHV(H, 2*KIJUNPERIOD)+FormulaBase.LLV(L,2* KIJUNPERIOD))/2),KIJUNPERIOD) ; senkouB.Name="SenkouB";senkouB.SetAttrs("Colorred");

        // Lower and upper Senkou line on each bar, the cloud edges used by the first two bubble
        // fills.
        FormulaData mnSAB= FormulaBase.MIN(senkouA,senkouB) ; mnSAB.Name="MnSAB";
        FormulaData mxSAB= FormulaBase.MAX(senkouA,senkouB) ; mxSAB.Name="MxSAB";

        FormulaData bLSAB= ( senkouA >= senkouB ); bLSAB.Name="BLSAB";
        FormulaData bRSAB= ( senkouA <  senkouB ); bRSAB.Name="BRSAB";

        // Fills only while both Tenkan and Kijun sit above the whole cloud, that is, while the
        // lower of the pair exceeds the upper Senkou line. The shading runs from mnTK down to
        // mxSAB.
        FormulaData FILLRGN_BUBBLE1 = FILLRGN((mnTK>mxSAB), mnTK, mxSAB); FILLRGN_BUBBLE1.SetAttrs("Brush#307FFF00");
        // Mirror case: both lines are under the cloud, and the shading runs from mxTK up to mnSAB.
        // When neither case holds, no bubble is drawn between the pair and the cloud.
        FormulaData FILLRGN_BUBBLE2 = FILLRGN((mxTK<mnSAB), mxTK, mnSAB); FILLRGN_BUBBLE2.SetAttrs("Brush#30F4A460");

        // The cloud takes one brush where SenkouA is above and another where SenkouB is above.
        // Where the two are equal, both tests fail and the bar stays unfilled.
        FormulaData FILLRGN_BUBBLE3 = FILLRGN((senkouA>senkouB), senkouA, senkouB); FILLRGN_BUBBLE3.SetAttrs("Brush#300000FF");
        FormulaData FILLRGN_BUBBLE4 = FILLRGN((senkouB>senkouA), senkouA, senkouB); FILLRGN_BUBBLE4.SetAttrs("Brush#30FF0000");

        // Same two-way split for the gap between Tenkan and Kijun, and equal values leave the gap
        // unfilled.
        FormulaData FILLRGN_BUBBLE5 = FILLRGN((tenkan>kijun), tenkan, kijun); FILLRGN_BUBBLE5.SetAttrs("Brush#3500FFFF");
        FormulaData FILLRGN_BUBBLE6 = FILLRGN((kijun>tenkan), tenkan, kijun); FILLRGN_BUBBLE6.SetAttrs("Brush#30FF00FF");

        SETTEXTVISIBLE(tenkan, false);
        SETTEXTVISIBLE(kijun, false);
        SETTEXTVISIBLE(chikou, false);
        SETTEXTVISIBLE(senkouA, false);
        SETTEXTVISIBLE(senkouB, false);

        // Three-bar mean of the typical price (H + L + C) / 3, shifted back one bar so the current
        // bar is left out. Typical prices 10, 11 and 12 on bars 97 to 99 give DD 11 on bar 100.
        FormulaData dd = FormulaBase.REF(FormulaBase.MA(((H + L + C)/3),3),1); dd.Name="DD";dd.SetAttrs("Width2,ColorDarkGreen");
        // DD one bar earlier, the three-bar mean that ends two bars back. The two together set
        // PLmx and PLmn below.
        FormulaData dd1r = FormulaBase.REF(dd,1); dd1r.Name="DD1R";dd1r.SetAttrs("Width2,ColorDarkGreen");
        // Same construction over 15 bars. WD is only drawn and enters none of the tests.
        FormulaData wd = FormulaBase.REF(FormulaBase.MA(((H + L + C)/3),15),1); wd.Name="WD";wd.SetAttrs("Width3,ColorRed");

        // Per-bar upper and lower of DD and DD1R, the bounds of the mode 13 zones.
        FormulaData PLmx = FormulaBase.MAX(dd, dd1r); PLmx.Name="PLmx";
        FormulaData PLmn = FormulaBase.MIN(dd, dd1r); PLmn.Name="PLmn";

        SETTEXTVISIBLE(dd, false);
        SETTEXTVISIBLE(dd1r, false);
        SETTEXTVISIBLE(wd, false);

        // Shaded one way while DD rises over DD1R and another while it falls. Equal values leave
        // the bar unfilled.
        FormulaData fillrgn5 = FILLRGN((dd>dd1r), dd, dd1r);
        fillrgn5.SetAttrs("Brush#5000FF00");

        FormulaData fillrgn6 = FILLRGN((dd<dd1r), dd, dd1r);
        fillrgn6.SetAttrs("Brush#80008000");

        //*******  BUTTEROWRTH FILTER ***
            FormulaData butt1 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),3); butt1.Name="Butt1";
            // All 22 filters share one input, the midpoint of OPEN and CLOSE, and differ only in
            // the second argument, which climbs from 3 on Butt1 to 250 on Butt22. The clones below
            // pick their sources by index, so changing an argument here moves every group that
            // uses it.
            FormulaData butt2 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),5); butt2.Name="Butt2";
            FormulaData butt3 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),8); butt3.Name="Butt3";
            FormulaData butt4 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),10); butt4.Name="Butt4";
            FormulaData butt5 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),12); butt5.Name="Butt5";
            FormulaData butt6 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),15); butt6.Name="Butt6";
            FormulaData butt7 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),20); butt7.Name="Butt7";
            FormulaData butt8 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),25); butt8.Name ="Butt8";
            FormulaData butt9 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),30); butt9.Name="Butt9";
            FormulaData butt10 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),35); butt10.Name="Butt10";
            FormulaData butt11 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),40); butt11.Name="Butt11";
            FormulaData butt12 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),45); butt12.Name="Butt12";
            FormulaData butt13 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),50); butt13.Name="Butt13";
            FormulaData butt14 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),60);  butt14.Name="Butt14";
            FormulaData butt15 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),75);  butt15.Name="Butt15";
            FormulaData butt16 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),100);  butt16.Name="Butt16";
            FormulaData butt17 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),125);  butt17.Name="Butt17";
            FormulaData butt18 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),150); butt18.Name="Butt18";
            FormulaData butt19 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),175); butt19.Name="Butt19";
            FormulaData butt20 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),200); butt20.Name="Butt20";
            FormulaData butt21 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),225); butt21.Name="Butt21";
            FormulaData butt22 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),250); butt22.Name="Butt22";

            // The clones make ten groups: group one (d1..w4), then groups B to J. Each takes a
            // Clone and sets its own Name, so one filter can serve several groups under different
            // names, as butt2 serves D2 and BD1. Group one's D set uses arguments 3, 5, 8 and 10.
            FormulaData d1=butt1.Clone(); d1.Name="D1";
            // Group one's W set is butt6, butt8, butt11 and butt13, with arguments 15, 25, 40 and
            // 50. These are not consecutive entries.
            FormulaData w1=butt6.Clone(); w1.Name="W1";

            FormulaData d2=butt2.Clone(); d2.Name="D2";
            FormulaData w2=butt8.Clone(); w2.Name="W2";

            FormulaData d3=butt3.Clone(); d3.Name="D3";
            FormulaData w3=butt11.Clone(); w3.Name="W3";

            FormulaData d4=butt4.Clone(); d4.Name="D4";
            FormulaData w4=butt13.Clone(); w4.Name="W4";

            // Group B uses D arguments 5, 8, 10 and 12 and W arguments 25, 40, 50 and 60. From one
            // group to the next, the D set moves up by one filter.
            FormulaData bd1=butt2.Clone(); bd1.Name="BD1";
            FormulaData bw1=butt8.Clone(); bw1.Name="BW1";

            FormulaData bd2=butt3.Clone(); bd2.Name="BD2";
            FormulaData bw2=butt11.Clone(); bw2.Name="BW2";

            FormulaData bd3=butt4.Clone(); bd3.Name="BD3";
            FormulaData bw3=butt13.Clone(); bw3.Name="BW3";

            FormulaData bd4=butt5.Clone(); bd4.Name="BD4";
            FormulaData bw4=butt14.Clone(); bw4.Name="BW4";

            // Group C uses D arguments 8, 10, 12 and 15 and W arguments 40, 50, 60 and 75.
            FormulaData cd1=butt3.Clone(); cd1.Name="CD1";
            FormulaData cw1=butt11.Clone(); cw1.Name="CW1";

            FormulaData cd2=butt4.Clone(); cd2.Name="CD2";
            FormulaData cw2=butt13.Clone(); cw2.Name="CW2";

            FormulaData cd3=butt5.Clone(); cd3.Name="CD3";
            FormulaData cw3=butt14.Clone(); cw3.Name="CW3";

            FormulaData cd4=butt6.Clone(); cd4.Name="CD4";
            FormulaData cw4=butt15.Clone(); cw4.Name="CW4";

            // Group D uses D arguments 10, 12, 15 and 20 and W arguments 50, 60, 75 and 100. From
            // here on, the W set also moves up by one filter per group. The variables dd1 to dd4
            // have nothing to do with dd and dd1r, the typical-price means above.
            FormulaData dd1=butt4.Clone(); dd1.Name="DD1";
            FormulaData dw1=butt13.Clone(); dw1.Name="DW1";

            FormulaData dd2=butt5.Clone(); dd2.Name="DD2";
            FormulaData dw2=butt14.Clone(); dw2.Name="DW2";

            FormulaData dd3=butt6.Clone(); dd3.Name="DD3";
            FormulaData dw3=butt15.Clone(); dw3.Name="DW3";

            FormulaData dd4=butt7.Clone(); dd4.Name="DD4";
            FormulaData dw4=butt16.Clone(); dw4.Name="DW4";

            // Group E uses D arguments 12, 15, 20 and 25 and W arguments 60, 75, 100 and 125.
            FormulaData ed1=butt5.Clone(); ed1.Name="ED1";
            FormulaData ew1=butt14.Clone(); ew1.Name="EW1";

            FormulaData ed2=butt6.Clone(); ed2.Name="ED2";
            FormulaData ew2=butt15.Clone(); ew2.Name="EW2";

            FormulaData ed3=butt7.Clone(); ed3.Name="ED3";
            FormulaData ew3=butt16.Clone(); ew3.Name="EW3";

            FormulaData ed4=butt8.Clone(); ed4.Name="ED4";
            FormulaData ew4=butt17.Clone(); ew4.Name="EW4";

            // Group F uses D arguments 15, 20, 25 and 30 and W arguments 75, 100, 125 and 150.
            FormulaData fd1=butt6.Clone(); fd1.Name="FD1";
            FormulaData fw1=butt15.Clone(); fw1.Name="FW1";

            FormulaData fd2=butt7.Clone(); fd2.Name="FD2";
            FormulaData fw2=butt16.Clone(); fw2.Name="FW2";

            FormulaData fd3=butt8.Clone(); fd3.Name="FD3";
            FormulaData fw3=butt17.Clone(); fw3.Name="FW3";

            FormulaData fd4=butt9.Clone(); fd4.Name="FD4";
            FormulaData fw4=butt18.Clone(); fw4.Name="FW4";

            // Group G uses D arguments 20, 25, 30 and 35 and W arguments 100, 125, 150 and 175.
            FormulaData gd1=butt7.Clone(); gd1.Name="GD1";
            FormulaData gw1=butt16.Clone(); gw1.Name="GW1";

            FormulaData gd2=butt8.Clone(); gd2.Name="GD2";
            FormulaData gw2=butt17.Clone(); gw2.Name="GW2";

            FormulaData gd3=butt9.Clone(); gd3.Name="GD3";
            FormulaData gw3=butt18.Clone(); gw3.Name="GW3";

            FormulaData gd4=butt10.Clone(); gd4.Name="GD4";
            FormulaData gw4=butt19.Clone(); gw4.Name="GW4";

            // Group H uses D arguments 25, 30, 35 and 40 and W arguments 125, 150, 175 and 200.
            FormulaData hd1=butt8.Clone(); hd1.Name="HD1";
            FormulaData hw1=butt17.Clone(); hw1.Name="HW1";

            FormulaData hd2=butt9.Clone(); hd2.Name="HD2";
            FormulaData hw2=butt18.Clone(); hw2.Name="HW2";

            FormulaData hd3=butt10.Clone(); hd3.Name="HD3";
            FormulaData hw3=butt19.Clone(); hw3.Name="HW3";

            FormulaData hd4=butt11.Clone(); hd4.Name="HD4";
            FormulaData hw4=butt20.Clone(); hw4.Name="HW4";

            FormulaData id1=butt9.Clone(); id1.Name="ID1";
            FormulaData iw1=butt18.Clone(); iw1.Name="IW1";

            FormulaData id2=butt10.Clone(); id2.Name="ID2";
            FormulaData iw2=butt19.Clone(); iw2.Name="IW2";

            FormulaData id3=butt11.Clone(); id3.Name="ID3";
            FormulaData iw3=butt20.Clone(); iw3.Name="IW3";

            FormulaData id4=butt12.Clone(); id4.Name="ID4";
            FormulaData iw4=butt21.Clone(); iw4.Name="IW4";

            // Group J uses D arguments 35, 40, 45 and 50 and W arguments 175, 200, 225 and 250,
            // ending at the last filter.
            FormulaData jd1=butt10.Clone(); jd1.Name="JD1";
            FormulaData jw1=butt19.Clone(); jw1.Name="JW1";

            FormulaData jd2=butt11.Clone(); jd2.Name="JD2";
            FormulaData jw2=butt20.Clone(); jw2.Name="JW2";

            FormulaData jd3=butt12.Clone(); jd3.Name="JD3";
            FormulaData jw3=butt21.Clone(); jw3.Name="JW3";

            FormulaData jd4=butt13.Clone(); jd4.Name="JD4";
            FormulaData jw4=butt22.Clone(); jw4.Name="JW4";

        //DAILY CONDITIONS
        FormulaData dCondition1 = FormulaBase.IF(d1>d2 & d2>d3 & d3>d4,5,
        FormulaBase.IF(d1>d2 & d2>d4 & d4>d3 |
        d1>d3 & d3>d2 & d2>d4 | d2>d1 & d1>d3 & d3>d4,4,
        FormulaBase.IF(d2>d1 & d1>d4 & d4>d3,3,
        FormulaBase.IF(d1>d3 & d3>d4 & d4>d2 |
        d1>d4 & d4>d2 & d2>d3 | d2>d3 & d3>d1 & d1>d4 | d3>d1 & d1>d2 & d2>d4,2,
        FormulaBase.IF(d1>d4 & d4>d3 & d3>d2 | d3>d2 & d2>d1 & d1>d4,1,0))))); dCondition1.Name="DCondition1";

        // With DCondition1, this scores the stacking of D1 to D4 on each bar, with orders written
        // from top to bottom. DCondition1 gives 5 to 1234; 4 to 1243, 1324 and 2134; 3 to 2143; 2
        // to 1342, 1423, 2314 and 3124; and 1 to 1432 and 3214. DCondition2 gives the same values
        // negated to the reversed orders, so 4321 scores -5 and 3412 scores -3.
        FormulaData dCondition2 = FormulaBase.IF(d4>d3 & d3>d2 & d2>d1  ,-5,
        FormulaBase.IF(d3>d4 & d4>d2 & d2>d1 |
        d4>d2 & d2>d3 & d3>d1 | d4>d3 & d3>d1 & d1>d2,-4,
        FormulaBase.IF(d3>d4 & d4>d1 & d1>d2,-3,
        FormulaBase.IF(d2>d4 & d4>d3 & d3>d1 |
        d3>d2 & d2>d4 & d4>d1 | d4>d1 & d1>d3 & d3>d2 | d4>d2 & d2>d1 & d1>d3,-2,
        FormulaBase.IF(d2>d3 & d3>d4 & d4>d1 |
        d4>d1 & d1>d2 & d2>d3,-1,0))))); dCondition2.Name="DCondition2";

        //WEEKLY CONDITIONS
        FormulaData wCondition1 = FormulaBase.IF(w1>w2 & w2>w3 & w3>w4,50,
        FormulaBase.IF(w1>w2 & w2>w4 & w4>w3 | w1>w3 & w3>w2 & w2>w4 | w2>w1 & w1>w3 & w3>w4,40,
        FormulaBase.IF(w2>w1 & w1>w4 & w4>w3,30,
        FormulaBase.IF(w1>w3 & w3>w4 & w4>w2 |
        w1>w4 & w4>w2 & w2>w3 | w2>w3 & w3>w1 & w1>w4 | w3>w1 & w1>w2 & w2>w4,20,
        FormulaBase.IF(w1>w4 & w4>w3 & w3>w2 | w3>w2 & w2>w1 & w1>w4,10,0))))); wCondition1.Name="WCondition1";

        // The W scores use exactly the same order table as the D scores, scaled by ten. A W pair
        // therefore spans -50 to 50, while a D pair spans -5 to 5.
        FormulaData wCondition2 = FormulaBase.IF(w4>w3 & w3>w2 & w2>w1,-50,
        FormulaBase.IF(w3>w4 & w4>w2 & w2>w1 | w4>w2 & w2>w3 & w3>w1 | w4>w3 & w3>w1 & w1>w2,-40,
        FormulaBase.IF(w3>w4 & w4>w1 & w1>w2,-30,
        FormulaBase.IF(w2>w4 & w4>w3 & w3>w1 | w3>w2 & w2>w4 & w4>w1 | w4>w1 & w1>w3 & w3>w2 | w4>w2 & w2>w1 & w1>w3,-20,
        FormulaBase.IF(w2>w3 & w3>w4 & w4>w1 | w4>w1 & w1>w2 & w2>w3,-10,0))))); wCondition2.Name="WCondition2";

        //BIWEEKLY CONDITIONS
        FormulaData bdCondition1 = FormulaBase.IF(bd1>bd2 & bd2>bd3 & bd3>bd4,5,
        FormulaBase.IF(bd1>bd2 & bd2>bd4 & bd4>bd3 | bd1>bd3 & bd3>bd2 & bd2>bd4 | bd2>bd1 & bd1>bd3 & bd3>bd4,4,
        FormulaBase.IF(bd2>bd1 & bd1>bd4 & bd4>bd3,3,
        FormulaBase.IF(bd1>bd3 & bd3>bd4 & bd4>bd2 | bd1>bd4 & bd4>bd2 & bd2>bd3 | bd2>bd3 & bd3>bd1 & bd1>bd4 | bd3>bd1 & bd1>bd2 & bd2>bd4,2,
        FormulaBase.IF(bd1>bd4 & bd4>bd3 & bd3>bd2 | bd3>bd2 & bd2>bd1 & bd1>bd4,1,0))))); bdCondition1.Name="BDCondition1";

        // No order appears in both the positive and the negative table, so at most one of each
        // pair is non-zero. The nesting order of the IFs never changes the result. Orders 2413 and
        // 3142 appear in neither table and score 0.
        FormulaData bdCondition2 = FormulaBase.IF(bd4>bd3 & bd3>bd2 & bd2>bd1  ,-5,
        FormulaBase.IF(bd3>bd4 & bd4>bd2 & bd2>bd1 | bd4>bd2 & bd2>bd3 & bd3>bd1 | bd4>bd3 & bd3>bd1 & bd1>bd2,-4,
        FormulaBase.IF(bd3>bd4 & bd4>bd1 & bd1>bd2,-3,
        FormulaBase.IF(bd2>bd4 & bd4>bd3 & bd3>bd1 | bd3>bd2 & bd2>bd4 & bd4>bd1 | bd4>bd1 & bd1>bd3 & bd3>bd2 | bd4>bd2 & bd2>bd1 & bd1>bd3,-2,
        FormulaBase.IF(bd2>bd3 & bd3>bd4 & bd4>bd1 | bd4>bd1 & bd1>bd2 & bd2>bd3,-1,0))))); bdCondition2.Name="BDCondition2";

        //BIWEEKLY CONDITIONS
        FormulaData bwCondition1 = FormulaBase.IF(bw1>bw2 & bw2>bw3 & bw3>bw4,50,
        FormulaBase.IF(bw1>bw2 & bw2>bw4 & bw4>bw3 | bw1>bw3 & bw3>bw2 & bw2>bw4 | bw2>bw1 & bw1>bw3 & bw3>bw4,40,
        FormulaBase.IF(bw2>bw1 & bw1>bw4 & bw4>bw3,30,
        FormulaBase.IF(bw1>bw3 & bw3>bw4 & bw4>bw2 | bw1>bw4 & bw4>bw2 & bw2>bw3 | bw2>bw3 & bw3>bw1 & bw1>bw4 | bw3>bw1 & bw1>bw2 & bw2>bw4,20,
        FormulaBase.IF(bw1>bw4 & bw4>bw3 & bw3>bw2 | bw3>bw2 & bw2>bw1 & bw1>bw4,10,0))))); bwCondition1.Name="BWCondition1";

        // BW2 > BW1 > BW4 > BW3 matches the 30 branch of BWCondition1 and nothing here, so BWT
        // below is 30.
        FormulaData bwCondition2 = FormulaBase.IF(bw4>bw3 & bw3>bw2 & bw2>bw1,-50,
        FormulaBase.IF(bw3>bw4 & bw4>bw2 & bw2>bw1 | bw4>bw2 & bw2>bw3 & bw3>bw1 | bw4>bw3 & bw3>bw1 & bw1>bw2,-40,
        FormulaBase.IF(bw3>bw4 & bw4>bw1 & bw1>bw2,-30,
        FormulaBase.IF(bw2>bw4 & bw4>bw3 & bw3>bw1 | bw3>bw2 & bw2>bw4 & bw4>bw1 | bw4>bw1 & bw1>bw3 & bw3>bw2 | bw4>bw2 & bw2>bw1 & bw1>bw3,-20,
        FormulaBase.IF(bw2>bw3 & bw3>bw4 & bw4>bw1 | bw4>bw1 & bw1>bw2 & bw2>bw3,-10,0))))); bwCondition2.Name="BWCondition2";

        // CD3 > CD1 > CD2 > CD4 is order 3124, which reaches the fourth nested IF and scores 2.
        // CDCondition2 gives 0 for it.
        FormulaData cdCondition1 = FormulaBase.IF(cd1>cd2 & cd2>cd3 & cd3>cd4,5,
        FormulaBase.IF(cd1>cd2 & cd2>cd4 & cd4>cd3 | cd1>cd3 & cd3>cd2 & cd2>cd4 | cd2>cd1 & cd1>cd3 & cd3>cd4,4,
        FormulaBase.IF(cd2>cd1 & cd1>cd4 & cd4>cd3,3,
        FormulaBase.IF(cd1>cd3 & cd3>cd4 & cd4>cd2 | cd1>cd4 & cd4>cd2 & cd2>cd3 | cd2>cd3 & cd3>cd1 & cd1>cd4 | cd3>cd1 & cd1>cd2 & cd2>cd4,2,
        FormulaBase.IF(cd1>cd4 & cd4>cd3 & cd3>cd2 | cd3>cd2 & cd2>cd1 & cd1>cd4,1,0))))); cdCondition1.Name="CDCondition1";

        // CD2 > CD4 > CD3 > CD1 (order 2431) fails every branch of CDCondition1 and reaches the -2
        // branch here.
        FormulaData cdCondition2 = FormulaBase.IF(cd4>cd3 & cd3>cd2 & cd2>cd1  ,-5,
        FormulaBase.IF(cd3>cd4 & cd4>cd2 & cd2>cd1 | cd4>cd2 & cd2>cd3 & cd3>cd1 | cd4>cd3 & cd3>cd1 & cd1>cd2,-4,
        FormulaBase.IF(cd3>cd4 & cd4>cd1 & cd1>cd2,-3,
        FormulaBase.IF(cd2>cd4 & cd4>cd3 & cd3>cd1 | cd3>cd2 & cd2>cd4 & cd4>cd1 | cd4>cd1 & cd1>cd3 & cd3>cd2 | cd4>cd2 & cd2>cd1 & cd1>cd3,-2,
        FormulaBase.IF(cd2>cd3 & cd3>cd4 & cd4>cd1 | cd4>cd1 & cd1>cd2 & cd2>cd3,-1,0))))); cdCondition2.Name="CDCondition2";

        // Each chain is three strict comparisons that together order all four series. A tie such
        // as CW3 equal to CW4 breaks every chain, and the score falls to 0.
        FormulaData cwCondition1 = FormulaBase.IF(cw1>cw2 & cw2>cw3 & cw3>cw4,50,
        FormulaBase.IF(cw1>cw2 & cw2>cw4 & cw4>cw3 | cw1>cw3 & cw3>cw2 & cw2>cw4 | cw2>cw1 & cw1>cw3 & cw3>cw4,40,
        FormulaBase.IF(cw2>cw1 & cw1>cw4 & cw4>cw3,30,
        FormulaBase.IF(cw1>cw3 & cw3>cw4 & cw4>cw2 | cw1>cw4 & cw4>cw2 & cw2>cw3 | cw2>cw3 & cw3>cw1 & cw1>cw4 | cw3>cw1 & cw1>cw2 & cw2>cw4,20,
        FormulaBase.IF(cw1>cw4 & cw4>cw3 & cw3>cw2 | cw3>cw2 & cw2>cw1 & cw1>cw4,10,0))))); cwCondition1.Name="CWCondition1";

        // CW4 > CW1 > CW2 > CW3 (order 4123) reaches the last IF here and scores -10.
        FormulaData cwCondition2 = FormulaBase.IF(cw4>cw3 & cw3>cw2 & cw2>cw1,-50,
        FormulaBase.IF(cw3>cw4 & cw4>cw2 & cw2>cw1 | cw4>cw2 & cw2>cw3 & cw3>cw1 | cw4>cw3 & cw3>cw1 & cw1>cw2,-40,
        FormulaBase.IF(cw3>cw4 & cw4>cw1 & cw1>cw2,-30,
        FormulaBase.IF(cw2>cw4 & cw4>cw3 & cw3>cw1 | cw3>cw2 & cw2>cw4 & cw4>cw1 | cw4>cw1 & cw1>cw3 & cw3>cw2 | cw4>cw2 & cw2>cw1 & cw1>cw3,-20,
        FormulaBase.IF(cw2>cw3 & cw3>cw4 & cw4>cw1 | cw4>cw1 & cw1>cw2 & cw2>cw3,-10,0))))); cwCondition2.Name="CWCondition2";

        // These read dd1 to dd4 from group D, not the typical-price mean dd.
        FormulaData ddCondition1 = FormulaBase.IF(dd1>dd2 & dd2>dd3 & dd3>dd4,5,
        FormulaBase.IF(dd1>dd2 & dd2>dd4 & dd4>dd3 | dd1>dd3 & dd3>dd2 & dd2>dd4 | dd2>dd1 & dd1>dd3 & dd3>dd4,4,
        FormulaBase.IF(dd2>dd1 & dd1>dd4 & dd4>dd3,3,
        FormulaBase.IF(dd1>dd3 & dd3>dd4 & dd4>dd2 | dd1>dd4 & dd4>dd2 & dd2>dd3 | dd2>dd3 & dd3>dd1 & dd1>dd4 | dd3>dd1 & dd1>dd2 & dd2>dd4,2,
        FormulaBase.IF(dd1>dd4 & dd4>dd3 & dd3>dd2 | dd3>dd2 & dd2>dd1 & dd1>dd4,1,0))))); ddCondition1.Name="DDCondition1";

        // Order 3412 is the only one scoring -3, just as 2143 is the only one scoring +3.
        FormulaData ddCondition2 = FormulaBase.IF(dd4>dd3 & dd3>dd2 & dd2>dd1  ,-5,
        FormulaBase.IF(dd3>dd4 & dd4>dd2 & dd2>dd1 | dd4>dd2 & dd2>dd3 & dd3>dd1 | dd4>dd3 & dd3>dd1 & dd1>dd2,-4,
        FormulaBase.IF(dd3>dd4 & dd4>dd1 & dd1>dd2,-3,
        FormulaBase.IF(dd2>dd4 & dd4>dd3 & dd3>dd1 | dd3>dd2 & dd2>dd4 & dd4>dd1 | dd4>dd1 & dd1>dd3 & dd3>dd2 | dd4>dd2 & dd2>dd1 & dd1>dd3,-2,
        FormulaBase.IF(dd2>dd3 & dd3>dd4 & dd4>dd1 | dd4>dd1 & dd1>dd2 & dd2>dd3,-1,0))))); ddCondition2.Name="DDCondition2";

        // Full descending order, DW1 > DW2 > DW3 > DW4, gives the top value of 50. The fully
        // ascending order gives -50 in DWCondition2.
        FormulaData dwCondition1 = FormulaBase.IF(dw1>dw2 & dw2>dw3 & dw3>dw4,50,
        FormulaBase.IF(dw1>dw2 & dw2>dw4 & dw4>dw3 | dw1>dw3 & dw3>dw2 & dw2>dw4 | dw2>dw1 & dw1>dw3 & dw3>dw4,40,
        FormulaBase.IF(dw2>dw1 & dw1>dw4 & dw4>dw3,30,
        FormulaBase.IF(dw1>dw3 & dw3>dw4 & dw4>dw2 | dw1>dw4 & dw4>dw2 & dw2>dw3 | dw2>dw3 & dw3>dw1 & dw1>dw4 | dw3>dw1 & dw1>dw2 & dw2>dw4,20,
        FormulaBase.IF(dw1>dw4 & dw4>dw3 & dw3>dw2 | dw3>dw2 & dw2>dw1 & dw1>dw4,10,0))))); dwCondition1.Name="DWCondition1";

        FormulaData dwCondition2 = FormulaBase.IF(dw4>dw3 & dw3>dw2 & dw2>dw1,-50,
        FormulaBase.IF(dw3>dw4 & dw4>dw2 & dw2>dw1 | dw4>dw2 & dw2>dw3 & dw3>dw1 | dw4>dw3 & dw3>dw1 & dw1>dw2,-40,
        FormulaBase.IF(dw3>dw4 & dw4>dw1 & dw1>dw2,-30,
        FormulaBase.IF(dw2>dw4 & dw4>dw3 & dw3>dw1 | dw3>dw2 & dw2>dw4 & dw4>dw1 | dw4>dw1 & dw1>dw3 & dw3>dw2 | dw4>dw2 & dw2>dw1 & dw1>dw3,-20,
        FormulaBase.IF(dw2>dw3 & dw3>dw4 & dw4>dw1 | dw4>dw1 & dw1>dw2 & dw2>dw3,-10,0))))); dwCondition2.Name="DWCondition2";

        FormulaData edCondition1 = FormulaBase.IF(ed1>ed2 & ed2>ed3 & ed3>ed4,5,
        FormulaBase.IF(ed1>ed2 & ed2>ed4 & ed4>ed3 | ed1>ed3 & ed3>ed2 & ed2>ed4 | ed2>ed1 & ed1>ed3 & ed3>ed4,4,
        FormulaBase.IF(ed2>ed1 & ed1>ed4 & ed4>ed3,3,
        FormulaBase.IF(ed1>ed3 & ed3>ed4 & ed4>ed2 | ed1>ed4 & ed4>ed2 & ed2>ed3 | ed2>ed3 & ed3>ed1 & ed1>ed4 | ed3>ed1 & ed1>ed2 & ed2>ed4,2,
        FormulaBase.IF(ed1>ed4 & ed4>ed3 & ed3>ed2 | ed3>ed2 & ed2>ed1 & ed1>ed4,1,0))))); edCondition1.Name="EDCondition1";

        FormulaData edCondition2 = FormulaBase.IF(ed4>ed3 & ed3>ed2 & ed2>ed1  ,-5,
        FormulaBase.IF(ed3>ed4 & ed4>ed2 & ed2>ed1 | ed4>ed2 & ed2>ed3 & ed3>ed1 | ed4>ed3 & ed3>ed1 & ed1>ed2,-4,
        FormulaBase.IF(ed3>ed4 & ed4>ed1 & ed1>ed2,-3,
        FormulaBase.IF(ed2>ed4 & ed4>ed3 & ed3>ed1 | ed3>ed2 & ed2>ed4 & ed4>ed1 | ed4>ed1 & ed1>ed3 & ed3>ed2 | ed4>ed2 & ed2>ed1 & ed1>ed3,-2,
        FormulaBase.IF(ed2>ed3 & ed3>ed4 & ed4>ed1 | ed4>ed1 & ed1>ed2 & ed2>ed3,-1,0))))); edCondition2.Name="EDCondition2";

        // Order 1432, the shortest series on top and the rest rising, scores only 10. This is the
        // same ranking as 1 in the D table.
        FormulaData ewCondition1 = FormulaBase.IF(ew1>ew2 & ew2>ew3 & ew3>ew4,50,
        FormulaBase.IF(ew1>ew2 & ew2>ew4 & ew4>ew3 | ew1>ew3 & ew3>ew2 & ew2>ew4 | ew2>ew1 & ew1>ew3 & ew3>ew4,40,
        FormulaBase.IF(ew2>ew1 & ew1>ew4 & ew4>ew3,30,
        FormulaBase.IF(ew1>ew3 & ew3>ew4 & ew4>ew2 | ew1>ew4 & ew4>ew2 & ew2>ew3 | ew2>ew3 & ew3>ew1 & ew1>ew4 | ew3>ew1 & ew1>ew2 & ew2>ew4,20,
        FormulaBase.IF(ew1>ew4 & ew4>ew3 & ew3>ew2 | ew3>ew2 & ew2>ew1 & ew1>ew4,10,0))))); ewCondition1.Name="EWCondition1";

        FormulaData ewCondition2 = FormulaBase.IF(ew4>ew3 & ew3>ew2 & ew2>ew1,-50,
        FormulaBase.IF(ew3>ew4 & ew4>ew2 & ew2>ew1 | ew4>ew2 & ew2>ew3 & ew3>ew1 | ew4>ew3 & ew3>ew1 & ew1>ew2,-40,
        FormulaBase.IF(ew3>ew4 & ew4>ew1 & ew1>ew2,-30,
        FormulaBase.IF(ew2>ew4 & ew4>ew3 & ew3>ew1 | ew3>ew2 & ew2>ew4 & ew4>ew1 | ew4>ew1 & ew1>ew3 & ew3>ew2 | ew4>ew2 & ew2>ew1 & ew1>ew3,-20,
        FormulaBase.IF(ew2>ew3 & ew3>ew4 & ew4>ew1 | ew4>ew1 & ew1>ew2 & ew2>ew3,-10,0))))); ewCondition2.Name="EWCondition2";

        FormulaData fdCondition1 = FormulaBase.IF(fd1>fd2 & fd2>fd3 & fd3>fd4,5,
        FormulaBase.IF(fd1>fd2 & fd2>fd4 & fd4>fd3 | fd1>fd3 & fd3>fd2 & fd2>fd4 | fd2>fd1 & fd1>fd3 & fd3>fd4,4,
        FormulaBase.IF(fd2>fd1 & fd1>fd4 & fd4>fd3,3,
        FormulaBase.IF(fd1>fd3 & fd3>fd4 & fd4>fd2 | fd1>fd4 & fd4>fd2 & fd2>fd3 | fd2>fd3 & fd3>fd1 & fd1>fd4 | fd3>fd1 & fd1>fd2 & fd2>fd4,2,
        FormulaBase.IF(fd1>fd4 & fd4>fd3 & fd3>fd2 | fd3>fd2 & fd2>fd1 & fd1>fd4,1,0))))); fdCondition1.Name="FDCondition1";

        FormulaData fdCondition2 = FormulaBase.IF(fd4>fd3 & fd3>fd2 & fd2>fd1  ,-5,
        FormulaBase.IF(fd3>fd4 & fd4>fd2 & fd2>fd1 | fd4>fd2 & fd2>fd3 & fd3>fd1 | fd4>fd3 & fd3>fd1 & fd1>fd2,-4,
        FormulaBase.IF(fd3>fd4 & fd4>fd1 & fd1>fd2,-3,
        FormulaBase.IF(fd2>fd4 & fd4>fd3 & fd3>fd1 | fd3>fd2 & fd2>fd4 & fd4>fd1 | fd4>fd1 & fd1>fd3 & fd3>fd2 | fd4>fd2 & fd2>fd1 & fd1>fd3,-2,
        FormulaBase.IF(fd2>fd3 & fd3>fd4 & fd4>fd1 | fd4>fd1 & fd1>fd2 & fd2>fd3,-1,0))))); fdCondition2.Name="FDCondition2";

        FormulaData fwCondition1 = FormulaBase.IF(fw1>fw2 & fw2>fw3 & fw3>fw4,50,
        FormulaBase.IF(fw1>fw2 & fw2>fw4 & fw4>fw3 | fw1>fw3 & fw3>fw2 & fw2>fw4 | fw2>fw1 & fw1>fw3 & fw3>fw4,40,
        FormulaBase.IF(fw2>fw1 & fw1>fw4 & fw4>fw3,30,
        FormulaBase.IF(fw1>fw3 & fw3>fw4 & fw4>fw2 | fw1>fw4 & fw4>fw2 & fw2>fw3 | fw2>fw3 & fw3>fw1 & fw1>fw4 | fw3>fw1 & fw1>fw2 & fw2>fw4,20,
        FormulaBase.IF(fw1>fw4 & fw4>fw3 & fw3>fw2 | fw3>fw2 & fw2>fw1 & fw1>fw4,10,0))))); fwCondition1.Name="FWCondition1";

        FormulaData fwCondition2 = FormulaBase.IF(fw4>fw3 & fw3>fw2 & fw2>fw1,-50,
        FormulaBase.IF(fw3>fw4 & fw4>fw2 & fw2>fw1 | fw4>fw2 & fw2>fw3 & fw3>fw1 | fw4>fw3 & fw3>fw1 & fw1>fw2,-40,
        FormulaBase.IF(fw3>fw4 & fw4>fw1 & fw1>fw2,-30,
        FormulaBase.IF(fw2>fw4 & fw4>fw3 & fw3>fw1 | fw3>fw2 & fw2>fw4 & fw4>fw1 | fw4>fw1 & fw1>fw3 & fw3>fw2 | fw4>fw2 & fw2>fw1 & fw1>fw3,-20,
        FormulaBase.IF(fw2>fw3 & fw3>fw4 & fw4>fw1 | fw4>fw1 & fw1>fw2 & fw2>fw3,-10,0))))); fwCondition2.Name="FWCondition2";

        // Group G's conditions follow the same tables as every group, and only the input series
        // change.
        FormulaData gdCondition1 = FormulaBase.IF(gd1>gd2 & gd2>gd3 & gd3>gd4,5,
        FormulaBase.IF(gd1>gd2 & gd2>gd4 & gd4>gd3 | gd1>gd3 & gd3>gd2 & gd2>gd4 | gd2>gd1 & gd1>gd3 & gd3>gd4,4,
        FormulaBase.IF(gd2>gd1 & gd1>gd4 & gd4>gd3,3,
        FormulaBase.IF(gd1>gd3 & gd3>gd4 & gd4>gd2 | gd1>gd4 & gd4>gd2 & gd2>gd3 | gd2>gd3 & gd3>gd1 & gd1>gd4 | gd3>gd1 & gd1>gd2 & gd2>gd4,2,
        FormulaBase.IF(gd1>gd4 & gd4>gd3 & gd3>gd2 | gd3>gd2 & gd2>gd1 & gd1>gd4,1,0))))); gdCondition1.Name="GDCondition1";

        FormulaData gdCondition2 = FormulaBase.IF(gd4>gd3 & gd3>gd2 & gd2>gd1  ,-5,
        FormulaBase.IF(gd3>gd4 & gd4>gd2 & gd2>gd1 | gd4>gd2 & gd2>gd3 & gd3>gd1 | gd4>gd3 & gd3>gd1 & gd1>gd2,-4,
        FormulaBase.IF(gd3>gd4 & gd4>gd1 & gd1>gd2,-3,
        FormulaBase.IF(gd2>gd4 & gd4>gd3 & gd3>gd1 | gd3>gd2 & gd2>gd4 & gd4>gd1 | gd4>gd1 & gd1>gd3 & gd3>gd2 | gd4>gd2 & gd2>gd1 & gd1>gd3,-2,
        FormulaBase.IF(gd2>gd3 & gd3>gd4 & gd4>gd1 | gd4>gd1 & gd1>gd2 & gd2>gd3,-1,0))))); gdCondition2.Name="GDCondition2";

        FormulaData gwCondition1 = FormulaBase.IF(gw1>gw2 & gw2>gw3 & gw3>gw4,50,
        FormulaBase.IF(gw1>gw2 & gw2>gw4 & gw4>gw3 | gw1>gw3 & gw3>gw2 & gw2>gw4 | gw2>gw1 & gw1>gw3 & gw3>gw4,40,
        FormulaBase.IF(gw2>gw1 & gw1>gw4 & gw4>gw3,30,
        FormulaBase.IF(gw1>gw3 & gw3>gw4 & gw4>gw2 | gw1>gw4 & gw4>gw2 & gw2>gw3 | gw2>gw3 & gw3>gw1 & gw1>gw4 | gw3>gw1 & gw1>gw2 & gw2>gw4,20,
        FormulaBase.IF(gw1>gw4 & gw4>gw3 & gw3>gw2 | gw3>gw2 & gw2>gw1 & gw1>gw4,10,0))))); gwCondition1.Name="GWCondition1";

        FormulaData gwCondition2 = FormulaBase.IF(gw4>gw3 & gw3>gw2 & gw2>gw1,-50,
        FormulaBase.IF(gw3>gw4 & gw4>gw2 & gw2>gw1 | gw4>gw2 & gw2>gw3 & gw3>gw1 | gw4>gw3 & gw3>gw1 & gw1>gw2,-40,
        FormulaBase.IF(gw3>gw4 & gw4>gw1 & gw1>gw2,-30,
        FormulaBase.IF(gw2>gw4 & gw4>gw3 & gw3>gw1 | gw3>gw2 & gw2>gw4 & gw4>gw1 | gw4>gw1 & gw1>gw3 & gw3>gw2 | gw4>gw2 & gw2>gw1 & gw1>gw3,-20,
        FormulaBase.IF(gw2>gw3 & gw3>gw4 & gw4>gw1 | gw4>gw1 & gw1>gw2 & gw2>gw3,-10,0))))); gwCondition2.Name="GWCondition2";

        FormulaData hdCondition1 = FormulaBase.IF(hd1>hd2 & hd2>hd3 & hd3>hd4,5,
        FormulaBase.IF(hd1>hd2 & hd2>hd4 & hd4>hd3 | hd1>hd3 & hd3>hd2 & hd2>hd4 | hd2>hd1 & hd1>hd3 & hd3>hd4,4,
        FormulaBase.IF(hd2>hd1 & hd1>hd4 & hd4>hd3,3,
        FormulaBase.IF(hd1>hd3 & hd3>hd4 & hd4>hd2 | hd1>hd4 & hd4>hd2 & hd2>hd3 | hd2>hd3 & hd3>hd1 & hd1>hd4 | hd3>hd1 & hd1>hd2 & hd2>hd4,2,
        FormulaBase.IF(hd1>hd4 & hd4>hd3 & hd3>hd2 | hd3>hd2 & hd2>hd1 & hd1>hd4,1,0))))); hdCondition1.Name="HDCondition1";

        FormulaData hdCondition2 = FormulaBase.IF(hd4>hd3 & hd3>hd2 & hd2>hd1  ,-5,
        FormulaBase.IF(hd3>hd4 & hd4>hd2 & hd2>hd1 | hd4>hd2 & hd2>hd3 & hd3>hd1 | hd4>hd3 & hd3>hd1 & hd1>hd2,-4,
        FormulaBase.IF(hd3>hd4 & hd4>hd1 & hd1>hd2,-3,
        FormulaBase.IF(hd2>hd4 & hd4>hd3 & hd3>hd1 | hd3>hd2 & hd2>hd4 & hd4>hd1 | hd4>hd1 & hd1>hd3 & hd3>hd2 | hd4>hd2 & hd2>hd1 & hd1>hd3,-2,
        FormulaBase.IF(hd2>hd3 & hd3>hd4 & hd4>hd1 | hd4>hd1 & hd1>hd2 & hd2>hd3,-1,0))))); hdCondition2.Name="HDCondition2";

        FormulaData hwCondition1 = FormulaBase.IF(hw1>hw2 & hw2>hw3 & hw3>hw4,50,
        FormulaBase.IF(hw1>hw2 & hw2>hw4 & hw4>hw3 | hw1>hw3 & hw3>hw2 & hw2>hw4 | hw2>hw1 & hw1>hw3 & hw3>hw4,40,
        FormulaBase.IF(hw2>hw1 & hw1>hw4 & hw4>hw3,30,
        FormulaBase.IF(hw1>hw3 & hw3>hw4 & hw4>hw2 | hw1>hw4 & hw4>hw2 & hw2>hw3 | hw2>hw3 & hw3>hw1 & hw1>hw4 | hw3>hw1 & hw1>hw2 & hw2>hw4,20,
        FormulaBase.IF(hw1>hw4 & hw4>hw3 & hw3>hw2 | hw3>hw2 & hw2>hw1 & hw1>hw4,10,0))))); hwCondition1.Name="HWCondition1";

        FormulaData hwCondition2 = FormulaBase.IF(hw4>hw3 & hw3>hw2 & hw2>hw1,-50,
        FormulaBase.IF(hw3>hw4 & hw4>hw2 & hw2>hw1 | hw4>hw2 & hw2>hw3 & hw3>hw1 | hw4>hw3 & hw3>hw1 & hw1>hw2,-40,
        FormulaBase.IF(hw3>hw4 & hw4>hw1 & hw1>hw2,-30,
        FormulaBase.IF(hw2>hw4 & hw4>hw3 & hw3>hw1 | hw3>hw2 & hw2>hw4 & hw4>hw1 | hw4>hw1 & hw1>hw3 & hw3>hw2 | hw4>hw2 & hw2>hw1 & hw1>hw3,-20,
        FormulaBase.IF(hw2>hw3 & hw3>hw4 & hw4>hw1 | hw4>hw1 & hw1>hw2 & hw2>hw3,-10,0))))); hwCondition2.Name="HWCondition2";

        FormulaData idCondition1 = FormulaBase.IF(id1>id2 & id2>id3 & id3>id4,5,
        FormulaBase.IF(id1>id2 & id2>id4 & id4>id3 | id1>id3 & id3>id2 & id2>id4 | id2>id1 & id1>id3 & id3>id4,4,
        FormulaBase.IF(id2>id1 & id1>id4 & id4>id3,3,
        FormulaBase.IF(id1>id3 & id3>id4 & id4>id2 | id1>id4 & id4>id2 & id2>id3 | id2>id3 & id3>id1 & id1>id4 | id3>id1 & id1>id2 & id2>id4,2,
        FormulaBase.IF(id1>id4 & id4>id3 & id3>id2 | id3>id2 & id2>id1 & id1>id4,1,0))))); idCondition1.Name="IDCondition1";

        FormulaData idCondition2 = FormulaBase.IF(id4>id3 & id3>id2 & id2>id1  ,-5,
        FormulaBase.IF(id3>id4 & id4>id2 & id2>id1 | id4>id2 & id2>id3 & id3>id1 | id4>id3 & id3>id1 & id1>id2,-4,
        FormulaBase.IF(id3>id4 & id4>id1 & id1>id2,-3,
        FormulaBase.IF(id2>id4 & id4>id3 & id3>id1 | id3>id2 & id2>id4 & id4>id1 | id4>id1 & id1>id3 & id3>id2 | id4>id2 & id2>id1 & id1>id3,-2,
        FormulaBase.IF(id2>id3 & id3>id4 & id4>id1 | id4>id1 & id1>id2 & id2>id3,-1,0))))); idCondition2.Name="IDCondition2";

        FormulaData iwCondition1 = FormulaBase.IF(iw1>iw2 & iw2>iw3 & iw3>iw4,50,
        FormulaBase.IF(iw1>iw2 & iw2>iw4 & iw4>iw3 | iw1>iw3 & iw3>iw2 & iw2>iw4 | iw2>iw1 & iw1>iw3 & iw3>iw4,40,
        FormulaBase.IF(iw2>iw1 & iw1>iw4 & iw4>iw3,30,
        FormulaBase.IF(iw1>iw3 & iw3>iw4 & iw4>iw2 | iw1>iw4 & iw4>iw2 & iw2>iw3 | iw2>iw3 & iw3>iw1 & iw1>iw4 | iw3>iw1 & iw1>iw2 & iw2>iw4,20,
        FormulaBase.IF(iw1>iw4 & iw4>iw3 & iw3>iw2 | iw3>iw2 & iw2>iw1 & iw1>iw4,10,0))))); iwCondition1.Name="IWCondition1";

        FormulaData iwCondition2 = FormulaBase.IF(iw4>iw3 & iw3>iw2 & iw2>iw1,-50,
        FormulaBase.IF(iw3>iw4 & iw4>iw2 & iw2>iw1 | iw4>iw2 & iw2>iw3 & iw3>iw1 | iw4>iw3 & iw3>iw1 & iw1>iw2,-40,
        FormulaBase.IF(iw3>iw4 & iw4>iw1 & iw1>iw2,-30,
        FormulaBase.IF(iw2>iw4 & iw4>iw3 & iw3>iw1 | iw3>iw2 & iw2>iw4 & iw4>iw1 | iw4>iw1 & iw1>iw3 & iw3>iw2 | iw4>iw2 & iw2>iw1 & iw1>iw3,-20,
        FormulaBase.IF(iw2>iw3 & iw3>iw4 & iw4>iw1 | iw4>iw1 & iw1>iw2 & iw2>iw3,-10,0))))); iwCondition2.Name="IWCondition2";

        FormulaData jdCondition1 = FormulaBase.IF(jd1>jd2 & jd2>jd3 & jd3>jd4,5,
        FormulaBase.IF(jd1>jd2 & jd2>jd4 & jd4>jd3 | jd1>jd3 & jd3>jd2 & jd2>jd4 | jd2>jd1 & jd1>jd3 & jd3>jd4,4,
        FormulaBase.IF(jd2>jd1 & jd1>jd4 & jd4>jd3,3,
        FormulaBase.IF(jd1>jd3 & jd3>jd4 & jd4>jd2 | jd1>jd4 & jd4>jd2 & jd2>jd3 | jd2>jd3 & jd3>jd1 & jd1>jd4 | jd3>jd1 & jd1>jd2 & jd2>jd4,2,
        FormulaBase.IF(jd1>jd4 & jd4>jd3 & jd3>jd2 | jd3>jd2 & jd2>jd1 & jd1>jd4,1,0))))); jdCondition1.Name="JDCondition1";

        FormulaData jdCondition2 = FormulaBase.IF(jd4>jd3 & jd3>jd2 & jd2>jd1  ,-5,
        FormulaBase.IF(jd3>jd4 & jd4>jd2 & jd2>jd1 | jd4>jd2 & jd2>jd3 & jd3>jd1 | jd4>jd3 & jd3>jd1 & jd1>jd2,-4,
        FormulaBase.IF(jd3>jd4 & jd4>jd1 & jd1>jd2,-3,
        FormulaBase.IF(jd2>jd4 & jd4>jd3 & jd3>jd1 | jd3>jd2 & jd2>jd4 & jd4>jd1 | jd4>jd1 & jd1>jd3 & jd3>jd2 | jd4>jd2 & jd2>jd1 & jd1>jd3,-2,
        FormulaBase.IF(jd2>jd3 & jd3>jd4 & jd4>jd1 | jd4>jd1 & jd1>jd2 & jd2>jd3,-1,0))))); jdCondition2.Name="JDCondition2";

        FormulaData jwCondition1 = FormulaBase.IF(jw1>jw2 & jw2>jw3 & jw3>jw4,50,
        FormulaBase.IF(jw1>jw2 & jw2>jw4 & jw4>jw3 | jw1>jw3 & jw3>jw2 & jw2>jw4 | jw2>jw1 & jw1>jw3 & jw3>jw4,40,
        FormulaBase.IF(jw2>jw1 & jw1>jw4 & jw4>jw3,30,
        FormulaBase.IF(jw1>jw3 & jw3>jw4 & jw4>jw2 | jw1>jw4 & jw4>jw2 & jw2>jw3 | jw2>jw3 & jw3>jw1 & jw1>jw4 | jw3>jw1 & jw1>jw2 & jw2>jw4,20,
        FormulaBase.IF(jw1>jw4 & jw4>jw3 & jw3>jw2 | jw3>jw2 & jw2>jw1 & jw1>jw4,10,0))))); jwCondition1.Name="JWCondition1";

        FormulaData jwCondition2 = FormulaBase.IF(jw4>jw3 & jw3>jw2 & jw2>jw1,-50,
        FormulaBase.IF(jw3>jw4 & jw4>jw2 & jw2>jw1 | jw4>jw2 & jw2>jw3 & jw3>jw1 | jw4>jw3 & jw3>jw1 & jw1>jw2,-40,
        FormulaBase.IF(jw3>jw4 & jw4>jw1 & jw1>jw2,-30,
        FormulaBase.IF(jw2>jw4 & jw4>jw3 & jw3>jw1 | jw3>jw2 & jw2>jw4 & jw4>jw1 | jw4>jw1 & jw1>jw3 & jw3>jw2 | jw4>jw2 & jw2>jw1 & jw1>jw3,-20,
        FormulaBase.IF(jw2>jw3 & jw3>jw4 & jw4>jw1 | jw4>jw1 & jw1>jw2 & jw2>jw3,-10,0))))); jwCondition2.Name="JWCondition2";

        //********** TOTAL TT
        FormulaData wt = (wCondition1 + wCondition2); wt.Name="WT";
        // TT adds the group's D score to its W score, so TT minus WT is the D score alone. D order
        // 2143 (3) with W order 4321 (-50) gives WT -50 and TT -47.
        FormulaData tt =(wCondition1 + wCondition2 + dCondition1 + dCondition2); tt.Name="TT";

        // Groups B to J repeat this split, each pairing its W sum with a TT that also holds its D
        // sum.
        FormulaData bwt = (bwCondition1 + bwCondition2); bwt.Name="BWT";
        FormulaData btt =(bwCondition1 + bwCondition2 + bdCondition1 + bdCondition2); btt.Name="BTT";

        FormulaData cwt = (cwCondition1 + cwCondition2); cwt.Name="CWT";
        FormulaData ctt =(cwCondition1 + cwCondition2 + cdCondition1 + cdCondition2); ctt.Name="CTT";

        FormulaData dwt = (dwCondition1 + dwCondition2); dwt.Name="DWT";
        FormulaData dtt =(dwCondition1 + dwCondition2 + ddCondition1 + ddCondition2); dtt.Name="DTT";

        FormulaData ewt = (ewCondition1 + ewCondition2); ewt.Name="EWT";
        FormulaData ett =(ewCondition1 + ewCondition2 + edCondition1 + edCondition2); ett.Name="ETT";

        FormulaData fwt = (fwCondition1 + fwCondition2); fwt.Name="FWT";
        FormulaData ftt =(fwCondition1 + fwCondition2 + fdCondition1 + fdCondition2); ftt.Name="FTT";

        FormulaData gwt = (gwCondition1 + gwCondition2); gwt.Name="GWT";
        FormulaData gtt =(gwCondition1 + gwCondition2 + gdCondition1 + gdCondition2); gtt.Name="GTT";

        FormulaData hwt = (hwCondition1 + hwCondition2); hwt.Name="HWT";
        FormulaData htt =(hwCondition1 + hwCondition2 + hdCondition1 + hdCondition2); htt.Name="HTT";

        FormulaData iwt = (iwCondition1 + iwCondition2); iwt.Name="IWT";
        FormulaData itt =(iwCondition1 + iwCondition2 + idCondition1 + idCondition2); itt.Name="ITT";

        FormulaData jwt = (jwCondition1 + jwCondition2); jwt.Name="JWT";
        FormulaData jtt =(jwCondition1 + jwCondition2 + jdCondition1 + jdCondition2); jtt.Name="JTT";

        // Plain means over the ten groups. Since each TT contains its WT, TTTotal minus WTTotal is
        // the sum of the ten D scores divided by 10.
        FormulaData ttTotal = ((tt + btt + ctt + dtt + ett + ftt + gtt + htt + itt + jtt) / 10); ttTotal.Name="TTTotal";
        FormulaData wtTotal = ((wt+bwt+cwt+dwt+ewt+fwt+gwt+hwt+iwt+jwt) / 10 );  wtTotal.Name="WTTotal";

        // Weighted means with weight 10 for group one down to 1 for group J. The weights add up to
        // 55, so groups with smaller filter arguments count more.
        FormulaData ttTotalW = ((10*tt + 9*btt +8*ctt +7*dtt +6*ett +5*ftt +4*gtt +3*htt +2*itt +1*jtt) / 55); ttTotalW.Name="TTTotalW";
        FormulaData wtTotalW = ((10*wt + 9*bwt +8*cwt +7*dwt +6*ewt +5*fwt +4*gwt +3*hwt +2*iwt +1*jwt) / 55 ); wtTotalW.Name="WTTotalW";

        // A1 is 1 exactly when group one's D score is zero or positive, because TT >= WT reduces
        // to DCondition1 + DCondition2 >= 0 once the W score cancels. In the example above, TT -47
        // against WT -50 gives A1 = 1.
        FormulaData a1 = FormulaBase.IF(tt>= wt, 1, 0); a1.Name="A1";
        // A2 to A10 apply the same sign test to the D scores of groups B to J in turn.
        FormulaData a2 = FormulaBase.IF(btt>= bwt, 1, 0);  a2.Name="A2";
        FormulaData a3 = FormulaBase.IF(ctt>= cwt, 1, 0);  a3.Name="A3";
        FormulaData a4 = FormulaBase.IF(dtt>= dwt, 1, 0);  a4.Name="A4";
        FormulaData a5 =FormulaBase.IF(ett>= ewt, 1, 0);  a5.Name="A5";
        FormulaData a6 = FormulaBase.IF(ftt>= fwt, 1,  0); a6.Name="A6";
        FormulaData a7 = FormulaBase.IF(gtt>= gwt,  1,  0); a7.Name="A7";
        FormulaData a8 = FormulaBase.IF(htt>= hwt, 1,  0); a8.Name="A8";
        FormulaData a9 = FormulaBase.IF(itt>= iwt, 1,  0); a9.Name="A9";
        FormulaData a10 = FormulaBase.IF(jtt>= jwt, 1,  0); a10.Name="A10";

        // A11 is 1 when the ten D scores add up to zero or more, since the W scores cancel here as
        // well.
        FormulaData a11= FormulaBase.IF(ttTotal>= wtTotal, 1,  0);  a11.Name="A11";
        // A12 weights the D scores from 10 down to 1 before the sign test. Take group one's D
        // score as -5 and each of the nine others as +1. The plain sum is 4, so A11 is 1, but the
        // weighted sum is -50 + 45 = -5, so A12 is 0.
        FormulaData a12= FormulaBase.IF(ttTotalW >=wtTotalW, 1,  0 );  a12.Name="A12";

        // A close equal to the previous one counts as up, so CloseDn is the strict complement.
        FormulaData closeup = (CLOSE>=FormulaBase.REF(CLOSE, 1)); closeup.Name="Closeup";
        FormulaData closedn = (CLOSE<FormulaBase.REF(CLOSE, 1)); closedn.Name="CloseDn";

        // Mode 1 reads A12 and mode 2 reads A11, both through these four series. Each returns
        // STOCK where its test holds and NaN elsewhere, so for these modes a bar appears in just
        // one of AA1 to AA4. A flag of 0 draws DarkRed and a flag of 1 draws Green.
        FormulaData aa1 = FormulaBase.IF (DALDARA==1 & a12==0 & closeup,  STOCK,  FormulaBase.IF(DALDARA==2 & a11==0 & closeup,  STOCK,  double.NaN));  aa1.Name="AA1"; aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // Same test as AA1 but for falling closes, which get a filled DarkRed brush instead of the
        // white one.
        FormulaData aa2 = FormulaBase.IF (DALDARA==1 & a12==0 & closedn,  STOCK,  FormulaBase.IF(DALDARA==2 & a11==0 & closedn,  STOCK,  double.NaN));  aa2.Name="AA2"; aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // Flag 1 with a rising or equal close: white brush, green outline.
        FormulaData aa3 = FormulaBase.IF (DALDARA==1 & a12==1 & closeup ,  STOCK,  FormulaBase.IF(DALDARA==2 & a11==1 & closeup ,  STOCK,  double.NaN));  aa3.Name="AA3"; aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
        // Flag 1 with a falling close: filled green.
        FormulaData aa4 = FormulaBase.IF (DALDARA==1 & a12==1 & closedn,  STOCK,  FormulaBase.IF(DALDARA==2 & a11==1 & closedn,  STOCK,  double.NaN));  aa4.Name="AA4"; aa4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

        // Modes 3 to 7 each test one of A1 to A5. Only one DALDARA value is active, so at most one
        // branch of the nested IF can match.
        FormulaData aa5 =  FormulaBase.IF (DALDARA==3 & a1 ==0 & closeup,  STOCK,  FormulaBase.IF(DALDARA==4 & a2 ==0 & closeup,  STOCK,  FormulaBase.IF(DALDARA==5 & a3 ==0 & closeup,  STOCK,
        FormulaBase.IF(DALDARA==6 & a4 ==0 & closeup,  STOCK,  FormulaBase.IF(DALDARA==7 & a5 ==0 & closeup,  STOCK,   double.NaN)))));  aa5.Name="AA5"; aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // Falling closes under modes 3 to 7 with the selected flag at 0, drawn filled DarkRed.
        FormulaData aa6 = FormulaBase.IF (DALDARA==3 & a1 ==0  & closedn,  STOCK,  FormulaBase.IF(DALDARA==4 & a2 ==0 & closedn,  STOCK,  FormulaBase.IF(DALDARA==5 & a3 ==0 & closedn,  STOCK,
        FormulaBase.IF(DALDARA==6 & a4 ==0 & closedn,  STOCK,  FormulaBase.IF(DALDARA==7 & a5 ==0 & closedn,  STOCK,  double.NaN)))));  aa6.Name="AA6"; aa6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // Modes 3 to 7 colour flag 1 blue, not the green used by modes 1 and 2.
        FormulaData aa7 =  FormulaBase.IF (DALDARA==3 & a1 ==1 & closeup,  STOCK,  FormulaBase.IF(DALDARA==4 & a2 ==1 & closeup,  STOCK,  FormulaBase.IF(DALDARA==5 & a3 ==1 & closeup,  STOCK,
        FormulaBase.IF(DALDARA==6 & a4 ==1 & closeup,  STOCK,  FormulaBase.IF(DALDARA==7 & a5 ==1 & closeup,  STOCK,   double.NaN)))));  aa7.Name="AA7"; aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        // Flag 1 with a falling close under modes 3 to 7: filled blue.
        FormulaData aa8 =  FormulaBase.IF (DALDARA==3 & a1 ==1 & closedn,  STOCK,  FormulaBase.IF(DALDARA==4 & a2 ==1 & closedn,  STOCK,  FormulaBase.IF(DALDARA==5 & a3 ==1 & closedn,  STOCK,
        FormulaBase.IF(DALDARA==6 & a4 ==1 & closedn,  STOCK,  FormulaBase.IF(DALDARA==7 & a5 ==1 & closedn,  STOCK,   double.NaN)))));  aa8.Name="AA8"; aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

        // Modes 8 to 12 read A6 to A10, that is groups F to J, and use the same colours as modes 3
        // to 7.
        FormulaData aa9 =  FormulaBase.IF (DALDARA==8 & a6 ==0 & closeup,  STOCK,  FormulaBase.IF(DALDARA==9 & a7 ==0 & closeup,  STOCK,  FormulaBase.IF(DALDARA==10 & a8 ==0 & closeup,  STOCK,
        FormulaBase.IF(DALDARA==11 & a9 ==0 & closeup,  STOCK,  FormulaBase.IF(DALDARA==12 & a10 ==0 & closeup,  STOCK,   double.NaN)))));  aa9.Name="AA9"; aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // Falling-close counterpart of AA9 for modes 8 to 12.
        FormulaData aa10 =  FormulaBase.IF (DALDARA==8 & a6 ==0 & closedn,  STOCK,  FormulaBase.IF(DALDARA==9 & a7 ==0  & closedn,  STOCK,  FormulaBase.IF(DALDARA==10 & a8 ==0 & closedn,  STOCK,
        FormulaBase.IF(DALDARA==11 & a9 ==0 & closedn,  STOCK,  FormulaBase.IF(DALDARA==12 & a10 ==0 & closedn,  STOCK,  double.NaN)))));  aa10.Name="AA10"; aa10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // Flag 1 with a rising or equal close under modes 8 to 12.
        FormulaData aa11 =  FormulaBase.IF (DALDARA==8 & a6 ==1 & closeup,  STOCK,  FormulaBase.IF(DALDARA==9 & a7 ==1 & closeup,  STOCK,  FormulaBase.IF(DALDARA==10 & a8 ==1 & closeup,  STOCK,
        FormulaBase.IF(DALDARA==11 & a9 ==1 & closeup,  STOCK,  FormulaBase.IF(DALDARA==12 & a10 ==1 & closeup,  STOCK,  double.NaN)))));  aa11.Name="AA11"; aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

        // Flag 1 with a falling close under modes 8 to 12. Together, AA9 to AA12 give one series
        // per bar for each of these modes.
        FormulaData aa12 =  FormulaBase.IF (DALDARA==8 & a6 ==1 & closedn,  STOCK,  FormulaBase.IF(DALDARA==9 & a7 ==1 & closedn,  STOCK,  FormulaBase.IF(DALDARA==10 & a8 ==1 & closedn,  STOCK,
        FormulaBase.IF(DALDARA==11 & a9 ==1 & closedn,  STOCK,  FormulaBase.IF(DALDARA==12 & a10 ==1 & closedn,  STOCK,   double.NaN)))));  aa12.Name="AA12"; aa12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

        // Mode 13 compares the close with the pivot zone: red below PLmn, blue at or above PLmx,
        // gold between the two (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
        FormulaData aa13 =  FormulaBase.IF (DALDARA==13 & CLOSE<PLmn & closeup,  STOCK,  double.NaN);  aa13.Name="AA13"; aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // Every mode 13 test pairs a zone with a close direction. The three zones cover every
        // close, so one of these six series carries each bar.
        FormulaData aa14 =  FormulaBase.IF (DALDARA==13 & CLOSE<PLmn & closedn,  STOCK,  double.NaN);  aa14.Name="AA14"; aa14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        FormulaData aa15 =  FormulaBase.IF (DALDARA==13 & CLOSE>=PLmx & closeup,  STOCK,  double.NaN);  aa15.Name="AA15"; aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData aa16 =  FormulaBase.IF (DALDARA==13 & CLOSE>=PLmx & closedn,  STOCK,  double.NaN);  aa16.Name="AA16"; aa16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // When DD equals DD1R, PLmn equals PLmx and no close can be both at or above PLmn and
        // below PLmx. The gold series are then empty, and each bar is red or blue.
        FormulaData aa17 =  FormulaBase.IF (DALDARA==13 & CLOSE>=PLmn & CLOSE<PLmx & closeup,  STOCK,  double.NaN);  aa17.Name="AA17"; aa17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData aa18 =  FormulaBase.IF (DALDARA==13 & CLOSE>=PLmn & CLOSE<PLmx & closedn,  STOCK,  double.NaN);  aa18.Name="AA18"; aa18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // Mode 14 applies the same three-zone scheme using the lower and upper of Tenkan and
        // Kijun. A close exactly on MnTK, below MxTK, is gold.
        FormulaData aa19 =  FormulaBase.IF (DALDARA==14 & CLOSE<mnTK & closeup,  STOCK,  double.NaN);  aa19.Name="AA19"; aa19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // Falling close under the lower of Tenkan and Kijun: filled DarkRed.
        FormulaData aa20 =  FormulaBase.IF (DALDARA==14 & CLOSE<mnTK & closedn,  STOCK,  double.NaN);  aa20.Name="AA20"; aa20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        FormulaData aa21 =  FormulaBase.IF (DALDARA==14 & CLOSE>=mxTK & closeup,  STOCK,  double.NaN);  aa21.Name="AA21"; aa21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData aa22 =  FormulaBase.IF (DALDARA==14 & CLOSE>=mxTK & closedn,  STOCK,  double.NaN);  aa22.Name="AA22"; aa22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // When Tenkan equals Kijun, mnTK equals mxTK and this gold zone is empty, leaving only red
        // and blue.
        FormulaData aa23 =  FormulaBase.IF (DALDARA==14 & CLOSE>=mnTK & CLOSE<mxTK & closeup,  STOCK,  double.NaN);  aa23.Name="AA23"; aa23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData aa24 =  FormulaBase.IF (DALDARA==14 & CLOSE>=mnTK & CLOSE<mxTK & closedn,  STOCK,  double.NaN);  aa24.Name="AA24"; aa24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // Text display is switched off for all 24 bar series. Their colour and brush attributes
        // stay as set above.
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
        SETTEXTVISIBLE(aa19, false);
        SETTEXTVISIBLE(aa20, false);
        SETTEXTVISIBLE(aa21, false);
        SETTEXTVISIBLE(aa22, false);
        SETTEXTVISIBLE(aa23, false);
        SETTEXTVISIBLE(aa24, false);

         // The array lists only the lines, fills and AA bar series. The filter outputs, scores,
         // totals and flags are left out and shape the chart only through the AA tests.
         return new FormulaPackage
        (
            new FormulaData[]
            {
            hh,  ll,  lh,  llL,  dca2,  fillrgn_1,
            fillrgn_2,  tenkan,  kijun,  chikou,  senkouA,  senkouB,
            FILLRGN_BUBBLE1,  FILLRGN_BUBBLE2,  FILLRGN_BUBBLE3,  FILLRGN_BUBBLE4,  FILLRGN_BUBBLE5,  FILLRGN_BUBBLE6,
            dd,  dd1r,  wd,  fillrgn5,  fillrgn6,  aa1, aa2,  aa3,  aa4,  aa5,  aa6,
            aa7,  aa8,  aa9, aa10,  aa11,  aa12,  aa13,  aa14,  aa15,  aa16,  aa17, aa18,
            aa19, aa20, aa21, aa22, aa23, aa24
            },
            ""
        );
    }

    public override string LongName => "Bands";

    public override string Description => "";
    }
}
