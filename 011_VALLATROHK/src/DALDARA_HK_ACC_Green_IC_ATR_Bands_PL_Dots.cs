/*
 * Draws a chart overlay from price data: volatility bands around a lagged average of typical
 * price, Tenkan/Kijun/Senkou lines with shaded fills, short pivot averages, and price bars
 * recoloured by one of three schemes. Run builds every series in a single pass, each from series
 * made earlier in that pass, and returns the ones to draw in a fixed order. Run reads the
 * parameter fields but never assigns them, so their values must already be in place when Run is
 * called. DALDARA chooses the bar colouring scheme, and CHIKOU_PLT turns the Chikou line on or
 * off.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#region HKS Scripting
namespace VALLATRO.HK
{
    /// <summary>
    /// Stateless between calls: every series is rebuilt inside Run from the provider that Run is
    /// given.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_ACC_Green_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        #region FormulaParams
        /// <summary>
        /// Averaging window for the band centre; the constructor registers it with the strings 60,
        /// 10 and 100.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Window for Tenkan and for the Tenkan half of SenkouA.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun, and also the forward and backward shift for Chikou, SenkouA and
        /// SenkouB; SenkouB looks back over twice this span.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// At 0 the Chikou series is NaN on every bar; any other value plots closes shifted by
        /// KIJUNPERIOD.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Scheme selector for the AA bar series; a value other than 1, 2 or 3 matches no scheme.
        /// </summary>
        public double DALDARA;
        #endregion
        #region Ctor
        /// <summary>
        /// Registers the seven parameters by name with string values; nothing else is set up here.
        /// </summary>
        public DALDARA_HK_ACC_Green_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.General);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.General);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.General);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.General);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.General);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.General);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.General);
        }
        #endregion
        #region Run
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, because H, L, C and the indicator
            // calls below read from it. The centre line MID averages the typical price over BBN
            // bars and is shifted back one bar, so each bar's centre uses only earlier bars.
            DataProvider = DP;

            //******************************************************************MID******************************
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue"); MID.Name = "Base";

            //******************************************************************UB4******************************
            FormulaData A = 1 * ATR(30); A.Name = "A";
            // Band width is the 30-bar ATR smoothed over 60 bars. With MID 100 and TR 2, UB1 is
            // 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror these below
            // 100.
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            FormulaData UB4 = MID + 6.85 * TR; UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            // Each band has its value label hidden, so only the line is drawn.
            SETTEXTVISIBLE(UB4, false);
            //******************************************************************UB3******************************
            FormulaData UB3 = MID + 4.25 * TR; UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            //******************************************************************UB2******************************
            FormulaData UB2 = MID + 2.618 * TR; UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            //******************************************************************UB1******************************
            FormulaData UB1 = MID + 1.618 * TR; UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            //******************************************************************End UB1, UB2, UB3, UB4******

            //******************************************************************Cen******************************
            FormulaData Cen = MID.Clone(); Cen.Name = "Cen";
            // Cen carries MID's values under its own name and style; the package returns Cen, and
            // MID itself is never drawn.
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);

            //*****************************************************************LB1******************************
            FormulaData LB1 = MID - 1.618 * TR; LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            //******************************************************************LB2******************************
            FormulaData LB2 = MID - 2.618 * TR; LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            //******************************************************************LB3******************************
            FormulaData LB3 = MID - 4.25 * TR; LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            //******************************************************************LB4******************************
            FormulaData LB4 = MID - 6.85 * TR; LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);



            //******************************Tenkan & Kijun****************************************
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan";
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars; a high of 110 and a low of 100 give 105.
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The negative offset pulls later closes back: with KIJUNPERIOD 26, bar i shows the
            // close of bar i+26, and the last 26 bars have nothing to show.
            FormulaData Chikou = (IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD))); Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            //******************
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            // MnTK and MxTK bound the Tenkan/Kijun pair; they feed the Cmx and Cmn fills and the
            // DALDARA 3 scheme.
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
            // The positive offset shows, on each bar, the Tenkan/Kijun midpoint from KIJUNPERIOD
            // bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint over 2 * KIJUNPERIOD bars (52 with the defaults), shifted by the same
            // KIJUNPERIOD as SenkouA so that the two lines align.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // The lower and upper edges of the Senkou cloud, used by the Cmx and Cmn fills.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
            //******************************Cloud Colors****************************************
            FormulaData Cmx = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            Cmx.SetAttrs("Brush#307FFF00");
            // Mirror of Cmx: filled only where the higher of Tenkan and Kijun is below the bottom
            // of the cloud.
            FormulaData Cmn = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            Cmn.SetAttrs("Brush#30F4A460");
            // CLU and CLD shade the same two lines under opposite strict conditions, so a bar
            // where SenkouA equals SenkouB gets neither fill; CT12 and CT21 follow the same rule
            // for Tenkan and Kijun.
            FormulaData CLU = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            CLU.SetAttrs("Brush#300000FF");
            FormulaData CLD = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            CLD.SetAttrs("Brush#30FF0000");
            FormulaData CT12 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            CT12.SetAttrs("Brush#3500FFFF");
            FormulaData CT21 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            CT21.SetAttrs("Brush#30FF00FF");

            // The labels of the five Tenkan and Senkou lines are hidden, so only their lines and
            // fills show.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            //***********************************************************************************
            //*************************Daily D&WD************************************************
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            // DD1 is DD one bar further back, so the two lines cross whenever the three-bar
            // average turns.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // Fifteen-bar version of DD, lagged the same way.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the range between DD and DD1, tested by the DALDARA 2 scheme.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // DD1B and DD1R fill between DD and DD1 under opposite strict conditions, so bars
            // where the two are equal get no fill.
            FormulaData DD1B = FILLRGN(DD > DD1, DD, DD1);
            DD1B.SetAttrs("Brush#5000FF00");
            FormulaData DD1R = FILLRGN(DD < DD1, DD, DD1);
            DD1R.SetAttrs("Brush#80008000");
            //*************************OSB************************************************************
            FormulaData OST = MA((H + L) / 2, 5) - MA((H + L) / 2, 17) - MA(MA((H + L) / 2, 5) - MA((H + L) / 2, 17), 5); OST.Name = "OST";

            // OST is the gap between the 5-bar and 17-bar averages of the median price, less that
            // gap's own 5-bar average. Con1 and Con2 split on its sign. Con3 and Con4 compare OST
            // with the previous bar, so a bar where OST is unchanged meets neither of them.
            FormulaData Con1 = OST >= 0; Con1.Name = "Con1";
            FormulaData Con2 = OST < 0; Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";




            // Each state series is 1 where its sign/direction pair holds and NaN elsewhere, so at
            // most one is 1 on a bar; none is 1 when OST is flat. They are not returned and serve
            // only as inputs to AA1 to AA8.
            FormulaData BullRise = IF(Con1 & Con3, 1d, double.NaN); BullRise.Name = "BullRise";
            BullRise.SetAttrs("partline,Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1d, double.NaN); BullFall.Name = "BullFall";
            BullFall.SetAttrs("partline,Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1d, double.NaN); BearFall.Name = "BearFall";
            BearFall.SetAttrs("partline,Width2,ColorDarkRed");
            FormulaData BearRise = IF(Con2 & Con3, 1d, double.NaN); BearRise.Name = "BearRise";
            BearRise.SetAttrs("partline,Width2,ColorRed");

            // The equality goes to Closeup, so wherever both closes exist each bar falls into
            // exactly one of Closeup and CloseDn.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";


            // DALDARA picks the colouring scheme: 1 uses OST trend, 2 uses the pivot range, and 3 uses
            // the Tenkan/Kijun range. The schemes test different DALDARA values, so at most one
            // scheme's bars are non-NaN, and DALDARA 0 leaves every bar uncoloured. Within each pair,
            // the up-close variant uses a white brush and the down-close variant uses a filled
            // one.
            FormulaData AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1";
            // IF returns the bar itself where the condition holds and NaN elsewhere, so the bar is
            // redrawn with this series' colours only where the condition is true. Testing BullFall
            // == 1 is false where BullFall is NaN.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA2 = IF(DALDARA == 1 & BullFall == 1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            FormulaData AA3 = IF(DALDARA == 1 & BullRise == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            FormulaData AA4 = IF(DALDARA == 1 & BullRise == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");

            FormulaData AA5 = IF(DALDARA == 1 & BearFall == 1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA6 = IF(DALDARA == 1 & BearFall == 1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA7 = IF(DALDARA == 1 & BearRise == 1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA8 = IF(DALDARA == 1 & BearRise == 1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            //******************
            FormulaData AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            //****************
            FormulaData AA15 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA16 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            //****************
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

            // The array order is the order in which the series are returned. MID, OST, the state
            // series and the comparison helpers are left out; they exist only as inputs to the
            // series listed here.
            return new FormulaPackage(new FormulaData[] { 
                UB4, UB3, UB2, UB1,  Cen, LB1, LB2, LB3, LB4, 
                Tenkan, Kijun, Chikou, SenkouA, SenkouB, Cmx, Cmn,
                CLU, CLD, CT12, CT21, 
                DD, DD1, WD, DD1B, DD1R,
                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,                
                AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20
            }, "");
        }
        #endregion



        public override string LongName
        {
            // Display name shown for this formula.
            get { return "Clouds"; }
        }

        public override string Description
        {
            // The description is an empty string.
            get { return ""; }
        }
    }
}
#endregion
