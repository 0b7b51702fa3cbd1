using System;
using System.ComponentModel;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Running total of each bar's close-minus-open as a share of its range, from the first bar
    /// onward.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_North_Price_Action_Line : FormulaBase
    {
        public HK_North_Price_Action_Line()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // SUM without a period accumulates over all bars; a bar with H == L adds zero.
            // Example: O=10, C=11, H=12, L=9 adds 1/3.
            FormulaData B = SUM(IF(H > L, (C - O) / (H - L), 0));
            B.Name = "B";
            B.SetAttrs("Width2,ColorBlack");

            return new FormulaPackage(new FormulaData[] { B }, "");
        }

        public override String LongName
        {
            get
            {
                return "OSC";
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
