/*
 * Counts, on each bar, how many of twenty pairs of smoothed price lines have the faster line above
 * the slower one. Run reads OPEN and CLOSE and smooths their bar midpoint with thirty-five
 * two-pole Butterworth filters. It compares the filters in twenty fixed pairs to get 0/1 flags,
 * then sums the flags and averages the sum over 5 bars. It also marks the bars where each flag
 * switches, and copies each flag one and two bars back. Only the flags and the series built from
 * them are returned; the filters themselves are not.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula for the "HK" category, shown under the long name "Template" with an empty
    /// description; all of its work happens in Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Minus_X4_BMA_3_Thru_60_Template : FormulaBase
    {
        public HK_Oracle_Bands_20_BMA_Minus_X4_BMA_3_Thru_60_Template() { }

        /// <summary>
        /// Builds every series in one pass and returns 82 of them in a fixed order. The filters
        /// depend only on price, the flags on the filters, and the rest on the flags, so each step
        /// needs the one before it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before OPEN and CLOSE are first used below.
            DataProvider = DP;
            
            // Each filter smooths the midpoint (OPEN + CLOSE) / 2; for example, open 10 and close
            // 12 give 11. B1 to B20 use periods 3 to 60 in steps of 3.
            var BA1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3); BA1.Name = "B1";
            var BA2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6); BA2.Name = "B2";
            var BA3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9); BA3.Name = "B3";
            var BA4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); BA4.Name = "B4";
            var BA5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); BA5.Name = "B5";
            var BA6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18); BA6.Name = "B6";
            var BA7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21); BA7.Name = "B7";
            var BA8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24); BA8.Name = "B8";
            var BA9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27); BA9.Name = "B9";
            var BA10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); BA10.Name = "B10";
            var BA11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33); BA11.Name = "B11";
            var BA12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36); BA12.Name = "B12";
            var BA13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39); BA13.Name = "B13";
            var BA14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42); BA14.Name = "B14";
            var BA15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45); BA15.Name = "B15";
            var BA16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48); BA16.Name = "B16";
            var BA17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51); BA17.Name = "B17";
            var BA18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54); BA18.Name = "B18";
            var BA19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57); BA19.Name = "B19";
            var BA20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); BA20.Name = "B20";
            // From B21 on, the step grows to 12, covering periods 72 to 240. This is the set of
            // slow partners that the flags below need.
            var BA21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72); BA21.Name = "B21";
            var BA22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 84); BA22.Name = "B22";
            var BA23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96); BA23.Name = "B23";
            var BA24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 108); BA24.Name = "B24";
            var BA25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120); BA25.Name = "B25";
            var BA26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 132); BA26.Name = "B26";
            var BA27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144); BA27.Name = "B27";
            var BA28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 156); BA28.Name = "B28";
            var BA29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 168); BA29.Name = "B29";
            var BA30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180); BA30.Name = "B30";
            var BA31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 192); BA31.Name = "B31";
            var BA32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 204); BA32.Name = "B32";
            var BA33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 216); BA33.Name = "B33";
            var BA34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 228); BA34.Name = "B34";
            var BA35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 240); BA35.Name = "B35";


            // Every flag compares a period-3k filter with a period-12k filter for k = 1 to 20. A1
            // to A5 use Bk against B4k; for example, A4 compares B4 (period 12) with B16 (period
            // 48). From A6 the partner is B(k+15); for example, A6 compares B6 (18) with B21 (72),
            // and A20 compares B20 (60) with B35 (240). The test is strict, so equal values give
            // 0.
            var A1 = IF(BA1 - BA4 > 0, 1, 0); A1.Name = "A1";
            var A2 = IF(BA2 - BA8 > 0, 1, 0); A2.Name = "A2";
            var A3 = IF(BA3 - BA12 > 0, 1, 0); A3.Name = "A3";
            var A4 = IF(BA4 - BA16 > 0, 1, 0); A4.Name = "A4";
            var A5 = IF(BA5 - BA20 > 0, 1, 0); A5.Name = "A5";
            var A6 = IF(BA6 - BA21 > 0, 1, 0); A6.Name = "A6";
            var A7 = IF(BA7 - BA22 > 0, 1, 0); A7.Name = "A7";
            var A8 = IF(BA8 - BA23 > 0, 1, 0); A8.Name = "A8";
            var A9 = IF(BA9 - BA24 > 0, 1, 0); A9.Name = "A9";
            var A10 = IF(BA10 - BA25 > 0, 1, 0); A10.Name = "A10";
            var A11 = IF(BA11 - BA26 > 0, 1, 0); A11.Name = "A11";
            var A12 = IF(BA12 - BA27 > 0, 1, 0); A12.Name = "A12";
            var A13 = IF(BA13 - BA28 > 0, 1, 0); A13.Name = "A13";
            var A14 = IF(BA14 - BA29 > 0, 1, 0); A14.Name = "A14";
            var A15 = IF(BA15 - BA30 > 0, 1, 0); A15.Name = "A15";
            var A16 = IF(BA16 - BA31 > 0, 1, 0); A16.Name = "A16";
            var A17 = IF(BA17 - BA32 > 0, 1, 0); A17.Name = "A17";
            var A18 = IF(BA18 - BA33 > 0, 1, 0); A18.Name = "A18";
            var A19 = IF(BA19 - BA34 > 0, 1, 0); A19.Name = "A19";
            var A20 = IF(BA20 - BA35 > 0, 1, 0); A20.Name = "A20";

            // Sum of the twenty 0/1 flags, so it always lies between 0 and 20. For example, if 13
            // fast lines are above their slow partners, Total is 13.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            // Display attributes for width and colour, passed as one comma-separated string.
            Total.SetAttrs("Width3,ColorBlack");

            // Smooths Total over 5 bars, giving a steadier reading of the same count that moves
            // more slowly than Total itself.
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Edge marker for a flag: 1 on the bar where A1 turns from 0 to 1, -1 where it turns
            // from 1 to 0, and 0 while it holds. Because a flag is only ever 0 or 1, these three
            // cases cover every bar. For example, flags 0, 1, 1, 0 give markers 0, 1, 0, -1 from
            // the second bar on.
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

            // Previous-bar (R1) and two-bars-back (R2) copies of each flag. Together with the flag
            // itself they give the last three states of each pair in the output, so a reader of
            // the package does not need to shift the series itself.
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

            // The order is fixed: A1 to A20, Total, TotalA, A1Sig to A20Sig, then R1/R2 pairs per
            // flag, 82 series in all. Anything that reads the results by position depends on this
            // order, so changing or inserting entries shifts every series after it.
            return new FormulaPackage(new FormulaData[]
            {
                A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20,
                Total, TotalA,
                A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig,
                A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig,
                R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5,
                R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10,
                R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15,
                R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20
            }, "");
        }
        /// <summary>
        /// The long name "Template" and the empty description are the only text this formula
        /// supplies about itself.
        /// </summary>
        public override string LongName => "Template"; public override string Description => "";
    }
}
