/*
 * Returns one flag series marking the bars where the composite A, built as in the other cutoff
 * formulas, crosses upward through zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 雷达截顶-XA_0
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cutoff_Index_XA_0 : FormulaBase
    {
        public HK_Cutoff_Index_XA_0() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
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
            // This marks the upward transition rather than the level. A at -5 and then 8 flags the
            // second bar, and later bars that stay above zero are not flagged again.
            FormulaData Event = CROSSABOVE(A, 0);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
