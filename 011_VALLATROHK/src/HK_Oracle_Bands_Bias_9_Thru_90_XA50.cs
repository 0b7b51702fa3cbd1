/*
 * Counts how many of ten percent deviations of CLOSE from MA(CLOSE, n), with n = 9 to 90 in steps
 * of 9, are at or above zero, scales that count by 10, and returns the series marking when that
 * score crosses above 50. Alongside the score, Run builds eleven evenly spaced constant levels
 * from 0 to 100 that match the values the score can take. The crossing series is the only one
 * packaged.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Bias_9_Thru_90_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Bias_9_Thru_90_XA50 () { }

		public override FormulaPackage Run (IDataProvider DP)
		{
			base.DataProvider = (DP);
			// Example: CLOSE 95 with MA 100 gives (95 − 100) / 100 × 100 = −5. The BIAS5 to BIAS50
			// labels step by 5, while the periods step by 9.
			FormulaData BIAS = (((CLOSE - MA (CLOSE, 9))) / MA (CLOSE, 9)) * (100);
			BIAS.Name = ("BIAS5");
			FormulaData BIAS0 = (((CLOSE - MA (CLOSE, 18))) / MA (CLOSE, 18)) * (100);
			BIAS0.Name = ("BIAS10");
			FormulaData BIAS1 = (((CLOSE - MA (CLOSE, 27))) / MA (CLOSE, 27)) * (100);
			BIAS1.Name = ("BIAS15");
			FormulaData BIAS2 = (((CLOSE - MA (CLOSE, 36))) / MA (CLOSE, 36)) * (100);
			BIAS2.Name = ("BIAS20");
			FormulaData BIAS3 = (((CLOSE - MA (CLOSE, 45))) / MA (CLOSE, 45)) * (100);
			BIAS3.Name = ("BIAS25");
			FormulaData BIAS4 = (((CLOSE - MA (CLOSE, 54))) / MA (CLOSE, 54)) * (100);
			BIAS4.Name = ("BIAS30");
			FormulaData BIAS5 = (((CLOSE - MA (CLOSE, 63))) / MA (CLOSE, 63)) * (100);
			BIAS5.Name = ("BIAS35");
			FormulaData BIAS6 = (((CLOSE - MA (CLOSE, 72))) / MA (CLOSE, 72)) * (100);
			BIAS6.Name = ("BIAS40");
			FormulaData BIAS7 = (((CLOSE - MA (CLOSE, 81))) / MA (CLOSE, 81)) * (100);
			BIAS7.Name = ("BIAS45");
			FormulaData BIAS8 = (((CLOSE - MA (CLOSE, 90))) / MA (CLOSE, 90)) * (100);
			BIAS8.Name = ("BIAS50");
			// Changing width, lowest or highest moves every band, since each band is derived from
			// BandWidth in a chain starting at highest.
			FormulaData width = (11);
			width.Name = ("width");
			FormulaData lowest = (0);
			lowest.Name = ("lowest");
			FormulaData highest = (110);
			highest.Name = ("highest");
			// (110 − 0) / 11 = 10, the same step that Total moves in.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = ("BandWidth");
			// Each band is the previous one minus BandWidth: band1 = 100, band2 = 90, down to
			// band11 = 0, so the eleven levels line up with Total's possible values.
			FormulaData band1 = highest - BandWidth;
			band1.Name = ("band1");
			band1.SetAttrs ("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = ("band2");
			band2.SetAttrs ("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = ("band3");
			band3.SetAttrs ("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = ("band4");
			band4.SetAttrs ("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = ("band5");
			band5.SetAttrs ("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = ("band6");
			band6.SetAttrs ("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = ("band7");
			band7.SetAttrs ("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = ("band8");
			band8.SetAttrs ("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = ("band9");
			band9.SetAttrs ("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = ("band10");
			band10.SetAttrs ("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = ("band11");
			band11.SetAttrs ("Width2,ColorBlack");
			// A deviation of exactly 0 counts as 1.
			FormulaData A5 = IF ((BIAS >= (0)), (1), (0));
			A5.Name = ("A5");
			FormulaData A10 = IF ((BIAS0 >= (0)), (1), (0));
			A10.Name = ("A10");
			FormulaData A15 = IF ((BIAS1 >= (0)), (1), (0));
			A15.Name = ("A15");
			FormulaData A20 = IF ((BIAS2 >= (0)), (1), (0));
			A20.Name = ("A20");
			FormulaData A25 = IF ((BIAS3 >= (0)), (1), (0));
			A25.Name = ("A25");
			FormulaData A30 = IF ((BIAS4 >= (0)), (1), (0));
			A30.Name = ("A30");
			FormulaData A35 = IF ((BIAS5 >= (0)), (1), (0));
			A35.Name = ("A35");
			FormulaData A40 = IF ((BIAS6 >= (0)), (1), (0));
			A40.Name = ("A40");
			FormulaData A45 = IF ((BIAS7 >= (0)), (1), (0));
			A45.Name = ("A45");
			FormulaData A50 = IF ((BIAS8 >= (0)), (1), (0));
			A50.Name = ("A50");
			// Multiple of 10 from 0 to 100; all ten deviations non-negative give 100, matching
			// band1.
			FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50)) * (10);
			Total.Name = ("Total");
			Total.SetAttrs ("width2,ColorBlack");
			FormulaData TotalA = MA (Total, 3);
			TotalA.Name = ("TotalA");
			TotalA.SetAttrs ("Width2,ColorRed");
			// Total is compared with the fixed level 50, which band6 also sits at (110 − 6 × 10).
			FormulaData Event = CROSSABOVE (Total, 50);
			Event.Name = ("Event");
			Event.SetAttrs ("Width2,ColorGreen");
			return new FormulaPackage (new FormulaData[] { Event}, "");

		}
		/// <summary>
		/// LongName matches the Name given to the output series.
		/// </summary>
		public override string LongName {
			get { return "Event"; }
		}
		public override string Description {
			get { return ""; }
		}
	}
}
