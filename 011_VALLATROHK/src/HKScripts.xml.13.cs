/*
 * Draws a price-chart overlay made of four parts. The first is a band set around a lagged
 * typical-price average. The second is seven stepped stop levels whose side depends on a score
 * taken from how close, Tenkan, Kijun and the two Senkou lines rank against each other. The third
 * is a short pivot pair with fills, and the fourth is price bars recoloured by one of three rules.
 * The constructor registers seven parameters. Run builds every series in one pass, each from
 * earlier ones, and returns only the drawable ones as a single package. The score Total picks
 * between the bullish and bearish level sets, while DALDARA picks the bar colouring rule.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula with no state beyond its parameter fields, which Run reads on each call.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_3_CCGreater65_Trend_ICDevStop_BB60_PL_Dot : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Window of both the midline average and the close deviation that sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the deviation for the inner pair HL/LL, registered with default 1 and
        /// bounds .8 and 3.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier of the deviation for the outer pair HL2/LL2, registered with default 2 and
        /// bounds 1.8 and 4.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window of the high/low midpoint Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window of Kijun. It is also the backward shift applied to both Senkou lines and the
        /// forward read used by Chikou. SenkouB takes its high/low over twice this window, so the
        /// default is 52 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes Chikou NaN on every bar; any other value makes it the close KIJUNPERIOD bars
        /// ahead.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Read only by the eighteen bar series near the end of Run.
        /// </summary>
        public double DALDARA;
		
        /// <summary>
        /// Each AddParam call gives a name, a default and two bounds. The names match the public
        /// fields apart from case.
        /// </summary>
        public DALDARA_HK_3_CCGreater65_Trend_ICDevStop_BB60_PL_Dot()
            : base()
        {
            AddParam("BBN", "60", "0", "100", "", FormulaParamType.Default);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            // DALDARA picks the bar colouring mode: 1 for the 65-bar trend, 2 for the short pivot
            // pair, 3 for Tenkan/Kijun. Any other value in range, including 0, draws no coloured
            // bars.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Every series below is built from the price series and the parameter fields. No state is
        /// kept between calls.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first, because H, L, C, CLOSE and STOCK below are read from the provider.
            DataProvider = DP;
            // Uses the previous bar's BBN-period average of (H+L+C)/3, so the current bar never
            // moves its own midline. For example, with typical prices of 10, 11 and 12 on the
            // three bars before the current one and BBN 3, the midline is 11.
            FormulaData MID1 = REF(MA(((H + L) + C) / 3, BBN), 1); MID1.Name = "MID"; MID1.SetAttrs("Width3,ColorBlue");
            // The width term is not shifted, so it includes the current close even though the
            // midline lags one bar. With MID1 at 100, a deviation of 2 and PZ1 of 1, HL is 102 and
            // LL is 98.
            FormulaData HL = MID1 + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID1 - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            // Outer pair from the same midline and deviation. With the default PZ2 of 2 and the
            // numbers above, HL2 is 104 and LL2 is 96.
            FormulaData HL2 = MID1 + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID1 - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID1, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD. For example, a 9-bar
            // high of 110 and low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // A negative REF reads forward, so each bar shows the close KIJUNPERIOD bars later.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // The value on each bar is the mean of Tenkan and Kijun from KIJUNPERIOD bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Midpoint of the 2*KIJUNPERIOD high/low range, also taken from KIJUNPERIOD bars
            // earlier.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun, and they bound the mode-3
            // bar colours.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
            // S1 to S5 are close, Tenkan, Kijun, SenkouA and SenkouB. Every condition below is a
            // full strict ranking of these five values.
            FormulaData S1 = CLOSE; S1.Name = "SMA1";
            FormulaData S2 = Tenkan.Clone(); S2.Name = "SMA2";
            FormulaData S3 = Kijun.Clone(); S3.Name = "SMA3";
            FormulaData S4 = SenkouA.Clone(); S4.Name = "SMA4";
            FormulaData S5 = SenkouB.Clone(); S5.Name = "SMA5";
            // The & operator joins the series bar by bar. This term is 10 only when close > Tenkan
            // > Kijun > SenkouA > SenkouB on that bar, and a tie between any two values makes it
            // 0.
            FormulaData P10 = IF(S1 > S2 & S2 > S3 & S3 > S4 & S4 > S5, 10, 00); P10.Name = "P10";
            // Each P9 term is a ranking that differs from the P10 ranking by one swap of
            // neighbouring series. P9 sums the four terms.
            FormulaData Con9A = IF(S1 > S2 & S2 > S3 & S3 > S5 & S5 > S4, 00009, 0); Con9A.Name = "Con9A";
            FormulaData Con9B = IF(S1 > S3 & S3 > S2 & S2 > S4 & S4 > S5, 00009, 0); Con9B.Name = "Con9B";
            FormulaData Con9C = IF(S2 > S1 & S1 > S3 & S3 > S4 & S4 > S5, 00009, 0); Con9C.Name = "Con9C";
            FormulaData Con9D = IF(S1 > S2 & S2 > S4 & S4 > S3 & S3 > S5, 0009, 0); Con9D.Name = "Con9D";
            // A bar's five values fall into one ranking, so only the terms written for that
            // ranking add to a group sum.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";
            FormulaData Con8A = IF(S1 > S3 & S3 > S2 & S2 > S5 & S5 > S4, 00008, 0); Con8A.Name = "Con8A";
            FormulaData Con8B = IF(S2 > S1 & S1 > S3 & S3 > S5 & S5 > S4, 00008, 0); Con8B.Name = "Con8B";
            FormulaData Con8C = IF(S2 > S1 & S1 > S4 & S4 > S3 & S3 > S5, 00008, 0); Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C; P8.Name = "P8";
            FormulaData Con7A = IF(S1 > S2 & S2 > S5 & S5 > S3 & S3 > S4, 00007, 0); Con7A.Name = "Con7A";
            FormulaData Con7B = IF(S2 > S3 & S3 > S1 & S1 > S4 & S4 > S5, 00007, 0); Con7B.Name = "Con7B";
            FormulaData Con7C = IF(S3 > S1 & S1 > S2 & S2 > S4 & S4 > S5, 00007, 0); Con7C.Name = "Con7C";
            FormulaData Con7D = IF(S1 > S2 & S2 > S4 & S4 > S5 & S5 > S3, 00007, 0); Con7D.Name = "Con7D";
            FormulaData Con7E = IF(S1 > S3 & S3 > S4 & S4 > S2 & S2 > S5, 00007, 0); Con7E.Name = "Con7E";
            FormulaData Con7F = IF(S1 > S4 & S4 > S2 & S2 > S3 & S3 > S5, 00007, 0); Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";
            FormulaData Con6A = IF(S2 > S1 & S1 > S5 & S5 > S3 & S3 > S4, 00006, 0); Con6A.Name = "Con6A";
            FormulaData Con6B = IF(S2 > S3 & S3 > S1 & S1 > S5 & S5 > S4, 00006, 0); Con6B.Name = "Con6B";
            FormulaData Con6C = IF(S3 > S1 & S1 > S2 & S2 > S5 & S5 > S4, 00006, 0); Con6C.Name = "Con6C";
            FormulaData Con6D = IF(S3 > S2 & S2 > S1 & S1 > S4 & S4 > S5, 00006, 0); Con6D.Name = "Con6D";
            FormulaData Con6E = IF(S1 > S2 & S2 > S5 & S5 > S4 & S4 > S3, 00006, 0); Con6E.Name = "Con6E";
            FormulaData Con6F = IF(S1 > S4 & S4 > S3 & S3 > S2 & S2 > S5, 00006, 0); Con6F.Name = "Con6F";
            FormulaData Con6G = IF(S2 > S1 & S1 > S4 & S4 > S5 & S5 > S3, 00006, 0); Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";
            FormulaData Con5A = IF(S1 > S3 & S3 > S5 & S5 > S2 & S2 > S4, 00005, 0); Con5A.Name = "Con5A";
            FormulaData Con5B = IF(S3 > S2 & S2 > S1 & S1 > S5 & S5 > S4, 00005, 0); Con5B.Name = "Con5B";
            FormulaData Con5C = IF(S2 > S1 & S1 > S5 & S5 > S4 & S4 > S3, 00005, 0); Con5C.Name = "Con5C";
            FormulaData Con5D = IF(S3 > S1 & S1 > S4 & S4 > S2 & S2 > S5, 00005, 0); Con5D.Name = "Con5D";
            FormulaData Con5E = IF(S1 > S4 & S4 > S2 & S2 > S5 & S5 > S3, 00005, 0); Con5E.Name = "Con5E";
            FormulaData Con5F = IF(S2 > S4 & S4 > S1 & S1 > S3 & S3 > S5, 00005, 0); Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";
            FormulaData Con4A = IF(S1 > S5 & S5 > S2 & S2 > S3 & S3 > S4, 00004, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(S1 > S3 & S3 > S4 & S4 > S5 & S5 > S2, 00004, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(S2 > S3 & S3 > S4 & S4 > S1 & S1 > S5, 00004, 0); Con4C.Name = "Con4C";
            FormulaData Con4D = IF(S4 > S1 & S1 > S2 & S2 > S3 & S3 > S5, 00004, 0); Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";
            FormulaData Con3A = IF(S1 > S5 & S5 > S3 & S3 > S2 & S2 > S4, 00003, 0); Con3A.Name = "Con3A";
            FormulaData Con3B = IF(S3 > S1 & S1 > S5 & S5 > S2 & S2 > S4, 00003, 0); Con3B.Name = "Con3B";
            FormulaData Con3C = IF(S1 > S5 & S5 > S2 & S2 > S4 & S4 > S3, 00003, 0); Con3C.Name = "Con3C";
            FormulaData Con3D = IF(S1 > S3 & S3 > S5 & S5 > S4 & S4 > S2, 00003, 0); Con3D.Name = "Con3D";
            FormulaData Con3E = IF(S3 > S2 & S2 > S4 & S4 > S1 & S1 > S5, 00003, 0); Con3E.Name = "Con3E";
            FormulaData Con3F = IF(S1 > S4 & S4 > S3 & S3 > S5 & S5 > S2, 00003, 0); Con3F.Name = "Con3F";
            FormulaData Con3G = IF(S2 > S4 & S4 > S1 & S1 > S5 & S5 > S3, 00003, 0); Con3G.Name = "Con3G";
            FormulaData Con3H = IF(S2 > S4 & S4 > S3 & S3 > S1 & S1 > S5, 00003, 0); Con3H.Name = "Con3H";
            FormulaData Con3I = IF(S4 > S1 & S1 > S3 & S3 > S2 & S2 > S5, 00003, 0); Con3I.Name = "Con3I";
            FormulaData Con3J = IF(S4 > S2 & S2 > S1 & S1 > S3 & S3 > S5, 00003, 0); Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";
            FormulaData Con2A = IF(S2 > S5 & S5 > S1 & S1 > S3 & S3 > S4, 00002, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(S2 > S3 & S3 > S5 & S5 > S1 & S1 > S4, 00002, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(S3 > S1 & S1 > S4 & S4 > S5 & S5 > S2, 00002, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(S1 > S4 & S4 > S5 & S5 > S2 & S2 > S3, 00002, 0); Con2D.Name = "Con2D";
            FormulaData Con2E = IF(S3 > S4 & S4 > S1 & S1 > S2 & S2 > S5, 00002, 0); Con2E.Name = "Con2E";
            FormulaData Con2F = IF(S4 > S1 & S1 > S2 & S2 > S5 & S5 > S3, 00002, 0); Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";
            FormulaData Con1A = IF(S3 > S2 & S2 > S5 & S5 > S1 & S1 > S4, 00001, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(S1 > S5 & S5 > S3 & S3 > S4 & S4 > S2, 00001, 0); Con1B.Name = "Con1B";
            FormulaData Con1C = IF(S2 > S5 & S5 > S1 & S1 > S4 & S4 > S3, 00001, 0); Con1C.Name = "Con1C";
            FormulaData Con1D = IF(S3 > S1 & S1 > S5 & S5 > S4 & S4 > S2, 00001, 0); Con1D.Name = "Con1D";
            FormulaData Con1E = IF(S1 > S5 & S5 > S4 & S4 > S2 & S2 > S3, 00001, 0); Con1E.Name = "Con1E";
            FormulaData Con1F = IF(S1 > S4 & S4 > S5 & S5 > S3 & S3 > S2, 00001, 0); Con1F.Name = "Con1F";
            FormulaData Con1G = IF(S3 > S4 & S4 > S2 & S2 > S1 & S1 > S5, 00001, 0); Con1G.Name = "Con1G";
            FormulaData Con1H = IF(S4 > S2 & S2 > S1 & S1 > S5 & S5 > S3, 00001, 0); Con1H.Name = "Con1H";
            FormulaData Con1I = IF(S4 > S2 & S2 > S3 & S3 > S1 & S1 > S5, 00001, 0); Con1I.Name = "Con1I";
            FormulaData Con1J = IF(S4 > S3 & S3 > S1 & S1 > S2 & S2 > S5, 00001, 0); Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";
            // The negative groups mirror the positive ones. M10 is the reverse of the P10 ranking,
            // and the four M9 rankings are the reverses of the four 9-point rankings.
            FormulaData ConM1A = IF(S5 > S1 & S1 > S3 & S3 > S2 & S2 > S4, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(S5 > S2 & S2 > S1 & S1 > S3 & S3 > S4, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(S3 > S5 & S5 > S1 & S1 > S2 & S2 > S4, -1, 0); ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(S5 > S1 & S1 > S2 & S2 > S4 & S4 > S3, -1, 0); ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(S2 > S3 & S3 > S5 & S5 > S4 & S4 > S1, -1, 0); ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(S3 > S2 & S2 > S4 & S4 > S5 & S5 > S1, -1, 0); ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(S2 > S4 & S4 > S5 & S5 > S1 & S1 > S3, -1, 0); ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(S2 > S4 & S4 > S3 & S3 > S5 & S5 > S1, -1, 0); ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(S3 > S4 & S4 > S1 & S1 > S5 & S5 > S2, -1, 0); ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(S4 > S1 & S1 > S5 & S5 > S2 & S2 > S3, -1, 0); ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";
            FormulaData ConM2A = IF(S5 > S2 & S2 > S1 & S1 > S4 & S4 > S3, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(S3 > S5 & S5 > S2 & S2 > S1 & S1 > S4, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(S3 > S2 & S2 > S5 & S5 > S4 & S4 > S1, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(S2 > S5 & S5 > S4 & S4 > S1 & S1 > S3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(S4 > S1 & S1 > S5 & S5 > S3 & S3 > S2, -2, 0); ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(S4 > S3 & S3 > S1 & S1 > S5 & S5 > S2, -2, 0); ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";
            FormulaData ConM3A = IF(S5 > S2 & S2 > S3 & S3 > S1 & S1 > S4, -3, 0); ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(S5 > S3 & S3 > S1 & S1 > S2 & S2 > S4, -3, 0); ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(S5 > S1 & S1 > S3 & S3 > S4 & S4 > S2, -3, 0); ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(S2 > S5 & S5 > S3 & S3 > S4 & S4 > S1, -3, 0); ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(S3 > S5 & S5 > S1 & S1 > S4 & S4 > S2, -3, 0); ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(S5 > S1 & S1 > S4 & S4 > S2 & S2 > S3, -3, 0); ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(S2 > S4 & S4 > S5 & S5 > S3 & S3 > S1, -3, 0); ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(S3 > S4 & S4 > S2 & S2 > S5 & S5 > S1, -3, 0); ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(S4 > S2 & S2 > S5 & S5 > S1 & S1 > S3, -3, 0); ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(S4 > S2 & S2 > S3 & S3 > S5 & S5 > S1, -3, 0); ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";
            FormulaData ConM4A = IF(S5 > S3 & S3 > S2 & S2 > S1 & S1 > S4, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(S5 > S1 & S1 > S4 & S4 > S3 & S3 > S2, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(S2 > S5 & S5 > S4 & S4 > S3 & S3 > S1, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(S4 > S3 & S3 > S2 & S2 > S5 & S5 > S1, -4, 0); ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";
            FormulaData ConM5A = IF(S5 > S3 & S3 > S1 & S1 > S4 & S4 > S2, -5, 0); ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(S3 > S5 & S5 > S2 & S2 > S4 & S4 > S1, -5, 0); ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(S5 > S2 & S2 > S4 & S4 > S1 & S1 > S3, -5, 0); ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(S3 > S4 & S4 > S5 & S5 > S1 & S1 > S2, -5, 0); ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(S4 > S5 & S5 > S1 & S1 > S2 & S2 > S3, -5, 0); ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(S4 > S2 & S2 > S5 & S5 > S3 & S3 > S1, -5, 0); ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";
            FormulaData ConM6A = IF(S5 > S2 & S2 > S3 & S3 > S4 & S4 > S1, -6, 0); ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(S3 > S5 & S5 > S4 & S4 > S1 & S1 > S2, -6, 0); ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(S3 > S4 & S4 > S5 & S5 > S2 & S2 > S1, -6, 0); ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(S5 > S4 & S4 > S1 & S1 > S2 & S2 > S3, -6, 0); ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(S4 > S5 & S5 > S1 & S1 > S3 & S3 > S2, -6, 0); ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(S4 > S3 & S3 > S5 & S5 > S1 & S1 > S2, -6, 0); ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(S4 > S5 & S5 > S2 & S2 > S1 & S1 > S3, -6, 0); ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";
            FormulaData ConM7A = IF(S5 > S3 & S3 > S2 & S2 > S4 & S4 > S1, -7, 0); ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(S5 > S2 & S2 > S4 & S4 > S3 & S3 > S1, -7, 0); ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(S3 > S5 & S5 > S4 & S4 > S2 & S2 > S1, -7, 0); ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(S5 > S4 & S4 > S1 & S1 > S3 & S3 > S2, -7, 0); ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(S5 > S4 & S4 > S2 & S2 > S1 & S1 > S3, -7, 0); ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(S4 > S3 & S3 > S5 & S5 > S2 & S2 > S1, -7, 0); ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";
            FormulaData ConM8A = IF(S5 > S3 & S3 > S4 & S4 > S1 & S1 > S2, -8, 0); ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(S4 > S5 & S5 > S2 & S2 > S3 & S3 > S1, -8, 0); ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(S4 > S5 & S5 > S3 & S3 > S1 & S1 > S2, -8, 0); ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";
            FormulaData ConM9A = IF(S5 > S3 & S3 > S4 & S4 > S2 & S2 > S1, -9, 0); ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(S5 > S4 & S4 > S2 & S2 > S3 & S3 > S1, -9, 0); ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(S5 > S4 & S4 > S3 & S3 > S1 & S1 > S2, -9, 0); ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(S4 > S5 & S5 > S3 & S3 > S2 & S2 > S1, -9, 0); ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";
            // Scores -10 only when the five values run strictly upward from close to SenkouB.
            FormulaData M10 = IF(S5 > S4 & S4 > S3 & S3 > S2 & S2 > S1, -10, 0); M10.Name = "M10";
            // There are 57 positive and 57 negative terms, which is 114 against 120 possible
            // rankings. That leaves at least six rankings, and any bar with a tie, contributing 0.
            // For example, close above Tenkan above Kijun above SenkouA above SenkouB gives 10.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData RT = REF(Total, 1); RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");
            // Average over 20 bars of the two-bar range, meaning the higher of this and the
            // previous high minus the lower of this and the previous low. Highs of 10 and 12 with
            // lows of 9 and 8 give a range of 4 for that bar.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            // Spread of the same two-bar range over 20 bars. It steps the seven levels apart.
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // Bullish levels are the 20-bar highest of H - AVTR plus a multiple of SD from -3 to
            // +3. Bearish levels mirror them from L + AVTR. With H 100, AVTR 4 and SD 1 on one
            // bar, that bar feeds 93 into BLV7, 96 into BLV4 and 99 into BLV1.
            FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20); BLV7.Name = "BLV7";
            FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20); BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20); BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20); BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(H - AVTR - SD, 20); BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L + AVTR + SD, 20); BrV5.Name = "BrV5";
            FormulaData BLV4 = HHV(H - AVTR, 20); BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + AVTR, 20); BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(H - AVTR + SD, 20); BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L + AVTR - SD, 20); BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20); BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20); BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20); BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20); BrV1.Name = "BrV1";
            // A Total of 0 counts as bullish. SD cannot be negative and the 20-bar highest or
            // lowest keeps per-bar order, so BLV1 >= ... >= BLV7 and BrV1 <= ... <= BrV7. Val7 is
            // therefore always the outermost level, lowest on the bullish side and highest on the
            // bearish side.
            FormulaData Val7 = IF((Total >= 0), BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF((Total >= 0), BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF((Total >= 0), BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF((Total >= 0), BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF((Total >= 0), BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF((Total >= 0), BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF((Total >= 0), BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
            // The constant condition 1 fills every bar. The six fills shade the gaps between
            // neighbouring levels, Val1 to Val7, each with its own brush.
            FormulaData f79 = FILLRGN(1, Val1, Val2);f79.SetAttrs("Brush#45FFD700");
            FormulaData f80 = FILLRGN(1, Val2, Val3);f80.SetAttrs("Brush#55ADFF2F");
            FormulaData f81 = FILLRGN(1, Val3, Val4);f81.SetAttrs("Brush#35008000");
            FormulaData f82 = FILLRGN(1, Val4, Val5);f82.SetAttrs("Brush#30FF0000");
            FormulaData f83 = FILLRGN(1, Val5, Val6);f83.SetAttrs("Brush#2000FFFF");
            FormulaData f84 = FILLRGN(1, Val6, Val7);f84.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7, false); SETTEXTVISIBLE(Val6, false); SETTEXTVISIBLE(Val5, false); SETTEXTVISIBLE(Val4, false); SETTEXTVISIBLE(Val3, false); SETTEXTVISIBLE(Val2, false); SETTEXTVISIBLE(Val1, false);
            // The previous bar's 3-bar average of the typical price.
            FormulaData DD = REF(MA(((H + L) + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD one bar further back, so it is the 3-bar average ending two bars before the
            // current one.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // Same lag as DD over 15 bars. It is drawn but takes no part in any condition.
            FormulaData WD = REF(MA(((H + L) + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // The upper and lower of the two pivot lines bound the mode-2 bar colours.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);
            // The two fills use strict comparisons, so bars where DD equals DD1 are filled by
            // neither.
            FormulaData f90 = FILLRGN(DD > DD1, DD, DD1);f90.SetAttrs("Brush#5000FF00");
            FormulaData f91 = FILLRGN(DD < DD1, DD, DD1);f91.SetAttrs("Brush#80008000");
            // Midpoint of high and low, the input to the 65-bar average used by Sys.
            FormulaData Price = (H + L) / 2; Price.Name = "Price";
            // SUM of the three-bar comparison exceeds 2 only when the close is beyond the average
            // on all of the last three bars. Three bars below give -1 and three above give 1. Two
            // below and one above give 0, and so does a close exactly equal to the average, which
            // counts on neither side.
            FormulaData Sys = IF(SUM((C < MA(Price, 65)), 3) > 2, -1, IF(SUM((C > MA(Price, 65)), 3) > 2, 1, 0)); Sys.Name = "Sys"; Sys.SetAttrs("Colorstick");
            // An unchanged close counts as up. CloseDn is its strict opposite, so each bar with a
            // prior close is one or the other.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // Each bar series holds STOCK where its condition is true and NaN elsewhere. Sys has
            // three values and Closeup/CloseDn split each of them, so in mode 1 at most one of AA1
            // to AA6 draws a given bar. Sys sets the colour, and up bars get a white brush while
            // down bars are filled.
            FormulaData AA1 = IF((DALDARA == 1) & Sys == -1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA2 = IF((DALDARA == 1) & Sys == -1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA3 = IF((DALDARA == 1) & Sys == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((DALDARA == 1) & Sys == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA5 = IF((DALDARA == 1) & Sys == 0 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF((DALDARA == 1) & Sys == 0 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA7 = IF((DALDARA == 2) & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Mode 2 uses the same colours as mode 1. Red is for a close below both pivot lines
            // and blue for a close at or above the higher one.
            FormulaData AA8 = IF((DALDARA == 2) & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // When DD equals DD1, PLmn equals PLmx and the gold range is empty. Such a bar is then
            // blue if the close is at or above the shared value and red otherwise.
            FormulaData AA9 = IF((DALDARA == 2) & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF((DALDARA == 2) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold covers closes from PLmn up to just below PLmx, so the three mode-2 ranges do
            // not overlap.
            FormulaData AA11 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 uses the same three-way split against the lower and upper of Tenkan and
            // Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA13 = IF((DALDARA == 3) & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Down bars are filled red while AA13 leaves up bars with a white brush, the same
            // scheme as modes 1 and 2.
            FormulaData AA14 = IF((DALDARA == 3) & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // When Tenkan equals Kijun, MnTK equals MxTK and no mode-3 bar can be gold.
            FormulaData AA15 = IF((DALDARA == 3) & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF((DALDARA == 3) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold covers closes from MnTK up to just below MxTK, which keeps the three mode-3
            // ranges disjoint.
            FormulaData AA17 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // All eighteen bar series hide their text in the same way as the bands and levels
            // above.
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false);
            // The package holds, in order, the five bands, the seven levels, their six fills, the
            // three pivot lines and their two fills, then the eighteen bar series. Tenkan, Kijun,
            // the Senkou lines and Total shape the levels and colours but are not in the package
            // themselves.
            return new FormulaPackage(new FormulaData[] { MID1, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, f79, f80, f81, f82, f83, f84, DD, DD1, WD, f90, f91, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");
        }

        /// <summary>
        /// A fixed title that does not depend on any parameter.
        /// </summary>
        public override string LongName 
        { 
            get 
            { 
                return "Bands"; 
            } 
        }
        
        /// <summary>
        /// Always an empty string.
        /// </summary>
        public override string Description 
        { 
            get 
            { 
                return ""; 
            } 
        }
    }
}
