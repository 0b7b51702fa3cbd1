/*
 * Builds a chart indicator that grades each bar by where the close sits against its 50- and
 * 200-bar averages. It also tracks a five-bar high/low range that flips when the close breaks out
 * of it, and shades the background as long, short or flat. Run sets the data provider, then
 * derives the trend codes, range levels, breakout crosses and fill regions in that order,
 * returning the long and short series and three fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_5_Day_Range_Switch_w_TADP : FormulaBase
    {
        public HK_PS_5_Day_Range_Switch_w_TADP()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series below is read.
            this.DataProvider = DP;
            FormulaData ML1 = MA(this.CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(this.CLOSE, 200);
            ML2.Name = "ML2";
            // With strict comparisons exactly one of these six conditions can hold, so their sum
            // at TD lies in -3..3, and it is 0 whenever any two of the values tie.
            FormulaData REC_P = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            REC_P.Name = "RecP";
            REC_P.SetAttrs("ColorLightGreen");
            FormulaData WARN_P = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WARN_P.Name = "WarnP";
            WARN_P.SetAttrs("ColorOrange");
            FormulaData ACUM_P = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            ACUM_P.Name = "AcumP";
            ACUM_P.SetAttrs("ColorGreen");
            FormulaData DISP_P = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DISP_P.Name = "DispP";
            DISP_P.SetAttrs("ColorRed");
            FormulaData BULL_P = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BULL_P.Name = "BullP";
            BULL_P.SetAttrs("ColorDarkGreen");
            FormulaData BEAR_P = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BEAR_P.Name = "BearP";
            BEAR_P.SetAttrs("ColorDarkRed");
            FormulaData RANGE_DIR_PREC = REC_P + WARN_P + ACUM_P + DISP_P + BULL_P + BEAR_P;
            RANGE_DIR_PREC.Name = "TD";
            // Normally the five-bar highest high, but if the close tops the previous bar's
            // five-bar high it becomes the five-bar lowest low; with a prior high of 10 and a
            // close of 11, D1 drops to the low.
            FormulaData H1 = (IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))), 1), (MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4)))))), (MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))))));
            H1.Name = "D1";
            // Mirror of D1: the five-bar low, switching to the five-bar high when the close falls
            // below the previous bar's five-bar low.
            FormulaData L1 = (IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), 1), (MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4)))))), (MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))))));
            L1.Name = "D2";
            FormulaData BREAK_UP = CROSS(C, H1);
            BREAK_UP.Name = "a";
            FormulaData BREAK_DOWN = CROSS(L1, C);
            BREAK_DOWN.Name = "b";
            // Long holds while the latest up-break is more recent than the latest down-break and
            // the trend code is positive.
            FormulaData LONG_BUT = BARSSINCE(BREAK_UP) < BARSSINCE(BREAK_DOWN) & RANGE_DIR_PREC > 0;
            LONG_BUT.Name = "Long";
            LONG_BUT.SetAttrs("ColorGreen");
            FormulaData SHORT_BUT = BARSSINCE(BREAK_UP) > BARSSINCE(BREAK_DOWN) & RANGE_DIR_PREC < 0;
            SHORT_BUT.Name = "Short";
            SHORT_BUT.SetAttrs("ColorRed");
            FormulaData LONG_BG = FILLRGN(LONG_BUT > 0, 0, LONG_BUT);
            LONG_BG.SetAttrs("Brush#50008000");
            FormulaData SHORT_BG = FILLRGN(SHORT_BUT > 0, 0, SHORT_BUT);
            SHORT_BG.SetAttrs("Brush#50800000");
            // Shades from 0 to 1 on bars where neither long nor short holds.
            FormulaData FLAT_BG = FILLRGN(LONG_BUT == 0 & SHORT_BUT == 0, 0, 1);
            FLAT_BG.SetAttrs("Brush#501E90FF");
            return new FormulaPackage(new FormulaData[]
            {
                LONG_BUT, SHORT_BUT, LONG_BG, SHORT_BG, FLAT_BG
            }, "");
        }

        public override string LongName
        {
            get
            {
                return "System";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
