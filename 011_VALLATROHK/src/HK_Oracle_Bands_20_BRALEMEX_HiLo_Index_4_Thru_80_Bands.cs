/*
 * Draws a stack of 21 horizontal strips that show, bar by bar, whether the close sits above or
 * below a past high-low midpoint over twenty lookbacks from 4 to 80 bars in steps of 4. Run first
 * builds a 0-to-100-centred score per lookback, turns each into a 0/1 flag, and sums the flags
 * into a 0–20 count. It then lays out 22 fixed levels spaced 2 apart. Each lookback gets its own
 * 2-unit strip filled in one of two colours by its flag, and a bottom strip is coloured by whether
 * the count rose or held against the previous bar. Only the strip boundaries and fills are
 * returned; the scores, flags and count stay internal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The attribute places the formula under the "HK" category; it has no effect on the
	/// calculation.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_BRALEMEX_HiLo_Index_4_Thru_80_Bands : FormulaBase
	{
		/// <summary>
		/// No state is set up here; everything is built per call inside Run.
		/// </summary>
		public HK_Oracle_Bands_20_BRALEMEX_HiLo_Index_4_Thru_80_Bands() : base() { }
		/// <summary>
		/// Builds every series from the provider's price data on each call and returns 84 drawable
		/// items, four per strip, ordered from the 80-bar strip at the top down to the count-change
		/// strip at the bottom.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the base before any of C, H or L is used below, so this
			// assignment has to stay first.
			DataProvider = DP;
			// For lookback n (4 here, 4·k for Bk), the n-bar midpoint (highest high + lowest low)
			// / 2 is taken as it stood n bars earlier. The close is divided by it and LOG is
			// applied, then the result is shifted and scaled so that a close equal to that
			// midpoint gives exactly 50. Example: midpoint 100 and close 110 give a ratio of 1.1
			// and a positive LOG, so B1 > 50. A close of 100 gives LOG(1) = 0, so B1 = 50. A close
			// of 90 gives a negative LOG, so B1 < 50.
			var B1 = (LOG(C / REF((HHV(H, 4) + LLV(L, 4)) / 2, 4)) + 1) * 50;
			// The twenty B expressions differ only in n, and B1 to B20 map to n = 4, 8, …, 80.
			// Changing one lookback means editing all four occurrences of n in that line.
			B1.Name = "B1";
			var B2 = (LOG(C / REF((HHV(H, 8) + LLV(L, 8)) / 2, 8)) + 1) * 50;
			B2.Name = "B2";
			var B3 = (LOG(C / REF((HHV(H, 12) + LLV(L, 12)) / 2, 12)) + 1) * 50;
			B3.Name = "B3";
			var B4 = (LOG(C / REF((HHV(H, 16) + LLV(L, 16)) / 2, 16)) + 1) * 50;
			B4.Name = "B4";
			var B5 = (LOG(C / REF((HHV(H, 20) + LLV(L, 20)) / 2, 20)) + 1) * 50;
			B5.Name = "B5";
			var B6 = (LOG(C / REF((HHV(H, 24) + LLV(L, 24)) / 2, 24)) + 1) * 50;
			B6.Name = "B6";
			var B7 = (LOG(C / REF((HHV(H, 28) + LLV(L, 28)) / 2, 28)) + 1) * 50;
			B7.Name = "B7";
			var B8 = (LOG(C / REF((HHV(H, 32) + LLV(L, 32)) / 2, 32)) + 1) * 50;
			B8.Name = "B8";
			var B9 = (LOG(C / REF((HHV(H, 36) + LLV(L, 36)) / 2, 36)) + 1) * 50;
			B9.Name = "B9";
			var B10 = (LOG(C / REF((HHV(H, 40) + LLV(L, 40)) / 2, 40)) + 1) * 50;
			B10.Name = "B10";
			var B11 = (LOG(C / REF((HHV(H, 44) + LLV(L, 44)) / 2, 44)) + 1) * 50;
			B11.Name = "B11";
			var B12 = (LOG(C / REF((HHV(H, 48) + LLV(L, 48)) / 2, 48)) + 1) * 50;
			B12.Name = "B12";
			var B13 = (LOG(C / REF((HHV(H, 52) + LLV(L, 52)) / 2, 52)) + 1) * 50;
			B13.Name = "B13";
			var B14 = (LOG(C / REF((HHV(H, 56) + LLV(L, 56)) / 2, 56)) + 1) * 50;
			B14.Name = "B14";
			var B15 = (LOG(C / REF((HHV(H, 60) + LLV(L, 60)) / 2, 60)) + 1) * 50;
			B15.Name = "B15";
			var B16 = (LOG(C / REF((HHV(H, 64) + LLV(L, 64)) / 2, 64)) + 1) * 50;
			B16.Name = "B16";
			var B17 = (LOG(C / REF((HHV(H, 68) + LLV(L, 68)) / 2, 68)) + 1) * 50;
			B17.Name = "B17";
			var B18 = (LOG(C / REF((HHV(H, 72) + LLV(L, 72)) / 2, 72)) + 1) * 50;
			B18.Name = "B18";
			var B19 = (LOG(C / REF((HHV(H, 76) + LLV(L, 76)) / 2, 76)) + 1) * 50;
			B19.Name = "B19";
			var B20 = (LOG(C / REF((HHV(H, 80) + LLV(L, 80)) / 2, 80)) + 1) * 50;
			B20.Name = "B20";
			// Each flag is 1 when its score is at least 50 and 0 otherwise. Because of the shift
			// and scale above, this is the same as the close being at or above the lagged
			// midpoint, whatever base LOG uses. A close exactly on the midpoint counts as 1
			// because the test is >=.
			var A1 = IF(B1 >= 50, 1, 0);
			A1.Name = "A1";
			var A2 = IF(B2 >= 50, 1, 0);
			A2.Name = "A2";
			var A3 = IF(B3 >= 50, 1, 0);
			A3.Name = "A3";
			var A4 = IF(B4 >= 50, 1, 0);
			A4.Name = "A4";
			var A5 = IF(B5 >= 50, 1, 0);
			A5.Name = "A5";
			var A6 = IF(B6 >= 50, 1, 0);
			A6.Name = "A6";
			var A7 = IF(B7 >= 50, 1, 0);
			A7.Name = "A7";
			var A8 = IF(B8 >= 50, 1, 0);
			A8.Name = "A8";
			var A9 = IF(B9 >= 50, 1, 0);
			A9.Name = "A9";
			var A10 = IF(B10 >= 50, 1, 0);
			A10.Name = "A10";
			var A11 = IF(B11 >= 50, 1, 0);
			A11.Name = "A11";
			var A12 = IF(B12 >= 50, 1, 0);
			A12.Name = "A12";
			var A13 = IF(B13 >= 50, 1, 0);
			A13.Name = "A13";
			var A14 = IF(B14 >= 50, 1, 0);
			A14.Name = "A14";
			var A15 = IF(B15 >= 50, 1, 0);
			A15.Name = "A15";
			var A16 = IF(B16 >= 50, 1, 0);
			A16.Name = "A16";
			var A17 = IF(B17 >= 50, 1, 0);
			A17.Name = "A17";
			var A18 = IF(B18 >= 50, 1, 0);
			A18.Name = "A18";
			var A19 = IF(B19 >= 50, 1, 0);
			A19.Name = "A19";
			var A20 = IF(B20 >= 50, 1, 0);
			A20.Name = "A20";
			// Counts how many of the twenty lookbacks have the close at or above their lagged
			// midpoint, so Total is always an integer from 0 to 20. It feeds only the bottom
			// strip's rise/fall test.
			var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
			Total.Name = "Total";
			// These display attributes are set, but Total is not in the returned package.
			Total.SetAttrs("Width3,ColorBlack");
			// A 5-bar moving average of the count, styled for display. It is not part of the
			// returned package and nothing below reads it.
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// With lowest 0, highest 42 and width 21, BandWidth is (42 − 0) / 21 = 2. That is the
			// height of every strip.
			FormulaData width = 21d;
			width.Name = "width";
			FormulaData lowest = 0d;
			lowest.Name = "lowest";
			FormulaData highest = 42d;
			highest.Name = "highest";
			// All of width, lowest, highest and BandWidth are constant series. Changing highest or
			// width moves every level below, because the levels are chained from highest by
			// repeated subtraction.
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Each level is the previous one minus BandWidth, so bandk = 42 − 2k. That gives band1
			// = 40, band10 = 22, band11 = 20, band20 = 2, band21 = 0 and band22 = −2. The value 42
			// itself is never used as a strip edge.
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			var band12 = band11 - BandWidth;
			band12.Name = "band12";
			var band13 = band12 - BandWidth;
			band13.Name = "band13";
			var band14 = band13 - BandWidth;
			band14.Name = "band14";
			var band15 = band14 - BandWidth;
			band15.Name = "band15";
			var band16 = band15 - BandWidth;
			band16.Name = "band16";
			var band17 = band16 - BandWidth;
			band17.Name = "band17";
			var band18 = band17 - BandWidth;
			band18.Name = "band18";
			var band19 = band18 - BandWidth;
			band19.Name = "band19";
			var band20 = band19 - BandWidth;
			band20.Name = "band20";
			// band21 = 0 separates the twenty lookback strips above it from the count-change strip
			// below it.
			var band21 = band20 - BandWidth;
			band21.Name = "band21";
			// band22 = −2 is the floor of the bottom strip and is used only by the AR0 row.
			var band22 = band21 - BandWidth;
			band22.Name = "band22";
			// Row ARk uses levels band(21−k) and band(22−k), so its strip spans 2k−2 to 2k. For
			// example, AR20 spans 38–40 and AR1 spans 0–2. The longest lookback is therefore drawn
			// on top and the shortest just above zero.
			var track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			// track2 takes whichever of the two levels track1 did not. Both tracks always cover
			// the same pair of values, and only their order flips with the flag, so the strip's
			// extent is the same in both states.
			var track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// Fills between the two tracks on bars where the 80-bar flag is 1.
			var FILLRGN1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			FILLRGN1_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			// Fills the same strip on bars where the flag is 0. A can only be 0 or 1, so on each
			// bar exactly one of the two fills applies, and each state gets its own brush.
			var FILLRGN2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			FILLRGN2_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Same pattern as the 80-bar row, shifted down one strip (36–38) and driven by the
			// 76-bar flag. Every row down to AR1 repeats this four-item block with the next lower
			// pair of levels.
			var track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			var track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			FILLRGN1_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGN2_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			FILLRGN2_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			var track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			FILLRGN1_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGN2_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			FILLRGN2_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			var track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			FILLRGN1_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGN2_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			FILLRGN2_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			var track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			FILLRGN1_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGN2_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			FILLRGN2_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			FILLRGN1_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGN2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			FILLRGN2_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			var track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			FILLRGN1_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGN2_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			FILLRGN2_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			var track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			FILLRGN1_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGN2_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			FILLRGN2_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			var track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			FILLRGN1_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGN2_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			FILLRGN2_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			var track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			FILLRGN1_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGN2_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			FILLRGN2_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row AR10 (40-bar lookback) spans 18–20 and is the first row below level 20.
			var track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			// From this row down to AR1, both fills use a different brush pair from rows
			// AR11–AR20. This visually separates the lookbacks of 4–40 bars from those of 44–80
			// bars.
			FILLRGN1_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGN2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			FILLRGN2_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			var track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
			FILLRGN1_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGN2_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
			FILLRGN2_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			var track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
			FILLRGN1_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGN2_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
			FILLRGN2_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			var track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
			FILLRGN1_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGN2_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
			FILLRGN2_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			var track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
			FILLRGN1_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGN2_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
			FILLRGN2_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			FILLRGN1_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGN2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			FILLRGN2_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			var track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
			FILLRGN1_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGN2_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
			FILLRGN2_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			var track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
			FILLRGN1_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGN2_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
			FILLRGN2_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			var track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
			FILLRGN1_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGN2_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
			FILLRGN2_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The 4-bar row uses band20/band21 (2 and 0), so it sits directly on the zero line.
			var track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			var track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			var FILLRGN1_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
			FILLRGN1_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGN2_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
			FILLRGN2_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom strip (−2 to 0) is driven not by a single flag but by whether the count
			// is at least its value one bar earlier. For example, 12 after 11 or 12 after 12
			// selects the first state, and 11 after 12 selects the second.
			var track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			var track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// Uses the same >= test as the tracks, so an unchanged count is drawn with the
			// "rising" brush.
			var FILLRGN1_AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
			FILLRGN1_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			// This is the strict complement of the test above, so on bars where both counts exist
			// only one of the two bottom fills applies. This row has its own brush pair, distinct
			// from both lookback groups.
			var FILLRGN2_AR0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
			FILLRGN2_AR0.SetAttrs("ExtendLR,Brush#FF800000");
			// Turns off text display for each of the 42 track series (two per strip, 21 strips).
			// The fills are not passed here.
			SETTEXTVISIBLE(track1_AR1, false);
			SETTEXTVISIBLE(track2_AR1, false);
			SETTEXTVISIBLE(track1_AR2, false);
			SETTEXTVISIBLE(track2_AR2, false);
			SETTEXTVISIBLE(track1_AR3, false);
			SETTEXTVISIBLE(track2_AR3, false);
			SETTEXTVISIBLE(track1_AR4, false);
			SETTEXTVISIBLE(track2_AR4, false);
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR6, false);
			SETTEXTVISIBLE(track2_AR6, false);
			SETTEXTVISIBLE(track1_AR7, false);
			SETTEXTVISIBLE(track2_AR7, false);
			SETTEXTVISIBLE(track1_AR8, false);
			SETTEXTVISIBLE(track2_AR8, false);
			SETTEXTVISIBLE(track1_AR9, false);
			SETTEXTVISIBLE(track2_AR9, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR11, false);
			SETTEXTVISIBLE(track2_AR11, false);
			SETTEXTVISIBLE(track1_AR12, false);
			SETTEXTVISIBLE(track2_AR12, false);
			SETTEXTVISIBLE(track1_AR13, false);
			SETTEXTVISIBLE(track2_AR13, false);
			SETTEXTVISIBLE(track1_AR14, false);
			SETTEXTVISIBLE(track2_AR14, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR16, false);
			SETTEXTVISIBLE(track2_AR16, false);
			SETTEXTVISIBLE(track1_AR17, false);
			SETTEXTVISIBLE(track2_AR17, false);
			SETTEXTVISIBLE(track1_AR18, false);
			SETTEXTVISIBLE(track2_AR18, false);
			SETTEXTVISIBLE(track1_AR19, false);
			SETTEXTVISIBLE(track2_AR19, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			// The count-change row's tracks are hidden the same way as the lookback rows.
			SETTEXTVISIBLE(track1_AR0, false);
			SETTEXTVISIBLE(track2_AR0, false);
			// The array order is strip by strip from AR20 down to AR0, each as track1, track2,
			// up-fill, down-fill. Adding or removing a row means keeping that four-item grouping
			// here as well as in the calculations above.
			return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, FILLRGN1_AR20, FILLRGN2_AR20, track1_AR19, track2_AR19, FILLRGN1_AR19, FILLRGN2_AR19, track1_AR18, track2_AR18, FILLRGN1_AR18, FILLRGN2_AR18, track1_AR17, track2_AR17, FILLRGN1_AR17, FILLRGN2_AR17, track1_AR16, track2_AR16, FILLRGN1_AR16, FILLRGN2_AR16, track1_AR15, track2_AR15, FILLRGN1_AR15, FILLRGN2_AR15, track1_AR14, track2_AR14, FILLRGN1_AR14, FILLRGN2_AR14, track1_AR13, track2_AR13, FILLRGN1_AR13, FILLRGN2_AR13, track1_AR12, track2_AR12, FILLRGN1_AR12, FILLRGN2_AR12, track1_AR11, track2_AR11, FILLRGN1_AR11, FILLRGN2_AR11, track1_AR10, track2_AR10, FILLRGN1_AR10, FILLRGN2_AR10, track1_AR9, track2_AR9, FILLRGN1_AR9, FILLRGN2_AR9, track1_AR8, track2_AR8, FILLRGN1_AR8, FILLRGN2_AR8, track1_AR7, track2_AR7, FILLRGN1_AR7, FILLRGN2_AR7, track1_AR6, track2_AR6, FILLRGN1_AR6, FILLRGN2_AR6, track1_AR5, track2_AR5, FILLRGN1_AR5, FILLRGN2_AR5, track1_AR4, track2_AR4, FILLRGN1_AR4, FILLRGN2_AR4, track1_AR3, track2_AR3, FILLRGN1_AR3, FILLRGN2_AR3, track1_AR2, track2_AR2, FILLRGN1_AR2, FILLRGN2_AR2, track1_AR1, track2_AR1, FILLRGN1_AR1, FILLRGN2_AR1, track1_AR0, track2_AR0, FILLRGN1_AR0, FILLRGN2_AR0 }, "");
		}
		/// <summary>
		/// Display name reported for the formula.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}
		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
