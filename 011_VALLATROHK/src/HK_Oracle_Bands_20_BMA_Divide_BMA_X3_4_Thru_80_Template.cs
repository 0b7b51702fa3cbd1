/*
 * Averages each bar's open and close and smooths that price with 34 two-pole Butterworth filters
 * of different periods. It then compares 20 pairs of them, each pairing period p with period 3p
 * for p = 4, 8, … 80. Each pair gives a 1/0 series that is 1 while the shorter filter is above the
 * longer one. The 20 flags are summed into a 0–20 count with a five-bar average. Each flag also
 * gets a +1/−1/0 change signal and copies of its values one and two bars back. All of these series
 * are returned together in a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

/// <summary>
/// Listed under the LANDERA group of indicators.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_BMA_Divide_BMA_X3_4_Thru_80_Template : FormulaBase
{
    public HK_Oracle_Bands_20_BMA_Divide_BMA_X3_4_Thru_80_Template()
    {
    }

    /// <summary>
    /// Builds every series from the provider passed in and returns 82 of them: the 20 flags, the
    /// count and its average, the 20 change signals, and the 40 lagged flags. The filters B1–B34
    /// are only inputs and are not part of the result.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // Assigned first, so that OPEN and CLOSE below are read from this call's provider rather
        // than from whatever was set before.
        DataProvider = DP;
        // Input is the bar midpoint, e.g. open 100 and close 104 give 102. B1–B21 step the period
        // by 4, from 4 up to 84. B1–B20 are the short legs of the pairs, and B3, B6, B9, B12, B15,
        // B18 and B21 also act as long legs.
        var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4);
        B1.Name = "B1";

        var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
        B2.Name = "B2";

        var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
        B3.Name = "B3";

        var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16);
        B4.Name = "B4";

        var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
        B5.Name = "B5";

        var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
        B6.Name = "B6";

        var B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28);
        B7.Name = "B7";

        var B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32);
        B8.Name = "B8";

        var B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
        B9.Name = "B9";

        var B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
        B10.Name = "B10";

        var B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44);
        B11.Name = "B11";

        var B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
        B12.Name = "B12";

        var B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52);
        B13.Name = "B13";

        var B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56);
        B14.Name = "B14";

        var B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
        B15.Name = "B15";

        var B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64);
        B16.Name = "B16";

        var B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68);
        B17.Name = "B17";

        var B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
        B18.Name = "B18";

        var B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76);
        B19.Name = "B19";

        var B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
        B20.Name = "B20";

        // 84 is 3 × 28, so this filter is the long leg for A7. It is the last period in the
        // step-of-4 run.
        var B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 84);
        B21.Name = "B21";

        // From here the periods step by 12 (96 to 240), because these filters serve only as long
        // legs for p = 32…80, where 3p = 96, 108, … 240.
        var B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96);
        B22.Name = "B22";

        var B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 108);
        B23.Name = "B23";

        var B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
        B24.Name = "B24";

        var B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 132);
        B25.Name = "B25";

        var B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144);
        B26.Name = "B26";

        var B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 156);
        B27.Name = "B27";

        var B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 168);
        B28.Name = "B28";

        var B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180);
        B29.Name = "B29";

        var B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 192);
        B30.Name = "B30";

        var B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 204);
        B31.Name = "B31";

        var B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 216);
        B32.Name = "B32";

        var B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 228);
        B33.Name = "B33";

        var B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 240);
        B34.Name = "B34";

        // Pair p = 4 against 3p = 12. With positive prices the ratio exceeds 1 exactly when the
        // short filter is above the long one. For example, 101 / 100 = 1.01 gives 1, and 99 / 100
        // gives 0. Equal values give 0.
        var A1 = IF(B1 / B3 > 1, 1, 0);
        A1.Name = "A1";

        // Each pair uses the filter three times longer than its short leg: 8 against 24 here. B6
        // is also the short leg of A6.
        var A2 = IF(B2 / B6 > 1, 1, 0);
        A2.Name = "A2";

        var A3 = IF(B3 / B9 > 1, 1, 0);
        A3.Name = "A3";

        var A4 = IF(B4 / B12 > 1, 1, 0);
        A4.Name = "A4";

        var A5 = IF(B5 / B15 > 1, 1, 0);
        A5.Name = "A5";

        var A6 = IF(B6 / B18 > 1, 1, 0);
        A6.Name = "A6";

        var A7 = IF(B7 / B21 > 1, 1, 0);
        A7.Name = "A7";

        // First pair whose long leg comes from the step-of-12 range: 32 against 96.
        var A8 = IF(B8 / B22 > 1, 1, 0);
        A8.Name = "A8";

        var A9 = IF(B9 / B23 > 1, 1, 0);
        A9.Name = "A9";

        var A10 = IF(B10 / B24 > 1, 1, 0);
        A10.Name = "A10";

        var A11 = IF(B11 / B25 > 1, 1, 0);
        A11.Name = "A11";

        var A12 = IF(B12 / B26 > 1, 1, 0);
        A12.Name = "A12";

        var A13 = IF(B13 / B27 > 1, 1, 0);
        A13.Name = "A13";

        var A14 = IF(B14 / B28 > 1, 1, 0);
        A14.Name = "A14";

        var A15 = IF(B15 / B29 > 1, 1, 0);
        A15.Name = "A15";

        var A16 = IF(B16 / B30 > 1, 1, 0);
        A16.Name = "A16";

        var A17 = IF(B17 / B31 > 1, 1, 0);
        A17.Name = "A17";

        var A18 = IF(B18 / B32 > 1, 1, 0);
        A18.Name = "A18";

        var A19 = IF(B19 / B33 > 1, 1, 0);
        A19.Name = "A19";

        // Longest pair: 80 against 240. This flag responds most slowly of the twenty.
        var A20 = IF(B20 / B34 > 1, 1, 0);
        A20.Name = "A20";

        // Counts how many of the 20 pairs currently have the short filter above the long one, so
        // the value lies between 0 and 20. For example, 13 flags set gives 13.
        var total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
        total.Name = "Total";
        // The attribute string sets how the line is drawn: width 3 in black for the count, and
        // width 3 in red for its average below.
        total.SetAttrs("Width3,ColorBlack");
        // Five-bar simple average of the count. For example, counts 10, 12, 13, 13, 12 give 60 / 5
        // = 12.
        var totalA = MA(total, 5);
        totalA.Name = "TotalA";
        totalA.SetAttrs("Width3,ColorRed");

        // Marks the bar where the flag changes. It is +1 when the flag goes from 0 on the previous
        // bar to 1 now, −1 when it goes from 1 to 0, and 0 otherwise. For example, flags 0, 0, 1,
        // 1, 0 give signals …, 0, 1, 0, −1. The inner IF is reached only when the flag did not
        // just turn on.
        var A1Sig =
            IF
            (
                A1 == 1 & REF(A1, 1) == 0,
                1,
                    IF
                    (
                        A1 == 0 & REF(A1, 1) == 1,
                        -1,
                        0
                    )
            );
        A1Sig.Name = "A1Sig";

        // Same change rule as A1Sig, applied to the 8 / 24 pair.
        var A2Sig =
            IF
            (
                A2 == 1 & REF(A2, 1) == 0,
                1,
                    IF
                    (
                        A2 == 0 & REF(A2, 1) == 1,
                        -1,
                        0
                    )
            );
        A2Sig.Name = "A2Sig";

        var A3Sig =
            IF
            (
                A3 == 1 & REF(A3, 1) == 0,
                1,
                    IF
                    (
                        A3 == 0 & REF(A3, 1) == 1,
                        -1,
                        0
                    )
            );
        A3Sig.Name = "A3Sig";

        var A4Sig =
            IF
            (
                A4 == 1 & REF(A4, 1) == 0,
                1,
                    IF
                    (
                        A4 == 0 & REF(A4, 1) == 1,
                        -1,
                        0
                    )
            );
        A4Sig.Name = "A4Sig";

        var A5Sig =
            IF
            (
                A5 == 1 & REF(A5, 1) == 0,
                1,
                    IF
                    (
                        A5 == 0 & REF(A5, 1) == 1,
                        -1,
                        0
                    )
            );
        A5Sig.Name = "A5Sig";

        var A6Sig =
            IF
            (
                A6 == 1 & REF(A6, 1) == 0,
                1,
                    IF
                    (
                        A6 == 0 & REF(A6, 1) == 1,
                        -1,
                        0
                    )
            );
        A6Sig.Name = "A6Sig";

        var A7Sig =
            IF
            (
                A7 == 1 & REF(A7, 1) == 0,
                1,
                    IF
                    (
                        A7 == 0 & REF(A7, 1) == 1,
                        -1,
                        0
                    )
            );
        A7Sig.Name = "A7Sig";

        var A8Sig =
            IF
            (
                A8 == 1 & REF(A8, 1) == 0,
                1,
                    IF
                    (
                        A8 == 0 & REF(A8, 1) == 1,
                        -1,
                        0
                    )
            );
        A8Sig.Name = "A8Sig";

        var A9Sig =
            IF
            (
                A9 == 1 & REF(A9, 1) == 0,
                1,
                    IF
                    (
                        A9 == 0 & REF(A9, 1) == 1,
                        -1,
                        0
                    )
            );
        A9Sig.Name = "A9Sig";

        // Same change rule for the 40 / 120 pair. Only a change on the current bar is marked, so a
        // flag that stays at 1 reports 0 after its first bar.
        var A10Sig =
            IF
            (
                A10 == 1 & REF(A10, 1) == 0,
                1,
                    IF
                    (
                        A10 == 0 & REF(A10, 1) == 1,
                        -1,
                        0
                    )
            );
        A10Sig.Name = "A10Sig";

        var A11Sig =
            IF
            (
                A11 == 1 & REF(A11, 1) == 0,
                1,
                    IF
                    (
                        A11 == 0 & REF(A11, 1) == 1,
                        -1,
                        0
                    )
            );
        A11Sig.Name = "A11Sig";

        var A12Sig =
            IF
            (
                A12 == 1 & REF(A12, 1) == 0,
                1,
                    IF
                    (
                        A12 == 0 & REF(A12, 1) == 1,
                        -1,
                        0
                    )
            );
        A12Sig.Name = "A12Sig";

        var A13Sig =
            IF
            (
                A13 == 1 & REF(A13, 1) == 0,
                1,
                    IF
                    (
                        A13 == 0 & REF(A13, 1) == 1,
                        -1,
                        0
                    )
            );
        A13Sig.Name = "A13Sig";

        var A14Sig =
            IF
            (
                A14 == 1 & REF(A14, 1) == 0,
                1,
                    IF
                    (
                        A14 == 0 & REF(A14, 1) == 1,
                        -1,
                        0
                    )
            );
        A14Sig.Name = "A14Sig";

        var A15Sig =
            IF
            (
                A15 == 1 & REF(A15, 1) == 0,
                1,
                    IF
                    (
                        A15 == 0 & REF(A15, 1) == 1,
                        -1,
                        0
                    )
            );
        A15Sig.Name = "A15Sig";

        var A16Sig =
            IF
            (
                A16 == 1 & REF(A16, 1) == 0,
                1,
                    IF
                    (
                        A16 == 0 & REF(A16, 1) == 1,
                        -1,
                        0
                    )
            );
        A16Sig.Name = "A16Sig";

        var A17Sig =
            IF
            (
                A17 == 1 & REF(A17, 1) == 0,
                1,
                    IF
                    (
                        A17 == 0 & REF(A17, 1) == 1,
                        -1,
                        0
                    )
            );
        A17Sig.Name = "A17Sig";

        var A18Sig =
            IF
            (
                A18 == 1 & REF(A18, 1) == 0,
                1,
                    IF
                    (
                        A18 == 0 & REF(A18, 1) == 1,
                        -1,
                        0
                    )
            );
        A18Sig.Name = "A18Sig";

        var A19Sig =
            IF
            (
                A19 == 1 & REF(A19, 1) == 0,
                1,
                    IF
                    (
                        A19 == 0 & REF(A19, 1) == 1,
                        -1,
                        0
                    )
            );
        A19Sig.Name = "A19Sig";

        // Last change signal, for the 80 / 240 pair. Its layout differs from the others but the
        // logic is the same.
        var A20Sig =
            IF
            (
                A20 == 1 & REF(A20, 1) == 0,
                    1,
                    IF
                    (
                        A20 == 0 & REF(A20, 1) == 1,
                        -1,
                        0
                    )
            );
        A20Sig.Name = "A20Sig";


        // Each flag is also exported shifted one bar back (R1) and two bars back (R2). This puts
        // the current and the two prior states of every pair side by side on one bar. For example,
        // R2A1, R1A1, A1 = 0, 1, 1 shows a flag that turned on one bar ago. R1A1 is the same shift
        // that A1Sig uses to detect a change.
        var R1A1 = REF(A1, 1);
        R1A1.Name = "R1A1";
        var R2A1 = REF(A1, 2);
        R2A1.Name = "R2A1";
        var R1A2 = REF(A2, 1);
        R1A2.Name = "R1A2";
        var R2A2 = REF(A2, 2);
        R2A2.Name = "R2A2";
        var R1A3 = REF(A3, 1);
        R1A3.Name = "R1A3";
        var R2A3 = REF(A3, 2);
        R2A3.Name = "R2A3";
        var R1A4 = REF(A4, 1);
        R1A4.Name = "R1A4";
        var R2A4 = REF(A4, 2);
        R2A4.Name = "R2A4";
        var R1A5 = REF(A5, 1);
        R1A5.Name = "R1A5";
        var R2A5 = REF(A5, 2);
        R2A5.Name = "R2A5";
        var R1A6 = REF(A6, 1);
        R1A6.Name = "R1A6";
        var R2A6 = REF(A6, 2);
        R2A6.Name = "R2A6";
        var R1A7 = REF(A7, 1);
        R1A7.Name = "R1A7";
        var R2A7 = REF(A7, 2);
        R2A7.Name = "R2A7";
        var R1A8 = REF(A8, 1);
        R1A8.Name = "R1A8";
        var R2A8 = REF(A8, 2);
        R2A8.Name = "R2A8";
        var R1A9 = REF(A9, 1);
        R1A9.Name = "R1A9";
        var R2A9 = REF(A9, 2);
        R2A9.Name = "R2A9";
        // Flags A10 onward use the same lags. Every pair appears in the same R1-then-R2 order.
        var R1A10 = REF(A10, 1);
        R1A10.Name = "R1A10";
        var R2A10 = REF(A10, 2);
        R2A10.Name = "R2A10";
        var R1A11 = REF(A11, 1);
        R1A11.Name = "R1A11";
        var R2A11 = REF(A11, 2);
        R2A11.Name = "R2A11";
        var R1A12 = REF(A12, 1);
        R1A12.Name = "R1A12";
        var R2A12 = REF(A12, 2);
        R2A12.Name = "R2A12";
        var R1A13 = REF(A13, 1);
        R1A13.Name = "R1A13";
        var R2A13 = REF(A13, 2);
        R2A13.Name = "R2A13";
        var R1A14 = REF(A14, 1);
        R1A14.Name = "R1A14";
        var R2A14 = REF(A14, 2);
        R2A14.Name = "R2A14";
        var R1A15 = REF(A15, 1);
        R1A15.Name = "R1A15";
        var R2A15 = REF(A15, 2);
        R2A15.Name = "R2A15";
        var R1A16 = REF(A16, 1);
        R1A16.Name = "R1A16";
        var R2A16 = REF(A16, 2);
        R2A16.Name = "R2A16";
        var R1A17 = REF(A17, 1);
        R1A17.Name = "R1A17";
        var R2A17 = REF(A17, 2);
        R2A17.Name = "R2A17";
        var R1A18 = REF(A18, 1);
        R1A18.Name = "R1A18";
        var R2A18 = REF(A18, 2);
        R2A18.Name = "R2A18";
        var R1A19 = REF(A19, 1);
        R1A19.Name = "R1A19";
        var R2A19 = REF(A19, 2);
        R2A19.Name = "R2A19";
        // Final lag pair, for the 80 / 240 flag. It closes the list of 40 shifted series.
        var R1A20 = REF(A20, 1);
        R1A20.Name = "R1A20";
        var R2A20 = REF(A20, 2);
        R2A20.Name = "R2A20";

        // Position in this array is the order of the series in the package. Any insertion or
        // reordering changes each later series' position: the 20 flags first, then the count and
        // its average, the 20 signals, and the lag pairs from A1 to A20.
        return new FormulaPackage(new[] {
            A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, total, totalA,
            A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, 
            R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20
        }, "");
        }
        // Here we are defining the Long Name and Description properties
        public override string LongName => "Template";
        /// <summary>
        /// Returns an empty string, so no description text is supplied. LongName above likewise
        /// gives only the generic label.
        /// </summary>
        public override string Description => "";
    }
