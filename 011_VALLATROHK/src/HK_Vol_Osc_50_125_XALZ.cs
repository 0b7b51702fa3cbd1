/*
 * Recomputes the volume-ratio oscillator A from 50-bar over 125-bar average volume, along with B
 * and the 34-bar deviation bands. Only the crossing of A and the lower band LZ is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Vol_Osc_50_125_XALZ : FormulaBase
    {



        public HK_Vol_Osc_50_125_XALZ() 
        { }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = MA(V, 50) / MA(V, 125); A.Name = "A"; A.SetAttrs("ColorGreen");
            FormulaData B = MA(A, 10); B.Name = "B"; B.SetAttrs("ColorBlue");
            FormulaData UZ = MA(A, 34) + (1.3185 * STD(A, 34)); UZ.Name = "UZ"; UZ.SetAttrs("styleDash,width2,ColorViolet");
            FormulaData LZ = MA(A, 34) - (1.3185 * STD(A, 34)); LZ.Name = "LZ"; LZ.SetAttrs("styleDash,width2,ColorViolet");
            // A is the first argument, so the event fires as A rises through LZ. The output keeps
            // the name XAB and is labelled Event.
            FormulaData XAB = CROSS(A, LZ); XAB.Name = "Event";

            return new FormulaPackage(new FormulaData[] { XAB }, "");
    }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}
