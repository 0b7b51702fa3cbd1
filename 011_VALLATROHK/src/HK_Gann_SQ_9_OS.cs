/*
 * Builds a 0/1 series from closing prices. It takes the square root of N1 times the close,
 * subtracts the square root of N1 times the PRD-bar MA of the close, scales the difference by 360
 * / 2 and smooths it with a 2-bar MA into Step8. Violet bands sit 1.3185 STD of Step8 above and
 * below its 18-bar MA, and only Event is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Gann_SQ_9_OS : FormulaBase
	{
		public double N1;
		public double PRD;

		public HK_Gann_SQ_9_OS() : base()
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
			// With N1 = 1, a close of 100 and an MA of 81, Step6 is 10 - 9 = 1, and Step7 is 1 *
			// 360 / 2 = 180.
			FormulaData Step6 = Step4 - Step5; Step6.Name = "Step6";
			FormulaData Step7 = Step6 * (FormulaData)360 / (FormulaData)2; Step7.Name = "Step7";
			FormulaData Step8 = MA(Step7, 2); Step8.Name = "Step8";
			Step8.SetAttrs("ColorStick");
			FormulaData UZ = MA(Step8, 18) + (FormulaData)1.3185 * STD(Step8, 18); UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");
			FormulaData LZ = MA(Step8, 18) - (FormulaData)1.3185 * STD(Step8, 18); LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");
			// Event is 1 on bars where Step8 is below the lower band LZ and 0 on all other bars,
			// so UZ only shapes the bands and never the result.
			FormulaData Event = IF(Step8 < LZ, (FormulaData)1, (FormulaData)0); Event.Name = "Event";

			return new FormulaPackage(new[] { Event }, "");
		}

		public override string LongName => "Event";
		public override string Description => "";
	}
}
