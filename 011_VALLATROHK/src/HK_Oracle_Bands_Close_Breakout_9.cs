/*
 * Plots a stacked ladder of ten price-breakout flags plus a summary line, all on one fixed 0–110
 * scale. Each flag compares the close with the lowest low of a lookback window raised by twice the
 * 10-bar ATR, with windows of 9, 18, … 90 bars. The flags are summed and scaled into a 0–100 line
 * with a 3-bar moving average. Each flag also owns a 10-unit horizontal strip whose fill is chosen
 * by whether that flag is true. The strips run from the 90-bar flag at the top to the 9-bar flag
 * at the bottom. Everything is rebuilt on each call to Run; nothing is carried between calls
 * except the provider assigned at its start.
 */
namespace VALLATRO.HK;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

/// <summary>
/// Listed under the user category "HK"; the long name shown for this formula comes from LongName at
/// the bottom of the class.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_Close_Breakout_9 : FormulaBase
{
    /// <summary>
    /// Holds no setup, because every series is built inside Run from the provider passed to it.
    /// </summary>
    public HK_Oracle_Bands_Close_Breakout_9()
    {
    }

    /// <summary>
    /// Builds every series in one pass and returns only those meant to be drawn: the total, its
    /// average, and a pair of track lines plus two fills for each strip.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // Assigned before any series is built, because the price series and functions used below
        // are base-class members evaluated after this point.
        DataProvider = DP;
        // True on bars where the close clears the 9-bar lowest low by more than two ATRs, e.g.
        // lowest low 50, ATR 1.5, threshold 53: a close of 54 sets A5, a close of 53 does not.
        FormulaData A5 = ((C) > LLV(L, 9D) + (((FormulaData)2D)) * ATR(10D));
        A5.Name = "A5";
        // Mirror test against the 9-bar highest high lowered by two ATRs; B5 only feeds AB5 on the
        // next line.
        FormulaData B5 = ((C) < HHV(H, 9D) - (((FormulaData)2D)) * ATR(10D));
        B5.Name = "B5";
        // BARSSINCE counts back to the latest bar where the condition held, so a smaller count
        // means more recent. If A5 last held 2 bars ago and B5 4 bars ago, then 2 < 4 and AB5 is
        // 1.
        FormulaData AB5 = IF((BARSSINCE(A5) < BARSSINCE(B5)), (((FormulaData)1D)), (((FormulaData)0D)));
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");
            ;
        // Same A/B/AB triple as above, with only the lookback changed; each later group adds 9
        // bars, so the suffixes 5…50 map to windows 9…90 while the ATR length stays 10.
        FormulaData A10 = ((C) > LLV(L, 18D) + (((FormulaData)2D)) * ATR(10D));
        A10.Name = "A10";
        FormulaData B10 = ((C) < HHV(H, 18D) - (((FormulaData)2D)) * ATR(10D));
        B10.Name = "B10";
        FormulaData AB10 = IF((BARSSINCE(A10) < BARSSINCE(B10)), (((FormulaData)1D)), (((FormulaData)0D)));
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");
            ;
        FormulaData A15 = ((C) > LLV(L, 27D) + (((FormulaData)2D)) * ATR(10D));
        A15.Name = "A15";
        FormulaData B15 = ((C) < HHV(H, 27D) - (((FormulaData)2D)) * ATR(10D));
        B15.Name = "B15";
        FormulaData AB15 = IF((BARSSINCE(A15) < BARSSINCE(B15)), (((FormulaData)1D)), (((FormulaData)0D)));
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");
            ;
        FormulaData A20 = ((C) > LLV(L, 36D) + (((FormulaData)2D)) * ATR(10D));
        A20.Name = "A20";
        FormulaData B20 = ((C) < HHV(H, 36D) - (((FormulaData)2D)) * ATR(10D));
        B20.Name = "B20";
        FormulaData AB20 = IF((BARSSINCE(A20) < BARSSINCE(B20)), (((FormulaData)1D)), (((FormulaData)0D)));
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");
            ;
        FormulaData A25 = ((C) > LLV(L, 45D) + (((FormulaData)2D)) * ATR(10D));
        A25.Name = "A25";
        FormulaData B25 = ((C) < HHV(H, 45D) - (((FormulaData)2D)) * ATR(10D));
        B25.Name = "B25";
        FormulaData AB25 = IF((BARSSINCE(A25) < BARSSINCE(B25)), (((FormulaData)1D)), (((FormulaData)0D)));
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");
            ;
        FormulaData A30 = ((C) > LLV(L, 54D) + (((FormulaData)2D)) * ATR(10D));
        A30.Name = "A30";
        FormulaData B30 = ((C) < HHV(H, 54D) - (((FormulaData)2D)) * ATR(10D));
        B30.Name = "B30";
        FormulaData AB30 = IF((BARSSINCE(A30) < BARSSINCE(B30)), (((FormulaData)1D)), (((FormulaData)0D)));
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");
            ;
        FormulaData A35 = ((C) > LLV(L, 63D) + (((FormulaData)2D)) * ATR(10D));
        A35.Name = "A35";
        FormulaData B35 = ((C) < HHV(H, 63D) - (((FormulaData)2D)) * ATR(10D));
        B35.Name = "B35";
        FormulaData AB35 = IF((BARSSINCE(A35) < BARSSINCE(B35)), (((FormulaData)1D)), (((FormulaData)0D)));
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");
            ;
        FormulaData A40 = ((C) > LLV(L, 72D) + (((FormulaData)2D)) * ATR(10D));
        A40.Name = "A40";
        FormulaData B40 = ((C) < HHV(H, 72D) - (((FormulaData)2D)) * ATR(10D));
        B40.Name = "B40";
        FormulaData AB40 = IF((BARSSINCE(A40) < BARSSINCE(B40)), (((FormulaData)1D)), (((FormulaData)0D)));
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");
            ;
        FormulaData A45 = ((C) > LLV(L, 81D) + (((FormulaData)2D)) * ATR(10D));
        A45.Name = "A45";
        FormulaData B45 = ((C) < HHV(H, 81D) - (((FormulaData)2D)) * ATR(10D));
        B45.Name = "B45";
        FormulaData AB45 = IF((BARSSINCE(A45) < BARSSINCE(B45)), (((FormulaData)1D)), (((FormulaData)0D)));
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");
            ;
        // Longest window at 90 bars; this A50 flag drives the top strip of the ladder.
        FormulaData A50 = ((C) > LLV(L, 90D) + (((FormulaData)2D)) * ATR(10D));
        A50.Name = "A50";
        FormulaData B50 = ((C) < HHV(H, 90D) - (((FormulaData)2D)) * ATR(10D));
        B50.Name = "B50";
        FormulaData AB50 = IF((BARSSINCE(A50) < BARSSINCE(B50)), (((FormulaData)1D)), (((FormulaData)0D)));
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");
            ;
        // The band ladder is fixed and does not depend on price. With width 11, lowest 0 and
        // highest 110, BandWidth is (110 − 0) / 11 = 10.
        FormulaData width = ((FormulaData)11D);
        width.Name = "width";
        FormulaData lowest = ((FormulaData)0D);
        lowest.Name = "lowest";
        FormulaData highest = ((FormulaData)110D);
        highest.Name = "highest";
        // Changing width, lowest or highest moves every band and strip, but Total below still
        // spans 0–100, so the two would no longer line up.
        FormulaData BandWidth = ((highest - lowest) / width);
        BandWidth.Name = "BandWidth";
        // band1 sits one step below the top at 100. Each following band subtracts another
        // BandWidth, giving 90, 80 … down to band11.
        FormulaData band1 = (highest - BandWidth);
        band1.Name = "band1";
        band1.SetAttrs("Width2,ColorBlack");
        FormulaData band2 = (band1 - BandWidth);
        band2.Name = "band2";
        band2.SetAttrs("Width2,ColorBlack");
        FormulaData band3 = (band2 - BandWidth);
        band3.Name = "band3";
        band3.SetAttrs("Width2,ColorBlack");
        FormulaData band4 = (band3 - BandWidth);
        band4.Name = "band4";
        band4.SetAttrs("Width2,ColorBlack");
        FormulaData band5 = (band4 - BandWidth);
        band5.Name = "band5";
        band5.SetAttrs("Width2,ColorBlack");
        FormulaData band6 = (band5 - BandWidth);
        band6.Name = "band6";
        band6.SetAttrs("Width2,ColorBlack");
        FormulaData band7 = (band6 - BandWidth);
        band7.Name = "band7";
        band7.SetAttrs("Width2,ColorBlack");
        FormulaData band8 = (band7 - BandWidth);
        band8.Name = "band8";
        band8.SetAttrs("Width2,ColorBlack");
        FormulaData band9 = (band8 - BandWidth);
        band9.Name = "band9";
        band9.SetAttrs("Width2,ColorBlack");
        FormulaData band10 = (band9 - BandWidth);
        band10.Name = "band10";
        band10.SetAttrs("Width2,ColorBlack");
        // Eleventh step: 110 − 11 × 10 = 0, so band11 lands exactly on lowest and the ten strips
        // between band1 and band11 cover 0–100.
        FormulaData band11 = (band10 - BandWidth);
        band11.Name = "band11";
        band11.SetAttrs("Width2,ColorBlack");
        // Adds the ten A flags and multiplies by 10, giving 0–100 in steps of 10. For example,
        // seven true flags give 70, which sits on band4, the top edge of the A35 strip.
        FormulaData Total = ((((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50)) * ((FormulaData)10D)));
        Total.Name = "Total";
        Total.SetAttrs("width3,ColorBlack");
        // Smooths Total with a 3-bar simple average, so a lone flag change moves it by about 3.3
        // per bar rather than 10.
        FormulaData TotalA = MA((Total), 3D);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width3,ColorRed");
        // The two tracks of a strip always hold the same two levels, band1 (100) and band2 (90);
        // A50 only decides which track holds which. When A50 is 1, track1 is the upper edge;
        // otherwise it is the lower edge.
        FormulaData track1_AR50 = IF(A50 == (((FormulaData)1D)), band1, band2);
        track1_AR50.Name = "track1_AR50";
        track1_AR50.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR50 = IF(A50 == (((FormulaData)1D)), band2, band1);
        track2_AR50.Name = "track2_AR50";
        track2_AR50.SetAttrs("width2,ColorBlack");
        // Fills between the two tracks on bars where A50 is 1; extendLR is passed to the fill
        // along with its brush.
        FormulaData FILLRGN_1 = FILLRGN(A50 == (((FormulaData)1D)), track1_AR50, track2_AR50);
            FILLRGN_1.SetAttrs("extendLR,Brush#70008000");
            ;
        // Complementary fill for bars where A50 is 0, using a different brush. Together with the
        // fill above, each bar of the strip is filled exactly once.
        FormulaData FILLRGN_2 = FILLRGN(A50 == (((FormulaData)0D)), track1_AR50, track2_AR50);
            FILLRGN_2.SetAttrs("extendLR,Brush#70800000");
            ;
        // Next strip down, band2 to band3 (90 to 80), driven by the 81-bar flag. Each strip below
        // repeats this pattern, one band lower and one window shorter.
        FormulaData track1_AR45 = IF(A45 == (((FormulaData)1D)), band2, band3);
        track1_AR45.Name = "track1_AR45";
        track1_AR45.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR45 = IF(A45 == (((FormulaData)1D)), band3, band2);
        track2_AR45.Name = "track2_AR45";
        track2_AR45.SetAttrs("width2,ColorBlack");
        FormulaData FILLRGN_3 = FILLRGN(A45 == (((FormulaData)1D)), track1_AR45, track2_AR45);
            FILLRGN_3.SetAttrs("extendLR,Brush#70008000");
            ;
        FormulaData FILLRGN_4 = FILLRGN(A45 == (((FormulaData)0D)), track1_AR45, track2_AR45);
            FILLRGN_4.SetAttrs("extendLR,Brush#70800000");
            ;
        FormulaData track1_AR40 = IF(A40 == (((FormulaData)1D)), band3, band4);
        track1_AR40.Name = "track1_AR40";
        track1_AR40.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR40 = IF(A40 == (((FormulaData)1D)), band4, band3);
        track2_AR40.Name = "track2_AR40";
        track2_AR40.SetAttrs("width2,ColorBlack");
        FormulaData FILLRGN_5 = FILLRGN(A40 == (((FormulaData)1D)), track1_AR40, track2_AR40);
            FILLRGN_5.SetAttrs("extendLR,Brush#70008000");
            ;
        FormulaData FILLRGN_6 = FILLRGN(A40 == (((FormulaData)0D)), track1_AR40, track2_AR40);
            FILLRGN_6.SetAttrs("extendLR,Brush#70800000");
            ;
        FormulaData track1_AR35 = IF(A35 == (((FormulaData)1D)), band4, band5);
        track1_AR35.Name = "track1_AR35";
        track1_AR35.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR35 = IF(A35 == (((FormulaData)1D)), band5, band4);
        track2_AR35.Name = "track2_AR35";
        track2_AR35.SetAttrs("width2,ColorBlack");
        FormulaData FILLRGN_7 = FILLRGN(A35 == (((FormulaData)1D)), track1_AR35, track2_AR35);
            FILLRGN_7.SetAttrs("extendLR,Brush#70008000");
            ;
        FormulaData FILLRGN_8 = FILLRGN(A35 == (((FormulaData)0D)), track1_AR35, track2_AR35);
            FILLRGN_8.SetAttrs("extendLR,Brush#70800000");
            ;
        FormulaData track1_AR30 = IF(A30 == (((FormulaData)1D)), band5, band6);
        track1_AR30.Name = "track1_AR30";
        track1_AR30.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR30 = IF(A30 == (((FormulaData)1D)), band6, band5);
        track2_AR30.Name = "track2_AR30";
        track2_AR30.SetAttrs("width2,ColorBlack");
        FormulaData FILLRGN_9 = FILLRGN(A30 == (((FormulaData)1D)), track1_AR30, track2_AR30);
            FILLRGN_9.SetAttrs("extendLR,Brush#70008000");
            ;
        FormulaData FILLRGN_10 = FILLRGN(A30 == (((FormulaData)0D)), track1_AR30, track2_AR30);
            FILLRGN_10.SetAttrs("extendLR,Brush#70800000");
            ;
        FormulaData track1_AR25 = IF(A25 == (((FormulaData)1D)), band6, band7);
        track1_AR25.Name = "track1_AR25";
        track1_AR25.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR25 = IF(A25 == (((FormulaData)1D)), band7, band6);
        track2_AR25.Name = "track2_AR25";
        track2_AR25.SetAttrs("width2,ColorBlack");
        FormulaData FILLRGN_11 = FILLRGN(A25 == (((FormulaData)1D)), track1_AR25, track2_AR25);
            FILLRGN_11.SetAttrs("extendLR,Brush#70008000");
            ;
        FormulaData FILLRGN_12 = FILLRGN(A25 == (((FormulaData)0D)), track1_AR25, track2_AR25);
            FILLRGN_12.SetAttrs("extendLR,Brush#70800000");
            ;
        FormulaData track1_AR20 = IF(A20 == (((FormulaData)1D)), band7, band8);
        track1_AR20.Name = "track1_AR20";
        track1_AR20.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR20 = IF(A20 == (((FormulaData)1D)), band8, band7);
        track2_AR20.Name = "track2_AR20";
        track2_AR20.SetAttrs("width2,ColorBlack");
        FormulaData FILLRGN_13 = FILLRGN(A20 == (((FormulaData)1D)), track1_AR20, track2_AR20);
            FILLRGN_13.SetAttrs("extendLR,Brush#70008000");
            ;
        FormulaData FILLRGN_14 = FILLRGN(A20 == (((FormulaData)0D)), track1_AR20, track2_AR20);
            FILLRGN_14.SetAttrs("extendLR,Brush#70800000");
            ;
        FormulaData track1_AR15 = IF(A15 == (((FormulaData)1D)), band8, band9);
        track1_AR15.Name = "track1_AR15";
        track1_AR15.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR15 = IF(A15 == (((FormulaData)1D)), band9, band8);
        track2_AR15.Name = "track2_AR15";
        track2_AR15.SetAttrs("width2,ColorBlack");
        FormulaData FILLRGN_15 = FILLRGN(A15 == (((FormulaData)1D)), track1_AR15, track2_AR15);
            FILLRGN_15.SetAttrs("extendLR,Brush#70008000");
            ;
        FormulaData FILLRGN_16 = FILLRGN(A15 == (((FormulaData)0D)), track1_AR15, track2_AR15);
            FILLRGN_16.SetAttrs("extendLR,Brush#70800000");
            ;
        FormulaData track1_AR10 = IF(A10 == (((FormulaData)1D)), band9, band10);
        track1_AR10.Name = "track1_AR10";
        track1_AR10.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR10 = IF(A10 == (((FormulaData)1D)), band10, band9);
        track2_AR10.Name = "track2_AR10";
        track2_AR10.SetAttrs("width2,ColorBlack");
        FormulaData FILLRGN_17 = FILLRGN(A10 == (((FormulaData)1D)), track1_AR10, track2_AR10);
            FILLRGN_17.SetAttrs("extendLR,Brush#70008000");
            ;
        FormulaData FILLRGN_18 = FILLRGN(A10 == (((FormulaData)0D)), track1_AR10, track2_AR10);
            FILLRGN_18.SetAttrs("extendLR,Brush#70800000");
            ;
        // Bottom strip, band10 to band11 (10 to 0), driven by the shortest 9-bar flag.
        FormulaData track1_AR5 = IF(A5 == (((FormulaData)1D)), band10, band11);
        track1_AR5.Name = "track1_AR5";
        track1_AR5.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR5 = IF(A5 == (((FormulaData)1D)), band11, band10);
        track2_AR5.Name = "track2_AR5";
        track2_AR5.SetAttrs("width2,ColorBlack");
        FormulaData FILLRGN_19 = FILLRGN(A5 == (((FormulaData)1D)), track1_AR5, track2_AR5);
            FILLRGN_19.SetAttrs("extendLR,Brush#70008000");
            ;
        FormulaData FILLRGN_20 = FILLRGN(A5 == (((FormulaData)0D)), track1_AR5, track2_AR5);
            FILLRGN_20.SetAttrs("extendLR,Brush#70800000");
            ;
        // Switches off text display for all twenty track series, leaving the lines and fills
        // drawn.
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

        // Only the series in this array are output; the A, B and AB series and the bands reach the
        // chart only through the tracks built from them. The strips are listed from top to bottom,
        // each as track1, track2 and then its true and false fills, with the total and its average
        // first.
        return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, FILLRGN_1, FILLRGN_2, track1_AR45, track2_AR45, FILLRGN_3, FILLRGN_4, track1_AR40, track2_AR40, FILLRGN_5, FILLRGN_6, track1_AR35, track2_AR35, FILLRGN_7, FILLRGN_8, track1_AR30, track2_AR30, FILLRGN_9, FILLRGN_10, track1_AR25, track2_AR25, FILLRGN_11, FILLRGN_12, track1_AR20, track2_AR20, FILLRGN_13, FILLRGN_14, track1_AR15, track2_AR15, FILLRGN_15, FILLRGN_16, track1_AR10, track2_AR10, FILLRGN_17, FILLRGN_18, track1_AR5, track2_AR5, FILLRGN_19, FILLRGN_20 }, "");
    }

    public override string LongName
    {
        // Name reported for this formula.
        get { return "Bands"; }
    }

    public override string Description
    {
        // The description is left empty.
        get { return ""; }
    }
}
