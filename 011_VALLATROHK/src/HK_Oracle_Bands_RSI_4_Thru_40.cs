/*
 * Builds a chart panel from ten RSI series of the close, with periods 4 to 40 in steps of 4, each
 * turned into a flag that is 1 when the RSI is at or above 50 and 0 otherwise. The flags are
 * summed and scaled into Total, which TotalA then smooths. Each flag also owns one horizontal
 * strip of a fixed 0 to 110 grid. A pair of tracks for that strip switches between two adjacent
 * band levels, and two region fills colour the strip, one when the flag is 1 and one when it is 0.
 * Everything is computed inside Run in one pass of series expressions and returned as a single
 * FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using System.Linq;

namespace VALLATRO.HK
{
	//Category
	[UserCategory("HK")]
	/// <summary>
	/// Bands Indicator 
	/// RSI Levels of PlotRSI5 thru PlotRSI50.
	/// 4 thru 40.
	/// The one increments of 4 thru 40 works best.
	/// Width of Chart is set to 11 to create low and high. Param 11 can be adjusted to fit the chart time frame.
	/// Total is multiplied by 10 to fill whole graph.
	/// Total creates color for each moving hue step for indicator
	/// Bands 1 thru 11 create highest to lowest levels. Subtracted by "BandWidth" variable, which is (highest - lowest)/width.
	/// IF code determines price action above or below 50 and plots a 1 or 0 respectively.
	/// Code plots a total as the sum of the RSI flags.
	/// TotalA is an expanded version of the total with a MA smoothing of 3.
	/// Track 1 and 2 code creates a colored fill of the bands as they move. Green or Red.
	/// </summary>
	public class HK_Oracle_Bands_RSI_4_Thru_40 : FormulaBase
	{
		#region FormulaBase Implementation

		public HK_Oracle_Bands_RSI_4_Thru_40()
		{

		}

		/// <summary>
		/// Called once per request and runs through the per-day calculations.
		/// </summary>
		/// <param name="DP">The DataProvider to use to retrieve day-level data.  If this is used by a sub-formula then the DataProvider will be different from what Edge sends the main-formula.</param>
		/// <returns>A FormulaPackage to give back into Edge.</returns>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; //This sets up IFormula to write to this DataProvider.

			// The number in each name is not the period. PlotRSI5 is a 4-bar RSI, each next one
			// adds 4 bars, and PlotRSI50 uses 40 bars.
			FormulaData PlotRSI5 = RSI(CLOSE, 4); PlotRSI5.Name = "PlotRSI5";
			FormulaData PlotRSI10 = RSI(CLOSE, 8); PlotRSI10.Name = "PlotRSI10";
			FormulaData PlotRSI15 = RSI(CLOSE, 12); PlotRSI15.Name = "PlotRSI15";
			FormulaData PlotRSI20 = RSI(CLOSE, 16); PlotRSI20.Name = "PlotRSI20";
			FormulaData PlotRSI25 = RSI(CLOSE, 20); PlotRSI25.Name = "PlotRSI25";
			FormulaData PlotRSI30 = RSI(CLOSE, 24); PlotRSI30.Name = "PlotRSI30";
			FormulaData PlotRSI35 = RSI(CLOSE, 28); PlotRSI35.Name = "PlotRSI35";
			FormulaData PlotRSI40 = RSI(CLOSE, 32); PlotRSI40.Name = "PlotRSI40";
			FormulaData PlotRSI45 = RSI(CLOSE, 36); PlotRSI45.Name = "PlotRSI45";
			FormulaData PlotRSI50 = RSI(CLOSE, 40); PlotRSI50.Name = "PlotRSI50";


			// width, lowest and highest are constant series. With these values BandWidth is (110 -
			// 0) / 11 = 10. Changing any of them moves every band and strip together, but the
			// flags and Total are not affected.
			FormulaData width = (FormulaData) 11; width.Name = "width";
			FormulaData lowest = (FormulaData) 000; lowest.Name = "lowest";
			FormulaData highest = (FormulaData) 110; highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

			// Each band steps down from highest by BandWidth: band1 = 100, band2 = 90, and so on
			// to band10 = 10 and band11 = 0. Eleven bands give exactly ten adjacent gaps, one for
			// each RSI flag, so the band count must stay one more than the flag count.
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

			// A reading of exactly 50 counts as 1. Each flag is only ever 0 or 1, and the == 1 and
			// == 0 tests below rely on that to pick tracks and fills.
			FormulaData A5 = IF((PlotRSI5 >= 50), 1, 0); A5.Name = "A5";
			FormulaData A10 = IF((PlotRSI10 >= 50), 1, 0); A10.Name = "A10";
			FormulaData A15 = IF((PlotRSI15 >= 50), 1, 0); A15.Name = "A15";
			FormulaData A20 = IF((PlotRSI20 >= 50), 1, 0); A20.Name = "A20";
			FormulaData A25 = IF((PlotRSI25 >= 50), 1, 0); A25.Name = "A25";
			FormulaData A30 = IF((PlotRSI30 >= 50), 1, 0); A30.Name = "A30";
			FormulaData A35 = IF((PlotRSI35 >= 50), 1, 0); A35.Name = "A35";
			FormulaData A40 = IF((PlotRSI40 >= 50), 1, 0); A40.Name = "A40";
			FormulaData A45 = IF((PlotRSI45 >= 50), 1, 0); A45.Name = "A45";
			FormulaData A50 = IF((PlotRSI50 >= 50), 1, 0); A50.Name = "A50";

			// Total counts the flags at or above 50 and multiplies by 10, so it runs from 0 to 100
			// in steps of 10, the same scale as the bands. For example, if only the 4, 8 and 12
			// bar RSIs are at or above 50, Total = 3 * 10 = 30.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// Three-bar moving average of Total. For example, Totals of 30, 50 and 70 on the last
			// three bars give TotalA = 50. It trails Total and is not used by any track or fill.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Strips are laid top-down from the longest RSI. A50 (40 bars) covers band1 to band2,
			// which is 100 to 90, and A5 (4 bars) covers band10 to band11, which is 10 to 0. While
			// the flag is 1, track1 is the upper band and track2 the lower. While it is 0 they
			// swap, so the pair always spans the same strip.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fills share the same tracks and have opposite conditions, so on any bar
			// exactly one of them is drawn for this strip. The Brush strings set their colours.
			FormulaData ar50Green = FILLRGN(A50 == 1, track1_AR50, track2_AR50); ar50Green.SetAttrs("Brush#70008000");
			FormulaData ar50Red = FILLRGN(A50 == 0, track1_AR50, track2_AR50); ar50Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData ar45Green = FILLRGN(A45 == 1, track1_AR45, track2_AR45); ar45Green.SetAttrs("Brush#70008000");
			FormulaData ar45Red = FILLRGN(A45 == 0, track1_AR45, track2_AR45); ar45Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData ar40Green = FILLRGN(A40 == 1, track1_AR40, track2_AR40); ar40Green.SetAttrs("Brush#70008000");
			FormulaData ar40Red = FILLRGN(A40 == 0, track1_AR40, track2_AR40); ar40Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData ar35Green = FILLRGN(A35 == 1, track1_AR35, track2_AR35); ar35Green.SetAttrs("Brush#70008000");
			FormulaData ar35Red = FILLRGN(A35 == 0, track1_AR35, track2_AR35); ar35Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData ar30Green = FILLRGN(A30 == 1, track1_AR30, track2_AR30); ar30Green.SetAttrs("Brush#70008000");
			FormulaData ar30Red = FILLRGN(A30 == 0, track1_AR30, track2_AR30); ar30Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData ar25Green = FILLRGN(A25 == 1, track1_AR25, track2_AR25); ar25Green.SetAttrs("Brush#70008000");
			FormulaData ar25Red = FILLRGN(A25 == 0, track1_AR25, track2_AR25); ar25Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData ar20Green = FILLRGN(A20 == 1, track1_AR20, track2_AR20); ar20Green.SetAttrs("Brush#70008000");
			FormulaData ar20Red = FILLRGN(A20 == 0, track1_AR20, track2_AR20); ar20Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData ar15Green = FILLRGN(A15 == 1, track1_AR15, track2_AR15); ar15Green.SetAttrs("Brush#70008000");
			FormulaData ar15Red = FILLRGN(A15 == 0, track1_AR15, track2_AR15); ar15Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData ar10Green = FILLRGN(A10 == 1, track1_AR10, track2_AR10); ar10Green.SetAttrs("Brush#70008000");
			FormulaData ar10Red = FILLRGN(A10 == 0, track1_AR10, track2_AR10); ar10Red.SetAttrs("Brush#70800000");

			// The last strip sits at the bottom of the grid, band10 to band11 (10 down to 0), for
			// the shortest RSI.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData ar5Green = FILLRGN(A5 == 1, track1_AR5, track2_AR5); ar5Green.SetAttrs("Brush#70008000");
			FormulaData ar5Red = FILLRGN(A5 == 0, track1_AR5, track2_AR5); ar5Red.SetAttrs("Brush#70800000");

			// Text visibility is switched off for all twenty track series. Total, TotalA and the
			// fill series are not passed to SETTEXTVISIBLE.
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



            // The package lists Total and TotalA first. Then, for each flag from A50 down to A5,
            // it lists that flag's two tracks followed by its two fills, 42 series in all. The
            // RSI, flag and band series are not listed. They reach the output only through Total,
            // TotalA and the tracks built from them.
            return new FormulaPackage(new FormulaData[] {
				Total, TotalA, track1_AR50, track2_AR50, ar50Green, ar50Red, track1_AR45, track2_AR45, ar45Green, ar45Red, track1_AR40, track2_AR40, 
				ar40Green, ar40Red, track1_AR35, track2_AR35, ar35Green, ar35Red, track1_AR30, track2_AR30, ar30Green, ar30Red, track1_AR25, track2_AR25, 
				ar25Green, ar25Red, track1_AR20, track2_AR20, ar20Green, ar20Red, track1_AR15, track2_AR15, ar15Green, ar15Red, track1_AR10, track2_AR10, 
				ar10Green, ar10Red, track1_AR5, track2_AR5, ar5Green, ar5Red
            }, "");
        }
        public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
		#endregion
	}
}
