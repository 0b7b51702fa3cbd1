/*
 * Draws a price-chart overlay from one bar series, built in a single pass in Run. It has bands set
 * at ATR multiples around a twice-smoothed typical price, and Ichimoku-style Tenkan, Kijun, Senkou
 * and Chikou lines with shaded regions between them. It also has short typical-price averages with
 * their own shading, and sixteen recoloured-bar series, of which only those picked by the DALDARA
 * parameter ever hold values. The constructor registers the parameters that Run later reads from
 * the public fields. Each series in Run is built from earlier ones, and only the series placed in
 * the returned package are drawn; the rest only feed them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_PS_LRC_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Averaging length for the typical price behind the band centre. With the default of 60,
        /// MID is a 60-bar mean of (H + L + C) / 3.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan line, which is the midpoint of the highest high and lowest low
        /// over this many bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways: as the Kijun lookback, as the Chikou offset, as the shift applied to
        /// both Senkou lines, and doubled as the SenkouB lookback. The default of 26 gives SenkouB
        /// a 52-bar window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes Chikou NaN on every bar, so it is not drawn. Any other value plots the
        /// shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Picks the bar-colouring rule applied in Run. Its registered range of 0 to 23 covers the
        /// off value 0 and the rules 1 to 23.
        /// </summary>
        public double DALDARA;
        /// <summary>
        ///Formula constructor
        /// </summary>
        public DALDARA_HK_OB20_PS_LRC_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            // Each call gives a parameter name followed by three numbers. The first number lies
            // between the other two in every call, for example BBN 60 between 10 and 100.
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA defaults to 2, so a fresh instance colours bars by the length-4 flag A01.
            AddParam("DALDARA", "2", "0", "23");
        }
        /// <summary>
        ///Formula logic
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The data provider is stored before any series is built, because H, L, C, CLOSE and
            // the functions below work on the formula's current data.
            DataProvider = DP;  
            // REF(..., 1) moves the average one bar back, so each bar sees the mean that ended on
            // the previous bar and never its own prices. MID is not in the returned package and
            // reaches the chart only through BASE.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // A second 60-bar average on top of MID. The band centre therefore lags by both BBN
            // and 60 bars, and it needs roughly that many bars before it has full data.
            FormulaData BASE = MA(MID, 60); BASE.Name = "Base";
            // Ten-bar ATR, which sets the width of the bands. Multiplying by 1 leaves the values
            // unchanged.
            FormulaData A = 1 * ATR(10); A.Name = "A";
            // The 60-bar average of the ATR. Every band offset is a multiple of this smoothed
            // width, so the bands widen and narrow slowly.
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // The four outer pairs use multipliers 1.618, 2.618, 4.25 and 6.85. With BASE 100 and
            // TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them
            // at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = BASE + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, FALSE);
            FormulaData UB3 = BASE + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, FALSE);
            FormulaData UB2 = BASE + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, FALSE);
            FormulaData UB1 = BASE + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, FALSE);
            // CEN carries the same values as BASE but with its own name and centre-line style.
            // BASE itself is not in the returned package, so CEN is the series that draws the
            // centre.
            FormulaData CEN = BASE.Clone(); CEN.Name = "Cen"; CEN.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(CEN, FALSE);
            FormulaData LB1 = BASE - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, FALSE);
            FormulaData LB2 = BASE - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, FALSE);
            FormulaData LB3 = BASE - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, FALSE);
            FormulaData LB4 = BASE - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, FALSE);
            // Example of the midpoint: a highest high of 110 and a lowest low of 90 over
            // TENKANPERIOD bars give a Tenkan of 100. Kijun on the next line uses the same rule
            // with KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // The negative offset points the other way from REF(C, 1), which reads the previous
            // bar. Each bar therefore shows the close from KIJUNPERIOD bars later.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack"); 
            // mnTK and mxTK are the lower and upper of Tenkan and Kijun on each bar. The A1 and A2
            // shading uses them, and so do the DALDARA 23 rules.
            FormulaData mnTK = MIN(new FormulaData[] { Tenkan, Kijun }); mnTK.Name = "MnTK";
            FormulaData mxTK = MAX(new FormulaData[] { Tenkan, Kijun }); mxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
            // SenkouA is the mean of Tenkan and Kijun, taken from KIJUNPERIOD bars earlier. For
            // example, Tenkan 100 and Kijun 104 twenty-six bars ago give a SenkouA of 102 today.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // SenkouB is a midpoint over 2 * KIJUNPERIOD bars, moved back by the same KIJUNPERIOD
            // shift as SenkouA, so the two lines stay aligned on the same bar.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // mnSAB and mxSAB are the lower and upper Senkou values on each bar. The A1 and A2
            // tests compare them against the Tenkan/Kijun pair.
            FormulaData mnSAB = MIN(new FormulaData[] { SenkouA, SenkouB }); mnSAB.Name = "MnSAB";
            FormulaData mxSAB = MAX(new FormulaData[] { SenkouA, SenkouB }); mxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
            // A1 shades only where even the lower of Tenkan and Kijun is above the higher Senkou
            // line, so the whole Tenkan/Kijun pair sits above the cloud. A2 is the mirror test,
            // with both lines below the cloud.
            FormulaData A1 = FILLRGN((mnTK > mxSAB), mnTK, mxSAB); A1.SetAttrs("Brush#307FFF00");
            FormulaData A2 = FILLRGN((mxTK < mnSAB), mxTK, mnSAB); A2.SetAttrs("Brush#30F4A460");
            // A3 and A4 use strict tests in opposite directions, so on a bar where SenkouA equals
            // SenkouB neither of them shades the cloud.
            FormulaData A3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); A3.SetAttrs("Brush#300000FF");
            FormulaData A4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); A4.SetAttrs("Brush#30FF0000");
            // A5 and A6 shade between Tenkan and Kijun according to which is higher. As with the
            // Senkou pair, equal values leave the gap unshaded.
            FormulaData A5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); A5.SetAttrs("Brush#3500FFFF");
            FormulaData A6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); A6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, FALSE); SETTEXTVISIBLE(Kijun, FALSE); SETTEXTVISIBLE(Chikou, FALSE); SETTEXTVISIBLE(SenkouA, FALSE); SETTEXTVISIBLE(SenkouB, FALSE);
            // DD is a 3-bar typical-price mean shifted one bar, so like MID it uses only earlier
            // bars.
            FormulaData DD = REF(MA((H + L + C) / 3, 3.0), 1.0); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one more bar back, which makes DD against DD1 a test of whether the short
            // mean rose or fell.
            FormulaData DD1 = REF(DD, 1.0); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar version of DD, drawn as a wider red line. No other series reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15.0), 1.0); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // plmx and plmn are the upper and lower of DD and DD1. For example, DD 101 and DD1 100
            // give plmx 101 and plmn 100, and the DALDARA 22 rules test the close against them.
            FormulaData plmx = MAX(new FormulaData[] { DD, DD1 }); plmx.Name = "PLmx";
            FormulaData plmn = MIN(new FormulaData[] { DD, DD1 }); plmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, FALSE); SETTEXTVISIBLE(DD1, FALSE); SETTEXTVISIBLE(WD, FALSE);
            // A7 shades rising steps and A8 falling ones. When DD equals DD1 neither is true, and
            // the region has zero height anyway.
            FormulaData A7 = FILLRGN((DD > DD1), DD, DD1); A7.SetAttrs("Brush#5000FF00");
            FormulaData A8 = FILLRGN((DD < DD1), DD, DD1); A8.SetAttrs("Brush#80008000");
            // Twenty pairs follow, with lengths from 4 to 80 in steps of 4. In each pair, D is
            // true when LRC is above the simple average of the same length, and E is true when it
            // is below. On a bar where the two are equal, both D and E are false.
            FormulaData D1 = (LRC(C, 4.0) > MA(C, 4)); D1.Name = "D1";
            FormulaData E1 = (LRC(C, 4.0) < MA(C, 4)); E1.Name = "E1";
            FormulaData D2 = (LRC(C, 8.0) > MA(C, 8)); D2.Name = "D2";
            FormulaData E2 = (LRC(C, 8.0) < MA(C, 8)); E2.Name = "E2";
            FormulaData D3 = (LRC(C, 12.0) > MA(C, 12)); D3.Name = "D3";
            FormulaData E3 = (LRC(C, 12.0) < MA(C, 12)); E3.Name = "E3";
            FormulaData D4 = (LRC(C, 16.0) > MA(C, 16)); D4.Name = "D4";
            FormulaData E4 = (LRC(C, 16.0) < MA(C, 16)); E4.Name = "E4";
            FormulaData D5 = (LRC(C, 20.0) > MA(C, 20)); D5.Name = "D5";
            FormulaData E5 = (LRC(C, 20.0) < MA(C, 20)); E5.Name = "E5";
            FormulaData D6 = (LRC(C, 24.0) > MA(C, 24)); D6.Name = "D6";
            FormulaData E6 = (LRC(C, 24.0) < MA(C, 24)); E6.Name = "E6";
            FormulaData D7 = (LRC(C, 28.0) > MA(C, 28)); D7.Name = "D7";
            FormulaData E7 = (LRC(C, 28.0) < MA(C, 28)); E7.Name = "E7";
            FormulaData D8 = (LRC(C, 32.0) > MA(C, 32)); D8.Name = "D8";
            FormulaData E8 = (LRC(C, 32.0) < MA(C, 32)); E8.Name = "E8";
            FormulaData D9 = (LRC(C, 36.0) > MA(C, 36)); D9.Name = "D9";
            FormulaData E9 = (LRC(C, 36.0) < MA(C, 36)); E9.Name = "E9";
            FormulaData D10 = (LRC(C, 40.0) > MA(C, 40)); D10.Name = "D10";
            FormulaData E10 = (LRC(C, 40.0) < MA(C, 40)); E10.Name = "E10";
            FormulaData D11 = (LRC(C, 44.0) > MA(C, 44)); D11.Name = "D11";
            FormulaData E11 = (LRC(C, 44.0) < MA(C, 44)); E11.Name = "E11";
            FormulaData D12 = (LRC(C, 48.0) > MA(C, 48)); D12.Name = "D12";
            FormulaData E12 = (LRC(C, 48.0) < MA(C, 48)); E12.Name = "E12";
            FormulaData D13 = (LRC(C, 52.0) > MA(C, 52)); D13.Name = "D13";
            FormulaData E13 = (LRC(C, 52.0) < MA(C, 52)); E13.Name = "E13";
            FormulaData D14 = (LRC(C, 56.0) > MA(C, 56)); D14.Name = "D14";
            FormulaData E14 = (LRC(C, 56.0) < MA(C, 56)); E14.Name = "E14";
            FormulaData D15 = (LRC(C, 60.0) > MA(C, 60)); D15.Name = "D15";
            FormulaData E15 = (LRC(C, 60.0) < MA(C, 60)); E15.Name = "E15";
            FormulaData D16 = (LRC(C, 64.0) > MA(C, 64)); D16.Name = "D16";
            FormulaData E16 = (LRC(C, 64.0) < MA(C, 64)); E16.Name = "E16";
            FormulaData D17 = (LRC(C, 68.0) > MA(C, 68)); D17.Name = "D17";
            FormulaData E17 = (LRC(C, 68.0) < MA(C, 68)); E17.Name = "E17";
            FormulaData D18 = (LRC(C, 72.0) > MA(C, 72)); D18.Name = "D18";
            FormulaData E18 = (LRC(C, 72.0) < MA(C, 72)); E18.Name = "E18";
            FormulaData D19 = (LRC(C, 76.0) > MA(C, 76)); D19.Name = "D19";
            FormulaData E19 = (LRC(C, 76.0) < MA(C, 76)); E19.Name = "E19";
            FormulaData D20 = (LRC(C, 80.0) > MA(C, 80)); D20.Name = "D20";
            FormulaData E20 = (LRC(C, 80.0) < MA(C, 80)); E20.Name = "E20";
            // The flag is 1 when D was true more recently than E. For example, if D was last true
            // 2 bars ago and E 5 bars ago, then 2 < 5 gives 1. A bar where neither holds keeps the
            // older state, and equal counts give 0.
            FormulaData A01 = IF(BARSSINCE(D1) < BARSSINCE(E1), 1, 0); A01.Name = "A1";
            FormulaData A02 = IF(BARSSINCE(D2) < BARSSINCE(E2), 1, 0); A02.Name = "A2";
            FormulaData A03 = IF(BARSSINCE(D3) < BARSSINCE(E3), 1, 0); A03.Name = "A3";
            FormulaData A04 = IF(BARSSINCE(D4) < BARSSINCE(E4), 1, 0); A04.Name = "A4";
            FormulaData A05 = IF(BARSSINCE(D5) < BARSSINCE(E5), 1, 0); A05.Name = "A5";
            FormulaData A06 = IF(BARSSINCE(D6) < BARSSINCE(E6), 1, 0); A06.Name = "A6";
            FormulaData A07 = IF(BARSSINCE(D7) < BARSSINCE(E7), 1, 0); A07.Name = "A7";
            FormulaData A08 = IF(BARSSINCE(D8) < BARSSINCE(E8), 1, 0); A08.Name = "A8";
            FormulaData A09 = IF(BARSSINCE(D9) < BARSSINCE(E9), 1, 0); A09.Name = "A9";
            FormulaData A10 = IF(BARSSINCE(D10) < BARSSINCE(E10), 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(BARSSINCE(D11) < BARSSINCE(E11), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(BARSSINCE(D12) < BARSSINCE(E12), 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(BARSSINCE(D13) < BARSSINCE(E13), 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(BARSSINCE(D14) < BARSSINCE(E14), 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(BARSSINCE(D15) < BARSSINCE(E15), 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(BARSSINCE(D16) < BARSSINCE(E16), 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(BARSSINCE(D17) < BARSSINCE(E17), 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(BARSSINCE(D18) < BARSSINCE(E18), 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(BARSSINCE(D19) < BARSSINCE(E19), 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(BARSSINCE(D20) < BARSSINCE(E20), 1, 0); A20.Name = "A20";
            // The sum of the twenty flags, from 0 to 20. It counts how many lengths currently lean
            // toward LRC above the average. Only the DALDARA 1 rules use it, by comparing it with
            // its previous bar.
            FormulaData Total = A01 + A02 + A03 + A04 + A05 + A06 + A07 + A08 + A09 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // A flat close counts as up. Because CloseDn is the strict opposite, a bar compared
            // with its previous close falls into exactly one of the two.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";
            // DALDARA chooses the bar colouring rule. 1 compares Total with its previous bar, 2 to 21
            // test A01 to A20 (DALDARA n uses the pair with length 4*(n-1), so DALDARA 2 uses length 4 and
            // DALDARA 21 uses length 80), 22 is handled by AA5 to AA10 and 23 by AA11 to AA16. Any
            // other value, including 0, leaves every AA series NaN, so no bar is recoloured.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
                IF(DALDARA == 2 & A01 == 0 & Closeup, STOCK,
                IF(DALDARA == 3 & A02 == 0 & Closeup, STOCK,
                IF(DALDARA == 4 & A03 == 0 & Closeup, STOCK,
                IF(DALDARA == 5 & A04 == 0 & Closeup, STOCK,
                IF(DALDARA == 6 & A05 == 0 & Closeup, STOCK,
                IF(DALDARA == 7 & A06 == 0 & Closeup, STOCK,
                IF(DALDARA == 8 & A07 == 0 & Closeup, STOCK,
                IF(DALDARA == 9 & A08 == 0 & Closeup, STOCK,
                IF(DALDARA == 10 & A09 == 0 & Closeup, STOCK,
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
                IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, NaN)))))))))))))))))))));
            // In every up/down pair of AA series, the up-close series uses a white brush with the
            // coloured outline, and the down-close series fills the bar with the colour. AA1 is
            // the up-close case of the flag-0 test.
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
                IF(DALDARA == 2 & A01 == 0 & CloseDn, STOCK,
                IF(DALDARA == 3 & A02 == 0 & CloseDn, STOCK,
                IF(DALDARA == 4 & A03 == 0 & CloseDn, STOCK,
                IF(DALDARA == 5 & A04 == 0 & CloseDn, STOCK,
                IF(DALDARA == 6 & A05 == 0 & CloseDn, STOCK,
                IF(DALDARA == 7 & A06 == 0 & CloseDn, STOCK,
                IF(DALDARA == 8 & A07 == 0 & CloseDn, STOCK,
                IF(DALDARA == 9 & A08 == 0 & CloseDn, STOCK,
                IF(DALDARA == 10 & A09 == 0 & CloseDn, STOCK,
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
                IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, NaN)))))))))))))))))))));
            // AA2 is the down-close half of the flag-0 test, with the bar filled in dark red.
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Total >= its previous value is the exact complement of the AA1 and AA2 test. This
            // lets DALDARA 1 put each bar with a prior Total value into exactly one of the four
            // groups.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
                IF(DALDARA == 2 & A01 == 1 & Closeup, STOCK,
                IF(DALDARA == 3 & A02 == 1 & Closeup, STOCK,
                IF(DALDARA == 4 & A03 == 1 & Closeup, STOCK,
                IF(DALDARA == 5 & A04 == 1 & Closeup, STOCK,
                IF(DALDARA == 6 & A05 == 1 & Closeup, STOCK,
                IF(DALDARA == 7 & A06 == 1 & Closeup, STOCK,
                IF(DALDARA == 8 & A07 == 1 & Closeup, STOCK,
                IF(DALDARA == 9 & A08 == 1 & Closeup, STOCK,
                IF(DALDARA == 10 & A09 == 1 & Closeup, STOCK,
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
                IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, NaN)))))))))))))))))))));
            // For DALDARA 2 to 21 the flags are only 0 or 1, so the == 1 tests here and the == 0
            // tests above never both hold on the same bar.
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
                IF(DALDARA == 2 & A01 == 1 & CloseDn, STOCK,
                IF(DALDARA == 3 & A02 == 1 & CloseDn, STOCK,
                IF(DALDARA == 4 & A03 == 1 & CloseDn, STOCK,
                IF(DALDARA == 5 & A04 == 1 & CloseDn, STOCK,
                IF(DALDARA == 6 & A05 == 1 & CloseDn, STOCK,
                IF(DALDARA == 7 & A06 == 1 & CloseDn, STOCK,
                IF(DALDARA == 8 & A07 == 1 & CloseDn, STOCK,
                IF(DALDARA == 9 & A08 == 1 & CloseDn, STOCK,
                IF(DALDARA == 10 & A09 == 1 & CloseDn, STOCK,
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
                IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, NaN)))))))))))))))))))));
            // AA4 completes the four groups: blue filled bars for a flag of 1 (or a rising Total
            // under DALDARA 1) with a close below the previous close.
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Under DALDARA 22 the close is compared with the pivot pair. Closes below plmn are
            // red here, and closes at or above plmx are blue in AA7 and AA8.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < plmn & Closeup, STOCK, NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < plmn & CloseDn, STOCK, NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= plmx & Closeup, STOCK, NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= plmx & CloseDn, STOCK, NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The three pivot groups test below plmn, at or above plmx, and between the two (or
            // on plmn). A close exactly on plmn, below plmx, is gold.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= plmn & CLOSE < plmx & Closeup, STOCK, NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // When DD equals DD1, plmn equals plmx and the gold range is empty. Every such bar is
            // then red or blue.
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= plmn & CLOSE < plmx & CloseDn, STOCK, NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 repeats the three-way split of DALDARA 22, but measures the close against
            // mnTK and mxTK instead of the pivots.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < mnTK & Closeup, STOCK, NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < mnTK & CloseDn, STOCK, NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= mxTK & Closeup, STOCK, NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= mxTK & CloseDn, STOCK, NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The same split is applied to the Tenkan/Kijun pair. A close exactly on mnTK, below
            // mxTK, is gold.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= mnTK & CLOSE < mxTK & Closeup, STOCK, NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // When Tenkan equals Kijun, mnTK equals mxTK, so no bar is gold under DALDARA 23.
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= mnTK & CLOSE < mxTK & CloseDn, STOCK, NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value text for all sixteen recoloured-bar series.
            SETTEXTVISIBLE(AA1, FALSE); SETTEXTVISIBLE(AA2, FALSE); SETTEXTVISIBLE(AA3, FALSE); SETTEXTVISIBLE(AA4, FALSE); SETTEXTVISIBLE(AA5, FALSE);
            SETTEXTVISIBLE(AA6, FALSE); SETTEXTVISIBLE(AA7, FALSE); SETTEXTVISIBLE(AA8, FALSE); SETTEXTVISIBLE(AA9, FALSE); SETTEXTVISIBLE(AA10, FALSE);
            SETTEXTVISIBLE(AA11, FALSE); SETTEXTVISIBLE(AA12, FALSE); SETTEXTVISIBLE(AA13, FALSE); SETTEXTVISIBLE(AA14, FALSE); SETTEXTVISIBLE(AA15, FALSE);
            SETTEXTVISIBLE(AA16, FALSE);
            // The order in the package is bands, Ichimoku lines, their shading, pivot lines, pivot
            // shading and then the recoloured bars. Intermediate series such as MID, BASE, TR, the
            // flags and Total are left out and reach the chart only through the series listed
            // here.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, A1, A2, A3, A4, A5, A6, DD, DD1, WD, A7, A8,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
        }

        /// <summary>
        ///Get the formula Long name
        /// </summary>
        public override string LongName
        {
            get
            {
                // The long name is fixed text and does not follow the class name.
                return "Clouds";
            }            
        }

        /// <summary>
        ///Get the formula description
        /// </summary>
        public override string Description
        {
            get
            {
                return ("");
            }
        }
    }
}
