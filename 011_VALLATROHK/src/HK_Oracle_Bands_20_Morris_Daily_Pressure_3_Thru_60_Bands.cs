/*
 * Builds a chart study of stacked horizontal strips, each showing whether a smoothed intrabar
 * pressure ratio is at or above one half. For each bar, the ratio averages how far the close sits
 * above the low and how far the high sits above the open, each as a share of the bar's range.
 * Twenty exponential averages of that ratio, with periods from 3 to 60 in steps of 3, are each
 * turned into a 0/1 flag. Each flag gets its own 2-unit strip between fixed levels from 40 down to
 * 0, coloured by the flag's state. A bottom strip from 0 to -2 shows whether the sum of the flags
 * rose or fell against the previous bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	/// <summary>
	/// HK Oracle Bands_20_(Morris Daily Pressure) 3 thru 60 Bands
	/// </summary>

	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_20_Morris_Daily_Pressure_3_Thru_60_Bands : FormulaBase {

		/// <summary>
		/// Parameterless constructor. All series are built inside Run, so nothing is set up here.
		/// </summary>
		public HK_Oracle_Bands_20_Morris_Daily_Pressure_3_Thru_60_Bands() { }
		
		/// <summary>
		/// Builds every output series from the price series and returns them packaged. There are 21
		/// strips, and each one contributes four series: two boundary lines and two conditional
		/// fills.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {			
			// Stored before any price series such as H, L, O or C is referenced, because all the
			// formulas below are computed from it.
			DataProvider = DP;

			// Step 2.  Main tracks.
			FormulaData A1  = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 3 ) * 100 >= 50, 1, 0);          A1.Name = "A1";
			// Per bar, the inner ratio is ((H-O)+(C-L))/(2(H-L)), the mean of (H-O)/(H-L) and
			// (C-L)/(H-L). For a bar with a real range it lies between 0 and 1. Example: H=10,
			// L=6, O=7, C=9 gives (3+3)/8 = 0.75, and O=9, C=7 gives (1+1)/8 = 0.25. A zero-range
			// bar takes 0.5, which scales to exactly 50 and so counts as 1 under >=. A1 to A20
			// differ only in the EMA period, 3 × index, so A1 reacts fastest.
			FormulaData A2  = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 6 ) * 100 >= 50, 1, 0);          A2.Name = "A2";
			FormulaData A3  = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 9 ) * 100 >= 50, 1, 0);          A3.Name = "A3";
			FormulaData A4  = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 12) * 100 >= 50, 1, 0);          A4.Name = "A4";
			FormulaData A5  = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 15) * 100 >= 50, 1, 0);          A5.Name = "A5";
			FormulaData A6  = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 18) * 100 >= 50, 1, 0);          A6.Name = "A6";
			FormulaData A7  = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 21) * 100 >= 50, 1, 0);          A7.Name = "A7";
			FormulaData A8  = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0);          A8.Name = "A8";
			FormulaData A9  = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 27) * 100 >= 50, 1, 0);          A9.Name = "A9";
			// A10 uses period 30, the midpoint of the 3-to-60 ladder. Strips for flags A1 to A10
			// are drawn with a different brush pair from those for A11 to A20.
			FormulaData A10 = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 30) * 100 >= 50, 1, 0);         A10.Name = "A10";
			FormulaData A11 = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 33) * 100 >= 50, 1, 0);         A11.Name = "A11";
			FormulaData A12 = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 36) * 100 >= 50, 1, 0);         A12.Name = "A12";
			FormulaData A13 = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 39) * 100 >= 50, 1, 0);         A13.Name = "A13";
			FormulaData A14 = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 42) * 100 >= 50, 1, 0);         A14.Name = "A14";
			FormulaData A15 = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 45) * 100 >= 50, 1, 0);         A15.Name = "A15";
			FormulaData A16 = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 48) * 100 >= 50, 1, 0);         A16.Name = "A16";
			FormulaData A17 = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 51) * 100 >= 50, 1, 0);         A17.Name = "A17";
			FormulaData A18 = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 54) * 100 >= 50, 1, 0);         A18.Name = "A18";
			FormulaData A19 = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 57) * 100 >= 50, 1, 0);         A19.Name = "A19";
			// A20 uses the longest period, 60, so it changes state least often. It is drawn in the
			// top strip.
			FormulaData A20 = IF( EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (2 * H - 2 * L)), 60) * 100 >= 50, 1, 0);         A20.Name = "A20";

			// Counts how many of the twenty flags are set on each bar, so Total ranges from 0 to
			// 20. It also drives the bottom strip through its bar-to-bar change.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 +
				A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Averages Total over the last 5 bars with MA and gives the result its own name and
			// style.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// The fixed 0-to-42 range is split into 21 equal slices, so BandWidth = (42 - 0) / 21
			// = 2.
			FormulaData width = 21; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 42; highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

			// Each level sits one BandWidth below the previous one, so bandN = 42 - 2N. That gives
			// band1 = 40, band10 = 22, band20 = 2, band21 = 0 and band22 = -2. Changing width,
			// lowest or highest shifts all strips together.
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
			// band22 is the only level below zero. Together with band21 it bounds the bottom
			// strip, which tracks the change in Total rather than a single flag.
			FormulaData band22 = band21 - BandWidth; band22.Name = "band22";

			// Top strip for A20, between band1 (40) and band2 (38). When A20 is 1, track1 holds
			// the upper level and track2 the lower. When A20 is 0, the two swap, so the pair
			// always spans the same two levels and only which series holds which level changes.
			FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack"); 
			// A20 is always 0 or 1, so on any bar exactly one of these two fills has a true
			// condition. The first brush marks a set flag and the second a clear one, and both
			// fill between the same pair of tracks.
			FormulaData fillrgn_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20) ; fillrgn_AR20.SetAttrs("ExtendLR,Brush#FF0000FF"); 
			FormulaData fillrgn_AR20A = FILLRGN(A20 == 0, track1_AR20, track2_AR20) ; fillrgn_AR20A.SetAttrs("ExtendLR,Brush#FFFF0000"); 

			// Each later block repeats the A20 pattern one slot lower. A19 uses band2/band3, A18
			// band3/band4, and so on, so flag Ak sits between band(21-k) and band(22-k).
			FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19) ; fillrgn_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillrgn_AR19A = FILLRGN(A19 == 0, track1_AR19, track2_AR19) ; fillrgn_AR19A.SetAttrs("ExtendLR,Brush#FFFF0000");

			// A18 strip, spanning 36 down to 34.
			FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18) ; fillrgn_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillrgn_AR18A = FILLRGN(A18 == 0, track1_AR18, track2_AR18) ; fillrgn_AR18A.SetAttrs("ExtendLR,Brush#FFFF0000");

			// A17 strip, spanning 34 down to 32.
			FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17) ; fillrgn_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillrgn_AR17A = FILLRGN(A17 == 0, track1_AR17, track2_AR17) ; fillrgn_AR17A.SetAttrs("ExtendLR,Brush#FFFF0000");

			// A16 strip, spanning 32 down to 30.
			FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16) ; fillrgn_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillrgn_AR16A = FILLRGN(A16 == 0, track1_AR16, track2_AR16) ; fillrgn_AR16A.SetAttrs("ExtendLR,Brush#FFFF0000");

			// A15 strip, spanning 30 down to 28.
			FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15) ; fillrgn_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillrgn_AR15A = FILLRGN(A15 == 0, track1_AR15, track2_AR15) ; fillrgn_AR15A.SetAttrs("ExtendLR,Brush#FFFF0000");

			// A14 strip, spanning 28 down to 26.
			FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14) ; fillrgn_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillrgn_AR14A = FILLRGN(A14 == 0, track1_AR14, track2_AR14) ; fillrgn_AR14A.SetAttrs("ExtendLR,Brush#FFFF0000");

			// A13 strip, spanning 26 down to 24.
			FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13) ; fillrgn_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillrgn_AR13A = FILLRGN(A13 == 0, track1_AR13, track2_AR13) ; fillrgn_AR13A.SetAttrs("ExtendLR,Brush#FFFF0000");

			// A12 strip, spanning 24 down to 22.
			FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12) ; fillrgn_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillrgn_AR12A = FILLRGN(A12 == 0, track1_AR12, track2_AR12) ; fillrgn_AR12A.SetAttrs("ExtendLR,Brush#FFFF0000");

			// A11 strip, spanning 22 down to 20. It is the last strip that uses the first brush
			// pair.
			FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11) ; fillrgn_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillrgn_AR11A = FILLRGN(A11 == 0, track1_AR11, track2_AR11) ; fillrgn_AR11A.SetAttrs("ExtendLR,Brush#FFFF0000");

			// A10 strip, spanning 20 down to 18. From here down to A1, the set and clear fills
			// switch to a second pair of brushes, which visually separates the faster half of the
			// ladder.
			FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			// The set-state brush for A10 through A1 differs from the one used for A11 through
			// A20.
			FormulaData fillrgn_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10) ; fillrgn_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillrgn_AR10A = FILLRGN(A10 == 0, track1_AR10, track2_AR10) ; fillrgn_AR10A.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A9 strip, spanning 18 down to 16.
			FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9) ; fillrgn_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillrgn_AR9A = FILLRGN(A9 == 0, track1_AR9, track2_AR9) ; fillrgn_AR9A.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A8 strip, spanning 16 down to 14.
			FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8) ; fillrgn_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillrgn_AR8A = FILLRGN(A8 == 0, track1_AR8, track2_AR8) ; fillrgn_AR8A.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A7 strip, spanning 14 down to 12.
			FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7) ; fillrgn_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillrgn_AR7A = FILLRGN(A7 == 0, track1_AR7, track2_AR7) ; fillrgn_AR7A.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A6 strip, spanning 12 down to 10.
			FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6) ; fillrgn_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillrgn_AR6A = FILLRGN(A6 == 0, track1_AR6, track2_AR6) ; fillrgn_AR6A.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A5 strip, spanning 10 down to 8.
			FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5) ; fillrgn_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillrgn_AR5A = FILLRGN(A5 == 0, track1_AR5, track2_AR5) ; fillrgn_AR5A.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A4 strip, spanning 8 down to 6.
			FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4) ; fillrgn_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillrgn_AR4A = FILLRGN(A4 == 0, track1_AR4, track2_AR4) ; fillrgn_AR4A.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A3 strip, spanning 6 down to 4.
			FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3) ; fillrgn_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillrgn_AR3A = FILLRGN(A3 == 0, track1_AR3, track2_AR3) ; fillrgn_AR3A.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A2 strip, spanning 4 down to 2.
			FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2) ; fillrgn_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillrgn_AR2A = FILLRGN(A2 == 0, track1_AR2, track2_AR2) ; fillrgn_AR2A.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A1 strip, spanning 2 down to 0. It is the lowest flag strip and reflects the
			// 3-period EMA.
			FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData fillrgn_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1) ; fillrgn_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillrgn_AR1A = FILLRGN(A1 == 0, track1_AR1, track2_AR1) ; fillrgn_AR1A.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// Bottom strip, spanning 0 down to -2. Its state comes from comparing Total with its
			// value one bar earlier via REF, not from any single flag. Equal values count as the
			// rising side. For example, Total going 12 → 12 or 11 → 12 selects the first
			// arrangement, while 12 → 11 selects the second.
			FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
			// The two conditions, >= and <, are complements for any pair of values, so only one of
			// these two fills applies on a given bar. Each uses its own brush, separate from both
			// flag pairs.
			FormulaData fillrgn_AR0A = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0) ; 
				fillrgn_AR0A.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData fillrgn_AR0B = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0) ; 
				fillrgn_AR0B.SetAttrs("ExtendLR,Brush#FF800000");

			// Step 4.  Main lines and colors.
			SETTEXTVISIBLE(track1_AR1, false);
			// Value text is switched off for all 42 boundary lines, the two tracks of each of the
			// 21 strips. The fills are left unchanged.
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

			// Output is ordered strip by strip from the top (A20) to the bottom (AR0). Each strip
			// has four entries in a fixed order: upper/lower track, then the set fill, then the
			// clear fill. Total and TotalA are computed above but are not among these entries.
			var OutputData = new[] {
				track1_AR20, track2_AR20, fillrgn_AR20, fillrgn_AR20A,
				track1_AR19, track2_AR19, fillrgn_AR19, fillrgn_AR19A,
				track1_AR18, track2_AR18, fillrgn_AR18, fillrgn_AR18A,
				track1_AR17, track2_AR17, fillrgn_AR17, fillrgn_AR17A,
				track1_AR16, track2_AR16, fillrgn_AR16, fillrgn_AR16A,
				track1_AR15, track2_AR15, fillrgn_AR15, fillrgn_AR15A,
				track1_AR14, track2_AR14, fillrgn_AR14, fillrgn_AR14A,
				track1_AR13, track2_AR13, fillrgn_AR13, fillrgn_AR13A,
				track1_AR12, track2_AR12, fillrgn_AR12, fillrgn_AR12A,
				track1_AR11, track2_AR11, fillrgn_AR11, fillrgn_AR11A,
				track1_AR10, track2_AR10, fillrgn_AR10, fillrgn_AR10A,
				track1_AR9, track2_AR9, fillrgn_AR9, fillrgn_AR9A,
				track1_AR8, track2_AR8, fillrgn_AR8, fillrgn_AR8A,
				track1_AR7, track2_AR7, fillrgn_AR7, fillrgn_AR7A,
				track1_AR6, track2_AR6, fillrgn_AR6, fillrgn_AR6A,
				track1_AR5, track2_AR5, fillrgn_AR5, fillrgn_AR5A,
				track1_AR4, track2_AR4, fillrgn_AR4, fillrgn_AR4A,
				track1_AR3, track2_AR3, fillrgn_AR3, fillrgn_AR3A,
				track1_AR2, track2_AR2, fillrgn_AR2, fillrgn_AR2A,
				track1_AR1, track2_AR1, fillrgn_AR1, fillrgn_AR1A,
				track1_AR0, track2_AR0, fillrgn_AR0A, fillrgn_AR0B
			}; 

			// Wraps the 84 series in the package the host reads, passing an empty string as the
			// second argument.
			return new FormulaPackage(OutputData,"");
		}
		
		/// <summary>
		/// Short display name reported for this study.
		/// </summary>
		public override string LongName {
			get {
				return "Bands";
			}
		}

		/// <summary>
		/// Returns an empty description string.
		/// </summary>
		public override string Description {
			get {
				return "";
			}
		}
	} 
}
