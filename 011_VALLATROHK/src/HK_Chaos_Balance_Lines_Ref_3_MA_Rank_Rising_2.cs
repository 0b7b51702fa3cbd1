/*
 * Flags the first bar on which three lagged weighted averages of the bar midpoint reach fully
 * bullish order. Run ranks the lines, scores the ranking from -2 to 2, and returns only Event.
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
    public class HK_Chaos_Balance_Lines_Ref_3_MA_Rank_Rising_2 : FormulaBase
    {
        public HK_Chaos_Balance_Lines_Ref_3_MA_Rank_Rising_2 () {
        }

        public override FormulaPackage Run (IDataProvider DP) {
            base.DataProvider = DP; // To have access to data function, i.e.:O(),H(),L(),C(),V(),CAP(),TOR(),ADVANCE()...
            // 5-, 8- and 13-bar weighted averages of (H+L)/2, lagged 3, 5 and 8 bars, so the
            // slower averages also reach further back.
            FormulaData A1 = REF((WMA((((base.H + base.L) / 2)), 5d)), 3d); A1.Name = "A1"; A1.SetAttrs("ColorGreen");FormulaData A2 = REF((WMA((((base.H + base.L) / 2)), 8d)), 5d); A2.Name = "A2"; A2.SetAttrs("ColorRed");FormulaData A3 = REF((WMA((((base.H + base.L) / 2)), 13d)), 8d); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
            //p's and m's positive: Positive points---------------
            FormulaData P2 = IF((((A1 > A2) & (A2 > A3))), 2d, 0d); P2.Name = "P2";
            // Exactly one of P2, P1, M1 and M2 is nonzero when the three values all differ,
            // because their conditions cover the six strict orderings. Ties give a Total of 0.
            FormulaData P1 = IF((((((A1 > A3) & (A3 > A2)) | ((A2 > A1) & (A1 > A3))))), 1d, 0d); P1.Name = "P1";
            //---------
            FormulaData M1 = IF((((((A2 > A3) & (A3 > A1)) | ((A3 > A1) & (A1 > A2))))), (-1d), 0d); M1.Name = "M1";
            FormulaData M2 = IF(((((A3 > A2) & (A2 > A1)))), (-2d), 0d); M2.Name = "M2";
            //tot points---------------
            FormulaData Total = P2 + P1 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");FormulaData Event = ((Total == 2d) & (REF(Total, 1d) < 2d)); Event.Name = "Event";
            // Event holds where Total is 2 (A1 over A2 over A3) and the bar before scored less.
            // Since 2 is the top score, this is every bar that newly enters that ordering.
            FormulaData[] results = new FormulaData[]
            {
                Event
            };

            return new FormulaPackage(results, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
        // User variable begins
        // No user variable declared.
        // User variable ends
    }
}
