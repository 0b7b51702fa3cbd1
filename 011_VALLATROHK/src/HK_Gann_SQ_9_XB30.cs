/*
 * Computes Step8 from closing prices: the root of N1 times the close, minus the root of N1 times
 * the PRD-bar MA, times 360 / 2, smoothed by a 2-bar MA. It returns only Event, which is CROSS
 * with the constant 30 as the first argument and Step8 as the second.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Gann_SQ_9_XB30 : FormulaBase
	{
		public double N1;
		public double PRD;

		public HK_Gann_SQ_9_XB30() : base()
		{
			AddParam("N1", "1", "1", "10", "", FormulaParamType.Integer);
			AddParam("Prd", "9", "1", "9", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData Step1 = MA(C, this.PRD); Step1.Name = "Step1";
			FormulaData Step2 = (FormulaData)this.N1 * C; Step2.Name = "Step2";
			FormulaData Step3 = Step1 * (FormulaData)this.N1; Step3.Name = "Step3";
			FormulaData Step4 = SQRT(Step2); Step4.Name = "Step4";
			FormulaData Step5 = SQRT(Step3); Step5.Name = "Step5";
			FormulaData Step6 = Step4 - Step5; Step6.Name = "Step6";
			FormulaData Step7 = Step6 * (FormulaData)360 / (FormulaData)2; Step7.Name = "Step7";
			FormulaData Step8 = MA(Step7, 2); Step8.Name = "Step8";
			Step8.SetAttrs("ColorStick");
			// The constant comes first here, the reverse of the XA30 formula, which tests the same
			// 30 level with Step8 as the first argument.
			FormulaData Event = CROSS((FormulaData)30.0, Step8); Event.Name = "Event";

			return new FormulaPackage(new[] { Event }, "");
		}

		public override string LongName => "Event";
		public override string Description => "";
	}
}
