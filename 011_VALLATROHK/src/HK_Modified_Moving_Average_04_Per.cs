/*
 * Plots y2, which is SMA(C, 4) shifted by a scaled change in close across the four-bar window.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Modified_Moving_Average_04_Per : FormulaBase
    {
        public HK_Modified_Moving_Average_04_Per()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {   DataProvider = DP;
            FormulaData A = C;
            A.Name = "A";
            FormulaData TN = SMA(A, 4);
            TN.Name = "TN";
            // Only the newest and oldest of the four closes carry weight, so S1 is the change over
            // three bars.
            FormulaData S1 = (1 * A) + (0 * REF(A, 1)) + (0 * REF(A, 2)) + (-1 * REF(A, 3));
            S1.Name = "s1";
            // 6/20 scales S1 by 0.3. Closes of 10, 11, 12 and 13 give S1 = 3, which adds 0.9 to
            // TN.
            FormulaData Y2 = TN + (6 * S1) / (20);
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
