/*
 * Emits one event series for bars where the close's percentage position in the prior PER bars'
 * high-low channel crosses upward through 50. That is the bar where the close moves from the lower
 * half of the channel into the upper half.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Donchain_Channel_Percent_XA50 : FormulaBase
    {
        public double PER;
        public double SPER;

        public HK_Donchain_Channel_Percent_XA50()
        {
            AddParam("per", "21", "0", "1000", "", FormulaParamType.Double);
            AddParam("Sper", "3", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData hh = HHV(REF(HIGH, 1), PER);
            hh.Name = "hh";
            hh.SetAttrs("Width2,ColorBlue");

            FormulaData ll = LLV(REF(LOW, 1), PER);
            ll.Name = "ll";
            ll.SetAttrs("Width2,ColorBlue");

            // Level is 0 at the channel low and 100 at its high, so 50 is the midpoint.
            FormulaData Level = ((C - ll) / (hh - ll)) * 100;
            Level.Name = "Level";
            Level.SetAttrs("ColorBlue");

            FormulaData Signal = EMA(Level, SPER);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorRed");

            // Example: with ll 100 and hh 120 unchanged, a close of 108 (Level 40) followed by a
            // close of 112 (Level 60) crosses above 50.
            FormulaData event_ = CROSSABOVE(Level, 50);
            event_.Name = "event";
            event_.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { event_ }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
