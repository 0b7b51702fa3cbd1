/*
 * Builds a price overlay from one data provider: lagged typical-price bands, Tenkan/Kijun lines
 * with a shifted cloud and shaded regions, a short lagged ribbon, and conditional bar series whose
 * marking rule the DALDARA value selects. The constructor registers seven inputs whose names
 * match, ignoring case, the fields Run reads as windows, multipliers and switches. Run builds its
 * series in one pass, with each expression combining earlier ones. Twenty up/down flags compare
 * each close with the close 3, 6, ... 60 bars back and are summed into Total. Total, the ribbon
 * and the Tenkan/Kijun pair then decide which AA series marks a bar. Only the plotted lines, fills
 * and AA series go into the returned package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Price overlay combining lagged typical-price bands, an Ichimoku-style cloud with fills, a
    /// short ribbon, and bar colouring chosen by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BRALEMEX_RSI_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length for both the typical-price average behind MID and the STDP(CLOSE, BBN)
        /// term that sets the width of all four bands.
        /// </summary>
        public Double BBN;

        /// <summary>
        /// Multiplier on the STDP term for the inner pair HL and LL; with the registered 1, the
        /// inner bands sit one STDP unit from MID.
        /// </summary>
        public Double P1;

        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2; with the registered 2, they sit twice as far
        /// from MID as the inner pair at P1 1.
        /// </summary>
        public Double P2;

        /// <summary>
        /// Window for the Tenkan midpoint of the highest high and lowest low.
        /// </summary>
        public Double TENKANPERIOD;

        /// <summary>
        /// Window for the Kijun midpoint, lag applied to both Senkou spans, offset for Chikou, and,
        /// doubled, the SenkouB window (52 bars with the registered 26).
        /// </summary>
        public Double KIJUNPERIOD;

        /// <summary>
        /// Read only as CHIKOU_PLT == 0: zero makes Chikou NaN on every bar, and any other value
        /// plots the shifted close.
        /// </summary>
        public Double CHIKOU_PLT;

        /// <summary>
        /// Mode selector for the AA bar series. Run tests 1 to 21 against Total or one flag, 22
        /// against the DD ribbon and 23 against Tenkan/Kijun, and any other value matches no
        /// branch.
        /// </summary>
        public Double DALDARA;

        /// <summary>
        /// Registers the inputs Run depends on; the DALDARA entry carries 0 and 23, the no-mark
        /// value and the highest mode Run tests.
        /// </summary>
        public DALDARA_HK_OB20_BRALEMEX_RSI_3_Thru_60_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.SIGNED);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.SIGNED);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.SIGNED);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.SIGNED);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.SIGNED);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.SIGNED);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.SIGNED);
        }

        /// <summary>
        /// Returns 37 series; intermediates such as B1 to B20, A1 to A20, Total, PLmx, PLmn, MnTK
        /// and MxTK exist only to feed later expressions or fills.
        /// </summary>
        override public FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any expression below reads H, L, C or CLOSE.
            DataProvider = DP;

            // Averages the typical price (H + L + C) / 3 over BBN bars and lags it one bar, so
            // each bar's centre comes from the previous bar's average; H 12, L 8, C 10 give a
            // typical price of 10.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The offset uses STDP of the current closes, without MID's one-bar lag; HL and LL are
            // symmetric, so HL - LL equals 2 * P1 * STDP.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // The outer pair reuses the same deviation with P2; with P1 1, P2 2 and an STDP of
            // 1.5, the bands sit at MID plus or minus 1.5 and MID plus or minus 3.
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

            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // windows; a high of 105 and a low of 95 give 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // CHIKOU_PLT is one scalar, so the condition is the same on every bar, and the IF
            // yields either all NaN or the close read with a negative KIJUNPERIOD offset, opposite
            // in sign to the lags used elsewhere.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK order Tenkan and Kijun per bar, so the cloud fills and the mode 23
            // tests hold whichever line is on top.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";

            // SenkouA is the Tenkan/Kijun midpoint passed through REF with a positive KIJUNPERIOD
            // offset, the same sign as the one-bar lags on MID and DD.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB takes its high/low midpoint over twice the Kijun window and then applies the
            // same KIJUNPERIOD offset as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the cloud's lower and upper edges for the FillBlue1 and FillRed1
            // tests.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";

            // Shades only where even the lower of Tenkan and Kijun sits above the cloud top; with
            // Tenkan 110, Kijun 108 and spans 100 and 104, MnTK 108 exceeds MxSAB 104.
            FormulaData FillBlue1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FillBlue1.SetAttrs("Brush#307FFF00");

            // The mirror case: the higher of the two lines is below the cloud bottom, so when the
            // lines straddle or touch the cloud, neither this fill nor FillBlue1 applies.
            FormulaData FillRed1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FillRed1.SetAttrs("Brush#30F4A460");

            // FillBlue2 and FillRed2 colour the cloud by which span is higher; equal spans satisfy
            // neither strict test.
            FormulaData FillBlue2 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FillBlue2.SetAttrs("Brush#300000FF");

            FormulaData FillRed2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FillRed2.SetAttrs("Brush#30FF0000");

            // The same split applies to the band between Tenkan and Kijun, and a bar with equal
            // values gets neither fill.
            FormulaData FillBlue3 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FillBlue3.SetAttrs("Brush#3500FFFF");

            FormulaData FillRed3 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FillRed3.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a three-bar typical-price average lagged one bar, and DD1 lags it once more,
            // so the pair's order shows whether DD rose or fell on its last step.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // WD uses the same lagged typical price over 15 bars and is only plotted; no test
            // below reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn order DD and its one-bar lag, so the DALDARA 22 tests hold whichever line
            // is on top.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // FILLBLUE shades bars where DD moved above its previous value, FILLGREEN where it
            // moved below; unchanged DD gets neither.
            FormulaData FILLBLUE = FILLRGN(DD > DD1, DD, DD1);
            FILLBLUE.SetAttrs("Brush#5000FF00");

            FormulaData FILLGREEN = FILLRGN(DD < DD1, DD, DD1);
            FILLGREEN.SetAttrs("Brush#80008000");

            // Each block n = 1 to 20 uses lookback k = 3n. D is the net close change over k bars,
            // and E is k times the mean absolute one-bar change, which is the sum of those k
            // absolute changes, so |D| <= E and B stays within 0 to 100. For k = 3 with changes
            // +2, -1, +1, D = 2, E = 4 and B = (0.5 + 1) * 50 = 75.
            FormulaData D1 = C - REF(C, 3); D1.Name = "D1";
            FormulaData E1 = MA(ABS(C - REF(C, 1)) * 3, 3); E1.Name = "E1";
            FormulaData B1 = (D1 / E1 + 1) * 50; B1.Name = "B1";

            FormulaData D2 = C - REF(C, 6); D2.Name = "D2";
            FormulaData E2 = MA(ABS(C - REF(C, 1)) * 6, 6); E2.Name = "E2";
            FormulaData B2 = (D2 / E2 + 1) * 50; B2.Name = "B2";

            FormulaData D3 = C - REF(C, 9); D3.Name = "D3";
            FormulaData E3 = MA(ABS(C - REF(C, 1)) * 9, 9); E3.Name = "E3";
            FormulaData B3 = (D3 / E3 + 1) * 50; B3.Name = "B3";

            FormulaData D4 = C - REF(C, 12); D4.Name = "D4";
            FormulaData E4 = MA(ABS(C - REF(C, 1)) * 12, 12); E4.Name = "E4";
            FormulaData B4 = (D4 / E4 + 1) * 50; B4.Name = "B4";

            FormulaData D5 = C - REF(C, 15); D5.Name = "D5";
            FormulaData E5 = MA(ABS(C - REF(C, 1)) * 15, 15); E5.Name = "E5";
            FormulaData B5 = (D5 / E5 + 1) * 50; B5.Name = "B5";

            FormulaData D6 = C - REF(C, 18); D6.Name = "D6";
            FormulaData E6 = MA(ABS(C - REF(C, 1)) * 18, 18); E6.Name = "E6";
            FormulaData B6 = (D6 / E6 + 1) * 50; B6.Name = "B6";

            FormulaData D7 = C - REF(C, 21); D7.Name = "D7";
            FormulaData E7 = MA(ABS(C - REF(C, 1)) * 21, 21); E7.Name = "E7";
            FormulaData B7 = (D7 / E7 + 1) * 50; B7.Name = "B7";

            FormulaData D8 = C - REF(C, 24); D8.Name = "D8";
            FormulaData E8 = MA(ABS(C - REF(C, 1)) * 24, 24); E8.Name = "E8";
            FormulaData B8 = (D8 / E8 + 1) * 50; B8.Name = "B8";

            FormulaData D9 = C - REF(C, 27); D9.Name = "D9";
            FormulaData E9 = MA(ABS(C - REF(C, 1)) * 27, 27); E9.Name = "E9";
            FormulaData B9 = (D9 / E9 + 1) * 50; B9.Name = "B9";

            FormulaData D10 = C - REF(C, 30); D10.Name = "D10";
            FormulaData E10 = MA(ABS(C - REF(C, 1)) * 30, 30); E10.Name = "E10";
            FormulaData B10 = (D10 / E10 + 1) * 50; B10.Name = "B10";

            FormulaData D11 = C - REF(C, 33); D11.Name = "D11";
            FormulaData E11 = MA(ABS(C - REF(C, 1)) * 33, 33); E11.Name = "E11";
            FormulaData B11 = (D11 / E11 + 1) * 50; B11.Name = "B11";

            FormulaData D12 = C - REF(C, 36); D12.Name = "D12";
            FormulaData E12 = MA(ABS(C - REF(C, 1)) * 36, 36); E12.Name = "E12";
            FormulaData B12 = (D12 / E12 + 1) * 50; B12.Name = "B12";

            FormulaData D13 = C - REF(C, 39); D13.Name = "D13";
            FormulaData E13 = MA(ABS(C - REF(C, 1)) * 39, 39); E13.Name = "E13";
            FormulaData B13 = (D13 / E13 + 1) * 50; B13.Name = "B13";

            FormulaData D14 = C - REF(C, 42); D14.Name = "D14";
            FormulaData E14 = MA(ABS(C - REF(C, 1)) * 42, 42); E14.Name = "E14";
            FormulaData B14 = (D14 / E14 + 1) * 50; B14.Name = "B14";

            FormulaData D15 = C - REF(C, 45); D15.Name = "D15";
            FormulaData E15 = MA(ABS(C - REF(C, 1)) * 45, 45); E15.Name = "E15";
            FormulaData B15 = (D15 / E15 + 1) * 50; B15.Name = "B15";

            FormulaData D16 = C - REF(C, 48); D16.Name = "D16";
            FormulaData E16 = MA(ABS(C - REF(C, 1)) * 48, 48); E16.Name = "E16";
            FormulaData B16 = (D16 / E16 + 1) * 50; B16.Name = "B16";

            FormulaData D17 = C - REF(C, 51); D17.Name = "D17";
            FormulaData E17 = MA(ABS(C - REF(C, 1)) * 51, 51); E17.Name = "E17";
            FormulaData B17 = (D17 / E17 + 1) * 50; B17.Name = "B17";

            FormulaData D18 = C - REF(C, 54); D18.Name = "D18";
            FormulaData E18 = MA(ABS(C - REF(C, 1)) * 54, 54); E18.Name = "E18";
            FormulaData B18 = (D18 / E18 + 1) * 50; B18.Name = "B18";

            FormulaData D19 = C - REF(C, 57); D19.Name = "D19";
            FormulaData E19 = MA(ABS(C - REF(C, 1)) * 57, 57); E19.Name = "E19";
            FormulaData B19 = (D19 / E19 + 1) * 50; B19.Name = "B19";

            // The last block reaches 60 bars, the longest lookback here, so B20 and A20 need the
            // longest history of closes.
            FormulaData D20 = C - REF(C, 60); D20.Name = "D20";
            FormulaData E20 = MA(ABS(C - REF(C, 1)) * 60, 60); E20.Name = "E20";
            FormulaData B20 = (D20 / E20 + 1) * 50; B20.Name = "B20";

            // With E positive, B >= 50 holds exactly when D >= 0, so each flag is 1 when the close
            // is at or above the close k bars back; in the k = 3 example, A1 is 1.
            FormulaData A1 = IF(B1 >= 50, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(B2 >= 50, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(B3 >= 50, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(B4 >= 50, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(B5 >= 50, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(B6 >= 50, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(B7 >= 50, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(B8 >= 50, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(B9 >= 50, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(B10 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(B11 >= 50, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(B12 >= 50, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(B13 >= 50, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(B14 >= 50, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(B15 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(B16 >= 50, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(B17 >= 50, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(B18 >= 50, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(B19 >= 50, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(B20 >= 50, 1, 0); A20.Name = "A20";

            // Counts how many of the twenty lookbacks show a close at or above the older close,
            // giving 0 to 20; a Total of 14 means fourteen lookbacks do.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn split on the same comparison, so on a bar where both closes are
            // numbers exactly one holds; an unchanged close counts as up.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // The DALDARA parameter picks the bar colouring mode. With 1, a bar is marked when Total
            // fell from the previous bar. With 2 to 21, the mark follows A(DALDARA-1), so DALDARA 2 reads
            // the 3-bar count and DALDARA 21 reads the 60-bar count. Since DALDARA is one value, at most
            // one branch of the nested IF can match. Any DALDARA outside 1 to 21, including 0, 22 and
            // 23, leaves AA1 to AA4 as NaN on every bar.
            FormulaData AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Repeats AA1's tests with CloseDn. AA1 and AA2 hold the weak side (flag 0, or in mode
            // 1 a falling Total), split by the bar's own close direction.
            FormulaData AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 and AA4 take the complementary side: flag 1, or in mode 1 Total at or above its
            // previous value. DALDARA 5 reads A4, the 12-bar flag, and a close of 103 against 100
            // twelve bars back sets A4 to 1, so an up bar lands in AA3.
            FormulaData AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Because the flag test and Closeup/CloseDn are both two-way splits, a bar in modes 1
            // to 21 with all inputs present matches exactly one of AA1 to AA4.
            FormulaData AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours bars against the short ribbon. AA5/AA6 mark a close below both DD and
            // DD1, AA7/AA8 a close at or above both, and AA9/AA10 a close between them (or on PLmn).
            FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The middle zone runs from PLmn inclusive to PLmx exclusive, so the three zones don't
            // overlap. With DD 10.2 and DD1 10.0, a close of 10.0 or 10.1 lands here and 10.2
            // lands in AA7/AA8; equal DD and DD1 leave this zone empty.
            FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three-way split against Tenkan and Kijun through MnTK and MxTK.
            FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // As in mode 22, the middle zone runs from MnTK inclusive to MxTK exclusive; with
            // Tenkan 101 and Kijun 99, a close of 99 lands here and 101 counts as above.
            FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

            // Order: bands, Tenkan/Kijun/Chikou/Senkou, cloud fills, ribbon lines, ribbon fills,
            // then AA1 to AA16. For any DALDARA, every AA series outside the selected mode is NaN
            // on every bar.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FillBlue1, FillRed1, FillBlue2, FillRed2, FillBlue3, FillRed3, DD, DD1, WD, FILLBLUE, FILLGREEN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// The name reported here is "Clouds", not the class name.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }

        public override string Description { get { return ""; } }
    }
}
