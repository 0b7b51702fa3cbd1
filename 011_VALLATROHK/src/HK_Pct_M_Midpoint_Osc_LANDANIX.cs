/*
 * Computes the midpoint oscillator A, its 5-bar EMA B, and the 34-bar bands. Only Event is
 * returned, computed as CROSS(A, B). This compares the oscillator with its own smoothed copy
 * rather than with a level or a band.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pct_M_Midpoint_Osc_LANDANIX : FormulaBase
    {
        public double N;

        public HK_Pct_M_Midpoint_Osc_LANDANIX()
        {
            AddParam("N", "11", "2", "100", "");//指標週期_每次均线计算的样本周期数.等价于static double N=11
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // N becomes the window length for HHV and LLV.
            FormulaData LB = N; LB.Name = "LB";
            // For example, with HHV=20, LLV=10 and C=17, A = 100*(34-30)/10 = 40. A spans -100 to
            // 100 when the close lies inside the window.
            FormulaData A = 100 * ((2 * C - HHV(H, LB) - LLV(L, LB)) / (HHV(H, LB) - LLV(L, LB))); A.Name = "A"; A.SetAttrs("ColorGreen");
            // The 5-bar EMA sets how far B lags A, and so how often A and B cross.
            FormulaData B = EMA(A, 5); B.Name = "B"; B.SetAttrs("ColorRed");
            FormulaData UZ = MA(A, 34) + 1.3185 * STD(A, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(A, 34) - 1.3185 * STD(A, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // A comes first, so the argument order decides the crossing direction.
            FormulaData Event = CROSS(A, B); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
