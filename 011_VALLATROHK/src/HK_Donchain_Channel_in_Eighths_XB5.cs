/*
 * Marks bars where the close crosses below the five-eighths level of a channel spanned by the
 * highest high and lowest low of the prior PER bars. Run derives the channel height and splits it
 * into seven evenly spaced levels from ll upward. It returns only the crossing series built on A5.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Donchain_Channel_in_Eighths_XB5 : FormulaBase
    {
        public double PER;

        public HK_Donchain_Channel_in_Eighths_XB5()
        {
            AddParam("Per", "21", "0", "300", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Both extremes come from bars shifted back by one, so the current bar's own high and
            // low never widen the channel it is tested against.
            FormulaData hh = HHV(REF(HIGH, 1), PER);
            hh.Name = "hh";
            hh.SetAttrs("Width2,ColorBlue");

            FormulaData ll = LLV(REF(LOW, 1), PER);
            ll.Name = "ll";
            ll.SetAttrs("Width2,ColorBlue");

            FormulaData Height = hh - ll;
            Height.Name = "Height";

            // Each level is ll plus a multiple of one eighth of Height; with ll 100 and hh 108, A1
            // is 101, A5 is 105 and A7 is 107.
            FormulaData A1 = ll + Height * 0.125;
            A1.Name = "A1";
            A1.SetAttrs("Width2,ColorGold");

            FormulaData A2 = ll + Height * 0.25;
            A2.Name = "A2";
            A2.SetAttrs("Width2,ColorRed");

            FormulaData A3 = ll + Height * 0.375;
            A3.Name = "A3";
            A3.SetAttrs("Width2,ColorGreen");

            FormulaData A4 = ll + Height * 0.5;
            A4.Name = "A4";
            A4.SetAttrs("Width2,ColorBlue");

            FormulaData A5 = ll + Height * 0.625;
            A5.Name = "A5";
            A5.SetAttrs("Width2,ColorGreen");

            FormulaData A6 = ll + Height * 0.75;
            A6.Name = "A6";
            A6.SetAttrs("Width2,ColorRed");

            FormulaData A7 = ll + Height * 0.875;
            A7.Name = "A7";
            A7.SetAttrs("Width2,ColorGold");

            FormulaData Event = CROSSBELOW(C, A5);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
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
