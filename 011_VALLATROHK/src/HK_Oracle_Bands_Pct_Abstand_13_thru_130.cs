/*
 * Builds a chart indicator that checks the close against ten exponential moving averages, with
 * periods 13 to 130 in steps of 13, and flags for each whether the smoothed percent gap is zero or
 * positive. Run turns each check into a 0/1 series, sums them into a 0 to 100 score with a 3-bar
 * average, and draws each check as a filled stripe in its own ten-unit slot on a fixed 0 to 110
 * scale. The longest period takes the top stripe and the shortest takes the bottom one. All series
 * are built inside one Run call and returned together in a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

// ReSharper disable EmptyNamespace, RedundantUsingDirective, FormatStringProblem
using JalveVel.Edge.Scripting.DataProvider;
// ReSharper restore EmptyNamespace, RedundantUsingDirective, FormatStringProblem

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the indicator under the "HK" user category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Abstand_13_thru_130 : FormulaBase
	{
		/// <summary>
		/// Builds every series on each call; the only state it keeps is the DataProvider property
		/// it sets first.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{			
			// Assigned before any price series such as C is read below.
			DataProvider = DP;

			// These three values set the scale: (110 − 0) / 11 gives a BandWidth of 10, so band1
			// to band11 come out as 100, 90, …, 0. Changing any of them moves every stripe and
			// breaks Total's alignment with the band levels.
			FormulaData Width = 11; Width.Name = "width";
			FormulaData Low   = 0; Low.Name = "lowest";
			FormulaData High  = 110; High.Name = "highest";

			var BandWidth = (High-Low)/Width; BandWidth.Name = "BandWidth";
			
			// Each band sits one BandWidth below the one before it, so the ten gaps between band1
			// and band11 form the ten stripe slots.
			var band1 = High - BandWidth; band1.Name = "band1";band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth; band3.Name = "band3";band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth; band4.Name = "band4";band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth; band5.Name = "band5";band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth; band6.Name = "band6";band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth; band7.Name = "band7";band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth; band8.Name = "band8";band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth; band9.Name = "band9";band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth; band10.Name = "band10";band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth; band11.Name = "band11";band11.SetAttrs("Width2,ColorBlack");

			// Takes the percent distance of the close from its 13-bar EMA and smooths it with a
			// 3-bar EMA, giving 1 when the result is zero or positive and 0 otherwise. For
			// example, close 50 and EMA 48 give (50 − 48) × 100 / 50 = 4%. The next nine lines
			// repeat this with periods 26 to 130.
			FormulaData A5 = IF(EMA((C - EMA(C, 13)) * 100 / C, 3) >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(EMA((C - EMA(C, 26)) * 100 / C, 3) >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(EMA((C - EMA(C, 39)) * 100 / C, 3) >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(EMA((C - EMA(C, 52)) * 100 / C, 3) >= 0, 1, 0);A20.Name = "A20"; 
			FormulaData A25 = IF(EMA((C - EMA(C, 65)) * 100 / C, 3) >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(EMA((C - EMA(C, 78)) * 100 / C, 3) >= 0, 1, 0);A30.Name = "A30";
			FormulaData A35 = IF(EMA((C - EMA(C, 91)) * 100 / C, 3) >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(EMA((C - EMA(C, 104)) * 100 / C, 3) >= 0, 1, 0);A40.Name = "A40"; 
			FormulaData A45 = IF(EMA((C - EMA(C, 117)) * 100 / C, 3) >= 0, 1, 0);A45.Name = "A45";
			FormulaData A50 = IF(EMA((C - EMA(C, 130)) * 100 / C, 3) >= 0, 1, 0);A50.Name = "A50";

			// Ten 0/1 flags times 10 give 0 to 100 in steps of 10, so Total always lands on a band
			// level. Seven positive flags give 70, which is the band4 line.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
			// A plain 3-bar moving average of Total, drawn in red against the black Total line.
			var TotalA = MA(Total, 3);TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// The A50 stripe takes the top slot, from band1 to band2 (100 to 90). The two tracks
			// always hold the same two levels and only swap order with A50, so the region between
			// them is the same slot either way.
			var track1_AR50 = IF(A50 == 1, band1, band2);FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
			track1_AR50.Name = "track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// Two fills share the slot under opposite conditions. Because A50 is only ever 1 or 0,
			// exactly one brush paints the slot on each bar.
			var l1_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); l1_AR50.SetAttrs("Brush#70008000");
			var l2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); l2_AR50.SetAttrs("Brush#70800000");

			// Each block from here repeats the same pattern one slot lower, pairing the next
			// shorter period with the next pair of bands. The last block puts A5 between band10
			// and band11 (10 to 0).
			var track1_AR45 = IF(A45 == 1, band2, band3); FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
			track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack"); track2_AR45.Name = "track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
			var l1_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); l1_AR45.SetAttrs("Brush#70008000");
			var l2_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); l2_AR45.SetAttrs("Brush#70800000");

			var track1_AR40 = IF(A40 == 1, band3, band4); FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
			track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack"); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			var l1_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); l1_AR40.SetAttrs("Brush#70008000");
			var l2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); l2_AR40.SetAttrs("Brush#70800000");

			var track1_AR35 = IF(A35 == 1, band4, band5); FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
			track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack"); track2_AR35.Name = "track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
			var l1_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);l1_AR35.SetAttrs("Brush#70008000");
			var l2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);l2_AR35.SetAttrs("Brush#70800000"); 

			var track1_AR30 = IF(A30 == 1, band5, band6); FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
			track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack"); track2_AR30.Name = "track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
			var l1_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);l1_AR30.SetAttrs("Brush#70008000"); 
			var l2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);l2_AR30.SetAttrs("Brush#70800000"); 

			var track1_AR25 = IF(A25 == 1, band6, band7);FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
			track1_AR25.Name = "track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack"); track2_AR25.Name = "track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
			var l1_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); l1_AR25.SetAttrs("Brush#70008000");
			var l2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); l2_AR25.SetAttrs("Brush#70800000"); 

			var track1_AR20 = IF(A20 == 1, band7, band8); FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
			track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack"); track2_AR20.Name = "track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
			var l1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);l1_AR20.SetAttrs("Brush#70008000");
			var l2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);l2_AR20.SetAttrs("Brush#70800000"); 

			var track1_AR15 = IF(A15 == 1, band8, band9); FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
			track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack"); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			var l1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);l1_AR15.SetAttrs("Brush#70008000");
			var l2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);l2_AR15.SetAttrs("Brush#70800000"); 

			var track1_AR10 = IF(A10 == 1, band9, band10);
			var track2_AR10 = IF(A10 == 1, band10, band9);
			track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack"); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			var l1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);l1_AR10.SetAttrs("Brush#70008000");
			var l2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);l2_AR10.SetAttrs("Brush#70800000"); 

			var track1_AR5 = IF(A5 == 1, band10, band11); 
			var track2_AR5 = IF(A5 == 1, band11, band10);
			track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack"); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			var l1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);l1_AR5.SetAttrs("Brush#70008000");
			var l2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);l2_AR5.SetAttrs("Brush#70800000"); 

			// Hides the text for all twenty track series, leaving Total and TotalA as they are.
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

			// Returns the two score lines first, then each stripe's two tracks and two fills,
			// working from the top slot down.
			return new FormulaPackage(new[] {
				Total,     TotalA,
				track1_AR50, track2_AR50, l1_AR50, l2_AR50,
				track1_AR45, track2_AR45, l1_AR45, l2_AR45, 
				track1_AR40, track2_AR40, l1_AR40, l2_AR40, 
				track1_AR35, track2_AR35, l1_AR35, l2_AR35, 
				track1_AR30, track2_AR30, l1_AR30, l2_AR30,
				track1_AR25, track2_AR25, l1_AR25, l2_AR25,
				track1_AR20, track2_AR20, l1_AR20,	l2_AR20,
				track1_AR15, track2_AR15, l1_AR15,	l2_AR15,
				track1_AR10, track2_AR10, l1_AR10,	l2_AR10,
				track1_AR5, track2_AR5, l1_AR5, l2_AR5
			}, "");
		}

		public override string LongName
		{
			get { return "Bands";}
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
