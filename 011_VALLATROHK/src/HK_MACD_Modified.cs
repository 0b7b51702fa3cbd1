/*
 * Draws a MACD panel: the line, its EMA signal, a colour-stick histogram of their difference, and
 * four shaded regions. Two fills shade between zero and the member of the MACD/signal pair nearer
 * zero, split by the sign of the MACD line. Two more fills shade the gap between the MACD line and
 * the signal, split by which one is higher. All seven series are returned for display.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_MACD_Modified : FormulaBase
    {
        public double FASTPERIOD;
        public double M;
        public double SLOWPERIOD;
        
        public HK_MACD_Modified()
        {
            // Periods here have a minimum of 1, unlike the 0 minimum in the other variants.
            AddParam("FASTPERIOD", "12", "1", "1000", "", FormulaParamType.Int);
            AddParam("M", "9", "1", "1000", "", FormulaParamType.Int);
            AddParam("SLOWPERIOD", "26", "1", "1000", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var _MACD = (EMA(CLOSE, FASTPERIOD) - EMA(CLOSE, SLOWPERIOD)); _MACD.Name = "MACD";
            _MACD.SetAttrs("Width2,ColorBlack");
            var _SIG = EMA(_MACD, M); _SIG.Name = "SIG";
            _SIG.SetAttrs("Width2,ColorRed");
            var _HIST = (_MACD - _SIG); _HIST.Name = "HIST";
            _HIST.SetAttrs(" COLORSTICK");
            // When MACD >= 0, this fills from 0 up to the lower of MACD and signal. For example,
            // MACD 0.8 and signal 0.5 shade 0 to 0.5.
            var _Min = FILLRGN((_MACD >= 0), MIN(_MACD, _SIG), 0);
            _Min.SetAttrs("ExtendLR,Brush#33008000");
            // When MACD < 0, this fills from 0 down to the higher of MACD and signal. For example,
            // MACD -0.6 and signal -0.4 shade -0.4 to 0.
            var _Max1 = FILLRGN((_MACD < 0), MAX(_MACD, _SIG), 0);
            _Max1.SetAttrs("ExtendLR,Brush#33800000");
            // These two fills cover the band between the MACD line and the signal, using the two
            // brushes that differ from the zero-line fills. On a bar where MACD equals the signal,
            // neither condition holds and no band is drawn.
            var _Min1 = FILLRGN((_MACD > _SIG), _MACD, _SIG);
            _Min1.SetAttrs("Brush#66008000");
            var _Max2 = FILLRGN((_MACD < _SIG), _MACD, _SIG);
            _Max2.SetAttrs("Brush#66800000");
            // The array order sets the output order, with the three lines first and the four fills
            // after them.
            return (new FormulaPackage(new FormulaData[7] { _MACD, _SIG, _HIST, _Min, _Max1, _Min1, _Max2},
                ""));
        }

        public override string LongName
        {
            get
            {
                return "Moving Average Convergence Divergence";
            }
        }

        public override string Description
        {
            get
            {
                return "The MACD indicator was created by Gerald Appel in the 1960s. It shows the difference between a " +
                    "fast and a slow exponential moving average of closing prices. MACD is a trend following indicator, " +
                    "and is designed to identify trend changes.\nThree types of trading signals are generated:\nMACD line " +
                    "crossing the signal line\nMACD line crossing 0\nDivergence between price and histogram, or between " +
                    "MACD line and price";
            }
        }
    }
}
