/*
 * Marks bars where the latest band cross and a 65-bar trend filter agree. It shades the long and
 * short regions and fires an event when the long state starts.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Starc_Bands_w_65CC_Long : FormulaBase
    {
        public HK_PS_Starc_Bands_w_65CC_Long() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // SUM over 5 bars exceeds 4 only if all 5 closes lie on one side of MA(C,65), so 4 of
            // 5 below still gives TD 0.
            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
            FormulaData a = CROSS((MA(C, 6) - ATR(15) * 2), EMA(C, 20)); a.Name = "a";
            FormulaData b = CROSS(EMA(C, 20), (MA(C, 6) + ATR(15) * 2)); b.Name = "b";
            // The comparisons bind before &, so this requires a to be newer than b and TD to be
            // up.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData FRLong = FILLRGN(Long > 0, 0, Long); FRLong.SetAttrs("Brush#50008000");
            FormulaData FRShort = FILLRGN(Short > 0, 0, Short); FRShort.SetAttrs("Brush#50800000");
            // Long is 0 or 1, so crossing 0.5 fires only on the bar it turns from 0 to 1.
            FormulaData EVENT = CROSS(Long, 0.5); EVENT.Name = "Event";

            return new FormulaPackage(new FormulaData[] { FRLong, FRShort, EVENT }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
