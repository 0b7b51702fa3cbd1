/*
 * Turns the close into a percentage position inside a channel made from the prior PER bars'
 * highest high and lowest low, and smooths it with an SPER-bar EMA. It then shades between the two
 * lines by which one is higher, and shades against 50 wherever both lines sit on the same side of
 * it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Donchain_Channel_Percent : FormulaBase
    {
        public double PER;
        public double SPER;

        public HK_Donchain_Channel_Percent()
        {
            AddParam("per", "21", "0", "1000", "", FormulaParamType.Double);
            AddParam("Sper", "3", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // REF(HIGH, 1) shifts the highs back one bar, so the channel leaves out the current
            // bar and Level can fall below 0 or rise above 100.
            FormulaData hh = HHV(REF(HIGH, 1), PER);
            hh.Name = "hh";
            hh.SetAttrs("Width2,ColorBlue");

            FormulaData ll = LLV(REF(LOW, 1), PER);
            ll.Name = "ll";
            ll.SetAttrs("Width2,ColorBlue");

            // Example: hh 110, ll 100 and close 105 give 5 / 10 * 100 = 50.
            FormulaData Level = ((C - ll) / (hh - ll)) * 100;
            Level.Name = "Level";
            Level.SetAttrs("ColorBlue");

            FormulaData Signal = EMA(Level, SPER);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorRed");

            FormulaData Cline = 50;
            Cline.Name = "Cline";
            Cline.SetAttrs("width2,ColorBlack");

            FormulaData FillBull = FILLRGN(Level > Signal, Level, Signal);
            FillBull.SetAttrs("Brush#500000FF");

            FormulaData FillBear = FILLRGN(Level < Signal, Level, Signal);
            FillBear.SetAttrs("Brush#50FF0000");

            // MinX above 50 means both lines are above it, and MaxX below 50 means both are below
            // it; the two zone fills test exactly these cases.
            FormulaData MaxX = MAX(Level, Signal);
            MaxX.Name = "MaxX";

            FormulaData MinX = MIN(Level, Signal);
            MinX.Name = "MinX";

            FormulaData BulZone = FILLRGN(MinX > Cline, MinX, Cline);
            BulZone.SetAttrs("Brush#4098FB98");

            FormulaData BearZone = FILLRGN(MaxX < Cline, MaxX, Cline);
            BearZone.SetAttrs("Brush#20FF0000");

            return new FormulaPackage(new FormulaData[] { Level, Signal, Cline, FillBull, FillBear, BulZone, BearZone }, "");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
