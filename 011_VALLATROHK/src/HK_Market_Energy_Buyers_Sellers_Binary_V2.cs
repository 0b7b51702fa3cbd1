/*
 * Turns a price series into ten stacked two-colour stripes that show, on every bar and for each of
 * ten lookback lengths, whether buying or selling pressure is ahead. Run first builds ten buyer
 * distances and ten seller distances with lookbacks of 5 to 50 bars. It smooths each one with SMA
 * over four times its lookback and divides the raw distance by twice that average to get a
 * percentage. It then compares the buyer and seller percentages of the same lookback and draws
 * that pair's stripe at a fixed height, with the longest smoothing at the top. Besides the TYPE
 * field, the only state Run touches is the DataProvider it sets on the base class.
 */
using System;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	/// <summary>
	/// 港股买卖力道 V2 - Binary 版本 (T.123T)
	/// 
	/// 功能：
	/// - Buyers (多方能量) 0～100% - 用蓝色川流
	/// - Sellers (空方能量) 0～100% - 用红色川流
	/// 
	/// 使用方式：
	/// 1. 编辑 Market Energy V2 Binary (Mine) 公式
	/// 2. 将此文件的内容粘贴到该公式中
	/// 3. 检查并修改其他工式
	/// 4. 保存
	/// </summary>
	[UserCategory("HK")]
	public class HK_Market_Energy_Buyers_Sellers_Binary_V2 : FormulaBase
	{
		// 參數
		public double TYPE = 0;

		/// <summary>
		/// The constructor only registers the Type parameter. Run reads the TYPE field, which
		/// starts at 0, and every IF below tests TYPE == 1, so any other value picks the second,
		/// previous-bar formula.
		/// </summary>
		public HK_Market_Energy_Buyers_Sellers_Binary_V2()
		{
			AddParam("Type", "1", "1", "2", "", FormulaParamType.ENUMPARAM);
		}

		/// <summary>
		/// Builds the whole chart in one pass and returns 40 series in stripe order. Nothing is
		/// kept between calls, so every intermediate series is rebuilt from DP each time.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base class before any price series such as CLOSE, LOW or HIGH is used
			// in the lines below.
			DataProvider = DP;

			// ===== Buyers 計算 (多方能量) =====
			// 當 Type=1 (N胜负) 時: 收盤價 - N日最低
			// 當 Type=2 (M日强弱) 時: 最低價 - N日最低前一天
			FormulaData VBuy1 = IF(TYPE == 1, (CLOSE - LLV(LOW, 5)), (LOW - REF(LLV(LOW, 5), 1))); VBuy1.Name = "VBuy1";
			// Lookbacks step by 5 from 5 to 50, and VBuyk always pairs with AvgBPk, VarZBk and
			// BuyPCTk of the same index. Example for Type 1: a close of 105 and a 10-bar lowest
			// low of 100 give VBuy2 = 5. Under the other branch the value goes negative whenever
			// the current low breaks below the previous bar's N-bar lowest low.
			FormulaData VBuy2 = IF(TYPE == 1, (CLOSE - LLV(LOW, 10)), (LOW - REF(LLV(LOW, 10), 1))); VBuy2.Name = "VBuy2";
			FormulaData VBuy3 = IF(TYPE == 1, (CLOSE - LLV(LOW, 15)), (LOW - REF(LLV(LOW, 15), 1))); VBuy3.Name = "VBuy3";
			FormulaData VBuy4 = IF(TYPE == 1, (CLOSE - LLV(LOW, 20)), (LOW - REF(LLV(LOW, 20), 1))); VBuy4.Name = "VBuy4";
			FormulaData VBuy5 = IF(TYPE == 1, (CLOSE - LLV(LOW, 25)), (LOW - REF(LLV(LOW, 25), 1))); VBuy5.Name = "VBuy5";
			FormulaData VBuy6 = IF(TYPE == 1, (CLOSE - LLV(LOW, 30)), (LOW - REF(LLV(LOW, 30), 1))); VBuy6.Name = "VBuy6";
			FormulaData VBuy7 = IF(TYPE == 1, (CLOSE - LLV(LOW, 35)), (LOW - REF(LLV(LOW, 35), 1))); VBuy7.Name = "VBuy7";
			FormulaData VBuy8 = IF(TYPE == 1, (CLOSE - LLV(LOW, 40)), (LOW - REF(LLV(LOW, 40), 1))); VBuy8.Name = "VBuy8";
			FormulaData VBuy9 = IF(TYPE == 1, (CLOSE - LLV(LOW, 45)), (LOW - REF(LLV(LOW, 45), 1))); VBuy9.Name = "VBuy9";
			FormulaData VBuy10 = IF(TYPE == 1, (CLOSE - LLV(LOW, 50)), (LOW - REF(LLV(LOW, 50), 1))); VBuy10.Name = "VBuy10";
			
			// Each smoothing period is four times the matching lookback (5 becomes 20, up to 50
			// becoming 200), so the longest stripe needs the most bars of history behind it.
			FormulaData AvgBP1 = SMA(VBuy1, 20); AvgBP1.Name = "AvgBP1";
			FormulaData AvgBP2 = SMA(VBuy2, 40); AvgBP2.Name = "AvgBP2";
			FormulaData AvgBP3 = SMA(VBuy3, 60); AvgBP3.Name = "AvgBP3";
			FormulaData AvgBP4 = SMA(VBuy4, 80); AvgBP4.Name = "AvgBP4";
			FormulaData AvgBP5 = SMA(VBuy5, 100); AvgBP5.Name = "AvgBP5";
			FormulaData AvgBP6 = SMA(VBuy6, 120); AvgBP6.Name = "AvgBP6";
			FormulaData AvgBP7 = SMA(VBuy7, 140); AvgBP7.Name = "AvgBP7";
			FormulaData AvgBP8 = SMA(VBuy8, 160); AvgBP8.Name = "AvgBP8";
			FormulaData AvgBP9 = SMA(VBuy9, 180); AvgBP9.Name = "AvgBP9";
			FormulaData AvgBP10 = SMA(VBuy10, 200); AvgBP10.Name = "AvgBP10";
			
			// Twice the average becomes the divisor for BuyPCT. When it is exactly zero it is
			// replaced by 1, so the division never divides by zero. Only an exact 0 is caught; a
			// tiny or negative average passes through unchanged.
			FormulaData VarZB1 = IF((2 * AvgBP1) == 0, 1, (2 * AvgBP1)); VarZB1.Name = "VarZB1";
			FormulaData VarZB2 = IF((2 * AvgBP2) == 0, 1, (2 * AvgBP2)); VarZB2.Name = "VarZB2";
			FormulaData VarZB3 = IF((2 * AvgBP3) == 0, 1, (2 * AvgBP3)); VarZB3.Name = "VarZB3";
			FormulaData VarZB4 = IF((2 * AvgBP4) == 0, 1, (2 * AvgBP4)); VarZB4.Name = "VarZB4";
			FormulaData VarZB5 = IF((2 * AvgBP5) == 0, 1, (2 * AvgBP5)); VarZB5.Name = "VarZB5";
			FormulaData VarZB6 = IF((2 * AvgBP6) == 0, 1, (2 * AvgBP6)); VarZB6.Name = "VarZB6";
			FormulaData VarZB7 = IF((2 * AvgBP7) == 0, 1, (2 * AvgBP7)); VarZB7.Name = "VarZB7";
			FormulaData VarZB8 = IF((2 * AvgBP8) == 0, 1, (2 * AvgBP8)); VarZB8.Name = "VarZB8";
			FormulaData VarZB9 = IF((2 * AvgBP9) == 0, 1, (2 * AvgBP9)); VarZB9.Name = "VarZB9";
			FormulaData VarZB10 = IF((2 * AvgBP10) == 0, 1, (2 * AvgBP10)); VarZB10.Name = "VarZB10";
			
			// Raw distance over twice its average, times 100. With VBuy2 = 5 and AvgBP2 = 4, the
			// divisor is 8 and BuyPCT2 is 62.5, so a value equal to its average gives 50. Results
			// are not clamped and can exceed 100 or fall below 0. When the divisor fell back to 1,
			// the result is simply VBuy times 100.
			FormulaData BuyPCT1 = (VBuy1 / VarZB1) * 100; BuyPCT1.Name = "BuyPCT1";
			FormulaData BuyPCT2 = (VBuy2 / VarZB2) * 100; BuyPCT2.Name = "BuyPCT2";
			FormulaData BuyPCT3 = (VBuy3 / VarZB3) * 100; BuyPCT3.Name = "BuyPCT3";
			FormulaData BuyPCT4 = (VBuy4 / VarZB4) * 100; BuyPCT4.Name = "BuyPCT4";
			FormulaData BuyPCT5 = (VBuy5 / VarZB5) * 100; BuyPCT5.Name = "BuyPCT5";
			FormulaData BuyPCT6 = (VBuy6 / VarZB6) * 100; BuyPCT6.Name = "BuyPCT6";
			FormulaData BuyPCT7 = (VBuy7 / VarZB7) * 100; BuyPCT7.Name = "BuyPCT7";
			FormulaData BuyPCT8 = (VBuy8 / VarZB8) * 100; BuyPCT8.Name = "BuyPCT8";
			FormulaData BuyPCT9 = (VBuy9 / VarZB9) * 100; BuyPCT9.Name = "BuyPCT9";
			FormulaData BuyPCT10 = (VBuy10 / VarZB10) * 100; BuyPCT10.Name = "BuyPCT10";
			
			// ===== Sellers 計算 (空方能量) =====
			// 當 Type=1 (N胜负) 時: N日最高 - 收盤價
			// 當 Type=2 (M日强弱) 時: N日最高前一天 - 最高價
			FormulaData VSell1 = IF(TYPE == 1, (HHV(HIGH, 5) - CLOSE), (REF(HHV(HIGH, 5), 1) - HIGH)); VSell1.Name = "VSell1";
			// Mirrors the buyer side using highs. Under the second branch the value goes negative
			// when the current high makes a new high above the previous bar's N-bar highest high.
			// Example for Type 1: a 10-bar highest high of 112 and a close of 105 give VSell2 = 7.
			FormulaData VSell2 = IF(TYPE == 1, (HHV(HIGH, 10) - CLOSE), (REF(HHV(HIGH, 10), 1) - HIGH)); VSell2.Name = "VSell2";
			FormulaData VSell3 = IF(TYPE == 1, (HHV(HIGH, 15) - CLOSE), (REF(HHV(HIGH, 15), 1) - HIGH)); VSell3.Name = "VSell3";
			FormulaData VSell4 = IF(TYPE == 1, (HHV(HIGH, 20) - CLOSE), (REF(HHV(HIGH, 20), 1) - HIGH)); VSell4.Name = "VSell4";
			FormulaData VSell5 = IF(TYPE == 1, (HHV(HIGH, 25) - CLOSE), (REF(HHV(HIGH, 25), 1) - HIGH)); VSell5.Name = "VSell5";
			FormulaData VSell6 = IF(TYPE == 1, (HHV(HIGH, 30) - CLOSE), (REF(HHV(HIGH, 30), 1) - HIGH)); VSell6.Name = "VSell6";
			FormulaData VSell7 = IF(TYPE == 1, (HHV(HIGH, 35) - CLOSE), (REF(HHV(HIGH, 35), 1) - HIGH)); VSell7.Name = "VSell7";
			FormulaData VSell8 = IF(TYPE == 1, (HHV(HIGH, 40) - CLOSE), (REF(HHV(HIGH, 40), 1) - HIGH)); VSell8.Name = "VSell8";
			FormulaData VSell9 = IF(TYPE == 1, (HHV(HIGH, 45) - CLOSE), (REF(HHV(HIGH, 45), 1) - HIGH)); VSell9.Name = "VSell9";
			FormulaData VSell10 = IF(TYPE == 1, (HHV(HIGH, 50) - CLOSE), (REF(HHV(HIGH, 50), 1) - HIGH)); VSell10.Name = "VSell10";
			
			// Uses the same fourfold periods as the buyer side, so BuyPCTk and SellPCTk of one
			// index are scaled alike and can be compared directly.
			FormulaData AvgSP1 = SMA(VSell1, 20); AvgSP1.Name = "AvgSP1";
			FormulaData AvgSP2 = SMA(VSell2, 40); AvgSP2.Name = "AvgSP2";
			FormulaData AvgSP3 = SMA(VSell3, 60); AvgSP3.Name = "AvgSP3";
			FormulaData AvgSP4 = SMA(VSell4, 80); AvgSP4.Name = "AvgSP4";
			FormulaData AvgSP5 = SMA(VSell5, 100); AvgSP5.Name = "AvgSP5";
			FormulaData AvgSP6 = SMA(VSell6, 120); AvgSP6.Name = "AvgSP6";
			FormulaData AvgSP7 = SMA(VSell7, 140); AvgSP7.Name = "AvgSP7";
			FormulaData AvgSP8 = SMA(VSell8, 160); AvgSP8.Name = "AvgSP8";
			FormulaData AvgSP9 = SMA(VSell9, 180); AvgSP9.Name = "AvgSP9";
			FormulaData AvgSP10 = SMA(VSell10, 200); AvgSP10.Name = "AvgSP10";
			
			// Applies the same zero guard as VarZB: an exact zero divisor becomes 1.
			FormulaData VarZS1 = IF((2 * AvgSP1) == 0, 1, (2 * AvgSP1)); VarZS1.Name = "VarZS1";
			FormulaData VarZS2 = IF((2 * AvgSP2) == 0, 1, (2 * AvgSP2)); VarZS2.Name = "VarZS2";
			FormulaData VarZS3 = IF((2 * AvgSP3) == 0, 1, (2 * AvgSP3)); VarZS3.Name = "VarZS3";
			FormulaData VarZS4 = IF((2 * AvgSP4) == 0, 1, (2 * AvgSP4)); VarZS4.Name = "VarZS4";
			FormulaData VarZS5 = IF((2 * AvgSP5) == 0, 1, (2 * AvgSP5)); VarZS5.Name = "VarZS5";
			FormulaData VarZS6 = IF((2 * AvgSP6) == 0, 1, (2 * AvgSP6)); VarZS6.Name = "VarZS6";
			FormulaData VarZS7 = IF((2 * AvgSP7) == 0, 1, (2 * AvgSP7)); VarZS7.Name = "VarZS7";
			FormulaData VarZS8 = IF((2 * AvgSP8) == 0, 1, (2 * AvgSP8)); VarZS8.Name = "VarZS8";
			FormulaData VarZS9 = IF((2 * AvgSP9) == 0, 1, (2 * AvgSP9)); VarZS9.Name = "VarZS9";
			FormulaData VarZS10 = IF((2 * AvgSP10) == 0, 1, (2 * AvgSP10)); VarZS10.Name = "VarZS10";
			
			// Example: VSell2 = 7 with AvgSP2 = 5 gives a divisor of 10 and SellPCT2 = 70. That
			// beats a BuyPCT2 of 62.5, so the BR9 stripe takes the seller colour on that bar.
			FormulaData SellPCT1 = (VSell1 / VarZS1) * 100; SellPCT1.Name = "SellPCT1";
			FormulaData SellPCT2 = (VSell2 / VarZS2) * 100; SellPCT2.Name = "SellPCT2";
			FormulaData SellPCT3 = (VSell3 / VarZS3) * 100; SellPCT3.Name = "SellPCT3";
			FormulaData SellPCT4 = (VSell4 / VarZS4) * 100; SellPCT4.Name = "SellPCT4";
			FormulaData SellPCT5 = (VSell5 / VarZS5) * 100; SellPCT5.Name = "SellPCT5";
			FormulaData SellPCT6 = (VSell6 / VarZS6) * 100; SellPCT6.Name = "SellPCT6";
			FormulaData SellPCT7 = (VSell7 / VarZS7) * 100; SellPCT7.Name = "SellPCT7";
			FormulaData SellPCT8 = (VSell8 / VarZS8) * 100; SellPCT8.Name = "SellPCT8";
			FormulaData SellPCT9 = (VSell9 / VarZS9) * 100; SellPCT9.Name = "SellPCT9";
			FormulaData SellPCT10 = (VSell10 / VarZS10) * 100; SellPCT10.Name = "SellPCT10";


			// ===== Binary 川流輸出 =====
			// 每個川流代表一個時間週期，由上至下 (200, 180, 160, ..., 20)
			// 共 10 條川流，從 0 到 20
			
			FormulaData width = 10; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 20; highest.Name = "highest";
			// (20 - 0) / 10 gives each stripe a height of 2.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			
			// Each level is 2 below the one before. band1 is 18, band5 is 10, band10 is 0 and
			// band11 is -2, so the stripes run from 18–16 at the top down to 0–(-2) at the bottom,
			// and the level 20 is never used as a boundary. Eleven levels are needed for ten
			// stripes because each stripe spans two neighbouring levels.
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

			// BR1 (200-日) - Buyers vs Sellers
			FormulaData track1_BR1 = IF(BuyPCT10 >= SellPCT10, band1, band2); track1_BR1.Name = "track1_BR1"; track1_BR1.SetAttrs("Width2,ColorBlack");
			// The two tracks hold the same two levels and only swap which one is upper, so the
			// stripe's position never changes; only the order of its edges flips with the
			// comparison. Ties count for buyers because the test is >=.
			FormulaData track2_BR1 = IF(BuyPCT10 >= SellPCT10, band2, band1); track2_BR1.Name = "track2_BR1"; track2_BR1.SetAttrs("Width2,ColorBlack");
			// Text display is switched off for both tracks, leaving their black width-2 lines and
			// the fill between them.
			SETTEXTVISIBLE(track1_BR1, false);
			SETTEXTVISIBLE(track2_BR1, false);
			// The two fills share the same pair of tracks and use conditions that are complements
			// of each other, so each bar takes one colour. Changing one condition without the
			// other can leave a bar unfilled or filled twice.
			FormulaData FILL1a = FILLRGN(BuyPCT10 >= SellPCT10, track1_BR1, track2_BR1); FILL1a.SetAttrs("Brush#FF0000FF"); // Buyer (Blue)
			FormulaData FILL1b = FILLRGN(BuyPCT10 < SellPCT10, track1_BR1, track2_BR1); FILL1b.SetAttrs("Brush#FFFF0000"); // Seller (Red)
			
			// BR2 (180-日)
			FormulaData track1_BR2 = IF(BuyPCT9 >= SellPCT9, band2, band3); track1_BR2.Name = "track1_BR2"; track1_BR2.SetAttrs("Width2,ColorBlack");
			// Each block below repeats BR1 one level lower with the next shorter smoothing. BR2
			// uses index 9 between band2 and band3, and so on down to BR10, which uses index 1
			// between band10 and band11.
			FormulaData track2_BR2 = IF(BuyPCT9 >= SellPCT9, band3, band2); track2_BR2.Name = "track2_BR2"; track2_BR2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR2, false);
			SETTEXTVISIBLE(track2_BR2, false);
			FormulaData FILL1c = FILLRGN(BuyPCT9 >= SellPCT9, track1_BR2, track2_BR2); FILL1c.SetAttrs("Brush#FF0000FF");
			FormulaData FILL1d = FILLRGN(BuyPCT9 < SellPCT9, track1_BR2, track2_BR2); FILL1d.SetAttrs("Brush#FFFF0000");
			
			// BR3 (160-日)
			FormulaData track1_BR3 = IF(BuyPCT8 >= SellPCT8, band3, band4); track1_BR3.Name = "track1_BR3"; track1_BR3.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR3 = IF(BuyPCT8 >= SellPCT8, band4, band3); track2_BR3.Name = "track2_BR3"; track2_BR3.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR3, false);
			SETTEXTVISIBLE(track2_BR3, false);
			FormulaData FILL1e = FILLRGN(BuyPCT8 >= SellPCT8, track1_BR3, track2_BR3); FILL1e.SetAttrs("Brush#FF0000FF");
			FormulaData FILL1f = FILLRGN(BuyPCT8 < SellPCT8, track1_BR3, track2_BR3); FILL1f.SetAttrs("Brush#FFFF0000");
			
			// BR4 (140-日)
			FormulaData track1_BR4 = IF(BuyPCT7 >= SellPCT7, band4, band5); track1_BR4.Name = "track1_BR4"; track1_BR4.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR4 = IF(BuyPCT7 >= SellPCT7, band5, band4); track2_BR4.Name = "track2_BR4"; track2_BR4.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR4, false);
			SETTEXTVISIBLE(track2_BR4, false);
			FormulaData FILL1g = FILLRGN(BuyPCT7 >= SellPCT7, track1_BR4, track2_BR4); FILL1g.SetAttrs("Brush#FF0000FF");
			FormulaData FILL1h = FILLRGN(BuyPCT7 < SellPCT7, track1_BR4, track2_BR4); FILL1h.SetAttrs("Brush#FFFF0000");
			
			// BR5 (120-日)
			FormulaData track1_BR5 = IF(BuyPCT6 >= SellPCT6, band5, band6); track1_BR5.Name = "track1_BR5"; track1_BR5.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR5 = IF(BuyPCT6 >= SellPCT6, band6, band5); track2_BR5.Name = "track2_BR5"; track2_BR5.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR5, false);
			SETTEXTVISIBLE(track2_BR5, false);
			FormulaData FILL1i = FILLRGN(BuyPCT6 >= SellPCT6, track1_BR5, track2_BR5); FILL1i.SetAttrs("Brush#FF0000FF");
			FormulaData FILL1j = FILLRGN(BuyPCT6 < SellPCT6, track1_BR5, track2_BR5); FILL1j.SetAttrs("Brush#FFFF0000");
			
			// BR6 (100-日)
			FormulaData track1_BR6 = IF(BuyPCT5 >= SellPCT5, band6, band7); track1_BR6.Name = "track1_BR6"; track1_BR6.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR6 = IF(BuyPCT5 >= SellPCT5, band7, band6); track2_BR6.Name = "track2_BR6"; track2_BR6.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR6, false);
			SETTEXTVISIBLE(track2_BR6, false);
			// From BR6 down, the five shorter periods (100 to 20) use a second pair of brushes, so
			// the lower five stripes are coloured differently from the upper five.
			FormulaData FILL1k = FILLRGN(BuyPCT5 >= SellPCT5, track1_BR6, track2_BR6); FILL1k.SetAttrs("Brush#FF00FFFF"); // Buyer (Cyan)
			FormulaData FILL1l = FILLRGN(BuyPCT5 < SellPCT5, track1_BR6, track2_BR6); FILL1l.SetAttrs("Brush#FFFF00FF"); // Seller (Magenta)
			
			// BR7 (80-日)
			FormulaData track1_BR7 = IF(BuyPCT4 >= SellPCT4, band7, band8); track1_BR7.Name = "track1_BR7"; track1_BR7.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR7 = IF(BuyPCT4 >= SellPCT4, band8, band7); track2_BR7.Name = "track2_BR7"; track2_BR7.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR7, false);
			SETTEXTVISIBLE(track2_BR7, false);
			FormulaData FILL1m = FILLRGN(BuyPCT4 >= SellPCT4, track1_BR7, track2_BR7); FILL1m.SetAttrs("Brush#FF00FFFF");
			FormulaData FILL1n = FILLRGN(BuyPCT4 < SellPCT4, track1_BR7, track2_BR7); FILL1n.SetAttrs("Brush#FFFF00FF");
			
			// BR8 (60-日)
			FormulaData track1_BR8 = IF(BuyPCT3 >= SellPCT3, band8, band9); track1_BR8.Name = "track1_BR8"; track1_BR8.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR8 = IF(BuyPCT3 >= SellPCT3, band9, band8); track2_BR8.Name = "track2_BR8"; track2_BR8.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR8, false);
			SETTEXTVISIBLE(track2_BR8, false);
			FormulaData FILL1o = FILLRGN(BuyPCT3 >= SellPCT3, track1_BR8, track2_BR8); FILL1o.SetAttrs("Brush#FF00FFFF");
			FormulaData FILL1p = FILLRGN(BuyPCT3 < SellPCT3, track1_BR8, track2_BR8); FILL1p.SetAttrs("Brush#FFFF00FF");
			
			// BR9 (40-日)
			FormulaData track1_BR9 = IF(BuyPCT2 >= SellPCT2, band9, band10); track1_BR9.Name = "track1_BR9"; track1_BR9.SetAttrs("Width2,ColorBlack");
			FormulaData track2_BR9 = IF(BuyPCT2 >= SellPCT2, band10, band9); track2_BR9.Name = "track2_BR9"; track2_BR9.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR9, false);
			SETTEXTVISIBLE(track2_BR9, false);
			FormulaData FILL1q = FILLRGN(BuyPCT2 >= SellPCT2, track1_BR9, track2_BR9); FILL1q.SetAttrs("Brush#FF00FFFF");
			FormulaData FILL1r = FILLRGN(BuyPCT2 < SellPCT2, track1_BR9, track2_BR9); FILL1r.SetAttrs("Brush#FFFF00FF");
			
			// BR10 (20-日)
			FormulaData track1_BR10 = IF(BuyPCT1 >= SellPCT1, band10, band11); track1_BR10.Name = "track1_BR10"; track1_BR10.SetAttrs("Width2,ColorBlack");
			// The shortest period sits in the lowest stripe, which spans 0 down to -2.
			FormulaData track2_BR10 = IF(BuyPCT1 >= SellPCT1, band11, band10); track2_BR10.Name = "track2_BR10"; track2_BR10.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR10, false);
			SETTEXTVISIBLE(track2_BR10, false);
			FormulaData FILL1s = FILLRGN(BuyPCT1 >= SellPCT1, track1_BR10, track2_BR10); FILL1s.SetAttrs("Brush#FF00FFFF");
			FormulaData FILL1t = FILLRGN(BuyPCT1 < SellPCT1, track1_BR10, track2_BR10); FILL1t.SetAttrs("Brush#FFFF00FF");

			// Lists each stripe's two tracks followed by its two fills, 40 series in all, from BR1
			// down to BR10. The VBuy, Avg, VarZ and PCT series are not in the package, so only
			// tracks and fills are returned.
			return new FormulaPackage(new FormulaData[]
			{
				track1_BR1, track2_BR1, FILL1a, FILL1b,
				track1_BR2, track2_BR2, FILL1c, FILL1d,
				track1_BR3, track2_BR3, FILL1e, FILL1f,
				track1_BR4, track2_BR4, FILL1g, FILL1h,
				track1_BR5, track2_BR5, FILL1i, FILL1j,
				track1_BR6, track2_BR6, FILL1k, FILL1l,
				track1_BR7, track2_BR7, FILL1m, FILL1n,
				track1_BR8, track2_BR8, FILL1o, FILL1p,
				track1_BR9, track2_BR9, FILL1q, FILL1r,
				track1_BR10, track2_BR10, FILL1s, FILL1t
			}, "");
		}

		/// <summary>
		/// Display name returned for the formula; the Description below returns an empty string.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Binary";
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
