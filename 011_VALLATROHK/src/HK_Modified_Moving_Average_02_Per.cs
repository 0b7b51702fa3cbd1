/*
 * Plots y2, which is SMA(C, 2) plus a slope term built from weighted recent closes. It has the
 * same shape as the 3, 4 and 6 period variants.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Modified_Moving_Average_02_Per : FormulaBase
    {
        public HK_Modified_Moving_Average_02_Per()
        {

        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData A = C;
            A.Name = "A";
            FormulaData TN = SMA(A, 2);
            TN.Name = "TN";
            // Both weights are zero here, so on bars where both closes exist S1 is 0 and y2
            // matches TN.
            FormulaData S1 = (0 * A) + (0 * REF(A, 1));
            S1.Name = "s1";
            // The divisor 6 is 2 times 3, the period times one more. The divisors 12, 20 and 42 in
            // the longer variants follow the same rule.
            FormulaData Y2 = TN + (6 * S1) / (6);
            Y2.Name = "y2";
            Y2.SetAttrs("Width2,ColorBlue");



            return new FormulaPackage(new FormulaData[] { Y2 });
        }

        public override string LongName
        {
            get
            {
                return "MA";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

    }


}
