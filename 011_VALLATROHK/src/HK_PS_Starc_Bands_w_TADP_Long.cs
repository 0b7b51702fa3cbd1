/*
 * Builds a regime score from the close against the 50- and 200-bar moving averages. It allows long
 * or short only when the latest band cross points the same way, shades both states, and fires an
 * event when long begins.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Starc_Bands_w_TADP_Long : FormulaBase
    {
        public HK_PS_Starc_Bands_w_TADP_Long() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // At most one of the six terms is nonzero, since their conditions cannot hold
            // together. A tie between the close and either MA, or between the two MAs, gives 0.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; TD.Name = "TD";
            FormulaData a = CROSS((MA(C, 6) - ATR(15) * 2), EMA(C, 20)); a.Name = "a";
            FormulaData b = CROSS(EMA(C, 20), (MA(C, 6) + ATR(15) * 2)); b.Name = "b";
            // Example: ML1 120, ML2 110 and close 125 make BullP 3, so Long is 1 while the last a
            // is newer than the last b.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData FRLong = FILLRGN(Long > 0, 0, Long); FRLong.SetAttrs("Brush#50008000");
            FormulaData FRShort = FILLRGN(Short > 0, 0, Short); FRShort.SetAttrs("Brush#50800000");
            // Fires only on the single bar where Long changes from 0 to 1, not while it stays at
            // 1.
            FormulaData EVENT = CROSS(Long, 0.5); EVENT.Name = "Event";

            return new FormulaPackage(new FormulaData[] { FRLong, FRShort, EVENT }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
