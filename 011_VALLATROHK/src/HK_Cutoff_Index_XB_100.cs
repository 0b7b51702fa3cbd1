/*
 * Returns a single flag series marking bars where the composite A, the RSI-based sum shared with
 * the other cutoff formulas, crosses downward through 100.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 雷达截顶-XB_100
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cutoff_Index_XB_100 : FormulaBase
    {
        public HK_Cutoff_Index_XB_100() : base() { }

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
            // This is the downward counterpart of the above-100 level test. A at 108 and then 97
            // flags the second bar, while a bar that merely stays under 100 does not.
            FormulaData Event = CROSSBELOW(A, 100);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
