/*
 * Combines the higher-bar and lower-bar state with a trend filter based on the 105-bar moving
 * average of closes. Long needs a positive filter and Short a negative one.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_6_w_105CC : FormulaBase
	{
		public HK_PS_Pattern_Trading_System_6_w_105CC()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// A 5-bar SUM of a 0/1 condition exceeds 4 only when the condition held on all five
			// bars. So TD is -1 after five closes below the average, 1 after five above, and 0
			// otherwise; four above and one below gives 0.
			FormulaData TD = IF(SUM((C < MA(C, 105)), 5) > 4, -1, IF(SUM((C > MA(C, 105)), 5) > 4, 1, 0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");
			FormulaData higherBar = H > REF(H, 1) & L > REF(L, 1);
			higherBar.Name = "a";
			FormulaData lowerBar = H < REF(H, 1) & L < REF(L, 1);
			lowerBar.Name = "b";
			// While TD is 0, neither Long nor Short holds, whichever bar type came last.
			FormulaData Long = BARSSINCE(higherBar) < BARSSINCE(lowerBar) & TD > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(higherBar) > BARSSINCE(lowerBar) & TD < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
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
