/*
 * Computes a chart overlay from bar prices in a single Run call. It draws a lagged typical-price
 * mean with two pairs of deviation envelopes. It draws seven 20-bar volatility stop lines filled
 * as six bands, which sit on the high-based or low-based side depending on a score of how close,
 * Tenkan, Kijun, SenkouA and SenkouB are ordered. It also draws a short lagged pivot range and
 * sixteen bar-coloring series. A second score counts how many of twenty EMAs of a range-weighted
 * volume momentum value are non-negative, and DALDARA selects which rule colors the bars. The
 * constructor registers the settings that Run reads as fields, and Run reuses the local Total for
 * both scores, so statement order matters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator that plots a lagged typical-price band, layered volatility stop zones chosen by an
    /// ordering score of price and the cloud lines, a short pivot range, and bar colors picked by
    /// DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Weltara_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window for the MID mean and for the close deviation behind all four envelope lines.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner pair, HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Deviation multiplier for the outer pair, HL2 and LL2. With the defaults (1 and 2), the
        /// outer lines sit twice as far from MID as the inner ones.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window for the Tenkan high-low midpoint. Tenkan also feeds SenkouA, the ordering score
        /// and the DALDARA 23 bounds.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used three ways: as the Kijun window, doubled as the SenkouB window, and as the shift
        /// applied to Chikou, SenkouA and SenkouB.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only the value 0 blanks Chikou. Any other value fills it with the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared with whole numbers by ==, so a fractional value such as 2.5 matches no rule and
        /// leaves every coloring series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Each AddParam call passes the setting name, then its default, minimum and maximum as
        /// strings.
        /// </summary>
        public DALDARA_HK_OB20_Weltara_3_Thru_60_ICDevStop_BB60_PL_Dots() : base()
        {
            // DALDARA defaults to 2 (colors by A1) and spans 0 to 23. Of these, only 1 to 23 produce
            // colored bars.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            // Range 0 to 1. The IF in Run tests this value for exactly 0.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Builds every series in statement order and returns only those listed in the package
        /// array. Tenkan, Kijun, both scores and the momentum flags feed the returned series but
        /// are not in the array themselves.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any formula call below. Each Run call replaces whatever provider the
            // previous call stored.
            DataProvider = DP;

            // Lagging by one bar means MID on a bar uses the BBN-bar mean of typical price ending
            // at the prior bar.
            var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is not lagged, so each envelope pairs the current bar's close
            // spread with the prior bar's mean. Example: MID 100, deviation 2 and PZ1 1 give HL
            // 102 and LL 98. With PZ2 2 the same bar gives HL2 104 and LL2 96.
            var HL = (MID + PZ1 * STDP(CLOSE, BBN)); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            var LL = (MID - PZ1 * STDP(CLOSE, BBN)); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            var HL2 = (MID + PZ2 * STDP(CLOSE, BBN)); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = (MID - PZ2 * STDP(CLOSE, BBN)); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and lowest low over the window. Example: a highest high
            // of 110 and a lowest low of 100 give 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");

            // The test is on the parameter rather than on bar data, so the choice applies to the
            // whole series. The shift is the negated KIJUNPERIOD, unlike the positive lags on
            // SenkouA and SenkouB.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // Mean of Tenkan and Kijun, lagged KIJUNPERIOD bars. With the defaults, each bar shows
            // the value from 26 bars earlier.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Uses a high-low midpoint over twice KIJUNPERIOD (52 bars by default) with the same
            // lag as SenkouA.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            // MnTK and MxTK are the lower and higher of Tenkan and Kijun, and they serve as the
            // DALDARA 23 zone bounds.
            var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            // BLTK and BRTK are complementary, and a bar where Tenkan equals Kijun counts as BLTK.
            var BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";

            // The SMA names are only labels for the five compared series and no moving average is
            // taken. SMA1 is the close, SMA2 is Tenkan, SMA3 is Kijun, SMA4 is SenkouA and SMA5 is
            // SenkouB.
            var SMA1 = CLOSE; SMA1.Name = "SMA1";
            // Clone gives the score a separate series to name, so naming SMA2 through SMA5 is
            // applied to the copies rather than to Tenkan, Kijun, SenkouA and SenkouB.
            var SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
            var SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
            var SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
            var SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";

            // Each term tests one full strict ordering of the five series, from highest to lowest,
            // and yields its score or 0. P10 requires close above Tenkan, Tenkan above Kijun,
            // Kijun above SenkouA and SenkouA above SenkouB. Because every comparison is strict, a
            // tie between any two series makes every term 0.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10d, 0d); P10.Name = "P10";
            // P9 through P1 sum the terms that share a score. Each term is either 0 or its score,
            // and five distinct values satisfy only one strict ordering on a given bar.
            var Con9a = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9d, 0d); Con9a.Name = "Con9A";
            var Con9b = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9d, 0d); Con9b.Name = "Con9B";
            var Con9c = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9d, 0d); Con9c.Name = "Con9C";
            var Con9d = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9d, 0d); Con9d.Name = "Con9D";
            var P9 = Con9a + Con9b + Con9c + Con9d; P9.Name = "P9";

            var Con8a = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8d, 0d); Con8a.Name = "Con8A";
            var Con8b = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8d, 0d); Con8b.Name = "Con8B";
            var Con8c = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8d, 0d); Con8c.Name = "Con8C";
            var P8 = Con8a + Con8b + Con8c; P8.Name = "P8";

            var Con7a = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7d, 0d); Con7a.Name = "Con7A";
            var Con7b = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7d, 0d); Con7b.Name = "Con7B";
            var Con7c = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7d, 0d); Con7c.Name = "Con7C";
            var Con7d = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7d, 0d); Con7d.Name = "Con7D";
            var Con7e = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7d, 0d); Con7e.Name = "Con7E";
            var Con7f = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7d, 0d); Con7f.Name = "Con7F";
            var P7 = Con7a + Con7b + Con7c + Con7d + Con7e + Con7f; P7.Name = "P7";

            var Con6a = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6d, 0d); Con6a.Name = "Con6A";
            var Con6b = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6d, 0d); Con6b.Name = "Con6B";
            var Con6c = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6d, 0d); Con6c.Name = "Con6C";
            var Con6d = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6d, 0d); Con6d.Name = "Con6D";
            var Con6e = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6d, 0d); Con6e.Name = "Con6E";
            var Con6f = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6d, 0d); Con6f.Name = "Con6F";
            var Con6g = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6d, 0d); Con6g.Name = "Con6G";
            var P6 = Con6a + Con6b + Con6c + Con6d + Con6e + Con6f + Con6g; P6.Name = "P6";

            var Con5a = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5d, 0d); Con5a.Name = "Con5A";
            var Con5b = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5d, 0d); Con5b.Name = "Con5B";
            var Con5c = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5d, 0d); Con5c.Name = "Con5C";
            var Con5d = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5d, 0d); Con5d.Name = "Con5D";
            var Con5e = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5d, 0d); Con5e.Name = "Con5E";
            var Con5f = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5d, 0d); Con5f.Name = "Con5F";
            var P5 = Con5a + Con5b + Con5c + Con5d + Con5e + Con5f; P5.Name = "P5";

            var Con4a = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4d, 0d); Con4a.Name = "Con4A";
            var Con4b = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4d, 0d); Con4b.Name = "Con4B";
            var Con4c = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4d, 0d); Con4c.Name = "Con4C";
            var Con4d = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4d, 0d); Con4d.Name = "Con4D";
            var P4 = Con4a + Con4b + Con4c + Con4d; P4.Name = "P4";

            var Con3a = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3d, 0d); Con3a.Name = "Con3A";
            var Con3b = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3d, 0d); Con3b.Name = "Con3B";
            var Con3c = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3d, 0d); Con3c.Name = "Con3C";
            var Con3d = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3d, 0d); Con3d.Name = "Con3D";
            var Con3e = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3d, 0d); Con3e.Name = "Con3E";
            var Con3f = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3d, 0d); Con3f.Name = "Con3F";
            var Con3g = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3d, 0d); Con3g.Name = "Con3G";
            var Con3h = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3d, 0d); Con3h.Name = "Con3H";
            var Con3i = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3d, 0d); Con3i.Name = "Con3I";
            var Con3j = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3d, 0d); Con3j.Name = "Con3J";
            var P3 = Con3a + Con3b + Con3c + Con3d + Con3e + Con3f + Con3g + Con3h + Con3i + Con3j; P3.Name = "P3";

            var Con2a = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2d, 0d); Con2a.Name = "Con2A";
            var Con2b = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2d, 0d); Con2b.Name = "Con2B";
            var Con2c = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2d, 0d); Con2c.Name = "Con2C";
            var Con2d = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2d, 0d); Con2d.Name = "Con2D";
            var Con2e = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2d, 0d); Con2e.Name = "Con2E";
            var Con2f = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2d, 0d); Con2f.Name = "Con2F";
            var P2 = Con2a + Con2b + Con2c + Con2d + Con2e + Con2f; P2.Name = "P2";

            var Con1a = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1d, 0d); Con1a.Name = "Con1A";
            var Con1b = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1d, 0d); Con1b.Name = "Con1B";
            var Con1c = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1d, 0d); Con1c.Name = "Con1C";
            var Con1d = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1d, 0d); Con1d.Name = "Con1D";
            var Con1e = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1d, 0d); Con1e.Name = "Con1E";
            var Con1f = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1d, 0d); Con1f.Name = "Con1F";
            var Con1g = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1d, 0d); Con1g.Name = "Con1G";
            var Con1h = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1d, 0d); Con1h.Name = "Con1H";
            var Con1i = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1d, 0d); Con1i.Name = "Con1I";
            var Con1j = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1d, 0d); Con1j.Name = "Con1J";
            var P1 = Con1a + Con1b + Con1c + Con1d + Con1e + Con1f + Con1g + Con1h + Con1i + Con1j; P1.Name = "P1";

            // The M groups carry negative scores. M10 is the exact reverse of P10, with SenkouB
            // highest and the close lowest.
            var ConM1a = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1d, 0d); ConM1a.Name = "ConM1A";
            var ConM1b = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1d, 0d); ConM1b.Name = "ConM1B";
            var ConM1c = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1d, 0d); ConM1c.Name = "ConM1C";
            var ConM1d = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1d, 0d); ConM1d.Name = "ConM1D";
            var ConM1e = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1d, 0d); ConM1e.Name = "ConM1E";
            var ConM1f = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1d, 0d); ConM1f.Name = "ConM1F";
            var ConM1g = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1d, 0d); ConM1g.Name = "ConM1G";
            var ConM1h = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1d, 0d); ConM1h.Name = "ConM1H";
            var ConM1i = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1d, 0d); ConM1i.Name = "ConM1I";
            var ConM1j = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1d, 0d); ConM1j.Name = "ConM1J";
            var M1 = ConM1a + ConM1b + ConM1c + ConM1d + ConM1e + ConM1f + ConM1g + ConM1h + ConM1i + ConM1j; M1.Name = "M1";

            var ConM2a = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2d, 0d); ConM2a.Name = "ConM2A";
            var ConM2b = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2d, 0d); ConM2b.Name = "ConM2B";
            var ConM2c = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2d, 0d); ConM2c.Name = "ConM2C";
            var ConM2d = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2d, 0d); ConM2d.Name = "ConM2D";
            var ConM2e = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2d, 0d); ConM2e.Name = "ConM2E";
            var ConM2f = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2d, 0d); ConM2f.Name = "ConM2F";
            var M2 = ConM2a + ConM2b + ConM2c + ConM2d + ConM2e + ConM2f; M2.Name = "M2";

            var ConM3a = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3d, 0d); ConM3a.Name = "ConM3A";
            var ConM3b = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3d, 0d); ConM3b.Name = "ConM3B";
            var ConM3c = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3d, 0d); ConM3c.Name = "ConM3C";
            var ConM3d = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3d, 0d); ConM3d.Name = "ConM3D";
            var ConM3e = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3d, 0d); ConM3e.Name = "ConM3E";
            var ConM3f = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3d, 0d); ConM3f.Name = "ConM3F";
            var ConM3g = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3d, 0d); ConM3g.Name = "ConM3G";
            var ConM3h = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3d, 0d); ConM3h.Name = "ConM3H";
            var ConM3i = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3d, 0d); ConM3i.Name = "ConM3I";
            var ConM3j = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3d, 0d); ConM3j.Name = "ConM3J";
            var M3 = ConM3a + ConM3b + ConM3c + ConM3d + ConM3e + ConM3f + ConM3g + ConM3h + ConM3i + ConM3j; M3.Name = "M3";

            var ConM4a = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4d, 0d); ConM4a.Name = "ConM4A";
            var ConM4b = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4d, 0d); ConM4b.Name = "ConM4B";
            var ConM4c = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4d, 0d); ConM4c.Name = "ConM4C";
            var ConM4d = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4d, 0d); ConM4d.Name = "ConM4D";
            var M4 = ConM4a + ConM4b + ConM4c + ConM4d; M4.Name = "M4";

            var ConM5a = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5d, 0d); ConM5a.Name = "ConM5A";
            var ConM5b = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5d, 0d); ConM5b.Name = "ConM5B";
            var ConM5c = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5d, 0d); ConM5c.Name = "ConM5C";
            var ConM5d = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5d, 0d); ConM5d.Name = "ConM5D";
            var ConM5e = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5d, 0d); ConM5e.Name = "ConM5E";
            var ConM5f = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5d, 0d); ConM5f.Name = "ConM5F";
            var M5 = ConM5a + ConM5b + ConM5c + ConM5d + ConM5e + ConM5f; M5.Name = "M5";

            var ConM6a = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6d, 0d); ConM6a.Name = "ConM6A";
            var ConM6b = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6d, 0d); ConM6b.Name = "ConM6B";
            var ConM6c = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6d, 0d); ConM6c.Name = "ConM6C";
            var ConM6d = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6d, 0d); ConM6d.Name = "ConM6D";
            var ConM6e = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6d, 0d); ConM6e.Name = "ConM6E";
            var ConM6f = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6d, 0d); ConM6f.Name = "ConM6F";
            var ConM6g = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6d, 0d); ConM6g.Name = "ConM6G";
            var M6 = ConM6a + ConM6b + ConM6c + ConM6d + ConM6e + ConM6f + ConM6g; M6.Name = "M6";

            var ConM7a = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7d, 0d); ConM7a.Name = "ConM7A";
            var ConM7b = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7d, 0d); ConM7b.Name = "ConM7B";
            var ConM7c = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7d, 0d); ConM7c.Name = "ConM7C";
            var ConM7d = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7d, 0d); ConM7d.Name = "ConM7D";
            var ConM7e = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7d, 0d); ConM7e.Name = "ConM7E";
            var ConM7f = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7d, 0d); ConM7f.Name = "ConM7F";
            var M7 = ConM7a + ConM7b + ConM7c + ConM7d + ConM7e + ConM7f; M7.Name = "M7";

            var ConM8a = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8d, 0d); ConM8a.Name = "ConM8A";
            var ConM8b = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8d, 0d); ConM8b.Name = "ConM8B";
            var ConM8c = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8d, 0d); ConM8c.Name = "ConM8C";
            var M8 = ConM8a + ConM8b + ConM8c; M8.Name = "M8";

            var ConM9a = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9d, 0d); ConM9a.Name = "ConM9A";
            var ConM9b = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9d, 0d); ConM9b.Name = "ConM9B";
            var ConM9c = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9d, 0d); ConM9c.Name = "ConM9C";
            var ConM9d = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9d, 0d); ConM9d.Name = "ConM9D";
            var M9 = ConM9a + ConM9b + ConM9c + ConM9d; M9.Name = "M9";

            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10d, 0d); M10.Name = "M10";

            // The listed terms total 114, fewer than the 120 orderings five values can take, so an
            // unlisted ordering gives 0, just as a tie does. This Total feeds only RT and the Val
            // lines, because the same variable is reassigned to the momentum count further down.
            var Total = (P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Previous bar's ordering score.
            var RT = REF(Total, 1); RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");

            // AVTR is the 20-bar mean of the two-bar range, meaning the higher of two highs minus
            // the lower of two lows. SD is the 20-bar standard deviation of that same range.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";

            // Each BLV line is the 20-bar highest value of the high minus AVTR, shifted by a
            // multiple of SD. Each BrV line is the 20-bar lowest value of the low plus AVTR,
            // shifted the same way. Example on one bar: high 100, low 95, AVTR 2 and SD 0.5 give a
            // BLV7 input of 96.5 and a BrV7 input of 98.5.
            var BLV7 = HHV(H - AVTR - 3 * SD, 20); BLV7.Name = "BLV7";
            var BrV7 = LLV(L + AVTR + 3 * SD, 20); BrV7.Name = "BrV7";

            var BLV6 = HHV(H - AVTR - 2 * SD, 20); BLV6.Name = "BLV6";
            var BrV6 = LLV(L + AVTR + 2 * SD, 20); BrV6.Name = "BrV6";

            var BLV5 = HHV(H - AVTR - SD, 20); BLV5.Name = "BLV5";
            var BrV5 = LLV(L + AVTR + SD, 20); BrV5.Name = "BrV5";

            // The middle pair uses no SD offset: for the bar above, the inputs are 98 for BLV4 and
            // 97 for BrV4.
            var BLV4 = HHV(H - AVTR, 20); BLV4.Name = "BLV4";
            var BrV4 = LLV(L + AVTR, 20); BrV4.Name = "BrV4";

            var BLV3 = HHV(H - AVTR + SD, 20); BLV3.Name = "BLV3";
            var BrV3 = LLV(L + AVTR - SD, 20); BrV3.Name = "BrV3";

            var BLV2 = HHV(H - AVTR + 2 * SD, 20); BLV2.Name = "BLV2";
            var BrV2 = LLV(L + AVTR - 2 * SD, 20); BrV2.Name = "BrV2";

            // The SD offset moves every input on a bar in the same direction, and SD is
            // non-negative, so the 20-bar extremes keep that order. On every bar BLV7 is at or
            // below BLV6, and so on up to BLV1, while BrV1 is at or below BrV2, and so on up to
            // BrV7. For the example bar, the BLV1 input is 99.5 and the BrV1 input is 95.5.
            var BLV1 = HHV(H - AVTR + 3 * SD, 20); BLV1.Name = "BLV1";
            var BrV1 = LLV(L + AVTR - 3 * SD, 20); BrV1.Name = "BrV1";

            // A score of 0 or above selects the BLV set and a negative score selects BrV. A Total
            // of 0 therefore takes the BLV side, which covers unlisted orderings and any tie among
            // the five series.
            var Val7 = IF((Total >= 0), BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            var Val6 = IF((Total >= 0), BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            var Val5 = IF((Total >= 0), BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            var Val4 = IF((Total >= 0), BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            var Val3 = IF((Total >= 0), BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            var Val2 = IF((Total >= 0), BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            var Val1 = IF((Total >= 0), BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");

            // Fills every bar, because the condition is the constant 1, between adjacent Val
            // lines. This gives six bands for seven lines, running from the Val1-Val2 pair out to
            // Val6-Val7.
            var Pink123 = FILLRGN(1, Val1, Val2); Pink123.SetAttrs("Brush#45FFD700");
            var Green456 = FILLRGN(1, Val2, Val3); Green456.SetAttrs("Brush#55ADFF2F");
            var Olive789 = FILLRGN(1, Val3, Val4); Olive789.SetAttrs("Brush#35008000");
            var Red101112 = FILLRGN(1, Val4, Val5); Red101112.SetAttrs("Brush#30FF0000");
            var Lt = FILLRGN(1, Val5, Val6); Lt.SetAttrs("Brush#2000FFFF");
            var Sand = FILLRGN(1, Val6, Val7); Sand.SetAttrs("Brush#30D3D3D3");

            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // DD is the 3-bar typical-price mean lagged one bar, and DD1 lags it one more bar.
            // PLmx and PLmn are their higher and lower values, used as the DALDARA 22 bounds.
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one more bar back, so with DD at 101 and DD1 at 99, PLmx is 101 and PLmn
            // is 99.
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // A 15-bar lagged typical-price mean drawn wider. It plays no part in PLmx, PLmn or
            // the coloring rules.
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // One brush is used where DD is above DD1 and the other where it is below. On bars
            // where the two are equal, neither condition holds and neither region is filled.
            var Range_Fill = FILLRGN((DD > DD1), DD, DD1); Range_Fill.SetAttrs("Brush#5000FF00");
            var Range_Fill2 = FILLRGN((DD < DD1), DD, DD1); Range_Fill2.SetAttrs("Brush#80008000");

            // Close change over the two-bar high-low range, weighted by the two-bar average
            // volume. Example: C 101, prior C 100, range 4, volumes 800 and 1200 give 0.25 * 1000
            // = 250. A two-bar range of zero gives an A of 0.
            var A = IF(((HHV(H, 2) - LLV(L, 2)) == 0), 0d, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * ((V + REF(V, 1)) / 2)); A.Name = "A";

            // Each flag is 1 when the EMA of A over 3k bars is zero or above, and 0 otherwise. A1
            // uses 3 bars and A20 uses 60, and IF yields only 1 or 0, so every flag is always one
            // of those two values.
            var A1 = IF((EMA(A, 3) >= 0), 1, 0); A1.Name = "A1";
            var A2 = IF((EMA(A, 6) >= 0), 1, 0); A2.Name = "A2";
            var A3 = IF((EMA(A, 9) >= 0), 1, 0); A3.Name = "A3";
            var A4 = IF((EMA(A, 12) >= 0), 1, 0); A4.Name = "A4";
            var A5 = IF((EMA(A, 15) >= 0), 1, 0); A5.Name = "A5";
            var A6 = IF((EMA(A, 18) >= 0), 1, 0); A6.Name = "A6";
            var A7 = IF((EMA(A, 21) >= 0), 1, 0); A7.Name = "A7";
            var A8 = IF((EMA(A, 24) >= 0), 1, 0); A8.Name = "A8";
            var A9 = IF((EMA(A, 27) >= 0), 1, 0); A9.Name = "A9";
            var A10 = IF((EMA(A, 30) >= 0), 1, 0); A10.Name = "A10";
            var A11 = IF((EMA(A, 33) >= 0), 1, 0); A11.Name = "A11";
            var A12 = IF((EMA(A, 36) >= 0), 1, 0); A12.Name = "A12";
            var A13 = IF((EMA(A, 39) >= 0), 1, 0); A13.Name = "A13";
            var A14 = IF((EMA(A, 42) >= 0), 1, 0); A14.Name = "A14";
            var A15 = IF((EMA(A, 45) >= 0), 1, 0); A15.Name = "A15";
            var A16 = IF((EMA(A, 48) >= 0), 1, 0); A16.Name = "A16";
            var A17 = IF((EMA(A, 51) >= 0), 1, 0); A17.Name = "A17";
            var A18 = IF((EMA(A, 54) >= 0), 1, 0); A18.Name = "A18";
            var A19 = IF((EMA(A, 57) >= 0), 1, 0); A19.Name = "A19";
            var A20 = IF((EMA(A, 60) >= 0), 1, 0); A20.Name = "A20";

            // Total now counts the non-negative EMAs, from 0 to 20. For example, 13 flags at 1
            // give 13. DALDARA 1 and everything after this line read this count, while RT and the
            // Val lines were already built from the ordering score.
            Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20); Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // Five-bar simple average of the momentum count.
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // The two tests are complementary, and an unchanged close counts as up. So on bars
            // where the prior close exists, every bar is either Closeup or CloseDn.
            var Closeup = C >= REF(C, 1); Closeup.Name = "Closeup";
            var CloseDn = C < REF(C, 1); CloseDn.Name = "CloseDn";

            // DALDARA picks the bar-color rule. 1 compares the momentum count with the previous bar, 2
            // to 21 read A1 to A20 (DALDARA n uses A(n-1), whose EMA period is 3*(n-1); DALDARA 5 means A4
            // and EMA 12), and 22 and 23 are handled by Filter5 to Filter16. Any other value
            // leaves all of these NaN, so no bar is recolored. This series takes falling-momentum
            // bars that closed up.
            var Filter = IF((DALDARA == 1 & Total < REF(Total, 1) & Closeup), base.STOCK, IF((DALDARA == 2 & A1 == 0 & Closeup), base.STOCK, IF((DALDARA == 3 & A2 == 0 & Closeup), base.STOCK, IF((DALDARA == 4 & A3 == 0 & Closeup), base.STOCK, IF((DALDARA == 5 & A4 == 0 & Closeup), base.STOCK, IF((DALDARA == 6 & A5 == 0 & Closeup), base.STOCK, IF((DALDARA == 7 & A6 == 0 & Closeup), base.STOCK, IF((DALDARA == 8 & A7 == 0 & Closeup), base.STOCK, IF((DALDARA == 9 & A8 == 0 & Closeup), base.STOCK, IF((DALDARA == 10 & A9 == 0 & Closeup), base.STOCK, IF((DALDARA == 11 & A10 == 0 & Closeup), base.STOCK, IF((DALDARA == 12 & A11 == 0 & Closeup), base.STOCK, IF((DALDARA == 13 & A12 == 0 & Closeup), base.STOCK, IF((DALDARA == 14 & A13 == 0 & Closeup), base.STOCK, IF((DALDARA == 15 & A14 == 0 & Closeup), base.STOCK, IF((DALDARA == 16 & A15 == 0 & Closeup), base.STOCK, IF((DALDARA == 17 & A16 == 0 & Closeup), base.STOCK, IF((DALDARA == 18 & A17 == 0 & Closeup), base.STOCK, IF((DALDARA == 19 & A18 == 0 & Closeup), base.STOCK, IF((DALDARA == 20 & A19 == 0 & Closeup), base.STOCK, IF((DALDARA == 21 & A20 == 0 & Closeup), base.STOCK, double.NaN))))))))))))))))))))); Filter.Name = "AA1"; Filter.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Falling-momentum bars that closed down, using the same rule chain as Filter. Only
            // one DALDARA test in the nested chain can be true, so the chain reduces to the single
            // rule for the chosen value. For DALDARA 2 to 21, the flag is 0 or 1 and the close is
            // up or down, so each bar with a prior close lands in exactly one of Filter, Filter2,
            // Filter3 and Filter4.
            var Filter2 = IF((DALDARA == 1 & Total < REF(Total, 1) & CloseDn), base.STOCK, IF((DALDARA == 2 & A1 == 0 & CloseDn), base.STOCK, IF((DALDARA == 3 & A2 == 0 & CloseDn), base.STOCK, IF((DALDARA == 4 & A3 == 0 & CloseDn), base.STOCK, IF((DALDARA == 5 & A4 == 0 & CloseDn), base.STOCK, IF((DALDARA == 6 & A5 == 0 & CloseDn), base.STOCK, IF((DALDARA == 7 & A6 == 0 & CloseDn), base.STOCK, IF((DALDARA == 8 & A7 == 0 & CloseDn), base.STOCK, IF((DALDARA == 9 & A8 == 0 & CloseDn), base.STOCK, IF((DALDARA == 10 & A9 == 0 & CloseDn), base.STOCK, IF((DALDARA == 11 & A10 == 0 & CloseDn), base.STOCK, IF((DALDARA == 12 & A11 == 0 & CloseDn), base.STOCK, IF((DALDARA == 13 & A12 == 0 & CloseDn), base.STOCK, IF((DALDARA == 14 & A13 == 0 & CloseDn), base.STOCK, IF((DALDARA == 15 & A14 == 0 & CloseDn), base.STOCK, IF((DALDARA == 16 & A15 == 0 & CloseDn), base.STOCK, IF((DALDARA == 17 & A16 == 0 & CloseDn), base.STOCK, IF((DALDARA == 18 & A17 == 0 & CloseDn), base.STOCK, IF((DALDARA == 19 & A18 == 0 & CloseDn), base.STOCK, IF((DALDARA == 20 & A19 == 0 & CloseDn), base.STOCK, IF((DALDARA == 21 & A20 == 0 & CloseDn), base.STOCK, double.NaN))))))))))))))))))))); Filter2.Name = "AA2"; Filter2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Rising-momentum counterpart of Filter. DALDARA 1 uses >= here and < in Filter, so a flat
            // count goes to the rising side.
            var Filter3 = IF((DALDARA == 1 & Total >= REF(Total, 1) & Closeup), base.STOCK, IF((DALDARA == 2 & A1 == 1 & Closeup), base.STOCK, IF((DALDARA == 3 & A2 == 1 & Closeup), base.STOCK, IF((DALDARA == 4 & A3 == 1 & Closeup), base.STOCK, IF((DALDARA == 5 & A4 == 1 & Closeup), base.STOCK, IF((DALDARA == 6 & A5 == 1 & Closeup), base.STOCK, IF((DALDARA == 7 & A6 == 1 & Closeup), base.STOCK, IF((DALDARA == 8 & A7 == 1 & Closeup), base.STOCK, IF((DALDARA == 9 & A8 == 1 & Closeup), base.STOCK, IF((DALDARA == 10 & A9 == 1 & Closeup), base.STOCK, IF((DALDARA == 11 & A10 == 1 & Closeup), base.STOCK, IF((DALDARA == 12 & A11 == 1 & Closeup), base.STOCK, IF((DALDARA == 13 & A12 == 1 & Closeup), base.STOCK, IF((DALDARA == 14 & A13 == 1 & Closeup), base.STOCK, IF((DALDARA == 15 & A14 == 1 & Closeup), base.STOCK, IF((DALDARA == 16 & A15 == 1 & Closeup), base.STOCK, IF((DALDARA == 17 & A16 == 1 & Closeup), base.STOCK, IF((DALDARA == 18 & A17 == 1 & Closeup), base.STOCK, IF((DALDARA == 19 & A18 == 1 & Closeup), base.STOCK, IF((DALDARA == 20 & A19 == 1 & Closeup), base.STOCK, IF((DALDARA == 21 & A20 == 1 & Closeup), base.STOCK, double.NaN))))))))))))))))))))); Filter3.Name = "AA3"; Filter3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Rising-momentum bars that closed down. In every pair of coloring series, the
            // up-closing bar gets a white brush and the down-closing bar gets a brush matching its
            // outline color.
            var Filter4 = IF((DALDARA == 1 & Total >= REF(Total, 1) & CloseDn), base.STOCK, IF((DALDARA == 2 & A1 == 1 & CloseDn), base.STOCK, IF((DALDARA == 3 & A2 == 1 & CloseDn), base.STOCK, IF((DALDARA == 4 & A3 == 1 & CloseDn), base.STOCK, IF((DALDARA == 5 & A4 == 1 & CloseDn), base.STOCK, IF((DALDARA == 6 & A5 == 1 & CloseDn), base.STOCK, IF((DALDARA == 7 & A6 == 1 & CloseDn), base.STOCK, IF((DALDARA == 8 & A7 == 1 & CloseDn), base.STOCK, IF((DALDARA == 9 & A8 == 1 & CloseDn), base.STOCK, IF((DALDARA == 10 & A9 == 1 & CloseDn), base.STOCK, IF((DALDARA == 11 & A10 == 1 & CloseDn), base.STOCK, IF((DALDARA == 12 & A11 == 1 & CloseDn), base.STOCK, IF((DALDARA == 13 & A12 == 1 & CloseDn), base.STOCK, IF((DALDARA == 14 & A13 == 1 & CloseDn), base.STOCK, IF((DALDARA == 15 & A14 == 1 & CloseDn), base.STOCK, IF((DALDARA == 16 & A15 == 1 & CloseDn), base.STOCK, IF((DALDARA == 17 & A16 == 1 & CloseDn), base.STOCK, IF((DALDARA == 18 & A17 == 1 & CloseDn), base.STOCK, IF((DALDARA == 19 & A18 == 1 & CloseDn), base.STOCK, IF((DALDARA == 20 & A19 == 1 & CloseDn), base.STOCK, IF((DALDARA == 21 & A20 == 1 & CloseDn), base.STOCK, double.NaN))))))))))))))))))))); Filter4.Name = "AA4"; Filter4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 zones: below PLmn is red, at or above PLmx is blue, and strictly between
            // is gold. Example: with PLmn 99 and PLmx 101, closes of 98, 101 and 100 land in those
            // three zones respectively. A close of exactly 99 matches none of the six rules and
            // gets no value in these series.
            var Filter5 = IF((DALDARA == 22 & C < PLmn & Closeup), base.STOCK, double.NaN); Filter5.Name = "AA5"; Filter5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var Filter6 = IF((DALDARA == 22 & C < PLmn & CloseDn), base.STOCK, double.NaN); Filter6.Name = "AA6"; Filter6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var Filter7 = IF((DALDARA == 22 & C >= PLmx & Closeup), base.STOCK, double.NaN); Filter7.Name = "AA7"; Filter7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var Filter8 = IF((DALDARA == 22 & C >= PLmx & CloseDn), base.STOCK, double.NaN); Filter8.Name = "AA8"; Filter8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var Filter9 = IF((DALDARA == 22 & C > PLmn & C < PLmx & Closeup), base.STOCK, double.NaN); Filter9.Name = "AA9"; Filter9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var Filter10 = IF((DALDARA == 22 & C > PLmn & C < PLmx & CloseDn), base.STOCK, double.NaN); Filter10.Name = "AA10"; Filter10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Same three-zone rule as DALDARA 22, with the lower and higher of Tenkan and Kijun as
            // bounds. The same equality gap applies at MnTK.
            var Filter11 = IF((DALDARA == 23 & C < MnTK & Closeup), base.STOCK, double.NaN); Filter11.Name = "AA11"; Filter11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Example: Tenkan 105 and Kijun 103 make MnTK 103 and MxTK 105. A close of 102 is red,
            // 105 is blue and 104 is gold, while exactly 103 matches none of these six rules.
            var Filter12 = IF((DALDARA == 23 & C < MnTK & CloseDn), base.STOCK, double.NaN); Filter12.Name = "AA12"; Filter12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var Filter13 = IF((DALDARA == 23 & C >= MxTK & Closeup), base.STOCK, double.NaN); Filter13.Name = "AA13"; Filter13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var Filter14 = IF((DALDARA == 23 & C >= MxTK & CloseDn), base.STOCK, double.NaN); Filter14.Name = "AA14"; Filter14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var Filter15 = IF((DALDARA == 23 & C > MnTK & C < MxTK & Closeup), base.STOCK, double.NaN); Filter15.Name = "AA15"; Filter15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var Filter16 = IF((DALDARA == 23 & C > MnTK & C < MxTK & CloseDn), base.STOCK, double.NaN); Filter16.Name = "AA16"; Filter16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(Filter, false);
            SETTEXTVISIBLE(Filter2, false);
            SETTEXTVISIBLE(Filter3, false);
            SETTEXTVISIBLE(Filter4, false);
            SETTEXTVISIBLE(Filter5, false);
            SETTEXTVISIBLE(Filter6, false);
            SETTEXTVISIBLE(Filter7, false);
            SETTEXTVISIBLE(Filter8, false);
            SETTEXTVISIBLE(Filter9, false);
            SETTEXTVISIBLE(Filter10, false);
            SETTEXTVISIBLE(Filter11, false);
            SETTEXTVISIBLE(Filter12, false);
            SETTEXTVISIBLE(Filter13, false);
            SETTEXTVISIBLE(Filter14, false);
            SETTEXTVISIBLE(Filter15, false);
            SETTEXTVISIBLE(Filter16, false);

            // The array order is the order in which the series are handed back: envelopes, stop
            // lines, band fills, pivot lines and fills, then the sixteen coloring series. The
            // final argument is an empty string.
            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2,
                Val7, Val6, Val5, Val4, Val3, Val2, Val1,
                Pink123, Green456, Olive789, Red101112, Lt, Sand,
                DD, DD1, WD,
                Range_Fill, Range_Fill2,
                Filter, Filter2, Filter3, Filter4, Filter5, Filter6, Filter7, Filter8, Filter9, Filter10, Filter11, Filter12, Filter13, Filter14, Filter15, Filter16 }, "");
        }

        /// <summary>
        /// Fixed text that does not depend on any parameter value.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
