/*
 * Scores each bar as 180 times the square-root gap between N1 times the close and N1 times its
 * PRD-bar average, then smooths with a two-bar average. It returns only the CROSS series of the
 * constant -60 against that score.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")] 
    public class HK_Gann_SQ_144_XBn60 : FormulaBase
    {
        public double N1;
        public double PRD;

        public HK_Gann_SQ_144_XBn60()
            : base()
        {
            AddParam("N1", "1", "1", "10", "", FormulaParamType.NORM);
            AddParam("Prd", "144", "1", "144", "", FormulaParamType.NORM);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var VAR1 = MA(C, PRD); VAR1.Name = "Step1";
            var VAR2 = N1 * C; VAR2.Name = "Step2";
            var VAR3 = VAR1 * N1; VAR3.Name = "Step3";
            var VAR4 = SQRT(VAR2); VAR4.Name = "Step4";
            var VAR5 = SQRT(VAR3); VAR5.Name = "Step5";
            var VAR6 = VAR4 - VAR5; VAR6.Name = "Step6";
            // A close of 100 against an average near 106.8 (roots 10 and about 10.333) gives a gap
            // of -1/3, so the score is -60.
            var VAR7 = VAR6 * 360 / 2; VAR7.Name = "Step7";
            // Averaging the latest two scores means a one-bar jump past the level moves this
            // series only half as far.
            var VAR8 = MA(VAR7, 2); VAR8.Name = "Step8"; VAR8.SetAttrs("ColorStick");
            var EVENT = CROSS(-60, VAR8); EVENT.Name = "Event";
            return new FormulaPackage(new FormulaData[] { EVENT }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
