/*
 * Draws a price-chart overlay from bar data in one pass. It builds ATR-scaled bands around a
 * smoothed typical price, Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded
 * regions, and short typical-price averages with fills. It also colours bars using 20 trend flags
 * from chained EMAs at periods 4 to 80. The constructor registers parameters whose values Run
 * reads from the same-named fields. The DALDARA field picks one colouring mode, and only the AA
 * series of that mode can hold values.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Registers its inputs in the constructor, then Run builds each plotted series from bar data,
    /// with later series derived from earlier ones.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DEMA_vs_TEMA_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of the moving average of typical price (H + L + C) / 3 that forms MID, the start
        /// of the band calculation.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the highest high and lowest low whose midpoint is Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun's high/low midpoint. It is also the shift applied to SenkouA, SenkouB
        /// and Chikou, and half the range that SenkouB spans.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Tested against 0 only: at 0 Chikou is NaN on every bar, and any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode: 1 to 21 feed AA1 to AA4, 22 feeds AA5 to AA10, 23 feeds AA11 to AA16. No
        /// AA condition tests a value above 23.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Each AddParam call gives a name and three numbers, and in every call the first number
        /// lies between the second and third. Run reads the field of matching name, ignoring case,
        /// such as TENKANPERIOD for TenkanPeriod.
        /// </summary>
        public DALDARA_HK_OB20_DEMA_vs_TEMA_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            // Default 9 for Tenkan and 26 for Kijun below, which makes SenkouB's range 52 bars.
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA selects the bar-colouring mode. At 0 no AA series matches, so no bars are
            // coloured.
            AddParam("DALDARA", "2", "0", "23");
        }



        /// <summary>
        /// Builds the series top to bottom, since each one is composed from series made earlier in
        /// the method. The package returned at the end holds the lines, fills and coloured bars to
        /// draw.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            {
                // Typical price (H + L + C) / 3, averaged over BBN bars and taken one bar back
                // with REF. Example: H 12, L 8, C 10 gives a typical price of 10.
                var MID = REF(MA((H + L + C) / 3, BBN), 1);
                MID.Name = "MID";
                MID.SetAttrs("Width3,ColorBlue");

                // The second smoothing uses a fixed 60 bars, not BBN, so BBN changes only the
                // first stage of the centre line.
                var Base = MA(MID, 60);
                Base.Name = "Base";

                // Ten-bar ATR. Multiplying by 1 leaves its values as they are.
                var A = 1 * ATR(10);
                A.Name = "A";

                // TR is the 60-bar average of that ATR, and it is the unit the bands below are
                // scaled by.
                var TR = MA(A, 60);
                TR.Name = "TR";

                // Bands sit at Base plus or minus TR times 1.618, 2.618, 4.25 and 6.85. Example:
                // Base 100 and TR 2 give UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, with
                // LB1 to LB4 mirrored at 96.764, 94.764, 91.5 and 86.3.
                var UB4 = Base + 6.85 * TR;
                UB4.Name = "UB4";
                UB4.SetAttrs("width2,colorGray");
                SETTEXTVISIBLE(UB4, false);

                var UB3 = Base + 4.25 * TR;
                UB3.Name = "UB3";
                UB3.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(UB3, false);

                var UB2 = Base + 2.618 * TR;
                UB2.Name = "UB2";
                UB2.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(UB2, false);

                var UB1 = Base + 1.618 * TR;
                UB1.Name = "UB1";
                UB1.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(UB1, false);

                // Cen plots Base's values under its own name and style. Base itself is not in the
                // returned package.
                var Cen = Base.Clone();
                Cen.Name = "Cen";
                Cen.SetAttrs("Width3,ColorBlue");
                SETTEXTVISIBLE(Cen, false);


                var LB1 = Base - 1.618 * TR;
                LB1.Name = "LB1";
                LB1.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(LB1, false);

                var LB2 = Base - 2.618 * TR;
                LB2.Name = "LB2";
                LB2.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(LB2, false);

                var LB3 = Base - 4.25 * TR;
                LB3.Name = "LB3";
                LB3.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(LB3, false);

                var LB4 = Base - 6.85 * TR;
                LB4.Name = "LB4";
                LB4.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(LB4, false);

                // Midpoint of the range over TENKANPERIOD bars. Example: highest high 110 and
                // lowest low 100 give Tenkan 105.
                var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
                Tenkan.Name = "Tenkan";
                Tenkan.SetAttrs("ColorCyan");
                var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
                Kijun.Name = "Kijun";
                Kijun.SetAttrs("ColorMagenta");
                // At CHIKOU_PLT 0 the series is NaN throughout, so nothing draws. Otherwise it is
                // the close passed to REF with a negative KIJUNPERIOD offset, the opposite sign to
                // the one-bar lookbacks elsewhere in this method.
                var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
                Chikou.Name = "Chikou";
                Chikou.SetAttrs("ColorBlack");

                // Per-bar lower and upper of the Tenkan/Kijun pair. These feed the shaded regions
                // and mode 23 of the bar colouring.
                var MnTK = MIN(Tenkan, Kijun);
                MnTK.Name = "MnTK";
                var MxTK = MAX(Tenkan, Kijun);
                MxTK.Name = "MxTK";
                var BLTK = Tenkan >= Kijun;
                BLTK.Name = "BLTK";
                var BRTK = Tenkan < Kijun;
                BRTK.Name = "BRTK";

                // Average of Tenkan and Kijun, shifted by KIJUNPERIOD in the same direction as the
                // one-bar REF lookbacks. Example: Tenkan 105 and Kijun 103 give 104 before the
                // shift.
                var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
                SenkouA.Name = "SenkouA";
                SenkouA.SetAttrs("colorBlue");
                // Midpoint of the highest high and lowest low over twice KIJUNPERIOD, which is 52
                // bars at the default, shifted like SenkouA.
                var SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
                SenkouB.Name = "SenkouB";
                SenkouB.SetAttrs("Colorred");
                // Per-bar lower and upper Senkou values, used to test whether both Tenkan and
                // Kijun clear the whole cloud.
                var MnSAB = MIN(SenkouA, SenkouB);
                MnSAB.Name = "MnSAB";
                var MxSAB = MAX(SenkouA, SenkouB);
                MxSAB.Name = "MxSAB";
                var BLSAB = SenkouA >= SenkouB;
                BLSAB.Name = "BLSAB";
                var BRSAB = SenkouA < SenkouB;
                BRSAB.Name = "BRSAB";

                // Each FILLRGN takes a condition and two edge series. This one shades between the
                // pair's lower line and the cloud's top only where both Tenkan and Kijun are above
                // both Senkou lines.
                var Input1_ = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
                Input1_.SetAttrs("Brush#307FFF00");
                // The mirror case: it shades where both Tenkan and Kijun are below both Senkou
                // lines, between the pair's upper line and the cloud's bottom.
                var Input1__ = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
                Input1__.SetAttrs("Brush#30F4A460");
                // The cloud is shaded by two fills with opposite strict conditions, so bars where
                // SenkouA equals SenkouB are left unshaded.
                var Input1___ = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
                Input1___.SetAttrs("Brush#300000FF");
                var Input1____ = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
                Input1____.SetAttrs("Brush#30FF0000");

                // Same split for the Tenkan/Kijun band: one fill where Tenkan leads, one where
                // Kijun leads, and none where they are equal.
                var Input1_____ = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
                Input1_____.SetAttrs("Brush#3500FFFF");
                var Input1______ = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
                Input1______.SetAttrs("Brush#30FF00FF");

                SETTEXTVISIBLE(Tenkan, false);
                SETTEXTVISIBLE(Kijun, false);
                SETTEXTVISIBLE(Chikou, false);
                SETTEXTVISIBLE(SenkouA, false);
                SETTEXTVISIBLE(SenkouB, false);

                // Three-bar average of typical price, one bar back. DD1 is the same series one
                // further bar back, so the two together show the last step of the short average.
                var DD = REF(MA((H + L + C) / 3, 3), 1);
                DD.Name = "DD";
                DD.SetAttrs("Width2,ColorDarkGreen");
                var DD1 = REF(DD, 1);
                DD1.Name = "DD1";
                DD1.SetAttrs("Width2,ColorDarkGreen");

                // Fifteen-bar counterpart of DD, also one bar back. It is only plotted and takes
                // no part in any condition.
                var WD = REF(MA((H + L + C) / 3, 15), 1);
                WD.Name = "WD";
                WD.SetAttrs("Width3,ColorRed");

                // The band between DD and DD1 that mode 22 compares the close against. Example: DD
                // 50 and DD1 52 give PLmn 50 and PLmx 52.
                var PLmx = MAX(DD, DD1);
                PLmx.Name = "PLmx";
                var PLmn = MIN(DD, DD1);
                PLmn.Name = "PLmn";

                SETTEXTVISIBLE(DD, false);
                SETTEXTVISIBLE(DD1, false);
                SETTEXTVISIBLE(WD, false);

                // Shades between DD and DD1 when the short average rose, and RB when it fell. When
                // they are equal neither fill applies.
                var GRB = FILLRGN(DD > DD1, DD, DD1);
                GRB.SetAttrs("Brush#5000FF00");
                var RB = FILLRGN(DD < DD1, DD, DD1);
                RB.SetAttrs("Brush#80008000");

                // Each of the 20 periods, 4 to 80 in steps of 4 with suffixes a to t, runs three
                // chained EMAs of (OPEN + CLOSE) / 2. MA2 is the EMA of MA1, and MA3 is the EMA of
                // MA2. Only MA2 and MA3 feed the flags below. A new period needs a full chain plus
                // a matching flag, a Total term and AA branches.
                var MA1a = EMA((OPEN + CLOSE) / 2.0, 4);
                MA1a.Name = "MA1a";
                var MA2a = EMA(MA1a, 4);
                MA2a.Name = "MA2a";
                MA2a.SetAttrs("Width2,ColorBlue");
                var MA3a = EMA(MA2a, 4);
                MA3a.Name = "MA3a";
                MA3a.SetAttrs("Width2,ColorRed");

                var MA1b = EMA((OPEN + CLOSE) / 2.0, 8);
                MA1b.Name = "MA1b";
                var MA2b = EMA(MA1b, 8);
                MA2b.Name = "MA2b";
                MA2b.SetAttrs("Width2,ColorBlue");
                var MA3b = EMA(MA2b, 8);
                MA3b.Name = "MA3b";
                MA3b.SetAttrs("Width2,ColorRed");

                var MA1c = EMA((OPEN + CLOSE) / 2.0, 12);
                MA1c.Name = "MA1c";
                var MA2c = EMA(MA1c, 12);
                MA2c.Name = "MA2c";
                MA2c.SetAttrs("Width2,ColorBlue");
                var MA3c = EMA(MA2c, 12);
                MA3c.Name = "MA3c";
                MA3c.SetAttrs("Width2,ColorRed");

                var MA1d = EMA((OPEN + CLOSE) / 2.0, 16);
                MA1d.Name = "MA1d";
                var MA2d = EMA(MA1d, 16);
                MA2d.Name = "MA2d";
                MA2d.SetAttrs("Width2,ColorBlue");
                var MA3d = EMA(MA2d, 16);
                MA3d.Name = "MA3d";
                MA3d.SetAttrs("Width2,ColorRed");

                var MA1e = EMA((OPEN + CLOSE) / 2.0, 20);
                MA1e.Name = "MA1e";
                var MA2e = EMA(MA1e, 20);
                MA2e.Name = "MA2e";
                MA2e.SetAttrs("Width2,ColorBlue");
                var MA3e = EMA(MA2e, 20);
                MA3e.Name = "MA3e";
                MA3e.SetAttrs("Width2,ColorRed");

                var MA1f = EMA((OPEN + CLOSE) / 2.0, 24);
                MA1f.Name = "MA1f";
                var MA2f = EMA(MA1f, 24);
                MA2f.Name = "MA2f";
                MA2f.SetAttrs("Width2,ColorBlue");
                var MA3f = EMA(MA2f, 24);
                MA3f.Name = "MA3f";
                MA3f.SetAttrs("Width2,ColorRed");

                var MA1g = EMA((OPEN + CLOSE) / 2.0, 28);
                MA1g.Name = "MA1g";
                var MA2g = EMA(MA1g, 28);
                MA2g.Name = "MA2g";
                MA2g.SetAttrs("Width2,ColorBlue");
                var MA3g = EMA(MA2g, 28);
                MA3g.Name = "MA3g";
                MA3g.SetAttrs("Width2,ColorRed");

                var MA1h = EMA((OPEN + CLOSE) / 2.0, 32);
                MA1h.Name = "MA1h";
                var MA2h = EMA(MA1h, 32);
                MA2h.Name = "MA2h";
                MA2h.SetAttrs("Width2,ColorBlue");
                var MA3h = EMA(MA2h, 32);
                MA3h.Name = "MA3h";
                MA3h.SetAttrs("Width2,ColorRed");

                var MA1i = EMA((OPEN + CLOSE) / 2.0, 36);
                MA1i.Name = "MA1i";
                var MA2i = EMA(MA1i, 36);
                MA2i.Name = "MA2i";
                MA2i.SetAttrs("Width2,ColorBlue");
                var MA3i = EMA(MA2i, 36);
                MA3i.Name = "MA3i";
                MA3i.SetAttrs("Width2,ColorRed");

                var MA1j = EMA((OPEN + CLOSE) / 2.0, 40);
                MA1j.Name = "MA1j";
                var MA2j = EMA(MA1j, 40);
                MA2j.Name = "MA2j";
                MA2j.SetAttrs("Width2,ColorBlue");
                var MA3j = EMA(MA2j, 40);
                MA3j.Name = "MA3j";
                MA3j.SetAttrs("Width2,ColorRed");

                var MA1k = EMA((OPEN + CLOSE) / 2.0, 44);
                MA1k.Name = "MA1k";
                var MA2k = EMA(MA1k, 44);
                MA2k.Name = "MA2k";
                MA2k.SetAttrs("Width2,ColorBlue");
                var MA3k = EMA(MA2k, 44);
                MA3k.Name = "MA3k";
                MA3k.SetAttrs("Width2,ColorRed");

                var MA1l = EMA((OPEN + CLOSE) / 2.0, 48);
                MA1l.Name = "MA1l";
                var MA2l = EMA(MA1l, 48);
                MA2l.Name = "MA2l";
                MA2l.SetAttrs("Width2,ColorBlue");
                var MA3l = EMA(MA2l, 48);
                MA3l.Name = "MA3l";
                MA3l.SetAttrs("Width2,ColorRed");

                var MA1m = EMA((OPEN + CLOSE) / 2.0, 52);
                MA1m.Name = "MA1m";
                var MA2m = EMA(MA1m, 52);
                MA2m.Name = "MA2m";
                MA2m.SetAttrs("Width2,ColorBlue");
                var MA3m = EMA(MA2m, 52);
                MA3m.Name = "MA3m";
                MA3m.SetAttrs("Width2,ColorRed");

                var MA1n = EMA((OPEN + CLOSE) / 2.0, 56);
                MA1n.Name = "MA1n";
                var MA2n = EMA(MA1n, 56);
                MA2n.Name = "MA2n";
                MA2n.SetAttrs("Width2,ColorBlue");
                var MA3n = EMA(MA2n, 56);
                MA3n.Name = "MA3n";
                MA3n.SetAttrs("Width2,ColorRed");

                var MA1o = EMA((OPEN + CLOSE) / 2.0, 60);
                MA1o.Name = "MA1o";
                var MA2o = EMA(MA1o, 60);
                MA2o.Name = "MA2o";
                MA2o.SetAttrs("Width2,ColorBlue");
                var MA3o = EMA(MA2o, 60);
                MA3o.Name = "MA3o";
                MA3o.SetAttrs("Width2,ColorRed");

                var MA1p = EMA((OPEN + CLOSE) / 2.0, 64);
                MA1p.Name = "MA1p";
                var MA2p = EMA(MA1p, 64);
                MA2p.Name = "MA2p";
                MA2p.SetAttrs("Width2,ColorBlue");
                var MA3p = EMA(MA2p, 64);
                MA3p.Name = "MA3p";
                MA3p.SetAttrs("Width2,ColorRed");

                var MA1q = EMA((OPEN + CLOSE) / 2.0, 68);
                MA1q.Name = "MA1q";
                var MA2q = EMA(MA1q, 68);
                MA2q.Name = "MA2q";
                MA2q.SetAttrs("Width2,ColorBlue");
                var MA3q = EMA(MA2q, 68);
                MA3q.Name = "MA3q";
                MA3q.SetAttrs("Width2,ColorRed");

                var MA1r = EMA((OPEN + CLOSE) / 2.0, 72);
                MA1r.Name = "MA1r";
                var MA2r = EMA(MA1r, 72);
                MA2r.Name = "MA2r";
                MA2r.SetAttrs("Width2,ColorBlue");
                var MA3r = EMA(MA2r, 72);
                MA3r.Name = "MA3r";
                MA3r.SetAttrs("Width2,ColorRed");

                var MA1s = EMA((OPEN + CLOSE) / 2.0, 76);
                MA1s.Name = "MA1s";
                var MA2s = EMA(MA1s, 76);
                MA2s.Name = "MA2s";
                MA2s.SetAttrs("Width2,ColorBlue");
                var MA3s = EMA(MA2s, 76);
                MA3s.Name = "MA3s";
                MA3s.SetAttrs("Width2,ColorRed");

                var MA1t = EMA((OPEN + CLOSE) / 2.0, 80);
                MA1t.Name = "MA1t";
                var MA2t = EMA(MA1t, 80);
                MA2t.Name = "MA2t";
                MA2t.SetAttrs("Width2,ColorBlue");
                var MA3t = EMA(MA2t, 80);
                MA3t.Name = "MA3t";
                MA3t.SetAttrs("Width2,ColorRed");

                // Flag is 1 when MA2 / MA3 exceeds 1, which for positive prices means the second
                // stage is above the third. Equal values give 0. A1 uses period 4 and A20 uses
                // period 80.
                var A1 = IF(MA2a / MA3a > 1, 1, 0);
                A1.Name = "A1";
                var A2 = IF(MA2b / MA3b > 1, 1, 0);
                A2.Name = "A2";
                var A3 = IF(MA2c / MA3c > 1, 1, 0);
                A3.Name = "A3";
                var A4 = IF(MA2d / MA3d > 1, 1, 0);
                A4.Name = "A4";
                var A5 = IF(MA2e / MA3e > 1, 1, 0);
                A5.Name = "A5";
                var A6 = IF(MA2f / MA3f > 1, 1, 0);
                A6.Name = "A6";
                var A7 = IF(MA2g / MA3g > 1, 1, 0);
                A7.Name = "A7";
                var A8 = IF(MA2h / MA3h > 1, 1, 0);
                A8.Name = "A8";
                var A9 = IF(MA2i / MA3i > 1, 1, 0);
                A9.Name = "A9";
                var A10 = IF(MA2j / MA3j > 1, 1, 0);
                A10.Name = "A10";
                var A11 = IF(MA2k / MA3k > 1, 1, 0);
                A11.Name = "A11";
                var A12 = IF(MA2l / MA3l > 1, 1, 0);
                A12.Name = "A12";
                var A13 = IF(MA2m / MA3m > 1, 1, 0);
                A13.Name = "A13";
                var A14 = IF(MA2n / MA3n > 1, 1, 0);
                A14.Name = "A14";
                var A15 = IF(MA2o / MA3o > 1, 1, 0);
                A15.Name = "A15";
                var A16 = IF(MA2p / MA3p > 1, 1, 0);
                A16.Name = "A16";
                var A17 = IF(MA2q / MA3q > 1, 1, 0);
                A17.Name = "A17";
                var A18 = IF(MA2r / MA3r > 1, 1, 0);
                A18.Name = "A18";
                var A19 = IF(MA2s / MA3s > 1, 1, 0);
                A19.Name = "A19";
                var A20 = IF(MA2t / MA3t > 1, 1, 0);
                A20.Name = "A20";

                // Total counts raised flags, so it ranges from 0 to 20. Example: if 13 of the 20
                // periods have MA2 above MA3, Total is 13. Mode 1 compares Total with its value
                // one bar back.
                var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
                Total.Name = "Total";
                Total.SetAttrs("Width3,ColorBlack");
                var TotalA = MA(Total, 5);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed");

                // Closeup and CloseDn are complementary, so every bar with a prior close is in
                // exactly one. An unchanged close counts as up.
                var Closeup = CLOSE >= REF(CLOSE, 1);
                Closeup.Name = "Closeup";
                var CloseDn = CLOSE < REF(CLOSE, 1);
                CloseDn.Name = "CloseDn";

                // Modes 1 to 21 colour bars by trend agreement. DALDARA is one value for the whole
                // run, so at most one branch of this chain can match. Mode 1 tests whether Total
                // fell from the previous bar, and modes 2 to 21 test the single flag A(DALDARA-1):
                // mode 2 reads A1 (period 4), mode 21 reads A20 (period 80). Where no branch
                // matches, NaN leaves the bar undrawn by this series. AA1 to AA4 split these bars
                // by down/up trend and up/down close, so in modes 1 to 21 each bar with defined
                // inputs falls into exactly one of them.
                var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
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
                           IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
                AA1.Name = "AA1";
                AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
                // Same trend test as AA1, but for bars whose close fell. AA1 and AA2 together
                // cover every downtrend bar of the chosen mode.
                var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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
                           IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
                AA2.Name = "AA2";
                AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
                // Uptrend counterpart: Total held or rose in mode 1, or the chosen flag is 1 in
                // modes 2 to 21. These conditions are the complement of those in AA1 and AA2.
                // Example: in mode 5, which reads A4 at period 16, a bar with A4 = 1 and a rising
                // close lands in AA3.
                var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
                           IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
                AA3.Name = "AA3";
                AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                // Uptrend bars whose close fell. With AA1 to AA3 this completes the four-way split
                // for modes 1 to 21.
                var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
                           IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
                AA4.Name = "AA4";
                AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                // Mode 22 colours bars by close against the band between DD and DD1. AA5 to AA10
                // use the ranges below PLmn, at or above PLmx, and between the two (or on PLmn).
                var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
                AA5.Name = "AA5";
                AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
                AA6.Name = "AA6";
                AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                // When DD equals DD1, PLmn equals PLmx, so the middle range is empty and a close
                // on that value goes to AA7 or AA8.
                var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
                AA7.Name = "AA7";
                AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
                AA8.Name = "AA8";
                AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                // Example: PLmn 50 and PLmx 52 with a close of 51 put the bar here or in AA10,
                // depending on the close's direction. A close of 49 goes to AA5 or AA6, and a
                // close of 52 goes to AA7 or AA8.
                var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
                AA9.Name = "AA9";
                AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
                AA10.Name = "AA10";
                AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
                // Mode 23 repeats mode 22's three-range test against the Tenkan/Kijun pair instead
                // of the DD band. Example: Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105. A
                // close of 102 falls here or in AA12, 104 in AA15 or AA16, and 105 in AA13 or
                // AA14.
                var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
                AA11.Name = "AA11";
                AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
                AA12.Name = "AA12";
                AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
                AA13.Name = "AA13";
                AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
                AA14.Name = "AA14";
                AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                // As in mode 22, when Tenkan equals Kijun the middle range is empty, and a close
                // at that value goes to AA13 or AA14.
                var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
                AA15.Name = "AA15";
                AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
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

                // The package order is bands, Ichimoku lines, shaded regions, short averages with
                // their fills, then the 16 coloured-bar series. MID, Base, TR, the EMA chains, the
                // flags and Total reach the chart only through series built from them.
                return new FormulaPackage(new[] {
                    UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
                    Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                    Input1_, Input1__, Input1___, Input1____, Input1_____, Input1______,
                    DD, DD1, WD, GRB, RB, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
                }, "");
            }
        }

        /// <summary>
        /// Display name reported for this formula, independent of the class name.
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
