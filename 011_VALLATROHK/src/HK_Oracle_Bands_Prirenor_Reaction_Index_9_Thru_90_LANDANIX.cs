/*
 * Scores each bar from 0 to 100 using price and volume, and returns one series that marks where
 * the score rises over its own 3-bar average. Run builds ten 0-or-1 flags, one per lookback from 9
 * to 90 bars in steps of 9. It sums them, multiplies by 10 to get Total, and averages Total over 3
 * bars to get TotalA. It then tests for the upward cross. DataProvider is set before any series is
 * read, because every H, L, C and V lookup goes through it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_9_Thru_90_LANDANIX : FormulaBase
	{

		public HK_Oracle_Bands_Prirenor_Reaction_Index_9_Thru_90_LANDANIX()
		{

		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// This evaluates to (110 - 0) / 11 = 10, the gap between neighbouring bands.
			FormulaData Bandwidth = (highest - lowest) / width;
			Bandwidth.Name = "BandWidth";
			// The bands are chained, each one 10 below the last. They run from band1 = 100 down to
			// band11 = 0.
			FormulaData band1 = (highest - Bandwidth);
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1 - Bandwidth);
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - Bandwidth);
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - Bandwidth);
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - Bandwidth);
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - Bandwidth);
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - Bandwidth);
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - Bandwidth);
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8 - Bandwidth);
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9 - Bandwidth);
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = (band10 - Bandwidth);
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// The flag is 1 when range relative to its 9-bar EMA, divided by volume relative to
			// its 9-bar EMA, times the 9-bar close change is zero or more. With positive ratios,
			// the close change alone decides the flag.
			FormulaData A5 = IF((((H - L) / EMA(H - L, 9) / (V / EMA(V, 9))) * (C - REF(C, 9))) >= 0, 1,
				0);
			A5.Name = "A5";
			FormulaData A10 = IF((((H - L) / EMA(H - L, 18) / (V / EMA(V, 18))) * (C - REF(C, 18))) >= 0, 1,
				0);
			A10.Name = "A10";
			FormulaData A15 = IF(((((H - L) / EMA(H - L, 27)) / (V / EMA(V, 27))) * (C - REF(C, 27))) >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(((((H - L) / EMA(H - L, 36)) / (V / EMA(V, 36))) * (C - REF(C, 36))) >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(((((H - L) / EMA(H - L, 45)) / (V / EMA(V, 45))) * (C - REF(C, 45))) >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(((((H - L) / EMA(H - L, 54)) / (V / EMA(V, 54))) * (C - REF(C, 54))) >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(((((H - L) / EMA(H - L, 63)) / (V / EMA(V, 63))) * (C - REF(C, 63))) >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(((((H - L) / EMA(H - L, 72)) / (V / EMA(V, 72))) * (C - REF(C, 72))) >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(((((H - L) / EMA(H - L, 81)) / (V / EMA(V, 81))) * (C - REF(C, 81))) >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(((((H - L) / EMA(H - L, 90)) / (V / EMA(V, 90))) * (C - REF(C, 90))) >= 0, 1, 0);
			A50.Name = "A50";
			// Because each flag is 0 or 1, Total is a multiple of 10 from 0 to 100. Three flags
			// set gives 30.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// For example, Totals of 30, 40 and 50 average to TotalA = 40.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Upward cross: with TotalA at 40, Total moving from 40 or below to 50 produces an
			// event.
			FormulaData Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorGreen");
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return @""; }
		}

	}
}
