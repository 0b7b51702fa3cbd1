/*
 * Turns each bar's midpoint of open and close into thirty two-pole Butterworth filters, then
 * compares twenty pairs of them to produce 0/1 agreement flags. Everything happens in Run: the
 * smoothed series are built first, and each later block is derived only from the flags. The flags
 * are then summed into a count, and that count is averaged over 5 bars. The code also marks each
 * bar where a flag flips, and shifts each flag back one and two bars. The flags, count, average,
 * flip signals and shifted copies are returned in one package, while the filters themselves stay
 * internal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Linq.Expressions;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the "HK" category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Divide_BMA_3_Thru_60_Template : FormulaBase
    {
        /// <summary>
        /// Holds no state, because every series is computed fresh inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_BMA_Divide_BMA_3_Thru_60_Template() { }

        /// <summary>
        /// Builds all series from the supplied provider and returns them together. The filters feed
        /// the flags, and the flags feed every output, so the blocks must stay in this order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before any price series below is built.
            DataProvider = DP;
            #region Bands
            // Periods run from 3 to 60 in steps of 3 for B1–B20, then from 66 to 120 in steps of 6
            // for B21–B30. B21–B30 exist only to be the slower partner of B11–B20, which is why
            // they stop at twice 60.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 3); B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 6); B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 9); B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 12); B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 15); B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 18); B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 21); B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 24); B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 27); B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 30); B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 33); B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 36); B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 39); B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 42); B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 45); B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 48); B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 51); B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 54); B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 57); B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 60); B20.Name = "B20";
            FormulaData B21 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 66); B21.Name = "B21";
            FormulaData B22 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 72); B22.Name = "B22";
            FormulaData B23 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 78); B23.Name = "B23";
            FormulaData B24 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 84); B24.Name = "B24";
            FormulaData B25 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 90); B25.Name = "B25";
            FormulaData B26 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 96); B26.Name = "B26";
            FormulaData B27 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 102); B27.Name = "B27";
            FormulaData B28 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 108); B28.Name = "B28";
            FormulaData B29 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 114); B29.Name = "B29";
            FormulaData B30 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 120); B30.Name = "B30";
            #endregion
            #region BMA Agreement
            /*1 Column = 1 Pair of BMA's.*/
            FormulaData A1 = IF((B1 / B2) > 1, 1, 0); A1.Name = "A1";
            // Each flag Ak compares the filter of period 3k with the one of period 6k, so the slow
            // leg always has twice the period of the fast leg. For example, A2 is 6 against 12,
            // A11 is 33 against 66 and A20 is 60 against 120. When both filters are positive, a
            // ratio above 1 means the faster filter sits above the slower one. A ratio of exactly
            // 1 gives 0.
            FormulaData A2 = IF((B2 / B4) > 1, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((B3 / B6) > 1, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((B4 / B8) > 1, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((B5 / B10) > 1, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF((B6 / B12) > 1, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((B7 / B14) > 1, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((B8 / B16) > 1, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((B9 / B18) > 1, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((B10 / B20) > 1, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF((B11 / B21) > 1, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((B12 / B22) > 1, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF((B13 / B23) > 1, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF((B14 / B24) > 1, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF((B15 / B25) > 1, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF((B16 / B26) > 1, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF((B17 / B27) > 1, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF((B18 / B28) > 1, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF((B19 / B29) > 1, 1, 0); A19.Name = "A19";
            // Pairs with two lower indices up to A10 and ten higher indices from A11. Changing a B
            // period silently changes the pairing behind every flag that uses it.
            FormulaData A20 = IF((B20 / B30) > 1, 1, 0); A20.Name = "A20";

            #endregion
            #region Totals
            // Counts how many of the 20 pairs agree on this bar, so the value ranges from 0 to 20.
            // For example, if A1–A12 are 1 and A13–A20 are 0, Total is 12.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
            // Display attributes: drawn three wide in black.
            Total.SetAttrs("Width3,ColorBlack");
            // Smooths the agreement count over 5 bars. Counts of 10, 12, 12, 14 and 12 give 12.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            // Drawn in red so the average stands apart from the raw Total.
            TotalA.SetAttrs("Width3,ColorRed");
            #endregion
            #region Individual BMA Buy and Sell Signals
            // Gives +1 on the bar where A1 turns from 0 to 1, -1 on the bar where it turns from 1
            // to 0, and 0 while it holds. For example, A1 values 0, 1, 1, 0 give signals of 1, 0
            // and -1 on the last three bars. The outer test runs first, but the two conditions can
            // never both be true, so the order does not change the result.
            FormulaData A1Sig = IF((A1 == 1 & REF(A1, 1) == 0), 1, IF((A1 == 0 & REF(A1, 1) == 1), -1, 0)); A1Sig.Name = "A1Sig";
            FormulaData A2Sig = IF((A2 == 1 & REF(A2, 1) == 0), 1, IF((A2 == 0 & REF(A2, 1) == 1), -1, 0)); A2Sig.Name = "A2Sig";
            FormulaData A3Sig = IF((A3 == 1 & REF(A3, 1) == 0), 1, IF((A3 == 0 & REF(A3, 1) == 1), -1, 0)); A3Sig.Name = "A3Sig";
            FormulaData A4Sig = IF((A4 == 1 & REF(A4, 1) == 0), 1, IF((A4 == 0 & REF(A4, 1) == 1), -1, 0)); A4Sig.Name = "A4Sig";
            FormulaData A5Sig = IF((A5 == 1 & REF(A5, 1) == 0), 1, IF((A5 == 0 & REF(A5, 1) == 1), -1, 0)); A5Sig.Name = "A5Sig";
            FormulaData A6Sig = IF((A6 == 1 & REF(A6, 1) == 0), 1, IF((A6 == 0 & REF(A6, 1) == 1), -1, 0)); A6Sig.Name = "A6Sig";
            FormulaData A7Sig = IF((A7 == 1 & REF(A7, 1) == 0), 1, IF((A7 == 0 & REF(A7, 1) == 1), -1, 0)); A7Sig.Name = "A7Sig";
            FormulaData A8Sig = IF((A8 == 1 & REF(A8, 1) == 0), 1, IF((A8 == 0 & REF(A8, 1) == 1), -1, 0)); A8Sig.Name = "A8Sig";
            FormulaData A9Sig = IF((A9 == 1 & REF(A9, 1) == 0), 1, IF((A9 == 0 & REF(A9, 1) == 1), -1, 0)); A9Sig.Name = "A9Sig";
            FormulaData A10Sig = IF((A10 == 1 & REF(A10, 1) == 0), 1, IF((A10 == 0 & REF(A10, 1) == 1), -1, 0)); A10Sig.Name = "A10Sig";
            FormulaData A11Sig = IF((A11 == 1 & REF(A11, 1) == 0), 1, IF((A11 == 0 & REF(A11, 1) == 1), -1, 0)); A11Sig.Name = "A11Sig";
            FormulaData A12Sig = IF((A12 == 1 & REF(A12, 1) == 0), 1, IF((A12 == 0 & REF(A12, 1) == 1), -1, 0)); A12Sig.Name = "A12Sig";
            FormulaData A13Sig = IF((A13 == 1 & REF(A13, 1) == 0), 1, IF((A13 == 0 & REF(A13, 1) == 1), -1, 0)); A13Sig.Name = "A13Sig";
            FormulaData A14Sig = IF((A14 == 1 & REF(A14, 1) == 0), 1, IF((A14 == 0 & REF(A14, 1) == 1), -1, 0)); A14Sig.Name = "A14Sig";
            FormulaData A15Sig = IF((A15 == 1 & REF(A15, 1) == 0), 1, IF((A15 == 0 & REF(A15, 1) == 1), -1, 0)); A15Sig.Name = "A15Sig";
            FormulaData A16Sig = IF((A16 == 1 & REF(A16, 1) == 0), 1, IF((A16 == 0 & REF(A16, 1) == 1), -1, 0)); A16Sig.Name = "A16Sig";
            FormulaData A17Sig = IF((A17 == 1 & REF(A17, 1) == 0), 1, IF((A17 == 0 & REF(A17, 1) == 1), -1, 0)); A17Sig.Name = "A17Sig";
            FormulaData A18Sig = IF((A18 == 1 & REF(A18, 1) == 0), 1, IF((A18 == 0 & REF(A18, 1) == 1), -1, 0)); A18Sig.Name = "A18Sig";
            FormulaData A19Sig = IF((A19 == 1 & REF(A19, 1) == 0), 1, IF((A19 == 0 & REF(A19, 1) == 1), -1, 0)); A19Sig.Name = "A19Sig";
            // A20Sig reacts most slowly of all the signals, since its pair (60 against 120) is the
            // slowest.
            FormulaData A20Sig = IF((A20 == 1 & REF(A20, 1) == 0), 1, IF((A20 == 0 & REF(A20, 1) == 1), -1, 0)); A20Sig.Name = "A20Sig";
            #endregion
            #region Secondary Calcs
            // R1Ak holds flag k from the previous bar and R2Ak holds it from two bars back.
            // Together with Ak they show each flag's last three states on the current bar, so a
            // caller can tell a fresh flip from a settled state.
            FormulaData R1A1 = REF(A1, 1); R1A1.Name = "R1A1";
            FormulaData R2A1 = REF(A1, 2); R2A1.Name = "R2A1";
            FormulaData R1A2 = REF(A2, 1); R1A2.Name = "R1A2";
            FormulaData R2A2 = REF(A2, 2); R2A2.Name = "R2A2";
            FormulaData R1A3 = REF(A3, 1); R1A3.Name = "R1A3";
            FormulaData R2A3 = REF(A3, 2); R2A3.Name = "R2A3";
            FormulaData R1A4 = REF(A4, 1); R1A4.Name = "R1A4";
            FormulaData R2A4 = REF(A4, 2); R2A4.Name = "R2A4";
            FormulaData R1A5 = REF(A5, 1); R1A5.Name = "R1A5";
            FormulaData R2A5 = REF(A5, 2); R2A5.Name = "R2A5";
            FormulaData R1A6 = REF(A6, 1); R1A6.Name = "R1A6";
            FormulaData R2A6 = REF(A6, 2); R2A6.Name = "R2A6";
            FormulaData R1A7 = REF(A7, 1); R1A7.Name = "R1A7";
            FormulaData R2A7 = REF(A7, 2); R2A7.Name = "R2A7";
            FormulaData R1A8 = REF(A8, 1); R1A8.Name = "R1A8";
            FormulaData R2A8 = REF(A8, 2); R2A8.Name = "R2A8";
            FormulaData R1A9 = REF(A9, 1); R1A9.Name = "R1A9";
            FormulaData R2A9 = REF(A9, 2); R2A9.Name = "R2A9";
            FormulaData R1A10 = REF(A10, 1); R1A10.Name = "R1A10";
            FormulaData R2A10 = REF(A10, 2); R2A10.Name = "R2A10";
            FormulaData R1A11 = REF(A11, 1); R1A11.Name = "R1A11";
            FormulaData R2A11 = REF(A11, 2); R2A11.Name = "R2A11";
            FormulaData R1A12 = REF(A12, 1); R1A12.Name = "R1A12";
            FormulaData R2A12 = REF(A12, 2); R2A12.Name = "R2A12";
            FormulaData R1A13 = REF(A13, 1); R1A13.Name = "R1A13";
            FormulaData R2A13 = REF(A13, 2); R2A13.Name = "R2A13";
            FormulaData R1A14 = REF(A14, 1); R1A14.Name = "R1A14";
            FormulaData R2A14 = REF(A14, 2); R2A14.Name = "R2A14";
            FormulaData R1A15 = REF(A15, 1); R1A15.Name = "R1A15";
            FormulaData R2A15 = REF(A15, 2); R2A15.Name = "R2A15";
            FormulaData R1A16 = REF(A16, 1); R1A16.Name = "R1A16";
            FormulaData R2A16 = REF(A16, 2); R2A16.Name = "R2A16";
            FormulaData R1A17 = REF(A17, 1); R1A17.Name = "R1A17";
            FormulaData R2A17 = REF(A17, 2); R2A17.Name = "R2A17";
            FormulaData R1A18 = REF(A18, 1); R1A18.Name = "R1A18";
            FormulaData R2A18 = REF(A18, 2); R2A18.Name = "R2A18";
            FormulaData R1A19 = REF(A19, 1); R1A19.Name = "R1A19";
            FormulaData R2A19 = REF(A19, 2); R2A19.Name = "R2A19";
            FormulaData R1A20 = REF(A20, 1); R1A20.Name = "R1A20";
            // The pattern ends at A20, matching the twenty flags. Adding a pair means extending
            // this block, the signal block, Total and the returned list together.
            FormulaData R2A20 = REF(A20, 2); R2A20.Name = "R2A20";
            #endregion
            // Returns 82 series in this order: 20 flags, Total and TotalA, 20 flip signals, then
            // 40 shifted copies, interleaved as R1 and R2 for each flag. The B filters are left
            // out. Each series was given a Name above, which identifies it within the package.
            return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20,
                                      Total, TotalA,
                                      A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig,
                                      R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10,
                                      R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
        }
        /// <summary>
        /// The name shown for the formula; this class returns "Template".
        /// </summary>
        public override string LongName { get { return "Template"; } }
        /// <summary>
        /// Gives no description text.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
