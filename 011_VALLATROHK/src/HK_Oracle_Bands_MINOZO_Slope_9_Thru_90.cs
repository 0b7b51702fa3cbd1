/*
 * Builds a chart formula that measures how many of ten exponential moving averages of the close
 * are rising, with periods 9 through 90 in steps of 9. Run computes each average, tests the sign
 * of its two-bar ROR value, and turns that into a 1 or 0 flag. The flags are summed and multiplied
 * by ten into a 0-to-100 Total, which also gets a three-bar average. The same flags drive ten
 * stacked strips on a fixed 0-to-110 grid, and each strip is filled with one of two brushes per
 * bar. Every series is built in one pass inside Run and returned in a single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// FormulaName: Bands
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_9_Thru_90 : FormulaBase
    {
       public HK_Oracle_Bands_MINOZO_Slope_9_Thru_90()
		{
		}

		/// <summary>
		/// Run receives the chart's data provider and returns everything to draw: Total and TotalA
		/// first, then each strip's two tracks and two fills, from the top strip down.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// This is assigned before anything else, so C and every series function below run only
			// after the provider is set.
			DataProvider = DP;

			// The number in each name is not the period. ema5 is a 9-bar EMA, ema10 is an 18-bar
			// one, and so on up to ema50 at 90 bars. Only the sign of each ROR result is read
			// later, so the size of a slope never matters.
			FormulaData ema5 = EMA(C, 9D); ema5.Name = "EMA5";
			FormulaData slope5 = ROR(ema5, 2D); slope5.Name = "SLOPE5";

			FormulaData ema10 = EMA(C, 18D); ema10.Name = "EMA10";
			FormulaData slope10 = ROR(ema10, 2D); slope10.Name = "SLOPE10";

			FormulaData ema15 = EMA(C, 27D); ema15.Name = "EMA15";
			FormulaData slope15 = ROR(ema15, 2D); slope15.Name = "SLOPE15";

			FormulaData ema20 = EMA(C, 36D); ema20.Name = "EMA20";
			FormulaData slope20 = ROR(ema20, 2D); slope20.Name = "SLOPE20";

			FormulaData ema25 = EMA(C, 45D); ema25.Name = "EMA25";
			FormulaData slope25 = ROR(ema25, 2D); slope25.Name = "SLOPE25";

			FormulaData ema30 = EMA(C, 54D); ema30.Name = "EMA30";
			FormulaData slope30 = ROR(ema30, 2D); slope30.Name = "SLOPE30";

			FormulaData ema35 = EMA(C, 63D); ema35.Name = "EMA35";
			FormulaData slope35 = ROR(ema35, 2D); slope35.Name = "SLOPE35";

			FormulaData ema40 = EMA(C, 72D); ema40.Name = "EMA40";
			FormulaData slope40 = ROR(ema40, 2D); slope40.Name = "SLOPE40";

			FormulaData ema45 = EMA(C, 81D); ema45.Name = "EMA45";
			FormulaData slope45 = ROR(ema45, 2D); slope45.Name = "SLOPE45";

			FormulaData ema50 = EMA(C, 90D); ema50.Name = "EMA50";
			FormulaData slope50 = ROR(ema50, 2D); slope50.Name = "SLOPE50";

			// These three constants fix the vertical grid: (110 - 0) / 11 gives a BandWidth of 10.
			// Changing width, lowest or highest moves every band and strip, and the 0-to-100 Total
			// would no longer line up with them.
			FormulaData width = 11D; width.Name = "width";
			FormulaData lowest = 0D; lowest.Name = "lowest";
			FormulaData highest = 110D; highest.Name = "highest";
			FormulaData bandWidth = (highest - lowest) / width; bandWidth.Name = "BandWidth";

			// Create the bars
			FormulaData band1 = highest - bandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			// Each band sits one BandWidth below the previous one, so band1 through band11 fall at
			// 100, 90, ... 10, 0. band11 lands exactly on lowest because 110 - 11 * 10 = 0.
			FormulaData band2 = band1 - bandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - bandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - bandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - bandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - bandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - bandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - bandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - bandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - bandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - bandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

			// Check on a rising EMA slope (Uptrend)
			FormulaData ar5 = IF(slope5 >= 0D, 1D, 0D); ar5.Name = "A5";
			// As with A5, a slope of exactly zero counts as rising, so a flat average adds to
			// Total the same as an upward one.
			FormulaData ar10 = IF(slope10 >= 0D, 1D, 0D); ar10.Name = "A10";
			FormulaData ar15 = IF(slope15 >= 0D, 1D, 0D); ar15.Name = "A15";
			FormulaData ar20 = IF(slope20 >= 0D, 1D, 0D); ar20.Name = "A20";
			FormulaData ar25 = IF(slope25 >= 0D, 1D, 0D); ar25.Name = "A25";
			FormulaData ar30 = IF(slope30 >= 0D, 1D, 0D); ar30.Name = "A30";
			FormulaData ar35 = IF(slope35 >= 0D, 1D, 0D); ar35.Name = "A35";
			FormulaData ar40 = IF(slope40 >= 0D, 1D, 0D); ar40.Name = "A40";
			FormulaData ar45 = IF(slope45 >= 0D, 1D, 0D); ar45.Name = "A45";
			// The ten 0/1 flags feed Total. With seven non-negative slopes it is 7 * 10 = 70, on
			// the same scale as the bands. Its three-bar average in TotalA damps single-bar flips;
			// for example, totals of 60, 70 and 80 average to 70.
			FormulaData ar50 = IF(slope50 >= 0D, 1D, 0D); ar50.Name = "A50";

			// Total them up and multiply by 10
			FormulaData total = (ar5 + ar10 + ar15 + ar20 + ar25 + ar30 + ar35 + ar40 + ar45 + ar50) * 10D; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");

			// Find the 3 day Moving Average of Total
			FormulaData totalA = MA(total, 3D); totalA.Name = "TotalA"; totalA.SetAttrs("Width2,ColorRed");

			// Fill in the gaps with Green or Red                        
            FormulaData track1_AR50 = IF(ar50 == 1D, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			// Whatever A50 is, the two tracks together span the top strip between band2 (90) and
			// band1 (100); only which of them is track1 flips. Because A50 is always 0 or 1,
			// exactly one of the two fills below has a true condition on each bar.
			FormulaData track2_AR50 = IF(ar50 == 1D, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// This fill applies on bars where the 90-bar average's slope is zero or above.
			FormulaData fillRGN_AR50 = FILLRGN(ar50 == 1D, track1_AR50, track2_AR50); fillRGN_AR50.SetAttrs("Brush#70008000");
			// This condition is the exact complement of the one above, so every bar of the strip
			// gets one of the two brushes.
			FormulaData fillRGN_AR50_A = FILLRGN(ar50 == 0D, track1_AR50, track2_AR50); fillRGN_AR50_A.SetAttrs("Brush#70800000");

			// Each later block repeats the pattern one strip lower: A45 uses 80 to 90, A40 uses 70
			// to 80, and so on. The longest average is therefore drawn on top and the 9-bar one at
			// the bottom.
			FormulaData track1_AR45 = IF(ar45 == 1D, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(ar45 == 1D, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData fillRGN_AR45 = FILLRGN(ar45 == 1D, track1_AR45, track2_AR45); fillRGN_AR45.SetAttrs("Brush#70008000");
			FormulaData fillRGN_AR45_A = FILLRGN(ar45 == 0D, track1_AR45, track2_AR45); fillRGN_AR45_A.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF(ar40 == 1D, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(ar40 == 1D, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData fillRGN_AR40 = FILLRGN(ar40 == 1D, track1_AR40, track2_AR40); fillRGN_AR40.SetAttrs("Brush#70008000");
			FormulaData fillRGN_AR40_A = FILLRGN(ar40 == 0D, track1_AR40, track2_AR40); fillRGN_AR40_A.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF(ar35 == 1D, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(ar35 == 1D, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData fillRGN_AR35 = FILLRGN(ar35 == 1D, track1_AR35, track2_AR35); fillRGN_AR35.SetAttrs("Brush#70008000");
			FormulaData fillRGN_AR35_A = FILLRGN(ar35 == 0D, track1_AR35, track2_AR35); fillRGN_AR35_A.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF(ar30 == 1D, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(ar30 == 1D, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData fillRGN_AR30 = FILLRGN(ar30 == 1D, track1_AR30, track2_AR30); fillRGN_AR30.SetAttrs("Brush#70008000");
			FormulaData fillRGN_AR30_A = FILLRGN(ar30 == 0D, track1_AR30, track2_AR30); fillRGN_AR30_A.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF(ar25 == 1D, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(ar25 == 1D, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData fillRGN_AR25 = FILLRGN(ar25 == 1D, track1_AR25, track2_AR25); fillRGN_AR25.SetAttrs("Brush#70008000");
			FormulaData fillRGN_AR25_A = FILLRGN(ar25 == 0D, track1_AR25, track2_AR25); fillRGN_AR25_A.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF(ar20 == 1D, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(ar20 == 1D, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData fillRGN_AR20 = FILLRGN(ar20 == 1D, track1_AR20, track2_AR20); fillRGN_AR20.SetAttrs("Brush#70008000");
			FormulaData fillRGN_AR20_A = FILLRGN(ar20 == 0D, track1_AR20, track2_AR20); fillRGN_AR20_A.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF(ar15 == 1D, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(ar15 == 1D, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData fillRGN_AR15 = FILLRGN(ar15 == 1D, track1_AR15, track2_AR15); fillRGN_AR15.SetAttrs("Brush#70008000");
			FormulaData fillRGN_AR15_A = FILLRGN(ar15 == 0D, track1_AR15, track2_AR15); fillRGN_AR15_A.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF(ar10 == 1D, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(ar10 == 1D, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData fillRGN_AR10 = FILLRGN(ar10 == 1D, track1_AR10, track2_AR10); fillRGN_AR10.SetAttrs("Brush#70008000");
			FormulaData fillRGN_AR10_A = FILLRGN(ar10 == 0D, track1_AR10, track2_AR10); fillRGN_AR10_A.SetAttrs("Brush#70800000");

			// The bottom strip runs from band11 (0, equal to lowest) up to band10 (10).
			FormulaData track1_AR5 = IF(ar5 == 1D, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(ar5 == 1D, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData fillRGN_AR5 = FILLRGN(ar5 == 1D, track1_AR5, track2_AR5); fillRGN_AR5.SetAttrs("Brush#70008000");
			FormulaData fillRGN_AR5_A = FILLRGN(ar5 == 0D, track1_AR5, track2_AR5); fillRGN_AR5_A.SetAttrs("Brush#70800000");

			// Turn off the text of the tracks
			SETTEXTVISIBLE(track1_AR5, false);
			// Every track is hidden the same way as track1_AR5. Total and TotalA are never passed
			// here.
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE (track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10,false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR25, false);
			SETTEXTVISIBLE(track2_AR25, false);
			SETTEXTVISIBLE(track1_AR30, false);
			SETTEXTVISIBLE(track2_AR30, false);
			SETTEXTVISIBLE(track1_AR35, false);
			SETTEXTVISIBLE(track2_AR35, false);
			SETTEXTVISIBLE(track1_AR40, false);
			SETTEXTVISIBLE(track2_AR40, false);
			SETTEXTVISIBLE(track1_AR45, false);
			SETTEXTVISIBLE(track2_AR45, false);
			SETTEXTVISIBLE(track1_AR50, false);
			SETTEXTVISIBLE(track2_AR50, false);

			// The array order is the order in which series are handed to the chart, and each pair
			// of fills follows the two tracks it spans. Removing a track from this list while
			// keeping its fills would leave those fills referring to a series that is not
			// returned. The second argument is an empty string.
			return new FormulaPackage(new FormulaData[]
			{
                total, totalA,                          // Just a plot of values
                track1_AR50, track2_AR50,
				fillRGN_AR50, fillRGN_AR50_A,
				track1_AR45, track2_AR45,
				fillRGN_AR45, fillRGN_AR45_A,
				track1_AR40, track2_AR40,
				fillRGN_AR40, fillRGN_AR40_A,
				track1_AR35, track2_AR35,
				fillRGN_AR35, fillRGN_AR35_A,
				track1_AR30, track2_AR30,
				fillRGN_AR30, fillRGN_AR30_A,
				track1_AR25, track2_AR25,
				fillRGN_AR25, fillRGN_AR25_A,
				track1_AR20, track2_AR20,
				fillRGN_AR20, fillRGN_AR20_A,
				track1_AR15, track2_AR15,
				fillRGN_AR15, fillRGN_AR15_A,
				track1_AR10, track2_AR10,
				fillRGN_AR10, fillRGN_AR10_A,
				track1_AR5, track2_AR5,
				fillRGN_AR5, fillRGN_AR5_A
			}, "");
        }

        /// <summary>
        /// LongName matches the FormulaName in the class summary. Description returns an empty
        /// string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
