/*
 * Builds a price-chart overlay from bar data. It draws a channel from the highest and lowest prior
 * highs and lows over PER bars, with levels at 20, 50 and 80 percent and shaded zones between
 * them, plus a band between two short moving averages. Three pairs of moving averages of different
 * lengths each drive a -1/0/1 trend state, and a fourth scheme compares the close with two shifted
 * Butterworth-filtered typical-price lines. DALDARA picks which of these four schemes colours the
 * candles. Run sets DataProvider before building any series, so every later series is computed
 * from that provider.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Donchain_Channel_20_80_JB_MAC_Channel : FormulaBase
    {
        /// <summary>
        /// Lookback for the four channel series in Run; each window covers the PER bars ending one
        /// bar back.
        /// </summary>
        public double PER;
        /// <summary>
        /// Period of the Butterworth filter that produces A1.
        /// </summary>
        public double N1;
        /// <summary>
        /// Period of the Butterworth filter that produces A2.
        /// </summary>
        public double N2;
        /// <summary>
        /// Number of bars both filtered lines are shifted back by REF before they are compared with
        /// the close.
        /// </summary>
        public double DISPLACE;
        /// <summary>
        /// Colouring mode, tested only by exact equality with 1, 2, 3 or 4, so a fractional value
        /// or one outside that set matches no group and colours nothing.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_Donchain_Channel_20_80_JB_MAC_Channel()
        {
            // Each registered name matches one of the fields above apart from letter case.
            AddParam("Per", "60", "10", "100", "");
            AddParam("N1", "3", "2", "100", "");
            AddParam("N2", "5", "3", "100", "");
            AddParam("Displace", "2", "0", "10", "");
            AddParam("DALDARA", "1", "0", "4", "");

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // REF(...,1) drops the current bar before the window is taken, so with PER 60 the
            // window is bars t-60 to t-1 and the current bar never moves the channel.
            FormulaData HH = HHV(REF(HIGH, 1), PER); HH.Name = "hh"; HH.SetAttrs("Width2,ColorBlack");
            FormulaData HL = HHV(REF(LOW, 1), PER); HL.Name = "hl"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LH = LLV(REF(HIGH, 1), PER); LH.Name = "lh"; LH.SetAttrs("Width2,ColorBlack");
            FormulaData LL = LLV(REF(LOW, 1), PER); LL.Name = "ll"; LL.SetAttrs("Width2,ColorBlack");
            // Example: LL 100 and HH 150 give Height 50, so DCA1 is 110, DCA2 is 125 and DCA3 is
            // 140.
            FormulaData Height = HH - LL; Height.Name = "Height";
            FormulaData DCA1 = LL + Height * 0.2; DCA1.Name = "DCA1"; DCA1.SetAttrs("Width2,ColorRed");
            FormulaData DCA2 = LL + Height * 0.5; DCA2.Name = "DCA2"; DCA2.SetAttrs("Width2,ColorBlue");
            FormulaData DCA3 = LL + Height * 0.8; DCA3.Name = "DCA3"; DCA3.SetAttrs("Width2,ColorGreen");
            // DCA1 and DCA3 are not in the returned package, so they show only as edges of these
            // fills; the five fills stack from HH down to LL.
            FormulaData RGN1 = FILLRGN(1, HL, DCA3); RGN1.SetAttrs("ExtendLR,Brush#20008000");
            FormulaData RGN2 = FILLRGN(1, DCA3, DCA1); RGN2.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData RGN3 = FILLRGN(1, DCA1, LH); RGN3.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData RGN4 = FILLRGN(1, HH, HL); RGN4.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData RGN5 = FILLRGN(1, LH, LL); RGN5.SetAttrs("ExtendLR,Brush#4098FB98");
            SETTEXTVISIBLE(HH, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LH, false);
            SETTEXTVISIBLE(DCA1, false);
            SETTEXTVISIBLE(DCA2, false);
            SETTEXTVISIBLE(DCA3, false);


            // MAH and MAL are the only averages drawn as lines, with RGN6 shading between them.
            FormulaData MAH = MA(H, 10); MAH.Name = "MAH"; MAH.SetAttrs("Width2,ColorGreen");
            FormulaData MAL = MA(L, 8); MAL.Name = "MAL"; MAL.SetAttrs("Width2,ColorRed");
            FormulaData RGN6 = FILLRGN(1, MAH, MAL); RGN6.SetAttrs("ExtendLR,Brush#6000CED1");

            // The 50/40 and 200/160 pairs are not returned and serve only as inputs to the MXC/MNC
            // bounds below.
            FormulaData MAHW = MA(H, 50); MAHW.Name = "MAHW"; MAHW.SetAttrs("Width3,ColorGreen");
            FormulaData MALW = MA(L, 40); MALW.Name = "MALW"; MALW.SetAttrs("Width3,ColorRed");

            FormulaData MAHM = MA(H, 200); MAHM.Name = "MAHM"; MAHM.SetAttrs("Width4,ColorGreen");
            FormulaData MALM = MA(L, 160); MALM.Name = "MALM"; MALM.SetAttrs("Width4,ColorRed");

            SETTEXTVISIBLE(MAH, false);
            SETTEXTVISIBLE(MAL, false);
            // MAX and MIN give the upper and lower band edges whichever average happens to be
            // higher on a bar.
            FormulaData MXCD = MAX(MAH, MAL); MXCD.Name = "MXCD";
            FormulaData MNCD = MIN(MAH, MAL); MNCD.Name = "MNCD";
            FormulaData MXCW = MAX(MAHW, MALW); MXCW.Name = "MXCW";
            FormulaData MNCW = MIN(MAHW, MALW); MNCW.Name = "MNCW";
            FormulaData MXCM = MAX(MAHM, MALM); MXCM.Name = "MXCM";
            FormulaData MNCM = MIN(MAHM, MALM); MNCM.Name = "MNCM";

            // SUM of a 0/1 condition over 2 bars exceeds 1 only when both the current and prior
            // bar meet it. So two consecutive closes at or above MXCD act as LongD's trigger and
            // two consecutive closes below MNCD as its reset. Each Short series swaps the two
            // roles, and closes between the edges meet neither.
            FormulaData LongD = BARSSINCEWITHRESET(SUM((CLOSE >= MXCD), 2) > 1, SUM(CLOSE < MNCD, 2) > 1); LongD.Name = "LongD";
            FormulaData ShortD = BARSSINCEWITHRESET(SUM((CLOSE < MNCD), 2) > 1, SUM(CLOSE >= MXCD, 2) > 1); ShortD.Name = "ShortD";
            FormulaData LongW = BARSSINCEWITHRESET(SUM((CLOSE >= MXCW), 2) > 1, SUM(CLOSE < MNCW, 2) > 1); LongW.Name = "LongW";
            FormulaData ShortW = BARSSINCEWITHRESET(SUM((CLOSE < MNCW), 2) > 1, SUM(CLOSE >= MXCW, 2) > 1); ShortW.Name = "ShortW";
            FormulaData LongM = BARSSINCEWITHRESET(SUM((CLOSE >= MXCM), 2) > 1, SUM(CLOSE < MNCM, 2) > 1); LongM.Name = "LongM";
            FormulaData ShortM = BARSSINCEWITHRESET(SUM((CLOSE < MNCM), 2) > 1, SUM(CLOSE >= MXCM, 2) > 1); ShortM.Name = "ShortM";

            // LongD is tested first, so where both counters are non-zero Sys1 is 1; it is -1 only
            // when LongD is zero and ShortD is not.
            FormulaData Sys1 = IF(LongD, 1, IF(ShortD, -1, 0)); Sys1.Name = "Sys1";
            FormulaData Sys2 = IF(LongW, 1, IF(ShortW, -1, 0)); Sys2.Name = "Sys2";
            FormulaData Sys3 = IF(LongM, 1, IF(ShortM, -1, 0)); Sys3.Name = "Sys3";

            // Typical price example: high 12, low 8, close 10 gives 10, which is then filtered
            // with period N1 and shifted DISPLACE bars.
            FormulaData A1 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N1), DISPLACE);
            A1.Name = "A1"; A1.SetAttrs("width3,ColorCyan");
            FormulaData A2 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N2), DISPLACE);
            A2.Name = "A2"; A2.SetAttrs("width3,ColorMagenta");
            // SLMx and SLMn bound the two filtered lines so mode 4 does not depend on which filter
            // is higher.
            FormulaData SLMx = MAX(A1, A2); SLMx.Name = "SLMx";
            FormulaData SLMn = MIN(A1, A2); SLMn.Name = "SLMn";
            SETTEXTVISIBLE(A1, false);
            SETTEXTVISIBLE(A2, false);

            // The two flags are exclusive and an unchanged close counts as up.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // Only the group whose DALDARA value matches can produce values; every other group is NaN
            // on every bar, so only one colouring shows. DALDARA 0 leaves all bars uncoloured.
            FormulaData AA1 = IF(DALDARA == 1 & Sys1 == -1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Within a group the Sys value (-1, 1 or 0) and the up/down flag split the bars into
            // six exclusive cases, so at most one AA series has a value on a bar. Up bars get a
            // white brush with the state colour as outline, and down bars are filled with that
            // colour.
            FormulaData AA2 = IF(DALDARA == 1 & Sys1 == -1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF(DALDARA == 1 & Sys1 == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & Sys1 == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA5 = IF(DALDARA == 1 & Sys1 == 0 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF(DALDARA == 1 & Sys1 == 0 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            FormulaData AA7 = IF(DALDARA == 2 & Sys2 == -1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF(DALDARA == 2 & Sys2 == -1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA9 = IF(DALDARA == 2 & Sys2 == 1 & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF(DALDARA == 2 & Sys2 == 1 & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA11 = IF(DALDARA == 2 & Sys2 == 0 & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF(DALDARA == 2 & Sys2 == 0 & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            FormulaData AA13 = IF(DALDARA == 3 & Sys3 == -1 & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA14 = IF(DALDARA == 3 & Sys3 == -1 & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA15 = IF(DALDARA == 3 & Sys3 == 1 & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 3 & Sys3 == 1 & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA17 = IF(DALDARA == 3 & Sys3 == 0 & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF(DALDARA == 3 & Sys3 == 0 & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // For DALDARA 4 the trend comes from where the close sits against the two filtered lines
            // instead of a Sys state.
            FormulaData AA19 = IF(DALDARA == 4 & CLOSE < SLMn & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA20 = IF(DALDARA == 4 & CLOSE < SLMn & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Since SLMn never exceeds SLMx the three zones are exclusive; with SLMn 100 and SLMx
            // 104, a close of 99 is dark red, 104 is blue and 102 is gold.
            FormulaData AA21 = IF(DALDARA == 4 & CLOSE >= SLMx & Closeup, STOCK, double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA22 = IF(DALDARA == 4 & CLOSE >= SLMx & CloseDn, STOCK, double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // A close exactly on SLMn, below SLMx, is gold.
            FormulaData AA23 = IF(DALDARA == 4 & CLOSE < SLMx & CLOSE >= SLMn & Closeup, STOCK, double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA24 = IF(DALDARA == 4 & CLOSE < SLMx & CLOSE >= SLMn & CloseDn, STOCK, double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            // Height, A1, A2, the Sys states and the longer averages are left out, so they act
            // only as inputs to the returned lines, fills and candle series.
            return new FormulaPackage(new FormulaData[] {

            HH, HL, LH, LL,
            DCA2, RGN1, RGN2, RGN3, RGN4, RGN5, MAH, MAL, RGN6, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24 }, "");
        }
        /// <summary>
        /// The short name shown for the indicator is "Bands".
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
