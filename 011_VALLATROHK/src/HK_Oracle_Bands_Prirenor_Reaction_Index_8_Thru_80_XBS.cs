/*
 * Turns price and volume bars into a 0 to 100 score and returns one series that marks where that
 * score falls under its own 3-bar average. Run builds ten 0-or-1 flags, one per lookback from 8 to
 * 80 bars in steps of 8. It multiplies their sum by 10 to get Total, smooths Total with a 3-bar
 * moving average, and tests for the downward cross. DataProvider must be assigned first, because
 * H, L, C, V and the indicator calls all read from it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_8_Thru_80_XBS : FormulaBase
	{

		public HK_Oracle_Bands_Prirenor_Reaction_Index_8_Thru_80_XBS()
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
			// With highest 110, lowest 0 and width 11, this gives (110 - 0) / 11 = 10.
			FormulaData Bandwidth = (highest - lowest) / width;
			Bandwidth.Name = "BandWidth";
			// Each band is Bandwidth below the one above it, so band1 = 100, band2 = 90, and so on
			// down to band11 = 0.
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
			// The bar's range over its 8-bar EMA is divided by its volume over its 8-bar EMA, then
			// multiplied by the 8-bar close change. When both ratios are positive, the sign comes
			// from C - REF(C, 8). A close equal to the one 8 bars back still scores 1, because the
			// test is >= 0.
			FormulaData A5 = IF((((H - L) / EMA(H - L, 8) / (V / EMA(V, 8))) * (C - REF(C, 8))) >= 0, 1,
				0);
			A5.Name = "A5";
			FormulaData A10 = IF((((H - L) / EMA(H - L, 16) / (V / EMA(V, 16))) * (C - REF(C, 16))) >= 0, 1,
				0);
			A10.Name = "A10";
			FormulaData A15 = IF(((((H - L) / EMA(H - L, 24)) / (V / EMA(V, 24))) * (C - REF(C, 24))) >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(((((H - L) / EMA(H - L, 32)) / (V / EMA(V, 32))) * (C - REF(C, 32))) >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(((((H - L) / EMA(H - L, 40)) / (V / EMA(V, 40))) * (C - REF(C, 40))) >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(((((H - L) / EMA(H - L, 48)) / (V / EMA(V, 48))) * (C - REF(C, 48))) >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(((((H - L) / EMA(H - L, 56)) / (V / EMA(V, 56))) * (C - REF(C, 56))) >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(((((H - L) / EMA(H - L, 64)) / (V / EMA(V, 64))) * (C - REF(C, 64))) >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(((((H - L) / EMA(H - L, 72)) / (V / EMA(V, 72))) * (C - REF(C, 72))) >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(((((H - L) / EMA(H - L, 80)) / (V / EMA(V, 80))) * (C - REF(C, 80))) >= 0, 1, 0);
			A50.Name = "A50";
			// Ten flags times 10 keep Total between 0 and 100 in steps of 10. For example, seven
			// flags at 1 give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Totals of 90, 80 and 70 over three bars give TotalA = 80.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Downward cross: Event marks the bar where Total goes from at or above TotalA to
			// below it.
			FormulaData Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorRed");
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
