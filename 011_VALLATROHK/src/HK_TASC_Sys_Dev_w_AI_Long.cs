/*
 * Flags long-entry bars by building a true/false Long condition from lagged comparisons of the
 * OHLC average, the high-low midpoint and the open-close midpoint, and returns only the bars where
 * that condition switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
	public class HK_TASC_Sys_Dev_w_AI_Long:FormulaBase
	{
		public HK_TASC_Sys_Dev_w_AI_Long():base()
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

			// In C# the comparisons bind before & and & binds before |, so Long is true when
			// either of the two three-part groups holds.
			var Long = (REF((avgp<medp),1)&REF(medp,2)<=REF(avgp,1)&REF(medbp,2)<=REF(avgp,3)|REF(avgp,1)<REF(medp,3)&REF(medbp,1)<REF(medp,2)&REF(medbp,1)<REF(medbp,2));

			Long.Name = "Long";
			Long.SetAttrs("Width2,ColorGreen");

			// Crossing above 0.5 fires on the bar where Long goes from false to true, not on every
			// bar it stays true.
			var Event = CROSSABOVE(Long, .5);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorGreen");

			return new FormulaPackage(new[] { Event });
		}

		public override string LongName
		{
			get { return "Long Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}

	}
}
