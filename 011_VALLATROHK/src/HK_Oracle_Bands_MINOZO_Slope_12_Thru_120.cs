/*
 * Builds a chart indicator from closing prices: ten EMAs with periods 12, 24 and up to 120 each
 * get a two-bar ROR, and only the sign of each ROR is kept as a 0/1 flag. The flags are summed
 * into a 0–100 score with a short moving average, and each flag also decides the fill of its own
 * horizontal strip on a fixed ladder of eleven levels from 100 down to 0. Run builds every series
 * in one pass and returns the score lines and strips together as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_MINOZO_Slope_12_Thru_120 :
		FormulaBase
	{
		public HK_Oracle_Bands_MINOZO_Slope_12_Thru_120()
		{
		}

		/// <summary>
		/// Each series depends only on ones defined above it, so the order of the blocks below is
		/// the order of dependency: EMA, ROR, flag, then strip and score.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before C is read by the EMA calls below.
			this.DataProvider = DP;
			
			// Periods step by 12 from 12 up to 120. The suffix in each name (5, 10 … 50) is only
			// the series' position in that sequence, not its period: EMA5 uses 12 bars and EMA50
			// uses 120.
			FormulaData EMA5 = EMA(C, 12); EMA5.Name = "EMA5";
			// Every EMA gets the same two-bar ROR. Only its sign is used later, in the A flags, so
			// its size never reaches the output.
			FormulaData SLOPE5 = ROR(EMA5, 2); SLOPE5.Name = "SLOPE5";
			FormulaData EMA10 = EMA(C, 24); EMA10.Name = "EMA10";
			FormulaData SLOPE10 = ROR(EMA10, 2); SLOPE10.Name = "SLOPE10";
			FormulaData EMA15 = EMA(C, 36); EMA15.Name = "EMA15";
			FormulaData SLOPE15 = ROR(EMA15, 2); SLOPE15.Name = "SLOPE15";
			FormulaData EMA20 = EMA(C, 48); EMA20.Name = "EMA20";
			FormulaData SLOPE20 = ROR(EMA20, 2); SLOPE20.Name = "SLOPE20";
			FormulaData EMA25 = EMA(C, 60); EMA25.Name = "EMA25";
			FormulaData SLOPE25 = ROR(EMA25, 2); SLOPE25.Name = "SLOPE25";
			FormulaData EMA30 = EMA(C, 72); EMA30.Name = "EMA30";
			FormulaData SLOPE30 = ROR(EMA30, 2); SLOPE30.Name = "SLOPE30";
			FormulaData EMA35 = EMA(C, 84); EMA35.Name = "EMA35";
			FormulaData SLOPE35 = ROR(EMA35, 2); SLOPE35.Name = "SLOPE35";
			FormulaData EMA40 = EMA(C, 96); EMA40.Name = "EMA40";
			FormulaData SLOPE40 = ROR(EMA40, 2); SLOPE40.Name = "SLOPE40";
			FormulaData EMA45 = EMA(C, 108); EMA45.Name = "EMA45";
			FormulaData SLOPE45 = ROR(EMA45, 2); SLOPE45.Name = "SLOPE45";
			FormulaData EMA50 = EMA(C, 120); EMA50.Name = "EMA50";
			FormulaData SLOPE50 = ROR(EMA50, 2); SLOPE50.Name = "SLOPE50";

			// Constant series that set the vertical scale. The ladder runs from highest down to
			// lowest in steps of (highest − lowest) / width.
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";

			// With 110, 0 and 11, BandWidth is 10. band1 is 100, band2 is 90, and so on down to
			// band11 at 0. That gives eleven levels that bound ten strips, each 10 units tall, on
			// the same 0–100 range that Total uses.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			FormulaData band1 = (highest - (BandWidth)); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1 - (BandWidth)); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - (BandWidth)); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - (BandWidth)); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - (BandWidth)); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - (BandWidth)); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - (BandWidth)); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - (BandWidth)); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8 - (BandWidth)); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9 - (BandWidth)); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = (band10 - (BandWidth)); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

			// A zero ROR counts as 1 here, the same as a positive one, so a flat EMA is treated as
			// rising.
			FormulaData A5 = IF(SLOPE5 >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(SLOPE10 >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(SLOPE15 >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(SLOPE20 >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(SLOPE25 >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(SLOPE30 >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(SLOPE35 >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(SLOPE40 >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(SLOPE45 >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(SLOPE50 >= 0, 1, 0); A50.Name = "A50";

			// Adds up the ten flags and multiplies by 10, so the result is always a multiple of 10
			// from 0 to 100. For example, seven non-negative slopes give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of Total. It lags Total and can fall between the multiples
			// of 10, for example (70 + 80 + 80) / 3 ≈ 76.7.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// Each strip has two tracks that swap the same pair of levels. When the flag is 1,
			// track1 is the upper level and track2 the lower; when it is 0, they trade places.
			// Either way the strip between them covers the same 10 units. The slowest EMA (120)
			// gets the top strip, between 100 and 90.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fills take opposite conditions, A50 == 1 and A50 == 0. On each bar exactly
			// one of them applies to the strip, and the two use different brush attributes, so the
			// brush shows the flag state.
			FormulaData fill1_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); fill1_AR50.SetAttrs("Brush#70008000");
			FormulaData fill2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); fill2_AR50.SetAttrs("Brush#70800000");

			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); fill1_AR45.SetAttrs("Brush#70008000");
			FormulaData fill2_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); fill2_AR45.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); fill1_AR40.SetAttrs("Brush#70008000");
			FormulaData fill2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); fill2_AR40.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); fill1_AR35.SetAttrs("Brush#70008000");
			FormulaData fill2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); fill2_AR35.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); fill1_AR30.SetAttrs("Brush#70008000");
			FormulaData fill2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); fill2_AR30.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); fill1_AR25.SetAttrs("Brush#70008000");
			FormulaData fill2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); fill2_AR25.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); fill1_AR20.SetAttrs("Brush#70008000");
			FormulaData fill2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); fill2_AR20.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); fill1_AR15.SetAttrs("Brush#70008000");
			FormulaData fill2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); fill2_AR15.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); fill1_AR10.SetAttrs("Brush#70008000");
			FormulaData fill2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); fill2_AR10.SetAttrs("Brush#70800000");

			// The fastest EMA (period 12) gets the bottom strip, between 10 and 0. Every strip
			// from the top down follows the same pattern, with the two band indices shifted one
			// step each time.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); fill1_AR5.SetAttrs("Brush#70008000");
			FormulaData fill2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); fill2_AR5.SetAttrs("Brush#70800000");

			
			// Turns text display off for all twenty track series. Total and TotalA keep their
			// text, and the fill series are not passed here.
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);

			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);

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

			// The array order sets the order of output: the two score lines come first, then
			// track1, track2, fill1 and fill2 for each strip from the top (A50) down to the bottom
			// (A5). The band series and the SLOPE and A series are not in the array; they are only
			// inputs to what is returned.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, fill1_AR50, fill2_AR50, track1_AR45, track2_AR45, fill1_AR45, fill2_AR45, track1_AR40, track2_AR40, fill1_AR40, fill2_AR40, track1_AR35, track2_AR35, fill1_AR35, fill2_AR35, track1_AR30, track2_AR30, fill1_AR30, fill2_AR30, track1_AR25, track2_AR25, fill1_AR25, fill2_AR25, track1_AR20, track2_AR20, fill1_AR20, fill2_AR20, track1_AR15, track2_AR15, fill1_AR15, fill2_AR15, track1_AR10, track2_AR10, fill1_AR10, fill2_AR10, track1_AR5, track2_AR5, fill1_AR5, fill2_AR5 }, "");
		}

		/// <summary>
		/// The short display name the framework shows for this formula.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		/// <summary>
		/// Returns an empty string, so no description text is supplied.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}

	}
}
