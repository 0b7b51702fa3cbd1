/*
 * Draws a chart overlay from bar prices: a lagged typical-price band with two standard-deviation
 * envelopes, cloud-style lines and fills built from highest-high/lowest-low midpoints, and a
 * short/long pair of lagged averages. It also computes a balance-of-power score per bar, smooths
 * it with twenty EMAs of lengths 4 through 80, and counts how many of them are non-negative. The
 * constructor registers the tunable parameters, and Run builds every series from the data provider
 * and returns them as one package. Bars are recoloured only through the AA series, which the
 * DALDARA parameter switches between modes; all other AA series stay NaN.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Balance_of_Power_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Each public field mirrors one parameter registered in the constructor. BBN is the band
        /// look-back, and P1 and P2 are the inner and outer envelope multipliers.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// With the default of 0 the Chikou line is all NaN; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// The mode tests compare this double for exact equality, so a fractional value such as 2.5
        /// matches no mode and leaves every AA series NaN.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Balance_of_Power_4_Thru_80_IC_BB60_PL_Dots()
        {
            // Each call passes the default value, then the minimum and the maximum, all as
            // strings, so BBN defaults to 60 within 10..100.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            // Both periods accept 0 as a minimum, and SenkouB uses twice the Kijun period, so the
            // default of 26 gives a 52-bar window.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA runs 0..23; only 1..23 select a colouring mode.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The price series H, L, C, O and CLOSE used below come from this provider, so it is
            // assigned before any series is built.
            DataProvider = DP;

            // MID is the BBN-bar average of the typical price (H+L+C)/3, taken one bar back so the
            // band never includes the current bar.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The envelopes sit P1 and P2 standard deviations of the close around MID. For
            // example, MID 100 and STDP 2 with the defaults give HL 102, LL 98, HL2 104 and LL2
            // 96.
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

            // Every plotted line is passed here with false so that its value text is not shown on
            // the chart.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan and Kijun are midpoints of the period's highest high and lowest low. For
            // example, HHV 110 and LLV 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When plotting is enabled the close is referenced with a negative KIJUNPERIOD, the
            // opposite direction to the positive shift used for both spans.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK feed the fills and DALDARA mode 23. BLTK and BRTK are complementary,
            // and a tie counts toward BLTK.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // SenkouA is the Tenkan/Kijun midpoint shifted by KIJUNPERIOD bars. For example,
            // Tenkan 105 and Kijun 101 give 103 plotted that many bars later.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB give the lower and upper cloud edges whichever span is on top, so
            // the fill tests below need no case split.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // This area fills only where the lower of Tenkan and Kijun clears the upper span. For
            // example, Tenkan 105, Kijun 103 and spans 100 and 102 give 103 > 102, so it is
            // filled; KUSSPR is the mirror test below the cloud.
            FormulaData KUSSPY = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            KUSSPY.SetAttrs("Brush#307FFF00");
            FormulaData KUSSPR = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            KUSSPR.SetAttrs("Brush#30F4A460");
            // These two fills have strict, opposite conditions, so on bars where the spans are
            // equal neither one is drawn.
            FormulaData KUMOGY = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            KUMOGY.SetAttrs("Brush#300000FF");
            FormulaData KUMORED = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            KUMORED.SetAttrs("Brush#30FF0000");
            // The Tenkan/Kijun gap is filled cyan when Tenkan is higher and magenta when Kijun is
            // higher, again leaving ties unfilled.
            FormulaData TKMOC = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            TKMOC.SetAttrs("Brush#3500FFFF");
            FormulaData TKMRC = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            TKMRC.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average lagged one bar, and DD1 is the same value one
            // bar earlier, so DD > DD1 means the short average rose.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same construction over 15 bars and is only plotted, not used in any
            // test.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx/PLmn bound the DD/DD1 pair and serve as the thresholds for DALDARA mode 22.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The green fill marks a rising DD and the second brush a falling one. Equal values
            // fill nothing.
            FormulaData PLGC = FILLRGN(DD > DD1, DD, DD1);
            PLGC.SetAttrs("Brush#5000FF00");
            FormulaData PLRC = FILLRGN(DD < DD1, DD, DD1);
            PLRC.SetAttrs("Brush#80008000");

            // A bar with no range would divide by zero in every ratio below, so its range is
            // replaced by 0.00001.
            FormulaData THL = IF(H - L == 0, 0.00001, H - L);
            THL.Name = "THL";
            FormulaData BuRBoO = (H - O) / THL;
            BuRBoO.Name = "BuRBoO";
            FormulaData BeRBoO = (O - L) / THL;
            BeRBoO.Name = "BeRBoO";
            FormulaData BuRBoC = (C - L) / THL;
            BuRBoC.Name = "BuRBoC";
            FormulaData BeRBoC = (H - C) / THL;
            BeRBoC.Name = "BeRBoC";
            // Only one of these two open-to-close terms is non-zero. When C equals O both are 0,
            // because the bearish branch computes (O-C)/THL = 0.
            FormulaData BuRBoOC = IF(C > O, (C - O) / THL, 0);
            BuRBoOC.Name = "BuRBoOC";
            FormulaData BeRBoOC = IF(C > O, 0, (O - C) / THL);
            BeRBoOC.Name = "BeRBoOC";
            // BOP averages the three bullish ratios and subtracts the average of the three bearish
            // ones. For example, O 10, H 12, L 9 and C 11.5 give THL 3, a bullish average of
            // (0.667+0.833+0.5)/3 = 0.667 and a bearish average of (0.333+0.167+0)/3 = 0.167, so
            // BOP is 0.5.
            FormulaData BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3;
            BOP.Name = "BOP";
            // Each flag is 1 when the EMA of BOP at that length is zero or above and 0 otherwise.
            // The lengths step by 4 from 4 for A1 up to 80 for A20.
            FormulaData A1 = IF(EMA(BOP, 4) >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(EMA(BOP, 8) >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(EMA(BOP, 12) >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(EMA(BOP, 16) >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(EMA(BOP, 20) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(EMA(BOP, 24) >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(EMA(BOP, 28) >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(EMA(BOP, 32) >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(EMA(BOP, 36) >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(EMA(BOP, 40) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(EMA(BOP, 44) >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(EMA(BOP, 48) >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(EMA(BOP, 52) >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(EMA(BOP, 56) >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(EMA(BOP, 60) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(EMA(BOP, 64) >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(EMA(BOP, 68) >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(EMA(BOP, 72) >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(EMA(BOP, 76) >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(EMA(BOP, 80) >= 0, 1, 0);
            A20.Name = "A20";

            // Total counts the non-negative flags, so it runs from 0 to 20. If only A1..A5 are
            // negative, Total is 15.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA is a 5-bar simple average of that count.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // BSL is +1 when Total rose from the prior bar, -1 when it fell and 0 when it is
            // unchanged.
            FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
            BSL.Name = "BSL";
            // An unchanged close counts as up because of the >=, so on any bar where both are
            // defined exactly one of Closeup and CloseDn holds.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks the colouring mode. 1 compares Total with the prior bar, 2..21 read
            // A1..A20 (DALDARA minus one), 22 uses the DD/DD1 band and 23 the Tenkan/Kijun band. Any
            // other value, including 0, leaves all AA series NaN so no bars are recoloured.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
                             IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
                             IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
                             IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
                             IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
                             IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
                             IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
                             IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
                             IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
                             IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
                             IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
                             IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
                             IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
                             IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
                             IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
                             IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
                             IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
                             IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
                             IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
                             IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
                             IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,
                             double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // AA1 and AA2 are the branch where the chosen flag is 0, or where Total fell in mode
            // 1. Up-closes get a white brush and down-closes a solid dark red one.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // This is the same cascade as AA1 with CloseDn, so in modes 1..21 each bar falls into
            // at most one of AA1..AA4.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
                             IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,
                             double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 and AA4 cover the opposite outcome, where the chosen flag is 1 or Total held or
            // rose in mode 1, drawn hollow or solid blue.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
                             IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
                             IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
                             IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
                             IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
                             IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
                             IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
                             IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
                             IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
                             IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
                             IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
                             IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
                             IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
                             IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
                             IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
                             IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
                             IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
                             IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
                             IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
                             IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
                             IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,
                             double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Together the four series split every bar of an active mode by flag value and close
            // direction, so a bar is never painted twice.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
                             IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
                             double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // In mode 22 a close exactly on PLmn, below PLmx, is gold; mode 23 has the same rule
            // at MnTK, and at MxTK in both cases only the >= test matches.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // The mode 22 series split the close into below PLmn (red), at or above PLmx (blue)
            // and in between (gold). When DD equals DD1 the gold range is empty and every close is
            // red or blue.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 repeats the same three-way split with MnTK and MxTK, the lower and upper of
            // Tenkan and Kijun, in place of the DD pair.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The recolouring series are drawn without value text, like the lines above.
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

            // Only the lines, fills and AA series are returned. BOP, the flags and Total reach the
            // chart only through the AA selections that use them.
            return new FormulaPackage(
                new FormulaData[]
                {
                    MID, HL, LL, HL2, LL2,   
                    Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                    KUSSPY, KUSSPR, KUMOGY, KUMORED, TKMOC, TKMRC,
                    DD, DD1, WD,
                    PLGC, PLRC,     
                    AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16

                },
                ""
            );
        }

        /// <summary>
        /// The chart shows this fixed name in place of the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }


        /// <summary>
        /// The description is left empty.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
