/*
 * Marks each bar as long, short or neutral from two conditions on price bars. The first is the
 * trend flag TD, set only when all of the last 5 closes sit on one side of their 105-bar average.
 * The second is a breakout switch: whichever crossing happened more recently, the close over D9 or
 * D10 over the close, picks the direction. Long, Short and three shaded regions are returned.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_6_Day_Range_Switch_w_105CC : FormulaBase
	{
		public HK_PS_6_Day_Range_Switch_w_105CC():base()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// SUM counts the bars in the last 5 where the comparison holds, and "> 4" means all 5
			// hold. So 5 of 5 closes below the average gives -1. With 4 of 5 below, the second
			// test runs, and it can only give 1 if all 5 closes are above.
			var TD = IF((SUM((C < MA(C, 105)), 5) > 4), -1, IF((SUM((C > MA(C, 105)), 5) > 4), 1, 0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");
			// The six-bar high is H now and H 1 to 5 bars back. If the close beats the previous
			// bar's six-bar high, D9 drops to the six-bar low; otherwise it is the six-bar high.
			// D10 mirrors this with lows.
			var D9 = IF((C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), 1)), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))));
			D9.Name = "D9";
			var D10 = IF((C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), 1)), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))));
			D10.Name = "D10";
			var A6 = CROSS(C, D9);
			A6.Name = "A6";
			var B6 = CROSS(D10, C);
			B6.Name = "B6";
			// A smaller BARSSINCE means more recent, so the upward cross is the latest event; with
			// equal counts neither Long nor Short holds.
			var Long = (BARSSINCE(A6) < BARSSINCE(B6) & TD > 0);
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			var Short = (BARSSINCE(A6) > BARSSINCE(B6) & TD < 0);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			var ST1 = FILLRGN((Long > 0), 0, Long);
			ST1.SetAttrs("Brush#50008000");
			var ST2 = FILLRGN((Short > 0), 0, Short);
			ST2.SetAttrs("Brush#50800000");
			// Shades bars where neither signal is active.
			var ST3 = FILLRGN(((Long == 0) & (Short == 0)), 0, 1);
			ST3.SetAttrs("Brush#501E90FF");
			return new FormulaPackage(new [] { Long, Short, ST1, ST2, ST3 }, "");
		}

		public override string LongName{
			get{return "System";}
		}

		public override string Description{
			get{return "";}
		}
	}
}
