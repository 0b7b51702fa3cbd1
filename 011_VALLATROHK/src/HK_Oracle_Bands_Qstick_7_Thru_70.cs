/*
 * Builds a chart study that scores ten trend checks and draws each one as a colored strip. For n =
 * 7, 14, ..., 70, a flag is 1 when the n-bar moving average of close minus open is zero or above,
 * and 0 otherwise. Run adds up the ten flags, multiplies by ten to get a score from 0 to 100, and
 * smooths that score over 3 bars. It also lays out eleven evenly spaced levels from 100 down to 0,
 * so that each flag owns one row 10 units tall. Each row is a pair of lines plus two fills, one
 * drawn where its flag is 1 and the other where it is 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Qstick_7_Thru_70 : FormulaBase
	{
		public HK_Oracle_Bands_Qstick_7_Thru_70() : base()
		{
		}
		/// <summary>
		/// Builds every output series from the bars in DP and returns them in a fixed order;
		/// nothing is kept between calls.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before any series is built, since C, O and MA below are taken from the base
			// class working on this provider.
			base.DataProvider = DP;

			// The levels are plain constants: (110 - 0) / 11 gives a BandWidth of 10, so band1
			// through band11 step down 100, 90, ..., 0. Changing width, lowest or highest moves
			// every row at once.
			FormulaData width = (FormulaData)11;
			width.Name = "width";

			FormulaData lowest = (FormulaData)0;
			lowest.Name = "lowest";

			FormulaData highest = (FormulaData)110;
			highest.Name = "highest";

			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// Each band is the one above it less BandWidth; highest itself is never drawn, so the
			// top row starts at band1 = 100.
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

			// A flag is 1 when the 7-bar mean of close minus open is zero or more, that is, when
			// closes have on average been at or above opens; a mean of exactly 0 counts as 1. The
			// next nine flags repeat this with periods 14 through 70 in steps of 7, and the names
			// A5 to A50 do not match those periods.
			FormulaData A5 = IF(MA(C - O, 7) >= 0, 1, 0);
			A5.Name = "A5";

			FormulaData A10 = IF(MA(C - O, 14) >= 0, 1, 0);
			A10.Name = "A10";

			FormulaData A15 = IF(MA(C - O, 21) >= 0, 1, 0);
			A15.Name = "A15";

			FormulaData A20 = IF(MA(C - O, 28) >= 0, 1, 0);
			A20.Name = "A20";

			FormulaData A25 = IF(MA(C - O, 35) >= 0, 1, 0);
			A25.Name = "A25";

			FormulaData A30 = IF(MA(C - O, 42) >= 0, 1, 0);
			A30.Name = "A30";

			FormulaData A35 = IF(MA(C - O, 49) >= 0, 1, 0);
			A35.Name = "A35";

			FormulaData A40 = IF(MA(C - O, 56) >= 0, 1, 0);
			A40.Name = "A40";

			FormulaData A45 = IF(MA(C - O, 63) >= 0, 1, 0);
			A45.Name = "A45";

			FormulaData A50 = IF(MA(C - O, 70) >= 0, 1, 0);
			A50.Name = "A50";

			// Each of the ten flags adds 10, so Total runs from 0 to 100 in steps of 10; for
			// example, seven flags at 1 give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// Three-bar mean of Total, so scores of 70, 80 and 90 on the last three bars give 80
			// here, a value that need not be a multiple of 10.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// The row for A50, the 70-bar flag, sits between band1 (100) and band2 (90). Both
			// tracks always lie on those two levels and only trade places when the flag changes,
			// so the strip keeps the same height whatever the flag's value.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");

			// The two fills cover the same strip under opposite conditions, so on each bar exactly
			// one of the two brushes is painted between the tracks.
			FormulaData fillRow1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			fillRow1.SetAttrs("Brush#70008000");

			FormulaData fillRow2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			fillRow2.SetAttrs("Brush#70800000");

			// Same layout one row lower, from 90 to 80, for the 63-bar flag A45; each following
			// row drops by one band in the same way.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");

			FormulaData fillRow3 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			fillRow3.SetAttrs("Brush#70008000");

			FormulaData fillRow4 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			fillRow4.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");

			FormulaData fillRow5 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			fillRow5.SetAttrs("Brush#70008000");

			FormulaData fillRow6 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			fillRow6.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");

			FormulaData fillRow7 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			fillRow7.SetAttrs("Brush#70008000");

			FormulaData fillRow8 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			fillRow8.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");

			FormulaData fillRow9 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			fillRow9.SetAttrs("Brush#70008000");

			FormulaData fillRow10 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			fillRow10.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");

			FormulaData fillRow11 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			fillRow11.SetAttrs("Brush#70008000");

			FormulaData fillRow12 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			fillRow12.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			FormulaData fillRow13 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			fillRow13.SetAttrs("Brush#70008000");

			FormulaData fillRow14 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			fillRow14.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData fillRow15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			fillRow15.SetAttrs("Brush#70008000");

			FormulaData fillRow16 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			fillRow16.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			FormulaData fillRow17 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			fillRow17.SetAttrs("Brush#70008000");

			FormulaData fillRow18 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			fillRow18.SetAttrs("Brush#70800000");

			// Bottom row, from 10 to 0, for the 7-bar flag A5; band11 is 0, so this strip rests on
			// the zero line.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData fillRow19 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			fillRow19.SetAttrs("Brush#70008000");

			FormulaData fillRow20 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			fillRow20.SetAttrs("Brush#70800000");

			// Turns off the text for all twenty track lines; Total and TotalA are left as they
			// are.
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

			// The order of this array is the order of the outputs: the score and its average come
			// first, then each row from top (A50) to bottom (A5) as two tracks followed by its two
			// fills. The band series are not in it; they serve only as levels for the tracks.
			return new FormulaPackage(new FormulaData[] {
				Total, // 1
				TotalA, // 2
				track1_AR50, // 3
				track2_AR50, // 4
				fillRow1, // 5
				fillRow2, // 6
				track1_AR45, // 7
				track2_AR45, // 8
				fillRow3, // 9
				fillRow4, // 10
				track1_AR40, // 11
				track2_AR40, // 12
				fillRow5, // 13
				fillRow6, // 14
				track1_AR35, // 15
				track2_AR35, // 16
				fillRow7, // 17
				fillRow8, // 18
				track1_AR30, // 19
				track2_AR30, // 20
				fillRow9, // 21
				fillRow10, // 22
				track1_AR25, // 23
				track2_AR25, // 24
				fillRow11, // 25
				fillRow12, // 26
				track1_AR20, // 27
				track2_AR20, // 28
				fillRow13, // 29
				fillRow14, // 30
				track1_AR15, // 31
				track2_AR15, // 32
				fillRow15, // 33
				fillRow16, // 34
				track1_AR10, // 35
				track2_AR10, // 36
				fillRow17, // 37
				fillRow18, // 38
				track1_AR5, // 39
				track2_AR5, // 40
				fillRow19, // 41
				fillRow20  // 42
			}, "");
		}
		/// <summary>
		/// Display name of the study; Description is left empty.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
