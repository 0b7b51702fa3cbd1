/*
 * Builds a price-chart overlay in one pass over the bar data. It draws bands spaced by multiples
 * of a smoothed 10-bar ATR around a twice-smoothed typical price. It adds midpoint lines of the
 * highest high and lowest low, their shifted spans and shaded regions between them, short
 * typical-price averages, and bar colouring. Run builds each series from earlier ones and returns
 * a fixed array of them; the public fields hold the parameter values the constructor registers.
 * DALDARA decides which AA series can hold bars: modes 1 to 21 use twenty CCI readings over 5 to
 * 100 bars, mode 22 a band from two short averages, and mode 23 the band between the two midpoint
 * lines.
 */
#region Using directives
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
#endregion

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the formula under the "HK" user category.
    /// </summary>
    [global::JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_CCI_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of the typical-price average behind MID, registered with a default of 60 and a
        /// range of 10 to 100.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the highest-high and lowest-low midpoint stored in TENKAN.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for KIJUN; it also sets how far SenkouA and SenkouB are shifted back, how far
        /// CHIKOU is shifted forward, and, doubled, the lookback of SenkouB.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Switch for CHIKOU: 0 makes every CHIKOU value NaN, and any other value plots the shifted
        /// close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode read by every AA series; only one mode can be active in a run.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the parameters Run reads; names differ from the fields only in letter case, as
        /// with "TenkanPeriod" and TENKANPERIOD.
        /// </summary>
        public DALDARA_HK_OB20_CCI_5_Thru_100_IC_ATR_Bands_PL_Dots()
            : base()
        {
            // Each AddParam gives a name, default, minimum and maximum. DALDARA allows 0 to 23,
            // matching modes 1 to 23, with 0 selecting no bar colouring.
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            this.AddParam("P1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
            this.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
            // Minimum of 0 is accepted here and for KijunPeriod, so the HHV and LLV lookbacks can
            // be set to zero.
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            // Range 0 to 1 lets this act as an on/off flag for CHIKOU.
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT);
        }

        /// <summary>
        /// Computes all series top to bottom; later lines read earlier series, so the order of
        /// these assignments matters when moving code.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any price series or function below is used, since they are evaluated
            // against this provider.
            this.DataProvider = DP;
            FormulaData MID;
            FormulaData BASE;
            FormulaData A;
            FormulaData TR;
            FormulaData UB4;
            FormulaData UB3;
            FormulaData UB2;
            FormulaData UB1;
            FormulaData CEN;
            FormulaData LB1;
            FormulaData LB2;
            FormulaData LB3;
            FormulaData LB4;
            FormulaData TENKAN;
            FormulaData KIJUN;
            FormulaData CHIKOU;
            FormulaData MNtk;
            FormulaData MXtk;
            FormulaData BLTK;
            FormulaData BRTK;
            FormulaData SenkouA;
            FormulaData SenkouB;
            FormulaData MNsab;
            FormulaData MXsab;
            FormulaData BLSAB;
            FormulaData BRSAB;
            FormulaData FILL2;
            FormulaData FILL3;
            FormulaData FILL4;
            FormulaData FILL5;
            FormulaData FILL6;
            FormulaData FILL7;
            FormulaData DD;
            FormulaData DD1;
            FormulaData WD;
            FormulaData PLmx;
            FormulaData PLmn;
            FormulaData FILL8;
            FormulaData FILL9;
            FormulaData TYP;
            FormulaData A1;
            FormulaData A2;
            FormulaData A3;
            FormulaData A4;
            FormulaData A5;
            FormulaData A6;
            FormulaData A7;
            FormulaData A8;
            FormulaData A9;
            FormulaData A10;
            FormulaData A11;
            FormulaData A12;
            FormulaData A13;
            FormulaData A14;
            FormulaData A15;
            FormulaData A16;
            FormulaData A17;
            FormulaData A18;
            FormulaData A19;
            FormulaData A20;
            FormulaData TOTAL;
            FormulaData TOTALA;
            FormulaData CLOSEUP;
            FormulaData CLOSEDN;
            FormulaData AA1;
            FormulaData AA2;
            FormulaData AA3;
            FormulaData AA4;
            FormulaData AA5;
            FormulaData AA6;
            FormulaData AA7;
            FormulaData AA8;
            FormulaData AA9;
            FormulaData AA10;
            FormulaData AA11;
            FormulaData AA12;
            FormulaData AA13;
            FormulaData AA14;
            FormulaData AA15;
            FormulaData AA16;
            // Typical price averaged over BBN bars, then shifted one bar back so each bar shows
            // the previous bar's average.
            MID = REF(MA((H + L + C) / 3d, BBN), 1d);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // A second, fixed 60-bar smoothing of MID; all bands are centred on this series.
            BASE = MA(MID, 60d);
            BASE.Name = "Base";
            A = 1d * ATR(10d);
            A.Name = "A";
            // Band unit: the 10-bar ATR averaged over 60 bars, so the bands widen and narrow
            // slowly with volatility.
            TR = MA(A, 60d);
            TR.Name = "TR";
            // Bands sit at 1.618, 2.618, 4.25 and 6.85 units on each side. With BASE 100 and TR 2,
            // UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror these
            // below 100.
            UB4 = BASE + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            UB3 = BASE + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            UB2 = BASE + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            UB1 = BASE + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Centre line equal to BASE, given its own name and style.
            CEN = BASE.Clone();
            CEN.Name = "Cen";
            CEN.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(CEN, false);
            LB1 = BASE - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            LB2 = BASE - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            LB3 = BASE - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            LB4 = BASE - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Midpoint of the period's range: a highest high of 110 and lowest low of 90 give 100.
            TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");
            // A negative REF offset takes the close from KIJUNPERIOD bars later, so each close is
            // drawn that many bars to the left.
            CHIKOU = IF(CHIKOU_PLT == 0d, double.NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");
            // Lower and upper of TENKAN and KIJUN; FILL2, FILL3 and mode 23 use them as a band.
            MNtk = MIN(TENKAN, KIJUN);
            MNtk.Name = "MnTK";
            MXtk = MAX(TENKAN, KIJUN);
            MXtk.Name = "MxTK";
            BLTK = TENKAN >= KIJUN;
            BLTK.Name = "BLTK";
            BRTK = TENKAN < KIJUN;
            BRTK.Name = "BRTK";
            // The average of TENKAN and KIJUN, taken from KIJUNPERIOD bars earlier, so each bar
            // shows the value from 26 bars back by default.
            SenkouA = REF((TENKAN + KIJUN) / 2d, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Range midpoint over twice KIJUNPERIOD (52 bars by default), shifted back the same
            // way as SenkouA.
            SenkouB = REF((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Lower and upper span; FILL2 and FILL3 compare the TENKAN and KIJUN pair against
            // them.
            MNsab = MIN(SenkouA, SenkouB);
            MNsab.Name = "MnSAB";
            MXsab = MAX(SenkouA, SenkouB);
            MXsab.Name = "MxSAB";
            BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // Shades only where even the lower of TENKAN and KIJUN is above the higher span; FILL3
            // shades where the upper of the two is below the lower span.
            FILL2 = FILLRGN(MNtk > MXsab, MNtk, MXsab);
            FILL2.SetAttrs("Brush#307FFF00");
            FILL3 = FILLRGN(MXtk < MNsab, MXtk, MNsab);
            FILL3.SetAttrs("Brush#30F4A460");
            // FILL4 and FILL5 pass the same two edges, so the condition alone decides which colour
            // fills the region between the spans.
            FILL4 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FILL4.SetAttrs("Brush#300000FF");
            FILL5 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FILL5.SetAttrs("Brush#30FF0000");
            // FILL6 and FILL7 shade between TENKAN and KIJUN, coloured by which one is higher.
            FILL6 = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN);
            FILL6.SetAttrs("Brush#3500FFFF");
            FILL7 = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN);
            FILL7.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // 3-bar typical-price average shifted one bar back; DD1 is the same series one more
            // bar back.
            DD = REF(MA((H + L + C) / 3d, 3d), 1d);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            DD1 = REF(DD, 1d);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // 15-bar counterpart of DD, shifted back one bar in the same way.
            WD = REF(MA((H + L + C) / 3d, 15d), 1d);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn form the band between DD and DD1 that mode 22 tests the close against.
            PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Shades between DD and DD1, coloured by whether DD is rising or falling against its
            // prior value.
            FILL8 = FILLRGN(DD > DD1, DD, DD1);
            FILL8.SetAttrs("Brush#5000FF00");
            FILL9 = FILLRGN(DD < DD1, DD, DD1);
            FILL9.SetAttrs("Brush#80008000");
            // Same typical price that MID, DD and WD compute inline, held once for the twenty CCI
            // flags.
            TYP = (HIGH + LOW + CLOSE) / 3d;
            TYP.Name = "TYP";
            // Each flag is a CCI over 5 to 100 bars in steps of 5, reduced to 1 when the CCI is at
            // least 0, else 0. While AVEDEV is positive, this amounts to TYP at or above its own
            // average. For example, TYP 101, average 100 and AVEDEV 2 give 1 / 0.03 = 33.3, so the
            // flag is 1.
            A1 = IF((TYP - MA(TYP, 5d)) / (0.015 * AVEDEV(TYP, 5d)) >= 0d, 1d, 0d);
            A1.Name = "A1";
            A2 = IF((TYP - MA(TYP, 10d)) / (0.015 * AVEDEV(TYP, 10d)) >= 0d, 1d, 0d);
            A2.Name = "A2";
            A3 = IF((TYP - MA(TYP, 15d)) / (0.015 * AVEDEV(TYP, 15d)) >= 0d, 1d, 0d);
            A3.Name = "A3";
            A4 = IF((TYP - MA(TYP, 20d)) / (0.015 * AVEDEV(TYP, 20d)) >= 0d, 1d, 0d);
            A4.Name = "A4";
            A5 = IF((TYP - MA(TYP, 25d)) / (0.015 * AVEDEV(TYP, 25d)) >= 0d, 1d, 0d);
            A5.Name = "A5";
            A6 = IF((TYP - MA(TYP, 30d)) / (0.015 * AVEDEV(TYP, 30d)) >= 0d, 1d, 0d);
            A6.Name = "A6";
            A7 = IF((TYP - MA(TYP, 35d)) / (0.015 * AVEDEV(TYP, 35d)) >= 0d, 1d, 0d);
            A7.Name = "A7";
            A8 = IF((TYP - MA(TYP, 40d)) / (0.015 * AVEDEV(TYP, 40d)) >= 0d, 1d, 0d);
            A8.Name = "A8";
            A9 = IF((TYP - MA(TYP, 45d)) / (0.015 * AVEDEV(TYP, 45d)) >= 0d, 1d, 0d);
            A9.Name = "A9";
            A10 = IF((TYP - MA(TYP, 50d)) / (0.015 * AVEDEV(TYP, 50d)) >= 0d, 1d, 0d);
            A10.Name = "A10";
            A11 = IF((TYP - MA(TYP, 55d)) / (0.015 * AVEDEV(TYP, 55d)) >= 0d, 1d, 0d);
            A11.Name = "A11";
            A12 = IF((TYP - MA(TYP, 60d)) / (0.015 * AVEDEV(TYP, 60d)) >= 0d, 1d, 0d);
            A12.Name = "A12";
            A13 = IF((TYP - MA(TYP, 65d)) / (0.015 * AVEDEV(TYP, 65d)) >= 0d, 1d, 0d);
            A13.Name = "A13";
            A14 = IF((TYP - MA(TYP, 70d)) / (0.015 * AVEDEV(TYP, 70d)) >= 0d, 1d, 0d);
            A14.Name = "A14";
            A15 = IF((TYP - MA(TYP, 75d)) / (0.015 * AVEDEV(TYP, 75d)) >= 0d, 1d, 0d);
            A15.Name = "A15";
            A16 = IF((TYP - MA(TYP, 80d)) / (0.015 * AVEDEV(TYP, 80d)) >= 0d, 1d, 0d);
            A16.Name = "A16";
            A17 = IF((TYP - MA(TYP, 85d)) / (0.015 * AVEDEV(TYP, 85d)) >= 0d, 1d, 0d);
            A17.Name = "A17";
            A18 = IF((TYP - MA(TYP, 90d)) / (0.015 * AVEDEV(TYP, 90d)) >= 0d, 1d, 0d);
            A18.Name = "A18";
            A19 = IF((TYP - MA(TYP, 95d)) / (0.015 * AVEDEV(TYP, 95d)) >= 0d, 1d, 0d);
            A19.Name = "A19";
            A20 = IF((TYP - MA(TYP, 100d)) / (0.015 * AVEDEV(TYP, 100d)) >= 0d, 1d, 0d);
            A20.Name = "A20";
            // Counts how many of the twenty periods read at or above zero, from 0 to 20. For
            // example, with A1 to A8 at 1 and the rest at 0 the total is 8.
            TOTAL = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("Width3,ColorBlack");
            TOTALA = MA(TOTAL, 5d);
            TOTALA.Name = "TotalA";
            TOTALA.SetAttrs("Width3,ColorRed");
            // CLOSEUP and CLOSEDN split bars on the prior close; an unchanged close counts as up,
            // so a bar can never be both.
            CLOSEUP = CLOSE >= REF(CLOSE, 1d);
            CLOSEUP.Name = "Closeup";
            CLOSEDN = CLOSE < REF(CLOSE, 1d);
            CLOSEDN.Name = "CloseDn";
            // DALDARA picks one colouring mode: 1 compares TOTAL with the prior bar, 2 to 21 test one
            // oscillator flag (DALDARA 2 uses A1, the 5-bar one, through DALDARA 21 using A20, the 100-bar
            // one). DALDARA 0 or any value above 23 colours no bars from these series.
            AA1 = IF(DALDARA == 1d & TOTAL < REF(TOTAL, 1d) & CLOSEUP, STOCK, IF(DALDARA == 2d & A1 == 0d & CLOSEUP, STOCK, IF(DALDARA == 3d & A2 == 0d & CLOSEUP, STOCK, IF(DALDARA == 4d & A3 == 0d & CLOSEUP, STOCK, IF(DALDARA == 5d & A4 == 0d & CLOSEUP, STOCK, IF(DALDARA == 6d & A5 == 0d & CLOSEUP, STOCK, IF(DALDARA == 7d & A6 == 0d & CLOSEUP, STOCK, IF(DALDARA == 8d & A7 == 0d & CLOSEUP, STOCK, IF(DALDARA == 9d & A8 == 0d & CLOSEUP, STOCK, IF(DALDARA == 10d & A9 == 0d & CLOSEUP, STOCK, IF(DALDARA == 11d & A10 == 0d & CLOSEUP, STOCK, IF(DALDARA == 12d & A11 == 0d & CLOSEUP, STOCK, IF(DALDARA == 13d & A12 == 0d & CLOSEUP, STOCK, IF(DALDARA == 14d & A13 == 0d & CLOSEUP, STOCK, IF(DALDARA == 15d & A14 == 0d & CLOSEUP, STOCK, IF(DALDARA == 16d & A15 == 0d & CLOSEUP, STOCK, IF(DALDARA == 17d & A16 == 0d & CLOSEUP, STOCK, IF(DALDARA == 18d & A17 == 0d & CLOSEUP, STOCK, IF(DALDARA == 19d & A18 == 0d & CLOSEUP, STOCK, IF(DALDARA == 20d & A19 == 0d & CLOSEUP, STOCK, IF(DALDARA == 21d & A20 == 0d & CLOSEUP, STOCK, double.NaN)))))))))))))))))))));
            // In AA1, the first true branch returns STOCK. DALDARA matches a single value, so at
            // most one branch can fire, and every other bar is NaN. For example, DALDARA 5 tests
            // A4, the 20-bar flag: A4 0 on an up close puts the bar in AA1.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same tests as AA1, but for down closes; these bars get a filled dark-red body
            // instead of a white one.
            AA2 = IF(DALDARA == 1d & TOTAL < REF(TOTAL, 1d) & CLOSEDN, STOCK, IF(DALDARA == 2d & A1 == 0d & CLOSEDN, STOCK, IF(DALDARA == 3d & A2 == 0d & CLOSEDN, STOCK, IF(DALDARA == 4d & A3 == 0d & CLOSEDN, STOCK, IF(DALDARA == 5d & A4 == 0d & CLOSEDN, STOCK, IF(DALDARA == 6d & A5 == 0d & CLOSEDN, STOCK, IF(DALDARA == 7d & A6 == 0d & CLOSEDN, STOCK, IF(DALDARA == 8d & A7 == 0d & CLOSEDN, STOCK, IF(DALDARA == 9d & A8 == 0d & CLOSEDN, STOCK, IF(DALDARA == 10d & A9 == 0d & CLOSEDN, STOCK, IF(DALDARA == 11d & A10 == 0d & CLOSEDN, STOCK, IF(DALDARA == 12d & A11 == 0d & CLOSEDN, STOCK, IF(DALDARA == 13d & A12 == 0d & CLOSEDN, STOCK, IF(DALDARA == 14d & A13 == 0d & CLOSEDN, STOCK, IF(DALDARA == 15d & A14 == 0d & CLOSEDN, STOCK, IF(DALDARA == 16d & A15 == 0d & CLOSEDN, STOCK, IF(DALDARA == 17d & A16 == 0d & CLOSEDN, STOCK, IF(DALDARA == 18d & A17 == 0d & CLOSEDN, STOCK, IF(DALDARA == 19d & A18 == 0d & CLOSEDN, STOCK, IF(DALDARA == 20d & A19 == 0d & CLOSEDN, STOCK, IF(DALDARA == 21d & A20 == 0d & CLOSEDN, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the opposite case: TOTAL not below the prior bar in mode 1, or flag
            // 1 in modes 2 to 21. For any mode from 1 to 21, each bar with a prior close therefore
            // lands in exactly one of AA1 to AA4.
            AA3 = IF(DALDARA == 1d & TOTAL >= REF(TOTAL, 1d) & CLOSEUP, STOCK, IF(DALDARA == 2d & A1 == 1d & CLOSEUP, STOCK, IF(DALDARA == 3d & A2 == 1d & CLOSEUP, STOCK, IF(DALDARA == 4d & A3 == 1d & CLOSEUP, STOCK, IF(DALDARA == 5d & A4 == 1d & CLOSEUP, STOCK, IF(DALDARA == 6d & A5 == 1d & CLOSEUP, STOCK, IF(DALDARA == 7d & A6 == 1d & CLOSEUP, STOCK, IF(DALDARA == 8d & A7 == 1d & CLOSEUP, STOCK, IF(DALDARA == 9d & A8 == 1d & CLOSEUP, STOCK, IF(DALDARA == 10d & A9 == 1d & CLOSEUP, STOCK, IF(DALDARA == 11d & A10 == 1d & CLOSEUP, STOCK, IF(DALDARA == 12d & A11 == 1d & CLOSEUP, STOCK, IF(DALDARA == 13d & A12 == 1d & CLOSEUP, STOCK, IF(DALDARA == 14d & A13 == 1d & CLOSEUP, STOCK, IF(DALDARA == 15d & A14 == 1d & CLOSEUP, STOCK, IF(DALDARA == 16d & A15 == 1d & CLOSEUP, STOCK, IF(DALDARA == 17d & A16 == 1d & CLOSEUP, STOCK, IF(DALDARA == 18d & A17 == 1d & CLOSEUP, STOCK, IF(DALDARA == 19d & A18 == 1d & CLOSEUP, STOCK, IF(DALDARA == 20d & A19 == 1d & CLOSEUP, STOCK, IF(DALDARA == 21d & A20 == 1d & CLOSEUP, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-close half of AA3, drawn with a filled blue body.
            AA4 = IF(DALDARA == 1d & TOTAL >= REF(TOTAL, 1d) & CLOSEDN, STOCK, IF(DALDARA == 2d & A1 == 1d & CLOSEDN, STOCK, IF(DALDARA == 3d & A2 == 1d & CLOSEDN, STOCK, IF(DALDARA == 4d & A3 == 1d & CLOSEDN, STOCK, IF(DALDARA == 5d & A4 == 1d & CLOSEDN, STOCK, IF(DALDARA == 6d & A5 == 1d & CLOSEDN, STOCK, IF(DALDARA == 7d & A6 == 1d & CLOSEDN, STOCK, IF(DALDARA == 8d & A7 == 1d & CLOSEDN, STOCK, IF(DALDARA == 9d & A8 == 1d & CLOSEDN, STOCK, IF(DALDARA == 10d & A9 == 1d & CLOSEDN, STOCK, IF(DALDARA == 11d & A10 == 1d & CLOSEDN, STOCK, IF(DALDARA == 12d & A11 == 1d & CLOSEDN, STOCK, IF(DALDARA == 13d & A12 == 1d & CLOSEDN, STOCK, IF(DALDARA == 14d & A13 == 1d & CLOSEDN, STOCK, IF(DALDARA == 15d & A14 == 1d & CLOSEDN, STOCK, IF(DALDARA == 16d & A15 == 1d & CLOSEDN, STOCK, IF(DALDARA == 17d & A16 == 1d & CLOSEDN, STOCK, IF(DALDARA == 18d & A17 == 1d & CLOSEDN, STOCK, IF(DALDARA == 19d & A18 == 1d & CLOSEDN, STOCK, IF(DALDARA == 20d & A19 == 1d & CLOSEDN, STOCK, IF(DALDARA == 21d & A20 == 1d & CLOSEDN, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Modes 22 and 23 classify the close against a band. Below the low edge and at or
            // above the high edge are tested with < and >=. The middle test uses >= and <, so a
            // close exactly equal to the low edge is gold.
            AA5 = IF(DALDARA == 22d & CLOSE < PLmn & CLOSEUP, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Mode 22: a close below PLmn is red, white-bodied when up (AA5) and filled when down
            // (AA6).
            AA6 = IF(DALDARA == 22d & CLOSE < PLmn & CLOSEDN, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // At or above PLmx is blue. For example, with DD 101 and DD1 99 the band is 99 to 101:
            // a close of 98 is red, 100 gold, and 101 blue.
            AA7 = IF(DALDARA == 22d & CLOSE >= PLmx & CLOSEUP, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA8 = IF(DALDARA == 22d & CLOSE >= PLmx & CLOSEDN, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Between the band edges is gold, split by close direction as in the other pairs.
            AA9 = IF(DALDARA == 22d & CLOSE >= PLmn & CLOSE < PLmx & CLOSEUP, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA10 = IF(DALDARA == 22d & CLOSE >= PLmn & CLOSE < PLmx & CLOSEDN, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 repeats the three-way split with MNtk and MXtk as the band edges.
            AA11 = IF(DALDARA == 23d & CLOSE < MNtk & CLOSEUP, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA12 = IF(DALDARA == 23d & CLOSE < MNtk & CLOSEDN, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // For example, with TENKAN 105 and KIJUN 100, a close of 99 is red, 102 gold, and 105
            // or more blue.
            AA13 = IF(DALDARA == 23d & CLOSE >= MXtk & CLOSEUP, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA14 = IF(DALDARA == 23d & CLOSE >= MXtk & CLOSEDN, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold middle of mode 23; when TENKAN equals KIJUN the middle is empty and bars are
            // only red or blue.
            AA15 = IF(DALDARA == 23d & CLOSE >= MNtk & CLOSE < MXtk & CLOSEUP, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA16 = IF(DALDARA == 23d & CLOSE >= MNtk & CLOSE < MXtk & CLOSEDN, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides value text for all sixteen colouring series, as was done for the lines and
            // bands above.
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
            // Only these series are handed back. MID, BASE, TR, TOTAL, the CCI flags and the band
            // helpers stay local to Run, so changing the output means editing this array.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, TENKAN, KIJUN, CHIKOU, SenkouA, SenkouB, FILL2, FILL3, FILL4, FILL5, FILL6, FILL7, DD, DD1, WD, FILL8, FILL9, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        public override string LongName
        {
            get
            {
                // Display name returned to the host.
                return "Clouds";
            }
        }

        public override string Description
        {
            get
            {
                // No description text is supplied.
                return "";
            }
        }
    }
}
