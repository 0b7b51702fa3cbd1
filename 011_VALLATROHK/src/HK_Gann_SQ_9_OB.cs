/*
 * Repeats the oscillator and the 18-bar upper band used by HK_Gann_SQ_9 with the same inputs, and
 * returns only a 0/1 Event series. Event is 1 on bars where the smoothed value is above UZ.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Gann_SQ_9_OB : FormulaBase
	{
		public double N1;
		public double PRD;

		public HK_Gann_SQ_9_OB()
		{
			this.AddParam("N1", "1", "1", "10", "", FormulaParamType.INTEGER);
			this.AddParam("Prd", "9", "1", "9", "", FormulaParamType.INTEGER);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData step1 = MA(C, this.PRD);
			step1.Name="Step1";
			FormulaData step2 = ((FormulaData)(this.N1) * C);
			step2.Name="Step2";
			FormulaData step3 = (step1 * (FormulaData)(this.N1));
			step3.Name="Step3";
			FormulaData step4 = SQRT(step2);
			step4.Name="Step4";
			FormulaData step5 = SQRT(step3);
			step5.Name="Step5";
			FormulaData step6 = (step4 - step5);
			step6.Name="Step6";
			FormulaData step7 = (step6 * (FormulaData)(360.0) / (FormulaData)(2.0));
			step7.Name="Step7";
			// This local is named ColorStick after its draw attribute. It holds the same 2-bar
			// smoothed value as _Temp_P in the charted version.
			FormulaData ColorStick = MA(step7, 2);
			ColorStick.Name="Step8";
			ColorStick.SetAttrs("ColorStick");
			FormulaData upperZone = (MA(ColorStick, 18) + ((FormulaData)(1.3185) * STD(ColorStick, 18)));
			upperZone.Name="UZ";
			upperZone.SetAttrs("Width2,ColorViolet");
			FormulaData _Temp_3=(MA(ColorStick, 18) - ((FormulaData)(1.3185) * STD(ColorStick, 18)));
			_Temp_3.Name="LZ";
			_Temp_3.SetAttrs("Width2,ColorViolet");
			// Uses a strict comparison, so a bar exactly at UZ gives 0. For example, with
			// ColorStick at 40 and UZ at 36.37, Event is 1.
			FormulaData eventSignal = IF((ColorStick > upperZone), (FormulaData)(1.0), (FormulaData)(0.0));
			eventSignal.Name="Event";
			return new FormulaPackage(new FormulaData[] {
				eventSignal
			}, @"");
		}
		/// <summary>
		/// Display name "Event", with an empty description.
		/// </summary>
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
