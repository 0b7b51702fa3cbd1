/*
 * Rebuilds the same volume-ratio series as the plotted oscillator: the 50/125 average-volume ratio
 * A, its 10-bar average B and the 34-bar deviation bands. It returns only one event series. The
 * event is when A crosses B.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Vol_Osc_50_125_XAB : FormulaBase
    {


            public HK_Vol_Osc_50_125_XAB ()
        { }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = MA(V, 50) / MA(V, 125); A.Name = "A"; A.SetAttrs("ColorGreen");
            FormulaData B = MA(A, 10); B.Name = "B"; B.SetAttrs("ColorBlue");
            FormulaData UZ = MA(A, 34) + (1.3185 * STD(A, 34)); UZ.Name = "UZ"; UZ.SetAttrs("styleDash,width2,ColorViolet");
            FormulaData LZ = MA(A, 34) - (1.3185 * STD(A, 34)); LZ.Name = "LZ"; LZ.SetAttrs("styleDash,width2,ColorViolet");
            // With A first, CROSS marks bars where A moves through B from below. The output is
            // named Event.
            FormulaData XAB = CROSS(A, B);XAB.Name="Event";

            return new FormulaPackage(new FormulaData[] { XAB }, "");
    }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}
