/*
 * Returns a -1/0/1 state that follows whichever of two close conditions held more recently. One is
 * a close more than 2 ATR(10) above the 20-bar lowest low; the other is a close more than 2
 * ATR(10) below the 20-bar highest high.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    //edge_change: formulaAttributesStart
    [UserCategory("HK")]
    //edge_change: formulaAttributesEnd
    public class HK_Close_Breakout : FormulaBase
    {
        public HK_Close_Breakout () {
        }

        public override FormulaPackage Run (IDataProvider DP) {
            base.DataProvider = DP; // To have access to data function, i.e.:O(),H(),L(),C(),V(),CAP(),TOR(),ADVANCE()...
            // D is 1 when A last held more recently than B, and -1 for the reverse. It is 0 when
            // both last held on the same bar, as when one close passes both tests.
            FormulaData A = C > LLV(L, 20d) + 2d * ATR(10d); A.Name = "A";FormulaData B = C < HHV(H, 20d) - 2d * ATR(10d); B.Name = "B";FormulaData D = IF((BARSSINCE(A) < BARSSINCE(B)), 1d, IF((BARSSINCE(A) > BARSSINCE(B)), (-1d), 0d)); D.Name = "D";D.SetAttrs("Colorstick");
            FormulaData[] results = new FormulaData[]
            {
                D
            };

            return new FormulaPackage(results, "");
        }
        public override string LongName => "System";
        public override string Description => "";
        // User variable begins
        
        // User variable ends
    }
}
