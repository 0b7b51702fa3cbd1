/*
 * Draws a ten-row ribbon chart on a 0 to 110 scale, one row for each of ten moving-average lengths
 * from 3 to 30 bars. Each row is a 10-unit strip filled with one of two brushes, depending on
 * whether the average close is at least the average open for that length. A score line adds up how
 * many lengths agree, times 10, and a smoothed copy follows it. Run builds the band levels first,
 * then the ten flags, then the score, and then the strips that read those flags.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
	[ JalveVel.Edge.UserCategory("HK") ]
	public class HK_Oracle_Bands_OC_v2_3_Thru_30 : FormulaBase {
		override public FormulaPackage Run (IDataProvider DP) {
			// Stores the provider on the base class before any formula call, since the C, O and MA
			// series read their bars through it.
			DataProvider = DP;
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// With highest 110, lowest 0 and width 11 the step is 110/11 = 10. Changing any of the
			// three moves every band level and strip below.
			FormulaData BandWidth= (highest - lowest)/width; BandWidth.Name= "BandWidth";
			// Each band sits one step under the one before: band1 = 100, band2 = 90, down to
			// band10 = 10 and band11 = 0. These levels are never returned, so they only place the
			// strips.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			// The flag is 1 on a bar where the 3-bar average of closes is at least the 3-bar
			// average of opens, and 0 otherwise; a tie counts as 1. The later flags repeat this in
			// steps of 3 bars, so A50 uses 30 bars.
			FormulaData A5 = IF((MA(C,3)>=MA(O,3)),1,0); A5.Name = "A5";
			FormulaData A10 = IF((MA(C,6)>=MA(O,6)),1,0); A10.Name = "A10";
			FormulaData A15 = IF((MA(C,9)>=MA(O,9)),1,0); A15.Name = "A15";
			FormulaData A20 = IF((MA(C,12)>=MA(O,12)),1,0); A20.Name = "A20";
			FormulaData A25 = IF((MA(C,15)>=MA(O,15)),1,0); A25.Name = "A25";
			FormulaData A30 = IF((MA(C,18)>=MA(O,18)),1,0); A30.Name = "A30";
			FormulaData A35 = IF((MA(C,21)>=MA(O,21)),1,0); A35.Name = "A35";
			FormulaData A40 = IF((MA(C,24)>=MA(O,24)),1,0); A40.Name = "A40";
			FormulaData A45 = IF((MA(C,27)>=MA(O,27)),1,0); A45.Name = "A45";
			FormulaData A50 = IF((MA(C,30)>=MA(O,30)),1,0); A50.Name = "A50";
			// Ten 0/1 flags times 10 give a score in steps of 10 from 0 to 100, on the same scale
			// as the bands. For example, seven agreeing lengths give 70. The series is labelled
			// "Total", not Total1.
			FormulaData Total1 = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; Total1.Name = "Total"; Total1.SetAttrs("Width2,ColorBlack");
			// A 3-bar average of the score, so it can fall between the steps of 10, such as
			// (70+80+90)/3 = 80.
			FormulaData TotalA = MA(Total1,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Row for the 30-bar flag, in the top strip between band1 (100) and band2 (90). Both
			// tracks always span that same strip, and the flag only swaps which series holds the
			// upper level.
			FormulaData track1_AR50 = IF(A50 == 1,band1,band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1,band2,band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// Fills between the two tracks only on bars where the flag is 1. The next line fills
			// the same area with the other brush where the flag is 0, so every bar of the strip
			// gets exactly one of the two fills.
			FormulaData fill1_AR50 = FILLRGN(A50 == 1,track1_AR50,track2_AR50); fill1_AR50.SetAttrs("Brush#70008000");
			FormulaData fill2_AR50 = FILLRGN(A50 == 0,track1_AR50,track2_AR50); fill2_AR50.SetAttrs("Brush#70800000");
			// Each later row moves one band down and one flag shorter, so the strip height stays
			// 10 and the rows never overlap.
			FormulaData track1_AR45 = IF(A45 == 1,band2,band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1,band3,band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR45 = FILLRGN(A45 == 1,track1_AR45,track2_AR45); fill1_AR45.SetAttrs("Brush#70008000");
			FormulaData fill2_AR45 = FILLRGN(A45 == 0,track1_AR45,track2_AR45); fill2_AR45.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF(A40 == 1,band3,band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1,band4,band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR40 = FILLRGN(A40 == 1,track1_AR40,track2_AR40); fill1_AR40.SetAttrs("Brush#70008000");
			FormulaData fill2_AR40 = FILLRGN(A40 == 0,track1_AR40,track2_AR40); fill2_AR40.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF(A35 == 1,band4,band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1,band5,band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR35 = FILLRGN(A35 == 1,track1_AR35,track2_AR35); fill1_AR35.SetAttrs("Brush#70008000");
			FormulaData fill2_AR35 = FILLRGN(A35 == 0,track1_AR35,track2_AR35); fill2_AR35.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF(A30 == 1,band5,band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1,band6,band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR30 = FILLRGN(A30 == 1,track1_AR30,track2_AR30); fill1_AR30.SetAttrs("Brush#70008000");
			FormulaData fill2_AR30 = FILLRGN(A30 == 0,track1_AR30,track2_AR30); fill2_AR30.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF(A25 == 1,band6,band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1,band7,band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR25 = FILLRGN(A25 == 1,track1_AR25,track2_AR25); fill1_AR25.SetAttrs("Brush#70008000");
			FormulaData fill2_AR25 = FILLRGN(A25 == 0,track1_AR25,track2_AR25); fill2_AR25.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF(A20 == 1,band7,band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1,band8,band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR20 = FILLRGN(A20 == 1,track1_AR20,track2_AR20); fill1_AR20.SetAttrs("Brush#70008000");
			FormulaData fill2_AR20 = FILLRGN(A20 == 0,track1_AR20,track2_AR20); fill2_AR20.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF(A15 == 1,band8,band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1,band9,band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR15 = FILLRGN(A15 == 1,track1_AR15,track2_AR15); fill1_AR15.SetAttrs("Brush#70008000");
			FormulaData fill2_AR15 = FILLRGN(A15 == 0,track1_AR15,track2_AR15); fill2_AR15.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF(A10 == 1,band9,band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1,band10,band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR10 = FILLRGN(A10 == 1,track1_AR10,track2_AR10); fill1_AR10.SetAttrs("Brush#70008000");
			FormulaData fill2_AR10 = FILLRGN(A10 == 0,track1_AR10,track2_AR10); fill2_AR10.SetAttrs("Brush#70800000");
			// Bottom row, for the 3-bar flag, between band10 (10) and band11 (0), so the shortest
			// average sits lowest and the longest highest.
			FormulaData track1_AR5 = IF(A5 == 1, band10,band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1,band11,band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData fill1_AR5 = FILLRGN(A5 == 1,track1_AR5,track2_AR5); fill1_AR5.SetAttrs("Brush#70008000");
			FormulaData fill2_AR5 = FILLRGN(A5 == 0,track1_AR5,track2_AR5); fill2_AR5.SetAttrs("Brush#70800000");
			// Calls SETTEXTVISIBLE with FALSE for all twenty track series. The two score series
			// and the twenty fill series are not passed to it.
			SETTEXTVISIBLE(track1_AR5,FALSE);
			SETTEXTVISIBLE(track2_AR5,FALSE);
			SETTEXTVISIBLE(track1_AR10,FALSE);
			SETTEXTVISIBLE(track2_AR10,FALSE);
			SETTEXTVISIBLE(track1_AR15,FALSE);
			SETTEXTVISIBLE(track2_AR15,FALSE);
			SETTEXTVISIBLE(track1_AR20,FALSE);
			SETTEXTVISIBLE(track2_AR20,FALSE);
			SETTEXTVISIBLE(track1_AR25,FALSE);
			SETTEXTVISIBLE(track2_AR25,FALSE);
			SETTEXTVISIBLE(track1_AR35,FALSE);
			SETTEXTVISIBLE(track2_AR35,FALSE);
			SETTEXTVISIBLE(track1_AR40,FALSE);
			SETTEXTVISIBLE(track2_AR40,FALSE);
			SETTEXTVISIBLE(track1_AR45,FALSE);
			SETTEXTVISIBLE(track2_AR45,FALSE);
			SETTEXTVISIBLE(track1_AR30,FALSE);
			SETTEXTVISIBLE(track2_AR30,FALSE);
			SETTEXTVISIBLE(track1_AR50,FALSE);
			SETTEXTVISIBLE(track2_AR50,FALSE);
			// Returns 42 series: the score, its average, then four per row (two tracks and two
			// fills) from the 30-bar row down to the 3-bar row. The flags and band levels stay
			// internal, so a new row must be added here as well as built above.
			return new FormulaPackage(new FormulaData[] {
				Total1,TotalA,track1_AR50,track2_AR50,fill1_AR50,
				fill2_AR50,track1_AR45,track2_AR45,fill1_AR45,fill2_AR45,
				track1_AR40,track2_AR40,fill1_AR40,fill2_AR40,track1_AR35,track2_AR35,
				fill1_AR35,fill2_AR35,track1_AR30,track2_AR30,fill1_AR30,
				fill2_AR30,track1_AR25,track2_AR25,fill1_AR25,fill2_AR25,
				track1_AR20,track2_AR20,fill1_AR20,fill2_AR20,track1_AR15,
				track2_AR15,fill1_AR15,fill2_AR15,track1_AR10,track2_AR10,
				fill1_AR10,fill2_AR10,track1_AR5,track2_AR5,fill1_AR5,fill2_AR5
			}
			, "");
		}
		/// <summary>
		/// Display name shown for the formula; the description is an empty string.
		/// </summary>
		override public string LongName { get { return "Bands"; } }
		override public string Description { get { return ""; } }
	}
}
