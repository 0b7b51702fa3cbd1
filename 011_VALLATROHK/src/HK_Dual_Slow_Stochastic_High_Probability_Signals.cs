/*
 * Produces buy and sell signal series from two stochastic oscillators with different lookbacks.
 * The short one uses LB bars and the long one uses WLB bars, and each is smoothed twice by moving
 * averages of N1 then N2 bars. Buy series read 1 and sell series read -1 on a signal bar and 0
 * otherwise. Only these four signal series are packaged for output.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dual_Slow_Stochastic_High_Probability_Signals : FormulaBase
    {
        public double LB;
        public double N1;
        public double WLB;
        public double N2;

        public HK_Dual_Slow_Stochastic_High_Probability_Signals()
        {
            AddParam("LB", "10", "0", "100", "");
            AddParam("N1", "3", "0", "100", "");
            AddParam("WLB", "50", "0", "100", "");
            AddParam("N2", "3", "0", "100", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // K places the close within the LB-bar low/high range: close 105, lowest low 100 and
            // highest high 110 give 50. A window where the highest high equals the lowest low
            // leaves a zero divisor.
            FormulaData K = (CLOSE - LLV(LOW, LB)) / (HHV(H, LB) - LLV(LOW, LB)) * 100; K.Name = "K"; K.SetAttrs("Width2,ColorBlue");
            FormulaData D = MA(K, N1); D.Name = "D"; D.SetAttrs("Width2,ColorGreen");
            FormulaData DS = MA(D, N2); DS.Name = "DS"; DS.SetAttrs("Width2,ColorBlack");
            FormulaData WK = (CLOSE - LLV(LOW, WLB)) / (HHV(H, WLB) - LLV(LOW, WLB)) * 100; WK.Name = "WK"; WK.SetAttrs("Width2,ColorBlue");
            FormulaData WD = MA(WK, N1); WD.Name = "WD"; WD.SetAttrs("Width2,ColorBlue");
            FormulaData WDS = MA(WD, N2); WDS.Name = "WDS"; WDS.SetAttrs("Width2,ColorRed");
            // Each signal pairs the long oscillator's zone, below 20 or above 80, with either a
            // cross of the 20/80 level or a turn against the previous bar's DS by the short
            // oscillator.
            FormulaData HPB1 = IF(WDS < 20 & CROSSABOVE(DS, 20), 1, 0); HPB1.Name = "HPB1"; HPB1.SetAttrs("colorCyan");
            FormulaData HPB2 = IF(WDS > 80 & CROSSABOVE(DS, REF(DS, 1)) & DS < 80, 1, 0); HPB2.Name = "HPB2"; HPB2.SetAttrs("ColorBlue");
            FormulaData HPS1 = IF(WDS > 80 & CROSSBELOW(DS, 80), -1, 0); HPS1.Name = "HPS1"; HPS1.SetAttrs("ColorMagenta");
            FormulaData HPS2 = IF(WDS < 20 & CROSSBELOW(DS, REF(DS, 1)) & DS > 20, -1, 0); HPS2.Name = "HPS2"; HPS2.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { HPB1, HPB2, HPS1, HPS2 }, "");

        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }




}
