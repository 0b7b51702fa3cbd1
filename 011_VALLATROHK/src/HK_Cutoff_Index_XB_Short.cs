/*
 * Flags bars where the composite A crosses downward through the lower of its 13-bar and 33-bar
 * moving averages, mirroring the Long rule.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 雷达截顶-XB_Short
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cutoff_Index_XB_Short : FormulaBase
    {
        public HK_Cutoff_Index_XB_Short() : base() { }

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
            // MIN is taken per bar, so A must fall below both averages. With A1 = 40 and A2 = 55,
            // the cross is through 40.
            FormulaData Event = CROSSBELOW(A, MIN(A1,A2));
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
