/*
 * Builds a chart study from twenty Butterworth-smoothed copies of each bar's open/close midpoint,
 * with periods 3 to 60 in steps of 3, and reduces each copy to a 0/1 flag for whether it rose or
 * held since the previous bar. Run stacks one horizontal strip per filter on a fixed 0 to 42
 * scale, with the longest period at the top. Each strip is filled with one of two brushes
 * depending on its flag. The flags are also summed into Total, and a bottom strip below zero is
 * shaded by whether that count is climbing or dropping. All series are locals built inside a
 * single Run call from the provider it receives.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class adds no fields of its own, so every series is rebuilt from the provider each time
    /// Run is called.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Buttered_MA_3_Thru_60_Bands : FormulaBase
    {
        public HK_Oracle_Bands_20_Buttered_MA_3_Thru_60_Bands() : base() { }

		/// <summary>
		/// Returns only the drawable series: 21 pairs of track lines, 20 pairs of up/down fills and
		/// one pair of trend fills, 84 entries in all. The B, A, band and Total series are
		/// intermediates and are not in the package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stores this run's provider on the base class before any series below is built from
			// OPEN and CLOSE.
			DataProvider = DP;


			#region "Bands Code"

				// Each filter input is the bar's open/close midpoint; for example, open 100 and
				// close 104 give 102. Periods grow by 3 from B1 (3) to B20 (60), so
				// higher-numbered filters react more slowly. The Name strings are labels only and
				// are not read again in this code.
				FormulaData B1	 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);  B1.Name=  "B1";
				FormulaData B2	 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6);  B2.Name=  "B2";
				FormulaData B3	 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9);	 B3.Name=  "B3";
				FormulaData B4	 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); B4.Name=  "B4";
				FormulaData B5	 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); B5.Name=  "B5";
				FormulaData B6	 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18); B6.Name=  "B6";
				FormulaData B7	 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21); B7.Name=  "B7";
				FormulaData B8	 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24); B8.Name=  "B8";
				FormulaData B9	 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27); B9.Name=  "B9";
				FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); B10.Name= "B10";
				FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33); B11.Name= "B11";
				FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36); B12.Name= "B12";
				FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39); B13.Name= "B13";
				FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42); B14.Name= "B14";
				FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45); B15.Name= "B15";
				FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48); B16.Name= "B16";
				FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51); B17.Name= "B17";
				FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54); B18.Name= "B18";
				FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57); B19.Name= "B19";
				FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); B20.Name= "B20";

				// Each A is 1 when its filter's value on this bar is at least its value one bar
				// back, else 0. Because of >=, a flat filter counts as rising. For example, B5
				// going from 101.2 to 101.5 gives A5 = 1 on the second bar.
				FormulaData A1  = IF(B1  >= REF(B1,  1), 1, 0); A1.Name = "A1";
				FormulaData A2  = IF(B2  >= REF(B2,  1), 1, 0); A2.Name = "A2";
				FormulaData A3  = IF(B3  >= REF(B3,  1), 1, 0); A3.Name = "A3";
				FormulaData A4  = IF(B4  >= REF(B4,  1), 1, 0); A4.Name = "A4";
				FormulaData A5  = IF(B5  >= REF(B5,  1), 1, 0); A5.Name = "A5";
				FormulaData A6  = IF(B6  >= REF(B6,  1), 1, 0); A6.Name = "A6";
				FormulaData A7  = IF(B7  >= REF(B7,  1), 1, 0); A7.Name = "A7";
				FormulaData A8  = IF(B8  >= REF(B8,  1), 1, 0); A8.Name = "A8";
				FormulaData A9  = IF(B9  >= REF(B9,  1), 1, 0); A9.Name = "A9";
				FormulaData A10 = IF(B10 >= REF(B10, 1), 1, 0); A10.Name = "A10";
				FormulaData A11 = IF(B11 >= REF(B11, 1), 1, 0); A11.Name = "A11";
				FormulaData A12 = IF(B12 >= REF(B12, 1), 1, 0); A12.Name = "A12";
				FormulaData A13 = IF(B13 >= REF(B13, 1), 1, 0); A13.Name = "A13";
				FormulaData A14 = IF(B14 >= REF(B14, 1), 1, 0); A14.Name = "A14";
				FormulaData A15 = IF(B15 >= REF(B15, 1), 1, 0); A15.Name = "A15";
				FormulaData A16 = IF(B16 >= REF(B16, 1), 1, 0); A16.Name = "A16";
				FormulaData A17 = IF(B17 >= REF(B17, 1), 1, 0); A17.Name = "A17";
				FormulaData A18 = IF(B18 >= REF(B18, 1), 1, 0); A18.Name = "A18";
				FormulaData A19 = IF(B19 >= REF(B19, 1), 1, 0); A19.Name = "A19";
				FormulaData A20 = IF(B20 >= REF(B20, 1), 1, 0); A20.Name = "A20";

				// Total counts how many of the twenty filters are rising or flat on the bar, so it
				// ranges from 0 to 20. For example, if only the fast filters B1 to B7 have turned
				// up, Total is 7. Total feeds only the bottom strip and BSL.
				FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name = "Total";
				Total.SetAttrs("Width3,ColorBlack");

				FormulaData TotalA = MA(Total, 5); 	TotalA.Name = "TotalA";
				TotalA.SetAttrs("Width3,ColorRed");

				// These values fix the strip layout and are unrelated to price: BandWidth = (42 -
				// 0) / 21 = 2, so every strip is 2 units tall. The plain numbers become
				// FormulaData through an implicit conversion, so the arithmetic below is series
				// arithmetic.
				FormulaData width = 21;					width.Name = "width";
				FormulaData lowest = 0;					lowest.Name = "lowest";
				FormulaData highest = 42;				highest.Name = "highest";
				FormulaData BandWidth = (highest - lowest) / width; 	BandWidth.Name = "BandWidth";

				// The level for band k is 42 - 2k, so band1 = 40 down to band21 = 0, and band22 =
				// -2. Band22 lies one strip below lowest and is used only by the Total strip. Each
				// pair of adjacent levels bounds one strip.
				FormulaData band1 = (highest - 1*BandWidth);	band1.Name = "band1";
				FormulaData band2 = (highest - 2*BandWidth);	band2.Name = "band2";
				FormulaData band3 = (highest - 3*BandWidth);	band3.Name = "band3";
				FormulaData band4 = (highest - 4*BandWidth);	band4.Name = "band4";
				FormulaData band5 = (highest - 5*BandWidth);	band5.Name = "band5";
				FormulaData band6 = (highest - 6*BandWidth);	band6.Name = "band6";
				FormulaData band7 = (highest - 7*BandWidth);	band7.Name = "band7";
				FormulaData band8 = (highest - 8*BandWidth);	band8.Name = "band8";
				FormulaData band9 = (highest - 9*BandWidth);	band9.Name = "band9";
				FormulaData band10 = (highest - 10*BandWidth);		band10.Name = "band10";
				FormulaData band11 = (highest - 11*BandWidth);	band11.Name = "band11";
				FormulaData band12 = (highest - 12*BandWidth);	band12.Name = "band12";
				FormulaData band13 = (highest - 13*BandWidth);	band13.Name = "band13";
				FormulaData band14 = (highest - 14*BandWidth);	band14.Name = "band14";
				FormulaData band15 = (highest - 15*BandWidth);	band15.Name = "band15";
				FormulaData band16 = (highest - 16*BandWidth);	band16.Name = "band16";
				FormulaData band17 = (highest - 17*BandWidth);	band17.Name = "band17";
				FormulaData band18 = (highest - 18*BandWidth);	band18.Name = "band18";
				FormulaData band19 = (highest - 19*BandWidth);	band19.Name = "band19";
				FormulaData band20 = (highest - 20*BandWidth);	band20.Name = "band20";
				FormulaData band21 = (highest - 21*BandWidth);	band21.Name = "band21";
				FormulaData band22 = (highest - 22*BandWidth);	band22.Name = "band22";

				// A row's two tracks always sit on the same two levels; the flag only decides
				// which track takes the upper one. With A20 = 1, track1 = band1 (40) and track2 =
				// band2 (38). With A20 = 0 they swap: track1 drops to 38 and track2 rises to 40,
				// so the two lines cross wherever the flag changes.
				FormulaData track1_AR20 = IF(A20 == 1, band1, band2);	track1_AR20.Name = "track1_AR20";
				track1_AR20.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR20 = IF(A20 == 1, band2, band1);	track2_AR20.Name = "track2_AR20";
				track2_AR20.SetAttrs("width2,ColorBlack");

				// Both fills use the same pair of tracks with complementary conditions. Since A20
				// is only ever 0 or 1, exactly one of the two conditions is true on each bar, and
				// the strip takes either the up brush or the down brush.
				FormulaData AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
				FormulaData AR20_Down = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

				// This row repeats the pattern one strip lower, with filter 19 on levels 38 and
				// 36. Each following row shifts down by one band index as the filter number drops
				// by one, so filter n uses band(21-n) and band(22-n).
				FormulaData track1_AR19 = IF(A19 == 1, band2, band3);	track1_AR19.Name = "track1_AR19";
				track1_AR19.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR19 = IF(A19 == 1, band3, band2);	track2_AR19.Name = "track2_AR19";
				track2_AR19.SetAttrs("width2,ColorBlack");

				FormulaData AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
				FormulaData AR19_Down = FILLRGN(A19 == 0, track1_AR19, track2_AR19); AR19_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

				FormulaData track1_AR18 = IF(A18 == 1, band3, band4);	track1_AR18.Name = "track1_AR18";
				track1_AR18.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR18 = IF(A18 == 1, band4, band3);	track2_AR18.Name = "track2_AR18";
				track2_AR18.SetAttrs("width2,ColorBlack");

				FormulaData AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
				FormulaData AR18_Down = FILLRGN(A18 == 0, track1_AR18, track2_AR18); AR18_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

				FormulaData track1_AR17 = IF(A17 == 1, band4, band5);	track1_AR17.Name = "track1_AR17";
				track1_AR17.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR17 = IF(A17 == 1, band5, band4);	track2_AR17.Name = "track2_AR17";
				track2_AR17.SetAttrs("width2,ColorBlack");

				FormulaData AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
				FormulaData AR17_Down = FILLRGN(A17 == 0, track1_AR17, track2_AR17); AR17_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

				FormulaData track1_AR16 = IF(A16 == 1, band5, band6);	track1_AR16.Name = "track1_AR16";
				track1_AR16.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR16 = IF(A16 == 1, band6, band5);	track2_AR16.Name = "track2_AR16";
				track2_AR16.SetAttrs("width2,ColorBlack");

				FormulaData AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
				FormulaData AR16_Down = FILLRGN(A16 == 0, track1_AR16, track2_AR16); AR16_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

				FormulaData track1_AR15 = IF(A15 == 1, band6, band7);	track1_AR15.Name = "track1_AR15";
				track1_AR15.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR15 = IF(A15 == 1, band7, band6);	track2_AR15.Name = "track2_AR15";
				track2_AR15.SetAttrs("width2,ColorBlack");

				FormulaData AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
				FormulaData AR15_Down = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

				FormulaData track1_AR14 = IF(A14 == 1, band7, band8);	track1_AR14.Name = "track1_AR14";
				track1_AR14.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR14 = IF(A14 == 1, band8, band7);	track2_AR14.Name = "track2_AR14";
				track2_AR14.SetAttrs("width2,ColorBlack");

				FormulaData AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
				FormulaData AR14_Down = FILLRGN(A14 == 0, track1_AR14, track2_AR14); AR14_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

				FormulaData track1_AR13 = IF(A13 == 1, band8, band9);	track1_AR13.Name = "track1_AR13";
				track1_AR13.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR13 = IF(A13 == 1, band9, band8);	track2_AR13.Name = "track2_AR13";
				track2_AR13.SetAttrs("width2,ColorBlack");

				FormulaData AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
				FormulaData AR13_Down = FILLRGN(A13 == 0, track1_AR13, track2_AR13); AR13_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

				FormulaData track1_AR12 = IF(A12 == 1, band9, band10);	track1_AR12.Name = "track1_AR12";
				track1_AR12.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR12 = IF(A12 == 1, band10, band9);	track2_AR12.Name = "track2_AR12";
				track2_AR12.SetAttrs("width2,ColorBlack");

				FormulaData AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
				FormulaData AR12_Down = FILLRGN(A12 == 0, track1_AR12, track2_AR12); AR12_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

				FormulaData track1_AR11 = IF(A11 == 1, band10, band11);	track1_AR11.Name = "track1_AR11";
				track1_AR11.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR11 = IF(A11 == 1, band11, band10);	track2_AR11.Name = "track2_AR11";
				track2_AR11.SetAttrs("width2,ColorBlack");

				FormulaData AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
				FormulaData AR11_Down = FILLRGN(A11 == 0, track1_AR11, track2_AR11); AR11_Down.SetAttrs("ExtendLR,Brush#FFFF0000");

				FormulaData track1_AR10 = IF(A10 == 1, band11, band12);	track1_AR10.Name = "track1_AR10";
				track1_AR10.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR10 = IF(A10 == 1, band12, band11);	track2_AR10.Name = "track2_AR10";
				track2_AR10.SetAttrs("width2,ColorBlack");

				// From filter 10 down to filter 1 the rows use a second pair of brushes. This
				// separates the ten faster filters (periods 3 to 30) from the ten slower ones (33
				// to 60) drawn above them.
				FormulaData AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
				FormulaData AR10_Down = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

				FormulaData track1_AR9 = IF(A9 == 1, band12, band13);	track1_AR9.Name = "track1_AR9";
				track1_AR9.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR9 = IF(A9 == 1, band13, band12);	track2_AR9.Name = "track2_AR9";
				track2_AR9.SetAttrs("width2,ColorBlack");

				FormulaData AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
				FormulaData AR9_Down = FILLRGN(A9 == 0, track1_AR9, track2_AR9); AR9_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

				FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8";
				track1_AR8.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR8 = IF(A8 == 1, band14, band13);	track2_AR8.Name = "track2_AR8";
				track2_AR8.SetAttrs("width2,ColorBlack");

				FormulaData AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
				FormulaData AR8_Down = FILLRGN(A8 == 0, track1_AR8, track2_AR8); AR8_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

				FormulaData track1_AR7 = IF(A7 == 1, band14, band15);	track1_AR7.Name = "track1_AR7";
				track1_AR7.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR7 = IF(A7 == 1, band15, band14);	track2_AR7.Name = "track2_AR7";
				track2_AR7.SetAttrs("width2,ColorBlack");

				FormulaData AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
				FormulaData AR7_Down = FILLRGN(A7 == 0, track1_AR7, track2_AR7); AR7_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

				FormulaData track1_AR6 = IF(A6 == 1, band15, band16);	track1_AR6.Name = "track1_AR6";
				track1_AR6.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR6 = IF(A6 == 1, band16, band15);	track2_AR6.Name = "track2_AR6";
				track2_AR6.SetAttrs("width2,ColorBlack");

				FormulaData AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
				FormulaData AR6_Down = FILLRGN(A6 == 0, track1_AR6, track2_AR6); AR6_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

				FormulaData track1_AR5 = IF(A5 == 1, band16, band17);	track1_AR5.Name = "track1_AR5";
				track1_AR5.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR5 = IF(A5 == 1, band17, band16);	track2_AR5.Name = "track2_AR5";
				track2_AR5.SetAttrs("width2,ColorBlack");

				FormulaData AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
				FormulaData AR5_Down = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

				FormulaData track1_AR4 = IF(A4 == 1, band17, band18);	track1_AR4.Name = "track1_AR4";
				track1_AR4.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR4 = IF(A4 == 1, band18, band17);	track2_AR4.Name = "track2_AR4";
				track2_AR4.SetAttrs("width2,ColorBlack");

				FormulaData AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
				FormulaData AR4_Down = FILLRGN(A4 == 0, track1_AR4, track2_AR4); AR4_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

				FormulaData track1_AR3 = IF(A3 == 1, band18, band19);	track1_AR3.Name = "track1_AR3";
				track1_AR3.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR3 = IF(A3 == 1, band19, band18);	track2_AR3.Name = "track2_AR3";
				track2_AR3.SetAttrs("width2,ColorBlack");

				FormulaData AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
				FormulaData AR3_Down = FILLRGN(A3 == 0, track1_AR3, track2_AR3); AR3_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

				FormulaData track1_AR2 = IF(A2 == 1, band19, band20);	track1_AR2.Name = "track1_AR2";
				track1_AR2.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR2 = IF(A2 == 1, band20, band19);	track2_AR2.Name = "track2_AR2";
				track2_AR2.SetAttrs("width2,ColorBlack");

				FormulaData AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
				FormulaData AR2_Down = FILLRGN(A2 == 0, track1_AR2, track2_AR2); AR2_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

				// Filter 1, the 3-period filter, occupies the lowest filter strip, from 2 down to
				// 0, directly above the Total strip.
				FormulaData track1_AR1 = IF(A1 == 1, band20, band21);	track1_AR1.Name = "track1_AR1";
				track1_AR1.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR1 = IF(A1 == 1, band21, band20);	track2_AR1.Name = "track2_AR1";
				track2_AR1.SetAttrs("width2,ColorBlack");

				FormulaData AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
				FormulaData AR1_Down = FILLRGN(A1 == 0, track1_AR1, track2_AR1); AR1_Down.SetAttrs("ExtendLR,Brush#FFFF00FF");

				// The bottom strip, between levels 0 and -2, follows Total instead of a single
				// filter. Its tracks take the up order when Total is at least its previous value,
				// so a bar with an unchanged count keeps the up order.
				FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);	track1_AR0.Name = "track1_AR0";
				track1_AR0.SetAttrs("width2,ColorBlack");

				FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);	track2_AR0.Name = "track2_AR0";
				track2_AR0.SetAttrs("width2,ColorBlack");

				// BSL records the step in Total as +1 (higher count than the previous bar), -1
				// (lower) or 0 (same count). Unlike the tracks, it uses strict comparisons, so a
				// flat bar gives 0 here while the tracks stay in up order.
				FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)); BSL.Name = "BSL";

				// The first argument marks bars where BSL turns to +1 from any other value; the
				// second marks bars where it turns to -1. A run of 0s in between is neither.
				// Traced on Total 10, 12, 12, 9: BSL on bars 2 to 4 is 1, 0, -1, so bar 2 is a
				// rising event and bar 4 a declining one. The declining fill passes the same two
				// markers in the opposite order, so both fills share the tracks with mirrored
				// start and reset events.
				FormulaData AR0_RisingTrend = FILLRGN(BARSSINCEWITHRESET(((BSL == 1) & (REF(BSL, 1) != 1)), ((BSL == -1) & (REF(BSL, 1) != -1))), track1_AR0, track2_AR0); AR0_RisingTrend.SetAttrs("ExtendLR,Brush#FF00FF00");
				FormulaData AR0_DecliningTrend = FILLRGN(BARSSINCEWITHRESET(((BSL == -1) & (REF(BSL, 1) != -1)), ((BSL == 1) & (REF(BSL, 1) != 1))), track1_AR0, track2_AR0); AR0_DecliningTrend.SetAttrs("ExtendLR,Brush#FF800000");

				// Hides the text of all 42 track series; the fill series keep their default text
				// setting.
				SETTEXTVISIBLE(track1_AR1, false); SETTEXTVISIBLE(track2_AR1, false);
				SETTEXTVISIBLE(track1_AR2, false); SETTEXTVISIBLE(track2_AR2, false);
				SETTEXTVISIBLE(track1_AR3, false); SETTEXTVISIBLE(track2_AR3, false);
				SETTEXTVISIBLE(track1_AR4, false); SETTEXTVISIBLE(track2_AR4, false);
				SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
				SETTEXTVISIBLE(track1_AR6, false); SETTEXTVISIBLE(track2_AR6, false);
				SETTEXTVISIBLE(track1_AR7, false); SETTEXTVISIBLE(track2_AR7, false);
				SETTEXTVISIBLE(track1_AR8, false); SETTEXTVISIBLE(track2_AR8, false);
				SETTEXTVISIBLE(track1_AR9, false); SETTEXTVISIBLE(track2_AR9, false);
				SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
				SETTEXTVISIBLE(track1_AR11, false); SETTEXTVISIBLE(track2_AR11, false);
				SETTEXTVISIBLE(track1_AR12, false); SETTEXTVISIBLE(track2_AR12, false);
				SETTEXTVISIBLE(track1_AR13, false); SETTEXTVISIBLE(track2_AR13, false);
				SETTEXTVISIBLE(track1_AR14, false); SETTEXTVISIBLE(track2_AR14, false);
				SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
				SETTEXTVISIBLE(track1_AR16, false); SETTEXTVISIBLE(track2_AR16, false);
				SETTEXTVISIBLE(track1_AR17, false); SETTEXTVISIBLE(track2_AR17, false);
				SETTEXTVISIBLE(track1_AR18, false); SETTEXTVISIBLE(track2_AR18, false);
				SETTEXTVISIBLE(track1_AR19, false); SETTEXTVISIBLE(track2_AR19, false);
				SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
				SETTEXTVISIBLE(track1_AR0, false);  SETTEXTVISIBLE(track2_AR0, false);

				// Each row appears as track1, track2, up fill and down fill, ordered from the top
				// strip (filter 20) down to filter 1. The Total strip's two tracks and two trend
				// fills come last. The package is given an empty string as its second argument.
				return new FormulaPackage(new FormulaData[] {
				track1_AR20  ,track2_AR20  ,AR20 ,AR20_Down,
				track1_AR19  ,track2_AR19  ,AR19 ,AR19_Down,
				track1_AR18  ,track2_AR18  ,AR18 ,AR18_Down,
				track1_AR17  ,track2_AR17  ,AR17 ,AR17_Down,
				track1_AR16  ,track2_AR16  ,AR16 ,AR16_Down,
				track1_AR15  ,track2_AR15  ,AR15 ,AR15_Down,
				track1_AR14  ,track2_AR14  ,AR14 ,AR14_Down,
				track1_AR13  ,track2_AR13  ,AR13 ,AR13_Down,
				track1_AR12  ,track2_AR12  ,AR12 ,AR12_Down,
				track1_AR11  ,track2_AR11  ,AR11 ,AR11_Down,
				track1_AR10  ,track2_AR10  ,AR10 ,AR10_Down,
				track1_AR9   ,track2_AR9   ,AR9  ,AR9_Down,
				track1_AR8   ,track2_AR8   ,AR8  ,AR8_Down,
				track1_AR7   ,track2_AR7   ,AR7  ,AR7_Down,
				track1_AR6   ,track2_AR6   ,AR6  ,AR6_Down,
				track1_AR5   ,track2_AR5   ,AR5  ,AR5_Down,
				track1_AR4   ,track2_AR4   ,AR4  ,AR4_Down,
				track1_AR3   ,track2_AR3   ,AR3  ,AR3_Down,
				track1_AR2   ,track2_AR2   ,AR2  ,AR2_Down,
				track1_AR1   ,track2_AR1   ,AR1  ,AR1_Down,
				track1_AR0   ,track2_AR0,
				AR0_RisingTrend, AR0_DecliningTrend
				}, "");

			#endregion

		}
		
        /// <summary>
        /// LongName and Description return fixed strings on every read, and nothing in Run depends
        /// on them.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
