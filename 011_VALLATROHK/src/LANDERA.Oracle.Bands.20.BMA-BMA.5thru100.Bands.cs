/*
 * Builds a stacked ribbon plot of 21 horizontal strips from the bar midpoint (OPEN + CLOSE) / 2.
 * The midpoint is smoothed by two-pole Butterworth filters at thirty periods. Each of twenty
 * strips then shows whether the filter at period P is above the filter at period 2P, for P = 5,
 * 10, ..., 100. Those twenty 0/1 results are summed into Total, and a bottom strip shows how Total
 * moved from the previous bar. Strip positions come from fixed constants rather than from price,
 * and only the strip edges and fill regions are returned from Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the class with the "HK" user category. The class derives from FormulaBase and does all
    /// of its work in the Run override below.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_20_BMA_Minus_BMA_5_Thru_100_Bands : FormulaBase
    {
        public HK_Oracle_Bands_20_BMA_Minus_BMA_5_Thru_100_Bands()
        {
        }


		/// <summary>
		/// Builds every series in dependency order. The chain runs from filters, to period-pair
		/// flags, to Total, to band levels, to tracks and fills. It then hands back only the tracks
		/// and fills. Each line reads locals declared above it, so a series can only be moved above
		/// the series it uses if those move with it. Each call starts from the provider passed in.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before OPEN and CLOSE are first read on the next line.
			DataProvider = DP;
		// B1 to B20 filter the open/close midpoint with periods 5 to 100 in steps of 5. The Name
		// set through each _NAME variable labels the series.
		FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 5) , B1_NAME = B1; B1_NAME.Name = "B1"; 
		FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 10) , B2_NAME = B2; B2_NAME.Name = "B2"; 
		FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 15) , B3_NAME = B3; B3_NAME.Name = "B3"; 
		FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 20) , B4_NAME = B4; B4_NAME.Name = "B4"; 
		FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 25) , B5_NAME = B5; B5_NAME.Name = "B5"; 
		FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 30) , B6_NAME = B6; B6_NAME.Name = "B6"; 
		FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 35) , B7_NAME = B7; B7_NAME.Name = "B7"; 
		FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 40) , B8_NAME = B8; B8_NAME.Name = "B8"; 
		FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 45) , B9_NAME = B9; B9_NAME.Name = "B9"; 
		FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 50) , B10_NAME = B10; B10_NAME.Name = "B10"; 
		FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 55) , B11_NAME = B11; B11_NAME.Name = "B11"; 
		FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 60) , B12_NAME = B12; B12_NAME.Name = "B12"; 
		FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 65) , B13_NAME = B13; B13_NAME.Name = "B13"; 
		FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 70) , B14_NAME = B14; B14_NAME.Name = "B14"; 
		FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 75) , B15_NAME = B15; B15_NAME.Name = "B15"; 
		FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 80) , B16_NAME = B16; B16_NAME.Name = "B16"; 
		FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 85) , B17_NAME = B17; B17_NAME.Name = "B17"; 
		FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 90) , B18_NAME = B18; B18_NAME.Name = "B18"; 
		FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 95) , B19_NAME = B19; B19_NAME.Name = "B19"; 
		FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 100) , B20_NAME = B20; B20_NAME.Name = "B20"; 
		// The step widens to 10 here. B21 (period 110) through B30 (period 200) are read only as
		// the doubled-period partners of B11 (55) through B20 (100) in A11 to A20.
		FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 110) , B21_NAME = B21; B21_NAME.Name = "B21"; 
		FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 120) , B22_NAME = B22; B22_NAME.Name = "B22"; 
		FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 130) , B23_NAME = B23; B23_NAME.Name = "B23"; 
		FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 140) , B24_NAME = B24; B24_NAME.Name = "B24"; 
		FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 150) , B25_NAME = B25; B25_NAME.Name = "B25"; 
		FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 160) , B26_NAME = B26; B26_NAME.Name = "B26"; 
		FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 170) , B27_NAME = B27; B27_NAME.Name = "B27"; 
		FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 180) , B28_NAME = B28; B28_NAME.Name = "B28"; 
		FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 190) , B29_NAME = B29; B29_NAME.Name = "B29"; 
		FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 200) , B30_NAME = B30; B30_NAME.Name = "B30"; 
		// A1 to A20 are 1 when the shorter-period filter is strictly above the filter with twice
		// its period, and 0 otherwise, so a tie gives 0. For i up to 10 the partner is B(2i); for
		// example, A3 compares B3 (period 15) with B6 (period 30).
		FormulaData A1 = IF(B1 - B2 > 0, 1, 0) , A1_NAME = A1; A1_NAME.Name = "A1"; 
		FormulaData A2 = IF(B2 - B4 > 0, 1, 0) , A2_NAME = A2; A2_NAME.Name = "A2"; 
		FormulaData A3 = IF(B3 - B6 > 0, 1, 0) , A3_NAME = A3; A3_NAME.Name = "A3"; 
		FormulaData A4 = IF(B4 - B8 > 0, 1, 0) , A4_NAME = A4; A4_NAME.Name = "A4"; 
		FormulaData A5 = IF(B5 - B10 > 0, 1, 0) , A5_NAME = A5; A5_NAME.Name = "A5"; 
		FormulaData A6 = IF(B6 - B12 > 0, 1, 0) , A6_NAME = A6; A6_NAME.Name = "A6"; 
		FormulaData A7 = IF(B7 - B14 > 0, 1, 0) , A7_NAME = A7; A7_NAME.Name = "A7"; 
		FormulaData A8 = IF(B8 - B16 > 0, 1, 0) , A8_NAME = A8; A8_NAME.Name = "A8"; 
		FormulaData A9 = IF(B9 - B18 > 0, 1, 0) , A9_NAME = A9; A9_NAME.Name = "A9"; 
		FormulaData A10 = IF(B10 - B20 > 0, 1, 0) , A10_NAME = A10; A10_NAME.Name = "A10"; 
		// From A11 on, the partner index is i + 10 rather than 2i because of the step change at
		// B21. A11 compares B11 (55) with B21 (110), and A20 compares B20 (100) with B30 (200), so
		// every flag still pairs a period with its double.
		FormulaData A11 = IF(B11 - B21 > 0, 1, 0) , A11_NAME = A11; A11_NAME.Name = "A11"; 
		FormulaData A12 = IF(B12 - B22 > 0, 1, 0) , A12_NAME = A12; A12_NAME.Name = "A12"; 
		FormulaData A13 = IF(B13 - B23 > 0, 1, 0) , A13_NAME = A13; A13_NAME.Name = "A13"; 
		FormulaData A14 = IF(B14 - B24 > 0, 1, 0) , A14_NAME = A14; A14_NAME.Name = "A14"; 
		FormulaData A15 = IF(B15 - B25 > 0, 1, 0) , A15_NAME = A15; A15_NAME.Name = "A15"; 
		FormulaData A16 = IF(B16 - B26 > 0, 1, 0) , A16_NAME = A16; A16_NAME.Name = "A16"; 
		FormulaData A17 = IF(B17 - B27 > 0, 1, 0) , A17_NAME = A17; A17_NAME.Name = "A17"; 
		FormulaData A18 = IF(B18 - B28 > 0, 1, 0) , A18_NAME = A18; A18_NAME.Name = "A18"; 
		FormulaData A19 = IF(B19 - B29 > 0, 1, 0) , A19_NAME = A19; A19_NAME.Name = "A19"; 
		FormulaData A20 = IF(B20 - B30 > 0, 1, 0) , A20_NAME = A20; A20_NAME.Name = "A20"; 
		// Counts how many of the twenty period pairs have the shorter filter on top, so Total lies
		// between 0 and 20. For example, if only A1, A2 and A5 are 1, Total is 3. Only its change
		// from bar to bar reaches the plot, through the bottom strip.
		FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20 , Total_NAME = Total; Total_NAME.Name = "Total"; 		Total_NAME.SetAttrs("Width3,ColorBlack");
		FormulaData TotalA = MA(Total,5) , TotalA_NAME = TotalA; TotalA_NAME.Name = "TotalA"; TotalA_NAME.SetAttrs("Width3,ColorRed");
		// width is the number of strip rows: one per period-pair flag, plus one for the Total
		// strip.
		FormulaData width = 20 + 1 , width_NAME = width; width_NAME.Name = "width"; 
		FormulaData lowest = 0 , lowest_NAME = lowest; lowest_NAME.Name = "lowest"; 
		FormulaData highest = 42 , highest_NAME = highest; highest_NAME.Name = "highest"; 
		// Splits the fixed range into equal rows: BandWidth = (42 - 0) / 21 = 2. Changing highest,
		// lowest or width moves every band line and therefore every strip.
		FormulaData BandWidth = ((highest - lowest )/ (width ) ) , BandWidth_NAME = BandWidth; BandWidth_NAME.Name = "BandWidth"; 
		// Each band steps down one BandWidth from the one above it, so band k = 42 - 2k. That
		// gives band1 = 40, band20 = 2, band21 = 0 and band22 = -2. Adjacent bands bound one
		// strip, so the strips cover 40 down to -2, and the row from highest (42) down to band1
		// holds no strip.
		FormulaData band1 = (highest - (BandWidth ) ) , band1_NAME = band1; band1_NAME.Name = "band1"; 
		FormulaData band2 = (band1 - (BandWidth ) ) , band2_NAME = band2; band2_NAME.Name = "band2"; 
		FormulaData band3 = (band2 - (BandWidth ) ) , band3_NAME = band3; band3_NAME.Name = "band3"; 
		FormulaData band4 = (band3 - (BandWidth ) ) , band4_NAME = band4; band4_NAME.Name = "band4"; 
		FormulaData band5 = (band4 - (BandWidth ) ) , band5_NAME = band5; band5_NAME.Name = "band5"; 
		FormulaData band6 = (band5 - (BandWidth ) ) , band6_NAME = band6; band6_NAME.Name = "band6"; 
		FormulaData band7 = (band6 - (BandWidth ) ) , band7_NAME = band7; band7_NAME.Name = "band7"; 
		FormulaData band8 = (band7 - (BandWidth ) ) , band8_NAME = band8; band8_NAME.Name = "band8"; 
		FormulaData band9 = (band8 - (BandWidth ) ) , band9_NAME = band9; band9_NAME.Name = "band9"; 
		FormulaData band10 = (band9 - (BandWidth ) ) , band10_NAME = band10; band10_NAME.Name = "band10"; 
		FormulaData band11 = (band10 - (BandWidth ) ) , band11_NAME = band11; band11_NAME.Name = "band11"; 
		FormulaData band12 = (band11 - (BandWidth ) ) , band12_NAME = band12; band12_NAME.Name = "band12"; 
		FormulaData band13 = (band12 - (BandWidth ) ) , band13_NAME = band13; band13_NAME.Name = "band13"; 
		FormulaData band14 = (band13 - (BandWidth ) ) , band14_NAME = band14; band14_NAME.Name = "band14"; 
		FormulaData band15 = (band14 - (BandWidth ) ) , band15_NAME = band15; band15_NAME.Name = "band15"; 
		FormulaData band16 = (band15 - (BandWidth ) ) , band16_NAME = band16; band16_NAME.Name = "band16"; 
		FormulaData band17 = (band16 - (BandWidth ) ) , band17_NAME = band17; band17_NAME.Name = "band17"; 
		FormulaData band18 = (band17 - (BandWidth ) ) , band18_NAME = band18; band18_NAME.Name = "band18"; 
		FormulaData band19 = (band18 - (BandWidth ) ) , band19_NAME = band19; band19_NAME.Name = "band19"; 
		FormulaData band20 = (band19 - (BandWidth ) ) , band20_NAME = band20; band20_NAME.Name = "band20"; 
		FormulaData band21 = (band20 - (BandWidth ) ) , band21_NAME = band21; band21_NAME.Name = "band21"; 
		FormulaData band22 = (band21 - (BandWidth ) ) , band22_NAME = band22; band22_NAME.Name = "band22"; 
		// The top strip belongs to A20 (periods 100 against 200) and lies between band1 and band2
		// (40 and 38). The two tracks trade bands with A20: when A20 is 1, track1 is the upper
		// edge, and when it is 0, track1 is the lower edge. The strip's edges stay at 40 and 38
		// either way.
		FormulaData track1_AR20 = IF(A20 == 1,band1 ,band2) , track1_AR20_NAME = track1_AR20; track1_AR20_NAME.Name = "track1_AR20"; track1_AR20_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20 = IF(A20 == 1,band2 ,band1) , track2_AR20_NAME = track2_AR20; track2_AR20_NAME.Name = "track2_AR20"; track2_AR20_NAME.SetAttrs("width2,ColorBlack");
		// The two fills share the same track pair but have complementary conditions. A bar's strip
		// is filled with the BUL brush when A20 is 1 and with the BEL brush when it is 0.
		FormulaData BUL_AR20 = FILLRGN(A20 == 1 ,track1_AR20 ,track2_AR20); BUL_AR20.SetAttrs("ExtendLR,Brush#FF0000FF"); 
		FormulaData BEL_AR20 = FILLRGN(A20 == 0 ,track1_AR20 ,track2_AR20); BEL_AR20.SetAttrs("ExtendLR,Brush#FFFF0000"); 
		// Every lower strip repeats the same four-series pattern one band down. The strip for A(n)
		// lies between band(21 - n) and band(22 - n), so A19 spans 38 to 36 and A11 spans 22 to
		// 20.
		FormulaData track1_AR19 = IF(A19 == 1,band2 ,band3) , track1_AR19_NAME = track1_AR19; track1_AR19_NAME.Name = "track1_AR19"; track1_AR19_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR19 = IF(A19 == 1,band3 ,band2) , track2_AR19_NAME = track2_AR19; track2_AR19_NAME.Name = "track2_AR19"; track2_AR19_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR19 = FILLRGN(A19 == 1 ,track1_AR19 ,track2_AR19); BUL_AR19.SetAttrs("ExtendLR,Brush#FF0000FF"); 
		FormulaData BEL_AR19 = FILLRGN(A19 == 0 ,track1_AR19 ,track2_AR19); BEL_AR19.SetAttrs("ExtendLR,Brush#FFFF0000"); 
		FormulaData track1_AR18 = IF(A18 == 1,band3 ,band4) , track1_AR18_NAME = track1_AR18; track1_AR18_NAME.Name = "track1_AR18"; track1_AR18_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR18 = IF(A18 == 1,band4 ,band3) , track2_AR18_NAME = track2_AR18; track2_AR18_NAME.Name = "track2_AR18"; track2_AR18_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR18 = FILLRGN(A18 == 1 ,track1_AR18 ,track2_AR18); BUL_AR18.SetAttrs("ExtendLR,Brush#FF0000FF"); 
		FormulaData BEL_AR18 = FILLRGN(A18 == 0 ,track1_AR18 ,track2_AR18); BEL_AR18.SetAttrs("ExtendLR,Brush#FFFF0000"); 
		FormulaData track1_AR17 = IF(A17 == 1,band4 ,band5) , track1_AR17_NAME = track1_AR17; track1_AR17_NAME.Name = "track1_AR17"; track1_AR17_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR17 = IF(A17 == 1,band5 ,band4) , track2_AR17_NAME = track2_AR17; track2_AR17_NAME.Name = "track2_AR17"; track2_AR17_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR17 = FILLRGN(A17 == 1 ,track1_AR17 ,track2_AR17); BUL_AR17.SetAttrs("ExtendLR,Brush#FF0000FF"); 
		FormulaData BEL_AR17 = FILLRGN(A17 == 0 ,track1_AR17 ,track2_AR17); BEL_AR17.SetAttrs("ExtendLR,Brush#FFFF0000"); 
		FormulaData track1_AR16 = IF(A16 == 1,band5 ,band6) , track1_AR16_NAME = track1_AR16; track1_AR16_NAME.Name = "track1_AR16"; track1_AR16_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR16 = IF(A16 == 1,band6 ,band5) , track2_AR16_NAME = track2_AR16; track2_AR16_NAME.Name = "track2_AR16"; track2_AR16_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR16 = FILLRGN(A16 == 1 ,track1_AR16 ,track2_AR16); BUL_AR16.SetAttrs("ExtendLR,Brush#FF0000FF"); 
		FormulaData BEL_AR16 = FILLRGN(A16 == 0 ,track1_AR16 ,track2_AR16); BEL_AR16.SetAttrs("ExtendLR,Brush#FFFF0000"); 
		FormulaData track1_AR15 = IF(A15 == 1,band6 ,band7) , track1_AR15_NAME = track1_AR15; track1_AR15_NAME.Name = "track1_AR15"; track1_AR15_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15 = IF(A15 == 1,band7 ,band6) , track2_AR15_NAME = track2_AR15; track2_AR15_NAME.Name = "track2_AR15"; track2_AR15_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR15 = FILLRGN(A15 == 1 ,track1_AR15 ,track2_AR15); BUL_AR15.SetAttrs("ExtendLR,Brush#FF0000FF"); 
		FormulaData BEL_AR15 = FILLRGN(A15 == 0 ,track1_AR15 ,track2_AR15); BEL_AR15.SetAttrs("ExtendLR,Brush#FFFF0000"); 
		FormulaData track1_AR14 = IF(A14 == 1,band7 ,band8) , track1_AR14_NAME = track1_AR14; track1_AR14_NAME.Name = "track1_AR14"; track1_AR14_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR14 = IF(A14 == 1,band8 ,band7) , track2_AR14_NAME = track2_AR14; track2_AR14_NAME.Name = "track2_AR14"; track2_AR14_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR14 = FILLRGN(A14 == 1 ,track1_AR14 ,track2_AR14); BUL_AR14.SetAttrs("ExtendLR,Brush#FF0000FF"); 
		FormulaData BEL_AR14 = FILLRGN(A14 == 0 ,track1_AR14 ,track2_AR14); BEL_AR14.SetAttrs("ExtendLR,Brush#FFFF0000"); 
		FormulaData track1_AR13 = IF(A13 == 1,band8 ,band9) , track1_AR13_NAME = track1_AR13; track1_AR13_NAME.Name = "track1_AR13"; track1_AR13_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR13 = IF(A13 == 1,band9 ,band8) , track2_AR13_NAME = track2_AR13; track2_AR13_NAME.Name = "track2_AR13"; track2_AR13_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR13 = FILLRGN(A13 == 1 ,track1_AR13 ,track2_AR13); BUL_AR13.SetAttrs("ExtendLR,Brush#FF0000FF"); 
		FormulaData BEL_AR13 = FILLRGN(A13 == 0 ,track1_AR13 ,track2_AR13); BEL_AR13.SetAttrs("ExtendLR,Brush#FFFF0000"); 
		FormulaData track1_AR12 = IF(A12 == 1,band9 ,band10) , track1_AR12_NAME = track1_AR12; track1_AR12_NAME.Name = "track1_AR12"; track1_AR12_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR12 = IF(A12 == 1,band10 ,band9) , track2_AR12_NAME = track2_AR12; track2_AR12_NAME.Name = "track2_AR12"; track2_AR12_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR12 = FILLRGN(A12 == 1 ,track1_AR12 ,track2_AR12); BUL_AR12.SetAttrs("ExtendLR,Brush#FF0000FF"); 
		FormulaData BEL_AR12 = FILLRGN(A12 == 0 ,track1_AR12 ,track2_AR12); BEL_AR12.SetAttrs("ExtendLR,Brush#FFFF0000"); 
		FormulaData track1_AR11 = IF(A11 == 1,band10 ,band11) , track1_AR11_NAME = track1_AR11; track1_AR11_NAME.Name = "track1_AR11"; track1_AR11_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR11 = IF(A11 == 1,band11 ,band10) , track2_AR11_NAME = track2_AR11; track2_AR11_NAME.Name = "track2_AR11"; track2_AR11_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR11 = FILLRGN(A11 == 1 ,track1_AR11 ,track2_AR11); BUL_AR11.SetAttrs("ExtendLR,Brush#FF0000FF"); 
		FormulaData BEL_AR11 = FILLRGN(A11 == 0 ,track1_AR11 ,track2_AR11); BEL_AR11.SetAttrs("ExtendLR,Brush#FFFF0000"); 
		FormulaData track1_AR10 = IF(A10 == 1,band11 ,band12) , track1_AR10_NAME = track1_AR10; track1_AR10_NAME.Name = "track1_AR10"; track1_AR10_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10 = IF(A10 == 1,band12 ,band11) , track2_AR10_NAME = track2_AR10; track2_AR10_NAME.Name = "track2_AR10"; track2_AR10_NAME.SetAttrs("width2,ColorBlack");
		// From A10 down to A1 (pairs with periods 50 against 100 and shorter), the fills use a
		// different brush pair from the ten strips above. This visually separates the
		// longer-period half on top from the shorter-period half below.
		FormulaData BUL_AR10 = FILLRGN(A10 == 1 ,track1_AR10 ,track2_AR10); BUL_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF"); 
		FormulaData BEL_AR10 = FILLRGN(A10 == 0 ,track1_AR10 ,track2_AR10); BEL_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF"); 
		FormulaData track1_AR9 = IF(A9 == 1,band12 ,band13) , track1_AR9_NAME = track1_AR9; track1_AR9_NAME.Name = "track1_AR9"; track1_AR9_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR9 = IF(A9 == 1,band13 ,band12) , track2_AR9_NAME = track2_AR9; track2_AR9_NAME.Name = "track2_AR9"; track2_AR9_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR9 = FILLRGN(A9 == 1 ,track1_AR9 ,track2_AR9); BUL_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF"); 
		FormulaData BEL_AR9 = FILLRGN(A9 == 0 ,track1_AR9 ,track2_AR9); BEL_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF"); 
		FormulaData track1_AR8 = IF(A8 == 1,band13 ,band14) , track1_AR8_NAME = track1_AR8; track1_AR8_NAME.Name = "track1_AR8"; track1_AR8_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR8 = IF(A8 == 1,band14 ,band13) , track2_AR8_NAME = track2_AR8; track2_AR8_NAME.Name = "track2_AR8"; track2_AR8_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR8 = FILLRGN(A8 == 1 ,track1_AR8 ,track2_AR8); BUL_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF"); 
		FormulaData BEL_AR8 = FILLRGN(A8 == 0 ,track1_AR8 ,track2_AR8); BEL_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF"); 
		FormulaData track1_AR7 = IF(A7 == 1,band14 ,band15) , track1_AR7_NAME = track1_AR7; track1_AR7_NAME.Name = "track1_AR7"; track1_AR7_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR7 = IF(A7 == 1,band15 ,band14) , track2_AR7_NAME = track2_AR7; track2_AR7_NAME.Name = "track2_AR7"; track2_AR7_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR7 = FILLRGN(A7 == 1 ,track1_AR7 ,track2_AR7); BUL_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF"); 
		FormulaData BEL_AR7 = FILLRGN(A7 == 0 ,track1_AR7 ,track2_AR7); BEL_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF"); 
		FormulaData track1_AR6 = IF(A6 == 1,band15 ,band16) , track1_AR6_NAME = track1_AR6; track1_AR6_NAME.Name = "track1_AR6"; track1_AR6_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR6 = IF(A6 == 1,band16 ,band15) , track2_AR6_NAME = track2_AR6; track2_AR6_NAME.Name = "track2_AR6"; track2_AR6_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR6 = FILLRGN(A6 == 1 ,track1_AR6 ,track2_AR6); BUL_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF"); 
		FormulaData BEL_AR6 = FILLRGN(A6 == 0 ,track1_AR6 ,track2_AR6); BEL_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF"); 
		FormulaData track1_AR5 = IF(A5 == 1,band16 ,band17) , track1_AR5_NAME = track1_AR5; track1_AR5_NAME.Name = "track1_AR5"; track1_AR5_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5 = IF(A5 == 1,band17 ,band16) , track2_AR5_NAME = track2_AR5; track2_AR5_NAME.Name = "track2_AR5"; track2_AR5_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR5 = FILLRGN(A5 == 1 ,track1_AR5 ,track2_AR5); BUL_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF"); 
		FormulaData BEL_AR5 = FILLRGN(A5 == 0 ,track1_AR5 ,track2_AR5); BEL_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF"); 
		FormulaData track1_AR4 = IF(A4 == 1,band17 ,band18) , track1_AR4_NAME = track1_AR4; track1_AR4_NAME.Name = "track1_AR4"; track1_AR4_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR4 = IF(A4 == 1,band18 ,band17) , track2_AR4_NAME = track2_AR4; track2_AR4_NAME.Name = "track2_AR4"; track2_AR4_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR4 = FILLRGN(A4 == 1 ,track1_AR4 ,track2_AR4); BUL_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF"); 
		FormulaData BEL_AR4 = FILLRGN(A4 == 0 ,track1_AR4 ,track2_AR4); BEL_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF"); 
		FormulaData track1_AR3 = IF(A3 == 1,band18 ,band19) , track1_AR3_NAME = track1_AR3; track1_AR3_NAME.Name = "track1_AR3"; track1_AR3_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR3 = IF(A3 == 1,band19 ,band18) , track2_AR3_NAME = track2_AR3; track2_AR3_NAME.Name = "track2_AR3"; track2_AR3_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR3 = FILLRGN(A3 == 1 ,track1_AR3 ,track2_AR3); BUL_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF"); 
		FormulaData BEL_AR3 = FILLRGN(A3 == 0 ,track1_AR3 ,track2_AR3); BEL_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF"); 
		FormulaData track1_AR2 = IF(A2 == 1,band19 ,band20) , track1_AR2_NAME = track1_AR2; track1_AR2_NAME.Name = "track1_AR2"; track1_AR2_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR2 = IF(A2 == 1,band20 ,band19) , track2_AR2_NAME = track2_AR2; track2_AR2_NAME.Name = "track2_AR2"; track2_AR2_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR2 = FILLRGN(A2 == 1 ,track1_AR2 ,track2_AR2); BUL_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF"); 
		FormulaData BEL_AR2 = FILLRGN(A2 == 0 ,track1_AR2 ,track2_AR2); BEL_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF"); 
		// A1 compares periods 5 and 10 and is the lowest period-pair strip, between band20 (2) and
		// band21 (0), directly above the Total strip.
		FormulaData track1_AR1 = IF(A1 == 1,band20 ,band21) , track1_AR1_NAME = track1_AR1; track1_AR1_NAME.Name = "track1_AR1"; track1_AR1_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR1 = IF(A1 == 1,band21 ,band20) , track2_AR1_NAME = track2_AR1; track2_AR1_NAME.Name = "track2_AR1"; track2_AR1_NAME.SetAttrs("width2,ColorBlack");
		FormulaData BUL_AR1 = FILLRGN(A1 == 1 ,track1_AR1 ,track2_AR1); BUL_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF"); 
		FormulaData BEL_AR1 = FILLRGN(A1 == 0 ,track1_AR1 ,track2_AR1); BEL_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF"); 
		// The Total strip lies between band21 (0) and band22 (-2). Its tracks trade bands on Total
		// >= the previous bar's Total, so an unchanged Total orders them the same way as a rise
		// does.
		FormulaData track1_AR0 = IF(Total >= REF(Total,1),band21 ,band22) , track1_AR0_NAME = track1_AR0; track1_AR0_NAME.Name = "track1_AR0"; track1_AR0_NAME.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR0 = IF(Total >= REF(Total,1),band22 ,band21) , track2_AR0_NAME = track2_AR0; track2_AR0_NAME.Name = "track2_AR0"; track2_AR0_NAME.SetAttrs("width2,ColorBlack");
		// BSL is the sign of the bar-to-bar change in Total: +1 if it rose, -1 if it fell, and 0
		// if unchanged. For example, Total going 7, 9, 9, 6 gives BSL values of 1, 0 and -1 on the
		// last three bars.
		FormulaData BSL = IF(Total > REF(Total,1),1,IF(Total < REF(Total,1),- 1,0)) , BSL_NAME = BSL; BSL_NAME.Name = "BSL"; 
		// BUL's fill condition comes from BARSSINCEWITHRESET, fed two turn events. The first is
		// BSL becoming +1 (it is 1 now and was not 1 on the previous bar); the second is BSL
		// becoming -1 in the same way. A flat bar (BSL 0) is neither event, yet it breaks a run.
		// For example, BSL 1, 0, 1 raises a second up event on the third bar, because the BSL
		// before it was 0.
		FormulaData BUL = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL,1) != 1,BSL == - 1 & REF(BSL,1) != - 1 ) ,track1_AR0 ,track2_AR0); BUL.SetAttrs("ExtendLR,Brush#FF00FF00"); 
		// BEL uses the same two events with their roles swapped: the down turn is the first
		// argument and the up turn the second. It is drawn over the same track pair with its own
		// brush.
		FormulaData BEL = FILLRGN(BARSSINCEWITHRESET(BSL == - 1 & REF(BSL,1) != - 1,BSL == 1 & REF(BSL,1) != 1 ),track1_AR0 ,track2_AR0); BEL.SetAttrs("ExtendLR,Brush#FF800000"); 
		   // Turns text display off for all 42 track series, which are both tracks of strips AR1
		   // to AR20 and of AR0. None of the fill series are passed to SETTEXTVISIBLE.
		   SETTEXTVISIBLE (track1_AR1,false);
		   SETTEXTVISIBLE (track2_AR1,false);
		   SETTEXTVISIBLE (track1_AR2,false);
		   SETTEXTVISIBLE (track2_AR2,false);
		   SETTEXTVISIBLE (track1_AR3,false);
		   SETTEXTVISIBLE (track2_AR3,false);
		   SETTEXTVISIBLE (track1_AR4,false);
		   SETTEXTVISIBLE (track2_AR4,false);
		   SETTEXTVISIBLE (track1_AR5,false);
		   SETTEXTVISIBLE (track2_AR5,false);
		   SETTEXTVISIBLE (track1_AR6,false);
		   SETTEXTVISIBLE (track2_AR6,false);
		   SETTEXTVISIBLE (track1_AR7,false);
		   SETTEXTVISIBLE (track2_AR7,false);
		   SETTEXTVISIBLE (track1_AR8,false);
		   SETTEXTVISIBLE (track2_AR8,false);
		   SETTEXTVISIBLE (track1_AR9,false);
		   SETTEXTVISIBLE (track2_AR9,false);
		   SETTEXTVISIBLE (track1_AR10,false);
		   SETTEXTVISIBLE (track2_AR10,false);
		   SETTEXTVISIBLE (track1_AR11,false);
		   SETTEXTVISIBLE (track2_AR11,false);
		   SETTEXTVISIBLE (track1_AR12,false);
		   SETTEXTVISIBLE (track2_AR12,false);
		   SETTEXTVISIBLE (track1_AR13,false);
		   SETTEXTVISIBLE (track2_AR13,false);
		   SETTEXTVISIBLE (track1_AR14,false);
		   SETTEXTVISIBLE (track2_AR14,false);
		   SETTEXTVISIBLE (track1_AR15,false);
		   SETTEXTVISIBLE (track2_AR15,false);
		   SETTEXTVISIBLE (track1_AR16,false);
		   SETTEXTVISIBLE (track2_AR16,false);
		   SETTEXTVISIBLE (track1_AR17,false);
		   SETTEXTVISIBLE (track2_AR17,false);
		   SETTEXTVISIBLE (track1_AR18,false);
		   SETTEXTVISIBLE (track2_AR18,false);
		   SETTEXTVISIBLE (track1_AR19,false);
		   SETTEXTVISIBLE (track2_AR19,false);
		   SETTEXTVISIBLE (track1_AR20,false);
		   SETTEXTVISIBLE (track2_AR20,false);
		   SETTEXTVISIBLE (track1_AR0,false);
		   SETTEXTVISIBLE (track2_AR0,false);

			// Returns 84 series, four per strip for 21 strips, starting with AR20 at the top and
			// ending with the Total strip. Within each strip the order is track1, track2, then the
			// A == 1 fill and the A == 0 fill. The filters, flags, Total and band levels feed
			// these series but are not in the package themselves.
			return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,BUL_AR20,BEL_AR20,track1_AR19,track2_AR19,BUL_AR19,BEL_AR19,track1_AR18,track2_AR18,BUL_AR18,BEL_AR18,track1_AR17,track2_AR17,BUL_AR17,BEL_AR17,track1_AR16,track2_AR16,BUL_AR16,BEL_AR16,track1_AR15,track2_AR15,BUL_AR15,BEL_AR15,track1_AR14,track2_AR14,BUL_AR14,BEL_AR14,track1_AR13,track2_AR13,BUL_AR13,BEL_AR13,track1_AR12,track2_AR12,BUL_AR12,BEL_AR12,track1_AR11,track2_AR11,BUL_AR11,BEL_AR11,track1_AR10,track2_AR10,BUL_AR10,BEL_AR10,track1_AR9,track2_AR9,BUL_AR9,BEL_AR9,track1_AR8,track2_AR8,BUL_AR8,BEL_AR8,track1_AR7,track2_AR7,BUL_AR7,BEL_AR7,track1_AR6,track2_AR6,BUL_AR6,BEL_AR6,track1_AR5,track2_AR5,BUL_AR5,BEL_AR5,track1_AR4,track2_AR4,BUL_AR4,BEL_AR4,track1_AR3,track2_AR3,BUL_AR3,BEL_AR3,track1_AR2,track2_AR2,BUL_AR2,BEL_AR2,track1_AR1,track2_AR1,BUL_AR1,BEL_AR1,track1_AR0,track2_AR0,BUL,BEL}, "");
		}
        /// <summary>
        /// The display name reported for this formula.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
