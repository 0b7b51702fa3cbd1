/*
 * Plots y2, which is SMA(C, 3) shifted by a term proportional to the change in close over the last
 * two bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Modified_Moving_Average_03_Per : FormulaBase
    {
        public HK_Modified_Moving_Average_03_Per()
        {

        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData A = C;
            A.Name = "A";
            FormulaData TN = SMA(A, 3);
            TN.Name = "TN";
            // The weights 1, 0, -1 reduce S1 to the current close minus the close two bars back.
            FormulaData S1 = (1 * A) + (0 * REF(A, 1)) + (-1 * REF(A, 2));
            S1.Name = "s1";
            // 6/12 halves S1. Closes of 10, 11 and 12 give S1 = 2, which adds 1 to TN.
            FormulaData Y2 = TN + (6 * S1) / (12);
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
