/*
 * Plots a 0 to 100 oscillator that counts how many of ten moving-average pairs have the average
 * close at or above the average open, and draws each pair's result as a coloured horizontal strip.
 * Run first splits 0 to 110 into 10-unit steps to get levels from 100 down to 0. It then computes
 * ten 0/1 flags over periods 6 to 60 in steps of 6. The flags are summed and scaled into Total,
 * which is smoothed into TotalA, and each flag also picks the fill of one strip between adjacent
 * levels, with the longest period on top. Only Total, TotalA and the strip series go into the
 * returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_OC_v2_6_Thru_60: FormulaBase
	{
		public HK_Oracle_Bands_OC_v2_6_Thru_60()
		{
		}

		public override FormulaPackage Run(IDataProvider DP) // starts execution
		{
			// Set first, ahead of every formula below that reads C and O.
			DataProvider = DP;

			//---- BandWidth 

			FormulaData width = 11; width.Name = "width";// define number of bands
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";

			// (110 - 0) / 11 = 10, so each step is 10 units; changing width, lowest or highest
			// moves every band and strip below.
			FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";

			//---- Bands

			FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack"); // draw bands
			FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

			//---- Currents

			FormulaData A5 = IF(MA(C,6) >= MA(O,6), 1, 0); A5.Name = "A5"; // check for row on MA6
			// Each flag is 1 when the N-bar average close is at least the N-bar average open, and
			// 0 otherwise, so ties count as rising. Periods run 6, 12, ..., 60, so the number in
			// each name is not its period: A10 uses 12 bars and A50 uses 60.
			FormulaData A10 = IF(MA(C,12) >= MA(O,12), 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(MA(C,18) >= MA(O,18), 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(MA(C,24) >= MA(O,24), 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(MA(C,30) >= MA(O,30), 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(MA(C,36) >= MA(O,36), 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(MA(C,42) >= MA(O,42), 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(MA(C,48) >= MA(O,48), 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(MA(C,54) >= MA(O,54), 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(MA(C,60) >= MA(O,60), 1, 0); A50.Name = "A50";
			// Ten flags times 10 gives 0 to 100 in steps of 10; for example, seven rising pairs
			// give Total = 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; // calculate total
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar average of Total, drawn in a different colour from the raw line; for
			// example, 70, 80 and 90 give 80.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			//---- Tracks for sequential connections for FILLRGN (band positions not sequential)

			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack"); // set tracks for A50 (shading)
			// With A50 = 1, track1 is 100 and track2 is 90; with A50 = 0 they swap. Either way the
			// pair spans the same 90 to 100 strip, so only the order of the edges depends on the
			// flag.
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The two calls use opposite conditions on a 0/1 flag, so on each bar the strip
			// between the tracks takes the first brush when A50 is 1 and the second when it is 0.
			FormulaData AR50_green = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50_green.SetAttrs("Brush#70008000");
			FormulaData AR50_red = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50_red.SetAttrs("Brush#70800000");
			// ... and so forth

			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack"); // set tracks for A45 (shading)
			// Same pattern one strip lower: A45 fills 80 to 90, and each following block steps
			// down by one band.
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45_green = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45_green.SetAttrs("Brush#70008000");
			FormulaData AR45_red = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45_red.SetAttrs("Brush#70800000");

			// A40, the 48-bar pair, fills 70 to 80.
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack"); // set tracks for A40 (shading)
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40_green = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40_green.SetAttrs("Brush#70008000");
			FormulaData AR40_red = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40_red.SetAttrs("Brush#70800000");

			// A35, the 42-bar pair, fills 60 to 70.
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack"); // set tracks for A35 (shading)
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35_green = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35_green.SetAttrs("Brush#70008000");
			FormulaData AR35_red = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35_red.SetAttrs("Brush#70800000");

			// A30, the 36-bar pair, fills 50 to 60.
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack"); // set tracks for A30 (shading)
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30_green = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30_green.SetAttrs("Brush#70008000");
			FormulaData AR30_red = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30_red.SetAttrs("Brush#70800000");

			// A25, the 30-bar pair, fills 40 to 50.
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack"); // set tracks for A25 (shading)
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25_green = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25_green.SetAttrs("Brush#70008000");
			FormulaData AR25_red = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25_red.SetAttrs("Brush#70800000");

			// A20, the 24-bar pair, fills 30 to 40.
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack"); // set tracks for A20 (shading)
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20_green = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20_green.SetAttrs("Brush#70008000");
			FormulaData AR20_red = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20_red.SetAttrs("Brush#70800000");

			// A15, the 18-bar pair, fills 20 to 30.
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack"); // set tracks for A15 (shading)
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15_green = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15_green.SetAttrs("Brush#70008000");
			FormulaData AR15_red = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15_red.SetAttrs("Brush#70800000");

			// A10, the 12-bar pair, fills 10 to 20.
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack"); // set tracks for A10 (shading)
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10_green = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10_green.SetAttrs("Brush#70008000");
			FormulaData AR10_red = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10_red.SetAttrs("Brush#70800000");

			// A5, the 6-bar pair, takes the bottom strip, from band11 = 0 to band10 = 10.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack"); // set tracks for A5 (shading)
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5_green = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5_green.SetAttrs("Brush#70008000");
			FormulaData AR5_red = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5_red.SetAttrs("Brush#70800000");

			// no text/dotsymbol for bands āˆ’āˆ’ causes too much information to appear at one location
			SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
			// All twenty track series sit on the same eleven levels, so their labels would pile on
			// top of each other; each pair is hidden in the same order the strips were built.
			SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
			SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
			SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
			SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
			SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
			SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);

			// Only these series are drawn: band1 to band11 and the ten flags feed the calculations
			// but are not returned. Total and TotalA come first, then each strip's two tracks and
			// two fills from the top strip (A50) down to the bottom one (A5).
			return new FormulaPackage(new[]
				{Total, TotalA,
					track1_AR50, track2_AR50, AR50_green, AR50_red,
					track1_AR45, track2_AR45, AR45_green, AR45_red,
					track1_AR40, track2_AR40, AR40_green, AR40_red,
					track1_AR35, track2_AR35, AR35_green, AR35_red,
					track1_AR30, track2_AR30, AR30_green, AR30_red,
					track1_AR25, track2_AR25, AR25_green, AR25_red,
					track1_AR20, track2_AR20, AR20_green, AR20_red,
					track1_AR15, track2_AR15, AR15_green, AR15_red,
					track1_AR10, track2_AR10, AR10_green, AR10_red,
					track1_AR5, track2_AR5, AR5_green, AR5_red}, "");
		}
		

		/// <summary>
		/// Name shown for the formula; the description stays empty.
		/// </summary>
		public override string LongName => @"Bands";
		public override string Description => @"";
	}
}
