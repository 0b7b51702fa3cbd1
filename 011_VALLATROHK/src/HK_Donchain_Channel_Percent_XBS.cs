/*
 * Emits one event series marking bars where the close's percentage position inside the prior PER
 * bars' high-low channel crosses below its SPER-bar EMA. The channel, the oscillator and the
 * signal are built in that order because each one feeds the next.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Donchain_Channel_Percent_XBS : FormulaBase
    {
        public double PER;
        public double SPER;

        public HK_Donchain_Channel_Percent_XBS()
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

            // Level is 0 at the channel low and 100 at its high, so a close of 104 with ll 100 and
            // hh 120 gives 20.
            FormulaData Level = ((C - ll) / (hh - ll)) * 100;
            Level.Name = "Level";
            Level.SetAttrs("ColorBlue");

            FormulaData Signal = EMA(Level, SPER);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorRed");

            // Example: Level 55 over Signal 52 on one bar, then 49 under Signal 51 on the next,
            // marks a crossing below.
            FormulaData event_ = CROSSBELOW(Level, Signal);
            event_.Name = "event";
            event_.SetAttrs("ColorRed");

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
