/*
 * Computes a breadth score from twenty exponential moving averages of the close, with periods 3
 * through 60 in steps of 3. Run builds each EMA and takes its ROR with parameter 2. It then
 * reduces each ROR to a 0/1 flag that is 1 when the value is zero or above. The flags are summed
 * and scaled into a Total between 0 and 100, and the Total is smoothed with a 5-bar MA. Each flag
 * also yields a +1/-1/0 change signal and copies shifted back one and two bars. Only the flags,
 * totals, signals and shifted copies are returned; the EMA and SLOPE series serve only as inputs
 * to them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the indicator under the LANDERA category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")] 
    public class HK_Oracle_Bands_20_MINOZO_Slope_3_Thru_60_Template : FormulaBase
    {
        public HK_Oracle_Bands_20_MINOZO_Slope_3_Thru_60_Template()
        {
        }

        /// <summary>
        /// Builds every series from the supplied provider on each call and returns them as one
        /// package; nothing is kept in fields between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) 
        {
            // This assignment comes before any series is built, because C and the functions below
            // are evaluated against the working provider.
            DataProvider = DP; // Set this data provider as the working data provider

            // This is the first of twenty EMA/ROR pairs. Pair n uses an EMA period of 3n, so the
            // periods run 3, 6, 9 … 60, while the ROR parameter stays at 2 for every pair. Each
            // series is given a Name equal to its variable name.
            FormulaData EMA1 = EMA(C, 3); EMA1.Name = "EMA1"; 
            FormulaData SLOPE1 = ROR(EMA1, 2); SLOPE1.Name = "SLOPE1"; 
            FormulaData EMA2 = EMA(C, 6); EMA2.Name = "EMA2"; 
            FormulaData SLOPE2 = ROR(EMA2, 2); SLOPE2.Name = "SLOPE2"; 
            FormulaData EMA3 = EMA(C, 9); EMA3.Name = "EMA3"; 
            FormulaData SLOPE3 = ROR(EMA3, 2); SLOPE3.Name = "SLOPE3"; 
            FormulaData EMA4 = EMA(C, 12); EMA4.Name = "EMA4"; 
            FormulaData SLOPE4 = ROR(EMA4, 2); SLOPE4.Name = "SLOPE4"; 
            FormulaData EMA5 = EMA(C, 15); EMA5.Name = "EMA5"; 
            FormulaData SLOPE5 = ROR(EMA5, 2); SLOPE5.Name = "SLOPE5"; 
            FormulaData EMA6 = EMA(C, 18); EMA6.Name = "EMA6"; 
            FormulaData SLOPE6 = ROR(EMA6, 2); SLOPE6.Name = "SLOPE6"; 
            FormulaData EMA7 = EMA(C, 21); EMA7.Name = "EMA7"; 
            FormulaData SLOPE7 = ROR(EMA7, 2); SLOPE7.Name = "SLOPE7"; 
            FormulaData EMA8 = EMA(C, 24); EMA8.Name = "EMA8"; 
            FormulaData SLOPE8 = ROR(EMA8, 2); SLOPE8.Name = "SLOPE8"; 
            FormulaData EMA9 = EMA(C, 27); EMA9.Name = "EMA9"; 
            FormulaData SLOPE9 = ROR(EMA9, 2); SLOPE9.Name = "SLOPE9"; 
            // Pair 10 sits at period 30, the midpoint of the 3 to 60 range.
            FormulaData EMA10 = EMA(C, 30); EMA10.Name = "EMA10"; 
            FormulaData SLOPE10 = ROR(EMA10, 2); SLOPE10.Name = "SLOPE10"; 
            FormulaData EMA11 = EMA(C, 33); EMA11.Name = "EMA11"; 
            FormulaData SLOPE11 = ROR(EMA11, 2); SLOPE11.Name = "SLOPE11"; 
            FormulaData EMA12 = EMA(C, 36); EMA12.Name = "EMA12"; 
            FormulaData SLOPE12 = ROR(EMA12, 2); SLOPE12.Name = "SLOPE12"; 
            FormulaData EMA13 = EMA(C, 39); EMA13.Name = "EMA13"; 
            FormulaData SLOPE13 = ROR(EMA13, 2); SLOPE13.Name = "SLOPE13"; 
            FormulaData EMA14 = EMA(C, 42); EMA14.Name = "EMA14"; 
            FormulaData SLOPE14 = ROR(EMA14, 2); SLOPE14.Name = "SLOPE14"; 
            FormulaData EMA15 = EMA(C, 45); EMA15.Name = "EMA15"; 
            FormulaData SLOPE15 = ROR(EMA15, 2); SLOPE15.Name = "SLOPE15"; 
            FormulaData EMA16 = EMA(C, 48); EMA16.Name = "EMA16"; 
            FormulaData SLOPE16 = ROR(EMA16, 2); SLOPE16.Name = "SLOPE16"; 
            FormulaData EMA17 = EMA(C, 51); EMA17.Name = "EMA17"; 
            FormulaData SLOPE17 = ROR(EMA17, 2); SLOPE17.Name = "SLOPE17"; 
            FormulaData EMA18 = EMA(C, 54); EMA18.Name = "EMA18"; 
            FormulaData SLOPE18 = ROR(EMA18, 2); SLOPE18.Name = "SLOPE18"; 
            FormulaData EMA19 = EMA(C, 57); EMA19.Name = "EMA19"; 
            FormulaData SLOPE19 = ROR(EMA19, 2); SLOPE19.Name = "SLOPE19"; 
            // This is the last and slowest pair, at period 60, which is 3 × 20.
            FormulaData EMA20 = EMA(C, 60); EMA20.Name = "EMA20"; 
            FormulaData SLOPE20 = ROR(EMA20, 2); SLOPE20.Name = "SLOPE20"; 
            // The flag is 1 when the slope is zero or above, so a flat ROR of exactly 0 counts the
            // same as a rising one. For example, a SLOPE1 of -0.2 gives 0, while a SLOPE1 of 0 or
            // 0.5 gives 1. The same rule repeats for all twenty slopes.
            FormulaData A1 = IF(SLOPE1 >= 0, 1, 0); A1.Name = "A1"; 
            FormulaData A2 = IF(SLOPE2 >= 0, 1, 0); A2.Name = "A2"; 
            FormulaData A3 = IF(SLOPE3 >= 0, 1, 0); A3.Name = "A3"; 
            FormulaData A4 = IF(SLOPE4 >= 0, 1, 0); A4.Name = "A4"; 
            FormulaData A5 = IF(SLOPE5 >= 0, 1, 0); A5.Name = "A5"; 
            FormulaData A6 = IF(SLOPE6 >= 0, 1, 0); A6.Name = "A6"; 
            FormulaData A7 = IF(SLOPE7 >= 0, 1, 0); A7.Name = "A7"; 
            FormulaData A8 = IF(SLOPE8 >= 0, 1, 0); A8.Name = "A8"; 
            FormulaData A9 = IF(SLOPE9 >= 0, 1, 0); A9.Name = "A9"; 
            FormulaData A10 = IF(SLOPE10 >= 0, 1, 0); A10.Name = "A10"; 
            FormulaData A11 = IF(SLOPE11 >= 0, 1, 0); A11.Name = "A11"; 
            FormulaData A12 = IF(SLOPE12 >= 0, 1, 0); A12.Name = "A12"; 
            FormulaData A13 = IF(SLOPE13 >= 0, 1, 0); A13.Name = "A13"; 
            FormulaData A14 = IF(SLOPE14 >= 0, 1, 0); A14.Name = "A14"; 
            FormulaData A15 = IF(SLOPE15 >= 0, 1, 0); A15.Name = "A15"; 
            FormulaData A16 = IF(SLOPE16 >= 0, 1, 0); A16.Name = "A16"; 
            FormulaData A17 = IF(SLOPE17 >= 0, 1, 0); A17.Name = "A17"; 
            FormulaData A18 = IF(SLOPE18 >= 0, 1, 0); A18.Name = "A18"; 
            FormulaData A19 = IF(SLOPE19 >= 0, 1, 0); A19.Name = "A19"; 
            // After this line every flag An is a 0/1 series, so the sums and comparisons below
            // rely on values being exactly 0 or 1.
            FormulaData A20 = IF(SLOPE20 >= 0, 1, 0); A20.Name = "A20"; 
            // The twenty flags can sum to at most 20, and multiplying by 5 maps that count onto 0
            // to 100. For example, if 13 of the 20 slopes are non-negative on a bar, Total is 13 ×
            // 5 = 65. The attribute string draws the line two units wide in black.
            FormulaData Total = ((A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20) * 5); Total.Name = "Total";  Total.SetAttrs("Width2,ColorBlack");
            // This is a 5-bar moving average of Total, drawn two units wide in red. For example,
            // Totals of 60, 65, 70, 75 and 80 over the last five bars give 350 / 5 = 70.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";  TotalA.SetAttrs("Width2,ColorRed");
            // This compares each flag with its own value one bar earlier. Both parts of each &
            // must hold, so 0 → 1 gives +1 and 1 → 0 gives -1. An unchanged flag, either 1 → 1 or
            // 0 → 0, gives 0. The other nineteen signals follow the same rule on their own flags.
            FormulaData A1Sig = IF(A1 == 1 & REF(A1,1) == 0, 1,IF(A1 == 0 & REF(A1,1) == 1, -1,0)); A1Sig.Name = "A1Sig"; 
            FormulaData A2Sig = IF(A2 == 1 & REF(A2,1) == 0, 1,IF(A2 == 0 & REF(A2,1) == 1, -1,0)); A2Sig.Name = "A2Sig"; 
            FormulaData A3Sig = IF(A3 == 1 & REF(A3,1) == 0, 1,IF(A3 == 0 & REF(A3,1) == 1, -1,0)); A3Sig.Name = "A3Sig"; 
            FormulaData A4Sig = IF(A4 == 1 & REF(A4,1) == 0, 1,IF(A4 == 0 & REF(A4,1) == 1, -1,0)); A4Sig.Name = "A4Sig"; 
            FormulaData A5Sig = IF(A5 == 1 & REF(A5,1) == 0, 1,IF(A5 == 0 & REF(A5,1) == 1, -1,0)); A5Sig.Name = "A5Sig"; 
            FormulaData A6Sig = IF(A6 == 1 & REF(A6,1) == 0, 1,IF(A6 == 0 & REF(A6,1) == 1, -1,0)); A6Sig.Name = "A6Sig"; 
            FormulaData A7Sig = IF(A7 == 1 & REF(A7,1) == 0, 1,IF(A7 == 0 & REF(A7,1) == 1, -1,0)); A7Sig.Name = "A7Sig"; 
            FormulaData A8Sig = IF(A8 == 1 & REF(A8,1) == 0, 1,IF(A8 == 0 & REF(A8,1) == 1, -1,0)); A8Sig.Name = "A8Sig"; 
            FormulaData A9Sig = IF(A9 == 1 & REF(A9,1) == 0, 1,IF(A9 == 0 & REF(A9,1) == 1, -1,0)); A9Sig.Name = "A9Sig"; 
            FormulaData A10Sig = IF(A10 == 1 & REF(A10,1) == 0, 1,IF(A10 == 0 & REF(A10,1) == 1, -1,0)); A10Sig.Name = "A10Sig"; 
            FormulaData A11Sig = IF(A11 == 1 & REF(A11,1) == 0, 1,IF(A11 == 0 & REF(A11,1) == 1, -1,0)); A11Sig.Name = "A11Sig"; 
            FormulaData A12Sig = IF(A12 == 1 & REF(A12,1) == 0, 1,IF(A12 == 0 & REF(A12,1) == 1, -1,0)); A12Sig.Name = "A12Sig"; 
            FormulaData A13Sig = IF(A13 == 1 & REF(A13,1) == 0, 1,IF(A13 == 0 & REF(A13,1) == 1, -1,0)); A13Sig.Name = "A13Sig"; 
            FormulaData A14Sig = IF(A14 == 1 & REF(A14,1) == 0, 1,IF(A14 == 0 & REF(A14,1) == 1, -1,0)); A14Sig.Name = "A14Sig"; 
            FormulaData A15Sig = IF(A15 == 1 & REF(A15,1) == 0, 1,IF(A15 == 0 & REF(A15,1) == 1, -1,0)); A15Sig.Name = "A15Sig"; 
            FormulaData A16Sig = IF(A16 == 1 & REF(A16,1) == 0, 1,IF(A16 == 0 & REF(A16,1) == 1, -1,0)); A16Sig.Name = "A16Sig"; 
            FormulaData A17Sig = IF(A17 == 1 & REF(A17,1) == 0, 1,IF(A17 == 0 & REF(A17,1) == 1, -1,0)); A17Sig.Name = "A17Sig"; 
            FormulaData A18Sig = IF(A18 == 1 & REF(A18,1) == 0, 1,IF(A18 == 0 & REF(A18,1) == 1, -1,0)); A18Sig.Name = "A18Sig"; 
            FormulaData A19Sig = IF(A19 == 1 & REF(A19,1) == 0, 1,IF(A19 == 0 & REF(A19,1) == 1, -1,0)); A19Sig.Name = "A19Sig"; 
            // Because the flags are strictly 0 or 1, the two tests cover both possible changes,
            // and every other bar falls through to 0.
            FormulaData A20Sig = IF(A20 == 1 & REF(A20,1) == 0, 1,IF(A20 == 0 & REF(A20,1) == 1, -1,0)); A20Sig.Name = "A20Sig"; 
            // Each flag gets two shifted copies: R1An is its value one bar back and R2An is its
            // value two bars back. Together with An itself, these expose the flag's last three
            // bars as separate output series.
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
            // This is the last of the 40 shifted copies, two for each of the 20 flags.
            FormulaData R2A20 = REF(A20, 2); R2A20.Name = "R2A20"; 

            // The package holds 82 series in a fixed order: the twenty flags, then Total and
            // TotalA, then the twenty signals, then the forty shifted copies, ordered by flag with
            // the one-bar copy before the two-bar copy. The EMA and SLOPE series are left out of
            // the package.
            return new FormulaPackage(new FormulaData[]
            {
                A1,
                A2,
                A3,
                A4,
                A5,
                A6,
                A7,
                A8,
                A9,
                A10,
                A11,
                A12,
                A13,
                A14,
                A15,
                A16,
                A17,
                A18,
                A19,
                A20,
                Total,
                TotalA,
                A1Sig,
                A2Sig,
                A3Sig,
                A4Sig,
                A5Sig,
                A6Sig,
                A7Sig,
                A8Sig,
                A9Sig,
                A10Sig,
                A11Sig,
                A12Sig,
                A13Sig,
                A14Sig,
                A15Sig,
                A16Sig,
                A17Sig,
                A18Sig,
                A19Sig,
                A20Sig,
                R1A1,
                R2A1,
                R1A2,
                R2A2,
                R1A3,
                R2A3,
                R1A4,
                R2A4,
                R1A5,
                R2A5,
                R1A6,
                R2A6,
                R1A7,
                R2A7,
                R1A8,
                R2A8,
                R1A9,
                R2A9,
                R1A10,
                R2A10,
                R1A11,
                R2A11,
                R1A12,
                R2A12,
                R1A13,
                R2A13,
                R1A14,
                R2A14,
                R1A15,
                R2A15,
                R1A16,
                R2A16,
                R1A17,
                R2A17,
                R1A18,
                R2A18,
                R1A19,
                R2A19,
                R1A20,
                R2A20,
            }
            , "");
        }

        /// <summary>
        /// The display name is the fixed string "Template", and the description is empty.
        /// </summary>
        public override string LongName { get { return "Template"; } }
        public override string Description { get { return ""; } }
    }
}
