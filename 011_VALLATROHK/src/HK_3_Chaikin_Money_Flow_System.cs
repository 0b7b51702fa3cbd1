/*
 * Builds a three-vote money flow indicator. The accumulation value AD is averaged over N1, N2 and
 * N3 bars and divided by the matching average volume. Each ratio votes +1 if positive and -1
 * otherwise, and the votes sum into Total, drawn as sticks.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_Chaikin_Money_Flow_System : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;

        public HK_3_Chaikin_Money_Flow_System()
        {
            AddParam("N1","3","3","100");
            AddParam("N2","5","5","100");
            AddParam("N3","8","8","100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            var xd = HIGH - LOW; xd.Name = "D";
            // Bars with HIGH equal to LOW give 0 instead of dividing by zero. Example: HIGH 14,
            // LOW 10, CLOSE 13 and VOL 100 give (3-1)/4*100 = 50.
            var xad = IF(xd == 0, 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / xd * VOL); xad.Name = "AD";
            var xmv1 = MA(VOL, N1); xmv1.Name = "MV1";
            var xcmf1 = IF(xmv1 == 0, 0, MA(xad, N1) / xmv1); xcmf1.Name = "CMF1";
            var xmv2 = MA(VOL, N2); xmv2.Name = "MV2";
            var xcmf2 = IF(xmv2 == 0, 0, MA(xad, N2) / xmv2); xcmf2.Name = "CMF2";
            var xmv3 = MA(VOL, N3); xmv3.Name = "MV3";
            var xcmf3 = IF(xmv3 == 0, 0, MA(xad, N3) / xmv3); xcmf3.Name = "CMF3";

            // A ratio of exactly 0, including the zero-volume fallback, counts as -1, so Total is
            // always odd: -3, -1, 1 or 3.
            var xcon1 = IF((xcmf1 > 0), 1, -1); xcon1.Name = "Con1";
            var xcon2 = IF((xcmf2 > 0), 1, -1); xcon2.Name = "Con2";
            var xcon3 = IF((xcmf3 > 0), 1, -1); xcon3.Name = "Con3";

            var xtotal = xcon1 + xcon2 + xcon3; xtotal.Name = "Total";xtotal.SetAttrs("colorstick");

            return new FormulaPackage(new FormulaData[] { xtotal }, "");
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
