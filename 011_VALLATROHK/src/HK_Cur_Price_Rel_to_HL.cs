/*
 * Measures the close's distance from its N1-bar highest high and from its N1-bar lowest low, both
 * as percentages, and returns the two series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Cur_Price_Rel_to_HL : FormulaBase
	{
		public double N1;
		
		public HK_Cur_Price_Rel_to_HL()
		{
			AddParam("N1", "252", "10", "1000", "", FormulaParamType.Integer);
		}

		public override string LongName
		{
			get
			{
				return "Indicator";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// With a close of 90 and a 252-bar highest high of 120, CPRTOHigh = (1 - 90/120) * 100
			// = 25. A lowest low of 60 gives CPRTOLow = (90/60 - 1) * 100 = 50.
			FormulaData CPRTOHigh = (1 - CLOSE / HHV(HIGH, N1)) * 100;
			CPRTOHigh.Name = "CPRTOHigh";
			CPRTOHigh.SetAttrs("Width2,ColorRed");
			FormulaData CPRTOLow = (CLOSE / LLV(LOW, N1) - 1) * 100;
			CPRTOLow.Name = "CPRTOLow";
			CPRTOLow.SetAttrs("Width2,ColorGreen");
			return new FormulaPackage(new FormulaData[] {
			CPRTOHigh,
			CPRTOLow}, "");
		}
	}
}
