/*
 * Combines the most recent band cross with a 65-bar trend filter into long and short flags. It
 * shades both and emits an event when the short state begins.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Starc_Bands_w_65CC_Short : FormulaBase
    {
        public HK_PS_Starc_Bands_w_65CC_Short() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // TD is -1 after 5 straight closes under MA(C,65), 1 after 5 straight closes above it,
            // and otherwise 0.
            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
            FormulaData a = CROSS((MA(C, 6) - ATR(15) * 2), EMA(C, 20)); a.Name = "a";
            FormulaData b = CROSS(EMA(C, 20), (MA(C, 6) + ATR(15) * 2)); b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            // Requires b to be newer than a; C# evaluates both comparisons before the &.
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData FRLong = FILLRGN(Long > 0, 0, Long); FRLong.SetAttrs("Brush#50008000");
            FormulaData FRShort = FILLRGN(Short > 0, 0, Short); FRShort.SetAttrs("Brush#50800000");
            // Short is 0 or 1, so this marks just the bar where it switches on.
            FormulaData EVENT = CROSS(Short, 0.5); EVENT.Name = "Event";

            return new FormulaPackage(new FormulaData[] { FRLong, FRShort, EVENT}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
