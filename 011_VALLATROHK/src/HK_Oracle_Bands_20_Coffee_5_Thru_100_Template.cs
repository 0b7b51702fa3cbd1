/*
 * Scores each bar by where its close sits between a low bound and a high bound, each taken from
 * the current bar and the close ten bars back. It then checks whether twenty weighted moving
 * averages of that score, with periods 5 to 100 in steps of 5, are above zero. The resulting 0/1
 * flags are summed into a 0 to 50 total and smoothed over three bars. Each flag is also turned
 * into a +1/-1/0 transition signal and lagged by one and two bars. Everything is built inside Run
 * from the provider assigned at its start and returned as one package in a fixed order.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using System.ComponentModel;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_20_Coffee_5_Thru_100_Template : FormulaBase
	{
		#region [ FML Stuffs ]

		public HK_Oracle_Bands_20_Coffee_5_Thru_100_Template() { }

		/// <summary>
		/// Builds every output series from DP. Nothing is cached between calls, so each call
		/// rebuilds the full set of 82 series.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so that CLOSE, HIGH and LOW below are read only
			// after DP is in place.
			DataProvider = DP;

			// The upper bound is the greater of the close ten bars ago and the current high, and
			// the next line takes the lower bound the same way. For example, with a high of 105, a
			// low of 95 and an earlier close of 110, the bounds are 110 and 95.
			FormulaData MaxHigh = MAX(CLOSE.REF(10), HIGH); MaxHigh.Name = "MaxHigh";
			FormulaData MinLow = MIN(CLOSE.REF(10), LOW); MinLow.Name = "MinLow";
			FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
			// Range is zero only when the earlier close equals both the high and the low. In that
			// case 0.0001 replaces it so the division below never divides by zero, and the score
			// comes out as 0 because its numerator is also 0.
			FormulaData Divisor = IF(Range == 0, 0.0001, Range); Divisor.Name = "Divisor";
			// Equal to (2*CLOSE - MinLow - MaxHigh) / Range. It stays within -1 to 1 because the
			// close always lies between the two bounds. With bounds 95 and 110 and a close of 100:
			// (5 - 10) / 15 = -0.333.
			FormulaData Coffee = ((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor; Coffee.Name = "Coffee";

			// Each of the twenty flags is 1 only when the weighted average over its period is
			// strictly above zero. An average of exactly zero gives 0. Plot names A1 to A20 map in
			// order to periods 5 to 100.
			FormulaData CoffeeA5 = IF(Coffee.WMA(5) > 0, 1, 0); CoffeeA5.Name = "A1";
			FormulaData CoffeeA10 = IF(Coffee.WMA(10) > 0, 1, 0); CoffeeA10.Name = "A2";
			FormulaData CoffeeA15 = IF(Coffee.WMA(15) > 0, 1, 0); CoffeeA15.Name = "A3";
			FormulaData CoffeeA20 = IF(Coffee.WMA(20) > 0, 1, 0); CoffeeA20.Name = "A4";
			FormulaData CoffeeA25 = IF(Coffee.WMA(25) > 0, 1, 0); CoffeeA25.Name = "A5";
			FormulaData CoffeeA30 = IF(Coffee.WMA(30) > 0, 1, 0); CoffeeA30.Name = "A6";
			FormulaData CoffeeA35 = IF(Coffee.WMA(35) > 0, 1, 0); CoffeeA35.Name = "A7";
			FormulaData CoffeeA40 = IF(Coffee.WMA(40) > 0, 1, 0); CoffeeA40.Name = "A8";
			FormulaData CoffeeA45 = IF(Coffee.WMA(45) > 0, 1, 0); CoffeeA45.Name = "A9";
			FormulaData CoffeeA50 = IF(Coffee.WMA(50) > 0, 1, 0); CoffeeA50.Name = "A10";
			FormulaData CoffeeA55 = IF(Coffee.WMA(55) > 0, 1, 0); CoffeeA55.Name = "A11";
			FormulaData CoffeeA60 = IF(Coffee.WMA(60) > 0, 1, 0); CoffeeA60.Name = "A12";
			FormulaData CoffeeA65 = IF(Coffee.WMA(65) > 0, 1, 0); CoffeeA65.Name = "A13";
			FormulaData CoffeeA70 = IF(Coffee.WMA(70) > 0, 1, 0); CoffeeA70.Name = "A14";
			FormulaData CoffeeA75 = IF(Coffee.WMA(75) > 0, 1, 0); CoffeeA75.Name = "A15";
			FormulaData CoffeeA80 = IF(Coffee.WMA(80) > 0, 1, 0); CoffeeA80.Name = "A16";
			FormulaData CoffeeA85 = IF(Coffee.WMA(85) > 0, 1, 0); CoffeeA85.Name = "A17";
			FormulaData CoffeeA90 = IF(Coffee.WMA(90) > 0, 1, 0); CoffeeA90.Name = "A18";
			FormulaData CoffeeA95 = IF(Coffee.WMA(95) > 0, 1, 0); CoffeeA95.Name = "A19";
			FormulaData CoffeeA100 = IF(Coffee.WMA(100) > 0, 1, 0); CoffeeA100.Name = "A20";

			// Summing twenty 0/1 flags and scaling by 2.5 places Total between 0 and 50. For
			// example, 8 positive flags give 20.
			FormulaData Total = ((CoffeeA5 + CoffeeA10 + CoffeeA15 + CoffeeA20 + CoffeeA25 + CoffeeA30 + CoffeeA35 +
								 CoffeeA40 + CoffeeA45 + CoffeeA50 + CoffeeA55 + CoffeeA60 + CoffeeA65 + CoffeeA70 +
								 CoffeeA75 + CoffeeA80 + CoffeeA85 + CoffeeA90 + CoffeeA95 + CoffeeA100) * (FormulaData)2.5); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

			// Smooths the stepwise Total over three bars, so a single flag flipping moves TotalA
			// by only part of the 2.5 step at first.
			FormulaData TotalA = Total.MA(3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// The signal is +1 on the bar where a flag turns from 0 to 1, -1 where it turns from 1
			// to 0, and 0 while it holds. For example, flag values 0, 1, 1, 0 give signals ?, 1,
			// 0, -1. The flags are always 0 or 1, so these three cases cover every bar.
			FormulaData CoffeeA5Sig = IF((CoffeeA5 == 1) & (CoffeeA5.REF(1) == 0), 1, IF((CoffeeA5 == 0) & (CoffeeA5.REF(1) == 1), -1, 0)); CoffeeA5Sig.Name = "A1Sig";
			FormulaData CoffeeA10Sig = IF((CoffeeA10 == 1) & (CoffeeA10.REF(1) == 0), 1, IF((CoffeeA10 == 0) & (CoffeeA10.REF(1) == 1), -1, 0)); CoffeeA10Sig.Name = "A2Sig";
			FormulaData CoffeeA15Sig = IF((CoffeeA15 == 1) & (CoffeeA15.REF(1) == 0), 1, IF((CoffeeA15 == 0) & (CoffeeA15.REF(1) == 1), -1, 0)); CoffeeA15Sig.Name = "A3Sig";
			FormulaData CoffeeA20Sig = IF((CoffeeA20 == 1) & (CoffeeA20.REF(1) == 0), 1, IF((CoffeeA20 == 0) & (CoffeeA20.REF(1) == 1), -1, 0)); CoffeeA20Sig.Name = "A4Sig";
			FormulaData CoffeeA25Sig = IF((CoffeeA25 == 1) & (CoffeeA25.REF(1) == 0), 1, IF((CoffeeA25 == 0) & (CoffeeA25.REF(1) == 1), -1, 0)); CoffeeA25Sig.Name = "A5Sig";
			FormulaData CoffeeA30Sig = IF((CoffeeA30 == 1) & (CoffeeA30.REF(1) == 0), 1, IF((CoffeeA30 == 0) & (CoffeeA30.REF(1) == 1), -1, 0)); CoffeeA30Sig.Name = "A6Sig";
			FormulaData CoffeeA35Sig = IF((CoffeeA35 == 1) & (CoffeeA35.REF(1) == 0), 1, IF((CoffeeA35 == 0) & (CoffeeA35.REF(1) == 1), -1, 0)); CoffeeA35Sig.Name = "A7Sig";
			FormulaData CoffeeA40Sig = IF((CoffeeA40 == 1) & (CoffeeA40.REF(1) == 0), 1, IF((CoffeeA40 == 0) & (CoffeeA40.REF(1) == 1), -1, 0)); CoffeeA40Sig.Name = "A8Sig";
			FormulaData CoffeeA45Sig = IF((CoffeeA45 == 1) & (CoffeeA45.REF(1) == 0), 1, IF((CoffeeA45 == 0) & (CoffeeA45.REF(1) == 1), -1, 0)); CoffeeA45Sig.Name = "A9Sig";
			FormulaData CoffeeA50Sig = IF((CoffeeA50 == 1) & (CoffeeA50.REF(1) == 0), 1, IF((CoffeeA50 == 0) & (CoffeeA50.REF(1) == 1), -1, 0)); CoffeeA50Sig.Name = "A10Sig";
			FormulaData CoffeeA55Sig = IF((CoffeeA55 == 1) & (CoffeeA55.REF(1) == 0), 1, IF((CoffeeA55 == 0) & (CoffeeA55.REF(1) == 1), -1, 0)); CoffeeA55Sig.Name = "A11Sig";
			FormulaData CoffeeA60Sig = IF((CoffeeA60 == 1) & (CoffeeA60.REF(1) == 0), 1, IF((CoffeeA60 == 0) & (CoffeeA60.REF(1) == 1), -1, 0)); CoffeeA60Sig.Name = "A12Sig";
			FormulaData CoffeeA65Sig = IF((CoffeeA65 == 1) & (CoffeeA65.REF(1) == 0), 1, IF((CoffeeA65 == 0) & (CoffeeA65.REF(1) == 1), -1, 0)); CoffeeA65Sig.Name = "A13Sig";
			FormulaData CoffeeA70Sig = IF((CoffeeA70 == 1) & (CoffeeA70.REF(1) == 0), 1, IF((CoffeeA70 == 0) & (CoffeeA70.REF(1) == 1), -1, 0)); CoffeeA70Sig.Name = "A14Sig";
			FormulaData CoffeeA75Sig = IF((CoffeeA75 == 1) & (CoffeeA75.REF(1) == 0), 1, IF((CoffeeA75 == 0) & (CoffeeA75.REF(1) == 1), -1, 0)); CoffeeA75Sig.Name = "A15Sig";
			FormulaData CoffeeA80Sig = IF((CoffeeA80 == 1) & (CoffeeA80.REF(1) == 0), 1, IF((CoffeeA80 == 0) & (CoffeeA80.REF(1) == 1), -1, 0)); CoffeeA80Sig.Name = "A16Sig";
			FormulaData CoffeeA85Sig = IF((CoffeeA85 == 1) & (CoffeeA85.REF(1) == 0), 1, IF((CoffeeA85 == 0) & (CoffeeA85.REF(1) == 1), -1, 0)); CoffeeA85Sig.Name = "A17Sig";
			FormulaData CoffeeA90Sig = IF((CoffeeA90 == 1) & (CoffeeA90.REF(1) == 0), 1, IF((CoffeeA90 == 0) & (CoffeeA90.REF(1) == 1), -1, 0)); CoffeeA90Sig.Name = "A18Sig";
			FormulaData CoffeeA95Sig = IF((CoffeeA95 == 1) & (CoffeeA95.REF(1) == 0), 1, IF((CoffeeA95 == 0) & (CoffeeA95.REF(1) == 1), -1, 0)); CoffeeA95Sig.Name = "A19Sig";
			FormulaData CoffeeA100Sig = IF((CoffeeA100 == 1) & (CoffeeA100.REF(1) == 0), 1, IF((CoffeeA100 == 0) & (CoffeeA100.REF(1) == 1), -1, 0)); CoffeeA100Sig.Name = "A20Sig";

			// Each flag is exposed as it was one bar and two bars earlier, named R1 and R2 plus
			// the A index rather than the period.
			FormulaData R1A5 = CoffeeA5.REF(1);	R1A5.Name = "R1A1";
			FormulaData R2A5 = CoffeeA5.REF(2); R2A5.Name = "R2A1";
			FormulaData R1A10 = CoffeeA10.REF(1); R1A10.Name = "R1A2";
			FormulaData R2A10 = CoffeeA10.REF(2); R2A10.Name = "R2A2";
			FormulaData R1A15 = CoffeeA15.REF(1); R1A15.Name = "R1A3";
			FormulaData R2A15 = CoffeeA15.REF(2); R2A15.Name = "R2A3";
			FormulaData R1A20 = CoffeeA20.REF(1); R1A20.Name = "R1A4";
			FormulaData R2A20 = CoffeeA20.REF(2); R2A20.Name = "R2A4";
			FormulaData R1A25 = CoffeeA25.REF(1); R1A25.Name = "R1A5";
			FormulaData R2A25 = CoffeeA25.REF(2); R2A25.Name = "R2A5";
			FormulaData R1A30 = CoffeeA30.REF(1); R1A30.Name = "R1A6";
			FormulaData R2A30 = CoffeeA30.REF(2); R2A30.Name = "R2A6";
			FormulaData R1A35 = CoffeeA35.REF(1); R1A35.Name = "R1A7";
			FormulaData R2A35 = CoffeeA35.REF(2); R2A35.Name = "R2A7";
			FormulaData R1A40 = CoffeeA40.REF(1); R1A40.Name = "R1A8";
			FormulaData R2A40 = CoffeeA40.REF(2); R2A40.Name = "R2A8";
			FormulaData R1A45 = CoffeeA45.REF(1); R1A45.Name = "R1A9";
			FormulaData R2A45 = CoffeeA45.REF(2); R2A45.Name = "R2A9";
			FormulaData R1A50 = CoffeeA50.REF(1); R1A50.Name = "R1A10";
			FormulaData R2A50 = CoffeeA50.REF(2); R2A50.Name = "R2A10";
			FormulaData R1A55 = CoffeeA55.REF(1); R1A55.Name = "R1A11";
			FormulaData R2A55 = CoffeeA55.REF(2); R2A55.Name = "R2A11";
			FormulaData R1A60 = CoffeeA60.REF(1); R1A60.Name = "R1A12";
			FormulaData R2A60 = CoffeeA60.REF(2); R2A60.Name = "R2A12";
			FormulaData R1A65 = CoffeeA65.REF(1); R1A65.Name = "R1A13";
			FormulaData R2A65 = CoffeeA65.REF(2); R2A65.Name = "R2A13";
			FormulaData R1A70 = CoffeeA70.REF(1); R1A70.Name = "R1A14";
			FormulaData R2A70 = CoffeeA70.REF(2); R2A70.Name = "R2A14";
			FormulaData R1A75 = CoffeeA75.REF(1); R1A75.Name = "R1A15";
			FormulaData R2A75 = CoffeeA75.REF(2); R2A75.Name = "R2A15";
			FormulaData R1A80 = CoffeeA80.REF(1); R1A80.Name = "R1A16";
			FormulaData R2A80 = CoffeeA80.REF(2); R2A80.Name = "R2A16";
			FormulaData R1A85 = CoffeeA85.REF(1); R1A85.Name = "R1A17";
			FormulaData R2A85 = CoffeeA85.REF(2); R2A85.Name = "R2A17";
			FormulaData R1A90 = CoffeeA90.REF(1); R1A90.Name = "R1A18";
			FormulaData R2A90 = CoffeeA90.REF(2); R2A90.Name = "R2A18";
			FormulaData R1A95 = CoffeeA95.REF(1); R1A95.Name = "R1A19";
			FormulaData R2A95 = CoffeeA95.REF(2); R2A95.Name = "R2A19";
			FormulaData R1A100 = CoffeeA100.REF(1); R1A100.Name = "R1A20";
			FormulaData R2A100 = CoffeeA100.REF(2); R2A100.Name = "R2A20";

			// Output order: the twenty flags from short period to long, then Total and TotalA,
			// then the twenty signals in the same period order, then the forty lagged series in
			// pairs (one bar back, two bars back) per period. Moving an entry shifts the position
			// of every series after it.
			return new FormulaPackage(new FormulaData[] {
				CoffeeA5, CoffeeA10, CoffeeA15, CoffeeA20, CoffeeA25, CoffeeA30, CoffeeA35, CoffeeA40, CoffeeA45, CoffeeA50, CoffeeA55, CoffeeA60, CoffeeA65, CoffeeA70, CoffeeA75, CoffeeA80, CoffeeA85, CoffeeA90, CoffeeA95, CoffeeA100, Total, TotalA,
				CoffeeA5Sig, CoffeeA10Sig, CoffeeA15Sig, CoffeeA20Sig, CoffeeA25Sig, CoffeeA30Sig, CoffeeA35Sig, CoffeeA40Sig, CoffeeA45Sig, CoffeeA50Sig, CoffeeA55Sig, CoffeeA60Sig, CoffeeA65Sig, CoffeeA70Sig, CoffeeA75Sig, CoffeeA80Sig, CoffeeA85Sig, CoffeeA90Sig, CoffeeA95Sig, CoffeeA100Sig,
				R1A5, R2A5, R1A10, R2A10, R1A15, R2A15, R1A20, R2A20, R1A25, R2A25, R1A30, R2A30, R1A35, R2A35, R1A40, R2A40, R1A45, R2A45, R1A50, R2A50, R1A55, R2A55, R1A60, R2A60, R1A65, R2A65, R1A70, R2A70, R1A75, R2A75, R1A80, R2A80, R1A85, R2A85, R1A90, R2A90, R1A95, R2A95, R1A100, R2A100,
			}, "");
		}

		/// <summary>
		/// The display name is fixed, and the description below is empty.
		/// </summary>
		public override string LongName => "Template";

		public override string Description => "";

        #endregion [ FML Stuffs ]
    }
}
