/*
 * Flags bars where the composite A crosses upward through the higher of its 13-bar and 33-bar
 * moving averages, and returns that flag alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 雷达截顶-XA_Long
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cutoff_Index_XA_Long : FormulaBase
    {
        public HK_Cutoff_Index_XA_Long() : base() { }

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
            // MAX is taken bar by bar, so the threshold follows whichever average is on top. With
            // A1 = 40 and A2 = 55, A must rise through 55.
            FormulaData Event = CROSSABOVE(A, MAX(A1,A2));
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
