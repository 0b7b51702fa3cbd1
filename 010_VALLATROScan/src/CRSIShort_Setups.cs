/*
 * Flags short setups when six conditions all hold: fixed thresholds on C and MA(V, 21), the
 * formulas "ConnorsRSI(3,2,100)", "HV(100,252)" and "DMI(10)[ADX]" above X, 0.4 and 40
 * respectively, and H above REF(HHV(H, N), 1). Unlike the two pullback scans, this file gets its
 * ADX-style value from a formula string instead of building it inline.
 */
namespace VALLATRO.Scan
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("Connors")]
    public class CRSIShort_Setups : FormulaBase
    {
        public CRSIShort_Setups()
        {
            AddParam("X", "75", "1", "100");
            AddParam("N", "7", "1", "1000");
        }
        
        public double X;
        public double N;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Setup
            var cond1 = C > 5.0;
            cond1.Name = "cond1";

            var cond2 = MA(V, 21) >= 500000;
            cond2.Name = "cond2";

            var cond3 = FML("ConnorsRSI(3,2,100)") > X;
            cond3.Name = "cond3";

            var cond4 = FML("HV(100,252)") > 0.4;
            cond4.Name = "cond4";

            var cond5 = FML("DMI(10)[ADX]") > 40;
            cond5.Name = "cond5";

            // cond6 is the only condition that uses N; changing N changes the HHV window that is
            // passed to REF.
            var cond6 = H > REF(HHV(H, N), 1);
            cond6.Name = "cond6";
            
            // Put them all together            
            var res = cond1 & cond2 & cond3 & cond4 & cond5 & cond6;
            res.Name = "event";

            return new FormulaPackage(new FormulaData[] {res});
        }
        
        public override string LongName
        {
            get
            {
                return "ConnorsRSI Short Setups";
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
