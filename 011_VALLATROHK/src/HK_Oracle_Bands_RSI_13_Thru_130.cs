/*
 * Draws a stack of ten RSI rows, one per period from 13 to 130 in steps of 13. Each row is filled
 * with one brush on bars where that RSI is at or above 50 and another brush where it is below. The
 * longest period sits at the top and the shortest at the bottom. Run builds everything in one
 * pass: fixed band levels, a 0/1 flag per RSI, a Total line counting the flags on the same 0–100
 * scale, its 3-bar average, then a pair of track lines and two fills per row.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_13_Thru_130 : FormulaBase
	{
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }

		public HK_Oracle_Bands_RSI_13_Thru_130() : base()
		{
		}

		/// <summary>
		/// The order of the returned array sets the plot order. Total and TotalA come first, then
		/// each row from the top (period 130) down, as two track lines followed by its two fills.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider is stored on the base class before any series is built from CLOSE.
			DataProvider = DP;
			
			// The variable suffixes do not match the periods. PlotRSI5 holds the 13-period RSI and
			// PlotRSI50 the 130-period one, and the A and track names follow the suffixes.
			FormulaData PlotRSI5 = RSI(CLOSE, 13); PlotRSI5.Name = "PlotRSI5";
			FormulaData PlotRSI10 = RSI(CLOSE, 26); PlotRSI10.Name = "PlotRSI10";
			FormulaData PlotRSI15 = RSI(CLOSE, 39); PlotRSI15.Name = "PlotRSI15";
			FormulaData PlotRSI20 = RSI(CLOSE, 52); PlotRSI20.Name = "PlotRSI20";
			FormulaData PlotRSI25 = RSI(CLOSE, 65); PlotRSI25.Name = "PlotRSI25";
			FormulaData PlotRSI30 = RSI(CLOSE, 78); PlotRSI30.Name = "PlotRSI30";
			FormulaData PlotRSI35 = RSI(CLOSE, 91); PlotRSI35.Name = "PlotRSI35";
			FormulaData PlotRSI40 = RSI(CLOSE, 104); PlotRSI40.Name = "PlotRSI40";
			FormulaData PlotRSI45 = RSI(CLOSE, 117); PlotRSI45.Name = "PlotRSI45";
			FormulaData PlotRSI50 = RSI(CLOSE, 130); PlotRSI50.Name = "PlotRSI50";
			// With highest 110, lowest 0 and width 11, BandWidth works out to (110 − 0) / 11 = 10.
			// That gives each row a height of 10.
			FormulaData width = 11d; width.Name = "width";
			FormulaData lowest = 0d; lowest.Name = "lowest";
			FormulaData highest = 110d; highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// Each band steps down by BandWidth from the one above, so band1 is 100, band2 is 90,
			// and so on to band11 at 0. The eleven levels bound ten rows.
			FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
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
			// The test is >= 50, so an RSI of exactly 50 counts as 1. Each flag is always 0 or 1,
			// which the row fills below depend on.
			FormulaData A5 = IF((PlotRSI5 >= 50), 1d, 0d); A5.Name = "A5";
			FormulaData A10 = IF((PlotRSI10 >= 50), 1d, 0d); A10.Name = "A10";
			FormulaData A15 = IF((PlotRSI15 >= 50), 1d, 0d); A15.Name = "A15";
			FormulaData A20 = IF((PlotRSI20 >= 50), 1d, 0d); A20.Name = "A20";
			FormulaData A25 = IF((PlotRSI25 >= 50), 1d, 0d); A25.Name = "A25";
			FormulaData A30 = IF((PlotRSI30 >= 50), 1d, 0d); A30.Name = "A30";
			FormulaData A35 = IF((PlotRSI35 >= 50), 1d, 0d); A35.Name = "A35";
			FormulaData A40 = IF((PlotRSI40 >= 50), 1d, 0d); A40.Name = "A40";
			FormulaData A45 = IF((PlotRSI45 >= 50), 1d, 0d); A45.Name = "A45";
			FormulaData A50 = IF((PlotRSI50 >= 50), 1d, 0d); A50.Name = "A50";
			// Each flag adds 10, so Total runs from 0 to 100 in steps of 10, the same span as
			// band1 down to band11. For example, if seven of the ten RSIs are at or above 50,
			// Total is 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA is a 3-bar moving average of Total. For example, Totals of 60, 70 and 80 give
			// 70.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// The top row, between band1 (100) and band2 (90), belongs to the 130-period flag A50.
			// When A50 is 1, track1 takes the upper band and track2 the lower; when it is 0 they
			// swap. Either way the pair spans the same row.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// Because A50 is only ever 0 or 1, the conditions A50 == 1 and A50 == 0 are
			// complementary. On each bar, exactly one of the two fills applies to this row, each
			// with its own brush. The FILLRGN results are given no Name.
			FormulaData FILLRGN500 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); FILLRGN500.SetAttrs("Brush#70008000");
			FormulaData FILLRGN501 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); FILLRGN501.SetAttrs("Brush#70800000");
			// The same pattern repeats one row lower for each shorter period. A45 uses band2 and
			// band3, A40 uses band3 and band4, and so on.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN450 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); FILLRGN450.SetAttrs("Brush#70008000");
			FormulaData FILLRGN451 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); FILLRGN451.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN400 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); FILLRGN400.SetAttrs("Brush#70008000");
			FormulaData FILLRGN401 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); FILLRGN401.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN350 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); FILLRGN350.SetAttrs("Brush#70008000");
			FormulaData FILLRGN351 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); FILLRGN351.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN300 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); FILLRGN300.SetAttrs("Brush#70008000");
			FormulaData FILLRGN301 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); FILLRGN301.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN250 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); FILLRGN250.SetAttrs("Brush#70008000");
			FormulaData FILLRGN251 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); FILLRGN251.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN200 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); FILLRGN200.SetAttrs("Brush#70008000");
			FormulaData FILLRGN201 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); FILLRGN201.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN150 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); FILLRGN150.SetAttrs("Brush#70008000");
			FormulaData FILLRGN151 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); FILLRGN151.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN100 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); FILLRGN100.SetAttrs("Brush#70008000");
			FormulaData FILLRGN101 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); FILLRGN101.SetAttrs("Brush#70800000");
			// The bottom row, between band10 (10) and band11 (0), belongs to the 13-period flag
			// A5.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN50 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); FILLRGN50.SetAttrs("Brush#70008000");
			FormulaData FILLRGN51 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); FILLRGN51.SetAttrs("Brush#70800000");
			// All twenty track lines are passed to SETTEXTVISIBLE with false. Total and TotalA are
			// not passed, so their text setting is left as it is.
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
			// The package name is an empty string, and no RSI series or band level is returned
			// directly. Only Total and TotalA, the track lines and the fills reach the chart.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FILLRGN500, FILLRGN501, track1_AR45, track2_AR45, FILLRGN450, FILLRGN451, track1_AR40, track2_AR40, FILLRGN400, FILLRGN401, track1_AR35, track2_AR35, FILLRGN350, FILLRGN351, track1_AR30, track2_AR30, FILLRGN300, FILLRGN301, track1_AR25, track2_AR25, FILLRGN250, FILLRGN251, track1_AR20, track2_AR20, FILLRGN200, FILLRGN201, track1_AR15, track2_AR15, FILLRGN150, FILLRGN151, track1_AR10, track2_AR10, FILLRGN100, FILLRGN101, track1_AR5, track2_AR5, FILLRGN50, FILLRGN51 }, "");
		}
	}
}
