/*
 * Builds twenty trend-trigger readings from the H and L series, with lookback periods from 4 to 80
 * in steps of 4, and turns each one into a 0/1 flag that is set when the reading is non-negative.
 * The flags are summed and scaled into a 0 to 100 score, and the score is smoothed by a 5-period
 * MA. Each flag also yields a +1/-1/0 change signal and copies shifted back one and two bars. Run
 * stores the provider first, then derives every series from H and L in one straight pass and keeps
 * no state between calls. The flags, the score, its average, the signals and the shifted copies
 * are returned together in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Trend_Trigger_Factor_4_Thru_80 : FormulaBase
    {
	public HK_Oracle_Bands_20_Trend_Trigger_Factor_4_Thru_80()
	{
	}

        /// <summary>
        /// Only working method of the class. It builds every series as an expression over whole
        /// series rather than looping over bars, so each line below defines a new series from the
        /// ones above it. The result depends only on the provider passed in.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because every later line reads H and L, which
            // are inherited from the base class, after this point.
            DataProvider = DP;
            // Buy-side figure for period 4: the 4-bar HHV of H minus the 4-bar LLV of L taken 4
            // bars earlier. The two windows meet end to end, so one value spans 8 bars.
            var Bp1 = HHV(H, 4) - REF(LLV(L, 4), 4);
            Bp1.Name = "Bp1";
            // Sell-side mirror of Bp1: the HHV of H from the earlier 4-bar window minus the LLV of
            // L over the current 4-bar window.
            var Sp1 = REF(HHV(H, 4), 4) - LLV(L, 4);
            Sp1.Name = "Sp1";
            // The gap between the two figures divided by their mean, as a percentage. For example,
            // Bp1 = 6 and Sp1 = 2 give (6 - 2) / (0.5 * 8) * 100 = 100, and Bp1 = Sp1 gives 0. A
            // bar where Bp1 + Sp1 is zero leaves the divisor at zero.
            var Ttf1 = (Bp1 - Sp1) / (.5 * (Bp1 + Sp1)) * 100;
            Ttf1.Name = "Ttf1";
            // The same three-line block repeats for periods 8 through 80, with each period 4
            // larger than the last. The block with index k uses period 4k for both the windows and
            // the REF shift, so changing a period means editing all four occurrences of that
            // number in its block.
            var Bp2 = HHV(H, 8) - REF(LLV(L, 8), 8);
            Bp2.Name = "Bp2";
            var Sp2 = REF(HHV(H, 8), 8) - LLV(L, 8);
            Sp2.Name = "Sp2";
            var Ttf2 = (Bp2 - Sp2) / (.5 * (Bp2 + Sp2)) * 100;
            Ttf2.Name = "Ttf2";
            var Bp3 = HHV(H, 12) - REF(LLV(L, 12), 12);
            Bp3.Name = "Bp3";
            var Sp3 = REF(HHV(H, 12), 12) - LLV(L, 12);
            Sp3.Name = "Sp3";
            var Ttf3 = (Bp3 - Sp3) / (.5 * (Bp3 + Sp3)) * 100;
            Ttf3.Name = "Ttf3";
            var Bp4 = HHV(H, 16) - REF(LLV(L, 16), 16);
            Bp4.Name = "Bp4";
            var Sp4 = REF(HHV(H, 16), 16) - LLV(L, 16);
            Sp4.Name = "Sp4";
            var Ttf4 = (Bp4 - Sp4) / (.5 * (Bp4 + Sp4)) * 100;
            Ttf4.Name = "Ttf4";
            // Blocks 5 through 10 use lowercase series names (bp5, sp5, ttf5 and so on), while the
            // other blocks use capitals. A consumer looking a series up by its Name string must
            // match that case.
            var bp5 = HHV(H, 20) - REF(LLV(L, 20), 20);
            bp5.Name = "bp5";
            var sp5 = REF(HHV(H, 20), 20) - LLV(L, 20);
            sp5.Name = "sp5";
            var ttf5 =(bp5 - sp5) / (.5 * (bp5 + sp5)) * 100;
            ttf5.Name = "ttf5";
            var bp6 = HHV(H, 24) - REF(LLV(L, 24), 24);
            bp6.Name = "bp6";
            var sp6 = REF(HHV(H, 24), 24) - LLV(L, 24);
            sp6.Name = "sp6";
            var ttf6 =(bp6 - sp6) / (.5 * (bp6 + sp6)) * 100;
            ttf6.Name = "ttf6";
            var bp7 = HHV(H, 28) - REF(LLV(L, 28), 28);
            bp7.Name = "bp7";
            var sp7 = REF(HHV(H, 28), 28) - LLV(L, 28);
            sp7.Name = "sp7";
            var ttf7 =(bp7 - sp7) / (.5 * (bp7 + sp7)) * 100;
            ttf7.Name = "ttf7";
            var bp8 = HHV(H, 32) - REF(LLV(L, 32), 32);
            bp8.Name = "bp8";
            var sp8 = REF(HHV(H, 32), 32) - LLV(L, 32);
            sp8.Name = "sp8";
            var ttf8 =(bp8 - sp8) / (.5 * (bp8 + sp8)) * 100;
            ttf8.Name = "ttf8";
            var bp9 = HHV(H, 36) - REF(LLV(L, 36), 36);
            bp9.Name = "bp9";
            var sp9 = REF(HHV(H, 36), 36) - LLV(L, 36);
            sp9.Name = "sp9";
            var ttf9 =(bp9 - sp9) / (.5 * (bp9 + sp9)) * 100;
            ttf9.Name = "ttf9";
            var bp10 = HHV(H, 40) - REF(LLV(L, 40), 40);
            bp10.Name = "bp10";
            var sp10 = REF(HHV(H, 40), 40) - LLV(L, 40);
            sp10.Name = "sp10";
            var ttf10 =(bp10 - sp10) / (.5 * (bp10 + sp10)) * 100;
            ttf10.Name = "ttf10";
            var Bp11 = HHV(H, 44) - REF(LLV(L, 44), 44);
            Bp11.Name = "Bp11";
            var Sp11 = REF(HHV(H, 44), 44) - LLV(L, 44);
            Sp11.Name = "Sp11";
            var Ttf11 = (Bp11 - Sp11) / (.5 * (Bp11 + Sp11)) * 100;
            Ttf11.Name = "Ttf11";
            var Bp12 = HHV(H, 48) - REF(LLV(L, 48), 48);
            Bp12.Name = "Bp12";
            var Sp12 = REF(HHV(H, 48), 48) - LLV(L, 48);
            Sp12.Name = "Sp12";
            var Ttf12 = (Bp12 - Sp12) / (.5 * (Bp12 + Sp12)) * 100;
            Ttf12.Name = "Ttf12";
            var Bp13 = HHV(H, 52) - REF(LLV(L, 52), 52);
            Bp13.Name = "Bp13";
            var Sp13 = REF(HHV(H, 52), 52) - LLV(L, 52);
            Sp13.Name = "Sp13";
            var Ttf13 = (Bp13 - Sp13) / (.5 * (Bp13 + Sp13)) * 100;
            Ttf13.Name = "Ttf13";
            var Bp14 = HHV(H, 56) - REF(LLV(L, 56), 56);
            Bp14.Name = "Bp14";
            var Sp14 = REF(HHV(H, 56), 56) - LLV(L, 56);
            Sp14.Name = "Sp14";
            var Ttf14 = (Bp14 - Sp14) / (.5 * (Bp14 + Sp14)) * 100;
            Ttf14.Name = "Ttf14";
            var Bp15 = HHV(H, 60) - REF(LLV(L, 60), 60);
            Bp15.Name = "Bp15";
            var Sp15 = REF(HHV(H, 60), 60) - LLV(L, 60);
            Sp15.Name = "Sp15";
            var Ttf15 = (Bp15 - Sp15) / (.5 * (Bp15 + Sp15)) * 100;
            Ttf15.Name = "Ttf15";
            var Bp16 = HHV(H, 64) - REF(LLV(L, 64), 64);
            Bp16.Name = "Bp16";
            var Sp16 = REF(HHV(H, 64), 64) - LLV(L, 64);
            Sp16.Name = "Sp16";
            var Ttf16 = (Bp16 - Sp16) / (.5 * (Bp16 + Sp16)) * 100;
            Ttf16.Name = "Ttf16";
            var Bp17 = HHV(H, 68) - REF(LLV(L, 68), 68);
            Bp17.Name = "Bp17";
            var Sp17 = REF(HHV(H, 68), 68) - LLV(L, 68);
            Sp17.Name = "Sp17";
            var Ttf17 = (Bp17 - Sp17) / (.5 * (Bp17 + Sp17)) * 100;
            Ttf17.Name = "Ttf17";
            var Bp18 = HHV(H, 72) - REF(LLV(L, 72), 72);
            Bp18.Name = "Bp18";
            var Sp18 = REF(HHV(H, 72), 72) - LLV(L, 72);
            Sp18.Name = "Sp18";
            var Ttf18 = (Bp18 - Sp18) / (.5 * (Bp18 + Sp18)) * 100;
            Ttf18.Name = "Ttf18";
            var Bp19 = HHV(H, 76) - REF(LLV(L, 76), 76);
            Bp19.Name = "Bp19";
            var Sp19 = REF(HHV(H, 76), 76) - LLV(L, 76);
            Sp19.Name = "Sp19";
            var Ttf19 = (Bp19 - Sp19) / (.5 * (Bp19 + Sp19)) * 100;
            Ttf19.Name = "Ttf19";
            // At period 80 the earlier LLV window ends 80 bars back and starts 159 bars back. One
            // Ttf20 value therefore draws on 160 bars, including the current one, which is the
            // longest history any series here needs.
            var Bp20 = HHV(H, 80) - REF(LLV(L, 80), 80);
            Bp20.Name = "Bp20";
            var Sp20 = REF(HHV(H, 80), 80) - LLV(L, 80);
            Sp20.Name = "Sp20";
            var Ttf20 = (Bp20 - Sp20) / (.5 * (Bp20 + Sp20)) * 100;
            Ttf20.Name = "Ttf20";

            // Flag for period 4: 1 when Ttf1 is at or above zero, else 0. A reading of exactly 0,
            // which happens when Bp1 equals Sp1, counts as 1. The other nineteen flags follow the
            // same rule for their own period.
            var A1 = IF(Ttf1 >= 0, 1, 0);
            A1.Name = "A1";
            var A2 = IF(Ttf2 >= 0, 1, 0);
            A2.Name = "A2";
            var A3 = IF(Ttf3 >= 0, 1, 0);
            A3.Name = "A3";
            var A4 = IF(Ttf4 >= 0, 1, 0);
            A4.Name = "A4";
            var A5 = IF(ttf5 >= 0, 1, 0);
            A5.Name = "A5";
            var A6 = IF(ttf6 >= 0, 1, 0);
            A6.Name = "A6";
            var A7 = IF(ttf7 >= 0, 1, 0);
            A7.Name = "A7";
            var A8 = IF(ttf8 >= 0, 1, 0);
            A8.Name = "A8";
            var A9 = IF(ttf9 >= 0, 1, 0);
            A9.Name = "A9";
            var A10 = IF(ttf10 >= 0, 1, 0);
            A10.Name = "A10";
            var A11 = IF(Ttf11 >= 0, 1, 0);
            A11.Name = "A11";
            var A12 = IF(Ttf12 >= 0, 1, 0);
            A12.Name = "A12";
            var A13 = IF(Ttf13 >= 0, 1, 0);
            A13.Name = "A13";
            var A14 = IF(Ttf14 >= 0, 1, 0);
            A14.Name = "A14";
            var A15 = IF(Ttf15 >= 0, 1, 0);
            A15.Name = "A15";
            var A16 = IF(Ttf16 >= 0, 1, 0);
            A16.Name = "A16";
            var A17 = IF(Ttf17 >= 0, 1, 0);
            A17.Name = "A17";
            var A18 = IF(Ttf18 >= 0, 1, 0);
            A18.Name = "A18";
            var A19 = IF(Ttf19 >= 0, 1, 0);
            A19.Name = "A19";
            var A20 = IF(Ttf20 >= 0, 1, 0);
            A20.Name = "A20";

            // Sums the twenty 0/1 flags, so the sum runs from 0 to 20, and then multiplies by 5 to
            // put it on a 0 to 100 scale. For example, 13 flags at 1 give 13 * 5 = 65. All twenty
            // are weighted equally whatever their period.
            var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
            Total.Name = "Total";
            // Only Total and TotalA are given attribute strings. Every other returned series keeps
            // whatever defaults the package applies.
            Total.SetAttrs("Width2,ColorBlack");

            // 5-period MA of the scaled score. It stays within the same 0 to 100 range, because
            // each input value does.
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Change signal for A1. It is 1 when A1 is 1 now and was 0 one bar back, -1 when it is
            // 0 now and was 1, and 0 when the flag is unchanged. For example, A1 values of 0, 1,
            // 1, 0 give 1, 0, -1 on the last three bars. The nested IF checks the rise first, and
            // because the flag only holds 0 or 1, both conditions can never be true at once.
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
            var A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0));
            A20Sig.Name = "A20Sig";

            // One-bar and two-bar lagged copies of each flag are returned as their own series.
            // R1Ak is the same value that the Sig test for flag k compares against.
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
            var R2A20 = REF(A20, 2);
            R2A20.Name = "R2A20";

            // Packs 82 series in a fixed order: A1 to A20, then Total and TotalA, then the twenty
            // Sig series, then the forty lagged copies as R1 and R2 pairs for each flag. The Bp,
            // Sp and Ttf series are named but not returned. Inserting or reordering entries shifts
            // the position of every series that follows.
            return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
        }
        /// <summary>
        /// Display name reported to the host. It is a literal that does not follow the class name,
        /// so renaming the class leaves it unchanged.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }
        public override string Description
        {
            get { return "";}
        }
    }
}
