/*
 * Detects entry bars by handing X, EXITSCRIPT and MaxEntries to the formula
 * "CRSILeveragedETFs_System". A bar fires when that system value is at least 1 and has risen above
 * REF(system, 1). EXITSCRIPT is a code-typed parameter, and its default text names the CRSIGTX
 * scan with the argument 80.
 */
namespace VALLATRO.Scan
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("Connors")]
    public class CRSILeveragedETFs_Entries : FormulaBase
    {
        public CRSILeveragedETFs_Entries()
        {
            this.EXITSCRIPT = "";
            AddParam("X", "10", "0", "100");
            AddParam("EXITSCRIPT", "Scan.CRSIGTX(80)", "", "", "", FormulaParamType.Code);
            AddParam("MaxEntries", "3", "1", "100");
        }
        
        public double X;
        public string EXITSCRIPT;
        public double MAXENTRIES;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The identifiers inside this string match the names passed to AddParam, so renaming a
            // parameter means editing this text as well.
            var system = FML("CRSILeveragedETFs_System(X,EXITSCRIPT,MaxEntries)");
            system.Name = "system";

            // Both parts must hold. If system reads 0, 1, 2, 2 on successive bars, only the bars
            // that move to 1 and to 2 fire; the repeated 2 does not.
            var res = system >= 1 & system > REF(system, 1);
            res.Name = "event";

            return new FormulaPackage(new FormulaData[] {res});
        }
        
        public override string LongName
        {
            get
            {
                return "ConnorsRSI Leveraged ETF Entries";
            }
        }

        public override string Description
        {
            get
            {
                return "A scan that detects all ConnorsRSI Leveraged ETF entries including initial entry and additional scale-in points. The MaxEntries variable determines how many scale-ins are allowed (including initial entry). The EXITSCRIPT parameter is necessary to provide a cut-off for scale-in signals and return to detection of main setup signal. This scan can be used in the 'Entries' tab.";
            }
        }
    }
}
