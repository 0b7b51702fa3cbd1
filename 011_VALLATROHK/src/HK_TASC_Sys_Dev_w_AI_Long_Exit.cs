/*
 * Flags long-exit bars by building the same Long condition as the long-entry formula from lagged
 * comparisons of the three price midlines, and returns only the bars where that condition switches
 * off.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
	public class HK_TASC_Sys_Dev_w_AI_Long_Exit:FormulaBase
	{
		public HK_TASC_Sys_Dev_w_AI_Long_Exit():base()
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

			// The comparisons bind before & and & binds before |, so this is the OR of two
			// three-part groups.
			var Long = (REF((avgp<medp),1)&REF(medp,2)<=REF(avgp,1)&REF(medbp,2)<=REF(avgp,3)|REF(avgp,1)<REF(medp,3)&REF(medbp,1)<REF(medp,2)&REF(medbp,1)<REF(medbp,2));

			Long.Name = "Long";
			Long.SetAttrs("Width2,ColorGreen");

			// Crossing below 0.5 fires on the bar where Long goes from true to false.
			var Event = CROSSBELOW(Long, .5);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorBlue");

			return new FormulaPackage(new[] { Event });
		}

		public override string LongName
		{
			get { return "Long Exit Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}

	}
}
