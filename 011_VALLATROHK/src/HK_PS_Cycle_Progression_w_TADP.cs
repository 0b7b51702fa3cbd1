/*
 * Classifies each bar into one of six phases from the close and its 50- and 200-bar averages,
 * scores them from -3 to +3 as TD, and gates an N-bar up/down close count with that score. The
 * resulting 0/1 Long and Short lines are returned with shaded fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using CustomFunc = JalveVel.Edge.Scripting.FormulaPackage;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Cycle_Progression_w_TADP : FormulaBase
    {
        public double N;


        public HK_PS_Cycle_Progression_w_TADP()
        {
            //instance custom param need to all using added into AddParam
            AddParam("N", "5", "2", "100", "", FormulaParamType.NumericOneTime);
        }

        public override CustomFunc Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ML1 = MA(CLOSE,50);
            ML1.Name = "ML1";

            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            // The six phase tests are mutually exclusive: with the 50-bar average below the
            // 200-bar one, the close can be between them, above both or below both, and likewise
            // with the averages reversed, so at most one phase is nonzero.
            FormulaData RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1), 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1), -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1), 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1), -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1), 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1), -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Summing therefore gives that phase's score; for example, the 50-bar average above
            // the 200-bar one with the close above both yields 3. Any equality among the three
            // values leaves every phase 0 and TD 0.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";

            FormulaData B = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
            B.Name = "B";

            FormulaData A = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
            A.Name = "A";

            // Long requires the up-dominant count to be more recent and TD to come from Rec, Acum
            // or Bull.
            FormulaData Long = (BARSSINCE(A) < BARSSINCE(B)) & (TD > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = (BARSSINCE(A) > BARSSINCE(B)) & (TD < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData FillLong = FILLRGN(Long > 0, 0, Long);
            FillLong.SetAttrs("Brush#50008000");

            FormulaData FillShort = FILLRGN(Short > 0, 0, Short);
            FillShort.SetAttrs("Brush#50800000");

            FormulaData[] FormulaResult = { Long, Short, FillLong, FillShort };

            return new CustomFunc(FormulaResult, "");
        }

        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }

    }
}
