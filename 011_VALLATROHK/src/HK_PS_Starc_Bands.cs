/*
 * Turns band crossovers into a two-state long/short system and returns both states with their
 * shading. Long holds while the latest crossing of the lower band and the 20-bar EMA is more
 * recent than the latest crossing of the EMA and the upper band. Short holds in the reverse case.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Starc_Bands : FormulaBase
    {
        public HK_PS_Starc_Bands()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The lower band is the 6-bar MA minus twice the 15-bar ATR. With an MA of 100 and an
            // ATR of 3, it sits at 94 and the upper band at 106.
            FormulaData a = CROSS(MA(C, 6) - ATR(15) * 2, EMA(C, 20));
            a.Name = "a";
            FormulaData b = CROSS(EMA(C, 20), MA(C, 6) + ATR(15) * 2);
            b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData g = FILLRGN(Long > 0, 0, Long);
            g.SetAttrs("Brush#50008000");
            FormulaData h = FILLRGN(Short > 0, 0, Short);
            h.SetAttrs("Brush#50800000");
            return new FormulaPackage(new FormulaData[] { Long, Short, g, h }, string.Empty);
        }

        public override string LongName => "System";

        public override string Description => "";
    }
}
