/*
 * Computes the same 50/125 volume-ratio series A, its 10-bar average B and the 34-bar bands. The
 * single returned series is the crossing of B over A, which is the reverse of the A-over-B event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Vol_Osc_50_125_XBB : FormulaBase
    {



        public HK_Vol_Osc_50_125_XBB() { }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = MA(V, 50) / MA(V, 125); A.Name = "A"; A.SetAttrs("ColorGreen");
            FormulaData B = MA(A, 10); B.Name = "B"; B.SetAttrs("ColorBlue");
            FormulaData UZ = MA(A, 34) + (1.3185 * STD(A, 34)); UZ.Name = "UZ"; UZ.SetAttrs("styleDash,width2,ColorViolet");
            FormulaData LZ = MA(A, 34) - (1.3185 * STD(A, 34)); LZ.Name = "LZ"; LZ.SetAttrs("styleDash,width2,ColorViolet");
            // B comes first, so bars are marked where B rises through A, meaning A has dropped
            // below its own 10-bar average.
            FormulaData XBB = CROSS(B, A); XBB.Name = "Event";

            return new FormulaPackage(new FormulaData[] { XBB }, "");
    }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}
