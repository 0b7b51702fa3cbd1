/*
 * Builds a stack of trend flags from one volume-weighted momentum series A and returns them with
 * summary and transition series. A is smoothed by twenty exponential moving averages of length 3,
 * 6, … up to 60, and each flag A1–A20 is 1 where its average is at or above zero and 0 otherwise.
 * The flags are summed and scaled into Total, and Total is averaged over three bars into TotalA.
 * Each flag also yields a signal series that marks the bar where it switches, plus copies of
 * itself shifted one and two bars back. Every series is named and packed, in a fixed order, into
 * the FormulaPackage that Run returns.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{    
	///<summary>
	///Scripting.FormulaBase to do Template
    /// Translation info:
    /// CLOSE --> C
    /// OPEN --> O
    /// HIGH --> H
    /// LOW --> L
    /// VOLUME --> V
	///</summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_20_Weltara_3_Thru_60_Template : FormulaBase
    {
        /// <summary>
        /// Takes no settings; all of the work happens in Run, which can be called again with
        /// another data provider.
        /// </summary>
        public HK_Oracle_Bands_20_Weltara_3_Thru_60_Template() : base() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned on the base class before any series is built, so that the H, L, C and V
            // series used below are read in the context of the provider passed in.
            DataProvider = DP;
			
            // A is the close-to-close change divided by the two-bar high-low range, weighted by
            // the average volume of the two bars. For example, a change of 2 over a range of 4
            // with volumes 100 and 300 gives 2 / 4 * 400 / 2 = 100. If the two-bar high equals the
            // low, the divisor is zero and A is 0.
            FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / (FormulaData) 2); //A
            // Each series gets a Name equal to its variable name, which is the label it carries
            // inside the returned package.
            A.Name = "A";
            // A1 uses the shortest smoothing, three bars. Because the test is >= rather than >, an
            // average of exactly 0 counts as up. For example, EMA(A, 3) of 0 gives 1, while −0.5
            // gives 0.
            FormulaData A1 = IF(EMA(A, 3) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A1.Name = "A1";
            // The flags below repeat the same test, and the EMA length rises by 3 each time, so
            // flag Ak uses length 3k. A2 uses 6, A10 uses 30 and A20 uses 60. Longer lengths react
            // more slowly to a change in the sign of A.
            FormulaData A2 = IF(EMA(A, 6) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A2.Name = "A2";
            FormulaData A3 = IF(EMA(A, 9) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A3.Name = "A3";
            FormulaData A4 = IF(EMA(A, 12) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A4.Name = "A4";
            FormulaData A5 = IF(EMA(A, 15) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A5.Name = "A5";
            FormulaData A6 = IF(EMA(A, 18) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A6.Name = "A6";
            FormulaData A7 = IF(EMA(A, 21) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A7.Name = "A7";
            FormulaData A8 = IF(EMA(A, 24) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A8.Name = "A8";
            FormulaData A9 = IF(EMA(A, 27) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A9.Name = "A9";
            FormulaData A10 = IF(EMA(A, 30) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A10.Name = "A10";
            FormulaData A11 = IF(EMA(A, 33) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A11.Name = "A11";
            FormulaData A12 = IF(EMA(A, 36) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A12.Name = "A12";
            FormulaData A13 = IF(EMA(A, 39) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A13.Name = "A13";
            FormulaData A14 = IF(EMA(A, 42) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A14.Name = "A14";
            FormulaData A15 = IF(EMA(A, 45) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A15.Name = "A15";
            FormulaData A16 = IF(EMA(A, 48) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A16.Name = "A16";
            FormulaData A17 = IF(EMA(A, 51) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A17.Name = "A17";
            FormulaData A18 = IF(EMA(A, 54) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A18.Name = "A18";
            FormulaData A19 = IF(EMA(A, 57) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A19.Name = "A19";
            FormulaData A20 = IF(EMA(A, 60) >= (FormulaData) 0, (FormulaData) 1, (FormulaData) 0);
            A20.Name = "A20";
            // Each flag is 0 or 1, so the sum of the twenty runs from 0 to 20 and Total runs from
            // 0 to 50 in steps of 2.5. For example, 14 flags at 1 give 14 * 2.5 = 35. Adding or
            // removing a flag changes this range unless the 2.5 factor is changed with it.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * (FormulaData) 2.5; //Total
            Total.Name = "Total";
            // Only Total and TotalA are given display attributes; every other series is returned
            // without any.
            Total.SetAttrs("Width2,ColorBlack");
            // A three-bar simple average of Total. For example, totals of 30, 35 and 40 on
            // consecutive bars give 35 on the third bar.
            FormulaData TotalA = MA(Total, 3); //TotalA
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Compares A1 with its value one bar earlier. A rise from 0 to 1 gives 1, a fall from
            // 1 to 0 gives −1, and an unchanged flag gives 0. The signal is therefore nonzero only
            // on the bar where the switch happens.
            FormulaData A1Sig = IF( (A1 == (FormulaData) 1) & (REF(A1, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A1 == (FormulaData) 0) & (REF(A1, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A1Sig
            A1Sig.Name = "A1Sig";
            // A2Sig through A20Sig repeat the A1Sig test, each on its own flag, so each one marks
            // the switches of a single smoothing length.
            FormulaData A2Sig = IF( (A2 == (FormulaData) 1) & (REF(A2, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A2 == (FormulaData) 0) & (REF(A2, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A2Sig
            A2Sig.Name = "A2Sig";
            FormulaData A3Sig = IF( (A3 == (FormulaData) 1) & (REF(A3, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A3 == (FormulaData) 0) & (REF(A3, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A3Sig
            A3Sig.Name = "A3Sig";
            FormulaData A4Sig = IF( (A4 == (FormulaData) 1) & (REF(A4, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A4 == (FormulaData) 0) & (REF(A4, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A4Sig
            A4Sig.Name = "A4Sig";
            FormulaData A5Sig = IF( (A5 == (FormulaData) 1) & (REF(A5, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A5 == (FormulaData) 0) & (REF(A5, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A5Sig
            A5Sig.Name = "A5Sig";
            FormulaData A6Sig = IF( (A6 == (FormulaData) 1) & (REF(A6, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A6 == (FormulaData) 0) & (REF(A6, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A6Sig
            A6Sig.Name = "A6Sig";
            FormulaData A7Sig = IF( (A7 == (FormulaData) 1) & (REF(A7, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A7 == (FormulaData) 0) & (REF(A7, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A7Sig
            A7Sig.Name = "A7Sig";
            FormulaData A8Sig = IF( (A8 == (FormulaData) 1) & (REF(A8, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A8 == (FormulaData) 0) & (REF(A8, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A8Sig
            A8Sig.Name = "A8Sig";
            FormulaData A9Sig = IF( (A9 == (FormulaData) 1) & (REF(A9, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A9 == (FormulaData) 0) & (REF(A9, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A9Sig
            A9Sig.Name = "A9Sig";
            FormulaData A10Sig = IF( (A10 == (FormulaData) 1) & (REF(A10, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A10 == (FormulaData) 0) & (REF(A10, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A10Sig
            A10Sig.Name = "A10Sig";
            FormulaData A11Sig = IF( (A11 == (FormulaData) 1) & (REF(A11, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A11 == (FormulaData) 0) & (REF(A11, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A11Sig
            A11Sig.Name = "A11Sig";
            FormulaData A12Sig = IF( (A12 == (FormulaData) 1) & (REF(A12, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A12 == (FormulaData) 0) & (REF(A12, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A12Sig
            A12Sig.Name = "A12Sig";
            FormulaData A13Sig = IF( (A13 == (FormulaData) 1) & (REF(A13, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A13 == (FormulaData) 0) & (REF(A13, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A13Sig
            A13Sig.Name = "A13Sig";
            FormulaData A14Sig = IF( (A14 == (FormulaData) 1) & (REF(A14, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A14 == (FormulaData) 0) & (REF(A14, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A14Sig
            A14Sig.Name = "A14Sig";
            FormulaData A15Sig = IF( (A15 == (FormulaData) 1) & (REF(A15, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A15 == (FormulaData) 0) & (REF(A15, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A15Sig
            A15Sig.Name = "A15Sig";
            FormulaData A16Sig = IF( (A16 == (FormulaData) 1) & (REF(A16, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A16 == (FormulaData) 0) & (REF(A16, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A16Sig
            A16Sig.Name = "A16Sig";
            FormulaData A17Sig = IF( (A17 == (FormulaData) 1) & (REF(A17, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A17 == (FormulaData) 0) & (REF(A17, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A17Sig
            A17Sig.Name = "A17Sig";
            FormulaData A18Sig = IF( (A18 == (FormulaData) 1) & (REF(A18, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A18 == (FormulaData) 0) & (REF(A18, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A18Sig
            A18Sig.Name = "A18Sig";
            FormulaData A19Sig = IF( (A19 == (FormulaData) 1) & (REF(A19, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A19 == (FormulaData) 0) & (REF(A19, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A19Sig
            A19Sig.Name = "A19Sig";
            FormulaData A20Sig = IF( (A20 == (FormulaData) 1) & (REF(A20, 1) == (FormulaData) 0), (FormulaData) 1,IF( (A20 == (FormulaData) 0) & (REF(A20, 1) == (FormulaData) 1), (FormulaData) (-1), (FormulaData) 0)); //A20Sig
            A20Sig.Name = "A20Sig";
            // R1 holds the flag one bar back and R2 holds it two bars back. Together with the flag
            // itself they give a three-bar history for each length. For example, values of 0, 1
            // and 1 at R2, R1 and the current bar show a flag that turned up one bar ago and
            // stayed up.
            FormulaData R1A1 = REF(A1, 1); //R1A1
            R1A1.Name = "R1A1";
            // Shifting by two bars means the first two bars have no earlier value to copy.
            FormulaData R2A1 = REF(A1, 2); //R2A1
            R2A1.Name = "R2A1";
            FormulaData R1A2 = REF(A2, 1); //R1A2
            R1A2.Name = "R1A2";
            FormulaData R2A2 = REF(A2, 2); //R2A2
            R2A2.Name = "R2A2";
            FormulaData R1A3 = REF(A3, 1); //R1A3
            R1A3.Name = "R1A3";
            FormulaData R2A3 = REF(A3, 2); //R2A3
            R2A3.Name = "R2A3";
            FormulaData R1A4 = REF(A4, 1); //R1A4
            R1A4.Name = "R1A4";
            FormulaData R2A4 = REF(A4, 2); //R2A4
            R2A4.Name = "R2A4";
            FormulaData R1A5 = REF(A5, 1); //R1A5
            R1A5.Name = "R1A5";
            FormulaData R2A5 = REF(A5, 2); //R2A5
            R2A5.Name = "R2A5";
            FormulaData R1A6 = REF(A6, 1); //R1A6
            R1A6.Name = "R1A6";
            FormulaData R2A6 = REF(A6, 2); //R2A6
            R2A6.Name = "R2A6";
            FormulaData R1A7 = REF(A7, 1); //R1A7
            R1A7.Name = "R1A7";
            FormulaData R2A7 = REF(A7, 2); //R2A7
            R2A7.Name = "R2A7";
            FormulaData R1A8 = REF(A8, 1); //R1A8
            R1A8.Name = "R1A8";
            FormulaData R2A8 = REF(A8, 2); //R2A8
            R2A8.Name = "R2A8";
            FormulaData R1A9 = REF(A9, 1); //R1A9
            R1A9.Name = "R1A9";
            FormulaData R2A9 = REF(A9, 2); //R2A9
            R2A9.Name = "R2A9";
            FormulaData R1A10 = REF(A10, 1); //R1A10
            R1A10.Name = "R1A10";
            FormulaData R2A10 = REF(A10, 2); //R2A10
            R2A10.Name = "R2A10";
            FormulaData R1A11 = REF(A11, 1); //R1A11
            R1A11.Name = "R1A11";
            FormulaData R2A11 = REF(A11, 2); //R2A11
            R2A11.Name = "R2A11";
            FormulaData R1A12 = REF(A12, 1); //R1A12
            R1A12.Name = "R1A12";
            FormulaData R2A12 = REF(A12, 2); //R2A12
            R2A12.Name = "R2A12";
            FormulaData R1A13 = REF(A13, 1); //R1A13
            R1A13.Name = "R1A13";
            FormulaData R2A13 = REF(A13, 2); //R2A13
            R2A13.Name = "R2A13";
            FormulaData R1A14 = REF(A14, 1); //R1A14
            R1A14.Name = "R1A14";
            FormulaData R2A14 = REF(A14, 2); //R2A14
            R2A14.Name = "R2A14";
            FormulaData R1A15 = REF(A15, 1); //R1A15
            R1A15.Name = "R1A15";
            FormulaData R2A15 = REF(A15, 2); //R2A15
            R2A15.Name = "R2A15";
            FormulaData R1A16 = REF(A16, 1); //R1A16
            R1A16.Name = "R1A16";
            FormulaData R2A16 = REF(A16, 2); //R2A16
            R2A16.Name = "R2A16";
            FormulaData R1A17 = REF(A17, 1); //R1A17
            R1A17.Name = "R1A17";
            FormulaData R2A17 = REF(A17, 2); //R2A17
            R2A17.Name = "R2A17";
            FormulaData R1A18 = REF(A18, 1); //R1A18
            R1A18.Name = "R1A18";
            FormulaData R2A18 = REF(A18, 2); //R2A18
            R2A18.Name = "R2A18";
            FormulaData R1A19 = REF(A19, 1); //R1A19
            R1A19.Name = "R1A19";
            FormulaData R2A19 = REF(A19, 2); //R2A19
            R2A19.Name = "R2A19";
            FormulaData R1A20 = REF(A20, 1); //R1A20
            R1A20.Name = "R1A20";
            FormulaData R2A20 = REF(A20, 2); //R2A20
            R2A20.Name = "R2A20";
            // The package holds 82 series in this order: the twenty flags, Total, TotalA, the
            // twenty signals, then the forty shifted copies, with R1 before R2 for each flag. A
            // itself is not included. Each series' position follows from this array, so inserting
            // or reordering an entry moves every series after it. Anything that reads the package
            // by position has to change to match.
            return new FormulaPackage(new FormulaData[]{A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20}, "");
        }
        /// <summary>
        /// The name shown for the formula is "Template", and the Description below is empty.
        /// </summary>
        public override string LongName { get { return "Template"; } }
        public override string Description { get { return ""; } }
    }
}
