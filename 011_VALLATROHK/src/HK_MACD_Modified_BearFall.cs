/*
 * Builds a MACD line, its EMA signal and their histogram from closes. It classifies each bar of
 * the histogram by sign and by direction against the previous bar into four 0/1 flags. The
 * returned event marks bars where the BearFall flag switches on, meaning the histogram is below
 * zero and lower than on the prior bar. This follows the same flag scheme as the close-based
 * variants but applies it to the histogram, not to an EMA-minus-MA line.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_MACD_Modified_BearFall : FormulaBase
    {
        public double FASTPERIOD;
        public double M;
        public double SLOWPERIOD;
        
        public HK_MACD_Modified_BearFall()
        {
            AddParam("FASTPERIOD", "12", "0", "100", "", FormulaParamType.Int);
            AddParam("M", "9", "0", "100", "", FormulaParamType.Int);
            AddParam("SLOWPERIOD", "26", "0", "200", "", FormulaParamType.Int);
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
            // Zero counts as bullish through Con1. An unchanged histogram sets neither Con3 nor
            // Con4, which leaves every flag at 0.
            var _Con1 = _HIST >= 0; _Con1.Name = "Con1";
            var _Con2 = _HIST < 0; _Con2.Name = "Con2";
            var _Con3 = _HIST > REF(_HIST,1); _Con3.Name = "Con3";
            var _Con4 = _HIST < REF(_HIST,1); _Con4.Name = "Con4";
            var _BullRise = IF(_Con1 & _Con3,1,0); _BullRise.Name = "BullRise";
            _BullRise.SetAttrs("Width2,ColorLime");
            var _BullFall = IF(_Con1 & _Con4,1,0); _BullFall.Name = "BullFall";
            _BullFall.SetAttrs("Width2,ColorGreen");
            var _BearFall = IF(_Con2 & _Con4,1,0); _BearFall.Name = "BearFall";
            _BearFall.SetAttrs("Width2,ColorRed");
            var _BearRise = IF(_Con2 & _Con3,1,0); _BearRise.Name = "BearRise";
            _BearRise.SetAttrs("Width2,ColorDarkRed");
            // For example, a histogram at 0.1 (BullFall) followed by -0.2 raises BearFall from 0
            // to 1 and fires the event. A further drop to -0.5 keeps BearFall at 1, so that bar
            // does not fire again.
            var _Event = CROSSABOVE(_BearFall,0.5); _Event.Name = "Event";
            _Event.SetAttrs("Width2,ColorRed");
            return (new FormulaPackage(new FormulaData[1] { _Event},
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
