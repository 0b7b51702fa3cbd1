/*
 * Computes ten RSI series of the close, with periods from 12 to 120 in steps of 12, and turns each
 * into a flag that is 1 when that RSI is at or above 50. Each flag is drawn as its own filled
 * strip on a fixed 0 to 110 scale, with the 120-period RSI's strip at the top and the 12-period
 * RSI's strip at the bottom. The count of set flags, scaled to 0 to 100, is returned as a line
 * together with its 3-bar average. Everything is built in one pass of Run: band levels and flags
 * come first, because the track and fill series are defined in terms of them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_12_Thru_120: FormulaBase
	{
		public HK_Oracle_Bands_RSI_12_Thru_120()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned before CLOSE is read by the RSI calls below.
			DataProvider = DP;

			// The numeric suffixes of these names are not the periods: RSI5 uses 12, RSI10 uses
			// 24, and so on up to RSI50, which uses 120. The later names A5 to A50 and AR5 to AR50
			// follow the same suffixes.
			FormulaData RSI5 = RSI(CLOSE, 12);
			RSI5.Name = "PlotRSI5";
			
			FormulaData RSI10 = RSI(CLOSE, 24);
			RSI10.Name = "PlotRSI10";
			
			FormulaData RSI15 = RSI(CLOSE, 36);
			RSI15.Name = "PlotRSI15";
			
			FormulaData RSI20 = RSI(CLOSE, 48);
			RSI20.Name = "PlotRSI20";
			
			FormulaData RSI25 = RSI(CLOSE, 60);
			RSI25.Name = "PlotRSI25";
			
			FormulaData RSI30 = RSI(CLOSE, 72);
			RSI30.Name = "PlotRSI30";
			
			FormulaData RSI35 = RSI(CLOSE, 84);
			RSI35.Name = "PlotRSI35";
			
			FormulaData RSI40 = RSI(CLOSE, 96);
			RSI40.Name = "PlotRSI40";
			
			FormulaData RSI45 = RSI(CLOSE, 108);
			RSI45.Name = "PlotRSI45";
			
			FormulaData RSI50 = RSI(CLOSE, 120);
			RSI50.Name = "PlotRSI50";
			
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// (110 - 0) / 11 = 10, so each strip is 10 units tall and eleven levels fit between 0
			// and 110.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			
			// Each level is BandWidth below the previous one: band1 = 100, band2 = 90, and so on
			// down to band11 = 0. The eleven levels bound ten strips, one per RSI flag. These
			// level series are not returned and only feed the tracks.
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
			
			// The comparison is inclusive, so an RSI of exactly 50 yields 1. Each flag is 1 or 0
			// on every bar, which makes exactly one of its two fills below apply.
			FormulaData A5 = IF(RSI5 >= 50, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(RSI10 >= 50, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(RSI15 >= 50, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(RSI20 >= 50, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(RSI25 >= 50, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(RSI30 >= 50, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(RSI35 >= 50, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(RSI40 >= 50, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(RSI45 >= 50, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(RSI50 >= 50, 1, 0); A50.Name = "A50";
			
			// Adds the ten flags and multiplies by ten, giving 0 to 100 on the same scale as the
			// bands. For example, seven RSIs at or above 50 give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of Total. For example, Totals of 60, 70 and 80 average to
			// 70.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			
			// The top strip lies between band1 (100) and band2 (90) and shows the 120-period flag.
			// When the flag is 1, track1 sits on the upper level and track2 on the lower one; when
			// it is 0 they swap. Either way the two tracks span the same 90 to 100 strip.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// FILLRGN fills between the two tracks only on bars where its condition holds. The
			// fill is split into two calls so that a flag of 1 uses the first brush and a flag of
			// 0 uses the second.
			FormulaData AR50_1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50_1.SetAttrs("Brush#70008000");
			FormulaData AR50_0 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50_0.SetAttrs("Brush#70800000");
			
			// Each following group repeats the same pattern one strip lower, pairing the next
			// shorter period with the next pair of levels. Here the 108-period flag uses band2 to
			// band3, which is 90 down to 80.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45_1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45_1.SetAttrs("Brush#70008000");
			FormulaData AR45_0 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45_0.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40_1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40_1.SetAttrs("Brush#70008000");
			FormulaData AR40_0 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40_0.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35_1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35_1.SetAttrs("Brush#70008000");
			FormulaData AR35_0 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35_0.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30_1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30_1.SetAttrs("Brush#70008000");
			FormulaData AR30_0 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30_0.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25_1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25_1.SetAttrs("Brush#70008000");
			FormulaData AR25_0 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25_0.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20_1.SetAttrs("Brush#70008000");
			FormulaData AR20_0 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20_0.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15_1.SetAttrs("Brush#70008000");
			FormulaData AR15_0 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15_0.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10_1.SetAttrs("Brush#70008000");
			FormulaData AR10_0 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10_0.SetAttrs("Brush#70800000");
			
			// Bottom strip: the 12-period flag between band10 (10) and band11 (0).
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5_1.SetAttrs("Brush#70008000");
			FormulaData AR5_0 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5_0.SetAttrs("Brush#70800000");
			
			// Text display is switched off for all twenty track series. Total, TotalA and the fill
			// series are not passed here.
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

			// Returns Total and TotalA first. It then returns, for each flag from the 120-period
			// one down to the 12-period one, its two tracks followed by its two fills. The RSI,
			// flag and band series are not included in the package.
			return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, AR50_1, AR50_0,
			                         track1_AR45, track2_AR45, AR45_1, AR45_0, track1_AR40, track2_AR40, AR40_1, AR40_0,
			                         track1_AR35, track2_AR35, AR35_1, AR35_0, track1_AR30, track2_AR30, AR30_1, AR30_0,
			                         track1_AR25, track2_AR25, AR25_1, AR25_0, track1_AR20, track2_AR20, AR20_1, AR20_0,
			                         track1_AR15, track2_AR15, AR15_1, AR15_0, track1_AR10, track2_AR10, AR10_1, AR10_0,
			                         track1_AR5, track2_AR5, AR5_1, AR5_0}, "");
		}

		/// <summary>
		/// Display name returned for this formula. Description below returns an empty string.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
