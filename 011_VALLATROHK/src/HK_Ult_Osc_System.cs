/*
 * Turns the Ultimate Oscillator, computed with windows 7, 14 and 28 and obtained through FML, into
 * a single +1/−1/0 column. The column shows whether the oscillator last rose or last fell.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Ult_Osc_System : FormulaBase
    {



        public HK_Ult_Osc_System() 
        { }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = FML(DP, "ULT(7,14,28)[0]"); A.Name = "A";
            FormulaData A1 = (A > REF(A, 1)); A1.Name = "A1";
            FormulaData A2 = (A < REF(A, 1)); A2.Name = "A2";
            // A rise 2 bars ago with a fall 5 bars ago gives 1, the reverse gives −1, and equal
            // counts give 0.
            FormulaData D = IF((BARSSINCE(A1) < BARSSINCE(A2)), 1, (IF((BARSSINCE(A1) > BARSSINCE(A2)), -1, 0))); D.Name = "D"; D.SetAttrs("Colorstick");

            return new FormulaPackage(new FormulaData[] { D }, "");
    }

        public override string LongName { get { return "System"; } }

        public override string Description { get { return ""; } }
    }
}
