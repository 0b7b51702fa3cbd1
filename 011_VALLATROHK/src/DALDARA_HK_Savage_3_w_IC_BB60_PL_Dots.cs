/*
 * Builds a chart overlay from the provider's high, low and close bars. It draws shifted band
 * lines, Ichimoku-style lines with shaded regions, short and long averages of typical price, and
 * price bars recoloured by one of three modes. Run is the only entry point. It sets the provider
 * first, then derives every series with the base class's series functions, names and styles each
 * one, and returns the plotted ones in a FormulaPackage. The seven public fields share their
 * names, ignoring case, with the seven parameters declared in the constructor, and Run reads them
 * throughout.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class listed under the "HK" category. Its LongName is "Bands" and its Description is
    /// empty.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Savage_3_w_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// BBN is the window length for both the mid-line average and the standard deviation that
        /// sets the band widths.
        /// </summary>
        public double BBN;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double P1;
        public double P2;
        public double DALDARA;

        public DALDARA_HK_Savage_3_w_IC_BB60_PL_Dots()
        {
            // Each parameter is given as name, default, minimum and maximum. P1 and P2 are band
            // widths in population standard deviations of the close, 1 and 2 by default. DALDARA
            // selects the bar-colouring mode from 0 to 3.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built, because H, L, C, CLOSE and
            // STOCK below are price series of the current provider.
            DataProvider = DP;

            // Typical price (H+L+C)/3 is averaged over BBN bars and shifted by one, so each bar
            // shows the previous bar's average. For example, H 12, L 8 and C 10 give a typical
            // price of 10.
            FormulaData mid = REF(MA((H + L + C) / (FormulaData)3.0, BBN), 1);
            mid.Name = "MID";
            mid.SetAttrs("Width3,ColorBlue");

            // The deviation term is not shifted while mid is, so centre and width come from
            // windows one bar apart. With mid 100 and STDP 2, P1 = 1 gives HL 102 and LL 98, and
            // P2 = 2 gives HL2 104 and LL2 96.
            FormulaData hl1 = mid + P1 * STDP(CLOSE, BBN);
            hl1.Name = "HL";
            hl1.SetAttrs("Width2,ColorBlack");

            FormulaData ll1 = mid - P1 * STDP(CLOSE, BBN);
            ll1.Name = "LL";
            ll1.SetAttrs("Width2,ColorBlack");
            FormulaData hl2 = mid + P2 * STDP(CLOSE, BBN);
            hl2.Name = "HL2";
            hl2.SetAttrs("Width2,ColorBlack");

            FormulaData ll2 = mid - P2 * STDP(CLOSE, BBN);
            ll2.Name = "LL2";
            ll2.SetAttrs("Width2,ColorBlack");

            // Text display is turned off for the five band lines, which are still drawn with their
            // line attributes.
            SETTEXTVISIBLE(mid, false);
            SETTEXTVISIBLE(hl1, false);
            SETTEXTVISIBLE(ll1, false);
            SETTEXTVISIBLE(hl2, false);
            SETTEXTVISIBLE(ll2, false);


            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
            // high of 110 and a low of 90 give 100. Kijun does the same over KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / (FormulaData)2.0;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / (FormulaData)2.0;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // With the default CHIKOU_PLT of 0 the series is all NaN and draws nothing. Any other
            // value plots the close shifted by a negative KIJUNPERIOD, the opposite direction from
            // the positive shifts used elsewhere.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, (FormulaData)double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // TKMin and TKMax bound the Tenkan–Kijun pair. They feed the TEXTAR fills and the mode
            // 3 bar colouring.
            FormulaData TKMin = MIN(Tenkan, Kijun);
            TKMin.Name = "MnTK";
            FormulaData TKMax = MAX(Tenkan, Kijun);
            TKMax.Name = "MxTK";
            FormulaData TKBLUE = (Tenkan >= Kijun); TKBLUE.Name = "BLTK";
            FormulaData TKRED = (Tenkan < Kijun); TKRED.Name = "BRTK";

            // Senkou A is the Tenkan–Kijun average, shifted by KIJUNPERIOD bars, 26 by default.
            FormulaData SENKOUA = REF((Tenkan + Kijun) / (FormulaData)2.0, KIJUNPERIOD);
            SENKOUA.Name = "SenkouA";
            SENKOUA.SetAttrs("colorBlue");
            // Senkou B uses a window twice the Kijun period, 52 bars at the defaults, and gets the
            // same KIJUNPERIOD shift.
            FormulaData SENKOUB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / (FormulaData)2.0, KIJUNPERIOD);
            SENKOUB.Name = "SenkouB";
            SENKOUB.SetAttrs("Colorred");
            // SABMin and SABMax bound the cloud between the two Senkou lines, for the TEXTAR
            // fills.
            FormulaData SABMin = MIN(SENKOUA, SENKOUB);
            SABMin.Name = "MnSAB";
            FormulaData SABMax = MAX(SENKOUA, SENKOUB);
            SABMax.Name = "MxSAB";
            FormulaData SABBLUE = (SENKOUA >= SENKOUB); SABBLUE.Name = "BLSAB";
            FormulaData SABRED = (SENKOUA < SENKOUB); SABRED.Name = "BRSAB";

            // TEXTAR1 shades only where both Tenkan and Kijun sit above the whole cloud, and
            // TEXTAR2 only where both sit below it. Where the pair overlaps the cloud, neither
            // fill draws.
            FormulaData TEXTAR1 = FILLRGN(TKMin > SABMax, TKMin, SABMax);
            TEXTAR1.SetAttrs("Brush#307FFF00");
            FormulaData TEXTAR2 = FILLRGN(TKMax < SABMin, TKMax, SABMin);
            TEXTAR2.SetAttrs("Brush#30F4A460");
            // The cloud gets one fill when Senkou A is above B and the other when B is above A. On
            // bars where they are equal, neither fill draws.
            FormulaData CK_SKA_BLU = FILLRGN(SENKOUA > SENKOUB, SENKOUA, SENKOUB);
            CK_SKA_BLU.SetAttrs("Brush#300000FF");
            FormulaData CK_SKA_RID = FILLRGN(SENKOUB > SENKOUA, SENKOUA, SENKOUB);
            CK_SKA_RID.SetAttrs("Brush#30FF0000");
            // The space between Tenkan and Kijun is shaded by which line is higher. Equal values
            // draw no fill.
            FormulaData CK_TK_BLUE = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            CK_TK_BLUE.SetAttrs("Brush#3500FFFF");
            FormulaData CK_TK_RED = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            CK_TK_RED.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SENKOUA, false);
            SETTEXTVISIBLE(SENKOUB, false);

            // DD is a 3-bar average of typical price shifted one bar. DD1 is the same series one
            // more bar back, so comparing them shows whether that average rose or fell.
            FormulaData DD = REF(MA((H + L + C) / (FormulaData)3.0, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar average of typical price, shifted one bar like DD.
            FormulaData WD = REF(MA((H + L + C) / (FormulaData)3.0, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLMax and PLMin bound the DD/DD1 pair and decide the mode 2 bar colours.
            FormulaData PLMax = MAX(DD, DD1);
            PLMax.Name = "PLmx";
            FormulaData PLMin = MIN(DD, DD1);
            PLMin.Name = "PLmn";
            
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // DD_Blue fills where the short average rose and DD_Red where it fell. A flat step
            // draws neither.
            FormulaData DD_Blue = FILLRGN(DD > DD1, DD, DD1);
            DD_Blue.SetAttrs("Brush#5000FF00");
            FormulaData DD_Red = FILLRGN(DD < DD1, DD, DD1);
            DD_Red.SetAttrs("Brush#80008000");

            // K1 is a 34-bar stochastic: where the close sits within the lowest-low to
            // highest-high range, scaled to 0–100. A low of 90, high of 110 and close of 105 give
            // 75.
            FormulaData K1 = (C - LLV(L, 34)) / (HHV(H, 34) - LLV(L, 34)) * (FormulaData)100.0;
            K1.Name = "K1";
            // D1 and D2 smooth the 34-bar and 68-bar stochastics with a 5-bar average.
            FormulaData D1 = MA(K1, 5);
            D1.Name = "D1";
            D1.SetAttrs("Width2,ColorBlack");
            FormulaData K2 = (C - LLV(L, 68)) / (HHV(H, 68) - LLV(L, 68)) * (FormulaData)100.0;
            K2.Name = "K2";
            FormulaData D2 = MA(K2, 5);
            D2.Name = "D2";
            D2.SetAttrs("Width2,ColorBlack");

            // R1 is the RSI output of the RSI formula, called by name with parameter 2.
            FormulaData R1 = FML(DP, "RSI(2)[RSI]"); R1.Name = "R1";
            // Each input is clamped to [-100, 100], then centred on 50 and divided by 50.01. This
            // maps 0–100 to just inside ±1: a D1 of 75 gives 25/50.01 ≈ 0.4999.
            FormulaData S1 = (MAX(-100, MIN(100, D1)) - (FormulaData)50.0) / (FormulaData)50.01; S1.Name = "S1";
            FormulaData S2 = (MAX(-100, MIN(100, D2)) - (FormulaData)50.0) / (FormulaData)50.01; S2.Name = "S2";
            FormulaData S3 = (MAX(-100, MIN(100, R1)) - (FormulaData)50.0) / (FormulaData)50.01; S3.Name = "S3";
            // An EMA of period 1 gives the current value full weight, so Bull is ten times the
            // average of S1–S3, within about ±10. S values of 0.5, 0.3 and 0.1 give Bull 3.
            FormulaData Bull = EMA((S1 + S2 + S3) / (FormulaData)3.0, 1) * (FormulaData)10.0;
            Bull.Name = "Bull";
            Bull.SetAttrs("Width2,ColorGreen");
            // A 20-bar WMA is used while Bull is below 1.5, and a 10-bar WMA otherwise. Bull <
            // Bear is the same as 2·Bull < Bc. With Bull 3 and a 10-bar WMA of 2, Bc is 0.5 and
            // Bear is -2.5, so mode 1 colours the bar blue.
            FormulaData Bc = IF(Bull < (FormulaData)1.5, WMA(Bull, 20) - (FormulaData)1.5, WMA(Bull, 10) - (FormulaData)1.5); Bc.Name = "SpdChng";
            FormulaData Bear = Bc - Bull;
            Bear.Name = "Bear";
            Bear.SetAttrs("Width2,ColorRed");

            // An unchanged close counts as up, so Closeup and CloseDn never hold together.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // For each mode the conditions split bars into disjoint cases, and every non-matching
            // series is NaN, so at most one coloured bar draws per bar. When DALDARA is 0 no bar is
            // recoloured. In modes 2 and 3, a close exactly equal to the lower line while it
            // differs from the upper one matches no case and stays uncoloured.
            FormulaData Monobar1 = IF((DALDARA == 1) & (Bull < Bear) & Closeup, STOCK, (FormulaData)double.NaN);
            // The white brush draws up-close bars unfilled, while down-close bars are filled in
            // their line colour.
            Monobar1.Name = "AA1"; Monobar1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData Monobar2 = IF((DALDARA == 1) & (Bull < Bear) & CloseDn, STOCK, (FormulaData)double.NaN);
            Monobar2.Name = "AA2"; Monobar2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData Monobar3 = IF((DALDARA == 1) & (Bull >= Bear) & Closeup, STOCK, (FormulaData)double.NaN);
            Monobar3.Name = "AA3"; Monobar3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData Monobar4 = IF((DALDARA == 1) & (Bull >= Bear) & CloseDn, STOCK, (FormulaData)double.NaN);
            Monobar4.Name = "AA4"; Monobar4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // Mode 2 places the close below PLMin (red), from PLMin up to below PLMax (gold), or
            // at or above PLMax (blue).
            FormulaData Monobar5 = IF((DALDARA == 2) & (CLOSE < PLMin) & Closeup, STOCK, (FormulaData)double.NaN);
            Monobar5.Name = "AA5"; Monobar5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData Monobar6 = IF((DALDARA == 2) & (CLOSE < PLMin) & CloseDn, STOCK, (FormulaData)double.NaN);
            Monobar6.Name = "AA6"; Monobar6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData Monobar7 = IF((DALDARA == 2) & (CLOSE >= PLMax) & Closeup, STOCK, (FormulaData)double.NaN);
            Monobar7.Name = "AA7"; Monobar7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData Monobar8 = IF((DALDARA == 2) & (CLOSE >= PLMax) & CloseDn, STOCK, (FormulaData)double.NaN);
            Monobar8.Name = "AA8"; Monobar8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData Monobar9 = IF((DALDARA == 2) & (CLOSE >= PLMin) & (CLOSE < PLMax) & Closeup, STOCK, (FormulaData)double.NaN);
            Monobar9.Name = "AA9"; Monobar9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData Monobar10 = IF((DALDARA == 2) & (CLOSE >= PLMin) & (CLOSE < PLMax) & CloseDn, STOCK, (FormulaData)double.NaN);
            Monobar10.Name = "AA10"; Monobar10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 repeats the mode 2 split against TKMin and TKMax, the lower and upper of
            // Tenkan and Kijun.
            FormulaData Monobar11 = IF((DALDARA == 3) & (CLOSE < TKMin) & Closeup, STOCK, (FormulaData)double.NaN);
            Monobar11.Name = "AA11"; Monobar11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData Monobar12 = IF((DALDARA == 3) & (CLOSE < TKMin) & CloseDn, STOCK, (FormulaData)double.NaN);
            Monobar12.Name = "AA12"; Monobar12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData Monobar13 = IF((DALDARA == 3) & (CLOSE >= TKMax) & Closeup, STOCK, (FormulaData)double.NaN);
            Monobar13.Name = "AA13"; Monobar13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData Monobar14 = IF((DALDARA == 3) & (CLOSE >= TKMax) & CloseDn, STOCK, (FormulaData)double.NaN);
            Monobar14.Name = "AA14"; Monobar14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData Monobar15 = IF((DALDARA == 3) & (CLOSE >= TKMin) & (CLOSE < TKMax) & Closeup, STOCK, (FormulaData)double.NaN);
            Monobar15.Name = "AA15"; Monobar15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData Monobar16 = IF((DALDARA == 3) & (CLOSE >= TKMin) & (CLOSE < TKMax) & CloseDn, STOCK, (FormulaData)double.NaN);
            Monobar16.Name = "AA16"; Monobar16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is turned off for all sixteen coloured-bar series.
            SETTEXTVISIBLE(Monobar1, false);
            SETTEXTVISIBLE(Monobar2, false);
            SETTEXTVISIBLE(Monobar3, false);
            SETTEXTVISIBLE(Monobar4, false);
            SETTEXTVISIBLE(Monobar5, false);
            SETTEXTVISIBLE(Monobar6, false);
            SETTEXTVISIBLE(Monobar7, false);
            SETTEXTVISIBLE(Monobar8, false);
            SETTEXTVISIBLE(Monobar9, false);
            SETTEXTVISIBLE(Monobar10, false);
            SETTEXTVISIBLE(Monobar11, false);
            SETTEXTVISIBLE(Monobar12, false);
            SETTEXTVISIBLE(Monobar13, false);
            SETTEXTVISIBLE(Monobar14, false);
            SETTEXTVISIBLE(Monobar15, false);
            SETTEXTVISIBLE(Monobar16, false);

            // Only these series are plotted. TKMin, SABMax, D1, D2, Bull, Bear and the other
            // intermediates reach the chart only through the fills and bar colours.
            return new FormulaPackage(new FormulaData[] {
                     mid,
                     hl1,
                     ll1,
                     hl2,
                     ll2,
                     Tenkan,
                     Kijun,
                     Chikou,
                     SENKOUA,
                     SENKOUB,
                     TEXTAR1,
                     TEXTAR2,
                     CK_SKA_BLU,
                     CK_SKA_RID,
                     CK_TK_BLUE,
                     CK_TK_RED,
                     DD,
                     DD1,
                     WD,
                     DD_Blue,
                     DD_Red,
                     Monobar1,
                     Monobar2,
                     Monobar3,
                     Monobar4,
                     Monobar5,
                     Monobar6,
                     Monobar7,
                     Monobar8,
                     Monobar9,
                     Monobar10,
                     Monobar11,
                     Monobar12,
                     Monobar13,
                     Monobar14,
                     Monobar15,
                     Monobar16 }, "");
        }

        public override string LongName
        {
            // Display name of the formula.
            get { return "Bands"; }
        }

        public override string Description
        {
            // The description is empty.
            get { return ""; }
        }
    }
}
