/*
 * Scores buying versus selling pressure with a money flow index (MFI) at ten lookback lengths, 13
 * through 130 bars in steps of 13, and plots the result. Run assigns the incoming provider to
 * DataProvider, then builds every series from HIGH, LOW, CLOSE and V. Each index becomes a 1/0
 * flag for "at or above 50". The flags are summed into a 0–100 score with a 3-bar average, and
 * each flag also drives one filled horizontal strip. The strips stack from the 130-bar flag at the
 * top to the 13-bar flag at the bottom.
 */
using System;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK;

/// <summary>
/// Indicator formula listed under the "HK" category; all of its work happens in Run, and it keeps
/// no state between calls.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_Money_Flow_Index_13_Thru_130 : FormulaBase
{
	public HK_Oracle_Bands_Money_Flow_Index_13_Thru_130()
	{
		
	}
	
	/// <summary>
	/// Builds the whole series graph in one pass and returns the score lines plus forty strip
	/// series. The provider must be stored in DataProvider before the first price series is read.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
	    DataProvider = DP;
        // Typical price is the plain mean of high, low and close for each bar.
        var TP = ((HIGH + LOW + CLOSE) / 3);
        TP.Name = "TP";

        // Previous bar's typical price, used to classify each bar's flow as positive or negative.
        var LTP = REF(TP, 1);
        LTP.Name = "LTP";

        // Raw money flow is typical price times volume.
        var MF = TP * V;
        MF.Name = "MF";

        var PMF = IF(TP > LTP, MF, 0);
        PMF.Name = "PMF";

        // The comparison is "<=", so a bar whose typical price is unchanged counts as negative
        // flow, never positive. Every bar's flow lands in exactly one of PMF or NMF.
        var NMF = IF(TP <= LTP, MF, 0);
        NMF.Name = "NMF";

        // The ratio of two averages over the same window equals the ratio of the sums, so this is
        // positive flow over negative flow across 13 bars. The numeric suffix does not match the
        // length: suffix 5 uses 13 bars, suffix 10 uses 26, and so on up to suffix 50 with 130.
        var MR5 = MA(PMF, 13) / MA(NMF, 13);
        MR5.Name = "MR5";

        // Maps the ratio onto 0–100. For example, a ratio of 3 gives 100 − 100/4 = 75, and a ratio
        // of 1 gives exactly 50.
        var MFI5 = 100 - 100 / (1 + MR5);
        MFI5.Name = "MFI5";

        var MR10 = MA(PMF, 26) / MA(NMF, 26);
        MR10.Name = "MR10";

        var MFI10 = 100 - 100 / (1 + MR10);
        MFI10.Name = "MFI10";

        var MR15 = MA(PMF, 39) / MA(NMF, 39);
        MR15.Name = "MR15";

        var MFI15 = 100 - 100 / (1 + MR15);
        MFI15.Name = "MFI15";

        var MR20 = MA(PMF, 52) / MA(NMF, 52);
        MR20.Name = "MR20";

        var MFI20 = 100 - 100 / (1 + MR20);
        MFI20.Name = "MFI20";

        var MR25 = MA(PMF, 65) / MA(NMF, 65);
        MR25.Name = "MR25";

        var MFI25 = 100 - 100 / (1 + MR25);
        MFI25.Name = "MFI25";

        var MR30 = MA(PMF, 78) / MA(NMF, 78);
        MR30.Name = "MR30";

        var MFI30 = 100 - 100 / (1 + MR30);
        MFI30.Name = "MFI30";

        var MR35 = MA(PMF, 91) / MA(NMF, 91);
        MR35.Name = "MR35";

        var MFI35 = 100 - 100 / (1 + MR35);
        MFI35.Name = "MFI35";

        var MR40 = MA(PMF, 104) / MA(NMF, 104);
        MR40.Name = "MR40";

        var MFI40 = 100 - 100 / (1 + MR40);
        MFI40.Name = "MFI40";

        var MR45 = MA(PMF, 117) / MA(NMF, 117);
        MR45.Name = "MR45";

        var MFI45 = 100 - 100 / (1 + MR45);
        MFI45.Name = "MFI45";

        var MR50 = MA(PMF, 130) / MA(NMF, 130);
        MR50.Name = "MR50";

        var MFI50 = 100 - 100 / (1 + MR50);
        MFI50.Name = "MFI50";

        // The test is ">=", so an MFI of exactly 50 (equal positive and negative flow) sets the
        // flag to 1.
        var A5 = IF(MFI5 >= 50, 1, 0);
        A5.Name = "A5";

        var A10 = IF(MFI10 >= 50, 1, 0);
        A10.Name = "A10";

        var A15 = IF(MFI15 >= 50, 1, 0);
        A15.Name = "A15";

        var A20 = IF(MFI20 >= 50, 1, 0);
        A20.Name = "A20";

        var A25 = IF(MFI25 >= 50, 1, 0);
        A25.Name = "A25";

        var A30 = IF(MFI30 >= 50, 1, 0);
        A30.Name = "A30";

        var A35 = IF(MFI35 >= 50, 1, 0);
        A35.Name = "A35";

        var A40 = IF(MFI40 >= 50, 1, 0);
        A40.Name = "A40";

        var A45 = IF(MFI45 >= 50, 1, 0);
        A45.Name = "A45";

        var A50 = IF(MFI50 >= 50, 1, 0);
        A50.Name = "A50";

        // Each of the ten flags adds 10 points, so Total runs from 0 to 100. Seven lengths at or
        // above 50 give 70.
        var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
        Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");

        // Three-bar simple average of the score, drawn as a second line over Total.
        var TotalA = MA(Total, 3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");

        FormulaData width = 11;
        width.Name = "width";

        FormulaData lowest = 0;
        lowest.Name = "lowest";

        FormulaData highest = 110;
        highest.Name = "highest";

        // (110 − 0) / 11 = 10, so the bands below fall in steps of 10 from band1 = 100 to band11 =
        // 0. Changing highest, lowest or width moves every strip.
        var BandWidth = ((highest - lowest) / width);
        BandWidth.Name = "BandWidth";

        // The band series are not returned themselves; they only supply the levels that the track
        // series switch between.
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

        // track1 takes the upper level when the flag is 1 and the lower one otherwise, and track2
        // does the reverse. The pair therefore always spans the same 90–100 strip, and only their
        // order flips with the flag.
        var track1_AR50 = IF(A50 == 1, band1, band2);
        track1_AR50.Name = "track1_AR50";
        track1_AR50.SetAttrs("width2,ColorBlack");

        var track2_AR50 = IF(A50 == 1, band2, band1);
        track2_AR50.Name = "track2_AR50";
        track2_AR50.SetAttrs("width2,ColorBlack");

        // Fills between the two tracks on bars where the 130-bar flag is 1. The DOWN fill below
        // uses the opposite condition with a different brush, so each bar of the strip gets
        // exactly one of the two fills.
        var fill_AR50_UP = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
        fill_AR50_UP.SetAttrs("Brush#70008000");

        var fill_AR50_DOWN = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
        fill_AR50_DOWN.SetAttrs("Brush#70800000");

        // Same pattern as the 130-bar strip, one band lower (80–90), driven by the 117-bar flag.
        var track1_AR45 = IF(A45 == 1, band2, band3);
        track1_AR45.Name = "track1_AR45";
        track1_AR45.SetAttrs("width2,ColorBlack");

        var track2_AR45 = IF(A45 == 1, band3, band2);
        track2_AR45.Name = "track2_AR45";
        track2_AR45.SetAttrs("width2,ColorBlack");

        var fill_AR45_UP = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
        fill_AR45_UP.SetAttrs("Brush#70008000");

        var fill_AR45_DOWN = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
        fill_AR45_DOWN.SetAttrs("Brush#70800000");

        // 91-bar flag, strip 70–80.
        var track1_AR40 = IF(A40 == 1, band3, band4);
        track1_AR40.Name = "track1_AR40";
        track1_AR40.SetAttrs("width2,ColorBlack");

        var track2_AR40 = IF(A40 == 1, band4, band3);
        track2_AR40.Name = "track2_AR40";
        track2_AR40.SetAttrs("width2,ColorBlack");

        var fill_AR40_UP = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
        fill_AR40_UP.SetAttrs("Brush#70008000");

        var fill_AR40_DOWN = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
        fill_AR40_DOWN.SetAttrs("Brush#70800000");

        // 78-bar flag, strip 60–70.
        var track1_AR35 = IF(A35 == 1, band4, band5);
        track1_AR35.Name = "track1_AR35";
        track1_AR35.SetAttrs("width2,ColorBlack");

        var track2_AR35 = IF(A35 == 1, band5, band4);
        track2_AR35.Name = "track2_AR35";
        track2_AR35.SetAttrs("width2,ColorBlack");

        var fill_AR35_UP = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
        fill_AR35_UP.SetAttrs("Brush#70008000");

        var fill_AR35_DOWN = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
        fill_AR35_DOWN.SetAttrs("Brush#70800000");

        // 65-bar flag, strip 50–60.
        var track1_AR30 = IF(A30 == 1, band5, band6);
        track1_AR30.Name = "track1_AR30";
        track1_AR30.SetAttrs("width2,ColorBlack");

        var track2_AR30 = IF(A30 == 1, band6, band5);
        track2_AR30.Name = "track2_AR30";
        track2_AR30.SetAttrs("width2,ColorBlack");

        var fill_AR30_UP = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
        fill_AR30_UP.SetAttrs("Brush#70008000");

        var fill_AR30_DOWN = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
        fill_AR30_DOWN.SetAttrs("Brush#70800000");

        // 52-bar flag, strip 40–50.
        var track1_AR25 = IF(A25 == 1, band6, band7);
        track1_AR25.Name = "track1_AR25";
        track1_AR25.SetAttrs("width2,ColorBlack");

        var track2_AR25 = IF(A25 == 1, band7, band6);
        track2_AR25.Name = "track2_AR25";
        track2_AR25.SetAttrs("width2,ColorBlack");

        var fill_AR25_UP = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
        fill_AR25_UP.SetAttrs("Brush#70008000");

        var fill_AR25_DOWN = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
        fill_AR25_DOWN.SetAttrs("Brush#70800000");

        // 39-bar flag, strip 30–40.
        var track1_AR20 = IF(A20 == 1, band7, band8);
        track1_AR20.Name = "track1_AR20";
        track1_AR20.SetAttrs("width2,ColorBlack");

        var track2_AR20 = IF(A20 == 1, band8, band7);
        track2_AR20.Name = "track2_AR20";
        track2_AR20.SetAttrs("width2,ColorBlack");

        var fill_AR20_UP = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
        fill_AR20_UP.SetAttrs("Brush#70008000");

        var fill_AR20_DOWN = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
        fill_AR20_DOWN.SetAttrs("Brush#70800000");

        // 26-bar flag, strip 20–30.
        var track1_AR15 = IF(A15 == 1, band8, band9);
        track1_AR15.Name = "track1_AR15";
        track1_AR15.SetAttrs("width2,ColorBlack");

        var track2_AR15 = IF(A15 == 1, band9, band8);
        track2_AR15.Name = "track2_AR15";
        track2_AR15.SetAttrs("width2,ColorBlack");

        var fill_AR15_UP = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
        fill_AR15_UP.SetAttrs("Brush#70008000");

        var fill_AR15_DOWN = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
        fill_AR15_DOWN.SetAttrs("Brush#70800000");

        // The 13-bar flag comes after this one; this pair uses the 26-bar flag (A10) and spans
        // 10–20.
        var track1_AR10 = IF(A10 == 1, band9, band10);
        track1_AR10.Name = "track1_AR10";
        track1_AR10.SetAttrs("width2,ColorBlack");

        var track2_AR10 = IF(A10 == 1, band10, band9);
        track2_AR10.Name = "track2_AR10";
        track2_AR10.SetAttrs("width2,ColorBlack");

        var fill_AR10_UP = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
        fill_AR10_UP.SetAttrs("Brush#70008000");

        var fill_AR10_DOWN = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
        fill_AR10_DOWN.SetAttrs("Brush#70800000");

        // Lowest strip, from 0 to 10, driven by the 13-bar flag.
        var track1_AR5 = IF(A5 == 1, band10, band11);
        track1_AR5.Name = "track1_AR5";
        track1_AR5.SetAttrs("width2,ColorBlack");

        var track2_AR5 = IF(A5 == 1, band11, band10);
        track2_AR5.Name = "track2_AR5";
        track2_AR5.SetAttrs("width2,ColorBlack");

        var fill_AR5_UP = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
        fill_AR5_UP.SetAttrs("Brush#70008000");

        var fill_AR5_DOWN = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
        fill_AR5_DOWN.SetAttrs("Brush#70800000");

        // Text visibility is switched off for all twenty track series. Total, TotalA and the fill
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

        // Output order is Total, TotalA, then one group of four per strip (track1, track2, UP
        // fill, DOWN fill), going from the 130-bar strip down to the 13-bar strip. The band, MFI
        // and flag series are computed but not returned, so they do not appear as separate
        // outputs.
        return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, fill_AR50_UP, fill_AR50_DOWN, track1_AR45, track2_AR45, fill_AR45_UP, fill_AR45_DOWN, track1_AR40, track2_AR40, fill_AR40_UP, fill_AR40_DOWN, track1_AR35, track2_AR35, fill_AR35_UP, fill_AR35_DOWN, track1_AR30, track2_AR30, fill_AR30_UP, fill_AR30_DOWN, track1_AR25, track2_AR25, fill_AR25_UP, fill_AR25_DOWN, track1_AR20, track2_AR20, fill_AR20_UP, fill_AR20_DOWN, track1_AR15, track2_AR15, fill_AR15_UP, fill_AR15_DOWN, track1_AR10, track2_AR10, fill_AR10_UP, fill_AR10_DOWN, track1_AR5, track2_AR5, fill_AR5_UP, fill_AR5_DOWN }, "");
	}
	
	
	
	/// <summary>
	/// Display name reported to the host in place of the class name.
	/// </summary>
	public override String LongName { get { return "Bands"; } }


	/// <summary>
	/// Returns an empty description.
	/// </summary>
	public override String Description { get { return ""; } }
	
}
