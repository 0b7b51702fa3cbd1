/*
 * Emits one event series where a smoothed, scaled square-root gap between the close and its
 * PRD-bar average meets the 90 level. The gap is multiplied by 180 and averaged over 2 bars first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Gann_SQ_9_XB90 : FormulaBase
    {
        public double N1;
        public double PRD;

        public HK_Gann_SQ_9_XB90()
        {
            // N1 defaults to 1 within 1–10, and Prd defaults to 9 within 1–9.
            AddParam("N1", "1", "1", "10", "");
            AddParam("Prd", "9", "1", "9", "");
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
 
            var S0 = MA(C, PRD);
            S0.Name = "Step1";
            var S1 = N1 * C;
            S1.Name = "Step2";

            var S2 = S0 * N1;
            S2.Name = "Step3";

            var S3 = SQRT(S1);
            S3.Name = "Step4";

            var S4 = SQRT(S2);
            S4.Name = "Step5";
            // Because N1 multiplies both values under the roots, the gap grows with its square
            // root. Example: N1 = 4, C = 100, MA = 81 give 20 - 18 = 2, so Step7 is 360.
            var S5 = S3 - S4;
            S5.Name = "Step6";
            var S6 = S5 * 360 / 2;
            S6.Name = "Step7";
            var S7 = MA(S6, 2);
            S7.Name = "Step8";
            S7.SetAttrs("ColorStick");
            // 90 matches a root gap of 0.5 before smoothing: for example N1 = 1, C = 110.25, MA =
            // 100.
            var Event = CROSS(90, S7);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] {Event}, "");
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
        #endregion
    }
}
