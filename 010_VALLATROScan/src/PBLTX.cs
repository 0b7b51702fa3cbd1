/*
 * Evaluates the formula text "PercentB(N, S)" through FML and flags bars where its value is below
 * X, returning that flag alone as "event". N, S and X are the three parameters, and each has a
 * matching public double field.
 */
namespace VALLATRO.Scan
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("Connors")]
    public class PBLTX : FormulaBase
    {
        public PBLTX()
        {
            AddParam("N", "5", "1", "1000");
            AddParam("S", "1", "0", "1000");
            AddParam("X", ".75", "-1000", "1000");
        }
        
        public double N;
        public double S;
        public double X;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // N and S appear by name inside the string, so they must stay in step with the names
            // passed to AddParam.
            var res = FML("PercentB(N, S)") < X;
            res.Name = "event";

            return new FormulaPackage(new FormulaData[] {res});
        }
        
        public override string LongName
        {
            get
            {
                return "%B(N, S) < X";
            }
        }

        public override string Description
        {
            get
            {
                return "Scans for stocks where %B(N, S) < X";
            }
        }
    }
}
