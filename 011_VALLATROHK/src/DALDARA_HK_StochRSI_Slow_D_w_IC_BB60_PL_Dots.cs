/*
 * Builds one chart formula from price series: bands around a lagged average, TENKAN/KIJUN/SA/SB
 * lines with shaded areas between them, short and long DD/WD averages, and a doubly smoothed
 * stochastic of an RSI that drives bar colouring. Run reads the public double fields, which share
 * their names with the parameters registered in the constructor. It builds every series in one
 * pass, each from series made earlier, and returns the plotted series in a single FormulaPackage.
 * SD, Signal and the min/max pairs are not returned; they only feed the fills and the AA colour
 * tests.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// DALDARA selects the bar-colour rule: 1 compares SD with Signal, 2 uses the SD midline, 3 uses
    /// the DD pivot pair, and 4 uses the TENKAN/KIJUN lines. A value of 0 disables colouring.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_StochRSI_Slow_D_w_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Used twice: as the averaging window for MID and as the STDP window for all four bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Window for the TENKAN midpoint only.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Serves as the KIJUN window, the REF shift for SA and SB, half of SB's window, and,
        /// negated, the REF offset for Chikou.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// At 0 Chikou is NaN on every bar; any other value plots REF(C, -KIJUNPERIOD).
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Band multipliers on STDP: P1 sets the inner pair, P2 the outer pair.
        /// </summary>
        public double P1;
        public double P2;

        /// <summary>
        /// RSN is the RSI period, PER1 the high/low window of the stochastic, PER2 and PER3 its two
        /// smoothing passes, and SIG the Signal average of SD.
        /// </summary>
        public double RSN;
        public double PER1;
        public double PER2;
        public double PER3;
        public double SIG;
        /// <summary>
        /// Compared with 1 to 4 by exact equality in the AA tests, so a fractional value such as
        /// 1.5 matches no mode and leaves every bar uncoloured.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Each AddParam passes a name and three numeric strings; for DALDARA these are 1, 0 and 4,
        /// matching the modes 0 to 4 the class summary describes.
        /// </summary>
        public DALDARA_HK_StochRSI_Slow_D_w_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "100", "");

            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");

            AddParam("RSN", "14", "0", "100", "");
            AddParam("Per1", "14", "0", "100", "");
            AddParam("Per2", "3", "0", "100", "");
            AddParam("Per3", "3", "0", "100", "");
            AddParam("Sig", "3", "0", "100", "");
            AddParam("DALDARA", "1", "0", "4", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData BBH, BBL, BBLL, BBH2, BBL2;
            FormulaData PRISIC, PRISIC2;
            FormulaData TENKAN, KIJUN, CHIKOU;
            FormulaData HLDUMMY, HSDUMMY;
            FormulaData SA, SB, SBPLUS, SAPLUS, SBMINUS, SAMINUS;
            FormulaData PLWHITLR, PLWHITLR2, PLWHITLR3, PLWHITLR4, PLWHITLR5, PLWHITLR6;
            FormulaData DD, DD1, WD;
            FormulaData PLHB, PLHG;
            FormulaData AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20;


            // MID is the BBN-bar MA of (H+L+C)/3 passed through REF with offset 1; the bands below
            // take their spread from STDP of CLOSE, not of this average.
            BBH = REF(MA((H + L + C) / 3, BBN), 1);
            BBH.Name = "MID";
            BBH.SetAttrs("Width3,ColorBlue");
            // Example: MID 100 and STDP 2 give HL 102 and LL 98 with P1 = 1, and HL2 104 and LL2
            // 96 with P2 = 2.
            BBL = BBH + P1 * STDP(CLOSE, BBN);
            BBL.Name = "HL";
            BBL.SetAttrs("Width2,ColorBlack");
            BBLL = BBH - P1 * STDP(CLOSE, BBN);
            BBLL.Name = "LL";
            BBLL.SetAttrs("Width2,ColorBlack");
            BBH2 = BBH + P2 * STDP(CLOSE, BBN);
            BBH2.Name = "HL2";
            BBH2.SetAttrs("Width2,ColorBlack");
            BBL2 = BBH - P2 * STDP(CLOSE, BBN);
            BBL2.Name = "LL2";
            BBL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(BBH, false);
            SETTEXTVISIBLE(BBL, false);
            SETTEXTVISIBLE(BBLL, false);
            SETTEXTVISIBLE(BBH2, false);
            SETTEXTVISIBLE(BBL2, false);


            // Midpoint of HHV(H) and LLV(L); a highest high of 110 and lowest low of 100 give 105.
            TENKAN = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            KIJUN = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");
            // The condition is one double compared once, so the whole series is either NaN or the
            // REF of C.
            CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");

            // SBMINUS and SBPLUS are the lower and upper of TENKAN and KIJUN on each bar; they
            // bound the mode 4 tests and the first two fills.
            SBMINUS = MIN(TENKAN, KIJUN);
            SBMINUS.Name = "MnTK";

            SBPLUS = MAX(TENKAN, KIJUN);
            SBPLUS.Name = "MxTK";

            HLDUMMY = (TENKAN >= KIJUN);
            HLDUMMY.Name = "BLTK";
            HSDUMMY = (TENKAN < KIJUN);
            HSDUMMY.Name = "BRTK";

            // With the default KIJUNPERIOD of 26, SA is the TENKAN/KIJUN midpoint passed through
            // REF with offset 26.
            SA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            SA.Name = "SenkouA";
            SA.SetAttrs("colorBlue");
            // SB uses a window of twice KIJUNPERIOD (52 by default) and the same REF offset as SA.
            SB = REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2), KIJUNPERIOD);
            SB.Name = "SenkouB";
            SB.SetAttrs("Colorred");

            SAMINUS = MIN(SA, SB);
            SAMINUS.Name = "MnSAB";
            SAPLUS = MAX(SA, SB);
            SAPLUS.Name = "MxSAB";

            HLDUMMY = (SA >= SB);
            HLDUMMY.Name = "BLSAB";
            HSDUMMY = (SA < SB);
            HSDUMMY.Name = "BRSAB";

            // SBMINUS > SAPLUS holds only when both TENKAN and KIJUN lie above both SA and SB,
            // filling the gap between the two pairs.
            PLWHITLR = FILLRGN(SBMINUS > SAPLUS, SBMINUS, SAPLUS);
            PLWHITLR.SetAttrs("Brush#307FFF00");
            // The mirror case: both TENKAN and KIJUN lie below both SA and SB.
            PLWHITLR2 = FILLRGN(SBPLUS < SAMINUS, SBPLUS, SAMINUS);
            PLWHITLR2.SetAttrs("Brush#30F4A460");

            // These two fills share the SA/SB bounds; the condition alone decides which brush
            // covers the area, and neither fires where SA equals SB.
            PLWHITLR3 = FILLRGN(SA > SB, SA, SB);
            PLWHITLR3.SetAttrs("Brush#300000FF");
            PLWHITLR4 = FILLRGN(SB > SA, SA, SB);
            PLWHITLR4.SetAttrs("Brush#30FF0000");

            // Same split for the area between TENKAN and KIJUN.
            PLWHITLR5 = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN);
            PLWHITLR5.SetAttrs("Brush#3500FFFF");
            PLWHITLR6 = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN);
            PLWHITLR6.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SA, false);
            SETTEXTVISIBLE(SB, false);

            // DD is a 3-bar and WD a 15-bar MA of the same (H+L+C)/3 value, each through REF
            // offset 1; DD1 applies REF offset 1 again to DD.
            DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLHB and PLHG are the upper and lower of DD and DD1, the pair the mode 3 colour
            // tests use.
            PLHB = MAX(DD, DD1);
            PLHB.Name = "PLmx";
            PLHG = MIN(DD, DD1);
            PLHG.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            PRISIC = FILLRGN(DD > DD1, DD, DD1);
            PRISIC.SetAttrs("Brush#5000FF00");
            PRISIC2 = FILLRGN(DD < DD1, DD, DD1);
            PRISIC2.SetAttrs("Brush#80008000");

            // The RSI input is (O+C)/2 rather than the close.
            FormulaData ZB = RSI((O + C )/2, RSN);
            ZB.Name = "A";

            (100 * (ZB - LLV(ZB, PER1)) / (HHV(ZB, PER1) - LLV(ZB, PER1))).Name = "K";
            (MA((100 * (ZB - LLV(ZB, PER1)) / (HHV(ZB, PER1) - LLV(ZB, PER1))), PER2)).Name = "D";
            // The inner expression places ZB within its PER1 high/low range on a 0 to 100 scale;
            // ZB 60 in a 40 to 80 range gives 100 * 20 / 40 = 50. SD then averages it over PER2
            // and again over PER3.
            FormulaData SD = MA(MA((100 * (ZB - LLV(ZB, PER1)) / (HHV(ZB, PER1) - LLV(ZB, PER1))), PER2), PER3);
            SD.Name = "SD";
            SD.SetAttrs("Width2,ColorBlack");
            // Signal is a SIG-bar MA of SD and is used only by mode 1.
            FormulaData XEGNAL = MA(SD, SIG);
            XEGNAL.Name = "Signal";
            XEGNAL.SetAttrs("Width2,ColorBlue");

            // CLPOSITIVE uses >= and CLNEGATIVE <, so a close equal to the previous close counts
            // as up.
            FormulaData CLPOSITIVE = (CLOSE >= REF(CLOSE, 1));
            CLPOSITIVE.Name = "Closeup";

            FormulaData CLNEGATIVE = (CLOSE < REF(CLOSE, 1));
            CLNEGATIVE.Name = "CloseDn";


            // Only the AA series whose DALDARA matches can produce bars; all the others stay NaN. In
            // mode 1, a bar where SD equals Signal is left uncoloured.
            AA1 = IF((DALDARA == 1) & (SD < XEGNAL) & (CLPOSITIVE), STOCK, double.NaN);
            AA1.Name = "AA1";
            // In every mode CLPOSITIVE selects the BRUSHWhite variant and CLNEGATIVE the filled
            // brush, while the COLOR part carries the rule's red, blue or gold.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA2 = IF((DALDARA == 1) & (SD < XEGNAL) & (CLNEGATIVE), STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            AA3 = IF((DALDARA == 1) & (SD > XEGNAL) & (CLPOSITIVE), STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            AA4 = IF((DALDARA == 1) & (SD > XEGNAL) & (CLNEGATIVE), STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // In mode 2 an SD of exactly 50 falls on the blue side because the upper tests use >=
            // 50.
            AA5 = IF((DALDARA == 2) & (SD < 50) & (CLPOSITIVE), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            AA6 = IF((DALDARA == 2) & (SD < 50) & (CLNEGATIVE), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            AA7 = IF((DALDARA == 2) & (SD >= 50) & (CLPOSITIVE), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            AA8 = IF((DALDARA == 2) & (SD >= 50) & (CLNEGATIVE), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Mode 3 compares the close with the previous two DD values. A close exactly on PLHG,
            // below PLHB, is gold.
            AA9 = IF((DALDARA == 3) & (CLOSE < PLHG) & (CLPOSITIVE), STOCK, double.NaN);
            // Example: DD 10 and DD1 12 give PLHG 10 and PLHB 12; a close of 9 is red, 11 gold and
            // 12 blue.
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            AA10 = IF((DALDARA == 3) & (CLOSE < PLHG) & (CLNEGATIVE), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            AA11 = IF((DALDARA == 3) & (CLOSE >= PLHB) & (CLPOSITIVE), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            AA12 = IF((DALDARA == 3) & (CLOSE >= PLHB) & (CLNEGATIVE), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When DD equals DD1, PLHG equals PLHB and this range is empty, so every bar in mode 3
            // is red or blue.
            AA13 = IF((DALDARA == 3) & (CLOSE >= PLHG) & (CLOSE < PLHB) & (CLPOSITIVE), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            AA14 = IF((DALDARA == 3) & (CLOSE >= PLHG) & (CLOSE < PLHB) & (CLNEGATIVE), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 4 works like mode 3 but uses the TENKAN/KIJUN pair. A close exactly on SBMINUS,
            // below SBPLUS, is gold.
            AA15 = IF((DALDARA == 4) & (CLOSE < SBMINUS) & (CLPOSITIVE), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            AA16 = IF((DALDARA == 4) & (CLOSE < SBMINUS) & (CLNEGATIVE), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            AA17 = IF((DALDARA == 4) & (CLOSE >= SBPLUS) & (CLPOSITIVE), STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            AA18 = IF((DALDARA == 4) & (CLOSE >= SBPLUS) & (CLNEGATIVE), STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Likewise, when TENKAN equals KIJUN the gold range is empty and mode 4 bars are only
            // red or blue.
            AA19 = IF((DALDARA == 4) & (CLOSE >= SBMINUS) & (CLOSE < SBPLUS) & (CLPOSITIVE), STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            AA20 = IF((DALDARA == 4) & (CLOSE >= SBMINUS) & (CLOSE < SBPLUS) & (CLNEGATIVE), STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hidden the same way as the earlier lines, so only the coloured bars remain visible
            // for these series.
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



            // The package holds 41 series in a fixed order: five bands, three lines, SA and SB,
            // six cloud fills, DD, DD1 and WD, two DD fills, then AA1 to AA20.
            return new FormulaPackage(new FormulaData[]{BBH,BBL,BBLL,BBH2,BBL2,
                                                        TENKAN,KIJUN,CHIKOU,
                                                        SA,SB,
                                                        PLWHITLR,PLWHITLR2,PLWHITLR3,PLWHITLR4,PLWHITLR5,PLWHITLR6,
                                                        DD,DD1,WD,
                                                        PRISIC,PRISIC2,
                                                        AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20}, "");


        }

        /// <summary>
        /// The display name is a fixed string and does not depend on the parameters.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }





    }

}
