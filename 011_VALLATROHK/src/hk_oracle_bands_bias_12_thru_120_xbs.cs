/*
 * Flags bars where a score built from ten price deviations drops below its own 3-bar average. The
 * close is compared with moving averages of periods 12 to 120 in steps of 12. Each deviation
 * becomes a 0 or 1 flag, and the flags are summed and multiplied by 10. The resulting score is
 * smoothed over three bars, and CROSSBELOW of the score against that smoothed line is the only
 * series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Bias_12_Thru_120_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Bias_12_Thru_120_XBS()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before CLOSE and MA are used in the expressions that follow.
			DataProvider = DP;
			// For example, a close of 95 against a 12-bar average of 100 gives -5. Periods rise by
			// 12 on each line, up to 120 for BIAS50.
			FormulaData BIAS5 = (CLOSE - MA(CLOSE, 12)) / MA(CLOSE, 12) * 100;
			BIAS5.Name = "BIAS5";
			FormulaData BIAS10 = (CLOSE - MA(CLOSE, 24)) / MA(CLOSE, 24) * 100;
			BIAS10.Name = "BIAS10";
			FormulaData BIAS15 = (CLOSE - MA(CLOSE, 36)) / MA(CLOSE, 36) * 100;
			BIAS15.Name = "BIAS15";
			FormulaData BIAS20 = (CLOSE - MA(CLOSE, 48)) / MA(CLOSE, 48) * 100;
			BIAS20.Name = "BIAS20";
			FormulaData BIAS25 = (CLOSE - MA(CLOSE, 60)) / MA(CLOSE, 60) * 100;
			BIAS25.Name = "BIAS25";
			FormulaData BIAS30 = (CLOSE - MA(CLOSE, 72)) / MA(CLOSE, 72) * 100;
			BIAS30.Name = "BIAS30";
			FormulaData BIAS35 = (CLOSE - MA(CLOSE, 84)) / MA(CLOSE, 84) * 100;
			BIAS35.Name = "BIAS35";
			FormulaData BIAS40 = (CLOSE - MA(CLOSE, 96)) / MA(CLOSE, 96) * 100;
			BIAS40.Name = "BIAS40";
			FormulaData BIAS45 = (CLOSE - MA(CLOSE, 108)) / MA(CLOSE, 108) * 100;
			BIAS45.Name = "BIAS45";
			FormulaData BIAS50 = (CLOSE - MA(CLOSE, 120)) / MA(CLOSE, 120) * 100;
			BIAS50.Name = "BIAS50";
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to 0 in tens.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Yields 1 when the close is at or above the 12-bar average, including equality, and 0
			// otherwise.
			FormulaData A5 = IF(BIAS5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(BIAS10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(BIAS15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(BIAS20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(BIAS25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(BIAS30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(BIAS35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(BIAS40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(BIAS45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(BIAS50 >= 0, 1, 0);
			A50.Name = "A50";
			// Ranges from 0 to 100 in steps of 10; for example, four flags set gives 40.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			// Averages the current Total and the two before it; Totals of 60, 70 and 80 give 70.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Compares Total with its own smoothed line instead of a fixed level. A Total of 60
			// against a TotalA of 70 sits below that line.
			FormulaData Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorRed");
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName
		{
			get
			{
				// The same text as the Name of the returned series.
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
