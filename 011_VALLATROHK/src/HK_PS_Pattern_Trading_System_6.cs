/*
 * Tracks a trend state from bar structure. A bar whose high and low are both above the previous
 * bar's starts Long, and one whose high and low are both below starts Short. BARSSINCE holds the
 * state until the opposite bar appears, so inside and outside bars leave it unchanged.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_6 : FormulaBase
	{
		public HK_PS_Pattern_Trading_System_6()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData higherBar = H > REF(H, 1) & L > REF(L, 1);
			higherBar.Name = "a";
			FormulaData lowerBar = H < REF(H, 1) & L < REF(L, 1);
			lowerBar.Name = "b";
			FormulaData Long = BARSSINCE(higherBar) < BARSSINCE(lowerBar);
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(higherBar) > BARSSINCE(lowerBar);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			// The fills shade each state's bars, and the package returns both the 0/1 lines and
			// the fills.
			FormulaData back1 = FILLRGN(Long > 0, 0, Long);
			back1.SetAttrs("Brush#50008000");
			FormulaData back2 = FILLRGN(Short > 0, 0, Short);
			back2.SetAttrs("Brush#50800000");
			return new FormulaPackage(new[] { Long, Short, back1, back2 }, "");
		}
		public override string LongName { get { return "System"; } }
		public override string Description { get { return ""; } }
	}
}
