/*
 * Builds the same construction as the four-line painted version but without the 21-period line.
 * Three shifted weighted averages of (H + L) / 2 are drawn, and the green–red and red–blue gaps
 * are shaded with a brush chosen by which line lies above.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Chaos_Balance_Lines_Profitunity_Painted : FormulaBase
    {
        public HK_Chaos_Balance_Lines_Profitunity_Painted()
        {
                    }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData cbl2 = REF(WMA((H + L) / 2, 13), 8); cbl2.Name = "ChaosBlueBL"; cbl2.SetAttrs("Width2,ColorBlue");
            FormulaData cbl3 = REF(WMA((H + L) / 2, 8), 5); cbl3.Name = "ChaosRedBL"; cbl3.SetAttrs("Width2,ColorRed");
            FormulaData cbl4 = REF(WMA((H + L) / 2, 5), 3); cbl4.Name = "ChaosGreenBL"; cbl4.SetAttrs("Width2,ColorGreen");
            // Each pair is tested with > and < separately, so equal values fall into neither
            // region.
            FormulaData f1 = FILLRGN(cbl4 > cbl3, cbl4, cbl3); f1.SetAttrs("Brush#3000FF00");
            FormulaData f2 = FILLRGN(cbl4 < cbl3, cbl4, cbl3); f2.SetAttrs("Brush#50008000");
            FormulaData f3 = FILLRGN(cbl3 > cbl2, cbl3, cbl2); f3.SetAttrs("Brush#30FA8072");
            FormulaData f4 = FILLRGN(cbl3 < cbl2, cbl3, cbl2); f4.SetAttrs("Brush#50FF0000");

            // The three lines come before the four fills in the package.
            return new FormulaPackage(new FormulaData[] { cbl2, cbl3, cbl4, f1, f2, f3, f4 }, "");

        }

        public override string LongName
        {
            get
            { return "CBL"; }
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
