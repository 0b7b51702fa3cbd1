/*
 * Computes Step8 from closing prices: the root of N1 times the close, minus the root of N1 times
 * the PRD-bar MA, times 360 / 2, smoothed by a 2-bar MA. It returns only Event, which is CROSS of
 * Step8 against the constant 60, with Step8 as the first argument.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Gann_SQ_9_XA60 : FormulaBase
	{
		public double N1;
		public double PRD;

		public HK_Gann_SQ_9_XA60() : base()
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
			// With N1 = 2, a close of 50 and an MA of 32, Step6 is 10 - 8 = 2, and Step7 is 360.
			FormulaData Step6 = Step4 - Step5; Step6.Name = "Step6";
			FormulaData Step7 = Step6 * (FormulaData)360 / (FormulaData)2; Step7.Name = "Step7";
			FormulaData Step8 = MA(Step7, 2); Step8.Name = "Step8";
			Step8.SetAttrs("ColorStick");
			FormulaData Event = CROSS(Step8, (FormulaData)60.0); Event.Name = "Event";

			return new FormulaPackage(new[] { Event }, "");
		}

		public override string LongName => "Event";
		public override string Description => "";
	}
}
