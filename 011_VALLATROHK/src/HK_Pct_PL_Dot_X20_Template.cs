/*
 * Builds 140 named price series from one data provider. It starts from a typical price and takes
 * its simple averages over twenty lengths. For each length it divides the bar's close by the prior
 * bar's average. Each ratio is then repeated lagged by one to four bars, turned into a signal for
 * crossing 1.0, and turned into a flag for a ±10% band. Run does all the work with local
 * variables, so each call rebuilds every series from the provider it is given. The array at the
 * end fixes the order of the returned package.
 */
using System.Windows;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    /// <summary>
    /// Filed under the HK category. The class declares no fields of its own, so everything it
    /// outputs comes from the single Run call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_PL_Dot_X20_Template : FormulaBase
    {
        public HK_Pct_PL_Dot_X20_Template() : base() { }
        /// <summary>
        /// Builds the series in dependency order: first the typical price, then the twenty ratios,
        /// then the lags, crossing signals and band flags derived from those ratios. The names
        /// assigned to the series travel with them into the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any formula is built, so every series below is created after the provider
            // for this call is in place.
            DataProvider = DP;
            #region Formulas

            #region Constants

            // Typical price of a bar, the mean of high, low and close. For example, high 12, low 9
            // and close 9 give 30 / 3 = 10. Every ratio below averages this series rather than the
            // close alone.
            var HLC3 = (HIGH + LOW + CLOSE) / 3; HLC3.Name = "HLC3"; 
            
            #endregion

            #region Formulas
            
            // The ratio of the current close to the 3-bar average of the typical price, shifted
            // back one bar. Because of the shift, the current bar is not part of its own average.
            // For example, a close of 105 against a prior average of 100 gives 1.05. Above 1 means
            // the close is over the recent average, below 1 under it.
            var PD1 = CLOSE / REF(SMA(HLC3, 3.0), 1.0); PD1.Name = "PD1";
            // PDn uses an average of 3 × n bars, so the lengths step 3, 6, 9 … up to 60 for PD20.
            // Changing one length changes that ratio and every lag, signal and flag built from it.
            var PD2 = CLOSE / REF(SMA(HLC3, 6.0), 1.0); PD2.Name = "PD2";
            var PD3 = CLOSE / REF(SMA(HLC3, 9.0), 1.0); PD3.Name = "PD3";
            var PD4 = CLOSE / REF(SMA(HLC3, 12.0), 1.0); PD4.Name = "PD4";
            var PD5 = CLOSE / REF(SMA(HLC3, 15.0), 1.0); PD5.Name = "PD5";
            var PD6 = CLOSE / REF(SMA(HLC3, 18.0), 1.0); PD6.Name = "PD6";
            var PD7 = CLOSE / REF(SMA(HLC3, 21.0), 1.0); PD7.Name = "PD7";
            var PD8 = CLOSE / REF(SMA(HLC3, 24.0), 1.0); PD8.Name = "PD8";
            var PD9 = CLOSE / REF(SMA(HLC3, 27.0), 1.0); PD9.Name = "PD9";
            var PD10 = CLOSE / REF(SMA(HLC3, 30.0), 1.0); PD10.Name = "PD10";
            var PD11 = CLOSE / REF(SMA(HLC3, 33.0), 1.0);  PD11.Name = "PD11";
            var PD12 = CLOSE / REF(SMA(HLC3, 36.0), 1.0); PD12.Name = "PD12";
            var PD13 = CLOSE / REF(SMA(HLC3, 39.0), 1.0);  PD13.Name = "PD13";
            var PD14 = CLOSE / REF(SMA(HLC3, 42.0), 1.0);  PD14.Name = "PD14";
            var PD15 = CLOSE / REF(SMA(HLC3, 45.0), 1.0);  PD15.Name = "PD15";
            var PD16 = CLOSE / REF(SMA(HLC3, 48.0), 1.0);  PD16.Name = "PD16";
            var PD17 = CLOSE / REF(SMA(HLC3, 51.0), 1.0);  PD17.Name = "PD17";
            var PD18 = CLOSE / REF(SMA(HLC3, 54.0), 1.0);  PD18.Name = "PD18";
            var PD19 = CLOSE / REF(SMA(HLC3, 57.0), 1.0);  PD19.Name = "PD19";
            // Longest average in the set, 60 bars plus the one-bar shift. This is the deepest
            // history any ratio here needs.
            var PD20 = CLOSE / REF(SMA(HLC3, 60.0), 1.0);  PD20.Name = "PD20";
            // Each ratio delayed by one bar, so a consumer can see this bar's PDn next to the
            // previous bar's value without computing the shift itself.
            var R1PD1 = REF(PD1, 1); R1PD1.Name = "R1PD1";
            var R1PD2 = REF(PD2, 1); R1PD2.Name = "R1PD2";
            var R1PD3 = REF(PD3, 1); R1PD3.Name = "R1PD3";
            var R1PD4 = REF(PD4, 1); R1PD4.Name = "R1PD4";
            var R1PD5 = REF(PD5, 1); R1PD5.Name = "R1PD5";
            var R1PD6 = REF(PD6, 1); R1PD6.Name = "R1PD6";
            var R1PD7 = REF(PD7, 1); R1PD7.Name = "R1PD7";
            var R1PD8 = REF(PD8, 1); R1PD8.Name = "R1PD8";
            var R1PD9 = REF(PD9, 1); R1PD9.Name = "R1PD9";
            var R1PD10 = REF(PD10, 1); R1PD10.Name = "R1PD10";
            var R1PD11 = REF(PD11, 1); R1PD11.Name = "R1PD11";
            var R1PD12 = REF(PD12, 1); R1PD12.Name = "R1PD12";
            var R1PD13 = REF(PD13, 1);  R1PD13.Name = "R1PD13";
            var R1PD14 = REF(PD14, 1);  R1PD14.Name = "R1PD14";
            var R1PD15 = REF(PD15, 1);  R1PD15.Name = "R1PD15";
            var R1PD16 = REF(PD16, 1);  R1PD16.Name = "R1PD16";
            var R1PD17 = REF(PD17, 1);  R1PD17.Name = "R1PD17";
            var R1PD18 = REF(PD18, 1);  R1PD18.Name = "R1PD18";
            var R1PD19 = REF(PD19, 1);  R1PD19.Name = "R1PD19";
            var R1PD20 = REF(PD20, 1);  R1PD20.Name = "R1PD20";
            // The same twenty ratios delayed by two bars. Together with the R1, R3 and R4 groups
            // this gives the last five values of each ratio on a single bar.
            var R2PD1 = REF(PD1, 2); R2PD1.Name = "R2PD1";
            var R2PD2 = REF(PD2, 2); R2PD2.Name = "R2PD2";
            var R2PD3 = REF(PD3, 2); R2PD3.Name = "R2PD3";
            var R2PD4 = REF(PD4, 2); R2PD4.Name = "R2PD4";
            var R2PD5 = REF(PD5, 2); R2PD5.Name = "R2PD5";
            var R2PD6 = REF(PD6, 2); R2PD6.Name = "R2PD6";
            var R2PD7 = REF(PD7, 2); R2PD7.Name = "R2PD7";
            var R2PD8 = REF(PD8, 2); R2PD8.Name = "R2PD8";
            var R2PD9 = REF(PD9, 2); R2PD9.Name = "R2PD9";
            var R2PD10 = REF(PD10, 2); R2PD10.Name = "R2PD10";
            var R2PD11 = REF(PD11, 2); R2PD11.Name = "R2PD11";
            var R2PD12 = REF(PD12, 2); R2PD12.Name = "R2PD12";
            var R2PD13 = REF(PD13, 2);  R2PD13.Name = "R2PD13";
            var R2PD14 = REF(PD14, 2);  R2PD14.Name = "R2PD14";
            var R2PD15 = REF(PD15, 2);  R2PD15.Name = "R2PD15";
            var R2PD16 = REF(PD16, 2);  R2PD16.Name = "R2PD16";
            var R2PD17 = REF(PD17, 2);  R2PD17.Name = "R2PD17";
            var R2PD18 = REF(PD18, 2);  R2PD18.Name = "R2PD18";
            var R2PD19 = REF(PD19, 2);  R2PD19.Name = "R2PD19";
            var R2PD20 = REF(PD20, 2);  R2PD20.Name = "R2PD20";
            // Three-bar delay of each ratio, following the same pattern as the one- and two-bar
            // groups.
            var R3PD1 = REF(PD1, 3); R3PD1.Name = "R3PD1";
            var R3PD2 = REF(PD2, 3); R3PD2.Name = "R3PD2";
            var R3PD3 = REF(PD3, 3); R3PD3.Name = "R3PD3";
            var R3PD4 = REF(PD4, 3); R3PD4.Name = "R3PD4";
            var R3PD5 = REF(PD5, 3); R3PD5.Name = "R3PD5";
            var R3PD6 = REF(PD6, 3); R3PD6.Name = "R3PD6";
            var R3PD7 = REF(PD7, 3); R3PD7.Name = "R3PD7";
            var R3PD8 = REF(PD8, 3); R3PD8.Name = "R3PD8";
            var R3PD9 = REF(PD9, 3); R3PD9.Name = "R3PD9";
            var R3PD10 = REF(PD10, 3); R3PD10.Name = "R3PD10";
            var R3PD11 = REF(PD11, 3); R3PD11.Name = "R3PD11";
            var R3PD12 = REF(PD12, 3); R3PD12.Name = "R3PD12";
            var R3PD13 = REF(PD13, 3);  R3PD13.Name = "R3PD13";
            var R3PD14 = REF(PD14, 3);  R3PD14.Name = "R3PD14";
            var R3PD15 = REF(PD15, 3);  R3PD15.Name = "R3PD15";
            var R3PD16 = REF(PD16, 3);  R3PD16.Name = "R3PD16";
            var R3PD17 = REF(PD17, 3);  R3PD17.Name = "R3PD17";
            var R3PD18 = REF(PD18, 3);  R3PD18.Name = "R3PD18";
            var R3PD19 = REF(PD19, 3);  R3PD19.Name = "R3PD19";
            var R3PD20 = REF(PD20, 3);  R3PD20.Name = "R3PD20";
            // Four-bar delay, the deepest lag produced. With the 60-bar average of PD20, this is
            // the longest look-back in the package.
            var R4PD1 = REF(PD1, 4); R4PD1.Name = "R4PD1";
            var R4PD2 = REF(PD2, 4); R4PD2.Name = "R4PD2";
            var R4PD3 = REF(PD3, 4); R4PD3.Name = "R4PD3";
            var R4PD4 = REF(PD4, 4); R4PD4.Name = "R4PD4";
            var R4PD5 = REF(PD5, 4); R4PD5.Name = "R4PD5";
            var R4PD6 = REF(PD6, 4); R4PD6.Name = "R4PD6";
            var R4PD7 = REF(PD7, 4); R4PD7.Name = "R4PD7";
            var R4PD8 = REF(PD8, 4); R4PD8.Name = "R4PD8";
            var R4PD9 = REF(PD9, 4); R4PD9.Name = "R4PD9";
            var R4PD10 = REF(PD10, 4); R4PD10.Name = "R4PD10";
            var R4PD11 = REF(PD11, 4); R4PD11.Name = "R4PD11";
            var R4PD12 = REF(PD12, 4); R4PD12.Name = "R4PD12";
            var R4PD13 = REF(PD13, 4);  R4PD13.Name = "R4PD13";
            var R4PD14 = REF(PD14, 4);  R4PD14.Name = "R4PD14";
            var R4PD15 = REF(PD15, 4);  R4PD15.Name = "R4PD15";
            var R4PD16 = REF(PD16, 4);  R4PD16.Name = "R4PD16";
            var R4PD17 = REF(PD17, 4);  R4PD17.Name = "R4PD17";
            var R4PD18 = REF(PD18, 4);  R4PD18.Name = "R4PD18";
            var R4PD19 = REF(PD19, 4);  R4PD19.Name = "R4PD19";
            var R4PD20 = REF(PD20, 4);  R4PD20.Name = "R4PD20";
            // The signal is 1 on a bar where PDn crosses above 1.0, which means the close moves
            // over the prior average. It is −1 where PDn crosses below 1.0, and 0 on every other
            // bar. The above test is checked first, so it decides the value if both tests were
            // ever true together.
            var PD1S = IF(CROSSABOVE(PD1, 1.0), 1.0, IF(CROSSBELOW(PD1, 1.0), -1.0, 0.0)); PD1S.Name = "PD1S";
            var PD2S = IF(CROSSABOVE(PD2, 1.0), 1.0, IF(CROSSBELOW(PD2, 1.0), -1.0, 0.0)); PD2S.Name = "PD2S";
            var PD3S = IF(CROSSABOVE(PD3, 1.0), 1.0, IF(CROSSBELOW(PD3, 1.0), -1.0, 0.0)); PD3S.Name = "PD3S";
            var PD4S = IF(CROSSABOVE(PD4, 1.0), 1.0, IF(CROSSBELOW(PD4, 1.0), -1.0, 0.0)); PD4S.Name = "PD4S";
            var PD5S = IF(CROSSABOVE(PD5, 1.0), 1.0, IF(CROSSBELOW(PD5, 1.0), -1.0, 0.0)); PD5S.Name = "PD5S";
            var PD6S = IF(CROSSABOVE(PD6, 1.0), 1.0, IF(CROSSBELOW(PD6, 1.0), -1.0, 0.0)); PD6S.Name = "PD6S";
            var PD7S = IF(CROSSABOVE(PD7, 1.0), 1.0, IF(CROSSBELOW(PD7, 1.0), -1.0, 0.0)); PD7S.Name = "PD7S";
            var PD8S = IF(CROSSABOVE(PD8, 1.0), 1.0, IF(CROSSBELOW(PD8, 1.0), -1.0, 0.0)); PD8S.Name = "PD8S";
            var PD9S = IF(CROSSABOVE(PD9, 1.0), 1.0, IF(CROSSBELOW(PD9, 1.0), -1.0, 0.0)); PD9S.Name = "PD9S";
            var PD10S = IF(CROSSABOVE(PD10, 1.0), 1.0, IF(CROSSBELOW(PD10, 1.0), -1.0, 0.0)); PD10S.Name = "PD10S";
            var PD11S = IF(CROSSABOVE(PD11, 1.0), 1.0, IF(CROSSBELOW(PD11, 1.0), -1.0, 0.0));  PD11S.Name = "PD11S";
            var PD12S = IF(CROSSABOVE(PD12, 1.0), 1.0, IF(CROSSBELOW(PD12, 1.0), -1.0, 0.0)); PD12S.Name = "PD12S";
            var PD13S = IF(CROSSABOVE(PD13, 1.0), 1.0, IF(CROSSBELOW(PD13, 1.0), -1.0, 0.0));  PD13S.Name = "PD13S";
            var PD14S = IF(CROSSABOVE(PD14, 1.0), 1.0, IF(CROSSBELOW(PD14, 1.0), -1.0, 0.0));  PD14S.Name = "PD14S";
            var PD15S = IF(CROSSABOVE(PD15, 1.0), 1.0, IF(CROSSBELOW(PD15, 1.0), -1.0, 0.0));  PD15S.Name = "PD15S";
            var PD16S = IF(CROSSABOVE(PD16, 1.0), 1.0, IF(CROSSBELOW(PD16, 1.0), -1.0, 0.0));  PD16S.Name = "PD16S";
            var PD17S = IF(CROSSABOVE(PD17, 1.0), 1.0, IF(CROSSBELOW(PD17, 1.0), -1.0, 0.0));  PD17S.Name = "PD17S";
            var PD18S = IF(CROSSABOVE(PD18, 1.0), 1.0, IF(CROSSBELOW(PD18, 1.0), -1.0, 0.0));  PD18S.Name = "PD18S";
            var PD19S = IF(CROSSABOVE(PD19, 1.0), 1.0, IF(CROSSBELOW(PD19, 1.0), -1.0, 0.0));  PD19S.Name = "PD19S";
            var PD20S = IF(CROSSABOVE(PD20, 1.0), 1.0, IF(CROSSBELOW(PD20, 1.0), -1.0, 0.0));  PD20S.Name = "PD20S";

            // Band flag. It is 1 when the close is at least 10% above the prior average (PDn ≥
            // 1.1) and −1 when it is at least 10% below (PDn ≤ 0.9). Both bounds are inclusive.
            // For example, 111 against 100 gives 1.11 and a flag of 1, 95 against 100 gives 0.95
            // and a flag of 0, and exactly 0.9 gives −1.
            var OBOS1 = IF(PD1 >= 1.1, 1.0, IF(PD1 <= 0.9, -1.0, 0.0)); OBOS1.Name = "OBOS1";
            var OBOS2 = IF(PD2 >= 1.1, 1.0, IF(PD2 <= 0.9, -1.0, 0.0)); OBOS2.Name = "OBOS2";
            var OBOS3 = IF(PD3 >= 1.1, 1.0, IF(PD3 <= 0.9, -1.0, 0.0)); OBOS3.Name = "OBOS3";
            var OBOS4 = IF(PD4 >= 1.1, 1.0, IF(PD4 <= 0.9, -1.0, 0.0)); OBOS4.Name = "OBOS4";
            var OBOS5 = IF(PD5 >= 1.1, 1.0, IF(PD5 <= 0.9, -1.0, 0.0)); OBOS5.Name = "OBOS5";
            var OBOS6 = IF(PD6 >= 1.1, 1.0, IF(PD6 <= 0.9, -1.0, 0.0)); OBOS6.Name = "OBOS6";
            var OBOS7 = IF(PD7 >= 1.1, 1.0, IF(PD7 <= 0.9, -1.0, 0.0)); OBOS7.Name = "OBOS7";
            var OBOS8 = IF(PD8 >= 1.1, 1.0, IF(PD8 <= 0.9, -1.0, 0.0)); OBOS8.Name = "OBOS8";
            var OBOS9 = IF(PD9 >= 1.1, 1.0, IF(PD9 <= 0.9, -1.0, 0.0)); OBOS9.Name = "OBOS9";
            var OBOS10 = IF(PD10 >= 1.1, 1.0, IF(PD10 <= 0.9, -1.0, 0.0)); OBOS10.Name = "OBOS10";
            var OBOS11 = IF(PD11 >= 1.1, 1.0, IF(PD11 <= 0.9, -1.0, 0.0)); OBOS11.Name = "OBOS11";
            var OBOS12 = IF(PD12 >= 1.1, 1.0, IF(PD12 <= 0.9, -1.0, 0.0)); OBOS12.Name = "OBOS12";
            var OBOS13 = IF(PD13 >= 1.1, 1.0, IF(PD13 <= 0.9, -1.0, 0.0)); OBOS13.Name = "OBOS13";
            var OBOS14 = IF(PD14 >= 1.1, 1.0, IF(PD14 <= 0.9, -1.0, 0.0)); OBOS14.Name = "OBOS14";
            var OBOS15 = IF(PD15 >= 1.1, 1.0, IF(PD15 <= 0.9, -1.0, 0.0)); OBOS15.Name = "OBOS15";
            var OBOS16 = IF(PD16 >= 1.1, 1.0, IF(PD16 <= 0.9, -1.0, 0.0)); OBOS16.Name = "OBOS16";
            var OBOS17 = IF(PD17 >= 1.1, 1.0, IF(PD17 <= 0.9, -1.0, 0.0)); OBOS17.Name = "OBOS17";
            var OBOS18 = IF(PD18 >= 1.1, 1.0, IF(PD18 <= 0.9, -1.0, 0.0)); OBOS18.Name = "OBOS18";
            var OBOS19 = IF(PD19 >= 1.1, 1.0, IF(PD19 <= 0.9, -1.0, 0.0)); OBOS19.Name = "OBOS19";
            var OBOS20 = IF(PD20 >= 1.1, 1.0, IF(PD20 <= 0.9, -1.0, 0.0)); OBOS20.Name = "OBOS20";
          

            #endregion

            // The package holds 140 series in this order: PD1–20, R1PD1–20, R2PD1–20, R3PD1–20,
            // R4PD1–20, PD1S–20S, OBOS1–20. Any series built above but not listed here is computed
            // and then dropped. Inserting a new series mid-list shifts the position of every
            // series after it.
            return new FormulaPackage(new FormulaData[] { PD1, PD2, PD3, PD4, PD5, PD6, PD7, PD8, PD9, PD10, PD11, PD12, PD13, PD14, PD15, PD16,
                PD17, PD18, PD19, PD20, R1PD1, R1PD2, R1PD3, R1PD4, R1PD5, R1PD6, R1PD7, R1PD8, R1PD9, R1PD10, R1PD11, R1PD12,
                R1PD13, R1PD14, R1PD15, R1PD16, R1PD17, R1PD18, R1PD19, R1PD20, R2PD1, R2PD2, R2PD3, R2PD4, R2PD5, R2PD6, R2PD7,
                R2PD8, R2PD9, R2PD10, R2PD11, R2PD12, R2PD13, R2PD14, R2PD15, R2PD16, R2PD17, R2PD18, R2PD19, R2PD20, R3PD1, R3PD2,
                R3PD3, R3PD4, R3PD5, R3PD6, R3PD7, R3PD8, R3PD9, R3PD10, R3PD11, R3PD12, R3PD13, R3PD14, R3PD15, R3PD16, R3PD17,
                R3PD18, R3PD19, R3PD20, R4PD1, R4PD2, R4PD3, R4PD4, R4PD5, R4PD6, R4PD7, R4PD8, R4PD9, R4PD10, R4PD11, R4PD12,
                R4PD13, R4PD14, R4PD15, R4PD16, R4PD17, R4PD18, R4PD19, R4PD20, PD1S, PD2S, PD3S, PD4S, PD5S, PD6S, PD7S, PD8S,
                PD9S, PD10S, PD11S, PD12S, PD13S, PD14S, PD15S, PD16S, PD17S, PD18S, PD19S, PD20S, OBOS1, OBOS2, OBOS3, OBOS4,
                OBOS5, OBOS6, OBOS7, OBOS8, OBOS9, OBOS10, OBOS11, OBOS12, OBOS13, OBOS14, OBOS15, OBOS16, OBOS17, OBOS18, OBOS19,
                OBOS20 }, "");
            #endregion
        }
        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName { get { return "Template"; } }
        /// <summary>
        /// The description is empty; no text is supplied for it.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
