/*
 * Produces an event series for the level -60, taken from a smoothed square-root gap between the
 * close and its PRD-bar moving average. Both are scaled by N1 before rooting, the difference is
 * multiplied by 180 and averaged over 2 bars, and CROSS(-60, rr) is the single series returned in
 * the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

/// Formula ID: HK_Gann_SQ_52_XBn60
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Gann_SQ_52_XBn60 : FormulaBase
    {
        public double N1;
        public double PRD;

        public HK_Gann_SQ_52_XBn60()
        {
            AddParam("N1", "1", "1", "10", "", FormulaParamType.INT);
            AddParam("Prd", "52", "1", "52", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = MA(C, PRD);
            A.Name = "Step1";

            // N1 scales both sides equally, so it changes the size of the gap but not its sign.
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

            // Example: close 81 and average 100 with N1 = 4 give roots 18 and 20, so G = -2 and H
            // = -360.
            FormulaData H = G * 360 / 2;
            H.Name = "Step7";
            FormulaData rr = MA(H, 2);
            //Paint the stick 
            rr.Name = "Step8";
            rr.SetAttrs("ColorStick");

            FormulaData Q4 = CROSS(-60, rr);
            Q4.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Q4 }, "");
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
