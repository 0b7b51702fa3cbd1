/*
 * Two chart indicators build an 8-bar range switch from the high, low and close series of the data
 * provider, which each Run stores first. Each Run derives two switch lines from the highest high
 * and lowest low of the last eight bars. It detects closes crossing those lines and compares how
 * long ago each crossing happened to pick a side. The first class returns that long state plus an
 * event line for when it ends. The second gates long and short with a 105-bar moving-average trend
 * filter and adds shaded regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_8_Day_Range_Switch_Short : FormulaBase
    {
        public HK_PS_8_Day_Range_Switch_Short() : base()
        {

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // When the close breaks above the previous bar's eight-bar high, the line drops to the
            // current eight-bar low; otherwise it sits at the eight-bar high. REF(...,1) keeps the
            // current bar's own high out of the breakout test.
            var D13 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7)))))))), 1)
                , MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))
                , MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7))))))))
            );
            D13.Name = "D13";

            // Mirror of D13: a close below the previous bar's eight-bar low lifts the line to the
            // eight-bar high; otherwise it stays at the eight-bar low.
            var D14 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))
                , 1)
                , MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7))))))))
                , MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))
                );
            D14.Name = "D14";

            var A8 = CROSS(C, D13);
            A8.Name = "A8";

            var B8 = CROSS(D14, C);
            B8.Name = "B8";

            // True when the latest upward crossing is more recent than the latest downward one,
            // e.g. 2 bars since A8 against 5 since B8 gives 1.
            var Long = BARSSINCE(A8) < BARSSINCE(B8);
            Long.Name = "Long8";
            Long.SetAttrs("ColorGreen");

            // With the same argument order as B8, this marks the bar where Long falls from 1 to 0.
            var Event = CROSS(0.5, Long);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Long, Event });
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }


    [UserCategory("HK")]
    public class HK_PS_8_Day_Range_Switch_w_105CC : FormulaBase
    {
        public HK_PS_8_Day_Range_Switch_w_105CC() : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // This is 1 only when all five recent closes are above the 105-bar average and -1 when
            // all five are below. Four of five on one side gives 0.
            var TD = IF(SUM((C < MA(C, 105)), 5) > 4, -1, IF(SUM((C > MA(C, 105)), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            var D13 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7)))))))), 1)
                , MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))
                , MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7))))))))
            );
            D13.Name = "D13";

            var D14 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))
                , 1)
                , MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7))))))))
                , MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))
                );
            D14.Name = "D14";

            var A8 = CROSS(C, D13);
            A8.Name = "A8";

            var B8 = CROSS(D14, C);
            B8.Name = "B8";

            var Long = BARSSINCE(A8) < BARSSINCE(B8) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            // Equal BARSSINCE counts or a TD of 0 leave both Long and Short at 0, which the blue
            // fill below shades.
            var Short = BARSSINCE(A8) > BARSSINCE(B8) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            var fillgreen = FILLRGN((Long > 0), 0, Long);
            fillgreen.SetAttrs("Brush#50008000");
            var fillred = FILLRGN((Short > 0), 0, Short);
            fillred.SetAttrs("Brush#50800000");
            var fillblue = FILLRGN(Long == 0 & Short == 0, 0, 1); ;
            fillblue.SetAttrs("Brush#501E90FF");

            return new FormulaPackage(new FormulaData[] { Long, Short, fillgreen, fillred, fillblue });
        }

        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
}
