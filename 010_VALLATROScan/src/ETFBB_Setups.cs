/*
 * Flags setups when five conditions all hold, returning the result as "event": C above MA(C, 200),
 * two fixed thresholds on V, the formula "PercentB(5,1)" below X, and LLV of that last condition
 * over Y equal to 1. X and Y are the only parameters.
 */
namespace VALLATRO.Scan
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("Connors")]
    public class ETFBB_Setups : FormulaBase
    {
        public ETFBB_Setups()
        {
            AddParam("X", "0.1", "-1000", "1000");
            AddParam("Y", "2", "1", "1000");
        }
        
        public double X;
        public double Y;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Setup
            var cond1 = C > MA(C, 200);
            cond1.Name = "cond1";

            var cond2 = MA(V, 21) >= 125000;
            cond2.Name = "cond2";
            var cond3 = LLV(V, 21) >= 50000;
            cond3.Name = "cond3";

            var cond4 = FML("PercentB(5,1)") < X;
            cond4.Name = "cond4";

            // cond5 passes the comparison series cond4 back into LLV over a window of Y and tests
            // the result for 1, so Y sets how many bars of cond4 are examined. cond4 also appears
            // directly in the final AND.
            var cond5 = LLV(cond4, Y) == 1;
            cond5.Name = "cond5";
            
            // Put them all together            
            var res = cond1 & cond2 & cond3 & cond4 & cond5;
            res.Name = "event";

            return new FormulaPackage(new FormulaData[] {res});
        }
        
        public override string LongName
        {
            get
            {
                return "ETF Trading with BB Setups";
            }
        }

        public override string Description
        {
            get
            {
                return "Generates an event if the ConnorsRSI Short setup condition is present based on the passed in parameters. Used by Trade Simulation template and can be dropped into Entries and Exits tab.";
            }
        }
    }
}
