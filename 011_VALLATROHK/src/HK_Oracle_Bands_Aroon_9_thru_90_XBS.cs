/*
 * Builds a chart indicator that scores how many of ten Aroon lookbacks show UP at or above DOWN,
 * and flags bars where that score drops. Run stores the data provider and then builds eleven fixed
 * horizontal levels from 100 down to 0. It turns each Aroon(n) pair, for n = 9, 18, ..., 90, into
 * a 0/1 flag, sums the flags and scales the sum by 10 into Total, and smooths Total over three
 * bars into TotalA. It then marks where Total crosses below TotalA. Each series is built from ones
 * defined above it, and the returned package holds only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Aroon_9_thru_90_XBS : FormulaBase
	{
		/// <summary>
		/// Holds no state of its own; every series is a local that Run rebuilds from scratch on
		/// each call, so nothing carries over between runs.
		/// </summary>
		public HK_Oracle_Bands_Aroon_9_thru_90_XBS()
		{ }
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any series is built, so every later call to the inherited helpers (IF,
			// FML, MA, CROSSBELOW) runs with this provider in place.
			this.DataProvider = DP;
			// width is the number of equal slices the lowest-to-highest span is cut into, and it
			// is the divisor for BandWidth below.
			FormulaData TradeStation_width_11 = 11;

			// Names only label the series; they are set after each value is created and play no
			// part in the arithmetic.
			TradeStation_width_11.Name = "width";
			FormulaData TradeStation_lowest_0 = 0;

			TradeStation_lowest_0.Name = "lowest";
			// highest sits one BandWidth above the largest value Total can reach, so the first
			// band subtracted from it lands exactly on 100.
			FormulaData TradeStation_highest_110 = 110;

			TradeStation_highest_110.Name = "highest";
			// (110 - 0) / 11 = 10, so consecutive bands are 10 apart.
			FormulaData TradeStation_BandWidth_110_M__0_D_11 = (TradeStation_highest_110 - TradeStation_lowest_0) / TradeStation_width_11;

			TradeStation_BandWidth_110_M__0_D_11.Name = "BandWidth";
			// band1 = 110 - 10 = 100, the value Total takes when all ten flags are 1 (10 * 10).
			FormulaData TradeStation_band1_110_M_BandWidth = TradeStation_highest_110 - TradeStation_BandWidth_110_M__0_D_11;

			TradeStation_band1_110_M_BandWidth.Name = "band1";
			TradeStation_band1_110_M_BandWidth.SetAttrs(@"Width2,ColorBlack");
			// Each later band subtracts BandWidth once more from the band before it, giving 90,
			// 80, 70 and so on; the order matters because each one reads its predecessor.
			FormulaData TradeStation_band2_110_M_BandWidth__M_BandWidth = TradeStation_band1_110_M_BandWidth - TradeStation_BandWidth_110_M__0_D_11;

			TradeStation_band2_110_M_BandWidth__M_BandWidth.Name = "band2";
			TradeStation_band2_110_M_BandWidth__M_BandWidth.SetAttrs(@"Width2,ColorBlack");
			FormulaData TradeStation_band3_110_M_BandWidth__M_BandWidth__M_BandWidth = TradeStation_band2_110_M_BandWidth__M_BandWidth - TradeStation_BandWidth_110_M__0_D_11;

			TradeStation_band3_110_M_BandWidth__M_BandWidth__M_BandWidth.Name = "band3";
			TradeStation_band3_110_M_BandWidth__M_BandWidth__M_BandWidth.SetAttrs(@"Width2,ColorBlack");
			FormulaData TradeStation_band4_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth = TradeStation_band3_110_M_BandWidth__M_BandWidth__M_BandWidth - TradeStation_BandWidth_110_M__0_D_11;

			TradeStation_band4_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.Name = "band4";
			TradeStation_band4_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.SetAttrs(@"Width2,ColorBlack");
			FormulaData TradeStation_band5_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth = TradeStation_band4_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth - TradeStation_BandWidth_110_M__0_D_11;

			TradeStation_band5_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.Name = "band5";
			TradeStation_band5_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.SetAttrs(@"Width2,ColorBlack");
			FormulaData TradeStation_band6_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth = TradeStation_band5_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth - TradeStation_BandWidth_110_M__0_D_11;

			TradeStation_band6_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.Name = "band6";
			TradeStation_band6_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.SetAttrs(@"Width2,ColorBlack");
			FormulaData TradeStation_band7_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth = TradeStation_band6_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth - TradeStation_BandWidth_110_M__0_D_11;

			TradeStation_band7_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.Name = "band7";
			TradeStation_band7_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.SetAttrs(@"Width2,ColorBlack");
			FormulaData TradeStation_band8_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth = TradeStation_band7_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth - TradeStation_BandWidth_110_M__0_D_11;

			TradeStation_band8_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.Name = "band8";
			TradeStation_band8_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.SetAttrs(@"Width2,ColorBlack");
			FormulaData TradeStation_band9_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth = TradeStation_band8_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth - TradeStation_BandWidth_110_M__0_D_11;

			TradeStation_band9_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.Name = "band9";
			TradeStation_band9_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.SetAttrs(@"Width2,ColorBlack");
			FormulaData TradeStation_band10_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth = TradeStation_band9_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth - TradeStation_BandWidth_110_M__0_D_11;

			TradeStation_band10_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.Name = "band10";
			TradeStation_band10_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.SetAttrs(@"Width2,ColorBlack");
			// band11 = 110 - 11 * 10 = 0, equal to lowest, so the eleven bands sit at 100, 90,
			// ..., 0, one level for each value Total can take.
			FormulaData TradeStation_band11_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth = TradeStation_band10_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth - TradeStation_BandWidth_110_M__0_D_11;

			TradeStation_band11_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.Name = "band11";
			TradeStation_band11_110_M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth__M_BandWidth.SetAttrs(@"Width2,ColorBlack");
			// The flag is 1 when Aroon(9) UP minus DOWN is at least 0, so ties count as 1. For
			// example, UP 70 and DOWN 70 gives 1, while UP 40 and DOWN 60 gives 0.
			FormulaData TradeStation_A5_IF_Aroon_9___UP_M_Aroon_9___DOWN__GE__0__THEN__1__ELSE__0 = IF(FML(@"Aroon(9)[UP]") - FML(@"Aroon(9)[DOWN]") >= 0, 1, 0);

			TradeStation_A5_IF_Aroon_9___UP_M_Aroon_9___DOWN__GE__0__THEN__1__ELSE__0.Name = "A5";
			// The remaining flags repeat the same test with the lookback growing by 9 each time,
			// from 18 up to 90. Their names step by 5 (A10 to A50), so the number in a name is a
			// label and not the lookback.
			FormulaData TradeStation_A10_IF_Aroon_18___UP_M_Aroon_18___DOWN__GE__0__THEN__1__ELSE__0 = IF(FML(@"Aroon(18)[UP]") - FML(@"Aroon(18)[DOWN]") >= 0, 1, 0);

			TradeStation_A10_IF_Aroon_18___UP_M_Aroon_18___DOWN__GE__0__THEN__1__ELSE__0.Name = "A10";
			FormulaData TradeStation_A15_IF_Aroon_27___UP_M_Aroon_27___DOWN__GE__0__THEN__1__ELSE__0 = IF(FML(@"Aroon(27)[UP]") - FML(@"Aroon(27)[DOWN]") >= 0, 1, 0);

			TradeStation_A15_IF_Aroon_27___UP_M_Aroon_27___DOWN__GE__0__THEN__1__ELSE__0.Name = "A15";
			FormulaData TradeStation_A20_IF_Aroon_36___UP_M_Aroon_36___DOWN__GE__0__THEN__1__ELSE__0 = IF(FML(@"Aroon(36)[UP]") - FML(@"Aroon(36)[DOWN]") >= 0, 1, 0);

			TradeStation_A20_IF_Aroon_36___UP_M_Aroon_36___DOWN__GE__0__THEN__1__ELSE__0.Name = "A20";
			FormulaData TradeStation_A25_IF_Aroon_45___UP_M_Aroon_45___DOWN__GE__0__THEN__1__ELSE__0 = IF(FML(@"Aroon(45)[UP]") - FML(@"Aroon(45)[DOWN]") >= 0, 1, 0);

			TradeStation_A25_IF_Aroon_45___UP_M_Aroon_45___DOWN__GE__0__THEN__1__ELSE__0.Name = "A25";
			FormulaData TradeStation_A30_IF_Aroon_54___UP_M_Aroon_54___DOWN__GE__0__THEN__1__ELSE__0 = IF(FML(@"Aroon(54)[UP]") - FML(@"Aroon(54)[DOWN]") >= 0, 1, 0);

			TradeStation_A30_IF_Aroon_54___UP_M_Aroon_54___DOWN__GE__0__THEN__1__ELSE__0.Name = "A30";
			FormulaData TradeStation_A35_IF_Aroon_63___UP_M_Aroon_63___DOWN__GE__0__THEN__1__ELSE__0 = IF(FML(@"Aroon(63)[UP]") - FML(@"Aroon(63)[DOWN]") >= 0, 1, 0);

			TradeStation_A35_IF_Aroon_63___UP_M_Aroon_63___DOWN__GE__0__THEN__1__ELSE__0.Name = "A35";
			FormulaData TradeStation_A40_IF_Aroon_72___UP_M_Aroon_72___DOWN__GE__0__THEN__1__ELSE__0 = IF(FML(@"Aroon(72)[UP]") - FML(@"Aroon(72)[DOWN]") >= 0, 1, 0);

			TradeStation_A40_IF_Aroon_72___UP_M_Aroon_72___DOWN__GE__0__THEN__1__ELSE__0.Name = "A40";
			FormulaData TradeStation_A45_IF_Aroon_81___UP_M_Aroon_81___DOWN__GE__0__THEN__1__ELSE__0 = IF(FML(@"Aroon(81)[UP]") - FML(@"Aroon(81)[DOWN]") >= 0, 1, 0);

			TradeStation_A45_IF_Aroon_81___UP_M_Aroon_81___DOWN__GE__0__THEN__1__ELSE__0.Name = "A45";
			FormulaData TradeStation_A50_IF_Aroon_90___UP_M_Aroon_90___DOWN__GE__0__THEN__1__ELSE__0 = IF(FML(@"Aroon(90)[UP]") - FML(@"Aroon(90)[DOWN]") >= 0, 1, 0);

			TradeStation_A50_IF_Aroon_90___UP_M_Aroon_90___DOWN__GE__0__THEN__1__ELSE__0.Name = "A50";
			// The sum of the ten 0/1 flags times 10, so Total is always one of 0, 10, ..., 100.
			// For example, seven lookbacks with UP at or above DOWN give 7 * 10 = 70, which lies
			// on the band at 70.
			FormulaData TradeStation_Total_A5_P_A10_P_A15_P_A20_P_A25_P_A30_P_A35_P_A40_P_A45_P_A50_ST_10 = (TradeStation_A5_IF_Aroon_9___UP_M_Aroon_9___DOWN__GE__0__THEN__1__ELSE__0 + TradeStation_A10_IF_Aroon_18___UP_M_Aroon_18___DOWN__GE__0__THEN__1__ELSE__0 + TradeStation_A15_IF_Aroon_27___UP_M_Aroon_27___DOWN__GE__0__THEN__1__ELSE__0 + TradeStation_A20_IF_Aroon_36___UP_M_Aroon_36___DOWN__GE__0__THEN__1__ELSE__0 + TradeStation_A25_IF_Aroon_45___UP_M_Aroon_45___DOWN__GE__0__THEN__1__ELSE__0 + TradeStation_A30_IF_Aroon_54___UP_M_Aroon_54___DOWN__GE__0__THEN__1__ELSE__0 + TradeStation_A35_IF_Aroon_63___UP_M_Aroon_63___DOWN__GE__0__THEN__1__ELSE__0 + TradeStation_A40_IF_Aroon_72___UP_M_Aroon_72___DOWN__GE__0__THEN__1__ELSE__0 + TradeStation_A45_IF_Aroon_81___UP_M_Aroon_81___DOWN__GE__0__THEN__1__ELSE__0 + TradeStation_A50_IF_Aroon_90___UP_M_Aroon_90___DOWN__GE__0__THEN__1__ELSE__0) * 10;

			TradeStation_Total_A5_P_A10_P_A15_P_A20_P_A25_P_A30_P_A35_P_A40_P_A45_P_A50_ST_10.Name = "Total";
			TradeStation_Total_A5_P_A10_P_A15_P_A20_P_A25_P_A30_P_A35_P_A40_P_A45_P_A50_ST_10.SetAttrs(@"Width2,ColorBlack");
			// A three-bar moving average of Total, so it trails Total. A sudden fall in Total
			// leaves TotalA above it for a bar or more.
			FormulaData TradeStation_TotalA_Average_Total__3_ = MA(TradeStation_Total_A5_P_A10_P_A15_P_A20_P_A25_P_A30_P_A35_P_A40_P_A45_P_A50_ST_10, 3);

			TradeStation_TotalA_Average_Total__3_.Name = "TotalA";
			TradeStation_TotalA_Average_Total__3_.SetAttrs(@"Width2,ColorRed");
			// Event marks bars where Total moves from at or above TotalA to below it. For example,
			// Total holding at 70 for two bars and then falling to 60 gives a three-bar average
			// between 60 and 70, which is above Total, so that bar fires. Because Total moves in
			// steps of 10, losing a single flag is enough to trigger it.
			FormulaData TradeStation_Event_Cross_Below_Total_TotalA = CROSSBELOW(TradeStation_Total_A5_P_A10_P_A15_P_A20_P_A25_P_A30_P_A35_P_A40_P_A45_P_A50_ST_10, TradeStation_TotalA_Average_Total__3_);

			TradeStation_Event_Cross_Below_Total_TotalA.Name = "Event";
			TradeStation_Event_Cross_Below_Total_TotalA.SetAttrs(@"Width2,ColorRed");
			// The package carries the Event series alone, matching the name LongName returns.
			return new FormulaPackage(new FormulaData[] { TradeStation_Event_Cross_Below_Total_TotalA }, "");
		}
		public override string LongName
		{
			// The display name is the same string as the Name given to the returned series.
			get { return @"Event"; }
		}
		public override string Description
		{
			get { return @""; }
		}
	}
}
