/*
 * Shades long and short regions for the N-bar linear-regression crossover, filtered by a trend
 * score TD taken from the close and its 50- and 200-bar averages. Six regime series each give a
 * fixed score when their three comparisons hold, and their sum is TD. Run returns the raw Long and
 * Short series and their fills, with no alert series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_TADP : FormulaBase
    {
        public double N;
        public HK_PS_Linear_Regression_Crossover_w_TADP()
        {
            AddParam("N", "21", "2", "100", "", FormulaParamType.INTEGER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so that CLOSE, C and the averages draw on this call's data.
            DataProvider = DP;

            var ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            var ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            // Given ML1 < ML2, the close lies either between the averages (1), above both (2) or
            // below both (-3). Example: ML1 = 100, ML2 = 110, close 105 gives RecP = 1.
            var RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            // The mirror cases, given ML1 > ML2, score -1, -2 and 3.
            var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Since the comparisons are strict, at most one of the six terms is nonzero on a bar,
            // so TD lies in -3..3. Any equality leaves TD at 0, which blocks both sides.
            var TD = RecP + WarnP + AcumP + DispP + BullP + BearP;

            TD.Name = "TD";

            // a and b are strict tests; a bar where LRC equals MA counts for neither.
            var a = LRC(C, N) > MA(C, N);
            a.Name = "a";
            var b = LRC(C, N) < MA(C, N);
            b.Name = "b";

            // Long needs a to be the more recent of the two states and any positive regime (1, 2
            // or 3). TD = -1 with a recent a yields no signal.
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Each fill spans from 0 up to the 0/1 series wherever that series is on.
            var LongF = FILLRGN(Long > 0, 0, Long);
            LongF.SetAttrs("Brush#50008000");
            var ShortF = FILLRGN(Short > 0, 0, Short);
            ShortF.SetAttrs("Brush#50800000");

            // The Long and Short lines and their fills are all returned.
            return new FormulaPackage(new FormulaData[] { Long, Short, LongF, ShortF}, "");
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
