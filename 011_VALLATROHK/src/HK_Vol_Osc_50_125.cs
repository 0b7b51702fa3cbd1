/*
 * Plots A, the ratio of 50-bar to 125-bar average volume, together with its 10-bar average B. It
 * also plots a band of A's 34-bar mean plus or minus 1.3185 standard deviations.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Vol_Osc_50_125 : FormulaBase
    {



        public HK_Vol_Osc_50_125() 
        { }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // A above 1 means recent volume exceeds the longer average. For example, averages of
            // 1.2M and 1.0M give 1.2.
            FormulaData A = MA(V, 50) / MA(V, 125); A.Name = "A"; A.SetAttrs("ColorGreen");
            FormulaData B = MA(A, 10); B.Name = "B"; B.SetAttrs("ColorBlue");
            FormulaData UZ = MA(A, 34) + (1.3185 * STD(A, 34)); UZ.Name = "UZ"; UZ.SetAttrs("styleDash,width2,ColorViolet");
            FormulaData LZ = MA(A, 34) - (1.3185 * STD(A, 34)); LZ.Name = "LZ"; LZ.SetAttrs("styleDash,width2,ColorViolet");
            return new FormulaPackage(new FormulaData[] {A, B, UZ, LZ }, "");

        }


        public override string LongName { get { return "Osc"; } }

        public override string Description { get { return ""; } }
    }
}
