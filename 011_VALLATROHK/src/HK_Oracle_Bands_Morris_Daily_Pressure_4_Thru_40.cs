/*
 * Builds a chart indicator that rates each bar by where its open and close sit within the high-low
 * range, smooths that rating with ten EMA lengths from 4 to 40, and turns each smoothed value into
 * a 0/1 flag for being at or above the midpoint. The ten flags are summed into a 0-100 score,
 * which is returned with its three-bar average. Each flag is also drawn as its own horizontal
 * strip in a fixed grid of rows, shaded with one brush where the flag is 1 and another where it is
 * 0. All of this happens in Run, which assigns the data provider first and then builds every
 * series from the price series H, L, O and C.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

//@@BeginDocumentation
//Description
// + * Run            
// + * LongName
// + * Description
//@@EndDocumentation

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Morris_Daily_Pressure_4_Thru_40 : FormulaBase
	{
		/// <summary>
		/// There is nothing to initialize here, because every series is built inside Run.
		/// </summary>
		public HK_Oracle_Bands_Morris_Daily_Pressure_4_Thru_40()
		{

		}

		/// <summary>
		/// Each FormulaData below is a whole series, so every expression combines series bar by
		/// bar. No explicit loop is needed.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// The grid runs from lowest to highest in width equal steps. Changing any of these
			// three constants moves every row boundary below.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// (110 - 0) / 11 = 10.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";


			// Each band sits one BandWidth below the previous one, so band1 = 100, band2 = 90 and
			// so on down to band11 = 0. These eleven levels bound ten rows of height 10, which
			// matches Total's 0-100 range.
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

			// The per-bar ratio is (H - O + C - L) / (2 (H - L)). For example, O=10, H=12, L=8,
			// C=11 gives (2 + 3) / 8 = 0.625. A bar with no range (H == L) gets the neutral 0.5
			// instead of dividing by zero. The 4-bar EMA of the ratio is scaled by 100 and
			// compared to 50, giving 1 when it is at or above the midpoint and 0 otherwise.
			FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 4) * 100 >= 50, 1, 0);
			A5.Name = "A5";

			// This uses the same ratio and test with EMA length 8. Each following flag raises the
			// length by 4, up to 40 for A50, so A5 reacts fastest and A50 slowest.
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

			// Ten 0/1 flags times 10 give a score in steps of 10 from 0 to 100. For example, seven
			// flags at 1 give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// This is a 3-bar moving average of Total, drawn as a separate line with its own
			// colour.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// A50's strip is the top row, between band1 (100) and band2 (90). The two tracks hold
			// the same pair of levels and swap them with the flag: track1 is 100 and track2 is 90
			// when A50 is 1, and the reverse when it is 0.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");

			// This fills between the two tracks only on bars where A50 is 1, using the up brush.
			// The next fill uses the down brush where A50 is 0. Since the flag is always 0 or 1,
			// every bar of the row gets exactly one of the two fills.
			FormulaData AR50_TM_Up = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			AR50_TM_Up.SetAttrs("Brush#70008000");

			FormulaData AR50_TM_Dn = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			AR50_TM_Dn.SetAttrs("Brush#70800000");


			// Each following row repeats the same track-and-fill pattern one BandWidth lower,
			// pairing the next faster flag with the next pair of bands.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");

			FormulaData AR45_TM_Up = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			AR45_TM_Up.SetAttrs("Brush#70008000");

			FormulaData AR45_TM_Dn = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			AR45_TM_Dn.SetAttrs("Brush#70800000");


			// A40 (EMA length 32) occupies the row between 80 and 70.
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");

			FormulaData AR40_TM_Up = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			AR40_TM_Up.SetAttrs("Brush#70008000");

			FormulaData AR40_TM_Dn = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			AR40_TM_Dn.SetAttrs("Brush#70800000");


			FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");

			FormulaData AR35_TM_Up = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			AR35_TM_Up.SetAttrs("Brush#70008000");

			FormulaData AR35_TM_Dn = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			AR35_TM_Dn.SetAttrs("Brush#70800000");


			// A30 (EMA length 24) occupies the middle of the grid, between 60 and 50.
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");

			FormulaData AR30_TM_Up = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			AR30_TM_Up.SetAttrs("Brush#70008000");

			FormulaData AR30_TM_Dn = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			AR30_TM_Dn.SetAttrs("Brush#70800000");


			FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");

			FormulaData AR25_TM_Up = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			AR25_TM_Up.SetAttrs("Brush#70008000");

			FormulaData AR25_TM_Dn = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			AR25_TM_Dn.SetAttrs("Brush#70800000");


			// A20 (EMA length 16) occupies the row between 40 and 30.
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			FormulaData AR20_TM_Up = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			AR20_TM_Up.SetAttrs("Brush#70008000");

			FormulaData AR20_TM_Dn = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			AR20_TM_Dn.SetAttrs("Brush#70800000");


			FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData AR15_TM_Up = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			AR15_TM_Up.SetAttrs("Brush#70008000");

			FormulaData AR15_TM_Dn = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			AR15_TM_Dn.SetAttrs("Brush#70800000");


			FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			FormulaData AR10_TM_Up = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			AR10_TM_Up.SetAttrs("Brush#70008000");

			FormulaData AR10_TM_Dn = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			AR10_TM_Dn.SetAttrs("Brush#70800000");


			// A5, the fastest flag, takes the bottom row between band10 (10) and band11 (0).
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData AR5_TM_Up = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			AR5_TM_Up.SetAttrs("Brush#70008000");

			FormulaData AR5_TM_Dn = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			AR5_TM_Dn.SetAttrs("Brush#70800000");
			// Text display is turned off for all twenty track series. The fills and the Total and
			// TotalA lines are not passed here.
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


			// The array order is the output order. Total and TotalA come first, then each row from
			// A50 down to A5, with its two tracks followed by its up and down fills. The band1 to
			// band11 series are not returned themselves; they only feed the tracks.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50_TM_Up, AR50_TM_Dn, track1_AR45, track2_AR45, AR45_TM_Up, AR45_TM_Dn, track1_AR40, track2_AR40, AR40_TM_Up, AR40_TM_Dn, track1_AR35, track2_AR35,
                AR35_TM_Up, AR35_TM_Dn, track1_AR30, track2_AR30, AR30_TM_Up, AR30_TM_Dn, track1_AR25, track2_AR25, AR25_TM_Up, AR25_TM_Dn, track1_AR20, track2_AR20, AR20_TM_Up, AR20_TM_Dn, track1_AR15, track2_AR15, AR15_TM_Up,
                AR15_TM_Dn, track1_AR10, track2_AR10, AR10_TM_Up, AR10_TM_Dn, track1_AR5, track2_AR5, AR5_TM_Up, AR5_TM_Dn }, "");
		}

		/// <summary>
		/// These are fixed texts from the FormulaBase overrides and do not depend on anything
		/// computed in Run.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
