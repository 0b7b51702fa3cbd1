/*
 * Scores price direction on each bar by computing twenty signed Kaufman efficiency ratios from
 * CLOSE, over lookbacks of 4, 8 and so on up to 80 bars. Each ratio becomes a 0/1 flag showing
 * whether it is non-negative. The flags are summed into a 0–100 score, which is then smoothed with
 * a 5-bar moving average. Run builds every series in a fixed chain: ratios feed flags, and flags
 * feed the score, the per-flag change signals and the one- and two-bar lagged copies. Everything
 * except the intermediate ratio pieces is returned in one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using UserCategoryAttribute = JalveVel.Edge.UserCategoryAttribute;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places this formula under the "HK" user category through the aliased attribute.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Kaufman_Efficiency_Ratio_4_Thru_80_Template : FormulaBase
    {

        /// <summary>
        /// Holds no state and does no setup, so every series is rebuilt from scratch on each Run
        /// call.
        /// </summary>
        public HK_Oracle_Bands_20_Kaufman_Efficiency_Ratio_4_Thru_80_Template()
        {
        }

        /// <summary>
        /// Builds the output as whole series rather than bar by bar. Each expression on CLOSE
        /// yields a FormulaData covering all bars, and later expressions combine earlier ones, so
        /// every block depends on the blocks above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, so that CLOSE and the helper calls below work on
            // the bars of the provider passed in.
            DataProvider = DP;

            // Signed net move over 4 bars, so a falling market gives a negative value. Example
            // with closes 10, 11, 10.5, 11.5, 12 (oldest first): 12 − 10 = 2.
            FormulaData Netchg1 = CLOSE - REF(CLOSE, 4);
            Netchg1.Name = "Netchg1";

            // Path length over the same 5 closes as Netchg1, summing the four absolute one-bar
            // moves. For the example closes this is 1 + 0.5 + 1 + 0.5 = 3. Since the net move can
            // never exceed the path, |Netchg1| ≤ SumChg1.
            FormulaData SumChg1 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 4);
            SumChg1.Name = "SumChg1";

            // Direction-signed efficiency, always between −1 and 1, rounded to two places.
            // Example: 2 / 3 = 0.666… rounds to 0.67. If all five closes are equal, both parts are
            // 0, and the result comes from FormulaData's own division.
            FormulaData KER1 = ROUND(Netchg1 / SumChg1, 2);
            KER1.Name = "KER1";

            // Same three-step block as above with an 8-bar window. Each later block widens the
            // window by 4 bars, and the pairing of Netchg with SumChg over the same length is what
            // keeps each ratio within −1 to 1.
            FormulaData Netchg2 = CLOSE - REF(CLOSE, 8);
            Netchg2.Name = "Netchg2";

            FormulaData SumChg2 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 8);
            SumChg2.Name = "SumChg2";

            FormulaData KER2 = ROUND(Netchg2 / SumChg2, 2);
            KER2.Name = "KER2";

            FormulaData Netchg3 = CLOSE - REF(CLOSE, 12);
            Netchg3.Name = "Netchg3";

            FormulaData SumChg3 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 12);
            SumChg3.Name = "SumChg3";

            FormulaData KER3 = ROUND(Netchg3 / SumChg3, 2);
            KER3.Name = "KER3";

            FormulaData Netchg4 = CLOSE - REF(CLOSE, 16);
            Netchg4.Name = "Netchg4";

            FormulaData SumChg4 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 16);
            SumChg4.Name = "SumChg4";

            FormulaData KER4 = ROUND(Netchg4 / SumChg4, 2);
            KER4.Name = "KER4";

            FormulaData Netchg5 = CLOSE - REF(CLOSE, 20);
            Netchg5.Name = "Netchg5";

            FormulaData SumChg5 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 20);
            SumChg5.Name = "SumChg5";

            FormulaData KER5 = ROUND(Netchg5 / SumChg5, 2);
            KER5.Name = "KER5";

            FormulaData Netchg6 = CLOSE - REF(CLOSE, 24);
            Netchg6.Name = "Netchg6";

            FormulaData SumChg6 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 24);
            SumChg6.Name = "SumChg6";

            FormulaData KER6 = ROUND(Netchg6 / SumChg6, 2);
            KER6.Name = "KER6";

            FormulaData Netchg7 = CLOSE - REF(CLOSE, 28);
            Netchg7.Name = "Netchg7";

            FormulaData SumChg7 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 28);
            SumChg7.Name = "SumChg7";

            FormulaData KER7 = ROUND(Netchg7 / SumChg7, 2);
            KER7.Name = "KER7";

            FormulaData Netchg8 = CLOSE - REF(CLOSE, 32);
            Netchg8.Name = "Netchg8";

            FormulaData SumChg8 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 32);
            SumChg8.Name = "SumChg8";

            FormulaData KER8 = ROUND(Netchg8 / SumChg8, 2);
            KER8.Name = "KER8";

            FormulaData Netchg9 = CLOSE - REF(CLOSE, 36);
            Netchg9.Name = "Netchg9";

            FormulaData SumChg9 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 36);
            SumChg9.Name = "SumChg9";

            FormulaData KER9 = ROUND(Netchg9 / SumChg9, 2);
            KER9.Name = "KER9";

            // Window 40 is the halfway point. Blocks 1–10 cover 4–40 bars and blocks 11–20 cover
            // 44–80 bars.
            FormulaData Netchg10 = CLOSE - REF(CLOSE, 40);
            Netchg10.Name = "Netchg10";

            FormulaData SumChg10 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 40);
            SumChg10.Name = "SumChg10";

            FormulaData KER10 = ROUND(Netchg10 / SumChg10, 2);
            KER10.Name = "KER10";

            FormulaData Netchg11 = CLOSE - REF(CLOSE, 44);
            Netchg11.Name = "Netchg11";

            FormulaData SumChg11 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 44);
            SumChg11.Name = "SumChg11";

            FormulaData KER11 = ROUND(Netchg11 / SumChg11, 2);
            KER11.Name = "KER11";

            FormulaData Netchg12 = CLOSE - REF(CLOSE, 48);
            Netchg12.Name = "Netchg12";

            FormulaData SumChg12 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 48);
            SumChg12.Name = "SumChg12";

            FormulaData KER12 = ROUND(Netchg12 / SumChg12, 2);
            KER12.Name = "KER12";

            FormulaData Netchg13 = CLOSE - REF(CLOSE, 52);
            Netchg13.Name = "Netchg13";

            FormulaData SumChg13 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 52);
            SumChg13.Name = "SumChg13";

            FormulaData KER13 = ROUND(Netchg13 / SumChg13, 2);
            KER13.Name = "KER13";

            FormulaData Netchg14 = CLOSE - REF(CLOSE, 56);
            Netchg14.Name = "Netchg14";

            FormulaData SumChg14 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 56);
            SumChg14.Name = "SumChg14";

            FormulaData KER14 = ROUND(Netchg14 / SumChg14, 2);
            KER14.Name = "KER14";

            FormulaData Netchg15 = CLOSE - REF(CLOSE, 60);
            Netchg15.Name = "Netchg15";

            FormulaData SumChg15 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 60);
            SumChg15.Name = "SumChg15";

            FormulaData KER15 = ROUND(Netchg15 / SumChg15, 2);
            KER15.Name = "KER15";

            FormulaData Netchg16 = CLOSE - REF(CLOSE, 64);
            Netchg16.Name = "Netchg16";

            FormulaData SumChg16 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 64);
            SumChg16.Name = "SumChg16";

            FormulaData KER16 = ROUND(Netchg16 / SumChg16, 2);
            KER16.Name = "KER16";

            FormulaData Netchg17 = CLOSE - REF(CLOSE, 68);
            Netchg17.Name = "Netchg17";

            FormulaData SumChg17 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 68);
            SumChg17.Name = "SumChg17";

            FormulaData KER17 = ROUND(Netchg17 / SumChg17, 2);
            KER17.Name = "KER17";

            FormulaData Netchg18 = CLOSE - REF(CLOSE, 72);
            Netchg18.Name = "Netchg18";

            FormulaData SumChg18 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 72);
            SumChg18.Name = "SumChg18";

            FormulaData KER18 = ROUND(Netchg18 / SumChg18, 2);
            KER18.Name = "KER18";

            FormulaData Netchg19 = CLOSE - REF(CLOSE, 76);
            Netchg19.Name = "Netchg19";

            FormulaData SumChg19 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 76);
            SumChg19.Name = "SumChg19";

            FormulaData KER19 = ROUND(Netchg19 / SumChg19, 2);
            KER19.Name = "KER19";

            // Longest window, 80 bars, which needs 81 closes. On the earliest bars of a chart this
            // ratio has too little history, even though the short windows already have values.
            FormulaData Netchg20 = CLOSE - REF(CLOSE, 80);
            Netchg20.Name = "Netchg20";

            FormulaData SumChg20 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 80);
            SumChg20.Name = "SumChg20";

            // KER20 is the last ratio. Nothing below reads Netchg or SumChg directly, and none of
            // the Netchg, SumChg or KER series are in the returned package.
            FormulaData KER20 = ROUND(Netchg20 / SumChg20, 2);
            KER20.Name = "KER20";

            // Flag is 1 when the rounded ratio is zero or positive. Because ROUND runs first, a
            // ratio of −0.004 becomes 0.00 and counts as 1, while −0.006 becomes −0.01 and counts
            // as 0.
            FormulaData A1 = IF(KER1 >= 0,1,0);
            A1.Name = "A1";

            // Same test applied to each remaining window, giving twenty flags A1–A20 in order of
            // increasing lookback.
            FormulaData A2 = IF(KER2 >= 0,1,0);
            A2.Name = "A2";

            FormulaData A3 = IF(KER3 >= 0,1,0);
            A3.Name = "A3";

            FormulaData A4 = IF(KER4 >= 0,1,0);
            A4.Name = "A4";

            FormulaData A5 = IF(KER5 >= 0,1,0);
            A5.Name = "A5";

            FormulaData A6 = IF(KER6 >= 0,1,0);
            A6.Name = "A6";

            FormulaData A7 = IF(KER7 >= 0,1,0);
            A7.Name = "A7";

            FormulaData A8 = IF(KER8 >= 0,1,0);
            A8.Name = "A8";

            FormulaData A9 = IF(KER9 >= 0,1,0);
            A9.Name = "A9";

            FormulaData A10 = IF(KER10 >= 0,1,0);
            A10.Name = "A10";

            FormulaData A11 = IF(KER11 >= 0,1,0);
            A11.Name = "A11";

            FormulaData A12 = IF(KER12 >= 0,1,0);
            A12.Name = "A12";

            FormulaData A13 = IF(KER13 >= 0,1,0);
            A13.Name = "A13";

            FormulaData A14 = IF(KER14 >= 0,1,0);
            A14.Name = "A14";

            FormulaData A15 = IF(KER15 >= 0,1,0);
            A15.Name = "A15";

            FormulaData A16 = IF(KER16 >= 0,1,0);
            A16.Name = "A16";

            FormulaData A17 = IF(KER17 >= 0,1,0);
            A17.Name = "A17";

            FormulaData A18 = IF(KER18 >= 0,1,0);
            A18.Name = "A18";

            FormulaData A19 = IF(KER19 >= 0,1,0);
            A19.Name = "A19";

            FormulaData A20 = IF(KER20 >= 0,1,0);
            A20.Name = "A20";

            // Counts non-negative windows and scales by 5, so twenty flags map onto 0–100 in steps
            // of 5. Example: 13 flags at 1 gives 13 × 5 = 65. Adding or removing a window would
            // require changing the multiplier to keep the 0–100 range.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
            Total.Name = "Total";
            // Plot attributes for the score: line width 2, drawn in black.
            Total.SetAttrs("Width2,ColorBlack");

            // Five-bar simple average of the score, used to smooth it. Example: scores 60, 65, 70,
            // 70, 75 average to 68. This series only has values once Total has five bars.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            // Plot attributes for the average: line width 2, drawn in red, to tell it apart from
            // Total.
            TotalA.SetAttrs("Width2,ColorRed");

            // Change signal for A1. It is +1 on the bar where the flag turns from 0 to 1, −1 where
            // it turns from 1 to 0, and 0 while it stays the same. Example: A1 going 0, 0, 1, 1, 0
            // gives 0, 0, +1, 0, −1 from the second bar on.
            FormulaData A1Sig = IF(A1 == 1 & REF(A1,1) == 0,1,IF(A1 == 0 & REF(A1,1) == 1,-1,0));
            A1Sig.Name = "A1Sig";

            // The same transition rule repeated for each flag. Each signal only compares a flag
            // with its own previous bar, never with another window.
            FormulaData A2Sig = IF(A2 == 1 & REF(A2,1) == 0,1,IF(A2 == 0 & REF(A2,1) == 1,-1,0));
            A2Sig.Name = "A2Sig";

            FormulaData A3Sig = IF(A3 == 1 & REF(A3,1) == 0,1,IF(A3 == 0 & REF(A3,1) == 1,-1,0));
            A3Sig.Name = "A3Sig";

            FormulaData A4Sig = IF(A4 == 1 & REF(A4,1) == 0,1,IF(A4 == 0 & REF(A4,1) == 1,-1,0));
            A4Sig.Name = "A4Sig";

            FormulaData A5Sig = IF(A5 == 1 & REF(A5,1) == 0,1,IF(A5 == 0 & REF(A5,1) == 1,-1,0));
            A5Sig.Name = "A5Sig";

            FormulaData A6Sig = IF(A6 == 1 & REF(A6,1) == 0,1,IF(A6 == 0 & REF(A6,1) == 1,-1,0));
            A6Sig.Name = "A6Sig";

            FormulaData A7Sig = IF(A7 == 1 & REF(A7,1) == 0,1,IF(A7 == 0 & REF(A7,1) == 1,-1,0));
            A7Sig.Name = "A7Sig";

            FormulaData A8Sig = IF(A8 == 1 & REF(A8,1) == 0,1,IF(A8 == 0 & REF(A8,1) == 1,-1,0));
            A8Sig.Name = "A8Sig";

            FormulaData A9Sig = IF(A9 == 1 & REF(A9,1) == 0,1,IF(A9 == 0 & REF(A9,1) == 1,-1,0));
            A9Sig.Name = "A9Sig";

            FormulaData A10Sig = IF(A10 == 1 & REF(A10,1) == 0,1,IF(A10 == 0 & REF(A10,1) == 1,-1,0));
            A10Sig.Name = "A10Sig";

            FormulaData A11Sig = IF(A11 == 1 & REF(A11,1) == 0,1,IF(A11 == 0 & REF(A11,1) == 1,-1,0));
            A11Sig.Name = "A11Sig";

            FormulaData A12Sig = IF(A12 == 1 & REF(A12,1) == 0,1,IF(A12 == 0 & REF(A12,1) == 1,-1,0));
            A12Sig.Name = "A12Sig";

            FormulaData A13Sig = IF(A13 == 1 & REF(A13,1) == 0,1,IF(A13 == 0 & REF(A13,1) == 1,-1,0));
            A13Sig.Name = "A13Sig";

            FormulaData A14Sig = IF(A14 == 1 & REF(A14,1) == 0,1,IF(A14 == 0 & REF(A14,1) == 1,-1,0));
            A14Sig.Name = "A14Sig";

            FormulaData A15Sig = IF(A15 == 1 & REF(A15,1) == 0,1,IF(A15 == 0 & REF(A15,1) == 1,-1,0));
            A15Sig.Name = "A15Sig";

            FormulaData A16Sig = IF(A16 == 1 & REF(A16,1) == 0,1,IF(A16 == 0 & REF(A16,1) == 1,-1,0));
            A16Sig.Name = "A16Sig";

            FormulaData A17Sig = IF(A17 == 1 & REF(A17,1) == 0,1,IF(A17 == 0 & REF(A17,1) == 1,-1,0));
            A17Sig.Name = "A17Sig";

            FormulaData A18Sig = IF(A18 == 1 & REF(A18,1) == 0,1,IF(A18 == 0 & REF(A18,1) == 1,-1,0));
            A18Sig.Name = "A18Sig";

            FormulaData A19Sig = IF(A19 == 1 & REF(A19,1) == 0,1,IF(A19 == 0 & REF(A19,1) == 1,-1,0));
            A19Sig.Name = "A19Sig";

            FormulaData A20Sig = IF(A20 == 1 & REF(A20,1) == 0,1,IF(A20 == 0 & REF(A20,1) == 1,-1,0));
            A20Sig.Name = "A20Sig";

            // Copies of each flag shifted back one bar (R1) and two bars (R2). These let a
            // consumer of the package read the last three bars of every flag without recomputing
            // the ratios.
            FormulaData R1A1 = REF(A1, 1);
            R1A1.Name = "R1A1";

            FormulaData R2A1 = REF(A1, 2);
            R2A1.Name = "R2A1";

            // The same pair of shifts repeated for A2 through A20, always in the order one-bar
            // shift, then two-bar shift.
            FormulaData R1A2 = REF(A2, 1);
            R1A2.Name = "R1A2";

            FormulaData R2A2 = REF(A2, 2);
            R2A2.Name = "R2A2";

            FormulaData R1A3 = REF(A3, 1);
            R1A3.Name = "R1A3";

            FormulaData R2A3 = REF(A3, 2);
            R2A3.Name = "R2A3";

            FormulaData R1A4 = REF(A4, 1);
            R1A4.Name = "R1A4";

            FormulaData R2A4 = REF(A4, 2);
            R2A4.Name = "R2A4";

            FormulaData R1A5 = REF(A5, 1);
            R1A5.Name = "R1A5";

            FormulaData R2A5 = REF(A5, 2);
            R2A5.Name = "R2A5";

            FormulaData R1A6 = REF(A6, 1);
            R1A6.Name = "R1A6";

            FormulaData R2A6 = REF(A6, 2);
            R2A6.Name = "R2A6";

            FormulaData R1A7 = REF(A7, 1);
            R1A7.Name = "R1A7";

            FormulaData R2A7 = REF(A7, 2);
            R2A7.Name = "R2A7";

            FormulaData R1A8 = REF(A8, 1);
            R1A8.Name = "R1A8";

            FormulaData R2A8 = REF(A8, 2);
            R2A8.Name = "R2A8";

            FormulaData R1A9 = REF(A9, 1);
            R1A9.Name = "R1A9";

            FormulaData R2A9 = REF(A9, 2);
            R2A9.Name = "R2A9";

            FormulaData R1A10 = REF(A10, 1);
            R1A10.Name = "R1A10";

            FormulaData R2A10 = REF(A10, 2);
            R2A10.Name = "R2A10";

            FormulaData R1A11 = REF(A11, 1);
            R1A11.Name = "R1A11";

            FormulaData R2A11 = REF(A11, 2);
            R2A11.Name = "R2A11";

            FormulaData R1A12 = REF(A12, 1);
            R1A12.Name = "R1A12";

            FormulaData R2A12 = REF(A12, 2);
            R2A12.Name = "R2A12";

            FormulaData R1A13 = REF(A13, 1);
            R1A13.Name = "R1A13";

            FormulaData R2A13 = REF(A13, 2);
            R2A13.Name = "R2A13";

            FormulaData R1A14 = REF(A14, 1);
            R1A14.Name = "R1A14";

            FormulaData R2A14 = REF(A14, 2);
            R2A14.Name = "R2A14";

            FormulaData R1A15 = REF(A15, 1);
            R1A15.Name = "R1A15";

            FormulaData R2A15 = REF(A15, 2);
            R2A15.Name = "R2A15";

            FormulaData R1A16 = REF(A16, 1);
            R1A16.Name = "R1A16";

            FormulaData R2A16 = REF(A16, 2);
            R2A16.Name = "R2A16";

            FormulaData R1A17 = REF(A17, 1);
            R1A17.Name = "R1A17";

            FormulaData R2A17 = REF(A17, 2);
            R2A17.Name = "R2A17";

            FormulaData R1A18 = REF(A18, 1);
            R1A18.Name = "R1A18";

            FormulaData R2A18 = REF(A18, 2);
            R2A18.Name = "R2A18";

            FormulaData R1A19 = REF(A19, 1);
            R1A19.Name = "R1A19";

            FormulaData R2A19 = REF(A19, 2);
            R2A19.Name = "R2A19";

            FormulaData R1A20 = REF(A20, 1);
            R1A20.Name = "R1A20";

            // The last lag pair. The R2 series need one more bar of history than the R1 series
            // before they have values.
            FormulaData R2A20 = REF(A20, 2);
            R2A20.Name = "R2A20";

            // Returns 82 series in this fixed order: A1–A20, Total, TotalA, A1Sig–A20Sig, then an
            // R1/R2 pair for each flag. The second argument is an empty string.
            return new FormulaPackage(new FormulaData[] {A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,Total,TotalA,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20},"");
        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                // Returns the fixed text "Template" and does not depend on any bar data.
                return "Template";
            }
        }

        /// <summary>
        /// Description reported for this formula.
        /// </summary>
        public override string Description
        {
            get
            {
                // Returns an empty string, so no description text is supplied.
                return "";
            }
        }
    }
}
