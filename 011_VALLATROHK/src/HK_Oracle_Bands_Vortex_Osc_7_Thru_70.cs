/*
 * Builds a chart indicator from price series. For ten look-back windows of 7, 14, ..., 70 bars it
 * computes a pair of vortex-style ratios and their difference, then turns the sign of each
 * difference into a 1 or 0 flag. The ten flags are summed into a 0 to 100 score with a three-bar
 * moving average. Each flag also decides which way round two tracks are drawn in its own
 * horizontal strip of a fixed 0 to 100 scale, and one of two fills shows its state. Only the
 * score, its average, the tracks and the fills are returned; the ratios are named but left out of
 * the output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK;

[UserCategory("HK")]
public class HK_Oracle_Bands_Vortex_Osc_7_Thru_70 : FormulaBase {
	/// <summary>
	/// Works on whole series: each arithmetic step, comparison and IF below combines FormulaData
	/// bar by bar rather than single numbers.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP) {
		// The provider is stored on the base class before any series below is built.
		DataProvider = DP;

		// Denominator for the 7-bar window: the sum of one-period ATR over the last 7 bars. The
		// same block repeats below for windows 14 through 70 in steps of 7, and each block uses
		// one window length in all three of its SUM calls.
		var trSum5 = SUM(ATR(1), 7);
		trSum5.Name = "trSum5";
		// Sum of the distance from this bar's high to the previous bar's low, divided by the range
		// sum. When the range sum is 0 the IF yields 0 instead of dividing by zero. Both ratios
		// are then 0, OST5 is 0, and the flag below counts it as 1.
		var VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 7) / trSum5);
		VtxP5.Name = "VtxP5";
		VtxP5.SetAttrs("ColorGreen");
		// Mirror ratio: the previous high to the current low, over the same 7 bars and the same
		// denominator.
		var VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 7) / trSum5);
		VtxM5.Name = "VtxM5";
		VtxM5.SetAttrs("ColorRed");
		// Positive when the high-to-prior-low sum exceeds the low-to-prior-high sum, negative in
		// the opposite case. Only its sign is used later.
		var OST5 = VtxP5 - VtxM5;
		OST5.Name = "OST5";
		OST5.SetAttrs("Colorstick");

		// Same computation with a 14-bar window. The names ending 10 through 50 go with windows 14
		// through 70.
		var trSum10 = SUM(ATR(1), 14);
		trSum10.Name = "trSum10";
		var VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 14) / trSum10);
		VtxP10.Name = "VtxP10";
		VtxP10.SetAttrs("ColorGreen");
		var VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 14) / trSum10);
		VtxM10.Name = "VtxM10";
		VtxM10.SetAttrs("ColorRed");
		var OST10 = VtxP10 - VtxM10;
		OST10.Name = "OST10";
		OST10.SetAttrs("Colorstick");

		var trSum15 = SUM(ATR(1), 21);
		trSum15.Name = "trSum15";
		var VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 21) / trSum15);
		VtxP15.Name = "VtxP15";
		VtxP15.SetAttrs("ColorGreen");
		var VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 21) / trSum15);
		VtxM15.Name = "VtxM15";
		VtxM15.SetAttrs("ColorRed");
		var OST15 = VtxP15 - VtxM15;
		OST15.Name = "OST15";
		OST15.SetAttrs("Colorstick");

		var trSum20 = SUM(ATR(1), 28);
		trSum20.Name = "trSum20";
		var VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 28) / trSum20);
		VtxP20.Name = "VtxP20";
		VtxP20.SetAttrs("ColorGreen");
		var VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 28) / trSum20);
		VtxM20.Name = "VtxM20";
		VtxM20.SetAttrs("ColorRed");
		var OST20 = VtxP20 - VtxM20;
		OST20.Name = "OST20";
		OST20.SetAttrs("Colorstick");

		var trSum25 = SUM(ATR(1), 35);
		trSum25.Name = "trSum25";
		var VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 35) / trSum25);
		VtxP25.Name = "VtxP25";
		VtxP25.SetAttrs("ColorGreen");
		var VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 35) / trSum25);
		VtxM25.Name = "VtxM25";
		VtxM25.SetAttrs("ColorRed");
		var OST25 = VtxP25 - VtxM25;
		OST25.Name = "OST25";
		OST25.SetAttrs("Colorstick");

		var trSum30 = SUM(ATR(1), 42);
		trSum30.Name = "trSum30";
		var VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 42) / trSum30);
		VtxP30.Name = "VtxP30";
		VtxP30.SetAttrs("ColorGreen");
		var VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 42) / trSum30);
		VtxM30.Name = "VtxM30";
		VtxM30.SetAttrs("ColorRed");
		var OST30 = VtxP30 - VtxM30;
		OST30.Name = "OST30";
		OST30.SetAttrs("Colorstick");

		var trSum35 = SUM(ATR(1), 49);
		trSum35.Name = "trSum35";
		var VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 49) / trSum35);
		VtxP35.Name = "VtxP35";
		VtxP35.SetAttrs("ColorGreen");
		var VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 49) / trSum35);
		VtxM35.Name = "VtxM35";
		VtxM35.SetAttrs("ColorRed");
		var OST35 = VtxP35 - VtxM35;
		OST35.Name = "OST35";
		OST35.SetAttrs("Colorstick");

		var trSum40 = SUM(ATR(1), 56);
		trSum40.Name = "trSum40";
		var VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 56) / trSum40);
		VtxP40.Name = "VtxP40";
		VtxP40.SetAttrs("ColorGreen");
		var VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 56) / trSum40);
		VtxM40.Name = "VtxM40";
		VtxM40.SetAttrs("ColorRed");
		var OST40 = VtxP40 - VtxM40;
		OST40.Name = "OST40";
		OST40.SetAttrs("Colorstick");

		var trSum45 = SUM(ATR(1), 63);
		trSum45.Name = "trSum45";
		var VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 63) / trSum45);
		VtxP45.Name = "VtxP45";
		VtxP45.SetAttrs("ColorGreen");
		var VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 63) / trSum45);
		VtxM45.Name = "VtxM45";
		VtxM45.SetAttrs("ColorRed");
		var OST45 = VtxP45 - VtxM45;
		OST45.Name = "OST45";
		OST45.SetAttrs("Colorstick");

		// Longest window, 70 bars. Its flag A50 drives the top strip.
		var trSum50 = SUM(ATR(1), 70);
		trSum50.Name = "trSum50";
		var VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 70) / trSum50);
		VtxP50.Name = "VtxP50";
		VtxP50.SetAttrs("ColorGreen");
		var VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 70) / trSum50);
		VtxM50.Name = "VtxM50";
		VtxM50.SetAttrs("ColorRed");
		var OST50 = VtxP50 - VtxM50;
		OST50.Name = "OST50";
		OST50.SetAttrs("Colorstick");

		// Fixed scale: BandWidth = (110 - 0) / 11 = 10.
		FormulaData width = 11.0;
		width.Name = "width";
		FormulaData lowest = 0.0;
		lowest.Name = "lowest";
		FormulaData highest = 110.0;
		highest.Name = "highest";
		var BandWidth = (highest - lowest) / width;
		BandWidth.Name = "BandWidth";
		// Each band steps down by BandWidth from highest, so band1 = 100, band2 = 90, ..., band11
		// = 0. The adjacent pairs bound ten strips that cover 0 to 100, the same range as Total.
		var band1 = highest - BandWidth;
		band1.Name = "band1";
		band1.SetAttrs("Width2,ColorBlack");
		var band2 = band1 - BandWidth;
		band2.Name = "band2";
		band2.SetAttrs("Width2,ColorBlack");
		var band3 = band2 - BandWidth;
		band3.Name = "band3";
		band3.SetAttrs("Width2,ColorBlack");
		var band4 = band3 - BandWidth;
		band4.Name = "band4";
		band4.SetAttrs("Width2,ColorBlack");
		var band5 = band4 - BandWidth;
		band5.Name = "band5";
		band5.SetAttrs("Width2,ColorBlack");
		var band6 = band5 - BandWidth;
		band6.Name = "band6";
		band6.SetAttrs("Width2,ColorBlack");
		var band7 = band6 - BandWidth;
		band7.Name = "band7";
		band7.SetAttrs("Width2,ColorBlack");
		var band8 = band7 - BandWidth;
		band8.Name = "band8";
		band8.SetAttrs("Width2,ColorBlack");
		var band9 = band8 - BandWidth;
		band9.Name = "band9";
		band9.SetAttrs("Width2,ColorBlack");
		var band10 = band9 - BandWidth;
		band10.Name = "band10";
		band10.SetAttrs("Width2,ColorBlack");
		var band11 = band10 - BandWidth;
		band11.Name = "band11";
		band11.SetAttrs("Width2,ColorBlack");

		((HIGH + LOW + CLOSE) / 3).Name = "TYP";
		// 1 when the difference is zero or positive, 0 otherwise, so ties count as 1.
		var A5 = IF(OST5 >= 0, 1, 0);
		A5.Name = "A5";
		var A10 = IF(OST10 >= 0, 1, 0);
		A10.Name = "A10";
		var A15 = IF(OST15 >= 0, 1, 0);
		A15.Name = "A15";
		var A20 = IF(OST20 >= 0, 1, 0);
		A20.Name = "A20";
		var A25 = IF(OST25 >= 0, 1, 0);
		A25.Name = "A25";
		var A30 = IF(OST30 >= 0, 1, 0);
		A30.Name = "A30";
		var A35 = IF(OST35 >= 0, 1, 0);
		A35.Name = "A35";
		var A40 = IF(OST40 >= 0, 1, 0);
		A40.Name = "A40";
		var A45 = IF(OST45 >= 0, 1, 0);
		A45.Name = "A45";
		var A50 = IF(OST50 >= 0, 1, 0);
		A50.Name = "A50";
		// Ten 0/1 flags times 10 gives 0 to 100 in steps of 10. For example, seven non-negative
		// windows give 70.
		var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
		Total.Name = "Total";
		Total.SetAttrs("Width2,ColorBlack");
		// Three-bar moving average of the score. For example, scores of 60, 70 and 80 give 70.
		var TotalA = MA(Total, 3);
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width2,ColorRed");

		// Top strip, 70-bar window. When A50 is 1, track1 sits on band1 (100) and track2 on band2
		// (90); when it is 0 they swap. The strip's edges stay at 90 and 100 either way, so only
		// which track is on top records the state.
		var track1_AR50 = IF(A50 == 1, band1, band2);
		track1_AR50.Name = "track1_AR50";
		track1_AR50.SetAttrs("width2,ColorBlack");
		var track2_AR50 = IF(A50 == 1, band2, band1);
		track2_AR50.Name = "track2_AR50";
		track2_AR50.SetAttrs("width2,ColorBlack");
		// A50 is always 0 or 1, so on any bar exactly one of these two fills has a true condition.
		// Each fill uses its own brush attribute.
		var red50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
		red50.SetAttrs("Brush#70008000");
		var green50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
		green50.SetAttrs("Brush#70800000");

		// Each following block moves down one strip and to the next shorter window. The last block
		// pairs the 7-bar window with band10 (10) and band11 (0).
		var track1_AR45 = IF(A45 == 1, band2, band3);
		track1_AR45.Name = "track1_AR45";
		track1_AR45.SetAttrs("width2,ColorBlack");
		var track2_AR45 = IF(A45 == 1, band3, band2);
		track2_AR45.Name = "track2_AR45";
		track2_AR45.SetAttrs("width2,ColorBlack");
		var red45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
		red45.SetAttrs("Brush#70008000");
		var green45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
		green45.SetAttrs("Brush#70800000");

		var track1_AR40 = IF(A40 == 1, band3, band4);
		track1_AR40.Name = "track1_AR40";
		track1_AR40.SetAttrs("width2,ColorBlack");
		var track2_AR40 = IF(A40 == 1, band4, band3);
		track2_AR40.Name = "track2_AR40";
		track2_AR40.SetAttrs("width2,ColorBlack");
		var red40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
		red40.SetAttrs("Brush#70008000");
		var green40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
		green40.SetAttrs("Brush#70800000");

		var track1_AR35 = IF(A35 == 1, band4, band5);
		track1_AR35.Name = "track1_AR35";
		track1_AR35.SetAttrs("width2,ColorBlack");
		var track2_AR35 = IF(A35 == 1, band5, band4);
		track2_AR35.Name = "track2_AR35";
		track2_AR35.SetAttrs("width2,ColorBlack");
		var red35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
		red35.SetAttrs("Brush#70008000");
		var green35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
		green35.SetAttrs("Brush#70800000");

		var track1_AR30 = IF(A30 == 1, band5, band6);
		track1_AR30.Name = "track1_AR30";
		track1_AR30.SetAttrs("width2,ColorBlack");
		var track2_AR30 = IF(A30 == 1, band6, band5);
		track2_AR30.Name = "track2_AR30";
		track2_AR30.SetAttrs("width2,ColorBlack");
		var red30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
		red30.SetAttrs("Brush#70008000");
		var green30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
		green30.SetAttrs("Brush#70800000");

		var track1_AR25 = IF(A25 == 1, band6, band7);
		track1_AR25.Name = "track1_AR25";
		track1_AR25.SetAttrs("width2,ColorBlack");
		var track2_AR25 = IF(A25 == 1, band7, band6);
		track2_AR25.Name = "track2_AR25";
		track2_AR25.SetAttrs("width2,ColorBlack");
		var red25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
		red25.SetAttrs("Brush#70008000");
		var green25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
		green25.SetAttrs("Brush#70800000");

		var track1_AR20 = IF(A20 == 1, band7, band8);
		track1_AR20.Name = "track1_AR20";
		track1_AR20.SetAttrs("width2,ColorBlack");
		var track2_AR20 = IF(A20 == 1, band8, band7);
		track2_AR20.Name = "track2_AR20";
		track2_AR20.SetAttrs("width2,ColorBlack");
		var red20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
		red20.SetAttrs("Brush#70008000");
		var green20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
		green20.SetAttrs("Brush#70800000");

		var track1_AR15 = IF(A15 == 1, band8, band9);
		track1_AR15.Name = "track1_AR15";
		track1_AR15.SetAttrs("width2,ColorBlack");
		var track2_AR15 = IF(A15 == 1, band9, band8);
		track2_AR15.Name = "track2_AR15";
		track2_AR15.SetAttrs("width2,ColorBlack");
		var red15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
		red15.SetAttrs("Brush#70008000");
		var green15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
		green15.SetAttrs("Brush#70800000");

		var track1_AR10 = IF(A10 == 1, band9, band10);
		track1_AR10.Name = "track1_AR10";
		track1_AR10.SetAttrs("width2,ColorBlack");
		var track2_AR10 = IF(A10 == 1, band10, band9);
		track2_AR10.Name = "track2_AR10";
		track2_AR10.SetAttrs("width2,ColorBlack");
		var red10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
		red10.SetAttrs("Brush#70008000");
		var green10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
		green10.SetAttrs("Brush#70800000");

		// Bottom strip, from 10 down to 0, driven by the 7-bar flag.
		var track1_AR5 = IF(A5 == 1, band10, band11);
		track1_AR5.Name = "track1_AR5";
		track1_AR5.SetAttrs("width2,ColorBlack");
		var track2_AR5 = IF(A5 == 1, band11, band10);
		track2_AR5.Name = "track2_AR5";
		track2_AR5.SetAttrs("width2,ColorBlack");
		var red5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
		red5.SetAttrs("Brush#70008000");
		var green5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
		green5.SetAttrs("Brush#70800000");

		// Hides the value text of all twenty track series. Total, TotalA and the fills are not
		// passed here, so they keep their default.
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

		// Output order: the score and its average come first. Then come each strip's two tracks
		// and two fills, from the top strip (70 bars) down to the bottom strip (7 bars).
		return new FormulaPackage(new FormulaData[] {
			Total, TotalA,
			track1_AR50, track2_AR50, red50, green50,
			track1_AR45, track2_AR45, red45, green45,
			track1_AR40, track2_AR40, red40, green40,
			track1_AR35, track2_AR35, red35, green35,
			track1_AR30, track2_AR30, red30, green30,
			track1_AR25, track2_AR25, red25, green25,
			track1_AR20, track2_AR20, red20, green20,
			track1_AR15, track2_AR15, red15, green15,
			track1_AR10, track2_AR10, red10, green10,
			track1_AR5, track2_AR5, red5, green5
		}, "");
	}

	/// <summary>
	/// Display name shown for the indicator. The description is left empty.
	/// </summary>
	public override string LongName => "Bands";
	public override string Description => "";
}
