/*
 * Draws a price-chart overlay from the bars of the data provider passed to Run. It plots bands
 * around a one-bar-shifted typical-price average, seven volatility-stop levels with fills between
 * them, a short and a medium typical-price pair with a fill, and bar colouring chosen by the
 * DALDARA parameter. Run builds every series in one pass. Its first part ranks the close against
 * four high/low midpoint lines to get a score, and the sign of that score picks the long or short
 * stop levels. The same TOTAL variable is then reused for a count of bullish body averages, which
 * drives colouring mode 1.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Qstick_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// BBN is the window, in bars, of both the MID average and the STDP spread of the close
        /// that places the four bands around it.
        /// </summary>
        public double BBN;
        /// <summary>
        /// PZ1 and PZ2 multiply that spread for the inner pair (HL/LL) and the outer pair
        /// (HL2/LL2). With the defaults of 1 and 2, the outer pair sits twice as far from MID as
        /// the inner one.
        /// </summary>
        public double PZ1;
        public double PZ2;

        /// <summary>
        /// TENKANPERIOD is the window of the Tenkan midpoint only. KIJUNPERIOD is used four ways in
        /// Run: the Kijun window, the backward shift of both Senkou lines, half the SenkouB window,
        /// and the forward offset of Chikou.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;

        public double CHIKOU_PLT;

        /// <summary>
        /// DALDARA is never branched on. It is only tested inside the AA1–AA16 expressions, so the
        /// series for every mode are computed on each run and the non-selected ones come out NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Each parameter lists its name, default, minimum and maximum. The default DALDARA of 2
        /// colours bars by the 4-bar body average. Chikou_Plt is read as a flag: 0 hides that line
        /// and any other value shows it.
        /// </summary>
        public DALDARA_HK_OB20_Qstick_4_Thru_80_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.DOUBLE);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);

            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);

            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);

            // The 0–23 range matches the modes tested in Run, where 0 turns colouring off.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DOUBLE);
        }

        /// <summary>
        /// Builds each series from earlier ones in statement order. A line that reads a series must
        /// stay below the line that defines it, and the TOTAL reassignment makes position matter
        /// even for a single name.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // This is set before any series is built, because H, L, C, O, CLOSE and STOCK below
            // are all read through this provider.
            this.DataProvider = DP;
            // MID averages the typical price (H+L+C)/3 over BBN bars and takes the previous bar's
            // value, so the band centre never includes the current bar. The STDP term in the band
            // lines is not shifted. Example with MID 100, STDP 2, PZ1 1 and PZ2 2: HL is 102, LL
            // 98, HL2 104 and LL2 96.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            // This hides the value text of the five band lines; they are still returned in the
            // package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);


            // Each midpoint is half the sum of the highest high and the lowest low over its
            // window. With the defaults, Tenkan spans 9 bars and Kijun 26; for example, a 9-bar
            // high of 110 and low of 100 give a Tenkan of 105.
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; TENKAN.Name = "Tenkan"; TENKAN.SetAttrs("ColorCyan");
            FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; KIJUN.Name = "Kijun"; KIJUN.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT at 0, every bar is NaN. Otherwise the negative REF offset reads the
            // close KIJUNPERIOD bars later than the current one.
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); CHIKOU.Name = "Chikou"; CHIKOU.SetAttrs("ColorBlack");

            // Both Senkou lines take their value from KIJUNPERIOD bars back. SenkouA is the mean
            // of Tenkan and Kijun; SenkouB is the high/low midpoint over twice KIJUNPERIOD, which
            // is 52 bars by default.
            FormulaData SENKOUA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD); SENKOUA.Name = "SenkouA"; SENKOUA.SetAttrs("colorBlue");
            FormulaData SENKOUB = REF((HHV(H, KIJUNPERIOD * 2) + LLV(L, KIJUNPERIOD * 2)) / 2, KIJUNPERIOD); SENKOUB.Name = "SenkouB"; SENKOUB.SetAttrs("Colorred");

            // MnTK and MxTK bound the Tenkan/Kijun zone used by DALDARA mode 23. BLTK and BRTK are
            // only named here and are not drawn.
            FormulaData MNTK = MIN(new FormulaData[] { TENKAN, KIJUN }); MNTK.Name = "MnTK";
            FormulaData MXTK = MAX(new FormulaData[] { TENKAN, KIJUN }); MXTK.Name = "MxTK";
            FormulaData BLTK = (TENKAN >= KIJUN); BLTK.Name = "BLTK";
            FormulaData BRTK = (TENKAN < KIJUN); BRTK.Name = "BRTK";

            // SMA1 through SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB. The ordering
            // terms below refer to these five values only by number.
            FormulaData SMA1 = CLOSE; SMA1.Name = "SMA1";
            FormulaData SMA2 = TENKAN.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = KIJUN.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = SENKOUA.Clone(); SMA4.Name = "SMA4";
            FormulaData SMA5 = SENKOUB.Clone(); SMA5.Name = "SMA5";

            // Each Con term is one strict ordering of the five values, highest first. It yields
            // its score when the whole chain holds and 0 otherwise; P10, for example, needs close
            // > Tenkan > Kijun > SenkouA > SenkouB. Every link uses strict >, so a tie between any
            // two of the five values fails every chain and leaves the bar scoring 0.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0); P10.Name = "P10";
            FormulaData CON9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); CON9A.Name = "Con9A";
            FormulaData CON9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0); CON9B.Name = "Con9B";
            FormulaData CON9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0); CON9C.Name = "Con9C";
            FormulaData CON9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0); CON9D.Name = "Con9D";
            // P9 sums the four Con9 orderings. On any bar the five values stand in at most one
            // strict order, which is why all score terms are combined by addition rather than
            // selection.
            FormulaData P9 = CON9A + CON9B + CON9C + CON9D; P9.Name = "P9";
            FormulaData CON8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); CON8A.Name = "Con8A";
            FormulaData CON8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); CON8B.Name = "Con8B";
            FormulaData CON8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); CON8C.Name = "Con8C";
            FormulaData P8 = CON8A + CON8B + CON8C; P8.Name = "P8";
            FormulaData CON7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); CON7A.Name = "Con7A";
            FormulaData CON7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); CON7B.Name = "Con7B";
            FormulaData CON7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); CON7C.Name = "Con7C";
            FormulaData CON7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); CON7D.Name = "Con7D";
            FormulaData CON7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0); CON7E.Name = "Con7E";
            FormulaData CON7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0); CON7F.Name = "Con7F";
            FormulaData P7 = CON7A + CON7B + CON7C + CON7D + CON7E + CON7F; P7.Name = "P7";
            FormulaData CON6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); CON6A.Name = "Con6A";
            FormulaData CON6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0); CON6B.Name = "Con6B";
            FormulaData CON6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0); CON6C.Name = "Con6C";
            FormulaData CON6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0); CON6D.Name = "Con6D";
            FormulaData CON6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0); CON6E.Name = "Con6E";
            FormulaData CON6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0); CON6F.Name = "Con6F";
            FormulaData CON6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0); CON6G.Name = "Con6G";
            FormulaData P6 = CON6A + CON6B + CON6C + CON6D + CON6E + CON6F + CON6G; P6.Name = "P6";
            FormulaData CON5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); CON5A.Name = "Con5A";
            FormulaData CON5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0); CON5B.Name = "Con5B";
            FormulaData CON5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0); CON5C.Name = "Con5C";
            FormulaData CON5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0); CON5D.Name = "Con5D";
            FormulaData CON5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0); CON5E.Name = "Con5E";
            FormulaData CON5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0); CON5F.Name = "Con5F";
            FormulaData P5 = CON5A + CON5B + CON5C + CON5D + CON5E + CON5F; P5.Name = "P5";
            FormulaData CON4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); CON4A.Name = "Con4A";
            FormulaData CON4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0); CON4B.Name = "Con4B";
            FormulaData CON4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); CON4C.Name = "Con4C";
            FormulaData CON4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0); CON4D.Name = "Con4D";
            FormulaData P4 = CON4A + CON4B + CON4C + CON4D; P4.Name = "P4";
            FormulaData CON3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0); CON3A.Name = "Con3A";
            FormulaData CON3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0); CON3B.Name = "Con3B";
            FormulaData CON3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0); CON3C.Name = "Con3C";
            FormulaData CON3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0); CON3D.Name = "Con3D";
            FormulaData CON3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0); CON3E.Name = "Con3E";
            FormulaData CON3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0); CON3F.Name = "Con3F";
            FormulaData CON3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0); CON3G.Name = "Con3G";
            FormulaData CON3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0); CON3H.Name = "Con3H";
            FormulaData CON3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0); CON3I.Name = "Con3I";
            FormulaData CON3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0); CON3J.Name = "Con3J";
            FormulaData P3 = CON3A + CON3B + CON3C + CON3D + CON3E + CON3F + CON3G + CON3H + CON3I + CON3J; P3.Name = "P3";
            FormulaData CON2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); CON2A.Name = "Con2A";
            FormulaData CON2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0); CON2B.Name = "Con2B";
            FormulaData CON2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0); CON2C.Name = "Con2C";
            FormulaData CON2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0); CON2D.Name = "Con2D";
            FormulaData CON2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); CON2E.Name = "Con2E";
            FormulaData CON2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); CON2F.Name = "Con2F";
            FormulaData P2 = CON2A + CON2B + CON2C + CON2D + CON2E + CON2F; P2.Name = "P2";
            FormulaData CON1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0); CON1A.Name = "Con1A";
            FormulaData CON1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0); CON1B.Name = "Con1B";
            FormulaData CON1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0); CON1C.Name = "Con1C";
            FormulaData CON1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0); CON1D.Name = "Con1D";
            FormulaData CON1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0); CON1E.Name = "Con1E";
            FormulaData CON1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0); CON1F.Name = "Con1F";
            FormulaData CON1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0); CON1G.Name = "Con1G";
            FormulaData CON1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0); CON1H.Name = "Con1H";
            FormulaData CON1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0); CON1I.Name = "Con1I";
            FormulaData CON1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0); CON1J.Name = "Con1J";
            FormulaData P1 = CON1A + CON1B + CON1C + CON1D + CON1E + CON1F + CON1G + CON1H + CON1I + CON1J; P1.Name = "P1";
            // The M groups carry negative scores from -1 to -10, built the same way as the P
            // groups.
            FormulaData CONM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0); CONM1A.Name = "ConM1A";
            FormulaData CONM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0); CONM1B.Name = "ConM1B";
            FormulaData CONM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0); CONM1C.Name = "ConM1C";
            FormulaData CONM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0); CONM1D.Name = "ConM1D";
            FormulaData CONM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0); CONM1E.Name = "ConM1E";
            FormulaData CONM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0); CONM1F.Name = "ConM1F";
            FormulaData CONM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0); CONM1G.Name = "ConM1G";
            FormulaData CONM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0); CONM1H.Name = "ConM1H";
            FormulaData CONM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0); CONM1I.Name = "ConM1I";
            FormulaData CONM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0); CONM1J.Name = "ConM1J";
            FormulaData M1 = CONM1A + CONM1B + CONM1C + CONM1D + CONM1E + CONM1F + CONM1G + CONM1H + CONM1I + CONM1J; M1.Name = "M1";
            FormulaData CONM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0); CONM2A.Name = "ConM2A";
            FormulaData CONM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0); CONM2B.Name = "ConM2B";
            FormulaData CONM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0); CONM2C.Name = "ConM2C";
            FormulaData CONM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0); CONM2D.Name = "ConM2D";
            FormulaData CONM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0); CONM2E.Name = "ConM2E";
            FormulaData CONM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0); CONM2F.Name = "ConM2F";
            FormulaData M2 = CONM2A + CONM2B + CONM2C + CONM2D + CONM2E + CONM2F; M2.Name = "M2";

            FormulaData CONM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0); CONM3A.Name = "ConM3A";
            FormulaData CONM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0); CONM3B.Name = "ConM3B";
            FormulaData CONM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0); CONM3C.Name = "ConM3C";
            FormulaData CONM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0); CONM3D.Name = "ConM3D";
            FormulaData CONM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0); CONM3E.Name = "ConM3E";
            FormulaData CONM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0); CONM3F.Name = "ConM3F";
            FormulaData CONM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0); CONM3G.Name = "ConM3G";
            FormulaData CONM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0); CONM3H.Name = "ConM3H";
            FormulaData CONM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0); CONM3I.Name = "ConM3I";
            FormulaData CONM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0); CONM3J.Name = "ConM3J";
            FormulaData M3 = CONM3A + CONM3B + CONM3C + CONM3D + CONM3E + CONM3F + CONM3G + CONM3H + CONM3I + CONM3J; M3.Name = "M3";

            FormulaData CONM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0); CONM4A.Name = "ConM4A";
            FormulaData CONM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0); CONM4B.Name = "ConM4B";
            FormulaData CONM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0); CONM4C.Name = "ConM4C";
            FormulaData CONM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0); CONM4D.Name = "ConM4D";
            FormulaData M4 = CONM4A + CONM4B + CONM4C + CONM4D; M4.Name = "M4";

            FormulaData CONM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); CONM5A.Name = "ConM5A";
            FormulaData CONM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0); CONM5B.Name = "ConM5B";
            FormulaData CONM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0); CONM5C.Name = "ConM5C";
            FormulaData CONM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0); CONM5D.Name = "ConM5D";
            FormulaData CONM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0); CONM5E.Name = "ConM5E";
            FormulaData CONM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0); CONM5F.Name = "ConM5F";
            FormulaData M5 = CONM5A + CONM5B + CONM5C + CONM5D + CONM5E + CONM5F; M5.Name = "M5";

            // The P and M groups hold 114 terms between them, out of the 120 possible orderings of
            // five values. Some orderings therefore match no term and score 0, the same as a tie.
            FormulaData CONM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); CONM6A.Name = "ConM6A";
            FormulaData CONM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0); CONM6B.Name = "ConM6B";
            FormulaData CONM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0); CONM6C.Name = "ConM6C";
            FormulaData CONM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0); CONM6D.Name = "ConM6D";
            FormulaData CONM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0); CONM6E.Name = "ConM6E";
            FormulaData CONM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0); CONM6F.Name = "ConM6F";
            FormulaData CONM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0); CONM6G.Name = "ConM6G";
            FormulaData M6 = CONM6A + CONM6B + CONM6C + CONM6D + CONM6E + CONM6F + CONM6G; M6.Name = "M6";

            FormulaData CONM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0); CONM7A.Name = "ConM7A";
            FormulaData CONM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0); CONM7B.Name = "ConM7B";
            FormulaData CONM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0); CONM7C.Name = "ConM7C";
            FormulaData CONM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0); CONM7D.Name = "ConM7D";
            FormulaData CONM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0); CONM7E.Name = "ConM7E";
            FormulaData CONM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0); CONM7F.Name = "ConM7F";
            FormulaData M7 = CONM7A + CONM7B + CONM7C + CONM7D + CONM7E + CONM7F; M7.Name = "M7";

            FormulaData CONM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0); CONM8A.Name = "ConM8A";
            FormulaData CONM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0); CONM8B.Name = "ConM8B";
            FormulaData CONM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0); CONM8C.Name = "ConM8C";
            FormulaData M8 = CONM8A + CONM8B + CONM8C; M8.Name = "M8";

            FormulaData CONM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); CONM9A.Name = "ConM9A";
            FormulaData CONM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); CONM9B.Name = "ConM9B";
            FormulaData CONM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0); CONM9C.Name = "ConM9C";
            FormulaData CONM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0); CONM9D.Name = "ConM9D";
            FormulaData M9 = CONM9A + CONM9B + CONM9C + CONM9D; M9.Name = "M9";

            // M10 is the complete reverse of P10: SenkouB > SenkouA > Kijun > Tenkan > close.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0); M10.Name = "M10";

            // Example: close > Tenkan > Kijun > SenkouB > SenkouA matches only Con9A, so TOTAL is
            // 9 on that bar. RT holds the score from one bar earlier.
            FormulaData TOTAL = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; TOTAL.Name = "Total"; TOTAL.SetAttrs("Width2,ColorBlack");
            FormulaData RT = REF(TOTAL, 1); RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");

            // AVTR is the 20-bar average of the two-bar range, meaning the higher of the last two
            // highs minus the lower of the last two lows. SD is the 20-bar standard deviation of
            // that same range.
            FormulaData TEMP_AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); TEMP_AVTR.Name = "AVTR"; FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // Long levels subtract AVTR from each high, add an offset from -3 SD to +3 SD, and
            // take the 20-bar highest. Short levels add AVTR to each low, use the mirrored
            // offsets, and take the 20-bar lowest. Single-bar example with H 100, L 95, AVTR 2 and
            // SD 0.5: the BLV7, BLV4 and BLV1 terms are 96.5, 98 and 99.5; the BrV7, BrV4 and BrV1
            // terms are 98.5, 97 and 95.5.
            FormulaData BLV7 = HHV(H - TEMP_AVTR - 3 * SD, 20); BLV7.Name = "BLV7"; FormulaData BrV7 = LLV(L + TEMP_AVTR + 3 * SD, 20); BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(H - TEMP_AVTR - 2 * SD, 20); BLV6.Name = "BLV6"; FormulaData BrV6 = LLV(L + TEMP_AVTR + 2 * SD, 20); BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(H - TEMP_AVTR - SD, 20); BLV5.Name = "BLV5"; FormulaData BrV5 = LLV(L + TEMP_AVTR + SD, 20); BrV5.Name = "BrV5";
            FormulaData BLV4 = HHV(H - TEMP_AVTR, 20); BLV4.Name = "BLV4"; FormulaData BrV4 = LLV(L + TEMP_AVTR, 20); BrV4.Name = "BrV4";
            // A standard deviation is never negative, so BLV1 ≥ BLV2 ≥ … ≥ BLV7 and BrV7 ≥ … ≥
            // BrV1 on every bar. The Val lines and their fills therefore keep the same stacking
            // order on either side.
            FormulaData BLV3 = HHV(H - TEMP_AVTR + SD, 20); BLV3.Name = "BLV3"; FormulaData BrV3 = LLV(L + TEMP_AVTR - SD, 20); BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(H - TEMP_AVTR + 2 * SD, 20); BLV2.Name = "BLV2"; FormulaData BrV2 = LLV(L + TEMP_AVTR - 2 * SD, 20); BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(H - TEMP_AVTR + 3 * SD, 20); BLV1.Name = "BLV1"; FormulaData BrV1 = LLV(L + TEMP_AVTR - 3 * SD, 20); BrV1.Name = "BrV1";

            // The choice uses the stacking score, because TOTAL has not been reassigned yet. A
            // score of exactly 0, which includes any tie, selects the long levels. With a score of
            // -3, all seven Val lines take their BrV values on that bar.
            FormulaData VAL7 = IF(TOTAL >= 0, BLV7, BrV7); VAL7.Name = "Val7"; VAL7.SetAttrs("ColorBlack");
            FormulaData VAL6 = IF(TOTAL >= 0, BLV6, BrV6); VAL6.Name = "Val6"; VAL6.SetAttrs("ColorBlue");
            FormulaData VAL5 = IF(TOTAL >= 0, BLV5, BrV5); VAL5.Name = "Val5"; VAL5.SetAttrs("ColorCyan");
            FormulaData VAL4 = IF(TOTAL >= 0, BLV4, BrV4); VAL4.Name = "Val4"; VAL4.SetAttrs("ColorRed");
            FormulaData VAL3 = IF(TOTAL >= 0, BLV3, BrV3); VAL3.Name = "Val3"; VAL3.SetAttrs("ColorGreen");
            FormulaData VAL2 = IF(TOTAL >= 0, BLV2, BrV2); VAL2.Name = "Val2"; VAL2.SetAttrs("ColorLime");
            FormulaData VAL1 = IF(TOTAL >= 0, BLV1, BrV1); VAL1.Name = "Val1"; VAL1.SetAttrs("ColorGold");

            // The constant first argument 1 makes the fill condition true on every bar, so each
            // fill always shades between two neighbouring Val levels. The six fills cover the gaps
            // between the seven levels.
            FormulaData F1 = FILLRGN(1, VAL1, VAL2); F1.SetAttrs("Brush#45FFD700");
            FormulaData F2 = FILLRGN(1, VAL2, VAL3); F2.SetAttrs("Brush#55ADFF2F");
            FormulaData F3 = FILLRGN(1, VAL3, VAL4); F3.SetAttrs("Brush#35008000");
            FormulaData F4 = FILLRGN(1, VAL4, VAL5); F4.SetAttrs("Brush#30FF0000");
            FormulaData F5 = FILLRGN(1, VAL5, VAL6); F5.SetAttrs("Brush#2000FFFF");
            FormulaData F6 = FILLRGN(1, VAL6, VAL7); F6.SetAttrs("Brush#30D3D3D3");


            // This hides the Val lines' text, while the lines and their fills stay in the package.
            SETTEXTVISIBLE(VAL7, false);
            SETTEXTVISIBLE(VAL6, false);
            SETTEXTVISIBLE(VAL5, false);
            SETTEXTVISIBLE(VAL4, false);
            SETTEXTVISIBLE(VAL3, false);
            SETTEXTVISIBLE(VAL2, false);
            SETTEXTVISIBLE(VAL1, false);

            // DD is the 3-bar typical-price average shifted back one bar, and DD1 is DD one bar
            // earlier again. The band between them is what DALDARA mode 22 tests the close against.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same one-bar-shifted typical-price average over 15 bars. Nothing below
            // reads it; it is only returned for drawing.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn put DD and DD1 in order on each bar, so mode 22 works whichever of the
            // two is higher.
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 }); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 }); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // F7 shades between DD and DD1 on bars where DD is above DD1, and F8 on bars where it
            // is below. On bars where the two are equal, neither fill applies.
            FormulaData F7 = FILLRGN(DD > DD1, DD, DD1); F7.SetAttrs("Brush#5000FF00");
            FormulaData F8 = FILLRGN(DD < DD1, DD, DD1); F8.SetAttrs("Brush#80008000");

            // Ak is 1 when the mean of close minus open over 4k bars is zero or positive, and 0
            // otherwise, so A1 looks back 4 bars and A20 looks back 80. Example: bodies of +1, -3,
            // +1 and +2 average 0.25, so A1 is 1.
            FormulaData A1 = IF(MA(C - O, 4) >= 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(MA(C - O, 8) >= 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(MA(C - O, 12) >= 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(MA(C - O, 16) >= 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(MA(C - O, 20) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(MA(C - O, 24) >= 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(MA(C - O, 28) >= 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(MA(C - O, 32) >= 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(MA(C - O, 36) >= 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(MA(C - O, 40) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(MA(C - O, 44) >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(MA(C - O, 48) >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(MA(C - O, 52) >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(MA(C - O, 56) >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(MA(C - O, 60) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(MA(C - O, 64) >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(MA(C - O, 68) >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(MA(C - O, 72) >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(MA(C - O, 76) >= 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(MA(C - O, 80) >= 0, 1, 0); A20.Name = "A20";

            // TOTAL is reassigned here from the stacking score to a count of bullish body
            // averages, 0 to 20. Everything above this line (RT and VAL1–VAL7) used the stacking
            // score. Everything below it, including DALDARA mode 1 in AA1–AA4, uses the count. Moving
            // any of those lines across this one changes what they measure.
            TOTAL = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; TOTAL.Name = "Total"; TOTAL.SetAttrs("Width3,ColorBlack");
            // TotalA is a 5-bar average of the 0–20 body count. None of the colouring conditions
            // use it.
            FormulaData TOTALA = MA(TOTAL, 5); TOTALA.Name = "TotalA"; TOTALA.SetAttrs("Width3,ColorRed");
            // Closeup includes an unchanged close, so a bar closing equal to the previous close
            // counts as up. CloseDn is its exact complement, and every AA pair splits on these
            // two.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";

            // DALDARA selects the bar colour mode. 1 compares the body count with its previous bar. 2
            // through 21 use A(DALDARA-1), so 2 uses the 4-bar body average and 21 uses the 80-bar
            // one. 22 uses the DD/DD1 band, and 23 uses the Tenkan/Kijun zone. DALDARA 0, or any value
            // that is not a whole number, colours no bars. AA1 and AA2 cover the bearish case: the
            // count falling, or the chosen A being 0.
            FormulaData AA1 = IF((DALDARA == 1) & TOTAL < REF(TOTAL, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 repeats AA1's chain but uses CloseDn. The two share the dark red outline and
            // differ in brush: white on up closes, dark red on down closes. Mode 1 example: a
            // count of 12 on the previous bar and 11 now, with a lower close, lands in AA2.
            FormulaData AA2 = IF((DALDARA == 1) & TOTAL < REF(TOTAL, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 are the bullish counterparts of AA1 and AA2. For a given DALDARA and bar, at
            // most one of AA1–AA4 is non-NaN, because the conditions pair up as complements.
            FormulaData AA3 = IF((DALDARA == 1) & TOTAL >= REF(TOTAL, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // For DALDARA 5, the test reads A4, the 16-bar body average. A 16-bar mean of +0.1
            // makes A4 equal 1, so an up close goes to AA3 and a down close goes to AA4 with a
            // solid blue brush.
            FormulaData AA4 = IF((DALDARA == 1) & TOTAL >= REF(TOTAL, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // In mode 22, a close strictly below PLmn is bearish, a close at or above PLmx is
            // bullish, and a close between them (or on PLmn) is neutral. A close exactly on
            // PLmn, below PLmx, is gold. When DD equals DD1, any close at or above that value
            // is bullish.
            FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Example: DD 101 and DD1 99 give PLmx 101 and PLmn 99. Closes of 98, 100 and 101 then
            // fall in the red, gold and blue groups.
            FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same three zones as mode 22, bounded by MnTK and MxTK instead. A
            // close exactly on MnTK, while the two lines differ, is gold.
            FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MNTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Example: Tenkan 50 and Kijun 52 give MnTK 50 and MxTK 52. Closes of 49, 51 and 53
            // fall in the red, gold and blue groups. When Tenkan equals Kijun, no close can
            // satisfy the gold condition.
            FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MNTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MXTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MXTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MNTK & CLOSE < MXTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MNTK & CLOSE < MXTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // This hides the text of all sixteen colouring series. On a bar, only the series that
            // are not NaN draw anything.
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
            // The scores, the A flags and the Tenkan/Kijun lines are not in this array. The score,
            // A flags and Tenkan/Kijun lines reach the chart only through the series listed here.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, VAL7, VAL6, VAL5, VAL4, VAL3, VAL2, VAL1, F1, F2, F3, F4, F5, F6, DD, DD1, WD, F7, F8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// LongName returns a fixed display name, and Description returns an empty string.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }

        public override string Description { get { return ""; } }
    }
}
