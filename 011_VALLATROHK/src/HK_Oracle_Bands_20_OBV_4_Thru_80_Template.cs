/*
 * Builds an indicator that counts how many of twenty moving averages a volume-signed cumulative
 * series is at or above. Everything happens in Run, which goes through four stages. First it
 * derives the series and its averages. Then it turns each average into a 0/1 flag and scales the
 * count of flags into a score. Finally it derives crossing signals and one- and two-bar lags from
 * each flag, and returns the flags, score and derived series as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula type listed under the "HK" user category; it keeps no state of its own beyond the
    /// DataProvider assigned in Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_OBV_4_Thru_80_Template : FormulaBase
    {
        public HK_Oracle_Bands_20_OBV_4_Thru_80_Template()
            : base()
        { }
        /// <summary>
        /// Builds every series from the supplied provider in one pass and returns them as named
        /// FormulaData in a fixed order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any CLOSE, VOL, REF or MA call below, so every series
            // is built from this provider's bars.
            this.DataProvider = DP;
            // Each bar contributes +VOL when the close is above the previous close and -VOL when
            // below; an unchanged close contributes 0. These signed volumes are combined by SUM
            // with a period of 0 into the base series.
            var OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0); OBV.Name = "OBV"; OBV.SetAttrs("Width2");
            // Twenty simple averages of the base series follow, with lengths stepping by 4 from 4
            // up to 80, so M(n) uses 4*n bars.
            var M1 = MA(OBV, 4); M1.Name = "M1";
            var M2 = MA(OBV, 8); M2.Name = "M2";
            var M3 = MA(OBV, 12); M3.Name = "M3";
            var M4 = MA(OBV, 16); M4.Name = "M4";
            var M5 = MA(OBV, 20); M5.Name = "M5";
            var M6 = MA(OBV, 24); M6.Name = "M6";
            var M7 = MA(OBV, 28); M7.Name = "M7";
            var M8 = MA(OBV, 32); M8.Name = "M8";
            var M9 = MA(OBV, 36); M9.Name = "M9";
            var M10 = MA(OBV, 40); M10.Name = "M10";
            var M11 = MA(OBV, 44); M11.Name = "M11";
            var M12 = MA(OBV, 48); M12.Name = "M12";
            var M13 = MA(OBV, 52); M13.Name = "M13";
            var M14 = MA(OBV, 56); M14.Name = "M14";
            var M15 = MA(OBV, 60); M15.Name = "M15";
            var M16 = MA(OBV, 64); M16.Name = "M16";
            var M17 = MA(OBV, 68); M17.Name = "M17";
            var M18 = MA(OBV, 72); M18.Name = "M18";
            var M19 = MA(OBV, 76); M19.Name = "M19";
            var M20 = MA(OBV, 80); M20.Name = "M20";
            // Each flag is 1 when the base series is greater than or equal to its average, so a
            // bar exactly on the average still counts as 1.
            var A1 = IF(OBV >= M1, 1, 0); A1.Name = "A1";
            var A2 = IF(OBV >= M2, 1, 0); A2.Name = "A2";
            var A3 = IF(OBV >= M3, 1, 0); A3.Name = "A3";
            var A4 = IF(OBV >= M4, 1, 0); A4.Name = "A4";
            var A5 = IF(OBV >= M5, 1, 0); A5.Name = "A5";
            var A6 = IF(OBV >= M6, 1, 0); A6.Name = "A6";
            var A7 = IF(OBV >= M7, 1, 0); A7.Name = "A7";
            var A8 = IF(OBV >= M8, 1, 0); A8.Name = "A8";
            var A9 = IF(OBV >= M9, 1, 0); A9.Name = "A9";
            var A10 = IF(OBV >= M10, 1, 0); A10.Name = "A10";
            var A11 = IF(OBV >= M11, 1, 0); A11.Name = "A11";
            var A12 = IF(OBV >= M12, 1, 0); A12.Name = "A12";
            var A13 = IF(OBV >= M13, 1, 0); A13.Name = "A13";
            var A14 = IF(OBV >= M14, 1, 0); A14.Name = "A14";
            var A15 = IF(OBV >= M15, 1, 0); A15.Name = "A15";
            var A16 = IF(OBV >= M16, 1, 0); A16.Name = "A16";
            var A17 = IF(OBV >= M17, 1, 0); A17.Name = "A17";
            var A18 = IF(OBV >= M18, 1, 0); A18.Name = "A18";
            var A19 = IF(OBV >= M19, 1, 0); A19.Name = "A19";
            var A20 = IF(OBV >= M20, 1, 0); A20.Name = "A20";
            // Twenty flags times 2.5 keeps the score between 0 and 50. For example, with 12 flags
            // set the score is 12 * 2.5 = 30.
            var Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20) * 2.5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar average of the score smooths single-bar jumps. For example, scores of 30, 35
            // and 40 give (30+35+40)/3 = 35.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // The signal is +1 on the bar where the flag turns from 0 to 1 and -1 where it turns
            // from 1 to 0. It is 0 while the flag is unchanged. For example, a flag of 0 on the
            // previous bar and 1 now gives +1.
            var A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0)); A1Sig.Name = "A1Sig";
            var A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0)); A2Sig.Name = "A2Sig";
            var A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0)); A3Sig.Name = "A3Sig";
            var A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0)); A4Sig.Name = "A4Sig";
            var A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0)); A5Sig.Name = "A5Sig";
            var A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0)); A6Sig.Name = "A6Sig";
            var A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0)); A7Sig.Name = "A7Sig";
            var A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0)); A8Sig.Name = "A8Sig";
            var A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0)); A9Sig.Name = "A9Sig";
            var A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0)); A10Sig.Name = "A10Sig";
            var A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0)); A11Sig.Name = "A11Sig";
            var A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0)); A12Sig.Name = "A12Sig";
            var A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0)); A13Sig.Name = "A13Sig";
            var A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0)); A14Sig.Name = "A14Sig";
            var A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0)); A15Sig.Name = "A15Sig";
            var A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0)); A16Sig.Name = "A16Sig";
            var A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0)); A17Sig.Name = "A17Sig";
            var A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0)); A18Sig.Name = "A18Sig";
            var A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0)); A19Sig.Name = "A19Sig";
            var A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0)); A20Sig.Name = "A20Sig";
            // Each flag is also exposed as it stood one bar ago (R1) and two bars ago (R2), so
            // consumers can compare the last three states without rebuilding them.
            var R1A1 = REF(A1, 1); R1A1.Name = "R1A1";
            var R2A1 = REF(A1, 2); R2A1.Name = "R2A1";
            var R1A2 = REF(A2, 1); R1A2.Name = "R1A2";
            var R2A2 = REF(A2, 2); R2A2.Name = "R2A2";
            var R1A3 = REF(A3, 1); R1A3.Name = "R1A3";
            var R2A3 = REF(A3, 2); R2A3.Name = "R2A3";
            var R1A4 = REF(A4, 1); R1A4.Name = "R1A4";
            var R2A4 = REF(A4, 2); R2A4.Name = "R2A4";
            var R1A5 = REF(A5, 1); R1A5.Name = "R1A5";
            var R2A5 = REF(A5, 2); R2A5.Name = "R2A5";
            var R1A6 = REF(A6, 1); R1A6.Name = "R1A6";
            var R2A6 = REF(A6, 2); R2A6.Name = "R2A6";
            var R1A7 = REF(A7, 1); R1A7.Name = "R1A7";
            var R2A7 = REF(A7, 2); R2A7.Name = "R2A7";
            var R1A8 = REF(A8, 1); R1A8.Name = "R1A8";
            var R2A8 = REF(A8, 2); R2A8.Name = "R2A8";
            var R1A9 = REF(A9, 1); R1A9.Name = "R1A9";
            var R2A9 = REF(A9, 2); R2A9.Name = "R2A9";
            var R1A10 = REF(A10, 1); R1A10.Name = "R1A10";
            var R2A10 = REF(A10, 2); R2A10.Name = "R2A10";
            var R1A11 = REF(A11, 1); R1A11.Name = "R1A11";
            var R2A11 = REF(A11, 2); R2A11.Name = "R2A11";
            var R1A12 = REF(A12, 1); R1A12.Name = "R1A12";
            var R2A12 = REF(A12, 2); R2A12.Name = "R2A12";
            var R1A13 = REF(A13, 1); R1A13.Name = "R1A13";
            var R2A13 = REF(A13, 2); R2A13.Name = "R2A13";
            var R1A14 = REF(A14, 1); R1A14.Name = "R1A14";
            var R2A14 = REF(A14, 2); R2A14.Name = "R2A14";
            var R1A15 = REF(A15, 1); R1A15.Name = "R1A15";
            var R2A15 = REF(A15, 2); R2A15.Name = "R2A15";
            var R1A16 = REF(A16, 1); R1A16.Name = "R1A16";
            var R2A16 = REF(A16, 2); R2A16.Name = "R2A16";
            var R1A17 = REF(A17, 1); R1A17.Name = "R1A17";
            var R2A17 = REF(A17, 2); R2A17.Name = "R2A17";
            var R1A18 = REF(A18, 1); R1A18.Name = "R1A18";
            var R2A18 = REF(A18, 2); R2A18.Name = "R2A18";
            var R1A19 = REF(A19, 1); R1A19.Name = "R1A19";
            var R2A19 = REF(A19, 2); R2A19.Name = "R2A19";
            var R1A20 = REF(A20, 1); R1A20.Name = "R1A20";
            var R2A20 = REF(A20, 2); R2A20.Name = "R2A20";
            // The output order is the twenty flags, then Total and TotalA, then the twenty
            // signals, then the R1/R2 pairs per flag. Anything reading the package by position
            // depends on this order.
            return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
        }
        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }
        /// <summary>
        /// Returns an empty description string.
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
