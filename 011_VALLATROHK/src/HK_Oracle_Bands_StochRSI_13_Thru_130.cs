/*
 * Builds a chart indicator from ten RSI series on the close, with periods 13, 26 and so on up to
 * 130. Each RSI is rescaled within its own look-back window to a 0–1 stochastic value, and that
 * value is turned into a 0/1 flag by testing it against 0.5. The flags are summed into a 0–100
 * Total line with a three-bar average. Each flag also gets its own 10-unit strip on a fixed 0–100
 * grid, filled green or dark red depending on the flag. All work happens inside one Run call,
 * which returns the finished series as a package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using Scripting = JalveVel.Edge.Scripting;

namespace VALLATRO.HK;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#pragma warning disable CS1572 // XML comment has a param tag, but...
#pragma warning disable CS1573 // Parameter has no matching param tag in the XML comment
#pragma warning disable CA1014

/// <summary>
/// Indicator listed under the "HK" category; the host calls Run, and the class keeps no state of
/// its own between calls.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_StochRSI_13_Thru_130 : Scripting.FormulaBase
{
	public HK_Oracle_Bands_StochRSI_13_Thru_130() : base()
	{
	}

	/// <summary>
	/// Computes every series as a whole-column FormulaData expression rather than bar by bar. The
	/// output is a package holding the Total pair first, followed by four series per strip, ordered
	/// from the longest period down to the shortest.
	/// </summary>
	public override Scripting.FormulaPackage Run(Scripting.DataProvider.IDataProvider DP)
	{
		// Assigned before any indicator call, so the inherited CLOSE, HIGH and LOW series below
		// read from the provider passed in.
		DataProvider = DP;

		// Each numbered block pairs a suffix with a period equal to the suffix divided by 5, times
		// 13; here suffix 5 gives period 13, and WRSI25 further down uses 5 × 13 = 65.
		Scripting.FormulaData WRSI5 = RSI(CLOSE, 13);
		WRSI5.Name = "WRSI5";
		// Stochastic of the RSI over the same period as the RSI: (current − lowest) / (highest −
		// lowest) gives 0 at the window low and 1 at the window high. For example, an RSI range of
		// 40 to 60 with a current value of 55 gives (55 − 40) / (60 − 40) = 0.75.
		Scripting.FormulaData STOCHRSI5 = (WRSI5 - LLV(WRSI5, (13))) / (HHV(WRSI5, (13)) - LLV(WRSI5, (13)));
		STOCHRSI5.Name = "STOCHRSI5";

		// The same pattern repeats with the period stepping by 13 each time, ending at 130 for the
		// suffix-50 block.
		Scripting.FormulaData WRSI10 = RSI(CLOSE, 26);
		WRSI10.Name = "WRSI10";
		Scripting.FormulaData STOCHRSI10 = (WRSI10 - LLV(WRSI10, (26))) / (HHV(WRSI10, (26)) - LLV(WRSI10, (26)));
		STOCHRSI10.Name = "STOCHRSI10";

		Scripting.FormulaData WRSI15 = RSI(CLOSE, 39);
		WRSI15.Name = "WRSI15";
		Scripting.FormulaData STOCHRSI15 = (WRSI15 - LLV(WRSI15, (39))) / (HHV(WRSI15, (39)) - LLV(WRSI15, (39)));
		STOCHRSI15.Name = "STOCHRSI15";

		Scripting.FormulaData WRSI20 = RSI(CLOSE, 52);
		WRSI20.Name = "WRSI20";
		Scripting.FormulaData STOCHRSI20 = (WRSI20 - LLV(WRSI20, (52))) / (HHV(WRSI20, (52)) - LLV(WRSI20, (52)));
		STOCHRSI20.Name = "STOCHRSI20";

		Scripting.FormulaData WRSI25 = RSI(CLOSE, 65);
		WRSI25.Name = "WRSI25";
		Scripting.FormulaData STOCHRSI25 = (WRSI25 - LLV(WRSI25, (65))) / (HHV(WRSI25, (65)) - LLV(WRSI25, (65)));
		STOCHRSI25.Name = "STOCHRSI25";

		Scripting.FormulaData WRSI30 = RSI(CLOSE, 78);
		WRSI30.Name = "WRSI30";
		Scripting.FormulaData STOCHRSI30 = (WRSI30 - LLV(WRSI30, (78))) / (HHV(WRSI30, (78)) - LLV(WRSI30, (78)));
		STOCHRSI30.Name = "STOCHRSI30";

		Scripting.FormulaData WRSI35 = RSI(CLOSE, 91);
		WRSI35.Name = "WRSI35";
		Scripting.FormulaData STOCHRSI35 = (WRSI35 - LLV(WRSI35, (91))) / (HHV(WRSI35, (91)) - LLV(WRSI35, (91)));
		STOCHRSI35.Name = "STOCHRSI35";

		Scripting.FormulaData WRSI40 = RSI(CLOSE, 104);
		WRSI40.Name = "WRSI40";
		Scripting.FormulaData STOCHRSI40 = (WRSI40 - LLV(WRSI40, (104))) / (HHV(WRSI40, (104)) - LLV(WRSI40, (104)));
		STOCHRSI40.Name = "STOCHRSI40";

		Scripting.FormulaData WRSI45 = RSI(CLOSE, 117);
		WRSI45.Name = "WRSI45";
		Scripting.FormulaData STOCHRSI45 = (WRSI45 - LLV(WRSI45, (117))) / (HHV(WRSI45, (117)) - LLV(WRSI45, (117)));
		STOCHRSI45.Name = "STOCHRSI45";

		Scripting.FormulaData WRSI50 = RSI(CLOSE, 130);
		WRSI50.Name = "WRSI50";
		Scripting.FormulaData STOCHRSI50 = (WRSI50 - LLV(WRSI50, (130))) / (HHV(WRSI50, (130)) - LLV(WRSI50, (130)));
		STOCHRSI50.Name = "STOCHRSI50";

		// The grid constants are constants wrapped as series. BandWidth = (110 − 0) / 11 = 10, so
		// the eleven band levels below fall on multiples of 10.
		Scripting.FormulaData width = 11;
		width.Name = "width";
		Scripting.FormulaData lowest = 0;
		lowest.Name = "lowest";
		Scripting.FormulaData highest = 110;
		highest.Name = "highest";
		Scripting.FormulaData BandWidth = (highest - lowest) / width;
		BandWidth.Name = "BandWidth";

		// band1 = 110 − 10 = 100, and each later band is 10 lower, so band2 = 90 and so on down to
		// band11 = 0. Adjacent bands bound one 10-unit strip, which gives ten strips for ten
		// flags.
		Scripting.FormulaData band1 = highest - BandWidth;
		band1.Name = "band1";
		// These style attributes apply to the band series, but the bands are not placed in the
		// returned package. They reach the chart only as values of the track series.
		band1.SetAttrs("Width2,ColorBlack");

		Scripting.FormulaData band2 = band1 - BandWidth;
		band2.Name = "band2";
		band2.SetAttrs("Width2,ColorBlack");

		Scripting.FormulaData band3 = band2 - BandWidth;
		band3.Name = "band3";
		band3.SetAttrs("Width2,ColorBlack");

		Scripting.FormulaData band4 = band3 - BandWidth;
		band4.Name = "band4";
		band4.SetAttrs("Width2,ColorBlack");


		Scripting.FormulaData band5 = band4 - BandWidth;
		band5.Name = "band5";
		band5.SetAttrs("Width2,ColorBlack");

		Scripting.FormulaData band6 = band5 - BandWidth;
		band6.Name = "band6";
		band6.SetAttrs("Width2,ColorBlack");


		Scripting.FormulaData band7 = band6 - BandWidth;
		band7.Name = "band7";
		band7.SetAttrs("Width2,ColorBlack");

		Scripting.FormulaData band8 = band7 - BandWidth;
		band8.Name = "band8";
		band8.SetAttrs("Width2,ColorBlack");


		Scripting.FormulaData band9 = band8 - BandWidth;
		band9.Name = "band9";
		band9.SetAttrs("Width2,ColorBlack");

		Scripting.FormulaData band10 = band9 - BandWidth;
		band10.Name = "band10";
		band10.SetAttrs("Width2,ColorBlack");


		Scripting.FormulaData band11 = band10 - BandWidth;
		band11.Name = "band11";
		band11.SetAttrs("Width2,ColorBlack");

		Scripting.FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
		TYP.Name = "TYP";


		// ------------------------------------------------
		Scripting.FormulaData A5 = IF(STOCHRSI5 >= 0.5, 1, 0);
		A5.Name = "A5";

		Scripting.FormulaData A10 = IF(STOCHRSI10 >= 0.5, 1, 0);
		A10.Name = "A10";

		Scripting.FormulaData A15 = IF(STOCHRSI15 >= 0.5, 1, 0);
		A15.Name = "A15";

		Scripting.FormulaData A20 = IF(STOCHRSI20 >= 0.5, 1, 0);
		A20.Name = "A20";

		Scripting.FormulaData A25 = IF(STOCHRSI25 >= 0.5, 1, 0);
		A25.Name = "A25";

		Scripting.FormulaData A30 = IF(STOCHRSI30 >= 0.5, 1, 0);
		A30.Name = "A30";

		Scripting.FormulaData A35 = IF(STOCHRSI35 >= 0.5, 1, 0);
		A35.Name = "A35";

		Scripting.FormulaData A40 = IF(STOCHRSI40 >= 0.5, 1, 0);
		A40.Name = "A40";

		Scripting.FormulaData A45 = IF(STOCHRSI45 >= 0.5, 1, 0);
		A45.Name = "A45";

		Scripting.FormulaData A50 = IF(STOCHRSI50 >= 0.5, 1, 0);
		A50.Name = "A50";

		// Ten flags worth 10 each put Total on the same 0–100 scale as the band grid. For example,
		// if only A5, A10 and A15 are set, Total = 3 × 10 = 30.
		Scripting.FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
		Total.Name = "Total";
		Total.SetAttrs("Width2,ColorBlack");

		// Simple three-bar average of Total. Totals of 30, 40 and 50 on the last three bars give
		// TotalA = 40.
		Scripting.FormulaData TotalA = MA(Total, 3);
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width2,ColorRed");

		// The suffix-50 flag, which comes from the 130-period RSI, owns the top strip between
		// band1 (100) and band2 (90). Longer periods sit higher on the grid, and the shortest
		// period sits at the bottom.
		Scripting.FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
		track1_AR50.Name = "track1_AR50";
		track1_AR50.SetAttrs("width2,ColorBlack");

		// This is the mirror of track1. Whatever the flag, the two tracks always hold the same two
		// band values, and only which track carries the upper edge changes.
		Scripting.FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
		track2_AR50.Name = "track2_AR50";
		track2_AR50.SetAttrs("width2,ColorBlack");

		// The green fill is active on bars where the flag is 1 and spans the region between the
		// two tracks.
		Scripting.FormulaData fr_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
		fr_AR50.SetAttrs("Brush#70008000"); // Green, somewhat transparent.

		// The condition here is the complement of the green fill's, so on any bar exactly one of
		// the two colours covers the strip.
		Scripting.FormulaData fr1_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
		fr1_AR50.SetAttrs("Brush#70800000"); // dark red.



		// ----
		Scripting.FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
		track1_AR45.Name = "track1_AR45";
		track1_AR45.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
		track2_AR45.Name = "track2_AR45";
		track2_AR45.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData fr_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
		fr_AR45.SetAttrs("Brush#70008000"); // Green, somewhat transparent.

		Scripting.FormulaData fr1_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
		fr1_AR45.SetAttrs("Brush#70800000"); // dark red, somewhat transparent.

		// ----
		Scripting.FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
		track1_AR40.Name = "track1_AR40";
		track1_AR40.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
		track2_AR40.Name = "track2_AR40";
		track2_AR40.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData fr_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
		fr_AR40.SetAttrs("Brush#70008000"); // Green, somewhat transparent.

		Scripting.FormulaData fr1_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
		fr1_AR40.SetAttrs("Brush#70800000"); // dark red, somewhat transparent.

		// ----
		Scripting.FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
		track1_AR35.Name = "track1_AR35";
		track1_AR35.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
		track2_AR35.Name = "track2_AR35";
		track2_AR35.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData fr_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
		fr_AR35.SetAttrs("Brush#70008000"); // Green, somewhat transparent.

		Scripting.FormulaData fr1_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
		fr1_AR35.SetAttrs("Brush#70800000"); // dark red, somewhat transparent.

		// ----
		Scripting.FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
		track1_AR30.Name = "track1_AR30";
		track1_AR30.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
		track2_AR30.Name = "track2_AR30";
		track2_AR30.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData fr_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
		fr_AR30.SetAttrs("Brush#70008000"); // Green, somewhat transparent.

		Scripting.FormulaData fr1_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
		fr1_AR30.SetAttrs("Brush#70800000"); // dark red, somewhat transparent.

		// ----
		Scripting.FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
		track1_AR25.Name = "track1_AR25";
		track1_AR25.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
		track2_AR25.Name = "track2_AR25";
		track2_AR25.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData fr_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
		fr_AR25.SetAttrs("Brush#70008000"); // Green, somewhat transparent.

		Scripting.FormulaData fr1_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
		fr1_AR25.SetAttrs("Brush#70800000"); // dark red, somewhat transparent.

		// ----
		Scripting.FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
		track1_AR20.Name = "track1_AR20";
		track1_AR20.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
		track2_AR20.Name = "track2_AR20";
		track2_AR20.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData fr_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
		fr_AR20.SetAttrs("Brush#70008000"); // Green, somewhat transparent.

		Scripting.FormulaData fr1_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
		fr1_AR20.SetAttrs("Brush#70800000"); // dark red, somewhat transparent.

		// ----
		Scripting.FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
		track1_AR15.Name = "track1_AR15";
		track1_AR15.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
		track2_AR15.Name = "track2_AR15";
		track2_AR15.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData fr_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
		fr_AR15.SetAttrs("Brush#70008000"); // Green, somewhat transparent.

		Scripting.FormulaData fr1_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
		fr1_AR15.SetAttrs("Brush#70800000"); // dark red, somewhat transparent.

		// ----
		Scripting.FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
		track1_AR10.Name = "track1_AR10";
		track1_AR10.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
		track2_AR10.Name = "track2_AR10";
		track2_AR10.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData fr_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
		fr_AR10.SetAttrs("Brush#70008000"); // Green, somewhat transparent.

		Scripting.FormulaData fr1_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
		fr1_AR10.SetAttrs("Brush#70800000"); // dark red, somewhat transparent.

		// ----
		Scripting.FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
		track1_AR5.Name = "track1_AR5";
		track1_AR5.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
		track2_AR5.Name = "track2_AR5";
		track2_AR5.SetAttrs("width2,ColorBlack");

		Scripting.FormulaData fr_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
		fr_AR5.SetAttrs("Brush#70008000"); // Green, somewhat transparent.

		Scripting.FormulaData fr1_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
		fr1_AR5.SetAttrs("Brush#70800000"); // dark red, somewhat transparent.

		// Text visibility is switched off for all twenty track series. Total and TotalA are not
		// passed here, so they keep the host's default.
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


		// The output order is Total, then TotalA, then for each strip its two tracks followed by
		// its green and red fills, from the suffix-50 strip down to the suffix-5 strip. The band
		// series, the stochastics and the flags are not returned.
		return new FormulaPackage(
		[
			Total,
			TotalA,
			track1_AR50,
			track2_AR50,
			fr_AR50,
			fr1_AR50,
			track1_AR45,
			track2_AR45,
			fr_AR45,
			fr1_AR45,
			track1_AR40,
			track2_AR40,
			fr_AR40,
			fr1_AR40,
			track1_AR35,
			track2_AR35,
			fr_AR35,
			fr1_AR35,
			track1_AR30,
			track2_AR30,
			fr_AR30,
			fr1_AR30,
			track1_AR25,
			track2_AR25,
			fr_AR25,
			fr1_AR25,
			track1_AR20,
			track2_AR20,
			fr_AR20,
			fr1_AR20,
			track1_AR15,
			track2_AR15,
			fr_AR15,
			fr1_AR15,
			track1_AR10,
			track2_AR10,
			fr_AR10,
			fr1_AR10,
			track1_AR5,
			track2_AR5,
			fr_AR5,
			fr1_AR5

		],
			""
		);
	}

	/// <summary>
	/// This is the display name shown for the indicator. Description is left as an empty string.
	/// </summary>
	public override string LongName => "Bands";
	public override string Description => "";
}
