/*
 * Builds the TD filter and N-bar up/down close counts into 0/1 Long and Short states, then returns
 * the two fills and an Event series marking each bar where Short switches on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using CustomFunc = JalveVel.Edge.Scripting.FormulaPackage;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Cycle_Progression_w_65CC_Short : FormulaBase
    {
        public double N;


        public HK_PS_Cycle_Progression_w_65CC_Short()
        {
            //instance custom param need to all using added into AddParam
            AddParam("N", "5", "2", "100", "", FormulaParamType.NumericOneTime);
        }

        public override CustomFunc Run(IDataProvider DP)
        {
            DataProvider = DP;

            // TD is -1 when each of the last five closes is under the 65-bar average, +1 when each
            // is over, else 0.
            FormulaData TD = IF(SUM((C < MA(C, 65)), 5) > 4, -1,
                                IF(SUM((C > MA(C, 65)), 5) > 4, 1, 0)
                               );
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            FormulaData a = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
            a.Name = "a";

            FormulaData b = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
            b.Name = "b";

            FormulaData Long = (BARSSINCE(a) < BARSSINCE(b)) & (TD > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            // Short holds when the up-dominant condition b occurred more recently than the
            // down-dominant a, and TD is -1.
            FormulaData Short = (BARSSINCE(a) > BARSSINCE(b)) & (TD < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData FillLong = FILLRGN(Long > 0, 0, Long);
            FillLong.SetAttrs("Brush#50008000");

            FormulaData FillShort = FILLRGN(Short > 0, 0, Short);
            FillShort.SetAttrs("Brush#50800000");

            // A 0-to-1 step in Short crosses 0.5, so Event fires once on the first bar of each
            // Short run.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = "Event";

            FormulaData[] FormulaResult = { FillLong, FillShort, Event };

            return new CustomFunc(FormulaResult, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

    }
}
