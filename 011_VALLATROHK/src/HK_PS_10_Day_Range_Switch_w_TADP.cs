/*
 * Classifies each bar by where the close sits against its 50- and 200-bar moving averages, then
 * combines that trend score with a ten-bar high/low breakout switch to flag long and short bars.
 * Run builds every series in order from the assigned provider and returns the two flags plus three
 * shaded background regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_10_Day_Range_Switch_w_TADP : FormulaBase
    {
        public HK_PS_10_Day_Range_Switch_w_TADP()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            // Each of the six conditions gives its constant only for one strict ordering of ML1,
            // ML2 and CLOSE. For example, ML1=100, ML2=110 and CLOSE=105 gives RecP 1.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            // The six orderings exclude each other, so TD lies between -3 and 3. A tie such as
            // CLOSE equal to ML1 leaves every term, and TD, at 0.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";
            // The nested MAX over H and REF(H,1..9) is the ten-bar high, and REF(...,1) shifts it
            // back one bar. When the close beats the previous ten-bar high, D17 becomes the
            // current ten-bar low; otherwise it is the current ten-bar high.
            FormulaData D17 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9))))))))))); ;
            D17.Name = "D17";
            // This mirrors D17. A close under the previous ten-bar low switches D18 to the current
            // ten-bar high.
            FormulaData D18 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9))))))))))); ;
            D18.Name = "D18";
            FormulaData A10 = CROSS(C, D17);
            A10.Name = "A10";
            FormulaData B10 = CROSS(D18, C);
            B10.Name = "B10";
            // Long needs the last upward cross to be newer than the last downward cross, plus a
            // positive TD. For example, A10 three bars ago, B10 eight bars ago and TD=2 gives
            // Long.
            FormulaData Long = BARSSINCE(A10) < BARSSINCE(B10) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(A10) > BARSSINCE(B10) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData BGNEUTRAL = FILLRGN(Long > 0, 0, Long);
            BGNEUTRAL.SetAttrs("Brush#50008000");
            FormulaData BGDOWN = FILLRGN(Short > 0, 0, Short);
            BGDOWN.SetAttrs("Brush#50800000");
            // CASH shades the bars where neither flag holds.
            FormulaData CASH = FILLRGN(Long == 0 & Short == 0, 0, 1);
            CASH.SetAttrs("Brush#501E90FF");
            // Only these five series are returned. ML1, TD, D17 and the other intermediates are
            // not part of the package.
            return new FormulaPackage(new FormulaData[] { Long, Short, BGNEUTRAL, BGDOWN, CASH }, "");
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
