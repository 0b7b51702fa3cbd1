/*
 * Adds a 105-bar trend filter to the band-crossover system. Long needs the last lower-band
 * crossing to be more recent than the last upper-band crossing and TD at 1. Short needs the
 * reverse and TD at -1.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Starc_Bands_w_105CC : FormulaBase
    {
        public HK_PS_Starc_Bands_w_105CC()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Each SUM counts how many of the last five closes fall below, or above, the 105-bar
            // MA, and TD is nonzero only when the count exceeds 4, meaning all five. With four of
            // five closes above, the count is 4 and TD stays 0.
            FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            FormulaData a = CROSS(MA(C, 6) - ATR(15) * 2, EMA(C, 20));
            a.Name = "a";
            FormulaData b = CROSS(EMA(C, 20), MA(C, 6) + ATR(15) * 2);
            b.Name = "b";
            // Whenever TD is 0, both Long and Short are off, whatever the band crossings show.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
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
