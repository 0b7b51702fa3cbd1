/*
 * Plots five weekly pivot levels from HK_Pivot_Points alongside copies of them shifted five bars
 * back. The fetched levels are returned without styling. Only the shifted copies get widths and
 * colours: red for resistance, blue for the pivot and green for support.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pivot_Points_Weekly : FormulaBase
    {
        /// <summary>
        /// No parameters are registered; all values come from the lookups.
        /// </summary>
        public HK_Pivot_Points_Weekly()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The five levels are read from HK_Pivot_Points by output position on the weekly period
            // (its unnamed plots R2, R1, PP, S1, S2, each the level of the week before).
            var cR2w = FML("HK.HK_Pivot_Points[0]#Week1");
            cR2w.Name = "R2w";
            var cR1w = FML("HK.HK_Pivot_Points[1]#Week1");
            cR1w.Name = "R1w";
            var cS1w = FML("HK.HK_Pivot_Points[3]#Week1");
            cS1w.Name = "S1w";
            var cPPw = FML("HK.HK_Pivot_Points[2]#Week1");
            cPPw.Name = "PPw";
            var cS2w = FML("HK.HK_Pivot_Points[4]#Week1");
            cS2w.Name = "S2w";

            // REF counts five bars of the chart the formula runs on; the shift is not tied to the
            // weekly period.
            var cRR2w = REF(cR2w, 5);
            cRR2w.Name = "RR2w";
            cRR2w.SetAttrs("width2,ColorRed");
            
            var cRR1w = REF(cR1w, 5);
            cRR1w.Name = "RR1w";
            cRR1w.SetAttrs("width2,ColorRed");
            
            var cRppw = REF(cPPw, 5);
            cRppw.Name = "Rppw";
            cRppw.SetAttrs("width2,ColorBlue");
            var cRS1w = REF(cS1w, 5);
            cRS1w.Name = "RS1w";
            cRS1w.SetAttrs("width2,ColorGreen");
            var cRS2w = REF(cS2w, 5);
            cRS2w.Name = "RS2w";
            cRS2w.SetAttrs("width2,ColorGreen");

            // The return order puts S1 before PP, so a positional lookup into this formula sees
            // R2, R1, S1, PP and S2, followed by the five shifted lines.
            return new FormulaPackage(new FormulaData[] { cR2w, cR1w, cS1w, cPPw, cS2w, cRR2w, cRR1w, cRppw, cRS1w, cRS2w }, "");
        }

        public override string LongName => "Bands";
        public override string Description => "";
    }
}
