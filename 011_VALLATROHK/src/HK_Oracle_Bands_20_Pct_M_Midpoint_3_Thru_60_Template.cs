/*
 * Counts how many of twenty lookback windows have the close above the midpoint of their high-low
 * range. For each window length from 3 to 60 bars in steps of 3, Run places the close within that
 * window's range on a scale from -100 to +100. It turns each value into a 0/1 flag and adds the
 * flags into a 0 to 100 breadth line, which is then smoothed with a 5-bar moving average. Run also
 * derives, for each flag, a cross signal and the flag's values one and two bars back, and returns
 * them all in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Pct_M_Midpoint_3_Thru_60_Template : FormulaBase
    {
        #region Constructors

        public HK_Oracle_Bands_20_Pct_M_Midpoint_3_Thru_60_Template()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds every series in dependency order: the B range positions first, then the A flags
        /// built from them, then Total and TotalA built from the flags, then the cross signals and
        /// lagged copies of each flag. Each group reads only series defined above it, so a new
        /// series must be placed after everything it uses.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Kept as the first step so that the provider is assigned before any of the C, H and L
            // based expressions below are evaluated.
            DataProvider = DP;
            // Range position over 3 bars: 100 * (2C - highest high - lowest low) / (highest high -
            // lowest low). Example: highest high 110, lowest low 90, close 105 gives 2*105 - 110 -
            // 90 = 10, then 10 / 20 = 0.5, then 50. A close at the highest high gives +100, at the
            // lowest low -100, and at the exact midpoint 0.
            FormulaData B1 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 3) - LLV(L, 3)) / (HHV(H, 3) - LLV(L, 3)));
            B1.Name = "B1";
            B1.SetAttrs("ColorGreen");
            // Same formula as B1 with a 6-bar window. Each later Bk uses a window of 3*k bars, so
            // B20 covers 60 bars. A change to the formula has to be repeated in all twenty copies
            // to keep the windows comparable.
            FormulaData B2 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 6) - LLV(L, 6)) / (HHV(H, 6) - LLV(L, 6)));
            B2.Name = "B2";
            B2.SetAttrs("ColorGreen");
            FormulaData B3 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 9) - LLV(L, 9)) / (HHV(H, 9) - LLV(L, 9)));
            B3.Name = "B3";
            B3.SetAttrs("ColorGreen");
            FormulaData B4 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 12) - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12)));
            B4.Name = "B4";
            B4.SetAttrs("ColorGreen");
            FormulaData B5 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 15) - LLV(L, 15)) / (HHV(H, 15) - LLV(L, 15)));
            B5.Name = "B5";
            B5.SetAttrs("ColorGreen");
            FormulaData B6 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 18) - LLV(L, 18)) / (HHV(H, 18) - LLV(L, 18)));
            B6.Name = "B6";
            B6.SetAttrs("ColorGreen");
            FormulaData B7 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 21) - LLV(L, 21)) / (HHV(H, 21) - LLV(L, 21)));
            B7.Name = "B7";
            B7.SetAttrs("ColorGreen");
            FormulaData B8 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24)));
            B8.Name = "B8";
            B8.SetAttrs("ColorGreen");
            FormulaData B9 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 27) - LLV(L, 27)) / (HHV(H, 27) - LLV(L, 27)));
            B9.Name = "B9";
            B9.SetAttrs("ColorGreen");
            FormulaData B10 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 30) - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30)));
            B10.Name = "B10";
            B10.SetAttrs("ColorGreen");
            FormulaData B11 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 33) - LLV(L, 33)) / (HHV(H, 33) - LLV(L, 33)));
            B11.Name = "B11";
            B11.SetAttrs("ColorGreen");
            FormulaData B12 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 36) - LLV(L, 36)) / (HHV(H, 36) - LLV(L, 36)));
            B12.Name = "B12";
            B12.SetAttrs("ColorGreen");
            FormulaData B13 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 39) - LLV(L, 39)) / (HHV(H, 39) - LLV(L, 39)));
            B13.Name = "B13";
            B13.SetAttrs("ColorGreen");
            FormulaData B14 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 42) - LLV(L, 42)) / (HHV(H, 42) - LLV(L, 42)));
            B14.Name = "B14";
            B14.SetAttrs("ColorGreen");
            FormulaData B15 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 45) - LLV(L, 45)) / (HHV(H, 45) - LLV(L, 45)));
            B15.Name = "B15";
            B15.SetAttrs("ColorGreen");
            FormulaData B16 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48)));
            B16.Name = "B16";
            B16.SetAttrs("ColorGreen");
            FormulaData B17 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 51) - LLV(L, 51)) / (HHV(H, 51) - LLV(L, 51)));
            B17.Name = "B17";
            B17.SetAttrs("ColorGreen");
            FormulaData B18 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 54) - LLV(L, 54)) / (HHV(H, 54) - LLV(L, 54)));
            B18.Name = "B18";
            B18.SetAttrs("ColorGreen");
            FormulaData B19 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 57) - LLV(L, 57)) / (HHV(H, 57) - LLV(L, 57)));
            B19.Name = "B19";
            B19.SetAttrs("ColorGreen");
            FormulaData B20 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 60) - LLV(L, 60)) / (HHV(H, 60) - LLV(L, 60)));
            B20.Name = "B20";
            B20.SetAttrs("ColorGreen");
            // Flag is 1 only when the close is strictly above the window midpoint. A close exactly
            // at the midpoint (B1 = 0) counts as 0, the same as a close below it. A1 through A20
            // follow the same order as B1 through B20, so A20 belongs to the 60-bar window.
            FormulaData A1 = IF(B1 > 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(B2 > 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(B3 > 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(B4 > 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(B5 > 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(B6 > 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(B7 > 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(B8 > 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(B9 > 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(B10 > 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(B11 > 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(B12 > 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(B13 > 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(B14 > 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(B15 > 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(B16 > 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(B17 > 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(B18 > 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(B19 > 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(B20 > 0, 1, 0);
            A20.Name = "A20";
            // Multiplying the count of raised flags by 5 maps the twenty flags onto 0 to 100,
            // since 20 * 5 = 100. Example: 13 windows with the close above their midpoint give 13
            // * 5 = 65. Adding or removing windows would need a new multiplier (100 divided by the
            // number of windows) to keep this range.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * (FormulaData)5;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Five-bar simple average of Total. Each input lies between 0 and 100, so the average
            // stays in that range too. It lags Total and moves in steps of 1 for each flag change
            // (5 / 5), which softens jumps when several windows flip on the same bar.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Cross signal for A1, compared with its value one bar earlier: +1 on the bar where
            // the flag goes from 0 to 1, -1 where it goes from 1 to 0, and 0 while it stays the
            // same. Example: a flag history 0, 0, 1, 1, 0 gives signals 0, 0, +1, 0, -1. The &
            // joins the two comparisons, so both must hold.
            FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0));
            A1Sig.Name = "A1Sig";
            // Same transition rule applied to the flag of each longer window in turn, through
            // A20Sig for the 60-bar window.
            FormulaData A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0));
            A2Sig.Name = "A2Sig";
            FormulaData A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0));
            A3Sig.Name = "A3Sig";
            FormulaData A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0));
            A4Sig.Name = "A4Sig";
            FormulaData A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0));
            A5Sig.Name = "A5Sig";
            FormulaData A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0));
            A6Sig.Name = "A6Sig";
            FormulaData A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0));
            A7Sig.Name = "A7Sig";
            FormulaData A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0));
            A8Sig.Name = "A8Sig";
            FormulaData A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0));
            A9Sig.Name = "A9Sig";
            FormulaData A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0));
            A10Sig.Name = "A10Sig";
            FormulaData A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0));
            A11Sig.Name = "A11Sig";
            FormulaData A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0));
            A12Sig.Name = "A12Sig";
            FormulaData A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0));
            A13Sig.Name = "A13Sig";
            FormulaData A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0));
            A14Sig.Name = "A14Sig";
            FormulaData A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0));
            A15Sig.Name = "A15Sig";
            FormulaData A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0));
            A16Sig.Name = "A16Sig";
            FormulaData A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0));
            A17Sig.Name = "A17Sig";
            FormulaData A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0));
            A18Sig.Name = "A18Sig";
            FormulaData A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0));
            A19Sig.Name = "A19Sig";
            FormulaData A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0));
            A20Sig.Name = "A20Sig";
            // Copies of each flag shifted one bar (R1) and two bars (R2) back, so that the flag's
            // last three states can be read side by side on the same bar. The pairs run A1 through
            // A20 in window order.
            FormulaData R1A1 = REF(A1, 1);
            R1A1.Name = "R1A1";
            FormulaData R2A1 = REF(A1, 2);
            R2A1.Name = "R2A1";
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
            FormulaData R2A20 = REF(A20, 2);
            R2A20.Name = "R2A20";
            // Packs 82 series in a fixed order: 20 flags, Total, TotalA, 20 cross signals, then
            // the 40 lagged flags interleaved as R1, R2 for each window. The B series are not
            // included, so they reach the output only through the flags. Inserting or removing an
            // entry shifts the position of every entry after it.
            return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
        }

        #endregion
        #region Properties

        /// <summary>
        /// Fixed display name returned for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// Empty description string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

        #endregion
    }
}
