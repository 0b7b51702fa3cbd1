/*
 * Two chart formulas for the "HK" category, each of which reads price series from the data
 * provider handed to Run. Each builds derived series, styles them through attribute strings and
 * returns them in a FormulaPackage. The first overlays five moving averages with fills between
 * neighbours, a channel built from prior-bar extremes, and bars recoloured under one of four
 * modes. The second overlays four displaced averages of the bar's mean price with fills between
 * neighbours. In both, Run stores the provider before building any series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula that combines stacked averages, a 30/50/70 channel and mode-selected bar
    /// colouring in one package.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_5_MA_Basic_TelneVia_Donchain_Channel_30_70 : FormulaBase
    {
        /// <summary>
        /// Colouring mode read in Run; only 1, 2, 3 and 4 produce coloured bars.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Lookback length in bars for the four channel extremes.
        /// </summary>
        public double PER;

        /// <summary>
        /// Registers the two parameters with their text values; "DALDARA" defaults to "1" and "per"
        /// to "60".
        /// </summary>
        public DALDARA_HK_5_MA_Basic_TelneVia_Donchain_Channel_30_70()
        {
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.INTERNAL);
            AddParam("per", "60", "0", "100", "", FormulaParamType.INTERNAL);
        }

        /// <summary>
        /// Builds every series from DP and returns them in one package; no state survives between
        /// calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first, since CLOSE, HIGH, LOW and STOCK below are taken from the provider.
            DataProvider = DP;

            // Three exponential averages (3, 6, 18) and two simple ones (50, 200), ordered fastest
            // to slowest so that each fill pair below compares a faster line with the next slower
            // one.
            FormulaData M1 = EMA(CLOSE, 3); M1.Name = "M1"; M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = EMA(CLOSE, 6); M2.Name = "M2"; M2.SetAttrs("Width2,ColorRed");
            FormulaData M3 = EMA(CLOSE, 18); M3.Name = "M3"; M3.SetAttrs("Width2,ColorBlue");
            FormulaData M4 = MA(CLOSE, 50); M4.Name = "M4"; M4.SetAttrs("Width2,ColorOrange");
            FormulaData M5 = MA(CLOSE, 200); M5.Name = "M5"; M5.SetAttrs("Width2,ColorBlack");

            // Per-bar upper and lower of M1 and M2, used only by colouring mode 3 and never
            // returned.
            FormulaData Mx = MAX(M1, M2); Mx.Name = "Mx";
            FormulaData Mn = MIN(M1, M2); Mn.Name = "Mn";

            // Hides the value text of the five average lines.
            SETTEXTVISIBLE(M1, false);
            SETTEXTVISIBLE(M2, false);
            SETTEXTVISIBLE(M3, false);
            SETTEXTVISIBLE(M4, false);
            SETTEXTVISIBLE(M5, false);

            // Each neighbouring pair gets one hue, at alpha 20 when the faster line is above and
            // at the denser alpha 50 when it is below; on bars where the two are equal, neither
            // fill applies.
            FormulaData M1_M2_uptrend = FILLRGN(M1 > M2, M1, M2); M1_M2_uptrend.SetAttrs("Brush#20008000");
            FormulaData M1_M2_dntrend = FILLRGN(M1 < M2, M1, M2); M1_M2_dntrend.SetAttrs("Brush#50008000");

            FormulaData M2_M3_uptrend = FILLRGN(M2 > M3, M2, M3); M2_M3_uptrend.SetAttrs("Brush#20FF0000");
            FormulaData M2_M3_dntrend = FILLRGN(M2 < M3, M2, M3); M2_M3_dntrend.SetAttrs("Brush#50FF0000");

            FormulaData M3_M4_uptrend = FILLRGN(M3 > M4, M3, M4); M3_M4_uptrend.SetAttrs("Brush#200000FF");
            FormulaData M3_M4_dntrend = FILLRGN(M3 < M4, M3, M4); M3_M4_dntrend.SetAttrs("Brush#500000FF");

            FormulaData M4_M5_uptrend = FILLRGN(M4 > M5, M4, M5); M4_M5_uptrend.SetAttrs("Brush#20FF8000");
            FormulaData M4_M5_dntrend = FILLRGN(M4 < M5, M4, M5); M4_M5_dntrend.SetAttrs("Brush#50FF8000");

            // REF(...,1) shifts the window back one bar, so each extreme covers the PER bars
            // before the current one and the current bar can close outside the channel. hh is the
            // highest high, hl the highest low, lh the lowest high and ll the lowest low.
            FormulaData hh = HHV(REF(HIGH, 1), PER); hh.Name = "hh"; hh.SetAttrs("Width2,ColorBlack");
            FormulaData hl = HHV(REF(LOW, 1), PER); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlack");
            FormulaData lh = LLV(REF(HIGH, 1), PER); lh.Name = "lh"; lh.SetAttrs("Width2,ColorBlack");
            FormulaData ll = LLV(REF(LOW, 1), PER); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlack");

            // Levels at 30, 50 and 70 percent of the channel height above ll; with ll 100 and hh
            // 200, Height is 100 and DCA1, DCA2 and DCA3 are 130, 150 and 170.
            FormulaData Height = hh - ll; Height.Name = "Height";
            FormulaData DCA1 = ll + Height * 0.3; DCA1.Name = "DCA1"; DCA1.SetAttrs("Width2,ColorRed");
            FormulaData DCA2 = ll + Height * 0.5; DCA2.Name ="DCA2"; DCA2.SetAttrs("Width2,ColorBlue");
            FormulaData DCA3 = ll + Height * 0.7; DCA3.Name = "DCA3"; DCA3.SetAttrs("Width2,ColorGreen");

            // Condition 1 fills on every bar; read from top, the bands are hh to hl, hl to DCA3,
            // DCA3 to DCA1, DCA1 to lh and lh to ll.
            FormulaData reg1 = FILLRGN(1, hl, DCA3); reg1.SetAttrs("ExtendLR,Brush#20008000");
            FormulaData reg2 = FILLRGN(1, DCA3, DCA1); reg2.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData reg3 = FILLRGN(1, DCA1, lh); reg3.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData reg4 = FILLRGN(1, hh, hl); reg4.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData reg5 = FILLRGN(1, lh, ll); reg5.SetAttrs("ExtendLR,Brush#4098FB98");

            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);

            SETTEXTVISIBLE(DCA1, false);
            SETTEXTVISIBLE(DCA2, false);
            SETTEXTVISIBLE(DCA3, false);

            // Complementary flags: an unchanged close counts as up, so every bar with a prior
            // close is in exactly one of the two.
            FormulaData upstk = CLOSE >= REF(CLOSE, 1); upstk.Name = "Closeup";
            FormulaData dnstk = CLOSE < REF(CLOSE, 1); dnstk.Name = "CloseDn";

            // DALDARA picks one of four bar-colouring modes; each mode's conditions cover every bar,
            // so exactly one of its series draws and the rest stay NaN. DALDARA of 0 or any value
            // outside 1 to 4 leaves all eighteen series NaN and no coloured bars are drawn. White
            // fill marks a close at or above the prior close, solid fill a lower close.
            FormulaData AA1 = IF(DALDARA == 1 & CLOSE >= M1 & upstk, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA2 = IF(DALDARA == 1 & CLOSE >= M1 & dnstk, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF(DALDARA == 1 & CLOSE < M1 & upstk, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA4 = IF(DALDARA == 1 & CLOSE < M1 & dnstk, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Same four cases as mode 1, measured against the 6-period EMA instead of the 3-period
            // one.
            FormulaData AA5 = IF(DALDARA == 2 & CLOSE >= M2 & upstk, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA6 = IF(DALDARA == 2 & CLOSE >= M2 & dnstk, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA7 = IF(DALDARA == 2 & CLOSE < M2 & upstk, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF(DALDARA == 2 & CLOSE < M2 & dnstk, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 3 compares against both fast averages: above the higher of M1 and M2 is blue,
            // below the lower is dark red, and between them (or on Mn) is gold. A close exactly
            // on Mn, below Mx, is gold.
            FormulaData AA9 = IF(DALDARA == 3 & CLOSE >= Mx & upstk, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF(DALDARA == 3 & CLOSE >= Mx & dnstk, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA11 = IF(DALDARA == 3 & CLOSE < Mn & upstk, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA12 = IF(DALDARA == 3 & CLOSE < Mn & dnstk, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA13 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & upstk, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & dnstk, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 4 ignores where the close sits and colours by the order of the two fast
            // averages, blue while M1 is at or above M2.
            FormulaData AA15 = IF(DALDARA == 4 & M1 >= M2 & upstk, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 4 & M1 >= M2 & dnstk, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA17 = IF(DALDARA == 4 & M1 < M2 & upstk, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA18 = IF(DALDARA == 4 & M1 < M2 & dnstk, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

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


            // Mx, Mn, Height, DCA1, DCA3, upstk and dnstk only feed other series and are left out,
            // so DCA2 is the one channel level drawn as a line.
            return new FormulaPackage(new FormulaData[] { M1, M2, M3, M4, M5, M1_M2_uptrend, M1_M2_dntrend, M2_M3_uptrend, M2_M3_dntrend,
                M3_M4_uptrend, M3_M4_dntrend, M4_M5_uptrend, M4_M5_dntrend, hh, hl, lh, ll, DCA2, reg1, reg2, reg3, reg4, reg5, AA1, AA2, AA3,
            AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18}, "");
        }

        /// <summary>
        /// Display name of the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

    /// <summary>
    /// Chart formula that overlays four moving averages of the mean bar price, each shifted right
    /// by DISPLACE bars, with fills between neighbouring averages.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dots : FormulaBase
    {
        /// <summary>
        /// Window lengths for the four averages, with defaults of 5, 20, 60 and 120.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        /// <summary>
        /// Number of bars each average is shifted by; the default of 1 uses only completed bars.
        /// </summary>
        public double DISPLACE;

        public HK_Dots()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.INTERNAL);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.INTERNAL);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.INTERNAL);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.INTERNAL);
            AddParam("Displace", "1", "0", "10", "", FormulaParamType.INTERNAL);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Price is the mean of open, high, low and close, so a bar with O 10, H 14, L 8 and C
            // 12 gives 11.
            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            // REF shifts the average by DISPLACE bars; with N1 5 and DISPLACE 1, m1 on a bar is
            // the mean Price of the five bars before it, and DISPLACE 0 includes the current bar.
            FormulaData m1 = REF(MA(Price, N1), DISPLACE); m1.Name = "M1"; m1.SetAttrs("Width2,ColorGreen");
            FormulaData m2 = REF(MA(Price, N2), DISPLACE); m2.Name = "M2"; m2.SetAttrs("Width2,ColorRed");
            FormulaData m3 = REF(MA(Price, N3), DISPLACE); m3.Name = "M3"; m3.SetAttrs("Width2,ColorBlue");
            FormulaData m4 = REF(MA(Price, N4), DISPLACE); m4.Name = "M4"; m4.SetAttrs("Width2,ColorBlack");

            // Blue when the faster average is above, red when below, and the alpha rises from 15
            // to 30 to 45 for the slower pairs, so the outer bands draw denser.
            FormulaData m1_m2_uptrend = FILLRGN(m1 > m2, m1, m2); m1_m2_uptrend.SetAttrs("Brush#150000FF");
            FormulaData m1_m2_dntrend = FILLRGN(m1 < m2, m1, m2); m1_m2_dntrend.SetAttrs("Brush#15FF0000");

            FormulaData m2_m3_uptrend = FILLRGN(m2 > m3, m2, m3); m2_m3_uptrend.SetAttrs("Brush#300000FF");
            FormulaData m2_m3_dntrend = FILLRGN(m2 < m3, m2, m3); m2_m3_dntrend.SetAttrs("Brush#30FF0000");

            FormulaData m3_m4_uptrend = FILLRGN(m3 > m4, m3, m4); m3_m4_uptrend.SetAttrs("Brush#450000FF");
            FormulaData m3_m4_dntrend = FILLRGN(m3 < m4, m3, m4); m3_m4_dntrend.SetAttrs("Brush#45FF0000");

            // Price is used only to build the averages and is not returned.
            return new FormulaPackage(new FormulaData[] { m1, m2, m3, m4, m1_m2_uptrend, m1_m2_dntrend, m2_m3_uptrend, 
            m2_m3_dntrend, m3_m4_uptrend, m3_m4_dntrend}, "");
        }

        public override string LongName
        {
            get { return "MA's"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

}
