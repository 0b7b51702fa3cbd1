/*
 * Draws an indicator with two typical-price bands, Ichimoku lines and cloud, a short pair of
 * lagged averages, and price bars coloured by one of three modes. The constructor declares the
 * inputs, and Run builds every series from the price data in one pass. Intermediate conditions and
 * envelopes only feed the later series, and Run returns only the drawn ones. The DALDARA input
 * selects which group of bar-colouring series can show values.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Tsunami_60_w_IC_DualBB_PL_Dots : FormulaBase
    {
        public double BBN2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double PZ1;
        public double PZ2;
        public double BBN1;
        public double DALDARA;
        /// <summary>
        /// Each AddParam gives a name, default, minimum and maximum. The public fields above carry
        /// the same names in upper case and are read inside Run.
        /// </summary>
        public DALDARA_HK_Tsunami_60_w_IC_DualBB_PL_Dots()
          : base()
        {
            AddParam("BBN2", "60", "10", "100", "", FormulaParamType.Decimal);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Decimal);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Decimal);
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Decimal);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Decimal);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Decimal);
            AddParam("BBN1", "20", "10", "100", "", FormulaParamType.Decimal);
            // DALDARA accepts 0 to 3 as a decimal, but the bar series test only for exactly 1, 2
            // or 3. So 0 or a value like 1.5 leaves every bar-colour series empty.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Decimal);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DataProvider is set first because every FML, price and function call below reads
            // from it.
            DataProvider = DP;
            // The %B conditions use fixed arguments 60 and 2 rather than the BBN2 or PZ inputs.
            // Changing those inputs does not move Long or Short.
            FormulaData Cond1 = FML("PercentBChg(60,2)") >= 0.4;
            Cond1.Name = "Cond1";
            FormulaData Cond2 = FML("PercentB(60,2)") >= 0.4;
            Cond2.Name = "Cond2";
            FormulaData Long = Cond1 | Cond2;
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");
            FormulaData Cond3 = FML("PercentBChg(60,2)") <= -0.4;
            Cond3.Name = "Cond3";
            FormulaData Cond4 = FML("PercentB(60,2)") >= 0.4;
            Cond4.Name = "Cond4";
            FormulaData Cond5 = FML("PercentB(60,2)") <= 0.4;
            Cond5.Name = "Cond5";
            // C# gives & higher precedence than |, so this is (Cond3 & Cond4) | Cond5.
            FormulaData Short = Cond3 & Cond4 | Cond5;
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");
            // MID1 is the BBN1-bar average of (H+L+C)/3, shifted one bar back so each bar shows
            // the previous bar's value.
            FormulaData MID1 = REF(MA((H + L + C) / 3, BBN1), 1);
            MID1.Name = "MID1";
            MID1.SetAttrs("Width3,ColorBrown");
            // The 20-bar band is scaled by PZ2, not PZ1. With MID1 = 100, STDP = 1.5 and PZ2 = 2,
            // HL1 = 103 and LL1 = 97.
            FormulaData HL1 = MID1 + PZ2 * STDP(CLOSE, BBN1);
            HL1.Name = "HL1";
            HL1.SetAttrs("Width2,ColorDarkOrange");
            FormulaData LL1 = MID1 - PZ2 * STDP(CLOSE, BBN1);
            LL1.Name = "LL1";
            LL1.SetAttrs("Width2,ColorDarkOrange");
            FormulaData MID2 = REF(MA((H + L + C) / 3, BBN2), 1);
            MID2.Name = "MID2";
            MID2.SetAttrs("Width3,ColorBlue");
            // The BBN2 centre gets two band pairs: an inner pair at PZ1 deviations and an outer
            // pair (HL22/LL22) at PZ2 deviations.
            FormulaData HL2 = MID2 + PZ1 * STDP(CLOSE, BBN2);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID2 - PZ1 * STDP(CLOSE, BBN2);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            FormulaData HL22 = MID2 + PZ2 * STDP(CLOSE, BBN2);
            HL22.Name = "HL22";
            HL22.SetAttrs("Width2,ColorBlack");
            FormulaData LL22 = MID2 - PZ2 * STDP(CLOSE, BBN2);
            LL22.Name = "LL22";
            LL22.SetAttrs("Width2,ColorBlack");
            // These calls hide the text labels for the band lines. The lines themselves are still
            // returned and drawn.
            SETTEXTVISIBLE(MID1, false);
            SETTEXTVISIBLE(HL1, false);
            SETTEXTVISIBLE(LL1, false);
            SETTEXTVISIBLE(MID2, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            SETTEXTVISIBLE(HL22, false);
            SETTEXTVISIBLE(LL22, false);
            // B1 shades where the BBN1 upper band pokes above the BBN2 outer upper band, and B2
            // where the lower band drops below its counterpart.
            FormulaData B1 = FILLRGN(HL1 > HL22, HL1, HL22);
            B1.SetAttrs("Brush#45A9A9A9");
            FormulaData B2 = FILLRGN(LL1 < LL22, LL1, LL22);
            B2.SetAttrs("Brush#45A9A9A9");
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // For example, a high of 110 and a low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // Chikou is NaN on every bar while CHIKOU_PLT is 0, which is its default. Any other
            // value shows the close taken from KIJUNPERIOD bars later, since the offset is
            // negative.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            // BLTK, BRTK, BLSAB and BRSAB are computed but not used by any later series or the
            // returned package.
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // A positive REF offset makes each bar show the value from KIJUNPERIOD bars earlier.
            // SenkouB uses a window twice the Kijun length, 52 bars at the defaults.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // C1 shades where both Tenkan and Kijun sit above the whole cloud (MnTK above MxSAB),
            // and C2 where both sit below it.
            FormulaData C1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            C1.SetAttrs("Brush#307FFF00");
            FormulaData C2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            C2.SetAttrs("Brush#30F4A460");
            // C3 and C4 colour the cloud by which span is on top. C5 and C6 do the same for the
            // Tenkan/Kijun pair.
            FormulaData C3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            C3.SetAttrs("Brush#300000FF");
            FormulaData C4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            C4.SetAttrs("Brush#30FF0000");
            FormulaData C5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            C5.SetAttrs("Brush#3500FFFF");
            FormulaData C6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            C6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // busta, labelled DD, is the previous bar's 3-bar typical-price average, and busta1
            // (DD1) lags it one more bar. PLmx and PLmn bound the gap between them.
            FormulaData busta = REF(MA((H + L + C) / 3, 3), 1);
            busta.Name = "DD";
            busta.SetAttrs("Width2,ColorDarkGreen");
            FormulaData busta1 = REF(busta, 1);
            busta1.Name = "DD1";
            busta1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses a 15-bar window with the same one-bar shift. It is only drawn and does not
            // feed any condition.
            FormulaData busta15 = REF(MA((H + L + C) / 3, 15), 1);
            busta15.Name = "WD";
            busta15.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(busta, busta1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(busta, busta1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(busta, false);
            SETTEXTVISIBLE(busta1, false);
            SETTEXTVISIBLE(busta15, false);
            // B11 shades the DD/DD1 gap while DD is rising against its lagged copy, and B12 while
            // it is falling. Equal values get no fill.
            FormulaData B11 = FILLRGN(busta > busta1, busta, busta1);
            B11.SetAttrs("Brush#5000FF00");
            FormulaData B12 = FILLRGN(busta < busta1, busta, busta1);
            B12.SetAttrs("Brush#80008000");
            // An unchanged close counts as up, so on any bar with a previous close exactly one of
            // Closeup and CloseDn holds.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // In mode 1 the test works on condition values. With true as 1 and false as 0, Long <
            // Short holds only where Long is false and Short is true, and Long >= Short covers
            // every other bar.
            FormulaData AA1 = IF(DALDARA == 1 & Long < Short & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA2 = IF(DALDARA == 1 & Long < Short & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA3 = IF(DALDARA == 1 & Long >= Short & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & Long >= Short & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // In mode 2 the close is placed against the DD/DD1 envelope: below PLmn is red, at or
            // above PLmx is blue, and between is gold. White brush marks up bars and a filled
            // brush marks down bars. With PLmn = 50, PLmx = 52 and a close of 51 above the prior
            // close, only AA9 takes the STOCK value.
            FormulaData AA5 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 repeats the mode 2 zoning, but against the Tenkan/Kijun envelope MnTK and
            // MxTK instead of DD/DD1.
            FormulaData AA11 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hiding the labels keeps the sixteen bar series from each adding a text entry. Only
            // the mode that matches DALDARA ever has non-NaN values.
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
            // The array order is the order the series are handed back. Intermediate values such as
            // Cond1 to Cond5, Long, Short, PLmx, PLmn, MnTK and MxSAB are left out and are not
            // drawn.
            return new FormulaPackage(new FormulaData[] { MID1, HL1, LL1, MID2, HL2, LL2, HL22, LL22, B1, B2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, C1, C2, C3, C4, C5, C6, busta, busta1, busta15, B11, B12,
                                      AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
