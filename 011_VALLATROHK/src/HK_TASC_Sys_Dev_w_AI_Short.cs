/*
 * Flags short-entry bars by building a true/false Short condition from comparisons of the OHLC
 * average, the high-low midpoint and the open-close midpoint, current and up to four bars back. It
 * returns only the bars where that condition switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
	public class HK_TASC_Sys_Dev_w_AI_Short:FormulaBase
	{
		public HK_TASC_Sys_Dev_w_AI_Short():base()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var avgp = (O+H+L+C)/4;
			avgp.Name = "avgp";
			var medp = (H+L)/2;
			medp.Name = "medp";
			var medbp = (O+C)/2;
			medbp.Name = "medbp";

			// The == test is true only when two prices match exactly; & binds before |, so each
			// line of this expression is one alternative.
			var Short = (REF((avgp<medbp),1) & REF(medp,2) == REF(medbp,3) & REF(medbp,1) <= REF(medbp,4) |
				REF(avgp,2) < medbp & REF(medp,4) <= REF(avgp,3) & REF((medbp <= avgp),1) |
				REF(avgp,2) < medbp & REF(medp,4) <= REF(avgp,3) & REF((medbp <= avgp),1));

			Short.Name = "Short";
			Short.SetAttrs("Width2,ColorRed");

			// Fires once on the bar where Short turns from false to true, drawn red.
			var Event = CROSSABOVE(Short, .5);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorRed");

			return new FormulaPackage(new[] { Event });
		}

		public override string LongName
		{
			get { return "Short Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}

	}
}
