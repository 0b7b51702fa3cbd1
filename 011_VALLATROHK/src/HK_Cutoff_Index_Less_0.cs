/*
 * Uses the same composite A as the other cutoff formulas, but the returned flag marks bars where A
 * drops below zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 雷达截顶-指数小于0
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cutoff_Index_Less_0 : FormulaBase
    {
        public HK_Cutoff_Index_Less_0() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before any series below is built.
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
            // A goes negative only when the 9-bar RSI drop outweighs the short average, as in 30 -
            // 60 + 20 = -10; exactly 0 is not flagged.
            FormulaData Event = (A < 0);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
