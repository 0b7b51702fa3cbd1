/*
 * Scores each bar by where its open and close fall inside the high-low range, smooths that ratio
 * with ten EMAs of periods 4 through 40, and sets a flag for each EMA at or above 0.5. The flags,
 * times 10, add up to Total, which runs from 0 to 100. Run assigns the data provider first and
 * then builds each series from those above it. It returns a package whose single plot, Event,
 * marks bars where Total crosses below 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Morris_Daily_Pressure_4_Thru_40_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_Morris_Daily_Pressure_4_Thru_40_XB50()
			: base()
		{
		}

		/// <summary>
		/// Rebuilds every series from DP on each call; the class keeps no fields between calls.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before any expression below reads H, L, O or C.
			base.DataProvider = DP;

			FormulaData width = 11d;
			width.Name = "width";

			FormulaData lowest = 0d;
			lowest.Name = "lowest";

			FormulaData highest = 110d;
			highest.Name = "highest";

			// With these constants BandWidth is (110 - 0) / 11 = 10.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// Each band steps down by BandWidth from highest, so band1 is 100, band2 is 90 and
			// band11 reaches 0.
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

			// The ratio is (H-O)+(C-L) over twice the bar range, so it lies from 0 to 1 while O
			// and C stay within H and L. A bar with H equal to L counts as 0.5. Each flag
			// is 1 when the EMA is at least 0.5.
			FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 4) * 100 >= 50, 1, 0);
			A5.Name = "A5";

			// Same test as A5 with period 8; each later flag adds 4 to the period, ending at 40
			// for A50.
			FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 8) * 100 >= 50, 1, 0);
			A10.Name = "A10";

			FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 12) * 100 >= 50, 1, 0);
			A15.Name = "A15";

			FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 16) * 100 >= 50, 1, 0);
			A20.Name = "A20";

			FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 20) * 100 >= 50, 1, 0);
			A25.Name = "A25";

			FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0);
			A30.Name = "A30";

			FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 28) * 100 >= 50, 1, 0);
			A35.Name = "A35";

			FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 32) * 100 >= 50, 1, 0);
			A40.Name = "A40";

			FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 36) * 100 >= 50, 1, 0);
			A45.Name = "A45";

			FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 40) * 100 >= 50, 1, 0);
			A50.Name = "A50";

			// Each flag is 0 or 1, so Total is a multiple of 10; six flags set give 60, and all
			// ten give 100.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// Three-bar moving average of Total; Totals of 40, 60 and 80 give 60.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Marks the bars where Total crosses under the fixed level 50, for example a move from
			// 60 to 40.
			FormulaData Event = CROSSBELOW(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorRed");

			// Event is the only series placed in the package returned to the caller.
			FormulaData[] resultPlots = new FormulaData[] { Event };

			FormulaPackage tradesignal = new FormulaPackage(resultPlots, "");

			return tradesignal;
		}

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
