/*
 * Draws a price overlay from one data provider's bars. It has bands around a twice-smoothed
 * typical price, cloud lines built from midpoints of highest highs and lowest lows, a short pivot
 * pair, and price bars coloured by a selectable test. The constructor registers the user settings.
 * Run reads them through the public fields and builds every series as a whole-series expression,
 * in order, because each later series is composed from earlier ones. The bar colouring depends on
 * a score from twenty EMA chains of the open-close midpoint, and on which of 23 modes DALDARA
 * selects. Only the series listed in the returned package are output; the others are
 * intermediates.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Origin Script Name:DALDARA|HK_OB20 DEMA vs TEMA 5 Thru 100 IC ATR Bands PL Dots|131125
    /// Origin Script URL:https://www.prorealcode.com/prorealtime-indicators/daldara-hk_ob20-dema-vs-tema-5-thru-100-ic-atr-bands-pl-dots/
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_DEMA_vs_TEMA_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DALDARA_HK_OB20_DEMA_vs_TEMA_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            // Each AddParam call passes name, default, minimum and maximum, so BBN defaults to 60
            // within 10 to 100. BBN is the number of bars used to average the typical price behind
            // the bands.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            // KijunPeriod is used four ways. It is the Kijun window, the lag of both Senkou lines,
            // the Chikou offset, and half of SenkouB's window (52 bars at the default 26).
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // Chikou_Plt works as a switch. At 0 the Chikou series is all NaN and nothing is
            // drawn. Any other value plots it.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA runs from 0 to 23. A value of 0 matches no branch in any AA series, so every
            // price bar is left undrawn.
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Run reads BBN, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA as scalar settings.
        /// Their names are the AddParam names in upper case.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is assigned before any price series or function is used below.
            this.DataProvider = DP;

            //'~~> Bollinger Bands
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the BBN-bar average of (H+L+C)/3, shifted one bar back. Each bar's value
            // therefore excludes that bar's own prices.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars, whatever BBN is. All band levels are
            // centred on it.
            var Base = MA(MID, 60);
            Base.Name = "Base";
            var A = 1 * ATR(10);
            A.Name = "A";
            // TR is the 10-bar ATR averaged over 60 bars. Every band's distance from Base scales
            // with it, so bands widen as average range grows.
            var TR = MA(A, 60);
            TR.Name = "TR";
            // Each band is Base plus or minus a fixed multiple of TR. With Base 100 and TR 2, UB1
            // is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7. The lower bands mirror these, with
            // LB1 at 96.764.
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
            // Cen plots the same values as Base under its own name and style, as the centre line
            // between UB1 and LB1.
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

            //'~~> IC Lines
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // With a 9-bar high of 110 and low of 100, Tenkan is 105. Kijun, below, does the same
            // over KIJUNPERIOD bars.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // The offset is negated, so each bar takes the close KIJUNPERIOD bars later. This is
            // the opposite direction from REF(C, 1), which reads the previous bar. The last
            // KIJUNPERIOD bars have no later close to read.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
            // the cloud fills below and form the price band tested in mode 23.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // SenkouA averages Tenkan and Kijun, then takes that value from KIJUNPERIOD bars
            // earlier. Each bar shows the midpoint computed 26 bars before at the default setting.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB is the high-low midpoint over twice KIJUNPERIOD bars, lagged by KIJUNPERIOD
            // like SenkouA. The first 3 x KIJUNPERIOD bars lack a full window plus lag.
            var SenkouB = REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the bottom and top of the Senkou cloud on each bar. FillCloud1
            // and FillCloud2 compare against them.
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            //'~~> IC Table
            var FillCloud1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            // FillCloud1 shades from MnTK to MxSAB only when the lower of Tenkan and Kijun is
            // above the cloud top, meaning both lines clear the cloud. FillCloud2 is the mirror
            // case, with both lines below the cloud bottom. The strict comparisons leave touching
            // values unshaded.
            FillCloud1.SetAttrs("Brush#307FFF00");
            var FillCloud2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FillCloud2.SetAttrs("Brush#30F4A460");
            // FillCloud3 and FillCloud4 colour the cloud by which Senkou line is higher. Both use
            // strict comparisons, so on bars where SenkouA equals SenkouB neither one fills.
            var FillCloud3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FillCloud3.SetAttrs("Brush#300000FF");
            var FillCloud4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FillCloud4.SetAttrs("Brush#30FF0000");
            // FillCloud5 and FillCloud6 shade between Tenkan and Kijun by which is higher. Equal
            // values again produce no fill.
            var FillCloud5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FillCloud5.SetAttrs("Brush#3500FFFF");
            var FillCloud6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FillCloud6.SetAttrs("Brush#30FF00FF");

            // Text output is switched off for the cloud lines, as for the bands above, while the
            // lines themselves stay in the package.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //'~~> PL
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is the 3-bar average of (H+L+C)/3, lagged one bar. DD1 is DD one bar further
            // back, so the pair compares the last two values of the same average.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the 15-bar version with the same one-bar lag. It is drawn, but no colouring
            // test reads it.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order DD and DD1 per bar so mode 22 has a lower and an upper edge.
            // With DD 101 and DD1 99, PLmn is 99 and PLmx is 101.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // FillPL1 shades between DD and DD1 while DD is rising, and FillPL2 while it is
            // falling. A flat DD, equal to DD1, gets neither.
            var FillPL1 = FILLRGN(DD > DD1, DD, DD1);
            FillPL1.SetAttrs("Brush#5000FF00");
            var FillPL2 = FILLRGN(DD < DD1, DD, DD1);
            FillPL2.SetAttrs("Brush#80008000");

            //'~~> Tom
            var MA1a = EMA((OPEN + CLOSE) / 2, 5);
            // MA1a is the 5-bar EMA of the open-close midpoint, MA2a is an EMA of MA1a, and MA3a
            // is an EMA of MA2a. Each is one more smoothing step behind the last. The same
            // three-stage chain repeats with periods 5 to 100 in steps of 5, lettered a to t.
            MA1a.Name = "MA1a";
            var MA2a = EMA(MA1a, 5);
            MA2a.Name = "MA2a";
            MA2a.SetAttrs("Width2,ColorBlue");
            var MA3a = EMA(MA2a, 5);
            MA3a.Name = "MA3a";
            MA3a.SetAttrs("Width2,ColorRed");

            var MA1b = EMA((OPEN + CLOSE) / 2, 10);
            MA1b.Name = "MA1b";
            var MA2b = EMA(MA1b, 10);
            MA2b.Name = "MA2b";
            MA2b.SetAttrs("Width2,ColorBlue");
            var MA3b = EMA(MA2b, 10);
            MA3b.Name = "MA3b";
            MA3b.SetAttrs("Width2,ColorRed");

            var MA1c = EMA((OPEN + CLOSE) / 2, 15);
            MA1c.Name = "MA1c";
            var MA2c = EMA(MA1c, 15);
            MA2c.Name = "MA2c";
            MA2c.SetAttrs("Width2,ColorBlue");
            var MA3c = EMA(MA2c, 15);
            MA3c.Name = "MA3c";
            MA3c.SetAttrs("Width2,ColorRed");

            var MA1d = EMA((OPEN + CLOSE) / 2, 20);
            MA1d.Name = "MA1d";
            var MA2d = EMA(MA1d, 20);
            MA2d.Name = "MA2d";
            MA2d.SetAttrs("Width2,ColorBlue");
            var MA3d = EMA(MA2d, 20);
            MA3d.Name = "MA3d";
            MA3d.SetAttrs("Width2,ColorRed");

            var MA1e = EMA((OPEN + CLOSE) / 2, 25);
            MA1e.Name = "MA1e";
            var MA2e = EMA(MA1e, 25);
            MA2e.Name = "MA2e";
            MA2e.SetAttrs("Width2,ColorBlue");
            var MA3e = EMA(MA2e, 25);
            MA3e.Name = "MA3e";
            MA3e.SetAttrs("Width2,ColorRed");

            var MA1f = EMA((OPEN + CLOSE) / 2, 30);
            MA1f.Name = "MA1f";
            var MA2f = EMA(MA1f, 30);
            MA2f.Name = "MA2f";
            MA2f.SetAttrs("Width2,ColorBlue");
            var MA3f = EMA(MA2f, 30);
            MA3f.Name = "MA3f";
            MA3f.SetAttrs("Width2,ColorRed");

            var MA1g = EMA((OPEN + CLOSE) / 2, 35);
            MA1g.Name = "MA1g";
            var MA2g = EMA(MA1g, 35);
            MA2g.Name = "MA2g";
            MA2g.SetAttrs("Width2,ColorBlue");
            var MA3g = EMA(MA2g, 35);
            MA3g.Name = "MA3g";
            MA3g.SetAttrs("Width2,ColorRed");

            var MA1h = EMA((OPEN + CLOSE) / 2, 40);
            MA1h.Name = "MA1h";
            var MA2h = EMA(MA1h, 40);
            MA2h.Name = "MA2h";
            MA2h.SetAttrs("Width2,ColorBlue");
            var MA3h = EMA(MA2h, 40);
            MA3h.Name = "MA3h";
            MA3h.SetAttrs("Width2,ColorRed");

            var MA1i = EMA((OPEN + CLOSE) / 2, 45);
            MA1i.Name = "MA1i";
            var MA2i = EMA(MA1i, 45);
            MA2i.Name = "MA2i";
            MA2i.SetAttrs("Width2,ColorBlue");
            var MA3i = EMA(MA2i, 45);
            MA3i.Name = "MA3i";
            MA3i.SetAttrs("Width2,ColorRed");

            var MA1j = EMA((OPEN + CLOSE) / 2, 50);
            MA1j.Name = "MA1j";
            var MA2j = EMA(MA1j, 50);
            MA2j.Name = "MA2j";
            MA2j.SetAttrs("Width2,ColorBlue");
            var MA3j = EMA(MA2j, 50);
            MA3j.Name = "MA3j";
            MA3j.SetAttrs("Width2,ColorRed");

            var MA1k = EMA((OPEN + CLOSE) / 2, 55);
            MA1k.Name = "MA1k";
            var MA2k = EMA(MA1k, 55);
            MA2k.Name = "MA2k";
            MA2k.SetAttrs("Width2,ColorBlue");
            var MA3k = EMA(MA2k, 55);
            MA3k.Name = "MA3k";
            MA3k.SetAttrs("Width2,ColorRed");

            var MA1l = EMA((OPEN + CLOSE) / 2, 60);
            MA1l.Name = "MA1l";
            var MA2l = EMA(MA1l, 60);
            MA2l.Name = "MA2l";
            MA2l.SetAttrs("Width2,ColorBlue");
            var MA3l = EMA(MA2l, 60);
            MA3l.Name = "MA3l";
            MA3l.SetAttrs("Width2,ColorRed");

            var MA1m = EMA((OPEN + CLOSE) / 2, 65);
            MA1m.Name = "MA1m";
            var MA2m = EMA(MA1m, 65);
            MA2m.Name = "MA2m";
            MA2m.SetAttrs("Width2,ColorBlue");
            var MA3m = EMA(MA2m, 65);
            MA3m.Name = "MA3m";
            MA3m.SetAttrs("Width2,ColorRed");

            var MA1n = EMA((OPEN + CLOSE) / 2, 70);
            MA1n.Name = "MA1n";
            var MA2n = EMA(MA1n, 70);
            MA2n.Name = "MA2n";
            MA2n.SetAttrs("Width2,ColorBlue");
            var MA3n = EMA(MA2n, 70);
            MA3n.Name = "MA3n";
            MA3n.SetAttrs("Width2,ColorRed");

            var MA1o = EMA((OPEN + CLOSE) / 2, 75);
            MA1o.Name = "MA1o";
            var MA2o = EMA(MA1o, 75);
            MA2o.Name = "MA2o";
            MA2o.SetAttrs("Width2,ColorBlue");
            var MA3o = EMA(MA2o, 75);
            MA3o.Name = "MA3o";
            MA3o.SetAttrs("Width2,ColorRed");

            var MA1p = EMA((OPEN + CLOSE) / 2, 80);
            MA1p.Name = "MA1p";
            var MA2p = EMA(MA1p, 80);
            MA2p.Name = "MA2p";
            MA2p.SetAttrs("Width2,ColorBlue");
            var MA3p = EMA(MA2p, 80);
            MA3p.Name = "MA3p";
            MA3p.SetAttrs("Width2,ColorRed");

            var MA1q = EMA((OPEN + CLOSE) / 2, 85);
            MA1q.Name = "MA1q";
            var MA2q = EMA(MA1q, 85);
            MA2q.Name = "MA2q";
            MA2q.SetAttrs("Width2,ColorBlue");
            var MA3q = EMA(MA2q, 85);
            MA3q.Name = "MA3q";
            MA3q.SetAttrs("Width2,ColorRed");

            var MA1r = EMA((OPEN + CLOSE) / 2, 90);
            MA1r.Name = "MA1r";
            var MA2r = EMA(MA1r, 90);
            MA2r.Name = "MA2r";
            MA2r.SetAttrs("Width2,ColorBlue");
            var MA3r = EMA(MA2r, 90);
            MA3r.Name = "MA3r";
            MA3r.SetAttrs("Width2,ColorRed");

            var MA1s = EMA((OPEN + CLOSE) / 2, 95);
            MA1s.Name = "MA1s";
            var MA2s = EMA(MA1s, 95);
            MA2s.Name = "MA2s";
            MA2s.SetAttrs("Width2,ColorBlue");
            var MA3s = EMA(MA2s, 95);
            MA3s.Name = "MA3s";
            MA3s.SetAttrs("Width2,ColorRed");

            var MA1t = EMA((OPEN + CLOSE) / 2, 100);
            MA1t.Name = "MA1t";
            var MA2t = EMA(MA1t, 100);
            MA2t.Name = "MA2t";
            MA2t.SetAttrs("Width2,ColorBlue");
            var MA3t = EMA(MA2t, 100);
            MA3t.Name = "MA3t";
            MA3t.SetAttrs("Width2,ColorRed");

            // Each flag is 1 when a chain's second EMA exceeds its third, judged by their ratio,
            // and 0 otherwise. With positive prices this is the same as MA2 above MA3. A1 uses the
            // 5-bar chain, A20 the 100-bar chain.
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

            // Total counts how many of the twenty chains are flagged, so it ranges from 0 to 20.
            // If the chains for periods 5 to 60 are flagged and the rest are not, Total is 12.
            // Mode 1 compares this count with its previous value.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            //'~~> Trigger
            var Closeup = (CLOSE >= REF(CLOSE, 1));
            // Closeup includes a flat close and CloseDn is strictly lower. On any bar with a
            // previous close, exactly one of them holds. That is why each AA series pair splits
            // bars cleanly into up and down.
            Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // DALDARA selects one colouring mode. Mode 1 compares Total with the previous bar, and
            // modes 2 to 21 test a single pair, A(DALDARA-1), so mode 2 reads A1 and mode 21 reads
            // A20. DALDARA holds one value, so at most one branch can match. When none matches, the
            // value is NaN and no bar is drawn. AA1 marks a falling condition on a bar that closed
            // up or flat.
            var AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK,
                IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK,
                IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK,
                IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK,
                IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK,
                IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK,
                IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK,
                IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK,
                IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK,
                IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK,
                IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK,
                IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK,
                IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK,
                IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK,
                IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK,
                IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK,
                IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK,
                IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK,
                IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK,
                IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK,
                IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // AA2 repeats AA1's tests with CloseDn instead of Closeup. For any mode, a bar whose
            // falling test matches lands in exactly one of the two. The style strings share the
            // DarkRed outline and differ only in brush, White for AA1 and DarkRed for AA2.
            var AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK,
                IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK,
                IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK,
                IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK,
                IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK,
                IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK,
                IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK,
                IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK,
                IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK,
                IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK,
                IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK,
                IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK,
                IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK,
                IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK,
                IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK,
                IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK,
                IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK,
                IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK,
                IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK,
                IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK,
                IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 is the rising counterpart of AA1. Mode 1 uses >=, so a bar where Total is
            // unchanged counts as rising. Modes 2 to 21 require the chosen flag to be 1 rather
            // than 0.
            var AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK,
                IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK,
                IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK,
                IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK,
                IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK,
                IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK,
                IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK,
                IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK,
                IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK,
                IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK,
                IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK,
                IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK,
                IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK,
                IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK,
                IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK,
                IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK,
                IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK,
                IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK,
                IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK,
                IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK,
                IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // With AA1 to AA4 covering falling or rising against down or up closes, each bar gets
            // one colour in modes 1 to 21. Mode k reads A(k-1), whose EMA period is 5 x (k-1). The
            // default mode 2 reads the 5-bar chain, and mode 5 reads A4, the 20-bar chain.
            var AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK,
                IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK,
                IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK,
                IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK,
                IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK,
                IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK,
                IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK,
                IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK,
                IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK,
                IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK,
                IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK,
                IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK,
                IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK,
                IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK,
                IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK,
                IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK,
                IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK,
                IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK,
                IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK,
                IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK,
                IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 places the close against the band between the last two DD values. It is
            // below PLmn in AA5 and AA6, at or above PLmx in AA7 and AA8, and between (or on
            // PLmn) in AA9 and AA10. If DD equals DD1, then PLmn equals PLmx and the gold
            // branches cannot match.
            var AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Red styles mark closes below the band, blue styles closes at or above PLmx, and gold
            // styles closes inside it. A white brush marks an up or flat close. With PLmn 99 and
            // PLmx 101, a close of 100 is gold, 101 is blue and 98.5 is red.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 applies the same six tests as mode 22, with MnTK and MxTK as the band. On
            // bars where Tenkan equals Kijun the band has zero width, so only red or blue bars can
            // appear.
            var AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Every colouring series has its text output turned off. Only the coloured bars are
            // shown, not their values.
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

            // The order here is the order of the output series. Bands come first, then cloud lines
            // and fills, the DD pair, WD and its fills, and the sixteen colouring series last.
            // Intermediates such as MID, Base, TR, the EMA chains, A1 to A20 and Total are
            // computed but not returned.
            return new FormulaPackage(new FormulaData[] {
                UB4, UB3, UB2, UB1,
                Cen, LB1, LB2, LB3, LB4,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                FillCloud1, FillCloud2, FillCloud3, FillCloud4, FillCloud5, FillCloud6,
                DD, DD1, WD, FillPL1, FillPL2,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
                }, "");
        }

        #region HELPER STUFF


        /// <summary>
        /// LongName returns "Clouds" and Description returns an empty string.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return @""; } }

        #endregion
    }
}
