/*
 * Builds a chart of stacked horizontal strips that shows the trend direction of twenty smoothed
 * price lines. Run filters the bar midpoint (open plus close, halved) with two-pole Butterworth
 * filters of periods 5 to 100 in steps of 5. It takes each filter's two-bar ROR and turns it into
 * a 1/0 flag that is 1 when the slope is zero or positive. Each flag picks the brush for one strip
 * two units tall on a fixed scale, with the longest period at the top. A bottom strip shows
 * whether the count of rising flags grew or shrank since the previous bar. All series are local to
 * one Run call, so nothing carries over between calls.
 */
using System.Linq;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_MINOZO_Slope_Buttered_5_Thru_100_Bands : FormulaBase
    {
      

		/// <summary>
		/// Nothing is configured here; the periods, scale and brushes are all fixed inside Run.
		/// </summary>
		public HK_Oracle_Bands_20_MINOZO_Slope_Buttered_5_Thru_100_Bands() {
		}

		/// <summary>
		/// Rebuilds every series from the supplied data on each call, in a fixed order: filters,
		/// slopes, flags and their count, then the constant levels, then one strip per flag plus
		/// the count strip. The strips are returned as a single package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			// The provider is stored before any series is built, so every use of OPEN and CLOSE
			// below comes after this assignment.
			DataProvider = DP;


			// The input for every filter is the per-bar midpoint of open and close; for example,
			// open 10 and close 12 give 11. Periods run 5, 10, ... 100, so B1 is the shortest
			// filter and B20 the longest. The same index links each B to its SLOPE, its A flag and
			// its strip row below.
			FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 5); B1.Name = "B1";
			FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 10); B2.Name = "B2";
			FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 15); B3.Name = "B3";
			FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 20); B4.Name = "B4";
			FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 25); B5.Name = "B5";
			FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 30); B6.Name = "B6";
			FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 35); B7.Name = "B7";
			FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 40); B8.Name = "B8";
			FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 45); B9.Name = "B9";
			FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 50); B10.Name = "B10";
			FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 55); B11.Name = "B11";
			FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 60); B12.Name = "B12";
			FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 65); B13.Name = "B13";
			FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 70); B14.Name = "B14";
			FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 75); B15.Name = "B15";
			FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 80); B16.Name = "B16";
			FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 85); B17.Name = "B17";
			FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 90); B18.Name = "B18";
			FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 95); B19.Name = "B19";
			FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 100); B20.Name = "B20";

			// Each slope is the ROR of its filter over 2 bars. Only its sign is used afterwards,
			// so how ROR scales the change does not alter the plotted output.
			FormulaData SLOPE1 = ROR(B1, 2); SLOPE1.Name = "SLOPE1";
			FormulaData SLOPE2 = ROR(B2, 2); SLOPE2.Name = "SLOPE2";
			FormulaData SLOPE3 = ROR(B3, 2); SLOPE3.Name = "SLOPE3";
			FormulaData SLOPE4 = ROR(B4, 2); SLOPE4.Name = "SLOPE4";
			FormulaData SLOPE5 = ROR(B5, 2); SLOPE5.Name = "SLOPE5";
			FormulaData SLOPE6 = ROR(B6, 2); SLOPE6.Name = "SLOPE6";
			FormulaData SLOPE7 = ROR(B7, 2); SLOPE7.Name = "SLOPE7";
			FormulaData SLOPE8 = ROR(B8, 2); SLOPE8.Name = "SLOPE8";
			FormulaData SLOPE9 = ROR(B9, 2); SLOPE9.Name = "SLOPE9";
			FormulaData SLOPE10 = ROR(B10, 2); SLOPE10.Name = "SLOPE10";
			FormulaData SLOPE11 = ROR(B11, 2); SLOPE11.Name = "SLOPE11";
			FormulaData SLOPE12 = ROR(B12, 2); SLOPE12.Name = "SLOPE12";
			FormulaData SLOPE13 = ROR(B13, 2); SLOPE13.Name = "SLOPE13";
			FormulaData SLOPE14 = ROR(B14, 2); SLOPE14.Name = "SLOPE14";
			FormulaData SLOPE15 = ROR(B15, 2); SLOPE15.Name = "SLOPE15";
			FormulaData SLOPE16 = ROR(B16, 2); SLOPE16.Name = "SLOPE16";
			FormulaData SLOPE17 = ROR(B17, 2); SLOPE17.Name = "SLOPE17";
			FormulaData SLOPE18 = ROR(B18, 2); SLOPE18.Name = "SLOPE18";
			FormulaData SLOPE19 = ROR(B19, 2); SLOPE19.Name = "SLOPE19";
			FormulaData SLOPE20 = ROR(B20, 2); SLOPE20.Name = "SLOPE20";


			// A flag is 1 when the slope is zero or positive and 0 when it is negative, so a flat
			// filter counts as rising. The strip conditions below test A == 1 and A == 0, so the
			// flags must stay exactly 0 or 1 for every bar to land in one of a row's two fills.
			FormulaData A1 = IF(SLOPE1 >= 0, 1, 0); A1.Name = "A1";
			FormulaData A2 = IF(SLOPE2 >= 0, 1, 0); A2.Name = "A2";
			FormulaData A3 = IF(SLOPE3 >= 0, 1, 0); A3.Name = "A3";
			FormulaData A4 = IF(SLOPE4 >= 0, 1, 0); A4.Name = "A4";
			FormulaData A5 = IF(SLOPE5 >= 0, 1, 0); A5.Name = "A5";
			FormulaData A6 = IF(SLOPE6 >= 0, 1, 0); A6.Name = "A6";
			FormulaData A7 = IF(SLOPE7 >= 0, 1, 0); A7.Name = "A7";
			FormulaData A8 = IF(SLOPE8 >= 0, 1, 0); A8.Name = "A8";
			FormulaData A9 = IF(SLOPE9 >= 0, 1, 0); A9.Name = "A9";
			FormulaData A10 = IF(SLOPE10 >= 0, 1, 0); A10.Name = "A10";
			FormulaData A11 = IF(SLOPE11 >= 0, 1, 0); A11.Name = "A11";
			FormulaData A12 = IF(SLOPE12 >= 0, 1, 0); A12.Name = "A12";
			FormulaData A13 = IF(SLOPE13 >= 0, 1, 0); A13.Name = "A13";
			FormulaData A14 = IF(SLOPE14 >= 0, 1, 0); A14.Name = "A14";
			FormulaData A15 = IF(SLOPE15 >= 0, 1, 0); A15.Name = "A15";
			FormulaData A16 = IF(SLOPE16 >= 0, 1, 0); A16.Name = "A16";
			FormulaData A17 = IF(SLOPE17 >= 0, 1, 0); A17.Name = "A17";
			FormulaData A18 = IF(SLOPE18 >= 0, 1, 0); A18.Name = "A18";
			FormulaData A19 = IF(SLOPE19 >= 0, 1, 0); A19.Name = "A19";
			FormulaData A20 = IF(SLOPE20 >= 0, 1, 0); A20.Name = "A20";


			// Total counts how many of the twenty filters are rising on each bar, from 0 (all
			// falling) to 20 (all rising); for example, 13 rising and 7 falling gives 13. It
			// reaches the chart only through its bar-to-bar change in the bottom row.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// width is the number of strips the scale is divided into: twenty filter rows plus the
			// Total row, 21 in all.
			FormulaData width = 21; width.Name = "width";

			// lowest and highest are constants, not derived from price, so every strip keeps the
			// same height and position whatever the instrument's price range.
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 42; highest.Name = "highest";

			// With highest 42, lowest 0 and width 21, BandWidth = (42 − 0) / 21 = 2, the height of
			// every strip.
			FormulaData BandWidth = (highest - lowest)/width; BandWidth.Name = "BandWidth";

			// Levels step down from highest by one BandWidth each: band1 = 40, band2 = 38, and in
			// general bandN = 42 − 2N. That gives band20 = 2, band21 = 0 and band22 = −2. No row
			// uses the span from 42 to 40. Changing highest, lowest or width moves every row at
			// once, because each row fills between two neighbouring levels.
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
			FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
			FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
			FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
			FormulaData band22 = band21 - BandWidth; band22.Name = "band22";


			/// AR Track ///

			FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			// track1 and track2 always hold the same two levels for a row, here band1 and band2;
			// the flag only decides which series carries the upper one. When A20 is 1, track1 is
			// 40 and track2 is 38; when A20 is 0, track1 is 38 and track2 is 40.
			FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			// The two fills split each bar by the flag: a1 paints the strip with its brush where
			// A20 is 1, and a2 uses the other brush where A20 is 0. Because the flag is only ever
			// 0 or 1, the two conditions do not overlap.
			FormulaData a1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); 
			a1_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData a2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); 
			a2_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");


			// Each following row repeats this pattern one level lower, pairing A(n) with
			// band(21−n) and band(22−n). For example, A19 (period 95) uses band2 and band3, which
			// are 38 and 36.
			FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); 
			a1_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData a2_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19); 
			a2_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");


			// A18, period 90, sits between band3 and band4, which are 36 and 34; the row index and
			// the band index always add up to 21 for the upper level.
			FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); 
			a1_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData a2_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18); 
			a2_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");


			FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); 
			a1_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData a2_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17); 
			a2_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");


			FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); 
			a1_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData a2_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16); 
			a2_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");


			FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); 
			a1_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData a2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); 
			a2_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");


			FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); 
			a1_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData a2_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14); 
			a2_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");


			FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); 
			a1_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData a2_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); 
			a2_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");


			FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); 
			a1_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData a2_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12); 
			a2_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");


			// A11, period 55, is the last row that uses the first pair of brushes. It fills from
			// band10 down to band11, which are 22 and 20.
			FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); 
			a1_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData a2_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11); 
			a2_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");


			FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			// From A10 (period 50) downwards the fills use a second pair of brushes. This colours
			// rows for periods 5 to 50 differently from rows for periods 55 to 100, while rising
			// and falling stay distinct within each group.
			FormulaData a1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); 
			a1_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData a2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); 
			a2_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");


			FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); 
			a1_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData a2_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9); 
			a2_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");


			FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); 
			a1_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData a2_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); 
			a2_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");


			FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); 
			a1_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData a2_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7); 
			a2_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");


			FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); 
			a1_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData a2_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6); 
			a2_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");


			FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); 
			a1_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData a2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); 
			a2_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");


			FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); 
			a1_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData a2_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4); 
			a2_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");


			FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); 
			a1_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData a2_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); 
			a2_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");


			FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); 
			a1_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData a2_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2); 
			a2_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");


			// A1, the period-5 filter, takes the lowest filter row, from band20 down to band21 (2
			// down to 0), directly above the Total row.
			FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");

			FormulaData a1_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); 
			a1_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData a2_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1); 
			a2_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");


			// The bottom row compares Total with its own value one bar back instead of testing a
			// single flag, and uses band21 and band22 (0 down to −2). For example, Total moving
			// from 12 to 14 selects the first brush and 14 to 12 selects the second. An unchanged
			// Total is grouped with the rising case because the test is >=.
			FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");

			// The same >= comparison appears in both track lines and in this fill, so all three
			// must change together if the rule for this row changes.
			FormulaData a1_AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
			a1_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");

			// Total < REF(Total, 1) is the complement of the >= test above, so any bar where the
			// two values can be compared lands in exactly one of this row's two fills.
			FormulaData a2_AR0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
			a2_AR0.SetAttrs("ExtendLR,Brush#FF800000");


			// setting text invisible

SETTEXTVISIBLE(track1_AR1, false);
// Text is switched off for both track lines of all 21 rows, including row 0 further down. A row
// added to the chart needs its own pair of calls here.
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


			// The package lists 21 rows of four series each (track1, track2 and the two fills),
			// from the A20 row at the top down to the Total row. The B, SLOPE, A and Total series
			// feed these rows but are not themselves returned, so they are not drawn by this
			// package.
			return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, a1_AR20, a2_AR20,
				track1_AR19, track2_AR19, a1_AR19, a2_AR19, track1_AR18, track2_AR18, a1_AR18, a2_AR18,
				track1_AR17, track2_AR17, a1_AR17, a2_AR17, track1_AR16, track2_AR16, a1_AR16, a2_AR16,
				track1_AR15, track2_AR15, a1_AR15, a2_AR15, track1_AR14, track2_AR14, a1_AR14, a2_AR14,
				track1_AR13, track2_AR13, a1_AR13, a2_AR13, track1_AR12, track2_AR12, a1_AR12, a2_AR12,
				track1_AR11, track2_AR11, a1_AR11, a2_AR11, track1_AR10, track2_AR10, a1_AR10, a2_AR10,
				track1_AR9, track2_AR9, a1_AR9, a2_AR9, track1_AR8, track2_AR8, a1_AR8, a2_AR8,
				track1_AR7, track2_AR7, a1_AR7, a2_AR7, track1_AR6, track2_AR6, a1_AR6, a2_AR6,
				track1_AR5, track2_AR5, a1_AR5, a2_AR5, track1_AR4, track2_AR4, a1_AR4, a2_AR4,
				track1_AR3, track2_AR3, a1_AR3, a2_AR3, track1_AR2, track2_AR2, a1_AR2, a2_AR2,
				track1_AR1, track2_AR1, a1_AR1, a2_AR1, track1_AR0, track2_AR0, a1_AR0, a2_AR0,
			}, "");
		}

		#region Edge Mandatory Members
		/// <summary>
		/// Access this report's long name from the Global namespace
		/// </summary>
		public override string LongName {
			get {
                return "Bands";
			}
		}

		/// <summary>
		/// Access this report's description from the Global namespace
		/// </summary>
		public override string Description {
			get {
				return "";
			}
		}
		#endregion
	}
}
