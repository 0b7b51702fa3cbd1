/*
 * Produces one event series that marks the bar where data1 (an EMA of closes minus a simple MA of
 * closes) turns below zero and rising. Run sorts every bar into one of four 0/1 flags using the
 * sign of data1 and its move against the prior bar. Only the BearRise flag becomes the returned
 * event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_MACD_Close_BearRise : FormulaBase
    {
        /// <summary>
        /// LENGTH1 is the EMA period in data1 and data2. LENGTH2 is the MA period in data1, and
        /// LENGTH3 smooths data2.
        /// </summary>
        public double LENGTH1;
        public double LENGTH2;
        public double LENGTH3;
        
        public HK_MACD_Close_BearRise()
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
            // Con1 and Con2 split bars by sign, with zero counted as bullish. Con3 and Con4
            // compare each bar with the one before, so a bar equal to its predecessor sets no
            // flag.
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
            // Each flag holds only 0 or 1, so crossing 0.5 marks a change of flag. If data1 goes
            // from -0.4 (falling) to -0.2, BearRise moves from 0 to 1 and the event fires on the
            // -0.2 bar.
            var _Event = CROSS(_BearRise, 0.5); _Event.Name = "Event";
            _Event.SetAttrs("Width2,ColorDarkRED");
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
