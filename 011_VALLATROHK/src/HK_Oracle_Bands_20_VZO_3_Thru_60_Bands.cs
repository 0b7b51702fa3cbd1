/*
 * Builds a chart study that turns one price and volume series into a strip of 21 colored rows. Run
 * signs each bar's volume by whether the close rose. Over twenty lengths from 3 to 60 bars, it
 * divides the exponential average of that signed volume by the exponential average of plain
 * volume. Each length is marked 1 wherever its ratio is zero or above. Each mark picks the brush
 * for one 2-unit row between 40 and 0, with the longest length at the top, and a bottom row from 0
 * to -2 shows whether the count of marks held or rose against the previous bar. Everything is
 * built in one straight pass, and the returned package holds only the row lines and fills, ordered
 * from the top row down.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_20_VZO_3_Thru_60_Bands : FormulaBase
	{
		public HK_Oracle_Bands_20_VZO_3_Thru_60_Bands()
		{
		}

	/// <summary>
	/// Builds every FormulaData from the provider's close and volume series and returns 84
	/// drawables: for each of the 21 rows, two track lines followed by their two fills. No state is
	/// kept between calls apart from the provider stored on the base class.
	/// </summary>
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		// Stores the provider on the base class before C, V, REF and EMA are used below. Moving
		// this assignment later would run those calls before the provider is set.
		DataProvider = DP;
		// Signed volume: a bar whose close is above the previous close keeps +V, and any other
		// bar, including an unchanged close, gets -V. Example: with closes 10, 11, 11 and volumes
		// 500, 800, 300, the second bar gives +800 and the third gives -300.
		FormulaData R = IF(C > REF(C, 1), V, -V); R.Name = "R";
		// Ratio of the averaged signed volume to the averaged volume, scaled by 100. Since |R|
		// equals V on every bar, the result stays between -100 and 100 when volumes are
		// non-negative. Example: EMA(R,3) of -150 over EMA(V,3) of 600 gives 100 * -0.25 = -25.
		FormulaData VZO1 = 100 * (EMA(R, 3) / EMA(V, 3)); VZO1.Name = "VZO1";
		FormulaData VZO2 = 100 * (EMA(R, 6) / EMA(V, 6)); VZO2.Name = "VZO2";
		FormulaData VZO3 = 100 * (EMA(R, 9) / EMA(V, 9)); VZO3.Name = "VZO3";
		FormulaData VZO4 = 100 * (EMA(R, 12) / EMA(V, 12)); VZO4.Name = "VZO4";
		FormulaData VZO5 = 100 * (EMA(R, 15) / EMA(V, 15)); VZO5.Name = "VZO5";
		FormulaData VZO6 = 100 * (EMA(R, 18) / EMA(V, 18)); VZO6.Name = "VZO6";
		FormulaData VZO7 = 100 * (EMA(R, 21) / EMA(V, 21)); VZO7.Name = "VZO7";
		FormulaData VZO8 = 100 * (EMA(R, 24) / EMA(V, 24)); VZO8.Name = "VZO8";
		FormulaData VZO9 = 100 * (EMA(R, 27) / EMA(V, 27)); VZO9.Name = "VZO9";
		FormulaData VZO10 = 100 * (EMA(R, 30) / EMA(V, 30)); VZO10.Name = "VZO10";
		FormulaData VZO11 = 100 * (EMA(R, 33) / EMA(V, 33)); VZO11.Name = "VZO11";
		FormulaData VZO12 = 100 * (EMA(R, 36) / EMA(V, 36)); VZO12.Name = "VZO12";
		FormulaData VZO13 = 100 * (EMA(R, 39) / EMA(V, 39)); VZO13.Name = "VZO13";
		FormulaData VZO14 = 100 * (EMA(R, 42) / EMA(V, 42)); VZO14.Name = "VZO14";
		FormulaData VZO15 = 100 * (EMA(R, 45) / EMA(V, 45)); VZO15.Name = "VZO15";
		FormulaData VZO16 = 100 * (EMA(R, 48) / EMA(V, 48)); VZO16.Name = "VZO16";
		FormulaData VZO17 = 100 * (EMA(R, 51) / EMA(V, 51)); VZO17.Name = "VZO17";
		FormulaData VZO18 = 100 * (EMA(R, 54) / EMA(V, 54)); VZO18.Name = "VZO18";
		FormulaData VZO19 = 100 * (EMA(R, 57) / EMA(V, 57)); VZO19.Name = "VZO19";
		// The twenty lengths run 3, 6, ..., 60 in steps of 3. Each VZO depends only on its own
		// length, so changing one number moves only the row drawn from it.
		FormulaData VZO20 = 100 * (EMA(R, 60) / EMA(V, 60)); VZO20.Name = "VZO20";
		// Each A series is 1 where its ratio is zero or positive and 0 where it is negative. A
		// reading of exactly 0 counts as 1. The drawing code below tests these values with == 1
		// and == 0, so they must stay binary.
		FormulaData A1 = IF(VZO1 >= 0, 1, 0); A1.Name = "A1";
		FormulaData A2 = IF(VZO2 >= 0, 1, 0); A2.Name = "A2";
		FormulaData A3 = IF(VZO3 >= 0, 1, 0); A3.Name = "A3";
		FormulaData A4 = IF(VZO4 >= 0, 1, 0); A4.Name = "A4";
		FormulaData A5 = IF(VZO5 >= 0, 1, 0); A5.Name = "A5";
		FormulaData A6 = IF(VZO6 >= 0, 1, 0); A6.Name = "A6";
		FormulaData A7 = IF(VZO7 >= 0, 1, 0); A7.Name = "A7";
		FormulaData A8 = IF(VZO8 >= 0, 1, 0); A8.Name = "A8";
		FormulaData A9 = IF(VZO9 >= 0, 1, 0); A9.Name = "A9";
		FormulaData A10 = IF(VZO10 >= 0, 1, 0); A10.Name = "A10";
		FormulaData A11 = IF(VZO11 >= 0, 1, 0); A11.Name = "A11";
		FormulaData A12 = IF(VZO12 >= 0, 1, 0); A12.Name = "A12";
		FormulaData A13 = IF(VZO13 >= 0, 1, 0); A13.Name = "A13";
		FormulaData A14 = IF(VZO14 >= 0, 1, 0); A14.Name = "A14";
		FormulaData A15 = IF(VZO15 >= 0, 1, 0); A15.Name = "A15";
		FormulaData A16 = IF(VZO16 >= 0, 1, 0); A16.Name = "A16";
		FormulaData A17 = IF(VZO17 >= 0, 1, 0); A17.Name = "A17";
		FormulaData A18 = IF(VZO18 >= 0, 1, 0); A18.Name = "A18";
		FormulaData A19 = IF(VZO19 >= 0, 1, 0); A19.Name = "A19";
		FormulaData A20 = IF(VZO20 >= 0, 1, 0); A20.Name = "A20";
		// Counts how many of the twenty lengths are non-negative on each bar, so Total ranges from
		// 0 to 20. Example: 13 lengths at or above zero give 13. The bottom row compares this
		// count with its value one bar earlier.
		FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
		// Five-bar simple average of the count. Example: counts 10, 12, 13, 14 and 16 average to
		// 13.
		FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
		// These constants fix the vertical layout: the strip is divided into width equal steps
		// from highest down to lowest.
		FormulaData width = 21; width.Name = "width";
		FormulaData lowest = 0; lowest.Name = "lowest";
		FormulaData highest = 42; highest.Name = "highest";
		// (42 - 0) / 21 = 2, so each row is 2 units tall. Changing highest, lowest or width
		// rescales every band below.
		FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
		// Each band steps one BandWidth below the one above, so band k equals 42 - 2k. That gives
		// band1 = 40, band2 = 38, band20 = 2, band21 = 0 and band22 = -2: 22 levels bounding 21
		// rows. The level 42 itself is never a band.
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
		// The top row spans band1 to band2 (40 to 38) and follows the 60-bar mark. When A20 is 1,
		// track1 sits on 40 and track2 on 38; when A20 is 0 the two swap. The pair always covers
		// the same two levels, and only which line is on top changes.
		FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
		// The two fills of a row use the opposite conditions A20 == 1 and A20 == 0. Because A20 is
		// only ever 0 or 1, each bar of this row takes one of the two brushes, both filling
		// between the same two tracks.
		FormulaData Brush17 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); Brush17.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData Brush18 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); Brush18.SetAttrs("ExtendLR,Brush#FFFF0000");
		// Every following row moves down one band and one length step. The row for A_k spans
		// band(21-k) to band(22-k), so A19 covers 38 to 36 and A1 covers 2 to 0. The swap and the
		// paired fills repeat unchanged.
		FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
		FormulaData Brush19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); Brush19.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData Brush20 = FILLRGN(A19 == 0, track1_AR19, track2_AR19); Brush20.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
		FormulaData Brush21 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); Brush21.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData Brush22 = FILLRGN(A18 == 0, track1_AR18, track2_AR18); Brush22.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
		FormulaData Brush23 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); Brush23.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData Brush24 = FILLRGN(A17 == 0, track1_AR17, track2_AR17); Brush24.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
		FormulaData Brush25 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); Brush25.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData Brush26 = FILLRGN(A16 == 0, track1_AR16, track2_AR16); Brush26.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData Brush27 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); Brush27.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData Brush28 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); Brush28.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
		FormulaData Brush29 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); Brush29.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData Brush30 = FILLRGN(A14 == 0, track1_AR14, track2_AR14); Brush30.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
		FormulaData Brush31 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); Brush31.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData Brush32 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); Brush32.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
		FormulaData Brush33 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); Brush33.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData Brush34 = FILLRGN(A12 == 0, track1_AR12, track2_AR12); Brush34.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
		FormulaData Brush35 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); Brush35.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData Brush36 = FILLRGN(A11 == 0, track1_AR11, track2_AR11); Brush36.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
		// From A10 down to A1, the brush strings differ from those of the rows above. The ten
		// shorter lengths (3 to 30 bars) therefore use one pair of brushes, and the ten longer
		// ones (33 to 60 bars) use another. The band layout rule does not change.
		FormulaData Brush37 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); Brush37.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData Brush38 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); Brush38.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
		FormulaData Brush39 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); Brush39.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData Brush40 = FILLRGN(A9 == 0, track1_AR9, track2_AR9); Brush40.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
		FormulaData Brush41 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); Brush41.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData Brush42 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); Brush42.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
		FormulaData Brush43 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); Brush43.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData Brush44 = FILLRGN(A7 == 0, track1_AR7, track2_AR7); Brush44.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
		FormulaData Brush45 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); Brush45.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData Brush46 = FILLRGN(A6 == 0, track1_AR6, track2_AR6); Brush46.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
		FormulaData Brush47 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); Brush47.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData Brush48 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); Brush48.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
		FormulaData Brush49 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); Brush49.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData Brush50 = FILLRGN(A4 == 0, track1_AR4, track2_AR4); Brush50.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
		FormulaData Brush51 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); Brush51.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData Brush52 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); Brush52.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
		FormulaData Brush53 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); Brush53.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData Brush54 = FILLRGN(A2 == 0, track1_AR2, track2_AR2); Brush54.SetAttrs("ExtendLR,Brush#FFFF00FF");
		// The lowest mark row holds the 3-bar length and sits on band20 to band21 (2 to 0),
		// directly above the count row.
		FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
		FormulaData Brush55 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); Brush55.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData Brush56 = FILLRGN(A1 == 0, track1_AR1, track2_AR1); Brush56.SetAttrs("ExtendLR,Brush#FFFF00FF");
		// The bottom row spans band21 to band22 (0 to -2) and compares Total with its value one
		// bar back. An equal count falls into the first case because the test is >=. Example: a
		// count of 12 after 12 takes the first brush, and 11 after 12 takes the second.
		FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
		// This row's brushes differ from both mark-row pairs.
		FormulaData Brush57 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); Brush57.SetAttrs("ExtendLR,Brush#FF00FF00");
		// Total < REF(Total, 1) is the exact opposite of the >= test above, so wherever both
		// values exist, each bar gets exactly one of these two fills.
		FormulaData Brush58 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0); Brush58.SetAttrs("ExtendLR,Brush#FF800000");
		// Passes false for each of the 42 track lines, twenty pairs for the marks and one pair for
		// the count row. A new row's tracks need the same two calls to match the others.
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
		// The package lists the rows from top (A20) to bottom (the count row). Each row
		// contributes track1, track2 and then its two fills, 84 entries in all. Series that only
		// feed these rows, such as the VZO, A and band values, are not listed themselves.
		return new FormulaPackage(new FormulaData[] {track1_AR20, track2_AR20, Brush17, Brush18, track1_AR19, track2_AR19, Brush19, Brush20, track1_AR18, track2_AR18, Brush21, Brush22, track1_AR17, track2_AR17, Brush23, Brush24, track1_AR16, track2_AR16, Brush25, Brush26, track1_AR15, track2_AR15, Brush27, Brush28, track1_AR14, track2_AR14, Brush29, Brush30, track1_AR13, track2_AR13, Brush31, Brush32, track1_AR12, track2_AR12, Brush33, Brush34, track1_AR11, track2_AR11, Brush35, Brush36, track1_AR10, track2_AR10, Brush37, Brush38, track1_AR9, track2_AR9, Brush39, Brush40, track1_AR8, track2_AR8, Brush41, Brush42, track1_AR7, track2_AR7, Brush43, Brush44, track1_AR6, track2_AR6, Brush45, Brush46, track1_AR5, track2_AR5, Brush47, Brush48, track1_AR4, track2_AR4, Brush49, Brush50, track1_AR3, track2_AR3, Brush51, Brush52, track1_AR2, track2_AR2, Brush53, Brush54, track1_AR1, track2_AR1, Brush55, Brush56, track1_AR0, track2_AR0, Brush57, Brush58}, "");
	}

	/// <summary>
	/// Overrides the base-class name with the fixed text Bands.
	/// </summary>
	public override string LongName { get
	{
		return "Bands";
	}
	}

	public override string Description { get
	{
		return "";
	}
	}
	}
}
