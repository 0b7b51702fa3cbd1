/*
 * Computes historical volatility as the STDP of log close-to-close returns over N bars, times
 * SQRT(T * N / (N - 1)). It is drawn in a sub-pane and offered only on daily or longer timeframes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Volatility Indicators")]
    [Timeframes(Expression = ">=D")]
    [PanePlacement(Overlay = false)]
    public class HVA : FormulaBase
    {
        public double N;
        public double T;

        public HVA()
        {
            AddParam("N", "20", "1", "10000", "", FormulaParamType.Integer);
            AddParam("T", "252", "0", "100000", "", FormulaParamType.Integer);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            PANE("SUB");

            TIMEFRAMES(">=D");

            var CL = LN(C / REF(C, 1));
            CL.Name = "CL";

            // With the defaults N = 20 and T = 252 the factor is SQRT(252 * 20 / 19) =
            // SQRT(265.26), about 16.29, applied to every bar's STDP value.
            var HV = (STDP(CL, N) * SQRT(T * N / (N - 1)));
            HV.Name = "HV";


            return new FormulaPackage(new FormulaData[] { HV }, "");
        }

        public override string LongName { get { return "Historical Volatility (Approximation Method)"; } }
        public override string Description { get { return ""; } }
    }
}
