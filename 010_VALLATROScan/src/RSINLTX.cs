/*
 * Flags bars where RSI(C, N) is strictly below X and returns that series alone as "event". N and X
 * are the two parameters set up in the constructor.
 */
namespace VALLATRO.Scan
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("Connors")]
    public class RSINLTX : FormulaBase
    {
        public RSINLTX()
        {
            AddParam("N", "2", "1", "1000");
            AddParam("X", "20", "0", "1000");
        }
        
        public double N;
        public double X;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Unlike the ConnorsRSI scans, RSI is called directly rather than through FML, so N
            // reaches it as the double field and not through formula text.
            var res = RSI(C, N) < X;
            res.Name = "event";

            return new FormulaPackage(new FormulaData[] {res});
        }
        
        public override string LongName
        {
            get
            {
                return "RSI(N) < X";
            }
        }

        public override string Description
        {
            get
            {
                return "Scans for stocks where the RSI(N) value is less than X";
            }
        }
    }
}
