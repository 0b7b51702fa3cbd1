/*
 * Builds a price chart's overlay series: deviation bands around a one-bar-lagged typical-price
 * average, Ichimoku lines with filled clouds, PL dot lines with fills, and 24 price-bar series
 * that recolour bars by the DALDARA mode. Run reads the parameter fields registered in the
 * constructor and stores the provider. It then builds each series as a whole-chart expression,
 * every block feeding the next. A bank of 22 Butterworth filters is split into ten groups of fast
 * and slow lines. The ordering of each group is scored, and the scores are turned into 0/1 flags
 * that modes 1 to 12 colour bars by. Modes 13 and 14 instead place the close against the PL dot
 * envelope or the Tenkan/Kijun span, and only the drawable series are returned in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator that draws deviation bands around a one-bar-lagged typical-price average, Ichimoku
    /// lines and clouds, and PL dots. It recolours price bars by the mode chosen in DALDARA.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_4MA_Buttered_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// These fields carry the parameters registered in the constructor. Run reads them as plain
        /// doubles, so a fractional DALDARA matches none of the modes and leaves every bar uncoloured.
        /// </summary>
        public double TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, BBN, P1, P2, DALDARA;

        /// <summary>
        /// Each AddParam passes a name, a default, a minimum and a maximum. DALDARA runs from 1 to 14,
        /// and each value selects one colouring mode in Run.
        /// </summary>
        public DALDARA_HK_4MA_Buttered_IC_BB60_PL_Dots()
        {

            // TenkanPeriod sets only the window of the Tenkan midpoint; with the default 9 that
            // line looks at the last nine highs and lows.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.PARAM_GENERAL);
            // KijunPeriod does more than set the Kijun window. It is the shift applied to both
            // Senkou lines and the look-ahead for Chikou. Doubled, it is the SenkouB window, so
            // with the default 26 SenkouB spans 52 bars and both Senkou lines show values formed
            // 26 bars earlier.
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.PARAM_GENERAL);
            // Chikou_Plt acts as an on/off switch: Run plots Chikou only when the value is not
            // exactly 0, so 1 shows the line and 0 turns every Chikou value into NaN.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.PARAM_GENERAL);
            // BBN is the window for both the typical-price average behind MID and the STDP of the
            // close that sets the band widths. With the default 60, MID averages the 60 bars
            // before the current one.
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.PARAM_GENERAL);
            // P1 and P2 are the deviation multipliers for the HL/LL pair and the HL2/LL2 pair.
            // Their allowed ranges overlap between 1.8 and 2, so a setting such as P1 = 2 with P2
            // = 1.8 puts HL/LL outside HL2/LL2.
            AddParam("P1", "1", ".8", "2", "", FormulaParamType.PARAM_GENERAL);
            AddParam("P2", "2", "1.8", "3", "", FormulaParamType.PARAM_GENERAL);
            // The default of 3 starts in the single-group mode that reads A1, the flag of the
            // group built from the shortest filter periods.
            AddParam("DALDARA", "3", "1", "14", "", FormulaParamType.PARAM_GENERAL);

        }
        /// <summary>
        /// Run builds every series and returns only the drawable ones. Later blocks read series
        /// made by earlier ones. The overlays for mode 14 need MnTK and MxTK from the Ichimoku
        /// block, and mode 13 needs PLmn and PLmx from the PL dot block. Modes 1 to 12 need the A
        /// flags derived from the Butterworth scores, so a block can only move after the series it
        /// reads.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any price series such as H, L, C, OPEN, CLOSE or STOCK
            // appears in an expression; every series in Run is built after this assignment.
            DataProvider = DP;

            // MID is the BBN-bar average of the typical price (H + L + C) / 3, moved back one bar
            // by REF(..., 1), so the value at a bar never includes that bar. Example with BBN = 3:
            // typical prices 9, 10 and 11 on the three previous bars give MID = 10 on the current
            // bar, whatever the current bar does.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);

            // Band offsets use STDP, the population standard deviation of the close over BBN bars,
            // which is not wrapped in REF the way MID's average is. The width and the centre
            // therefore come from windows one bar apart. Example: MID = 100, STDP = 2 and P1 = 1
            // give HL = 102 and LL = 98; with P2 = 2 the HL2/LL2 pair sits at 104 and 96.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // MID is named and styled only after the four bands have been derived from it, and it
            // is drawn at Width3 against the Width2 of the bands.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Text display is switched off for the centre line and all four bands. The Ichimoku
            // lines, PL dot lines and AA series get the same call later, while the fill series do
            // not.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //Ichimoku

            FormulaData Tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // For example, a highest high of 110 and a lowest low of 100 in the window give 105.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Kijun takes the same midpoint over KIJUNPERIOD bars, so with the defaults it reads a
            // 26-bar range where Tenkan reads 9.
            FormulaData Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When Chikou_Plt is 0, NaN is picked for every bar. Otherwise REF with the negative
            // offset -KIJUNPERIOD places at each bar the close from KIJUNPERIOD bars later; with
            // 26, the value at bar 100 is the close of bar 126.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun at each bar, the span that
            // mode 14 tests the close against. They are equal wherever the two lines meet.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";

            // SenkouA is the Tenkan/Kijun average shifted with a positive REF, so each bar shows
            // the value computed KIJUNPERIOD bars earlier. With 26, bar 100 shows the average
            // formed at bar 74.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB is the midpoint of the highest high and lowest low over 2 * KIJUNPERIOD
            // bars. It is shifted back by the same KIJUNPERIOD as SenkouA, so the two cloud edges
            // line up bar for bar.
            FormulaData SenkouB = REF((HHV(this.H, 2 * KIJUNPERIOD) + LLV(this.L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";

            // The two cloud fills take the same edges and differ only in their condition. BCloud
            // covers bars where SenkouA is strictly above SenkouB, and RCloud bars where it is
            // strictly below. On a bar where the lines are equal, neither fill applies. Brushes
            // are passed as hex colour strings in SetAttrs.
            FormulaData BCloud = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            BCloud.SetAttrs("Brush#300000FF");
            FormulaData RCloud = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            RCloud.SetAttrs("Brush#30FF0000");

            // CCloud and MCloud fill the gap between Tenkan and Kijun the same way, one where
            // Tenkan is above and one where Kijun is above. This shades that gap as well as the
            // Senkou cloud, and again neither fill applies where the two lines are equal.
            FormulaData CCloud = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            CCloud.SetAttrs("Brush#3500FFFF");
            FormulaData MCloud = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            MCloud.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //PL_Dots

            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is the three-bar typical-price average moved back one bar, and DD1R is DD moved
            // back one more bar, so the two lines are the same curve one bar apart. Example: if DD
            // reads 101 on this bar and read 99 on the previous bar, DD1R here is 99.
            FormulaData DD1R = REF(DD, 1);
            // WD uses the same typical price and one-bar shift as DD but a 15-bar average, so it
            // reacts more slowly to single bars than the three-bar DD.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            // PLmx and PLmn are the upper and lower of DD and DD1R, the envelope that mode 13
            // uses. With DD = 101 and DD1R = 99 they are 101 and 99. A close of 100 then falls
            // between them, 98 falls below, and 101 sits at the top.
            FormulaData PLmx = MAX(DD, DD1R);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1R);
            PLmn.Name = "PLmn";

            // DD and DD1R get the same width and colour, so on the chart they are told apart by
            // the DGrn and DOrg fills between them rather than by line style.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            DD1R.Name = "DD1R";
            DD1R.SetAttrs("Width2,ColorDarkGreen");
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1R, false);
            SETTEXTVISIBLE(WD, false);

            // DGrn shades the gap where DD is above its one-bar-older value, and DOrg where it is
            // below. Bars where DD equals DD1R get neither fill.
            FormulaData DGrn = FILLRGN(DD > DD1R, DD, DD1R);
            DGrn.SetAttrs("Brush#5000FF00");
            FormulaData DOrg = FILLRGN(DD < DD1R, DD, DD1R);
            DOrg.SetAttrs("Brush#80008000");

            //Rank_Butterworth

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

            // Each scoring group takes four fast filters (D1 to D4) and four slow ones (W1 to W4)
            // in ascending period order, so index 1 is always the shortest period of its set. In
            // this first group the fast set uses periods 3, 5, 8 and 10, and the slow set 15, 25,
            // 40 and 50. Each following group moves both sets one step further along the bank,
            // ending with group J.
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

            // Group B: fast periods 5, 8, 10 and 12, slow 25, 40, 50 and 60. Compared with the
            // first group, the 3-period fast filter is dropped and the 12-period one added.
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

            // Group C: fast periods 8, 10, 12 and 15, slow 40, 50, 60 and 75.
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

            // Group D: fast periods 10, 12, 15 and 20, slow 50, 60, 75 and 100. DD1 to DD4 are
            // filters from the bank and are separate from the PL dot series DD and DD1R, whose
            // names differ only by the trailing R.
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

            // Group E: fast periods 12, 15, 20 and 25, slow 60, 75, 100 and 125. From group D on,
            // each slow set is four consecutive filters of the bank.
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

            // Group F: fast periods 15, 20, 25 and 30, slow 75, 100, 125 and 150.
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

            // Group G: fast periods 20, 25, 30 and 35, slow 100, 125, 150 and 175.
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

            // Group H: fast periods 25, 30, 35 and 40, slow 125, 150, 175 and 200.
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

            // Group I: fast periods 30, 35, 40 and 45, slow 150, 175, 200 and 225.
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

            // Group J, the slowest: fast periods 35, 40, 45 and 50, slow 175, 200, 225 and 250. It
            // carries weight 10 in the weighted totals.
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

            // Scores how the four fast lines are ordered from top to bottom. In C#, & binds
            // tighter than |, so each | separates complete four-line chains. The score is 5 for
            // D1>D2>D3>D4, 4, 3, 2 or 1 for ten other listed orderings, and 0 otherwise; 11 of the
            // 24 possible orderings score here. Example: values 10, 9, 8, 7 give 5, and swapping
            // the top two (D2 = 10, D1 = 9) gives 4. All comparisons are strict, so any two equal
            // lines make every chain false and the score 0.
            FormulaData DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4,
            IF(D2 > D1 & D1 > D4 & D4 > D3, 3, IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2,
            IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1, 0)))));
            DCondition1.Name = "DCondition1";
            // A mirror table: each ordering here is one from DCondition1 read bottom to top, with
            // the score negated, so 7, 8, 9, 10 for D1 to D4 scores -5. The two tables share no
            // ordering, so at most one is nonzero and their sum runs from -5 to 5. Two orderings,
            // D2>D4>D1>D3 and D3>D1>D4>D2, appear in neither table and score 0 in both.
            FormulaData DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4,
            IF(D3 > D4 & D4 > D1 & D1 > D2, -3, IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3> D2 | D4 > D2 & D2 > D1 & D1 > D3, -2,
            IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1, 0)))));
            DCondition2.Name = "DCondition2";

            // The slow set is scored with the same ordering table scaled by ten: 50 for
            // W1>W2>W3>W4, down to 10, and 0 for unlisted orderings or any tie.
            FormulaData WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40,
            IF(W2 > W1 & W1 > W4 & W4 > W3, 30, IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20,
            IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10, 0)))));
            WCondition1.Name = "WCondition1";
            // This is the negative mirror for the slow set, from -50 to -10. Together with
            // WCondition1 it gives a sum from -50 to 50.
            FormulaData WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40,
            IF(W3 > W4 & W4 > W1 & W1 > W2, -30, IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20,
            IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10, 0)))));
            WCondition2.Name = "WCondition2";

            // Group B's fast set is scored with the same table as DCondition1. A 5 means the
            // 5-period filter is above the 8, the 8 above the 10, and the 10 above the 12.
            FormulaData BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5, IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4,
            IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3, IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2,
            IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1, 0)))));
            BDCondition1.Name = "BDCondition1";
            // This mirrors BDCondition1. It differs from DCondition2 only in the lines it reads.
            FormulaData BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5, IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4,
            IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3, IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2,
            IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1, 0)))));
            BDCondition2.Name = "BDCondition2";

            // Group B's slow set (25, 40, 50, 60) is scored on the tenfold table, so values run
            // from 50 to 10.
            FormulaData BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50, IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40,
            IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30, IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20,
            IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10, 0)))));
            BWCondition1.Name = "BWCondition1";
            FormulaData BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50, IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40,
            IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30, IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20,
            IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10, 0)))));
            BWCondition2.Name = "BWCondition2";

            // Group C's fast set (8, 10, 12, 15) is scored on the 5-to-1 table. Its sum with
            // CDCondition2 decides A3, and therefore the colour in mode 5.
            FormulaData CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5, IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4,
            IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3, IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2,
            IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1, 0)))));
            CDCondition1.Name = "CDCondition1";
            FormulaData CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5, IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4,
            IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3, IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2,
            IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1, 0)))));
            CDCondition2.Name = "CDCondition2";

            FormulaData CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50, IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40,
            IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30, IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20,
            IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10, 0)))));
            CWCondition1.Name = "CWCondition1";
            FormulaData CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50, IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40,
            IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30, IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20,
            IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10, 0)))));
            CWCondition2.Name = "CWCondition2";

            // Group D's fast set (10, 12, 15, 20) is scored here. Its sum with DDCondition2
            // decides A4, the flag mode 6 colours by.
            FormulaData DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5, IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4,
            IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3, IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2,
            IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1, 0)))));
            DDCondition1.Name = "DDCondition1";
            FormulaData DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5, IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4,
            IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3, IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2,
            IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1, 0)))));
            DDCondition2.Name = "DDCondition2";

            FormulaData DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50, IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40,
            IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30, IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20,
            IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10, 0)))));
            DWCondition1.Name = "DWCondition1";
            FormulaData DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50, IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40,
            IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30, IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20,
            IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10, 0)))));
            DWCondition2.Name = "DWCondition2";

            // Group E's fast set (12, 15, 20, 25) is scored here. With EDCondition2 it decides A5
            // and therefore mode 7.
            FormulaData EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5, IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4,
            IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3, IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2,
            IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1, 0)))));
            EDCondition1.Name = "EDCondition1";
            FormulaData EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5, IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4,
            IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3, IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2,
            IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1, 0)))));
            EDCondition2.Name = "EDCondition2";

            FormulaData EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50, IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40,
            IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30, IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20,
            IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10, 0)))));
            EWCondition1.Name = "EWCondition1";
            FormulaData EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50, IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40,
            IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30, IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20,
            IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10, 0)))));
            EWCondition2.Name = "EWCondition2";

            // Group F's fast set (15, 20, 25, 30) is scored here. With FDCondition2 it decides A6,
            // which mode 8 reads.
            FormulaData FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5, IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4,
            IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3, IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2,
            IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1, 0)))));
            FDCondition1.Name = "FDCondition1";
            FormulaData FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5, IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4,
            IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3, IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2,
            IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1, 0)))));
            FDCondition2.Name = "FDCondition2";

            FormulaData FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50, IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40,
            IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30, IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20,
            IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10, 0)))));
            FWCondition1.Name = "FWCondition1";
            FormulaData FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50, IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40,
            IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30, IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20,
            IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10, 0)))));
            FWCondition2.Name = "FWCondition2";

            // Group G's fast set (20, 25, 30, 35) is scored here. With GDCondition2 it decides A7,
            // which mode 9 reads.
            FormulaData GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5, IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4,
            IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3, IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2,
            IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1, 0)))));
            GDCondition1.Name = "GDCondition1";
            FormulaData GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5, IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4,
            IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3, IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2,
            IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1, 0)))));
            GDCondition2.Name = "GDCondition2";

            FormulaData GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50, IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40,
            IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30, IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20,
            IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10, 0)))));
            GWCondition1.Name = "GWCondition1";
            FormulaData GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50, IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40,
            IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30, IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20,
            IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10, 0)))));
            GWCondition2.Name = "GWCondition2";

            // Group H's fast set (25, 30, 35, 40) is scored here. With HDCondition2 it decides A8,
            // which mode 10 reads.
            FormulaData HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5, IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4,
            IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3, IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2,
            IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1, 0)))));
            HDCondition1.Name = "HDCondition1";
            FormulaData HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5, IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4,
            IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3, IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2,
            IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1, 0)))));
            HDCondition2.Name = "HDCondition2";

            FormulaData HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50, IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40,
            IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30, IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20,
            IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10, 0)))));
            HWCondition1.Name = "HWCondition1";
            FormulaData HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50, IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40,
            IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30, IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20,
            IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10, 0)))));
            HWCondition2.Name = "HWCondition2";

            // Group I's fast set (30, 35, 40, 45) is scored here. With IDCondition2 it decides A9,
            // which mode 11 reads.
            FormulaData IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5, IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4,
            IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3, IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2,
            IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1, 0)))));
            IDCondition1.Name = "IDCondition1";
            FormulaData IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5, IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4,
            IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3, IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2,
            IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1, 0)))));
            IDCondition2.Name = "IDCondition2";

            FormulaData IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50, IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40,
            IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30, IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20,
            IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10, 0)))));
            IWCondition1.Name = "IWCondition1";
            FormulaData IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50, IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40,
            IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30, IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20,
            IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10, 0)))));
            IWCondition2.Name = "IWCondition2";

            // Group J's fast set (35, 40, 45, 50) is scored here. With JDCondition2 it decides A10
            // for mode 12 and carries weight 10 in the sums behind A12.
            FormulaData JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5, IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4,
            IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3, IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2,
            IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1, 0)))));
            JDCondition1.Name = "JDCondition1";
            FormulaData JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5, IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4,
            IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3, IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2,
            IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1, 0)))));
            JDCondition2.Name = "JDCondition2";

            FormulaData JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50, IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40,
            IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30, IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20,
            IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10, 0)))));
            JWCondition1.Name = "JWCondition1";
            FormulaData JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50, IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40,
            IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30, IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20,
            IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10, 0)))));
            JWCondition2.Name = "JWCondition2";

            // WT is the slow-set score of the first group, and TT adds the fast-set score to it,
            // so TT - WT equals DCondition1 + DCondition2. Example: slow lines fully descending
            // (50) and fast lines fully ascending (-5) give WT = 50 and TT = 45. The pairs for
            // groups B to J follow the same pattern.
            FormulaData WT = WCondition1 + WCondition2;
            WT.Name = "WT";
            FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2;
            TT.Name = "TT";
            FormulaData BWT = BWCondition1 + BWCondition2;
            BWT.Name = "BWT";
            FormulaData BTT = BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2;
            BTT.Name = "BTT";
            FormulaData CWT = CWCondition1 + CWCondition2;
            CWT.Name = "CWT";
            FormulaData CTT = CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2;
            CTT.Name = "CTT";
            FormulaData DWT = DWCondition1 + DWCondition2;
            DWT.Name = "DWT";
            FormulaData DTT = DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2;
            DTT.Name = "DTT";
            FormulaData EWT = EWCondition1 + EWCondition2;
            EWT.Name = "EWT";
            FormulaData ETT = EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2;
            ETT.Name = "ETT";
            FormulaData FWT = FWCondition1 + FWCondition2;
            FWT.Name = "FWT";
            FormulaData FTT = FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2;
            FTT.Name = "FTT";
            FormulaData GWT = GWCondition1 + GWCondition2;
            GWT.Name = "GWT";
            FormulaData GTT = GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2;
            GTT.Name = "GTT";
            FormulaData HWT = HWCondition1 + HWCondition2;
            HWT.Name = "HWT";
            FormulaData HTT = HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2;
            HTT.Name = "HTT";
            FormulaData IWT = IWCondition1 + IWCondition2;
            IWT.Name = "IWT";
            FormulaData ITT = IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2;
            ITT.Name = "ITT";
            FormulaData JWT = JWCondition1 + JWCondition2;
            JWT.Name = "JWT";
            FormulaData JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2;
            JTT.Name = "JTT";
            // TTTotal and WTTotal are plain means over the ten groups. Each TT is its WT plus that
            // group's fast score, so TTTotal - WTTotal is the sum of the ten fast scores divided
            // by 10. For example, fast scores of 5 and -2 with eight zeros give a difference of
            // 0.3.
            FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10;
            TTTotal.Name = "TTTotal";
            FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10;
            WTTotal.Name = "WTTotal";
            // The weighted versions give group k weight k, from 1 for the first group to 10 for J.
            // The divisor 55 is 1 + 2 + ... + 10, so equal values in every group give back that
            // value. Example: TT = 10 in J and 0 elsewhere gives TTTotalW = 100 / 55, about 1.82,
            // while TTTotal is 1.
            FormulaData TTTotalW = (TT + 2 * BTT + 3 * CTT + 4 * DTT + 5 * ETT + 6 * FTT + 7 * GTT + 8 * HTT + 9 * ITT + 10 * JTT) / 55;
            TTTotalW.Name = "TTTotalW";
            FormulaData WTTotalW = (WT + 2 * BWT + 3 * CWT + 4 * DWT + 5 * EWT + 6 * FWT + 7 * GWT + 8 * HWT + 9 * IWT + 10 * JWT) / 55;
            WTTotalW.Name = "WTTotalW";

            // Each A flag is 1 when a group's TT is at least its WT. The slow score sits on both
            // sides, so this comes down to that group's fast score (DCondition1 + DCondition2 or
            // its B to J counterpart) being zero or more. A fast score of -2 gives 0 whatever the
            // slow lines do, while every ordering that scores 0, including ties, gives 1.
            FormulaData A1 = IF(TT >= WT, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(BTT >= BWT, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(CTT >= CWT, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(DTT >= DWT, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(ETT >= EWT, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(FTT >= FWT, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(GTT >= GWT, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(HTT >= HWT, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(ITT >= IWT, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(JTT >= JWT, 1, 0);
            A10.Name = "A10";
            // A11 is 1 when the ten fast scores sum to zero or more, and A12 when the sum weighted
            // 1 to 10 does. Example: fast scores of -5 in the first group and +1 in J give a plain
            // sum of -4, so A11 = 0. The weighted sum is -5 + 10 = 5, so A12 = 1.
            FormulaData A11 = IF(TTTotal >= WTTotal, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(TTTotalW >= WTTotalW, 1, 0);
            A12.Name = "A12";
            // Closeup and CloseDn split every bar by its close against the previous close. An
            // unchanged close counts as up, so the two never hold together.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Each AA series shows the bar only where its mode and condition hold, and is NaN
            // elsewhere. For any one DALDARA value, at most one AA series draws a given bar.
            FormulaData AA1 = IF(DALDARA == 1 & A12 == 0 & Closeup, STOCK,
            IF(DALDARA == 2 & A11 == 0 & Closeup, STOCK, double.NaN));
            // Modes 1 and 2 share these four series: mode 1 reads the weighted flag A12 and mode 2
            // the plain flag A11. Flag 0 draws the bar DarkRed and flag 1 Green. AA1 and AA3 carry
            // up bars with a white brush, while AA2 and AA4 carry down bars with a brush that
            // matches the outline.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF(DALDARA == 1 & A12 == 0 & CloseDn, STOCK,
            IF(DALDARA == 2 & A11 == 0 & CloseDn, STOCK, double.NaN));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF(DALDARA == 1 & A12 == 1 & Closeup, STOCK,
            IF(DALDARA == 2 & A11 == 1 & Closeup, STOCK, double.NaN));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA4 = IF(DALDARA == 1 & A12 == 1 & CloseDn, STOCK,
            IF(DALDARA == 2 & A11 == 1 & CloseDn, STOCK, double.NaN));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // Modes 3 to 7 map to A1 through A5 in order, so mode k reads flag A(k - 2); DALDARA =
            // 5, for example, reads A3, the group with fast periods 8 to 15. Unlike modes 1 and 2,
            // flag 1 draws Blue rather than Green, while flag 0 stays DarkRed.
            FormulaData AA5 = IF(DALDARA == 3 & A1 == 0 & Closeup, STOCK,
            IF(DALDARA == 4 & A2 == 0 & Closeup, STOCK,
            IF(DALDARA == 5 & A3 == 0 & Closeup, STOCK,
            IF(DALDARA == 6 & A4 == 0 & Closeup, STOCK,
            IF(DALDARA == 7 & A5 == 0 & Closeup, STOCK, double.NaN)))));
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA6 = IF(DALDARA == 3 & A1 == 0 & CloseDn, STOCK,
            IF(DALDARA == 4 & A2 == 0 & CloseDn, STOCK,
            IF(DALDARA == 5 & A3 == 0 & CloseDn, STOCK,
            IF(DALDARA == 6 & A4 == 0 & CloseDn, STOCK,
            IF(DALDARA == 7 & A5 == 0 & CloseDn, STOCK, double.NaN)))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA7 = IF(DALDARA == 3 & A1 == 1 & Closeup, STOCK,
            IF(DALDARA == 4 & A2 == 1 & Closeup, STOCK,
            IF(DALDARA == 5 & A3 == 1 & Closeup, STOCK,
            IF(DALDARA == 6 & A4 == 1 & Closeup, STOCK,
            IF(DALDARA == 7 & A5 == 1 & Closeup, STOCK, double.NaN)))));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 3 & A1 == 1 & CloseDn, STOCK,
            IF(DALDARA == 4 & A2 == 1 & CloseDn, STOCK,
            IF(DALDARA == 5 & A3 == 1 & CloseDn, STOCK,
            IF(DALDARA == 6 & A4 == 1 & CloseDn, STOCK,
            IF(DALDARA == 7 & A5 == 1 & CloseDn, STOCK, double.NaN)))));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Modes 8 to 12 continue the same mapping with A6 to A10, still reading flag A(k - 2),
            // so mode 12 reads A10, the group whose fast filters run from 35 to 50. The colours
            // match modes 3 to 7.
            FormulaData AA9 = IF(DALDARA == 8 & A6 == 0 & Closeup, STOCK,
            IF(DALDARA == 9 & A7 == 0 & Closeup, STOCK,
            IF(DALDARA == 10 & A8 == 0 & Closeup, STOCK,
            IF(DALDARA == 11 & A9 == 0 & Closeup, STOCK,
            IF(DALDARA == 12 & A10 == 0 & Closeup, STOCK, double.NaN)))));
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA10 = IF(DALDARA == 8 & A6 == 0 & CloseDn, STOCK,
            IF(DALDARA == 9 & A7 == 0 & CloseDn, STOCK,
            IF(DALDARA == 10 & A8 == 0 & CloseDn, STOCK,
            IF(DALDARA == 11 & A9 == 0 & CloseDn, STOCK,
            IF(DALDARA == 12 & A10 == 0 & CloseDn, STOCK, double.NaN)))));
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA11 = IF(DALDARA == 8 & A6 == 1 & Closeup, STOCK,
            IF(DALDARA == 9 & A7 == 1 & Closeup, STOCK,
            IF(DALDARA == 10 & A8 == 1 & Closeup, STOCK,
            IF(DALDARA == 11 & A9 == 1 & Closeup, STOCK,
            IF(DALDARA == 12 & A10 == 1 & Closeup, STOCK, double.NaN)))));
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(DALDARA == 8 & A6 == 1 & CloseDn, STOCK,
            IF(DALDARA == 9 & A7 == 1 & CloseDn, STOCK,
            IF(DALDARA == 10 & A8 == 1 & CloseDn, STOCK,
            IF(DALDARA == 11 & A9 == 1 & CloseDn, STOCK,
            IF(DALDARA == 12 & A10 == 1 & CloseDn, STOCK, double.NaN)))));
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 13 colours a bar by where its close sits against the PL dot envelope. A close
            // exactly on PLmn, below PLmx, is gold.
            FormulaData AA13 = IF(DALDARA == 13 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA14 = IF(DALDARA == 13 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORRed");
            // Reaching PLmx counts as above the envelope, so a close exactly equal to PLmx is
            // drawn blue.
            FormulaData AA15 = IF(DALDARA == 13 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 13 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold range runs from PLmn up to but not including PLmx. When DD equals DD1R that
            // range is empty, and every mode-13 bar is red or blue.
            FormulaData AA17 = IF(DALDARA == 13 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF(DALDARA == 13 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 14 applies the same three-way split against the Tenkan/Kijun span. A close
            // exactly on MnTK, below MxTK, is gold.
            FormulaData AA19 = IF(DALDARA == 14 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA20 = IF(DALDARA == 14 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Example: Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105. A close of 102 is then
            // dark red, 104 is gold, and 105 is blue.
            FormulaData AA21 = IF(DALDARA == 14 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA22 = IF(DALDARA == 14 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun, MnTK equals MxTK and this gold range is empty, just as in
            // mode 13.
            FormulaData AA23 = IF(DALDARA == 14 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA24 = IF(DALDARA == 14 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

            // Only these 43 series go into the package: MID and its four bands, the five Ichimoku
            // lines, the four cloud fills, the three PL dot lines with their two fills, and the 24
            // overlays. The Butterworth copies, scores, totals, A flags, Closeup and CloseDn serve
            // only to build the overlays and are not returned.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, BCloud, RCloud, CCloud, MCloud, DD, DD1R, WD, DGrn, DOrg, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24 }, "");

        }
        /// <summary>
        /// LongName is a fixed string, and nothing in Run depends on it.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
        /// <summary>
        /// Description returns fixed help text that Run never reads. The colours and modes actually
        /// drawn come from the AA conditions in Run, and this text is not checked against them.
        /// </summary>
        public override string Description
        {
            get
            {
                return @"Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.

Ichimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.

DALDARA Colors the price bars depending on the line based on the indicator ""HK_4_MA_Rank_Buttered_10X_Binary
Hollow bars are UP Bars
Solid Bars are DOWN Bars 
Blue bars are a Bullish indicator
Red Bars are a Bearish indicator

DALDARA ==1 a Weighted Concensus
DALDARA ==2 a General Concensus
DALDARA ==3 is the Fastest rank
DALDARA == 12 is the Slowest rank

As each higher line the fastest MA is replaced and a slower MA is added

The Ichimoku Couds are colored to include the Tenkan Line & Kijun Line
The Bollinger Bands are based on the 60 period PL Dot, with St Deviations at 1 & 2
The PL Dots are the Typical price offset by a bar , EMA's are 3,15,60

";
            }
        }
    }
}
