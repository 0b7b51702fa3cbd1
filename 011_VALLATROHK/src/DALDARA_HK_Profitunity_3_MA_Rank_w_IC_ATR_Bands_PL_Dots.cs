/*
 * Builds a price-chart overlay from one bar series: bands spaced by a smoothed ATR around a
 * twice-smoothed typical-price average, Tenkan, Kijun and Senkou lines with shaded regions between
 * them, a pair of short pivot lines, and price bars recoloured under one of four schemes. Run
 * reads the parameter fields and builds every series in one pass, each after the series it depends
 * on. It returns only the plotted series in a FormulaPackage. The DALDARA field picks the
 * colouring scheme, and each AA series stays NaN on any bar where its scheme or its conditions do
 * not hold.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Profitunity_3_MA_Rank_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these fields as the indicator's inputs; the constructor registers parameters
        /// under matching names.
        /// </summary>
        public double BBN;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Selects the bar-colouring scheme: Run compares it against 1.0 to 4.0 exactly, so any
        /// other value leaves every AA series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven user parameters with their default values, such as 60 for BBN and 26
        /// for KijunPeriod.
        /// </summary>
        public DALDARA_HK_Profitunity_3_MA_Rank_w_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Integer);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Integer);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Integer);
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Integer);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Integer);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Integer);
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Integer);
        }
        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        /// <summary>
        /// Every series is a whole-bar array, so each line combines arrays bar by bar rather than
        /// looping. The AA conditions therefore need Total, PLmx/PLmn and MnTK/MxTK to be built
        /// above them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set the DATA Provider
            DataProvider = DP;

            // Averages typical price over BBN bars and shifts the result one bar back, so bar t
            // holds the average that ended at bar t-1.
            FormulaData MID = REF(MA(((H + L + C) / 3.0), BBN), 1.0);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The band centre uses a second, fixed 60-bar average of MID, not MID itself, so BBN
            // only changes the first smoothing stage.
            FormulaData BASE = MA(MID, 60.0);
            BASE.Name = "Base";

            // TR is a 60-bar average of the 10-bar ATR, so band width follows volatility slowly
            // rather than bar by bar.
            FormulaData A = (1.0 * ATR(10.0));
            A.Name = "A";

            FormulaData TR = MA(A, 60.0);
            TR.Name = "TR";

            // Four bands on each side sit at BASE plus or minus 1.618, 2.618, 4.25 and 6.85 times
            // TR; with BASE 100 and TR 2, UB1 is 103.236, UB4 is 113.7, LB1 is 96.764 and LB4 is
            // 86.3.
            FormulaData UB4 = (BASE + (6.85 * TR));
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);

            FormulaData UB3 = (BASE + (4.25 * TR));
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = (BASE + (2.618 * TR));
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);

            FormulaData UB1 = (BASE + (1.618 * TR));
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            FormulaData CEN = BASE.Clone();
            CEN.Name = "Cen";
            CEN.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(CEN, false);

            FormulaData LB1 = (BASE - (1.618 * TR));
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = (BASE - (2.618 * TR));
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = (BASE - (4.25 * TR));
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            FormulaData LB4 = (BASE - (6.85 * TR));
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Tenkan and Kijun are the midpoint of the highest high and lowest low over their
            // period; with a 9-bar high of 110 and low of 100, Tenkan is 105.
            FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // With CHIKOU_PLT at 0 every bar is NaN, so the line is empty. Any other value gives
            // the close referenced with a negative offset of KIJUNPERIOD, the opposite direction
            // from the Senkou lags below.
            FormulaData Chikou = IF((CHIKOU_PLT == 0.0), double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; the cloud
            // fills and DALDARA 4 compare against them.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";

            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // SenkouA is the Tenkan/Kijun midpoint lagged KIJUNPERIOD bars, so with the default 26
            // each bar shows the value from 26 bars earlier.
            FormulaData SenkouA = REF(((Tenkan + Kijun) / 2.0), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB takes the high/low midpoint over twice KIJUNPERIOD (52 bars by default) and
            // applies the same KIJUNPERIOD lag.
            FormulaData SenkouB = REF(((HHV(H, (2.0 * KIJUNPERIOD)) + LLV(L, (2.0 * KIJUNPERIOD))) / 2.0), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // FILLRGN1 shades only when the whole Tenkan/Kijun pair sits above both Senkou lines,
            // and FILLRGN2 only when the pair sits wholly below them. Bars where the pair overlaps
            // the cloud get neither fill.
            FormulaData FILLRGN1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            FILLRGN1.SetAttrs("Brush#307FFF00");

            FormulaData FILLRGN2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            FILLRGN2.SetAttrs("Brush#30F4A460");

            // FILLRGN3 and FILLRGN4 shade the cloud by which Senkou line is higher; because both
            // tests are strict, a bar where they are equal gets neither fill.
            FormulaData FILLRGN3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            FILLRGN3.SetAttrs("Brush#300000FF");

            FormulaData FILLRGN4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            FILLRGN4.SetAttrs("Brush#30FF0000");

            // FILLRGN5 and FILLRGN6 shade between Tenkan and Kijun in the same way, leaving bars
            // where the two lines are equal unshaded.
            FormulaData FILLRGN5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            FILLRGN5.SetAttrs("Brush#3500FFFF");

            FormulaData FILLRGN6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            FILLRGN6.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // This is a 3-bar typical-price average lagged one bar. DD1 lags it one more bar. PLmx
            // and PLmn are the upper and lower of these two lines, used by DALDARA 3.
            FormulaData DD = REF(MA(((H + L + C) / 3.0), 3.0), 1.0);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(DD, 1.0);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // WD is a 15-bar typical-price average lagged one bar, drawn in red. It is plotted
            // only and feeds no colouring condition.
            FormulaData WD = REF(MA(((H + L + C) / 3.0), 15.0), 1.0);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // FR1 and FR2 shade between DD and DD1 by which is higher; a bar with DD equal to DD1
            // is not shaded.
            FormulaData FR1 = FILLRGN((DD > DD1), DD, DD1);
            FR1.SetAttrs("Brush#5000FF00");
            FormulaData FR2 = FILLRGN((DD < DD1), DD, DD1);
            FR2.SetAttrs("Brush#80008000");
            // A1, A2 and A3 are weighted averages of the bar midpoint (H+L)/2 over 5, 13 and 34
            // bars, ordered fast to slow.
            FormulaData A1 = WMA(((H + L) / 2.0), 5.0);
            A1.Name = "A1";
            A1.SetAttrs("ColorGreen");
            FormulaData A2 = WMA(((H + L) / 2.0), 13.0);
            A2.Name = "A2";
            A2.SetAttrs("ColorRed");
            FormulaData A3 = WMA(((H + L) / 2.0), 34.0);
            A3.Name = "A3";
            A3.SetAttrs("ColorBlue");
            // P2 is set only when the three averages are stacked fast over medium over slow.
            FormulaData P2 = IF((((A1 > A2) & (A2 > A3))), 2.0, 0.0);
            P2.Name = "P2";
            // P1 and M1 each cover two of the remaining strict orderings, so together with P2 and
            // M2 the four series cover all six orderings of A1, A2 and A3.
            FormulaData P1 = IF(((((A1 > A3) & (A3 > A2)) | ((A2 > A1) & (A1 > A3)))), 1.0, 0.0);
            P1.Name = "P1";
            // For example, A2 12, A3 11 and A1 10 gives A2 > A3 > A1, so M1 is -1 and the other
            // three are 0.
            FormulaData M1 = IF(((((A2 > A3) & (A3 > A1)) | ((A3 > A1) & (A1 > A2)))), -1.0, 0.0);
            M1.Name = "M1";
            // M2 is set only when the stack is fully reversed, slow over medium over fast.
            FormulaData M2 = IF(((A3 > A2) & (A2 > A1)), -2.0, 0.0);
            M2.Name = "M2";
            // Under DALDARA 1, a bar with Total 0 matches neither the Total < 0 nor the Total > 0
            // series, so it is not coloured.
            FormulaData Total = (((P2 + P1) + M2) + M1);
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // Closeup and CloseDn split every bar by its close against the prior close; an
            // unchanged close counts as up.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1.0));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1.0));
            CloseDn.Name = "CloseDn";
            // Each AA series shows the price bar only when its condition holds, and NaN otherwise.
            // Within one DALDARA mode the conditions do not overlap, so no bar is drawn twice. DALDARA 0
            // matches no series, so no bars are coloured.
            FormulaData AA1 = IF((((DALDARA == 1.0) & (Total < 0.0)) & Closeup), STOCK, double.NaN);
            AA1.Name = "AA1";
            // In every scheme the up-close series uses a white brush and the down-close series a
            // brush in the outline colour, so rising and falling bars look different within one
            // colour.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA2 = IF((((DALDARA == 1.0) & (Total < 0.0)) & CloseDn), STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA3 = IF((((DALDARA == 1.0) & (Total > 0.0)) & Closeup), STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((((DALDARA == 1.0) & (Total > 0.0)) & CloseDn), STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // DALDARA 2 splits the trend rank into four colours: M2 is dark red, P2 is dark green, M1
            // is red and P1 is lime.
            FormulaData AA5 = IF((((DALDARA == 2.0) & (M2 == -2.0)) & Closeup), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,ColorDarkRed");
            FormulaData AA6 = IF((((DALDARA == 2.0) & (M2 == -2.0)) & CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,ColorDarkRed");
            FormulaData AA7 = IF((((DALDARA == 2.0) & (P2 == 2.0)) & Closeup), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,ColorDarkGreen");
            FormulaData AA8 = IF((((DALDARA == 2.0) & (P2 == 2.0)) & CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,ColorDarkGreen");
            FormulaData AA9 = IF((((DALDARA == 2.0) & (M1 == -1.0)) & Closeup), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,ColorRed");
            FormulaData AA10 = IF((((DALDARA == 2.0) & (M1 == -1.0)) & CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,ColorRed");
            FormulaData AA11 = IF((((DALDARA == 2.0) & (P1 == 1.0)) & Closeup), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,Colorlime");
            FormulaData AA12 = IF((((DALDARA == 2.0) & (P1 == 1.0)) & CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHlime,Colorlime");
            // In DALDARA 3, a close below PLmn is red, a close at or above PLmx is blue, and a close
            // between the two (or on PLmn) is gold.
            FormulaData AA13 = IF((((DALDARA == 3.0) & (CLOSE < PLmn)) & Closeup), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA14 = IF((((DALDARA == 3.0) & (CLOSE < PLmn)) & CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA15 = IF((((DALDARA == 3.0) & (CLOSE >= PLmx)) & Closeup), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF((((DALDARA == 3.0) & (CLOSE >= PLmx)) & CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn equals PLmx, so the gold range is empty and every close is
            // either red or blue.
            FormulaData AA17 = IF(((((DALDARA == 3.0) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & Closeup), STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF(((((DALDARA == 3.0) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & CloseDn), STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 4 applies the same three-way split as DALDARA 3, using the Tenkan/Kijun minimum and
            // maximum in place of the pivot pair.
            FormulaData AA19 = IF((((DALDARA == 4.0) & (CLOSE < MnTK)) & Closeup), STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA20 = IF((((DALDARA == 4.0) & (CLOSE < MnTK)) & CloseDn), STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA21 = IF((((DALDARA == 4.0) & (CLOSE >= MxTK)) & Closeup), STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA22 = IF((((DALDARA == 4.0) & (CLOSE >= MxTK)) & CloseDn), STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Likewise, when Tenkan equals Kijun the gold range is empty and the bar is red or
            // blue only.
            FormulaData AA23 = IF(((((DALDARA == 4.0) & (CLOSE >= MnTK)) & (CLOSE < MxTK)) & Closeup), STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA24 = IF(((((DALDARA == 4.0) & (CLOSE >= MnTK)) & (CLOSE < MxTK)) & CloseDn), STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the text output of all 24 coloured-bar series.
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
            // Only the listed series are returned, in this order. Intermediates such as MID, BASE,
            // TR, the rank series, Total, MnTK/MxTK and PLmx/PLmn are computed but not returned.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILLRGN1, FILLRGN2, FILLRGN3, FILLRGN4, FILLRGN5, FILLRGN6, DD, DD1, WD, FR1, FR2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24 }, "");
        }
    }
}
