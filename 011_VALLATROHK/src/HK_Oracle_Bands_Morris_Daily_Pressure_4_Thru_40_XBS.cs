/*
 * Gives each bar a ratio of where its open and close sit within its high-low range, and tests ten
 * EMAs of that ratio against 0.5. The count of passing EMAs, times 10, forms Total from 0 to 100.
 * A three-bar average of Total, TotalA, is the trigger line, and the one returned plot, Event,
 * marks bars where Total crosses below TotalA. Run sets the data provider before any price series
 * is read, then builds each series from the ones above it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Morris_Daily_Pressure_4_Thru_40_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Morris_Daily_Pressure_4_Thru_40_XBS()
			: base()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before H, L, O and C are read below.
			base.DataProvider = DP;

			FormulaData width = 11d;
			width.Name = "width";

			FormulaData lowest = 0d;
			lowest.Name = "lowest";

			FormulaData highest = 110d;
			highest.Name = "highest";

			// (110 - 0) / 11 gives a BandWidth of 10.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// Bands step down from highest by BandWidth: band1 is 100, band6 is 50 and band11 is
			// 0.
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

			// The ratio of (H-O)+(C-L) to twice the bar range lies from 0 to 1 while O and C sit
			// inside H and L. H equal to L counts as 0.5. The EMA periods run 4 to 40 in
			// steps of 4.
			FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 4) * 100 >= 50, 1, 0);
			A5.Name = "A5";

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

			// Flags times 10; seven flags set give a Total of 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// Three-bar moving average that lags Total and is the line Event tests against.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Example: Totals of 60, 70 and 80 give a TotalA of 70 with Total above it. A next
			// Total of 50 makes TotalA (70 + 80 + 50) / 3 ≈ 66.7, so Total is now below it and the
			// crossing is flagged.
			FormulaData Event = CROSSBELOW(Total, TotalA);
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
