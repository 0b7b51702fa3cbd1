/*
 * Builds a chart indicator that, for ten window lengths from 3 to 30 bars in steps of 3, compares
 * upward and downward bar-to-bar movement and turns each comparison into a 0 or 1 vote. The votes
 * are summed into a 0–100 score with a 3-bar moving average. Each vote also colors its own
 * horizontal strip on a fixed 0–100 scale, giving a stack of ten on/off bars. All work happens in
 * one pass through Run: it stores the data provider first, derives every series from price data,
 * and returns the plotted series in one package. The numeric suffixes in the series names run from
 * 5 to 50, while the actual windows run from 3 to 30.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Vortex_Osc_3_Thru_30 : FormulaBase
	{
	public HK_Oracle_Bands_Vortex_Osc_3_Thru_30()
	{
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
	    // The provider is stored before any series is built, so that HIGH, LOW, CLOSE and the
	    // functions below are computed against this call's data.
	    DataProvider = DP;

	    // Denominator for the 3-bar window: ATR(1) summed over the last 3 bars. Each following
	    // block repeats the same steps with the window grown by 3, up to 30 bars for the block
	    // suffixed 50.
	    FormulaData trSum5 = SUM(ATR(1), 3);
	    trSum5.Name = "trSum5";

	    // Upward movement ratio: the distance from each bar's high to the previous bar's low,
	    // summed over the window and divided by the denominator. Bars where the denominator is
	    // zero get 0 instead of the quotient.
	    FormulaData VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 3) / trSum5);
	    VtxP5.Name = "VtxP5";
	    VtxP5.SetAttrs("ColorGreen");

	    // Mirror of the upward ratio, using the distance from each bar's low to the previous bar's
	    // high.
	    FormulaData VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 3) / trSum5);
	    VtxM5.Name = "VtxM5";
	    VtxM5.SetAttrs("ColorRed");

	    // Positive when upward movement outweighs downward movement in this window. Only the sign
	    // is used later, when the vote is taken.
	    FormulaData OST5 = VtxP5 - VtxM5;
	    OST5.Name = "OST5";
	    OST5.SetAttrs("Colorstick");

	    FormulaData trSum10 = SUM(ATR(1), 6);
	    trSum10.Name = "trSum10";

	    FormulaData VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 6) / trSum10);
	    VtxP10.Name = "VtxP10";
	    VtxP10.SetAttrs("ColorGreen");

	    FormulaData VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 6) / trSum10);
	    VtxM10.Name = "VtxM10";
	    VtxM10.SetAttrs("ColorRed");

	    FormulaData OST10 = VtxP10 - VtxM10;
	    OST10.Name = "OST10";
	    OST10.SetAttrs("Colorstick");

	    FormulaData trSum15 = SUM(ATR(1), 9);
	    trSum15.Name = "trSum15";

	    FormulaData VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 9) / trSum15);
	    VtxP15.Name = "VtxP15";
	    VtxP15.SetAttrs("ColorGreen");

	    FormulaData VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 9) / trSum15);
	    VtxM15.Name = "VtxM15";
	    VtxM15.SetAttrs("ColorRed");

	    FormulaData OST15 = VtxP15 - VtxM15;
	    OST15.Name = "OST15";
	    OST15.SetAttrs("Colorstick");

	    FormulaData trSum20 = SUM(ATR(1), 12);
	    trSum20.Name = "trSum20";

	    FormulaData VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 12) / trSum20);
	    VtxP20.Name = "VtxP20";
	    VtxP20.SetAttrs("ColorGreen");

	    FormulaData VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 12) / trSum20);
	    VtxM20.Name = "VtxM20";
	    VtxM20.SetAttrs("ColorRed");

	    FormulaData OST20 = VtxP20 - VtxM20;
	    OST20.Name = "OST20";
	    OST20.SetAttrs("Colorstick");

	    FormulaData trSum25 = SUM(ATR(1), 15);
	    trSum25.Name = "trSum25";

	    FormulaData VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 15) / trSum25);
	    VtxP25.Name = "VtxP25";
	    VtxP25.SetAttrs("ColorGreen");

	    FormulaData VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 15) / trSum25);
	    VtxM25.Name = "VtxM25";
	    VtxM25.SetAttrs("ColorRed");

	    FormulaData OST25 = VtxP25 - VtxM25;
	    OST25.Name = "OST25";
	    OST25.SetAttrs("Colorstick");

	    FormulaData trSum30 = SUM(ATR(1), 18);
	    trSum30.Name = "trSum30";

	    FormulaData VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 18) / trSum30);
	    VtxP30.Name = "VtxP30";
	    VtxP30.SetAttrs("ColorGreen");

	    FormulaData VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 18) / trSum30);
	    VtxM30.Name = "VtxM30";
	    VtxM30.SetAttrs("ColorRed");

	    FormulaData OST30 = VtxP30 - VtxM30;
	    OST30.Name = "OST30";
	    OST30.SetAttrs("Colorstick");

	    FormulaData trSum35 = SUM(ATR(1), 21);
	    trSum35.Name = "trSum35";

	    FormulaData VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 21) / trSum35);
	    VtxP35.Name = "VtxP35";
	    VtxP35.SetAttrs("ColorGreen");

	    FormulaData VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 21) / trSum35);
	    VtxM35.Name = "VtxM35";
	    VtxM35.SetAttrs("ColorRed");

	    FormulaData OST35 = VtxP35 - VtxM35;
	    OST35.Name = "OST35";
	    OST35.SetAttrs("Colorstick");

	    FormulaData trSum40 = SUM(ATR(1), 24);
	    trSum40.Name = "trSum40";

	    FormulaData VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 24) / trSum40);
	    VtxP40.Name = "VtxP40";
	    VtxP40.SetAttrs("ColorGreen");

	    FormulaData VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 24) / trSum40);
	    VtxM40.Name = "VtxM40";
	    VtxM40.SetAttrs("ColorRed");

	    FormulaData OST40 = VtxP40 - VtxM40;
	    OST40.Name = "OST40";
	    OST40.SetAttrs("Colorstick");

	    FormulaData trSum45 = SUM(ATR(1), 27);
	    trSum45.Name = "trSum45";

	    FormulaData VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 27) / trSum45);
	    VtxP45.Name = "VtxP45";
	    VtxP45.SetAttrs("ColorGreen");

	    FormulaData VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 27) / trSum45);
	    VtxM45.Name = "VtxM45";
	    VtxM45.SetAttrs("ColorRed");

	    FormulaData OST45 = VtxP45 - VtxM45;
	    OST45.Name = "OST45";
	    OST45.SetAttrs("Colorstick");

	    // Longest window, 30 bars; its vote drives the top strip.
	    FormulaData trSum50 = SUM(ATR(1), 30);
	    trSum50.Name = "trSum50";

	    FormulaData VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 30) / trSum50);
	    VtxP50.Name = "VtxP50";
	    VtxP50.SetAttrs("ColorGreen");

	    FormulaData VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 30) / trSum50);
	    VtxM50.Name = "VtxM50";
	    VtxM50.SetAttrs("ColorRed");

	    FormulaData OST50 = VtxP50 - VtxM50;
	    OST50.Name = "OST50";
	    OST50.SetAttrs("Colorstick");

	    // Fixed scale for the strips: (110 - 0) / 11 gives BandWidth = 10, so band1 through band11
	    // step down 100, 90, ..., 10, 0. Consecutive bands bound ten strips of height 10, matching
	    // the 0–100 range of Total.
	    FormulaData width = 11;
	    width.Name = "width";

	    FormulaData lowest = 0;
	    lowest.Name = "lowest";

	    FormulaData highest = 110;
	    highest.Name = "highest";

	    FormulaData BandWidth = (highest - lowest) / width;
	    BandWidth.Name = "BandWidth";

	    // band1 sits one BandWidth below highest, so the 110 level itself is never drawn.
	    FormulaData band1 = highest - BandWidth;
	    band1.Name = "band1";
	    band1.SetAttrs("Width2,ColorBlack");

	    FormulaData band2 = band1 - BandWidth;
	    band2.Name = "band2";
	    band2.SetAttrs("Width2,ColorBlack");

	    FormulaData band3 = band2 - BandWidth;
	    band3.Name = "band3";
	    band3.SetAttrs("Width2,ColorBlack");

	    FormulaData band4 = band3 - BandWidth;
	    band4.Name = "band4";
	    band4.SetAttrs("Width2,ColorBlack");

	    FormulaData band5 = band4 - BandWidth;
	    band5.Name = "band5";
	    band5.SetAttrs("Width2,ColorBlack");

	    FormulaData band6 = band5 - BandWidth;
	    band6.Name = "band6";
	    band6.SetAttrs("Width2,ColorBlack");

	    FormulaData band7 = band6 - BandWidth;
	    band7.Name = "band7";
	    band7.SetAttrs("Width2,ColorBlack");

	    FormulaData band8 = band7 - BandWidth;
	    band8.Name = "band8";
	    band8.SetAttrs("Width2,ColorBlack");

	    FormulaData band9 = band8 - BandWidth;
	    band9.Name = "band9";
	    band9.SetAttrs("Width2,ColorBlack");

	    FormulaData band10 = band9 - BandWidth;
	    band10.Name = "band10";
	    band10.SetAttrs("Width2,ColorBlack");

	    FormulaData band11 = band10 - BandWidth;
	    band11.Name = "band11";
	    band11.SetAttrs("Width2,ColorBlack");

	    // Typical price of each bar: the mean of high, low and close.
	    FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
	    TYP.Name = "TYP";

	    // Vote for the 3-bar window: 1 when OST5 is zero or positive, else 0, so a tie counts as
	    // an up vote. The next nine lines do the same for the longer windows.
	    FormulaData A5 = IF(OST5 >= 0, 1, 0);
	    A5.Name = "A5";

	    FormulaData A10 = IF(OST10 >= 0, 1, 0);
	    A10.Name = "A10";

	    FormulaData A15 = IF(OST15 >= 0, 1, 0);
	    A15.Name = "A15";

	    FormulaData A20 = IF(OST20 >= 0, 1, 0);
	    A20.Name = "A20";

	    FormulaData A25 = IF(OST25 >= 0, 1, 0);
	    A25.Name = "A25";

	    FormulaData A30 = IF(OST30 >= 0, 1, 0);
	    A30.Name = "A30";

	    FormulaData A35 = IF(OST35 >= 0, 1, 0);
	    A35.Name = "A35";

	    FormulaData A40 = IF(OST40 >= 0, 1, 0);
	    A40.Name = "A40";

	    FormulaData A45 = IF(OST45 >= 0, 1, 0);
	    A45.Name = "A45";

	    FormulaData A50 = IF(OST50 >= 0, 1, 0);
	    A50.Name = "A50";

	    // Count of up votes scaled to 0–100. For example, seven windows voting 1 and three voting
	    // 0 give 7 * 10 = 70, which is band4's level.
	    FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
	    Total.Name = "Total";
	    Total.SetAttrs("Width2,ColorBlack");

	    // Moving average of Total over 3 bars, drawn as a second line next to the stepped score.
	    FormulaData TotalA = MA(Total, 3);
	    TotalA.Name = "TotalA";
	    TotalA.SetAttrs("Width2,ColorRed");

	    // The top strip, between band1 (100) and band2 (90), shows the 30-bar vote. When the vote
	    // is 1, track1 is the upper band and track2 the lower; when it is 0 the two swap. Both
	    // lines therefore always cover the same pair of levels, and only their order follows the
	    // vote.
	    FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
	    track1_AR50.Name = "track1_AR50";
	    track1_AR50.SetAttrs("width2,ColorBlack");

	    FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
	    track2_AR50.Name = "track2_AR50";
	    track2_AR50.SetAttrs("width2,ColorBlack");

	    // Fills the strip with the first brush on bars where the 30-bar vote is 1.
	    FormulaData AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
	    AR50.SetAttrs("Brush#70008000");

	    // Fills the same strip with the second brush on bars where the vote is 0. Despite its
	    // name, AR5 belongs to this top strip; since the vote is only ever 0 or 1, exactly one of
	    // the two conditions holds on each bar.
	    FormulaData AR5 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
	    AR5.SetAttrs("Brush#70800000");

	    // Each following block moves one strip down and one window shorter: band2–band3 for 27
	    // bars, band3–band4 for 24, and so on. The second fill's name mirrors the strip's suffix
	    // (AR45 with AR10, AR40 with AR15) and does not refer to a separate window.
	    FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
	    track1_AR45.Name = "track1_AR45";
	    track1_AR45.SetAttrs("width2,ColorBlack");

	    FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
	    track2_AR45.Name = "track2_AR45";
	    track2_AR45.SetAttrs("width2,ColorBlack");

	    FormulaData AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
	    AR45.SetAttrs("Brush#70008000");

	    FormulaData AR10 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
	    AR10.SetAttrs("Brush#70800000");

	    FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
	    track1_AR40.Name = "track1_AR40";
	    track1_AR40.SetAttrs("width2,ColorBlack");

	    FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
	    track2_AR40.Name = "track2_AR40";
	    track2_AR40.SetAttrs("width2,ColorBlack");

	    FormulaData AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
	    AR40.SetAttrs("Brush#70008000");

	    FormulaData AR15 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
	    AR15.SetAttrs("Brush#70800000");

	    FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
	    track1_AR35.Name = "track1_AR35";
	    track1_AR35.SetAttrs("width2,ColorBlack");

	    FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
	    track2_AR35.Name = "track2_AR35";
	    track2_AR35.SetAttrs("width2,ColorBlack");

	    FormulaData AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
	    AR35.SetAttrs("Brush#70008000");

	    FormulaData AR20 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
	    AR20.SetAttrs("Brush#70800000");

	    FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
	    track1_AR30.Name = "track1_AR30";
	    track1_AR30.SetAttrs("width2,ColorBlack");

	    FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
	    track2_AR30.Name = "track2_AR30";
	    track2_AR30.SetAttrs("width2,ColorBlack");

	    FormulaData AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
	    AR30.SetAttrs("Brush#70008000");

	    FormulaData AR25 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
	    AR25.SetAttrs("Brush#70800000");

	    FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
	    track1_AR25.Name = "track1_AR25";
	    track1_AR25.SetAttrs("width2,ColorBlack");

	    FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
	    track2_AR25.Name = "track2_AR25";
	    track2_AR25.SetAttrs("width2,ColorBlack");

	    // The underscore suffix keeps these names distinct from AR25 and AR30, which are already
	    // declared for the band5–band6 strip above.
	    FormulaData AR25_ = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
	    AR25_.SetAttrs("Brush#70008000");

	    FormulaData AR30_ = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
	    AR30_.SetAttrs("Brush#70800000");

	    FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
	    track1_AR20.Name = "track1_AR20";
	    track1_AR20.SetAttrs("width2,ColorBlack");

	    FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
	    track2_AR20.Name = "track2_AR20";
	    track2_AR20.SetAttrs("width2,ColorBlack");

	    FormulaData AR20_ = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
	    AR20_.SetAttrs("Brush#70008000");

	    FormulaData AR35_ = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
	    AR35_.SetAttrs("Brush#70800000");

	    FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
	    track1_AR15.Name = "track1_AR15";
	    track1_AR15.SetAttrs("width2,ColorBlack");

	    FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
	    track2_AR15.Name = "track2_AR15";
	    track2_AR15.SetAttrs("width2,ColorBlack");

	    FormulaData AR15_ = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
	    AR15_.SetAttrs("Brush#70008000");

	    FormulaData AR40_ = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
	    AR40_.SetAttrs("Brush#70800000");

	    FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
	    track1_AR10.Name = "track1_AR10";
	    track1_AR10.SetAttrs("width2,ColorBlack");

	    FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
	    track2_AR10.Name = "track2_AR10";
	    track2_AR10.SetAttrs("width2,ColorBlack");

	    FormulaData AR10_ = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
	    AR10_.SetAttrs("Brush#70008000");

	    FormulaData AR45_ = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
	    AR45_.SetAttrs("Brush#70800000");

	    // The bottom strip, from band10 (10) to band11 (0), shows the 3-bar vote.
	    FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
	    track1_AR5.Name = "track1_AR5";
	    track1_AR5.SetAttrs("width2,ColorBlack");

	    FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
	    track2_AR5.Name = "track2_AR5";
	    track2_AR5.SetAttrs("width2,ColorBlack");

	    FormulaData AR5_ = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
	    AR5_.SetAttrs("Brush#70008000");

	    FormulaData AR50_ = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
	    AR50_.SetAttrs("Brush#70800000");

	    // Turns off text display for each of the twenty track series. The fills, Total and TotalA
	    // are not touched here.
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

	    // Returns 42 series: Total and TotalA, then four per strip from top to bottom (two tracks
	    // and two fills). The intermediate series built above, including the vortex ratios with
	    // their color attributes, the bands and the votes, are not part of the package.
	    return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50, AR5, track1_AR45, track2_AR45, AR45, AR10, track1_AR40, track2_AR40, AR40, AR15, track1_AR35, track2_AR35, AR35, AR20, track1_AR30, track2_AR30, AR30, AR25, track1_AR25, track2_AR25, AR25_, AR30_, track1_AR20, track2_AR20, AR20_, AR35_, track1_AR15, track2_AR15, AR15_, AR40_, track1_AR10, track2_AR10, AR10_, AR45_, track1_AR5, track2_AR5, AR5_, AR50_ }, @"");
	}

	/// <summary>
	/// Fixed display name of the formula.
	/// </summary>
	public override string LongName
	{
	get { return @"Bands"; }
	}

	public override string Description
	{
	get { return @""; }
	}
	}
}
