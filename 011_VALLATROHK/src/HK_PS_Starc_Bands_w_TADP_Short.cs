/*
 * Scores each bar by where the close sits relative to the 50- and 200-bar MAs, and flags short
 * when a negative score meets a cross of EMA(C,20) over the upper band that is newer than the last
 * lower-band cross. It shades the long and short regions and emits an event when short starts.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Starc_Bands_w_TADP_Short : FormulaBase
    {
        public HK_PS_Starc_Bands_w_TADP_Short() : base() { }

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
            // Only one regime test can pass per bar, so TD is 0, 1, 2, 3 or one of their
            // negatives. All negative states have the close under ML1.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; TD.Name = "TD";
            FormulaData a = CROSS((MA(C, 6) - ATR(15) * 2), EMA(C, 20)); a.Name = "a";
            FormulaData b = CROSS(EMA(C, 20), (MA(C, 6) + ATR(15) * 2)); b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            // Example: ML1 100, ML2 110 and close 95 make BearP -3, so Short is 1 if b came after
            // a.
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData FRLong = FILLRGN(Long > 0, 0, Long); FRLong.SetAttrs("Brush#50008000");
            FormulaData FRShort = FILLRGN(Short > 0, 0, Short); FRShort.SetAttrs("Brush#50800000");
            // Short is 0 or 1, so this is 1 only on the bar where it switches on.
            FormulaData EVENT = CROSS(Short, 0.5); EVENT.Name = "Event";

            return new FormulaPackage(new FormulaData[] { FRLong, FRShort, EVENT}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
