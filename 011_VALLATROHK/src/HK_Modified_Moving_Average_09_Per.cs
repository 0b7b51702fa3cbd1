/*
 * Plots one line, y2: a 9-bar SMA of the close plus a weighted slope term over the last nine
 * closes, which pulls the line toward recent prices.
 */
using System;
using System.ComponentModel;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Modified_Moving_Average_09_Per : FormulaBase
    {

        public HK_Modified_Moving_Average_09_Per()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = C;
            A.Name = "A";

            FormulaData TN = SMA(A , 9);
            TN.Name = "TN";

            // The weights run from 4 down to -4 and sum to zero, so flat closes give s1 = 0 and y2
            // = TN. On closes rising by 1 per bar, s1 = 60 and 6 * 60 / 90 adds 4, which is the
            // distance from the newest close back to the middle of a 9-bar window.
            FormulaData s1 = 4 * C + 3 * REF(C , 1) + 2 * REF(C , 2) + 1 * REF(C , 3) + 0 * REF(C , 4) + -1 * REF(C , 5) + -2 * REF(C , 6) + -3 * REF(C , 7) + -4 * REF(C , 8);
            s1.Name = "s1";

            FormulaData y2 = TN + 6 * s1 / 90;
            y2.Name = "y2";
            y2.SetAttrs("Width2,ColorBlue");

            return new FormulaPackage(new FormulaData[] { y2 }, "");
        }

        public override String LongName
        {
            get
            {
                return "MA";
            }
        }

        public override String Description
        {
            get
            {
                return "";
            }
        }
    }
}
