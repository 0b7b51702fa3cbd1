/*
 * Builds one chart overlay from the bar data given to Run. It draws nine ATR bands around a
 * smoothed typical-price average, an Ichimoku set with shaded regions, short pivot lines with
 * fills, two stochastic-of-RSI pairs and twenty-eight conditional bar series. Run reads thirteen
 * fields that share names, apart from case, with the parameters the constructor registers. DALDARA
 * picks which group of bar series can draw, and every other group stays NaN. Run builds each
 * series from earlier ones in a single pass and returns a chosen subset, in a fixed order, as one
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart overlay combining ATR bands around a doubly smoothed typical price, an Ichimoku cloud,
    /// short pivot averages and bar painting chosen by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_StochRSI_Slow_D_Painted_D_W_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        
        /// <summary>
        /// BBN is the averaging length of MID. Each field here pairs by name, apart from case, with
        /// one of the thirteen integer parameters registered in the constructor.
        /// </summary>
        public double BBN;
        /// <summary>
        /// KIJUNPERIOD does more than set the Kijun lookback. It also sets the forward shift of
        /// both Senkou lines and the backward shift of Chikou, and doubled it is the SenkouB
        /// lookback, so 26 gives a 52-bar range.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero leaves Chikou NaN on every bar, and any other value turns it on.
        /// </summary>
        public double CHIKOU_PLT;
        public double P1;
        public double P2;
        /// <summary>
        /// RSN is the RSI length and LB the stochastic lookback for the short K, D, DS chain. N1
        /// and N2 are the two smoothing lengths, and the long WK, WD, WDS chain uses them too.
        /// </summary>
        public double RSN;
        public double N1;
        public double N2;
        public double LB;
        /// <summary>
        /// WLB and WRSN are the long-chain counterparts of LB and RSN.
        /// </summary>
        public double WLB;
        public double WRSN;
        /// <summary>
        /// Only the values 1 to 6 match any AA condition.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_StochRSI_Slow_D_Painted_D_W_w_IC_ATR_Bands_PL_Dots()
        {
            // All thirteen parameters are registered as integers, in the same order as the fields
            // above.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.FPT_INT);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FPT_INT);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FPT_INT);
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.FPT_INT);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.FPT_INT);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.FPT_INT);
            AddParam("RSN", "10", "0", "100", "", FormulaParamType.FPT_INT);
            AddParam("N1", "3", "0", "100", "", FormulaParamType.FPT_INT);
            AddParam("N2", "3", "0", "100", "", FormulaParamType.FPT_INT);
            AddParam("LB", "10", "0", "100", "", FormulaParamType.FPT_INT);
            AddParam("WLB", "50", "0", "500", "", FormulaParamType.FPT_INT);
            AddParam("WRSN", "50", "0", "500", "", FormulaParamType.FPT_INT);
            AddParam("DALDARA", "1", "0", "6", "", FormulaParamType.FPT_INT);
        }

        /// <summary>
        /// The steps here are ordered by dependency, because each series is built from series
        /// computed above it. For example, the band lines need Base and TR, and the painting
        /// conditions need D, WD, PLmn and MnTK.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set first so that the price series read below come from the provider passed to this
            // call.
            DataProvider = DP;
            // Shifting back one bar means bar t uses the BBN-bar average that ended at bar t-1.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base is MID smoothed again over 60 bars, so the bands centre on a doubly averaged
            // typical price.
            FormulaData Base = MA(MID, 60);
            Base.Name = "Base";
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            // TR is the ATR smoothed over 60 bars, and each band sits a fixed multiple of it from
            // Base. For example, with Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5
            // and UB4 113.7.
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR;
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
            // Cen is a separate copy of Base so it can carry its own name and width without
            // changing Base.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            // The lower bands mirror the upper ones with the same multipliers, so with Base 100
            // and TR 2, LB1 is 96.764 and LB4 is 86.3.
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Tenkan is the midpoint of the range over TENKANPERIOD bars, so a highest high of 110
            // and a lowest low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The negative offset reads the close KIJUNPERIOD bars later, which plots each close
            // that many bars back.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK bracket Tenkan and Kijun. They bound the KoudM and KoudW fills and
            // split the closes for DALDARA 6.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // Both Senkou lines are shifted forward KIJUNPERIOD bars, so each bar shows values
            // computed that many bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and upper edges of the cloud, whichever line forms
            // them.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            // KoudM shades only where both Tenkan and Kijun sit above the whole cloud, and KoudW
            // only where both sit below it.
            FormulaData KoudM = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            KoudM.SetAttrs("Brush#307FFF00");
            FormulaData KoudW = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            KoudW.SetAttrs("Brush#30F4A460");
            // BLSAB and BRSAB fill the cloud between the two Senkou lines, one where SenkouA is
            // higher and the other where SenkouB is higher. BLTK and BRTK do the same for Tenkan
            // and Kijun.
            FormulaData BLSAB = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            BLSAB.SetAttrs("Brush#300000FF");
            FormulaData BRSAB = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            BRSAB.SetAttrs("Brush#30FF0000");
            FormulaData BLTK = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            BLTK.SetAttrs("Brush#3500FFFF");
            FormulaData BRTK = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            BRTK.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // DD is a 3-bar typical-price average shifted back one bar, and DD1 is DD one bar
            // earlier. PLmx and PLmn bracket these two lines for DALDARA 5.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // PLWD is a 15-bar typical-price average on the same one-bar shift as DD.
            FormulaData PLWD = REF(MA((H + L + C) / 3, 15), 1);
            PLWD.Name = "WD";
            PLWD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(PLWD, false);
            // PL fills between DD and DD1 where DD is rising and PLDW where it is falling. Equal
            // values fill neither.
            FormulaData PL = FILLRGN((DD > DD1), DD, DD1);
            PL.SetAttrs("Brush#5000FF00");
            FormulaData PLDW = FILLRGN((DD < DD1), DD, DD1);
            PLDW.SetAttrs("Brush#80008000");
            // Reassigning A does not change TR, which was already built from the ATR series this
            // variable held before.
            A = RSI((O + C) / 2, RSN);
            A.Name = "A";
            // K places A within its LB-bar range on a 0 to 100 scale. For example, A at 60 with a
            // low of 40 and a high of 80 gives (60 - 40) / 40 * 100 = 50.
            FormulaData K = (A - LLV(A, LB)) / (HHV(A, LB) - LLV(A, LB)) * 100;
            K.Name = "K";
            // D smooths K over N1 bars, and DS smooths D again over N2 bars. DALDARA 1 compares D with
            // DS, and DALDARA 2 compares D with 50.
            FormulaData D = MA(K, N1);
            D.Name = "D";
            D.SetAttrs("Width2,ColorGreen");
            FormulaData DS = MA(D, N2);
            DS.Name = "DS";
            DS.SetAttrs("Width2,ColorBlack");
            // WA is computed like A, an RSI of the open-close midpoint, but over WRSN bars.
            FormulaData WA = RSI((O + C) / 2, WRSN);
            WA.Name = "WA";
            // This is the same stochastic over the longer WRSN and WLB lengths, 50 and 50 by
            // default. It feeds WD and WDS for DALDARA 3 and 4.
            FormulaData WK = (WA - LLV(WA, WLB)) / (HHV(WA, WLB) - LLV(WA, WLB)) * 100;
            WK.Name = "WK";
            // WD is this stochastic average, held apart from the pivot average built above, and
            // the package lists each of them once.
            FormulaData WD = MA(WK, N1);
            WD.Name = "WD";
            WD.SetAttrs("Width2,ColorBlue");
            FormulaData WDS = MA(WD, N2);
            WDS.Name = "WDS";
            WDS.SetAttrs("Width2,ColorRed");
            // Closeup counts an unchanged close as up, and CloseDn is strictly down, so each bar
            // falls into exactly one of the two. They choose between the hollow white-brushed
            // style and the filled style of each colour.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Only the AA series whose DALDARA value matches can draw. Any other value, including 0,
            // yields NaN everywhere and leaves bars unpainted. Red means the weak side of the rule
            // and blue the strong side.
            FormulaData AA1 = IF(DALDARA == 1 & D < DS & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA2 = IF(DALDARA == 1 & D < DS & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA3 = IF(DALDARA == 1 & D >= DS & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & D >= DS & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // DALDARA 2 treats D equal to 50 as the blue side.
            FormulaData AA5 = IF(DALDARA == 2 & D < 50 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 2 & D < 50 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 2 & D >= 50 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 2 & D >= 50 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // DALDARA 3 and 4 repeat the rules of modes 1 and 2 with the longer WD and WDS.
            FormulaData AA9 = IF(DALDARA == 3 & WD < WDS & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA10 = IF(DALDARA == 3 & WD < WDS & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA11 = IF(DALDARA == 3 & WD >= WDS & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(DALDARA == 3 & WD >= WDS & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA13 = IF(DALDARA == 4 & WD < 50 & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA14 = IF(DALDARA == 4 & WD < 50 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA15 = IF(DALDARA == 4 & WD >= 50 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 4 & WD >= 50 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // For DALDARA 5, red marks a close below both pivot lines, blue marks a close at or above
            // both, and gold marks a close between them (or on PLmn).
            FormulaData AA17 = IF(DALDARA == 5 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA18 = IF(DALDARA == 5 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA19 = IF(DALDARA == 5 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF(DALDARA == 5 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The middle test is written as two comparisons so that the gold series never overlaps
            // the red or blue ones.
            FormulaData AA21 = IF(DALDARA == 5 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF(DALDARA == 5 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 6 applies the same three-way split against Tenkan and Kijun through MnTK and
            // MxTK.
            FormulaData AA23 = IF(DALDARA == 6 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA24 = IF(DALDARA == 6 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA25 = IF(DALDARA == 6 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF(DALDARA == 6 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With Tenkan equal to Kijun, MnTK equals MxTK and the gold series of this mode never
            // draws.
            FormulaData AA27 = IF(DALDARA == 6 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28 = IF(DALDARA == 6 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text visibility is turned off for all twenty-eight painting series, as it is for the
            // bands and Ichimoku lines above.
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
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);
            // Only the series in this array are returned, in this order. Helper series such as
            // MID, Base, TR, MnSAB, PLmn, K, WK and Closeup feed the others but are not listed.
            return new FormulaPackage(new[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, KoudM, KoudW, BLSAB, BRSAB, BLTK, BRTK, DD, DD1, PLWD, PL, PLDW, D, DS, WD, WDS, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28 }, "");
        }

        public override string LongName
        {
            // The name shown for this formula, shorter than the class name.
            get { return "Bands"; }
        }

        public override string Description
        {
            // The description is empty.
            get { return ""; }
        }

    }
    
}
