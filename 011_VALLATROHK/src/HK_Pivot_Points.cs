/*
 * Computes a pivot level with two resistance and two support levels from each bar's high, low and
 * close. REF(…, 1) then moves the levels forward so each bar shows the levels built from the bar
 * before it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pivot_Points : FormulaBase
    {

        public HK_Pivot_Points() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // This expression reduces to PP + (H − L), and S2 below reduces to PP − (H − L).
            // Example: H=12, L=8, C=10 gives PP=10, R1=12, S1=8, R2=14 and S2=6.
            var R2 = (H + L + C) / 3.0 - (2 * ((H + L + C) / 3.0) - H) + (2 * ((H + L + C) / 3.0) - L); R2.Name = "R2";
            var R1 = 2 * ((H + L + C) / 3.0) - L; R1.Name = "R1";
            var S1 = 2 * ((H + L + C) / 3.0) - H; S1.Name = "S1";
            var PP = (H + L + C) / 3.0; PP.Name = "PP";
            var S2 = (H + L + C) / 3.0 - (2 * ((H + L + C) / 3.0) - L - (2 * ((H + L + C) / 3.0) - H)); S2.Name = "S2";

            // Each level is taken with REF(…, 1), which puts the previous bar's levels on the
            // current bar.
            var Plot5 = REF(R2, 1);
            Plot5.SetAttrs("width2,ColorViolet");
            var Plot4 = REF(R1, 1);
            Plot4.SetAttrs("width2,ColorGreen");
            var Plot3 = REF(PP, 1);
            Plot3.SetAttrs("width2,ColorBlue");
            var Plot2 = REF(S1, 1);
            Plot2.SetAttrs("width2,ColorGreen");
            var Plot1 = REF(S2, 1);
            Plot1.SetAttrs("width2,ColorViolet");
            
            var analysis = "";

            return new FormulaPackage(new FormulaData[] { Plot5, Plot4, Plot3, Plot2, Plot1 }, analysis);

        }

        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
