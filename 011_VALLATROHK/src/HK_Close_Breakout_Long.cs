/*
 * Fires on the bar where the close-breakout state D turns to 1. At that point, a close more than 2
 * ATR(10) above the 20-bar lowest low is more recent than any close more than 2 ATR(10) below the
 * 20-bar highest high.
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
    public class HK_Close_Breakout_Long : FormulaBase
    {
        public HK_Close_Breakout_Long () {
        }

        public override FormulaPackage Run (IDataProvider DP) {
            base.DataProvider = DP; // To have access to data function, i.e.:O(),H(),L(),C(),V(),CAP(),TOR(),ADVANCE()...
            // D only takes -1, 0 or 1, so crossing above 0.5 catches both -1 to 1 and 0 to 1. D
            // staying at 1 does not fire again.
            FormulaData A = C > LLV(L, 20d) + 2d * ATR(10d); A.Name = "A";FormulaData B = C < HHV(H, 20d) - 2d * ATR(10d); B.Name = "B";FormulaData D = IF((BARSSINCE(A) < BARSSINCE(B)), 1d, IF((BARSSINCE(A) > BARSSINCE(B)), (-1d), 0d)); D.Name = "D";D.SetAttrs("Colorstick");FormulaData Event = CROSS(D, 0.5d); Event.Name = "Event";
            FormulaData[] results = new FormulaData[]
            {
                Event
            };

            return new FormulaPackage(results, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
        // User variable begins
        
        // User variable ends
    }
}
