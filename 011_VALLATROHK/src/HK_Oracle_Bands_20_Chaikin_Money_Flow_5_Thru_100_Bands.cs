/*
 * Draws a stack of twenty-one horizontal filled strips in a chart panel: one per money flow
 * lookback from 5 to 100 bars, plus one for the bar-to-bar change in how many of those lookbacks
 * are non-negative. Run turns high, low, close and volume into a per-bar money flow volume. It
 * turns each lookback into a 0/1 flag by the sign of averaged flow over averaged volume, then sums
 * the flags. Fixed levels spaced 2 apart, from 40 down to -2, give each flag its own strip, filled
 * with one of two brushes chosen by the flag. Only the strip edges and fills are placed in the
 * returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
	/// <summary>
	/// Indicator formula listed under the HK category. It declares no fields of its own, so every
	/// value it draws is rebuilt inside Run from the data provider it is given.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Chaikin_Money_Flow_5_Thru_100_Bands : FormulaBase
	{
		/// <summary>
		/// Parameterless because the formula exposes no inputs. Every lookback period, band level
		/// and brush is fixed inside Run, so changing them means editing the code.
		/// </summary>
		public HK_Oracle_Bands_20_Chaikin_Money_Flow_5_Thru_100_Bands() : base() {}
		/// <summary>
		/// Builds all series in one pass in dependency order: per-bar flow (AD), volume averages,
		/// flags A1–A20, their sum, the fixed band levels, then a track pair and two fills per
		/// flag. The returned package lists the strips from the top of the stack down.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, ahead of every price and volume series used below.
			DataProvider = DP;
			// Bar range. It is zero on a bar whose high equals its low, and the next step guards
			// that case rather than dividing by it.
			var D = (HIGH - LOW);
			D.Name = "D";
			// Money flow volume: the close's position in the bar's range, scaled from -1 (close at
			// the low) to +1 (close at the high), times volume. Example: high 12, low 10, close
			// 11.5 gives (1.5 - 0.5) / 2 = 0.5, and with volume 1000 AD is 500. A flat bar
			// contributes 0.
			var AD = IF(D == 0, 0, (((CLOSE - LOW) - (HIGH - CLOSE)) / D) * VOL);
			AD.Name = "AD";
			// Volume averages MV1..MV20 use periods 5, 10, …, 100, so MVk averages 5·k bars. Each
			// must share its period with the matching MA(AD, …) in the flag step below.
			var MV1 = MA(VOL, 5);
			MV1.Name = "MV1";
			var MV2 = MA(VOL, 10);
			MV2.Name = "MV2";
			var MV3 = MA(VOL, 15);
			MV3.Name = "MV3";
			var MV4 = MA(VOL, 20);
			MV4.Name = "MV4";
			var MV5 = MA(VOL, 25);
			MV5.Name = "MV5";
			var MV6 = MA(VOL, 30);
			MV6.Name = "MV6";
			var MV7 = MA(VOL, 35);
			MV7.Name = "MV7";
			var MV8 = MA(VOL, 40);
			MV8.Name = "MV8";
			var MV9 = MA(VOL, 45);
			MV9.Name = "MV9";
			var MV10 = MA(VOL, 50);
			MV10.Name = "MV10";
			var MV11 = MA(VOL, 55);
			MV11.Name = "MV11";
			var MV12 = MA(VOL, 60);
			MV12.Name = "MV12";
			var MV13 = MA(VOL, 65);
			MV13.Name = "MV13";
			var MV14 = MA(VOL, 70);
			MV14.Name = "MV14";
			var MV15 = MA(VOL, 75);
			MV15.Name = "MV15";
			var MV16 = MA(VOL, 80);
			MV16.Name = "MV16";
			var MV17 = MA(VOL, 85);
			MV17.Name = "MV17";
			var MV18 = MA(VOL, 90);
			MV18.Name = "MV18";
			var MV19 = MA(VOL, 95);
			MV19.Name = "MV19";
			var MV20 = MA(VOL, 100);
			MV20.Name = "MV20";
			// Flag Ak is 1 when MA(AD, 5k) / MVk is non-negative, else 0. Both averages divide by
			// the same bar count, so the ratio equals summed AD over summed volume for those bars.
			// Example: AD sums to -300 against volume 6000 over 5 bars, so the ratio is -0.05 and
			// A1 is 0. When the volume average is zero, the ratio is forced to 0, which counts as
			// non-negative and yields 1.
			var A1 = IF((IF(MV1 == 0, 0, MA(AD, 5) / MV1) >= 0), 1, 0);
			A1.Name = "A1";
			var A2 = IF((IF(MV2 == 0, 0, MA(AD, 10) / MV2) >= 0), 1, 0);
			A2.Name = "A2";
			var A3 = IF((IF(MV3 == 0, 0, MA(AD, 15) / MV3) >= 0), 1, 0);
			A3.Name = "A3";
			var A4 = IF((IF(MV4 == 0, 0, MA(AD, 20) / MV4) >= 0), 1, 0);
			A4.Name = "A4";
			var A5 = IF((IF(MV5 == 0, 0, MA(AD, 25) / MV5) >= 0), 1, 0);
			A5.Name = "A5";
			var A6 = IF((IF(MV6 == 0, 0, MA(AD, 30) / MV6) >= 0), 1, 0);
			A6.Name = "A6";
			var A7 = IF((IF(MV7 == 0, 0, MA(AD, 35) / MV7) >= 0), 1, 0);
			A7.Name = "A7";
			var A8 = IF((IF(MV8 == 0, 0, MA(AD, 40) / MV8) >= 0), 1, 0);
			A8.Name = "A8";
			var A9 = IF((IF(MV9 == 0, 0, MA(AD, 45) / MV9) >= 0), 1, 0);
			A9.Name = "A9";
			var A10 = IF((IF(MV10 == 0, 0, MA(AD, 50) / MV10) >= 0), 1, 0);
			A10.Name = "A10";
			var A11 = IF((IF(MV11 == 0, 0, MA(AD, 55) / MV11) >= 0), 1, 0);
			A11.Name = "A11";
			var A12 = IF((IF(MV12 == 0, 0, MA(AD, 60) / MV12) >= 0), 1, 0);
			A12.Name = "A12";
			var A13 = IF((IF(MV13 == 0, 0, MA(AD, 65) / MV13) >= 0), 1, 0);
			A13.Name = "A13";
			var A14 = IF((IF(MV14 == 0, 0, MA(AD, 70) / MV14) >= 0), 1, 0);
			A14.Name = "A14";
			var A15 = IF((IF(MV15 == 0, 0, MA(AD, 75) / MV15) >= 0), 1, 0);
			A15.Name = "A15";
			var A16 = IF((IF(MV16 == 0, 0, MA(AD, 80) / MV16) >= 0), 1, 0);
			A16.Name = "A16";
			var A17 = IF((IF(MV17 == 0, 0, MA(AD, 85) / MV17) >= 0), 1, 0);
			A17.Name = "A17";
			var A18 = IF((IF(MV18 == 0, 0, MA(AD, 90) / MV18) >= 0), 1, 0);
			A18.Name = "A18";
			var A19 = IF((IF(MV19 == 0, 0, MA(AD, 95) / MV19) >= 0), 1, 0);
			A19.Name = "A19";
			var A20 = IF((IF(MV20 == 0, 0, MA(AD, 100) / MV20) >= 0), 1, 0);
			A20.Name = "A20";
			// Count of non-negative lookbacks on this bar, always an integer from 0 to 20.
			// Example: if only A1, A2 and A3 are 1, Total is 3. The bottom strip compares this
			// value with the previous bar's.
			var Total = (((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20);
			Total.Name = "Total";
			// Styling applies to this series only where it is drawn; the bands below depend on
			// Total only through its bar-to-bar comparison.
			Total.SetAttrs("Width3,ColorBlack");
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Fixed layout constants: a span from 0 to 42 split into 21 equal steps, one per
			// strip.
			var width = (FormulaData)21;
			width.Name = "width";
			var lowest = (FormulaData)0;
			lowest.Name = "lowest";
			var highest = (FormulaData)42;
			highest.Name = "highest";
			// (42 - 0) / 21 = 2, the height of every strip.
			var BandWidth = ((highest - lowest) / width);
			BandWidth.Name = "BandWidth";
			// Each level is 2 below the previous one, so bandk = 42 - 2·k. That gives band1 = 40,
			// band20 = 2, band21 = 0 and band22 = -2. These 22 levels bound the 21 strips, and
			// reordering or dropping one shifts every strip under it.
			var band1 = (highest - BandWidth);
			band1.Name = "band1";
			var band2 = (band1 - BandWidth);
			band2.Name = "band2";
			var band3 = (band2 - BandWidth);
			band3.Name = "band3";
			var band4 = (band3 - BandWidth);
			band4.Name = "band4";
			var band5 = (band4 - BandWidth);
			band5.Name = "band5";
			var band6 = (band5 - BandWidth);
			band6.Name = "band6";
			var band7 = (band6 - BandWidth);
			band7.Name = "band7";
			var band8 = (band7 - BandWidth);
			band8.Name = "band8";
			var band9 = (band8 - BandWidth);
			band9.Name = "band9";
			var band10 = (band9 - BandWidth);
			band10.Name = "band10";
			var band11 = (band10 - BandWidth);
			band11.Name = "band11";
			var band12 = (band11 - BandWidth);
			band12.Name = "band12";
			var band13 = (band12 - BandWidth);
			band13.Name = "band13";
			var band14 = (band13 - BandWidth);
			band14.Name = "band14";
			var band15 = (band14 - BandWidth);
			band15.Name = "band15";
			var band16 = (band15 - BandWidth);
			band16.Name = "band16";
			var band17 = (band16 - BandWidth);
			band17.Name = "band17";
			var band18 = (band17 - BandWidth);
			band18.Name = "band18";
			var band19 = (band18 - BandWidth);
			band19.Name = "band19";
			var band20 = (band19 - BandWidth);
			band20.Name = "band20";
			var band21 = (band20 - BandWidth);
			band21.Name = "band21";
			var band22 = (band21 - BandWidth);
			band22.Name = "band22";
			// Flag Ak occupies the strip between band(21-k) and band(22-k), so the 100-bar
			// lookback sits on top at 38–40 and the 5-bar one sits at 0–2. When the flag is 1,
			// track1 takes the upper edge and track2 the lower; when it is 0, the two swap. Either
			// way the same two levels bound the strip.
			var track1_AR20 = IF((A20 == 1), band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF((A20 == 1), band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// The two fills use complementary conditions on the 0/1 flag, so on each bar exactly
			// one of them colors the strip. The first brush marks a non-negative lookback and the
			// second a negative one.
			var FILLRGN_AR20 = FILLRGN((A20 == 1), track1_AR20,track2_AR20);
			FILLRGN_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGNB_AR20 = FILLRGN((A20 == 0), track1_AR20,track2_AR20);
			FILLRGNB_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR19 = IF((A19 == 1), band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			var track2_AR19 = IF((A19 == 1), band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			// Same pattern one strip down, between 38 and 36, driven by the 95-bar flag.
			var FILLRGN_AR19 = FILLRGN((A19 == 1), track1_AR19,track2_AR19);
			FILLRGN_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGNB_AR19 = FILLRGN((A19 == 0), track1_AR19,track2_AR19);
			FILLRGNB_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR18 = IF((A18 == 1), band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			var track2_AR18 = IF((A18 == 1), band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR18 = FILLRGN((A18 == 1), track1_AR18,track2_AR18);
			FILLRGN_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGNB_AR18 = FILLRGN((A18 == 0), track1_AR18,track2_AR18);
			FILLRGNB_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR17 = IF((A17 == 1), band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			var track2_AR17 = IF((A17 == 1), band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR17 = FILLRGN((A17 == 1), track1_AR17,track2_AR17);
			FILLRGN_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGNB_AR17 = FILLRGN((A17 == 0), track1_AR17,track2_AR17);
			FILLRGNB_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR16 = IF((A16 == 1), band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			var track2_AR16 = IF((A16 == 1), band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR16 = FILLRGN((A16 == 1), track1_AR16,track2_AR16);
			FILLRGN_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGNB_AR16 = FILLRGN((A16 == 0), track1_AR16,track2_AR16);
			FILLRGNB_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR15 = IF((A15 == 1), band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF((A15 == 1), band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR15 = FILLRGN((A15 == 1), track1_AR15,track2_AR15);
			FILLRGN_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGNB_AR15 = FILLRGN((A15 == 0), track1_AR15,track2_AR15);
			FILLRGNB_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Lookback 70 bars, strip 28–26; the index pairing stays bandk and band(k+1) with k =
			// 21 minus the flag number.
			var track1_AR14 = IF((A14 == 1), band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			var track2_AR14 = IF((A14 == 1), band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR14 = FILLRGN((A14 == 1), track1_AR14,track2_AR14);
			FILLRGN_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGNB_AR14 = FILLRGN((A14 == 0), track1_AR14,track2_AR14);
			FILLRGNB_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR13 = IF((A13 == 1), band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			var track2_AR13 = IF((A13 == 1), band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR13 = FILLRGN((A13 == 1), track1_AR13,track2_AR13);
			FILLRGN_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGNB_AR13 = FILLRGN((A13 == 0), track1_AR13,track2_AR13);
			FILLRGNB_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR12 = IF((A12 == 1), band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			var track2_AR12 = IF((A12 == 1), band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR12 = FILLRGN((A12 == 1), track1_AR12,track2_AR12);
			FILLRGN_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGNB_AR12 = FILLRGN((A12 == 0), track1_AR12,track2_AR12);
			FILLRGNB_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR11 = IF((A11 == 1), band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			var track2_AR11 = IF((A11 == 1), band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR11 = FILLRGN((A11 == 1), track1_AR11,track2_AR11);
			FILLRGN_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FILLRGNB_AR11 = FILLRGN((A11 == 0), track1_AR11,track2_AR11);
			FILLRGNB_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR10 = IF((A10 == 1), band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF((A10 == 1), band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR10 = FILLRGN((A10 == 1), track1_AR10,track2_AR10);
			// From lookback 50 downward, a second brush pair is used. The stack therefore reads as
			// two colored groups: 55–100 bars on top (levels 20–40) and 5–50 bars below (levels
			// 0–20).
			FILLRGN_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGNB_AR10 = FILLRGN((A10 == 0), track1_AR10,track2_AR10);
			FILLRGNB_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR9 = IF((A9 == 1), band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			var track2_AR9 = IF((A9 == 1), band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR9 = FILLRGN((A9 == 1), track1_AR9,track2_AR9);
			FILLRGN_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGNB_AR9 = FILLRGN((A9 == 0), track1_AR9,track2_AR9);
			FILLRGNB_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR8 = IF((A8 == 1), band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			var track2_AR8 = IF((A8 == 1), band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR8 = FILLRGN((A8 == 1), track1_AR8,track2_AR8);
			FILLRGN_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGNB_AR8 = FILLRGN((A8 == 0), track1_AR8,track2_AR8);
			FILLRGNB_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR7 = IF((A7 == 1), band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			var track2_AR7 = IF((A7 == 1), band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR7 = FILLRGN((A7 == 1), track1_AR7,track2_AR7);
			FILLRGN_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGNB_AR7 = FILLRGN((A7 == 0), track1_AR7,track2_AR7);
			FILLRGNB_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR6 = IF((A6 == 1), band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			var track2_AR6 = IF((A6 == 1), band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR6 = FILLRGN((A6 == 1), track1_AR6,track2_AR6);
			FILLRGN_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGNB_AR6 = FILLRGN((A6 == 0), track1_AR6,track2_AR6);
			FILLRGNB_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Lookback 25 bars, strip 10–8.
			var track1_AR5 = IF((A5 == 1), band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF((A5 == 1), band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR5 = FILLRGN((A5 == 1), track1_AR5,track2_AR5);
			FILLRGN_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGNB_AR5 = FILLRGN((A5 == 0), track1_AR5,track2_AR5);
			FILLRGNB_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR4 = IF((A4 == 1), band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			var track2_AR4 = IF((A4 == 1), band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR4 = FILLRGN((A4 == 1), track1_AR4,track2_AR4);
			FILLRGN_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGNB_AR4 = FILLRGN((A4 == 0), track1_AR4,track2_AR4);
			FILLRGNB_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR3 = IF((A3 == 1), band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			var track2_AR3 = IF((A3 == 1), band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR3 = FILLRGN((A3 == 1), track1_AR3,track2_AR3);
			FILLRGN_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGNB_AR3 = FILLRGN((A3 == 0), track1_AR3,track2_AR3);
			FILLRGNB_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR2 = IF((A2 == 1), band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			var track2_AR2 = IF((A2 == 1), band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR2 = FILLRGN((A2 == 1), track1_AR2,track2_AR2);
			FILLRGN_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGNB_AR2 = FILLRGN((A2 == 0), track1_AR2,track2_AR2);
			FILLRGNB_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Shortest lookback, 5 bars, fills the lowest flag strip between levels 2 and 0,
			// directly above the Total strip.
			var track1_AR1 = IF((A1 == 1), band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			var track2_AR1 = IF((A1 == 1), band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			var FILLRGN_AR1 = FILLRGN((A1 == 1), track1_AR1,track2_AR1);
			FILLRGN_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FILLRGNB_AR1 = FILLRGN((A1 == 0), track1_AR1,track2_AR1);
			FILLRGNB_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Extra strip from 0 down to -2 driven by the flag count itself rather than by a flag.
			// It takes the "up" state when Total is at least the previous bar's value, so an
			// unchanged count (for example 12 then 12) counts as up.
			var track1_AR0 = IF((Total >= REF(Total, 1)), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			var track2_AR0 = IF((Total >= REF(Total, 1)), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// Its two fills again use complementary conditions (>= and <) with a third brush pair,
			// so each bar gets one of the two colors whenever both bars' Total values can be
			// compared.
			var FILLRGN_AR0 = FILLRGN((Total >= REF(Total, 1)), track1_AR0,track2_AR0);
			FILLRGN_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			var FILLRGNB_AR0 = FILLRGN((Total < REF(Total, 1)), track1_AR0,track2_AR0);
			FILLRGNB_AR0.SetAttrs("ExtendLR,Brush#FF800000");
			// Hides the value text for all 42 edge series (two per strip, 21 strips). Any strip
			// added later needs its own pair of calls here, or its numbers will appear.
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
			// Returns 84 series, four per strip (track1, track2, fill where the condition holds,
			// fill where it fails), ordered from the 100-bar strip at the top down to the Total
			// strip. The flags, averages and band levels are used only to build these and are not
			// returned themselves.
			return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,FILLRGN_AR20,FILLRGNB_AR20,track1_AR19,track2_AR19,FILLRGN_AR19,FILLRGNB_AR19,track1_AR18,track2_AR18,FILLRGN_AR18,FILLRGNB_AR18,track1_AR17,track2_AR17,FILLRGN_AR17,FILLRGNB_AR17,track1_AR16,track2_AR16,FILLRGN_AR16,FILLRGNB_AR16,track1_AR15,track2_AR15,FILLRGN_AR15,FILLRGNB_AR15,track1_AR14,track2_AR14,FILLRGN_AR14,FILLRGNB_AR14,track1_AR13,track2_AR13,FILLRGN_AR13,FILLRGNB_AR13,track1_AR12,track2_AR12,FILLRGN_AR12,FILLRGNB_AR12,track1_AR11,track2_AR11,FILLRGN_AR11,FILLRGNB_AR11,track1_AR10,track2_AR10,FILLRGN_AR10,FILLRGNB_AR10,track1_AR9,track2_AR9,FILLRGN_AR9,FILLRGNB_AR9,track1_AR8,track2_AR8,FILLRGN_AR8,FILLRGNB_AR8,track1_AR7,track2_AR7,FILLRGN_AR7,FILLRGNB_AR7,track1_AR6,track2_AR6,FILLRGN_AR6,FILLRGNB_AR6,track1_AR5,track2_AR5,FILLRGN_AR5,FILLRGNB_AR5,track1_AR4,track2_AR4,FILLRGN_AR4,FILLRGNB_AR4,track1_AR3,track2_AR3,FILLRGN_AR3,FILLRGNB_AR3,track1_AR2,track2_AR2,FILLRGN_AR2,FILLRGNB_AR2,track1_AR1,track2_AR1,FILLRGN_AR1,FILLRGNB_AR1,track1_AR0,track2_AR0,FILLRGN_AR0,FILLRGNB_AR0}, "");
			
		}
		/// <summary>
		/// Display name reported to the host for this formula.
		/// </summary>
		public override string LongName
		{
			get {return "Bands";}
		}
		public override string Description
		{
			get {return ""; }
		}
	}
}
