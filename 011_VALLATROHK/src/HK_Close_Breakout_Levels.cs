/*
 * Plots the two thresholds that the close-breakout conditions test the close against. The gap
 * between them is shaded with one brush where A is below B and another where A is above B.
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
    public class HK_Close_Breakout_Levels : FormulaBase
    {
        public HK_Close_Breakout_Levels () {
        }

        public override FormulaPackage Run (IDataProvider DP) {
            base.DataProvider = DP; // To have access to data function, i.e.:O(),H(),L(),C(),V(),CAP(),TOR(),ADVANCE()...
            // A below B means the 20-bar high-low range exceeds 4 ATR(10). With LLV 100, HHV 120
            // and ATR 4, A is 108 and B is 112, and a close of 110 passes both close tests.
            FormulaData A = LLV(L, 20d) + 2d * ATR(10d); A.Name = "A"; A.SetAttrs("ColorBlack");FormulaData B = HHV(H, 20d) - 2d * ATR(10d); B.Name = "B";B.SetAttrs("ColorBlue");FormulaData CC = FILLRGN((A < B), A, B); CC.SetAttrs("Brush#2000FFFF");FormulaData DD = FILLRGN((A > B), A, B); DD.SetAttrs("Brush#504169E1");
            FormulaData[] results = new FormulaData[]
            {
                A, B, CC, DD
            };

            return new FormulaPackage(results, "");
        }
        public override string LongName => "Levels";
        public override string Description => "";
        // User variable begins
        // No user variable declared.
        // User variable ends
    }
}
