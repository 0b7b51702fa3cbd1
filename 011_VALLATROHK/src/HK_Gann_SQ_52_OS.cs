/*
 * Flags bars where a square-root oscillator of the close drops below a lower volatility band. Run
 * builds each series from the one before, sets bands 1.3185 standard deviations of Step8 either
 * side of its 18-bar mean, and returns only Event.
 */
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Gann_SQ_52_OS : FormulaBase
	{
		/// <summary>
		/// N1 multiplies both terms under the square roots, so it scales the oscillator by
		/// sqrt(N1); N1 = 4 doubles it.
		/// </summary>
		public double N1;
		public double PRD;

		public HK_Gann_SQ_52_OS()
		{
			AddParam("N1", "1", "1", "10", "", FormulaParamType.INTEGER);
			AddParam("Prd", "52", "1", "52", "", FormulaParamType.INTEGER);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; FormulaData Step1 = MA(C, PRD);
			Step1.Name = "Step1"; FormulaData Step2 = N1 * C;
			Step2.Name = "Step2"; FormulaData Step3 = Step1 * N1;
			Step3.Name = "Step3"; FormulaData Step4 = SQRT(Step2);
			Step4.Name = "Step4"; FormulaData Step5 = SQRT(Step3);
			Step5.Name = "Step5"; FormulaData Step6 = Step4 - Step5;
			Step6.Name = "Step6"; FormulaData Step7 = Step6 * 360 / 2;
			Step7.Name = "Step7"; FormulaData Step8 = MA(Step7, 2);
			Step8.Name = "Step8"; Step8.SetAttrs("ColorStick");
			FormulaData UZ = MA(Step8, 18) + 1.3185 * STD(Step8, 18);
			UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
			FormulaData LZ = MA(Step8, 18) - 1.3185 * STD(Step8, 18);
			LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
			// Event is 1 only while Step8 is strictly below LZ, otherwise 0.
			FormulaData Event = IF(Step8 < LZ, 1,0);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }
	}
}
