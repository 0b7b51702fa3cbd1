/*
 * Builds a single signal series from ten trend bands over C, where each band counts, across a
 * window of 7, 14, and so on up to 70 bars, how often C rose and how often it fell against the
 * previous bar. In each band, the A flag marks bars where rises outnumber falls and the B flag
 * marks bars where falls outnumber rises. The Long flag then holds while the latest A bar is more
 * recent than the latest B bar, and the Short flag holds in the reverse case. The ten Long flags
 * are summed and scaled by 10 into Total, which is smoothed by a 3-bar moving average into TotalA.
 * Event marks bars where Total crosses below TotalA, and Run returns only Event.
 */
using System.Collections.Generic;
using System.Linq;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Tags the formula with the HK user category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Cycle_Progression_7_Thru_70_XBS : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Needs no setup, because all series are built inside Run.
		/// </summary>
		public HK_Oracle_Bands_PS_Cycle_Progression_7_Thru_70_XBS()
		{
			
		}

		/// <summary>
		/// Each series below is defined from ones built before it, so the order must be kept: the A
		/// and B counts first, then the Long and Short flags, then Total, TotalA and Event.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider is stored on the instance before any series expression is built from
			// the inherited members.
			this.DataProvider = DP;
			// Collects the series to be returned; only one is added to it, at the end.
			System.Collections.Generic.List<JalveVel.Edge.Scripting.FormulaData> O = new System.Collections.Generic.List<JalveVel.Edge.Scripting.FormulaData>();
			
			// IF marks each bar where C is above its value one bar back (REF(C,1)), and SUM counts
			// those marks over the last 7 bars; the same is done for falls. B5 is true where falls
			// outnumber rises. Unchanged bars count as neither, so with 4 rises, 2 falls and 1
			// flat bar, B5 is false and A5 is true.
			JalveVel.Edge.Scripting.FormulaData B5 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 7)<JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 7);
			B5.Name = "B5";

			// A5 mirrors B5, and the two are never true on the same bar. On a tie, such as 3
			// rises, 3 falls and 1 flat bar, both are false, so that bar refreshes neither side.
			JalveVel.Edge.Scripting.FormulaData A5 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 7)>JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 7);
			A5.Name = "A5";

			// BARSSINCE gives how many bars back each flag was last true, and Long5 holds when A5
			// is the more recent. Example: A5 true on this bar (0) and B5 last true 5 bars ago
			// gives 0 < 5, so Long5 is true. Both counts grow by one on each tie bar, so Long5
			// stays true until B5 fires again.
			JalveVel.Edge.Scripting.FormulaData Long5 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A5)<JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");

			// Because A5 and B5 never fall on the same bar, the two BARSSINCE values differ once
			// both have occurred, and then exactly one of Long5 and Short5 is true.
			JalveVel.Edge.Scripting.FormulaData Short5 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A5)>JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");

			// This band is built the same way with a 14-bar window. Each later band adds 7 bars,
			// so the band numbered 5·k uses 7·k bars; here 10 maps to 14.
			JalveVel.Edge.Scripting.FormulaData B10 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 14)<JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 14);
			B10.Name = "B10";

			JalveVel.Edge.Scripting.FormulaData A10 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 14)>JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 14);
			A10.Name = "A10";

			JalveVel.Edge.Scripting.FormulaData Long10 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A10)<JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");

			JalveVel.Edge.Scripting.FormulaData Short10 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A10)>JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");

			// Third band, with a 21-bar window and the same A, B, Long and Short construction.
			JalveVel.Edge.Scripting.FormulaData B15 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 21)<JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 21);
			B15.Name = "B15";

			JalveVel.Edge.Scripting.FormulaData A15 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 21)>JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 21);
			A15.Name = "A15";

			JalveVel.Edge.Scripting.FormulaData Long15 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A15)<JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");

			JalveVel.Edge.Scripting.FormulaData Short15 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A15)>JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");

			// Fourth band, with a 28-bar window.
			JalveVel.Edge.Scripting.FormulaData B20 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 28)<JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 28);
			B20.Name = "B20";

			JalveVel.Edge.Scripting.FormulaData A20 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 28)>JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 28);
			A20.Name = "A20";

			JalveVel.Edge.Scripting.FormulaData Long20 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A20)<JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");

			JalveVel.Edge.Scripting.FormulaData Short20 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A20)>JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");

			// Fifth band, with a 35-bar window.
			JalveVel.Edge.Scripting.FormulaData B25 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 35)<JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 35);
			B25.Name = "B25";

			JalveVel.Edge.Scripting.FormulaData A25 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 35)>JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 35);
			A25.Name = "A25";

			JalveVel.Edge.Scripting.FormulaData Long25 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A25)<JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");

			JalveVel.Edge.Scripting.FormulaData Short25 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A25)>JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");

			// Sixth band, with a 42-bar window.
			JalveVel.Edge.Scripting.FormulaData B30 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 42)<JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 42);
			B30.Name = "B30";

			JalveVel.Edge.Scripting.FormulaData A30 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 42)>JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 42);
			A30.Name = "A30";

			JalveVel.Edge.Scripting.FormulaData Long30 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A30)<JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");

			JalveVel.Edge.Scripting.FormulaData Short30 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A30)>JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");

			// Seventh band, with a 49-bar window.
			JalveVel.Edge.Scripting.FormulaData B35 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 49)<JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 49);
			B35.Name = "B35";

			JalveVel.Edge.Scripting.FormulaData A35 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 49)>JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 49);
			A35.Name = "A35";

			JalveVel.Edge.Scripting.FormulaData Long35 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A35)<JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");

			JalveVel.Edge.Scripting.FormulaData Short35 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A35)>JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");

			// Eighth band, with a 56-bar window.
			JalveVel.Edge.Scripting.FormulaData B40 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 56)<JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 56);
			B40.Name = "B40";

			JalveVel.Edge.Scripting.FormulaData A40 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 56)>JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 56);
			A40.Name = "A40";

			JalveVel.Edge.Scripting.FormulaData Long40 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A40)<JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");

			JalveVel.Edge.Scripting.FormulaData Short40 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A40)>JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");

			// Ninth band, with a 63-bar window.
			JalveVel.Edge.Scripting.FormulaData B45 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 63)<JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 63);
			B45.Name = "B45";

			JalveVel.Edge.Scripting.FormulaData A45 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 63)>JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 63);
			A45.Name = "A45";

			JalveVel.Edge.Scripting.FormulaData Long45 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A45)<JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");

			JalveVel.Edge.Scripting.FormulaData Short45 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A45)>JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");

			// Tenth and longest band, with a 70-bar window. Each new bar moves its rise-minus-fall
			// difference by at most 2 out of 70 bars, so it changes side less readily than the
			// 7-bar band.
			JalveVel.Edge.Scripting.FormulaData B50 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 70)<JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 70);
			B50.Name = "B50";

			JalveVel.Edge.Scripting.FormulaData A50 = JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C > JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 70)>JalveVel.Edge.Scripting.FormulaBase.SUM(JalveVel.Edge.Scripting.FormulaBase.IF((C < JalveVel.Edge.Scripting.FormulaBase.REF(C, 1)), 1, 0), 70);
			A50.Name = "A50";

			JalveVel.Edge.Scripting.FormulaData Long50 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A50)<JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");

			JalveVel.Edge.Scripting.FormulaData Short50 = JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(A50)>JalveVel.Edge.Scripting.FormulaBase.BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");

			// Each Long flag adds 1 when true, so Total is 10 times the number of bands currently
			// long. It is 0 when no band is long and 100 when all ten are; for example, 7 long
			// bands give 70. The Short flags are not part of the sum.
			JalveVel.Edge.Scripting.FormulaData Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// TotalA is the 3-bar simple moving average of Total; for example, Total values of 80,
			// 90 and 70 average to 80.
			JalveVel.Edge.Scripting.FormulaData TotalA = JalveVel.Edge.Scripting.FormulaBase.MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Event marks bars where Total moves from above TotalA to below it. Example: on the
			// previous bar, Total is 90 against an average of (80 + 80 + 90) / 3 ≈ 83.3. On this
			// bar, Total drops to 70 and the average becomes (80 + 90 + 70) / 3 = 80, so 90 > 83.3
			// turns into 70 < 80 and the cross fires.
			JalveVel.Edge.Scripting.FormulaData Event = JalveVel.Edge.Scripting.FormulaBase.CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");

			// Only Event enters the output list, so it is the one series in the returned package.
			// The Long, Short, Total and TotalA series, with their names and colours, feed into it
			// but are not returned themselves.
			O.Add(Event);
			return(new JalveVel.Edge.Scripting.FormulaPackage(O.ToArray(), ""));
		}

		/// <summary>
		/// The display name matches the single returned series, Event.
		/// </summary>
		public override string LongName
		{
			get
			{
				return ("Event");
			}
		}

		public override string Description
		{
			get
			{
				return ("");
			}
		}
	}  
}
