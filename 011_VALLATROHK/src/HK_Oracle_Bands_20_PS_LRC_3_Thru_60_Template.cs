/*
 * Builds twenty pairs of opposite tests of LRC(C, n) against MA(C, n), for n from 3 to 60 in steps
 * of 3, and returns per-period 0/1 states with their shifted copies, change signals and a scaled
 * sum. Run is the only entry point. It stores the provider, then builds the series in stages: the
 * comparisons D and E first, then the state A from them, then the REF copies and the Sig series
 * from A, and last Total and TotalA. Each stage reads only series built earlier in Run, and the
 * class keeps no state between calls.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute places the formula under "HK". The class declares no fields, so every
    /// intermediate series is a local of Run and is rebuilt on each call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_PS_LRC_3_Thru_60_Template : FormulaBase
    {
        /// <summary>
        /// Nothing is prepared at construction; all work happens inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_PS_LRC_3_Thru_60_Template()
        {
        }

        public override string LongName => "Template";

        public override string Description => "";

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored in the inherited DataProvider before the first LRC or MA
            // call. Any inherited helper that reads DataProvider therefore sees this run's data
            // and not the data of an earlier call.
            DataProvider = DP;

            // For each period n, D holds where LRC(C, n) is above MA(C, n) and E holds where it is
            // below. Both tests are strict, so on a bar where the two are equal, neither D nor E
            // holds. Each Name matches its variable and labels the series.
            FormulaData D1 = LRC(C, 3) > MA(C, 3);
            D1.Name = "D1";
            FormulaData E1 = LRC(C, 3) < MA(C, 3);
            E1.Name = "E1";
            FormulaData D2 = LRC(C, 6) > MA(C, 6);
            D2.Name = "D2";
            FormulaData E2 = LRC(C, 6) < MA(C, 6);
            E2.Name = "E2";
            FormulaData D3 = LRC(C, 9) > MA(C, 9);
            D3.Name = "D3";
            FormulaData E3 = LRC(C, 9) < MA(C, 9);
            E3.Name = "E3";
            FormulaData D4 = LRC(C, 12) > MA(C, 12);
            D4.Name = "D4";
            FormulaData E4 = LRC(C, 12) < MA(C, 12);
            E4.Name = "E4";
            FormulaData D5 = LRC(C, 15) > MA(C, 15);
            D5.Name = "D5";
            FormulaData E5 = LRC(C, 15) < MA(C, 15);
            E5.Name = "E5";
            FormulaData D6 = LRC(C, 18) > MA(C, 18);
            D6.Name = "D6";
            FormulaData E6 = LRC(C, 18) < MA(C, 18);
            E6.Name = "E6";
            FormulaData D7 = LRC(C, 21) > MA(C, 21);
            D7.Name = "D7";
            FormulaData E7 = LRC(C, 21) < MA(C, 21);
            E7.Name = "E7";
            FormulaData D8 = LRC(C, 24) > MA(C, 24);
            D8.Name = "D8";
            FormulaData E8 = LRC(C, 24) < MA(C, 24);
            E8.Name = "E8";
            FormulaData D9 = LRC(C, 27) > MA(C, 27);
            D9.Name = "D9";
            FormulaData E9 = LRC(C, 27) < MA(C, 27);
            E9.Name = "E9";
            FormulaData D10 = LRC(C, 30) > MA(C, 30);
            D10.Name = "D10";
            FormulaData E10 = LRC(C, 30) < MA(C, 30);
            E10.Name = "E10";
            FormulaData D11 = LRC(C, 33) > MA(C, 33);
            D11.Name = "D11";
            FormulaData E11 = LRC(C, 33) < MA(C, 33);
            E11.Name = "E11";
            FormulaData D12 = LRC(C, 36) > MA(C, 36);
            D12.Name = "D12";
            FormulaData E12 = LRC(C, 36) < MA(C, 36);
            E12.Name = "E12";
            FormulaData D13 = LRC(C, 39) > MA(C, 39);
            D13.Name = "D13";
            FormulaData E13 = LRC(C, 39) < MA(C, 39);
            E13.Name = "E13";
            FormulaData D14 = LRC(C, 42) > MA(C, 42);
            D14.Name = "D14";
            FormulaData E14 = LRC(C, 42) < MA(C, 42);
            E14.Name = "E14";
            FormulaData D15 = LRC(C, 45) > MA(C, 45);
            D15.Name = "D15";
            FormulaData E15 = LRC(C, 45) < MA(C, 45);
            E15.Name = "E15";
            FormulaData D16 = LRC(C, 48) > MA(C, 48);
            D16.Name = "D16";
            FormulaData E16 = LRC(C, 48) < MA(C, 48);
            E16.Name = "E16";
            FormulaData D17 = LRC(C, 51) > MA(C, 51);
            D17.Name = "D17";
            FormulaData E17 = LRC(C, 51) < MA(C, 51);
            E17.Name = "E17";
            FormulaData D18 = LRC(C, 54) > MA(C, 54);
            D18.Name = "D18";
            FormulaData E18 = LRC(C, 54) < MA(C, 54);
            E18.Name = "E18";
            FormulaData D19 = LRC(C, 57) > MA(C, 57);
            D19.Name = "D19";
            FormulaData E19 = LRC(C, 57) < MA(C, 57);
            E19.Name = "E19";
            // The last pair uses period 60, giving twenty periods in all: 3, 6, 9 and so on up to
            // 60. The period count feeds the range of Total further down.
            FormulaData D20 = LRC(C, 60) > MA(C, 60);
            D20.Name = "D20";
            FormulaData E20 = LRC(C, 60) < MA(C, 60);
            E20.Name = "E20";

            // A is 1 when BARSSINCE(D) is smaller than BARSSINCE(E) and 0 otherwise, so A only
            // ever holds 0 or 1. For example, BARSSINCE(D1) = 2 with BARSSINCE(E1) = 5 gives A1 =
            // 1, and the reverse gives A1 = 0. A tie between the two counts falls to 0, not 1.
            FormulaData A1 = IF(BARSSINCE(D1) < BARSSINCE(E1), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(BARSSINCE(D2) < BARSSINCE(E2), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(BARSSINCE(D3) < BARSSINCE(E3), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(BARSSINCE(D4) < BARSSINCE(E4), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(BARSSINCE(D5) < BARSSINCE(E5), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(BARSSINCE(D6) < BARSSINCE(E6), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(BARSSINCE(D7) < BARSSINCE(E7), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(BARSSINCE(D8) < BARSSINCE(E8), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(BARSSINCE(D9) < BARSSINCE(E9), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(BARSSINCE(D10) < BARSSINCE(E10), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(BARSSINCE(D11) < BARSSINCE(E11), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(BARSSINCE(D12) < BARSSINCE(E12), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(BARSSINCE(D13) < BARSSINCE(E13), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(BARSSINCE(D14) < BARSSINCE(E14), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(BARSSINCE(D15) < BARSSINCE(E15), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(BARSSINCE(D16) < BARSSINCE(E16), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(BARSSINCE(D17) < BARSSINCE(E17), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(BARSSINCE(D18) < BARSSINCE(E18), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(BARSSINCE(D19) < BARSSINCE(E19), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(BARSSINCE(D20) < BARSSINCE(E20), 1, 0);
            A20.Name = "A20";

            // Each A gets two REF copies at offsets 1 and 2, named R1 and R2 with the A index
            // appended. These copies go to the output next to A and are not read by any later step
            // in Run.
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

            // Sig compares A with its value one bar back. It is 1 when A went from 0 to 1, -1 when
            // it went from 1 to 0, and 0 while A keeps its value. Because A only holds 0 or 1,
            // these three cases cover every pair. For example, A = 0, 1, 1, 0 over four bars gives
            // Sig = 1, 0, -1 on the last three bars. The REF(A, 1) written here is the same
            // expression as the matching R1 series.
            FormulaData A1Sig = IF((A1 == 1 & REF(A1, 1) == 0), 1, IF((A1 == 0 & REF(A1, 1) == 1), -1, 0));
            A1Sig.Name = "A1Sig";
            FormulaData A2Sig = IF((A2 == 1 & REF(A2, 1) == 0), 1, IF((A2 == 0 & REF(A2, 1) == 1), -1, 0));
            A2Sig.Name = "A2Sig";
            FormulaData A3Sig = IF((A3 == 1 & REF(A3, 1) == 0), 1, IF((A3 == 0 & REF(A3, 1) == 1), -1, 0));
            A3Sig.Name = "A3Sig";
            FormulaData A4Sig = IF((A4 == 1 & REF(A4, 1) == 0), 1, IF((A4 == 0 & REF(A4, 1) == 1), -1, 0));
            A4Sig.Name = "A4Sig";
            FormulaData A5Sig = IF((A5 == 1 & REF(A5, 1) == 0), 1, IF((A5 == 0 & REF(A5, 1) == 1), -1, 0));
            A5Sig.Name = "A5Sig";
            FormulaData A6Sig = IF((A6 == 1 & REF(A6, 1) == 0), 1, IF((A6 == 0 & REF(A6, 1) == 1), -1, 0));
            A6Sig.Name = "A6Sig";
            FormulaData A7Sig = IF((A7 == 1 & REF(A7, 1) == 0), 1, IF((A7 == 0 & REF(A7, 1) == 1), -1, 0));
            A7Sig.Name = "A7Sig";
            FormulaData A8Sig = IF((A8 == 1 & REF(A8, 1) == 0), 1, IF((A8 == 0 & REF(A8, 1) == 1), -1, 0));
            A8Sig.Name = "A8Sig";
            FormulaData A9Sig = IF((A9 == 1 & REF(A9, 1) == 0), 1, IF((A9 == 0 & REF(A9, 1) == 1), -1, 0));
            A9Sig.Name = "A9Sig";
            FormulaData A10Sig = IF((A10 == 1 & REF(A10, 1) == 0), 1, IF((A10 == 0 & REF(A10, 1) == 1), -1, 0));
            A10Sig.Name = "A10Sig";
            FormulaData A11Sig = IF((A11 == 1 & REF(A11, 1) == 0), 1, IF((A11 == 0 & REF(A11, 1) == 1), -1, 0));
            A11Sig.Name = "A11Sig";
            FormulaData A12Sig = IF((A12 == 1 & REF(A12, 1) == 0), 1, IF((A12 == 0 & REF(A12, 1) == 1), -1, 0));
            A12Sig.Name = "A12Sig";
            FormulaData A13Sig = IF((A13 == 1 & REF(A13, 1) == 0), 1, IF((A13 == 0 & REF(A13, 1) == 1), -1, 0));
            A13Sig.Name = "A13Sig";
            FormulaData A14Sig = IF((A14 == 1 & REF(A14, 1) == 0), 1, IF((A14 == 0 & REF(A14, 1) == 1), -1, 0));
            A14Sig.Name = "A14Sig";
            FormulaData A15Sig = IF((A15 == 1 & REF(A15, 1) == 0), 1, IF((A15 == 0 & REF(A15, 1) == 1), -1, 0));
            A15Sig.Name = "A15Sig";
            FormulaData A16Sig = IF((A16 == 1 & REF(A16, 1) == 0), 1, IF((A16 == 0 & REF(A16, 1) == 1), -1, 0));
            A16Sig.Name = "A16Sig";
            FormulaData A17Sig = IF((A17 == 1 & REF(A17, 1) == 0), 1, IF((A17 == 0 & REF(A17, 1) == 1), -1, 0));
            A17Sig.Name = "A17Sig";
            FormulaData A18Sig = IF((A18 == 1 & REF(A18, 1) == 0), 1, IF((A18 == 0 & REF(A18, 1) == 1), -1, 0));
            A18Sig.Name = "A18Sig";
            FormulaData A19Sig = IF((A19 == 1 & REF(A19, 1) == 0), 1, IF((A19 == 0 & REF(A19, 1) == 1), -1, 0));
            A19Sig.Name = "A19Sig";
            // A20Sig closes the signal stage. Each Sig reads only its own A, so the twenty signals
            // are independent of each other.
            FormulaData A20Sig = IF((A20 == 1 & REF(A20, 1) == 0), 1, IF((A20 == 0 & REF(A20, 1) == 1), -1, 0));
            A20Sig.Name = "A20Sig";

            // Total counts how many of the twenty A states are 1 and multiplies that count by 20.
            // It therefore runs from 0 to 400 in steps of 20: seven states at 1 give 140, and all
            // twenty give 400. Adding or removing a period changes the top value unless the
            // multiplier changes with it.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 20;
            Total.Name = "Total";
            // Total and TotalA are the only series given display attributes. The attribute text is
            // passed as one comma-separated string.
            Total.SetAttrs("width2,ColorBlack");

            // TotalA applies MA with period 3 to Total. It is the only step that reads Total, and
            // it is built after Total.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The package lists 84 series in a fixed order. First come the twenty A states, then
            // the forty REF copies paired per period (R1 before R2), then the twenty Sig series,
            // and last Total and TotalA. D and E are built but not listed, so they are not in the
            // output. Anything that reads the package by position depends on this order. The
            // second argument is an empty string.
            return new FormulaPackage(new[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, Total, TotalA }, "");
        }
    }
}
