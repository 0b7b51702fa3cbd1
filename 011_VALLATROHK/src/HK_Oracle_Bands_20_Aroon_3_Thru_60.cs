/*
 * Draws a chart indicator that turns twenty Aroon readings into a stack of colored rows, plus one
 * bottom row that follows the direction of their combined score. Run first binds the data
 * provider. It then builds one up-or-down flag per lookback, from 3 through 60 in steps of 3, and
 * sums the flags into Total. Next it lays out 22 fixed levels from 40 down to -2. Each flag gets a
 * row made of two track lines and two fills, one fill for each flag state, with the longest
 * lookback at the top. Every series is returned in one FormulaPackage, four per row, top row
 * first.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	using JalveVel.Edge;

	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Aroon_3_Thru_60 : FormulaBase
	{
		public HK_Oracle_Bands_20_Aroon_3_Thru_60()
			: base()
		{
		}
		/// <summary>
		/// Runs as one straight pass from top to bottom. Each FormulaData built here combines
		/// earlier ones bar by bar, so a variable must be declared before anything that reads it.
		/// The method keeps no state outside the DataProvider assignment.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before the first FML call, so the named Aroon formulas below are evaluated
			// against the provider passed to this call.
			this.DataProvider = DP;
			// A flag is 1 when the Aroon up line is at or above the down line, and 0 otherwise. A
			// tie counts as 1. Example: up 71.4 and down 28.6 give 42.8 >= 0, so the flag is 1.
			// The IF only returns 1 or 0, and the fills below depend on that.
			var A1 = IF(FML("Aroon(3)[UP]") - FML("Aroon(3)[DOWN]") >= 0, 1, 0); A1.Name="A1";
			// The same test is repeated with the period growing by 3 per flag, so An uses period
			// 3n and A20 uses 60.
			var A2 = IF(FML("Aroon(6)[UP]") - FML("Aroon(6)[DOWN]") >= 0, 1, 0); A2.Name="A2";
			var A3 = IF(FML("Aroon(9)[UP]") - FML("Aroon(9)[DOWN]") >= 0, 1, 0); A3.Name="A3";
			var A4 = IF(FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >= 0, 1, 0); A4.Name="A4";
			var A5 = IF(FML("Aroon(15)[UP]") - FML("Aroon(15)[DOWN]") >= 0, 1, 0); A5.Name="A5";
			var A6 = IF(FML("Aroon(18)[UP]") - FML("Aroon(18)[DOWN]") >= 0, 1, 0); A6.Name="A6";
			var A7 = IF(FML("Aroon(21)[UP]") - FML("Aroon(21)[DOWN]") >= 0, 1, 0); A7.Name="A7";
			var A8 = IF(FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0, 1, 0); A8.Name="A8";
			var A9 = IF(FML("Aroon(27)[UP]") - FML("Aroon(27)[DOWN]") >= 0, 1, 0); A9.Name="A9";
			var A10 = IF(FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0, 1, 0); A10.Name="A10";
			var A11 = IF(FML("Aroon(33)[UP]") - FML("Aroon(33)[DOWN]") >= 0, 1, 0); A11.Name="A11";
			var A12 = IF(FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >= 0, 1, 0); A12.Name="A12";
			var A13 = IF(FML("Aroon(39)[UP]") - FML("Aroon(39)[DOWN]") >= 0, 1, 0); A13.Name="A13";
			var A14 = IF(FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= 0, 1, 0); A14.Name="A14";
			var A15 = IF(FML("Aroon(45)[UP]") - FML("Aroon(45)[DOWN]") >= 0, 1, 0); A15.Name="A15";
			var A16 = IF(FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= 0, 1, 0); A16.Name="A16";
			var A17 = IF(FML("Aroon(51)[UP]") - FML("Aroon(51)[DOWN]") >= 0, 1, 0); A17.Name="A17";
			var A18 = IF(FML("Aroon(54)[UP]") - FML("Aroon(54)[DOWN]") >= 0, 1, 0); A18.Name="A18";
			var A19 = IF(FML("Aroon(57)[UP]") - FML("Aroon(57)[DOWN]") >= 0, 1, 0); A19.Name="A19";
			var A20 = IF(FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0, 1, 0); A20.Name = "A20";
			// Counts how many of the twenty flags are 1 and scales the count by 5, so Total runs
			// from 0 to 100. Example: 13 flags at 1 give 13 * 5 = 65. Total is not drawn directly.
			// It drives BSL and the bottom row.
			var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Gives +1 when Total rose from the previous bar, -1 when it fell, and 0 when it is
			// unchanged. Example: 60 then 65 gives 1, and 65 then 65 gives 0.
			var BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)); BSL.Name="BSL";
			// These three constants fix the grid. Changing highest, lowest or width moves every
			// row at once, because each band is derived from them.
			var width = (FormulaData) 21; width.Name="width";
			var lowest = (FormulaData) 0; lowest.Name="lowest";
			var highest = (FormulaData) 42; highest.Name="highest";
			// (42 - 0) / 21 = 2, so every row is 2 units tall.
			var BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
			// Band k equals 42 - 2k. So band1 = 40, band2 = 38, band20 = 2, band21 = 0, and band22
			// = -2. Bands 1 to 21 serve the twenty flag rows and the bottom row's top edge, and
			// band22 is the bottom row's lower edge.
			var band1 = highest-BandWidth*1; band1.Name="band1";
			var band2 = highest-BandWidth*2; band2.Name="band2";
			var band3 = highest-BandWidth*3; band3.Name="band3";
			var band4 = highest-BandWidth*4; band4.Name="band4";
			var band5 = highest-BandWidth*5; band5.Name="band5";
			var band6 = highest-BandWidth*6; band6.Name="band6";
			var band7 = highest-BandWidth*7; band7.Name="band7";
			var band8 = highest-BandWidth*8; band8.Name="band8";
			var band9 = highest-BandWidth*9; band9.Name="band9";
			var band10 = highest-BandWidth*10; band10.Name="band10";
			var band11 = highest-BandWidth*11; band11.Name="band11";
			var band12 = highest-BandWidth*12; band12.Name="band12";
			var band13 = highest-BandWidth*13; band13.Name="band13";
			var band14 = highest-BandWidth*14; band14.Name="band14";
			var band15 = highest-BandWidth*15; band15.Name="band15";
			var band16 = highest-BandWidth*16; band16.Name="band16";
			var band17 = highest-BandWidth*17; band17.Name="band17";
			var band18 = highest-BandWidth*18; band18.Name="band18";
			var band19 = highest-BandWidth*19; band19.Name="band19";
			var band20 = highest-BandWidth*20; band20.Name="band20";
			var band21 = highest-BandWidth*21; band21.Name="band21";
			var band22 = highest-BandWidth*22; band22.Name="band22";
			// Row for A20, from band1 to band2 (40 to 38). Both tracks always cover the same two
			// levels. The flag only decides which track holds the upper level: track1 is on top
			// when the flag is 1, and track2 is on top when it is 0.
			var track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			// The two fills share the same pair of tracks and have opposite conditions. Because
			// A20 is only ever 0 or 1, exactly one of them applies on each bar: the Blue brush
			// when the flag is up, the Red brush when it is down.
			var AumBlue_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AumBlue_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AumRed_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AumRed_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Each following row shifts one band lower and uses the next shorter lookback. A19
			// uses band2 and band3 (38 to 36), and A18 uses band3 and band4.
			var track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name="track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
			var track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name="track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
			var AumBlue_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); AumBlue_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AumRed_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19); AumRed_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name="track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
			var track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name="track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
			var AumBlue_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); AumBlue_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AumRed_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18); AumRed_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name="track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
			var track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name="track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
			var AumBlue_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); AumBlue_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AumRed_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17); AumRed_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name="track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
			var track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name="track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
			var AumBlue_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); AumBlue_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AumRed_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16); AumRed_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			var AumBlue_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AumBlue_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AumRed_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AumRed_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name="track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
			var track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name="track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
			var AumBlue_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); AumBlue_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AumRed_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14); AumRed_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name="track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
			var track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name="track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
			var AumBlue_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); AumBlue_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AumRed_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); AumRed_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name="track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
			var track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name="track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
			var AumBlue_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); AumBlue_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AumRed_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12); AumRed_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name="track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
			var track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name="track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
			var AumBlue_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); AumBlue_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AumRed_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11); AumRed_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
			// From A10 down, the rows keep the same layout and conditions but switch to the
			// SkyBlue and Pink brushes. This sets the ten shorter lookbacks apart from the ten
			// longer ones above.
			var track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			var SkyBlue_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); SkyBlue_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AumPink_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AumPink_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name="track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
			var track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name="track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
			var SkyBlue_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); SkyBlue_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AumPink_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9); AumPink_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name="track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
			var track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name="track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
			var SkyBlue_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); SkyBlue_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AumPink_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); AumPink_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name="track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
			var track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name="track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
			var SkyBlue_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); SkyBlue_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AumPink_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7); AumPink_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name="track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
			var track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name="track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
			var SkyBlue_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); SkyBlue_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AumPink_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6); AumPink_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			var SkyBlue_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); SkyBlue_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AumPink_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AumPink_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name="track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
			var track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name="track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
			var SkyBlue_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); SkyBlue_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AumPink_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4); AumPink_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name="track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
			var track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name="track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
			var SkyBlue_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); SkyBlue_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AumPink_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); AumPink_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name="track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
			var track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name="track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
			var SkyBlue_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); SkyBlue_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AumPink_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2); AumPink_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The lowest flag row, for the 3-period Aroon, sits between band20 and band21 (2 to
			// 0).
			var track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name="track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
			var track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name="track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
			var SkyBlue_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); SkyBlue_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AumPink_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1); AumPink_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom row sits between band21 and band22 (0 to -2). Its track order follows
			// Total against the previous bar. Here an unchanged Total counts as a rise, while BSL
			// gives 0 for that case.
			var track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name="track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
			var track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name="track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
			// The first condition marks a bar where BSL has just become 1 after not being 1 on the
			// previous bar. The second marks a bar where it has just become -1. The value
			// BARSSINCEWITHRESET builds from these two events is used directly as the fill
			// condition for the green-brushed region.
			var Dd_AR1 = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0); Dd_AR1.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Mirrors the call above with the two events swapped: here the fall sets the start and
			// the rise sets the reset. This fill uses the same tracks with the dark red brush.
			var Uu_AR1 = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0); Uu_AR1.SetAttrs("ExtendLR,Brush#FF800000");

			// Hides the value labels of all 42 track lines, two per row for 21 rows. The fills get
			// no such call here. A new row needs its own pair of calls.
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

			 // Only series listed in this array are returned. The layout is four per row, top row
			 // first, for 84 entries in all. A, Total, BSL and the bands are left out; they exist
			 // only to feed the series listed here. Adding or removing a row means editing this
			 // list, the band constants and the SETTEXTVISIBLE calls together.
			 return new FormulaPackage(new FormulaData[] {
			track1_AR20, track2_AR20, AumBlue_AR20, AumRed_AR20,
			track1_AR19, track2_AR19, AumBlue_AR19, AumRed_AR19,
			track1_AR18, track2_AR18, AumBlue_AR18, AumRed_AR18,
			track1_AR17, track2_AR17, AumBlue_AR17, AumRed_AR17,
			track1_AR16, track2_AR16, AumBlue_AR16, AumRed_AR16,
			track1_AR15, track2_AR15, AumBlue_AR15, AumRed_AR15,
			track1_AR14, track2_AR14, AumBlue_AR14, AumRed_AR14,
			track1_AR13, track2_AR13, AumBlue_AR13, AumRed_AR13,
			track1_AR12, track2_AR12, AumBlue_AR12, AumRed_AR12,
			track1_AR11, track2_AR11, AumBlue_AR11, AumRed_AR11,
			track1_AR10, track2_AR10, SkyBlue_AR10, AumPink_AR10,
			track1_AR9, track2_AR9, SkyBlue_AR9, AumPink_AR9,
			track1_AR8, track2_AR8, SkyBlue_AR8, AumPink_AR8,
			track1_AR7, track2_AR7, SkyBlue_AR7, AumPink_AR7,
			track1_AR6, track2_AR6, SkyBlue_AR6, AumPink_AR6,
			track1_AR5, track2_AR5, SkyBlue_AR5, AumPink_AR5,
			track1_AR4, track2_AR4, SkyBlue_AR4, AumPink_AR4,
			track1_AR3, track2_AR3, SkyBlue_AR3, AumPink_AR3,
			track1_AR2, track2_AR2, SkyBlue_AR2, AumPink_AR2,
			track1_AR1, track2_AR1, SkyBlue_AR1, AumPink_AR1,
			track1_AR0, track2_AR0, Dd_AR1, Uu_AR1
			}, "");

		}
		/// <summary>
		/// The display name is the fixed string "Bands", and the description is left empty.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
