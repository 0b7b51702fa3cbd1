/*
 * Emits a long-entry event built from the 65-bar trend filter and the three-bar range breakout
 * switch. Long holds when the latest upside cross is newer than the latest downside cross and the
 * last five closes all sat above the 65-bar average. Event fires on the bar Long switches on,
 * shown beside the Long and Short shaded regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    ///  HK_PS_3_Day_Range_Switch_w_65CC_Long
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_3_Day_Range_Switch_w_65CC_Long : FormulaBase
    {
        public HK_PS_3_Day_Range_Switch_w_65CC_Long()
        {

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // +1 or −1 only when all of the last five closes were on the same side of the 65-bar
            // close average; a mix of sides yields 0.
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
            // Long requires the upside cross to be the more recent event and the filter to be +1;
            // Short requires the opposite on both counts.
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
            // Long is 0 or 1, so crossing 0.5 marks only the first bar of each Long stretch.
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = "Event";

            // Long and Short reach the output only through the fills and Event.
            return new FormulaPackage(new FormulaData[] { Fill, Fill1, Event });
        }
        public override string LongName { get => "Event"; }
        public override string Description { get => ""; }
    }
}
