/*
 * Builds a DeMarker-style stack from bar highs and lows and returns one crossing series. Rises in
 * the high and drops in the low are averaged with MA over ten periods, from 8 to 80 in steps of 8.
 * Each pair of averages becomes a 0–100 ratio, and each ratio is flagged 1 when it is at or above
 * 50. The ten flags are summed and scaled into Total, and CROSSABOVE tests Total against TotalA,
 * its 3-period MA. Only that crossing series goes into the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_DeMarker_1_8_Thru_80_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_DeMarker_1_8_Thru_80_LANDANIX()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is read from the base class in the lines below.
			this.DataProvider = DP;
			FormulaData H = base.H;
			// Up-move is the rise of the high over REF(H, 1), or 0 when the high did not rise; a
			// high going from 10 to 12 gives 2, and from 12 to 11 gives 0.
			FormulaData upMove = FormulaBase.IF(H > FormulaBase.REF(H, 1.0), H - FormulaBase.REF(H, 1.0), 0.0);
			upMove.Name = "A";
			FormulaData L = base.L;
			// Down-move is the drop of the low below REF(L, 1), or 0 when the low rose; an
			// unchanged low falls into the else branch and gives 0, and a low going from 9 to 8
			// gives 1.
			FormulaData downMove = FormulaBase.IF(L > FormulaBase.REF(L, 1.0), 0.0, FormulaBase.REF(L, 1.0) - L);
			downMove.Name = "B";
			// Both averaged inputs are never negative, so while the denominator is positive the
			// ratio stays within 0 to 100 and equals 50 when the two averages match; the nine
			// blocks below repeat this with only the period changed.
			FormulaData deMarker8 = 100.0 * (FormulaBase.MA(upMove, 8.0) / (FormulaBase.MA(upMove, 8.0) + FormulaBase.MA(downMove, 8.0)));
			deMarker8.Name = "D5";
			deMarker8.SetAttrs("ColorGreen");
			FormulaData deMarker16 = 100.0 * (FormulaBase.MA(upMove, 16.0) / (FormulaBase.MA(upMove, 16.0) + FormulaBase.MA(downMove, 16.0)));
			deMarker16.Name = "D10";
			deMarker16.SetAttrs("ColorGreen");
			FormulaData deMarker24 = 100.0 * (FormulaBase.MA(upMove, 24.0) / (FormulaBase.MA(upMove, 24.0) + FormulaBase.MA(downMove, 24.0)));
			deMarker24.Name = "D15";
			deMarker24.SetAttrs("ColorGreen");
			FormulaData deMarker32 = 100.0 * (FormulaBase.MA(upMove, 32.0) / (FormulaBase.MA(upMove, 32.0) + FormulaBase.MA(downMove, 32.0)));
			deMarker32.Name = "D20";
			deMarker32.SetAttrs("ColorGreen");
			FormulaData deMarker40 = 100.0 * (FormulaBase.MA(upMove, 40.0) / (FormulaBase.MA(upMove, 40.0) + FormulaBase.MA(downMove, 40.0)));
			deMarker40.Name = "D25";
			deMarker40.SetAttrs("ColorGreen");
			FormulaData deMarker48 = 100.0 * (FormulaBase.MA(upMove, 48.0) / (FormulaBase.MA(upMove, 48.0) + FormulaBase.MA(downMove, 48.0)));
			deMarker48.Name = "D30";
			deMarker48.SetAttrs("ColorGreen");
			FormulaData deMarker56 = 100.0 * (FormulaBase.MA(upMove, 56.0) / (FormulaBase.MA(upMove, 56.0) + FormulaBase.MA(downMove, 56.0)));
			deMarker56.Name = "D35";
			deMarker56.SetAttrs("ColorGreen");
			FormulaData deMarker64 = 100.0 * (FormulaBase.MA(upMove, 64.0) / (FormulaBase.MA(upMove, 64.0) + FormulaBase.MA(downMove, 64.0)));
			deMarker64.Name = "D40";
			deMarker64.SetAttrs("ColorGreen");
			FormulaData deMarker72 = 100.0 * (FormulaBase.MA(upMove, 72.0) / (FormulaBase.MA(upMove, 72.0) + FormulaBase.MA(downMove, 72.0)));
			deMarker72.Name = "D45";
			deMarker72.SetAttrs("ColorGreen");
			FormulaData deMarker80 = 100.0 * (FormulaBase.MA(upMove, 80.0) / (FormulaBase.MA(upMove, 80.0) + FormulaBase.MA(downMove, 80.0)));
			deMarker80.Name = "D50";
			deMarker80.SetAttrs("ColorGreen");
			// Each flag is 1 when its ratio is at or above 50 and 0 otherwise, so a ratio of
			// exactly 50 counts toward Total.
			FormulaData above8 = FormulaBase.IF(deMarker8 >= 50.0, 1.0, 0.0);
			above8.Name = "A5";
			FormulaData above16 = FormulaBase.IF(deMarker16 >= 50.0, 1.0, 0.0);
			above16.Name = "A10";
			FormulaData above24 = FormulaBase.IF(deMarker24 >= 50.0, 1.0, 0.0);
			above24.Name = "A15";
			FormulaData above32 = FormulaBase.IF(deMarker32 >= 50.0, 1.0, 0.0);
			above32.Name = "A20";
			FormulaData above40 = FormulaBase.IF(deMarker40 >= 50.0, 1.0, 0.0);
			above40.Name = "A25";
			FormulaData above48 = FormulaBase.IF(deMarker48 >= 50.0, 1.0, 0.0);
			above48.Name = "A30";
			FormulaData above56 = FormulaBase.IF(deMarker56 >= 50.0, 1.0, 0.0);
			above56.Name = "A35";
			FormulaData above64 = FormulaBase.IF(deMarker64 >= 50.0, 1.0, 0.0);
			above64.Name = "A40";
			FormulaData above72 = FormulaBase.IF(deMarker72 >= 50.0, 1.0, 0.0);
			above72.Name = "A45";
			FormulaData above80 = FormulaBase.IF(deMarker80 >= 50.0, 1.0, 0.0);
			above80.Name = "A50";
			// Sums the ten 0/1 flags and multiplies by 10, giving 0 to 100 in steps of 10; seven
			// ratios at or above 50 give 70.
			FormulaData total = (above8 + above16 + above24 + above32 + above40 + above48 + above56 + above64 + above72 + above80) * 10.0;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			FormulaData totalAverage = FormulaBase.MA(total, 3.0);
			totalAverage.Name = "TotalA";
			totalAverage.SetAttrs("Width2,ColorRed");
			// Total and TotalA reach the caller only through this series, the single entry in the
			// package below.
			FormulaData signal = FormulaBase.CROSSABOVE(total, totalAverage);
			signal.Name = "Event";
			signal.SetAttrs("ColorGreen");
			return new FormulaPackage(new FormulaData[]
			{
				signal
			}, "");
		}
		/// <summary>
		/// Matches the Name given to the returned series.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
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
