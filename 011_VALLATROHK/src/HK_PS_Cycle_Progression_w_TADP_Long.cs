/*
 * Scores each bar from -3 to +3 by where the close sits against its 50- and 200-bar averages. That
 * TD score is combined with an N-bar up/down close comparison into 0/1 Long and Short states, and
 * the code returns the shaded fills plus an Event series marking where Long switches on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using CustomFunc = JalveVel.Edge.Scripting.FormulaPackage;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Cycle_Progression_w_TADP_Long : FormulaBase
    {
        public double N;


        public HK_PS_Cycle_Progression_w_TADP_Long()
        {
            //instance custom param need to all using added into AddParam
            AddParam("N", "5", "2", "100", "", FormulaParamType.NumericOneTime);
        }

        public override CustomFunc Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";

            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            // At most one of the six phase series is nonzero on a bar, because each pairs an
            // ordering of the two averages with a close position consistent with it; equal values
            // leave all six at 0.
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

            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";

            // a is true when down closes outnumber up closes over the last N bars, and b is true
            // when up closes outnumber down closes; equal counts leave both false.
            FormulaData a = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
            a.Name = "a";

            FormulaData b = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
            b.Name = "b";

            // Long therefore holds when a occurred more recently than b and TD is 1, 2 or 3.
            FormulaData Long = (BARSSINCE(a) < BARSSINCE(b)) & (TD > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = (BARSSINCE(a) > BARSSINCE(b)) & (TD < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData FillLong = FILLRGN(Long > 0, 0, Long);
            FillLong.SetAttrs("Brush#50008000");

            FormulaData FillShort = FILLRGN(Short > 0, 0, Short);
            FillShort.SetAttrs("Brush#50800000");

            // Crossing 0.5 happens only on a 0-to-1 step of Long, giving one Event per Long run.
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = "Event";

            FormulaData[] FormulaResult = { FillLong, FillShort, Event};

            return new CustomFunc(FormulaResult, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

    }
}
