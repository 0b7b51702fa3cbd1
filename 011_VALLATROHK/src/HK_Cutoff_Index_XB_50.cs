/*
 * Flags bars where the composite A crosses downward through 50 and returns that flag as the only
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 雷达截顶-XB_50
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cutoff_Index_XB_50 : FormulaBase
    {
        public HK_Cutoff_Index_XB_50() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is attached before the series expressions below are built.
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
            // For example, A at 55 on one bar and 44 on the next marks the second bar; later bars
            // that stay below 50 are not marked.
            FormulaData Event = CROSSBELOW(A, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
