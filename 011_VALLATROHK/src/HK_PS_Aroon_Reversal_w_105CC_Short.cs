/*
 * Uses the same Long and Short states as the long variant: a newer Aroon extreme plus a five-bar
 * close run on one side of the 105-bar average. Here Event fires when Short switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_w_105CC_Short: FormulaBase
    {
        public double N;


        public HK_PS_Aroon_Reversal_w_105CC_Short()
        {
            this.AddParam("N", "14", "3", "100", "", FormulaParamType.Normal);
           

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;


            // The value is -1 only when all five recent closes are below the average, 1 only when
            // all five are above it, and 0 otherwise.
            FormulaData S = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            S.Name = "TD";
            S.SetAttrs("colorstick");

            FormulaData up = FML(DP, "Aroon(N)[Up]");
            up.Name = "A1";

            FormulaData down = FML(DP, "Aroon(N)[Down]");
            down.Name = "A2";


            FormulaData LA = up == 100 & down == 0;
            LA.Name = "a";

            FormulaData LB = up == 0 & down == 100;
            LB.Name = "b";

            FormulaData Long = BARSSINCE(LA) < BARSSINCE(LB) & S > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");


            // True when the latest LB is more recent than the latest LA and the close trend is -1.
            FormulaData Short = BARSSINCE(LA) > BARSSINCE(LB) & S < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");


            FormulaData L = FILLRGN(Long > 0, 0, Long);
            FormulaData SS = FILLRGN(Short > 0, 0, Short);
            L.SetAttrs("Brush#50008000");
            SS.SetAttrs("Brush#50800000");

            // Short is 0 or 1, so this marks only the bar where Short turns from 0 to 1.
            FormulaData E = CROSS(Short, 0.5);
            E.Name = "Event";

            return new FormulaPackage(new FormulaData[] { L, SS, E }, "");
        }
        public override string LongName
        {
            get
            {
                return "Event";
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
