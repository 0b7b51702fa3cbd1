/*
 * Builds the 10-bar counterpart of the 9-bar line: a 10-bar SMA of the close plus a weighted slope
 * term, returned as the only series.
 */
using System;
using System.ComponentModel;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Modified_Moving_Average_10_Per : FormulaBase
    {

        public HK_Modified_Moving_Average_10_Per()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = C;
            A.Name = "A";

            FormulaData TN = SMA(A , 10);
            TN.Name = "TN";

            // The weights 4, 3, 2, 1, 0, 0, -1, -2, -3, -4 sum to zero, so flat closes leave y2 at
            // TN. On closes rising by 1 per bar, s1 = 70 and 6 * 70 / 110 adds about 3.82, while
            // the middle of a 10-bar window sits 4.5 bars back.
            FormulaData s1 = 4 * A + 3 * REF(A , 1) + 2 * REF(A , 2) + 1 * REF(A , 3) + 0 * REF(A , 4) + 0 * REF(A , 5) + -1 * REF(A , 6) + -2 * REF(A , 7) + -3 * REF(A , 8) + -4 * REF(A , 9);
            s1.Name = "s1";

            FormulaData y2 = TN + 6 * s1 / 110;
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
