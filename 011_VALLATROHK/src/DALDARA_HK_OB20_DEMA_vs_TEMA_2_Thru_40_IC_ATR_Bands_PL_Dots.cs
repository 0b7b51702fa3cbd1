/*
 * Builds a chart overlay from bar data: ATR-scaled bands around a slow average, a
 * Tenkan/Kijun/Senkou cloud with shaded regions, two short typical-price lines with a shaded gap,
 * and recolored price bars. Run does all the work in one pass. It first builds intermediate series
 * from the parameters registered in the constructor, then derives the plotted series from them.
 * Twenty EMA-of-EMA comparisons at periods 2 through 40 become 0/1 flags, and those flags are
 * summed into Total. The DALDARA parameter then chooses which flag, which Total comparison or
 * which price envelope decides each bar's color. Only the series in the returned FormulaPackage
 * are handed back for drawing.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Drawing;
using JalveVel.Edge.Scripting.DataProvider;

//declare namespaces

namespace VALLATRO.HK
{
//  Goals:         Plot: 2->40 DEMA/TEMA Crossovers w/ Dots.  
//                 IC Cloud.  Bar Colors / Bands / Stocks for DALDARA Review.

//-----------------------------------------------------------------------------------------------

    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DEMA_vs_TEMA_2_Thru_40_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Averaging length, in bars, of the typical price that forms MID, and through MID the
        /// center of every band.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Bar counts for the Tenkan and Kijun high/low midpoints. KIJUNPERIOD also sets the Senkou
        /// shift, the Chikou shift and, doubled, the SenkouB window.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou switch: 0 makes Chikou NaN on every bar. Any other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-coloring mode read by every AA series in Run. See the mode comments there for what
        /// each value selects.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers each tunable input by name with three strings. Going by the DALDARA entry and
        /// its comment, the last two give the allowed range.
        /// </summary>
        public DALDARA_HK_OB20_DEMA_vs_TEMA_2_Thru_40_IC_ATR_Bands_PL_Dots()
        {
            // With BBN at 60, MID averages 60 bars of typical price. Base then averages 60 values
            // of MID, so the center line reacts to a long stretch of history.
            AddParam("BBN", "60", "10", "100");           
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            // Tenkan and Kijun allow 0 as a lower bound. The midpoint calculations below take
            // these values as window lengths without checking them.
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // Default 0 keeps Chikou hidden unless the user turns it on.
            AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA runs from 0 to 23, matching the modes tested in the AA series. 0 leaves the bars
            // uncolored.
            AddParam("DALDARA", "2", "0", "23");
           
        }//end ctor

        /// <summary>
        /// Builds every series in dependency order. Each FormulaData is defined from ones created
        /// earlier, such as MID before Base and the A flags before Total and the AA chains. The
        /// array at the end decides what is returned. Setting Name and attributes only labels and
        /// styles a series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series (H, L, C, OPEN, CLOSE) or indicator call below, so
            // every one of them is built after the provider is in place.
            base.DataProvider = DP;

        //***Studies***DEMA/TEMA2thru40

            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); // This created the MID
            // MID is the BBN-bar average of (H+L+C)/3 taken from the previous bar, so the current
            // bar's prices never move it. Example: with H 12, L 8 and C 10, the typical price is
            // 10.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Base smooths MID again over a fixed 60 bars, independent of BBN. It is the center
            // that all eight bands are offset from.
            FormulaData Base = MA(MID, 60);                              //This created the "Base" or 60 MA of the MID
            Base.Name = "Base";

            // A is the 10-bar ATR. The factor 1 leaves it unchanged.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";

            // TR is a 60-bar average of that ATR. All band widths are multiples of TR, so they
            // widen and narrow slowly with volatility.
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";

            //*****

            FormulaData UB4 = Base + 6.85 * TR;
            // The bands sit symmetrically at Base ± 1.618, 2.618, 4.25 and 6.85 times TR. For
            // example, with Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4
            // 113.7. LB1 to LB4 mirror these at 96.764, 94.764, 91.5 and 86.3.
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);

            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);

            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // Base itself is not in the returned array, so the center line reaches the chart only
            // through Cen, with its own name and style.
            FormulaData Cen = Base.Clone();                               //<---CENTER of Bands - Equiv of MA60 of MID(Base)
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);

            // The lower bands reuse the upper multipliers with the sign flipped and alternate
            // orange/gray the same way, keeping the band set symmetric about Cen.
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            //********************************************

            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // Example: if the highest high over 9 bars is 110 and the lowest low is 100, Tenkan is
            // 105.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");


            // Kijun uses the same midpoint over KIJUNPERIOD bars (26 by default). Its longer
            // window makes it change less often than Tenkan.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");


            // REF here takes a negative count, the opposite direction from the positive counts
            // used for SenkouA and SenkouB, shifting the close by KIJUNPERIOD bars. The IF tests
            // the scalar parameter, so the whole series is either shifted closes or NaN.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C,-(KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");


            // SenkouA is the average of Tenkan and Kijun, shifted by KIJUNPERIOD. Example: Tenkan
            // 105 and Kijun 101 give 103, which is plotted KIJUNPERIOD bars away from where it was
            // computed.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");


            // SenkouB uses a high/low midpoint over twice KIJUNPERIOD (52 bars by default), with
            // the same KIJUNPERIOD shift as SenkouA. The two cloud edges therefore line up bar for
            // bar.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");


            // MnTK and MxTK bound the Tenkan/Kijun pair. They are used by the fills below and by
            // DALDARA mode 23.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            // BLTK and BRTK are complementary 0/1 series. On any bar where Tenkan and Kijun are
            // both numbers, exactly one of them is 1, with ties counted in BLTK.
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // MnSAB and MxSAB are the bottom and top of the cloud, whichever Senkou line is lower
            // or higher on that bar.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // Shaded only where even the lower of Tenkan/Kijun is above the cloud top, so the
            // whole TK pair clears the cloud. The fill spans the gap between the pair and the
            // cloud.
            FormulaData YwhiteARed = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);        //Yellow Area
            YwhiteARed.SetAttrs("Brush#307FFF00");                  //Colors Figured out w/ Paintable on Web

            // The mirror case: shaded only where the higher of Tenkan/Kijun is below the cloud
            // bottom, filling the gap under the cloud.
            FormulaData YellowARed = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);        //Yellow Area
            YellowARed.SetAttrs("Brush#30F4A460");                  //Colors Figured out w/ Paintable on Web

            // The two cloud fills split on which Senkou line is on top. When they are equal,
            // neither condition holds and that bar is left unshaded.
            FormulaData GBlueARed = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);    //Blue Area  IC Area
            GBlueARed.SetAttrs("Brush#300000FF");

            FormulaData GRedARed = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);     //Red Area   IC Area
            GRedARed.SetAttrs("Brush#30FF0000");

            // The TK fills follow the same rule for Tenkan versus Kijun. Equal values leave the
            // bar unshaded.
            FormulaData GreenA = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);                 //TK Green Area
            GreenA.SetAttrs("Brush#3500FFFF");

            FormulaData GTealA = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);                 //TK Teal Area
            GTealA.SetAttrs("Brush#30FF00FF");

            // The Tenkan/Kijun/Senkou lines are returned for drawing but marked not to show value
            // text.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //*********************************************

            FormulaData DD1 = REF(MA((H + L + C) / 3, 3), 1);              //Fast Line
            // DD1 is the 3-bar average of typical price as of the previous bar, a fast line that
            // ignores the current bar.
            DD1.Name = "DD";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // DD is DD1 one bar further back. Comparing the two shows whether the fast line rose
            // or fell from the prior bar.
            FormulaData DD = REF(DD1, 1);
            DD.Name = "DD1";
            DD.SetAttrs("Width2,ColorDarkGreen");

            // WD is a 15-bar typical-price average from the previous bar, a slower counterpart to
            // DD1.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);                //Slow Line
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bracket the fast line's last two values. Example: DD1 101 and DD 100
            // give PLmx 101 and PLmn 100. DALDARA 22 colors bars against this range.
            FormulaData PLmx = MAX(DD1, DD);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD1, DD);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(WD, false);

            // Green shading where the fast line rose from the prior bar, red where it fell. When
            // DD1 equals DD, neither fill applies.
            FormulaData GreenLite1 = FILLRGN(DD1 > DD, DD1, DD);                //Green Area Brighter
            GreenLite1.SetAttrs("Brush#5000FF00");

            FormulaData RedLite1 = FILLRGN(DD1 < DD, DD1, DD);                  //Red Area Brighter
            RedLite1.SetAttrs("Brush#80008000");


            //***Studies***


            FormulaData MA1a = EMA((OPEN + CLOSE) / 2, 2);
            // Each period gets a three-step chain on the open/close midpoint. MA1 is an EMA of
            // (OPEN+CLOSE)/2, MA2 is an EMA of MA1, and MA3 an EMA of MA2. MA3 is therefore always
            // one smoothing step behind MA2.
            MA1a.Name = "MA1a";

            FormulaData MA2a = EMA(MA1a, 2);
            MA2a.Name = "MA2a";
            MA2a.SetAttrs("Width2,ColorBlue");

            FormulaData MA3a = EMA(MA2a, 2);
            MA3a.Name = "MA3a";
            MA3a.SetAttrs("Width2,ColorRed");

            // The same chain repeats with the period stepping by 2 (4, 6, … 40), giving twenty
            // chains with letter suffixes b through t. Suffix letter position n corresponds to
            // period 2n.
            FormulaData MA1b = EMA((OPEN + CLOSE) / 2, 4);      //Calculate the EMA with the specified averaging period
            MA1b.Name = "MA1b";

            FormulaData MA2b = EMA(MA1b, 4);
            MA2b.Name = "MA2b";
            MA2b.SetAttrs("Width2,ColorBlue");

            FormulaData MA3b = EMA(MA2b, 4);
            MA3b.Name = "MA3b";
            MA3b.SetAttrs("Width2,ColorRed");

            FormulaData MA1c = EMA((OPEN + CLOSE) / 2, 6);      //Calculate the EMA with the specified averaging period
            MA1c.Name = "MA1c";

            FormulaData MA2c = EMA(MA1c, 6);
            MA2c.Name = "MA2c";
            MA2c.SetAttrs("Width2,ColorBlue");

            FormulaData MA3c = EMA(MA2c, 6);
            MA3c.Name = "MA3c";
            MA3c.SetAttrs("Width2,ColorRed");

            FormulaData MA1d = EMA((OPEN + CLOSE) / 2, 8);      //Calculate the EMA with the specified averaging period
            MA1d.Name = "MA1d";

            FormulaData MA2d = EMA(MA1d, 8);
            MA2d.Name = "MA2d";
            MA2d.SetAttrs("Width2,ColorBlue");

            FormulaData MA3d = EMA(MA2d, 8);
            MA3d.Name = "MA3d";
            MA3d.SetAttrs("Width2,ColorRed");

            FormulaData MA1e = EMA((OPEN + CLOSE) / 2, 10);      //Calculate the EMA with the specified averaging period
            MA1e.Name = "MA1e";

            FormulaData MA2e = EMA(MA1e, 10);
            MA2e.Name = "MA2e";
            MA2e.SetAttrs("Width2,ColorBlue");

            FormulaData MA3e = EMA(MA2e, 10);
            MA3e.Name = "MA3e";
            MA3e.SetAttrs("Width2,ColorRed");

            FormulaData MA1f = EMA((OPEN + CLOSE) / 2, 12);      //Calculate the EMA with the specified averaging period
            MA1f.Name = "MA1f";

            FormulaData MA2f = EMA(MA1f, 12);
            MA2f.Name = "MA2f";
            MA2f.SetAttrs("Width2,ColorBlue");

            FormulaData MA3f = EMA(MA2f, 12);
            MA3f.Name = "MA3f";
            MA3f.SetAttrs("Width2,ColorRed");

            FormulaData MA1g = EMA((OPEN + CLOSE) / 2, 14);      //Calculate the EMA with the specified averaging period
            MA1g.Name = "MA1g";

            FormulaData MA2g = EMA(MA1g, 14);
            MA2g.Name = "MA2g";
            MA2g.SetAttrs("Width2,ColorBlue");

            FormulaData MA3g = EMA(MA2g, 14);
            MA3g.Name = "MA3g";
            MA3g.SetAttrs("Width2,ColorRed");

            FormulaData MA1h = EMA((OPEN + CLOSE) / 2, 16);      //Calculate the EMA with the specified averaging period
            MA1h.Name = "MA1h";

            FormulaData MA2h = EMA(MA1h, 16);
            MA2h.Name = "MA2h";
            MA2h.SetAttrs("Width2,ColorBlue");

            FormulaData MA3h = EMA(MA2h, 16);
            MA3h.Name = "MA3h";
            MA3h.SetAttrs("Width2,ColorRed");

            FormulaData MA1i = EMA((OPEN + CLOSE) / 2, 18);      //Calculate the EMA with the specified averaging period
            MA1i.Name = "MA1i";

            FormulaData MA2i = EMA(MA1i, 18);
            MA2i.Name = "MA2i";
            MA2i.SetAttrs("Width2,ColorBlue");

            FormulaData MA3i = EMA(MA2i, 18);
            MA3i.Name = "MA3i";
            MA3i.SetAttrs("Width2,ColorRed");

            FormulaData MA1j = EMA((OPEN + CLOSE) / 2, 20);      //Calculate the EMA with the specified averaging period
            MA1j.Name = "MA1j";

            FormulaData MA2j = EMA(MA1j, 20);
            MA2j.Name = "MA2j";
            MA2j.SetAttrs("Width2,ColorBlue");

            FormulaData MA3j = EMA(MA2j, 20);
            MA3j.Name = "MA3j";
            MA3j.SetAttrs("Width2,ColorRed");

            FormulaData MA1k = EMA((OPEN + CLOSE) / 2, 22);      //Calculate the EMA with the specified averaging period
            MA1k.Name = "MA1k";

            FormulaData MA2k = EMA(MA1k, 22);
            MA2k.Name = "MA2k";
            MA2k.SetAttrs("Width2,ColorBlue");

            FormulaData MA3k = EMA(MA2k, 22);
            MA3k.Name = "MA3k";
            MA3k.SetAttrs("Width2,ColorRed");

            FormulaData MA1l = EMA((OPEN + CLOSE) / 2, 24);      //Calculate the EMA with the specified averaging period
            MA1l.Name = "MA1l";

            FormulaData MA2l = EMA(MA1l, 24);
            MA2l.Name = "MA2l";
            MA2l.SetAttrs("Width2,ColorBlue");

            FormulaData MA3l = EMA(MA2l, 24);
            MA3l.Name = "MA3l";
            MA3l.SetAttrs("Width2,ColorRed");

            FormulaData MA1m = EMA((OPEN + CLOSE) / 2, 26);      //Calculate the EMA with the specified averaging period
            MA1m.Name = "MA1m";

            FormulaData MA2m = EMA(MA1m, 26);
            MA2m.Name = "MA2m";
            MA2m.SetAttrs("Width2,ColorBlue");

            FormulaData MA3m = EMA(MA2m, 26);
            MA3m.Name = "MA3m";
            MA3m.SetAttrs("Width2,ColorRed");

            FormulaData MA1n = EMA((OPEN + CLOSE) / 2, 28);      //Calculate the EMA with the specified averaging period
            MA1n.Name = "MA1n";

            FormulaData MA2n = EMA(MA1n, 28);
            MA2n.Name = "MA2n";
            MA2n.SetAttrs("Width2,ColorBlue");

            FormulaData MA3n = EMA(MA2n, 28);
            MA3n.Name = "MA3n";
            MA3n.SetAttrs("Width2,ColorRed");

            FormulaData MA1o = EMA((OPEN + CLOSE) / 2, 30);      //Calculate the EMA with the specified averaging period
            MA1o.Name = "MA1o";

            FormulaData MA2o = EMA(MA1o, 30);
            MA2o.Name = "MA2o";
            MA2o.SetAttrs("Width2,ColorBlue");

            FormulaData MA3o = EMA(MA2o, 30);
            MA3o.Name = "MA3o";
            MA3o.SetAttrs("Width2,ColorRed");

            FormulaData MA1p = EMA((OPEN + CLOSE) / 2, 32);      //Calculate the EMA with the specified averaging period
            MA1p.Name = "MA1p";

            FormulaData MA2p = EMA(MA1p, 32);
            MA2p.Name = "MA2p";
            MA2p.SetAttrs("Width2,ColorBlue");

            FormulaData MA3p = EMA(MA2p, 32);
            MA3p.Name = "MA3p";
            MA3p.SetAttrs("Width2,ColorRed");

            FormulaData MA1q = EMA((OPEN + CLOSE) / 2, 34);      //Calculate the EMA with the specified averaging period
            MA1q.Name = "MA1q";

            FormulaData MA2q = EMA(MA1q, 34);
            MA2q.Name = "MA2q";
            MA2q.SetAttrs("Width2,ColorBlue");

            FormulaData MA3q = EMA(MA2q, 34);
            MA3q.Name = "MA3q";
            MA3q.SetAttrs("Width2,ColorRed");

            FormulaData MA1r = EMA((OPEN + CLOSE) / 2, 36);      //Calculate the EMA with the specified averaging period
            MA1r.Name = "MA1r";

            FormulaData MA2r = EMA(MA1r, 36);
            MA2r.Name = "MA2r";
            MA2r.SetAttrs("Width2,ColorBlue");

            FormulaData MA3r = EMA(MA2r, 36);
            MA3r.Name = "MA3r";
            MA3r.SetAttrs("Width2,ColorRed");

            FormulaData MA1s = EMA((OPEN + CLOSE) / 2, 38);      //Calculate the EMA with the specified averaging period
            MA1s.Name = "MA1s";

            FormulaData MA2s = EMA(MA1s, 38);
            MA2s.Name = "MA2s";
            MA2s.SetAttrs("Width2,ColorBlue");

            FormulaData MA3s = EMA(MA2s, 38);
            MA3s.Name = "MA3s";
            MA3s.SetAttrs("Width2,ColorRed");

            FormulaData MA1t = EMA((OPEN + CLOSE) / 2, 40);      //Calculate the EMA with the specified averaging period
            // The period-40 chain is the last of the twenty and feeds flag A20.
            MA1t.Name = "MA1t";

            FormulaData MA2t = EMA(MA1t, 40);
            MA2t.Name = "MA2t";
            MA2t.SetAttrs("Width2,ColorBlue");

            FormulaData MA3t = EMA(MA2t, 40);
            MA3t.Name = "MA3t";
            MA3t.SetAttrs("Width2,ColorRed");

            // A1 is 1 when MA2 is above MA3 by ratio at period 2, else 0. Example: MA2a 101 and
            // MA3a 100 give 1.01, so A1 is 1. Equal values give a ratio of exactly 1 and leave A1
            // at 0.
            FormulaData A1 = IF((MA2a / MA3a > 1), 1, 0);
            A1.Name = "A1";

            FormulaData A2 = IF((MA2b / MA3b > 1), 1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF((MA2c / MA3c > 1), 1, 0);
            A3.Name = "A3";

            FormulaData A4 = IF((MA2d / MA3d > 1), 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF((MA2e / MA3e > 1), 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF((MA2f / MA3f > 1), 1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF((MA2g / MA3g > 1), 1, 0);
            A7.Name = "A7";

            FormulaData A8 = IF((MA2h / MA3h > 1), 1, 0);
            A8.Name = "A8";

            FormulaData A9 = IF((MA2i / MA3i > 1), 1, 0);
            A9.Name = "A9";

            // Flag An always reads the chain of period 2n, so A10 tests period 20. The DALDARA
            // value that selects An is n+1, so DALDARA 11 colors by this period-20 flag.
            FormulaData A10 = IF((MA2j / MA3j > 1), 1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF((MA2k / MA3k > 1), 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF((MA2l / MA3l > 1), 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF((MA2m / MA3m > 1), 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF((MA2n / MA3n > 1), 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF((MA2o / MA3o > 1), 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF((MA2p / MA3p > 1), 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF((MA2q / MA3q > 1), 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF((MA2r / MA3r > 1), 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF((MA2s / MA3s > 1), 1, 0);
            A19.Name = "A19";

            // A20 tests the slowest chain, period 40, and is selected by DALDARA 21.
            FormulaData A20 = IF((MA2t / MA3t > 1), 1, 0);
            A20.Name = "A20";

            // Total counts how many of the 20 period pairs are in the A=1 state, so it runs from 0
            // to 20. For example, if 14 periods have MA2 above MA3, Total is 14. If it was 15 the
            // bar before, DALDARA 1 treats the bar as falling.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // TotalA is a 5-bar average of Total and uses the same 0 to 20 scale.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup counts an unchanged close as up. CloseDn below is its strict complement, so
            // on any bar with a prior close exactly one of the two is true.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            // Every AA pair uses Closeup and CloseDn to split one color condition into its
            // up-close and down-close versions.
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA selects the bar-coloring mode. 1 compares Total with the previous bar. 2 through
            // 21 test one crossover flag, A(DALDARA-1), so DALDARA 2 uses A1 and DALDARA 21 uses A20. 22 and
            // 23 are handled by AA5-AA16. With DALDARA 0, every branch fails and all bars stay NaN, so
            // no bar is recolored.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup,STOCK,
                  IF(DALDARA == 2 & A1 == 0 & Closeup,STOCK,
                  IF(DALDARA == 3 & A2 == 0 & Closeup,STOCK,
                  IF(DALDARA == 4 & A3 == 0 & Closeup,STOCK,
                  IF(DALDARA == 5 & A4 == 0 & Closeup,STOCK,
                  IF(DALDARA == 6 & A5 == 0 & Closeup,STOCK,
                  IF(DALDARA == 7 & A6 == 0 & Closeup,STOCK,
                  IF(DALDARA == 8 & A7 == 0 & Closeup,STOCK,
                  IF(DALDARA == 9 & A8 == 0 & Closeup,STOCK, 
                  IF(DALDARA == 10& A9 == 0 & Closeup,STOCK,
                  IF(DALDARA == 11& A10 == 0 & Closeup,STOCK,
                  IF(DALDARA == 12& A11 == 0 & Closeup,STOCK,
                  IF(DALDARA == 13& A12 == 0 & Closeup,STOCK,
                  IF(DALDARA == 14& A13 == 0 & Closeup,STOCK,
                  IF(DALDARA == 15& A14 == 0 & Closeup,STOCK,
                  IF(DALDARA == 16& A15 == 0 & Closeup,STOCK,
                  IF(DALDARA == 17& A16 == 0 & Closeup,STOCK,
                  IF(DALDARA == 18& A17 == 0 & Closeup,STOCK,
                  IF(DALDARA == 19& A18 == 0 & Closeup,STOCK,
                  IF(DALDARA == 20& A19 == 0 & Closeup,STOCK,
                  IF(DALDARA == 21& A20 == 0 & Closeup,STOCK, double.NaN)))))))))))))))))))));            
            // AA1 pairs a white brush with a dark red outline for up closes in the flag-0 or
            // falling-Total state. AA2 carries the same state for down closes with a dark red
            // brush.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
           
            // This is the same chain as AA1 with CloseDn in place of Closeup. Every DALDARA number and
            // flag index has to stay aligned with AA1, AA3 and AA4, or a mode will color only part
            // of its bars.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
                  IF(DALDARA == 2 & A1 == 0 & CloseDn,STOCK,
                  IF(DALDARA == 3 & A2 == 0 & CloseDn,STOCK,
                  IF(DALDARA == 4 & A3 == 0 & CloseDn,STOCK,
                  IF(DALDARA == 5 & A4 == 0 & CloseDn,STOCK,
                  IF(DALDARA == 6 & A5 == 0 & CloseDn,STOCK,
                  IF(DALDARA == 7 & A6 == 0 & CloseDn,STOCK,
                  IF(DALDARA == 8 & A7 == 0 & CloseDn,STOCK,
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
            // For DALDARA 1 through 21, AA1 to AA4 between them cover every bar with a prior close
            // and prior Total. The flag or Total test picks AA1/AA2 or AA3/AA4, and
            // Closeup/CloseDn picks within the pair.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // This is the rising-or-flat branch. For DALDARA 1, ">=" puts bars where Total is
            // unchanged here, not in AA1 or AA2.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
            // AA3 and AA4 are the flag-1 side in blue: white brush on up closes, blue brush on
            // down closes.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // None of the four chains has a branch for DALDARA 22 or 23, so in those modes all
            // four are NaN on every bar and only AA5 to AA16 color bars.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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

            // DALDARA 22 colors bars against the two-bar envelope PLmn/PLmx. Red means the close is
            // below both price lines, blue means it is at or above both, and gold means it is
            // between them (or on PLmn).
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup,STOCK, double.NaN);
            // Red, blue and gold cover the whole number line for the close: below PLmn, at or
            // above PLmx, or from PLmn up to PLmx. Example: with PLmn 100 and PLmx 101, a close of
            // 99.5 is red, 101.2 blue and 100.4 gold.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn,STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Because the test is >= PLmx, a close exactly on a flat fast line (PLmn equal to
            // PLmx) falls here as blue.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup,STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn,STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // It can only be true when PLmn < PLmx, that is, when the fast line moved from the
            // prior bar.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same red/blue/gold scheme, measured against the lower and higher of
            // Tenkan and Kijun.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Example for mode 23: Tenkan 105 and Kijun 101 give MnTK 101 and MxTK 105. A close of
            // 106 is blue, 103 gold and 99 red, with the brush chosen by up or down close.
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup,STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // All sixteen bar series are marked not to show value text.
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

            // The order here is bands, cloud lines, cloud and TK fills, fast and slow lines with
            // their fills, then the sixteen bar series. Series not listed, such as MID, Base, TR,
            // the EMA chains, the A flags and Total, feed the listed ones but are not themselves
            // returned.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                YwhiteARed, YellowARed, GBlueARed, GRedARed, GreenA, GTealA,
                DD1, DD, WD, GreenLite1, RedLite1,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Returns the fixed display name "Clouds", which does not depend on any parameter.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Always returns an empty description string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
 
    }

}//end namespace
