/*
 * Builds a chart study of twenty on/off rows and one change row. For each lookback from 5 to 100
 * bars in steps of 5, the close is compared with the midpoint of the highest high and lowest low
 * over that lookback, taken that many bars back. The comparison goes through a log ratio scaled
 * around 50, and each result is reduced to a 0/1 flag. The flags are drawn as fixed horizontal
 * strips 2 units tall on a 0 to 42 scale. Each strip is painted with one of two brushes per bar
 * depending on its flag, and a bottom strip shows whether the count of set flags rose or fell. Run
 * wires all of this in one pass and returns only the lines and fills to draw.
 */
namespace VALLATRO.HK {
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_20_BRALEMEX_HiLo_Index_5_Thru_100_Bands : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Works on whole series rather than single values: each operator here applies bar by bar
		/// across the data, so there is no loop. The method only wires expressions together, names
		/// them, sets their styles and returns the ones to display.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The data provider is stored first, ahead of every expression below that reads C, H
			// or L.
			DataProvider = DP;
			// B1 uses a 5-bar lookback. The midpoint (HHV(H,5)+LLV(L,5))/2 is taken from 5 bars
			// back by REF, the close is divided by it, and LOG of the ratio is shifted by 1 and
			// scaled by 50. The log is zero when the close equals the midpoint, so B1 is exactly
			// 50 there, above 50 when the close is higher and below when it is lower. For example,
			// a close of 110 against a midpoint of 100 gives a ratio of 1.1, a positive log and a
			// value above 50.
			var B1 = ((LOG(C
            /
            REF((HHV(H, 5) + LLV(L, 5)) / 2, 5)) + 1)* 50);
			B1.Name = "B1";
			// B2 through B20 repeat the formula with lookbacks of 10, 15 and so on up to 100. In
			// each one the REF shift equals the window length, so the midpoint window ends exactly
			// one window length before the current bar.
			var B2 = ((LOG(C
            /
            REF((HHV(H, 10) + LLV(L, 10)) / 2, 10)) + 1)* 50);
			B2.Name = "B2";
			var B3 = ((LOG(C
            /
            REF((HHV(H, 15) + LLV(L, 15)) / 2, 15)) + 1)* 50);
			B3.Name = "B3";
			var B4 = ((LOG(C
            /
            REF((HHV(H, 20) + LLV(L, 20)) / 2, 20)) + 1)* 50);
			B4.Name = "B4";
			var B5 = ((LOG(C
            /
            REF((HHV(H, 25) + LLV(L, 25)) / 2, 25)) + 1)* 50);
			B5.Name = "B5";
			var B6 = ((LOG(C
            /
            REF((HHV(H, 30) + LLV(L, 30)) / 2, 30)) + 1)* 50);
			B6.Name = "B6";
			var B7 = ((LOG(C
            /
            REF((HHV(H, 35) + LLV(L, 35)) / 2, 35)) + 1)* 50);
			B7.Name = "B7";
			var B8 = ((LOG(C
            /
            REF((HHV(H, 40) + LLV(L, 40)) / 2, 40)) + 1)* 50);
			B8.Name = "B8";
			var B9 = ((LOG(C
            /
            REF((HHV(H, 45) + LLV(L, 45)) / 2, 45)) + 1)* 50);
			B9.Name = "B9";
			var B10 = ((LOG(C
            /
            REF((HHV(H, 50) + LLV(L, 50)) / 2, 50)) + 1)* 50);
			B10.Name = "B10";
			var B11 = ((LOG(C
            /
            REF((HHV(H, 55) + LLV(L, 55)) / 2, 55)) + 1)* 50);
			B11.Name = "B11";
			var B12 = ((LOG(C
            /
            REF((HHV(H, 60) + LLV(L, 60)) / 2, 60)) + 1)* 50);
			B12.Name = "B12";
			var B13 = ((LOG(C
            /
            REF((HHV(H, 65) + LLV(L, 65)) / 2, 65)) + 1)* 50);
			B13.Name = "B13";
			var B14 = ((LOG(C
            /
            REF((HHV(H, 70) + LLV(L, 70)) / 2, 70)) + 1)* 50);
			B14.Name = "B14";
			var B15 = ((LOG(C
            /
            REF((HHV(H, 75) + LLV(L, 75)) / 2, 75)) + 1)* 50);
			B15.Name = "B15";
			var B16 = ((LOG(C
            /
            REF((HHV(H, 80) + LLV(L, 80)) / 2, 80)) + 1)* 50);
			B16.Name = "B16";
			var B17 = ((LOG(C
            /
            REF((HHV(H, 85) + LLV(L, 85)) / 2, 85)) + 1)* 50);
			B17.Name = "B17";
			var B18 = ((LOG(C
            /
            REF((HHV(H, 90) + LLV(L, 90)) / 2, 90)) + 1)* 50);
			B18.Name = "B18";
			var B19 = ((LOG(C
            /
            REF((HHV(H, 95) + LLV(L, 95)) / 2, 95)) + 1)* 50);
			B19.Name = "B19";
			// B20 reaches furthest back: 100 bars for the window plus 100 for the shift, so it is
			// the last of the twenty to have a full window of history behind it.
			var B20 = ((LOG(C
            /
            REF((HHV(H, 100) + LLV(L, 100)) / 2, 100)) + 1)* 50);
			B20.Name = "B20";
			// Each A flag is 1 when its B value is at least 50, which means the close is at or
			// above that lookback's shifted midpoint, and 0 otherwise. Because of the >=, an exact
			// match counts as 1. The row drawing below relies on every flag being only 0 or 1.
			var A1 = IF((B1 >= 50), 1, 0);
			A1.Name = "A1";
			var A2 = IF((B2 >= 50), 1, 0);
			A2.Name = "A2";
			var A3 = IF((B3 >= 50), 1, 0);
			A3.Name = "A3";
			var A4 = IF((B4 >= 50), 1, 0);
			A4.Name = "A4";
			var A5 = IF((B5 >= 50), 1, 0);
			A5.Name = "A5";
			var A6 = IF((B6 >= 50), 1, 0);
			A6.Name = "A6";
			var A7 = IF((B7 >= 50), 1, 0);
			A7.Name = "A7";
			var A8 = IF((B8 >= 50), 1, 0);
			A8.Name = "A8";
			var A9 = IF((B9 >= 50), 1, 0);
			A9.Name = "A9";
			var A10 = IF((B10 >= 50), 1, 0);
			A10.Name = "A10";
			var A11 = IF((B11 >= 50), 1, 0);
			A11.Name = "A11";
			var A12 = IF((B12 >= 50), 1, 0);
			A12.Name = "A12";
			var A13 = IF((B13 >= 50), 1, 0);
			A13.Name = "A13";
			var A14 = IF((B14 >= 50), 1, 0);
			A14.Name = "A14";
			var A15 = IF((B15 >= 50), 1, 0);
			A15.Name = "A15";
			var A16 = IF((B16 >= 50), 1, 0);
			A16.Name = "A16";
			var A17 = IF((B17 >= 50), 1, 0);
			A17.Name = "A17";
			var A18 = IF((B18 >= 50), 1, 0);
			A18.Name = "A18";
			var A19 = IF((B19 >= 50), 1, 0);
			A19.Name = "A19";
			var A20 = IF((B20 >= 50), 1, 0);
			A20.Name = "A20";
			// Total counts how many of the twenty lookbacks have the close at or above their
			// midpoint, so it runs from 0 to 20. For example, with A1 to A5 set and the rest clear
			// it is 5.
			var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// TotalA is a 5-bar moving average of Total and is styled in a different color from
			// it.
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// The strip layout comes from three constants: a scale from lowest 0 to highest 42,
			// divided into width 21 steps.
			var width = (JalveVel.Edge.Scripting.FormulaData)21;
			width.Name = "width";
			var lowest = (JalveVel.Edge.Scripting.FormulaData)0;
			lowest.Name = "lowest";
			var highest = (JalveVel.Edge.Scripting.FormulaData)42;
			highest.Name = "highest";
			// BandWidth = (42 - 0) / 21 = 2, the height of every strip. Changing width, lowest or
			// highest rescales all strips. However, exactly 22 levels are built below, so band22
			// sits one step below lowest only while width is 21.
			var BandWidth = ((highest - lowest) / width);
			BandWidth.Name = "BandWidth";
			// Each level steps down by BandWidth from the one above it, so bandk = 42 - 2k. That
			// gives band1 = 40, band10 = 22, band20 = 2, band21 = 0 and band22 = -2.
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			var band12 = band11 - BandWidth;
			band12.Name = "band12";
			var band13 = band12 - BandWidth;
			band13.Name = "band13";
			var band14 = band13 - BandWidth;
			band14.Name = "band14";
			var band15 = band14 - BandWidth;
			band15.Name = "band15";
			var band16 = band15 - BandWidth;
			band16.Name = "band16";
			var band17 = band16 - BandWidth;
			band17.Name = "band17";
			var band18 = band17 - BandWidth;
			band18.Name = "band18";
			var band19 = band18 - BandWidth;
			band19.Name = "band19";
			var band20 = band19 - BandWidth;
			band20.Name = "band20";
			var band21 = band20 - BandWidth;
			band21.Name = "band21";
			var band22 = band21 - BandWidth;
			band22.Name = "band22";
			// Row AR20 occupies the top strip, between band1 (40) and band2 (38). When A20 is 1,
			// track1 is the upper level and track2 the lower; when A20 is 0 they swap. The strip
			// between the two lines is therefore the same either way, and only the roles of the
			// two lines change.
			var track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// The two FILLRGN calls have opposite conditions on a 0/1 flag, so on every bar
			// exactly one of them paints the strip: Empty when the flag is 1 and Full when it is
			// 0, each with its own brush.
			var EmptyAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			EmptyAR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FullAR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			FullAR20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Each further row moves one strip down. AR19 uses band2 and band3, and in general ARk
			// lies between band(21-k) and band(22-k). Shorter lookbacks are therefore drawn lower,
			// and AR1 ends on the strip from 2 to 0.
			var track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			var track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			var EmptyAR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			EmptyAR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FullAR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			FullAR19.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			var track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			var EmptyAR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			EmptyAR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FullAR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			FullAR18.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			var track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			var EmptyAR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			EmptyAR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FullAR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			FullAR17.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			var track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			var EmptyAR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			EmptyAR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FullAR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			FullAR16.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var EmptyAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			EmptyAR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FullAR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			FullAR15.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			var track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			var EmptyAR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			EmptyAR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FullAR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			FullAR14.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			var track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			var EmptyAR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			EmptyAR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FullAR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			FullAR13.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			var track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			var EmptyAR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			EmptyAR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FullAR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			FullAR12.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			var track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			var EmptyAR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			EmptyAR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			var FullAR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			FullAR11.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			// From AR10 down, the Empty and Full fills use a second pair of brushes. This sets the
			// rows for lookbacks of 50 and shorter apart in color from the rows for 55 to 100.
			var EmptyAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			EmptyAR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FullAR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			FullAR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			var track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			var EmptyAR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
			EmptyAR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FullAR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
			FullAR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			var track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			var EmptyAR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
			EmptyAR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FullAR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
			FullAR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			var track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			var EmptyAR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
			EmptyAR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FullAR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
			FullAR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			var track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			var EmptyAR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
			EmptyAR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FullAR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
			FullAR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var EmptyAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			EmptyAR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FullAR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			FullAR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			var track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			var EmptyAR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
			EmptyAR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FullAR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
			FullAR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			var track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			var EmptyAR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
			EmptyAR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FullAR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
			FullAR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			var track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			var EmptyAR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
			EmptyAR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FullAR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
			FullAR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			var track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			var EmptyAR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
			EmptyAR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var FullAR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
			FullAR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row AR0 sits below the flag rows, between band21 (0) and band22 (-2). Instead of a
			// flag, it compares Total with its own value one bar earlier: equal or higher picks
			// one line order and brush, lower picks the other. For example, Total going from 12 to
			// 12 counts as the >= case, and from 12 to 11 as the < case.
			var track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			var track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			var EmptyAR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
			EmptyAR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			// The < test is the complement of the >= test above, so the two AR0 fills split the
			// bars between them just as the flag rows do.
			var FullAR0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
			FullAR0.SetAttrs("ExtendLR,Brush#FF800000");
			// Text display is switched off for all 42 track lines, rows AR1 through AR20 and then
			// AR0. The fill series are not passed to these calls.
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
			// The package holds 84 series, four per row (two tracks, the Empty fill and the Full
			// fill) for 21 rows, listed from the top row AR20 down to AR0. The B, A, Total and
			// band series are not listed themselves; they shape the output only through the tracks
			// and fills built from them.
			return new JalveVel.Edge.Scripting.FormulaPackage(new[]{ track1_AR20, track2_AR20, EmptyAR20, FullAR20, track1_AR19, track2_AR19, EmptyAR19, FullAR19, track1_AR18, track2_AR18, EmptyAR18, FullAR18, track1_AR17, track2_AR17, EmptyAR17, FullAR17, track1_AR16, track2_AR16, EmptyAR16, FullAR16, track1_AR15, track2_AR15, EmptyAR15, FullAR15, track1_AR14, track2_AR14, EmptyAR14, FullAR14, track1_AR13, track2_AR13, EmptyAR13, FullAR13, track1_AR12, track2_AR12, EmptyAR12, FullAR12, track1_AR11, track2_AR11, EmptyAR11, FullAR11, track1_AR10, track2_AR10, EmptyAR10, FullAR10, track1_AR9, track2_AR9, EmptyAR9, FullAR9, track1_AR8, track2_AR8, EmptyAR8, FullAR8, track1_AR7, track2_AR7, EmptyAR7, FullAR7, track1_AR6, track2_AR6, EmptyAR6, FullAR6, track1_AR5, track2_AR5, EmptyAR5, FullAR5, track1_AR4, track2_AR4, EmptyAR4, FullAR4, track1_AR3, track2_AR3, EmptyAR3, FullAR3, track1_AR2, track2_AR2, EmptyAR2, FullAR2, track1_AR1, track2_AR1, EmptyAR1, FullAR1, track1_AR0, track2_AR0, EmptyAR0, FullAR0}, "");
		}
		
		/// <summary>
		/// Supplies the display name of the study.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}
		
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
