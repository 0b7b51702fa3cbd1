/*
 * Builds a crossing event against the level -30 from the square-root gap between the close and its
 * PRD-bar moving average. Close and average are multiplied by N1, rooted, subtracted and
 * multiplied by 180, then averaged over 2 bars; the smoothed line turns negative only while the
 * close is under its average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

/// Formula ID: HK_Gann_SQ_52_XBn30
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Gann_SQ_52_XBn30 : FormulaBase
    {
        public double N1;
        public double PRD;

        public HK_Gann_SQ_52_XBn30()
        {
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

            // G is negative when the close is below the average, because the square root keeps
            // order.
            FormulaData G = E - F;
            G.Name = "Step6";

            // Close 81 and average 100 with N1 = 1 give roots 9 and 10, G = -1 and H = -180.
            FormulaData H = G * 360 / 2;
            H.Name = "Step7";
            FormulaData rr = MA(H, 2);
            //Paint the stick 
            rr.Name = "Step8";
            rr.SetAttrs("ColorStick");

            FormulaData Q3 = CROSS(-30, rr);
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
