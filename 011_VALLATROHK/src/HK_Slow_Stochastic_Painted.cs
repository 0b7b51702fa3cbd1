/*
 * Draws a slow stochastic. Raw K is taken over LB bars, D is its N1-bar MA, and DS is D's N2-bar
 * MA. Fixed 80 and 20 lines are added, with fills where D is above or below DS and where D goes
 * past 80 or 20. K is only an input, so the package returns D, DS, the two lines and the fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK{
    [UserCategory("HK")]
    public class HK_Slow_Stochastic_Painted : FormulaBase
    {
        public double LB;
        public double N1;
        public double N2;

        public HK_Slow_Stochastic_Painted()
        {

            AddParam("LB", "14", "0", "300", "");
            AddParam("N1", "3", "0", "100", "");
            AddParam("N2", "3", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // K puts close on a 0 to 100 scale within the LB-bar low-high range. For example, low
            // 10, high 20 and close 17 give 70.
            K = (CLOSE - LLV(LOW, LB)) / (HHV(H, LB) - LLV(LOW, LB)) * 100; K.Name = "K"; K.SetAttrs("Width2,ColorBlue");
            D = MA(K, N1); D.Name = "D"; D.SetAttrs("Width2,ColorBlue");
            DS = MA(D, N2); DS.Name = "DS"; DS.SetAttrs("Width2,ColorRed");
            L80 = 80; L80.Name = "L80"; L80.SetAttrs("Width2,ColorBlack");
            L20 = 20; L20.Name = "L20"; L20.SetAttrs("Width2,ColorBlack");

            // fd and fe shade the gap between D and DS, with a different colour depending on which
            // line is on top.
            fd = FILLRGN(D > DS, D, DS); fd.SetAttrs("Brush#3000FFFF");
            fe = FILLRGN(D < DS, D, DS); fe.SetAttrs("Brush#30FF4500");
            f90 = FILLRGN(D > 80, D, 80); f90.SetAttrs("Brush#70FF0000");
            f20 = FILLRGN(D < 20, D, 20); f20.SetAttrs("Brush#7000FF00");

            return new FormulaPackage(new FormulaData[] { D, DS, L80, L20, fd, fe, f90, f20 }, "");
        }

        public override string LongName
        {
            get { return "OSC"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        FormulaData K;
        FormulaData D;
        FormulaData DS;
        FormulaData L80;
        FormulaData L20;
        FormulaData fd;
        FormulaData fe;
        FormulaData f90;
        FormulaData f20;
    }
}
