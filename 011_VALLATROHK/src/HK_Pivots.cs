/*
 * Marks +1 when highs rise strictly for two steps into the bar two back and then fall strictly for
 * two steps, and −1 for the mirrored pattern in lows. Otherwise it gives 0, so a signal shows up
 * two bars after the turning bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pivots : FormulaBase
    {

        public HK_Pivots() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var Chigh1 = REF(H,4) < REF(H,3); Chigh1.Name = "Chigh1";
            var Chigh2 = REF(H,3) < REF(H,2); Chigh2.Name = "Chigh2";
            var Chigh3 = REF(H,2) > REF(H,1); Chigh3.Name = "Chigh3";
            var Chigh4 = REF(H,1) > H; Chigh4.Name = "Chigh4";
            
            var Clow1 = REF(L,4) > REF(L,3); Clow1.Name = "Clow1";
            var Clow2 = REF(L,3) > REF(L,2); Clow2.Name = "Clow2";
            var Clow3 = REF(L,2) < REF(L,1); Clow3.Name = "Clow3";
            var Clow4 = REF(L,1) < L; Clow4.Name = "Clow4";

            // Summing the four comparisons counts how many of them hold, so PH==4 only when all
            // four do.
            var PH = Chigh1 + Chigh2 + Chigh3 + Chigh4; PH.Name = "PH";
            var PL = Clow1 + Clow2 + Clow3 + Clow4; PL.Name = "PL";

            // The high pattern is tested first, so an outside bar two back that is both a peak in
            // highs and a trough in lows gives 1.
            var Pivot = IF(PH == 4, 1, IF(PL == 4, -1, 0)); Pivot.Name = "Pivot";

            var analysis = "";

            return new FormulaPackage(new FormulaData[] { Pivot }, analysis);

        }

        public override string LongName { get { return "Binary"; } }
        public override string Description { get { return ""; } }
    }
}
