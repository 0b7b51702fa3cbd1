/*
 * Shades chart bars as long, short or neutral by combining a 105-bar moving-average trend filter
 * with a breakout of a rolling seven-bar high or low. TD sets the trend direction, D11 and D12 set
 * the breakout levels, A7 and B7 mark when the close crosses them, and Long and Short hold only
 * while the newest cross and TD agree.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_7_Day_Range_Switch_w_105CC : FormulaBase
    {
        public HK_PS_7_Day_Range_Switch_w_105CC()
        {
        }

        public override string LongName => "System";

        public override string Description => "";

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // SUM over 5 bars exceeding 4 means all five closes were on one side of the 105-bar
            // average, so TD is -1 or 1; any mixed window gives 0.
            FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            // When the close beats yesterday's seven-bar high, the level drops to the current
            // seven-bar low; otherwise it stays at the seven-bar high.
            FormulaData D11 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6))))))));
            D11.Name = "D11";

            FormulaData D12 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6))))))));
            D12.Name = "D12";

            FormulaData A7 = CROSS(C, D11);
            A7.Name = "A7";

            FormulaData B7 = CROSS(D12, C);
            B7.Name = "B7";

            // A smaller BARSSINCE means the up-cross is more recent than the down-cross.
            FormulaData Long = BARSSINCE(A7) < BARSSINCE(B7) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = BARSSINCE(A7) > BARSSINCE(B7) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData fr = FILLRGN(Long > 0, 0, Long);
            fr.SetAttrs("Brush#50008000");

            FormulaData fr1 = FILLRGN(Short > 0, 0, Short);
            fr1.SetAttrs("Brush#50800000");

            // Fills bars where neither Long nor Short holds.
            FormulaData fr2 = FILLRGN(Long == 0 & Short == 0, 0, 1);
            fr2.SetAttrs("Brush#501E90FF");

            return new FormulaPackage(new FormulaData[5]
            {
                Long,
                Short,
                fr,
                fr1,
                fr2
            }, "");
        }
    }
}
