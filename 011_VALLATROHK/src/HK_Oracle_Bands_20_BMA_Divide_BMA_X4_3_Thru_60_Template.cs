/*
 * Builds a trend-breadth indicator from the bar midpoint, (OPEN + CLOSE) / 2, smoothed by 35
 * two-pole Butterworth filters. Periods run from 3 to 60 in steps of 3, then from 72 to 240 in
 * steps of 12. Twenty 0/1 series each compare one filter with another whose period is four times
 * longer, and their sum gives a 0–20 count plus a 5-bar average of it. For each 0/1 series it also
 * emits a +1/−1 transition signal and its values one and two bars back. Everything is built inside
 * Run from the provider passed in and returned as one ordered package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula in the "HK" user category; the class exposes only Run, LongName and
    /// Description.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Divide_BMA_X4_3_Thru_60_Template : FormulaBase
    {

        /// <summary>
        /// Holds no setup or state, so every result comes from the provider handed to Run.
        /// </summary>
        public HK_Oracle_Bands_20_BMA_Divide_BMA_X4_3_Thru_60_Template()
        {
        }
        /// <summary>
        /// Each call rebuilds all series from scratch; nothing carries over between calls except
        /// the DataProvider field set on the next line.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any price series or filter is referenced below, so they are taken from
            // this call's provider rather than a previous one.
            DataProvider = DP;

            // Every filter gets the same midpoint input: open 10 and close 12 give 11. Only the
            // period changes, here 3, so B1 is the most responsive of the 35.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 3.0);
            B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 6.0);
            B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 9.0);
            B3.Name = "B3";
            // B4 (period 12) plays two roles: it is the slow side for A1 (3 vs 12) and the fast
            // side for A4 (12 vs 48). B8, B12, B16 and B20 are shared the same way, so changing
            // one of these periods moves two comparisons.
            FormulaData B4 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 12.0);
            B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 15.0);
            B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 18.0);
            B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 21.0);
            B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 24.0);
            B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 27.0);
            B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 30.0);
            B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 33.0);
            B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 36.0);
            B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 39.0);
            B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 42.0);
            B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 45.0);
            B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 48.0);
            B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 51.0);
            B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 54.0);
            B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 57.0);
            B19.Name = "B19";
            // B20 (period 60) closes the step-of-3 group. It is the slow partner of A5 (15 vs 60)
            // and the fast partner of A20 (60 vs 240).
            FormulaData B20 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 60.0);
            B20.Name = "B20";
            // From B21 on, the step becomes 12: B21 through B35 have periods 72, 84, … 240, that
            // is 60 + 12 × (index − 20). This makes each one exactly four times the period of B6
            // through B20.
            FormulaData B21 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 72.0);
            B21.Name = "B21";
            FormulaData B22 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 84.0);
            B22.Name = "B22";
            FormulaData B23 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 96.0);
            B23.Name = "B23";
            FormulaData B24 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 108.0);
            B24.Name = "B24";
            FormulaData B25 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 120.0);
            B25.Name = "B25";
            FormulaData B26 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 132.0);
            B26.Name = "B26";
            FormulaData B27 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 144.0);
            B27.Name = "B27";
            FormulaData B28 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 156.0);
            B28.Name = "B28";
            FormulaData B29 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 168.0);
            B29.Name = "B29";
            FormulaData B30 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 180.0);
            B30.Name = "B30";
            FormulaData B31 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 192.0);
            B31.Name = "B31";
            FormulaData B32 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 204.0);
            B32.Name = "B32";
            FormulaData B33 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 216.0);
            B33.Name = "B33";
            FormulaData B34 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 228.0);
            B34.Name = "B34";
            FormulaData B35 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / 2.0, 240.0);
            B35.Name = "B35";

            // Each A series is 1 when the ratio of the faster filter to the slower one exceeds 1,
            // and 0 otherwise, including when the two are equal. For example, B1 = 101 and B4 =
            // 100 give 1.01 → 1. For positive prices this is the same as the faster filter lying
            // above the slower one. A1–A5 pair Bk with B4k, and A6–A20 pair Bk with Bk+15; every
            // pair is period p against period 4p.
            FormulaData A1 = IF((B1 / B4) > 1.0, 1.0, 0.0);
            A1.Name = "A1";
            FormulaData A2 = IF((B2 / B8) > 1.0, 1.0, 0.0);
            A2.Name = "A2";
            FormulaData A3 = IF((B3 / B12) > 1.0, 1.0, 0.0);
            A3.Name = "A3";
            FormulaData A4 = IF((B4 / B16) > 1.0, 1.0, 0.0);
            A4.Name = "A4";
            FormulaData A5 = IF((B5 / B20) > 1.0, 1.0, 0.0);
            A5.Name = "A5";
            // Here the pairing switches from Bk/B4k to Bk/Bk+15. B24 would not exist, but B21 has
            // period 72 = 4 × 18.
            FormulaData A6 = IF((B6 / B21) > 1.0, 1.0, 0.0);
            A6.Name = "A6";
            FormulaData A7 = IF((B7 / B22) > 1.0, 1.0, 0.0);
            A7.Name = "A7";
            FormulaData A8 = IF((B8 / B23) > 1.0, 1.0, 0.0);
            A8.Name = "A8";
            FormulaData A9 = IF((B9 / B24) > 1.0, 1.0, 0.0);
            A9.Name = "A9";
            FormulaData A10 = IF((B10 / B25) > 1.0, 1.0, 0.0);
            A10.Name = "A10";
            FormulaData A11 = IF((B11 / B26) > 1.0, 1.0, 0.0);
            A11.Name = "A11";
            FormulaData A12 = IF((B12 / B27) > 1.0, 1.0, 0.0);
            A12.Name = "A12";
            FormulaData A13 = IF((B13 / B28) > 1.0, 1.0, 0.0);
            A13.Name = "A13";
            FormulaData A14 = IF((B14 / B29) > 1.0, 1.0, 0.0);
            A14.Name = "A14";
            FormulaData A15 = IF((B15 / B30) > 1.0, 1.0, 0.0);
            A15.Name = "A15";
            FormulaData A16 = IF((B16 / B31) > 1.0, 1.0, 0.0);
            A16.Name = "A16";
            FormulaData A17 = IF((B17 / B32) > 1.0, 1.0, 0.0);
            A17.Name = "A17";
            FormulaData A18 = IF((B18 / B33) > 1.0, 1.0, 0.0);
            A18.Name = "A18";
            FormulaData A19 = IF((B19 / B34) > 1.0, 1.0, 0.0);
            A19.Name = "A19";
            FormulaData A20 = IF((B20 / B35) > 1.0, 1.0, 0.0);
            A20.Name = "A20";
            // Counts how many of the 20 pairs currently have the faster filter above the slower
            // one, so the value lies between 0 and 20. For example, 13 pairs up and 7 down give
            // 13.
            FormulaData Total = ((((((((((((((((((((A1) + (A2)) + (A3)) + (A4)) + (A5)) + (A6)) + (A7)) + (A8)) + (A9)) + (A10)) + (A11)) + (A12)) + (A13)) + (A14)) + (A15)) + (A16)) + (A17)) + (A18)) + (A19)) + (A20));
            Total.Name = "Total";
            // The attribute string sets the plotted line's width and colour. Total is drawn thick
            // black so it stands out from the red average below.
            Total.SetAttrs("Width3,ColorBlack");

            // A plain 5-bar moving average of the count. Totals of 10, 12, 14, 16 and 18 on the
            // last five bars give 14.
            FormulaData TotalA = MA(Total, 5.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // +1 on the bar where A1 turns from 0 to 1, −1 where it turns from 1 to 0, and 0 while
            // it holds. The sequence A1 = 0, 1, 1, 0 gives a signal of +1, 0, −1 on the second to
            // fourth bars. The nested IF tests the rising case first; both cases cannot hold at
            // once, so the order does not change the result.
            FormulaData A1Sig = IF((((A1) == (1.0)) & ((REF(A1, 1.0)) == (0.0))), 1.0, IF((((A1) == (0.0)) & ((REF(A1, 1.0)) == (1.0))), -(1.0), 0.0));
            A1Sig.Name = "A1Sig";
            FormulaData A2Sig = IF((((A2) == (1.0)) & ((REF(A2, 1.0)) == (0.0))), 1.0, IF((((A2) == (0.0)) & ((REF(A2, 1.0)) == (1.0))), -(1.0), 0.0));
            A2Sig.Name = "A2Sig";
            FormulaData A3Sig = IF((((A3) == (1.0)) & ((REF(A3, 1.0)) == (0.0))), 1.0, IF((((A3) == (0.0)) & ((REF(A3, 1.0)) == (1.0))), -(1.0), 0.0));
            A3Sig.Name = "A3Sig";
            FormulaData A4Sig = IF((((A4) == (1.0)) & ((REF(A4, 1.0)) == (0.0))), 1.0, IF((((A4) == (0.0)) & ((REF(A4, 1.0)) == (1.0))), -(1.0), 0.0));
            A4Sig.Name = "A4Sig";
            FormulaData A5Sig = IF((((A5) == (1.0)) & ((REF(A5, 1.0)) == (0.0))), 1.0, IF((((A5) == (0.0)) & ((REF(A5, 1.0)) == (1.0))), -(1.0), 0.0));
            A5Sig.Name = "A5Sig";
            FormulaData A6Sig = IF((((A6) == (1.0)) & ((REF(A6, 1.0)) == (0.0))), 1.0, IF((((A6) == (0.0)) & ((REF(A6, 1.0)) == (1.0))), -(1.0), 0.0));
            A6Sig.Name = "A6Sig";
            FormulaData A7Sig = IF((((A7) == (1.0)) & ((REF(A7, 1.0)) == (0.0))), 1.0, IF((((A7) == (0.0)) & ((REF(A7, 1.0)) == (1.0))), -(1.0), 0.0));
            A7Sig.Name = "A7Sig";
            FormulaData A8Sig = IF((((A8) == (1.0)) & ((REF(A8, 1.0)) == (0.0))), 1.0, IF((((A8) == (0.0)) & ((REF(A8, 1.0)) == (1.0))), -(1.0), 0.0));
            A8Sig.Name = "A8Sig";
            FormulaData A9Sig = IF((((A9) == (1.0)) & ((REF(A9, 1.0)) == (0.0))), 1.0, IF((((A9) == (0.0)) & ((REF(A9, 1.0)) == (1.0))), -(1.0), 0.0));
            A9Sig.Name = "A9Sig";
            FormulaData A10Sig = IF((((A10) == (1.0)) & ((REF(A10, 1.0)) == (0.0))), 1.0, IF((((A10) == (0.0)) & ((REF(A10, 1.0)) == (1.0))), -(1.0), 0.0));
            A10Sig.Name = "A10Sig";
            FormulaData A11Sig = IF((((A11) == (1.0)) & ((REF(A11, 1.0)) == (0.0))), 1.0, IF((((A11) == (0.0)) & ((REF(A11, 1.0)) == (1.0))), -(1.0), 0.0));
            A11Sig.Name = "A11Sig";
            FormulaData A12Sig = IF((((A12) == (1.0)) & ((REF(A12, 1.0)) == (0.0))), 1.0, IF((((A12) == (0.0)) & ((REF(A12, 1.0)) == (1.0))), -(1.0), 0.0));
            A12Sig.Name = "A12Sig";
            FormulaData A13Sig = IF((((A13) == (1.0)) & ((REF(A13, 1.0)) == (0.0))), 1.0, IF((((A13) == (0.0)) & ((REF(A13, 1.0)) == (1.0))), -(1.0), 0.0));
            A13Sig.Name = "A13Sig";
            FormulaData A14Sig = IF((((A14) == (1.0)) & ((REF(A14, 1.0)) == (0.0))), 1.0, IF((((A14) == (0.0)) & ((REF(A14, 1.0)) == (1.0))), -(1.0), 0.0));
            A14Sig.Name = "A14Sig";
            FormulaData A15Sig = IF((((A15) == (1.0)) & ((REF(A15, 1.0)) == (0.0))), 1.0, IF((((A15) == (0.0)) & ((REF(A15, 1.0)) == (1.0))), -(1.0), 0.0));
            A15Sig.Name = "A15Sig";
            FormulaData A16Sig = IF((((A16) == (1.0)) & ((REF(A16, 1.0)) == (0.0))), 1.0, IF((((A16) == (0.0)) & ((REF(A16, 1.0)) == (1.0))), -(1.0), 0.0));
            A16Sig.Name = "A16Sig";
            FormulaData A17Sig = IF((((A17) == (1.0)) & ((REF(A17, 1.0)) == (0.0))), 1.0, IF((((A17) == (0.0)) & ((REF(A17, 1.0)) == (1.0))), -(1.0), 0.0));
            A17Sig.Name = "A17Sig";
            FormulaData A18Sig = IF((((A18) == (1.0)) & ((REF(A18, 1.0)) == (0.0))), 1.0, IF((((A18) == (0.0)) & ((REF(A18, 1.0)) == (1.0))), -(1.0), 0.0));
            A18Sig.Name = "A18Sig";
            FormulaData A19Sig = IF((((A19) == (1.0)) & ((REF(A19, 1.0)) == (0.0))), 1.0, IF((((A19) == (0.0)) & ((REF(A19, 1.0)) == (1.0))), -(1.0), 0.0));
            A19Sig.Name = "A19Sig";
            // Same transition rule for the last pair, filter periods 60 and 240. Being the slowest
            // pair, it flips least often of the twenty.
            FormulaData A20Sig = IF((((A20) == (1.0)) & ((REF(A20, 1.0)) == (0.0))), 1.0, IF((((A20) == (0.0)) & ((REF(A20, 1.0)) == (1.0))), -(1.0), 0.0));
            A20Sig.Name = "A20Sig";



            // R1 and R2 give each A series one and two bars back. Read together with the current
            // value, R2A1 = 0, R1A1 = 1, A1 = 1 shows a rise that happened one bar ago. R2A1 = 1,
            // R1A1 = 0, A1 = 0 shows a fall one bar ago.
            FormulaData R1A1 = REF(A1, 1.0);
            R1A1.Name = "R1A1";
            FormulaData R2A1 = REF(A1, 2.0);
            R2A1.Name = "R2A1";
            FormulaData R1A2 = REF(A2, 1.0);
            R1A2.Name = "R1A2";
            FormulaData R2A2 = REF(A2, 2.0);
            R2A2.Name = "R2A2";
            FormulaData R1A3 = REF(A3, 1.0);
            R1A3.Name = "R1A3";
            FormulaData R2A3 = REF(A3, 2.0);
            R2A3.Name = "R2A3";
            FormulaData R1A4 = REF(A4, 1.0);
            R1A4.Name = "R1A4";
            FormulaData R2A4 = REF(A4, 2.0);
            R2A4.Name = "R2A4";
            FormulaData R1A5 = REF(A5, 1.0);
            R1A5.Name = "R1A5";
            FormulaData R2A5 = REF(A5, 2.0);
            R2A5.Name = "R2A5";
            FormulaData R1A6 = REF(A6, 1.0);
            R1A6.Name = "R1A6";
            FormulaData R2A6 = REF(A6, 2.0);
            R2A6.Name = "R2A6";
            FormulaData R1A7 = REF(A7, 1.0);
            R1A7.Name = "R1A7";
            FormulaData R2A7 = REF(A7, 2.0);
            R2A7.Name = "R2A7";
            FormulaData R1A8 = REF(A8, 1.0);
            R1A8.Name = "R1A8";
            FormulaData R2A8 = REF(A8, 2.0);
            R2A8.Name = "R2A8";
            FormulaData R1A9 = REF(A9, 1.0);
            R1A9.Name = "R1A9";
            FormulaData R2A9 = REF(A9, 2.0);
            R2A9.Name = "R2A9";
            FormulaData R1A10 = REF(A10, 1.0);
            R1A10.Name = "R1A10";
            FormulaData R2A10 = REF(A10, 2.0);
            R2A10.Name = "R2A10";
            FormulaData R1A11 = REF(A11, 1.0);
            R1A11.Name = "R1A11";
            FormulaData R2A11 = REF(A11, 2.0);
            R2A11.Name = "R2A11";
            FormulaData R1A12 = REF(A12, 1.0);
            R1A12.Name = "R1A12";
            FormulaData R2A12 = REF(A12, 2.0);
            R2A12.Name = "R2A12";
            FormulaData R1A13 = REF(A13, 1.0);
            R1A13.Name = "R1A13";
            FormulaData R2A13 = REF(A13, 2.0);
            R2A13.Name = "R2A13";
            FormulaData R1A14 = REF(A14, 1.0);
            R1A14.Name = "R1A14";
            FormulaData R2A14 = REF(A14, 2.0);
            R2A14.Name = "R2A14";
            FormulaData R1A15 = REF(A15, 1.0);
            R1A15.Name = "R1A15";
            FormulaData R2A15 = REF(A15, 2.0);
            R2A15.Name = "R2A15";
            FormulaData R1A16 = REF(A16, 1.0);
            R1A16.Name = "R1A16";
            FormulaData R2A16 = REF(A16, 2.0);
            R2A16.Name = "R2A16";
            FormulaData R1A17 = REF(A17, 1.0);
            R1A17.Name = "R1A17";
            FormulaData R2A17 = REF(A17, 2.0);
            R2A17.Name = "R2A17";
            FormulaData R1A18 = REF(A18, 1.0);
            R1A18.Name = "R1A18";
            FormulaData R2A18 = REF(A18, 2.0);
            R2A18.Name = "R2A18";
            FormulaData R1A19 = REF(A19, 1.0);
            R1A19.Name = "R1A19";
            FormulaData R2A19 = REF(A19, 2.0);
            R2A19.Name = "R2A19";
            FormulaData R1A20 = REF(A20, 1.0);
            R1A20.Name = "R1A20";
            // Last lag pair. Lags exist only for A series, not for Total, TotalA or the signals.
            FormulaData R2A20 = REF(A20, 2.0);
            R2A20.Name = "R2A20";

            // The package holds 82 series in a fixed order: A1–A20, Total, TotalA, A1Sig–A20Sig,
            // then an R1/R2 pair per A series. The B filters are not returned; they are named only
            // so they can be identified while they are built. Inserting or moving an entry shifts
            // the position of every series after it.
            return new FormulaPackage(new FormulaData[] {  A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
        }
        /// <summary>
        /// Name shown for this formula; it is the fixed text "Template" and does not depend on the
        /// data.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// The description is an empty string, so it adds no text beyond the name.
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
