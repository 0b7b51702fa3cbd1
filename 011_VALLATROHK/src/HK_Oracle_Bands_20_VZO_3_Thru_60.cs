/*
 * Turns each bar's close and volume into twenty oscillator readings over EMA lengths 3, 6, … 60
 * and reduces each reading to a 0/1 flag for whether it is at or above zero. The flags feed three
 * groups of outputs: a breadth score scaled to 0..100 with its 5-bar average, per-length flip
 * signals, and the flags lagged by one and two bars. Everything is built inside Run in dependency
 * order: R first, then the VZO series, then the flags, then what derives from them. Only the flags
 * and their derived series are returned; R and the twenty VZO series stay internal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_VZO_3_Thru_60: FormulaBase
	{
		public HK_Oracle_Bands_20_VZO_3_Thru_60()
			: base()
		{
		}

		/// <summary>
		/// Builds every series on the provider's data and packs 82 of them into the result. The
		/// array order sets the output order, so inserting or reordering an entry shifts every
		/// later position.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, since each later step reads C and V after this
			// point.
			DataProvider = DP;
			// Signs each bar's volume by close direction. A close above the previous close keeps
			// V, and an equal or lower close gives -V, so an unchanged close counts on the
			// negative side.
			FormulaData R = IF(C > REF(C, 1),V,-V); R.Name = "R";
			// Ratio of smoothed signed volume to smoothed volume, in percent; e.g. EMA(R,3)=400
			// and EMA(V,3)=1000 give 40. With non-negative volume, |R| equals V, so the value
			// stays between -100 and 100. The next nineteen lines repeat this with the length
			// growing by 3 up to 60.
			FormulaData VZO1 = 100 * ( EMA(R, 3) / EMA(V, 3)); VZO1.Name = "VZO1";
			FormulaData VZO2 = 100 * ( EMA(R, 6) / EMA(V, 6)); VZO2.Name = "VZO2";
			FormulaData VZO3 = 100 * ( EMA(R, 9) / EMA(V, 9)); VZO3.Name = "VZO3";
			FormulaData VZO4 = 100 * ( EMA(R, 12) / EMA(V, 12)); VZO4.Name = "VZO4";
			FormulaData VZO5 = 100 * ( EMA(R, 15) / EMA(V, 15)); VZO5.Name = "VZO5";
			FormulaData VZO6 = 100 * ( EMA(R, 18) / EMA(V, 18)); VZO6.Name = "VZO6";
			FormulaData VZO7 = 100 * ( EMA(R, 21) / EMA(V, 21)); VZO7.Name = "VZO7";
			FormulaData VZO8 = 100 * ( EMA(R, 24) / EMA(V, 24)); VZO8.Name = "VZO8";
			FormulaData VZO9 = 100 * ( EMA(R, 27) / EMA(V, 27)); VZO9.Name = "VZO9";
			FormulaData VZO10 = 100 * ( EMA(R, 30) / EMA(V, 30)); VZO10.Name = "VZO10";
			FormulaData VZO11 = 100 * ( EMA(R, 33) / EMA(V, 33)); VZO11.Name = "VZO11";
			FormulaData VZO12 = 100 * ( EMA(R, 36) / EMA(V, 36)); VZO12.Name = "VZO12";
			FormulaData VZO13 = 100 * ( EMA(R, 39) / EMA(V, 39)); VZO13.Name = "VZO13";
			FormulaData VZO14 = 100 * ( EMA(R, 42) / EMA(V, 42)); VZO14.Name = "VZO14";
			FormulaData VZO15 = 100 * ( EMA(R, 45) / EMA(V, 45)); VZO15.Name = "VZO15";
			FormulaData VZO16 = 100 * ( EMA(R, 48) / EMA(V, 48)); VZO16.Name = "VZO16";
			FormulaData VZO17 = 100 * ( EMA(R, 51) / EMA(V, 51)); VZO17.Name = "VZO17";
			FormulaData VZO18 = 100 * ( EMA(R, 54) / EMA(V, 54)); VZO18.Name = "VZO18";
			FormulaData VZO19 = 100 * ( EMA(R, 57) / EMA(V, 57)); VZO19.Name = "VZO19";
			FormulaData VZO20 = 100 * ( EMA(R, 60) / EMA(V, 60)); VZO20.Name = "VZO20";
			// Flags 1 when the reading is zero or above, so a reading of exactly 0 counts as
			// positive. The same test is applied to each of the twenty lengths below.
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
			// Each flag is worth 5 points, so twenty flags span 0..100; e.g. 13 lengths at or
			// above zero give 65. Width and colour attributes are set only on this series and the
			// next.
			FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// Plain 5-bar moving average of the score; e.g. scores 65, 70, 70, 75, 80 average to
			// 72.
			FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Gives +1 on the bar where the flag turns from 0 to 1, -1 where it turns from 1 to 0,
			// and 0 while it holds. For example, flags 0, 1, 1, 0 over four bars give +1 on the
			// second bar, 0 on the third and -1 on the fourth. The next nineteen lines apply the
			// same rule to each length.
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
			// Each flag is copied one and two bars back and exported as separate series. For
			// example, with flags 1, 0, 0 on the last three bars, R1 reads 0 and R2 reads 1 on the
			// latest bar.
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

			// Output order is the twenty flags, then Total and TotalA, then the twenty flip
			// signals, then an R1/R2 pair for each length.
			return new FormulaPackage(new FormulaData[]{A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,Total,TotalA,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20}, "");
		}

		/// <summary>
		/// Fixed texts returned regardless of the data; the description is empty.
		/// </summary>
		public override string LongName { get { return "Template"; } }
		public override string Description { get { return ""; } }

	}
}
