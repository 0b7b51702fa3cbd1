/*
 * Fires an event on bars where the moving-average rank drops to 1 from a higher rank. The three
 * midpoint WMAs and the rank Total are computed as in the 3MA Rank code, where each strict
 * ordering gives a score of 2, 1, -1 or -2 and ties give 0. Run returns only the event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 3MA指标函数
    /// </summary>
    [UserCategory("HK")]
    public class HK_Profitunity_3_MA_Rank_Falling_1 : FormulaBase
    {
        public HK_Profitunity_3_MA_Rank_Falling_1()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("ColorGreen");
            FormulaData A2 = WMA((H + L) / 2, 13); A2.Name = "A2"; A2.SetAttrs("ColorRed");
            FormulaData A3 = WMA((H + L) / 2, 34); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
            FormulaData P2 = IF((A1 > A2) & (A2 > A3), 2, 0); P2.Name = "P2";
            FormulaData P1 = IF((((A1 > A3) & (A3 > A2))) | (((A2 > A1) & (A1 > A3))), 1, 0); P1.Name = "P1";
            FormulaData M1 = IF((((A2 > A3) & (A3 > A1))) | (((A3 > A1) & (A1 > A2))), -1, 0); M1.Name = "M1";
            FormulaData M2 = IF((A3 > A2) & (A2 > A1), -2, 0); M2.Name = "M2";
            // Total ranges over -2, -1, 0, 1 and 2, with 2 as the highest possible value.
            FormulaData Total = P2 + P1 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");
            // C# binds == and > tighter than &, so this reads (Total == 1) & (REF(Total, 1) > 1).
            // Since Total never exceeds 2, only a move from 2 to 1 fires.
            FormulaData Buy = (Total == 1) & REF(Total, 1) > 1; Buy.Name = "Event";
            return new FormulaPackage(
                                    new FormulaData[] {  
                                                        Buy
                                    }, "");

        }
        /// <summary>
        /// LongName returns the same text, Event, as the name given to the event series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
