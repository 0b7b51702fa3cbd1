/*
 * Turns closing prices into 0/1 Long and Short signals and returns them with shaded fills. A
 * 65-bar average filter (TD) sets the allowed direction, and counts of up versus down closes over
 * N bars decide which side was dominant most recently.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using CustomFunc = JalveVel.Edge.Scripting.FormulaPackage;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Cycle_Progression_w_65CC : FormulaBase
    {
        public double N;


        public HK_PS_Cycle_Progression_w_65CC()
        {
            //instance custom param need to all using added into AddParam
            AddParam("N", "5", "2", "100", "", FormulaParamType.NumericOneTime);
        }

        public override CustomFunc Run(IDataProvider DP)
        {
            DataProvider = DP;

            // TD is -1 only when all five recent closes are below the 65-bar average, +1 only when
            // all five are above, otherwise 0.
            FormulaData TD = IF(SUM((C < MA(C, 65)), 5) > 4, -1,
                                IF(SUM((C > MA(C, 65)), 5) > 4, 1, 0)
                               );
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            // With N = 5, three up closes and two down closes make A true; a tie leaves A and B
            // both false.
            FormulaData B = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
            B.Name = "B";

            FormulaData A = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
            A.Name = "A";

            FormulaData Long= (BARSSINCE(A) < BARSSINCE(B)) & (TD > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = (BARSSINCE(A) > BARSSINCE(B)) & (TD  < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData FillLong = FILLRGN(Long>0, 0, Long);
            FillLong.SetAttrs("Brush#50008000");

            FormulaData FillShort = FILLRGN(Short>0, 0, Short);
            FillShort.SetAttrs("Brush#50800000");

            FormulaData[] FormulaResult = { Long, Short, FillLong,  FillShort };

            return new CustomFunc(FormulaResult, "");
        }

        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }

    }
}
