/*
 * Plots an 8-period weighted average of (H + L) / 2 against the same average shifted 5 bars by
 * REF. The area between the two lines is shaded with one of two brushes, depending on which line
 * is higher.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Chaos_Balance_Lines_Red : FormulaBase
    {
        public HK_Chaos_Balance_Lines_Red()
        {
                    }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData cbl1 = WMA((H + L) / 2, 8); cbl1.Name = "A2"; cbl1.SetAttrs("Width2,ColorGreen");
            FormulaData cbl2 = REF(WMA((H + L) / 2, 8), 5); cbl2.Name = "RA2"; cbl2.SetAttrs("Width2,ColorRed");
            FormulaData f1 = FILLRGN(cbl1 > cbl2, cbl1, cbl2); f1.SetAttrs("Brush#70008000");
            // The falling case passes the shifted line first. Equal values match neither fill.
            FormulaData f2 = FILLRGN(cbl1 < cbl2, cbl2, cbl1); f2.SetAttrs("Brush#70800000");

            return new FormulaPackage(new FormulaData[] { cbl1, cbl2, f1, f2 }, "");

        }

        public override string LongName
        {
            get
            { return "CBL Lines";}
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
