/*
 * Computes a standard MACD line, signal and histogram from closes. It then smooths the histogram
 * with an A-bar simple moving average. The single output is an event marking bars where the
 * histogram crosses above that smoothed copy, so the fast oscillator overtakes its own average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_MACD_Histogram_w_Signal_Long : FormulaBase
    {
        public double A;
        public double FN;
        public double M;
        public double SN;
        
        public HK_MACD_Histogram_w_Signal_Long()
        {
            AddParam("A", "5", "0", "100", "", FormulaParamType.Int);
            AddParam("FN", "12", "0", "200", "", FormulaParamType.Int);
            AddParam("M", "9", "0", "100", "", FormulaParamType.Int);
            AddParam("SN", "26", "0", "300", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var _MACD = (EMA(CLOSE, FN) - EMA(CLOSE, SN)); _MACD.Name = "MACD";
            var _SIG = EMA(_MACD, M); _SIG.Name = "SIG";
            var _HIST = (_MACD - _SIG); _HIST.Name = "HIST";
            _HIST.SetAttrs(" COLORSTICK");
            // The smoothing is applied to the histogram, not the MACD line. With A = 5, HistA is
            // the mean of the last five histogram values.
            var _HistA = MA(_HIST, A); _HistA.Name = "HistA";
            _HistA.SetAttrs("width2,ColorBlack");
            // For example, a histogram at -0.2 under HistA at -0.1, followed by a histogram at
            // 0.05 over HistA at -0.05, fires the event on the second bar. This can happen below
            // zero, since the sign of the histogram is not checked.
            var _Event = CROSSABOVE(_HIST, _HistA); _Event.Name = "Event";
            _Event.SetAttrs("Width2,ColorGreen");
            return (new FormulaPackage(new FormulaData[1] { _Event },
                ""));
        }

        public override string LongName
        {
            get
            {
                return "Event";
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
