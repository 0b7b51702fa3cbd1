/*
 * Builds a chart indicator from one symbol's close series. Ten rates of change, over 5 to 50 bars
 * in steps of 5, are each reduced to an up/down flag. The flags are summed into a 0–100 score with
 * a 3-bar average, and each flag also fills its own horizontal strip in a stack of fixed bands.
 * Run derives every series from the single close series and returns the score lines, then a track
 * pair and two fills per period, longest period first. The band levels are constants, so the
 * strips never move with price; only their fill changes from bar to bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;


namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_SPX_ROC_v1 : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Symbol whose close drives every series; the constructor registers a parameter of the
		/// same name with default $SPX.
		/// </summary>
		public string SYM = "";

		/// <summary>
		/// Registers the single string parameter SYM, with $SPX as its default and the remaining
		/// descriptor arguments left empty.
		/// </summary>
		public HK_Oracle_Bands_SPX_ROC_v1()
		{
			// Init parameters
			AddParam("SYM", "$SPX", "", "", "", FormulaParamType.String);
		}

		/// <summary>
		/// Computes everything in one pass over series expressions and returns them as a package;
		/// no state is kept between calls apart from the provider assignment.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first so the provider is in place before any series below is built from it.
			DataProvider = DP;


			// Calculation
			FormulaData SCl = FML(SYM, "C"); // Base symbol close price
			// The only market input; every ROC, flag, score and fill below is derived from this
			// one series.
			SCl.Name = "SCl"; // Give it a name


			// Calculate the Rate of Change (ROC) for multiple periods
			FormulaData ROC_5 = (SCl - REF(SCl, 5)) / REF(SCl, 5) * 100; ROC_5.Name = "ROC5";
			// Same percentage change as ROC_5 with a 10-bar lookback: a close of 110 against 100
			// ten bars earlier gives (110 - 100) / 100 * 100 = 10.
			FormulaData ROC_10 = (SCl - REF(SCl, 10)) / REF(SCl, 10) * 100; ROC_10.Name = "ROC10";
			FormulaData ROC_15 = (SCl - REF(SCl, 15)) / REF(SCl, 15) * 100; ROC_15.Name = "ROC15";
			FormulaData ROC_20 = (SCl - REF(SCl, 20)) / REF(SCl, 20) * 100; ROC_20.Name = "ROC20";
			FormulaData ROC_25 = (SCl - REF(SCl, 25)) / REF(SCl, 25) * 100; ROC_25.Name = "ROC25";
			FormulaData ROC_30 = (SCl - REF(SCl, 30)) / REF(SCl, 30) * 100; ROC_30.Name = "ROC30";
			FormulaData ROC_35 = (SCl - REF(SCl, 35)) / REF(SCl, 35) * 100; ROC_35.Name = "ROC35";
			FormulaData ROC_40 = (SCl - REF(SCl, 40)) / REF(SCl, 40) * 100; ROC_40.Name = "ROC40";
			FormulaData ROC_45 = (SCl - REF(SCl, 45)) / REF(SCl, 45) * 100; ROC_45.Name = "ROC45";
			FormulaData ROC_50 = (SCl - REF(SCl, 50)) / REF(SCl, 50) * 100; ROC_50.Name = "ROC50";

			// Constants defining the band grid: the range 0..110 is cut into 11 equal steps.
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// (110 - 0) / 11 = 10, so each band sits 10 below the previous one.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// Band levels step down from highest: b1 = 100, b2 = 90, and so on to b11 = 0. Each
			// adjacent pair bounds one 10-unit strip.
			FormulaData b1 = highest - BandWidth; b1.Name = "band1"; b1.SetAttrs("Width2,ColorBlack");
			FormulaData b2 = b1 - BandWidth; b2.Name = "band2"; b2.SetAttrs("Width2,ColorBlack");
			FormulaData b3 = b2 - BandWidth; b3.Name = "band3"; b3.SetAttrs("Width2,ColorBlack");
			FormulaData b4 = b3 - BandWidth; b4.Name = "band4"; b4.SetAttrs("Width2,ColorBlack");
			FormulaData b5 = b4 - BandWidth; b5.Name = "band5"; b5.SetAttrs("Width2,ColorBlack");
			FormulaData b6 = b5 - BandWidth; b6.Name = "band6"; b6.SetAttrs("Width2,ColorBlack");
			FormulaData b7 = b6 - BandWidth; b7.Name = "band7"; b7.SetAttrs("Width2,ColorBlack");
			FormulaData b8 = b7 - BandWidth; b8.Name = "band8"; b8.SetAttrs("Width2,ColorBlack");
			FormulaData b9 = b8 - BandWidth; b9.Name = "band9"; b9.SetAttrs("Width2,ColorBlack");
			FormulaData b10 = b9 - BandWidth; b10.Name = "band10"; b10.SetAttrs("Width2,ColorBlack");
			// b11 reaches exactly 0 (lowest), so the eleven lines span 100 down to 0 and form ten
			// strips, one per ROC period.
			FormulaData b11 = b10 - BandWidth; b11.Name = "band11"; b11.SetAttrs("Width2,ColorBlack");

			// A ROC of exactly 0 counts as up (1), because the test is >= rather than >.
			FormulaData AR_5 = IF(ROC_5 >= 0, 1, 0); AR_5.Name = "A5";
			FormulaData AR_10 = IF(ROC_10 >= 0, 1, 0); AR_10.Name = "A10";
			FormulaData AR_15 = IF(ROC_15 >= 0, 1, 0); AR_15.Name = "A15";
			FormulaData AR_20 = IF(ROC_20 >= 0, 1, 0); AR_20.Name = "A20";
			FormulaData AR_25 = IF(ROC_25 >= 0, 1, 0); AR_25.Name = "A25";
			FormulaData AR_30 = IF(ROC_30 >= 0, 1, 0); AR_30.Name = "A30";
			FormulaData AR_35 = IF(ROC_35 >= 0, 1, 0); AR_35.Name = "A35";
			FormulaData AR_40 = IF(ROC_40 >= 0, 1, 0); AR_40.Name = "A40";
			FormulaData AR_45 = IF(ROC_45 >= 0, 1, 0); AR_45.Name = "A45";
			FormulaData AR_50 = IF(ROC_50 >= 0, 1, 0); AR_50.Name = "A50";

			// Each flag contributes 10, so Total runs from 0 to 100 in steps of 10 and lines up
			// with the band grid. For example, 7 non-negative periods out of 10 give 70.
			FormulaData Total = (AR_5 + AR_10 + AR_15 + AR_20 + AR_25 + AR_30 + AR_35 + AR_40 + AR_45 + AR_50) * 10; Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			// Three-bar moving average of the score, drawn in red against the stepped Total line.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// The 50-bar period owns the top strip, between b1 (100) and b2 (90). When the flag is
			// 1, track1 is the upper line and track2 the lower; when it is 0 they swap. Either way
			// the pair spans the same strip.
			FormulaData track1_AR50 = IF(AR_50 == 1, b1, b2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(AR_50 == 1, b2, b1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// Exactly one of the two fills applies on any bar, since the flag is always 0 or 1.
			// The up-brush fill uses AR_50 == 1 and the down-brush fill uses AR_50 == 0, both
			// between the same two tracks.
			FormulaData fillColor_TopUp_AR50 = FILLRGN(AR_50 == 1, track1_AR50, track2_AR50); fillColor_TopUp_AR50.SetAttrs("Brush#70008000");
			FormulaData fillColor_TopDn_AR50 = FILLRGN(AR_50 == 0, track1_AR50, track2_AR50); fillColor_TopDn_AR50.SetAttrs("Brush#70800000");

			// Each shorter period takes the next strip down: 45 bars between b2 and b3 (90..80),
			// and so on by 10 per period.
			FormulaData track1_AR45 = IF(AR_45 == 1, b2, b3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(AR_45 == 1, b3, b2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData fillColor_TopUp_AR45 = FILLRGN(AR_45 == 1, track1_AR45, track2_AR45); fillColor_TopUp_AR45.SetAttrs("Brush#70008000");
			FormulaData fillColor_TopDn_AR45 = FILLRGN(AR_45 == 0, track1_AR45, track2_AR45); fillColor_TopDn_AR45.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF(AR_40 == 1, b3, b4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(AR_40 == 1, b4, b3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData fillColor_TopUp_AR40 = FILLRGN(AR_40 == 1, track1_AR40, track2_AR40); fillColor_TopUp_AR40.SetAttrs("Brush#70008000");
			FormulaData fillColor_TopDn_AR40 = FILLRGN(AR_40 == 0, track1_AR40, track2_AR40); fillColor_TopDn_AR40.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF(AR_35 == 1, b4, b5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(AR_35 == 1, b5, b4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData fillColor_TopUp_AR35 = FILLRGN(AR_35 == 1, track1_AR35, track2_AR35); fillColor_TopUp_AR35.SetAttrs("Brush#70008000");
			FormulaData fillColor_TopDn_AR35 = FILLRGN(AR_35 == 0, track1_AR35, track2_AR35); fillColor_TopDn_AR35.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF(AR_30 == 1, b5, b6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(AR_30 == 1, b6, b5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData fillColor_TopUp_AR30 = FILLRGN(AR_30 == 1, track1_AR30, track2_AR30); fillColor_TopUp_AR30.SetAttrs("Brush#70008000");
			FormulaData fillColor_TopDn_AR30 = FILLRGN(AR_30 == 0, track1_AR30, track2_AR30); fillColor_TopDn_AR30.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF(AR_25 == 1, b6, b7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(AR_25 == 1, b7, b6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData fillColor_TopUp_AR25 = FILLRGN(AR_25 == 1, track1_AR25, track2_AR25); fillColor_TopUp_AR25.SetAttrs("Brush#70008000");
			FormulaData fillColor_TopDn_AR25 = FILLRGN(AR_25 == 0, track1_AR25, track2_AR25); fillColor_TopDn_AR25.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF(AR_20 == 1, b7, b8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(AR_20 == 1, b8, b7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData fillColor_TopUp_AR20 = FILLRGN(AR_20 == 1, track1_AR20, track2_AR20); fillColor_TopUp_AR20.SetAttrs("Brush#70008000");
			FormulaData fillColor_TopDn_AR20 = FILLRGN(AR_20 == 0, track1_AR20, track2_AR20); fillColor_TopDn_AR20.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF(AR_15 == 1, b8, b9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(AR_15 == 1, b9, b8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData fillColor_TopUp_AR15 = FILLRGN(AR_15 == 1, track1_AR15, track2_AR15); fillColor_TopUp_AR15.SetAttrs("Brush#70008000");
			FormulaData fillColor_TopDn_AR15 = FILLRGN(AR_15 == 0, track1_AR15, track2_AR15); fillColor_TopDn_AR15.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF(AR_10 == 1, b9, b10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(AR_10 == 1, b10, b9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData fillColor_TopUp_AR10 = FILLRGN(AR_10 == 1, track1_AR10, track2_AR10); fillColor_TopUp_AR10.SetAttrs("Brush#70008000");
			FormulaData fillColor_TopDn_AR10 = FILLRGN(AR_10 == 0, track1_AR10, track2_AR10); fillColor_TopDn_AR10.SetAttrs("Brush#70800000");

			// The 5-bar period owns the bottom strip, between b10 (10) and b11 (0), completing the
			// mapping of ten periods to ten strips.
			FormulaData track1_AR5 = IF(AR_5 == 1, b10, b11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(AR_5 == 1, b11, b10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData fillColor_TopUp_AR5 = FILLRGN(AR_5 == 1, track1_AR5, track2_AR5); fillColor_TopUp_AR5.SetAttrs("Brush#70008000");
			FormulaData fillColor_TopDn_AR5 = FILLRGN(AR_5 == 0, track1_AR5, track2_AR5); fillColor_TopDn_AR5.SetAttrs("Brush#70800000");

			// Turns off the text for every track series; the tracks only serve as fill boundaries,
			// so labelling twenty of them would clutter the chart.
			SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
			SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
			SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
			SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
			SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
			SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);

			// Return the package type
			return new FormulaPackage(new FormulaData[]{Total,TotalA,
			track1_AR50,track2_AR50,fillColor_TopUp_AR50,fillColor_TopDn_AR50,
			track1_AR45,track2_AR45,fillColor_TopUp_AR45,fillColor_TopDn_AR45,
			track1_AR40,track2_AR40,fillColor_TopUp_AR40,fillColor_TopDn_AR40,
			track1_AR35,track2_AR35,fillColor_TopUp_AR35,fillColor_TopDn_AR35,
			track1_AR30,track2_AR30,fillColor_TopUp_AR30,fillColor_TopDn_AR30,
			track1_AR25,track2_AR25,fillColor_TopUp_AR25,fillColor_TopDn_AR25,
			track1_AR20,track2_AR20,fillColor_TopUp_AR20,fillColor_TopDn_AR20,
			track1_AR15,track2_AR15,fillColor_TopUp_AR15,fillColor_TopDn_AR15,
			track1_AR10,track2_AR10,fillColor_TopUp_AR10,fillColor_TopDn_AR10,
			track1_AR5,track2_AR5,fillColor_TopUp_AR5,fillColor_TopDn_AR5}, "");
		}

		/// <summary>
		/// Display name reported for the indicator.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// Empty description string.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}

	}
}
