/*
 * Builds a chart study that compares two-pole Butterworth-filtered opens and closes at twenty
 * periods, 3 to 60 in steps of 3, and draws the result as a stack of colored strips. Each period
 * gives a 0/1 flag that is 1 when the filtered close is at or above the filtered open, and the
 * flags are summed into a count from 0 to 20 on each bar. A fixed ladder of 22 levels, 2 apart
 * from 40 down to -2, gives every period its own strip, with the fastest period at the bottom.
 * Each strip uses one brush when its flag is 1 and another when it is 0. A strip below the others
 * is shaded by whether the count rose or fell against the previous bar; Run builds all of this in
 * one pass, in dependency order, and returns the drawing series in a package.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge.Scripting;

	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_20_Buttered_OvsC_3_Thru_60 : FormulaBase
	{
		/// <summary>
		/// Holds no state of its own; everything is computed inside Run from the data provider it
		/// is given.
		/// </summary>
		public HK_Oracle_Bands_20_Buttered_OvsC_3_Thru_60()
		{
		}

		/// <summary>
		/// Builds every series from the provider's price data and returns the track lines and fills
		/// that make up the chart. Each series is declared before its first use, so the blocks
		/// below run in dependency order: filters, flags, count, levels, then the rows that draw
		/// them.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before any series is built, because DP is the only data Run receives and
			// the OPEN and CLOSE series used below come from the base class that owns this member.
			this.DataProvider = DP;
			// Twenty filters of the open, B1 to B20, whose period is three times their index, so
			// B1 uses 3 and B20 uses 60. That index is shared with the matching close filter and
			// with the flag below.
			FormulaData B1 = BUTTERWORTHFILTER_2POLE(OPEN, 3);
			B1.Name = "B1";
			FormulaData B2 = BUTTERWORTHFILTER_2POLE(OPEN, 6);
			B2.Name = "B2";
			FormulaData B3 = BUTTERWORTHFILTER_2POLE(OPEN, 9);
			B3.Name = "B3";
			FormulaData B4 = BUTTERWORTHFILTER_2POLE(OPEN, 12);
			B4.Name = "B4";
			FormulaData B5 = BUTTERWORTHFILTER_2POLE(OPEN, 15);
			B5.Name = "B5";
			FormulaData B6 = BUTTERWORTHFILTER_2POLE(OPEN, 18);
			B6.Name = "B6";
			FormulaData B7 = BUTTERWORTHFILTER_2POLE(OPEN, 21);
			B7.Name = "B7";
			FormulaData B8 = BUTTERWORTHFILTER_2POLE(OPEN, 24);
			B8.Name = "B8";
			FormulaData B9 = BUTTERWORTHFILTER_2POLE(OPEN, 27);
			B9.Name = "B9";
			FormulaData B10 = BUTTERWORTHFILTER_2POLE(OPEN, 30);
			B10.Name = "B10";
			FormulaData B11 = BUTTERWORTHFILTER_2POLE(OPEN, 33);
			B11.Name = "B11";
			FormulaData B12 = BUTTERWORTHFILTER_2POLE(OPEN, 36);
			B12.Name = "B12";
			FormulaData B13 = BUTTERWORTHFILTER_2POLE(OPEN, 39);
			B13.Name = "B13";
			FormulaData B14 = BUTTERWORTHFILTER_2POLE(OPEN, 42);
			B14.Name = "B14";
			FormulaData B15 = BUTTERWORTHFILTER_2POLE(OPEN, 45);
			B15.Name = "B15";
			FormulaData B16 = BUTTERWORTHFILTER_2POLE(OPEN, 48);
			B16.Name = "B16";
			FormulaData B17 = BUTTERWORTHFILTER_2POLE(OPEN, 51);
			B17.Name = "B17";
			FormulaData B18 = BUTTERWORTHFILTER_2POLE(OPEN, 54);
			B18.Name = "B18";
			FormulaData B19 = BUTTERWORTHFILTER_2POLE(OPEN, 57);
			B19.Name = "B19";
			FormulaData B20 = BUTTERWORTHFILTER_2POLE(OPEN, 60);
			B20.Name = "B20";
			// The same twenty periods applied to the close; BCn and Bn always share a period, and
			// An below compares exactly that pair.
			FormulaData BC1 = BUTTERWORTHFILTER_2POLE(CLOSE, 3);
			BC1.Name = "BC1";
			FormulaData BC2 = BUTTERWORTHFILTER_2POLE(CLOSE, 6);
			BC2.Name = "BC2";
			FormulaData BC3 = BUTTERWORTHFILTER_2POLE(CLOSE, 9);
			BC3.Name = "BC3";
			FormulaData BC4 = BUTTERWORTHFILTER_2POLE(CLOSE, 12);
			BC4.Name = "BC4";
			FormulaData BC5 = BUTTERWORTHFILTER_2POLE(CLOSE, 15);
			BC5.Name = "BC5";
			FormulaData BC6 = BUTTERWORTHFILTER_2POLE(CLOSE, 18);
			BC6.Name = "BC6";
			FormulaData BC7 = BUTTERWORTHFILTER_2POLE(CLOSE, 21);
			BC7.Name = "BC7";
			FormulaData BC8 = BUTTERWORTHFILTER_2POLE(CLOSE, 24);
			BC8.Name = "BC8";
			FormulaData BC9 = BUTTERWORTHFILTER_2POLE(CLOSE, 27);
			BC9.Name = "BC9";
			FormulaData BC10 = BUTTERWORTHFILTER_2POLE(CLOSE, 30);
			BC10.Name = "BC10";
			FormulaData BC11 = BUTTERWORTHFILTER_2POLE(CLOSE, 33);
			BC11.Name = "BC11";
			FormulaData BC12 = BUTTERWORTHFILTER_2POLE(CLOSE, 36);
			BC12.Name = "BC12";
			FormulaData BC13 = BUTTERWORTHFILTER_2POLE(CLOSE, 39);
			BC13.Name = "BC13";
			FormulaData BC14 = BUTTERWORTHFILTER_2POLE(CLOSE, 42);
			BC14.Name = "BC14";
			FormulaData BC15 = BUTTERWORTHFILTER_2POLE(CLOSE, 45);
			BC15.Name = "BC15";
			FormulaData BC16 = BUTTERWORTHFILTER_2POLE(CLOSE, 48);
			BC16.Name = "BC16";
			FormulaData BC17 = BUTTERWORTHFILTER_2POLE(CLOSE, 51);
			BC17.Name = "BC17";
			FormulaData BC18 = BUTTERWORTHFILTER_2POLE(CLOSE, 54);
			BC18.Name = "BC18";
			FormulaData BC19 = BUTTERWORTHFILTER_2POLE(CLOSE, 57);
			BC19.Name = "BC19";
			FormulaData BC20 = BUTTERWORTHFILTER_2POLE(CLOSE, 60);
			BC20.Name = "BC20";
			// Each flag An is 1 when the filtered close at period 3n is at or above the filtered
			// open at that period, and 0 otherwise, so equality counts as 1. For example, A4
			// compares BC4 and B4, both at period 12.
			FormulaData A1 = IF(BC1 >= B1, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(BC2 >= B2, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(BC3 >= B3, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(BC4 >= B4, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(BC5 >= B5, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(BC6 >= B6, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(BC7 >= B7, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(BC8 >= B8, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(BC9 >= B9, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(BC10 >= B10, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(BC11 >= B11, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(BC12 >= B12, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(BC13 >= B13, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(BC14 >= B14, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(BC15 >= B15, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(BC16 >= B16, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(BC17 >= B17, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(BC18 >= B18, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(BC19 >= B19, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(BC20 >= B20, 1, 0);
			A20.Name = "A20";
			// Number of flags set on each bar, from 0 to 20. If the close filters lead at periods
			// 3 to 30 but trail at 33 to 60, then A1 to A10 are 1, A11 to A20 are 0, and Total is
			// 10. Row 0 below is driven by how this count changes from bar to bar, not by its
			// level.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar moving average of the count, with its own line style.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Fixed scale for the strips: highest 42 and lowest 0, split into 21 steps, gives a
			// BandWidth of (42 - 0) / 21 = 2. Every level below is derived from these three
			// values, so changing any of them moves every strip.
			FormulaData width = 21;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 42;
			highest.Name = "highest";
			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			// Levels step down from highest by BandWidth, so bandk is 42 - 2k: band1 is 40, band20
			// is 2, band21 is 0 and band22 is -2. Twenty-two levels are needed because the twenty
			// flag rows and row 0 each take one gap between neighbouring levels. Row 0's gap, from
			// band21 to band22, lies one step below lowest.
			FormulaData band1 = highest-BandWidth;
			band1.Name = "band1";
			FormulaData band2 = band1-BandWidth;
			band2.Name = "band2";
			FormulaData band3 = band2-BandWidth;
			band3.Name = "band3";
			FormulaData band4 = band3-BandWidth;
			band4.Name = "band4";
			FormulaData band5 = band4-BandWidth;
			band5.Name = "band5";
			FormulaData band6 = band5-BandWidth;
			band6.Name = "band6";
			FormulaData band7 = band6-BandWidth;
			band7.Name = "band7";
			FormulaData band8 = band7-BandWidth;
			band8.Name = "band8";
			FormulaData band9 = band8-BandWidth;
			band9.Name = "band9";
			FormulaData band10 = band9-BandWidth;
			band10.Name = "band10";
			FormulaData band11 = band10-BandWidth;
			band11.Name = "band11";
			FormulaData band12 = band11-BandWidth;
			band12.Name = "band12";
			FormulaData band13 = band12-BandWidth;
			band13.Name = "band13";
			FormulaData band14 = band13-BandWidth;
			band14.Name = "band14";
			FormulaData band15 = band14-BandWidth;
			band15.Name = "band15";
			FormulaData band16 = band15-BandWidth;
			band16.Name = "band16";
			FormulaData band17 = band16-BandWidth;
			band17.Name = "band17";
			FormulaData band18 = band17-BandWidth;
			band18.Name = "band18";
			FormulaData band19 = band18-BandWidth;
			band19.Name = "band19";
			FormulaData band20 = band19-BandWidth;
			band20.Name = "band20";
			FormulaData band21 = band20-BandWidth;
			band21.Name = "band21";
			FormulaData band22 = band21-BandWidth;
			band22.Name = "band22";
			// The row for flag An uses levels band(21-n) and band(22-n), so its strip runs from
			// 2n-2 to 2n: A20 here spans 38 to 40 and A1 spans 0 to 2, which puts the slowest
			// period at the top. When the flag is 1, track1 takes the upper level and track2 the
			// lower; when it is 0 they swap. Both tracks still bound the same strip, so the swap
			// changes which track sits on which edge, not the area covered.
			FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// The two fills share the same pair of tracks and differ only in their condition and
			// brush. Because An only takes the values 0 and 1, every bar matches exactly one of
			// the two conditions, so one of the two brushes is always chosen for this strip.
			FormulaData Area_20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			Area_20_1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Area_20_0 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			Area_20_0.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Rows 19 down to 11 repeat the row-20 pattern one gap lower each time: as the flag
			// index drops by one, both level indexes rise by one.
			FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData Area_19_1 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			Area_19_1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Area_19_0 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			Area_19_0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData Area_18_1 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			Area_18_1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Area_18_0 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			Area_18_0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData Area_17_1 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			Area_17_1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Area_17_0 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			Area_17_0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData Area_16_1 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			Area_16_1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Area_16_0 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			Area_16_0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData Area_15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			Area_15_1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Area_15_0 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			Area_15_0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData Area_14_1 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			Area_14_1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Area_14_0 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			Area_14_0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData Area_13_1 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			Area_13_1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Area_13_0 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			Area_13_0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData Area_12_1 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			Area_12_1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Area_12_0 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			Area_12_0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData Area_11_1 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			Area_11_1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Area_11_0 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			Area_11_0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData Area_10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			// From row 10 down to row 1, the fills switch to a second pair of brushes, so periods
			// 3 to 30 are painted differently from periods 33 to 60. The flag-1 fill still takes
			// the first brush of the pair and the flag-0 fill the second.
			Area_10_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Area_10_0 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			Area_10_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData Area_9_1 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
			Area_9_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Area_9_0 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
			Area_9_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData Area_8_1 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
			Area_8_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Area_8_0 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
			Area_8_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData Area_7_1 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
			Area_7_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Area_7_0 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
			Area_7_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData Area_6_1 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
			Area_6_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Area_6_0 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
			Area_6_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData Area_5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			Area_5_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Area_5_0 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			Area_5_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData Area_4_1 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
			Area_4_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Area_4_0 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
			Area_4_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData Area_3_1 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
			Area_3_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Area_3_0 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
			Area_3_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData Area_2_1 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
			Area_2_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Area_2_0 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
			Area_2_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Lowest flag row: A1, at period 3, fills the strip from 0 to 2, the gap between
			// band20 and band21.
			FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData Area_1_1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
			Area_1_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Area_1_0 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
			Area_1_0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row 0 sits in the strip from 0 down to -2. Its track order depends on whether Total
			// is at or above its value on the previous bar, which REF(Total, 1) reads. As with the
			// flag rows, the order does not change the strip's bounds.
			FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// Direction of the count on each bar: 1 when Total rose against the previous bar, -1
			// when it fell, and 0 when it held. For example, a count going from 10 to 12 gives 1,
			// and staying at 12 on the next bar gives 0.
			FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
			BSL.Name = "BSL";
			// The buy fill's condition comes from BARSSINCEWITHRESET, with a start event of BSL
			// turning to 1 from any other value and a reset event of BSL turning to -1. The
			// REF(BSL, 1) tests make each event fire only on the first bar of a new direction, so
			// a run of rising bars does not restart it. A flat bar with BSL 0 is neither a start
			// nor a reset event.
			FormulaData Fill_Buy = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);
			Fill_Buy.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Mirrors the buy fill with the two events exchanged: here the start is BSL turning to
			// -1 and the reset is BSL turning to 1. Both fills share row 0's tracks, so they paint
			// the same strip with different brushes.
			FormulaData Fill_Sell = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
			Fill_Sell.SetAttrs("ExtendLR,Brush#FF800000");
			// Text display is switched off for all 42 track series: the pair for each of rows 1 to
			// 20 and the pair for row 0. A new row's tracks would need the same two calls.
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
			// The package holds, for each row from 20 down to 1, its two tracks and two fills,
			// then row 0's tracks and the buy and sell fills: 84 series in all. Only the series
			// listed in this array are passed to the platform through the package.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { track1_AR20, track2_AR20, Area_20_1, Area_20_0, track1_AR19, track2_AR19, Area_19_1, Area_19_0, track1_AR18, track2_AR18, Area_18_1, Area_18_0, track1_AR17, track2_AR17, Area_17_1, Area_17_0, track1_AR16, track2_AR16, Area_16_1, Area_16_0, track1_AR15, track2_AR15, Area_15_1, Area_15_0, track1_AR14, track2_AR14, Area_14_1, Area_14_0, track1_AR13, track2_AR13, Area_13_1, Area_13_0, track1_AR12, track2_AR12, Area_12_1, Area_12_0, track1_AR11, track2_AR11, Area_11_1, Area_11_0, track1_AR10, track2_AR10, Area_10_1, Area_10_0, track1_AR9, track2_AR9, Area_9_1, Area_9_0, track1_AR8, track2_AR8, Area_8_1, Area_8_0, track1_AR7, track2_AR7, Area_7_1, Area_7_0, track1_AR6, track2_AR6, Area_6_1, Area_6_0, track1_AR5, track2_AR5, Area_5_1, Area_5_0, track1_AR4, track2_AR4, Area_4_1, Area_4_0, track1_AR3, track2_AR3, Area_3_1, Area_3_0, track1_AR2, track2_AR2, Area_2_1, Area_2_0, track1_AR1, track2_AR1, Area_1_1, Area_1_0, track1_AR0, track2_AR0, Fill_Buy, Fill_Sell }, string.Empty);
		}

		public override string LongName => "Bands";

		public override string Description => "";
	}
}
