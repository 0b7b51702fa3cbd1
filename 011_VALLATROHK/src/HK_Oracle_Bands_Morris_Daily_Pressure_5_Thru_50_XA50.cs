/*
 * Rates each bar by where its open and close lie inside its high-low range, smooths that ratio
 * with ten EMAs of periods 5 through 50 in steps of 5, and flags each EMA at or above 0.5. The
 * flags, times 10, give Total from 0 to 100. The returned package carries one plot, Event, marking
 * bars where Total crosses above 50. Run sets the data provider before any price series is read,
 * then derives each series from those above it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Morris_Daily_Pressure_5_Thru_50_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Morris_Daily_Pressure_5_Thru_50_XA50()
			: base()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// DP is stored on the base before the first read of H, L, O or C.
			base.DataProvider = DP;

			FormulaData width = 11d;
			width.Name = "width";

			FormulaData lowest = 0d;
			lowest.Name = "lowest";

			FormulaData highest = 110d;
			highest.Name = "highest";

			// BandWidth comes to 110 / 11 = 10.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// band1 through band11 fall from 100 to 0 in steps of BandWidth.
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

			// The ratio (H-O)+(C-L) over 2(H-L) stays in 0..1 while O and C sit inside the bar. A
			// flat bar with H equal to L counts as 0.5. Each flag is 1 when the EMA is at
			// least 0.5.
			FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 5) * 100 >= 50, 1, 0);
			A5.Name = "A5";

			// Period 10 here; each following flag adds 5, so A50 uses an EMA of 50.
			FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 10) * 100 >= 50, 1, 0);
			A10.Name = "A10";

			FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 15) * 100 >= 50, 1, 0);
			A15.Name = "A15";

			FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 20) * 100 >= 50, 1, 0);
			A20.Name = "A20";

			FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 25) * 100 >= 50, 1, 0);
			A25.Name = "A25";

			FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 30) * 100 >= 50, 1, 0);
			A30.Name = "A30";

			FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 35) * 100 >= 50, 1, 0);
			A35.Name = "A35";

			FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 40) * 100 >= 50, 1, 0);
			A40.Name = "A40";

			FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 45) * 100 >= 50, 1, 0);
			A45.Name = "A45";

			FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 50) * 100 >= 50, 1, 0);
			A50.Name = "A50";

			// Total counts the passing flags in tens; five flags set give 50, exactly the level
			// Event watches.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// Three-bar moving average of Total; 30, 50 and 70 average to 50.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Marks bars where Total crosses over the fixed level 50, such as a step from 40 to
			// 60.
			FormulaData Event = CROSSABOVE(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorGreen");

			// Event alone goes into the package returned to the caller.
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
