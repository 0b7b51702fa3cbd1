/*
 * Draws four shifted weighted averages of (H + L) / 2 as coloured lines and shades the gap between
 * each neighbouring pair. The WMA periods 21, 13, 8 and 5 are paired with REF shifts of 13, 8, 5
 * and 3 bars. Six FILLRGN calls cover the three adjacent pairs, one call for each direction of the
 * comparison, so each gap gets one of two brushes depending on which line lies above.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Chaos_Balance_Lines_Profitunity_Modified_Painted : FormulaBase
    {
        public HK_Chaos_Balance_Lines_Profitunity_Modified_Painted()
        {
                    }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData cbl1 = REF(WMA((H + L) / 2, 21), 13); cbl1.Name = "ChaosBlackBL"; cbl1.SetAttrs("Width2,ColorBlack");
            FormulaData cbl2 = REF(WMA((H + L) / 2, 13), 8); cbl2.Name = "ChaosBlueBL"; cbl2.SetAttrs("Width2,ColorBlue");
            FormulaData cbl3 = REF(WMA((H + L) / 2, 8), 5); cbl3.Name = "ChaosRedBL"; cbl3.SetAttrs("Width2,ColorRed");
            FormulaData cbl4 = REF(WMA((H + L) / 2, 5), 3); cbl4.Name = "ChaosGreenBL"; cbl4.SetAttrs("Width2,ColorGreen");
            // Green against red: the two calls use opposite strict comparisons, so bars where the
            // lines are equal match neither call and stay unfilled.
            FormulaData f1 = FILLRGN(cbl4 > cbl3, cbl4, cbl3); f1.SetAttrs("Brush#3000FF00");
            FormulaData f2 = FILLRGN(cbl4 < cbl3, cbl4, cbl3); f2.SetAttrs("Brush#50008000");
            FormulaData f3 = FILLRGN(cbl3 > cbl2, cbl3, cbl2); f3.SetAttrs("Brush#30FA8072");
            FormulaData f4 = FILLRGN(cbl3 < cbl2, cbl3, cbl2); f4.SetAttrs("Brush#50FF0000");
            FormulaData f5 = FILLRGN(cbl2 > cbl1, cbl2, cbl1); f5.SetAttrs("Brush#2000FFFF");
            FormulaData f6 = FILLRGN(cbl2 < cbl1, cbl2, cbl1); f6.SetAttrs("Brush#504169E1");

            return new FormulaPackage(new FormulaData[] { cbl1, cbl2, cbl3, cbl4, f1, f2, f3, f4, f5, f6 }, "");

        }

        public override string LongName
        {
            get
            { return "CBL";}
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
