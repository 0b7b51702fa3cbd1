/*
 * Builds a chart indicator that, for each of ten lookbacks from 5 to 50 bars, measures where the
 * close sits inside that lookback's high-low range and flags whether it lies above the range
 * midpoint. The ten flags are summed into a 0–100 score with a 3-bar moving average. Each flag
 * also drives one filled horizontal strip, and the strips are stacked with the 50-bar strip at the
 * top and the 5-bar strip at the bottom. Run does all the work and returns only the score, its
 * average and the strip series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_M_Midpoint : FormulaBase {
		public override string LongName => "Bands";
		
		public override string Description => "";
		
		public HK_Oracle_Bands_Pct_M_Midpoint() {
		}
		/// <summary>
		/// Each series below is built from series defined above it, so the statements must keep
		/// this order; the provider is assigned before C, H or L are read.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			// Maps the close to a position in the n-bar range: the midpoint gives 0 and, when the
			// close lies within the range, the highest high gives 100 and the lowest low gives
			// -100. Example: highest 110, lowest 100, close 107.5 gives 100 * (215 - 210) / 10 =
			// 50. The denominator is zero when the n-bar highest high equals the lowest low. The
			// same formula repeats for lookbacks 10 through 50.
			var B5 = 100 * (2 * C - HHV(H, 5) - LLV(L, 5)) / (HHV(H, 5) - LLV(L, 5)); B5.Name="B5"; B5.SetAttrs("ColorGreen");
			var B10 = 100 * (2 * C - HHV(H, 10) - LLV(L, 10)) / (HHV(H, 10) - LLV(L, 10)); B10.Name="B10"; B10.SetAttrs("ColorGreen");
			var B15 = 100 * (2 * C - HHV(H, 15) - LLV(L, 15)) / (HHV(H, 15) - LLV(L, 15)); B15.Name="B15"; B15.SetAttrs("ColorGreen");
			var B20 = 100 * (2 * C - HHV(H, 20) - LLV(L, 20)) / (HHV(H, 20) - LLV(L, 20)); B20.Name="B20"; B20.SetAttrs("ColorGreen");
			var B25 = 100 * (2 * C - HHV(H, 25) - LLV(L, 25)) / (HHV(H, 25) - LLV(L, 25)); B25.Name="B25"; B25.SetAttrs("ColorGreen");
			var B30 = 100 * (2 * C - HHV(H, 30) - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30)); B30.Name="B30"; B30.SetAttrs("ColorGreen");
			var B35 = 100 * (2 * C - HHV(H, 35) - LLV(L, 35)) / (HHV(H, 35) - LLV(L, 35)); B35.Name="B35"; B35.SetAttrs("ColorGreen");
			var B40 = 100 * (2 * C - HHV(H, 40) - LLV(L, 40)) / (HHV(H, 40) - LLV(L, 40)); B40.Name="B40"; B40.SetAttrs("ColorGreen");
			var B45 = 100 * (2 * C - HHV(H, 45) - LLV(L, 45)) / (HHV(H, 45) - LLV(L, 45)); B45.Name="B45"; B45.SetAttrs("ColorGreen");
			var B50 = 100 * (2 * C - HHV(H, 50) - LLV(L, 50)) / (HHV(H, 50) - LLV(L, 50)); B50.Name="B50"; B50.SetAttrs("ColorGreen");
			// Only a strictly positive value counts, so a close exactly on the midpoint (B = 0)
			// sets the flag to 0. Each A series holds only 0 or 1.
			var A5 = IF(B5 > 0, 1, 0); A5.Name="A5";
			var A10 = IF(B10 > 0, 1, 0); A10.Name="A10";
			var A15 = IF(B15 > 0, 1, 0); A15.Name="A15";
			var A20 = IF(B20 > 0, 1, 0); A20.Name="A20";
			var A25 = IF(B25 > 0, 1, 0); A25.Name="A25";
			var A30 = IF(B30 > 0, 1, 0); A30.Name="A30";
			var A35 = IF(B35 > 0, 1, 0); A35.Name="A35";
			var A40 = IF(B40 > 0, 1, 0); A40.Name="A40";
			var A45 = IF(B45 > 0, 1, 0); A45.Name="A45";
			var A50 = IF(B50 > 0, 1, 0); A50.Name="A50";
			// Each flag that is 1 adds 10, so the score runs from 0 to 100 in steps of 10.
			// Example: seven of the ten lookbacks above their midpoint gives 70.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			// Smooths the score with a 3-bar moving average so it can be drawn as a second line
			// over Total.
			var TotalA = MA(Total, 3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			FormulaData width = 11; width.Name="width";
			FormulaData lowest = 0; lowest.Name="lowest";
			FormulaData highest = 110; highest.Name="highest";
			// With these constants BandWidth is (110 - 0) / 11 = 10, giving eleven evenly spaced
			// levels below highest.
			var BandWidth = (highest - lowest) / width; BandWidth.Name="BandWidth";
			// Each band steps down by BandWidth, so band1 is 100, band2 is 90, and so on down to
			// band11 at 0. Adjacent pairs bound the ten strips.
			var band1 = highest - BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
			// The two track lines trade places with the flag. When A50 is 1, track1 is the upper
			// edge (100) and track2 the lower (90). When it is 0, they swap, so the strip between
			// them is the same but the lines' order reverses.
			var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name="track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name="track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// Fills between the two tracks on bars where the flag is 1. The next statement fills
			// the same area with a different brush when the flag is 0. Because A50 is always 0 or
			// 1, exactly one of the pair applies on each bar.
			var AR50bull = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50bull.SetAttrs("Brush#70008000");
			var AR50bear = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50bear.SetAttrs("Brush#70800000");
			// The same pattern repeats one strip lower for each shorter lookback: 45 bars uses
			// band2 to band3, 40 bars uses band3 to band4, and so on.
			var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name="track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name="track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			var AR45bull = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45bull.SetAttrs("Brush#70008000");
			var AR45bear = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45bear.SetAttrs("Brush#70800000");
			var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name="track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name="track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			var AR40bull = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40bull.SetAttrs("Brush#70008000");
			var AR40bear = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40bear.SetAttrs("Brush#70800000");
			var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name="track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name="track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			var AR35bull = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35bull.SetAttrs("Brush#70008000");
			var AR35bear = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35bear.SetAttrs("Brush#70800000");
			var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name="track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name="track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			var AR30bull = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30bull.SetAttrs("Brush#70008000");
			var AR30bear = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30bear.SetAttrs("Brush#70800000");
			var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name="track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name="track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			var AR25bull = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25bull.SetAttrs("Brush#70008000");
			var AR25bear = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25bear.SetAttrs("Brush#70800000");
			var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			var AR20bull = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20bull.SetAttrs("Brush#70008000");
			var AR20bear = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20bear.SetAttrs("Brush#70800000");
			var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			var AR15bull = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15bull.SetAttrs("Brush#70008000");
			var AR15bear = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15bear.SetAttrs("Brush#70800000");
			var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			var AR10bull = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10bull.SetAttrs("Brush#70008000");
			var AR10bear = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10bear.SetAttrs("Brush#70800000");
			// The 5-bar lookback takes the bottom strip, from band10 (10) down to band11 (0).
			var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			var AR5bull = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5bull.SetAttrs("Brush#70008000");
			var AR5bear = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5bear.SetAttrs("Brush#70800000");
			// Turns off text display for all twenty track series, one upper and one lower per
			// lookback. The fills and the score lines are not included in these calls.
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
			// The package holds 42 series: Total and TotalA first, then four series per lookback
			// from 50 down to 5, each as track1, track2, the flag-1 fill and the flag-0 fill. The
			// B and A series and the band levels are intermediates and are not returned.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50bull, AR50bear, track1_AR45, track2_AR45, AR45bull, AR45bear, track1_AR40, track2_AR40, AR40bull, AR40bear, track1_AR35, track2_AR35, AR35bull, AR35bear, track1_AR30, track2_AR30, AR30bull, AR30bear, track1_AR25, track2_AR25, AR25bull, AR25bear, track1_AR20, track2_AR20, AR20bull, AR20bear, track1_AR15, track2_AR15, AR15bull, AR15bear, track1_AR10, track2_AR10, AR10bull, AR10bear, track1_AR5, track2_AR5, AR5bull, AR5bear, }, "");
		}
	}
}
