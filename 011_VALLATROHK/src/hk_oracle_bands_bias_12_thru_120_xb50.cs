/*
 * Flags bars where the count of rising 12- to 120-bar price averages falls through a fixed
 * midpoint of 50. The closing price is compared with ten moving averages of periods 12, 24 and so
 * on up to 120, giving ten percentage deviations. Each deviation becomes a 0 or 1 flag, and the
 * ten flags are summed and scaled to a 0–100 score. CROSSBELOW of that score against 50 is the
 * only series handed back to the host.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Bias_12_Thru_120_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_Bias_12_Thru_120_XB50()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before CLOSE and MA appear in any expression below.
			DataProvider = DP;
			// Percentage distance of the close from its 12-bar average; for example, close 105
			// against an average of 100 gives (105 - 100) / 100 * 100 = 5. The nine lines that
			// follow repeat this with periods 24 through 120.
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
			// With highest 110, lowest 0 and width 11, BandWidth is 110 / 11 = 10. The chain below
			// therefore gives band1 = 100, band2 = 90 and so on down to band11 = 0.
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
			// A bias of exactly zero also counts as 1, because the test is >=.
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
			// Each flag adds 10, so Total runs from 0 to 100 in steps of 10; with seven deviations
			// at or above zero, Total is 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Level 50 is reached when five of the ten flags are set. Because Total moves in steps
			// of 10, it can only go below 50 by dropping to 40 or lower.
			FormulaData Event = CROSSBELOW(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorRed");
			// Event is the single output series, and the second argument is an empty string.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName
		{
			get
			{
				// Matches the Name given to the returned series.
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
