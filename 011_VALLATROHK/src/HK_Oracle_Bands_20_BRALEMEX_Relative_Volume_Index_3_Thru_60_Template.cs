/*
 * Builds a set of chart series that, for 20 lookbacks of 3 to 60 bars in steps of 3, weight each
 * bar's volume against its own n-bar average by whether the close is above the close n bars back,
 * then average that product over n bars. Each averaged value becomes a 0/1 flag. The flags are
 * summed into a breadth count with a 5-bar average, and each flag also yields a flip signal and
 * copies shifted back 1 and 2 bars. All work happens in one pass through Run on the provider it is
 * handed, and the array it returns sets which series come out and in what order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The attribute files the indicator under "HK"; the class holds no state beyond what Run
	/// assigns to DataProvider.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_BRALEMEX_Relative_Volume_Index_3_Thru_60_Template : FormulaBase
	{
		public HK_Oracle_Bands_20_BRALEMEX_Relative_Volume_Index_3_Thru_60_Template()
		{
		}

		/// <summary>
		/// Builds every series lazily from C and V and returns them in one package; each series
		/// gets a Name so it can be told apart in the output.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Must come first, since C, V and every formula call below read from DataProvider.
			DataProvider = DP;
			// For lookback n, a bar scores +1 if C is strictly above the close n bars back and -1
			// otherwise, so an unchanged close counts as -1; that sign times V over its n-bar
			// average is then averaged over n bars. Example with n = 3: C 10 against 9 gives +1, V
			// 200 over an average of 100 gives 2.0; products of 2.0, -0.5 and 0.5 average to about
			// 0.67. The same pattern repeats with the period growing by 3 up to 60.
			var B1 = MA(IF(C > REF(C, 3), 1, -1)*(V/MA(V, 3)), 3); B1.Name = "B1";
			var B2 = MA(IF(C > REF(C, 6), 1, -1)*(V/MA(V, 6)), 6); B2.Name = "B2";
			var B3 = MA(IF(C > REF(C, 9), 1, -1)*(V/MA(V, 9)), 9); B3.Name = "B3";
			var B4 = MA(IF(C > REF(C, 12), 1, -1)*(V/MA(V, 12)), 12); B4.Name = "B4";
			var B5 = MA(IF(C > REF(C, 15), 1, -1)*(V/MA(V, 15)), 15); B5.Name = "B5";
			var B6 = MA(IF(C > REF(C, 18), 1, -1)*(V/MA(V, 18)), 18); B6.Name = "B6";
			var B7 = MA(IF(C > REF(C, 21), 1, -1)*(V/MA(V, 21)), 21); B7.Name = "B7";
			var B8 = MA(IF(C > REF(C, 24), 1, -1)*(V/MA(V, 24)), 24); B8.Name = "B8";
			var B9 = MA(IF(C > REF(C, 27), 1, -1)*(V/MA(V, 27)), 27); B9.Name = "B9";
			var B10 = MA(IF(C > REF(C, 30), 1, -1)*(V/MA(V, 30)), 30); B10.Name = "B10";
			var B11 = MA(IF(C > REF(C, 33), 1, -1)*(V/MA(V, 33)), 33); B11.Name = "B11";
			var B12 = MA(IF(C > REF(C, 36), 1, -1)*(V/MA(V, 36)), 36); B12.Name = "B12";
			var B13 = MA(IF(C > REF(C, 39), 1, -1)*(V/MA(V, 39)), 39); B13.Name = "B13";
			var B14 = MA(IF(C > REF(C, 42), 1, -1)*(V/MA(V, 42)), 42); B14.Name = "B14";
			var B15 = MA(IF(C > REF(C, 45), 1, -1)*(V/MA(V, 45)), 45); B15.Name = "B15";
			var B16 = MA(IF(C > REF(C, 48), 1, -1)*(V/MA(V, 48)), 48); B16.Name = "B16";
			var B17 = MA(IF(C > REF(C, 51), 1, -1)*(V/MA(V, 51)), 51); B17.Name = "B17";
			var B18 = MA(IF(C > REF(C, 54), 1, -1)*(V/MA(V, 54)), 54); B18.Name = "B18";
			var B19 = MA(IF(C > REF(C, 57), 1, -1)*(V/MA(V, 57)), 57); B19.Name = "B19";
			var B20 = MA(IF(C > REF(C, 60), 1, -1)*(V/MA(V, 60)), 60); B20.Name = "B20";

			// A flag is 1 when its B value is zero or above, so an exactly zero average counts as
			// bullish; in the example above, 0.67 gives A1 = 1.
			var A1 = IF(B1 >= 0, 1, 0); A1.Name = "A1";
			var A2 = IF(B2 >= 0, 1, 0); A2.Name = "A2";
			var A3 = IF(B3 >= 0, 1, 0); A3.Name = "A3";
			var A4 = IF(B4 >= 0, 1, 0); A4.Name = "A4";
			var A5 = IF(B5 >= 0, 1, 0); A5.Name = "A5";
			var A6 = IF(B6 >= 0, 1, 0); A6.Name = "A6";
			var A7 = IF(B7 >= 0, 1, 0); A7.Name = "A7";
			var A8 = IF(B8 >= 0, 1, 0); A8.Name = "A8";
			var A9 = IF(B9 >= 0, 1, 0); A9.Name = "A9";
			var A10 = IF(B10 >= 0, 1, 0); A10.Name = "A10";
			var A11 = IF(B11 >= 0, 1, 0); A11.Name = "A11";
			var A12 = IF(B12 >= 0, 1, 0); A12.Name = "A12";
			var A13 = IF(B13 >= 0, 1, 0); A13.Name = "A13";
			var A14 = IF(B14 >= 0, 1, 0); A14.Name = "A14";
			var A15 = IF(B15 >= 0, 1, 0); A15.Name = "A15";
			var A16 = IF(B16 >= 0, 1, 0); A16.Name = "A16";
			var A17 = IF(B17 >= 0, 1, 0); A17.Name = "A17";
			var A18 = IF(B18 >= 0, 1, 0); A18.Name = "A18";
			var A19 = IF(B19 >= 0, 1, 0); A19.Name = "A19";
			var A20 = IF(B20 >= 0, 1, 0); A20.Name = "A20";

			// Counts how many of the 20 lookbacks are non-negative, so Total ranges from 0 to 20;
			// for example, 14 flags at 1 give 14. It is drawn thick and black.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			// A 5-bar average of Total drawn thick and red, so crossings between it and Total show
			// the count turning; counts of 12, 13, 14, 15, 16 average to 14.
			var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
			// Gives +1 on the bar where A1 turns from 0 to 1, -1 where it turns from 1 to 0, and 0
			// while it holds; the two conditions cannot both be true, so the nesting order does
			// not change the result.
			var A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0)); A1Sig.Name = "A1Sig";
			var A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0)); A2Sig.Name = "A2Sig";
			var A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0)); A3Sig.Name = "A3Sig";
			var A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0)); A4Sig.Name = "A4Sig";
			var A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0)); A5Sig.Name = "A5Sig";
			var A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0)); A6Sig.Name = "A6Sig";
			var A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0)); A7Sig.Name = "A7Sig";
			var A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0)); A8Sig.Name = "A8Sig";
			var A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0)); A9Sig.Name = "A9Sig";
			var A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0)); A10Sig.Name = "A10Sig";
			var A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0)); A11Sig.Name = "A11Sig";
			var A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0)); A12Sig.Name = "A12Sig";
			var A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0)); A13Sig.Name = "A13Sig";
			var A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0)); A14Sig.Name = "A14Sig";
			var A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0)); A15Sig.Name = "A15Sig";
			var A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0)); A16Sig.Name = "A16Sig";
			var A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0)); A17Sig.Name = "A17Sig";
			var A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0)); A18Sig.Name = "A18Sig";
			var A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0)); A19Sig.Name = "A19Sig";
			var A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0)); A20Sig.Name = "A20Sig";
			// R1 and R2 series hold each flag as it was 1 and 2 bars back, so a consumer can see
			// the recent flag history on the current bar.
			var R1A1 = REF(A1, 1); R1A1.Name = "R1A1";
			var R2A1 = REF(A1, 2); R2A1.Name = "R2A1";
			var R1A2 = REF(A2, 1); R1A2.Name = "R1A2";
			var R2A2 = REF(A2, 2); R2A2.Name = "R2A2";
			var R1A3 = REF(A3, 1); R1A3.Name = "R1A3";
			var R2A3 = REF(A3, 2); R2A3.Name = "R2A3";
			var R1A4 = REF(A4, 1); R1A4.Name = "R1A4";
			var R2A4 = REF(A4, 2); R2A4.Name = "R2A4";
			var R1A5 = REF(A5, 1); R1A5.Name = "R1A5";
			var R2A5 = REF(A5, 2); R2A5.Name = "R2A5";
			var R1A6 = REF(A6, 1); R1A6.Name = "R1A6";
			var R2A6 = REF(A6, 2); R2A6.Name = "R2A6";
			var R1A7 = REF(A7, 1); R1A7.Name = "R1A7";
			var R2A7 = REF(A7, 2); R2A7.Name = "R2A7";
			var R1A8 = REF(A8, 1); R1A8.Name = "R1A8";
			var R2A8 = REF(A8, 2); R2A8.Name = "R2A8";
			var R1A9 = REF(A9, 1); R1A9.Name = "R1A9";
			var R2A9 = REF(A9, 2); R2A9.Name = "R2A9";
			var R1A10 = REF(A10, 1); R1A10.Name = "R1A10";
			var R2A10 = REF(A10, 2); R2A10.Name = "R2A10";
			var R1A11 = REF(A11, 1); R1A11.Name = "R1A11";
			var R2A11 = REF(A11, 2); R2A11.Name = "R2A11";
			var R1A12 = REF(A12, 1); R1A12.Name = "R1A12";
			var R2A12 = REF(A12, 2); R2A12.Name = "R2A12";
			var R1A13 = REF(A13, 1); R1A13.Name = "R1A13";
			var R2A13 = REF(A13, 2); R2A13.Name = "R2A13";
			var R1A14 = REF(A14, 1); R1A14.Name = "R1A14";
			var R2A14 = REF(A14, 2); R2A14.Name = "R2A14";
			var R1A15 = REF(A15, 1); R1A15.Name = "R1A15";
			var R2A15 = REF(A15, 2); R2A15.Name = "R2A15";
			var R1A16 = REF(A16, 1); R1A16.Name = "R1A16";
			var R2A16 = REF(A16, 2); R2A16.Name = "R2A16";
			var R1A17 = REF(A17, 1); R1A17.Name = "R1A17";
			var R2A17 = REF(A17, 2); R2A17.Name = "R2A17";
			var R1A18 = REF(A18, 1); R1A18.Name = "R1A18";
			var R2A18 = REF(A18, 2); R2A18.Name = "R2A18";
			var R1A19 = REF(A19, 1); R1A19.Name = "R1A19";
			var R2A19 = REF(A19, 2); R2A19.Name = "R2A19";
			var R1A20 = REF(A20, 1); R1A20.Name = "R1A20";
			var R2A20 = REF(A20, 2); R2A20.Name = "R2A20";

			// Package order is flags A1 to A20, then Total and TotalA, then the 20 Sig series,
			// then the R1/R2 pairs per flag; adding or moving a series here changes the positions
			// of everything after it.
			return new FormulaPackage(new[]{
A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,
Total,TotalA,
A1Sig,
A2Sig,
A3Sig,
A4Sig,
A5Sig,
A6Sig,
A7Sig,
A8Sig,
A9Sig,
A10Sig,
A11Sig,
A12Sig,
A13Sig,
A14Sig,
A15Sig,
A16Sig,
A17Sig,
A18Sig,
A19Sig,
A20Sig,
R1A1,
R2A1,
R1A2,
R2A2,
R1A3,
R2A3,
R1A4,
R2A4,
R1A5,
R2A5,
R1A6,
R2A6,
R1A7,
R2A7,
R1A8,
R2A8,
R1A9,
R2A9,
R1A10,
R2A10,
R1A11,
R2A11,
R1A12,
R2A12,
R1A13,
R2A13,
R1A14,
R2A14,
R1A15,
R2A15,
R1A16,
R2A16,
R1A17,
R2A17,
R1A18,
R2A18,
R1A19,
R2A19,
R1A20,
R2A20
			}, "");
		}

		/// <summary>
		/// The display name shown for the indicator; Description is left empty.
		/// </summary>
		public override string LongName { get { return "Template"; } }
		public override string Description { get { return ""; } }
	}
}
