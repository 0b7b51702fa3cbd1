/*
 * Builds the same four sign-and-direction flags from data1, an EMA of closes minus a simple MA of
 * closes. It returns only an event series that marks where BullFall switches on, meaning data1 is
 * still at or above zero but lower than on the previous bar. The flags are plain 0/1 series
 * combined bar by bar with logical AND.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_MACD_Close_BullFall : FormulaBase
    {
        public double LENGTH1;
        public double LENGTH2;
        public double LENGTH3;
        
        public HK_MACD_Close_BullFall()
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
            // A value of exactly zero counts as bullish through Con1. A bar that equals the prior
            // bar satisfies neither Con3 nor Con4, so all four flags are 0 on that bar.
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
            // Because BullFall is 0 or 1, crossing above 0.5 means it went from 0 to 1. For
            // example, data1 at 0.5, then 0.6 (BullRise), then 0.4 makes BullFall 1 and fires the
            // event on the 0.4 bar.
            var _Event = CROSSABOVE(_BullFall, 0.5); _Event.Name = "Event";
            _Event.SetAttrs("Width2,ColorDarkGreen");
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
