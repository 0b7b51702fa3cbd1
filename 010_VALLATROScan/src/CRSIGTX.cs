/*
 * Evaluates the formula text "CONNORSRSI(3,2,100)" through FML and flags bars where its value is
 * above the parameter X, returning only that flag series as "event". The three arguments are fixed
 * in the string, so X is the only value a user can change.
 */
namespace VALLATRO.Scan
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("Connors")]
    public class CRSIGTX : FormulaBase
    {
        public CRSIGTX()
        {
            AddParam("X", "60", "0", "100");
        }
        
        public double X;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var CRSI = FML("CONNORSRSI(3,2,100)");
            // The name "CRSI" is set on this intermediate series, but only res goes into the
            // returned package.
            CRSI.Name = "CRSI";
            var res = CRSI > X;
            res.Name = "event";

            return new FormulaPackage(new FormulaData[] {res});
        }
        
        public override string LongName
        {
            get
            {
                return "Connors RSI > X";
            }
        }

        public override string Description
        {
            get
            {
                return "Scan for ConnorsRSI(3,2,100) > X";
            }
        }
    }
}
