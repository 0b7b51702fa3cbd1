/*
 * Computes the midpoint oscillator A and its 34-bar bands. Only Event is returned, computed as
 * CROSS(A, LZ). The lower band comes from A's own mean and standard deviation, so the trigger
 * level follows A's recent spread.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pct_M_Midpoint_Osc_XALZ : FormulaBase
    {
        public double N;

        public HK_Pct_M_Midpoint_Osc_XALZ()
        {
            AddParam("N", "11", "2", "100", "");//指標週期_每次均线计算的样本周期数.等价于static double N=11
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData LB = N; LB.Name = "LB";
            // For example, with HHV=20, LLV=10 and C=17, A = 100*(34-30)/10 = 40. A is 0 at the
            // window midpoint.
            FormulaData A = 100 * ((2 * C - HHV(H, LB) - LLV(L, LB)) / (HHV(H, LB) - LLV(L, LB))); A.Name = "A"; A.SetAttrs("ColorGreen");
            FormulaData B = EMA(A, 5); B.Name = "B"; B.SetAttrs("ColorRed");
            FormulaData UZ = MA(A, 34) + 1.3185 * STD(A, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            // The lower band is A's 34-bar mean less 1.3185 times its 34-bar standard deviation.
            FormulaData LZ = MA(A, 34) - 1.3185 * STD(A, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // A comes first, so the argument order decides the crossing direction.
            FormulaData Event = CROSS(A, LZ); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event}, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
