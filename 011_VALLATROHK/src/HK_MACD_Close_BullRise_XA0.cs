/*
 * Marks bars where data1, an EMA of closes minus a simple MA of closes, has just moved from below
 * zero into the BullRise state. Each bar gets one of four 0/1 flags from the sign of data1 and its
 * change from the previous bar. The event combines a fresh BullRise with either bear flag on the
 * bar before, so only a move across zero qualifies.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_MACD_Close_BullRise_XA0 : FormulaBase
    {
        public double LENGTH1;
        public double LENGTH2;
        public double LENGTH3;
        
        public HK_MACD_Close_BullRise_XA0()
        {
            AddParam("Length1", "12", "0", "100", "", FormulaParamType.Int);
            AddParam("Length2", "26", "0", "100", "", FormulaParamType.Int);
            AddParam("Length3", "9", "0", "100", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var _Price = CLOSE; _Price.Name = "Price";
            var _data1 = (EMA(_Price, LENGTH1) - MA(_Price, LENGTH2)); _data1.Name = "data1";
            var _data2 = (EMA((EMA(_Price, LENGTH1) - EMA(_Price, LENGTH2)), LENGTH3)); _data2.Name = "data2";
            _data2.SetAttrs("colorBlue");
            var _Con1 = _data1 >= 0; _Con1.Name = "Con1";
            var _Con2 = _data1 < 0; _Con2.Name = "Con2";
            var _Con3 = _data1 > REF(_data1, 1); _Con3.Name = "Con3";
            var _Con4 = _data1 < REF(_data1, 1); _Con4.Name = "Con4";
            var _BullRise = IF(_Con1 & _Con3, 1, 0); _BullRise.Name = "BullRise";
            _BullRise.SetAttrs("Width2,ColorLime");
            var _BullFall = IF(_Con1 & _Con4, 1, 0); _BullFall.Name = "BullFall";
            _BullFall.SetAttrs("Width2,ColorGreen");
            var _BearFall = IF(_Con2 & _Con4, 1, 0); _BearFall.Name = "BearFall";
            _BearFall.SetAttrs("Width2,ColorRed");
            var _BearRise = IF(_Con2 & _Con3, 1, 0); _BearRise.Name = "BearRise";
            _BearRise.SetAttrs("Width2,ColorDarkRed");
            // The previous-bar test holds only when data1 was below zero and differed from the bar
            // before it, because each bear flag needs a direction. For example, data1 at -0.3,
            // -0.1, 0.2: bar -0.1 is BearRise, and bar 0.2 is a new BullRise, so the event fires.
            // The sequence 0.1, 0.05, 0.2 does not fire, because the prior bar was BullFall.
            var _Event = CROSS(_BullRise, 0.5) & (REF(_BearFall, 1) > 0 | REF(_BearRise, 1) > 0); _Event.Name = "Event";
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
