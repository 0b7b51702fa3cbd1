/*
 * Puts each bar into one of six regimes by comparing the close with the 50- and 200-bar MAs. It
 * keeps the band-cross direction only where the regime sign agrees, and returns the long and short
 * flags with their shaded regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Starc_Bands_w_TADP : FormulaBase
    {
        public HK_PS_Starc_Bands_w_TADP() : base() { }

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
            // The six tests never overlap and cover every strict ordering that can occur, so TD is
            // 1, 2, 3 or one of their negatives, and 0 on any tie. Each positive state has the
            // close above ML1, and each negative state has it below.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; TD.Name = "TD";
            FormulaData a = CROSS((MA(C, 6) - ATR(15) * 2), EMA(C, 20)); a.Name = "a";
            FormulaData b = CROSS(EMA(C, 20), (MA(C, 6) + ATR(15) * 2)); b.Name = "b";
            // Example: ML1 100, ML2 110 and close 105 give RecP 1 and TD 1, so Long is 1 whenever
            // a is newer than b.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData FRLong = FILLRGN(Long > 0, 0, Long); FRLong.SetAttrs("Brush#50008000");
            FormulaData FRShort = FILLRGN(Short > 0, 0, Short); FRShort.SetAttrs("Brush#50800000");

            // Returns the 0/1 flags alongside their fills, with no event series.
            return new FormulaPackage(new FormulaData[] { Long, Short, FRLong, FRShort }, "");
        }

        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
}
