/*
 * Scores how many of twenty lookback windows, 5 to 100 bars in steps of 5, show buying range at
 * least as large as selling range, using the high and low series from the data provider. For each
 * window it compares how far the current window's highest high reaches above the prior window's
 * lowest low with how far the prior window's highest high reaches above the current window's
 * lowest low. It turns that normalised difference into a 0/1 flag per window and sums the flags
 * into a 0 to 100 score with a 5-bar average. For each window it also emits a +1/−1 flip signal
 * and the flag one and two bars back. All work happens in one Run call, which must bind the data
 * provider before any series is built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute files this formula under the "HK" user category. The class keeps no fields, so
    /// every result is rebuilt from the provider on each Run.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_Trend_Trigger_Factor_5_Thru_100 : FormulaBase
    {
        /// <summary>
        /// Nothing is set up here: the data source arrives only through Run.
        /// </summary>
        public HK_Oracle_Bands_20_Trend_Trigger_Factor_5_Thru_100()
        {
        }

        /// <summary>
        /// Builds every intermediate series as an expression over H and L, names it, and returns
        /// only the flags, the score, its average, the flip signals and the lagged flags. The range
        /// and ratio series stay internal.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must stay first. H, L and the helper functions read from the bound provider, so
            // building any series before this line would use no data or stale data.
            DataProvider = DP;
            // Buying range for the 5-bar window is the highest high of the last 5 bars minus the
            // lowest low of the 5 bars before them. For example, a recent high of 110 against an
            // earlier low of 90 gives 20. This value can turn negative when price has fallen below
            // the whole earlier window.
            var Bp1 = HHV(H, 5) - REF(LLV(L, 5), 5);
            Bp1.Name = "Bp1";
            // Selling range is the mirror of the buying range: the earlier window's highest high
            // minus the recent window's lowest low. For example, an earlier high of 105 and a
            // recent low of 95 give 10.
            var Sp1 = REF(HHV(H, 5), 5) - LLV(L, 5);
            Sp1.Name = "Sp1";
            // The difference between the two ranges is divided by their mean and scaled to a
            // percentage, so only its sign feeds the flags below. With Bp1 = 20 and Sp1 = 10: 10 /
            // (0.5 × 30) × 100 ≈ 66.7. When Bp1 equals Sp1 the result is 0, and that still counts
            // as bullish.
            var Ttf1 = (Bp1 - Sp1) / (0.5 * (Bp1 + Sp1)) * 100;
            Ttf1.Name = "Ttf1";
            // The same three-step block repeats for each window. Each one uses its length both as
            // the lookback and as the shift, so the recent and earlier windows touch but never
            // overlap.
            var Bp2 = HHV(H, 10) - REF(LLV(L, 10), 10);
            Bp2.Name = "Bp2";
            var Sp2 = REF(HHV(H, 10), 10) - LLV(L, 10);
            Sp2.Name = "Sp2";
            var Ttf2 = (Bp2 - Sp2) / (0.5 * (Bp2 + Sp2)) * 100;
            Ttf2.Name = "Ttf2";
            var Bp3 = HHV(H, 15) - REF(LLV(L, 15), 15);
            Bp3.Name = "Bp3";
            var Sp3 = REF(HHV(H, 15), 15) - LLV(L, 15);
            Sp3.Name = "Sp3";
            var Ttf3 = (Bp3 - Sp3) / (0.5 * (Bp3 + Sp3)) * 100;
            Ttf3.Name = "Ttf3";
            var Bp4 = HHV(H, 20) - REF(LLV(L, 20), 20);
            Bp4.Name = "Bp4";
            var Sp4 = REF(HHV(H, 20), 20) - LLV(L, 20);
            Sp4.Name = "Sp4";
            var Ttf4 = (Bp4 - Sp4) / (0.5 * (Bp4 + Sp4)) * 100;
            Ttf4.Name = "Ttf4";
            // From here some series names are lower-case. Only the Name strings differ; the
            // arithmetic is the same as in the other blocks.
            var bp5 = HHV(H, 25) - REF(LLV(L, 25), 25);
            bp5.Name = "bp5";
            var sp5 = REF(HHV(H, 25), 25) - LLV(L, 25);
            sp5.Name = "sp5";
            var ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100;
            ttf5.Name = "ttf5";
            var bp6 = HHV(H, 30) - REF(LLV(L, 30), 30);
            bp6.Name = "bp6";
            var sp6 = REF(HHV(H, 30), 30) - LLV(L, 30);
            sp6.Name = "sp6";
            var ttf6 = (bp6 - sp6) / (0.5 * (bp6 + sp6)) * 100;
            ttf6.Name = "ttf6";
            var bp7 = HHV(H, 35) - REF(LLV(L, 35), 35);
            bp7.Name = "bp7";
            var sp7 = REF(HHV(H, 35), 35) - LLV(L, 35);
            sp7.Name = "sp7";
            var ttf7 = (bp7 - sp7) / (0.5 * (bp7 + sp7)) * 100;
            ttf7.Name = "ttf7";
            var bp8 = HHV(H, 40) - REF(LLV(L, 40), 40);
            bp8.Name = "bp8";
            var sp8 = REF(HHV(H, 40), 40) - LLV(L, 40);
            sp8.Name = "sp8";
            var ttf8 = (bp8 - sp8) / (0.5 * (bp8 + sp8)) * 100;
            ttf8.Name = "ttf8";
            var bp9 = HHV(H, 45) - REF(LLV(L, 45), 45);
            bp9.Name = "bp9";
            var sp9 = REF(HHV(H, 45), 45) - LLV(L, 45);
            sp9.Name = "sp9";
            var ttf9 = (bp9 - sp9) / (0.5 * (bp9 + sp9)) * 100;
            ttf9.Name = "ttf9";
            var bp10 = HHV(H, 50) - REF(LLV(L, 50), 50);
            bp10.Name = "bp10";
            var sp10 = REF(HHV(H, 50), 50) - LLV(L, 50);
            sp10.Name = "sp10";
            var ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100;
            ttf10.Name = "ttf10";
            var Bp11 = HHV(H, 55) - REF(LLV(L, 55), 55);
            Bp11.Name = "Bp11";
            var Sp11 = REF(HHV(H, 55), 55) - LLV(L, 55);
            Sp11.Name = "Sp11";
            var Ttf11 = (Bp11 - Sp11) / (0.5 * (Bp11 + Sp11)) * 100;
            Ttf11.Name = "Ttf11";
            var Bp12 = HHV(H, 60) - REF(LLV(L, 60), 60);
            Bp12.Name = "Bp12";
            var Sp12 = REF(HHV(H, 60), 60) - LLV(L, 60);
            Sp12.Name = "Sp12";
            var Ttf12 = (Bp12 - Sp12) / (0.5 * (Bp12 + Sp12)) * 100;
            Ttf12.Name = "Ttf12";
            var Bp13 = HHV(H, 65) - REF(LLV(L, 65), 65);
            Bp13.Name = "Bp13";
            var Sp13 = REF(HHV(H, 65), 65) - LLV(L, 65);
            Sp13.Name = "Sp13";
            var Ttf13 = (Bp13 - Sp13) / (0.5 * (Bp13 + Sp13)) * 100;
            Ttf13.Name = "Ttf13";
            var Bp14 = HHV(H, 70) - REF(LLV(L, 70), 70);
            Bp14.Name = "Bp14";
            var Sp14 = REF(HHV(H, 70), 70) - LLV(L, 70);
            Sp14.Name = "Sp14";
            var Ttf14 = (Bp14 - Sp14) / (0.5 * (Bp14 + Sp14)) * 100;
            Ttf14.Name = "Ttf14";
            var Bp15 = HHV(H, 75) - REF(LLV(L, 75), 75);
            Bp15.Name = "Bp15";
            var Sp15 = REF(HHV(H, 75), 75) - LLV(L, 75);
            Sp15.Name = "Sp15";
            var Ttf15 = (Bp15 - Sp15) / (0.5 * (Bp15 + Sp15)) * 100;
            Ttf15.Name = "Ttf15";
            var Bp16 = HHV(H, 80) - REF(LLV(L, 80), 80);
            Bp16.Name = "Bp16";
            var Sp16 = REF(HHV(H, 80), 80) - LLV(L, 80);
            Sp16.Name = "Sp16";
            var Ttf16 = (Bp16 - Sp16) / (0.5 * (Bp16 + Sp16)) * 100;
            Ttf16.Name = "Ttf16";
            var Bp17 = HHV(H, 85) - REF(LLV(L, 85), 85);
            Bp17.Name = "Bp17";
            var Sp17 = REF(HHV(H, 85), 85) - LLV(L, 85);
            Sp17.Name = "Sp17";
            var Ttf17 = (Bp17 - Sp17) / (0.5 * (Bp17 + Sp17)) * 100;
            Ttf17.Name = "Ttf17";
            var Bp18 = HHV(H, 90) - REF(LLV(L, 90), 90);
            Bp18.Name = "Bp18";
            var Sp18 = REF(HHV(H, 90), 90) - LLV(L, 90);
            Sp18.Name = "Sp18";
            var Ttf18 = (Bp18 - Sp18) / (0.5 * (Bp18 + Sp18)) * 100;
            Ttf18.Name = "Ttf18";
            var Bp19 = HHV(H, 95) - REF(LLV(L, 95), 95);
            Bp19.Name = "Bp19";
            var Sp19 = REF(HHV(H, 95), 95) - LLV(L, 95);
            Sp19.Name = "Sp19";
            var Ttf19 = (Bp19 - Sp19) / (0.5 * (Bp19 + Sp19)) * 100;
            Ttf19.Name = "Ttf19";
            // The largest window looks back as far as 199 bars before the current one: the 100-bar
            // low taken 100 bars ago covers bars 100 to 199 back.
            var Bp20 = HHV(H, 100) - REF(LLV(L, 100), 100);
            Bp20.Name = "Bp20";
            var Sp20 = REF(HHV(H, 100), 100) - LLV(L, 100);
            Sp20.Name = "Sp20";
            var Ttf20 = (Bp20 - Sp20) / (0.5 * (Bp20 + Sp20)) * 100;
            Ttf20.Name = "Ttf20";
            // Each flag is 1 when its ratio is zero or above and 0 otherwise. These twenty flags
            // are the only path from the ratios into the outputs.
            var A1 = IF((Ttf1 >= 0), 1, 0);
            A1.Name = "A1";
            var A2 = IF((Ttf2 >= 0), 1, 0);
            A2.Name = "A2";
            var A3 = IF((Ttf3 >= 0), 1, 0);
            A3.Name = "A3";
            var A4 = IF((Ttf4 >= 0), 1, 0);
            A4.Name = "A4";
            var A5 = IF((ttf5 >= 0), 1, 0);
            A5.Name = "A5";
            var A6 = IF((ttf6 >= 0), 1, 0);
            A6.Name = "A6";
            var A7 = IF((ttf7 >= 0), 1, 0);
            A7.Name = "A7";
            var A8 = IF((ttf8 >= 0), 1, 0);
            A8.Name = "A8";
            var A9 = IF((ttf9 >= 0), 1, 0);
            A9.Name = "A9";
            var A10 = IF((ttf10 >= 0), 1, 0);
            A10.Name = "A10";
            var A11 = IF((Ttf11 >= 0), 1, 0);
            A11.Name = "A11";
            var A12 = IF((Ttf12 >= 0), 1, 0);
            A12.Name = "A12";
            var A13 = IF((Ttf13 >= 0), 1, 0);
            A13.Name = "A13";
            var A14 = IF((Ttf14 >= 0), 1, 0);
            A14.Name = "A14";
            var A15 = IF((Ttf15 >= 0), 1, 0);
            A15.Name = "A15";
            var A16 = IF((Ttf16 >= 0), 1, 0);
            A16.Name = "A16";
            var A17 = IF((Ttf17 >= 0), 1, 0);
            A17.Name = "A17";
            var A18 = IF((Ttf18 >= 0), 1, 0);
            A18.Name = "A18";
            var A19 = IF((Ttf19 >= 0), 1, 0);
            A19.Name = "A19";
            var A20 = IF((Ttf20 >= 0), 1, 0);
            A20.Name = "A20";
            // The flag sum runs from 0 to 20, and multiplying by 5 maps it onto 0 to 100, the
            // percentage of windows flagged. For example, 13 flagged windows give 65.
            var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
            Total.Name = "Total";
            // The attribute string sets how the host draws the score line, here width 2 in black.
            Total.SetAttrs("Width2,ColorBlack");
            // A 5-bar simple average smooths the score. For example, scores of 60, 65, 70, 70 and
            // 75 average to 68.
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // This yields +1 on the bar where a flag turns on (previous 0, now 1), −1 where it
            // turns off, and 0 while it holds. For example, the flag sequence 0, 1, 1, 0 gives
            // signals ?, 1, 0, −1, where the first value depends on how the library handles REF at
            // the start of the series.
            var A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0));
            A1Sig.Name = "A1Sig";
            var A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0));
            A2Sig.Name = "A2Sig";
            var A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0));
            A3Sig.Name = "A3Sig";
            var A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0));
            A4Sig.Name = "A4Sig";
            var A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0));
            A5Sig.Name = "A5Sig";
            var A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0));
            A6Sig.Name = "A6Sig";
            var A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0));
            A7Sig.Name = "A7Sig";
            var A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0));
            A8Sig.Name = "A8Sig";
            var A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0));
            A9Sig.Name = "A9Sig";
            var A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0));
            A10Sig.Name = "A10Sig";
            var A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0));
            A11Sig.Name = "A11Sig";
            var A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0));
            A12Sig.Name = "A12Sig";
            var A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0));
            A13Sig.Name = "A13Sig";
            var A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0));
            A14Sig.Name = "A14Sig";
            var A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0));
            A15Sig.Name = "A15Sig";
            var A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0));
            A16Sig.Name = "A16Sig";
            var A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0));
            A17Sig.Name = "A17Sig";
            var A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0));
            A18Sig.Name = "A18Sig";
            var A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0));
            A19Sig.Name = "A19Sig";
            // This last flip signal covers the 100-bar window, which changes state least often
            // because each input spans the most history.
            var A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0));
            A20Sig.Name = "A20Sig";
            // These are copies of each flag shifted one and two bars back. They expose the flag's
            // recent history as separate outputs, so a consumer can check the last three states
            // without its own lookback.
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
            var R1A20 = REF(A20, 1);
            R1A20.Name = "R1A20";
            // These are the two-bar-back copies of the 100-bar flag, the last of the forty lagged
            // outputs.
            var R2A20 = REF(A20, 2);
            R2A20.Name = "R2A20";
            // Outputs are packed in a fixed order: twenty flags, score, average, twenty flip
            // signals, then a one-bar and two-bar lag pair for each window. Bp, Sp and Ttf series
            // are left out, so their Name values only help while debugging. The second argument is
            // passed as an empty string.
            return new FormulaPackage([A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20], "");
        }

        /// <summary>
        /// This fixed display name comes from the base class's property. It is not derived from the
        /// class name or from the windows computed above.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// An empty description is returned, so the host receives no explanatory text for this
        /// formula.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
