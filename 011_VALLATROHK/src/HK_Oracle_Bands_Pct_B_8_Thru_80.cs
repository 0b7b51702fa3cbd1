/*
 * Builds a chart of ten on/off strips plus a score line from ten HK_PctB series whose first
 * argument runs from 8 to 80 in steps of 8. Run turns each series into a 1/0 flag by testing it
 * against 0.5, scales the sum of the flags into a 0–100 total with a 3-bar average, and gives each
 * flag its own 10-unit horizontal strip. Each strip is two track lines and two region fills, only
 * one of which paints on a given bar, so its colour shows the flag's state. Everything is built in
 * one pass inside Run and returned as a single package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Files the formula under the "HK" user category.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_B_8_Thru_80: FormulaBase
	{
		public HK_Oracle_Bands_Pct_B_8_Thru_80 (): base() {  }
		/// <summary>
		/// Display name reported for this formula; the description below is left empty.
		/// </summary>
		public override string LongName 
		{
			get { return "Bands"; }
		}
		public override string Description 
		{
			get { return ""; }
		}
		/// <summary>
		/// Builds every output series from the data provider it is given and returns them in one
		/// package; nothing is kept between calls apart from the DataProvider assignment.
		/// </summary>
		public override FormulaPackage Run (DataProvider.IDataProvider DP)
		{
			// Stored on the base class before any FML call, so the nested formula lookups read the
			// same data.
			this.DataProvider = DP;
			// Each line evaluates HK_PctB with first argument 8, 16, … 80 and second argument 2,
			// takes its B output, and names it B1…B10 in the same order.
			FormulaData p1 = FML (DP, "HK.HK_PctB(8,2)[B]"); p1.Name = "B1";
			FormulaData p2 = FML (DP, "HK.HK_PctB(16,2)[B]"); p2.Name = "B2";
			FormulaData p3 = FML (DP, "HK.HK_PctB(24,2)[B]"); p3.Name = "B3";
			FormulaData p4 = FML (DP, "HK.HK_PctB(32,2)[B]"); p4.Name = "B4";
			FormulaData p5 = FML (DP, "HK.HK_PctB(40,2)[B]"); p5.Name = "B5";
			FormulaData p6 = FML (DP, "HK.HK_PctB(48,2)[B]"); p6.Name = "B6";
			FormulaData p7 = FML (DP, "HK.HK_PctB(56,2)[B]"); p7.Name = "B7";
			FormulaData p8 = FML (DP, "HK.HK_PctB(64,2)[B]"); p8.Name = "B8";
			FormulaData p9 = FML (DP, "HK.HK_PctB(72,2)[B]"); p9.Name = "B9";
			FormulaData p10 = FML (DP, "HK.HK_PctB(80,2)[B]"); p10.Name = "B10";
			// Each flag is 1 on bars where its series is at or above 0.5 and 0 otherwise; A5 comes
			// from the shortest period and A50 from the longest.
			FormulaData A5 = IF(p1>=0.5, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(p2>=0.5, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(p3>=0.5, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(p4>=0.5, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(p5>=0.5, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(p6>=0.5, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(p7>=0.5, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(p8>=0.5, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(p9>=0.5, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(p10>=0.5, 1, 0); A50.Name = "A50";
			// Sum of the ten flags times 10, so it moves in steps of 10 between 0 and 100; for
			// example, six flags at 1 give 60, which lies in the same 0–110 range as the strips.
			FormulaData total = (((((((((A5+A10)+A15)+A20)+A25)+A30)+A35)+A40)+A45)+A50)*10; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of the total, so it reacts to flag changes more slowly than
			// the raw total.
			FormulaData totalA = MA(total, 3); totalA.Name = "TotalA"; totalA.SetAttrs("Width2,ColorRed");
			// Constant series that set the strip grid: 11 strips spanning 0 to 110.
			FormulaData width = 11; width.Name="width";
			FormulaData lowest = 0; lowest.Name="lowest";
			FormulaData highest = 110; highest.Name="highest";
			// (110 - 0) / 11 = 10, the height of each strip; changing width, lowest or highest
			// moves every band level below.
			FormulaData BandWidth = (highest - lowest)/width; BandWidth.Name="BandWidth";
			// Each band is the one above it minus 10, giving band1 = 100, band2 = 90 … band11 = 0,
			// so ten strips sit between band1 and band11.
			FormulaData band1 = (highest - BandWidth); band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1 - BandWidth); band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - BandWidth); band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - BandWidth); band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - BandWidth); band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - BandWidth); band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - BandWidth); band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - BandWidth); band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8 - BandWidth); band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9 - BandWidth); band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = (band10 - BandWidth); band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
			// For each flag, the two tracks hold the same two adjacent band levels, swapped by the
			// flag: when A50 is 1, track1 is 100 and track2 is 90, otherwise the reverse.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// Fills between the two tracks with the first brush only on bars where the flag is 1.
			FormulaData hmm_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); hmm_AR50.SetAttrs("Brush#70008000");
			// The matching fill with the second brush on bars where the flag is 0, so each bar of
			// the strip gets exactly one of the two brushes.
			FormulaData hmm2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); hmm2_AR50.SetAttrs("Brush#70800000");
			// The same pattern steps down one strip per flag: A45 uses 90/80, A40 80/70, and so
			// on.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData hmm_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); hmm_AR45.SetAttrs("Brush#70008000");
			FormulaData hmm2_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); hmm2_AR45.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData hmm_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); hmm_AR40.SetAttrs("Brush#70008000");
			FormulaData hmm2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); hmm2_AR40.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData hmm_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); hmm_AR35.SetAttrs("Brush#70008000");
			FormulaData hmm2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); hmm2_AR35.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData hmm_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); hmm_AR30.SetAttrs("Brush#70008000");
			FormulaData hmm2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); hmm2_AR30.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData hmm_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); hmm_AR25.SetAttrs("Brush#70008000");
			FormulaData hmm2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); hmm2_AR25.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData hmm_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); hmm_AR20.SetAttrs("Brush#70008000");
			FormulaData hmm2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); hmm2_AR20.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData hmm_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); hmm_AR15.SetAttrs("Brush#70008000");
			FormulaData hmm2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); hmm2_AR15.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData hmm_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); hmm_AR10.SetAttrs("Brush#70008000");
			FormulaData hmm2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); hmm2_AR10.SetAttrs("Brush#70800000");
			// The shortest-period flag A5 takes the bottom strip, band10 = 10 to band11 = 0.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData hmm_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); hmm_AR5.SetAttrs("Brush#70008000");
			FormulaData hmm2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); hmm2_AR5.SetAttrs("Brush#70800000");
			// Turns off the text display for all twenty track lines; the fills and the total lines
			// are not changed here.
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
			// Output order is total, totalA, then for each flag from A50 down to A5 its two tracks
			// followed by its two fills; series left out of this array, such as the raw B series,
			// the flags and the bands, are not returned.
			return new FormulaPackage(new FormulaData[]{total,totalA,track1_AR50,track2_AR50,hmm_AR50,hmm2_AR50,track1_AR45,track2_AR45,hmm_AR45,hmm2_AR45,track1_AR40,track2_AR40,hmm_AR40,hmm2_AR40,track1_AR35,track2_AR35,hmm_AR35,hmm2_AR35,track1_AR30,track2_AR30,hmm_AR30,hmm2_AR30,track1_AR25,track2_AR25,hmm_AR25,hmm2_AR25,track1_AR20,track2_AR20,hmm_AR20,hmm2_AR20,track1_AR15,track2_AR15,hmm_AR15,hmm2_AR15,track1_AR10,track2_AR10,hmm_AR10,hmm2_AR10,track1_AR5,track2_AR5,hmm_AR5,hmm2_AR5}, "");
       	}
    }
}
