/*
 * Builds a chart indicator that turns one price-and-volume reading per bar into ten 0/1 trend
 * flags and draws them as stacked horizontal strips. Run first fixes eleven evenly spaced levels
 * from 100 down to 0, then computes the reading A and smooths it with ten exponential averages of
 * growing period. The flags are summed into a 0–100 line with a short moving average. Each flag
 * also colours its own 10-unit strip through a pair of swapping lines and two conditional fills,
 * all on the same 0–100 scale.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Weltara_7_Thru_70 : FormulaBase {
		public HK_Oracle_Bands_Weltara_7_Thru_70() {
		}

		/// <summary>
		/// DataProvider is assigned first, ahead of every use of H, L, C, V and the series
		/// functions below.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;
			FormulaData width = new FormulaData(11) { Name = "width" };
			FormulaData lowest = new FormulaData(0) { Name = "lowest" };
			FormulaData highest = new FormulaData(110) { Name = "highest" };
			// With highest 110, lowest 0 and width 11, BandWidth is 10. So band1 is 100 and each
			// later band drops by 10, until band11 reaches 0, which equals lowest because width
			// matches the count of bands.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// The band levels are not returned; they serve only as the edges that the track lines
			// switch between.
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
			// A is the one-bar close change divided by the high–low range of the last two bars,
			// times the mean volume of those two bars, so its sign follows the close direction.
			// For example, close 10 to 11, highs 12 and 11, lows 9 and 10 and volumes 100 and 300
			// give (1/3)*200, about 66.7. A zero range yields 0 instead of a division.
			FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * ((V + REF(V, 1)) / 2)); A.Name = "A"; 
			// A flag is 1 when the EMA of A is at or above zero, so a zero average counts as 1;
			// the periods run from 7 to 70 in steps of 7.
			FormulaData A5 = IF(EMA(A, 7) >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(EMA(A, 14) >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(EMA(A, 21) >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(EMA(A, 28) >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(EMA(A, 35) >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(EMA(A, 42) >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(EMA(A, 49) >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(EMA(A, 56) >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(EMA(A, 63) >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(EMA(A, 70) >= 0, 1, 0); A50.Name = "A50";
			// Ten 0/1 flags times 10 give a value from 0 to 100 in steps of 10, matching the band
			// scale; six flags at 1 give 60.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// A 3-bar simple average can fall between the steps; for example, 60, 70, 70 gives
			// about 66.7.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// A50 gets the top strip, from band1 (100) to band2 (90). Both tracks always cover
			// that strip and only swap edges with A50.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// On any bar only one of the pair's conditions holds, so the strip gets the up brush
			// when A50 is 1 and the dn brush when it is 0.
			FormulaData FILLRGN_AR50_up = FILLRGN(A50 == 1, track1_AR50, track2_AR50); FILLRGN_AR50_up.SetAttrs("Brush#70008000");
			FormulaData FILLRGN_AR50_dn = FILLRGN(A50 == 0, track1_AR50, track2_AR50); FILLRGN_AR50_dn.SetAttrs("Brush#70800000");


			// Each lower strip repeats the pattern one band down with the next shorter-period
			// flag, so A45 spans 90 to 80.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN_AR45_up = FILLRGN(A45 == 1, track1_AR45, track2_AR45); FILLRGN_AR45_up.SetAttrs("Brush#70008000");
			FormulaData FILLRGN_AR45_dn = FILLRGN(A45 == 0, track1_AR45, track2_AR45); FILLRGN_AR45_dn.SetAttrs("Brush#70800000");


			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN_AR40_up = FILLRGN(A40 == 1, track1_AR40, track2_AR40); FILLRGN_AR40_up.SetAttrs("Brush#70008000");
			FormulaData FILLRGN_AR40_dn = FILLRGN(A40 == 0, track1_AR40, track2_AR40); FILLRGN_AR40_dn.SetAttrs("Brush#70800000");


			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN_AR35_up = FILLRGN(A35 == 1, track1_AR35, track2_AR35); FILLRGN_AR35_up.SetAttrs("Brush#70008000");
			FormulaData FILLRGN_AR35_dn = FILLRGN(A35 == 0, track1_AR35, track2_AR35); FILLRGN_AR35_dn.SetAttrs("Brush#70800000");


			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN_AR30_up = FILLRGN(A30 == 1, track1_AR30, track2_AR30); FILLRGN_AR30_up.SetAttrs("Brush#70008000");
			FormulaData FILLRGN_AR30_dn = FILLRGN(A30 == 0, track1_AR30, track2_AR30); FILLRGN_AR30_dn.SetAttrs("Brush#70800000");


			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN_AR25_up = FILLRGN(A25 == 1, track1_AR25, track2_AR25); FILLRGN_AR25_up.SetAttrs("Brush#70008000");
			FormulaData FILLRGN_AR25_dn = FILLRGN(A25 == 0, track1_AR25, track2_AR25); FILLRGN_AR25_dn.SetAttrs("Brush#70800000");


			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN_AR20_up = FILLRGN(A20 == 1, track1_AR20, track2_AR20); FILLRGN_AR20_up.SetAttrs("Brush#70008000");
			FormulaData FILLRGN_AR20_dn = FILLRGN(A20 == 0, track1_AR20, track2_AR20); FILLRGN_AR20_dn.SetAttrs("Brush#70800000");


			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN_AR15_up = FILLRGN(A15 == 1, track1_AR15, track2_AR15); FILLRGN_AR15_up.SetAttrs("Brush#70008000");
			FormulaData FILLRGN_AR15_dn = FILLRGN(A15 == 0, track1_AR15, track2_AR15); FILLRGN_AR15_dn.SetAttrs("Brush#70800000");


			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN_AR10_up = FILLRGN(A10 == 1, track1_AR10, track2_AR10); FILLRGN_AR10_up.SetAttrs("Brush#70008000");
			FormulaData FILLRGN_AR10_dn = FILLRGN(A10 == 0, track1_AR10, track2_AR10); FILLRGN_AR10_dn.SetAttrs("Brush#70800000");


			// A5, whose EMA has the shortest period, takes the bottom strip from band10 (10) to
			// band11 (0).
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN_AR5_up = FILLRGN(A5 == 1, track1_AR5, track2_AR5); FILLRGN_AR5_up.SetAttrs("Brush#70008000");
			FormulaData FILLRGN_AR5_dn = FILLRGN(A5 == 0, track1_AR5, track2_AR5); FILLRGN_AR5_dn.SetAttrs("Brush#70800000");


			// Text display is turned off for all twenty track lines; Total and TotalA are not
			// touched.
			this.SETTEXTVISIBLE(track1_AR5, false);
			this.SETTEXTVISIBLE(track2_AR5, false);
			this.SETTEXTVISIBLE(track1_AR10, false);
			this.SETTEXTVISIBLE(track2_AR10, false);
			this.SETTEXTVISIBLE(track1_AR15, false);
			this.SETTEXTVISIBLE(track2_AR15, false);
			this.SETTEXTVISIBLE(track1_AR20, false);
			this.SETTEXTVISIBLE(track2_AR20, false);
			this.SETTEXTVISIBLE(track1_AR25, false);
			this.SETTEXTVISIBLE(track2_AR25, false);
			this.SETTEXTVISIBLE(track1_AR30, false);
			this.SETTEXTVISIBLE(track2_AR30, false);
			this.SETTEXTVISIBLE(track1_AR35, false);
			this.SETTEXTVISIBLE(track2_AR35, false);
			this.SETTEXTVISIBLE(track1_AR40, false);
			this.SETTEXTVISIBLE(track2_AR40, false);
			this.SETTEXTVISIBLE(track1_AR45, false);
			this.SETTEXTVISIBLE(track2_AR45, false);
			this.SETTEXTVISIBLE(track1_AR50, false);
			this.SETTEXTVISIBLE(track2_AR50, false);
			// Total and TotalA come first, then each strip's two tracks and two fills from the top
			// strip down; the second argument is an empty string.
			return new FormulaPackage(
				new FormulaData[]{
					Total, TotalA,
					track1_AR50, track2_AR50, FILLRGN_AR50_up, FILLRGN_AR50_dn,
					track1_AR45, track2_AR45, FILLRGN_AR45_up, FILLRGN_AR45_dn,
					track1_AR40, track2_AR40, FILLRGN_AR40_up, FILLRGN_AR40_dn,
					track1_AR35, track2_AR35, FILLRGN_AR35_up, FILLRGN_AR35_dn,
					track1_AR30, track2_AR30, FILLRGN_AR30_up, FILLRGN_AR30_dn,
					track1_AR25, track2_AR25, FILLRGN_AR25_up, FILLRGN_AR25_dn,
					track1_AR20, track2_AR20, FILLRGN_AR20_up, FILLRGN_AR20_dn,
					track1_AR15, track2_AR15, FILLRGN_AR15_up, FILLRGN_AR15_dn,
					track1_AR10, track2_AR10, FILLRGN_AR10_up, FILLRGN_AR10_dn,
					track1_AR5, track2_AR5, FILLRGN_AR5_up, FILLRGN_AR5_dn}
			, "");
		}

		/// <summary>
		/// Name shown for the formula; Description below returns an empty string.
		/// </summary>
		public override string LongName {
			get { return "Bands"; }
		}
		public override string Description {
			get { return ""; }
		}
	}
}
