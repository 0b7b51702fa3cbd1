/*
 * Builds a price-breakout indicator. For each lookback from 2 to 11 bars it makes a pair of
 * stepped level series from recent highs and lows, detects when the close crosses each level, and
 * turns the two crossing histories into a long flag and a short flag. The ten long flags are
 * summed and scaled into a score from 0 to 100, smoothed by a 3-bar moving average, and the bar
 * where the score crosses above its average becomes the single returned series, Event. Every step
 * is a whole-series expression built once inside Run, so the order of the lines follows their data
 * dependencies only.
 */
using System.Windows;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the LANDERA category in the script picker.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_2_thru_11_Day_Range_Switch_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_2_thru_11_Day_Range_Switch_LANDANIX()
        {
        }
        /// <summary>
        /// Builds the whole chain of series against the given provider and returns a package
        /// holding only Event. The ten lookback blocks are identical apart from the window length
        /// and their display names: the N-bar block names its levels D(2N-3) and D(2N-2), so the
        /// 2-bar block uses D1/D2 and the 5-bar block uses D7/D8.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series below is built from C, H and L.
            DataProvider = DP;
			// Upper level for the 2-bar window. The test compares the close with the 2-bar highest
			// high taken one bar back, so it covers the two bars before this one and excludes the
			// current bar. While the close stays at or under that old high, D1 sits at max(H,
			// H[1]); once the close breaks above it, D1 drops to min(L, L[1]). Example: H is 10,
			// 12 and 11 for this bar and the two before it, so the old high is 12. A close of 11.8
			// leaves D1 at 12. A close of 12.5 flips D1 to the 2-bar low.
			var FML_2DayRange = IF((C > REF(MAX(new FormulaData[] {H, REF(H, 1)}), 1)), MIN(new FormulaData[] {L, REF(L, 1)}), MAX(new FormulaData[] {H, REF(H, 1)}));
			FML_2DayRange.Name = "D1";
			// Mirror of D1 for the downside. D2 sits at min(L, L[1]) until the close falls under
			// the 2-bar lowest low of the previous bar, then jumps up to max(H, H[1]), so the
			// level lands above the close on a breakdown.
			var FML_Cond1B = IF((C < REF(MIN(new FormulaData[] {L, REF(L, 1)}), 1)), MAX(new FormulaData[] {H, REF(H, 1)}), MIN(new FormulaData[] {L, REF(L, 1)}));
			FML_Cond1B.Name = "D2";
			// The close is the first argument here, so this marks a bar where the close passes
			// upward through D1. That happens on the upside breakout itself: D1 was at the high
			// above the close on the bar before and now sits at the low beneath it.
			var A2 = CROSS(C, FML_2DayRange);
			A2.Name = "A2";
			// Arguments are the other way round from A2, so this marks D2 passing above the close,
			// the bar where a breakdown lifts D2 from the low to the high.
			var B2 = CROSS(FML_Cond1B, C);
			B2.Name = "B2";
			// True when the last upward cross happened more recently than the last downward cross.
			// Example: A2 fired 3 bars ago and B2 fired 8 bars ago, so 3 < 8 and Long2 holds. When
			// both counts are equal, Long2 and Short2 are both false.
			var Long2 = BARSSINCE(A2) < BARSSINCE(B2);
			Long2.Name = "Long2";
			Long2.SetAttrs("ColorGreen");
			// Strict opposite comparison: the last downward cross is more recent. Because the
			// comparison is strict, equal counts leave this false as well as Long2.
			var Short2 = BARSSINCE(A2) > BARSSINCE(B2);
			Short2.Name = "Short2";
			Short2.SetAttrs("ColorRed");

			// Same construction with a 3-bar window. The inner MAX and MIN calls nest two-element
			// arrays so that H, H[1] and H[2] (and the matching lows) are all compared. The outer
			// REF(..., 1) again shifts the breakout test to the three bars before the current one.
			var FML_3DayRange = IF((C > REF(MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), REF(H, 2)})}), 1)), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), REF(L, 2)})}), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), REF(H, 2)})}));
			FML_3DayRange.Name = "D3";
			// Downside level for the 3-bar window, following the same rule as D2.
			var FML_Cond2B = IF((C < REF(MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), REF(L, 2)})}), 1)), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), REF(H, 2)})}), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), REF(L, 2)})}));
			FML_Cond2B.Name = "D4";
			var A3 = CROSS(C, FML_3DayRange);
			A3.Name = "A3";
			var B3 = CROSS(FML_Cond2B, C);
			B3.Name = "B3";
			var Long3 = BARSSINCE(A3) < BARSSINCE(B3);
			Long3.Name = "Long3";
			Long3.SetAttrs("ColorGreen");
			var Short3 = BARSSINCE(A3) > BARSSINCE(B3);
			Short3.Name = "Short3";
			Short3.SetAttrs("ColorRed");

			// 4-bar window. In the breakout test the highs nest as H[3] next to (H[1], H[2]),
			// while the returned high nests H[3] with H[2]. The set of bars is the same either
			// way, and max and min do not depend on order, so both sides see the same four highs.
			var FML_4DayRange = IF((C > REF(MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 1), REF(H, 2)})})}), 1)), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), REF(L, 3)})})}), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), REF(H, 3)})})}));
			FML_4DayRange.Name = "D5";
			var FML_Cond3B = IF((C < REF(MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), REF(L, 3)})})}), 1)), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), REF(H, 3)})})}), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), REF(L, 3)})})}));
			FML_Cond3B.Name = "D6";
			var A4 = CROSS(C, FML_4DayRange);
			A4.Name = "A4";
			var B4 = CROSS(FML_Cond3B, C);
			B4.Name = "B4";
			var Long4 = BARSSINCE(A4) < BARSSINCE(B4);
			Long4.Name = "Long4";
			Long4.SetAttrs("ColorGreen");
			var Short4 = BARSSINCE(A4) > BARSSINCE(B4);
			Short4.Name = "Short4";
			Short4.SetAttrs("ColorRed");

			// 5-bar window: each extra bar adds one more nested two-element MAX or MIN, reaching
			// REF(H, 4) and REF(L, 4).
			var FML_5DayRange = IF((C > REF(MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), REF(H, 4)})})})}), 1)), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), REF(L, 4)})})})}), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), REF(H, 4)})})})}));
			FML_5DayRange.Name = "D7";
			var FML_Cond4B = IF((C < REF(MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), REF(L, 4)})})})}), 1)), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), REF(H, 4)})})})}), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), REF(L, 4)})})})}));
			FML_Cond4B.Name = "D8";
			var A5 = CROSS(C, FML_5DayRange);
			A5.Name = "A5";
			var B5 = CROSS(FML_Cond4B, C);
			B5.Name = "B5";
			var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");

			// 6-bar window, reaching REF(H, 5) and REF(L, 5). Because the window is longer, the
			// close must clear a higher high or a lower low before this level flips, so it tends
			// to switch less often than the shorter ones.
			var FML_6DayRange = IF((C > REF(MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), REF(H, 5)})})})})}), 1)), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), REF(L, 5)})})})})}), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), REF(H, 5)})})})})}));
			FML_6DayRange.Name = "D9";
			var FML_Cond5B = IF((C < REF(MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), REF(L, 5)})})})})}), 1)), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), REF(H, 5)})})})})}), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), REF(L, 5)})})})})}));
			FML_Cond5B.Name = "D10";
			var A6 = CROSS(C, FML_6DayRange);
			A6.Name = "A6";
			var B6 = CROSS(FML_Cond5B, C);
			B6.Name = "B6";
			var Long6 = BARSSINCE(A6) < BARSSINCE(B6);
			Long6.Name = "Long6";
			Long6.SetAttrs("ColorGreen");
			var Short6 = BARSSINCE(A6) > BARSSINCE(B6);
			Short6.Name = "Short6";
			Short6.SetAttrs("ColorRed");

			// 7-bar window, reaching REF(H, 6) and REF(L, 6), built in the same nested pattern.
			var FML_7DayRange = IF((C > REF(MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), REF(H, 6)})})})})})}), 1)), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), REF(L, 6)})})})})})}), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), REF(H, 6)})})})})})}));
			FML_7DayRange.Name = "D11";
			var FML_Cond6B = IF((C < REF(MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), REF(L, 6)})})})})})}), 1)), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), REF(H, 6)})})})})})}), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), REF(L, 6)})})})})})}));
			FML_Cond6B.Name = "D12";
			var A7 = CROSS(C, FML_7DayRange);
			A7.Name = "A7";
			var B7 = CROSS(FML_Cond6B, C);
			B7.Name = "B7";
			var Long7 = BARSSINCE(A7) < BARSSINCE(B7);
			Long7.Name = "Long7";
			Long7.SetAttrs("ColorGreen");
			var Short7 = BARSSINCE(A7) > BARSSINCE(B7);
			Short7.Name = "Short7";
			Short7.SetAttrs("ColorRed");

			// 8-bar window, reaching REF(H, 7) and REF(L, 7). Changing the window means editing
			// the breakout test and both result branches together, or the test and the level would
			// cover different bars.
			var FML_8DayRange = IF((C > REF(MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), REF(H, 7)})})})})})})}), 1)), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), REF(L, 7)})})})})})})}), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), REF(H, 7)})})})})})})}));
			FML_8DayRange.Name = "D13";
			var FML_Cond7B = IF((C < REF(MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), REF(L, 7)})})})})})})}), 1)), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), REF(H, 7)})})})})})})}), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), REF(L, 7)})})})})})})}));
			FML_Cond7B.Name = "D14";
			var A8 = CROSS(C, FML_8DayRange);
			A8.Name = "A8";
			var B8 = CROSS(FML_Cond7B, C);
			B8.Name = "B8";
			var Long8 = BARSSINCE(A8) < BARSSINCE(B8);
			Long8.Name = "Long8";
			Long8.SetAttrs("ColorGreen");
			var Short8 = BARSSINCE(A8) > BARSSINCE(B8);
			Short8.Name = "Short8";
			Short8.SetAttrs("ColorRed");

			// 9-bar window, reaching REF(H, 8) and REF(L, 8).
			var FML_9DayRange = IF((C > REF(MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), MAX(new FormulaData[] {REF(H, 7), REF(H, 8)})})})})})})})}), 1)), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), MIN(new FormulaData[] {REF(L, 7), REF(L, 8)})})})})})})})}), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), MAX(new FormulaData[] {REF(H, 7), REF(H, 8)})})})})})})})}));
			FML_9DayRange.Name = "D15";
			var FML_Cond8B = IF((C < REF(MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), MIN(new FormulaData[] {REF(L, 7), REF(L, 8)})})})})})})})}), 1)), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), MAX(new FormulaData[] {REF(H, 7), REF(H, 8)})})})})})})})}), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), MIN(new FormulaData[] {REF(L, 7), REF(L, 8)})})})})})})})}));
			FML_Cond8B.Name = "D16";
			var A9 = CROSS(C, FML_9DayRange);
			A9.Name = "A9";
			var B9 = CROSS(FML_Cond8B, C);
			B9.Name = "B9";
			var Long9 = BARSSINCE(A9) < BARSSINCE(B9);
			Long9.Name = "Long9";
			Long9.SetAttrs("ColorGreen");
			var Short9 = BARSSINCE(A9) > BARSSINCE(B9);
			Short9.Name = "Short9";
			Short9.SetAttrs("ColorRed");

			// 10-bar window, reaching REF(H, 9) and REF(L, 9).
			var FML_10DayRange = IF((C > REF(MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), MAX(new FormulaData[] {REF(H, 7), MAX(new FormulaData[] {REF(H, 8), REF(H, 9)})})})})})})})})}), 1)), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), MIN(new FormulaData[] {REF(L, 7), MIN(new FormulaData[] {REF(L, 8), REF(L, 9)})})})})})})})})}), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), MAX(new FormulaData[] {REF(H, 7), MAX(new FormulaData[] {REF(H, 8), REF(H, 9)})})})})})})})})}));
			FML_10DayRange.Name = "D17";
			var FML_Cond9B = IF((C < REF(MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), MIN(new FormulaData[] {REF(L, 7), MIN(new FormulaData[] {REF(L, 8), REF(L, 9)})})})})})})})})}), 1)), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), MAX(new FormulaData[] {REF(H, 7), MAX(new FormulaData[] {REF(H, 8), REF(H, 9)})})})})})})})})}), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), MIN(new FormulaData[] {REF(L, 7), MIN(new FormulaData[] {REF(L, 8), REF(L, 9)})})})})})})})})}));
			FML_Cond9B.Name = "D18";
			var A10 = CROSS(C, FML_10DayRange);
			A10.Name = "A10";
			var B10 = CROSS(FML_Cond9B, C);
			B10.Name = "B10";
			var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");

			// 11-bar window, the longest, reaching REF(H, 10) and REF(L, 10). With the one-bar
			// shift in the test, the breakout check reads back as far as the 11th bar before the
			// current one.
			var FML_11DayRange = IF((C > REF(MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), MAX(new FormulaData[] {REF(H, 7), MAX(new FormulaData[] {REF(H, 8), MAX(new FormulaData[] {REF(H, 9), REF(H, 10)})})})})})})})})})}), 1)), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), MIN(new FormulaData[] {REF(L, 7), MIN(new FormulaData[] {REF(L, 8), MIN(new FormulaData[] {REF(L, 9), REF(L, 10)})})})})})})})})})}), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), MAX(new FormulaData[] {REF(H, 7), MAX(new FormulaData[] {REF(H, 8), MAX(new FormulaData[] {REF(H, 9), REF(H, 10)})})})})})})})})})}));
			FML_11DayRange.Name = "D19";
			var FML_Cond10B = IF((C < REF(MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), MIN(new FormulaData[] {REF(L, 7), MIN(new FormulaData[] {REF(L, 8), MIN(new FormulaData[] {REF(L, 9), REF(L, 10)})})})})})})})})})}), 1)), MAX(new FormulaData[] {H, MAX(new FormulaData[] {REF(H, 1), MAX(new FormulaData[] {REF(H, 2), MAX(new FormulaData[] {REF(H, 3), MAX(new FormulaData[] {REF(H, 4), MAX(new FormulaData[] {REF(H, 5), MAX(new FormulaData[] {REF(H, 6), MAX(new FormulaData[] {REF(H, 7), MAX(new FormulaData[] {REF(H, 8), MAX(new FormulaData[] {REF(H, 9), REF(H, 10)})})})})})})})})})}), MIN(new FormulaData[] {L, MIN(new FormulaData[] {REF(L, 1), MIN(new FormulaData[] {REF(L, 2), MIN(new FormulaData[] {REF(L, 3), MIN(new FormulaData[] {REF(L, 4), MIN(new FormulaData[] {REF(L, 5), MIN(new FormulaData[] {REF(L, 6), MIN(new FormulaData[] {REF(L, 7), MIN(new FormulaData[] {REF(L, 8), MIN(new FormulaData[] {REF(L, 9), REF(L, 10)})})})})})})})})})}));
			FML_Cond10B.Name = "D20";
			var A11 = CROSS(C, FML_11DayRange);
			A11.Name = "A11";
			var B11 = CROSS(FML_Cond10B, C);
			B11.Name = "B11";
			var Long11 = BARSSINCE(A11) < BARSSINCE(B11);
			Long11.Name = "Long11";
			Long11.SetAttrs("ColorGreen");
			var Short11 = BARSSINCE(A11) > BARSSINCE(B11);
			Short11.Name = "Short11";
			Short11.SetAttrs("ColorRed");

			// Adds the ten long flags as 0/1 values and multiplies by 10, giving a score from 0 to
			// 100 in steps of 10. Example: long holds for the 2- to 8-bar windows but not for 9,
			// 10 and 11, so the sum is 7 and Total is 70. The short flags play no part in the
			// score.
			var Total = (Long2 + Long3 + Long4 + Long5 + Long6 + Long7 + Long8 + Long9 + Long10 + Long11) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Simple 3-bar average of the score. Example: totals of 50, 60 and 70 give 60.
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Marks the bar where the score rises from at or below its average to above it.
			// Example: on the previous bar Total was 50 with an average of 60. On this bar Total
			// is 80 and the average of 60, 50 and 80 is about 63.3, so Event fires here.
			var Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

            // The package carries the Event series alone, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// Display name shown for this formula; it matches the name of the returned series.
        /// </summary>
        public override string LongName {
            get {
                return "Event";
            }
        }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description {
            get {
                return "";
            }
        }
    }
}
