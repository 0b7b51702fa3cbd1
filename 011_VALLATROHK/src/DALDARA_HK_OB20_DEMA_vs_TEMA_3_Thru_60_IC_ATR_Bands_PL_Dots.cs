/*
 * Builds one chart overlay from price bars in a single pass of Run. It draws a slow base line with
 * eight ATR-scaled envelope bands, a set of Tenkan, Kijun, Chikou and two Senkou lines with shaded
 * fills, and a short typical-price pivot pair with its own fills. It also colours the bars
 * according to the DALDARA parameter. DALDARA values 1–21 colour by twenty EMA crossover flags or
 * their sum, 22 colours by the pivot range, and 23 colours by Tenkan and Kijun. Each series is a
 * whole FormulaData built from earlier ones, so statement order follows data dependencies. Only
 * the 41 series placed in the returned package leave the method.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class with no state beyond its parameter fields; everything drawn is recomputed
    /// inside Run from the data provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DEMA_vs_TEMA_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        #region Inputs and Outputs
        /// <summary>
        /// Parameter fields read by Run: BBN sets the typical-price averaging window, TENKANPERIOD
        /// and KIJUNPERIOD set the high/low windows and the Senkou/Chikou shift, CHIKOU_PLT
        /// switches the Chikou line, and DALDARA selects the bar-colouring mode.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;
        #endregion

        /// <summary>
        /// Registers the seven parameters by name with the base class; each call passes four
        /// further strings and a parameter type.
        /// </summary>
        public DALDARA_HK_OB20_DEMA_vs_TEMA_3_Thru_60_IC_ATR_Bands_PL_Dots() : base()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
            // DALDARA picks the colouring mode in Run: 1–21 feed the AA1–AA4 chains, 22 feeds
            // AA5–AA10, and 23 feeds AA11–AA16. Any other value leaves all sixteen AA series NaN
            // on every bar.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
        }

        /// <summary>
        /// Computes every series from the provider's bars and returns the drawable ones in a fixed
        /// order. Intermediate values such as MID, Base, TR, the EMA triples, the A flags and Total
        /// are not put in the package; they exist only to feed the returned series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, before any price series (H, L, C, OPEN, CLOSE, STOCK) is read in
            // this method.
            DataProvider = DP;

            // Typical price (H+L+C)/3 averaged over BBN bars, then taken from the previous bar so
            // the current bar never feeds its own value.
            FormulaData xMID = REF(MA((H + L + C) / 3, BBN), 1);
            xMID.Name = "MID";
            xMID.SetAttrs("Width3,ColorBlue");

            // The band centre is a further fixed 60-bar average of MID, so it lags MID, and all
            // nine band lines move with it.
            FormulaData xBase = MA(xMID, 60);
            xBase.Name = "Base";

            // Ten-bar ATR; the factor 1 leaves the values unchanged.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";

            // TR is a 60-bar average of the ATR, which gives the band width a slow-moving unit
            // shared by all eight offsets below.
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";

            // Each band is Base plus or minus TR times a fixed multiple. For example, with Base
            // 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4
            // mirror these below 100.
            FormulaData xUB4 = xBase + TR * 6.85;
            xUB4.Name = "UB4";
            xUB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(xUB4, false);

            FormulaData xUB3 = xBase + TR * 4.25;
            xUB3.Name = "UB3";
            xUB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(xUB3, false);

            FormulaData xUB2 = xBase + TR * 2.618;
            xUB2.Name = "UB2";
            xUB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(xUB2, false);

            FormulaData xUB1 = xBase + TR * 1.618;
            xUB1.Name = "UB1";
            xUB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(xUB1, false);

            FormulaData Cen = xBase.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);

            // Lower bands reuse the upper multiples with a minus sign, so each LBk sits exactly as
            // far below Base as UBk sits above.
            FormulaData xLB1 = xBase - TR * 1.618;
            xLB1.Name = "LB1";
            xLB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(xLB1, false);

            FormulaData xLB2 = xBase - TR * 2.618;
            xLB2.Name = "LB2";
            xLB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(xLB2, false);

            FormulaData xLB3 = xBase - TR * 4.25;
            xLB3.Name = "LB3";
            xLB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(xLB3, false);

            FormulaData xLB4 = xBase - TR * 6.85;
            xLB4.Name = "LB4";
            xLB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(xLB4, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. For example, a
            // 9-bar high of 110 and low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Same midpoint rule over the longer KIJUNPERIOD window; with the window 26 it spans
            // about three times the Tenkan window of 9.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // When CHIKOU_PLT is 0 the whole series is NaN. Otherwise the negative offset takes
            // the close from KIJUNPERIOD bars later, so each close appears KIJUNPERIOD bars to the
            // left.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK bound the Tenkan/Kijun pair on each bar; the fills below and the
            // DALDARA 23 colouring test the close against them.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";

            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // Average of Tenkan and Kijun shifted KIJUNPERIOD bars, so each bar shows the value
            // computed KIJUNPERIOD bars earlier. With 26, bar 100 shows the average from bar 74.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // High/low midpoint over twice the Kijun window (52 bars for 26), shifted by the same
            // KIJUNPERIOD as SenkouA so the two lines stay aligned.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the lower and upper edges of the Senkou area, used by the
            // above-cloud and below-cloud fills.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // Shades between MnTK and MxSAB only when the lower of Tenkan/Kijun is above the whole
            // Senkou area. xFILL13 is its mirror, for when the higher of the pair is below the
            // area.
            FormulaData xFILL9 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            xFILL9.SetAttrs("Brush#307FFF00");
            FormulaData xFILL13 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            xFILL13.SetAttrs("Brush#30F4A460");
            // xFILL11 and xFILL14 share the same two edges and have opposite strict conditions, so
            // on bars where SenkouA equals SenkouB neither shades.
            FormulaData xFILL11 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            xFILL11.SetAttrs("Brush#300000FF");
            FormulaData xFILL14 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            xFILL14.SetAttrs("Brush#30FF0000");
            // Same paired pattern for Tenkan against Kijun: one brush when Tenkan is higher, the
            // other when Kijun is higher, and none when they are equal.
            FormulaData xFILL8 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            xFILL8.SetAttrs("Brush#3500FFFF");
            FormulaData xFILL12 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            xFILL12.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average shifted one bar, and DD1 is DD one bar earlier.
            // PLmx and PLmn are their larger and smaller values, which form the pivot range used
            // by DALDARA 22.
            FormulaData xDD = REF(MA((H + L + C) / 3, 3), 1);
            xDD.Name = "DD";
            xDD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData xDD1 = REF(xDD, 1);
            xDD1.Name = "DD1";
            xDD1.SetAttrs("Width2,ColorDarkGreen");

            // WD follows the DD recipe with a 15-bar window; it is only drawn and takes no part in
            // the colouring.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // Example: DD 101 and DD1 99 give PLmx 101 and PLmn 99. A close of 98 is then red, 100
            // is gold, and 101 or more is blue.
            FormulaData PLmx = MAX(xDD, xDD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(xDD, xDD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(xDD, false);
            SETTEXTVISIBLE(xDD1, false);
            SETTEXTVISIBLE(WD, false);

            // Green shades between DD and DD1 while DD is rising over its previous value, and the
            // darker brush while it is falling. Equal values get no fill.
            FormulaData xFILL3 = FILLRGN((xDD > xDD1), xDD, xDD1);
            xFILL3.SetAttrs("Brush#5000FF00");
            FormulaData xFILL4 = FILLRGN((xDD < xDD1), xDD, xDD1);
            xFILL4.SetAttrs("Brush#80008000");

            // Each of the twenty groups (periods 3, 6, …, 60) smooths the open/close midpoint with
            // one, two and three chained EMAs of the same period. MA2 is the double-smoothed line
            // and MA3 the triple-smoothed one.
            FormulaData xMA1a = EMA((OPEN + CLOSE) / 2, 3);
            xMA1a.Name = "MA1a";
            FormulaData xMA2a = EMA(xMA1a, 3);
            xMA2a.Name = "MA2a";
            xMA2a.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3a = EMA(xMA2a, 3);
            xMA3a.Name = "MA3a";
            xMA3a.SetAttrs("Width2,ColorRed");

            FormulaData xMA1b = EMA((OPEN + CLOSE) / 2, 6);
            xMA1b.Name = "MA1b";
            FormulaData xMA2b = EMA(xMA1b, 6);
            xMA2b.Name = "MA2b";
            xMA2b.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3b = EMA(xMA2b, 6);
            xMA3b.Name = "MA3b";
            xMA3b.SetAttrs("Width2,ColorRed");

            FormulaData xMA1c = EMA((OPEN + CLOSE) / 2, 9);
            xMA1c.Name = "MA1c";
            FormulaData xMA2c = EMA(xMA1c, 9);
            xMA2c.Name = "MA2c";
            xMA2c.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3c = EMA(xMA2c, 9);
            xMA3c.Name = "MA3c";
            xMA3c.SetAttrs("Width2,ColorRed");

            FormulaData xMA1d = EMA((OPEN + CLOSE) / 2, 12);
            xMA1d.Name = "MA1d";
            FormulaData xMA2d = EMA(xMA1d, 12);
            xMA2d.Name = "MA2d";
            xMA2d.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3d = EMA(xMA2d, 12);
            xMA3d.Name = "MA3d";
            xMA3d.SetAttrs("Width2,ColorRed");

            FormulaData xMA1e = EMA((OPEN + CLOSE) / 2, 15);
            xMA1e.Name = "MA1e";
            FormulaData xMA2e = EMA(xMA1e, 15);
            xMA2e.Name = "MA2e";
            xMA2e.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3e = EMA(xMA2e, 15);
            xMA3e.Name = "MA3e";
            xMA3e.SetAttrs("Width2,ColorRed");

            FormulaData xMA1f = EMA((OPEN + CLOSE) / 2, 18);
            xMA1f.Name = "MA1f";
            FormulaData xMA2f = EMA(xMA1f, 18);
            xMA2f.Name = "MA2f";
            xMA2f.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3f = EMA(xMA2f, 18);
            xMA3f.Name = "MA3f";
            xMA3f.SetAttrs("Width2,ColorRed");

            FormulaData xMA1g = EMA((OPEN + CLOSE) / 2, 21);
            xMA1g.Name = "MA1g";
            FormulaData xMA2g = EMA(xMA1g, 21);
            xMA2g.Name = "MA2g";
            xMA2g.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3g = EMA(xMA2g, 21);
            xMA3g.Name = "MA3g";
            xMA3g.SetAttrs("Width2,ColorRed");

            FormulaData xMA1h = EMA((OPEN + CLOSE) / 2, 24);
            xMA1h.Name = "MA1h";
            FormulaData xMA2h = EMA(xMA1h, 24);
            xMA2h.Name = "MA2h";
            xMA2h.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3h = EMA(xMA2h, 24);
            xMA3h.Name = "MA3h";
            xMA3h.SetAttrs("Width2,ColorRed");

            FormulaData xMA1i = EMA((OPEN + CLOSE) / 2, 27);
            xMA1i.Name = "MA1i";
            FormulaData xMA2i = EMA(xMA1i, 27);
            xMA2i.Name = "MA2i";
            xMA2i.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3i = EMA(xMA2i, 27);
            xMA3i.Name = "MA3i";
            xMA3i.SetAttrs("Width2,ColorRed");

            FormulaData xMA1j = EMA((OPEN + CLOSE) / 2, 30);
            xMA1j.Name = "MA1j";
            FormulaData xMA2j = EMA(xMA1j, 30);
            xMA2j.Name = "MA2j";
            xMA2j.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3j = EMA(xMA2j, 30);
            xMA3j.Name = "MA3j";
            xMA3j.SetAttrs("Width2,ColorRed");

            FormulaData xMA1k = EMA((OPEN + CLOSE) / 2, 33);
            xMA1k.Name = "MA1k";
            FormulaData xMA2k = EMA(xMA1k, 33);
            xMA2k.Name = "MA2k";
            xMA2k.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3k = EMA(xMA2k, 33);
            xMA3k.Name = "MA3k";
            xMA3k.SetAttrs("Width2,ColorRed");

            FormulaData xMA1l = EMA((OPEN + CLOSE) / 2, 36);
            xMA1l.Name = "MA1l";
            FormulaData xMA2l = EMA(xMA1l, 36);
            xMA2l.Name = "MA2l";
            xMA2l.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3l = EMA(xMA2l, 36);
            xMA3l.Name = "MA3l";
            xMA3l.SetAttrs("Width2,ColorRed");

            FormulaData xMA1m = EMA((OPEN + CLOSE) / 2, 39);
            xMA1m.Name = "MA1m";
            FormulaData xMA2m = EMA(xMA1m, 39);
            xMA2m.Name = "MA2m";
            xMA2m.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3m = EMA(xMA2m, 39);
            xMA3m.Name = "MA3m";
            xMA3m.SetAttrs("Width2,ColorRed");

            FormulaData xMA1n = EMA((OPEN + CLOSE) / 2, 42);
            xMA1n.Name = "MA1n";
            FormulaData xMA2n = EMA(xMA1n, 42);
            xMA2n.Name = "MA2n";
            xMA2n.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3n = EMA(xMA2n, 42);
            xMA3n.Name = "MA3n";
            xMA3n.SetAttrs("Width2,ColorRed");

            FormulaData xMA1o = EMA((OPEN + CLOSE) / 2, 45);
            xMA1o.Name = "MA1o";
            FormulaData xMA2o = EMA(xMA1o, 45);
            xMA2o.Name = "MA2o";
            xMA2o.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3o = EMA(xMA2o, 45);
            xMA3o.Name = "MA3o";
            xMA3o.SetAttrs("Width2,ColorRed");

            FormulaData xMA1p = EMA((OPEN + CLOSE) / 2, 48);
            xMA1p.Name = "MA1p";
            FormulaData xMA2p = EMA(xMA1p, 48);
            xMA2p.Name = "MA2p";
            xMA2p.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3p = EMA(xMA2p, 48);
            xMA3p.Name = "MA3p";
            xMA3p.SetAttrs("Width2,ColorRed");

            FormulaData xMA1q = EMA((OPEN + CLOSE) / 2, 51);
            xMA1q.Name = "MA1q";
            FormulaData xMA2q = EMA(xMA1q, 51);
            xMA2q.Name = "MA2q";
            xMA2q.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3q = EMA(xMA2q, 51);
            xMA3q.Name = "MA3q";
            xMA3q.SetAttrs("Width2,ColorRed");

            FormulaData xMA1r = EMA((OPEN + CLOSE) / 2, 54);
            xMA1r.Name = "MA1r";
            FormulaData xMA2r = EMA(xMA1r, 54);
            xMA2r.Name = "MA2r";
            xMA2r.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3r = EMA(xMA2r, 54);
            xMA3r.Name = "MA3r";
            xMA3r.SetAttrs("Width2,ColorRed");

            FormulaData xMA1s = EMA((OPEN + CLOSE) / 2, 57);
            xMA1s.Name = "MA1s";
            FormulaData xMA2s = EMA(xMA1s, 57);
            xMA2s.Name = "MA2s";
            xMA2s.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3s = EMA(xMA2s, 57);
            xMA3s.Name = "MA3s";
            xMA3s.SetAttrs("Width2,ColorRed");

            FormulaData xMA1t = EMA((OPEN + CLOSE) / 2, 60);
            xMA1t.Name = "MA1t";
            FormulaData xMA2t = EMA(xMA1t, 60);
            xMA2t.Name = "MA2t";
            xMA2t.SetAttrs("Width2,ColorBlue");
            FormulaData xMA3t = EMA(xMA2t, 60);
            xMA3t.Name = "MA3t";
            xMA3t.SetAttrs("Width2,ColorRed");

            // A flag is 1 when MA2 is above MA3 for its period, tested as MA2/MA3 > 1. That
            // matches MA2 > MA3 only while MA3 is positive, which holds for positive prices.
            FormulaData A1 = IF((xMA2a / xMA3a > 1), 1, 0);
            A1.Name = "A1";

            FormulaData A2 = IF((xMA2b / xMA3b > 1), 1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF((xMA2c / xMA3c > 1), 1, 0);
            A3.Name = "A3";

            FormulaData A4 = IF((xMA2d / xMA3d > 1), 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF((xMA2e / xMA3e > 1), 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF((xMA2f / xMA3f > 1), 1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF((xMA2g / xMA3g > 1), 1, 0);
            A7.Name = "A7";

            FormulaData A8 = IF((xMA2h / xMA3h > 1), 1, 0);
            A8.Name = "A8";

            FormulaData A9 = IF((xMA2i / xMA3i > 1), 1, 0);
            A9.Name = "A9";

            // The letters run a through t, so A10 belongs to the period-30 group and in general Ak
            // uses period 3k.
            FormulaData A10 = IF((xMA2j / xMA3j > 1), 1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF((xMA2k / xMA3k > 1), 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF((xMA2l / xMA3l > 1), 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF((xMA2m / xMA3m > 1), 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF((xMA2n / xMA3n > 1), 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF((xMA2o / xMA3o > 1), 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF((xMA2p / xMA3p > 1), 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF((xMA2q / xMA3q > 1), 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF((xMA2r / xMA3r > 1), 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF((xMA2s / xMA3s > 1), 1, 0);
            A19.Name = "A19";

            FormulaData A20 = IF((xMA2t / xMA3t > 1), 1, 0);
            A20.Name = "A20";

            // Total counts how many of the twenty period pairs (3, 6, …, 60) are in the "above"
            // state, so it ranges from 0 to 20. DALDARA 1 reacts to its bar-to-bar change, not its
            // level.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 +
                                A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Five-bar average of Total; it is computed and named but not put in the returned
            // package.
            FormulaData xTotalA = MA(Total, 5);
            xTotalA.Name = "TotalA";
            xTotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn split bars on the previous close. An unchanged close counts as
            // up, so once a prior bar exists exactly one of the two holds.
            FormulaData xClose = CLOSE >= REF(CLOSE, 1);
            xClose.Name = "Closeup";

            FormulaData xCloseD = CLOSE < REF(CLOSE, 1);
            xCloseD.Name = "CloseDn";

            // Only one of the four AA1–AA4 series can be non-NaN on a bar, because each requires
            // the same DALDARA value and they split on up or down close and on below or at/above the
            // prior Total. AA1 and AA2 cover the "falling" side: Total dropped from the previous
            // bar (DALDARA 1), or the chosen A flag is 0 (DALDARA 2–21). DALDARA 2 tests A1, so DALDARA n maps to
            // A(n-1). Any DALDARA outside 1–21 leaves the whole chain NaN, so no bar is painted here.
            FormulaData xAA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & xClose, STOCK, 
                IF((DALDARA == 2) & A1 == 0 & xClose, STOCK,
                IF((DALDARA == 3) & A2 == 0 & xClose, STOCK,
                IF((DALDARA == 4) & A3 == 0 & xClose, STOCK,
                IF((DALDARA == 5) & A4 == 0 & xClose, STOCK,
                IF((DALDARA == 6) & A5 == 0 & xClose, STOCK,
                IF((DALDARA == 7) & A6 == 0 & xClose, STOCK,
                IF((DALDARA == 8) & A7 == 0 & xClose, STOCK,
                IF((DALDARA == 9) & A8 == 0 & xClose, STOCK,
                IF((DALDARA == 10) & A9 == 0 & xClose, STOCK,
                IF((DALDARA == 11) & A10 == 0 & xClose, STOCK,
                IF((DALDARA == 12) & A11 == 0 & xClose, STOCK,
                IF((DALDARA == 13) & A12 == 0 & xClose, STOCK,
                IF((DALDARA == 14) & A13 == 0 & xClose, STOCK,
                IF((DALDARA == 15) & A14 == 0 & xClose, STOCK,
                IF((DALDARA == 16) & A15 == 0 & xClose, STOCK,
                IF((DALDARA == 17) & A16 == 0 & xClose, STOCK,
                IF((DALDARA == 18) & A17 == 0 & xClose, STOCK,
                IF((DALDARA == 19) & A18 == 0 & xClose, STOCK,
                IF((DALDARA == 20) & A19 == 0 & xClose, STOCK,
                IF((DALDARA == 21) & A20 == 0 & xClose, STOCK, double.NaN)))))))))))))))))))));
            // AA1 and AA3 share a white brush, and AA2 and AA4 fill with their outline colour.
            // Brush fill therefore marks the close direction, and outline colour marks the falling
            // (dark red) or rising (blue) state.
            xAA1.Name = "AA1";
            xAA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same chain as AA1 but gated on a lower close, so AA1 and AA2 never both paint a bar.
            // Keep the DALDARA-to-flag mapping identical to AA1, AA3 and AA4, or the colours stop
            // partitioning the bars.
            FormulaData xAA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & xCloseD, STOCK,
                IF((DALDARA == 2) & A1 == 0 & xCloseD, STOCK,
                IF((DALDARA == 3) & A2 == 0 & xCloseD, STOCK,
                IF((DALDARA == 4) & A3 == 0 & xCloseD, STOCK,
                IF((DALDARA == 5) & A4 == 0 & xCloseD, STOCK,
                IF((DALDARA == 6) & A5 == 0 & xCloseD, STOCK,
                IF((DALDARA == 7) & A6 == 0 & xCloseD, STOCK,
                IF((DALDARA == 8) & A7 == 0 & xCloseD, STOCK,
                IF((DALDARA == 9) & A8 == 0 & xCloseD, STOCK,
                IF((DALDARA == 10) & A9 == 0 & xCloseD, STOCK,
                IF((DALDARA == 11) & A10 == 0 & xCloseD, STOCK,
                IF((DALDARA == 12) & A11 == 0 & xCloseD, STOCK,
                IF((DALDARA == 13) & A12 == 0 & xCloseD, STOCK,
                IF((DALDARA == 14) & A13 == 0 & xCloseD, STOCK,
                IF((DALDARA == 15) & A14 == 0 & xCloseD, STOCK,
                IF((DALDARA == 16) & A15 == 0 & xCloseD, STOCK,
                IF((DALDARA == 17) & A16 == 0 & xCloseD, STOCK,
                IF((DALDARA == 18) & A17 == 0 & xCloseD, STOCK,
                IF((DALDARA == 19) & A18 == 0 & xCloseD, STOCK,
                IF((DALDARA == 20) & A19 == 0 & xCloseD, STOCK,
                IF((DALDARA == 21) & A20 == 0 & xCloseD, STOCK, double.NaN)))))))))))))))))))));
            xAA2.Name = "AA2";
            xAA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // This is the complement of AA1 for a higher or equal close. It uses Total >=
            // REF(Total, 1) and A == 1, so with AA1 every bar is covered once when DALDARA is 1–21.
            // The exception is the first bar, where the REF values are NaN and no comparison
            // holds.
            FormulaData xAA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & xClose, STOCK,
                IF((DALDARA == 2) & A1 == 1 & xClose, STOCK,
                IF((DALDARA == 3) & A2 == 1 & xClose, STOCK,
                IF((DALDARA == 4) & A3 == 1 & xClose, STOCK,
                IF((DALDARA == 5) & A4 == 1 & xClose, STOCK,
                IF((DALDARA == 6) & A5 == 1 & xClose, STOCK,
                IF((DALDARA == 7) & A6 == 1 & xClose, STOCK,
                IF((DALDARA == 8) & A7 == 1 & xClose, STOCK,
                IF((DALDARA == 9) & A8 == 1 & xClose, STOCK,
                IF((DALDARA == 10) & A9 == 1 & xClose, STOCK,
                IF((DALDARA == 11) & A10 == 1 & xClose, STOCK,
                IF((DALDARA == 12) & A11 == 1 & xClose, STOCK,
                IF((DALDARA == 13) & A12 == 1 & xClose, STOCK,
                IF((DALDARA == 14) & A13 == 1 & xClose, STOCK,
                IF((DALDARA == 15) & A14 == 1 & xClose, STOCK,
                IF((DALDARA == 16) & A15 == 1 & xClose, STOCK,
                IF((DALDARA == 17) & A16 == 1 & xClose, STOCK,
                IF((DALDARA == 18) & A17 == 1 & xClose, STOCK,
                IF((DALDARA == 19) & A18 == 1 & xClose, STOCK,
                IF((DALDARA == 20) & A19 == 1 & xClose, STOCK,
                IF((DALDARA == 21) & A20 == 1 & xClose, STOCK, double.NaN)))))))))))))))))))));
            xAA3.Name = "AA3";
            xAA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Complement of AA3 for a lower close, so with AA1–AA3 the four series split the bars
            // by flag or Total state and by close direction.
            FormulaData xAA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & xCloseD, STOCK,
                IF((DALDARA == 2) & A1 == 1 & xCloseD, STOCK,
                IF((DALDARA == 3) & A2 == 1 & xCloseD, STOCK,
                IF((DALDARA == 4) & A3 == 1 & xCloseD, STOCK,
                IF((DALDARA == 5) & A4 == 1 & xCloseD, STOCK,
                IF((DALDARA == 6) & A5 == 1 & xCloseD, STOCK,
                IF((DALDARA == 7) & A6 == 1 & xCloseD, STOCK,
                IF((DALDARA == 8) & A7 == 1 & xCloseD, STOCK,
                IF((DALDARA == 9) & A8 == 1 & xCloseD, STOCK,
                IF((DALDARA == 10) & A9 == 1 & xCloseD, STOCK,
                IF((DALDARA == 11) & A10 == 1 & xCloseD, STOCK,
                IF((DALDARA == 12) & A11 == 1 & xCloseD, STOCK,
                IF((DALDARA == 13) & A12 == 1 & xCloseD, STOCK,
                IF((DALDARA == 14) & A13 == 1 & xCloseD, STOCK,
                IF((DALDARA == 15) & A14 == 1 & xCloseD, STOCK,
                IF((DALDARA == 16) & A15 == 1 & xCloseD, STOCK,
                IF((DALDARA == 17) & A16 == 1 & xCloseD, STOCK,
                IF((DALDARA == 18) & A17 == 1 & xCloseD, STOCK,
                IF((DALDARA == 19) & A18 == 1 & xCloseD, STOCK,
                IF((DALDARA == 20) & A19 == 1 & xCloseD, STOCK,
                IF((DALDARA == 21) & A20 == 1 & xCloseD, STOCK, double.NaN)))))))))))))))))))));
            xAA4.Name = "AA4";
            xAA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours against the pivot range PLmn..PLmx. A close exactly on PLmn,
            // below PLmx, is gold. A close equal to PLmx falls into AA7/AA8.
            FormulaData xAA5 = IF((DALDARA == 22) & CLOSE < PLmn & xClose, STOCK, double.NaN);
            xAA5.Name = "AA5";
            xAA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData xAA6 = IF((DALDARA == 22) & CLOSE < PLmn & xCloseD, STOCK, double.NaN);
            xAA6.Name = "AA6";
            xAA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData xAA7 = IF((DALDARA == 22) & CLOSE >= PLmx & xClose, STOCK, double.NaN);
            xAA7.Name = "AA7";
            xAA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData xAA8 = IF((DALDARA == 22) & CLOSE >= PLmx & xCloseD, STOCK, double.NaN);
            xAA8.Name = "AA8";
            xAA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When DD equals DD1 the two bounds coincide and no close satisfies both tests, so AA9
            // and AA10 stay NaN on that bar.
            FormulaData xAA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & xClose, STOCK, double.NaN);
            xAA9.Name = "AA9";
            xAA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData xAA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & xCloseD, STOCK, double.NaN);
            xAA10.Name = "AA10";
            xAA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // A close exactly on MnTK, below MxTK, is gold. When Tenkan equals Kijun, MnTK equals MxTK,
            // so the middle gold band is empty.
            FormulaData xAA11 = IF((DALDARA == 23) & CLOSE < MnTK & xClose, STOCK, double.NaN);
            xAA11.Name = "AA11";
            xAA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData xAA12 = IF((DALDARA == 23) & CLOSE < MnTK & xCloseD, STOCK, double.NaN);
            xAA12.Name = "AA12";
            xAA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData xAA13 = IF((DALDARA == 23) & CLOSE >= MxTK & xClose, STOCK, double.NaN);
            xAA13.Name = "AA13";
            xAA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData xAA14 = IF((DALDARA == 23) & CLOSE >= MxTK & xCloseD, STOCK, double.NaN);
            xAA14.Name = "AA14";
            xAA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Gold covers closes from MnTK up to but not including MxTK, so a close equal to MxTK
            // goes to AA13 or AA14 instead.
            FormulaData xAA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & xClose, STOCK, double.NaN);
            xAA15.Name = "AA15";
            xAA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData xAA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & xCloseD, STOCK, double.NaN);
            xAA16.Name = "AA16";
            xAA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(xAA1, false);
            SETTEXTVISIBLE(xAA2, false);
            SETTEXTVISIBLE(xAA3, false);
            SETTEXTVISIBLE(xAA4, false);
            SETTEXTVISIBLE(xAA5, false);
            SETTEXTVISIBLE(xAA6, false);
            SETTEXTVISIBLE(xAA7, false);
            SETTEXTVISIBLE(xAA8, false);
            SETTEXTVISIBLE(xAA9, false);
            SETTEXTVISIBLE(xAA10, false);
            SETTEXTVISIBLE(xAA11, false);
            SETTEXTVISIBLE(xAA12, false);
            SETTEXTVISIBLE(xAA13, false);
            SETTEXTVISIBLE(xAA14, false);
            SETTEXTVISIBLE(xAA15, false);
            SETTEXTVISIBLE(xAA16, false);

            // Array order is the output order of the package: nine bands, five Ichimoku lines, six
            // cloud fills, DD, DD1 and WD, two DD fills, then AA1 to AA16, for 41 series in all.
            return new FormulaPackage(new FormulaData[] { xUB4, xUB3, xUB2, xUB1, Cen, xLB1, xLB2, xLB3, xLB4, 
                Tenkan, Kijun, Chikou, SenkouA, SenkouB, xFILL9, xFILL13, xFILL11, 
                xFILL14, xFILL8, xFILL12, xDD, xDD1, WD, xFILL3, xFILL4, 
                xAA1, xAA2, xAA3, xAA4, xAA5, xAA6, xAA7, xAA8, xAA9, xAA10, xAA11, 
                xAA12, xAA13, xAA14, xAA15, xAA16 }, "");
        }

        /// <summary>
        /// Fixed name string, independent of any parameter value.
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
