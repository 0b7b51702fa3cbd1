/*
 * Builds a chart overlay from price data in one pass of Run. It draws eight bands set by a scaled
 * ATR average around a twice-averaged typical price, plus Tenkan, Kijun, Chikou and Senkou lines
 * with shaded fills and a short ribbon of lagged three-bar averages. It also draws coloured dots
 * at price. Twenty high/low midpoint averages, spanning 3 to 60 bars in steps of 3, are each
 * compared with the close, and the count feeds the dot tests. The DALDARA value picks one of 23
 * dot tests, and those tests read the Tenkan, Kijun, ribbon and count series computed earlier, so
 * those steps must stay ahead of the dots.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator formula whose public fields hold the parameter values used by Run; the constructor
    /// registers the parameters, Run returns the plotted series, and LongName returns "Clouds".
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Flip_It_F_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Bar span of the typical-price average behind mid, and so behind Base and every band.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun, the shift applied to both Senkou lines and Chikou, and half the
        /// SenkouB span (26 gives 52).
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Run tests this with a plain == 0, so zero hides Chikou and any nonzero value, not only
        /// 1, turns it on.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Chooses the dot test in Run by exact comparison with whole numbers 1 to 23, so a
        /// fractional value such as 2.5 matches no test and no dots are drawn.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers seven parameters by name; three of the names differ from their fields in
        /// letter case.
        /// </summary>
        public DALDARA_HK_OB20_Flip_It_F_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {

            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Builds every series in statement order from the price data and returns 41 of them;
        /// intermediates such as mid, Base, tr, PLmx, PLmn and Total are computed but not in the
        /// returned list.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series such as H, L or C is used below.
            this.DataProvider = DP;
            // Band One
            FormulaData mid, Base, atr, tr, Ub4, Ub3, Ub2, Ub1, cen, Lb1, Lb2, Lb3, Lb4;

            // mid is a BBN-bar average of the typical price (H+L+C)/3, read one bar back through
            // REF(...,1); H 12, L 8 and C 10 give a typical price of 10 for that bar.
            mid = REF(MA((H + L + C) / 3, BBN), 1);
            mid.Name = "MID";
            mid.SetAttrs("Width3,ColorBlue");
            // Base averages mid again over a fixed 60 bars rather than BBN, so changing BBN alters
            // only the inner average.
            Base = MA(mid, 60);
            Base.Name = "Base";
            atr = 1.000 * ATR(10);
            atr.Name = "A";
            // tr, a 60-bar average of the 10-bar ATR, sets the width of every band below.
            tr = MA(atr, 60);
            tr.Name = "TR";
            // Each band is Base plus or minus a multiple of tr; with Base 100 and tr 2, UB1 to UB4
            // are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 are 96.764, 94.764, 91.5 and
            // 86.3.
            Ub4 = Base + 6.85 * tr;
            Ub4.Name = "UB4";
            Ub4.SetAttrs("width2,colorGray");
            // Each band's value text is hidden, so only its line is shown.
            SETTEXTVISIBLE(Ub4, false);
            Ub3 = Base + 4.25 * tr;
            Ub3.Name = "UB3";
            Ub3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(Ub3, false);
            Ub2 = Base + 2.618 * tr;
            Ub2.Name = "UB2";
            Ub2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(Ub2, false);
            Ub1 = Base + 1.618 * tr;
            Ub1.Name = "UB1";
            Ub1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(Ub1, false);
            // cen plots Base's level under its own name and style, as the centre line between the
            // four upper and four lower bands.
            cen = Base.Clone();
            cen.Name = "Cen";
            cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(cen, false);
            Lb1 = Base - 1.618 * tr;
            Lb1.Name = "LB1";
            Lb1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(Lb1, false);
            Lb2 = Base - 2.618 * tr;
            Lb2.Name = "LB2";
            Lb2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(Lb2, false);
            Lb3 = Base - 4.25 * tr;
            Lb3.Name = "LB3";
            Lb3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(Lb3, false);
            Lb4 = Base - 6.85 * tr;
            Lb4.Name = "LB4";
            Lb4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(Lb4, false);


            // Band Two
            FormulaData Tenkan, Kijun, Chikou, Mntk, Mxtk, BLTK, BRTK, SenkouA, SenkouB, MnSAB, MxSAB, BLSAB, BRSAB;
            FormulaData Ks1, Ks2, Ks3, Ks4, Ls1, Ls2;

            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars; a
            // highest high of 110 and lowest low of 100 give 105.
            Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Kijun uses the same midpoint rule over KIJUNPERIOD bars.
            Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The condition is a C# bool decided once per Run, not per bar, so Chikou is either
            // NaN on every bar or the close offset by -KIJUNPERIOD on every bar.
            Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -(KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and higher of Tenkan and Kijun on each bar; Ks1, Ks2 and
            // the DALDARA 23 dots read them.
            Mntk = MIN(Tenkan, Kijun);
            Mntk.Name = "MnTK";
            Mxtk = MAX(Tenkan, Kijun);
            Mxtk.Name = "MxTK";
            BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Cloud
            SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            // SenkouA, built just above, averages Tenkan and Kijun and is shifted by KIJUNPERIOD
            // through REF.
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB is the high/low midpoint over 2 * KIJUNPERIOD bars, which is 52 by default,
            // given the same KIJUNPERIOD shift as SenkouA so the two cloud edges line up.
            SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and higher cloud edges, used only as bounds for Ks1
            // and Ks2.
            MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // CLOUD
            Ks1 = FILLRGN(Mntk > MxSAB, Mntk, MxSAB);
            // Ks1 shades between MnTK and MxSAB only where even the lower of Tenkan and Kijun sits
            // above the higher cloud edge, so both lines are clear of the cloud.
            Ks1.SetAttrs("Brush#307FFF00");
            // Ks2 is the mirror case: shaded only where the higher of Tenkan and Kijun sits below
            // the lower cloud edge.
            Ks2 = FILLRGN(Mxtk < MnSAB, Mxtk, MnSAB);
            Ks2.SetAttrs("Brush#30F4A460");
            // Ks3 and Ks4 shade the cloud between SenkouA and SenkouB, split by which edge is on
            // top; on bars where the two are equal, neither condition holds and nothing is shaded.
            Ks3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            Ks3.SetAttrs("Brush#300000FF");
            Ks4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            Ks4.SetAttrs("Brush#30FF0000");
            // Ls1 and Ls2 shade between Tenkan and Kijun in the same way, with a different brush
            // for each side and no shading where they are equal.
            Ls1 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            Ls1.SetAttrs("Brush#3500FFFF");
            Ls2 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            Ls2.SetAttrs("Brush#30FF00FF");

            // Value text is hidden for the Ichimoku lines, as for the bands.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Price line
            FormulaData DD, DD1, WD, PLmx, PLmn, PLstock, DDstock;

            // DD is a 3-bar typical-price average read one bar back, the same construction as mid
            // with a shorter span.
            DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one more bar back, so the DD/DD1 pair compares this bar's value with the
            // previous one.
            DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD repeats the DD construction over 15 bars.
            WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order DD and DD1 for the DALDARA 22 dot tests; they are not plotted.
            PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PLstock shades between DD and DD1 where DD is above DD1, and DDstock where it is
            // below; when the two are equal, neither is shaded.
            PLstock = FILLRGN(DD > DD1, DD, DD1);
            PLstock.SetAttrs("Brush#5000FF00");
            DDstock = FILLRGN(DD < DD1, DD, DD1);
            DDstock.SetAttrs("Brush#80008000");

            // FF
            FormulaData D1, E1, F1, D2, E2, F2, D3, E3, F3, D4, E4, F4, D5, E5, F5;
            FormulaData D6, E6, F6, D7, E7, F7, D8, E8, F8, D9, E9, F9;
            FormulaData D10, E10, F10, D11, E11, F11, D12, E12, F12, D13, E13, F13;
            FormulaData D14, E14, F14, D15, E15, F15, D16, E16, F16, D17, E17, F17;
            FormulaData D18, E18, F18, D19, E19, F19, D20, E20, F20;
            FormulaData A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20;
            FormulaData Total, TotalA, Closeup, CloseDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16;

            // Each of the twenty D/E/F groups averages the highs and the lows over N bars and
            // takes their midpoint, with N going 3, 6, ... 60; highs 10, 11, 12 and lows 8, 9, 10
            // give D1 11, E1 9 and F1 10.
            D1 = SUM(HIGH, 3) / 3;
            D1.Name = "D1";
            E1 = SUM(LOW, 3) / 3;
            E1.Name = "E1";
            F1 = (D1 + E1) / 2;
            F1.Name = "F1";

            D2 = SUM(HIGH, 6) / 6;
            D2.Name = "D2";
            E2 = SUM(LOW, 6) / 6;
            E2.Name = "E2";
            F2 = (D2 + E2) / 2;
            F2.Name = "F2";

            D3 = SUM(HIGH, 9) / 9;
            D3.Name = "D3";
            E3 = SUM(LOW, 9) / 9;
            E3.Name = "E3";
            F3 = (D3 + E3) / 2;
            F3.Name = "F3";

            D4 = SUM(HIGH, 12) / 12;
            D4.Name = "D4";
            E4 = SUM(LOW, 12) / 12;
            E4.Name = "E4";
            F4 = (D4 + E4) / 2;
            F4.Name = "F4";

            D5 = SUM(HIGH, 15) / 15;
            D5.Name = "D5";
            E5 = SUM(LOW, 15) / 15;
            E5.Name = "E5";
            F5 = (D5 + E5) / 2;
            F5.Name = "F5";

            D6 = SUM(HIGH, 18) / 18;
            D6.Name = "D6";
            E6 = SUM(LOW, 18) / 18;
            E6.Name = "E6";
            F6 = (D6 + E6) / 2;
            F6.Name = "F6";

            D7 = SUM(HIGH, 21) / 21;
            D7.Name = "D7";
            E7 = SUM(LOW, 21) / 21;
            E7.Name = "E7";
            F7 = (D7 + E7) / 2;
            F7.Name = "F7";

            D8 = SUM(HIGH, 24) / 24;
            D8.Name = "D8";
            E8 = SUM(LOW, 24) / 24;
            E8.Name = "E8";
            F8 = (D8 + E8) / 2;
            F8.Name = "F8";

            D9 = SUM(HIGH, 27) / 27;
            D9.Name = "D9";
            E9 = SUM(LOW, 27) / 27;
            E9.Name = "E9";
            F9 = (D9 + E9) / 2;
            F9.Name = "F9";

            D10 = SUM(HIGH, 30) / 30;
            D10.Name = "D10";
            E10 = SUM(LOW, 30) / 30;
            E10.Name = "E10";
            F10 = (D10 + E10) / 2;
            F10.Name = "F10";

            D11 = SUM(HIGH, 33) / 33;
            D11.Name = "D11";
            E11 = SUM(LOW, 33) / 33;
            E11.Name = "E11";
            F11 = (D11 + E11) / 2;
            F11.Name = "F11";

            D12 = SUM(HIGH, 36) / 36;
            D12.Name = "D12";
            E12 = SUM(LOW, 36) / 36;
            E12.Name = "E12";
            F12 = (D12 + E12) / 2;
            F12.Name = "F12";

            D13 = SUM(HIGH, 39) / 39;
            D13.Name = "D13";
            E13 = SUM(LOW, 39) / 39;
            E13.Name = "E13";
            F13 = (D13 + E13) / 2;
            F13.Name = "F13";

            D14 = SUM(HIGH, 42) / 42;
            D14.Name = "D14";
            E14 = SUM(LOW, 42) / 42;
            E14.Name = "E14";
            F14 = (D14 + E14) / 2;
            F14.Name = "F14";

            D15 = SUM(HIGH, 45) / 45;
            D15.Name = "D15";
            E15 = SUM(LOW, 45) / 45;
            E15.Name = "E15";
            F15 = (D15 + E15) / 2;
            F15.Name = "F15";

            D16 = SUM(HIGH, 48) / 48;
            D16.Name = "D16";
            E16 = SUM(LOW, 48) / 48;
            E16.Name = "E16";
            F16 = (D16 + E16) / 2;
            F16.Name = "F16";

            D17 = SUM(HIGH, 51) / 51;
            D17.Name = "D17";
            E17 = SUM(LOW, 51) / 51;
            E17.Name = "E17";
            F17 = (D17 + E17) / 2;
            F17.Name = "F17";

            D18 = SUM(HIGH, 54) / 54;
            D18.Name = "D18";
            E18 = SUM(LOW, 54) / 54;
            E18.Name = "E18";
            F18 = (D18 + E18) / 2;
            F18.Name = "F18";

            D19 = SUM(HIGH, 57) / 57;
            D19.Name = "D19";
            E19 = SUM(LOW, 57) / 57;
            E19.Name = "E19";
            F19 = (D19 + E19) / 2;
            F19.Name = "F19";

            D20 = SUM(HIGH, 60) / 60;
            D20.Name = "D20";
            E20 = SUM(LOW, 60) / 60;
            E20.Name = "E20";
            F20 = (D20 + E20) / 2;
            F20.Name = "F20";

            // Each A is 1 only when the close is strictly above its F; a close equal to F gives 0,
            // which puts that bar in the AA1/AA2 group for the matching DALDARA.
            A1 = IF(F1 < CLOSE, 1, 0);
            A1.Name = "A1";
            A2 = IF(F2 < CLOSE, 1, 0);
            A2.Name = "A2";
            A3 = IF(F3 < CLOSE, 1, 0);
            A3.Name = "A3";
            A4 = IF(F4 < CLOSE, 1, 0);
            A4.Name = "A4";
            A5 = IF(F5 < CLOSE, 1, 0);
            A5.Name = "A5";
            A6 = IF(F6 < CLOSE, 1, 0);
            A6.Name = "A6";
            A7 = IF(F7 < CLOSE, 1, 0);
            A7.Name = "A7";
            A8 = IF(F8 < CLOSE, 1, 0);
            A8.Name = "A8";
            A9 = IF(F9 < CLOSE, 1, 0);
            A9.Name = "A9";
            A10 = IF(F10 < CLOSE, 1, 0);
            A10.Name = "A10";
            A11 = IF(F11 < CLOSE, 1, 0);
            A11.Name = "A11";
            A12 = IF(F12 < CLOSE, 1, 0);
            A12.Name = "A12";
            A13 = IF(F13 < CLOSE, 1, 0);
            A13.Name = "A13";
            A14 = IF(F14 < CLOSE, 1, 0);
            A14.Name = "A14";
            A15 = IF(F15 < CLOSE, 1, 0);
            A15.Name = "A15";
            A16 = IF(F16 < CLOSE, 1, 0);
            A16.Name = "A16";
            A17 = IF(F17 < CLOSE, 1, 0);
            A17.Name = "A17";
            A18 = IF(F18 < CLOSE, 1, 0);
            A18.Name = "A18";
            A19 = IF(F19 < CLOSE, 1, 0);
            A19.Name = "A19";
            A20 = IF(F20 < CLOSE, 1, 0);
            A20.Name = "A20";

            // Total counts how many of the twenty midpoints lie below the close, from 0 to 20; a
            // close above F1 to F5 but not the longer spans gives 5.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Start Dots
            Closeup = CLOSE >= REF(CLOSE, 1);
            // Closeup uses >= and CloseDn uses <, so a close equal to the previous close counts as
            // up, and any bar with a defined previous close falls in exactly one of the two.
            Closeup.Name = "Closeup";
            CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA selects one dot test: 1 compares Total with the prior bar, 2 to 21 test A1 to
            // A20 in turn (DALDARA n uses A(n-1)), 22 uses the ribbon and 23 the Tenkan/Kijun lines.
            // Any other value leaves AA1 to AA4 as NaN on every bar, so no dots are drawn from
            // them.
            AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // AA1 and AA2 share the same DALDARA test and differ only in Closeup versus CloseDn
            // and in their brush; with DALDARA 2, A1 of 0 and a rising close, the dot comes from
            // AA1.
            AA1.Name = "AA1";
            // The MONOSTOCK attributes set how each dot series is drawn; every AA series takes
            // STOCK where its test holds and NaN elsewhere.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // For DALDARA 1, a Total going from 12 to 11 lands here or in AA1, depending on the
            // close direction.
            AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The opposite side of AA1: for DALDARA 2 to 21 the chosen A is 1, meaning the close is
            // above that average; for DALDARA 1 Total did not fall.
            AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // A Total that stays level, such as 11 then 11, counts as not falling and so lands in
            // AA3 or AA4.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 is AA3's test on bars whose close is below the previous close.
            AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Ribbon test: close below both DD and DD1 gives red dots, at or above both gives
            // blue, between (or on PLmn) gives gold. A close exactly on PLmn, below PLmx, is
            // gold.
            AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            AA9 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA10 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Cross Close and Cloud
            AA11 = IF((DALDARA == 23) & (CLOSE < Mntk) & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA12 = IF((DALDARA == 23) & (CLOSE < Mntk) & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA13 = IF((DALDARA == 23) & (CLOSE >= Mxtk) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA14 = IF((DALDARA == 23) & (CLOSE >= Mxtk) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            AA15 = IF((DALDARA == 23) & (CLOSE >= Mntk) & (CLOSE < Mxtk) & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA16 = IF((DALDARA == 23) & (CLOSE >= Mntk) & (CLOSE < Mxtk) & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Value text is hidden for all sixteen dot series.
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

            // The order of this array is the order of the series handed back to the caller; a
            // series left out of it is computed but not returned.
            return new FormulaPackage(new FormulaData[] { Ub4, Ub3, Ub2, Ub1, cen, Lb1, Lb2, Lb3, Lb4, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                Ks1, Ks2, Ks3, Ks4, Ls1, Ls2, DD, DD1, WD, PLstock, DDstock, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Name returned by the formula; Description returns an empty string.
        /// </summary>
        public override String LongName { get { return "Clouds"; } }
        public override String Description { get { return ""; } }

    }
}
