/*
 * Draws a price-chart overlay made of four parts: volatility bands around a lagged typical-price
 * average, Ichimoku-style midpoint lines with shaded regions between them, a short-term pair of
 * lagged averages with its own fill, and bar recolouring chosen by one mode parameter. The
 * constructor registers seven parameters that match the public fields. Run takes its prices from
 * the data provider it is given and derives each series from earlier ones, then returns only the
 * displayed series in a FormulaPackage. Recolouring modes 1 to 21 use twenty trend flags, each
 * comparing LRC of the close with a moving average over lookbacks from 3 to 60 bars. Modes 22 and
 * 23 instead place the close against two pairs of lines.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class listed under the HK category; all of its output comes from Run, and LongName
    /// and Description return fixed text.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_PS_LRC_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback for the centre average and for the population standard deviation used by all
        /// four bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner band pair, HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer band pair, HL2 and LL2.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window of the highest-high and lowest-low midpoint that makes Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways: as the Kijun window, as half of the SenkouB window, as the forward shift
        /// of both Senkou lines, and as the Chikou offset.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes Chikou NaN on every bar so it is not drawn; any other value plots the shifted
        /// close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Mode selector for bar colouring: 1 to 21 use the trend flags, 22 and 23 use line pairs,
        /// and any other value colours nothing.
        /// </summary>
        public double DALDARA;


        public DALDARA_HK_OB20_PS_LRC_3_Thru_60_IC_BB60_PL_Dots()
        {
            // Every period and multiplier is declared as text with a default, minimum and maximum.
            // For example, BBN defaults to 60 within 10 to 100, and DALDARA to 2 within 0 to 23.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Builds the series in dependency order, so a series can only be moved after everything it
        /// reads.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first because the price series used below (H, L, C, CLOSE, STOCK) are all read
            // after this assignment.
            this.DataProvider = DP;

            // Typical price is averaged over BBN bars and then moved back one bar, so the centre
            // on a bar uses data only up to the previous bar; with BBN 60, the value on bar 100
            // averages bars 40 to 99.
            FormulaData MID = REF(MA((H + L + C) / 3, this.BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Bands sit at MID plus or minus a multiple of STDP(CLOSE, BBN); with MID 100, a
            // deviation of 2, P1 1 and P2 2, HL is 102, LL 98, HL2 104 and LL2 96.
            FormulaData HL = MID + P1 * STDP(CLOSE, this.BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, this.BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * STDP(CLOSE, this.BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, this.BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and lowest low over the window; a highest high of 110
            // and a lowest low of 90 give 100.
            FormulaData Tenkan = (HHV(H, this.TENKANPERIOD) + LLV(L, this.TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, this.KIJUNPERIOD) + LLV(L, this.KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // REF here takes the negated Kijun period, so the close is shifted the opposite way
            // from the two Senkou lines, which use the positive period.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK give the lower and upper of the two midpoint lines; they drive the gDT
            // and dDT fills and the mode 23 colouring.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = (Tenkan) >= Kijun; BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan) < Kijun; BRTK.Name = "BRTK";

            // The average of Tenkan and Kijun, displaced by KIJUNPERIOD bars; Tenkan 104 and Kijun
            // 100 give 102, which appears 26 bars later with the default period.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Uses a window twice the Kijun period (52 bars by default) and the same displacement
            // as SenkouA, so the two lines stay aligned.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB mark the bottom and top of the band between the Senkou lines,
            // whichever of the two is higher on each bar.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";

            // gDT fills only where both Tenkan and Kijun sit above the top of the Senkou band, and
            // dDT only where both sit below its bottom; otherwise neither fills.
            FormulaData gDT = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            gDT.SetAttrs("Brush#307FFF00");
            FormulaData dDT = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            dDT.SetAttrs("Brush#30F4A460");
            // bleDT and brdDT span the same two lines and differ only in their condition, so on
            // bars where SenkouA equals SenkouB neither is filled.
            FormulaData bleDT = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            bleDT.SetAttrs("Brush#300000FF");
            FormulaData brdDT = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            brdDT.SetAttrs("Brush#30FF0000");
            // The same pattern applies to Tenkan and Kijun: ble fills while Tenkan is higher, brd
            // while Kijun is higher, and neither when they are equal.
            FormulaData ble = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            ble.SetAttrs("Brush#3500FFFF");
            FormulaData brd = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            brd.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //================================
            //H Line
            //================================

            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD is the three-bar typical-price average moved back one bar, and DD1 moves it back
            // one bar more, so the pair compares consecutive values of the same line; WD does the
            // same with fifteen bars.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn give the upper and lower of DD and DD1; mode 22 grades the close
            // against them.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Pd fills while DD is rising over DD1 and Pb while it is falling; a flat bar gets
            // neither.
            FormulaData Pd = FILLRGN(DD > DD1, DD, DD1);
            Pd.SetAttrs("Brush#5000FF00");
            FormulaData Pb = FILLRGN(DD < DD1, DD, DD1);
            Pb.SetAttrs("Brush#80008000");

            //====================================
            //计算days
            //====================================

            FormulaData D1 = (LRC(C, 3) > MA(C, 3)); D1.Name = "D1";
            // D1, on the line above, is true when LRC of the close over 3 bars is above the 3-bar
            // MA, and E1 is true when it is below; equal values set neither. The pairs repeat in
            // steps of 3 bars up to 60, giving twenty pairs.
            FormulaData E1 = (LRC(C, 3) < MA(C, 3)); E1.Name = "E1";
            FormulaData D2 = (LRC(C, 6) > MA(C, 6)); D2.Name = "D2";
            FormulaData E2 = (LRC(C, 6) < MA(C, 6)); E2.Name = "E2";
            FormulaData D3 = (LRC(C, 9) > MA(C, 9)); D3.Name = "D3";
            FormulaData E3 = (LRC(C, 9) < MA(C, 9)); E3.Name = "E3";
            FormulaData D4 = (LRC(C, 12) > MA(C, 12)); D4.Name = "D4";
            FormulaData E4 = (LRC(C, 12) < MA(C, 12)); E4.Name = "E4";
            FormulaData D5 = (LRC(C, 15) > MA(C, 15)); D5.Name = "D5";
            FormulaData E5 = (LRC(C, 15) < MA(C, 15)); E5.Name = "E5";
            FormulaData D6 = (LRC(C, 18) > MA(C, 18)); D6.Name = "D6";
            FormulaData E6 = (LRC(C, 18) < MA(C, 18)); E6.Name = "E6";
            FormulaData D7 = (LRC(C, 21) > MA(C, 21)); D7.Name = "D7";
            FormulaData E7 = (LRC(C, 21) < MA(C, 21)); E7.Name = "E7";
            FormulaData D8 = (LRC(C, 24) > MA(C, 24)); D8.Name = "D8";
            FormulaData E8 = (LRC(C, 24) < MA(C, 24)); E8.Name = "E8";
            FormulaData D9 = (LRC(C, 27) > MA(C, 27)); D9.Name = "D9";
            FormulaData E9 = (LRC(C, 27) < MA(C, 27)); E9.Name = "E9";
            FormulaData D10 = (LRC(C, 30) > MA(C, 30)); D10.Name = "D10";
            FormulaData E10 = (LRC(C, 30) < MA(C, 30)); E10.Name = "E10";
            FormulaData D11 = (LRC(C, 33) > MA(C, 33)); D11.Name = "D11";
            FormulaData E11 = (LRC(C, 33) < MA(C, 33)); E11.Name = "E11";
            FormulaData D12 = (LRC(C, 36) > MA(C, 36)); D12.Name = "D12";
            FormulaData E12 = (LRC(C, 36) < MA(C, 36)); E12.Name = "E12";
            FormulaData D13 = (LRC(C, 39) > MA(C, 39)); D13.Name = "D13";
            FormulaData E13 = (LRC(C, 39) < MA(C, 39)); E13.Name = "E13";
            FormulaData D14 = (LRC(C, 42) > MA(C, 42)); D14.Name = "D14";
            FormulaData E14 = (LRC(C, 42) < MA(C, 42)); E14.Name = "E14";
            FormulaData D15 = (LRC(C, 45) > MA(C, 45)); D15.Name = "D15";
            FormulaData E15 = (LRC(C, 45) < MA(C, 45)); E15.Name = "E15";
            FormulaData D16 = (LRC(C, 48) > MA(C, 48)); D16.Name = "D16";
            FormulaData E16 = (LRC(C, 48) < MA(C, 48)); E16.Name = "E16";
            FormulaData D17 = (LRC(C, 51) > MA(C, 51)); D17.Name = "D17";
            FormulaData E17 = (LRC(C, 51) < MA(C, 51)); E17.Name = "E17";
            FormulaData D18 = (LRC(C, 54) > MA(C, 54)); D18.Name = "D18";
            FormulaData E18 = (LRC(C, 54) < MA(C, 54)); E18.Name = "E18";
            FormulaData D19 = (LRC(C, 57) > MA(C, 57)); D19.Name = "D19";
            FormulaData E19 = (LRC(C, 57) < MA(C, 57)); E19.Name = "E19";
            FormulaData D20 = (LRC(C, 60) > MA(C, 60)); D20.Name = "D20";
            FormulaData E20 = (LRC(C, 60) < MA(C, 60)); E20.Name = "E20";


            // A flag is 1 when its D condition held more recently than its E condition, and 0
            // otherwise. D and E can't both be true on the same bar, so their bar counts differ
            // whenever both have occurred.
            FormulaData A1 = IF((BARSSINCE(D1) < BARSSINCE(E1)), 1, 0); A1.Name = "A1";
            FormulaData A2 = IF((BARSSINCE(D2) < BARSSINCE(E2)), 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((BARSSINCE(D3) < BARSSINCE(E3)), 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((BARSSINCE(D4) < BARSSINCE(E4)), 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((BARSSINCE(D5) < BARSSINCE(E5)), 1, 0); A5.Name = "A5";
            FormulaData A6 = IF((BARSSINCE(D6) < BARSSINCE(E6)), 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((BARSSINCE(D7) < BARSSINCE(E7)), 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((BARSSINCE(D8) < BARSSINCE(E8)), 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((BARSSINCE(D9) < BARSSINCE(E9)), 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((BARSSINCE(D10) < BARSSINCE(E10)), 1, 0); A10.Name = "A10";
            FormulaData A11 = IF((BARSSINCE(D11) < BARSSINCE(E11)), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((BARSSINCE(D12) < BARSSINCE(E12)), 1, 0); A12.Name = "A12";
            FormulaData A13 = IF((BARSSINCE(D13) < BARSSINCE(E13)), 1, 0); A13.Name = "A13";
            FormulaData A14 = IF((BARSSINCE(D14) < BARSSINCE(E14)), 1, 0); A14.Name = "A14";
            FormulaData A15 = IF((BARSSINCE(D15) < BARSSINCE(E15)), 1, 0); A15.Name = "A15";
            FormulaData A16 = IF((BARSSINCE(D16) < BARSSINCE(E16)), 1, 0); A16.Name = "A16";
            FormulaData A17 = IF((BARSSINCE(D17) < BARSSINCE(E17)), 1, 0); A17.Name = "A17";
            FormulaData A18 = IF((BARSSINCE(D18) < BARSSINCE(E18)), 1, 0); A18.Name = "A18";
            FormulaData A19 = IF((BARSSINCE(D19) < BARSSINCE(E19)), 1, 0); A19.Name = "A19";
            FormulaData A20 = IF((BARSSINCE(D20) < BARSSINCE(E20)), 1, 0); A20.Name = "A20";


            // Counts how many of the twenty lookbacks currently lean to the D side, from 0 to 20;
            // if 14 flags are 1, Total is 14.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 +
                 A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // A five-bar simple average of Total.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // An unchanged close counts as up, so on each bar with a prior close exactly one of
            // Closeup and CloseDn is true.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Bar colouring is split into mutually exclusive series, each NaN where it does not
            // apply; DALDARA picks the rule. Mode 1 compares Total against its prior bar, modes 2 to
            // 21 test one lookback flag, A1 to A19, so DALDARA 2 reads A1 (3 bars) and DALDARA 21 reads
            // A19 (57 bars). A20 is never tested, and DALDARA 0 leaves every series NaN, so no bars
            // are recoloured.
            FormulaData STOCK_1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
                IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
                IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
                IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
                IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
                IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
                IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
                IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
                IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
                IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
                IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN
            )))))))))))))))))
            ))));

            // Output names do not follow the variable numbers: STOCK_1 is AA1, STOCK_0 is AA2,
            // STOCK_3 is AA3 and STOCK_2 is AA4.
            STOCK_1.Name = "AA1";
            STOCK_1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


            // Each branch of these chains tests a different DALDARA value, so at most one can
            // match and their order does not matter; in practice DALDARA n from 2 to 21 reads
            // A(n-1), so 21 reads A20, the 60-bar flag. A new mode has to be added to all four
            // chains.
            FormulaData STOCK_0 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN
                )))))))))))))))))
                ))));
            STOCK_0.Name = "AA2";
            STOCK_0.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 1 splits on Total against its prior value, using >= here and < in the first two
            // chains, so every bar falls into exactly one of the four series. With Total going
            // from 12 to 11 and the close rising from 50 to 51, only AA1 shows the bar; if Total
            // instead stays at 12, only AA3 shows it.
            FormulaData STOCK_3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
               IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
               IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
               IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
               IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
               IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
               IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
               IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
               IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
               IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
               IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN
            )))))))))))))))))
            ))));

            STOCK_3.Name = "AA3";
            STOCK_3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Same split as STOCK_3 but for down closes, and drawn with a filled blue body instead
            // of a white one.
            FormulaData STOCK_2 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
               IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
               IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
               IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
               IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
               IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
               IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
               IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
               IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
               IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
               IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN
            )))))))))))))))))
            ))));
            STOCK_2.Name = "AA4";
            STOCK_2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 grades the close against the band between DD and DD1. A close exactly on
            // PLmn, below PLmx, is gold; the same rule applies to MnTK in mode 23.
            FormulaData STOCK_4 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Red: the close is below the lower of DD and DD1, hollow on an up close and filled on
            // a down close.
            STOCK_4.Name = "AA5";
            STOCK_4.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData STOCK_5 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            STOCK_5.Name = "AA6";
            STOCK_5.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Blue: the close is at or above the upper line. When DD equals DD1 the gold range is
            // empty, and a close on that value turns blue.
            FormulaData STOCK_6 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            STOCK_6.Name = "AA7";
            STOCK_6.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData STOCK_7 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            STOCK_7.Name = "AA8";
            STOCK_7.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold covers the gap between the two lines, closed at the bottom and open at the top,
            // so the three zones of mode 22 never overlap.
            FormulaData STOCK_8 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            STOCK_8.Name = "AA9";
            STOCK_8.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData STOCK_9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            STOCK_9.Name = "AA10";
            STOCK_9.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 repeats the red, blue and gold scheme against MnTK and MxTK, the lower and
            // upper of Tenkan and Kijun.
            FormulaData STOCK_10 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            STOCK_10.Name = "AA11";
            STOCK_10.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData STOCK_11 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            STOCK_11.Name = "AA12";
            STOCK_11.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData STOCK_12 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            STOCK_12.Name = "AA13";
            STOCK_12.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData STOCK_13 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            STOCK_13.Name = "AA14";
            STOCK_13.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData STOCK_14 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            STOCK_14.Name = "AA15";
            STOCK_14.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData STOCK_15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            STOCK_15.Name = "AA16";
            STOCK_15.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(STOCK_1, false);
            SETTEXTVISIBLE(STOCK_0, false);
            SETTEXTVISIBLE(STOCK_3, false);
            SETTEXTVISIBLE(STOCK_2, false);
            SETTEXTVISIBLE(STOCK_4, false);
            SETTEXTVISIBLE(STOCK_5, false);
            SETTEXTVISIBLE(STOCK_6, false);
            SETTEXTVISIBLE(STOCK_7, false);
            SETTEXTVISIBLE(STOCK_8, false);
            SETTEXTVISIBLE(STOCK_9, false);
            SETTEXTVISIBLE(STOCK_10, false);
            SETTEXTVISIBLE(STOCK_11, false);
            SETTEXTVISIBLE(STOCK_12, false);
            SETTEXTVISIBLE(STOCK_13, false);
            SETTEXTVISIBLE(STOCK_14, false);
            SETTEXTVISIBLE(STOCK_15, false);

            // Only the series listed here reach the chart, 37 in all; Total, the D, E and A flags
            // and the min and max helpers are used only to compute them.
            return new FormulaPackage(new FormulaData[] {MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB
                , gDT, dDT, bleDT, brdDT, ble, brd, DD, DD1, WD, Pd, Pb, STOCK_1, STOCK_0, STOCK_3, STOCK_2, STOCK_4, STOCK_5, STOCK_6
                , STOCK_7, STOCK_8, STOCK_9, STOCK_10, STOCK_11, STOCK_12, STOCK_13, STOCK_14, STOCK_15});
        }

        /// <summary>
        /// Fixed display title, independent of the parameter values.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Returns an empty string.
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
