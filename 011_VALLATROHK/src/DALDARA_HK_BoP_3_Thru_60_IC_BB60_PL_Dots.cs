/*
 * Builds a chart overlay from the bar data: bands around a lagged average of typical price,
 * Ichimoku-style lines with filled clouds, short lagged typical-price averages with their own
 * fill, and a balance-of-power score tested at twenty EMA lengths. Run builds every series in one
 * pass from the provider it is handed, and the series it returns are the lines, fills and twenty
 * bar-coloring series. The public fields are read as plain numbers inside the expressions. DALDARA
 * picks which one group of coloring series can produce values; every other group yields NaN on
 * every bar.
 */
using System;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_BoP_3_Thru_60_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Window for the highest-high and lowest-low midpoint that forms Tenkan; default 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun, also the forward and backward shift for Chikou, SenkouA and SenkouB.
        /// Twice this value is the SenkouB window, so the default 26 gives a 52-bar window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only compared with 0: zero makes Chikou NaN on every bar, and any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Length of both the MID average and the STDP of CLOSE that sets the band widths; default
        /// 60.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Inner band multiplier: with MID 100 and STDP 2, P1 = 1 gives HL 102 and LL 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Outer band multiplier: with the same MID 100 and STDP 2, P2 = 2 gives HL2 104 and LL2
        /// 96.
        /// </summary>
        public double P2;

        /// <summary>
        /// Coloring mode: 1 uses BSL turning points, 2 to 21 use one of A1 to A20, 22 compares the
        /// close with PLmn and PLmx, 23 and 24 compare it with MnTK and MxTK. A value of 0 matches
        /// no comparison, so no bar is colored.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the inputs in the same order as the public fields they fill. Each entry gives
        /// a name, a default, a minimum and a maximum. DALDARA is a double, so a fractional value such
        /// as 2.5 equals no mode and no bars are colored.
        /// </summary>
        public DALDARA_HK_BoP_3_Thru_60_IC_BB60_PL_Dots()
        {
            AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            // Chikou_Plt acts as an on/off switch, so its range is 0 to 1.
            AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("BBN", "60", "20", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("P1", "1", ".8", "2", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            // The maximum of 24 matches the highest mode that any AA series tests.
            AddParam("DALDARA", "2", "0", "24", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
        }

        /// <summary>
        /// Builds each series in dependency order: each later expression reads series named
        /// earlier. Helpers such as MnTK, MxTK, PLmn, PLmx, BOP, A1 to A20, BSL, Closeup and
        /// CloseDn are left out of the returned package; they feed the coloring conditions.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series is built, so the price series that every expression below
            // reads come from the provider passed to this call.
            DataProvider = DP;

            //input: TenkanPeriod(9, 0, 100), KijunPeriod(26, 0, 200), Chikou_Plt(0, 0, 1);
            //input: BBN(60, 20, 100), P1(1, 0.8, 2), P2(2, 1.8, 3), DALDARA(2, 0, 24);

            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the BBN-bar average of typical price (H + L + C) / 3, shifted one bar with
            // REF; a bar with H 12, L 8, C 10 contributes 10.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The band width uses the STDP of CLOSE over BBN bars with no REF shift, while MID
            // itself is shifted one bar.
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

            // Hides the text display for the five band series; their lines are still returned.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the TENKANPERIOD highest high and lowest low: with HHV 110 and LLV 100,
            // Tenkan is 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The offset is -KIJUNPERIOD, the opposite sign to the shift used for SenkouA and
            // SenkouB. When CHIKOU_PLT is 0 the series is NaN throughout.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Per-bar lower and upper of Tenkan and Kijun, read by modes 23 and 24.
            FormulaData MnTK = MIN(new[] { Tenkan, Kijun });
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";

            // Average of Tenkan and Kijun shifted KIJUNPERIOD bars: Tenkan 105 and Kijun 101 give
            // 103.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Uses a window twice the Kijun length before the same KIJUNPERIOD shift.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(new[] { SenkouA, SenkouB });
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new[] { SenkouA, SenkouB });
            MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";

            // FL1 fills only where SenkouA is strictly above SenkouB and FL2 only where SenkouB is
            // strictly above; on bars where they are equal neither fills.
            FormulaData FL1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FL1.SetAttrs("Brush#300000FF");
            FormulaData FL2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FL2.SetAttrs("Brush#30FF0000");
            // Same strict split for Tenkan and Kijun: FL3 when Tenkan leads and FL4 when Kijun
            // leads.
            FormulaData FL3 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FL3.SetAttrs("Brush#3500FFFF");
            FormulaData FL4 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FL4.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // drop in ichimoku home
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is a 3-bar average of typical price shifted one bar. DD1R shifts it one more bar,
            // so the pair compares consecutive values of the same average.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1R = REF(DD, 1);
            DD1R.Name = "DD1R";
            DD1R.SetAttrs("Width2,ColorDarkGreen");

            // Same construction as DD with a 15-bar average.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // FL5 fills while DD is above its previous value and FL6 while it is below; an
            // unchanged DD fills neither.
            FormulaData FL5 = FILLRGN(DD > DD1R, DD, DD1R);
            FL5.SetAttrs("Brush#5000FF00");
            FormulaData FL6 = FILLRGN(DD < DD1R, DD, DD1R);
            FL6.SetAttrs("Brush#80008000");

            // Higher and lower of DD and DD1R. With DD 101 and DD1R 99, mode 22 colors a close of
            // 98 through AA9 or AA10, a close of 100 through AA13 or AA14, and a close of 101
            // through AA11 or AA12. A close of exactly 99 matches none of them, because the low
            // test is strict and the middle test excludes PLmn.
            FormulaData PLmx = MAX(new[] { DD, DD1R });
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new[] { DD, DD1R });
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1R, false);
            SETTEXTVISIBLE(WD, false);

            // BOP
            FormulaData THL = IF(H - L == 0, 0.00001, H - L);
            // THL is the bar range H - L, floored at 0.00001 when H equals L, so the five
            // divisions below never divide by zero. On a bar where H, L, O and C are all equal,
            // every numerator is 0 and BOP is 0.
            THL.Name = "THL";
            // Each ratio is a distance measured from an extreme and divided by the range. BuRBoO +
            // BeRBoO and BuRBoC + BeRBoC each equal 1 when THL is the true range.
            FormulaData HO = H - O;
            FormulaData BuRBoO = HO / THL;
            BuRBoO.Name = "BuRBoO";
            FormulaData OL = O - L;
            FormulaData BeRBoO = OL / THL;
            BeRBoO.Name = "BeRBoO";
            FormulaData CL = C - L;
            FormulaData BuRBoC = CL / THL;
            BuRBoC.Name = "BuRBoC";
            FormulaData HC = H - C;
            FormulaData BeRBoC = HC / THL;
            BeRBoC.Name = "BeRBoC";
            // Only one body term can be nonzero: COOrZ when the close is above the open, OCOrZ
            // when it is below. When C equals O, both are 0.
            FormulaData COOrZ = IF(C > O, (C - O) / THL, 0.0);
            COOrZ.Name = "BuRBoOC";
            FormulaData OCOrZ = IF(C > O, 0.0, (O - C) / THL);
            OCOrZ.Name = "BeRBoOC";

            // Mean of the three bullish ratios minus mean of the three bearish ones. Example: H
            // 10, L 0, O 2, C 8 gives bullish (0.8 + 0.8 + 0.6) / 3 = 0.733 and bearish (0.2 + 0.2
            // + 0) / 3 = 0.133, so BOP is 0.6. An open at the low with a close at the high gives
            // the maximum of 1.
            FormulaData BOP = (BuRBoO + BuRBoC + COOrZ) / 3 - (BeRBoO + BeRBoC + OCOrZ) / 3;
            BOP.Name = "BOP";
            // Ak is 1 when the EMA of BOP with length 3k is at or above zero, so an EMA of exactly
            // 0 counts as bullish. The lengths run from 3 for A1 to 60 for A20.
            FormulaData A1 = IF(EMA(BOP, 3) >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(EMA(BOP, 6) >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(EMA(BOP, 9) >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(EMA(BOP, 12) >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(EMA(BOP, 15) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(EMA(BOP, 18) >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(EMA(BOP, 21) >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(EMA(BOP, 24) >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(EMA(BOP, 27) >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(EMA(BOP, 30) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(EMA(BOP, 33) >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(EMA(BOP, 36) >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(EMA(BOP, 39) >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(EMA(BOP, 42) >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(EMA(BOP, 45) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(EMA(BOP, 48) >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(EMA(BOP, 51) >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(EMA(BOP, 54) >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(EMA(BOP, 57) >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(EMA(BOP, 60) >= 0, 1, 0);
            A20.Name = "A20";

            // Counts how many of the twenty flags are 1 on this bar, giving a value from 0 to 20.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar average of the flag count.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Sign of the bar-to-bar change in Total: 10 followed by 12 gives 1, 12 followed by 10
            // gives -1, and an unchanged count gives 0.
            FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
            BSL.Name = "BSL";
            // An equal close counts as up, so for any two defined closes exactly one of Closeup
            // and CloseDn holds. A flat close is therefore drawn with the up-close style.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Defined Colors

            FormulaData AA1 = IF(DALDARA == 1 & BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1) & Closeup, STOCK, double.NaN);
            // The two conditions passed to BARSSINCEWITHRESET each hold only on the first bar of a
            // run: BSL == -1 & REF(BSL, 1) != -1 marks where BSL turns to -1, and the +1 form
            // marks where it turns to 1. AA1 and AA2 pass the -1 turn first, AA3 and AA4 pass the
            // +1 turn first, and Closeup or CloseDn splits each pair.
            AA1.Name = "AA1";
            // In every pair the up-close series uses a white brush and the down-close series uses
            // the line color as its brush.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF(DALDARA == 1 & BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1) & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3 = IF(DALDARA == 1 & BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1) & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

            FormulaData AA4 = IF(DALDARA == 1 & BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1) & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // For modes 2 through 21, mode n tests A(n-1). For example, DALDARA = 2 tests the 3-length
            // EMA and DALDARA = 21 tests the 60-length EMA. AA5 through AA8 cover the four pairings of
            // bias against the close direction.
            FormulaData AA5 = IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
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
                              double.NaN))))))))))))))))))));
            // Each nested IF tests a different DALDARA value, so at most one branch can match and
            // the nesting order does not change the result. A DALDARA outside 2 to 21 falls
            // through to NaN.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same chain as AA5 for bearish flags, limited to bars whose close is below the
            // previous close.
            FormulaData AA6 = IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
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
                              double.NaN))))))))))))))))))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mirror of AA5 for flags equal to 1, drawn in blue.
            FormulaData AA7 = IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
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
                              double.NaN))))))))))))))))))));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Bullish flag with a lower close, drawn as a solid blue bar.
            FormulaData AA8 = IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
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
                              double.NaN))))))))))))))))))));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 checks are split by where the close sits against the PLmn to PLmx range:
            // below it, at or above PLmx, or strictly inside.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORRed");

            FormulaData AA11 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA12 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA13 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA14 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 colors only closes strictly below MnTK. With Tenkan 105 and Kijun 101, a
            // close of 100 is colored and a close of 101 or higher is not.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 24 colors closes at or above MxTK and closes strictly between MnTK and MxTK.
            // Closes at or below MnTK stay uncolored: with Tenkan 105 and Kijun 101, a close of
            // 103 is gold and a close of 101 gets no color.
            FormulaData AA17 = IF(DALDARA == 24 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA18 = IF(DALDARA == 24 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA19 = IF(DALDARA == 24 & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA20 = IF(DALDARA == 24 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the text display for all twenty coloring series; their bar coloring is
            // unaffected.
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

            // The package holds the band lines, then the Ichimoku lines and the four cloud fills,
            // then DD, DD1R, WD and their fills, then AA1 to AA20. A new plotted series must be
            // added to this array to be returned.
            return new JalveVel.Edge.Scripting.FormulaPackage(new[] { MID, HL, LL, HL2, LL2,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB, FL1, FL2, FL3, FL4,
                DD, DD1R, WD, FL5, FL6,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20
            }, "");
        }

        public override string LongName
        {
            // Display name for the formula.
            get { return "Clouds"; }
        }

        public override string Description
        {
            get
            {
                // Fixed text for display. Nothing in Run reads it, so its mode descriptions must
                // be edited by hand whenever the DALDARA tests change.
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. " +
                       "He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\n" +
                       "Ichimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.\n\n" +
                       "DALDARA Colors the price bars depending on the line based on the indicator \"HK_4_MA_Rank_Buttered_10X_Binary\n" +
                       "Hollow bars are UP Bars\n" +
                       "Solid Bars are DOWN Bars \n" +
                       "Blue bars are a Bullish indicator\n" +
                       "Red Bars are a Bearish indicator\n\n" +
                       "DALDARA ==1 a Weighted Concensus\n" +
                       "DALDARA ==2 a General Concensus\n" +
                       "DALDARA ==3 is the Fastest rank\n" +
                       "DALDARA == 12 is the Slowest rank\n\n" +
                       "As each higher line the fastest MA is replaced and a slower MA is added\n\n" +
                       "The Ichimoku Couds are colored to include the Tenkan Line & Kijun Line\n" +
                       "The Bollinger Bands are based on the 60 period PL Dot, with St Deviations at 1 & 2\n" +
                       "The PL Dots are the Typical price offset by a bar , EMA's are 3,15,60\n\n";
            }
        }
    }
}
