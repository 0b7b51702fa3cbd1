/*
 * Builds twenty pairs of RWI_H and RWI_L series over consecutive windows, (2,3) and then (3,6)
 * through (57,60) in steps of three, and reduces each pair to a per-bar 0/1 flag that is 1 when
 * the high-side value is at or above the low-side value. Run first binds the data provider and
 * then derives everything in one pass. The flags feed a scaled total and its 5-bar moving average,
 * per-flag transition signals, and one- and two-bar lagged copies of each flag. Only these derived
 * series go into the returned package; the RWI series themselves are intermediate.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the "HK" category; the constructor does no setup, so all state
    /// comes from the provider passed to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_RWI_3_Thru_60 : FormulaBase
    {
        public HK_Oracle_Bands_20_RWI_3_Thru_60()
        {
            
        }

        /// <summary>
        /// Builds every series against the given provider and returns 82 series in a fixed order.
        /// Later groups are built from earlier ones, so the order of the steps below is required:
        /// RWI pairs, then flags, then the total and its moving average, then signals and lags.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, so that the RWI_H, RWI_L, IF, MA and REF calls
            // below all work from this call's provider.
            DataProvider = DP;

            // The first pair uses (2,3). Every later pair moves both arguments up by three: (3,6),
            // (6,9), and so on to (57,60), giving twenty pairs. Each H series is colored blue and
            // each L series red, but neither is placed in the returned package.
            FormulaData RWIH1 = RWI_H(2, 3);
			RWIH1.Name = "RWIH1";
            RWIH1.SetAttrs("colorblue");

            FormulaData RWIL1 = RWI_L(2, 3);
			RWIL1.Name = "RWIL1";
            RWIL1.SetAttrs("colorred");

            // Each pair's first argument equals the previous pair's second argument, so adjacent
            // windows share one boundary value. Changing one pair's numbers without the next
            // breaks that chain.
            FormulaData RWIH2 = RWI_H(3, 6);
			RWIH2.Name = "RWIH2";
            RWIH2.SetAttrs("colorblue");

            FormulaData RWIL2 = RWI_L(3, 6);
			RWIL2.Name = "RWIL2";
            RWIL2.SetAttrs("colorred");

            FormulaData RWIH3 = RWI_H(6, 9);
			RWIH3.Name = "RWIH3";
            RWIH3.SetAttrs("colorblue");

            FormulaData RWIL3 = RWI_L(6, 9);
			RWIL3.Name = "RWIL3";
            RWIL3.SetAttrs("colorred");

            FormulaData RWIH4 = RWI_H(9, 12);
			RWIH4.Name = "RWIH4";
            RWIH4.SetAttrs("colorblue");

            FormulaData RWIL4 = RWI_L(9, 12);
			RWIL4.Name = "RWIL4";
            RWIL4.SetAttrs("colorred");

            FormulaData RWIH5 = RWI_H(12, 15);
			RWIH5.Name = "RWIH5";
            RWIH5.SetAttrs("colorblue");

            FormulaData RWIL5 = RWI_L(12, 15);
			RWIL5.Name = "RWIL5";
            RWIL5.SetAttrs("colorred");

            FormulaData RWIH6 = RWI_H(15, 18);
			RWIH6.Name = "RWIH6";
            RWIH6.SetAttrs("colorblue");

            FormulaData RWIL6 = RWI_L(15, 18);
			RWIL6.Name = "RWIL6";
            RWIL6.SetAttrs("colorred");

            FormulaData RWIH7 = RWI_H(18, 21);
			RWIH7.Name = "RWIH7";
            RWIH7.SetAttrs("colorblue");

            FormulaData RWIL7 = RWI_L(18, 21);
			RWIL7.Name = "RWIL7";
            RWIL7.SetAttrs("colorred");

            FormulaData RWIH8 = RWI_H(21, 24);
			RWIH8.Name = "RWIH8";
            RWIH8.SetAttrs("colorblue");

            FormulaData RWIL8 = RWI_L(21, 24);
			RWIL8.Name = "RWIL8";
            RWIL8.SetAttrs("colorred");

            FormulaData RWIH9 = RWI_H(24, 27);
			RWIH9.Name = "RWIH9";
            RWIH9.SetAttrs("colorblue");

            FormulaData RWIL9 = RWI_L(24, 27);
			RWIL9.Name = "RWIL9";
            RWIL9.SetAttrs("colorred");

            FormulaData RWIH10 = RWI_H(27, 30);
			RWIH10.Name = "RWIH10";
            RWIH10.SetAttrs("colorblue");

            FormulaData RWIL10 = RWI_L(27, 30);
			RWIL10.Name = "RWIL10";
            RWIL10.SetAttrs("colorred");

            FormulaData RWIH11 = RWI_H(30, 33);
			RWIH11.Name = "RWIH11";
            RWIH11.SetAttrs("colorblue");

            FormulaData RWIL11 = RWI_L(30, 33);
			RWIL11.Name = "RWIL11";
            RWIL11.SetAttrs("colorred");

            FormulaData RWIH12 = RWI_H(33, 36);
			RWIH12.Name = "RWIH12";
            RWIH12.SetAttrs("colorblue");

            FormulaData RWIL12 = RWI_L(33, 36);
			RWIL12.Name = "RWIL12";
            RWIL12.SetAttrs("colorred");

            FormulaData RWIH13 = RWI_H(36, 39);
			RWIH13.Name = "RWIH13";
            RWIH13.SetAttrs("colorblue");

            FormulaData RWIL13 = RWI_L(36, 39);
			RWIL13.Name = "RWIL13";
            RWIL13.SetAttrs("colorred");

            FormulaData RWIH14 = RWI_H(39, 42);
			RWIH14.Name = "RWIH14";
            RWIH14.SetAttrs("colorblue");

            FormulaData RWIL14 = RWI_L(39, 42);
			RWIL14.Name = "RWIL14";
            RWIL14.SetAttrs("colorred");

            FormulaData RWIH15 = RWI_H(42, 45);
			RWIH15.Name = "RWIH15";
            RWIH15.SetAttrs("colorblue");

            FormulaData RWIL15 = RWI_L(42, 45);
			RWIL15.Name = "RWIL15";
            RWIL15.SetAttrs("colorred");

            FormulaData RWIH16 = RWI_H(45, 48);
			RWIH16.Name = "RWIH16";
            RWIH16.SetAttrs("colorblue");

            FormulaData RWIL16 = RWI_L(45, 48);
			RWIL16.Name = "RWIL16";
            RWIL16.SetAttrs("colorred");

            FormulaData RWIH17 = RWI_H(48, 51);
			RWIH17.Name = "RWIH17";
            RWIH17.SetAttrs("colorblue");

            FormulaData RWIL17 = RWI_L(48, 51);
			RWIL17.Name = "RWIL17";
            RWIL17.SetAttrs("colorred");

            FormulaData RWIH18 = RWI_H(51, 54);
			RWIH18.Name = "RWIH18";
            RWIH18.SetAttrs("colorblue");

            FormulaData RWIL18 = RWI_L(51, 54);
			RWIL18.Name = "RWIL18";
            RWIL18.SetAttrs("colorred");

            FormulaData RWIH19 = RWI_H(54, 57);
			RWIH19.Name = "RWIH19";
            RWIH19.SetAttrs("colorblue");

            FormulaData RWIL19 = RWI_L(54, 57);
			RWIL19.Name = "RWIL19";
            RWIL19.SetAttrs("colorred");

            FormulaData RWIH20 = RWI_H(57, 60);
			RWIH20.Name = "RWIH20";
            RWIH20.SetAttrs("colorblue");

            // The last pair, (57,60), is the upper bound of the range; adding pairs means adding a
            // flag, a signal and lags for each, and extending the Total sum.
            FormulaData RWIL20 = RWI_L(57, 60);
			RWIL20.Name = "RWIL20";
            RWIL20.SetAttrs("colorred");

            // A tie counts as 1 because the test is >=. For example, H 1.2 and L 0.8 gives 1, H
            // 0.8 and L 0.8 gives 1, and H 0.7 and L 0.8 gives 0. Each An flag pairs only with
            // RWIHn and RWILn of the same index.
            FormulaData A1 = IF(RWIH1 >= RWIL1, 1, 0);
			A1.Name = "A1";

            FormulaData A2 = IF(RWIH2 >= RWIL2, 1, 0);
			A2.Name = "A2";

            FormulaData A3 = IF(RWIH3 >= RWIL3, 1, 0);
			A3.Name = "A3";

            FormulaData A4 = IF(RWIH4 >= RWIL4, 1, 0);
			A4.Name = "A4";

            FormulaData A5 = IF(RWIH5 >= RWIL5, 1, 0);
			A5.Name = "A5";

            FormulaData A6 = IF(RWIH6 >= RWIL6, 1, 0);
			A6.Name = "A6";

            FormulaData A7 = IF(RWIH7 >= RWIL7, 1, 0);
			A7.Name = "A7";

            FormulaData A8 = IF(RWIH8 >= RWIL8, 1, 0);
			A8.Name = "A8";

            FormulaData A9 = IF(RWIH9 >= RWIL9, 1, 0);
			A9.Name = "A9";

            FormulaData A10 = IF(RWIH10 >= RWIL10, 1, 0);
			A10.Name = "A10";

            FormulaData A11 = IF(RWIH11 >= RWIL11, 1, 0);
			A11.Name = "A11";

            FormulaData A12 = IF(RWIH12 >= RWIL12, 1, 0);
			A12.Name = "A12";

            FormulaData A13 = IF(RWIH13 >= RWIL13, 1, 0);
			A13.Name = "A13";

            FormulaData A14 = IF(RWIH14 >= RWIL14, 1, 0);
			A14.Name = "A14";

            FormulaData A15 = IF(RWIH15 >= RWIL15, 1, 0);
			A15.Name = "A15";

            FormulaData A16 = IF(RWIH16 >= RWIL16, 1, 0);
			A16.Name = "A16";

            FormulaData A17 = IF(RWIH17 >= RWIL17, 1, 0);
			A17.Name = "A17";

            FormulaData A18 = IF(RWIH18 >= RWIL18, 1, 0);
			A18.Name = "A18";

            FormulaData A19 = IF(RWIH19 >= RWIL19, 1, 0);
			A19.Name = "A19";

            FormulaData A20 = IF(RWIH20 >= RWIL20, 1, 0);
			A20.Name = "A20";

            // The sum of twenty 0/1 flags lies between 0 and 20, and multiplying by 5 maps it onto
            // 0 to 100. For example, 13 flags at 1 gives 13 × 5 = 65. The factor of 5 only fits
            // exactly twenty terms; with a different count the top value would no longer be 100.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
			Total.Name = "Total";
            // Drawn as a width-2 black line; the moving average below uses the same width in red,
            // so the two can be told apart on one pane.
            Total.SetAttrs("Width2,ColorBlack");

            // Smooths Total over 5 bars, so it moves more slowly than Total and stays within the
            // same 0 to 100 range.
            FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Compares the flag with its value one bar earlier: 0 then 1 gives +1, 1 then 0 gives
            // -1, and an unchanged flag gives 0. For example, flags 0, 1, 1, 0 on four bars give 0
            // on the first bar's change check where the flag stays put, then +1, 0, -1. The inner
            // IF is only reached when the first condition fails.
            FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0));
			A1Sig.Name = "A1Sig";

            // Each An Sig below repeats the A1Sig rule on its own flag; the two cases can't both
            // hold on one bar, so the result is always exactly one of +1, -1 or 0.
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

            // This is the last signal; it must stay matched to A20, as the return list places the
            // signals in flag order.
            FormulaData A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0));
			A20Sig.Name = "A20Sig";

            // R1 holds each flag as it was one bar back and R2 as it was two bars back. For
            // example, flags 0, 1, 1 on three bars give R1 = 1 and R2 = 0 on the third bar. They
            // are returned as separate series rather than being recomputed from the flags.
            FormulaData R1A1 = REF(A1, 1);
			R1A1.Name = "R1A1";

            // The lags are built per flag in R1, R2 order, which is the same order they take in
            // the returned package.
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

            // This is the last lagged series; the return list must name every R1An and R2An from
            // here up in this same interleaved order.
            FormulaData R2A20 = REF(A20, 2);
			R2A20.Name = "R2A20";

			// Package order is twenty flags, Total, TotalA, twenty signals, then forty lags
			// interleaved as R1An, R2An for each flag: 20 + 2 + 20 + 40 = 82 series. The RWI pairs
			// are not included. Anything that reads these series by position depends on this
			// order, so new series should be appended at the end rather than inserted.
			return new FormulaPackage(new []{ A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
        }
        /// <summary>
        /// The display name is the literal "Template" rather than the class name, and the
        /// description is empty.
        /// </summary>
        public override string LongName => "Template";
        public override string Description => "";
    }
}
