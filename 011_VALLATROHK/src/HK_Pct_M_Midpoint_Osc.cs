/*
 * Places the close within the N-bar span from the highest high to the lowest low, giving
 * oscillator A. It also builds a 5-bar EMA of A as B, and bands at A's 34-bar mean plus or minus
 * 1.3185 standard deviations. All four series are returned in that order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pct_M_Midpoint_Osc : FormulaBase
    {
        public double N;

        public HK_Pct_M_Midpoint_Osc()
        {
            AddParam("N", "11", "2", "100", "");//指標週期_每次均线计算的样本周期数.等价于static double N=11
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // N is wrapped as a series so it can serve as the HHV and LLV window length.
            FormulaData LB = N; LB.Name = "LB";
            // A is 0 at the window midpoint, +100 at the highest high and -100 at the lowest low.
            // For example, with HHV=20, LLV=10 and C=17, A = 100*(34-30)/10 = 40.
            FormulaData A = 100 * ((2 * C - HHV(H, LB) - LLV(L, LB)) / (HHV(H, LB) - LLV(L, LB))); A.Name = "A"; A.SetAttrs("ColorGreen");
            FormulaData B = EMA(A, 5); B.Name = "B"; B.SetAttrs("ColorRed");
            // The upper and lower bands share the same 34-bar mean and spread of A and differ only
            // in sign.
            FormulaData UZ = MA(A, 34) + 1.3185 * STD(A, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(A, 34) - 1.3185 * STD(A, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            return new FormulaPackage(new FormulaData[] { A, B, UZ, LZ }, "");
        }
        public override string LongName { get { return "Pct_M"; } }
        public override string Description { get { return ""; } }
    }
}
