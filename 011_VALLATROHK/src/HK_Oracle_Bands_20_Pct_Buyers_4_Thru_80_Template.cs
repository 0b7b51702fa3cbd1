/*
 * Builds an indicator from each bar's high, low, open and close, and produces 84 output series.
 * Each bar is first scored from 0 to 100 by where the open and close sit within the high-low
 * range. That score is smoothed over twenty lookback lengths and thresholded at 50, which gives
 * twenty 0/1 flags. The flags are then summed into a scaled Total with a smoothed copy, turned
 * into +1/−1 flip signals, and lagged by one and two bars. Everything is computed in one pass of
 * Run, and each series gets a Name for the returned package.
 */
namespace VALLATRO.HK
{
	using System;
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	/// <summary>
	/// This is grouped under the "LANDERA" category. Its outputs are twenty flags, Total, TotalA,
	/// twenty turn signals and the one-bar and two-bar lagged flags.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Pct_Buyers_4_Thru_80_Template : FormulaBase
	{
		/// <summary>
		/// The constructor is empty because all the work happens in Run.
		/// </summary>
		public HK_Oracle_Bands_20_Pct_Buyers_4_Thru_80_Template()
		{ }
			
		/// <summary>
		/// Run must set DataProvider before any formula is built, because HIGH, LOW, OPEN and CLOSE
		/// read their bars through it. Each flag in turn feeds the Total, signal and lag series
		/// built below it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Initialize inherited elements
			DataProvider = DP;
			
			// Plot the values of the indicator. 
			FormulaData A1 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 4), 2), 2) > 50), 1, 0); A1.Name = "A1";
			// A1 above and A2 through A20 here differ only in the first MA length, which is 4 for
			// A1 and rises by 4 up to 80 for A20. The raw score is
			// ((HIGH−OPEN)+(CLOSE−LOW))/(HIGH−LOW)/2*100, which falls between 0 and 100 on a
			// normal bar. For example, with HIGH 10, LOW 6, OPEN 7 and CLOSE 9, the score is
			// (3+3)/4/2*100 = 75. A bar with HIGH equal to LOW would divide by zero, so it gets 50
			// instead. The score is averaged with MA over N bars, then with MA over 2 bars twice.
			// The flag is 1 only when the result is strictly above 50, so a value of exactly 50
			// gives 0.
			FormulaData A2 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 8), 2), 2) > 50), 1, 0); A2.Name = "A2";
			FormulaData A3 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 12), 2), 2) > 50), 1, 0); A3.Name = "A3";
			FormulaData A4 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 16), 2), 2) > 50), 1, 0); A4.Name = "A4";
			FormulaData A5 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 20), 2), 2) > 50), 1, 0); A5.Name = "A5";
			FormulaData A6 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 24), 2), 2) > 50), 1, 0); A6.Name = "A6";
			FormulaData A7 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 28), 2), 2) > 50), 1, 0); A7.Name = "A7";
			FormulaData A8 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 32), 2), 2) > 50), 1, 0); A8.Name = "A8";
			FormulaData A9 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 36), 2), 2) > 50), 1, 0); A9.Name = "A9";
			FormulaData A10 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 40), 2), 2) > 50), 1, 0); A10.Name = "A10";
			FormulaData A11 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 44), 2), 2) > 50), 1, 0); A11.Name = "A11";
			FormulaData A12 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 48), 2), 2) > 50), 1, 0); A12.Name = "A12";
			FormulaData A13 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 52), 2), 2) > 50), 1, 0); A13.Name = "A13";
			FormulaData A14 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 56), 2), 2) > 50), 1, 0); A14.Name = "A14";
			FormulaData A15 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 60), 2), 2) > 50), 1, 0); A15.Name = "A15";
			FormulaData A16 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 64), 2), 2) > 50), 1, 0); A16.Name = "A16";
			FormulaData A17 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 68), 2), 2) > 50), 1, 0); A17.Name = "A17";
			FormulaData A18 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 72), 2), 2) > 50), 1, 0); A18.Name = "A18";
			FormulaData A19 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 76), 2), 2) > 50), 1, 0); A19.Name = "A19";
			FormulaData A20 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 80), 2), 2) > 50), 1, 0); A20.Name = "A20";
			// Each flag is 0 or 1, so the sum runs from 0 to 20, and scaling by 2.5 maps it onto 0
			// to 50. For example, 12 flags set gives 12*2.5 = 30, and all twenty set gives 50.
			FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 2.5;
			// SetAttrs passes the width and colour settings as one comma-separated string.
			Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA is a three-bar MA of Total, so it lags Total and smooths its steps, which
			// move in multiples of 2.5.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Each signal compares a flag with its own value one bar earlier. It gives +1 when the
			// flag turns from 0 to 1, −1 when it turns from 1 to 0, and 0 when it is unchanged.
			// For example, if A1 runs 0, 1, 1, 0 over four bars, A1Sig gives 1, 0 and −1 on the
			// last three. The same pattern repeats for A2 through A20.
			FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0)); A1Sig.Name = "A1Sig";
			FormulaData A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0)); A2Sig.Name = "A2Sig";
			FormulaData A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0)); A3Sig.Name = "A3Sig";
			FormulaData A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0)); A4Sig.Name = "A4Sig";
			FormulaData A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0)); A5Sig.Name = "A5Sig";
			FormulaData A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0)); A6Sig.Name = "A6Sig";
			FormulaData A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0)); A7Sig.Name = "A7Sig";
			FormulaData A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0)); A8Sig.Name = "A8Sig";
			FormulaData A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0)); A9Sig.Name = "A9Sig";
			FormulaData A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0)); A10Sig.Name = "A10Sig";
			FormulaData A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0)); A11Sig.Name = "A11Sig";
			FormulaData A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0)); A12Sig.Name = "A12Sig";
			FormulaData A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0)); A13Sig.Name = "A13Sig";
			FormulaData A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0)); A14Sig.Name = "A14Sig";
			FormulaData A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0)); A15Sig.Name = "A15Sig";
			FormulaData A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0)); A16Sig.Name = "A16Sig";
			FormulaData A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0)); A17Sig.Name = "A17Sig";
			FormulaData A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0)); A18Sig.Name = "A18Sig";
			FormulaData A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0)); A19Sig.Name = "A19Sig";
			FormulaData A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0)); A20Sig.Name = "A20Sig";
			// The R1 and R2 series repeat each flag shifted back one and two bars. They are built
			// in pairs, flag by flag, and go into the package in that interleaved order after the
			// twenty signals.
			FormulaData R1A1 = REF(A1, 1); R1A1.Name = "R1A1";
			FormulaData R2A1 = REF(A1, 2); R2A1.Name = "R2A1";
			FormulaData R1A2 = REF(A2, 1); R1A2.Name = "R1A2";
			FormulaData R2A2 = REF(A2, 2); R2A2.Name = "R2A2";
			FormulaData R1A3 = REF(A3, 1); R1A3.Name = "R1A3";
			FormulaData R2A3 = REF(A3, 2); R2A3.Name = "R2A3";
			FormulaData R1A4 = REF(A4, 1); R1A4.Name = "R1A4";
			FormulaData R2A4 = REF(A4, 2); R2A4.Name = "R2A4";
			FormulaData R1A5 = REF(A5, 1); R1A5.Name = "R1A5";
			FormulaData R2A5 = REF(A5, 2); R2A5.Name = "R2A5";
			FormulaData R1A6 = REF(A6, 1); R1A6.Name = "R1A6";
			FormulaData R2A6 = REF(A6, 2); R2A6.Name = "R2A6";
			FormulaData R1A7 = REF(A7, 1); R1A7.Name = "R1A7";
			FormulaData R2A7 = REF(A7, 2); R2A7.Name = "R2A7";
			FormulaData R1A8 = REF(A8, 1); R1A8.Name = "R1A8";
			FormulaData R2A8 = REF(A8, 2); R2A8.Name = "R2A8";
			FormulaData R1A9 = REF(A9, 1); R1A9.Name = "R1A9";
			FormulaData R2A9 = REF(A9, 2); R2A9.Name = "R2A9";
			FormulaData R1A10 = REF(A10, 1); R1A10.Name = "R1A10";
			FormulaData R2A10 = REF(A10, 2); R2A10.Name = "R2A10";
			FormulaData R1A11 = REF(A11, 1); R1A11.Name = "R1A11";
			FormulaData R2A11 = REF(A11, 2); R2A11.Name = "R2A11";
			FormulaData R1A12 = REF(A12, 1); R1A12.Name = "R1A12";
			FormulaData R2A12 = REF(A12, 2); R2A12.Name = "R2A12";
			FormulaData R1A13 = REF(A13, 1); R1A13.Name = "R1A13";
			FormulaData R2A13 = REF(A13, 2); R2A13.Name = "R2A13";
			FormulaData R1A14 = REF(A14, 1); R1A14.Name = "R1A14";
			FormulaData R2A14 = REF(A14, 2); R2A14.Name = "R2A14";
			FormulaData R1A15 = REF(A15, 1); R1A15.Name = "R1A15";
			FormulaData R2A15 = REF(A15, 2); R2A15.Name = "R2A15";
			FormulaData R1A16 = REF(A16, 1); R1A16.Name = "R1A16";
			FormulaData R2A16 = REF(A16, 2); R2A16.Name = "R2A16";
			FormulaData R1A17 = REF(A17, 1); R1A17.Name = "R1A17";
			FormulaData R2A17 = REF(A17, 2); R2A17.Name = "R2A17";
			FormulaData R1A18 = REF(A18, 1); R1A18.Name = "R1A18";
			FormulaData R2A18 = REF(A18, 2); R2A18.Name = "R2A18";
			FormulaData R1A19 = REF(A19, 1); R1A19.Name = "R1A19";
			FormulaData R2A19 = REF(A19, 2); R2A19.Name = "R2A19";
			FormulaData R1A20 = REF(A20, 1); R1A20.Name = "R1A20";
			FormulaData R2A20 = REF(A20, 2); R2A20.Name = "R2A20";
			// Return values.
			return new FormulaPackage(new FormulaData[]{A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,Total,TotalA,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20}, "");
		}

		/// <summary>
		/// LongName and Description return fixed strings and do not depend on the data.
		/// </summary>
		public override String LongName { get { return "Template"; } }
		public override String Description { get { return ""; } }
	}
}
