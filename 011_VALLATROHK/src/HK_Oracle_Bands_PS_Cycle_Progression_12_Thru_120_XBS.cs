/*
 * Builds a breadth indicator that marks when short-term trend agreement across ten lookback
 * windows starts to weaken. For each window, it counts up closes and down closes, then keeps
 * whichever side was the majority more recently. The ten resulting Long flags are summed and
 * scaled to a 0–100 total, which is smoothed with a 3-bar moving average. Only the bars where the
 * total crosses below that average are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Cycle_Progression_12_Thru_120_XBS : FormulaBase
	{
		public HK_Oracle_Bands_PS_Cycle_Progression_12_Thru_120_XBS() : base() { }
		/// <summary>
		/// Each series is built from the previous ones, so the data provider must be set first.
		/// Every block below reuses the close series C through it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Sets the provider before any series is built, because C, REF, SUM and the other
			// functions read bars through it.
			DataProvider = DP;

			// The 12-bar up/down count. Each bar adds 1 to the up side if it closed above the
			// prior close, or 1 to the down side if it closed below. Unchanged closes count for
			// neither. B5 is true when down closes outnumber up closes. For example, 4 up, 7 down
			// and 1 flat makes B5 true.
			var B5 = SUM((IF((C > REF(C, 1)), 1, 0)), 12) < SUM((IF((C < REF(C, 1)), 1, 0)), 12);
			B5.Name = "B5";
			// This is the mirror of B5. When the up and down counts are equal, neither A5 nor B5
			// is true on that bar.
			var A5 = SUM((IF((C > REF(C, 1)), 1, 0)), 12) > SUM((IF((C < REF(C, 1)), 1, 0)), 12);
			A5.Name = "A5";
			// Long5 is true when the most recent up-majority bar is nearer than the most recent
			// down-majority bar. The state therefore stays on through tied or mixed stretches
			// until the other side takes the majority.
			var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			// Short5 is the opposite ordering. It is plotted but not used in the total.
			var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			// This block repeats the 12-bar logic with a 24-bar window. The following blocks step
			// the window by 12 bars, up to 120.
			var B10 = SUM((IF((C > REF(C, 1)), 1, 0)), 24) < SUM((IF((C < REF(C, 1)), 1, 0)), 24);
			B10.Name = "B10";
			var A10 = SUM((IF((C > REF(C, 1)), 1, 0)), 24) > SUM((IF((C < REF(C, 1)), 1, 0)), 24);
			A10.Name = "A10";
			var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			var B15 = SUM((IF((C > REF(C, 1)), 1, 0)), 36) < SUM((IF((C < REF(C, 1)), 1, 0)), 36);
			B15.Name = "B15";
			var A15 = SUM((IF((C > REF(C, 1)), 1, 0)), 36) > SUM((IF((C < REF(C, 1)), 1, 0)), 36);
			A15.Name = "A15";
			var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			var B20 = SUM((IF((C > REF(C, 1)), 1, 0)), 48) < SUM((IF((C < REF(C, 1)), 1, 0)), 48);
			B20.Name = "B20";
			var A20 = SUM((IF((C > REF(C, 1)), 1, 0)), 48) > SUM((IF((C < REF(C, 1)), 1, 0)), 48);
			A20.Name = "A20";
			var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			var B25 = SUM((IF((C > REF(C, 1)), 1, 0)), 60) < SUM((IF((C < REF(C, 1)), 1, 0)), 60);
			B25.Name = "B25";
			var A25 = SUM((IF((C > REF(C, 1)), 1, 0)), 60) > SUM((IF((C < REF(C, 1)), 1, 0)), 60);
			A25.Name = "A25";
			var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			var B30 = SUM((IF((C > REF(C, 1)), 1, 0)), 72) < SUM((IF((C < REF(C, 1)), 1, 0)), 72);
			B30.Name = "B30";
			var A30 = SUM((IF((C > REF(C, 1)), 1, 0)), 72) > SUM((IF((C < REF(C, 1)), 1, 0)), 72);
			A30.Name = "A30";
			var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			var B35 = SUM((IF((C > REF(C, 1)), 1, 0)), 84) < SUM((IF((C < REF(C, 1)), 1, 0)), 84);
			B35.Name = "B35";
			var A35 = SUM((IF((C > REF(C, 1)), 1, 0)), 84) > SUM((IF((C < REF(C, 1)), 1, 0)), 84);
			A35.Name = "A35";
			var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			var B40 = SUM((IF((C > REF(C, 1)), 1, 0)), 96) < SUM((IF((C < REF(C, 1)), 1, 0)), 96);
			B40.Name = "B40";
			var A40 = SUM((IF((C > REF(C, 1)), 1, 0)), 96) > SUM((IF((C < REF(C, 1)), 1, 0)), 96);
			A40.Name = "A40";
			var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			var B45 = SUM((IF((C > REF(C, 1)), 1, 0)), 108) < SUM((IF((C < REF(C, 1)), 1, 0)), 108);
			B45.Name = "B45";
			var A45 = SUM((IF((C > REF(C, 1)), 1, 0)), 108) > SUM((IF((C < REF(C, 1)), 1, 0)), 108);
			A45.Name = "A45";
			var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			var B50 = SUM((IF((C > REF(C, 1)), 1, 0)), 120) < SUM((IF((C < REF(C, 1)), 1, 0)), 120);
			B50.Name = "B50";
			var A50 = SUM((IF((C > REF(C, 1)), 1, 0)), 120) > SUM((IF((C < REF(C, 1)), 1, 0)), 120);
			A50.Name = "A50";
			var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			
			// Each Long flag adds 0 or 1, so the total runs from 0 to 100 in steps of 10. For
			// example, 6 long windows gives 60.
			var tot = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
			tot.Name = "Total";
			tot.SetAttrs("Width2,ColorBlack");
			
			// This is a 3-bar simple average of the total. For example, totals of 80, 70 and 40
			// average to about 63.3.
			var totMA = MA(tot, 3);
			totMA.Name = "TotalA";
			totMA.SetAttrs("Width2,ColorRed");
			
			// Event is true on a bar where the total moves from above its average to below it. In
			// the example above, a total of 40 against an average of about 63.3 would fire Event
			// if the previous total was above its own average.
			var Event = CROSSBELOW(tot, totMA);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorRed");
			// Only Event is packaged, so every other series is intermediate to this output.
			return new FormulaPackage(new[] { Event }, "");
		}
	
		/// <summary>
		/// The display name matches the single returned series.
		/// </summary>
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
