/*
 * Builds the composite A and returns a single flag series marking bars where A is above 100. A is
 * the 14-period RSI minus its own value nine bars back, plus a 3-bar average of a 3-period RSI.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 雷达截顶-指数大于100
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cutoff_Index_Greater_100 : FormulaBase
    {
        public HK_Cutoff_Index_Greater_100() : base() { }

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
            // The comparison is strict. An RSI of 65 against 35 nine bars back, plus an average of
            // 75, gives A = 105 and is flagged; exactly 100 is not.
            FormulaData Event = (A > 100);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
