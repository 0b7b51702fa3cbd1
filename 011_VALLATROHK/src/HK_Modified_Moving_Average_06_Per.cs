/*
 * Plots y2, which is SMA(C, 6) plus a slope term weighted toward the newest and oldest closes of
 * the six-bar window.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Modified_Moving_Average_06_Per : FormulaBase
    {
        public HK_Modified_Moving_Average_06_Per()
        {
 
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData A = C;
            A.Name = "A";
            FormulaData TN = SMA(A, 6);
            TN.Name = "TN";
            // The weights run 2, 1, 0, 0, -1, -2 from the newest close to the oldest.
            FormulaData S1 = (2 * A) + (1 * REF(A, 1)) + (0 * REF(A, 2)) + (0 * REF(A, 3)) + (-1 * REF(A, 4)) + (-2 * REF(A, 5));
            S1.Name = "s1";
            // Closes 10 to 15, oldest first, give S1 = 30 + 14 - 11 - 20 = 13. Then 6 * 13 / 42
            // adds about 1.86 to TN.
            FormulaData Y2 = TN + (6 * S1) / (42);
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
