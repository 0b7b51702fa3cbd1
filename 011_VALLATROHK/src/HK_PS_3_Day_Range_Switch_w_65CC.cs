/*
 * Generates a long/short state switch from two inputs: a 65-bar close trend filter and the same
 * three-bar range breakout switch used by the event variants. Long and Short are returned as
 * lines, each with its own shaded region. A third shading marks bars where neither holds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    ///  HK_PS_3_Day_Range_Switch_w_65CC
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_3_Day_Range_Switch_w_65CC: FormulaBase
    {
        public HK_PS_3_Day_Range_Switch_w_65CC()
        {
            
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // SUM of a 0/1 condition over 5 bars exceeds 4 only when it held on all five, so −1
            // means five closes in a row below the 65-bar average and +1 five in a row above it;
            // anything mixed is 0.
            FormulaData YellowDot = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            YellowDot.Name = "TD";
            YellowDot.SetAttrs("colorstick");

            FormulaData D1 = IF(C > REF(MAX(H, MAX(REF(H, 1), REF(H, 2))), 1), MIN(L, MIN(REF(L, 1), REF(L, 2))), MAX(H, MAX(REF(H, 1), REF(H, 2))));
            D1.Name = "D1";
            FormulaData D2 = IF(C < REF(MIN(L, MIN(REF(L, 1), REF(L, 2))), 1), MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2))));
            D2.Name = "D2";
            FormulaData a = CROSS(C, D1);
            a.Name = "a";
            FormulaData b = CROSS(D2, C);
            b.Name = "b";
            // Same recency test as the rank-based variant, but gated by the trend filter's sign
            // instead of a rank score.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & YellowDot > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & YellowDot < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData Fill = FILLRGN(Long > 0, 0, Long);
            Fill.SetAttrs("Brush#50008000");
            FormulaData Fill1 = FILLRGN(Short > 0, 0, Short);
            Fill1.SetAttrs("Brush#50800000");
            // Neutral band from 0 to 1, drawn on bars where both Long and Short are off.
            FormulaData Fill2= FILLRGN(Long == 0 & Short == 0, 0, 1);
            Fill2.SetAttrs("Brush#501E90FF");
            
            // Unlike the event variants, the raw Long and Short series are part of the output
            // here.
            return new FormulaPackage(new FormulaData[] { Long, Short, Fill, Fill1, Fill2 });
        }
        public override string LongName { get => "System"; }
        public override string Description { get => ""; }
    }
}
