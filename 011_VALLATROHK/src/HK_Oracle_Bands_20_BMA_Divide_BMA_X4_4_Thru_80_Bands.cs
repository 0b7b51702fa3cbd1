/*
 * Draws a stacked strip chart of trend agreement between pairs of smoothed price series. Run
 * filters the bar midpoint (OPEN+CLOSE)/2 with 35 two-pole Butterworth filters, turns 20 pairings
 * of them into 0/1 flags, and sums the flags into Total. Each flag gets its own horizontal row,
 * two units tall, on a fixed scale running from 40 down to 0, and the row is painted with one of
 * two fills depending on the flag. A bottom row from 0 to -2 follows whether Total rose or fell
 * against the previous bar. Everything is built in one pass inside Run, and only the row outlines
 * and fills are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Registered under the HK category. The class declares no fields, and every series it plots is
	/// built inside Run from the data provider passed in.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_BMA_Divide_BMA_X4_4_Thru_80_Bands : FormulaBase
	{
		/// <summary>
		/// Takes no parameters, because all periods, flag pairings and band levels are literals
		/// inside Run; changing any of them means editing Run itself.
		/// </summary>
		public HK_Oracle_Bands_20_BMA_Divide_BMA_X4_4_Thru_80_Bands()
		{
		}
		
		/// <summary>
		/// Works strictly top to bottom: filters, then flags, then Total, then the fixed band
		/// levels, then the outline and fill series for each row, and finally the package. Later
		/// steps reference earlier locals, so moving a block above what it uses stops the code
		/// compiling rather than silently changing results.
		/// </summary>
		public override FormulaPackage Run( IDataProvider DP )
		{
			// Assigned ahead of every OPEN and CLOSE read in the filter lines below.
			DataProvider = DP;
			// B1 to B20 filter the bar midpoint with periods rising by 4, from 4 to 80. B21 to B35
			// continue in steps of 16, from 96 to 320. Together the two runs supply every period
			// the flags below need: for each short period p used there, period 4p is also present,
			// for example 96 = 4 x 24 and 320 = 4 x 80.
			FormulaData B1 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 4 );	B1.Name      = "B1";
			FormulaData B2 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 8 );	B2.Name      = "B2";
			FormulaData B3 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 12 );	B3.Name      = "B3";
			FormulaData B4 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 16 );	B4.Name      = "B4";
			FormulaData B5 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 20 );	B5.Name      = "B5";
			FormulaData B6 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 24 );	B6.Name      = "B6";
			FormulaData B7 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 28 );	B7.Name      = "B7";
			FormulaData B8 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 32 );	B8.Name      = "B8";
			FormulaData B9 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 36 );	B9.Name      = "B9";
			FormulaData B10 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 40 );	B10.Name     = "B10";
			FormulaData B11 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 44 );	B11.Name     = "B11";
			FormulaData B12 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 48 );	B12.Name     = "B12";
			FormulaData B13 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 52 );	B13.Name     = "B13";
			FormulaData B14 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 56 );	B14.Name     = "B14";
			FormulaData B15 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 60 );	B15.Name     = "B15";
			FormulaData B16 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 64 );	B16.Name     = "B16";
			FormulaData B17 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 68 );	B17.Name     = "B17";
			FormulaData B18 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 72 );	B18.Name     = "B18";
			FormulaData B19 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 76 );	B19.Name     = "B19";
			FormulaData B20 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 80 );	B20.Name     = "B20";
			FormulaData B21 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 96 );	B21.Name     = "B21";
			FormulaData B22 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 112 );	B22.Name     = "B22";
			FormulaData B23 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 128 );	B23.Name     = "B23";
			FormulaData B24 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 144 );	B24.Name     = "B24";
			FormulaData B25 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 160 );	B25.Name     = "B25";
			FormulaData B26 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 176 );	B26.Name     = "B26";
			FormulaData B27 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 192 );	B27.Name     = "B27";
			FormulaData B28 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 208 );	B28.Name     = "B28";
			FormulaData B29 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 224 );	B29.Name     = "B29";
			FormulaData B30 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 240 );	B30.Name     = "B30";
			FormulaData B31 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 256 );	B31.Name     = "B31";
			FormulaData B32 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 272 );	B32.Name     = "B32";
			FormulaData B33 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 288 );	B33.Name     = "B33";
			FormulaData B34 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 304 );	B34.Name     = "B34";
			FormulaData B35 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2, 320 );	B35.Name     = "B35";
			
			// Flag An is 1 when the filter with period 4n divided by the filter with period 16n
			// exceeds 1, and 0 otherwise. For positive filter values, this means the shorter
			// filter sits above the longer one. A1 pairs periods 4 and 16; A5 pairs 20 and 80.
			FormulaData A1 = IF( B1/B4>1, 1, 0 ); A1.Name = "A1";
			FormulaData A2 = IF( B2/B8>1, 1, 0 ); A2.Name = "A2";
			FormulaData A3 = IF( B3/B12>1, 1, 0 ); A3.Name = "A3";
			FormulaData A4 = IF( B4/B16>1, 1, 0 ); A4.Name = "A4";
			FormulaData A5 = IF( B5/B20>1, 1, 0 );	A5.Name = "A5";
			// From A6 on, the partner index jumps into the B21 range, because period 16n passes 80
			// once n exceeds 5. For example, A6 needs period 96, which is B21.
			FormulaData A6 = IF( B6/B21>1, 1, 0 );	A6.Name = "A6";
			FormulaData A7 = IF( B7/B22>1, 1, 0 );	A7.Name = "A7";
			FormulaData A8 = IF( B8/B23>1, 1, 0 );	A8.Name = "A8";
			FormulaData A9 = IF( B9/B24>1, 1, 0 );	A9.Name = "A9";
			FormulaData A10 = IF( B10/B25>1, 1, 0 );	A10.Name = "A10";
			FormulaData A11 = IF( B11/B26>1, 1, 0 );	A11.Name = "A11";
			FormulaData A12 = IF( B12/B27>1, 1, 0 ); 	A12.Name = "A12";
			FormulaData A13 = IF( B13/B28>1, 1, 0 );	A13.Name = "A13";
			FormulaData A14 = IF( B14/B29>1, 1, 0 );	A14.Name = "A14";
			FormulaData A15 = IF( B15/B30>1, 1, 0 );	A15.Name = "A15";
			FormulaData A16 = IF( B16/B31>1, 1, 0 );	A16.Name = "A16";
			FormulaData A17 = IF( B17/B32>1, 1, 0 );	A17.Name = "A17";
			FormulaData A18 = IF( B18/B33>1, 1, 0 );	A18.Name = "A18";	
			FormulaData A19 = IF( B19/B34>1, 1, 0 );	A19.Name = "A19";

			// A20 compares the two slowest pairings, periods 80 and 320, and it drives the top row
			// of the chart.
			FormulaData A20 = IF( B20/B35>1, 1, 0 );	A20.Name     = "A20";

			// Counts the flags that are 1 on each bar, so Total ranges from 0 to 20. It feeds only
			// the bottom row and the two slope fills, not the flag rows above.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;           Total.Name   = "Total"; Total.SetAttrs("Width3,ColorBlack");
			
			FormulaData TotalA = MA( Total, 5 ); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

			// width is the number of rows the span is divided into. highest and lowest are fixed
			// levels, not values read from price data.
			FormulaData width = 21;	width.Name = "width"; 
			FormulaData lowest = 0; lowest.Name = "lowest"; 
			FormulaData highest = 42; highest.Name = "highest"; 
			// BandWidth = (42 - 0) / 21 = 2, which is the height of every row below. The division
			// comes out exact with these constants.
			FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";

			// Each band steps down by BandWidth from the one before, so bandk = 42 - 2k: band1 =
			// 40, band20 = 2, band21 = 0 and band22 = -2. Editing width, lowest or highest shifts
			// every row at once.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1";
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
			FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
			FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
			FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
			FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
			FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
			FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
			FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
			FormulaData band19 = band18 - BandWidth;	band19.Name = "band19";
			FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
			FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
			FormulaData band22 = band21 - BandWidth; band22.Name = "band22";

			// Row for A20, spanning band1 (40) to band2 (38). track1 takes the upper level when
			// the flag is 1 and the lower level when it is 0, and track2 does the reverse. Both
			// lines therefore always cover the same two levels; only which line is on top changes.
			FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			// Both fills share the same two boundaries and differ only in their condition and
			// brush. Because A20 is always 0 or 1, exactly one of them is active on any bar.
			FormulaData track1_AR20_fill_blue = FILLRGN(A20 == 1, track1_AR20, track2_AR20); track1_AR20_fill_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
			// A20 == 0 matches the same bars as A20 != 1, since IF above only ever yields 1 or 0.
			FormulaData track1_AR20_fill_red = FILLRGN(A20 == 0, track1_AR20, track2_AR20); track1_AR20_fill_red.SetAttrs("ExtendLR,Brush#FFFF0000");

			// Each following group repeats the A20 pattern one band lower. A19 uses band2 and
			// band3 (38 to 36), and so on down to A1 at band20 and band21 (2 to 0).
			// Higher-numbered flags, which compare longer periods, therefore sit higher on the
			// chart.
			FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR19_fill_blue = FILLRGN(A19 == 1, track1_AR19, track2_AR19); track1_AR19_fill_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track1_AR19_fill_red = FILLRGN(A19 == 0, track1_AR19, track2_AR19); track1_AR19_fill_red.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR18_fill_blue = FILLRGN(A18 == 1, track1_AR18, track2_AR18); track1_AR18_fill_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track1_AR18_fill_red = FILLRGN(A18 == 0, track1_AR18, track2_AR18); track1_AR18_fill_red.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR17_fill_blue = FILLRGN(A17 == 1, track1_AR17, track2_AR17); track1_AR17_fill_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track1_AR17_fill_red = FILLRGN(A17 == 0, track1_AR17, track2_AR17); track1_AR17_fill_red.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR16_fill_blue = FILLRGN(A16 == 1, track1_AR16, track2_AR16); track1_AR16_fill_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track1_AR16_fill_red = FILLRGN(A16 == 0, track1_AR16, track2_AR16); track1_AR16_fill_red.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR15_fill_blue = FILLRGN(A15 == 1, track1_AR15, track2_AR15); track1_AR15_fill_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track1_AR15_fill_red = FILLRGN(A15 == 0, track1_AR15, track2_AR15); track1_AR15_fill_red.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR14_fill_blue = FILLRGN(A14 == 1, track1_AR14, track2_AR14); track1_AR14_fill_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track1_AR14_fill_red = FILLRGN(A14 == 0, track1_AR14, track2_AR14); track1_AR14_fill_red.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR13_fill_blue = FILLRGN(A13 == 1, track1_AR13, track2_AR13); track1_AR13_fill_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track1_AR13_fill_red = FILLRGN(A13 == 0, track1_AR13, track2_AR13); track1_AR13_fill_red.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR12_fill_blue = FILLRGN(A12 == 1, track1_AR12, track2_AR12); track1_AR12_fill_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track1_AR12_fill_red = FILLRGN(A12 == 0, track1_AR12, track2_AR12); track1_AR12_fill_red.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR11_fill_blue = FILLRGN(A11 == 1, track1_AR11, track2_AR11); track1_AR11_fill_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track1_AR11_fill_red = FILLRGN(A11 == 0, track1_AR11, track2_AR11); track1_AR11_fill_red.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			// From A10 down to A1, both brush strings differ from those used for A20 through A11,
			// even though the variable names keep the same _fill_blue and _fill_red suffixes. The
			// upper ten rows and the lower ten rows therefore render with distinct pairs of fills.
			FormulaData track1_AR10_fill_blue = FILLRGN(A10 == 1, track1_AR10, track2_AR10); track1_AR10_fill_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track1_AR10_fill_red = FILLRGN(A10 == 0, track1_AR10, track2_AR10); track1_AR10_fill_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR9_fill_blue = FILLRGN(A9 == 1, track1_AR9, track2_AR9); track1_AR9_fill_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track1_AR9_fill_red = FILLRGN(A9 == 0, track1_AR9, track2_AR9); track1_AR9_fill_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR8_fill_blue = FILLRGN(A8 == 1, track1_AR8, track2_AR8); track1_AR8_fill_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track1_AR8_fill_red = FILLRGN(A8 == 0, track1_AR8, track2_AR8); track1_AR8_fill_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR7_fill_blue = FILLRGN(A7 == 1, track1_AR7, track2_AR7); track1_AR7_fill_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track1_AR7_fill_red = FILLRGN(A7 == 0, track1_AR7, track2_AR7); track1_AR7_fill_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR6_fill_blue = FILLRGN(A6 == 1, track1_AR6, track2_AR6); track1_AR6_fill_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track1_AR6_fill_red = FILLRGN(A6 == 0, track1_AR6, track2_AR6); track1_AR6_fill_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR5_fill_blue = FILLRGN(A5 == 1, track1_AR5, track2_AR5); track1_AR5_fill_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track1_AR5_fill_red = FILLRGN(A5 == 0, track1_AR5, track2_AR5); track1_AR5_fill_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR4_fill_blue = FILLRGN(A4 == 1, track1_AR4, track2_AR4); track1_AR4_fill_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track1_AR4_fill_red = FILLRGN(A4 == 0, track1_AR4, track2_AR4); track1_AR4_fill_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR3_fill_blue = FILLRGN(A3 == 1, track1_AR3, track2_AR3); track1_AR3_fill_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track1_AR3_fill_red = FILLRGN(A3 == 0, track1_AR3, track2_AR3); track1_AR3_fill_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR2_fill_blue = FILLRGN(A2 == 1, track1_AR2, track2_AR2); track1_AR2_fill_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track1_AR2_fill_red = FILLRGN(A2 == 0, track1_AR2, track2_AR2); track1_AR2_fill_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
		
			// Lowest flag row. It compares periods 4 and 16 and ends at level 0, which is where
			// the Total row begins.
			FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR1_fill_blue = FILLRGN(A1 == 1, track1_AR1, track2_AR1); track1_AR1_fill_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track1_AR1_fill_red = FILLRGN(A1 == 0, track1_AR1, track2_AR1); track1_AR1_fill_red.SetAttrs("ExtendLR,Brush#FFFF00FF");


			// The bottom row, from band21 (0) to band22 (-2), follows Total instead of a flag.
			// track1 takes the upper level when Total is at least its value one bar earlier, so a
			// tie such as 12 followed by 12 counts as the upper case. This row gets no fill of its
			// own here; its fills are the two slope series below.
			FormulaData track1 = IF(Total >= REF(Total,1), band21, band22); track1.Name = "track1_AR0"; track1.SetAttrs("width2,ColorBlack");
			FormulaData track2 = IF(Total >= REF(Total,1), band22, band21); track2.Name = "track2_AR0"; track2.SetAttrs("width2,ColorBlack");


// Classifies each bar's change in Total as 1 for a rise, -1 for a fall and 0 when unchanged. For
// Total running 11, 13, 13, 10, BSL reads 1, 0, -1 on the last three bars.
FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)); BSL.Name = "BSL";

// Fills the Total row between track1 and track2. The first BARSSINCEWITHRESET argument marks a bar
// where BSL turns to 1 from any other value; the second marks a bar where it turns to -1. A bar
// with BSL at 0 raises neither event in either call.
FormulaData Buy_slope_blue = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1, track2); Buy_slope_blue.SetAttrs("ExtendLR,Brush#FF00FF00");
// Mirror of the buy fill, with a different brush: the roles are swapped, so a turn of BSL to -1 is
// the first event and a turn to 1 is the reset.
FormulaData Sell_slope_red = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1, track2); Sell_slope_red.SetAttrs("ExtendLR,Brush#FF800000");

			// Applied to the 42 track lines only, meaning the 20 pairs for the flag rows plus
			// track1 and track2. The flag-row fills and the two slope fills are not passed to it.
			SETTEXTVISIBLE( track2_AR1, false );
			SETTEXTVISIBLE( track1_AR1, false );

			SETTEXTVISIBLE( track2_AR2, false );
			SETTEXTVISIBLE( track1_AR2, false );

			SETTEXTVISIBLE( track2_AR3, false );
			SETTEXTVISIBLE( track1_AR3, false );

			SETTEXTVISIBLE( track2_AR4, false );
			SETTEXTVISIBLE( track1_AR4, false );

			SETTEXTVISIBLE( track2_AR5, false );
			SETTEXTVISIBLE( track1_AR5, false );

			SETTEXTVISIBLE( track2_AR6, false );
			SETTEXTVISIBLE( track1_AR6, false );

			SETTEXTVISIBLE( track2_AR7, false );
			SETTEXTVISIBLE( track1_AR7, false );

			SETTEXTVISIBLE( track2_AR8, false );
			SETTEXTVISIBLE( track1_AR8, false );

			SETTEXTVISIBLE( track2_AR9, false );
			SETTEXTVISIBLE( track1_AR9, false );

			SETTEXTVISIBLE( track2_AR10, false );
			SETTEXTVISIBLE( track1_AR10, false );

			SETTEXTVISIBLE( track2_AR11, false );
			SETTEXTVISIBLE( track1_AR11, false );

			SETTEXTVISIBLE( track2_AR12, false );
			SETTEXTVISIBLE( track1_AR12, false );

			SETTEXTVISIBLE( track2_AR13, false );
			SETTEXTVISIBLE( track1_AR13, false );

			SETTEXTVISIBLE( track2_AR14, false );
			SETTEXTVISIBLE( track1_AR14, false );

			SETTEXTVISIBLE( track2_AR15, false );
			SETTEXTVISIBLE( track1_AR15, false );

			SETTEXTVISIBLE( track2_AR16, false );
			SETTEXTVISIBLE( track1_AR16, false );

			SETTEXTVISIBLE( track2_AR17, false );
			SETTEXTVISIBLE( track1_AR17, false );

			SETTEXTVISIBLE( track2_AR18, false );
			SETTEXTVISIBLE( track1_AR18, false );

			SETTEXTVISIBLE( track2_AR19, false );
			SETTEXTVISIBLE( track1_AR19, false );

			SETTEXTVISIBLE( track2_AR20, false );
			SETTEXTVISIBLE( track1_AR20, false );

			SETTEXTVISIBLE( track1, false );
			SETTEXTVISIBLE( track2, false );

			// Lists the rows from A20 down to A1, four series each: the two outlines, then the two
			// fills. These are followed by the Total row's two lines and its two slope fills, 84
			// series in all. The B, A, Total and band series are intermediate and are not in the
			// package, so they reach the chart only through the series listed here.
			return new FormulaPackage( new FormulaData[] { track1_AR20, track2_AR20, track1_AR20_fill_blue, track1_AR20_fill_red, track1_AR19, track2_AR19, track1_AR19_fill_blue, track1_AR19_fill_red, track1_AR18, track2_AR18, track1_AR18_fill_blue, track1_AR18_fill_red, track1_AR17, track2_AR17, track1_AR17_fill_blue, track1_AR17_fill_red, track1_AR16, track2_AR16, track1_AR16_fill_blue, track1_AR16_fill_red, track1_AR15, track2_AR15, track1_AR15_fill_blue, track1_AR15_fill_red, track1_AR14, track2_AR14, track1_AR14_fill_blue, track1_AR14_fill_red, track1_AR13, track2_AR13, track1_AR13_fill_blue, track1_AR13_fill_red, track1_AR12, track2_AR12, track1_AR12_fill_blue, track1_AR12_fill_red, track1_AR11, track2_AR11, track1_AR11_fill_blue, track1_AR11_fill_red, track1_AR10, track2_AR10, track1_AR10_fill_blue, track1_AR10_fill_red, track1_AR9, track2_AR9, track1_AR9_fill_blue, track1_AR9_fill_red, track1_AR8, track2_AR8, track1_AR8_fill_blue, track1_AR8_fill_red, track1_AR7, track2_AR7, track1_AR7_fill_blue, track1_AR7_fill_red, track1_AR6, track2_AR6, track1_AR6_fill_blue, track1_AR6_fill_red, track1_AR5, track2_AR5, track1_AR5_fill_blue, track1_AR5_fill_red, track1_AR4, track2_AR4, track1_AR4_fill_blue, track1_AR4_fill_red, track1_AR3, track2_AR3, track1_AR3_fill_blue, track1_AR3_fill_red, track1_AR2, track2_AR2, track1_AR2_fill_blue, track1_AR2_fill_red, track1_AR1, track2_AR1, track1_AR1_fill_blue, track1_AR1_fill_red, track1, track2, Buy_slope_blue, Sell_slope_red }, "" );
		}

		/// <summary>
		/// Both properties return constants, so they do not depend on the data provider or on any
		/// computed series.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
