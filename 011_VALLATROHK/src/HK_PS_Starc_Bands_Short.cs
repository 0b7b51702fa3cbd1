/*
 * Builds the same band-crossover states as the other band files, but returns only the shaded
 * regions and an Event series for Short. Short holds while the last crossing of the EMA and the
 * upper band is more recent than the last crossing of the lower band and the EMA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Starc_Bands_Short : FormulaBase
    {
        public HK_PS_Starc_Bands_Short()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // m and n are the same two band crossings as a and b in the sibling files, and they
            // carry those names as series labels.
            FormulaData m = CROSS(MA(C, 6) - ATR(15) * 2, EMA(C, 20));
            m.Name = "a";
            FormulaData n = CROSS(EMA(C, 20), MA(C, 6) + ATR(15) * 2);
            n.Name = "b";
            FormulaData Long = BARSSINCE(m) < BARSSINCE(n);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(m) > BARSSINCE(n);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData g = FILLRGN(Long > 0, 0, Long);
            g.SetAttrs("ExtendLR,Brush#50008000");
            FormulaData h = FILLRGN(Short > 0, 0, Short);
            h.SetAttrs("ExtendLR,Brush#50800000");
            // c is labelled Event; because Short is 0 or 1, passing 0.5 happens only on a bar
            // where Short changes value.
            FormulaData c = CROSS(Short, 0.5);
            c.Name = "Event";
            return new FormulaPackage(new FormulaData[] { g, h, c }, string.Empty);
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
