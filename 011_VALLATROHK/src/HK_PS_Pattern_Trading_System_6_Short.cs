/*
 * Uses the same higher-bar and lower-bar state as the plain system, but returns only the shaded
 * regions and a short-entry Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_6_Short : FormulaBase
	{
		public HK_PS_Pattern_Trading_System_6_Short()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData higherBar = H > REF(H, 1) & L > REF(L, 1);
			higherBar.Name = "a";
			FormulaData lowerBar = H < REF(H, 1) & L < REF(L, 1);
			lowerBar.Name = "b";
			// A higher bar and a lower bar can never fall on the same bar, so once both have
			// occurred exactly one of Long and Short holds.
			FormulaData Long = BARSSINCE(higherBar) < BARSSINCE(lowerBar);
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(higherBar) > BARSSINCE(lowerBar);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData back1 = FILLRGN(Long > 0, 0, Long);
			back1.SetAttrs("Brush#50008000");
			FormulaData back2 = FILLRGN(Short > 0, 0, Short);
			back2.SetAttrs("Brush#50800000");
			// CROSS fires only on the bar where Short goes from 0 to 1, the first bar of each
			// Short stretch.
			FormulaData Event = CROSS(Short, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new[] { back1, back2, Event }, "");
		}
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
