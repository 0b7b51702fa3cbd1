/*
 * Builds a stacked strip chart from 34 two-pole Butterworth filters of each bar's open-close
 * midpoint, with periods from 5 to 300. Each of 20 flags compares a filter with period p against
 * one with period 3p. Each flag drives one horizontal strip of height 2, filled with one of two
 * brushes depending on whether the faster filter is above the slower one. The flags are also
 * summed into a 0..20 Total. A bottom strip follows whether that Total rose, fell or held from the
 * previous bar. Everything is computed inside Run in a fixed order: filters, flags, Total, band
 * levels, strips, trend fills, text hiding, then the returned package.
 */
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Stateless formula class: it declares no fields, so every series it outputs is rebuilt from
	/// scratch on each Run call.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_20_BMA_Minus_X3_BMA_5_Thru_100_Bands : FormulaBase
	{

		

		/// <summary>
		/// Performs no setup; all work is done in Run against the provider passed there.
		/// </summary>
		public HK_Oracle_Bands_20_BMA_Minus_X3_BMA_5_Thru_100_Bands()
		{
		}
	
		/// <summary>
		/// Returns 84 series for drawing: 20 flag strips of four series each, then the bottom
		/// strip's two track lines and its two trend fills. Intermediate series such as the
		/// filters, flags and band levels are computed here but are not part of the package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, ahead of every OPEN, CLOSE and formula function call in this method,
			// so that all the series below are built after the provider for this call is in place.
			DataProvider = DP; 
			// All 34 filters take the same input, the midpoint (OPEN+CLOSE)/2; only the period
			// differs. B1..B21 step by 5 from 5 to 105, and B22..B34 step by 15 from 120 to 300.
			// The uneven spacing is what lets every A flag below find a partner with exactly three
			// times its period. Changing a period here shifts which pair a flag compares.
			FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 5); B1.Name = "B1";
			FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 10); B2.Name = "B2";
			FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 15); B3.Name = "B3";
			FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 20); B4.Name = "B4";
			FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 25); B5.Name = "B5";
			FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 30); B6.Name = "B6";
			FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 35); B7.Name = "B7";
			FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 40); B8.Name = "B8";
			FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 45); B9.Name = "B9";
			FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 50); B10.Name = "B10";
			FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 55); B11.Name = "B11";
			FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 60); B12.Name = "B12";
			FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 65); B13.Name = "B13";
			FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 70); B14.Name = "B14";
			FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 75); B15.Name = "B15";
			FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 80); B16.Name = "B16";
			FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 85); B17.Name = "B17";
			FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 90); B18.Name = "B18";
			FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 95); B19.Name = "B19";
			FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 100); B20.Name = "B20";
			FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 105); B21.Name = "B21";
			// From here the step is 15, so B22 (120) is 3×40, B8's period, and B34 (300) is 3×100,
			// B20's period.
			FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 120); B22.Name = "B22";
			FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 135); B23.Name = "B23";
			FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 150); B24.Name = "B24";
			FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 165); B25.Name = "B25";
			FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 180); B26.Name = "B26";
			FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 195); B27.Name = "B27";
			FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 210); B28.Name = "B28";
			FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 225); B29.Name = "B29";
			FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 240); B30.Name = "B30";
			FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 255); B31.Name = "B31";
			FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 270); B32.Name = "B32";
			FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 285); B33.Name = "B33";
			FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 300); B34.Name = "B34";
			
			// Each flag Ai is 1 when the filter with period 5i is strictly above the filter with
			// period 15i, and 0 otherwise, including when they are equal. For A1..A7 the slower
			// partner is B(3i), for example A3 compares B3 (15) with B9 (45). From A8 on the
			// partner comes from the 15-step block: A8 compares B8 (40) with B22 (120), and A20
			// compares B20 (100) with B34 (300).
			FormulaData A1 = IF(B1 - B3 > 0, 1, 0); A1.Name = "A1";
			FormulaData A2 = IF(B2 - B6 > 0, 1, 0); A2.Name = "A2";
			FormulaData A3 = IF(B3 - B9 > 0, 1, 0); A3.Name = "A3";
			FormulaData A4 = IF(B4 - B12 > 0, 1, 0); A4.Name = "A4";
			FormulaData A5 = IF(B5 - B15 > 0, 1, 0); A5.Name = "A5";
			FormulaData A6 = IF(B6 - B18 > 0, 1, 0); A6.Name = "A6";
			FormulaData A7 = IF(B7 - B21 > 0, 1, 0); A7.Name = "A7";
			FormulaData A8 = IF(B8 - B22 > 0, 1, 0); A8.Name = "A8";
			FormulaData A9 = IF(B9 - B23 > 0, 1, 0); A9.Name = "A9";
			FormulaData A10 = IF(B10 - B24 > 0, 1, 0); A10.Name = "A10";
			FormulaData A11 = IF(B11 - B25 > 0, 1, 0); A11.Name = "A11";
			FormulaData A12 = IF(B12 - B26 > 0, 1, 0); A12.Name = "A12";
			FormulaData A13 = IF(B13 - B27 > 0, 1, 0); A13.Name = "A13";
			FormulaData A14 = IF(B14 - B28 > 0, 1, 0); A14.Name = "A14";
			FormulaData A15 = IF(B15 - B29 > 0, 1, 0); A15.Name = "A15";
			FormulaData A16 = IF(B16 - B30 > 0, 1, 0); A16.Name = "A16";
			FormulaData A17 = IF(B17 - B31 > 0, 1, 0); A17.Name = "A17";
			FormulaData A18 = IF(B18 - B32 > 0, 1, 0); A18.Name = "A18";
			FormulaData A19 = IF(B19 - B33 > 0, 1, 0); A19.Name = "A19";
			FormulaData A20 = IF(B20 - B34 > 0, 1, 0); A20.Name = "A20";

			// Since each flag is 0 or 1, Total counts how many of the 20 pairs have the faster
			// filter above the slower one, so it ranges from 0 to 20. For example, 13 flags at 1
			// and 7 at 0 give 13.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total ,5);
			TotalA.Name = "TotalA";TotalA.SetAttrs("Width3,ColorRed");

			// These are constant series that set the strip grid. BandWidth = (42 − 0) / 21 = 2,
			// and each band steps down by 2 from highest, so bandk = 42 − 2k. That gives band1 =
			// 40, band2 = 38, down to band21 = 0 and band22 = −2. Changing width, lowest or
			// highest rescales every strip at once.
			FormulaData width = 21; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 42; highest.Name = "highest";
			FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
			// band1 is one width below highest, so the level 42 itself is never used as a strip
			// edge; the top strip spans 40 to 38.
			FormulaData band1 = highest-BandWidth; band1.Name = "band1";
			FormulaData band2 = band1-BandWidth; band2.Name = "band2";
			FormulaData band3 = band2-BandWidth; band3.Name = "band3";
			FormulaData band4 = band3-BandWidth; band4.Name = "band4";
			FormulaData band5 = band4-BandWidth; band5.Name = "band5";
			FormulaData band6 = band5-BandWidth; band6.Name = "band6";
			FormulaData band7 = band6-BandWidth; band7.Name = "band7";
			FormulaData band8 = band7-BandWidth; band8.Name = "band8";
			FormulaData band9 = band8-BandWidth; band9.Name = "band9";
			FormulaData band10 = band9-BandWidth; band10.Name = "band10";
			FormulaData band11 = band10-BandWidth; band11.Name = "band11";
			FormulaData band12 = band11-BandWidth; band12.Name = "band12";
			FormulaData band13 = band12-BandWidth; band13.Name = "band13";
			FormulaData band14 = band13-BandWidth; band14.Name = "band14";
			FormulaData band15 = band14-BandWidth; band15.Name = "band15";
			FormulaData band16 = band15-BandWidth; band16.Name = "band16";
			FormulaData band17 = band16-BandWidth; band17.Name = "band17";
			FormulaData band18 = band17-BandWidth; band18.Name = "band18";
			FormulaData band19 = band18-BandWidth; band19.Name = "band19";
			FormulaData band20 = band19-BandWidth; band20.Name = "band20";
			FormulaData band21 = band20-BandWidth; band21.Name = "band21";
			FormulaData band22 = band21-BandWidth; band22.Name = "band22";
			// Strip for flag A20, the slowest pair, drawn at the top between band1 (40) and band2
			// (38). For flag Ai the strip lies between band(21−i) and band(22−i). When the flag is
			// 1, track1 is the upper edge and track2 the lower; when it is 0 they swap. Either way
			// the two lines bound the same strip.
			FormulaData track1_AR20 = IF(A20==1,band1,band2); track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20==1,band2,band1); track2_AR20.Name = "track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
			// The two fills use complementary conditions, A20==1 and A20==0. Because the flag is
			// only ever 0 or 1, exactly one of them applies on each bar, so the strip shows one
			// brush when the faster filter is above and the other brush otherwise.
			FormulaData Track1_track2_AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20); Track1_track2_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Track2_track1_AR20 = FILLRGN(A20==0,track1_AR20,track2_AR20); Track2_track1_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Each lower row repeats the same four-series pattern one strip further down with the
			// next flag. A19 uses band2 and band3, and so on down to A1, which uses band20 (2) and
			// band21 (0).
			FormulaData track1_AR19 = IF(A19==1,band2,band3); track1_AR19.Name = "track1_AR19";track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19==1,band3,band2); track2_AR19.Name = "track2_AR19";track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR19 = FILLRGN(A19==1,track1_AR19,track2_AR19); Track1_track2_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Track2_track1_AR19 = FILLRGN(A19==0,track1_AR19,track2_AR19); Track2_track1_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18==1,band3,band4); track1_AR18.Name = "track1_AR18";track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18==1,band4,band3); track2_AR18.Name = "track2_AR18";track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR18 = FILLRGN(A18==1,track1_AR18,track2_AR18); Track1_track2_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Track2_track1_AR18 = FILLRGN(A18==0,track1_AR18,track2_AR18); Track2_track1_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17==1,band4,band5); track1_AR17.Name = "track1_AR17";track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17==1,band5,band4); track2_AR17.Name = "track2_AR17";track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR17 = FILLRGN(A17==1,track1_AR17,track2_AR17); Track1_track2_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Track2_track1_AR17 = FILLRGN(A17==0,track1_AR17,track2_AR17); Track2_track1_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16==1,band5,band6); track1_AR16.Name = "track1_AR16";track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16==1,band6,band5); track2_AR16.Name = "track2_AR16";track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR16 = FILLRGN(A16==1,track1_AR16,track2_AR16); Track1_track2_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Track2_track1_AR16 = FILLRGN(A16==0,track1_AR16,track2_AR16); Track2_track1_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15==1,band6,band7); track1_AR15.Name = "track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15==1,band7,band6); track2_AR15.Name = "track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15); Track1_track2_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Track2_track1_AR15 = FILLRGN(A15==0,track1_AR15,track2_AR15); Track2_track1_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14==1,band7,band8); track1_AR14.Name = "track1_AR14";track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14==1,band8,band7); track2_AR14.Name = "track2_AR14";track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR14 = FILLRGN(A14==1,track1_AR14,track2_AR14); Track1_track2_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Track2_track1_AR14 = FILLRGN(A14==0,track1_AR14,track2_AR14); Track2_track1_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13==1,band8,band9); track1_AR13.Name = "track1_AR13";track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13==1,band9,band8); track2_AR13.Name = "track2_AR13";track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR13 = FILLRGN(A13==1,track1_AR13,track2_AR13); Track1_track2_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Track2_track1_AR13 = FILLRGN(A13==0,track1_AR13,track2_AR13); Track2_track1_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12==1,band9,band10); track1_AR12.Name = "track1_AR12";track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12==1,band10,band9); track2_AR12.Name = "track2_AR12";track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR12 = FILLRGN(A12==1,track1_AR12,track2_AR12); Track1_track2_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Track2_track1_AR12 = FILLRGN(A12==0,track1_AR12,track2_AR12); Track2_track1_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11==1,band10,band11); track1_AR11.Name = "track1_AR11";track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11==1,band11,band10); track2_AR11.Name = "track2_AR11";track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR11 = FILLRGN(A11==1,track1_AR11,track2_AR11); Track1_track2_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData Track2_track1_AR11 = FILLRGN(A11==0,track1_AR11,track2_AR11); Track2_track1_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10 = IF(A10==1,band11,band12); track1_AR10.Name = "track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10==1,band12,band11); track2_AR10.Name = "track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
			// From A10 down to A1, the faster-period half with periods 5..50 against 15..150, the
			// strips use a second pair of brushes. This visually separates them from the A11..A20
			// rows above.
			FormulaData Track1_track2_AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10); Track1_track2_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Track2_track1_AR10 = FILLRGN(A10==0,track1_AR10,track2_AR10); Track2_track1_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9==1,band12,band13); track1_AR9.Name = "track1_AR9";track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9==1,band13,band12); track2_AR9.Name = "track2_AR9";track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR9 = FILLRGN(A9==1,track1_AR9,track2_AR9); Track1_track2_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Track2_track1_AR9 = FILLRGN(A9==0,track1_AR9,track2_AR9); Track2_track1_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8==1,band13,band14); track1_AR8.Name = "track1_AR8";track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8==1,band14,band13); track2_AR8.Name = "track2_AR8";track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR8 = FILLRGN(A8==1,track1_AR8,track2_AR8); Track1_track2_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Track2_track1_AR8 = FILLRGN(A8==0,track1_AR8,track2_AR8); Track2_track1_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7==1,band14,band15); track1_AR7.Name = "track1_AR7";track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7==1,band15,band14); track2_AR7.Name = "track2_AR7";track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR7 = FILLRGN(A7==1,track1_AR7,track2_AR7); Track1_track2_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Track2_track1_AR7 = FILLRGN(A7==0,track1_AR7,track2_AR7); Track2_track1_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6==1,band15,band16); track1_AR6.Name = "track1_AR6";track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6==1,band16,band15); track2_AR6.Name = "track2_AR6";track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR6 = FILLRGN(A6==1,track1_AR6,track2_AR6); Track1_track2_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Track2_track1_AR6 = FILLRGN(A6==0,track1_AR6,track2_AR6); Track2_track1_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5==1,band16,band17); track1_AR5.Name = "track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5==1,band17,band16); track2_AR5.Name = "track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5); Track1_track2_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Track2_track1_AR5 = FILLRGN(A5==0,track1_AR5,track2_AR5); Track2_track1_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4==1,band17,band18); track1_AR4.Name = "track1_AR4";track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4==1,band18,band17); track2_AR4.Name = "track2_AR4";track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR4 = FILLRGN(A4==1,track1_AR4,track2_AR4); Track1_track2_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Track2_track1_AR4 = FILLRGN(A4==0,track1_AR4,track2_AR4); Track2_track1_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3==1,band18,band19); track1_AR3.Name = "track1_AR3";track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3==1,band19,band18); track2_AR3.Name = "track2_AR3";track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR3 = FILLRGN(A3==1,track1_AR3,track2_AR3); Track1_track2_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Track2_track1_AR3 = FILLRGN(A3==0,track1_AR3,track2_AR3); Track2_track1_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2==1,band19,band20); track1_AR2.Name = "track1_AR2";track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2==1,band20,band19); track2_AR2.Name = "track2_AR2";track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR2 = FILLRGN(A2==1,track1_AR2,track2_AR2); Track1_track2_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Track2_track1_AR2 = FILLRGN(A2==0,track1_AR2,track2_AR2); Track2_track1_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// A1, the fastest pair (5 against 15), sits lowest among the flag strips, directly
			// above the Total strip.
			FormulaData track1_AR1 = IF(A1==1,band20,band21); track1_AR1.Name = "track1_AR1";track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1==1,band21,band20); track2_AR1.Name = "track2_AR1";track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData Track1_track2_AR1 = FILLRGN(A1==1,track1_AR1,track2_AR1); Track1_track2_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData Track2_track1_AR1 = FILLRGN(A1==0,track1_AR1,track2_AR1); Track2_track1_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// This bottom strip, between band21 (0) and band22 (−2), follows Total instead of a
			// flag. The comparison is >=, so a bar where Total is unchanged takes the same edge
			// order as a rise. For example, 12 after 12 still puts track1 on band21.
			FormulaData track1_AR0 = IF(Total>=REF(Total ,1),band21,band22); track1_AR0.Name = "track1_AR0";track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total>=REF(Total ,1),band22,band21); track2_AR0.Name = "track2_AR0";track2_AR0.SetAttrs("width2,ColorBlack");
			
			// BSL is a three-way direction of Total from the previous bar. For example, 12 after
			// 11 gives 1, 10 after 11 gives −1, and 11 after 11 gives 0. Unlike the track lines
			// above, a flat bar is kept distinct here as 0.
			FormulaData BSL=IF(Total>REF(Total,1), 1, IF(Total<REF(Total,1),-1, 0)); BSL.Name="BSL";
			
			// The first condition is true only on the bar where BSL becomes 1 after a bar that was
			// not 1. The second is true only where BSL becomes −1 after a bar that was not −1. A
			// flat bar between two rises, as in BSL 1, 0, 1, makes the second rise a new edge
			// again. The fill covers the same 0..−2 strip as the AR0 tracks.
			FormulaData TrendLine=FILLRGN( BARSSINCEWITHRESET(BSL==1    & REF(BSL,1)!=1 , BSL==-1   & REF(BSL,1)!=-1), track1_AR0, track2_AR0);  TrendLine.SetAttrs("ExtendLR,Brush#FF00FF00");//green
			// Passes the same two edge conditions in the opposite order with a different brush.
			// Whatever role a rise edge plays in TrendLine, a fall edge plays here, and the
			// reverse.
			FormulaData TrendLine2=FILLRGN( BARSSINCEWITHRESET(BSL==-1   & REF(BSL,1)!=-1, BSL==1    & REF(BSL,1)!=1 ), track1_AR0, track2_AR0);  TrendLine2.SetAttrs("ExtendLR,Brush#FF800000");

			// Each of the 42 track series, two per flag strip plus the two bottom-strip tracks, is
			// passed to SETTEXTVISIBLE with false. The region fills and trend fills are not
			// passed.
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

			// The package lists the strips from the top row (A20) down to A1, four series each,
			// followed by the bottom strip's two tracks and the two trend fills. Any new output
			// series has to be added to this array to be returned.
			return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,Track1_track2_AR20,Track2_track1_AR20,track1_AR19,track2_AR19,Track1_track2_AR19,Track2_track1_AR19,track1_AR18,track2_AR18,Track1_track2_AR18,Track2_track1_AR18,track1_AR17,track2_AR17,Track1_track2_AR17,Track2_track1_AR17,track1_AR16,track2_AR16,Track1_track2_AR16,Track2_track1_AR16,track1_AR15,track2_AR15,Track1_track2_AR15,Track2_track1_AR15,track1_AR14,track2_AR14,Track1_track2_AR14,Track2_track1_AR14,track1_AR13,track2_AR13,Track1_track2_AR13,Track2_track1_AR13,track1_AR12,track2_AR12,Track1_track2_AR12,Track2_track1_AR12,track1_AR11,track2_AR11,Track1_track2_AR11,Track2_track1_AR11,track1_AR10,track2_AR10,Track1_track2_AR10,Track2_track1_AR10,track1_AR9,track2_AR9,Track1_track2_AR9,Track2_track1_AR9,track1_AR8,track2_AR8,Track1_track2_AR8,Track2_track1_AR8,track1_AR7,track2_AR7,Track1_track2_AR7,Track2_track1_AR7,track1_AR6,track2_AR6,Track1_track2_AR6,Track2_track1_AR6,track1_AR5,track2_AR5,Track1_track2_AR5,Track2_track1_AR5,track1_AR4,track2_AR4,Track1_track2_AR4,Track2_track1_AR4,track1_AR3,track2_AR3,Track1_track2_AR3,Track2_track1_AR3,track1_AR2,track2_AR2,Track1_track2_AR2,Track2_track1_AR2,track1_AR1,track2_AR1,Track1_track2_AR1,Track2_track1_AR1,track1_AR0,track2_AR0,TrendLine,TrendLine2},"");

		}
		
		/// <summary>
		/// Returns the fixed display name "Bands"; it does not depend on any of the series computed
		/// in Run.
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
				return "";
			}
		}

	}

}
