/*
 * Four chart formulas share one pipeline, each rebuilt in full inside its own Run. Ten series are
 * fetched through FML from formula strings whose first argument steps through ten lengths. Each
 * series is tested against 0.5, and the ten test results are summed and multiplied by 10 into
 * Total. Total is passed to MA with 3 to give TotalA, and a single crossing series named Event is
 * returned. The classes differ only in the crossing rule, and the last class also uses lengths 8
 * to 80 instead of 7 to 70.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Nothing is shared between the four classes, so a change to the lengths, the threshold or the
    /// scaling must be repeated in every class to keep them consistent.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_B_7_Thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Pct_B_7_Thru_70_LANDANIX() { }
        /// <summary>
        /// Builds the series in dependency order: raw values, threshold tests, Total, TotalA, then
        /// the crossing. Only DFE is placed in the returned array.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any series is built, while the same DP
            // is also passed directly to each FML call.
            DataProvider = DP;
            // Lengths run 7, 14, ... 70 in steps of 7, and the second argument stays 2. The string
            // arguments decide which series is fetched, so renaming B1..B10 alone changes nothing.
            FormulaData B1 = FML(DP, "HK.HK_PctB(7,2)[B]"); B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(14,2)[B]"); B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(21,2)[B]"); B3.Name = "B3";
            FormulaData B4 = FML(DP, "HK.HK_PctB(28,2)[B]"); B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(35,2)[B]"); B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(42,2)[B]"); B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(49,2)[B]"); B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(56,2)[B]"); B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(63,2)[B]"); B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(70,2)[B]"); B10.Name = "B10";
            // The test is inclusive, so a B value of exactly 0.5 passes. The A suffix runs 5 to 50
            // while the B index runs 1 to 10, which pairs A5 with B1 and A50 with B10.
            FormulaData A5 = IF(B1 >= 0.5, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(B2 >= 0.5, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(B3 >= 0.5, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(B4 >= 0.5, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(B5 >= 0.5, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(B6 >= 0.5, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(B7 >= 0.5, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(B8 >= 0.5, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(B9 >= 0.5, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(B10 >= 0.5, 1, 0); A50.Name = "A50";
            // If each flag is 0 or 1, multiplying by 10 scales the count of passing tests to a 0
            // to 100 range in steps of 10. For example, seven of ten passing gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the reference line for the crossing test in this class and in the class
            // that tests crossing below TotalA.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event marks where Total crosses above TotalA. The series name Event matches the text
            // LongName returns.
            FormulaData DFE = CROSSABOVE(Total, TotalA); DFE.Name = "Event"; DFE.SetAttrs("Width2,ColorGreen");
            // All four classes pass an empty string as the second FormulaPackage argument.
            return new FormulaPackage(new FormulaData[] { DFE }, "");
        }
        public override string LongName
        {
            // All four classes return this same text, so they are told apart only by class name.
            get { return "Event"; }
        }
        public override string Description
        {
            // Left empty in every class.
            get { return ""; }
        }
    }
    /// <summary>
    /// This class builds the same chain as the class above. Only the final step differs: Total is
    /// tested for crossing below the fixed level 50 rather than against TotalA.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_B_7_Thru_70_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_B_7_Thru_70_XB50() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // These are the same 7 to 70 lengths as the first class, so the two classes fetch
            // identical inputs.
            FormulaData B1 = FML(DP, "HK.HK_PctB(7,2)[B]"); B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(14,2)[B]"); B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(21,2)[B]"); B3.Name = "B3";
            FormulaData B4 = FML(DP, "HK.HK_PctB(28,2)[B]"); B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(35,2)[B]"); B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(42,2)[B]"); B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(49,2)[B]"); B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(56,2)[B]"); B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(63,2)[B]"); B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(70,2)[B]"); B10.Name = "B10";
            FormulaData A5 = IF(B1 >= 0.5, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(B2 >= 0.5, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(B3 >= 0.5, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(B4 >= 0.5, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(B5 >= 0.5, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(B6 >= 0.5, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(B7 >= 0.5, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(B8 >= 0.5, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(B9 >= 0.5, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(B10 >= 0.5, 1, 0); A50.Name = "A50";
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Total moves in steps of 10, so the level 50 corresponds to five of ten tests
            // passing.
            FormulaData DFE = CROSSBELOW(Total, 50); DFE.Name = "Event"; DFE.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { DFE }, "");
        }
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    /// <summary>
    /// Same lengths and TotalA reference as the first class, with the direction reversed: the event
    /// is Total crossing below TotalA.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_B_7_Thru_70_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Pct_B_7_Thru_70_XBS() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // These are the same 7 to 70 lengths used by the two classes above.
            FormulaData B1 = FML(DP, "HK.HK_PctB(7,2)[B]"); B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(14,2)[B]"); B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(21,2)[B]"); B3.Name = "B3";
            FormulaData B4 = FML(DP, "HK.HK_PctB(28,2)[B]"); B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(35,2)[B]"); B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(42,2)[B]"); B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(49,2)[B]"); B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(56,2)[B]"); B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(63,2)[B]"); B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(70,2)[B]"); B10.Name = "B10";
            FormulaData A5 = IF(B1 >= 0.5, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(B2 >= 0.5, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(B3 >= 0.5, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(B4 >= 0.5, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(B5 >= 0.5, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(B6 >= 0.5, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(B7 >= 0.5, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(B8 >= 0.5, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(B9 >= 0.5, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(B10 >= 0.5, 1, 0); A50.Name = "A50";
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // This is the only line that differs from the first class, apart from the red
            // attribute in place of green.
            FormulaData DFE = CROSSBELOW(Total, TotalA); DFE.Name = "Event"; DFE.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { DFE }, "");
        }
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
    /// <summary>
    /// Uses lengths 8 to 80 in steps of 8 and tests Total crossing above the fixed level 50. It is
    /// the upward counterpart of the second class, but with different lengths.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_B_8_Thru_80_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_B_8_Thru_80_XA50() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Lengths are 8, 16, ... 80, and the second argument stays 2. The pairing of B index
            // with A suffix is unchanged from the other classes.
            FormulaData B1 = FML(DP, "HK.HK_PctB(8,2)[B]"); B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(16,2)[B]"); B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(24,2)[B]"); B3.Name = "B3";
            FormulaData B4 = FML(DP, "HK.HK_PctB(32,2)[B]"); B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(40,2)[B]"); B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(48,2)[B]"); B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(56,2)[B]"); B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(64,2)[B]"); B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(72,2)[B]"); B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(80,2)[B]"); B10.Name = "B10";
            // The 0.5 threshold and its inclusive comparison are the same as in the other three
            // classes.
            FormulaData A5 = IF(B1 >= 0.5, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(B2 >= 0.5, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(B3 >= 0.5, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(B4 >= 0.5, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(B5 >= 0.5, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(B6 >= 0.5, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(B7 >= 0.5, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(B8 >= 0.5, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(B9 >= 0.5, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(B10 >= 0.5, 1, 0); A50.Name = "A50";
            // Scaling is unchanged, so with ten flags of 0 or 1 the level 50 used below again
            // means five passing tests.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Green here, as in the first class, while both crossing-below classes use red.
            FormulaData DFE = CROSSABOVE(Total, 50); DFE.Name = "Event"; DFE.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new FormulaData[] { DFE }, "");
        }
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
