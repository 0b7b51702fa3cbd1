/*
 * Draws a stack of coloured strips that shows, bar by bar, whether each of twenty exponential
 * moving averages of the close is not falling. Run computes each average's two-bar ROR and turns
 * it into a 0/1 flag. Flag k is mapped to a fixed strip two units high on a vertical scale, with
 * the period-80 average at the top and the period-4 average near the bottom. Each strip is drawn
 * as two track lines plus two region fills with opposite conditions, so every bar of a strip gets
 * one of two colours. A bottom strip instead compares the count of raised flags with its value on
 * the previous bar. Everything is built in one pass inside Run, which returns 84 series as one
 * package; LongName and Description supply fixed display text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the formula under the HK category; the class has no fields, and its Run override does
	/// all the work.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_MINOZO_Slope_4_Thru_80_Bands : FormulaBase
	{
		/// <summary>
		/// Nothing to set up: every series is created fresh inside Run, so no state carries over
		/// from one call to the next.
		/// </summary>
		public HK_Oracle_Bands_20_MINOZO_Slope_4_Thru_80_Bands()
		{
		}

		/// <summary>
		/// Called with the provider for the bars to draw. Every FormulaData below is a whole series
		/// over those bars, so comparisons, arithmetic and IF work bar by bar rather than on a
		/// single number.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before anything else, so that C and the base-class helpers used below work
			// on this provider's bars.
			base.DataProvider = DP;
			// Row k (k = 1 to 20) takes an EMA of the close with period 4·k, so the periods run 4,
			// 8, 12 … 80, and then takes its ROR over 2 bars. Row 1 is the fastest average and row
			// 20 the slowest. The Name assignments only label the series.
			FormulaData slope1; var ema1 = EMA(C, 4); ema1.Name = "EMA1"; slope1 = ROR(ema1, 2); slope1.Name = "SLOPE1";
			FormulaData slope2; var ema2 = EMA(C, 8); ema2.Name = "EMA2"; slope2 = ROR(ema2, 2); slope2.Name = "SLOPE2";
			FormulaData slope3; var ema3 = EMA(C, 12); ema3.Name = "EMA3"; slope3 = ROR(ema3, 2); slope3.Name = "SLOPE3";
			FormulaData slope4; var ema4 = EMA(C, 16); ema4.Name = "EMA4"; slope4 = ROR(ema4, 2); slope4.Name = "SLOPE4";
			FormulaData slope5; var ema5 = EMA(C, 20); ema5.Name = "EMA5"; slope5 = ROR(ema5, 2); slope5.Name = "SLOPE5";
			FormulaData slope6; var ema6 = EMA(C, 24); ema6.Name = "EMA6"; slope6 = ROR(ema6, 2); slope6.Name = "SLOPE6";
			FormulaData slope7; var ema7 = EMA(C, 28); ema7.Name = "EMA7"; slope7 = ROR(ema7, 2); slope7.Name = "SLOPE7";
			FormulaData slope8; var ema8 = EMA(C, 32); ema8.Name = "EMA8"; slope8 = ROR(ema8, 2); slope8.Name = "SLOPE8";
			FormulaData slope9; var ema9 = EMA(C, 36); ema9.Name = "EMA9"; slope9 = ROR(ema9, 2); slope9.Name = "SLOPE9";
			FormulaData slope10; var ema10 = EMA(C, 40); ema10.Name = "EMA10"; slope10 = ROR(ema10, 2); slope10.Name = "SLOPE10";
			FormulaData slope11; var ema11 = EMA(C, 44); ema11.Name = "EMA11"; slope11 = ROR(ema11, 2); slope11.Name = "SLOPE11";
			FormulaData slope12; var ema12 = EMA(C, 48); ema12.Name = "EMA12"; slope12 = ROR(ema12, 2); slope12.Name = "SLOPE12";
			FormulaData slope13; var ema13 = EMA(C, 52); ema13.Name = "EMA13"; slope13 = ROR(ema13, 2); slope13.Name = "SLOPE13";
			FormulaData slope14; var ema14 = EMA(C, 56); ema14.Name = "EMA14"; slope14 = ROR(ema14, 2); slope14.Name = "SLOPE14";
			FormulaData slope15; var ema15 = EMA(C, 60); ema15.Name = "EMA15"; slope15 = ROR(ema15, 2); slope15.Name = "SLOPE15";
			FormulaData slope16; var ema16 = EMA(C, 64); ema16.Name = "EMA16"; slope16 = ROR(ema16, 2); slope16.Name = "SLOPE16";
			FormulaData slope17; var ema17 = EMA(C, 68); ema17.Name = "EMA17"; slope17 = ROR(ema17, 2); slope17.Name = "SLOPE17";
			FormulaData slope18; var ema18 = EMA(C, 72); ema18.Name = "EMA18"; slope18 = ROR(ema18, 2); slope18.Name = "SLOPE18";
			FormulaData slope19; var ema19 = EMA(C, 76); ema19.Name = "EMA19"; slope19 = ROR(ema19, 2); slope19.Name = "SLOPE19";
			// Period 80 is the longest average; its flag a20 drives the top strip of the stack.
			FormulaData slope20; var ema20 = EMA(C, 80); ema20.Name = "EMA20"; slope20 = ROR(ema20, 2); slope20.Name = "SLOPE20";
			// Flag a_k is 1 when slope k is zero or positive and 0 otherwise, so a flat average
			// counts as up. The strips read the slopes only through these flags, which hold no
			// value other than 0 or 1.
			FormulaData a1; a1 = IF(slope1 >= 0, 1, 0); a1.Name = "A1";
			FormulaData a2; a2 = IF(slope2 >= 0, 1, 0); a2.Name = "A2";
			FormulaData a3; a3 = IF(slope3 >= 0, 1, 0); a3.Name = "A3";
			FormulaData a4; a4 = IF(slope4 >= 0, 1, 0); a4.Name = "A4";
			FormulaData a5; a5 = IF(slope5 >= 0, 1, 0); a5.Name = "A5";
			FormulaData a6; a6 = IF(slope6 >= 0, 1, 0); a6.Name = "A6";
			FormulaData a7; a7 = IF(slope7 >= 0, 1, 0); a7.Name = "A7";
			FormulaData a8; a8 = IF(slope8 >= 0, 1, 0); a8.Name = "A8";
			FormulaData a9; a9 = IF(slope9 >= 0, 1, 0); a9.Name = "A9";
			FormulaData a10; a10 = IF(slope10 >= 0, 1, 0); a10.Name = "A10";
			FormulaData a11; a11 = IF(slope11 >= 0, 1, 0); a11.Name = "A11";
			FormulaData a12; a12 = IF(slope12 >= 0, 1, 0); a12.Name = "A12";
			FormulaData a13; a13 = IF(slope13 >= 0, 1, 0); a13.Name = "A13";
			FormulaData a14; a14 = IF(slope14 >= 0, 1, 0); a14.Name = "A14";
			FormulaData a15; a15 = IF(slope15 >= 0, 1, 0); a15.Name = "A15";
			FormulaData a16; a16 = IF(slope16 >= 0, 1, 0); a16.Name = "A16";
			FormulaData a17; a17 = IF(slope17 >= 0, 1, 0); a17.Name = "A17";
			FormulaData a18; a18 = IF(slope18 >= 0, 1, 0); a18.Name = "A18";
			FormulaData a19; a19 = IF(slope19 >= 0, 1, 0); a19.Name = "A19";
			FormulaData a20; a20 = IF(slope20 >= 0, 1, 0); a20.Name = "A20";
			// Total counts the flags that are 1 on each bar. It runs from 0, when all twenty
			// slopes are negative, to 20, when none are; for example 13 non-negative slopes and 7
			// negative ones give 13. Only its change from the previous bar is drawn, through the
			// bottom strip.
			FormulaData Total; Total = a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA; TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
			// width, lowest and highest are constant series that fix the layout: the range 0 to 42
			// is cut into 21 equal steps.
			FormulaData width; width = 21; width.Name = "width";
			FormulaData lowest; lowest = 0; lowest.Name = "lowest";
			FormulaData highest; highest = 42; highest.Name = "highest";
			// BandWidth = (42 − 0) / 21 = 2, which is the height of every strip.
			FormulaData BandWidth; BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// Each band steps down by BandWidth from the one above, so band k = 42 − 2k: band1 =
			// 40, band10 = 22, band20 = 2, band21 = 0 and band22 = −2. Changing width, lowest or
			// highest moves every strip at once, but there are always 22 bands whatever the step.
			FormulaData band1; band1 = highest - BandWidth; band1.Name = "band1";
			FormulaData band2; band2 = band1 - BandWidth; band2.Name = "band2";
			FormulaData band3; band3 = band2 - BandWidth; band3.Name = "band3";
			FormulaData band4; band4 = band3 - BandWidth; band4.Name = "band4";
			FormulaData band5; band5 = band4 - BandWidth; band5.Name = "band5";
			FormulaData band6; band6 = band5 - BandWidth; band6.Name = "band6";
			FormulaData band7; band7 = band6 - BandWidth; band7.Name = "band7";
			FormulaData band8; band8 = band7 - BandWidth; band8.Name = "band8";
			FormulaData band9; band9 = band8 - BandWidth; band9.Name = "band9";
			FormulaData band10; band10 = band9 - BandWidth; band10.Name = "band10";
			FormulaData band11; band11 = band10 - BandWidth; band11.Name = "band11";
			FormulaData band12; band12 = band11 - BandWidth; band12.Name = "band12";
			FormulaData band13; band13 = band12 - BandWidth; band13.Name = "band13";
			FormulaData band14; band14 = band13 - BandWidth; band14.Name = "band14";
			FormulaData band15; band15 = band14 - BandWidth; band15.Name = "band15";
			FormulaData band16; band16 = band15 - BandWidth; band16.Name = "band16";
			FormulaData band17; band17 = band16 - BandWidth; band17.Name = "band17";
			FormulaData band18; band18 = band17 - BandWidth; band18.Name = "band18";
			FormulaData band19; band19 = band18 - BandWidth; band19.Name = "band19";
			FormulaData band20; band20 = band19 - BandWidth; band20.Name = "band20";
			// band22 = −2 lies below lowest. It gives the bottom Total strip its lower edge, so
			// the stack spans −2 to 40, and the level 42 itself is never drawn.
			FormulaData band21; band21 = band20 - BandWidth; band21.Name = "band21";
			FormulaData band22; band22 = band21 - BandWidth; band22.Name = "band22";
			// Strip k lies between band(21 − k) and band(22 − k); for a20 that is 40 and 38, the
			// top of the stack. When a20 is 1, track1 holds the upper level and track2 the lower;
			// when it is 0 they swap. The pair covers the same two levels on every bar, and only
			// which line is on top follows the flag.
			FormulaData track1_AR20; track1_AR20 = IF(a20 == 1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20; track2_AR20 = IF(a20 == 1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			// The brush strings are ARGB hex. This fill covers the strip where a20 is 1, using
			// #FF0000FF (opaque blue).
			FormulaData fillUp_AR20; fillUp_AR20 = base.FILLRGN(a20 == 1, track1_AR20, track2_AR20); fillUp_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			// Tests a20 == 0 rather than a20 != 1. The two conditions agree only because the IF
			// that builds a20 yields just 0 or 1, so on each bar exactly one of the two fills
			// applies; here the brush is #FFFF0000 (opaque red).
			FormulaData fillDown_AR20; fillDown_AR20 = base.FILLRGN(a20 == 0, track1_AR20, track2_AR20); fillDown_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Strips 19 down to 11 repeat the same pattern one band lower each time: a19 uses
			// band2 and band3 (38 and 36), and a11 uses band10 and band11 (22 and 20).
			FormulaData track1_AR19; track1_AR19 = IF(a19 == 1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19; track2_AR19 = IF(a19 == 1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR19; fillUp_AR19 = base.FILLRGN(a19 == 1, track1_AR19, track2_AR19); fillUp_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillDown_AR19; fillDown_AR19 = base.FILLRGN(a19 == 0, track1_AR19, track2_AR19); fillDown_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18; track1_AR18 = IF(a18 == 1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18; track2_AR18 = IF(a18 == 1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR18; fillUp_AR18 = base.FILLRGN(a18 == 1, track1_AR18, track2_AR18); fillUp_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillDown_AR18; fillDown_AR18 = base.FILLRGN(a18 == 0, track1_AR18, track2_AR18); fillDown_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17; track1_AR17 = IF(a17 == 1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17; track2_AR17 = IF(a17 == 1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR17; fillUp_AR17 = base.FILLRGN(a17 == 1, track1_AR17, track2_AR17); fillUp_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillDown_AR17; fillDown_AR17 = base.FILLRGN(a17 == 0, track1_AR17, track2_AR17); fillDown_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16; track1_AR16 = IF(a16 == 1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16; track2_AR16 = IF(a16 == 1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR16; fillUp_AR16 = base.FILLRGN(a16 == 1, track1_AR16, track2_AR16); fillUp_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillDown_AR16; fillDown_AR16 = base.FILLRGN(a16 == 0, track1_AR16, track2_AR16); fillDown_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15; track1_AR15 = IF(a15 == 1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15; track2_AR15 = IF(a15 == 1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR15; fillUp_AR15 = base.FILLRGN(a15 == 1, track1_AR15, track2_AR15); fillUp_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillDown_AR15; fillDown_AR15 = base.FILLRGN(a15 == 0, track1_AR15, track2_AR15); fillDown_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14; track1_AR14 = IF(a14 == 1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14; track2_AR14 = IF(a14 == 1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR14; fillUp_AR14 = base.FILLRGN(a14 == 1, track1_AR14, track2_AR14); fillUp_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillDown_AR14; fillDown_AR14 = base.FILLRGN(a14 == 0, track1_AR14, track2_AR14); fillDown_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13; track1_AR13 = IF(a13 == 1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13; track2_AR13 = IF(a13 == 1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR13; fillUp_AR13 = base.FILLRGN(a13 == 1, track1_AR13, track2_AR13); fillUp_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillDown_AR13; fillDown_AR13 = base.FILLRGN(a13 == 0, track1_AR13, track2_AR13); fillDown_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12; track1_AR12 = IF(a12 == 1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12; track2_AR12 = IF(a12 == 1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR12; fillUp_AR12 = base.FILLRGN(a12 == 1, track1_AR12, track2_AR12); fillUp_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillDown_AR12; fillDown_AR12 = base.FILLRGN(a12 == 0, track1_AR12, track2_AR12); fillDown_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11; track1_AR11 = IF(a11 == 1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11; track2_AR11 = IF(a11 == 1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR11; fillUp_AR11 = base.FILLRGN(a11 == 1, track1_AR11, track2_AR11); fillUp_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData fillDown_AR11; fillDown_AR11 = base.FILLRGN(a11 == 0, track1_AR11, track2_AR11); fillDown_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10; track1_AR10 = IF(a10 == 1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10; track2_AR10 = IF(a10 == 1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			// From strip 10 downward, the up and down brushes change to #FF00FFFF (cyan) and
			// #FFFF00FF (magenta). This sets the ten faster averages apart from the ten slower
			// ones, while the track logic stays the same; strip 10 itself spans band11 and band12
			// (20 and 18).
			FormulaData fillUp_AR10; fillUp_AR10 = base.FILLRGN(a10 == 1, track1_AR10, track2_AR10); fillUp_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillDown_AR10; fillDown_AR10 = base.FILLRGN(a10 == 0, track1_AR10, track2_AR10); fillDown_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9; track1_AR9 = IF(a9 == 1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9; track2_AR9 = IF(a9 == 1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR9; fillUp_AR9 = base.FILLRGN(a9 == 1, track1_AR9, track2_AR9); fillUp_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillDown_AR9; fillDown_AR9 = base.FILLRGN(a9 == 0, track1_AR9, track2_AR9); fillDown_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8; track1_AR8 = IF(a8 == 1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8; track2_AR8 = IF(a8 == 1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR8; fillUp_AR8 = base.FILLRGN(a8 == 1, track1_AR8, track2_AR8); fillUp_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillDown_AR8; fillDown_AR8 = base.FILLRGN(a8 == 0, track1_AR8, track2_AR8); fillDown_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7; track1_AR7 = IF(a7 == 1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7; track2_AR7 = IF(a7 == 1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR7; fillUp_AR7 = base.FILLRGN(a7 == 1, track1_AR7, track2_AR7); fillUp_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillDown_AR7; fillDown_AR7 = base.FILLRGN(a7 == 0, track1_AR7, track2_AR7); fillDown_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6; track1_AR6 = IF(a6 == 1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6; track2_AR6 = IF(a6 == 1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR6; fillUp_AR6 = base.FILLRGN(a6 == 1, track1_AR6, track2_AR6); fillUp_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillDown_AR6; fillDown_AR6 = base.FILLRGN(a6 == 0, track1_AR6, track2_AR6); fillDown_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5; track1_AR5 = IF(a5 == 1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5; track2_AR5 = IF(a5 == 1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR5; fillUp_AR5 = base.FILLRGN(a5 == 1, track1_AR5, track2_AR5); fillUp_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillDown_AR5; fillDown_AR5 = base.FILLRGN(a5 == 0, track1_AR5, track2_AR5); fillDown_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4; track1_AR4 = IF(a4 == 1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4; track2_AR4 = IF(a4 == 1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR4; fillUp_AR4 = base.FILLRGN(a4 == 1, track1_AR4, track2_AR4); fillUp_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillDown_AR4; fillDown_AR4 = base.FILLRGN(a4 == 0, track1_AR4, track2_AR4); fillDown_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3; track1_AR3 = IF(a3 == 1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3; track2_AR3 = IF(a3 == 1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR3; fillUp_AR3 = base.FILLRGN(a3 == 1, track1_AR3, track2_AR3); fillUp_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillDown_AR3; fillDown_AR3 = base.FILLRGN(a3 == 0, track1_AR3, track2_AR3); fillDown_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2; track1_AR2 = IF(a2 == 1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2; track2_AR2 = IF(a2 == 1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR2; fillUp_AR2 = base.FILLRGN(a2 == 1, track1_AR2, track2_AR2); fillUp_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillDown_AR2; fillDown_AR2 = base.FILLRGN(a2 == 0, track1_AR2, track2_AR2); fillDown_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Strip 1 comes from the period-4 average and sits lowest among the slope strips,
			// between band20 = 2 and band21 = 0.
			FormulaData track1_AR1; track1_AR1 = IF(a1 == 1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1; track2_AR1 = IF(a1 == 1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR1; fillUp_AR1 = base.FILLRGN(a1 == 1, track1_AR1, track2_AR1); fillUp_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData fillDown_AR1; fillDown_AR1 = base.FILLRGN(a1 == 0, track1_AR1, track2_AR1); fillDown_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom strip, between band21 = 0 and band22 = −2, reads no single flag. It
			// compares Total with its own value one bar back through REF(Total, 1). A tie counts
			// as up: Total going from 12 to 12 or from 12 to 14 selects band21 for track1, while
			// 12 to 11 selects band22.
			FormulaData track1_AR0; track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0; track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
			// The up fill uses #FF00FF00 (green). The down fill, on the opposite condition Total <
			// REF(Total, 1), uses #FF800000 (dark red). This strip is therefore coloured by the
			// direction of the count, not by any one average.
			FormulaData fillUp_AR0; fillUp_AR0 = base.FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); fillUp_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData fillDown_AR0; fillDown_AR0 = base.FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0); fillDown_AR0.SetAttrs("ExtendLR,Brush#FF800000");
			// Turns text visibility off for each of the 42 track lines, two per strip across
			// strips 1 to 20 and strip 0. The lines and fills themselves stay in the output.
			base.SETTEXTVISIBLE(track1_AR1, false);
			base.SETTEXTVISIBLE(track2_AR1, false);
			base.SETTEXTVISIBLE(track1_AR2, false);
			base.SETTEXTVISIBLE(track2_AR2, false);
			base.SETTEXTVISIBLE(track1_AR3, false);
			base.SETTEXTVISIBLE(track2_AR3, false);
			base.SETTEXTVISIBLE(track1_AR4, false);
			base.SETTEXTVISIBLE(track2_AR4, false);
			base.SETTEXTVISIBLE(track1_AR5, false);
			base.SETTEXTVISIBLE(track2_AR5, false);
			base.SETTEXTVISIBLE(track1_AR6, false);
			base.SETTEXTVISIBLE(track2_AR6, false);
			base.SETTEXTVISIBLE(track1_AR7, false);
			base.SETTEXTVISIBLE(track2_AR7, false);
			base.SETTEXTVISIBLE(track1_AR8, false);
			base.SETTEXTVISIBLE(track2_AR8, false);
			base.SETTEXTVISIBLE(track1_AR9, false);
			base.SETTEXTVISIBLE(track2_AR9, false);
			base.SETTEXTVISIBLE(track1_AR10, false);
			base.SETTEXTVISIBLE(track2_AR10, false);
			base.SETTEXTVISIBLE(track1_AR11, false);
			base.SETTEXTVISIBLE(track2_AR11, false);
			base.SETTEXTVISIBLE(track1_AR12, false);
			base.SETTEXTVISIBLE(track2_AR12, false);
			base.SETTEXTVISIBLE(track1_AR13, false);
			base.SETTEXTVISIBLE(track2_AR13, false);
			base.SETTEXTVISIBLE(track1_AR14, false);
			base.SETTEXTVISIBLE(track2_AR14, false);
			base.SETTEXTVISIBLE(track1_AR15, false);
			base.SETTEXTVISIBLE(track2_AR15, false);
			base.SETTEXTVISIBLE(track1_AR16, false);
			base.SETTEXTVISIBLE(track2_AR16, false);
			base.SETTEXTVISIBLE(track1_AR17, false);
			base.SETTEXTVISIBLE(track2_AR17, false);
			base.SETTEXTVISIBLE(track1_AR18, false);
			base.SETTEXTVISIBLE(track2_AR18, false);
			base.SETTEXTVISIBLE(track1_AR19, false);
			base.SETTEXTVISIBLE(track2_AR19, false);
			base.SETTEXTVISIBLE(track1_AR20, false);
			base.SETTEXTVISIBLE(track2_AR20, false);
			base.SETTEXTVISIBLE(track1_AR0, false);
			base.SETTEXTVISIBLE(track2_AR0, false);
			// The package holds 84 series, four per strip in the order track1, track2, up fill,
			// down fill. They run from strip 20 at the top down to strip 0. The averages, slopes,
			// flags and bands reach the chart only through these series, and the second argument
			// is an empty string.
			return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, fillUp_AR20, fillDown_AR20, track1_AR19, track2_AR19, fillUp_AR19, fillDown_AR19, track1_AR18, track2_AR18, fillUp_AR18, fillDown_AR18, track1_AR17, track2_AR17, fillUp_AR17, fillDown_AR17, track1_AR16, track2_AR16, fillUp_AR16, fillDown_AR16, track1_AR15, track2_AR15, fillUp_AR15, fillDown_AR15, track1_AR14, track2_AR14, fillUp_AR14, fillDown_AR14, track1_AR13, track2_AR13, fillUp_AR13, fillDown_AR13, track1_AR12, track2_AR12, fillUp_AR12, fillDown_AR12, track1_AR11, track2_AR11, fillUp_AR11, fillDown_AR11, track1_AR10, track2_AR10, fillUp_AR10, fillDown_AR10, track1_AR9, track2_AR9, fillUp_AR9, fillDown_AR9, track1_AR8, track2_AR8, fillUp_AR8, fillDown_AR8, track1_AR7, track2_AR7, fillUp_AR7, fillDown_AR7, track1_AR6, track2_AR6, fillUp_AR6, fillDown_AR6, track1_AR5, track2_AR5, fillUp_AR5, fillDown_AR5, track1_AR4, track2_AR4, fillUp_AR4, fillDown_AR4, track1_AR3, track2_AR3, fillUp_AR3, fillDown_AR3, track1_AR2, track2_AR2, fillUp_AR2, fillDown_AR2, track1_AR1, track2_AR1, fillUp_AR1, fillDown_AR1, track1_AR0, track2_AR0, fillUp_AR0, fillDown_AR0 }, "");
		}

		/// <summary>
		/// Display name of the formula, a fixed string that does not depend on the data.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// Description text, returned as an empty string.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
