/*
 * Flags bars where three lagged weighted averages of the bar midpoint move into a mildly bullish
 * ranking. Run scores each bar's ordering of the lines from -2 to 2 and returns only the Event
 * series.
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
    public class HK_Chaos_Balance_Lines_Ref_3_MA_Rank_Rising_1 : FormulaBase
    {
        public HK_Chaos_Balance_Lines_Ref_3_MA_Rank_Rising_1 () {
        }

        public override FormulaPackage Run (IDataProvider DP) {
            base.DataProvider = DP; // To have access to data function, i.e.:O(),H(),L(),C(),V(),CAP(),TOR(),ADVANCE()...
            // A1, A2 and A3 are 5-, 8- and 13-bar weighted averages of (H+L)/2, moved back 3, 5
            // and 8 bars respectively.
            FormulaData A1 = REF((WMA((((base.H + base.L) / 2)), 5d)), 3d); A1.Name = "A1"; A1.SetAttrs("ColorGreen");FormulaData A2 = REF((WMA((((base.H + base.L) / 2)), 8d)), 5d); A2.Name = "A2"; A2.SetAttrs("ColorRed");FormulaData A3 = REF((WMA((((base.H + base.L) / 2)), 13d)), 8d); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
            //p's and m's positive: Positive points---------------
            FormulaData P2 = IF((((A1 > A2) & (A2 > A3))), 2d, 0d); P2.Name = "P2";
            // Score 1 covers two orderings: A1 over A3 over A2, or A2 over A1 over A3. P2, P1, M1
            // and M2 together cover all six strict orderings, so Total is 0 only when two lines
            // are equal.
            FormulaData P1 = IF((((((A1 > A3) & (A3 > A2)) | ((A2 > A1) & (A1 > A3))))), 1d, 0d); P1.Name = "P1";
            //---------
            FormulaData M1 = IF((((((A2 > A3) & (A3 > A1)) | ((A3 > A1) & (A1 > A2))))), (-1d), 0d); M1.Name = "M1";
            FormulaData M2 = IF(((((A3 > A2) & (A2 > A1)))), (-2d), 0d); M2.Name = "M2";
            //tot points---------------
            FormulaData Total = P2 + P1 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");FormulaData Event = ((Total == (1d)) & (REF(Total, 1d) < 1d)); Event.Name = "Event";
            // Event needs Total at 1 after a lower Total. A previous -2, -1 or 0 fires, while a
            // previous 2 dropping to 1 does not.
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
