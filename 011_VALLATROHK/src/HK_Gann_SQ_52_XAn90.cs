/*
 * Flags bars where a smoothed square-root oscillator of the close crosses the level -90, passing
 * the oscillator as CROSS's first argument. The close and its PRD-bar average feed the chain of
 * steps, and only the CROSS result is returned as Event.
 */
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Gann_SQ_52_XAn90 : FormulaBase
	{
		public double N1;
		public double PRD;

		public HK_Gann_SQ_52_XAn90()
		{
			AddParam("N1", "1", "1", "10", "", FormulaParamType.INTEGER);
			AddParam("Prd", "52", "1", "52", "", FormulaParamType.INTEGER);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Step7 is -90 when the root gap is -0.5; with N1 = 1 and average 81, a close of 72.25
			// (8.5 squared).
			DataProvider = DP; FormulaData Step1 = MA(C, PRD);
			Step1.Name = "Step1"; FormulaData Step2 = N1 * C;
			Step2.Name = "Step2"; FormulaData Step3 = Step1 * N1;
			Step3.Name = "Step3"; FormulaData Step4 = SQRT(Step2);
			Step4.Name = "Step4"; FormulaData Step5 = SQRT(Step3);
			Step5.Name = "Step5"; FormulaData Step6 = Step4 - Step5;
			Step6.Name = "Step6"; FormulaData Step7 = Step6 * 360 / 2;
			Step7.Name = "Step7"; FormulaData Step8 = MA(Step7, 2);
			Step8.Name = "Step8"; Step8.SetAttrs("ColorStick");
			FormulaData Event = CROSS(Step8, -90);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }
	}
}
