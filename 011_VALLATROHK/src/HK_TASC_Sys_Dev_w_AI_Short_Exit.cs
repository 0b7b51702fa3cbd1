/*
 * Flags short-exit bars by building the same Short condition as the short-entry formula from
 * current and lagged comparisons of the three price midlines. It returns only the bars where that
 * condition switches off.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
	public class HK_TASC_Sys_Dev_w_AI_Short_Exit:FormulaBase
	{
		public HK_TASC_Sys_Dev_w_AI_Short_Exit():base()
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

			// The == test is true only on exactly equal prices; & binds before |, so each line is
			// one alternative.
			var Short = (REF((avgp<medbp),1) & REF(medp,2) == REF(medbp,3) & REF(medbp,1) <= REF(medbp,4) |
				REF(avgp,2) < medbp & REF(medp,4) <= REF(avgp,3) & REF((medbp <= avgp),1) |
				REF(avgp,2) < medbp & REF(medp,4) <= REF(avgp,3) & REF((medbp <= avgp),1));

			Short.Name = "Short";
			Short.SetAttrs("Width2,ColorRed");

			// Crossing below 0.5 fires on the bar where Short goes from true to false, drawn blue.
			var Event = CROSSBELOW(Short, .5);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorBlue");

			return new FormulaPackage(new[] { Event });
		}

		public override string LongName
		{
			get { return "Short Exit Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}

	}
}
