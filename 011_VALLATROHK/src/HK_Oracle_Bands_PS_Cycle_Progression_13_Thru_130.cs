/*
 * Draws a ten-row breadth chart from close-to-close direction. For ten lookback windows from 13 to
 * 130 bars, it counts up closes and down closes and turns each window into a Long flag. The flag
 * stays set from the last bar with an up majority until a bar with a down majority. The flags are
 * summed into Total, scaled 0 to 100, with a 3-bar average. Eleven fixed levels from 100 down to 0
 * split the panel into ten 10-unit strips, one per window with the shortest on top, and each strip
 * takes one brush while its flag is set and another while it is not. Every series is built inside
 * Run in dependency order, and only Total, TotalA and the strip lines and fills go into the
 * returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Cycle_Progression_13_Thru_130 : FormulaBase {
		public HK_Oracle_Bands_PS_Cycle_Progression_13_Thru_130 () {
		}

		/// <summary>
		/// Builds every series afresh from DP on each call; no state other than DataProvider is
		/// kept between calls.
		/// </summary>
		public override FormulaPackage Run (
			JalveVel.Edge.Scripting.DataProvider.IDataProvider DP
		) {
			// Set before any series expression below is built from C, so the formulas work on the
			// caller's bars.
			DataProvider = DP;

			// IF(C > REF(C, 1), 1, 0) is 1 on a bar that closed above the previous close, so its
			// 13-bar SUM counts up closes, and the mirrored form counts down closes. B5 holds
			// where down closes outnumber up closes. Unchanged closes count in neither sum, so 5
			// up, 5 down and 3 flat leaves both B5 and A5 false.
			var B5 = SUM (IF (C > REF (C, 1), 1, 0), 13) < SUM (IF (C < REF (C, 1), 1, 0), 13);
			B5.Name = "B5";
			// A5 holds where up closes outnumber down closes, so A5 and B5 are never true on the
			// same bar.
			var A5 = SUM (IF (C > REF (C, 1), 1, 0), 13) > SUM (IF (C < REF (C, 1), 1, 0), 13);
			A5.Name = "A5";
			// Long5 is set when A5 happened more recently than B5. For example, A5 last true 2
			// bars ago and B5 8 bars ago gives 2 < 8, so Long5 is 1 and stays 1 until a later B5.
			// It acts as a latch rather than a test of the current bar.
			var Long5 = BARSSINCE (A5) < BARSSINCE (B5);
			Long5.Name = "Long5";
			Long5.SetAttrs ("ColorGreen");
			// Strict opposite of Long5. Because A5 and B5 never share a bar, once both have
			// occurred their bar counts differ and exactly one of Long5 and Short5 is set.
			var Short5 = BARSSINCE (A5) > BARSSINCE (B5);
			Short5.Name = "Short5";
			Short5.SetAttrs ("ColorRed");
			// The same block repeats with the window stepping by 13. The suffix-10 group uses 26
			// bars, and each following group adds 13, up to 130 for the suffix-50 group.
			var B10 = SUM (IF (C > REF (C, 1), 1, 0), 26) < SUM (IF (C < REF (C, 1), 1, 0), 26);
			B10.Name = "B10";
			var A10 = SUM (IF (C > REF (C, 1), 1, 0), 26) > SUM (IF (C < REF (C, 1), 1, 0), 26);
			A10.Name = "A10";
			var Long10 = BARSSINCE (A10) < BARSSINCE (B10);
			Long10.Name = "Long10";
			Long10.SetAttrs ("ColorGreen");
			var Short10 = BARSSINCE (A10) > BARSSINCE (B10);
			Short10.Name = "Short10";
			Short10.SetAttrs ("ColorRed");
			var B15 = SUM (IF (C > REF (C, 1), 1, 0), 39) < SUM (IF (C < REF (C, 1), 1, 0), 39);
			B15.Name = "B15";
			var A15 = SUM (IF (C > REF (C, 1), 1, 0), 39) > SUM (IF (C < REF (C, 1), 1, 0), 39);
			A15.Name = "A15";
			var Long15 = BARSSINCE (A15) < BARSSINCE (B15);
			Long15.Name = "Long15";
			Long15.SetAttrs ("ColorGreen");
			var Short15 = BARSSINCE (A15) > BARSSINCE (B15);
			Short15.Name = "Short15";
			Short15.SetAttrs ("ColorRed");
			var B20 = SUM (IF (C > REF (C, 1), 1, 0), 52) < SUM (IF (C < REF (C, 1), 1, 0), 52);
			B20.Name = "B20";
			var A20 = SUM (IF (C > REF (C, 1), 1, 0), 52) > SUM (IF (C < REF (C, 1), 1, 0), 52);
			A20.Name = "A20";
			var Long20 = BARSSINCE (A20) < BARSSINCE (B20);
			Long20.Name = "Long20";
			Long20.SetAttrs ("ColorGreen");
			var Short20 = BARSSINCE (A20) > BARSSINCE (B20);
			Short20.Name = "Short20";
			Short20.SetAttrs ("ColorRed");
			var B25 = SUM (IF (C > REF (C, 1), 1, 0), 65) < SUM (IF (C < REF (C, 1), 1, 0), 65);
			B25.Name = "B25";
			var A25 = SUM (IF (C > REF (C, 1), 1, 0), 65) > SUM (IF (C < REF (C, 1), 1, 0), 65);
			A25.Name = "A25";
			var Long25 = BARSSINCE (A25) < BARSSINCE (B25);
			Long25.Name = "Long25";
			Long25.SetAttrs ("ColorGreen");
			var Short25 = BARSSINCE (A25) > BARSSINCE (B25);
			Short25.Name = "Short25";
			Short25.SetAttrs ("ColorRed");
			var B30 = SUM (IF (C > REF (C, 1), 1, 0), 78) < SUM (IF (C < REF (C, 1), 1, 0), 78);
			B30.Name = "B30";
			var A30 = SUM (IF (C > REF (C, 1), 1, 0), 78) > SUM (IF (C < REF (C, 1), 1, 0), 78);
			A30.Name = "A30";
			var Long30 = BARSSINCE (A30) < BARSSINCE (B30);
			Long30.Name = "Long30";
			Long30.SetAttrs ("ColorGreen");
			var Short30 = BARSSINCE (A30) > BARSSINCE (B30);
			Short30.Name = "Short30";
			Short30.SetAttrs ("ColorRed");
			var B35 = SUM (IF (C > REF (C, 1), 1, 0), 91) < SUM (IF (C < REF (C, 1), 1, 0), 91);
			B35.Name = "B35";
			var A35 = SUM (IF (C > REF (C, 1), 1, 0), 91) > SUM (IF (C < REF (C, 1), 1, 0), 91);
			A35.Name = "A35";
			var Long35 = BARSSINCE (A35) < BARSSINCE (B35);
			Long35.Name = "Long35";
			Long35.SetAttrs ("ColorGreen");
			var Short35 = BARSSINCE (A35) > BARSSINCE (B35);
			Short35.Name = "Short35";
			Short35.SetAttrs ("ColorRed");
			var B40 = SUM (IF (C > REF (C, 1), 1, 0), 104) < SUM (IF (C < REF (C, 1), 1, 0), 104);
			B40.Name = "B40";
			var A40 = SUM (IF (C > REF (C, 1), 1, 0), 104) > SUM (IF (C < REF (C, 1), 1, 0), 104);
			A40.Name = "A40";
			var Long40 = BARSSINCE (A40) < BARSSINCE (B40);
			Long40.Name = "Long40";
			Long40.SetAttrs ("ColorGreen");
			var Short40 = BARSSINCE (A40) > BARSSINCE (B40);
			Short40.Name = "Short40";
			Short40.SetAttrs ("ColorRed");
			var B45 = SUM (IF (C > REF (C, 1), 1, 0), 117) < SUM (IF (C < REF (C, 1), 1, 0), 117);
			B45.Name = "B45";
			var A45 = SUM (IF (C > REF (C, 1), 1, 0), 117) > SUM (IF (C < REF (C, 1), 1, 0), 117);
			A45.Name = "A45";
			var Long45 = BARSSINCE (A45) < BARSSINCE (B45);
			Long45.Name = "Long45";
			Long45.SetAttrs ("ColorGreen");
			var Short45 = BARSSINCE (A45) > BARSSINCE (B45);
			Short45.Name = "Short45";
			Short45.SetAttrs ("ColorRed");
			// Longest window, 130 bars. A50 or B50 needs a majority over that whole span, so
			// Long50 flips least often.
			var B50 = SUM (IF (C > REF (C, 1), 1, 0), 130) < SUM (IF (C < REF (C, 1), 1, 0), 130);
			B50.Name = "B50";
			var A50 = SUM (IF (C > REF (C, 1), 1, 0), 130) > SUM (IF (C < REF (C, 1), 1, 0), 130);
			A50.Name = "A50";
			var Long50 = BARSSINCE (A50) < BARSSINCE (B50);
			Long50.Name = "Long50";
			Long50.SetAttrs ("ColorGreen");
			var Short50 = BARSSINCE (A50) > BARSSINCE (B50);
			Short50.Name = "Short50";
			Short50.SetAttrs ("ColorRed");
			// With each flag 0 or 1, as the == 1 and == 0 tests below also assume, the sum runs 0
			// to 10 and the scale gives 0 to 100 in steps of 10. For example, 7 long windows give
			// 70, which lies exactly on band4.
			var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs ("Width2,ColorBlack");
			// Plain 3-bar average of Total. For example, Total of 60, 70 and 80 on consecutive
			// bars gives 70 on the last one.
			var TotalA = MA (Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs ("Width2,ColorRed");
			// The constants are wrapped as FormulaData so that the band arithmetic below produces
			// series that can be drawn and compared with other series.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// (110 − 0) / 11 = 10, the height of each strip and the step of Total.
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Each band sits one BandWidth below the last: band1 = 100, band2 = 90, and so on down
			// to band11 = 0. The 110 ceiling itself is never drawn, so Total's maximum of 100
			// meets band1.
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs ("Width2,ColorBlack");
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs ("Width2,ColorBlack");
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs ("Width2,ColorBlack");
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs ("Width2,ColorBlack");
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs ("Width2,ColorBlack");
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs ("Width2,ColorBlack");
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs ("Width2,ColorBlack");
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs ("Width2,ColorBlack");
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs ("Width2,ColorBlack");
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs ("Width2,ColorBlack");
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs ("Width2,ColorBlack");
			// Whatever Long5 is, the two track lines lie on band1 and band2 and only swap places.
			// The pair always bounds the 100 to 90 strip, which is the top strip.
			var track1_Long5 = IF (Long5 == 1, band1, band2);
			track1_Long5.Name = "track1_Long5";
			track1_Long5.SetAttrs (" width2,ColorBlack");
			// Mirror of track1_Long5, so the two lines never sit at the same level and the region
			// between them never collapses to zero height.
			var track2_Long5 = IF (Long5 == 1, band2, band1);
			track2_Long5.Name = "track2_Long5";
			track2_Long5.SetAttrs (" width2,ColorBlack");
			// FILLRGN shades between the two tracks on bars where its condition holds. Long5 == 1
			// here and Long5 == 0 below split the bars between them, so each bar of the strip gets
			// one of the two brushes according to the flag.
			var track1_fill_Long5 = FILLRGN (Long5 == 1, track1_Long5, track2_Long5);
			track1_fill_Long5.SetAttrs ("Brush#70008000");
			// Takes the bars where Long5 is 0, which covers Short5 and bars before A5 has ever
			// occurred.
			var track2_fill_Long5 = FILLRGN (Long5 == 0, track1_Long5, track2_Long5);
			track2_fill_Long5.SetAttrs ("Brush#70800000");
			var track1_Long10 = IF (Long10 == 1, band2, band3);
			track1_Long10.Name = "track1_Long10";
			track1_Long10.SetAttrs (" width2,ColorBlack");
			var track2_Long10 = IF (Long10 == 1, band3, band2);
			track2_Long10.Name = "track2_Long10";
			track2_Long10.SetAttrs (" width2,ColorBlack");
			var track1_fill_Long10 = FILLRGN (Long10 == 1, track1_Long10, track2_Long10);
			track1_fill_Long10.SetAttrs ("Brush#70008000");
			var track2_fill_Long10 = FILLRGN (Long10 == 0, track1_Long10, track2_Long10);
			track2_fill_Long10.SetAttrs ("Brush#70800000");
			var track1_Long15 = IF (Long15 == 1, band3, band4);
			track1_Long15.Name = "track1_Long15";
			track1_Long15.SetAttrs (" width2,ColorBlack");
			var track2_Long15 = IF (Long15 == 1, band4, band3);
			track2_Long15.Name = "track2_Long15";
			track2_Long15.SetAttrs (" width2,ColorBlack");
			var track1_fill_Long15 = FILLRGN (Long15 == 1, track1_Long15, track2_Long15);
			track1_fill_Long15.SetAttrs ("Brush#70008000");
			var track2_fill_Long15 = FILLRGN (Long15 == 0, track1_Long15, track2_Long15);
			track2_fill_Long15.SetAttrs ("Brush#70800000");
			var track1_Long20 = IF (Long20 == 1, band4, band5);
			track1_Long20.Name = "track1_Long20";
			track1_Long20.SetAttrs (" width2,ColorBlack");
			var track2_Long20 = IF (Long20 == 1, band5, band4);
			track2_Long20.Name = "track2_Long20";
			track2_Long20.SetAttrs (" width2,ColorBlack");
			var track1_fill_Long20 = FILLRGN (Long20 == 1, track1_Long20, track2_Long20);
			track1_fill_Long20.SetAttrs ("Brush#70008000");
			var track2_fill_Long20 = FILLRGN (Long20 == 0, track1_Long20, track2_Long20);
			track2_fill_Long20.SetAttrs ("Brush#70800000");
			var track1_Long25 = IF (Long25 == 1, band5, band6);
			track1_Long25.Name = "track1_Long25";
			track1_Long25.SetAttrs (" width2,ColorBlack");
			var track2_Long25 = IF (Long25 == 1, band6, band5);
			track2_Long25.Name = "track2_Long25";
			track2_Long25.SetAttrs (" width2,ColorBlack");
			var track1_fill_Long25 = FILLRGN (Long25 == 1, track1_Long25, track2_Long25);
			track1_fill_Long25.SetAttrs ("Brush#70008000");
			var track2_fill_Long25 = FILLRGN (Long25 == 0, track1_Long25, track2_Long25);
			track2_fill_Long25.SetAttrs ("Brush#70800000");
			var track1_Long30 = IF (Long30 == 1, band6, band7);
			track1_Long30.Name = "track1_Long30";
			track1_Long30.SetAttrs (" width2,ColorBlack");
			var track2_Long30 = IF (Long30 == 1, band7, band6);
			track2_Long30.Name = "track2_Long30";
			track2_Long30.SetAttrs (" width2,ColorBlack");
			var track1_fill_Long30 = FILLRGN (Long30 == 1, track1_Long30, track2_Long30);
			track1_fill_Long30.SetAttrs ("Brush#70008000");
			var track2_fill_Long30 = FILLRGN (Long30 == 0, track1_Long30, track2_Long30);
			track2_fill_Long30.SetAttrs ("Brush#70800000");
			var track1_Long35 = IF (Long35 == 1, band7, band8);
			track1_Long35.Name = "track1_Long35";
			track1_Long35.SetAttrs (" width2,ColorBlack");
			var track2_Long35 = IF (Long35 == 1, band8, band7);
			track2_Long35.Name = "track2_Long35";
			track2_Long35.SetAttrs (" width2,ColorBlack");
			var track1_fill_Long35 = FILLRGN (Long35 == 1, track1_Long35, track2_Long35);
			track1_fill_Long35.SetAttrs ("Brush#70008000");
			var track2_fill_Long35 = FILLRGN (Long35 == 0, track1_Long35, track2_Long35);
			track2_fill_Long35.SetAttrs ("Brush#70800000");
			var track1_Long40 = IF (Long40 == 1, band8, band9);
			track1_Long40.Name = "track1_Long40";
			track1_Long40.SetAttrs (" width2,ColorBlack");
			var track2_Long40 = IF (Long40 == 1, band9, band8);
			track2_Long40.Name = "track2_Long40";
			track2_Long40.SetAttrs (" width2,ColorBlack");
			var track1_fill_Long40 = FILLRGN (Long40 == 1, track1_Long40, track2_Long40);
			track1_fill_Long40.SetAttrs ("Brush#70008000");
			var track2_fill_Long40 = FILLRGN (Long40 == 0, track1_Long40, track2_Long40);
			track2_fill_Long40.SetAttrs ("Brush#70800000");
			var track1_Long45 = IF (Long45 == 1, band9, band10);
			track1_Long45.Name = "track1_Long45";
			track1_Long45.SetAttrs (" width2,ColorBlack");
			var track2_Long45 = IF (Long45 == 1, band10, band9);
			track2_Long45.Name = "track2_Long45";
			track2_Long45.SetAttrs (" width2,ColorBlack");
			var track1_fill_Long45 = FILLRGN (Long45 == 1, track1_Long45, track2_Long45);
			track1_fill_Long45.SetAttrs ("Brush#70008000");
			var track2_fill_Long45 = FILLRGN (Long45 == 0, track1_Long45, track2_Long45);
			track2_fill_Long45.SetAttrs ("Brush#70800000");
			// The last strip uses band10 and band11, from 10 down to 0. Each window takes the
			// adjacent band pair one step lower than the previous window, so the ten strips tile 0
			// to 100 without overlapping.
			var track1_Long50 = IF (Long50 == 1, band10, band11);
			track1_Long50.Name = "track1_Long50";
			track1_Long50.SetAttrs (" width2,ColorBlack");
			var track2_Long50 = IF (Long50 == 1, band11, band10);
			track2_Long50.Name = "track2_Long50";
			track2_Long50.SetAttrs (" width2,ColorBlack");
			var track1_fill_Long50 = FILLRGN (Long50 == 1, track1_Long50, track2_Long50);
			track1_fill_Long50.SetAttrs ("Brush#70008000");
			var track2_fill_Long50 = FILLRGN (Long50 == 0, track1_Long50, track2_Long50);
			track2_fill_Long50.SetAttrs ("Brush#70800000");
			// Turns off text display for the 20 track lines. Their values are only the fixed band
			// levels, while Total and TotalA keep their text.
			SETTEXTVISIBLE (track1_Long5, false);
			SETTEXTVISIBLE (track2_Long5, false);
			SETTEXTVISIBLE (track1_Long10, false);
			SETTEXTVISIBLE (track2_Long10, false);
			SETTEXTVISIBLE (track1_Long15, false);
			SETTEXTVISIBLE (track2_Long15, false);
			SETTEXTVISIBLE (track1_Long20, false);
			SETTEXTVISIBLE (track2_Long20, false);
			SETTEXTVISIBLE (track1_Long25, false);
			SETTEXTVISIBLE (track2_Long25, false);
			SETTEXTVISIBLE (track1_Long30, false);
			SETTEXTVISIBLE (track2_Long30, false);
			SETTEXTVISIBLE (track1_Long35, false);
			SETTEXTVISIBLE (track2_Long35, false);
			SETTEXTVISIBLE (track1_Long40, false);
			SETTEXTVISIBLE (track2_Long40, false);
			SETTEXTVISIBLE (track1_Long45, false);
			SETTEXTVISIBLE (track2_Long45, false);
			SETTEXTVISIBLE (track1_Long50, false);
			SETTEXTVISIBLE (track2_Long50, false);
			// Output order is Total and TotalA first, then for each window from suffix 5 to 50 its
			// two track lines followed by its two fills.
			return new FormulaPackage (
				new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, track1_fill_Long5, track2_fill_Long5, track1_Long10, track2_Long10, track1_fill_Long10, track2_fill_Long10, track1_Long15, track2_Long15, track1_fill_Long15, track2_fill_Long15, track1_Long20, track2_Long20, track1_fill_Long20, track2_fill_Long20, track1_Long25, track2_Long25, track1_fill_Long25, track2_fill_Long25, track1_Long30, track2_Long30, track1_fill_Long30, track2_fill_Long30, track1_Long35, track2_Long35, track1_fill_Long35, track2_fill_Long35, track1_Long40, track2_Long40, track1_fill_Long40, track2_fill_Long40, track1_Long45, track2_Long45, track1_fill_Long45, track2_fill_Long45, track1_Long50, track2_Long50, track1_fill_Long50, track2_fill_Long50 }, "");
		}
		/// <summary>
		/// Name reported for the formula. Description below is empty.
		/// </summary>
		public override string LongName { get { return @"Bands"; } }
		public override string Description { get { return @""; } }
	}
}
