/*
 * Compares the close with its PRD-bar moving average on a square-root scale and reports where that
 * comparison meets the level 90. Each series is multiplied by N1 and square-rooted, the difference
 * times 180 is smoothed over 2 bars, and only the CROSS result against 90 is returned to the
 * caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


/// Formula ID: HK_Gann_SQ_52_XB90
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Gann_SQ_52_XB90 : FormulaBase
    {
        public double N1;
        public double PRD;

        public HK_Gann_SQ_52_XB90()
        {
            AddParam("N1", "1", "1", "10", "", FormulaParamType.INT);
            AddParam("Prd", "52", "1", "52", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // PRD is the averaging length, at most 52 bars as registered in the constructor.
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

            // Example: close 100 and average 81 with N1 = 1 give roots 10 and 9, so G = 1 and H =
            // 180; two bars of 180 average to 180.
            FormulaData H = G * 360 / 2;
            H.Name = "Step7";
            FormulaData rr = MA(H, 2);
            //Paint the stick 
            rr.Name = "Step8";
            rr.SetAttrs("ColorStick");

            FormulaData Q5 = CROSS(90, rr);
            Q5.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Q5 }, "");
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
