/*
 * Builds a chart of 21 stacked rows, each two units high, that show bar by bar whether the close
 * sits at or above each of twenty displaced moving averages with periods 5 through 100 in steps of
 * 5. Run first hands the data provider to the base class. It then derives twenty oscillator
 * series, turns each into a 0/1 flag and sums the flags into a count. Each flag drives one row
 * made of two swapping track lines and two conditional fills, and a bottom row shows whether the
 * count rose or fell from the prior bar. All rows sit on a fixed 0 to 42 scale and are returned
 * together in one package.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	/// <summary>
	/// Lists the formula under the LANDERA category in the formula picker.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_20_DPO_5_Thru_100_Bands : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Holds no state; everything is computed inside Run on each call.
		/// </summary>
		public HK_Oracle_Bands_20_DPO_5_Thru_100_Bands()
		{
		}
		/// <summary>
		/// Each call rebuilds every series from the given provider, so nothing carries over between
		/// runs; the result is the 84-series package assembled at the end.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Done first so that every series expression below is evaluated against the supplied
			// provider.
			base.DataProvider = DP;
			// Each DPO subtracts from the close an n-bar average of the close taken k bars back,
			// where k is n/2 + 1 with integer division: n = 5 gives k = 3, n = 100 gives k = 51,
			// and every pair below follows that rule. For example, a close of 105 against a
			// five-bar average of 100 three bars earlier gives DPO1 = 5.
			FormulaData DPO1 = (C - REF(MA(CLOSE, 5), 3) );
			DPO1.Name = "DPO1";
			FormulaData DPO2 = (C - REF(MA(CLOSE, 10), 6) );
			DPO2.Name = "DPO2";
			FormulaData DPO3 = (C - REF(MA(CLOSE, 15), 8) );
			DPO3.Name = "DPO3";
			FormulaData DPO4 = (C - REF(MA(CLOSE, 20), 11) );
			DPO4.Name = "DPO4";
			FormulaData DPO5 = (C - REF(MA(CLOSE, 25), 13) );
			DPO5.Name = "DPO5";
			FormulaData DPO6 = (C - REF(MA(CLOSE, 30), 16) );
			DPO6.Name = "DPO6";
			FormulaData DPO7 = (C - REF(MA(CLOSE, 35), 18) );
			DPO7.Name = "DPO7";
			FormulaData DPO8 = (C - REF(MA(CLOSE, 40), 21) );
			DPO8.Name = "DPO8";
			FormulaData DPO9 = (C - REF(MA(CLOSE, 45), 23) );
			DPO9.Name = "DPO9";
			FormulaData DPO10 = (C - REF(MA(CLOSE, 50), 26) );
			DPO10.Name = "DPO10";
			FormulaData DPO11 = (C - REF(MA(CLOSE, 55), 28) );
			DPO11.Name = "DPO11";
			FormulaData DPO12 = (C - REF(MA(CLOSE, 60), 31) );
			DPO12.Name = "DPO12";
			FormulaData DPO13 = (C - REF(MA(CLOSE, 65), 33) );
			DPO13.Name = "DPO13";
			FormulaData DPO14 = (C - REF(MA(CLOSE, 70), 36) );
			DPO14.Name = "DPO14";
			FormulaData DPO15 = (C - REF(MA(CLOSE, 75), 38) );
			DPO15.Name = "DPO15";
			FormulaData DPO16 = (C - REF(MA(CLOSE, 80), 41) );
			DPO16.Name = "DPO16";
			FormulaData DPO17 = (C - REF(MA(CLOSE, 85), 43) );
			DPO17.Name = "DPO17";
			FormulaData DPO18 = (C - REF(MA(CLOSE, 90), 46) );
			DPO18.Name = "DPO18";
			FormulaData DPO19 = (C - REF(MA(CLOSE, 95), 48) );
			DPO19.Name = "DPO19";
			// DPO20 has the longest period; its flag drives the top row of the stack, while DPO1's
			// flag drives the row just above the bottom summary row.
			FormulaData DPO20 = (C - REF(MA(CLOSE, 100), 51) );
			DPO20.Name = "DPO20";
			// Flags are 1 when the oscillator is zero or positive and 0 otherwise, so a close
			// exactly on the shifted average counts as 1. The row conditions below test these
			// flags with == 1 and == 0, which depends on the flags holding only 0 or 1.
			FormulaData A1 = (IF( (DPO1 >= 0), 1, 0 ) );
			A1.Name = "A1";
			FormulaData A2 = (IF( (DPO2 >= 0), 1, 0 ) );
			A2.Name = "A2";
			FormulaData A3 = (IF( (DPO3 >= 0), 1, 0 ) );
			A3.Name = "A3";
			FormulaData A4 = (IF( (DPO4 >= 0), 1, 0 ) );
			A4.Name = "A4";
			FormulaData A5 = (IF( (DPO5 >= 0), 1, 0 ) );
			A5.Name = "A5";
			FormulaData A6 = (IF( (DPO6 >= 0), 1, 0 ) );
			A6.Name = "A6";
			FormulaData A7 = (IF( (DPO7 >= 0), 1, 0 ) );
			A7.Name = "A7";
			FormulaData A8 = (IF( (DPO8 >= 0), 1, 0 ) );
			A8.Name = "A8";
			FormulaData A9 = (IF( (DPO9 >= 0), 1, 0 ) );
			A9.Name = "A9";
			FormulaData A10 = (IF( (DPO10 >= 0), 1, 0 ) );
			A10.Name = "A10";
			FormulaData A11 = (IF( (DPO11 >= 0), 1, 0 ) );
			A11.Name = "A11";
			FormulaData A12 = (IF( (DPO12 >= 0), 1, 0 ) );
			A12.Name = "A12";
			FormulaData A13 = (IF( (DPO13 >= 0), 1, 0 ) );
			A13.Name = "A13";
			FormulaData A14 = (IF( (DPO14 >= 0), 1, 0 ) );
			A14.Name = "A14";
			FormulaData A15 = (IF( (DPO15 >= 0), 1, 0 ) );
			A15.Name = "A15";
			FormulaData A16 = (IF( (DPO16 >= 0), 1, 0 ) );
			A16.Name = "A16";
			FormulaData A17 = (IF( (DPO17 >= 0), 1, 0 ) );
			A17.Name = "A17";
			FormulaData A18 = (IF( (DPO18 >= 0), 1, 0 ) );
			A18.Name = "A18";
			FormulaData A19 = (IF( (DPO19 >= 0), 1, 0 ) );
			A19.Name = "A19";
			FormulaData A20 = (IF( (DPO20 >= 0), 1, 0 ) );
			A20.Name = "A20";
			// Counts how many of the twenty flags are 1, so Total ranges from 0 to 20; with DPO1
			// through DPO12 non-negative and the rest negative, Total is 12.
			FormulaData Total = (A1 + A2 + A3 + A4 +
			                      A5 + A6 + A7 + A8 +
			                      A9 + A10 + A11 + A12 +
			                      A13 + A14 + A15 + A16 +
			                      A17 + A18 + A19 + A20);
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Smooths Total with a five-bar average; totals of 10, 12, 14, 12 and 12 give 12.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// width, lowest and highest fix the vertical scale: (42 - 0) / 21 gives a BandWidth of
			// 2, which is the height of every row.
			FormulaData width = 21;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 42;
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest)/width;
			BandWidth.Name = "BandWidth";
			// Each band steps down by BandWidth from highest, so bandk equals 42 - 2k: band1 is
			// 40, band20 is 2, band21 is 0 and band22 is -2. Twenty-two levels bound the
			// twenty-one rows, and changing width, lowest or highest moves all rows together.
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
			// The row for flag A20 spans band1 (40) to band2 (38). In general the row for flag Ai
			// uses band(21 - i) and band(22 - i), so A10 spans band11 (20) to band12 (18) and A1
			// spans band20 (2) to band21 (0). When the flag is 1, track1 is the upper level; when
			// it is 0, the two tracks trade levels, so the row keeps the same edges either way and
			// only the line order follows the state.
			FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			// Every track line in the chart gets this same style, so rows differ only by their
			// position and their fills.
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// Because A20 is only ever 0 or 1, exactly one of the up and dn fills has a true
			// condition on each bar; both fill between the same two tracks and differ only in
			// condition and brush.
			FormulaData up_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			up_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData dn_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			dn_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Rows 19 down to 11 repeat the row 20 pattern, each one BandWidth lower, and use the
			// same two brush values as row 20.
			FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData up_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			up_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData dn_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			dn_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData up_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			up_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData dn_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			dn_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData up_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			up_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData dn_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			dn_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData up_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			up_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData dn_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			dn_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData up_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			up_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData dn_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			dn_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData up_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			up_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData dn_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			dn_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData up_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			up_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData dn_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			dn_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData up_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			up_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData dn_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			dn_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData up_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			up_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData dn_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			dn_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData up_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			// From row 10 down to row 1 the up and dn fills use a second pair of brush values,
			// which sets the ten shorter periods apart from the ten longer ones above.
			up_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData dn_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			dn_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData up_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
			up_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData dn_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
			dn_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData up_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
			up_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData dn_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
			dn_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData up_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
			up_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData dn_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
			dn_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData up_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
			up_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData dn_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
			dn_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData up_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			up_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData dn_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			dn_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData up_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
			up_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData dn_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
			dn_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData up_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
			up_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData dn_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
			dn_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData up_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
			up_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData dn_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
			dn_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row 1 is the lowest flag row, running from 2 down to 0, directly above the summary
			// row.
			FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData up_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
			up_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData dn_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
			dn_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The summary row spans band21 (0) to band22 (-2) and follows the count instead of a
			// single flag. It is in the up state when Total is at or above its value one bar
			// earlier: a move from 11 to 12, or an unchanged 12, is up, while a drop from 12 to 11
			// is down.
			FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// Up uses >= and dn uses <, so each comparison of the current Total with the previous
			// one falls into exactly one of the two fills.
			FormulaData up_AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
			up_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData dn_AR0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
			dn_AR0.SetAttrs("ExtendLR,Brush#FF800000");
			// Text display is turned off for all 42 track series, two per row for rows 1 to 20 and
			// for row 0; the fill series are not touched.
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
			// The package holds 84 series, four per row in the order track1, track2, up, dn,
			// listed from row 20 at the top of the scale down to summary row 0. Adding or removing
			// a row means updating this list as well as the series built above.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {
				track1_AR20, track2_AR20, up_AR20, dn_AR20,
				track1_AR19, track2_AR19, up_AR19, dn_AR19,
				track1_AR18, track2_AR18, up_AR18, dn_AR18,
				track1_AR17, track2_AR17, up_AR17, dn_AR17,
				track1_AR16, track2_AR16, up_AR16, dn_AR16,
				track1_AR15, track2_AR15, up_AR15, dn_AR15,
				track1_AR14, track2_AR14, up_AR14, dn_AR14,
				track1_AR13, track2_AR13, up_AR13, dn_AR13,
				track1_AR12, track2_AR12, up_AR12, dn_AR12,
				track1_AR11, track2_AR11, up_AR11, dn_AR11,
				track1_AR10, track2_AR10, up_AR10, dn_AR10,
				track1_AR9, track2_AR9, up_AR9, dn_AR9,
				track1_AR8, track2_AR8, up_AR8, dn_AR8,
				track1_AR7, track2_AR7, up_AR7, dn_AR7,
				track1_AR6, track2_AR6, up_AR6, dn_AR6,
				track1_AR5, track2_AR5, up_AR5, dn_AR5,
				track1_AR4, track2_AR4, up_AR4, dn_AR4,
				track1_AR3, track2_AR3, up_AR3, dn_AR3,
				track1_AR2, track2_AR2, up_AR2, dn_AR2,
				track1_AR1, track2_AR1, up_AR1, dn_AR1,
				track1_AR0, track2_AR0, up_AR0, dn_AR0
			}, "");
		}
		/// <summary>
		/// Constant name, independent of the provider passed to Run.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}
		public override string Description
		{
			get
			{
				return @"";
			}
		}
	}
}
