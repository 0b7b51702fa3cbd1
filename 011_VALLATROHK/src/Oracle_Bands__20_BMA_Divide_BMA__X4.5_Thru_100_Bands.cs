/*
 * Draws a stack of colored horizontal rows that show, bar by bar, whether a faster smoothed price
 * sits above a slower one for twenty period pairs, plus a bottom row for the direction of their
 * combined count. Run smooths the bar midpoint (OPEN + CLOSE) / 2 with two-pole Butterworth
 * filters at 35 periods, turns twenty fast/slow pairs into 0/1 flags, and adds those flags into
 * Total. Each flag then orders two series fixed on its own row of a 0 to 42 grid and drives two
 * region fills, one for flag 1 and one for flag 0. Every series is a FormulaData built once, in
 * sequence, inside one Run call, and each uses only series built before it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart formula listed under the "HK" user category; all of its work happens in Run, while
	/// LongName and Description only supply display text.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_BMA_Divide_BMA_X4_5_Thru_100_Bands : FormulaBase
	{
		#region Implementation

		/// <summary>
		/// Builds every series from the bars exposed through DP and returns the drawable ones in a
		/// single FormulaPackage. Nothing is kept between calls, so each call rebuilds the whole
		/// indicator from the provider it receives.
		/// </summary>
		override public FormulaPackage Run( IDataProvider DP)
		{
			DataProvider = DP; //required to make functions like REF(-1),...,etc work. Each formula must have this line.

			// B1 to B20 filter the same midpoint expression with periods 5 to 100 in steps of 5,
			// so Bn uses period 5 * n. Names are set so each series can be told apart by name in
			// the package.
			FormulaData B1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 5);
			B1.Name = "B1";
			FormulaData B2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 10);
			B2.Name = "B2";
			FormulaData B3 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 15);
			B3.Name = "B3";
			FormulaData B4 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 20);
			B4.Name = "B4";
			FormulaData B5 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 25);
			B5.Name = "B5";
			FormulaData B6 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 30);
			B6.Name = "B6";
			FormulaData B7 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 35);
			B7.Name = "B7";
			FormulaData B8 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 40);
			B8.Name = "B8";
			FormulaData B9 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 45);
			B9.Name = "B9";
			FormulaData B10 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 50);
			B10.Name = "B10";
			FormulaData B11 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 55);
			B11.Name = "B11";
			FormulaData B12 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 60);
			B12.Name = "B12";
			FormulaData B13 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 65);
			B13.Name = "B13";
			FormulaData B14 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 70);
			B14.Name = "B14";
			FormulaData B15 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 75);
			B15.Name = "B15";
			FormulaData B16 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 80);
			B16.Name = "B16";
			FormulaData B17 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 85);
			B17.Name = "B17";
			FormulaData B18 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 90);
			B18.Name = "B18";
			FormulaData B19 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 95);
			B19.Name = "B19";
			FormulaData B20 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 100);
			B20.Name = "B20";
			// From B21 the step grows to 20: B21 to B35 use periods 120 to 400, so Bn uses period
			// 120 + 20 * (n - 21). These long filters only serve as the slow side of flags A6 to
			// A20.
			FormulaData B21 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 120);
			B21.Name = "B21";
			FormulaData B22 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 140);
			B22.Name = "B22";
			FormulaData B23 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 160);
			B23.Name = "B23";
			FormulaData B24 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 180);
			B24.Name = "B24";
			FormulaData B25 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 200);
			B25.Name = "B25";
			FormulaData B26 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 220);
			B26.Name = "B26";
			FormulaData B27 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 240);
			B27.Name = "B27";
			FormulaData B28 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 260);
			B28.Name = "B28";
			FormulaData B29 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 280);
			B29.Name = "B29";
			FormulaData B30 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 300);
			B30.Name = "B30";
			FormulaData B31 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 320);
			B31.Name = "B31";
			FormulaData B32 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 340);
			B32.Name = "B32";
			FormulaData B33 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 360);
			B33.Name = "B33";
			FormulaData B34 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 380);
			B34.Name = "B34";
			FormulaData B35 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 400);
			B35.Name = "B35";
			// A flag is 1 when the fast filter divided by the slow filter exceeds 1, which for
			// positive prices means the fast line is above the slow one. A ratio of exactly 1
			// gives 0. In every pair the slow period is four times the fast one: A1 compares 5
			// with 20, A5 compares 25 with 100 (B20), A6 compares 30 with 120 (B21, the first of
			// the 20-step list), and A20 compares 100 with 400.
			FormulaData A1 = IF((B1 / B4 > 1), 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF((B2 / B8 > 1), 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF((B3 / B12 > 1), 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF((B4 / B16 > 1), 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF((B5 / B20 > 1), 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF((B6 / B21 > 1), 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF((B7 / B22 > 1), 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF((B8 / B23 > 1), 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF((B9 / B24 > 1), 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF((B10 / B25 > 1), 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF((B11 / B26 > 1), 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF((B12 / B27 > 1), 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF((B13 / B28 > 1), 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF((B14 / B29 > 1), 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF((B15 / B30 > 1), 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF((B16 / B31 > 1), 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF((B17 / B32 > 1), 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF((B18 / B33 > 1), 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF((B19 / B34 > 1), 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF((B20 / B35 > 1), 1, 0);
			A20.Name = "A20";
			// Counts how many of the twenty pairs have the fast filter on top, so Total always
			// lies from 0 to 20; for example, 13 pairs with the fast line above give 13. Total
			// feeds the bottom row through its bar-to-bar change.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// The grid constants fix the row layout: BandWidth = (42 - 0) / 21 = 2, and each band
			// steps one BandWidth lower than the one before it.
			FormulaData width = 21;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 42;
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Tracing the chain gives bandk = 42 - 2k: band1 = 40, band2 = 38, band20 = 2, band21
			// = 0 and band22 = -2. These 22 levels bound 21 rows of height 2, one for each flag
			// plus one for Total.
			FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			FormulaData band12 = band11 - BandWidth;
			band12.Name = "band12";
			FormulaData band13 = band12 - BandWidth;
			band13.Name = "band13";
			FormulaData band14 = band13 - BandWidth;
			band14.Name = "band14";
			FormulaData band15 = band14 - BandWidth;
			band15.Name = "band15";
			FormulaData band16 = band15 - BandWidth;
			band16.Name = "band16";
			FormulaData band17 = band16 - BandWidth;
			band17.Name = "band17";
			FormulaData band18 = band17 - BandWidth;
			band18.Name = "band18";
			FormulaData band19 = band18 - BandWidth;
			band19.Name = "band19";
			FormulaData band20 = band19 - BandWidth;
			band20.Name = "band20";
			FormulaData band21 = band20 - BandWidth;
			band21.Name = "band21";
			FormulaData band22 = band21 - BandWidth;
			band22.Name = "band22";
			// The A20 row spans band1 to band2 (40 to 38), and each lower flag moves down one row,
			// ending with A1 between band20 and band21 (2 to 0). Both tracks always lie on the
			// same two levels; the flag only decides which of the two series holds the upper edge.
			FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			// Mirror of the series above, so on any bar one track is 40 and the other 38, whatever
			// A20 is.
			FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// The two fills use complementary conditions, A20 == 1 and A20 == 0, with different
			// brushes. Since IF only yields 1 or 0, each bar of the row meets exactly one of the
			// two conditions. The same four-series pattern repeats for every flag down to A1.
			FormulaData FILLRGN1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			FILLRGN1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN2 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			FILLRGN2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN3 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			FILLRGN3.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN4 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			FILLRGN4.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN5 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			FILLRGN5.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN6 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			FILLRGN6.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN7 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			FILLRGN7.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN8 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			FILLRGN8.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN9 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			FILLRGN9.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN10 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			FILLRGN10.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN11 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			FILLRGN11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN12 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			FILLRGN12.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN13 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			FILLRGN13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			FILLRGN14.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN15 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			FILLRGN15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN16 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			FILLRGN16.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN17 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			FILLRGN17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN18 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			FILLRGN18.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN19 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			FILLRGN19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN20 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			FILLRGN20.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN21 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			// From A10 downward a second brush pair replaces the first, so the ten flags with
			// longer periods (A11 to A20, 55 to 100 against 220 to 400) fill the upper ten rows
			// with one pair of brushes and A1 to A10 fill the lower ten rows with the other pair.
			FILLRGN21.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN22 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			FILLRGN22.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN23 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
			FILLRGN23.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN24 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
			FILLRGN24.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN25 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
			FILLRGN25.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN26 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
			FILLRGN26.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN27 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
			FILLRGN27.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN28 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
			FILLRGN28.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN29 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
			FILLRGN29.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN30 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
			FILLRGN30.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN31 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			FILLRGN31.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN32 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			FILLRGN32.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN33 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
			FILLRGN33.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN34 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
			FILLRGN34.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN35 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
			FILLRGN35.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN36 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
			FILLRGN36.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN37 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
			FILLRGN37.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN38 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
			FILLRGN38.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN39 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
			FILLRGN39.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN40 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
			FILLRGN40.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom row spans band21 to band22 (0 to -2). Its order uses >=, so a Total
			// unchanged from the previous bar orders the tracks like a rise: Total 12 after 12
			// puts track1 on band21, the same as 14 after 12.
			FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// Three-state direction of Total, unlike the two-way test used for the tracks: 14
			// after 12 gives 1, 12 after 14 gives -1, and 12 after 12 gives 0.
			FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
			BSL.Name = "BSL";
			// The fill condition is a BARSSINCEWITHRESET count. Its first condition is BSL turning
			// to 1, meaning 1 now and not 1 on the previous bar; its second condition, the reset,
			// is BSL turning to -1. A bar with BSL 0 matches neither, so a flat Total neither
			// starts nor resets the count.
			FormulaData FILLRGN1upper = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);
			FILLRGN1upper.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Same call with the start and reset conditions swapped. For BSL values 1, 1, 0, -1
			// the first bar starts the upper count, the second bar is not a new start because the
			// previous value was already 1, the third bar matches nothing, and the fourth bar both
			// resets the upper count and starts this lower one.
			FormulaData FILLRGN2lower = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
			FILLRGN2lower.SetAttrs("ExtendLR,Brush#FF800000");
			// Hides the text of every track series, two for each of the 21 rows, which makes 42
			// calls. Fills and intermediate series get no such call here.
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
			SETTEXTVISIBLE(track1_AR0, false);
			SETTEXTVISIBLE(track2_AR0, false);

			
			// The order is top row to bottom row: for each flag from A20 down to A1 come its two
			// tracks and then its fill for flag 1 and its fill for flag 0, and last come the Total
			// row's tracks and its two fills, 84 series in all. Only tracks and fills are
			// returned, so the B, A, Total, band and BSL series reach the chart only through them.
			return new FormulaPackage(
				new FormulaData[]{ track1_AR20, track2_AR20, FILLRGN1, FILLRGN2, track1_AR19, track2_AR19, FILLRGN3, FILLRGN4, track1_AR18, track2_AR18, FILLRGN5, FILLRGN6, track1_AR17, track2_AR17, FILLRGN7, FILLRGN8, track1_AR16, track2_AR16, FILLRGN9, FILLRGN10, track1_AR15, track2_AR15, FILLRGN11, FILLRGN12, track1_AR14, track2_AR14, FILLRGN13, FILLRGN14, track1_AR13, track2_AR13, FILLRGN15, FILLRGN16, track1_AR12, track2_AR12, FILLRGN17, FILLRGN18, track1_AR11, track2_AR11, FILLRGN19, FILLRGN20, track1_AR10, track2_AR10, FILLRGN21, FILLRGN22, track1_AR9, track2_AR9, FILLRGN23, FILLRGN24, track1_AR8, track2_AR8, FILLRGN25, FILLRGN26, track1_AR7, track2_AR7, FILLRGN27, FILLRGN28, track1_AR6, track2_AR6, FILLRGN29, FILLRGN30, track1_AR5, track2_AR5, FILLRGN31, FILLRGN32, track1_AR4, track2_AR4, FILLRGN33, FILLRGN34, track1_AR3, track2_AR3, FILLRGN35, FILLRGN36, track1_AR2, track2_AR2, FILLRGN37, FILLRGN38, track1_AR1, track2_AR1, FILLRGN39, FILLRGN40, track1_AR0, track2_AR0, FILLRGN1upper, FILLRGN2lower }, "");
		}

		/// <summary>
		/// Display name shown for this formula.
		/// </summary>
		override public string LongName { get { return "Bands"; } }

		/// <summary>
		/// Returns sDescription exactly as it was declared, because no text is added between the
		/// declaration and the return.
		/// </summary>
		override public string Description {
			get {
				string sDescription = "";
				
				return sDescription;
			}
		}
		#endregion

	}
}
