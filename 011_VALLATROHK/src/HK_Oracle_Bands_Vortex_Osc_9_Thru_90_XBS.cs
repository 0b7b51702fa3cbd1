/*
 * Builds one alert series from ten Vortex oscillators whose summing windows run from 9 to 90 bars
 * in steps of 9. For each window, a plus ratio and a minus ratio are computed and subtracted. The
 * sign of each difference becomes a 1 or 0 flag. The ten flags are added and scaled to a 0–100
 * score, and the score is compared with its own 3-bar moving average. The output is the bar where
 * the score crosses below that average. Band levels and a typical price are also built, but only
 * Event goes into the returned package.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;


	/// <summary>
	/// Run rebuilds every series from the provider it is given, and the class holds no fields of
	/// its own.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Vortex_Osc_9_Thru_90_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Vortex_Osc_9_Thru_90_XBS()
			: base()
		{
		}


		/// <summary>
		/// Each of the ten blocks below follows one pattern. It sums ATR(1) over the window. It
		/// sums the absolute gap between this bar's high and the prior bar's low (plus) and between
		/// this bar's low and the prior bar's high (minus). It divides each sum by the range sum
		/// and subtracts the two ratios. Because both ratios share one denominator, OST is
		/// non-negative exactly when the plus sum is at least the minus sum.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// This block's window is 9 bars. Later blocks use 18, 27, and so on up to 90, so the
			// number in each name is not the window length.
			FormulaData trSum5 = SUM(ATR(1), 9);
			trSum5.Name = "trSum5";
			// The IF covers the division by trSum too, so a zero true-range sum gives 0.
			FormulaData VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 9) / trSum5);
			VtxP5.Name = "VtxP5";
			VtxP5.SetAttrs("ColorGreen");
			FormulaData VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 9) / trSum5);
			VtxM5.Name = "VtxM5";
			VtxM5.SetAttrs("ColorRed");
			// Example: a plus sum of 6 and a minus sum of 4 over a range sum of 10 give 0.6 - 0.4
			// = 0.2. A window whose range sum is zero yields 0 here, which the sign test further
			// down counts as non-negative.
			FormulaData OST5 = VtxP5 - VtxM5;
			OST5.Name = "OST5";
			OST5.SetAttrs("Colorstick");

			FormulaData trSum10 = SUM(ATR(1), 18);
			trSum10.Name = "trSum10";
			FormulaData VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 18) / trSum10);
			VtxP10.Name = "VtxP10";
			VtxP10.SetAttrs("ColorGreen");
			FormulaData VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 18) / trSum10);
			VtxM10.Name = "VtxM10";
			VtxM10.SetAttrs("ColorRed");
			FormulaData OST10 = VtxP10 - VtxM10;
			OST10.Name = "OST10";
			OST10.SetAttrs("Colorstick");

			FormulaData trSum15 = SUM(ATR(1), 27);
			trSum15.Name = "trSum15";
			FormulaData VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 27) / trSum15);
			VtxP15.Name = "VtxP15";
			VtxP15.SetAttrs("ColorGreen");
			FormulaData VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 27) / trSum15);
			VtxM15.Name = "VtxM15";
			VtxM15.SetAttrs("ColorRed");
			FormulaData OST15 = VtxP15 - VtxM15;
			OST15.Name = "OST15";
			OST15.SetAttrs("Colorstick");

			FormulaData trSum20 = SUM(ATR(1), 36);
			trSum20.Name = "trSum20";
			FormulaData VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 36) / trSum20);
			VtxP20.Name = "VtxP20";
			VtxP20.SetAttrs("ColorGreen");
			FormulaData VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 36) / trSum20);
			VtxM20.Name = "VtxM20";
			VtxM20.SetAttrs("ColorRed");
			FormulaData OST20 = VtxP20 - VtxM20;
			OST20.Name = "OST20";
			OST20.SetAttrs("Colorstick");

			FormulaData trSum25 = SUM(ATR(1), 45);
			trSum25.Name = "trSum25";
			FormulaData VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 45) / trSum25);
			VtxP25.Name = "VtxP25";
			VtxP25.SetAttrs("ColorGreen");
			FormulaData VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 45) / trSum25);
			VtxM25.Name = "VtxM25";
			VtxM25.SetAttrs("ColorRed");
			FormulaData OST25 = VtxP25 - VtxM25;
			OST25.Name = "OST25";
			OST25.SetAttrs("Colorstick");

			FormulaData trSum30 = SUM(ATR(1), 54);
			trSum30.Name = "trSum30";
			FormulaData VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 54) / trSum30);
			VtxP30.Name = "VtxP30";
			VtxP30.SetAttrs("ColorGreen");
			FormulaData VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 54) / trSum30);
			VtxM30.Name = "VtxM30";
			VtxM30.SetAttrs("ColorRed");
			FormulaData OST30 = VtxP30 - VtxM30;
			OST30.Name = "OST30";
			OST30.SetAttrs("Colorstick");

			FormulaData trSum35 = SUM(ATR(1), 63);
			trSum35.Name = "trSum35";
			FormulaData VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 63) / trSum35);
			VtxP35.Name = "VtxP35";
			VtxP35.SetAttrs("ColorGreen");
			FormulaData VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 63) / trSum35);
			VtxM35.Name = "VtxM35";
			VtxM35.SetAttrs("ColorRed");
			FormulaData OST35 = VtxP35 - VtxM35;
			OST35.Name = "OST35";
			OST35.SetAttrs("Colorstick");

			FormulaData trSum40 = SUM(ATR(1), 72);
			trSum40.Name = "trSum40";
			FormulaData VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 72) / trSum40);
			VtxP40.Name = "VtxP40";
			VtxP40.SetAttrs("ColorGreen");
			FormulaData VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 72) / trSum40);
			VtxM40.Name = "VtxM40";
			VtxM40.SetAttrs("ColorRed");
			FormulaData OST40 = VtxP40 - VtxM40;
			OST40.Name = "OST40";
			OST40.SetAttrs("Colorstick");

			FormulaData trSum45 = SUM(ATR(1), 81);
			trSum45.Name = "trSum45";
			FormulaData VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 81) / trSum45);
			VtxP45.Name = "VtxP45";
			VtxP45.SetAttrs("ColorGreen");
			FormulaData VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 81) / trSum45);
			VtxM45.Name = "VtxM45";
			VtxM45.SetAttrs("ColorRed");
			FormulaData OST45 = VtxP45 - VtxM45;
			OST45.Name = "OST45";
			OST45.SetAttrs("Colorstick");

			// This is the longest window, at 90 bars.
			FormulaData trSum50 = SUM(ATR(1), 90);
			trSum50.Name = "trSum50";
			FormulaData VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 90) / trSum50);
			VtxP50.Name = "VtxP50";
			VtxP50.SetAttrs("ColorGreen");
			FormulaData VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 90) / trSum50);
			VtxM50.Name = "VtxM50";
			VtxM50.SetAttrs("ColorRed");
			FormulaData OST50 = VtxP50 - VtxM50;
			OST50.Name = "OST50";
			OST50.SetAttrs("Colorstick");


			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// (110 - 0) / 11 = 10, so band1 through band11 step down as 100, 90, ..., 0, the same
			// grid of values that Total can take.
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

			FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
			TYP.Name = "TYP";

			// Each flag is 1 when its oscillator is zero or above, else 0. The >= makes a flat
			// reading count with the positive side.
			FormulaData A5 = IF((OST5 >= 0), 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF((OST10 >= 0), 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF((OST15 >= 0), 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF((OST20 >= 0), 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF((OST25 >= 0), 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF((OST30 >= 0), 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF((OST35 >= 0), 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF((OST40 >= 0), 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF((OST45 >= 0), 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF((OST50 >= 0), 1, 0);
			A50.Name = "A50";

			// This is the count of non-negative oscillators times 10, so Total ranges from 0 to
			// 100 in steps of 10. For example, 7 of 10 at or above zero gives 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA is a three-bar average of Total. For example, scores of 100, 100 and 70 give
			// 90.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");


			// Event marks the bar where Total passes below TotalA, that is, where the score drops
			// under its short average. In the 100, 100, 70 example, Total at 70 sits under TotalA
			// at 90 on the bar of the drop.
			FormulaData Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorRed");

			// Only Event goes into the package. The oscillators, bands and flags either feed into
			// it or are left out of it.
			return new FormulaPackage(new FormulaData[] { Event });
		}

		/// <summary>
		/// Reports the same name that is given to the returned series.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}

	}

}
