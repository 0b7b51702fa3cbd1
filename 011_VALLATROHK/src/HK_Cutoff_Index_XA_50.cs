/*
 * Returns one flag series for bars where the composite A crosses upward through 50, using the same
 * RSI terms as the sibling formulas.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 雷达截顶-XA_50
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cutoff_Index_XA_50 : FormulaBase
    {
        public HK_Cutoff_Index_XA_50() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is attached before any series expression below is built.
            DataProvider = DP;
            FormulaData A = RSI(C, 14) - REF(RSI(C, 14), 9) + MA(RSI(C, 3), 3);
            A.Name = "A";
            A.SetAttrs("ColorGreen");
            FormulaData A1 = MA(A,13);
            A1.Name = "A1";
            A1.SetAttrs("ColorRed");
            FormulaData A2 = MA(A,33);
            A2.Name = "A2";
            A2.SetAttrs("ColorBlue");
            // For example, A at 46 on one bar and 53 on the next marks the second bar; A staying
            // above 50 afterwards does not mark again.
            FormulaData Event = CROSSABOVE(A, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
