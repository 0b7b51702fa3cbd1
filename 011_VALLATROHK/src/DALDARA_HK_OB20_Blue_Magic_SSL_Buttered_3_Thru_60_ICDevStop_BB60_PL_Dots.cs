/*
 * Builds a chart overlay in Run from one price history: bands around a lagged typical-price
 * average, Ichimoku-style Tenkan, Kijun and Senkou lines, stacked filled zones, short pivot
 * averages and bar colouring. A score for how the close, Tenkan, Kijun, SenkouA and SenkouB are
 * ranked decides whether the zones sit on the bullish or the bearish family of levels. Twenty
 * Butterworth-filtered high/low channels each give an up or down state, and the DALDARA field
 * picks which state, count or reference line colours the bars. The public fields set the windows
 * and the rule; Run reads them and never writes them, and only the series placed in the returned
 * package reach the caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these parameter fields, and this class never assigns them, so they must hold
        /// the wanted values before Run is called. BBN, PZ1 and PZ2 shape the bands, the two
        /// periods shape the Ichimoku lines, CHIKOU_PLT switches the Chikou series and DALDARA
        /// picks the colouring rule.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        /// <summary>
        /// Registers the seven tunable parameters. By the way the values line up, each AddParam
        /// call gives a name, a default, a lower bound and an upper bound as strings.
        /// </summary>
        public DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_3_Thru_60_ICDevStop_BB60_PL_Dots() : base()
        {
            // BBN is the window for both the band centre and the close deviation, with a default
            // of 60 bars and bounds of 10 to 100.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            // The two band multipliers have default ranges that do not overlap (0.8 to 3 and 1.8
            // to 4), but the bounds alone do not force PZ2 above PZ1. If PZ2 is set below PZ1,
            // HL2/LL2 end up inside HL/LL.
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
            // Both period ranges allow 0. With a zero period the HHV/LLV windows and the REF
            // shifts below become degenerate, so Tenkan, Kijun and both Senkou lines lose their
            // usual meaning.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            // Only 0 and non-zero matter for this flag, because Run tests CHIKOU_PLT == 0 and
            // nothing else.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
            // DALDARA chooses the bar-colouring rule. The meaning of each value is listed above the
            // AA1 series.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT);

        }
        /// <summary>
        /// Builds every series in one pass, top to bottom. Several later series read earlier ones:
        /// Total feeds the Val selection before it is rebound, and the line flags feed AA1..AA4.
        /// Reordering blocks can therefore change which value a name holds at the point it is read.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Must stay first in Run. Every later line reads price series such as H, L, C, CLOSE,
            // HIGH and LOW through the base class, not through DP directly.
            this.DataProvider = DP;
            // The centre is the BBN-bar average of (high+low+close)/3, taken from the previous bar
            // so the current bar does not move it. For example, with BBN 3 and typical prices 10,
            // 11 and 12 on the three bars before this one, MID is 11.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is the population deviation of the close over BBN bars, measured
            // on the current bar's window, while MID comes from the previous bar. The band is
            // therefore not exactly centred on this bar's own mean.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // Worked case: with MID 100, a close deviation of 2, PZ1 1 and PZ2 2, the lines sit at
            // HL 102, LL 98, HL2 104 and LL2 96.
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Keeps the band lines drawn while suppressing their value text. The same call is
            // applied to the zone, pivot and bar-colour series further down.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // With a 9-bar high of 110 and low of 100 it is 105. Kijun uses the same formula over
            // KIJUNPERIOD bars.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // With the default Chikou_Plt of 0, every bar of Chikou is NaN. Any other value passes
            // through the close series shifted by the negated Kijun period.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // SenkouA is the Tenkan/Kijun midpoint as it stood KIJUNPERIOD bars earlier. With the
            // default 26, today's SenkouA is the midpoint from 26 bars back.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB uses a high/low window twice the Kijun period (52 bars by default) and the
            // same KIJUNPERIOD lag as SenkouA. Changing KIJUNPERIOD therefore moves both clouds
            // and both windows together.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar, and they
            // bound the three zones used when DALDARA is 23. When Tenkan equals Kijun the two are
            // the same value.
            FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";
            // BLTK and BRTK are exact complements on every bar where both lines exist: a tie
            // counts toward BLTK.
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // SMA1..SMA5 fix the ranking inputs as close, Tenkan, Kijun, SenkouA and SenkouB.
            // Every Con condition below is written in these five names, so swapping an assignment
            // here changes what every score means.
            FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
            // Each Con condition is one strict ranking of the five series from highest to lowest,
            // joined with & so all four comparisons must hold. The condition then scores a
            // constant from 10 down to -10. P10 is the fully descending ranking. For example,
            // close 105, Tenkan 104, Kijun 103, SenkouA 102 and SenkouB 101 give P10 = 10.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            // Each of the four 9-point rankings is the P10 order with one neighbouring pair
            // swapped. Con9A swaps SenkouA and SenkouB, Con9B swaps Tenkan and Kijun, Con9C swaps
            // close and Tenkan, and Con9D swaps Kijun and SenkouA.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // Two different strict rankings cannot hold on the same bar, and these four are all
            // different, so P9 is either 9 or 0. The other P and M sums are built the same way,
            // with zero for every ranking that does not match.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            // These three rankings each swap two separate neighbouring pairs of the P10 order. For
            // example, Con8A swaps Tenkan with Kijun and SenkouA with SenkouB.
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            // The 3-point group has ten rankings, the largest group together with P1, M1 and M3.
            // Adding or moving a ranking between groups changes Total for every bar that matches
            // it.
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            // The positive groups end here. Across P10 to P1 there are 57 conditions, and the
            // negative side has another 57.
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // The negative groups mirror the positive ones with scores from -1 to -10. Here too,
            // each condition is one complete strict ranking of all five series.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // M10 is the exact reverse of P10: SenkouB on top and the close at the bottom. Each
            // 9-point negative ranking is this order with one neighbouring pair swapped, just as
            // the P9 rankings are for P10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";
            // Total adds all twenty groups. A bar that matches one listed ranking gets that
            // ranking's score. The 114 conditions can cover at most 114 of the 120 possible
            // rankings, so at least six strict rankings score 0. Any tie between two of the five
            // series breaks every strict chain, which also gives 0.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // AVTR is the 20-bar average of the two-bar range, the highest high of this and the
            // previous bar minus their lowest low. If the last 20 such ranges average 4, AVTR is
            // 4. SD is the 20-bar deviation of that same range.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            // Each bullish level is the 20-bar highest value of the high shifted down by AVTR and
            // a multiple of SD, with the multiple running from -3 for BLV7 to +3 for BLV1. SD is
            // not negative, so on every bar BLV7 <= BLV6 <= ... <= BLV1. For example, with H 100,
            // AVTR 2 and SD 0.5 on every bar, BLV7 is 96.5, BLV4 98 and BLV1 99.5.
            FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";
            // The bearish levels mirror the bullish ones. Each is the 20-bar lowest low shifted up
            // by AVTR and a multiple of SD, so BrV7 >= BrV6 >= ... >= BrV1. Level 7 is the
            // farthest from price on both sides.
            FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(H - AVTR - SD, 20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L + AVTR + SD, 20);
            BrV5.Name = "BrV5";
            FormulaData BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(H - AVTR + SD, 20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L + AVTR - SD, 20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";
            // The ranking score picks the side bar by bar: Total >= 0 takes the BLV levels and a
            // negative Total takes the BrV levels. A score of 0, from a tie or an unlisted
            // ranking, therefore draws the bullish family.
            FormulaData Val7 = IF(Total >= 0, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF(Total >= 0, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF(Total >= 0, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF(Total >= 0, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF(Total >= 0, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF(Total >= 0, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // Each region fills between two neighbouring Val levels. The constant condition 1
            // fills on every bar, so the six regions always stack from Val1 to Val7 and flip side
            // whenever Total changes sign.
            var Reg7 = FILLRGN(1, Val1, Val2);
            Reg7.SetAttrs("Brush#45FFD700");
            var Reg6 = FILLRGN(1, Val2, Val3);
            Reg6.SetAttrs("Brush#55ADFF2F");
            var Reg5 = FILLRGN(1, Val3, Val4);
            Reg5.SetAttrs("Brush#35008000");
            var Reg4 = FILLRGN(1, Val4, Val5);
            Reg4.SetAttrs("Brush#30FF0000");
            var Reg3 = FILLRGN(1, Val5, Val6);
            Reg3.SetAttrs("Brush#2000FFFF");
            var Reg2 = FILLRGN(1, Val6, Val7);
            Reg2.SetAttrs("Brush#30D3D3D3");
            // The seven level lines stay drawn, but their value text is hidden.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // DD is the 3-bar typical-price average shifted back one bar, and DD1 lags it one more
            // bar. PLmx and PLmn are the upper and lower of the two, and they are used only by DALDARA
            // 22.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the previous bar's 15-bar typical-price average. It is returned for plotting,
            // but none of the bar-colour rules reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // On each bar PLmx is at least PLmn. The two are equal when DD equals DD1, which
            // leaves the gold band of DALDARA 22 empty.
            var PLmx = MAX(new FormulaData[] { DD, DD1 });
            PLmx.Name = "PLmx";
            var PLmn = MIN(new FormulaData[] { DD, DD1 });
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The two fills share the same pair of lines and differ only in direction: one is used
            // while DD is above DD1 and the other while DD is below it. On a bar where DD equals
            // DD1, neither condition holds and nothing is filled.
            var Reg1 = FILLRGN(DD > DD1, DD, DD1);
            Reg1.SetAttrs("Brush#5000FF00");
            var Reg0 = FILLRGN(DD < DD1, DD, DD1);
            Reg0.SetAttrs("Brush#80008000");
            // Twenty filtered high/low pairs follow, with periods from 3 up to 60 in steps of 3,
            // so pair n uses period 3n. For example, H10/L10 use 30 and H20/L20 use 60.
            FormulaData H1 = BUTTERWORTHFILTER_2POLE(HIGH, 3);
            H1.Name = "H1";
            FormulaData L1 = BUTTERWORTHFILTER_2POLE(LOW, 3);
            L1.Name = "L1";
            FormulaData H2 = BUTTERWORTHFILTER_2POLE(HIGH, 6);
            H2.Name = "H2";
            FormulaData L2 = BUTTERWORTHFILTER_2POLE(LOW, 6);
            L2.Name = "L2";
            FormulaData H3 = BUTTERWORTHFILTER_2POLE(HIGH, 9);
            H3.Name = "H3";
            FormulaData L3 = BUTTERWORTHFILTER_2POLE(LOW, 9);
            L3.Name = "L3";
            FormulaData H4 = BUTTERWORTHFILTER_2POLE(HIGH, 12);
            H4.Name = "H4";
            FormulaData L4 = BUTTERWORTHFILTER_2POLE(LOW, 12);
            L4.Name = "L4";
            FormulaData H5 = BUTTERWORTHFILTER_2POLE(HIGH, 15);
            H5.Name = "H5";
            FormulaData L5 = BUTTERWORTHFILTER_2POLE(LOW, 15);
            L5.Name = "L5";
            FormulaData H6 = BUTTERWORTHFILTER_2POLE(HIGH, 18);
            H6.Name = "H6";
            FormulaData L6 = BUTTERWORTHFILTER_2POLE(LOW, 18);
            L6.Name = "L6";
            FormulaData H7 = BUTTERWORTHFILTER_2POLE(HIGH, 21);
            H7.Name = "H7";
            FormulaData L7 = BUTTERWORTHFILTER_2POLE(LOW, 21);
            L7.Name = "L7";
            FormulaData H8 = BUTTERWORTHFILTER_2POLE(HIGH, 24);
            H8.Name = "H8";
            FormulaData L8 = BUTTERWORTHFILTER_2POLE(LOW, 24);
            L8.Name = "L8";
            FormulaData H9 = BUTTERWORTHFILTER_2POLE(HIGH, 27);
            H9.Name = "H9";
            FormulaData L9 = BUTTERWORTHFILTER_2POLE(LOW, 27);
            L9.Name = "L9";
            FormulaData H10 = BUTTERWORTHFILTER_2POLE(HIGH, 30);
            H10.Name = "H10";
            FormulaData L10 = BUTTERWORTHFILTER_2POLE(LOW, 30);
            L10.Name = "L10";
            FormulaData H11 = BUTTERWORTHFILTER_2POLE(HIGH, 33);
            H11.Name = "H11";
            FormulaData L11 = BUTTERWORTHFILTER_2POLE(LOW, 33);
            L11.Name = "L11";
            FormulaData H12 = BUTTERWORTHFILTER_2POLE(HIGH, 36);
            H12.Name = "H12";
            FormulaData L12 = BUTTERWORTHFILTER_2POLE(LOW, 36);
            L12.Name = "L12";
            FormulaData H13 = BUTTERWORTHFILTER_2POLE(HIGH, 39);
            H13.Name = "H13";
            FormulaData L13 = BUTTERWORTHFILTER_2POLE(LOW, 39);
            L13.Name = "L13";
            FormulaData H14 = BUTTERWORTHFILTER_2POLE(HIGH, 42);
            H14.Name = "H14";
            FormulaData L14 = BUTTERWORTHFILTER_2POLE(LOW, 42);
            L14.Name = "L14";
            FormulaData H15 = BUTTERWORTHFILTER_2POLE(HIGH, 45);
            H15.Name = "H15";
            FormulaData L15 = BUTTERWORTHFILTER_2POLE(LOW, 45);
            L15.Name = "L15";
            FormulaData H16 = BUTTERWORTHFILTER_2POLE(HIGH, 48);
            H16.Name = "H16";
            FormulaData L16 = BUTTERWORTHFILTER_2POLE(LOW, 48);
            L16.Name = "L16";
            FormulaData H17 = BUTTERWORTHFILTER_2POLE(HIGH, 51);
            H17.Name = "H17";
            FormulaData L17 = BUTTERWORTHFILTER_2POLE(LOW, 51);
            L17.Name = "L17";
            FormulaData H18 = BUTTERWORTHFILTER_2POLE(HIGH, 54);
            H18.Name = "H18";
            FormulaData L18 = BUTTERWORTHFILTER_2POLE(LOW, 54);
            L18.Name = "L18";
            FormulaData H19 = BUTTERWORTHFILTER_2POLE(HIGH, 57);
            H19.Name = "H19";
            FormulaData L19 = BUTTERWORTHFILTER_2POLE(LOW, 57);
            L19.Name = "L19";
            FormulaData H20 = BUTTERWORTHFILTER_2POLE(HIGH, 60);
            H20.Name = "H20";
            FormulaData L20 = BUTTERWORTHFILTER_2POLE(LOW, 60);
            L20.Name = "L20";
            // Each state is +1 when the close is above the filtered high, -1 when it is below the
            // filtered low, and 0 in between. It is worked out from the current bar alone, so a
            // close back inside the channel returns to 0 instead of keeping the previous state.
            FormulaData HLv1 = IF(CLOSE > H1, 1, IF(CLOSE < L1, -1, 0));
            HLv1.Name = "HlvA";
            FormulaData HLv2 = IF(CLOSE > H2, 1, IF(CLOSE < L2, -1, 0));
            HLv2.Name = "HlvB";
            FormulaData HLv3 = IF(CLOSE > H3, 1, IF(CLOSE < L3, -1, 0));
            HLv3.Name = "HlvC";
            FormulaData HLv4 = IF(CLOSE > H4, 1, IF(CLOSE < L4, -1, 0));
            HLv4.Name = "HlvD";
            FormulaData HLv5 = IF(CLOSE > H5, 1, IF(CLOSE < L5, -1, 0));
            HLv5.Name = "HlvE";
            FormulaData HLv6 = IF(CLOSE > H6, 1, IF(CLOSE < L6, -1, 0));
            HLv6.Name = "HlvF";
            FormulaData HLv7 = IF(CLOSE > H7, 1, IF(CLOSE < L7, -1, 0));
            HLv7.Name = "HlvG";
            FormulaData HLv8 = IF(CLOSE > H8, 1, IF(CLOSE < L8, -1, 0));
            HLv8.Name = "HlvH";
            FormulaData HLv9 = IF(CLOSE > H9, 1, IF(CLOSE < L9, -1, 0));
            HLv9.Name = "HlvI";
            FormulaData HLv10 = IF(CLOSE > H10, 1, IF(CLOSE < L10, -1, 0));
            HLv10.Name = "HlvJ";
            FormulaData HLv11 = IF(CLOSE > H11, 1, IF(CLOSE < L11, -1, 0));
            HLv11.Name = "HlvK";
            FormulaData HLv12 = IF(CLOSE > H12, 1, IF(CLOSE < L12, -1, 0));
            HLv12.Name = "HlvL";
            FormulaData HLv13 = IF(CLOSE > H13, 1, IF(CLOSE < L13, -1, 0));
            HLv13.Name = "HlvM";
            FormulaData HLv14 = IF(CLOSE > H14, 1, IF(CLOSE < L14, -1, 0));
            HLv14.Name = "HlvN";
            FormulaData HLv15 = IF(CLOSE > H15, 1, IF(CLOSE < L15, -1, 0));
            HLv15.Name = "HlvO";
            FormulaData HLv16 = IF(CLOSE > H16, 1, IF(CLOSE < L16, -1, 0));
            HLv16.Name = "HlvP";
            FormulaData HLv17 = IF(CLOSE > H17, 1, IF(CLOSE < L17, -1, 0));
            HLv17.Name = "HlvQ";
            FormulaData HLv18 = IF(CLOSE > H18, 1, IF(CLOSE < L18, -1, 0));
            HLv18.Name = "HlvR";
            FormulaData HLv19 = IF(CLOSE > H19, 1, IF(CLOSE < L19, -1, 0));
            HLv19.Name = "HlvS";
            FormulaData HLv20 = IF(CLOSE > H20, 1, IF(CLOSE < L20, -1, 0));
            HLv20.Name = "HlvT";
            // Only a state of -1 swaps the pair. For states 0 and +1, sslUp is the filtered high
            // and sslDown the filtered low. Example: H3 = 101, L3 = 99 and a close of 100 give
            // state 0, so sslUp is 101 and sslDown is 99. A close of 98 gives -1, so sslUp is 99
            // and sslDown is 101.
            FormulaData sslDown0 = IF(HLv1 < 0, H1, L1);
            sslDown0.Name = "sslDownA";
            FormulaData sslUp0 = IF(HLv1 < 0, L1, H1);
            sslUp0.Name = "sslUpA";
            FormulaData sslDown1 = IF(HLv2 < 0, H2, L2);
            sslDown1.Name = "sslDownB";
            FormulaData sslUp1 = IF(HLv2 < 0, L2, H2);
            sslUp1.Name = "sslUpB";
            FormulaData sslDown2 = IF(HLv3 < 0, H3, L3);
            sslDown2.Name = "sslDownC";
            FormulaData sslUp2 = IF(HLv3 < 0, L3, H3);
            sslUp2.Name = "sslUpC";
            FormulaData sslDown3 = IF(HLv4 < 0, H4, L4);
            sslDown3.Name = "sslDownD";
            FormulaData sslUp3 = IF(HLv4 < 0, L4, H4);
            sslUp3.Name = "sslUpD";
            FormulaData sslDown4 = IF(HLv5 < 0, H5, L5);
            sslDown4.Name = "sslDownE";
            FormulaData sslUp4 = IF(HLv5 < 0, L5, H5);
            sslUp4.Name = "sslUpE";
            FormulaData sslDown5 = IF(HLv6 < 0, H6, L6);
            sslDown5.Name = "sslDownF";
            FormulaData sslUp5 = IF(HLv6 < 0, L6, H6);
            sslUp5.Name = "sslUpF";
            FormulaData sslDown6 = IF(HLv7 < 0, H7, L7);
            sslDown6.Name = "sslDownG";
            FormulaData sslUp6 = IF(HLv7 < 0, L7, H7);
            sslUp6.Name = "sslUpG";
            FormulaData sslDown7 = IF(HLv8 < 0, H8, L8);
            sslDown7.Name = "sslDownH";
            FormulaData sslUp7 = IF(HLv8 < 0, L8, H8);
            sslUp7.Name = "sslUpH";
            FormulaData sslDown8 = IF(HLv9 < 0, H9, L9);
            sslDown8.Name = "sslDownI";
            FormulaData sslUp8 = IF(HLv9 < 0, L9, H9);
            sslUp8.Name = "sslUpI";
            FormulaData sslDown9 = IF(HLv10 < 0, H10, L10);
            sslDown9.Name = "sslDownJ";
            FormulaData sslUp9 = IF(HLv10 < 0, L10, H10);
            sslUp9.Name = "sslUpJ";
            FormulaData sslDown10 = IF(HLv11 < 0, H11, L11);
            sslDown10.Name = "sslDownK";
            FormulaData sslUp10 = IF(HLv11 < 0, L11, H11);
            sslUp10.Name = "sslUpK";
            FormulaData sslDown11 = IF(HLv12 < 0, H12, L12);
            sslDown11.Name = "sslDownL";
            FormulaData sslUp11 = IF(HLv12 < 0, L12, H12);
            sslUp11.Name = "sslUpL";
            FormulaData sslDown12 = IF(HLv13 < 0, H13, L13);
            sslDown12.Name = "sslDownM";
            FormulaData sslUp12 = IF(HLv13 < 0, L13, H13);
            sslUp12.Name = "sslUpM";
            FormulaData sslDown13 = IF(HLv14 < 0, H14, L14);
            sslDown13.Name = "sslDownN";
            FormulaData sslUp13 = IF(HLv14 < 0, L14, H14);
            sslUp13.Name = "sslUpN";
            FormulaData sslDown14 = IF(HLv15 < 0, H15, L15);
            sslDown14.Name = "sslDownO";
            FormulaData sslUp14 = IF(HLv15 < 0, L15, H15);
            sslUp14.Name = "sslUpO";
            FormulaData sslDown15 = IF(HLv16 < 0, H16, L16);
            sslDown15.Name = "sslDownP";
            FormulaData sslUp15 = IF(HLv16 < 0, L16, H16);
            sslUp15.Name = "sslUpP";
            FormulaData sslDown16 = IF(HLv17 < 0, H17, L17);
            sslDown16.Name = "sslDownQ";
            FormulaData sslUp16 = IF(HLv17 < 0, L17, H17);
            sslUp16.Name = "sslUpQ";
            FormulaData sslDown17 = IF(HLv18 < 0, H18, L18);
            sslDown17.Name = "sslDownR";
            FormulaData sslUp17 = IF(HLv18 < 0, L18, H18);
            sslUp17.Name = "sslUpR";
            FormulaData sslDown18 = IF(HLv19 < 0, H19, L19);
            sslDown18.Name = "sslDownS";
            FormulaData sslUp18 = IF(HLv19 < 0, L19, H19);
            sslUp18.Name = "sslUpS";
            FormulaData sslDown19 = IF(HLv20 < 0, H20, L20);
            sslDown19.Name = "sslDownT";
            FormulaData sslUp19 = IF(HLv20 < 0, L20, H20);
            sslUp19.Name = "sslUpT";
            // Each flag is 1 when sslUp is above sslDown and 0 otherwise. When the filtered high
            // is above the filtered low, a flag is 0 only on bars that close below the filtered
            // low. A close inside the channel counts as up. line1 is the period-3 pair and line20
            // the period-60 pair.
            FormulaData line1 = IF(sslUp0 > sslDown0, 1, 0);
            line1.Name = "A1";
            FormulaData line2 = IF(sslUp1 > sslDown1, 1, 0);
            line2.Name = "A2";
            FormulaData line3 = IF(sslUp2 > sslDown2, 1, 0);
            line3.Name = "A3";
            FormulaData line4 = IF(sslUp3 > sslDown3, 1, 0);
            line4.Name = "A4";
            FormulaData line5 = IF(sslUp4 > sslDown4, 1, 0);
            line5.Name = "A5";
            FormulaData line6 = IF(sslUp5 > sslDown5, 1, 0);
            line6.Name = "A6";
            FormulaData line7 = IF(sslUp6 > sslDown6, 1, 0);
            line7.Name = "A7";
            FormulaData line8 = IF(sslUp7 > sslDown7, 1, 0);
            line8.Name = "A8";
            FormulaData line9 = IF(sslUp8 > sslDown8, 1, 0);
            line9.Name = "A9";
            FormulaData line10 = IF(sslUp9 > sslDown9, 1, 0);
            line10.Name = "A10";
            FormulaData line11 = IF(sslUp10 > sslDown10, 1, 0);
            line11.Name = "A11";
            FormulaData line12 = IF(sslUp11 > sslDown11, 1, 0);
            line12.Name = "A12";
            FormulaData line13 = IF(sslUp12 > sslDown12, 1, 0);
            line13.Name = "A13";
            FormulaData line14 = IF(sslUp13 > sslDown13, 1, 0);
            line14.Name = "A14";
            FormulaData line15 = IF(sslUp14 > sslDown14, 1, 0);
            line15.Name = "A15";
            FormulaData line16 = IF(sslUp15 > sslDown15, 1, 0);
            line16.Name = "A16";
            FormulaData line17 = IF(sslUp16 > sslDown16, 1, 0);
            line17.Name = "A17";
            FormulaData line18 = IF(sslUp17 > sslDown17, 1, 0);
            line18.Name = "A18";
            FormulaData line19 = IF(sslUp18 > sslDown18, 1, 0);
            line19.Name = "A19";
            FormulaData line20 = IF(sslUp19 > sslDown19, 1, 0);
            line20.Name = "A20";
            // Total is rebound here to the count of up-state channel lines, from 0 to 20. The
            // Val7..Val1 series above were built from the earlier cloud-ordering score and keep
            // it. Only DALDARA == 1 in AA1..AA4 reads this new count.
            Total = line1 + line2 + line3 + line4 + line5 + line6 + line7 + line8 + line9 + line10 + line11 + line12 + line13 + line14 + line15 + line16 + line17 + line18 + line19 + line20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Closeup and CloseDn split bars by the close against the previous close, with a flat
            // close counting as up. Every AA rule pairs with one of them, so each colour rule has
            // an up-close and a down-close variant.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // DALDARA selects the colouring rule. 1 compares the line count with the previous bar. 2
            // to 21 use line(DALDARA-1), so DALDARA 2 uses the period-3 pair and DALDARA 21 uses the period-60
            // pair. 22 uses the pivot lines and 23 uses Tenkan/Kijun. Any other value, including
            // the default range minimum of 0, leaves every AA series NaN, so no bars are coloured.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & line1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & line2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & line3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & line4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & line5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & line6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & line7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & line8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & line9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & line10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & line11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & line12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & line13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & line14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & line15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & line16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & line17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & line18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & line19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & line20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // This is the same chain as AA1, but for down closes. Keep the DALDARA-to-line mapping
            // identical across AA1..AA4.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & line1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & line2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & line3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & line4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & line5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & line6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & line7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & line8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & line9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & line10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & line11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & line12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & line13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & line14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & line15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & line16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & line17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & line18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & line19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & line20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 is the complement of AA1 for the same up-close bars. For DALDARA 1, Total >=
            // previous versus Total < previous covers both cases, and for 2..21 each line flag is
            // either 1 or 0. So with DALDARA 5, an up close with line4 = 1 lands in AA3, and with
            // line4 = 0 it lands in AA1.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & line1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & line2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & line3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & line4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & line5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & line6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & line7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & line8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & line9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & line10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & line11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & line12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & line13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & line14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & line15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & line16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & line17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & line18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & line19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & line20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Together AA1..AA4 give each bar exactly one of four styles for DALDARA 1..21:
            // falling or flag-0 bars in the dark-red pair, rising or flag-1 bars in the blue pair,
            // with the up or down close choosing between the two in each pair.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & line1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & line2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & line3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & line4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & line5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & line6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & line7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & line8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & line9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & line10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & line11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & line12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & line13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & line14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & line15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & line16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & line17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & line18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & line19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & line20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Worked case for DALDARA 22: with DD 50 and DD1 48, PLmx is 50 and PLmn is 48. A
            // close of 47 falls in the red pair (AA5/AA6), 49 in the gold pair (AA9/AA10), and 50
            // or more in the blue pair (AA7/AA8).
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close exactly on PLmx belongs to this blue zone, so the three DALDARA 22 zones
            // cover every close with no overlap.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn is included and one exactly on PLmx is not.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // The same three-zone split as DALDARA 22, but against the lower and upper of Tenkan and
            // Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // As with the pivot lines, a close exactly on MxTK is blue. When Tenkan equals Kijun,
            // MnTK and MxTK coincide, so no bar is gold and each bar is either red (below) or blue
            // (at or above).
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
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
            // All sixteen bar-colour series keep their drawing but hide their value text. Only one
            // group of them can be non-NaN for a given DALDARA value.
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
            // Only the series listed here are returned. The Ichimoku lines, the ranking scores,
            // the filtered channels and the line flags shape these outputs but are not returned
            // themselves. Dropping a series from this array removes its plot even though Run still
            // computes it.
            return new FormulaPackage(new FormulaData[]{ MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Reg7, Reg6, Reg5, Reg4, Reg3, Reg2, DD, DD1, WD, Reg1, Reg0, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Gives the formula a fixed long name. Description returns an empty string.
        /// </summary>
        public override string LongName => "Clouds";

        public override string Description => "";
    }
}
