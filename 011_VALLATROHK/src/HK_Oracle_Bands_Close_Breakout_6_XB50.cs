/*
 * Scores how many of ten price channels currently favour an upward break, and flags the bar where
 * that score drops below half. For each lookback of 6, 12, up to 60 bars, a close more than two
 * 10-bar ATRs above the window's lowest low is an up signal. A close more than two ATRs below the
 * window's highest high is a down signal. The channel states are summed into one score, and only
 * the crossing series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Close_Breakout_6_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_Close_Breakout_6_XB50()
		{
		}

		/// <summary>
		/// Builds every series from the bars reached through DP and packages the Event series
		/// alone.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series below is built, since C, L, H and ATR are all evaluated from
			// this provider.
			DataProvider = DP;

			// Example: with a 6-bar lowest low of 100 and ATR(10) of 3, a close above 106 makes A5
			// true on that bar.
			var A5 = (C > LLV(L, 6) + 2 * ATR(10)); A5.Name = "A5";
			var B5 = (C < HHV(H, 6) - 2 * ATR(10)); B5.Name = "B5";
			// 1 when the last up signal is more recent than the last down signal. If both fire on
			// the same bar, the two counts are equal and the strict comparison gives 0.
			var AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0); AB5.Name = "AB5"; AB5.SetAttrs("Colorstick");

			// The same pattern repeats below with windows growing by 6 bars each, while the ATR
			// period stays at 10.
			var A10 = (C > LLV(L, 12) + 2 * ATR(10)); A10.Name = "A10";
			var B10 = (C < HHV(H, 12) - 2 * ATR(10)); B10.Name = "B10";
			var AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0); AB10.Name = "AB10"; AB10.SetAttrs("Colorstick");

			var A15 = (C > LLV(L, 18) + 2 * ATR(10)); A15.Name = "A15";
			var B15 = (C < HHV(H, 18) - 2 * ATR(10)); B15.Name = "B15";
			var AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0); AB15.Name = "AB15"; AB15.SetAttrs("Colorstick");

			var A20 = (C > LLV(L, 24) + 2 * ATR(10)); A20.Name = "A20";
			var B20 = (C < HHV(H, 24) - 2 * ATR(10)); B20.Name = "B20";
			var AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0); AB20.Name = "AB20"; AB20.SetAttrs("Colorstick");

			var A25 = (C > LLV(L, 30) + 2 * ATR(10)); A25.Name = "A25";
			var B25 = (C < HHV(H, 30) - 2 * ATR(10)); B25.Name = "B25";
			var AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0); AB25.Name = "AB25"; AB25.SetAttrs("Colorstick");

			var A30 = (C > LLV(L, 36) + 2 * ATR(10)); A30.Name = "A30";
			var B30 = (C < HHV(H, 36) - 2 * ATR(10)); B30.Name = "B30";
			var AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0); AB30.Name = "AB30"; AB30.SetAttrs("Colorstick");

			var A35 = (C > LLV(L, 42) + 2 * ATR(10)); A35.Name = "A35";
			var B35 = (C < HHV(H, 42) - 2 * ATR(10)); B35.Name = "B35";
			var AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0); AB35.Name = "AB35"; AB35.SetAttrs("Colorstick");

			var A40 = (C > LLV(L, 48) + 2 * ATR(10)); A40.Name = "A40";
			var B40 = (C < HHV(H, 48) - 2 * ATR(10)); B40.Name = "B40";
			var AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0); AB40.Name = "AB40"; AB40.SetAttrs("Colorstick");

			var A45 = (C > LLV(L, 54) + 2 * ATR(10)); A45.Name = "A45";
			var B45 = (C < HHV(H, 54) - 2 * ATR(10)); B45.Name = "B45";
			var AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0); AB45.Name = "AB45"; AB45.SetAttrs("Colorstick");

			var A50 = (C > LLV(L, 60) + 2 * ATR(10)); A50.Name = "A50";
			var B50 = (C < HHV(H, 60) - 2 * ATR(10)); B50.Name = "B50";
			var AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0); AB50.Name = "AB50"; AB50.SetAttrs("Colorstick");

			// Ten 0/1 flags times 10 give a score from 0 to 100; seven channels at 1 give 70.
			var Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
			Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");
			var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Fires on the bar where Total passes under the fixed level 50, for example 60 on the
			// prior bar and 40 on this one.
			var Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorRed");

			return new FormulaPackage(new FormulaData[] { Event }, "");

		}

		public override string LongName
		{
			get { return "Event"; }
		}
		public override string Description
		{
			get { return ""; }
		}
	}
}
