/*
 * Formula listed under the HK user category whose Run sets the data provider and returns two named
 * series, in this order: A, MA of CLOSE with 20 minus MA of CLOSE with 252, and Z, built from the
 * literal 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class AH_Test_Momentum : FormulaBase
    {
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData a = MA(CLOSE, 20)-MA(CLOSE,252); a.Name = "A";
            FormulaData z = 0; z.Name = "Z";
            return new FormulaPackage(new FormulaData[] {a,z },"");
        }

        public override string LongName { get => ""; }
        public override string Description { get => ""; }
    }
}
