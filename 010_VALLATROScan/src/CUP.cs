/*
 * Flags bars where C is strictly above REF(C, 1) and returns that comparison as the only series,
 * named "event", inside a FormulaPackage. The scan takes no parameters.
 */
namespace VALLATRO.Scan
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("Connors")]
    public class CUP : FormulaBase
    {
        public CUP()
        {
        }
                
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Strict greater-than, so a bar where C equals REF(C, 1) is not flagged, and neither
            // is a bar where C is lower.
            var res = C > REF(C, 1);
            res.Name = "event";
            return new FormulaPackage(new FormulaData[] {res});
        }
        
        public override string LongName
        {
            get
            {
                return "Close Up";
            }
        }

        public override string Description
        {
            get
            {
                return "Scans for stocks where the close price is greater than the previous day's close.";
            }
        }
    }
}
