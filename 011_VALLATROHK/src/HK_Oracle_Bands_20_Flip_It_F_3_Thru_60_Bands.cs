/*
 * Draws a panel of 21 horizontal strips, one row per test, that shows bar by bar whether the close
 * lies above the midpoint of the average high and average low over lookbacks of 3, 6, … 60 bars.
 * Run computes the twenty midpoints, turns each into a 0/1 flag, and sums the flags into a count
 * from 0 to 20. A fixed ladder of levels 2 units apart, running from 40 down to -2, gives each
 * flag its own strip, with the 60-bar flag at the top and the 3-bar flag lowest. The bottom strip
 * shows instead whether the count rose or held against the previous bar. Every strip is two
 * boundary lines plus two complementary fills, so its color switches with its flag.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class for the platform. All work happens in Run, and the class keeps no fields of
	/// its own, so each call rebuilds every series from the provider it is given.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_20_Flip_It_F_3_Thru_60_Bands : FormulaBase
	{
		
		/// <summary>
		/// Nothing to set up here, because every series is created inside Run.
		/// </summary>
		public HK_Oracle_Bands_20_Flip_It_F_3_Thru_60_Bands()
		{
		}
		
		
		public override string LongName
		{
			get	{ return "Bands" ; }
		}
		public override string Description
		{
			get	{ return "" ; }
		}
		/// <summary>
		/// Builds every series from DP in one pass and returns only the strip lines and fills. The
		/// intermediate series D, E, F, A and Total feed those outputs but are not placed in the
		/// package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first so that every series built below is computed from the provider passed to
			// this call.
			DataProvider = DP;

			// D1 is the mean high over the last 3 bars, a sum divided by the same count. For
			// example, highs of 10, 11 and 12 give D1 = 33 / 3 = 11. E1 below is the matching mean
			// low.
			var D1 = SUM(HIGH, 3) / 3;
			D1.Name = "D1";
			var E1 = SUM(LOW, 3) / 3;
			E1.Name = "E1";
			// F1 is the midpoint of the two means. With E1 = 9 from lows of 8, 9 and 10, F1 = (11
			// + 9) / 2 = 10.
			var F1 = (D1 + E1) / 2;
			F1.Name = "F1";
			// The same triple repeats with the window growing by 3 per group, n = 3k for group k.
			// The window and the divisor are written separately, so changing a window means
			// changing both numbers together.
			var D2 = SUM(HIGH, 6) / 6;
			D2.Name = "D2";
			var E2 = SUM(LOW, 6) / 6;
			E2.Name = "E2";
			var F2 = (D2 + E2) / 2;
			F2.Name = "F2";
			var D3 = SUM(HIGH, 9) / 9;
			D3.Name = "D3";
			var E3 = SUM(LOW, 9) / 9;
			E3.Name = "E3";
			var F3 = (D3 + E3) / 2;
			F3.Name = "F3";
			var D4 = SUM(HIGH, 12) / 12;
			D4.Name = "D4";
			var E4 = SUM(LOW, 12) / 12;
			E4.Name = "E4";
			var F4 = (D4 + E4) / 2;
			F4.Name = "F4";
			var D5 = SUM(HIGH, 15) / 15;
			D5.Name = "D5";
			var E5 = SUM(LOW, 15) / 15;
			E5.Name = "E5";
			var F5 = (D5 + E5) / 2;
			F5.Name = "F5";
			var D6 = SUM(HIGH, 18) / 18;
			D6.Name = "D6";
			var E6 = SUM(LOW, 18) / 18;
			E6.Name = "E6";
			var F6 = (D6 + E6) / 2;
			F6.Name = "F6";
			var D7 = SUM(HIGH, 21) / 21;
			D7.Name = "D7";
			var E7 = SUM(LOW, 21) / 21;
			E7.Name = "E7";
			var F7 = (D7 + E7) / 2;
			F7.Name = "F7";
			var D8 = SUM(HIGH, 24) / 24;
			D8.Name = "D8";
			var E8 = SUM(LOW, 24) / 24;
			E8.Name = "E8";
			var F8 = (D8 + E8) / 2;
			F8.Name = "F8";
			var D9 = SUM(HIGH, 27) / 27;
			D9.Name = "D9";
			var E9 = SUM(LOW, 27) / 27;
			E9.Name = "E9";
			var F9 = (D9 + E9) / 2;
			F9.Name = "F9";
			var D10 = SUM(HIGH, 30) / 30;
			D10.Name = "D10";
			var E10 = SUM(LOW, 30) / 30;
			E10.Name = "E10";
			var F10 = (D10 + E10) / 2;
			F10.Name = "F10";
			var D11 = SUM(HIGH, 33) / 33;
			D11.Name = "D11";
			var E11 = SUM(LOW, 33) / 33;
			E11.Name = "E11";
			var F11 = (D11 + E11) / 2;
			F11.Name = "F11";
			var D12 = SUM(HIGH, 36) / 36;
			D12.Name = "D12";
			var E12 = SUM(LOW, 36) / 36;
			E12.Name = "E12";
			var F12 = (D12 + E12) / 2;
			F12.Name = "F12";
			var D13 = SUM(HIGH, 39) / 39;
			D13.Name = "D13";
			var E13 = SUM(LOW, 39) / 39;
			E13.Name = "E13";
			var F13 = (D13 + E13) / 2;
			F13.Name = "F13";
			var D14 = SUM(HIGH, 42) / 42;
			D14.Name = "D14";
			var E14 = SUM(LOW, 42) / 42;
			E14.Name = "E14";
			var F14 = (D14 + E14) / 2;
			F14.Name = "F14";
			var D15 = SUM(HIGH, 45) / 45;
			D15.Name = "D15";
			var E15 = SUM(LOW, 45) / 45;
			E15.Name = "E15";
			var F15 = (D15 + E15) / 2;
			F15.Name = "F15";
			var D16 = SUM(HIGH, 48) / 48;
			D16.Name = "D16";
			var E16 = SUM(LOW, 48) / 48;
			E16.Name = "E16";
			var F16 = (D16 + E16) / 2;
			F16.Name = "F16";
			var D17 = SUM(HIGH, 51) / 51;
			D17.Name = "D17";
			var E17 = SUM(LOW, 51) / 51;
			E17.Name = "E17";
			var F17 = (D17 + E17) / 2;
			F17.Name = "F17";
			var D18 = SUM(HIGH, 54) / 54;
			D18.Name = "D18";
			var E18 = SUM(LOW, 54) / 54;
			E18.Name = "E18";
			var F18 = (D18 + E18) / 2;
			F18.Name = "F18";
			var D19 = SUM(HIGH, 57) / 57;
			D19.Name = "D19";
			var E19 = SUM(LOW, 57) / 57;
			E19.Name = "E19";
			var F19 = (D19 + E19) / 2;
			F19.Name = "F19";
			// The last group uses the longest window, n = 60. F20 drives the top strip through
			// A20.
			var D20 = SUM(HIGH, 60) / 60;
			D20.Name = "D20";
			var E20 = SUM(LOW, 60) / 60;
			E20.Name = "E20";
			var F20 = (D20 + E20) / 2;
			F20.Name = "F20";
			// A_k is 1 when F_k is strictly below the close and 0 otherwise, including when the
			// two are equal. With F1 = 10, a close of 10.5 gives A1 = 1 and a close of 10 gives A1
			// = 0. Because each flag is only 0 or 1, the paired conditions A == 1 and A == 0 used
			// further down cover every bar exactly once.
			var A1 = IF(F1 < CLOSE, 1, 0);
			A1.Name = "A1";
			var A2 = IF(F2 < CLOSE, 1, 0);
			A2.Name = "A2";
			var A3 = IF(F3 < CLOSE, 1, 0);
			A3.Name = "A3";
			var A4 = IF(F4 < CLOSE, 1, 0);
			A4.Name = "A4";
			var A5 = IF(F5 < CLOSE, 1, 0);
			A5.Name = "A5";
			var A6 = IF(F6 < CLOSE, 1, 0);
			A6.Name = "A6";
			var A7 = IF(F7 < CLOSE, 1, 0);
			A7.Name = "A7";
			var A8 = IF(F8 < CLOSE, 1, 0);
			A8.Name = "A8";
			var A9 = IF(F9 < CLOSE, 1, 0);
			A9.Name = "A9";
			var A10 = IF(F10 < CLOSE, 1, 0);
			A10.Name = "A10";
			var A11 = IF(F11 < CLOSE, 1, 0);
			A11.Name = "A11";
			var A12 = IF(F12 < CLOSE, 1, 0);
			A12.Name = "A12";
			var A13 = IF(F13 < CLOSE, 1, 0);
			A13.Name = "A13";
			var A14 = IF(F14 < CLOSE, 1, 0);
			A14.Name = "A14";
			var A15 = IF(F15 < CLOSE, 1, 0);
			A15.Name = "A15";
			var A16 = IF(F16 < CLOSE, 1, 0);
			A16.Name = "A16";
			var A17 = IF(F17 < CLOSE, 1, 0);
			A17.Name = "A17";
			var A18 = IF(F18 < CLOSE, 1, 0);
			A18.Name = "A18";
			var A19 = IF(F19 < CLOSE, 1, 0);
			A19.Name = "A19";
			var A20 = IF(F20 < CLOSE, 1, 0);
			A20.Name = "A20";
			// Total counts how many of the twenty midpoints are below the close, so it ranges from
			// 0 to 20. It is not returned itself; it reaches the chart only through the bottom
			// strip, which compares it with its previous bar.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// width, lowest and highest are constant series that fix the vertical layout. Every
			// level below is derived from them, so changing any one of them rescales all strips.
			FormulaData width = 21;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 42;
			highest.Name = "highest";
			// BandWidth = (42 - 0) / 21 = 2, so each strip is 2 units tall.
			var BandWidth = (highest-lowest) / width;
			BandWidth.Name = "BandWidth";
			// band_k = highest - k × BandWidth, built by repeated subtraction: band1 = 40, band2 =
			// 38, and so on down to band20 = 2 and band21 = 0.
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
			var band21 = band20 - BandWidth;
			band21.Name = "band21";
			// band22 = -2 lies below lowest and gives the bottom strip its lower edge. The 21
			// strips therefore run from 40 down to -2, and the gap between highest (42) and band1
			// (40) stays empty.
			var band22 = band21 - BandWidth;
			band22.Name = "band22";
			// The A20 strip spans band1 (40) to band2 (38). When A20 is 1, track1 sits on the
			// upper edge and track2 on the lower, and the two swap when A20 is 0. Either way the
			// pair covers the same two levels, so the strip outline never moves; only which line
			// holds which level changes.
			var track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// Two complementary fills sit between the tracks, each with its own brush. FillRGN1
			// applies on bars where A20 is 1 and FillRGN2 where it is 0, so each bar of the strip
			// takes exactly one of the two colors.
			var FillRGN1 = FILLRGN(A20 == 1,track1_AR20,track2_AR20);
			FillRGN1.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FillRGN2 = FILLRGN(A20 == 0,track1_AR20,track2_AR20);
			FillRGN2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Each following block moves one strip down and one flag down: A19 uses band2 and
			// band3, A18 uses band3 and band4, and so on. In general, flag k sits between band(21
			// - k) and band(22 - k); k = 20 gives band1 and band2, and k = 1 gives band20 and
			// band21.
			var track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			var track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			var FillRGN3 = FILLRGN(A19 == 1,track1_AR19,track2_AR19);
			FillRGN3.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FillRGN4 = FILLRGN(A19 == 0,track1_AR19,track2_AR19);
			FillRGN4.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			var track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			var FillRGN5 = FILLRGN(A18 == 1,track1_AR18,track2_AR18);
			FillRGN5.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FillRGN6 = FILLRGN(A18 == 0,track1_AR18,track2_AR18);
			FillRGN6.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			var track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			var FillRGN7 = FILLRGN(A17 == 1,track1_AR17,track2_AR17);
			FillRGN7.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FillRGN8 = FILLRGN(A17 == 0,track1_AR17,track2_AR17);
			FillRGN8.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			var track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			var FillRGN9 = FILLRGN(A16 == 1,track1_AR16,track2_AR16);
			FillRGN9.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FillRGN10 = FILLRGN(A16 == 0,track1_AR16,track2_AR16);
			FillRGN10.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var FillRGN11 = FILLRGN(A15 == 1,track1_AR15,track2_AR15);
			FillRGN11.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FillRGN12 = FILLRGN(A15 == 0,track1_AR15,track2_AR15);
			FillRGN12.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			var track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			var FillRGN13 = FILLRGN(A14 == 1,track1_AR14,track2_AR14);
			FillRGN13.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FillRGN14 = FILLRGN(A14 == 0,track1_AR14,track2_AR14);
			FillRGN14.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			var track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			var FillRGN15 = FILLRGN(A13 == 1,track1_AR13,track2_AR13);
			FillRGN15.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FillRGN16 = FILLRGN(A13 == 0,track1_AR13,track2_AR13);
			FillRGN16.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			var track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			var FillRGN17 = FILLRGN(A12 == 1,track1_AR12,track2_AR12);
			FillRGN17.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FillRGN18 = FILLRGN(A12 == 0,track1_AR12,track2_AR12);
			FillRGN18.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			var track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			var FillRGN19 = FILLRGN(A11 == 1,track1_AR11,track2_AR11);
			FillRGN19.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FillRGN20 = FILLRGN(A11 == 0,track1_AR11,track2_AR11);
			FillRGN20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// From the A10 strip downward, the fills switch to a second pair of brushes. This
			// colors the ten shorter lookbacks (3 to 30 bars) apart from the ten longer ones (33
			// to 60 bars).
			var track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			var FillRGN21 = FILLRGN(A10 == 1,track1_AR10,track2_AR10);
			FillRGN21.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FillRGN22 = FILLRGN(A10 == 0,track1_AR10,track2_AR10);
			FillRGN22.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			var track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			var FillRGN23 = FILLRGN(A9 == 1,track1_AR9,track2_AR9);
			FillRGN23.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FillRGN24 = FILLRGN(A9 == 0,track1_AR9,track2_AR9);
			FillRGN24.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			var track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			var FillRGN25 = FILLRGN(A8 == 1,track1_AR8,track2_AR8);
			FillRGN25.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FillRGN26 = FILLRGN(A8 == 0,track1_AR8,track2_AR8);
			FillRGN26.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			var track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			var FillRGN27 = FILLRGN(A7 == 1,track1_AR7,track2_AR7);
			FillRGN27.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FillRGN28 = FILLRGN(A7 == 0,track1_AR7,track2_AR7);
			FillRGN28.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			var track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			var FillRGN29 = FILLRGN(A6 == 1,track1_AR6,track2_AR6);
			FillRGN29.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FillRGN30 = FILLRGN(A6 == 0,track1_AR6,track2_AR6);
			FillRGN30.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var FillRGN31 = FILLRGN(A5 == 1,track1_AR5,track2_AR5);
			FillRGN31.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FillRGN32 = FILLRGN(A5 == 0,track1_AR5,track2_AR5);
			FillRGN32.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			var track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			var FillRGN33 = FILLRGN(A4 == 1,track1_AR4,track2_AR4);
			FillRGN33.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FillRGN34 = FILLRGN(A4 == 0,track1_AR4,track2_AR4);
			FillRGN34.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			var track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			var FillRGN35 = FILLRGN(A3 == 1,track1_AR3,track2_AR3);
			FillRGN35.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FillRGN36 = FILLRGN(A3 == 0,track1_AR3,track2_AR3);
			FillRGN36.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			var track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			var FillRGN37 = FILLRGN(A2 == 1,track1_AR2,track2_AR2);
			FillRGN37.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FillRGN38 = FILLRGN(A2 == 0,track1_AR2,track2_AR2);
			FillRGN38.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The A1 strip, fed by the 3-bar midpoint, is the lowest flag strip and runs from
			// band20 (2) to band21 (0).
			var track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			var track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			var FillRGN39 = FILLRGN(A1 == 1,track1_AR1,track2_AR1);
			FillRGN39.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FillRGN40 = FILLRGN(A1 == 0,track1_AR1,track2_AR1);
			FillRGN40.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom strip, band21 (0) to band22 (-2), uses no flag. It tests whether Total is
			// at least its value one bar back: a Total of 12 after 11, or 12 after 12, picks the
			// first case, while 12 after 13 picks the second.
			var track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			var track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// This pair of conditions is >= and <, which mirrors the A == 1 / A == 0 pairs above.
			// The strip has its own third pair of brushes, separate from both flag groups.
			var FillRGN41 = FILLRGN(Total >= REF(Total, 1),track1_AR0,track2_AR0);
			FillRGN41.SetAttrs("ExtendLR,Brush#FF00FF00");
			var FillRGN42 = FILLRGN(Total < REF(Total, 1),track1_AR0,track2_AR0);
			FillRGN42.SetAttrs("ExtendLR,Brush#FF800000");
			// Hides the value text of all 42 track lines, two per strip across 21 strips, so only
			// the colored strips and their black outlines show. The fills are not listed here.
			SETTEXTVISIBLE(track1_AR1,false);
			SETTEXTVISIBLE(track2_AR1,false);
			SETTEXTVISIBLE(track1_AR2,false);
			SETTEXTVISIBLE(track2_AR2,false);
			SETTEXTVISIBLE(track1_AR3,false);
			SETTEXTVISIBLE(track2_AR3,false);
			SETTEXTVISIBLE(track1_AR4,false);
			SETTEXTVISIBLE(track2_AR4,false);
			SETTEXTVISIBLE(track1_AR5,false);
			SETTEXTVISIBLE(track2_AR5,false);
			SETTEXTVISIBLE(track1_AR6,false);
			SETTEXTVISIBLE(track2_AR6,false);
			SETTEXTVISIBLE(track1_AR7,false);
			SETTEXTVISIBLE(track2_AR7,false);
			SETTEXTVISIBLE(track1_AR8,false);
			SETTEXTVISIBLE(track2_AR8,false);
			SETTEXTVISIBLE(track1_AR9,false);
			SETTEXTVISIBLE(track2_AR9,false);
			SETTEXTVISIBLE(track1_AR10,false);
			SETTEXTVISIBLE(track2_AR10,false);
			SETTEXTVISIBLE(track1_AR11,false);
			SETTEXTVISIBLE(track2_AR11,false);
			SETTEXTVISIBLE(track1_AR12,false);
			SETTEXTVISIBLE(track2_AR12,false);
			SETTEXTVISIBLE(track1_AR13,false);
			SETTEXTVISIBLE(track2_AR13,false);
			SETTEXTVISIBLE(track1_AR14,false);
			SETTEXTVISIBLE(track2_AR14,false);
			SETTEXTVISIBLE(track1_AR15,false);
			SETTEXTVISIBLE(track2_AR15,false);
			SETTEXTVISIBLE(track1_AR16,false);
			SETTEXTVISIBLE(track2_AR16,false);
			SETTEXTVISIBLE(track1_AR17,false);
			SETTEXTVISIBLE(track2_AR17,false);
			SETTEXTVISIBLE(track1_AR18,false);
			SETTEXTVISIBLE(track2_AR18,false);
			SETTEXTVISIBLE(track1_AR19,false);
			SETTEXTVISIBLE(track2_AR19,false);
			SETTEXTVISIBLE(track1_AR20,false);
			SETTEXTVISIBLE(track2_AR20,false);
			SETTEXTVISIBLE(track1_AR0,false);
			SETTEXTVISIBLE(track2_AR0,false);

			// The package lists each strip as track1, track2, the fill for the true case, then the
			// fill for the false case. Strips run from the A20 strip at the top down to the Total
			// strip, 84 entries in all.
			return new FormulaPackage (new [] {track1_AR20, track2_AR20, FillRGN1, FillRGN2, track1_AR19, track2_AR19, FillRGN3, FillRGN4, track1_AR18, track2_AR18, FillRGN5, FillRGN6, track1_AR17, track2_AR17, FillRGN7, FillRGN8, track1_AR16, track2_AR16, FillRGN9, FillRGN10, track1_AR15, track2_AR15, FillRGN11, FillRGN12, track1_AR14, track2_AR14, FillRGN13, FillRGN14, track1_AR13, track2_AR13, FillRGN15, FillRGN16, track1_AR12, track2_AR12, FillRGN17, FillRGN18, track1_AR11, track2_AR11, FillRGN19, FillRGN20, track1_AR10, track2_AR10, FillRGN21, FillRGN22, track1_AR9, track2_AR9, FillRGN23, FillRGN24, track1_AR8, track2_AR8, FillRGN25, FillRGN26, track1_AR7, track2_AR7, FillRGN27, FillRGN28, track1_AR6, track2_AR6, FillRGN29, FillRGN30, track1_AR5, track2_AR5, FillRGN31, FillRGN32, track1_AR4, track2_AR4, FillRGN33, FillRGN34, track1_AR3, track2_AR3, FillRGN35, FillRGN36, track1_AR2, track2_AR2, FillRGN37, FillRGN38, track1_AR1, track2_AR1, FillRGN39, FillRGN40, track1_AR0, track2_AR0, FillRGN41, FillRGN42}, "");
		}
	}
}
