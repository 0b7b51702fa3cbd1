/*
 * Builds a ten-row chart study from bar highs and lows. For each of ten lookbacks from 6 to 60
 * bars, it compares the average rise in highs with the average fall in lows as a 0 to 100 ratio,
 * and turns each ratio into a 0/1 flag at 50. The flags are summed into a 0 to 100 score line with
 * a 3-bar smoothed copy. Each flag also picks which brush fills its own fixed horizontal row. Run
 * does all of this in one pass and returns every plotted series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula listed under the HK category. The only state it keeps is the data provider that Run
	/// stores; every series is local to Run and rebuilt on each call.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_DeMarker_1_6_thru_60 : FormulaBase
	{

		public HK_Oracle_Bands_DeMarker_1_6_thru_60()
		{

		}

		/// <summary>
		/// Computes the series in dependency order: the raw moves, then the ratios, then the flags,
		/// then the fixed band levels. The score and the per-row tracks and fills come last, since
		/// each one reads the flags.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored first, before any price series such as H or L is read.
			this.DataProvider = DP;
			// Per-bar upward move of the high: the difference when the high beats the previous
			// high, else 0. For example, a high going from 10 to 12 gives 2. The value is never
			// negative.
			FormulaData A = IF((this.H > REF(this.H, 1)), (this.H - REF(this.H, 1)), 0);
			A.Name = "A";
			// Per-bar downward move of the low, never negative. For example, a low going from 8 to
			// 7 gives 1, while an equal or higher low gives 0.
			FormulaData B = IF((this.L > REF(this.L, 1)), 0, (REF(this.L, 1) - this.L));
			B.Name = "B";
			// Share of the averaged moves that were upward, scaled to 0 to 100. For example, with
			// MA(A,6)=3 and MA(B,6)=1 the result is 100*3/4 = 75. The number in each D name is not
			// its period: D5 averages 6 bars, and each next series adds 6, up to 60 for D50.
			FormulaData D5 = (100 * (MA(A, 6) / (MA(A, 6) + MA(B, 6))));
			D5.Name = "D5";
			D5.SetAttrs("ColorGreen");
			FormulaData D10 = (100 * (MA(A, 12) / (MA(A, 12) + MA(B, 12))));
			D10.Name = "D10";
			D10.SetAttrs("ColorGreen");
			FormulaData D15 = (100 * (MA(A, 18) / (MA(A, 18) + MA(B, 18))));
			D15.Name = "D15";
			D15.SetAttrs("ColorGreen");
			FormulaData D20 = (100 * (MA(A, 24) / (MA(A, 24) + MA(B, 24))));
			D20.Name = "D20";
			D20.SetAttrs("ColorGreen");
			FormulaData D25 = (100 * (MA(A, 30) / (MA(A, 30) + MA(B, 30))));
			D25.Name = "D25";
			D25.SetAttrs("ColorGreen");
			FormulaData D30 = (100 * (MA(A, 36) / (MA(A, 36) + MA(B, 36))));
			D30.Name = "D30";
			D30.SetAttrs("ColorGreen");
			FormulaData D35 = (100 * (MA(A, 42) / (MA(A, 42) + MA(B, 42))));
			D35.Name = "D35";
			D35.SetAttrs("ColorGreen");
			FormulaData D40 = (100 * (MA(A, 48) / (MA(A, 48) + MA(B, 48))));
			D40.Name = "D40";
			D40.SetAttrs("ColorGreen");
			FormulaData D45 = (100 * (MA(A, 54) / (MA(A, 54) + MA(B, 54))));
			D45.Name = "D45";
			D45.SetAttrs("ColorGreen");
			FormulaData D50 = (100 * (MA(A, 60) / (MA(A, 60) + MA(B, 60))));
			D50.Name = "D50";
			D50.SetAttrs("ColorGreen");
			// Each A flag is 1 when its ratio is at least 50, so a ratio of exactly 50 counts as
			// 1. These flags drive both the Total sum and the choice of fill for each row.
			FormulaData A5 = IF((D5 >= 50), 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF((D10 >= 50), 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF((D15 >= 50), 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF((D20 >= 50), 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF((D25 >= 50), 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF((D30 >= 50), 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF((D35 >= 50), 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF((D40 >= 50), 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF((D45 >= 50), 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF((D50 >= 50), 1, 0);
			A50.Name = "A50";
			// Constant levels that lay out eleven band lines from the top of the scale down.
			FormulaData Highest = 110;
			Highest.Name = "Highest";
			FormulaData Lowest = 0;
			Lowest.Name = "Lowest";
			FormulaData Width = 11;
			Width.Name = "Width";
			// (110 - 0) / 11 = 10, so band1 is 100, band2 is 90, and so on down to band11 at 0.
			// This gives ten rows, each 10 units high.
			FormulaData BandWidth = ((Highest - Lowest) / Width);
			BandWidth.Name = "BandWidth";
			FormulaData band1 = (Highest - BandWidth);
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1 - BandWidth);
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - BandWidth);
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - BandWidth);
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - BandWidth);
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - BandWidth);
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - BandWidth);
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - BandWidth);
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8 - BandWidth);
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9 - BandWidth);
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = (band10 - BandWidth);
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Counts the set flags and scales the count by 10, so the result runs from 0 to 100.
			// For example, seven flags at 1 give 70.
			FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10);
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Three-bar simple average of Total, drawn beside it as a smoothed copy.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// The two tracks of a row always hold the same pair of band levels. Here the pair is
			// 100 and 90, with A50 deciding only which track is the upper one. The longest
			// lookback takes the top row, and each shorter one sits one row lower.
			FormulaData track1_AR50 = IF((A50 == 1), band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF((A50 == 1), band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// Fills between the two tracks on bars where the flag is 1. The next fill covers the
			// bars where it is 0 with a different brush, so on each bar exactly one of the two
			// fills applies to the row.
			FormulaData Region10 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
			Region10.SetAttrs("Brush#70008000");
			FormulaData Region12 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
			Region12.SetAttrs("Brush#70800000");
			// Same pattern for A45, one row down, between 90 and 80.
			FormulaData track1_AR45 = IF((A45 == 1), band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF((A45 == 1), band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData Region15 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
			Region15.SetAttrs("Brush#70008000");
			FormulaData Region16 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
			Region16.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF((A40 == 1), band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF((A40 == 1), band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData Region19 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
			Region19.SetAttrs("Brush#70008000");
			FormulaData Region20 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
			Region20.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF((A35 == 1), band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF((A35 == 1), band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData Region22 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
			Region22.SetAttrs("Brush#70008000");
			FormulaData Region23 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
			Region23.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF((A30 == 1), band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF((A30 == 1), band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData Region25 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
			Region25.SetAttrs("Brush#70008000");
			FormulaData Region26 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
			Region26.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF((A25 == 1), band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF((A25 == 1), band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData Region28 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
			Region28.SetAttrs("Brush#70008000");
			FormulaData Region29 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
			Region29.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF((A20 == 1), band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF((A20 == 1), band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData Region31 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
			Region31.SetAttrs("Brush#70008000");
			FormulaData Region32 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
			Region32.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF((A15 == 1), band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF((A15 == 1), band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData Region34 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
			Region34.SetAttrs("Brush#70008000");
			FormulaData Region35 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
			Region35.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF((A10 == 1), band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF((A10 == 1), band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData Region37 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
			Region37.SetAttrs("Brush#70008000");
			FormulaData Region38 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
			Region38.SetAttrs("Brush#70800000");
			// Bottom row, between 10 and 0, driven by the 6-bar flag A5.
			FormulaData track1_AR5 = IF((A5 == 1), band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF((A5 == 1), band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData Region40 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
			Region40.SetAttrs("Brush#70008000");
			FormulaData Region41 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
			Region41.SetAttrs("Brush#70800000");
			// Turns off the text display of all twenty track lines. Their values only repeat fixed
			// band levels.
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
			// Total and TotalA come first; then, row by row from the top, each row lists its two
			// tracks, its fill for flag 1 and its fill for flag 0. Any new series must be added
			// here to be returned.
			return new FormulaPackage(new FormulaData[]{Total,
			TotalA,
			track1_AR50,
			track2_AR50,
			Region10,
			Region12,
			track1_AR45,
			track2_AR45,
			Region15,
			Region16,
			track1_AR40,
			track2_AR40,
			Region19,
			Region20,
			track1_AR35,
			track2_AR35,
			Region22,
			Region23,
			track1_AR30,
			track2_AR30,
			Region25,
			Region26,
			track1_AR25,
			track2_AR25,
			Region28,
			Region29,
			track1_AR20,
			track2_AR20,
			Region31,
			Region32,
			track1_AR15,
			track2_AR15,
			Region34,
			Region35,
			track1_AR10,
			track2_AR10,
			Region37,
			Region38,
			track1_AR5,
			track2_AR5,
			Region40,
			Region41}, "");
		}


		/// <summary>
		/// Display name shown for the formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// No description text is provided.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";

			}
		}
	}
}
