/*
 * Draws a symbol's "C" series against its N-bar simple moving average, shading the gap one way
 * when the series is above and another when below. It also adds a line fixed at 50, with fainter
 * fills wherever both lines sit on the same side of 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_SP_100_Stks_Above_100_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";
        
        public HK_SP_100_Stks_Above_100_SMA()
        {
            AddParam("Sym1", "$S1OH", "", "", "", FormulaParamType.STRING);
            AddParam("N", "10", "3", "100", "", FormulaParamType.SINGLE);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            var AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            // A bar where AA equals AAAvg fails both the > and < tests, so neither F1 nor F2
            // covers it.
            var F1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            F1.SetAttrs("Brush#500000FF");
            var F2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            F2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            var Mx = MAX(AA,AAAvg);
            Mx.Name = "Mx";
            var Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            // Mn > 50 holds only when both lines are above 50, and Mx < 50 only when both are
            // below. For example, AA 66 with AAAvg 60 gives Mn 60, so F3 fills from 60 down to 50,
            // while AA 47 with AAAvg 54 straddles 50 and gets no fill.
            var F3 = FILLRGN(Mn > 50, Mn, 50);
            F3.SetAttrs("Brush#100000FF");
            var F4 = FILLRGN(Mx < 50, Mx, 50);
            F4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new[] { AA, AAAvg, F1, F2, F, F3, F4 }, "");
        }

        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
}
