/*
 * Computes one Long flag by comparing SLOPELR(C, N) divided by C with MA of that ratio over 3
 * bars. IF maps the flag to 1 or 0 as AB, and Run returns CROSS(0.5, AB) as its only series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v4_XB0 : FormulaBase {
        public double N;

        public HK_Oracle_Bands_PS_Division_v4_XB0() {
            AddParam("N", "5", "2", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP) {

            DataProvider = DP;

            var Var = SLOPELR(C,N) / C; Var.Name= "Var";
            var A = Var > MA(Var,3); A.Name= "A";
            var B = Var < MA(Var,3); B.Name= "B";
            var Long = BARSSINCE(A) < BARSSINCE(B); Long.Name= "Long"; Long.SetAttrs("ColorGreen");
            var AB = IF(Long, 1, 0); AB.Name= "AB";
            // Here the fixed level 0.5 is the first operand and AB the second, the reverse of the
            // order CROSS(AB,0.5).
            var Event = CROSS(0.5,AB); Event.Name= "Event";

            return new FormulaPackage(new FormulaData []{ Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
