/*
 * Compares C with MA(C, N) and returns the result as the single series "event". N is the only
 * parameter: the constructor registers it, and Run reads it through the public field of the same
 * name.
 */
namespace VALLATRO.Scan
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("Connors")]
    public class CGTMA : FormulaBase
    {
        public CGTMA()
        {
            AddParam("N", "5", "1", "1000");
        }
        
        public double N;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Strict greater-than, so a bar where C exactly equals MA(C, N) is not flagged.
            var res = C > MA(C, N);
            res.Name = "event";
            return new FormulaPackage(new FormulaData[] {res});
        }
        
        public override string LongName
        {
            get
            {
                return "Close > MA(N)";
            }
        }

        public override string Description
        {
            get
            {
                return "Scans for stocks where the close price is greater than the N-Period moving average.";
            }
        }
    }
}
