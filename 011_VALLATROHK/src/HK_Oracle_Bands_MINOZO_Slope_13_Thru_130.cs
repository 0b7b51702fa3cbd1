/*
 * Builds a chart study from closing prices: ten EMAs with periods 13 through 130 in steps of 13
 * are each reduced by ROR over 2 bars, and each result becomes a 0/1 flag that is 1 when it is
 * zero or positive. The flags are summed and scaled into a 0–100 score, and a 3-bar MA of that
 * score is drawn over it. A fixed ladder of eleven levels splits the 0–110 range into 10-unit
 * strips. Each flag owns one strip, filled with one brush when the flag is 1 and another when it
 * is 0, with the longest period at the top. All of this is computed in one pass inside Run and
 * returned as a single package of series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

#pragma warning disable

namespace VALLATRO.HK
{
	/// <summary>
	/// Has no fields and only the empty constructor, so every result comes from Run and nothing
	/// carries over between calls.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_MINOZO_Slope_13_Thru_130 : FormulaBase
	{
		public HK_Oracle_Bands_MINOZO_Slope_13_Thru_130(){}

		/// <summary>
		/// Works on whole series rather than single bars, so each IF, MA and FILLRGN below yields
		/// one value per bar of the provider's data.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

			// The numeric suffix in each name steps by 5 while the EMA period steps by 13, so
			// EMA50 is the 130-period average; the names only label the series.
			var EMA5 = EMA(C,13);     EMA5.Name = "EMA5";
			// The slope series is never drawn; it feeds only the sign test that builds the
			// matching A flag.
			var SLOPE5 = ROR(EMA5,2); SLOPE5.Name = "SLOPE5";

			var EMA10 = EMA(C,26);     EMA10.Name = "EMA10";
			var SLOPE10 = ROR(EMA10,2); SLOPE10.Name = "SLOPE10";

			var EMA15 = EMA(C,39);     EMA15.Name = "EMA15";
			var SLOPE15 = ROR(EMA15,2); SLOPE15.Name = "SLOPE15";

			var EMA20 = EMA(C,52);     EMA20.Name = "EMA20";
			var SLOPE20 = ROR(EMA20,2); SLOPE20.Name = "SLOPE20";

			var EMA25 = EMA(C,65);     EMA25.Name = "EMA25";
			var SLOPE25 = ROR(EMA25,2); SLOPE25.Name = "SLOPE25";

			var EMA30 = EMA(C,78);     EMA30.Name = "EMA30";
			var SLOPE30 = ROR(EMA30,2); SLOPE30.Name = "SLOPE30";

			var EMA35 = EMA(C,91);     EMA35.Name = "EMA35";
			var SLOPE35 = ROR(EMA35,2); SLOPE35.Name = "SLOPE35";

			var EMA40 = EMA(C, 104);    EMA40.Name = "EMA40";
			var SLOPE40 = ROR(EMA40,2); SLOPE40.Name = "SLOPE40";

			var EMA45 = EMA(C, 117);    EMA45.Name = "EMA45";
			var SLOPE45 = ROR(EMA45,2); SLOPE45.Name = "SLOPE45";

			var EMA50 = EMA(C, 130);    EMA50.Name = "EMA50";
			var SLOPE50 = ROR(EMA50,2); SLOPE50.Name = "SLOPE50";

		// These three constants fix the ladder: (110 - 0) / 11 gives a BandWidth of 10, so the
		// levels run from band1 = 100 down to band11 = 0. Changing width without changing the
		// number of bands would stop band11 from landing on lowest.
		var width = (FormulaData)11; width.Name = "width";
		var lowest = (FormulaData)0; lowest.Name = "lowest";
		var highest = (FormulaData)110; highest.Name = "highest";

		var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

		// Each band is the previous one minus BandWidth, so the strip between bandN and bandN+1 is
		// always 10 units tall. Ten such strips hold the ten flags, and the empty 100–110 strip
		// above band1 is left blank.
		var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
		var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
		var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
		var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
		var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
		var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
		var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
		var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
		var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
		var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
		var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

		// Uses >= so a slope of exactly zero counts as rising. An EMA that has not changed over
		// the 2 bars therefore still sets the flag to 1.
		var A5 = IF(SLOPE5 >= 0, 1, 0); A5.Name = "A5";
		var A10 = IF(SLOPE10 >= 0, 1, 0); A10.Name = "A10";
		var A15 = IF(SLOPE15 >= 0, 1, 0); A15.Name = "A15";
		var A20 = IF(SLOPE20 >= 0, 1, 0); A20.Name = "A20";
		var A25 = IF(SLOPE25 >= 0, 1, 0); A25.Name = "A25";
		var A30 = IF(SLOPE30 >= 0, 1, 0); A30.Name = "A30";
		var A35 = IF(SLOPE35 >= 0, 1, 0); A35.Name = "A35";
		var A40 = IF(SLOPE40 >= 0, 1, 0); A40.Name = "A40";
		var A45 = IF(SLOPE45 >= 0, 1, 0); A45.Name = "A45";
		var A50 = IF(SLOPE50 >= 0, 1, 0); A50.Name = "A50";

		// Each flag adds 10 points, so Total is 10 times the number of non-negative slopes. For
		// example, 7 rising averages out of 10 give 70, which places the score on the same 0–100
		// scale as the band ladder.
		var Total = ((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
		// Averages the last 3 values of Total. A swing from 70 to 80 to 100 gives about 83.3, and
		// the average moves with a lag behind the raw score.
		var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

		// The two tracks always bound the same strip, 100 to 90 for the 130-period flag. The flag
		// only decides which track is the upper edge: track1 is band1 when A50 is 1 and band2 when
		// it is 0, and track2 takes the other.
		var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
		var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
		// The Up and Down fills share the same pair of tracks but use opposite conditions on A50.
		// On any bar exactly one of them paints the strip, each with its own brush.
		var fill_AR50_Up = FILLRGN(A50 == 1, track1_AR50, track2_AR50); fill_AR50_Up.SetAttrs("Brush#70008000");
		var fill_AR50_Down = FILLRGN(A50 == 0, track1_AR50, track2_AR50); fill_AR50_Down.SetAttrs("Brush#70800000");

		// The same pattern repeats one strip lower for each shorter period, moving down the ladder
		// from 90–80 for A45 to 10–0 for A5.
		var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
		var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
		var fill_AR45_Up = FILLRGN(A45 == 1, track1_AR45, track2_AR45); fill_AR45_Up.SetAttrs("Brush#70008000");
		var fill_AR45_Down = FILLRGN(A45 == 0, track1_AR45, track2_AR45); fill_AR45_Down.SetAttrs("Brush#70800000");

		var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
		var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
		var fill_AR40_Up = FILLRGN(A40 == 1, track1_AR40, track2_AR40); fill_AR40_Up.SetAttrs("Brush#70008000");
		var fill_AR40_Down = FILLRGN(A40 == 0, track1_AR40, track2_AR40); fill_AR40_Down.SetAttrs("Brush#70800000");

		var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
		var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
		var fill_AR35_Up = FILLRGN(A35 == 1, track1_AR35, track2_AR35); fill_AR35_Up.SetAttrs("Brush#70008000");
		var fill_AR35_Down = FILLRGN(A35 == 0, track1_AR35, track2_AR35); fill_AR35_Down.SetAttrs("Brush#70800000");

		var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
		var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
		var fill_AR30_Up = FILLRGN(A30 == 1, track1_AR30, track2_AR30); fill_AR30_Up.SetAttrs("Brush#70008000");
		var fill_AR30_Down = FILLRGN(A30 == 0, track1_AR30, track2_AR30); fill_AR30_Down.SetAttrs("Brush#70800000");

		var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
		var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
		var fill_AR25_Up = FILLRGN(A25 == 1, track1_AR25, track2_AR25); fill_AR25_Up.SetAttrs("Brush#70008000");
		var fill_AR25_Down = FILLRGN(A25 == 0, track1_AR25, track2_AR25); fill_AR25_Down.SetAttrs("Brush#70800000");

		var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
		var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
		var fill_AR20_Up = FILLRGN(A20 == 1, track1_AR20, track2_AR20); fill_AR20_Up.SetAttrs("Brush#70008000");
		var fill_AR20_Down = FILLRGN(A20 == 0, track1_AR20, track2_AR20); fill_AR20_Down.SetAttrs("Brush#70800000");

		var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
		var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
		var fill_AR15_Up = FILLRGN(A15 == 1, track1_AR15, track2_AR15); fill_AR15_Up.SetAttrs("Brush#70008000");
		var fill_AR15_Down = FILLRGN(A15 == 0, track1_AR15, track2_AR15); fill_AR15_Down.SetAttrs("Brush#70800000");

		var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
		var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
		var fill_AR10_Up = FILLRGN(A10 == 1, track1_AR10, track2_AR10); fill_AR10_Up.SetAttrs("Brush#70008000");
		var fill_AR10_Down = FILLRGN(A10 == 0, track1_AR10, track2_AR10); fill_AR10_Down.SetAttrs("Brush#70800000");

		// The 13-period flag takes the bottom strip, between band10 at 10 and band11 at 0.
		var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
		var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
		var fill_AR5_Up = FILLRGN(A5 == 1, track1_AR5, track2_AR5); fill_AR5_Up.SetAttrs("Brush#70008000");
		var fill_AR5_Down = FILLRGN(A5 == 0, track1_AR5, track2_AR5); fill_AR5_Down.SetAttrs("Brush#70800000");


			// Hides the text of all twenty track lines, while their values still serve as the
			// edges of the fills.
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


			// The order in this array sets the output order. The two score lines come first, then
			// four series per strip from the top strip to the bottom, always as track1, track2, Up
			// fill and Down fill.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, fill_AR50_Up, fill_AR50_Down, track1_AR45, track2_AR45, fill_AR45_Up, fill_AR45_Down, track1_AR40, track2_AR40, fill_AR40_Up, fill_AR40_Down, track1_AR35, track2_AR35, fill_AR35_Up, fill_AR35_Down, track1_AR30, track2_AR30, fill_AR30_Up, fill_AR30_Down, track1_AR25, track2_AR25, fill_AR25_Up, fill_AR25_Down, track1_AR20, track2_AR20, fill_AR20_Up, fill_AR20_Down, track1_AR15, track2_AR15, fill_AR15_Up, fill_AR15_Down, track1_AR10, track2_AR10, fill_AR10_Up, fill_AR10_Down, track1_AR5, track2_AR5, fill_AR5_Up, fill_AR5_Down}, "");

			}

		/// <summary>
		/// Display name for the study; Description below is an empty string.
		/// </summary>
		public override string LongName { get { return "Bands"; } }

		public override string Description { get { return ""; } }
	}
}
