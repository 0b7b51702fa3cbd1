/*
 * Scores where the close sits within twenty lookback windows of 5, 10, up to 100 bars, and turns
 * those scores into flags, a combined breadth reading and transition signals. Run builds every
 * series in one pass: each B series feeds one A flag, the twenty flags are summed into Total and
 * smoothed into TotalA, and each flag is also turned into a crossing signal and two lagged copies.
 * Every series is built from C, H and L through base class helpers, so the DataProvider assignment
 * at the top of Run comes before any of them. The package returned at the end fixes the order of
 * the output series.
 */
namespace VALLATRO.HK {
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Pct_M_Midpoint_5_Thru_100_Template : FormulaBase {
        /// <summary>
        /// Takes no settings; all lookbacks and periods are literals inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_Pct_M_Midpoint_5_Thru_100_Template() : base() {
        }

        /// <summary>
        /// Returns a package of 82 series: the twenty flags, Total, TotalA, the twenty signals,
        /// then the forty lagged copies paired per flag.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned ahead of every series expression, so the C, H and L used below are built
            // only after the base holds this provider.
            base.DataProvider = DP;
            // Each B line computes 100 times (2C minus HHV(H,n) minus LLV(L,n)) divided by
            // (HHV(H,n) minus LLV(L,n)), which is zero when C equals the midpoint of the two,
            // positive above it and negative below. With HHV 110, LLV 90 and C 105: 2*105-110-90 =
            // 10, 10/20 = 0.5, times 100 gives 50; C at 110 gives 100 and C at 90 gives -100. Only
            // the lookback n changes from line to line, in steps of 5.
            var B1 = 100 * (2 * C - HHV(H, 5) - LLV(L, 5)) / (HHV(H, 5) - LLV(L, 5)); B1.Name = "B1"; B1.SetAttrs("ColorGreen");
            var B2 = 100 * (2 * C - HHV(H, 10) - LLV(L, 10)) / (HHV(H, 10) - LLV(L, 10)); B2.Name = "B2"; B2.SetAttrs("ColorGreen");
            var B3 = 100 * (2 * C - HHV(H, 15) - LLV(L, 15)) / (HHV(H, 15) - LLV(L, 15)); B3.Name = "B3"; B3.SetAttrs("ColorGreen");
            var B4 = 100 * (2 * C - HHV(H, 20) - LLV(L, 20)) / (HHV(H, 20) - LLV(L, 20)); B4.Name = "B4"; B4.SetAttrs("ColorGreen");
            var B5 = 100 * (2 * C - HHV(H, 25) - LLV(L, 25)) / (HHV(H, 25) - LLV(L, 25)); B5.Name = "B5"; B5.SetAttrs("ColorGreen");
            var B6 = 100 * (2 * C - HHV(H, 30) - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30)); B6.Name = "B6"; B6.SetAttrs("ColorGreen");
            var B7 = 100 * (2 * C - HHV(H, 35) - LLV(L, 35)) / (HHV(H, 35) - LLV(L, 35)); B7.Name = "B7"; B7.SetAttrs("ColorGreen");
            var B8 = 100 * (2 * C - HHV(H, 40) - LLV(L, 40)) / (HHV(H, 40) - LLV(L, 40)); B8.Name = "B8"; B8.SetAttrs("ColorGreen");
            var B9 = 100 * (2 * C - HHV(H, 45) - LLV(L, 45)) / (HHV(H, 45) - LLV(L, 45)); B9.Name = "B9"; B9.SetAttrs("ColorGreen");
            var B10 = 100 * (2 * C - HHV(H, 50) - LLV(L, 50)) / (HHV(H, 50) - LLV(L, 50)); B10.Name = "B10"; B10.SetAttrs("ColorGreen");
            var B11 = 100 * (2 * C - HHV(H, 55) - LLV(L, 55)) / (HHV(H, 55) - LLV(L, 55)); B11.Name = "B11"; B11.SetAttrs("ColorGreen");
            var B12 = 100 * (2 * C - HHV(H, 60) - LLV(L, 60)) / (HHV(H, 60) - LLV(L, 60)); B12.Name = "B12"; B12.SetAttrs("ColorGreen");
            var B13 = 100 * (2 * C - HHV(H, 65) - LLV(L, 65)) / (HHV(H, 65) - LLV(L, 65)); B13.Name = "B13"; B13.SetAttrs("ColorGreen");
            var B14 = 100 * (2 * C - HHV(H, 70) - LLV(L, 70)) / (HHV(H, 70) - LLV(L, 70)); B14.Name = "B14"; B14.SetAttrs("ColorGreen");
            var B15 = 100 * (2 * C - HHV(H, 75) - LLV(L, 75)) / (HHV(H, 75) - LLV(L, 75)); B15.Name = "B15"; B15.SetAttrs("ColorGreen");
            var B16 = 100 * (2 * C - HHV(H, 80) - LLV(L, 80)) / (HHV(H, 80) - LLV(L, 80)); B16.Name = "B16"; B16.SetAttrs("ColorGreen");
            var B17 = 100 * (2 * C - HHV(H, 85) - LLV(L, 85)) / (HHV(H, 85) - LLV(L, 85)); B17.Name = "B17"; B17.SetAttrs("ColorGreen");
            var B18 = 100 * (2 * C - HHV(H, 90) - LLV(L, 90)) / (HHV(H, 90) - LLV(L, 90)); B18.Name = "B18"; B18.SetAttrs("ColorGreen");
            var B19 = 100 * (2 * C - HHV(H, 95) - LLV(L, 95)) / (HHV(H, 95) - LLV(L, 95)); B19.Name = "B19"; B19.SetAttrs("ColorGreen");
            // The last window is 100 bars, so the twenty lookbacks are n = 5k for k = 1 to 20;
            // adding or removing a window changes the count that Total's factor of 5 depends on.
            var B20 = 100 * (2 * C - HHV(H, 100) - LLV(L, 100)) / (HHV(H, 100) - LLV(L, 100)); B20.Name = "B20"; B20.SetAttrs("ColorGreen");
            // A flag is 1 only when B is strictly above zero, so a close exactly at the midpoint,
            // where B is 0, counts as 0 just like a close below it.
            var A1 = IF(B1 > 0, 1, 0); A1.Name = "A1";
            var A2 = IF(B2 > 0, 1, 0); A2.Name = "A2";
            var A3 = IF(B3 > 0, 1, 0); A3.Name = "A3";
            var A4 = IF(B4 > 0, 1, 0); A4.Name = "A4";
            var A5 = IF(B5 > 0, 1, 0); A5.Name = "A5";
            var A6 = IF(B6 > 0, 1, 0); A6.Name = "A6";
            var A7 = IF(B7 > 0, 1, 0); A7.Name = "A7";
            var A8 = IF(B8 > 0, 1, 0); A8.Name = "A8";
            var A9 = IF(B9 > 0, 1, 0); A9.Name = "A9";
            var A10 = IF(B10 > 0, 1, 0); A10.Name = "A10";
            var A11 = IF(B11 > 0, 1, 0); A11.Name = "A11";
            var A12 = IF(B12 > 0, 1, 0); A12.Name = "A12";
            var A13 = IF(B13 > 0, 1, 0); A13.Name = "A13";
            var A14 = IF(B14 > 0, 1, 0); A14.Name = "A14";
            var A15 = IF(B15 > 0, 1, 0); A15.Name = "A15";
            var A16 = IF(B16 > 0, 1, 0); A16.Name = "A16";
            var A17 = IF(B17 > 0, 1, 0); A17.Name = "A17";
            var A18 = IF(B18 > 0, 1, 0); A18.Name = "A18";
            var A19 = IF(B19 > 0, 1, 0); A19.Name = "A19";
            var A20 = IF(B20 > 0, 1, 0); A20.Name = "A20";
            // Summing twenty 0/1 flags and multiplying by 5 maps the count onto 0 to 100 in steps
            // of 5; for example 13 windows above their midpoint give 13*5 = 65. The factor 5 is
            // 100 divided by the 20 flags, so it has to change if the number of windows does.
            var Total = ((A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA applies MA with period 5 to Total, giving a smoothed companion line set to
            // red against Total's black.
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Each Sig is +1 on the bar where the flag is 1 while REF(A,1) is 0, -1 where the flag
            // is 0 while REF(A,1) is 1, and 0 while the flag holds; the & requires both
            // comparisons to hold. For flags 0, 1, 1, 0 over four bars, the signal on bars two to
            // four reads +1, 0, -1.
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
            // Each flag is also exported as REF at offsets 1 and 2, giving its values one and two
            // bars back as separate series, in R1 then R2 order for each flag.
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
            // Array order sets the position of each series in the package, so inserting a series
            // here shifts every later position; the second argument is an empty string.
            return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
         }
        /// <summary>
        /// LongName and Description are fixed strings, and Description is empty.
        /// </summary>
        public override string LongName => "Template";
        public override string Description => "";
    }
}
