/*
 * Builds a crossing event from how far the close sits above or below its PRD-bar moving average,
 * measured on a square-root scale. Close and the average are each multiplied by N1 and
 * square-rooted, their difference is multiplied by 180 and smoothed over 2 bars, and CROSS against
 * the fixed level 30 gives the only series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


/// Formula ID: HK_Gann_SQ_52_XB30
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Gann_SQ_52_XB30 : FormulaBase
    {
        public double N1;
        public double PRD;

        public HK_Gann_SQ_52_XB30()
        {
            // Both parameters are integers: N1 defaults to 1 within 1 to 10, and the period
            // defaults to 52 within 1 to 52.
            AddParam("N1", "1", "1", "10", "", FormulaParamType.INT);
            AddParam("Prd", "52", "1", "52", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = MA(C, PRD);
            A.Name = "Step1";

            FormulaData B = N1 * C;
            B.Name = "Step2";

            FormulaData D = A * N1;
            D.Name = "Step3";

            FormulaData E = SQRT(B);
            E.Name = "Step4";

            FormulaData F = SQRT(D);
            F.Name = "Step5";

            FormulaData G = E - F;
            G.Name = "Step6";

            // 360 / 2 is 180 per unit of root difference; with N1 = 1, close 121 and average 100
            // give roots 11 and 10, so H = 180.
            FormulaData H = G * 360 / 2;
            H.Name = "Step7";
            FormulaData rr = MA(H, 2);
            //Paint the stick 
            rr.Name = "Step8";
            rr.SetAttrs("ColorStick");

            FormulaData Q3 = CROSS(30, rr);
            Q3.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Q3 }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
