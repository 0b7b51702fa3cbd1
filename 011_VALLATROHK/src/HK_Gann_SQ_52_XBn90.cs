/*
 * Reports where a smoothed square-root gap between the close and its PRD-bar moving average
 * crosses the level -90. Close and average are each multiplied by N1 and square-rooted, the
 * difference times 180 is smoothed over 2 bars, and only the CROSS result against -90 goes into
 * the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

/// Formula ID: HK_Gann_SQ_52_XBn90
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Gann_SQ_52_XBn90 : FormulaBase
    {
        public double N1;
        public double PRD;

        public HK_Gann_SQ_52_XBn90()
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

            // A negative G means the scaled close has a smaller root than the scaled average.
            FormulaData G = E - F;
            G.Name = "Step6";

            FormulaData H = G * 360 / 2;
            H.Name = "Step7";
            // The 2-bar average halves a one-bar jump: H of 0 then -180 gives -90, which reaches
            // the level used below.
            FormulaData rr = MA(H, 2);
            //Paint the stick 
            rr.Name = "Step8";
            rr.SetAttrs("ColorStick");

            FormulaData Q5 = CROSS(-90, rr);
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
