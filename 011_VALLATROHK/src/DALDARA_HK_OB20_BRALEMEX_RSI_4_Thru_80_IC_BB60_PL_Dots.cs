/*
 * Builds a chart overlay from price bars: bands around a typical-price average, Ichimoku-style
 * Tenkan, Kijun, Senkou and Chikou lines with shaded regions between them, a short typical-price
 * ribbon, and coloured-bar series chosen by the DALDARA setting. The constructor registers seven
 * parameters, and Run reads the matching fields and derives every series from the provider it
 * stores first. For the colouring, the close is compared with the close 4, 8, and so on up to 80
 * bars back. Either the count of non-negative comparisons or a single comparison drives AA1 to
 * AA4, while modes 22 and 23 place the close against a band instead. Run returns 37 series in one
 * package, and most of the other series only feed them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// One Run call computes every series from the current parameter fields, and no state is kept
    /// between calls other than DataProvider and those fields.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BRALEMEX_RSI_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window, in bars, for both the typical-price average behind MID and the standard
        /// deviation of CLOSE that sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the close deviation for the inner bands HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier on the close deviation for the outer bands HL2 and LL2.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for the highest-high and lowest-low midpoint that gives Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun. It is also the bar shift used by SenkouA, SenkouB and Chikou, and
        /// SenkouB uses twice this value as its window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Run only tests whether this equals 0, in which case Chikou is NaN on every bar. Any
        /// other value lets Chikou carry the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects which of the AA1 to AA16 series can hold bars. Each AA condition tests for one
        /// exact value.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_OB20_BRALEMEX_RSI_4_Thru_80_IC_BB60_PL_Dots()
        {
            // Each call passes a name, a default, then a lower and an upper bound, the same layout
            // the DALDARA comment below reads as 0 to 23. BBN therefore defaults to 60 within 10
            // to 100.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
            // With the defaults P1 = 1 and P2 = 2, the outer bands sit twice as far from MID as
            // the inner ones.
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
            // The default of 26 makes SenkouB's window 52 bars and shifts SenkouA, SenkouB and
            // Chikou by 26 bars.
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
            // DALDARA can be 0 to 23. Values 1 to 21 are momentum modes, 22 is the pivot band and 23
            // is Tenkan/Kijun.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any H, L, C, CLOSE or STOCK reference below, so every series is built
            // from this provider's bars.
            DataProvider = DP;
            // Takes the BBN-bar average of (H + L + C) / 3 and moves it back one bar, so the value
            // on a bar comes from averages that end at the previous bar. For example, H 12, L 8
            // and C 10 give a typical price of 10 for that bar.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation is of CLOSE over the current BBN bars, while MID is the previous bar's
            // average. With MID 100, STDP 2.5 and P1 = 1, HL is 102.5 and LL is 97.5. With P2 = 2,
            // HL2 and LL2 are 105 and 95.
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
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // This is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
            // highest high of 110 and a lowest low of 100 give 105. Kijun is the same calculation
            // over KIJUNPERIOD bars.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The negative offset moves the close in the opposite direction to the positive REF
            // shifts used elsewhere in Run. The whole series is NaN when CHIKOU_PLT is 0.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of the two lines on each bar. They bound the
            // BL5TK and BR5TK fills and the mode 23 band.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // This is the Tenkan and Kijun mean taken from KIJUNPERIOD bars earlier. With Tenkan
            // 105 and Kijun 101 at that bar, SenkouA is 103.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // The high-low midpoint is taken over 2 * KIJUNPERIOD bars (52 by default) and then
            // shifted by KIJUNPERIOD bars, the same shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and upper edges of the SenkouA and SenkouB region.
            // They are used by the BL5TK and BR5TK tests.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // BL5TK fills only where both Tenkan and Kijun are above both Senkou lines, because it
            // requires the lower of the pair to exceed the upper edge. BR5TK is the mirror case,
            // where both lines are below the lower edge. Bars where the pair overlaps the region
            // get neither fill.
            FormulaData BL5TK = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            BL5TK.SetAttrs("Brush#307FFF00");
            FormulaData BR5TK = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            BR5TK.SetAttrs("Brush#30F4A460");
            // Both fills span SenkouA to SenkouB, and the strict comparisons pick the colour. On a
            // bar where the two lines are equal, neither fill applies.
            FormulaData KBLSAB = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            KBLSAB.SetAttrs("Brush#300000FF");
            FormulaData KBRSAB = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            KBRSAB.SetAttrs("Brush#30FF0000");
            // This uses the same pattern for Tenkan against Kijun. Tenkan above Kijun gets the
            // first brush, Kijun above Tenkan gets the second, and equal values get no fill.
            FormulaData TBLSAB = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            TBLSAB.SetAttrs("Brush#3500FFFF");
            FormulaData TBRSAB = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            TBRSAB.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // DD is a 3-bar average of the typical price ending at the previous bar. DD1 below is
            // the same value one bar further back, so the two form a short ribbon.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar typical-price average, also ending at the previous bar. It is
            // returned for drawing but takes no part in any condition.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1. With DD 101 and DD1 99, PLmx is
            // 101 and PLmn is 99. Mode 22 uses them as its band.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The ribbon gets the first brush where DD rose above DD1 and the second where it
            // fell. When DD equals DD1, neither fill applies.
            FormulaData FILLGPD = FILLRGN((DD > DD1), DD, DD1);
            FILLGPD.SetAttrs("Brush#5000FF00");
            FormulaData FILLRPD = FILLRGN((DD < DD1), DD, DD1);
            FILLRPD.SetAttrs("Brush#80008000");
            // Twenty blocks follow the same pattern with n = 4, 8, up to 80. Dk is the net change
            // of the close over n bars.
            FormulaData D1 = C - REF(C, 4);
            D1.Name = "D1";
            // Ek is n times the n-bar mean of absolute one-bar close changes, which is the sum of
            // those n changes. It covers the same n changes that add up to Dk.
            FormulaData E1 = MA(ABS(C - REF(C, 1)) * 4, 4);
            E1.Name = "E1";
            // Because the net change can never exceed the summed absolute changes, Dk / Ek lies in
            // -1 to 1 and Bk lies in 0 to 100, with 50 when the close is unchanged over the span.
            // For n = 4 with changes +2, -1, +2 and +1, D1 is 4, E1 is 6, and B1 is about 83.3.
            FormulaData B1 = (D1 / E1 + 1) * 50;
            B1.Name = "B1";
            FormulaData D2 = C - REF(C, 8);
            D2.Name = "D2";
            FormulaData E2 = MA(ABS(C - REF(C, 1)) * 8, 8);
            E2.Name = "E2";
            FormulaData B2 = (D2 / E2 + 1) * 50;
            B2.Name = "B2";
            FormulaData D3 = C - REF(C, 12);
            D3.Name = "D3";
            FormulaData E3 = MA(ABS(C - REF(C, 1)) * 12, 12);
            E3.Name = "E3";
            FormulaData B3 = (D3 / E3 + 1) * 50;
            B3.Name = "B3";
            FormulaData D4 = C - REF(C, 16);
            D4.Name = "D4";
            FormulaData E4 = MA(ABS(C - REF(C, 1)) * 16, 16);
            E4.Name = "E4";
            FormulaData B4 = (D4 / E4 + 1) * 50;
            B4.Name = "B4";
            FormulaData D5 = C - REF(C, 20);
            D5.Name = "D5";
            FormulaData E5 = MA(ABS(C - REF(C, 1)) * 20, 20);
            E5.Name = "E5";
            FormulaData B5 = (D5 / E5 + 1) * 50;
            B5.Name = "B5";
            FormulaData D6 = C - REF(C, 24);
            D6.Name = "D6";
            FormulaData E6 = MA(ABS(C - REF(C, 1)) * 24, 24);
            E6.Name = "E6";
            FormulaData B6 = (D6 / E6 + 1) * 50;
            B6.Name = "B6";
            FormulaData D7 = C - REF(C, 28);
            D7.Name = "D7";
            FormulaData E7 = MA(ABS(C - REF(C, 1)) * 28, 28);
            E7.Name = "E7";
            FormulaData B7 = (D7 / E7 + 1) * 50;
            B7.Name = "B7";
            FormulaData D8 = C - REF(C, 32);
            D8.Name = "D8";
            FormulaData E8 = MA(ABS(C - REF(C, 1)) * 32, 32);
            E8.Name = "E8";
            FormulaData B8 = (D8 / E8 + 1) * 50;
            B8.Name = "B8";
            FormulaData D9 = C - REF(C, 36);
            D9.Name = "D9";
            FormulaData E9 = MA(ABS(C - REF(C, 1)) * 36, 36);
            E9.Name = "E9";
            FormulaData B9 = (D9 / E9 + 1) * 50;
            B9.Name = "B9";
            FormulaData D10 = C - REF(C, 40);
            D10.Name = "D10";
            FormulaData E10 = MA(ABS(C - REF(C, 1)) * 40, 40);
            E10.Name = "E10";
            FormulaData B10 = (D10 / E10 + 1) * 50;
            B10.Name = "B10";
            FormulaData D11 = C - REF(C, 44);
            D11.Name = "D11";
            FormulaData E11 = MA(ABS(C - REF(C, 1)) * 44, 44);
            E11.Name = "E11";
            FormulaData B11 = (D11 / E11 + 1) * 50;
            B11.Name = "B11";
            FormulaData D12 = C - REF(C, 48);
            D12.Name = "D12";
            FormulaData E12 = MA(ABS(C - REF(C, 1)) * 48, 48);
            E12.Name = "E12";
            FormulaData B12 = (D12 / E12 + 1) * 50;
            B12.Name = "B12";
            FormulaData D13 = C - REF(C, 52);
            D13.Name = "D13";
            FormulaData E13 = MA(ABS(C - REF(C, 1)) * 52, 52);
            E13.Name = "E13";
            FormulaData B13 = (D13 / E13 + 1) * 50;
            B13.Name = "B13";
            FormulaData D14 = C - REF(C, 56);
            D14.Name = "D14";
            FormulaData E14 = MA(ABS(C - REF(C, 1)) * 56, 56);
            E14.Name = "E14";
            FormulaData B14 = (D14 / E14 + 1) * 50;
            B14.Name = "B14";
            FormulaData D15 = C - REF(C, 60);
            D15.Name = "D15";
            FormulaData E15 = MA(ABS(C - REF(C, 1)) * 60, 60);
            E15.Name = "E15";
            FormulaData B15 = (D15 / E15 + 1) * 50;
            B15.Name = "B15";
            FormulaData D16 = C - REF(C, 64);
            D16.Name = "D16";
            FormulaData E16 = MA(ABS(C - REF(C, 1)) * 64, 64);
            E16.Name = "E16";
            FormulaData B16 = (D16 / E16 + 1) * 50;
            B16.Name = "B16";
            FormulaData D17 = C - REF(C, 68);
            D17.Name = "D17";
            FormulaData E17 = MA(ABS(C - REF(C, 1)) * 68, 68);
            E17.Name = "E17";
            FormulaData B17 = (D17 / E17 + 1) * 50;
            B17.Name = "B17";
            FormulaData D18 = C - REF(C, 72);
            D18.Name = "D18";
            FormulaData E18 = MA(ABS(C - REF(C, 1)) * 72, 72);
            E18.Name = "E18";
            FormulaData B18 = (D18 / E18 + 1) * 50;
            B18.Name = "B18";
            FormulaData D19 = C - REF(C, 76);
            D19.Name = "D19";
            FormulaData E19 = MA(ABS(C - REF(C, 1)) * 76, 76);
            E19.Name = "E19";
            FormulaData B19 = (D19 / E19 + 1) * 50;
            B19.Name = "B19";
            // The longest lookback, 80 bars, means B20 needs 80 earlier closes. That is the most
            // history any AA1 to AA4 condition can depend on.
            FormulaData D20 = C - REF(C, 80);
            D20.Name = "D20";
            FormulaData E20 = MA(ABS(C - REF(C, 1)) * 80, 80);
            E20.Name = "E20";
            FormulaData B20 = (D20 / E20 + 1) * 50;
            B20.Name = "B20";
            // Bk at or above 50 means Dk is not negative when Ek is positive. So Ak is 1 when the
            // close is at or above the close 4k bars back. For example, A4 compares with the close
            // 16 bars back.
            FormulaData A1 = IF((B1 >= 50), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF((B2 >= 50), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((B3 >= 50), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((B4 >= 50), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((B5 >= 50), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((B6 >= 50), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((B7 >= 50), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((B8 >= 50), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((B9 >= 50), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((B10 >= 50), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((B11 >= 50), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((B12 >= 50), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((B13 >= 50), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((B14 >= 50), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((B15 >= 50), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((B16 >= 50), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((B17 >= 50), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((B18 >= 50), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((B19 >= 50), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF((B20 >= 50), 1, 0);
            A20.Name = "A20";
            // Total counts how many of the twenty lookbacks show a non-negative net change, from 0
            // to 20. A value of 14 means 14 of the spans from 4 to 80 bars ended at or above their
            // starting close.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA is a 5-bar simple average of Total.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // An unchanged close counts as up, so Closeup and CloseDn never both hold and they
            // cover every bar that has a previous close.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // DALDARA picks the bar colouring. 1 compares Total with the previous bar, 2 to 21 use
            // A(DALDARA-1), whose lookback is 4*(DALDARA-1) bars, and 0 colours no bar in this chain or in
            // AA5 to AA16. Each chain ends in NaN, so a bar keeps its normal look unless one
            // branch matches.
            FormulaData AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // AA1 marks bearish readings on up closes using a white brush with DarkRed colour. AA2
            // below marks the same readings on down closes with a DarkRed brush.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 mirrors AA1 branch for branch, with CloseDn in place of Closeup. For DALDARA 5,
            // a bar whose close is below the close 16 bars back (A4 = 0) and below the previous
            // close lands here.
            FormulaData AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // This is the bullish side of AA1. The test is Total not falling, or the chosen A
            // being 1. With the same DALDARA, AA1 to AA4 split every bar that has a previous close
            // into exactly one of the four.
            FormulaData AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 is the down-close mirror of AA3. For DALDARA 1, a bar where Total rose from 12
            // to 14 and the close dipped lands in AA4 rather than AA3.
            FormulaData AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 places the close against the band between PLmn and PLmx. A close exactly on
            // PLmn, below PLmx, is gold. When DD equals DD1, a close at that value falls in AA7
            // or AA8.
            FormulaData AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close at or above PLmx is blue. With PLmn 99 and PLmx 101, a close of 98 falls in
            // AA5 or AA6, 100 in AA9 or AA10, and 101 or more in AA7 or AA8.
            FormulaData AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold pair takes the half-open band from PLmn up to but not including PLmx.
            // Together with the red and blue pairs, every mode 22 bar with a previous close falls
            // in exactly one of AA5 to AA10.
            FormulaData AA9 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same layout as mode 22, but against the lower and upper of Tenkan
            // and Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With Tenkan 105 and Kijun 103, MnTK is 103 and MxTK is 105. A close of 104 is gold,
            // 102 is red, and 105 or more is blue.
            FormulaData AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // All sixteen AA series have text visibility turned off, just as the lines and bands
            // did earlier.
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
            // The package order is bands, Ichimoku lines, the six cloud fills, the ribbon lines
            // with WD, the two ribbon fills, then AA1 to AA16. At most one AA group (1–4, 5–10 or
            // 11–16) can hold values for a given DALDARA.
            return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, BL5TK, BR5TK, KBLSAB, KBRSAB, TBLSAB, TBRSAB, DD, DD1, WD, FILLGPD, FILLRPD, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
        }

        /// <summary>
        /// LongName returns the fixed display text "Clouds", which differs from the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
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
