/*
 * Defines two chart indicators. Each one's constructor registers its settings, and its Run method
 * builds a set of FormulaData series and returns the ones to plot in a FormulaPackage. The first
 * combines several things: the Ichimoku lines and clouds, volatility bands around a twice-smoothed
 * typical price, short and medium typical-price averages, and bar-colouring series chosen by the
 * DALDARA setting. The second draws two SSL-style channels from Butterworth-filtered highs and
 * lows, one at a fast length and one at a slow length. In both, Run assigns DataProvider before it
 * reads any price series.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{

    /// <summary>
    /// Ichimoku-plus-bands indicator. Run builds every series in one pass, and the 39 series in the
    /// returned array are what the chart receives.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Close_Ichimoku_Ratio_IC_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Run reads these four doubles as its settings. TENKANPERIOD and KIJUNPERIOD are bar
        /// counts, and KIJUNPERIOD also sets the cloud shift and the Chikou shift.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared with 1 to 6 by exact equality, so a fractional value such as 1.5 selects no
        /// colouring mode.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_Close_Ichimoku_Ratio_IC_PL_Dots()
        {
            // The defaults are Tenkan 9 and Kijun 26. Chikou_Plt at 0 hides the Chikou line, and
            // DALDARA selects the bar-colouring mode from 1 to 6.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.UI_Text);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.UI_Text);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.UI_Text);
            AddParam("DALDARA", "1", "0", "6", "", FormulaParamType.UI_Text);
        }

        /// <summary>
        /// Builds the series in dependency order: Ichimoku lines, then the clouds, close ratios and
        /// signals, then the bands and averages, and last the colouring series that combine them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. For example, a
            // 9-bar high of 110 and low of 90 give 100.
            FormulaData TENKAN = ((HHV(H, TENKANPERIOD)) + (LLV(L, TENKANPERIOD)))/2;
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            FormulaData KIJUN = ((HHV(H, KIJUNPERIOD)) + (LLV(L, KIJUNPERIOD))) / 2;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");
            // A negative REF count takes the close from KIJUNPERIOD bars later, so the last
            // KIJUNPERIOD bars have no Chikou value.
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");
            // MnTKAB and MxTKAB are not plotted. They only bound the DALDARA 6 test further down.
            FormulaData MnTKAB = MIN(TENKAN, KIJUN);
            MnTKAB.Name = "MnTK";
            FormulaData MxTKAB = MAX(TENKAN, KIJUN);
            MxTKAB.Name = "MxTK";
            FormulaData BLTKAB = TENKAN >= KIJUN;
            BLTKAB.Name = "BLTK";
            FormulaData BRTKAB = TENKAN < KIJUN;
            BRTKAB.Name = "BRTK";
            // Shifted forward KIJUNPERIOD bars, so each bar shows the Tenkan/Kijun average from 26
            // bars earlier with the defaults.
            FormulaData SENKOUA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            SENKOUA.Name = "SenkouA";
            SENKOUA.SetAttrs("colorBlue");
            // Uses a window of twice the Kijun length (52 bars by default) and the same forward
            // shift as SenkouA.
            FormulaData SENKOUB = REF(((HHV(H, 2 * KIJUNPERIOD)) + (LLV(L, 2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
            SENKOUB.Name = "SenkouB";
            SENKOUB.SetAttrs("Colorred");
            // MnSAB and MxSAB are not plotted. They only bound the DALDARA 5 test further down.
            FormulaData MnSAB = MIN(SENKOUA, SENKOUB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SENKOUA, SENKOUB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SENKOUA >= SENKOUB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SENKOUA < SENKOUB;
            BRSAB.Name = "BRSAB";
            // These four fills shade the cloud blue or red and the Tenkan/Kijun gap cyan or
            // magenta. Where the two bounds are equal, neither fill of a pair applies.
            FormulaData Croodus = FILLRGN(SENKOUA > SENKOUB, SENKOUA, SENKOUB);
            Croodus.SetAttrs("Brush#300000FF");
            FormulaData redChear = FILLRGN(SENKOUB > SENKOUA, SENKOUA, SENKOUB);
            redChear.SetAttrs("Brush#30FF0000");
            FormulaData cyanHeart = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN);
            cyanHeart.SetAttrs("Brush#3500FFFF");
            FormulaData magentaHeart = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN);
            magentaHeart.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SENKOUA, false);
            SETTEXTVISIBLE(SENKOUB, false);
            // These are the close's relative distances from each line. They only feed the 0/1
            // signals below and are not in the returned package.
            FormulaData CT = (CLOSE - TENKAN) / TENKAN;
            CT.Name = "CT";
            CT.SetAttrs(" width2,ColorCyan");
            FormulaData CK = (CLOSE - KIJUN) / KIJUN;
            CK.Name = "CK";
            CK.SetAttrs(" width2,ColorMagenta");
            FormulaData CSPA = (CLOSE - SENKOUA) / SENKOUA;
            CSPA.Name = "CSPA";
            CSPA.SetAttrs(" width2,ColorBlue");
            FormulaData CSPB = (CLOSE - SENKOUB) / SENKOUB;
            CSPB.Name = "CSPB";
            CSPB.SetAttrs(" width2,ColorRed");

            // A close exactly on the line gives 0. For example, close 105 with Tenkan 100 gives CT
            // 0.05, so the signal is 1.
            FormulaData ssT = IF(CT > 0, 1, 0);
            ssT.Name = "Signal1";

            FormulaData ssK = IF(CK > 0, 1, 0);
            ssK.Name = "Signal2";

            FormulaData SenKouUpTrd = IF(CSPA > 0, 1, 0);
            SenKouUpTrd.Name = "Signal3";
            FormulaData SenKouDnTrd = IF(CSPB > 0, 1, 0);
            SenKouDnTrd.Name = "Signal4";

            // Averages the typical price (H+L+C)/3 over 60 bars, taken from the previous bar so
            // the current bar is excluded.
            FormulaData MID = REF(MA((H + L + C) / 3, 60), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            FormulaData Base = MA(MID, 60);
            Base.Name = "Base";

            // TR is a 60-bar average of the 10-bar ATR and sets the width of every band.
            FormulaData A = 1.0F * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // Each band is Base plus or minus a multiple of TR. For example, with Base 100 and TR
            // 2, UB1 is 103.236, UB3 is 108.5, LB2 is 94.764 and LB4 is 86.3.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25F * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25F * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // A 3-bar typical-price average lagged one bar. DD1R is the same value one bar further
            // back, so the two differ only by the latest step.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1R = REF(DD, 1);
            DD1R.Name = "DD1R";
            DD1R.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1R);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1R);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1R, false);
            SETTEXTVISIBLE(WD, false);
            // Green when DD rose from the bar before and dark green when it fell. Bars where DD is
            // unchanged are not filled.
            FormulaData LongBx = FILLRGN(DD > DD1R, DD, DD1R);
            LongBx.SetAttrs("Brush#5000FF00");
            FormulaData ShortBx = FILLRGN(DD < DD1R, DD, DD1R);
            ShortBx.SetAttrs("Brush#80008000");
            // A close equal to the previous close counts as up, so every bar with both closes
            // defined lands in exactly one of Closeup and CloseDn.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // DALDARA picks which test colours the bars. Modes 1 to 4 use the Tenkan, Kijun, SenkouA
            // and SenkouB close ratios in that order. For one DALDARA value, AA1 to AA4 split the bars
            // by signal (1 or 0) crossed with close up or down. Any DALDARA outside 1 to 4 leaves all
            // four series NaN.
            FormulaData AA1 = IF((DALDARA == 1) & (ssT == 1) & Closeup, STOCK, IF((DALDARA == 2) & (ssK == 1) & Closeup, STOCK, IF((DALDARA == 3) & (SenKouUpTrd == 1) & Closeup, STOCK, IF((DALDARA == 4) & (SenKouDnTrd == 1) & Closeup, STOCK, Double.NaN))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Worked case: DALDARA 2, close 110, Kijun 105, previous close 112. ssK is 1 and
            // CloseDn holds, so this bar goes to AA2 and AA1, AA3 and AA4 stay NaN.
            FormulaData AA2 = IF((DALDARA == 1) & (ssT == 1) & CloseDn, STOCK, IF((DALDARA == 2) & (ssK == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (SenKouUpTrd == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (SenKouDnTrd == 1) & CloseDn, STOCK, Double.NaN))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The series where the signal is 0 use dark red. Up closes take a white brush and down
            // closes a filled brush, as in the signal-1 pair.
            FormulaData AA3 = IF((DALDARA == 1) & (ssT == 0) & Closeup, STOCK, IF((DALDARA == 2) & (ssK == 0) & Closeup, STOCK, IF((DALDARA == 3) & (SenKouUpTrd == 0) & Closeup, STOCK, IF((DALDARA == 4) & (SenKouDnTrd == 0) & Closeup, STOCK, Double.NaN))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA4 = IF((DALDARA == 1) & (ssT == 0) & CloseDn, STOCK, IF((DALDARA == 2) & (ssK == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (SenKouUpTrd == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (SenKouDnTrd == 0) & CloseDn, STOCK, Double.NaN))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // DALDARA 5 compares the close against the cloud edges. It is below MnSAB in AA5/AA6, at
            // or above MxSAB in AA7/AA8, and between the two (or on MnSAB) in AA9/AA10. Each pair is
            // split by Closeup and CloseDn.
            FormulaData AA5 = IF((DALDARA == 5) & (CLOSE < MnSAB) & Closeup, STOCK, Double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA6 = IF((DALDARA == 5) & (CLOSE < MnSAB) & CloseDn, STOCK, Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA7 = IF((DALDARA == 5) & (CLOSE >= MxSAB) & Closeup, STOCK, Double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF((DALDARA == 5) & (CLOSE >= MxSAB) & CloseDn, STOCK, Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9 = IF((DALDARA == 5) & (CLOSE >= MnSAB) & (CLOSE < MxSAB) & Closeup, STOCK, Double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((DALDARA == 5) & (CLOSE >= MnSAB) & (CLOSE < MxSAB) & CloseDn, STOCK, Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 6 repeats the DALDARA 5 layout, but against the lower and upper of Tenkan and Kijun
            // instead of the cloud.
            FormulaData AA11 = IF((DALDARA == 6) & (CLOSE < MnTKAB) & Closeup, STOCK, Double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA12 = IF((DALDARA == 6) & (CLOSE < MnTKAB) & CloseDn, STOCK, Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA13 = IF((DALDARA == 6) & (CLOSE >= MxTKAB) & Closeup, STOCK, Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 6) & (CLOSE >= MxTKAB) & CloseDn, STOCK, Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((DALDARA == 6) & (CLOSE >= MnTKAB) & (CLOSE < MxTKAB) & Closeup, STOCK, Double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((DALDARA == 6) & (CLOSE >= MnTKAB) & (CLOSE < MxTKAB) & CloseDn, STOCK, Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // For any DALDARA value, at most one of the sixteen colouring series holds the bar at
            // a given index. Any bar where a comparison involves NaN matches none.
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

            // Only the series listed here are returned. The intermediate values, signals and
            // min/max bounds stay internal.
            return new FormulaPackage(new FormulaData[] { TENKAN, KIJUN, CHIKOU, SENKOUA, SENKOUB, Croodus, redChear, cyanHeart, magentaHeart, UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, DD, DD1R, WD, LongBx, ShortBx, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, }, "");
        }

        /// <summary>
        /// Both classes in this file return the same LongName.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }



    /// <summary>
    /// Dual SSL channel indicator built from filtered highs and lows. N1 sets the fast pair and N2
    /// the slow pair.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Blue_Magik_SSL_Bands_Dual : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_Blue_Magik_SSL_Bands_Dual()
        {
            // Defaults are 8 for the fast channel and 24 for the slow channel, each allowed from 0
            // to 200.
            AddParam("N1", "8", "0", "200", "", FormulaParamType.UI_Text);
            AddParam("N2", "24", "0", "200", "", FormulaParamType.UI_Text);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // Each price edge is passed through a two-pole Butterworth filter whose length is N1
            // or N2, giving smoothed high and low lines.
            FormulaData H1 = BUTTERWORTHFILTER_2POLE(HIGH, N1);
            H1.Name = "H1";
            FormulaData L1 = BUTTERWORTHFILTER_2POLE(LOW, N1);
            L1.Name = "L1";
            FormulaData H2 = BUTTERWORTHFILTER_2POLE(HIGH, N2);
            H2.Name = "H2";
            FormulaData L2 = BUTTERWORTHFILTER_2POLE(LOW, N2);
            L2.Name = "L2";
            // +1 when the close is above the filtered high, -1 when it is below the filtered low,
            // and 0 in between. Only -1 changes the plot below, so 0 draws the same as +1.
            FormulaData HlvA = IF(CLOSE > H1, 1, IF(CLOSE < L1, -1, 0));
            HlvA.Name = "HlvA";
            FormulaData HlvB = IF(CLOSE > H2, 1, IF(CLOSE < L2, -1, 0));
            HlvB.Name = "HlvB";
            // The two lines keep the filtered high and low values and only swap roles. When HlvA
            // is negative, the down line takes the high and the up line the low. For example, with
            // H1 102, L1 98 and close 97, sslDownA is 102 and sslUpA is 98.
            FormulaData sslDownA = IF(HlvA < 0, H1, L1);
            sslDownA.Name = "sslDownA";
            sslDownA.SetAttrs("width2,ColorMagenta");
            FormulaData sslUpA = IF(HlvA < 0, L1, H1);
            sslUpA.Name = "sslUpA";
            sslUpA.SetAttrs("width2,ColorCyan");
            FormulaData sslDownB = IF(HlvB < 0, H2, L2);
            sslDownB.Name = "sslDownB";
            sslDownB.SetAttrs("width2,ColorRed");
            FormulaData sslUpB = IF(HlvB < 0, L2, H2);
            sslUpB.Name = "sslUpB";
            sslUpB.SetAttrs("width2,ColorBlue");
            // Cyan or blue fills the channel while the up line is above the down line, and magenta
            // or red fills it after a close below the filtered low flips them. With the values
            // above, MagentaHeart shades 98 to 102.
            FormulaData CyanHeart = FILLRGN(sslUpA > sslDownA, sslDownA, sslUpA);
            CyanHeart.SetAttrs("Brush#3500FFFF");
            FormulaData MagentaHeart = FILLRGN(sslUpA < sslDownA, sslUpA, sslDownA);
            MagentaHeart.SetAttrs("Brush#35FF00FF");
            FormulaData BlueChear = FILLRGN(sslUpB > sslDownB, sslDownB, sslUpB);
            BlueChear.SetAttrs("Brush#350000FF");
            FormulaData RedChear = FILLRGN(sslUpB < sslDownB, sslUpB, sslDownB);
            RedChear.SetAttrs("Brush#35FF0000");
            SETTEXTVISIBLE(sslDownA, false);
            SETTEXTVISIBLE(sslUpA, false);
            SETTEXTVISIBLE(sslDownB, false);
            SETTEXTVISIBLE(sslUpB, false);
            return new FormulaPackage(new FormulaData[] { sslDownA, sslUpA, sslDownB, sslUpB, CyanHeart, MagentaHeart, BlueChear, RedChear }, "");
        }

        public override string LongName { get { return "Bands"; } }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }







}
