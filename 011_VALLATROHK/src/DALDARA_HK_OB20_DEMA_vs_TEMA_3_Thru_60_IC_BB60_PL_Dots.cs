/*
 * Builds a chart overlay from price bars: a moving-average band with standard-deviation offsets,
 * Tenkan, Kijun and Senkou midpoint lines with shaded regions between them, a short pivot pair,
 * and sixteen bar-colouring series. The constructor registers seven numeric inputs, and Run reads
 * seven public fields named after them, computes every series in one pass and returns the plotted
 * ones in a single FormulaPackage. Twenty chains of triple EMAs, with periods 3 to 60, each cast a
 * 0/1 vote that the colouring modes read either one at a time or as a total. The DALDARA input
 * picks the single colouring rule in force, and every colouring series belonging to another mode
 * is NaN on every bar.
 */
namespace VALLATRO.HK
{
    using System.Drawing;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;


    /// <summary>
    /// Formula class with no state between calls besides its input fields. All work happens in Run,
    /// and the constructor only declares the inputs.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DEMA_vs_TEMA_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// The seven fields below hold the input values. Nothing in this class assigns them, and
        /// only Run reads them. BBN sets the band window, P1 and P2 the inner and outer band
        /// multipliers, and the Tenkan and Kijun periods the midpoint windows and the Senkou shift.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;
        /// <summary>
        /// Registers the inputs in the same order as the fields. No series are computed here.
        /// </summary>
        public DALDARA_HK_OB20_DEMA_vs_TEMA_3_Thru_60_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Input);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Input);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Input);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Input);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Input);
            // Chikou_Plt acts as a switch. Run tests it only for equality with 0, so any nonzero
            // value turns the Chikou line on.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Input);
            // DALDARA chooses the bar-colouring mode. 1 uses the change in the vote count, 2 to 21 use
            // a single period pair, 22 uses the short pivot band, and 23 uses the Tenkan/Kijun
            // band. 0 matches no branch, so no bars are coloured.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Input);
        }
        /// <summary>
        /// Computes every series from the bar data in a fixed order. The order matters because
        /// later series are built from earlier ones: the bands come first, then the midpoint lines
        /// and fills, then the pivot pair, then the EMA votes, and the colouring series come last.
        /// Only the series listed in the final package are drawn. Intermediates such as BL, BR, C1,
        /// C2, the votes and Total exist only to feed the colouring tests.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series such as H, L, C, OPEN or CLOSE is read, so the formula
            // functions work on this call's bars.
            this.DataProvider = DP;
            // var
            FormulaData MID;
            FormulaData HL;
            FormulaData LL;
            FormulaData HL2;
            FormulaData LL2;
            FormulaData Tenkan;
            FormulaData Kijun;
            FormulaData Chikou;
            FormulaData SenkouA;
            FormulaData SenkouB;
            FormulaData BL;
            FormulaData BR;
            FormulaData S01;
            FormulaData S02;
            FormulaData S03;
            FormulaData S04;
            FormulaData S11;
            FormulaData S22;
            FormulaData S31;
            FormulaData S32;
            FormulaData S41;
            FormulaData S42;
            FormulaData DD;
            FormulaData DD1;
            FormulaData WD;
            FormulaData C1;
            FormulaData C2;
            FormulaData MA1a;
            FormulaData MA2a;
            FormulaData MA3a;
            FormulaData MA1b;
            FormulaData MA2b;
            FormulaData MA3b;
            FormulaData MA1c;
            FormulaData MA2c;
            FormulaData MA3c;
            FormulaData MA1d;
            FormulaData MA2d;
            FormulaData MA3d;
            FormulaData MA1e;
            FormulaData MA2e;
            FormulaData MA3e;
            FormulaData MA1f;
            FormulaData MA2f;
            FormulaData MA3f;
            FormulaData MA1g;
            FormulaData MA2g;
            FormulaData MA3g;
            FormulaData MA1h;
            FormulaData MA2h;
            FormulaData MA3h;
            FormulaData MA1i;
            FormulaData MA2i;
            FormulaData MA3i;
            FormulaData MA1j;
            FormulaData MA2j;
            FormulaData MA3j;
            FormulaData MA1k;
            FormulaData MA2k;
            FormulaData MA3k;
            FormulaData MA1l;
            FormulaData MA2l;
            FormulaData MA3l;
            FormulaData MA1m;
            FormulaData MA2m;
            FormulaData MA3m;
            FormulaData MA1n;
            FormulaData MA2n;
            FormulaData MA3n;
            FormulaData MA1o;
            FormulaData MA2o;
            FormulaData MA3o;
            FormulaData MA1p;
            FormulaData MA2p;
            FormulaData MA3p;
            FormulaData MA1q;
            FormulaData MA2q;
            FormulaData MA3q;
            FormulaData MA1r;
            FormulaData MA2r;
            FormulaData MA3r;
            FormulaData MA1s;
            FormulaData MA2s;
            FormulaData MA3s;
            FormulaData MA1t;
            FormulaData MA2t;
            FormulaData MA3t;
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
            FormulaData Total;
            FormulaData TotalA;
            FormulaData Closeup;
            FormulaData CloseDn;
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
            // Centre line: the BBN-bar average of the typical price (H+L+C)/3, shifted back one
            // bar so the current bar does not feed its own band.
            MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Both band pairs share MID and the same BBN-bar population standard deviation of the
            // close, and only the multiplier differs. Example: MID 100 and STDP 2 give HL 102 and
            // LL 98 with P1 = 1, and HL2 104 and LL2 96 with P2 = 2.
            HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and the lowest low over the Tenkan window. Example: a
            // high of 110 and a low of 100 give 105. Kijun below uses the same rule over the Kijun
            // window.
            Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // With Chikou_Plt at 0 the whole line is NaN and draws nothing. Otherwise it is the
            // close shifted by a negative Kijun period, the opposite direction from the positive
            // lags used elsewhere.
            Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -(KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // BL and BR are the lower and upper of Tenkan and Kijun on each bar. They form the
            // envelope that mode 23 and the S03/S04 fills test against. They are named but not
            // returned.
            BL = MIN(Tenkan, Kijun);
            BL.Name = "MnTK";
            BR = MAX(Tenkan, Kijun);
            BR.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // The average of Tenkan and Kijun, lagged by the Kijun period.
            SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Uses a window twice the Kijun period, so the default of 26 gives a 52-bar high/low
            // midpoint, then applies the same Kijun-period lag as SenkouA.
            SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // S01 and S02 are the lower and upper of the two Senkou lines. They serve only as
            // bounds for the S03 and S04 fills.
            S01 = MIN(SenkouA, SenkouB);
            S01.Name = "MnSAB";
            S02 = MAX(SenkouA, SenkouB);
            S02.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            // Shades only where the whole Tenkan/Kijun envelope sits above the whole Senkou
            // envelope, that is where the lower line BL beats the upper line S02. S04 is the
            // mirror case, with BR below S01. Where the envelopes overlap, neither fill draws.
            S03 = FILLRGN((BL > S02), BL, S02);
            S03.SetAttrs("Brush#307FFF00");
            S04 = FILLRGN((BR < S01), BR, S01);
            S04.SetAttrs("Brush#30F4A460");
            // S11 and S22 shade between the two Senkou lines, one for each ordering. On bars where
            // the lines are equal, both conditions are false and nothing is shaded.
            S11 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            S11.SetAttrs("Brush#300000FF");
            S22 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            S22.SetAttrs("Brush#30FF0000");
            // Same scheme as S11 and S22, applied to Tenkan against Kijun.
            S31 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            S31.SetAttrs("Brush#3500FFFF");
            S32 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            S32.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // DD is the three-bar average of the typical price, lagged one bar. DD1 lags it once
            // more, so the pair compares two consecutive values of the same short average.
            DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar counterpart of DD. It is plotted but no colouring test reads it.
            WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // C1 and C2 are the upper and lower of DD and DD1 and bound the mode 22 zones.
            // Example: DD 101 and DD1 99 give C1 101 and C2 99. A close of 98 is red, 99 or 100 is
            // gold, and 101 or more is blue.
            C1 = MAX(DD, DD1);
            C1.Name = "PLmx";
            C2 = MIN(DD, DD1);
            C2.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // S41 shades where DD is rising over DD1 and S42 where it is falling. On bars where
            // they are equal, neither draws.
            S41 = FILLRGN((DD > DD1), DD, DD1);
            S41.SetAttrs("Brush#5000FF00");
            S42 = FILLRGN((DD < DD1), DD, DD1);
            S42.SetAttrs("Brush#80008000");
            // Each lettered chain smooths the open/close midpoint three times with one period, so
            // MAn feeds MA(n+1). Letters a to t run from period 3 to 60 in steps of 3. Only the
            // second and third stages feed the votes. None of the chain lines are in the returned
            // package, so their attributes do not show on the chart.
            MA1a = EMA((OPEN + CLOSE) / 2, 3);
            MA1a.Name = "MA1a";
            MA2a = EMA(MA1a, 3);
            MA2a.Name = "MA2a";
            MA2a.SetAttrs("Width2,ColorBlue");
            MA3a = EMA(MA2a, 3);
            MA3a.Name = "MA3a";
            MA3a.SetAttrs("Width2,ColorRed");
            MA1b = EMA((OPEN + CLOSE) / 2, 6);
            MA1b.Name = "MA1b";
            MA2b = EMA(MA1b, 6);
            MA2b.Name = "MA2b";
            MA2b.SetAttrs("Width2,ColorBlue");
            MA3b = EMA(MA2b, 6);
            MA3b.Name = "MA3b";
            MA3b.SetAttrs("Width2,ColorRed");
            MA1c = EMA((OPEN + CLOSE) / 2, 9);
            MA1c.Name = "MA1c";
            MA2c = EMA(MA1c, 9);
            MA2c.Name = "MA2c";
            MA2c.SetAttrs("Width2,ColorBlue");
            MA3c = EMA(MA2c, 9);
            MA3c.Name = "MA3c";
            MA3c.SetAttrs("Width2,ColorRed");
            MA1d = EMA((OPEN + CLOSE) / 2, 12);
            MA1d.Name = "MA1d";
            MA2d = EMA(MA1d, 12);
            MA2d.Name = "MA2d";
            MA2d.SetAttrs("Width2,ColorBlue");
            MA3d = EMA(MA2d, 12);
            MA3d.Name = "MA3d";
            MA3d.SetAttrs("Width2,ColorRed");
            MA1e = EMA((OPEN + CLOSE) / 2, 15);
            MA1e.Name = "MA1e";
            MA2e = EMA(MA1e, 15);
            MA2e.Name = "MA2e";
            MA2e.SetAttrs("Width2,ColorBlue");
            MA3e = EMA(MA2e, 15);
            MA3e.Name = "MA3e";
            MA3e.SetAttrs("Width2,ColorRed");
            MA1f = EMA((OPEN + CLOSE) / 2, 18);
            MA1f.Name = "MA1f";
            MA2f = EMA(MA1f, 18);
            MA2f.Name = "MA2f";
            MA2f.SetAttrs("Width2,ColorBlue");
            MA3f = EMA(MA2f, 18);
            MA3f.Name = "MA3f";
            MA3f.SetAttrs("Width2,ColorRed");
            MA1g = EMA((OPEN + CLOSE) / 2, 21);
            MA1g.Name = "MA1g";
            MA2g = EMA(MA1g, 21);
            MA2g.Name = "MA2g";
            MA2g.SetAttrs("Width2,ColorBlue");
            MA3g = EMA(MA2g, 21);
            MA3g.Name = "MA3g";
            MA3g.SetAttrs("Width2,ColorRed");
            MA1h = EMA((OPEN + CLOSE) / 2, 24);
            MA1h.Name = "MA1h";
            MA2h = EMA(MA1h, 24);
            MA2h.Name = "MA2h";
            MA2h.SetAttrs("Width2,ColorBlue");
            MA3h = EMA(MA2h, 24);
            MA3h.Name = "MA3h";
            MA3h.SetAttrs("Width2,ColorRed");
            MA1i = EMA((OPEN + CLOSE) / 2, 27);
            MA1i.Name = "MA1i";
            MA2i = EMA(MA1i, 27);
            MA2i.Name = "MA2i";
            MA2i.SetAttrs("Width2,ColorBlue");
            MA3i = EMA(MA2i, 27);
            MA3i.Name = "MA3i";
            MA3i.SetAttrs("Width2,ColorRed");
            MA1j = EMA((OPEN + CLOSE) / 2, 30);
            MA1j.Name = "MA1j";
            MA2j = EMA(MA1j, 30);
            MA2j.Name = "MA2j";
            MA2j.SetAttrs("Width2,ColorBlue");
            MA3j = EMA(MA2j, 30);
            MA3j.Name = "MA3j";
            MA3j.SetAttrs("Width2,ColorRed");
            MA1k = EMA((OPEN + CLOSE) / 2, 33);
            MA1k.Name = "MA1k";
            MA2k = EMA(MA1k, 33);
            MA2k.Name = "MA2k";
            MA2k.SetAttrs("Width2,ColorBlue");
            MA3k = EMA(MA2k, 33);
            MA3k.Name = "MA3k";
            MA3k.SetAttrs("Width2,ColorRed");
            MA1l = EMA((OPEN + CLOSE) / 2, 36);
            MA1l.Name = "MA1l";
            MA2l = EMA(MA1l, 36);
            MA2l.Name = "MA2l";
            MA2l.SetAttrs("Width2,ColorBlue");
            MA3l = EMA(MA2l, 36);
            MA3l.Name = "MA3l";
            MA3l.SetAttrs("Width2,ColorRed");
            MA1m = EMA((OPEN + CLOSE) / 2, 39);
            MA1m.Name = "MA1m";
            MA2m = EMA(MA1m, 39);
            MA2m.Name = "MA2m";
            MA2m.SetAttrs("Width2,ColorBlue");
            MA3m = EMA(MA2m, 39);
            MA3m.Name = "MA3m";
            MA3m.SetAttrs("Width2,ColorRed");
            MA1n = EMA((OPEN + CLOSE) / 2, 42);
            MA1n.Name = "MA1n";
            MA2n = EMA(MA1n, 42);
            MA2n.Name = "MA2n";
            MA2n.SetAttrs("Width2,ColorBlue");
            MA3n = EMA(MA2n, 42);
            MA3n.Name = "MA3n";
            MA3n.SetAttrs("Width2,ColorRed");
            MA1o = EMA((OPEN + CLOSE) / 2, 45);
            MA1o.Name = "MA1o";
            MA2o = EMA(MA1o, 45);
            MA2o.Name = "MA2o";
            MA2o.SetAttrs("Width2,ColorBlue");
            MA3o = EMA(MA2o, 45);
            MA3o.Name = "MA3o";
            MA3o.SetAttrs("Width2,ColorRed");
            MA1p = EMA((OPEN + CLOSE) / 2, 48);
            MA1p.Name = "MA1p";
            MA2p = EMA(MA1p, 48);
            MA2p.Name = "MA2p";
            MA2p.SetAttrs("Width2,ColorBlue");
            MA3p = EMA(MA2p, 48);
            MA3p.Name = "MA3p";
            MA3p.SetAttrs("Width2,ColorRed");
            MA1q = EMA((OPEN + CLOSE) / 2, 51);
            MA1q.Name = "MA1q";
            MA2q = EMA(MA1q, 51);
            MA2q.Name = "MA2q";
            MA2q.SetAttrs("Width2,ColorBlue");
            MA3q = EMA(MA2q, 51);
            MA3q.Name = "MA3q";
            MA3q.SetAttrs("Width2,ColorRed");
            MA1r = EMA((OPEN + CLOSE) / 2, 54);
            MA1r.Name = "MA1r";
            MA2r = EMA(MA1r, 54);
            MA2r.Name = "MA2r";
            MA2r.SetAttrs("Width2,ColorBlue");
            MA3r = EMA(MA2r, 54);
            MA3r.Name = "MA3r";
            MA3r.SetAttrs("Width2,ColorRed");
            MA1s = EMA((OPEN + CLOSE) / 2, 57);
            MA1s.Name = "MA1s";
            MA2s = EMA(MA1s, 57);
            MA2s.Name = "MA2s";
            MA2s.SetAttrs("Width2,ColorBlue");
            MA3s = EMA(MA2s, 57);
            MA3s.Name = "MA3s";
            MA3s.SetAttrs("Width2,ColorRed");
            MA1t = EMA((OPEN + CLOSE) / 2, 60);
            MA1t.Name = "MA1t";
            MA2t = EMA(MA1t, 60);
            MA2t.Name = "MA2t";
            MA2t.SetAttrs("Width2,ColorBlue");
            MA3t = EMA(MA2t, 60);
            MA3t.Name = "MA3t";
            MA3t.SetAttrs("Width2,ColorRed");
            // Each vote is 1 when the second-stage EMA over the third-stage EMA exceeds 1, which
            // for positive prices means the second stage is strictly above the third. Example:
            // 101/100 = 1.01 gives 1, and exactly equal values give 0. A20 uses the period-60
            // chain.
            A1 = IF(MA2a / MA3a > 1, 1, 0);
            A1.Name = "A1";
            A2 = IF(MA2b / MA3b > 1, 1, 0);
            A2.Name = "A2";
            A3 = IF(MA2c / MA3c > 1, 1, 0);
            A3.Name = "A3";
            A4 = IF(MA2d / MA3d > 1, 1, 0);
            A4.Name = "A4";
            A5 = IF(MA2e / MA3e > 1, 1, 0);
            A5.Name = "A5";
            A6 = IF(MA2f / MA3f > 1, 1, 0);
            A6.Name = "A6";
            A7 = IF(MA2g / MA3g > 1, 1, 0);
            A7.Name = "A7";
            A8 = IF(MA2h / MA3h > 1, 1, 0);
            A8.Name = "A8";
            A9 = IF(MA2i / MA3i > 1, 1, 0);
            A9.Name = "A9";
            A10 = IF(MA2j / MA3j > 1, 1, 0);
            A10.Name = "A10";
            A11 = IF(MA2k / MA3k > 1, 1, 0);
            A11.Name = "A11";
            A12 = IF(MA2l / MA3l > 1, 1, 0);
            A12.Name = "A12";
            A13 = IF(MA2m / MA3m > 1, 1, 0);
            A13.Name = "A13";
            A14 = IF(MA2n / MA3n > 1, 1, 0);
            A14.Name = "A14";
            A15 = IF(MA2o / MA3o > 1, 1, 0);
            A15.Name = "A15";
            A16 = IF(MA2p / MA3p > 1, 1, 0);
            A16.Name = "A16";
            A17 = IF(MA2q / MA3q > 1, 1, 0);
            A17.Name = "A17";
            A18 = IF(MA2r / MA3r > 1, 1, 0);
            A18.Name = "A18";
            A19 = IF(MA2s / MA3s > 1, 1, 0);
            A19.Name = "A19";
            A20 = IF(MA2t / MA3t > 1, 1, 0);
            A20.Name = "A20";
            // Counts how many of the twenty pairs vote 1, so Total runs from 0 to 20. Mode 1
            // compares it with its previous bar.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // A flat close counts as up because of the >= test. CloseDn is the strict complement,
            // so each bar falls on exactly one side of the pair.
            Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Mode 1 tests the whole vote count: a bar whose Total fell against the previous bar
            // counts as bearish. Modes 2 to 21 each test a single pair, so DALDARA 2 reads A1 (period
            // 3) and DALDARA 21 reads A20 (period 60), one step behind the pair letter. Only one
            // branch can match, since DALDARA has a single value.
            AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, NaN)))))))))))))))))))));
            // Hollow dark-red bars mark up-closing bars in the bearish state: Total fell for mode
            // 1, or the selected pair voted 0 for modes 2 to 21.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 is the mirror of AA1 for down-closing bars, with a filled body. For any given
            // DALDARA and bar, at most one of AA1 to AA4 is non-NaN, because Closeup and CloseDn are
            // complementary and each mode's bullish and bearish tests are complementary. This
            // keeps the bar from being painted twice.
            AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Bullish counterpart of AA1. For mode 1 an unchanged Total counts as bullish.
            // Example: a Total of 12 on both bars paints blue, while 12 followed by 11 paints dark
            // red.
            AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-closing bars in the bullish state, drawn with a filled blue body. With AA1 to
            // AA3, this completes the four-way split for modes 1 to 21.
            AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 compares the close with the envelope of DD and its one-bar-lagged copy.
            // Below the lower line the bar is red, at or above the upper line it is blue, and
            // between the two (or on the lower line) it is gold. A close exactly on C2, below C1,
            // is gold. When DD equals DD1, C1 and C2 coincide, the gold band is empty, and a close
            // equal to C1 takes the blue branch.
            AA5 = IF(DALDARA == 22 & CLOSE < C2 & Closeup, STOCK, NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA6 = IF(DALDARA == 22 & CLOSE < C2 & CloseDn, STOCK, NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA7 = IF(DALDARA == 22 & CLOSE >= C1 & Closeup, STOCK, NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA8 = IF(DALDARA == 22 & CLOSE >= C1 & CloseDn, STOCK, NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            AA9 = IF(DALDARA == 22 & CLOSE >= C2 & CLOSE < C1 & Closeup, STOCK, NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA10 = IF(DALDARA == 22 & CLOSE >= C2 & CLOSE < C1 & CloseDn, STOCK, NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 applies the same three-zone rule to the Tenkan/Kijun envelope, with BL as
            // the lower line and BR as the upper. A close exactly on BL, below BR, is gold.
            AA11 = IF(DALDARA == 23 & CLOSE < BL & Closeup, STOCK, NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA12 = IF(DALDARA == 23 & CLOSE < BL & CloseDn, STOCK, NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA13 = IF(DALDARA == 23 & CLOSE >= BR & Closeup, STOCK, NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA14 = IF(DALDARA == 23 & CLOSE >= BR & CloseDn, STOCK, NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            AA15 = IF(DALDARA == 23 & CLOSE >= BL & CLOSE < BR & Closeup, STOCK, NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA16 = IF(DALDARA == 23 & CLOSE >= BL & CLOSE < BR & CloseDn, STOCK, NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value labels of the colouring series, which hold only the bar being
            // painted or NaN.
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
            // The package order sets the output order: bands, midpoint lines, fills, pivot lines,
            // then AA1 to AA16. All sixteen colouring series are returned whatever DALDARA is. The
            // ones not selected are entirely NaN, so they paint nothing.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, S03, S04, S11, S22, S31, S32, DD, DD1, WD, S41, S42, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        /// <summary>
        /// Display name shown for this formula. The Description below is empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
    
    



}
