using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Close_Breakout_5_Thru_100_Bands : FormulaBase
	{
		public HK_Oracle_Bands_20_Close_Breakout_5_Thru_100_Bands() // 构造函数
		{
		}

		/// <summary>
		/// Run builds every series from the DataProvider assigned on the first line. Because static
		/// variables are not allowed here, all state lives in local series.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) // 计算主函数 必需实现, 函数内不可使用static变量
		{
			// This assignment comes first because C, L, H and the indicator helpers below read
			// from DataProvider.
			DataProvider = DP;

			// A1 fires when the close is more than two 10-bar ATRs above the 5-bar lowest low. For
			// example, a lowest low of 100 and an ATR of 3 need a close above 106. Every lookback
			// keeps the same ATR length and multiplier, and only the LLV/HHV length changes.
			var A1 = C > LLV(L, 5.0) + 2 * ATR(10); A1.Name = "A1"; // IMPORTANT: Assign "A1" to fd.Name
			// B1 is the mirror test: the close is more than two 10-bar ATRs below the 5-bar
			// highest high.
			var B1 = C < HHV(H, 5.0) - 2 * ATR(10); B1.Name = "B1"; // IMPORTANT: Assign "B1" to fd.Name
			// AB1 is 1 when the upward breakout happened more recently than the downward one, and
			// 0 otherwise. A tie in BARSSINCE gives 0. Total is built from these flags, while the
			// drawn rows use the raw A conditions.
			var AB1 = IF(BARSSINCE(A1) < BARSSINCE(B1), 1, 0); AB1.Name = "AB1"; AB1.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB1" to fd.Name

			// The same test repeats for each lookback length in steps of 5 bars, from 5
			// (A1/B1/AB1) through 100 (A20/B20/AB20). Index n uses a lookback of 5n bars.
			var A2 = C > LLV(L, 10.0) + 2 * ATR(10); A2.Name = "A2"; // IMPORTANT: Assign "A2" to fd.Name
			var B2 = C < HHV(H, 10.0) - 2 * ATR(10); B2.Name = "B2"; // IMPORTANT: Assign "B2" to fd.Name
			var AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2), 1, 0); AB2.Name = "AB2"; AB2.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB2" to fd.Name

			var A3 = C > LLV(L, 15.0) + 2 * ATR(10); A3.Name = "A3"; // IMPORTANT: Assign "A3" to fd.Name
			var B3 = C < HHV(H, 15.0) - 2 * ATR(10); B3.Name = "B3"; // IMPORTANT: Assign "B3" to fd.Name
			var AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3), 1, 0); AB3.Name = "AB3"; AB3.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB3" to fd.Name

			var A4 = C > LLV(L, 20.0) + 2 * ATR(10); A4.Name = "A4"; // IMPORTANT: Assign "A4" to fd.Name
			var B4 = C < HHV(H, 20.0) - 2 * ATR(10); B4.Name = "B4"; // IMPORTANT: Assign "B4" to fd.Name
			var AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4), 1, 0); AB4.Name = "AB4"; AB4.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB4" to fd.Name

			var A5 = C > LLV(L, 25.0) + 2 * ATR(10); A5.Name = "A5"; // IMPORTANT: Assign "A5" to fd.Name
			var B5 = C < HHV(H, 25.0) - 2 * ATR(10); B5.Name = "B5"; // IMPORTANT: Assign "B5" to fd.Name
			var AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0); AB5.Name = "AB5"; AB5.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB5" to fd.Name

			var A6 = C > LLV(L, 30.0) + 2 * ATR(10); A6.Name = "A6"; // IMPORTANT: Assign "A6" to fd.Name
			var B6 = C < HHV(H, 30.0) - 2 * ATR(10); B6.Name = "B6"; // IMPORTANT: Assign "B6" to fd.Name
			var AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6), 1, 0); AB6.Name = "AB6"; AB6.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB6" to fd.Name

			var A7 = C > LLV(L, 35.0) + 2 * ATR(10); A7.Name = "A7"; // IMPORTANT: Assign "A7" to fd.Name
			var B7 = C < HHV(H, 35.0) - 2 * ATR(10); B7.Name = "B7"; // IMPORTANT: Assign "B7" to fd.Name
			var AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7), 1, 0); AB7.Name = "AB7"; AB7.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB7" to fd.Name

			var A8 = C > LLV(L, 40.0) + 2 * ATR(10); A8.Name = "A8"; // IMPORTANT: Assign "A8" to fd.Name
			var B8 = C < HHV(H, 40.0) - 2 * ATR(10); B8.Name = "B8"; // IMPORTANT: Assign "B8" to fd.Name
			var AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8), 1, 0); AB8.Name = "AB8"; AB8.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB8" to fd.Name

			var A9 = C > LLV(L, 45.0) + 2 * ATR(10); A9.Name = "A9"; // IMPORTANT: Assign "A9" to fd.Name
			var B9 = C < HHV(H, 45.0) - 2 * ATR(10); B9.Name = "B9"; // IMPORTANT: Assign "B9" to fd.Name
			var AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9), 1, 0); AB9.Name = "AB9"; AB9.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB9" to fd.Name

			var A10 = C > LLV(L, 50.0) + 2 * ATR(10); A10.Name = "A10"; // IMPORTANT: Assign "A10" to fd.Name
			var B10 = C < HHV(H, 50.0) - 2 * ATR(10); B10.Name = "B10"; // IMPORTANT: Assign "B10" to fd.Name
			var AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0); AB10.Name = "AB10"; AB10.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB10" to fd.Name

			var A11 = C > LLV(L, 55.0) + 2 * ATR(10); A11.Name = "A11"; // IMPORTANT: Assign "A11" to fd.Name
			var B11 = C < HHV(H, 55.0) - 2 * ATR(10); B11.Name = "B11"; // IMPORTANT: Assign "B11" to fd.Name
			var AB11 = IF(BARSSINCE(A11) < BARSSINCE(B11), 1, 0); AB11.Name = "AB11"; AB11.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB11" to fd.Name

			var A12 = C > LLV(L, 60.0) + 2 * ATR(10); A12.Name = "A12"; // IMPORTANT: Assign "A12" to fd.Name
			var B12 = C < HHV(H, 60.0) - 2 * ATR(10); B12.Name = "B12"; // IMPORTANT: Assign "B12" to fd.Name
			var AB12 = IF(BARSSINCE(A12) < BARSSINCE(B12), 1, 0); AB12.Name = "AB12"; AB12.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB12" to fd.Name

			var A13 = C > LLV(L, 65.0) + 2 * ATR(10); A13.Name = "A13"; // IMPORTANT: Assign "A13" to fd.Name
			var B13 = C < HHV(H, 65.0) - 2 * ATR(10); B13.Name = "B13"; // IMPORTANT: Assign "B13" to fd.Name
			var AB13 = IF(BARSSINCE(A13) < BARSSINCE(B13), 1, 0); AB13.Name = "AB13"; AB13.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB13" to fd.Name

			var A14 = C > LLV(L, 70.0) + 2 * ATR(10); A14.Name = "A14"; // IMPORTANT: Assign "A14" to fd.Name
			var B14 = C < HHV(H, 70.0) - 2 * ATR(10); B14.Name = "B14"; // IMPORTANT: Assign "B14" to fd.Name
			var AB14 = IF(BARSSINCE(A14) < BARSSINCE(B14), 1, 0); AB14.Name = "AB14"; AB14.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB14" to fd.Name

			var A15 = C > LLV(L, 75.0) + 2 * ATR(10); A15.Name = "A15"; // IMPORTANT: Assign "A15" to fd.Name
			var B15 = C < HHV(H, 75.0) - 2 * ATR(10); B15.Name = "B15"; // IMPORTANT: Assign "B15" to fd.Name
			var AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0); AB15.Name = "AB15"; AB15.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB15" to fd.Name

			var A16 = C > LLV(L, 80.0) + 2 * ATR(10); A16.Name = "A16"; // IMPORTANT: Assign "A16" to fd.Name
			var B16 = C < HHV(H, 80.0) - 2 * ATR(10); B16.Name = "B16"; // IMPORTANT: Assign "B16" to fd.Name
			var AB16 = IF(BARSSINCE(A16) < BARSSINCE(B16), 1, 0); AB16.Name = "AB16"; AB16.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB16" to fd.Name

			var A17 = C > LLV(L, 85.0) + 2 * ATR(10); A17.Name = "A17"; // IMPORTANT: Assign "A17" to fd.Name
			var B17 = C < HHV(H, 85.0) - 2 * ATR(10); B17.Name = "B17"; // IMPORTANT: Assign "B17" to fd.Name
			var AB17 = IF(BARSSINCE(A17) < BARSSINCE(B17), 1, 0); AB17.Name = "AB17"; AB17.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB17" to fd.Name

			var A18 = C > LLV(L, 90.0) + 2 * ATR(10); A18.Name = "A18"; // IMPORTANT: Assign "A18" to fd.Name
			var B18 = C < HHV(H, 90.0) - 2 * ATR(10); B18.Name = "B18"; // IMPORTANT: Assign "B18" to fd.Name
			var AB18 = IF(BARSSINCE(A18) < BARSSINCE(B18), 1, 0); AB18.Name = "AB18"; AB18.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB18" to fd.Name

			var A19 = C > LLV(L, 95.0) + 2 * ATR(10); A19.Name = "A19"; // IMPORTANT: Assign "A19" to fd.Name
			var B19 = C < HHV(H, 95.0) - 2 * ATR(10); B19.Name = "B19"; // IMPORTANT: Assign "B19" to fd.Name
			var AB19 = IF(BARSSINCE(A19) < BARSSINCE(B19), 1, 0); AB19.Name = "AB19"; AB19.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB19" to fd.Name

			// This is the longest lookback, 100 bars. Its LLV and HHV need at least that much
			// history to cover a full window.
			var A20 = C > LLV(L, 100.0) + 2 * ATR(10); A20.Name = "A20"; // IMPORTANT: Assign "A20" to fd.Name
			var B20 = C < HHV(H, 100.0) - 2 * ATR(10); B20.Name = "B20"; // IMPORTANT: Assign "B20" to fd.Name
			var AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0); AB20.Name = "AB20"; AB20.SetAttrs("Colorstick"); // IMPORTANT: Assign "AB20" to fd.Name

			// Total counts how many of the twenty AB flags are 1, so it always lies from 0 to 20.
			var Total = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack"); // IMPORTANT: Assign "Total" to fd.Name

			// TotalA is a 5-bar simple average of Total, so it has the same 0 to 20 range.
			var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed"); // IMPORTANT: Assign "TotalA" to fd.Name

			// These values are constant series, so the band edges come out as flat lines across
			// every bar.
			var width = (FormulaData)21; width.Name = "width"; // IMPORTANT: Assign "width" to fd.Name
			var lowest = (FormulaData)0; lowest.Name = "lowest"; // IMPORTANT: Assign "lowest" to fd.Name
			var highest = (FormulaData)42; highest.Name = "highest"; // IMPORTANT: Assign "highest" to fd.Name
			// BandWidth comes to (42 - 0) / 21 = 2, so every strip is two units tall. Changing
			// highest, lowest or width moves every band, because each band is derived from the one
			// above it.
			var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth"; // IMPORTANT: Assign "BandWidth" to fd.Name

			// Band n sits at 42 - 2n: band1 = 40, band2 = 38 and so on down to band21 = 0 and
			// band22 = -2. The twenty-one strips between band1 and band22 take one row each, with
			// nothing between them.
			var band1 = highest - BandWidth; band1.Name = "band1"; // IMPORTANT: Assign "band1" to fd.Name
			var band2 = band1 - BandWidth; band2.Name = "band2"; // IMPORTANT: Assign "band2" to fd.Name
			var band3 = band2 - BandWidth; band3.Name = "band3"; // IMPORTANT: Assign "band3" to fd.Name
			var band4 = band3 - BandWidth; band4.Name = "band4"; // IMPORTANT: Assign "band4" to fd.Name
			var band5 = band4 - BandWidth; band5.Name = "band5"; // IMPORTANT: Assign "band5" to fd.Name
			var band6 = band5 - BandWidth; band6.Name = "band6"; // IMPORTANT: Assign "band6" to fd.Name
			var band7 = band6 - BandWidth; band7.Name = "band7"; // IMPORTANT: Assign "band7" to fd.Name
			var band8 = band7 - BandWidth; band8.Name = "band8"; // IMPORTANT: Assign "band8" to fd.Name
			var band9 = band8 - BandWidth; band9.Name = "band9"; // IMPORTANT: Assign "band9" to fd.Name
			var band10 = band9 - BandWidth; band10.Name = "band10"; // IMPORTANT: Assign "band10" to fd.Name
			var band11 = band10 - BandWidth; band11.Name = "band11"; // IMPORTANT: Assign "band11" to fd.Name
			var band12 = band11 - BandWidth; band12.Name = "band12"; // IMPORTANT: Assign "band12" to fd.Name
			var band13 = band12 - BandWidth; band13.Name = "band13"; // IMPORTANT: Assign "band13" to fd.Name
			var band14 = band13 - BandWidth; band14.Name = "band14"; // IMPORTANT: Assign "band14" to fd.Name
			var band15 = band14 - BandWidth; band15.Name = "band15"; // IMPORTANT: Assign "band15" to fd.Name
			var band16 = band15 - BandWidth; band16.Name = "band16"; // IMPORTANT: Assign "band16" to fd.Name
			var band17 = band16 - BandWidth; band17.Name = "band17"; // IMPORTANT: Assign "band17" to fd.Name
			var band18 = band17 - BandWidth; band18.Name = "band18"; // IMPORTANT: Assign "band18" to fd.Name
			var band19 = band18 - BandWidth; band19.Name = "band19"; // IMPORTANT: Assign "band19" to fd.Name
			var band20 = band19 - BandWidth; band20.Name = "band20"; // IMPORTANT: Assign "band20" to fd.Name
			var band21 = band20 - BandWidth; band21.Name = "band21"; // IMPORTANT: Assign "band21" to fd.Name
			var band22 = band21 - BandWidth; band22.Name = "band22"; // IMPORTANT: Assign "band22" to fd.Name

			// The lookback rows run upside down: the 100-bar result (A20) gets the top strip,
			// between band1 and band2, and the 5-bar result (A1) gets the strip between band20 and
			// band21. Adding or removing a lookback means renumbering every strip below it.
			var track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
			// The two tracks always lie on the same two band edges. Only their order flips with
			// A20, so the filled strip keeps its place while the condition picks which fill is
			// drawn.
			var track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");

			// The two fills use exact opposite conditions, A20 == 1 and A20 == 0, so on each bar
			// only one colour covers the strip. Both fills use the same pair of tracks, so the
			// colour changes but the strip does not move.
			var spec = FILLRGN(A20 == 1, track1_AR20, track2_AR20); spec.SetAttrs("ExtendLR,Brush#FF0000FF");
			var spec2 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); spec2.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19";track1_AR19.SetAttrs("width2,ColorBlack");
			var track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19";track2_AR19.SetAttrs("width2,ColorBlack");

			var spec3 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); spec3.SetAttrs("ExtendLR,Brush#FF0000FF");
			var spec4 = FILLRGN(A19 == 0, track1_AR19, track2_AR19); spec4.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18";track1_AR18.SetAttrs("width2,ColorBlack");
			var track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18";track2_AR18.SetAttrs("width2,ColorBlack");

			var spec5 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); spec5.SetAttrs("ExtendLR,Brush#FF0000FF");
			var spec6 = FILLRGN(A18 == 0, track1_AR18, track2_AR18); spec6.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17";track1_AR17.SetAttrs("width2,ColorBlack");
			var track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17";track2_AR17.SetAttrs("width2,ColorBlack");

			var spec7 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); spec7.SetAttrs("ExtendLR,Brush#FF0000FF");
			var spec8 = FILLRGN(A17 == 0, track1_AR17, track2_AR17); spec8.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16";track1_AR16.SetAttrs("width2,ColorBlack");
			var track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16";track2_AR16.SetAttrs("width2,ColorBlack");

			var spec9 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); spec9.SetAttrs("ExtendLR,Brush#FF0000FF");
			var spec10 = FILLRGN(A16 == 0, track1_AR16, track2_AR16); spec10.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");

			var spec11 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); spec11.SetAttrs("ExtendLR,Brush#FF0000FF");
			var spec12 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); spec12.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14";track1_AR14.SetAttrs("width2,ColorBlack");
			var track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14";track2_AR14.SetAttrs("width2,ColorBlack");

			var spec13 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); spec13.SetAttrs("ExtendLR,Brush#FF0000FF");
			var spec14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14); spec14.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13";track1_AR13.SetAttrs("width2,ColorBlack");
			var track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13";track2_AR13.SetAttrs("width2,ColorBlack");

			var spec15 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); spec15.SetAttrs("ExtendLR,Brush#FF0000FF");
			var spec16 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); spec16.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12";track1_AR12.SetAttrs("width2,ColorBlack");
			var track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12";track2_AR12.SetAttrs("width2,ColorBlack");

			var spec17 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); spec17.SetAttrs("ExtendLR,Brush#FF0000FF");
			var spec18 = FILLRGN(A12 == 0, track1_AR12, track2_AR12); spec18.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11";track1_AR11.SetAttrs("width2,ColorBlack");
			var track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11";track2_AR11.SetAttrs("width2,ColorBlack");

			var spec19 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); spec19.SetAttrs("ExtendLR,Brush#FF0000FF");
			var spec20 = FILLRGN(A11 == 0, track1_AR11, track2_AR11); spec20.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");

			// From A10 down, the rows switch to a second pair of fill colours. The lower ten rows
			// (lookbacks of 5 to 50 bars) are coloured differently from the upper ten (55 to 100
			// bars), while the fill logic stays the same.
			var spec21 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); spec21.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var spec22 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); spec22.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9";track1_AR9.SetAttrs("width2,ColorBlack");
			var track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9";track2_AR9.SetAttrs("width2,ColorBlack");

			var spec23 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); spec23.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var spec24 = FILLRGN(A9 == 0, track1_AR9, track2_AR9); spec24.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8";track1_AR8.SetAttrs("width2,ColorBlack");
			var track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8";track2_AR8.SetAttrs("width2,ColorBlack");

			var spec25 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); spec25.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var spec26 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); spec26.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7";track1_AR7.SetAttrs("width2,ColorBlack");
			var track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7";track2_AR7.SetAttrs("width2,ColorBlack");

			var spec27 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); spec27.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var spec28 = FILLRGN(A7 == 0, track1_AR7, track2_AR7); spec28.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6";track1_AR6.SetAttrs("width2,ColorBlack");
			var track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6";track2_AR6.SetAttrs("width2,ColorBlack");

			var spec29 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); spec29.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var spec30 = FILLRGN(A6 == 0, track1_AR6, track2_AR6); spec30.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");

			var spec31 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); spec31.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var spec32 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); spec32.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4";track1_AR4.SetAttrs("width2,ColorBlack");
			var track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4";track2_AR4.SetAttrs("width2,ColorBlack");

			var spec33 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); spec33.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var spec34 = FILLRGN(A4 == 0, track1_AR4, track2_AR4); spec34.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3";track1_AR3.SetAttrs("width2,ColorBlack");
			var track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3";track2_AR3.SetAttrs("width2,ColorBlack");

			var spec35 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); spec35.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var spec36 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); spec36.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2";track1_AR2.SetAttrs("width2,ColorBlack");
			var track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2";track2_AR2.SetAttrs("width2,ColorBlack");

			var spec37 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); spec37.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var spec38 = FILLRGN(A2 == 0, track1_AR2, track2_AR2); spec38.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1";track1_AR1.SetAttrs("width2,ColorBlack");
			var track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1";track2_AR1.SetAttrs("width2,ColorBlack");

			var spec39 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); spec39.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var spec40 = FILLRGN(A1 == 0, track1_AR1, track2_AR1); spec40.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// The bottom strip, band21 to band22 (0 to -2), holds the combined count rather than a
			// single lookback. It compares Total with its value one bar earlier, and a tie counts
			// as rising because of the >=.
			var track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0";track1_AR0.SetAttrs("width2,ColorBlack");
			var track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0";track2_AR0.SetAttrs("width2,ColorBlack");

			// The rising fill takes >= and the falling fill takes <, so together they cover every
			// comparison outcome exactly once.
			var spec41 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); spec41.SetAttrs("ExtendLR,Brush#FF00FF00");
			var spec42 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0); spec42.SetAttrs("ExtendLR,Brush#FF800000");

			// The label text is hidden for all forty-two track lines, so the tracks give no value
			// readout. Any new track needs its own call here to match.
			SETTEXTVISIBLE(track1_AR1, false);SETTEXTVISIBLE(track2_AR1, false);  SETTEXTVISIBLE(track1_AR2, false);SETTEXTVISIBLE(track2_AR2, false);  SETTEXTVISIBLE(track1_AR3, false);SETTEXTVISIBLE(track2_AR3, false);  SETTEXTVISIBLE(track1_AR4, false);SETTEXTVISIBLE(track2_AR4, false);  SETTEXTVISIBLE(track1_AR5, false);SETTEXTVISIBLE(track2_AR5, false);  SETTEXTVISIBLE(track1_AR6, false);SETTEXTVISIBLE(track2_AR6, false);  SETTEXTVISIBLE(track1_AR7, false);SETTEXTVISIBLE(track2_AR7, false);  SETTEXTVISIBLE(track1_AR8, false);SETTEXTVISIBLE(track2_AR8, false);  SETTEXTVISIBLE(track1_AR9, false);SETTEXTVISIBLE(track2_AR9, false);  SETTEXTVISIBLE(track1_AR10, false);SETTEXTVISIBLE(track2_AR10, false);  SETTEXTVISIBLE(track1_AR11, false);SETTEXTVISIBLE(track2_AR11, false);  SETTEXTVISIBLE(track1_AR12, false);SETTEXTVISIBLE(track2_AR12, false);  SETTEXTVISIBLE(track1_AR13, false);SETTEXTVISIBLE(track2_AR13, false);  SETTEXTVISIBLE(track1_AR14, false);SETTEXTVISIBLE(track2_AR14, false);  SETTEXTVISIBLE(track1_AR15, false);SETTEXTVISIBLE(track2_AR15, false);  SETTEXTVISIBLE(track1_AR16, false);SETTEXTVISIBLE(track2_AR16, false);  SETTEXTVISIBLE(track1_AR17, false);SETTEXTVISIBLE(track2_AR17, false);  SETTEXTVISIBLE(track1_AR18, false);SETTEXTVISIBLE(track2_AR18, false);  SETTEXTVISIBLE(track1_AR19, false);SETTEXTVISIBLE(track2_AR19, false);  SETTEXTVISIBLE(track1_AR20, false);SETTEXTVISIBLE(track2_AR20, false);  SETTEXTVISIBLE(track1_AR0, false);SETTEXTVISIBLE(track2_AR0, false);

			// Each row hands back its two tracks and then its two fills, ordered from the top
			// strip (A20) down to the Total strip. Anything left out of this array is not drawn,
			// even if it has been computed above.
			return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, spec,spec2,track1_AR19, track2_AR19, spec3,spec4,track1_AR18, track2_AR18, spec5,spec6,track1_AR17, track2_AR17, spec7,spec8,track1_AR16, track2_AR16, spec9,spec10,track1_AR15, track2_AR15, spec11,spec12,track1_AR14, track2_AR14, spec13,spec14,track1_AR13, track2_AR13, spec15,spec16,track1_AR12, track2_AR12, spec17,spec18,track1_AR11, track2_AR11, spec19,spec20,track1_AR10, track2_AR10, spec21,spec22,track1_AR9, track2_AR9, spec23,spec24,track1_AR8, track2_AR8, spec25,spec26,track1_AR7, track2_AR7, spec27,spec28,track1_AR6, track2_AR6, spec29,spec30,track1_AR5, track2_AR5, spec31,spec32,track1_AR4, track2_AR4, spec33,spec34,track1_AR3, track2_AR3, spec35,spec36,track1_AR2, track2_AR2, spec37,spec38,track1_AR1, track2_AR1, spec39,spec40,track1_AR0, track2_AR0, spec41,spec42 }, "");
		}

		public override string LongName // 必需实现
		{
			get
			{
				// This is the indicator name shown to the user.
				return "Bands"; // 指标名字
			}
		}

		public override string Description // 必需实现
		{
			get
			{
				return "" ;
			}
		}
	} // main class
} // namespace
