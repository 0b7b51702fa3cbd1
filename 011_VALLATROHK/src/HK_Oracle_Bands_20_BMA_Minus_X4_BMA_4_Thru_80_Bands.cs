/*
 * Builds a chart study of 21 stacked colored rows from one price input. The midpoint of each bar's
 * open and close is smoothed by 35 two-pole Butterworth filters. Twenty 0/1 flags each compare a
 * filter of period 4i with one of period 16i. Each flag sets which of two fixed band levels is the
 * upper and which the lower edge of its row, and the flags also pick between two fills. The flags
 * sum into Total, and a final row follows whether Total rose or fell from the prior bar; Run
 * returns every row's two edges and two fills, top row first.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_20_BMA_Minus_X4_BMA_4_Thru_80_Bands : JalveVel.Edge.Scripting.FormulaBase
	{
        /// <summary>
        /// Does nothing beyond the base constructor; all the work happens in Run.
        /// </summary>
        public HK_Oracle_Bands_20_BMA_Minus_X4_BMA_4_Thru_80_Bands():base()
		{
		}
		/// <summary>
		/// Rebuilds every series on each call from the provider it is given. The class has no
		/// fields, so nothing carries over between calls, and every filter, flag and band is
		/// recomputed from scratch.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Initialize stuff from the base class
			base.DataProvider = DP;

            // Every filter takes the same input, (OPEN + CLOSE) / 2, the midpoint of each bar's
            // open and close. B1 through B20 step the period by 4, from 4 up to 80.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4); B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8); B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16); B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24); B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28); B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32); B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36); B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44); B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48); B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52); B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56); B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64); B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68); B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72); B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76); B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80); B20.Name = "B20";
            // From B21 the period step widens to 16, running 96 to 320. For k of 21 or more, B_k
            // has period 16k minus 240; for example, B35 is 16 times 35 minus 240, which is 320.
            FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96); B21.Name = "B21";
            FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 112); B22.Name = "B22";
            FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 128); B23.Name = "B23";
            FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144); B24.Name = "B24";
            FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160); B25.Name = "B25";
            FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 176); B26.Name = "B26";
            FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 192); B27.Name = "B27";
            FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 208); B28.Name = "B28";
            FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 224); B29.Name = "B29";
            FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 240); B30.Name = "B30";
            FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 256); B31.Name = "B31";
            FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 272); B32.Name = "B32";
            FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 288); B33.Name = "B33";
            FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 304); B34.Name = "B34";
            FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 320); B35.Name = "B35";

            // Each flag is 1 where the faster filter is strictly above the slower one and 0
            // otherwise, so equal values count as 0. Every pair has a 1 to 4 period ratio: A1
            // tests period 4 against 16 (B1 vs B4), and A5 tests 20 against 80 (B5 vs B20).
            FormulaData A1 = IF((B1 - B4) > 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF((B2 - B8) > 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((B3 - B12) > 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((B4 - B16) > 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((B5 - B20) > 0, 1, 0); A5.Name = "A5";
            // From A6 the slow side moves to B21 and beyond. A6 is B6 (period 24) against B21
            // (96). In general A_i pits period 4i against B_(i+15), whose period is 16(i+15) minus
            // 240, which is 16i; A20 is 80 against 320.
            FormulaData A6 = IF((B6 - B21) > 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((B7 - B22) > 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((B8 - B23) > 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((B9 - B24) > 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((B10 - B25) > 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF((B11 - B26) > 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((B12 - B27) > 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF((B13 - B28) > 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF((B14 - B29) > 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF((B15 - B30) > 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF((B16 - B31) > 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF((B17 - B32) > 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF((B18 - B33) > 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF((B19 - B34) > 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF((B20 - B35) > 0, 1, 0); A20.Name = "A20";

            // Total counts how many of the 20 flags are 1 on a bar, so it lies between 0 and 20.
            // It orients the bottom row and feeds BSL further down, rather than being returned
            // itself.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // TotalA smooths Total with a 5-bar MA and carries its own width and color attributes.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            ////END OF 20 BANDS

            FormulaData width = 21; width.Name = "width"; // need to make it != 0 cause if zero will get an error
            // lowest and highest fix the vertical span that the rows are stacked in. They are
            // constants, not taken from price, so the rows sit at the same heights on every bar.
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            //some random bandwidth calcs
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // With highest 42, lowest 0 and width 21, BandWidth is 2. band1 is therefore 40, and
            // each later band is 2 lower, so bandN is 42 minus 2N: band20 is 2, band21 is 0 and
            // band22 is -2.
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1";
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2";
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3";
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4";
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5";
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6";
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7";
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8";
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9";
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10";
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11";
            FormulaData band12 = (band11 - BandWidth); band12.Name = "band12";
            FormulaData band13 = (band12 - BandWidth); band13.Name = "band13";
            FormulaData band14 = (band13 - BandWidth); band14.Name = "band14";
            FormulaData band15 = (band14 - BandWidth); band15.Name = "band15";
            FormulaData band16 = (band15 - BandWidth); band16.Name = "band16";
            FormulaData band17 = (band16 - BandWidth); band17.Name = "band17";
            FormulaData band18 = (band17 - BandWidth); band18.Name = "band18";
            FormulaData band19 = (band18 - BandWidth); band19.Name = "band19";
            FormulaData band20 = (band19 - BandWidth); band20.Name = "band20";
            FormulaData band21 = (band20 - BandWidth); band21.Name = "band21";
            // band22 is the only level below lowest, and it is used only as the floor of the
            // bottom row, AR0.
            FormulaData band22 = (band21 - BandWidth); band22.Name = "band22";

            //the boxes to fill the band with color
            FormulaData track1_AR20 = (IF((A20 == 1), band1, band2)); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            // Each row is a 2-unit strip between two adjacent bands, and row AR20 spans band1 (40)
            // and band2 (38) under A20, the slowest pair. The flag sets the orientation: when A20
            // is 1, track1 is the upper edge and track2 the lower. When it is 0 they swap, so
            // track1 is 38 and track2 is 40.
            FormulaData track2_AR20 = (IF((A20 == 1), band2, band1)); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // The two fills share the same pair of edges but take opposite conditions, A20 == 1
            // and A20 == 0. Because IF gives the flag only 1 or 0, the two conditions are
            // complementary, and the fills differ only in their Brush strings.
            FormulaData box4_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20); box4_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData box3_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20); box3_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Rows step down one band at a time. AR19 spans band2 and band3 (38 and 36) under A19,
            // and this continues until AR1 spans band20 and band21 (2 and 0) under A1, so flags
            // with faster filter pairs sit lower in the stack.
            FormulaData track1_AR19 = (IF((A19 == 1), band2, band3)); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = (IF((A19 == 1), band3, band2)); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR19 = FILLRGN((A19 == 1), track1_AR19, track2_AR19); box4_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData box3_AR19 = FILLRGN((A19 == 0), track1_AR19, track2_AR19); box3_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR18 = (IF((A18 == 1), band3, band4)); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = (IF((A18 == 1), band4, band3)); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR18 = FILLRGN((A18 == 1), track1_AR18, track2_AR18); box4_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData box3_AR18 = FILLRGN((A18 == 0), track1_AR18, track2_AR18); box3_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = (IF((A17 == 1), band4, band5)); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = (IF((A17 == 1), band5, band4)); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR17 = FILLRGN((A17 == 1), track1_AR17, track2_AR17); box4_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData box3_AR17 = FILLRGN((A17 == 0), track1_AR17, track2_AR17); box3_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR16 = (IF((A16 == 1), band5, band6)); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = (IF((A16 == 1), band6, band5)); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR16 = FILLRGN((A16 == 1), track1_AR16, track2_AR16); box4_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData box3_AR16 = FILLRGN((A16 == 0), track1_AR16, track2_AR16); box3_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR15 = (IF((A15 == 1), band6, band7)); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = (IF((A15 == 1), band7, band6)); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15); box4_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData box3_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15); box3_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR14 = (IF((A14 == 1), band7, band8)); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = (IF((A14 == 1), band8, band7)); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR14 = FILLRGN((A14 == 1), track1_AR14, track2_AR14); box4_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData box3_AR14 = FILLRGN((A14 == 0), track1_AR14, track2_AR14); box3_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR13 = (IF((A13 == 1), band8, band9)); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = (IF((A13 == 1), band9, band8)); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR13 = FILLRGN((A13 == 1), track1_AR13, track2_AR13); box4_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData box3_AR13 = FILLRGN((A13 == 0), track1_AR13, track2_AR13); box3_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = (IF((A12 == 1), band9, band10)); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = (IF((A12 == 1), band10, band9)); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR12 = FILLRGN((A12 == 1), track1_AR12, track2_AR12); box4_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData box3_AR12 = FILLRGN((A12 == 0), track1_AR12, track2_AR12); box3_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR11 = (IF((A11 == 1), band10, band11)); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = (IF((A11 == 1), band11, band10)); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR11 = FILLRGN((A11 == 1), track1_AR11, track2_AR11); box4_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData box3_AR11 = FILLRGN((A11 == 0), track1_AR11, track2_AR11); box3_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR10 = (IF((A10 == 1), band11, band12)); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = (IF((A10 == 1), band12, band11)); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            // From A10 down, both fills use a different pair of Brush strings from rows A11 to
            // A20. This splits the twenty flag rows into two color groups of ten.
            FormulaData box4_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10); box4_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData box3_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10); box3_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR9 = (IF((A9 == 1), band12, band13)); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = (IF((A9 == 1), band13, band12)); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR9 = FILLRGN((A9 == 1), track1_AR9, track2_AR9); box4_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData box3_AR9 = FILLRGN((A9 == 0), track1_AR9, track2_AR9); box3_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8 = (IF((A8 == 1), band13, band14)); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = (IF((A8 == 1), band14, band13)); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR8 = FILLRGN((A8 == 1), track1_AR8, track2_AR8); box4_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData box3_AR8 = FILLRGN((A8 == 0), track1_AR8, track2_AR8); box3_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = (IF((A7 == 1), band14, band15)); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = (IF((A7 == 1), band15, band14)); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR7 = FILLRGN((A7 == 1), track1_AR7, track2_AR7); box4_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData box3_AR7 = FILLRGN((A7 == 0), track1_AR7, track2_AR7); box3_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6 = (IF((A6 == 1), band15, band16)); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = (IF((A6 == 1), band16, band15)); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR6 = FILLRGN((A6 == 1), track1_AR6, track2_AR6); box4_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData box3_AR6 = FILLRGN((A6 == 0), track1_AR6, track2_AR6); box3_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR5 = (IF((A5 == 1), band16, band17)); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = (IF((A5 == 1), band17, band16)); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5); box4_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData box3_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5); box3_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4 = (IF((A4 == 1), band17, band18)); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = (IF((A4 == 1), band18, band17)); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR4 = FILLRGN((A4 == 1), track1_AR4, track2_AR4); box4_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData box3_AR4 = FILLRGN((A4 == 0), track1_AR4, track2_AR4); box3_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR3 = (IF((A3 == 1), band18, band19)); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = (IF((A3 == 1), band19, band18)); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR3 = FILLRGN((A3 == 1), track1_AR3, track2_AR3); box4_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData box3_AR3 = FILLRGN((A3 == 0), track1_AR3, track2_AR3); box3_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2 = (IF((A2 == 1), band19, band20)); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = (IF((A2 == 1), band20, band19)); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR2 = FILLRGN((A2 == 1), track1_AR2, track2_AR2); box4_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData box3_AR2 = FILLRGN((A2 == 0), track1_AR2, track2_AR2); box3_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A1, which compares periods 4 and 16, is the lowest flag row. It rests on band21,
            // which equals lowest (0).
            FormulaData track1_AR1 = (IF((A1 == 1), band20, band21)); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = (IF((A1 == 1), band21, band20)); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData box4_AR1 = FILLRGN((A1 == 1), track1_AR1, track2_AR1); box4_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData box3_AR1 = FILLRGN((A1 == 0), track1_AR1, track2_AR1); box3_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom row, AR0, spans band21 (0) and band22 (-2) and is oriented by comparing
            // Total with its previous bar. A tie counts as a rise here: Total 12 after 12 puts
            // band21 in track1, just as 13 after 12 would.
            FormulaData track1_AR0 = (IF((Total >= REF(Total, 1)), band21, band22)); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = (IF((Total >= REF(Total, 1)), band22, band21)); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");



            // BSL encodes the bar-to-bar change in Total as 1 for a rise, -1 for a fall and 0 when
            // unchanged; unlike the AR0 edges above, a tie gives 0. For example, Totals of 10, 12,
            // 12, 9 give BSL values of 1, 0, -1 from the second bar on.
            FormulaData BSL = (IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0))); BSL.Name = "BSL";
            // BOX1's condition is built from two events. One is BSL turning 1 on this bar after
            // not being 1 on the prior bar; the other is BSL turning -1 after not being -1. The
            // rise event is passed first and the fall event second, and the BARSSINCEWITHRESET
            // result goes to FILLRGN over the AR0 edges.
            FormulaData BOX1 = FILLRGN(((BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1)))
                                            , track1_AR0, track2_AR0); BOX1.SetAttrs("ExtendLR,Brush#FF00FF00");
            // BOX2 passes the same two events in swapped order, fall first, over the same AR0
            // edges with its own Brush string. With Totals of 10, 12, 12, 9, the rise event fires
            // on the second bar and neither fires on the third, because BSL is 0 there. The fall
            // event fires on the fourth, where BSL is -1 after 0.
            FormulaData BOX2 = FILLRGN(((BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1))),
                                            track1_AR0, track2_AR0); BOX2.SetAttrs("ExtendLR,Brush#FF800000");

            // All 42 track series, two for each of rows AR1 to AR20 and two for AR0, are passed to
            // SETTEXTVISIBLE with false; the fills are not. A new row would need its two tracks
            // listed here to be treated the same way.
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
            
            // The package holds 84 series, four per row, from row AR20 at the top down to AR0.
            // Each row appears as track1, track2 and its two fills. The filters, flags, bands and
            // BSL reach the chart only through these series, and the second argument is an empty
            // string.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, box4_AR20, box3_AR20,
                                        track1_AR19, track2_AR19, box4_AR19, box3_AR19,
                                        track1_AR18, track2_AR18, box4_AR18, box3_AR18,
                                        track1_AR17, track2_AR17, box4_AR17, box3_AR17,
                                        track1_AR16, track2_AR16, box4_AR16, box3_AR16,
                                        track1_AR15, track2_AR15, box4_AR15, box3_AR15,
                                        track1_AR14, track2_AR14, box4_AR14, box3_AR14,
                                        track1_AR13, track2_AR13, box4_AR13, box3_AR13,
                                        track1_AR12, track2_AR12, box4_AR12, box3_AR12,
                                        track1_AR11, track2_AR11, box4_AR11, box3_AR11,
                                        track1_AR10, track2_AR10, box4_AR10, box3_AR10,
                                        track1_AR9, track2_AR9, box4_AR9, box3_AR9,
                                        track1_AR8, track2_AR8, box4_AR8, box3_AR8,
                                        track1_AR7, track2_AR7, box4_AR7, box3_AR7,
                                        track1_AR6, track2_AR6, box4_AR6, box3_AR6,
                                        track1_AR5, track2_AR5, box4_AR5, box3_AR5,
                                        track1_AR4, track2_AR4, box4_AR4, box3_AR4,
                                        track1_AR3, track2_AR3, box4_AR3, box3_AR3,
                                        track1_AR2, track2_AR2, box4_AR2, box3_AR2,
                                        track1_AR1, track2_AR1, box4_AR1, box3_AR1,
                                        track1_AR0, track2_AR0, BOX1, BOX2 }, "");
        }
        /// <summary>
        /// Display name of the study, returned as the fixed text Bands.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// Returns an empty verbatim string, so the study supplies no description text.
        /// </summary>
        public override string Description
        {
            get
            {
                return @"";
            }
        }
	}
}
