/*
 * Builds a chart indicator that scores price trend across ten weighted moving averages of the
 * close, with periods 4 to 40 in steps of 4. For each period, the weighted average is marked
 * rising or falling against the previous bar. The period counts as long when its latest rise is
 * more recent than its latest fall. The long flags are summed into a 0 to 100 score, with a
 * smoothed copy. Each period also gets a horizontal strip on a fixed 0 to 110 scale, filled with
 * one brush while long and another while not.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class listed under the HK user category. It declares no fields of its own, so every
	/// series is rebuilt from the data provider on each call to Run.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Weighted_MA_4_Thru_40 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Weighted_MA_4_Thru_40()
			: base() { } 

		/// <summary>
		/// Computes all series from the provider's bars in a strict top-to-bottom dependency order:
		/// direction flags, then long flags, then the score, then band levels, then the tracks and
		/// fills that reference both flags and bands.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The close series C and the series functions used below read from the provider, so
			// this assignment has to come before any of them.
			DataProvider = DP;
			// Period 4: A holds on a bar where the weighted average is above its own value one bar
			// back, and B where it is below. A flat bar sets neither, so the long state below
			// keeps whatever the last strict move decided.
			FormulaData RDA5 = WEIGHTEDMA(C,4) > REF(WEIGHTEDMA(C,4), 1); RDA5.Name = "A5";
			FormulaData RDB5 = WEIGHTEDMA(C,4) < REF(WEIGHTEDMA(C,4), 1); RDB5.Name = "B5";
			// Long holds when fewer bars have passed since the last rise than since the last fall.
			// For example, a rise 2 bars ago and a fall 5 bars ago give 2 < 5, so the period is
			// long. A and B can't both hold on one bar, so once each has happened the two counts
			// differ.
			FormulaData RDLong5 = BARSSINCE(RDA5) < BARSSINCE(RDB5); RDLong5.Name = "Long5";RDLong5.SetAttrs("ColorGreen");
			FormulaData RDShort5 = BARSSINCE(RDA5) > BARSSINCE(RDB5); RDShort5.Name = "Short5";RDShort5.SetAttrs("ColorRed");
			// The same four-line block repeats for periods 8, 12 and so on up to 40. Only the
			// period passed to WEIGHTEDMA changes, and within a block the current and one-bar-back
			// averages must use the same period.
			FormulaData RDA10 = WEIGHTEDMA(C,8) > REF(WEIGHTEDMA(C,8), 1); RDA10.Name = "A10";
			FormulaData RDB10 = WEIGHTEDMA(C,8) < REF(WEIGHTEDMA(C,8), 1); RDB10.Name = "B10";
			FormulaData RDLong10 = BARSSINCE(RDA10) < BARSSINCE(RDB10); RDLong10.Name = "Long10";RDLong10.SetAttrs("ColorGreen");
			FormulaData RDShort10 = BARSSINCE(RDA10) > BARSSINCE(RDB10); RDShort10.Name = "Short10";RDShort10.SetAttrs("ColorRed");
			FormulaData RDA15 = WEIGHTEDMA(C,12) > REF(WEIGHTEDMA(C,12), 1); RDA15.Name = "A15";
			FormulaData RDB15 = WEIGHTEDMA(C,12) < REF(WEIGHTEDMA(C,12), 1); RDB15.Name = "B15";
			FormulaData RDLong15 = BARSSINCE(RDA15) < BARSSINCE(RDB15); RDLong15.Name = "Long15";RDLong15.SetAttrs("ColorGreen");
			FormulaData RDShort15 = BARSSINCE(RDA15) > BARSSINCE(RDB15); RDShort15.Name = "Short15";RDShort15.SetAttrs("ColorRed");
			FormulaData RDA20 = WEIGHTEDMA(C,16) > REF(WEIGHTEDMA(C,16), 1); RDA20.Name = "A20";
			FormulaData RDB20 = WEIGHTEDMA(C,16) < REF(WEIGHTEDMA(C,16), 1); RDB20.Name = "B20";
			FormulaData RDLong20 = BARSSINCE(RDA20) < BARSSINCE(RDB20); RDLong20.Name = "Long20";RDLong20.SetAttrs("ColorGreen");
			FormulaData RDShort20 = BARSSINCE(RDA20) > BARSSINCE(RDB20); RDShort20.Name = "Short20";RDShort20.SetAttrs("ColorRed");
			FormulaData RDA25 = WEIGHTEDMA(C,20) > REF(WEIGHTEDMA(C,20), 1); RDA25.Name = "A25";
			FormulaData RDB25 = WEIGHTEDMA(C,20) < REF(WEIGHTEDMA(C,20), 1); RDB25.Name = "B25";
			FormulaData RDLong25 = BARSSINCE(RDA25) < BARSSINCE(RDB25); RDLong25.Name = "Long25";RDLong25.SetAttrs("ColorGreen");
			FormulaData RDShort25 = BARSSINCE(RDA25) > BARSSINCE(RDB25); RDShort25.Name = "Short25";RDShort25.SetAttrs("ColorRed");
			FormulaData RDA30 = WEIGHTEDMA(C,24) > REF(WEIGHTEDMA(C,24), 1); RDA30.Name = "A30";
			FormulaData RDB30 = WEIGHTEDMA(C,24) < REF(WEIGHTEDMA(C,24), 1); RDB30.Name = "B30";
			FormulaData RDLong30 = BARSSINCE(RDA30) < BARSSINCE(RDB30); RDLong30.Name = "Long30";RDLong30.SetAttrs("ColorGreen");
			FormulaData RDShort30 = BARSSINCE(RDA30) > BARSSINCE(RDB30); RDShort30.Name = "Short30";RDShort30.SetAttrs("ColorRed");
			FormulaData RDA35 = WEIGHTEDMA(C,28) > REF(WEIGHTEDMA(C,28), 1); RDA35.Name = "A35";
			FormulaData RDB35 = WEIGHTEDMA(C,28) < REF(WEIGHTEDMA(C,28), 1); RDB35.Name = "B35";
			FormulaData RDLong35 = BARSSINCE(RDA35) < BARSSINCE(RDB35); RDLong35.Name = "Long35";RDLong35.SetAttrs("ColorGreen");
			FormulaData RDShort35 = BARSSINCE(RDA35) > BARSSINCE(RDB35); RDShort35.Name = "Short35";RDShort35.SetAttrs("ColorRed");
			FormulaData RDA40 = WEIGHTEDMA(C,32) > REF(WEIGHTEDMA(C,32), 1); RDA40.Name = "A40";
			FormulaData RDB40 = WEIGHTEDMA(C,32) < REF(WEIGHTEDMA(C,32), 1); RDB40.Name = "B40";
			FormulaData RDLong40 = BARSSINCE(RDA40) < BARSSINCE(RDB40); RDLong40.Name = "Long40";RDLong40.SetAttrs("ColorGreen");
			FormulaData RDShort40 = BARSSINCE(RDA40) > BARSSINCE(RDB40); RDShort40.Name = "Short40";RDShort40.SetAttrs("ColorRed");
			FormulaData RDA45 = WEIGHTEDMA(C,36) > REF(WEIGHTEDMA(C,36), 1); RDA45.Name = "A45";
			FormulaData RDB45 = WEIGHTEDMA(C,36) < REF(WEIGHTEDMA(C,36), 1); RDB45.Name = "B45";
			FormulaData RDLong45 = BARSSINCE(RDA45) < BARSSINCE(RDB45); RDLong45.Name = "Long45";RDLong45.SetAttrs("ColorGreen");
			FormulaData RDShort45 = BARSSINCE(RDA45) > BARSSINCE(RDB45); RDShort45.Name = "Short45";RDShort45.SetAttrs("ColorRed");
			FormulaData RDA50 = WEIGHTEDMA(C,40) > REF(WEIGHTEDMA(C,40), 1); RDA50.Name = "A50";
			FormulaData RDB50 = WEIGHTEDMA(C,40) < REF(WEIGHTEDMA(C,40), 1); RDB50.Name = "B50";
			FormulaData RDLong50 = BARSSINCE(RDA50) < BARSSINCE(RDB50); RDLong50.Name = "Long50";RDLong50.SetAttrs("ColorGreen");
			FormulaData RDShort50 = BARSSINCE(RDA50) > BARSSINCE(RDB50); RDShort50.Name = "Short50";RDShort50.SetAttrs("ColorRed");
			// Each Long flag is 0 or 1, so the ten-flag sum runs 0 to 10, and multiplying by 10
			// gives 0 to 100. For example, seven long periods and three not long give 70.
			FormulaData RD_Total = (RDLong5 + RDLong10 + RDLong15 + RDLong20 + RDLong25 + RDLong30 + RDLong35 + RDLong40 + RDLong45 + RDLong50) * 10; RD_Total.Name = "Total"; RD_Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of Total, which lags the raw score. Totals of 60, 70 and 80
			// over the last three bars give 70 here.
			FormulaData RD_TotalA = MA(RD_Total, 3); RD_TotalA.Name = "TotalA"; RD_TotalA.SetAttrs("Width2,ColorRed");
			// Fixed scale constants: (110 − 0) / 11 gives a band width of 10. Changing Width,
			// Lowest or Highest shifts every band level below, because each level is derived from
			// these three.
			FormulaData Width = 11; Width.Name = "width";
			FormulaData Lowest = 0; Lowest.Name = "lowest";
			FormulaData Highest = 110; Highest.Name = "highest";
			FormulaData RDBandWidth = (Highest - Lowest) / Width; RDBandWidth.Name = "BandWidth";
			// Each band sits one band width below the previous one, so band1 through band11 fall
			// at 100, 90, 80 and so on down to 0. The ten gaps between consecutive bands hold one
			// strip per period.
			FormulaData RD_Band1 = Highest - RDBandWidth; RD_Band1.Name = "band1"; RD_Band1.SetAttrs("Width2,ColorBlack");
			FormulaData RD_Band2 = RD_Band1 - RDBandWidth; RD_Band2.Name = "band2"; RD_Band2.SetAttrs("Width2,ColorBlack");
			FormulaData RD_Band3 = RD_Band2 - RDBandWidth; RD_Band3.Name = "band3"; RD_Band3.SetAttrs("Width2,ColorBlack");
			FormulaData RD_Band4 = RD_Band3 - RDBandWidth; RD_Band4.Name = "band4"; RD_Band4.SetAttrs("Width2,ColorBlack");
			FormulaData RD_Band5 = RD_Band4 - RDBandWidth; RD_Band5.Name = "band5"; RD_Band5.SetAttrs("Width2,ColorBlack");
			FormulaData RD_Band6 = RD_Band5 - RDBandWidth; RD_Band6.Name = "band6"; RD_Band6.SetAttrs("Width2,ColorBlack");
			FormulaData RD_Band7 = RD_Band6 - RDBandWidth; RD_Band7.Name = "band7"; RD_Band7.SetAttrs("Width2,ColorBlack");
			FormulaData RD_Band8 = RD_Band7 - RDBandWidth; RD_Band8.Name = "band8"; RD_Band8.SetAttrs("Width2,ColorBlack");
			FormulaData RD_Band9 = RD_Band8 - RDBandWidth; RD_Band9.Name = "band9"; RD_Band9.SetAttrs("Width2,ColorBlack");
			FormulaData RD_Band10 = RD_Band9 - RDBandWidth; RD_Band10.Name = "band10"; RD_Band10.SetAttrs("Width2,ColorBlack");
			FormulaData RD_Band11 = RD_Band10 - RDBandWidth; RD_Band11.Name = "band11"; RD_Band11.SetAttrs("Width2,ColorBlack");
			// The period 4 strip spans band1 (100) to band2 (90). When Long is 1, track1 is the
			// upper band and track2 the lower; when Long is 0 they swap. The pair always covers
			// the same 10-unit strip, and only their order follows the flag.
			FormulaData track1_RDLong5 = IF((RDLong5 == 1), RD_Band1, RD_Band2); track1_RDLong5.Name = "track1_Long5"; track1_RDLong5.SetAttrs(" width2,ColorBlack");
			FormulaData track2_RDLong5 = IF((RDLong5 == 1), RD_Band2, RD_Band1); track2_RDLong5.Name = "track2_Long5"; track2_RDLong5.SetAttrs(" width2,ColorBlack");
			// Fills the period 4 strip on bars where Long is 1 with the first brush. The next line
			// fills the same strip with the other brush on bars where Long is 0, so a bar whose
			// flag is 0 or 1 matches exactly one of the two conditions.
			FormulaData RDUp_RDLong5 = FILLRGN((RDLong5 == 1), track1_RDLong5, track2_RDLong5); RDUp_RDLong5.SetAttrs("Brush#70008000");
			FormulaData RDDn_RDLong5 = FILLRGN((RDLong5 == 0), track1_RDLong5, track2_RDLong5); RDDn_RDLong5.SetAttrs("Brush#70800000");
			// Each later period moves down one band. Period 8 uses band2 to band3, period 12 uses
			// band3 to band4, and so on, so the strips stack from the shortest period at the top
			// to the longest at the bottom.
			FormulaData track1_RDLong10 = IF((RDLong10 == 1), RD_Band2, RD_Band3); track1_RDLong10.Name = "track1_Long10"; track1_RDLong10.SetAttrs(" width2,ColorBlack");
			FormulaData track2_RDLong10 = IF((RDLong10 == 1), RD_Band3, RD_Band2); track2_RDLong10.Name = "track2_Long10"; track2_RDLong10.SetAttrs(" width2,ColorBlack");
			FormulaData RDUp_RDLong10 = FILLRGN((RDLong10 == 1), track1_RDLong10, track2_RDLong10); RDUp_RDLong10.SetAttrs("Brush#70008000");
			FormulaData RDDn_RDLong10 = FILLRGN((RDLong10 == 0), track1_RDLong10, track2_RDLong10); RDDn_RDLong10.SetAttrs("Brush#70800000");
			FormulaData track1_RDLong15 = IF((RDLong15 == 1), RD_Band3, RD_Band4); track1_RDLong15.Name = "track1_Long15"; track1_RDLong15.SetAttrs(" width2,ColorBlack");
			FormulaData track2_RDLong15 = IF((RDLong15 == 1), RD_Band4, RD_Band3); track2_RDLong15.Name = "track2_Long15"; track2_RDLong15.SetAttrs(" width2,ColorBlack");
			FormulaData RDUp_RDLong15 = FILLRGN((RDLong15 == 1), track1_RDLong15, track2_RDLong15); RDUp_RDLong15.SetAttrs("Brush#70008000");
			FormulaData RDDn_RDLong15 = FILLRGN((RDLong15 == 0), track1_RDLong15, track2_RDLong15); RDDn_RDLong15.SetAttrs("Brush#70800000");
			FormulaData track1_RDLong20 = IF((RDLong20 == 1), RD_Band4, RD_Band5); track1_RDLong20.Name = "track1_Long20"; track1_RDLong20.SetAttrs(" width2,ColorBlack");
			FormulaData track2_RDLong20 = IF((RDLong20 == 1), RD_Band5, RD_Band4); track2_RDLong20.Name = "track2_Long20"; track2_RDLong20.SetAttrs(" width2,ColorBlack");
			FormulaData RDUp_RDLong20 = FILLRGN((RDLong20 == 1), track1_RDLong20, track2_RDLong20); RDUp_RDLong20.SetAttrs("Brush#70008000");
			FormulaData RDDn_RDLong20 = FILLRGN((RDLong20 == 0), track1_RDLong20, track2_RDLong20); RDDn_RDLong20.SetAttrs("Brush#70800000");
			FormulaData track1_RDLong25 = IF((RDLong25 == 1), RD_Band5, RD_Band6); track1_RDLong25.Name = "track1_Long25"; track1_RDLong25.SetAttrs(" width2,ColorBlack");
			FormulaData track2_RDLong25 = IF((RDLong25 == 1), RD_Band6, RD_Band5); track2_RDLong25.Name = "track2_Long25"; track2_RDLong25.SetAttrs(" width2,ColorBlack");
			FormulaData RDUp_RDLong25 = FILLRGN((RDLong25 == 1), track1_RDLong25, track2_RDLong25); RDUp_RDLong25.SetAttrs("Brush#70008000");
			FormulaData RDDn_RDLong25 = FILLRGN((RDLong25 == 0), track1_RDLong25, track2_RDLong25); RDDn_RDLong25.SetAttrs("Brush#70800000");
			FormulaData track1_RDLong30 = IF((RDLong30 == 1), RD_Band6, RD_Band7); track1_RDLong30.Name = "track1_Long30"; track1_RDLong30.SetAttrs(" width2,ColorBlack");
			FormulaData track2_RDLong30 = IF((RDLong30 == 1), RD_Band7, RD_Band6); track2_RDLong30.Name = "track2_Long30"; track2_RDLong30.SetAttrs(" width2,ColorBlack");
			FormulaData RDUp_RDLong30 = FILLRGN((RDLong30 == 1), track1_RDLong30, track2_RDLong30); RDUp_RDLong30.SetAttrs("Brush#70008000");
			FormulaData RDDn_RDLong30 = FILLRGN((RDLong30 == 0), track1_RDLong30, track2_RDLong30); RDDn_RDLong30.SetAttrs("Brush#70800000");
			FormulaData track1_RDLong35 = IF((RDLong35 == 1), RD_Band7, RD_Band8); track1_RDLong35.Name = "track1_Long35"; track1_RDLong35.SetAttrs(" width2,ColorBlack");
			FormulaData track2_RDLong35 = IF((RDLong35 == 1), RD_Band8, RD_Band7); track2_RDLong35.Name = "track2_Long35"; track2_RDLong35.SetAttrs(" width2,ColorBlack");
			FormulaData RDUp_RDLong35 = FILLRGN((RDLong35 == 1), track1_RDLong35, track2_RDLong35); RDUp_RDLong35.SetAttrs("Brush#70008000");
			FormulaData RDDn_RDLong35 = FILLRGN((RDLong35 == 0), track1_RDLong35, track2_RDLong35); RDDn_RDLong35.SetAttrs("Brush#70800000");
			FormulaData track1_RDLong40 = IF((RDLong40 == 1), RD_Band8, RD_Band9); track1_RDLong40.Name = "track1_Long40"; track1_RDLong40.SetAttrs(" width2,ColorBlack");
			FormulaData track2_RDLong40 = IF((RDLong40 == 1), RD_Band9, RD_Band8); track2_RDLong40.Name = "track2_Long40"; track2_RDLong40.SetAttrs(" width2,ColorBlack");
			FormulaData RDUp_RDLong40 = FILLRGN((RDLong40 == 1), track1_RDLong40, track2_RDLong40); RDUp_RDLong40.SetAttrs("Brush#70008000");
			FormulaData RDDn_RDLong40 = FILLRGN((RDLong40 == 0), track1_RDLong40, track2_RDLong40); RDDn_RDLong40.SetAttrs("Brush#70800000");
			FormulaData track1_RDLong45 = IF((RDLong45 == 1), RD_Band9, RD_Band10); track1_RDLong45.Name = "track1_Long45"; track1_RDLong45.SetAttrs(" width2,ColorBlack");
			FormulaData track2_RDLong45 = IF((RDLong45 == 1), RD_Band10, RD_Band9); track2_RDLong45.Name = "track2_Long45"; track2_RDLong45.SetAttrs(" width2,ColorBlack");
			FormulaData RDUp_RDLong45 = FILLRGN((RDLong45 == 1), track1_RDLong45, track2_RDLong45); RDUp_RDLong45.SetAttrs("Brush#70008000");
			FormulaData RDDn_RDLong45 = FILLRGN((RDLong45 == 0), track1_RDLong45, track2_RDLong45); RDDn_RDLong45.SetAttrs("Brush#70800000");
			// Last strip, period 40, sits at the bottom of the scale between band10 (10) and
			// band11 (0), and follows the same swap-and-fill pattern as the strips above.
			FormulaData track1_RDLong50 = IF((RDLong50 == 1), RD_Band10, RD_Band11); track1_RDLong50.Name = "track1_Long50"; track1_RDLong50.SetAttrs(" width2,ColorBlack");
			FormulaData track2_RDLong50 = IF((RDLong50 == 1), RD_Band11, RD_Band10); track2_RDLong50.Name = "track2_Long50"; track2_RDLong50.SetAttrs(" width2,ColorBlack");
			FormulaData RDUp_RDLong50 = FILLRGN((RDLong50 == 1), track1_RDLong50, track2_RDLong50); RDUp_RDLong50.SetAttrs("Brush#70008000");
			FormulaData RDDn_RDLong50 = FILLRGN((RDLong50 == 0), track1_RDLong50, track2_RDLong50); RDDn_RDLong50.SetAttrs("Brush#70800000");
			// Switches text visibility off for each of the twenty track series, two per period.
			// The fill series, Total and TotalA are not passed here, so their text settings stay
			// as the library leaves them.
			SETTEXTVISIBLE(track1_RDLong5, false); 
			SETTEXTVISIBLE(track2_RDLong5, false); 
			SETTEXTVISIBLE(track1_RDLong10, false); 
			SETTEXTVISIBLE(track2_RDLong10, false); 
			SETTEXTVISIBLE(track1_RDLong15, false); 
			SETTEXTVISIBLE(track2_RDLong15, false); 
			SETTEXTVISIBLE(track1_RDLong20, false); 
			SETTEXTVISIBLE(track2_RDLong20, false); 
			SETTEXTVISIBLE(track1_RDLong25, false); 
			SETTEXTVISIBLE(track2_RDLong25, false); 
			SETTEXTVISIBLE(track1_RDLong30, false); 
			SETTEXTVISIBLE(track2_RDLong30, false); 
			SETTEXTVISIBLE(track1_RDLong35, false); 
			SETTEXTVISIBLE(track2_RDLong35, false); 
			SETTEXTVISIBLE(track1_RDLong40, false); 
			SETTEXTVISIBLE(track2_RDLong40, false); 
			SETTEXTVISIBLE(track1_RDLong45, false); 
			SETTEXTVISIBLE(track2_RDLong45, false); 
			SETTEXTVISIBLE(track1_RDLong50, false); 
			SETTEXTVISIBLE(track2_RDLong50, false); 

			// Output order is the score and its average first, then for each period from 4 to 40
			// the two tracks followed by its two fills. The A and B flags, long flags, constants
			// and band levels are not in the package; band levels and long flags reach the chart
			// only through the tracks and fills built from them.
			return new FormulaPackage(new FormulaData[]{
															RD_Total,
															RD_TotalA,
															track1_RDLong5,
															track2_RDLong5,
															RDUp_RDLong5,
															RDDn_RDLong5,
															track1_RDLong10,
															track2_RDLong10,
															RDUp_RDLong10,
															RDDn_RDLong10,
															track1_RDLong15,
															track2_RDLong15,
															RDUp_RDLong15,
															RDDn_RDLong15,
															track1_RDLong20,
															track2_RDLong20,
															RDUp_RDLong20,
															RDDn_RDLong20,
															track1_RDLong25,
															track2_RDLong25,
															RDUp_RDLong25,
															RDDn_RDLong25,
															track1_RDLong30,
															track2_RDLong30,
															RDUp_RDLong30,
															RDDn_RDLong30,
															track1_RDLong35,
															track2_RDLong35,
															RDUp_RDLong35,
															RDDn_RDLong35,
															track1_RDLong40,
															track2_RDLong40,
															RDUp_RDLong40,
															RDDn_RDLong40,
															track1_RDLong45,
															track2_RDLong45,
															RDUp_RDLong45,
															RDDn_RDLong45,
															track1_RDLong50,
															track2_RDLong50,
															RDUp_RDLong50,
															RDDn_RDLong50}, "");
		}

		/// <summary>
		/// Display name reported for the formula; the description is returned as an empty string.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
