/*
 * Builds three conditions and flags bars where all three hold, returning the result as "event".
 * Two conditions test V; the third compares the fixed formula "CONNORSRSI(3,2,100)" with X.
 */
namespace VALLATRO.Scan
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("Connors")]
    public class CRSILeveragedETFs_Setups : FormulaBase
    {
        public CRSILeveragedETFs_Setups()
        {
            AddParam("X", "10", "0", "100");
        }
        
        public double X;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var CRSI = FML("CONNORSRSI(3,2,100)");
            CRSI.Name = "CRSI";
            // Setup
            var cond1 = MA(V, 21) >= 125000;
            cond1.Name = "cond1";
            // cond1 needs MA(V, 21) of at least 125000, and cond2 needs LLV(V, 21) of at least
            // 50000. Both thresholds are hard-coded, so X is the only tunable input.
            var cond2 = LLV(V,21) >= 50000;
            cond2.Name = "cond2";
            var cond3 = CRSI < X;
            cond3.Name = "cond3";

            // Because the conditions are joined with &, a bar where any one of them is false is
            // not flagged.
            var res = cond1 & cond2 & cond3;
            res.Name = "event";

            return new FormulaPackage(new FormulaData[] {res});
        }
        
        public override string LongName
        {
            get
            {
                return "ConnorsRSI Leveraged ETFs Setups";
            }
        }

        public override string Description
        {
            get
            {
                return "Scan for all ConnorsRSI leveraged ETFs trading setups. Among other criteria this scan detects where ConnorsRSI(3,2,100) < X. This scan does not detect additional scale-in points.";
            }
        }
    }
}
