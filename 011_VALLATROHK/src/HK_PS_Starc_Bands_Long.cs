/*
 * Builds the same band-crossover states as the two-state version, but returns only the shaded
 * regions and an Event series for Long. a marks crossings of the lower band (6-bar MA minus twice
 * the 15-bar ATR) and the 20-bar EMA. b marks crossings of that EMA and the upper band (6-bar MA
 * plus twice the ATR).
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Starc_Bands_Long : FormulaBase
    {
        public HK_PS_Starc_Bands_Long()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData a = CROSS(MA(C, 6) - ATR(15) * 2, EMA(C, 20));
            a.Name = "a";
            FormulaData b = CROSS(EMA(C, 20), MA(C, 6) + ATR(15) * 2);
            b.Name = "b";
            // Long holds while the last a-bar is more recent than the last b-bar.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData g = FILLRGN(Long > 0, 0, Long);
            g.SetAttrs("ExtendLR,Brush#50008000");
            FormulaData h = FILLRGN(Short > 0, 0, Short);
            h.SetAttrs("ExtendLR,Brush#50800000");
            // Long takes only the values 0 and 1, so it passes 0.5 only on a bar where its value
            // changes.
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { g, h, Event }, string.Empty);
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
