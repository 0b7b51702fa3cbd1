/*
 * Scores how many of twenty close-price rate-of-change windows are non-negative, with lookbacks
 * from 3 to 60 bars in steps of 3, and smooths that score. Each rate of change becomes a 0/1 flag.
 * The flags are summed into a 0–100 score, and the score gets a 5-bar moving average. Each flag
 * also yields a +1/-1/0 transition signal and copies lagged by 1 and 2 bars. All series are built
 * in a single pass inside Run from the provider it receives, and they are returned together in one
 * package whose order is fixed.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Puts the formula in the "HK" user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_ROC_V1_3_Thru_60 : FormulaBase
    {
        public HK_Oracle_Bands_20_ROC_V1_3_Thru_60()
        {

        }

        /// <summary>
        /// Builds every output series as a chain of series expressions on the base class helpers
        /// (CLOSE, REF, IF, MA). Each stage uses only the stage before it: rate of change, then
        /// flags, then score and signals, then lags.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series expression is created, so all the CLOSE and
            // REF calls below are built against the data passed in.
            this.DataProvider = DP;
            // Percentage change of the close over n bars, with n = 3 × the series index. For
            // example, a close of 105 against a close of 100 three bars earlier gives (105 − 100)
            // / 100 × 100 = 5.
            FormulaData ROC1 = (CLOSE - REF(CLOSE, 3)) / REF(CLOSE, 3) * 100; ROC1.Name = "ROC1";
            FormulaData ROC2 = (CLOSE - REF(CLOSE, 6)) / REF(CLOSE, 6) * 100; ROC2.Name = "ROC2";
            FormulaData ROC3 = (CLOSE - REF(CLOSE, 9)) / REF(CLOSE, 9) * 100; ROC3.Name = "ROC3";
            FormulaData ROC4 = (CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12) * 100; ROC4.Name = "ROC4";
            FormulaData ROC5 = (CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15) * 100; ROC5.Name = "ROC5";
            FormulaData ROC6 = (CLOSE - REF(CLOSE, 18)) / REF(CLOSE, 18) * 100; ROC6.Name = "ROC6";
            FormulaData ROC7 = (CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21) * 100; ROC7.Name = "ROC7";
            FormulaData ROC8 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100; ROC8.Name = "ROC8";
            FormulaData ROC9 = (CLOSE - REF(CLOSE, 27)) / REF(CLOSE, 27) * 100; ROC9.Name = "ROC9";
            FormulaData ROC10 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100; ROC10.Name = "ROC10";
            FormulaData ROC11 = (CLOSE - REF(CLOSE, 33)) / REF(CLOSE, 33) * 100; ROC11.Name = "ROC11";
            FormulaData ROC12 = (CLOSE - REF(CLOSE, 36)) / REF(CLOSE, 36) * 100; ROC12.Name = "ROC12";
            FormulaData ROC13 = (CLOSE - REF(CLOSE, 39)) / REF(CLOSE, 39) * 100; ROC13.Name = "ROC13";
            FormulaData ROC14 = (CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42) * 100; ROC14.Name = "ROC14";
            FormulaData ROC15 = (CLOSE - REF(CLOSE, 45)) / REF(CLOSE, 45) * 100; ROC15.Name = "ROC15";
            FormulaData ROC16 = (CLOSE - REF(CLOSE, 48)) / REF(CLOSE, 48) * 100; ROC16.Name = "ROC16";
            FormulaData ROC17 = (CLOSE - REF(CLOSE, 51)) / REF(CLOSE, 51) * 100; ROC17.Name = "ROC17";
            FormulaData ROC18 = (CLOSE - REF(CLOSE, 54)) / REF(CLOSE, 54) * 100; ROC18.Name = "ROC18";
            FormulaData ROC19 = (CLOSE - REF(CLOSE, 57)) / REF(CLOSE, 57) * 100; ROC19.Name = "ROC19";
            // Ends the ladder at 60 bars: twenty windows, each 3 bars longer than the last.
            FormulaData ROC20 = (CLOSE - REF(CLOSE, 60)) / REF(CLOSE, 60) * 100; ROC20.Name = "ROC20";

            // Flag is 1 when the change is zero or positive and 0 when it is negative. A flat
            // window (ROC exactly 0) therefore counts as up.
            FormulaData A1 = IF(ROC1 >= 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(ROC2 >= 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(ROC3 >= 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(ROC4 >= 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(ROC5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(ROC6 >= 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(ROC7 >= 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(ROC8 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(ROC9 >= 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(ROC10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(ROC11 >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(ROC12 >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(ROC13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(ROC14 >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(ROC15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(ROC16 >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(ROC17 >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(ROC18 >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(ROC19 >= 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(ROC20 >= 0, 1, 0); A20.Name = "A20";

            // Sums the twenty flags (0 to 20) and scales by 5, so the score runs from 0 to 100 in
            // steps of 5. For example, 13 non-negative windows give 65, and all twenty give 100.
            // The attribute string sets its plot width and colour.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Five-bar simple average of the score. For example, scores of 60, 65, 70, 70 and 85
            // average to 70.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Transition signal for one flag. It is +1 on the bar where the flag turns from 0 to 1
            // and −1 where it turns from 1 to 0. It is 0 while the flag holds its previous value.
            // For example, A1 at 0 on the prior bar and 1 now gives 1. The & combines the two
            // per-bar comparisons, so both must hold.
            FormulaData A1Sig = IF((A1 == 1) & (REF(A1, 1) == 0), 1, IF((A1 == 0) & (REF(A1, 1) == 1), -1, 0)); A1Sig.Name = "A1Sig";
            FormulaData A2Sig = IF((A2 == 1) & (REF(A2, 1) == 0), 1, IF((A2 == 0) & (REF(A2, 1) == 1), -1, 0)); A2Sig.Name = "A2Sig";
            FormulaData A3Sig = IF((A3 == 1) & (REF(A3, 1) == 0), 1, IF((A3 == 0) & (REF(A3, 1) == 1), -1, 0)); A3Sig.Name = "A3Sig";
            FormulaData A4Sig = IF((A4 == 1) & (REF(A4, 1) == 0), 1, IF((A4 == 0) & (REF(A4, 1) == 1), -1, 0)); A4Sig.Name = "A4Sig";
            FormulaData A5Sig = IF((A5 == 1) & (REF(A5, 1) == 0), 1, IF((A5 == 0) & (REF(A5, 1) == 1), -1, 0)); A5Sig.Name = "A5Sig";
            FormulaData A6Sig = IF((A6 == 1) & (REF(A6, 1) == 0), 1, IF((A6 == 0) & (REF(A6, 1) == 1), -1, 0)); A6Sig.Name = "A6Sig";
            FormulaData A7Sig = IF((A7 == 1) & (REF(A7, 1) == 0), 1, IF((A7 == 0) & (REF(A7, 1) == 1), -1, 0)); A7Sig.Name = "A7Sig";
            FormulaData A8Sig = IF((A8 == 1) & (REF(A8, 1) == 0), 1, IF((A8 == 0) & (REF(A8, 1) == 1), -1, 0)); A8Sig.Name = "A8Sig";
            FormulaData A9Sig = IF((A9 == 1) & (REF(A9, 1) == 0), 1, IF((A9 == 0) & (REF(A9, 1) == 1), -1, 0)); A9Sig.Name = "A9Sig";
            FormulaData A10Sig = IF((A10 == 1) & (REF(A10, 1) == 0), 1, IF((A10 == 0) & (REF(A10, 1) == 1), -1, 0)); A10Sig.Name = "A10Sig";
            FormulaData A11Sig = IF((A11 == 1) & (REF(A11, 1) == 0), 1, IF((A11 == 0) & (REF(A11, 1) == 1), -1, 0)); A11Sig.Name = "A11Sig";
            FormulaData A12Sig = IF((A12 == 1) & (REF(A12, 1) == 0), 1, IF((A12 == 0) & (REF(A12, 1) == 1), -1, 0)); A12Sig.Name = "A12Sig";
            FormulaData A13Sig = IF((A13 == 1) & (REF(A13, 1) == 0), 1, IF((A13 == 0) & (REF(A13, 1) == 1), -1, 0)); A13Sig.Name = "A13Sig";
            FormulaData A14Sig = IF((A14 == 1) & (REF(A14, 1) == 0), 1, IF((A14 == 0) & (REF(A14, 1) == 1), -1, 0)); A14Sig.Name = "A14Sig";
            FormulaData A15Sig = IF((A15 == 1) & (REF(A15, 1) == 0), 1, IF((A15 == 0) & (REF(A15, 1) == 1), -1, 0)); A15Sig.Name = "A15Sig";
            FormulaData A16Sig = IF((A16 == 1) & (REF(A16, 1) == 0), 1, IF((A16 == 0) & (REF(A16, 1) == 1), -1, 0)); A16Sig.Name = "A16Sig";
            FormulaData A17Sig = IF((A17 == 1) & (REF(A17, 1) == 0), 1, IF((A17 == 0) & (REF(A17, 1) == 1), -1, 0)); A17Sig.Name = "A17Sig";
            FormulaData A18Sig = IF((A18 == 1) & (REF(A18, 1) == 0), 1, IF((A18 == 0) & (REF(A18, 1) == 1), -1, 0)); A18Sig.Name = "A18Sig";
            FormulaData A19Sig = IF((A19 == 1) & (REF(A19, 1) == 0), 1, IF((A19 == 0) & (REF(A19, 1) == 1), -1, 0)); A19Sig.Name = "A19Sig";
            FormulaData A20Sig = IF((A20 == 1) & (REF(A20, 1) == 0), 1, IF((A20 == 0) & (REF(A20, 1) == 1), -1, 0)); A20Sig.Name = "A20Sig";

            // Copies of each flag shifted back one and two bars. With the current flag, they
            // expose the state of the last three bars as separate output series.
            FormulaData R1A1 = REF(A1, 1);              R1A1.Name  = "R1A1";
            FormulaData R2A1 = REF(A1, 2);              R2A1.Name  = "R2A1";
            FormulaData R1A2 = REF(A2, 1);              R1A2.Name  = "R1A2";
            FormulaData R2A2 = REF(A2, 2);              R2A2.Name  = "R2A2";
            FormulaData R1A3 = REF(A3, 1);              R1A3.Name  = "R1A3";
            FormulaData R2A3 = REF(A3, 2);              R2A3.Name  = "R2A3";
            FormulaData R1A4 = REF(A4, 1);              R1A4.Name  = "R1A4";
            FormulaData R2A4 = REF(A4, 2);              R2A4.Name  = "R2A4";
            FormulaData R1A5 = REF(A5, 1);              R1A5.Name  = "R1A5";
            FormulaData R2A5 = REF(A5, 2);              R2A5.Name  = "R2A5";
            FormulaData R1A6 = REF(A6, 1);              R1A6.Name  = "R1A6";
            FormulaData R2A6 = REF(A6, 2);              R2A6.Name  = "R2A6";
            FormulaData R1A7 = REF(A7, 1);              R1A7.Name  = "R1A7";
            FormulaData R2A7 = REF(A7, 2);              R2A7.Name  = "R2A7";
            FormulaData R1A8 = REF(A8, 1);              R1A8.Name  = "R1A8";
            FormulaData R2A8 = REF(A8, 2);              R2A8.Name  = "R2A8";
            FormulaData R1A9 = REF(A9, 1);              R1A9.Name  = "R1A9";
            FormulaData R2A9 = REF(A9, 2);              R2A9.Name  = "R2A9";
            FormulaData R1A10 = REF(A10, 1);            R1A10.Name = "R1A10";
            FormulaData R2A10 = REF(A10, 2);            R2A10.Name = "R2A10";
            FormulaData R1A11 = REF(A11, 1);            R1A11.Name = "R1A11";
            FormulaData R2A11 = REF(A11, 2);            R2A11.Name = "R2A11";
            FormulaData R1A12 = REF(A12, 1);            R1A12.Name = "R1A12";
            FormulaData R2A12 = REF(A12, 2);            R2A12.Name = "R2A12";
            FormulaData R1A13 = REF(A13, 1);            R1A13.Name = "R1A13";
            FormulaData R2A13 = REF(A13, 2);            R2A13.Name = "R2A13";
            FormulaData R1A14 = REF(A14, 1);            R1A14.Name = "R1A14";
            FormulaData R2A14 = REF(A14, 2);            R2A14.Name = "R2A14";
            FormulaData R1A15 = REF(A15, 1);            R1A15.Name = "R1A15";
            FormulaData R2A15 = REF(A15, 2);            R2A15.Name = "R2A15";
            FormulaData R1A16 = REF(A16, 1);            R1A16.Name = "R1A16";
            FormulaData R2A16 = REF(A16, 2);            R2A16.Name = "R2A16";
            FormulaData R1A17 = REF(A17, 1);            R1A17.Name = "R1A17";
            FormulaData R2A17 = REF(A17, 2);            R2A17.Name = "R2A17";
            FormulaData R1A18 = REF(A18, 1);            R1A18.Name = "R1A18";
            FormulaData R2A18 = REF(A18, 2);            R2A18.Name = "R2A18";
            FormulaData R1A19 = REF(A19, 1);            R1A19.Name = "R1A19";
            FormulaData R2A19 = REF(A19, 2);            R2A19.Name = "R2A19";
            FormulaData R1A20 = REF(A20, 1);            R1A20.Name = "R1A20";
            // Last lagged pair. There are forty lag series in total: two per flag, for all twenty
            // flags.
            FormulaData R2A20 = REF(A20, 2);            R2A20.Name = "R2A20";

            // Output order is 20 flags, Total, TotalA, 20 signals, then the 40 lag series in R1/R2
            // pairs per flag, 82 series in all. Anything that reads these by position depends on
            // this order. Inserting or reordering a series shifts every later index.
            return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 
                }, "");
        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// Description text reported for this formula; it is an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
