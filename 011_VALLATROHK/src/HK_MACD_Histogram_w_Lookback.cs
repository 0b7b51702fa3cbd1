/*
 * Plots a MACD-style histogram built from shifted series. The fast-minus-slow EMA difference is
 * taken LB bars back, and its M-bar EMA signal is shifted LB bars again. The histogram is the
 * shifted MACD minus that doubly shifted signal.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_MACD_Histogram_w_Lookback : FormulaBase
    {
        public double FN;
        public double LB;
        public double M;
        public double SN;
        
        public HK_MACD_Histogram_w_Lookback()
        {
            AddParam("FN", "12", "0", "200", "", FormulaParamType.Int);
            AddParam("LB", "5", "0", "100", "", FormulaParamType.Int);
            AddParam("M", "9", "0", "100", "", FormulaParamType.Int);
            AddParam("SN", "26", "0", "300", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // With LB = 5, the MACD value is the close EMA difference from 5 bars ago.
            var _MACD = REF((EMA(CLOSE, FN) - EMA(CLOSE, SN)), LB); _MACD.Name = "MACD";
            // The EMA is taken of the already-shifted MACD, then shifted by LB again. The signal
            // at bar t therefore reflects the raw difference up to t - 2*LB, which is 10 bars back
            // for LB = 5.
            var _SIG = REF(EMA(_MACD, M), LB); _SIG.Name = "SIG";
            var _HIST = (_MACD - _SIG); _HIST.Name = "HIST";
            _HIST.SetAttrs(" COLORSTICK");
            return (new FormulaPackage(new FormulaData[1] { _HIST},""));
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
