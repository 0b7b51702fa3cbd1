/*
 * Draws a stacked strip chart on a fixed 0–110 scale showing, bar by bar, whether a
 * volume-weighted momentum series is trending up over ten smoothing lengths. Run first builds
 * eleven constant band levels and computes the momentum series. It then turns the 10- to 100-bar
 * exponential averages of that series into ten 0/1 flags and sums them into a 0–100 score with a
 * 3-bar average. Each flag sets the order of two track series bounding its own 10-unit strip, and
 * two fills with opposite conditions paint that strip one way when the flag is 1 and another when
 * it is 0. Everything is computed in the one call, and the class keeps nothing between calls.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK;

/// <summary>
/// Listed under the "HK" user category; the class has no fields, and all the work is done in Run.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_Weltara_10_Thru_100 : FormulaBase
{
    public HK_Oracle_Bands_Weltara_10_Thru_100()
    {
    }

    /// <summary>
    /// Returns the series to plot in this order: Total and TotalA first, then each strip from the
    /// top (100–90) down to the bottom (10–0), each with its two tracks followed by its two fills.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // Assigned before any price or volume series is read below, since those series come from
        // the base formula's data provider.
        base.DataProvider = DP;

        FormulaData divideByA = 11;
        divideByA.Name = "width";

        // The lowest and highest levels are constants, not taken from price data, so every band
        // stays at the same height on every bar.
        FormulaData lowestPriceA = 0;
        lowestPriceA.Name = "lowest";

        FormulaData highestPriceA = 110;
        highestPriceA.Name = "highest";

        // (110 - 0) / 11 = 10, so each band sits 10 below the one above it. Changing width, lowest
        // or highest moves all eleven bands together.
        FormulaData bandWidthA = (highestPriceA - lowestPriceA) / divideByA;
        bandWidthA.Name = "BandWidth";

        // Bands step down from the top: band1 = 110 - 10 = 100, band2 = 90, and so on to band11 =
        // 0. The 100–110 range above band1 has no strip.
        FormulaData band1A = highestPriceA - bandWidthA;
        band1A.Name = "band1";
        band1A.SetAttrs("Width2,ColorBlack");

        FormulaData band2A = band1A - bandWidthA;
        band2A.Name = "band2";
        band2A.SetAttrs("Width2,ColorBlack");

        FormulaData band3A = band2A - bandWidthA;
        band3A.Name = "band3";
        band3A.SetAttrs("Width2,ColorBlack");

        FormulaData band4A = band3A - bandWidthA;
        band4A.Name = "band4";
        band4A.SetAttrs("Width2,ColorBlack");

        FormulaData band5A = band4A - bandWidthA;
        band5A.Name = "band5";
        band5A.SetAttrs("Width2,ColorBlack");

        FormulaData band6A = band5A - bandWidthA;
        band6A.Name = "band6";
        band6A.SetAttrs("Width2,ColorBlack");

        FormulaData band7A = band6A - bandWidthA;
        band7A.Name = "band7";
        band7A.SetAttrs("Width2,ColorBlack");

        FormulaData band8A = band7A - bandWidthA;
        band8A.Name = "band8";
        band8A.SetAttrs("Width2,ColorBlack");

        FormulaData band9A = band8A - bandWidthA;
        band9A.Name = "band9";
        band9A.SetAttrs("Width2,ColorBlack");

        FormulaData band10A = band9A - bandWidthA;
        band10A.Name = "band10";
        band10A.SetAttrs("Width2,ColorBlack");

        FormulaData band11A = band10A - bandWidthA;
        band11A.Name = "band11";
        band11A.SetAttrs("Width2,ColorBlack");

        // Per-bar volume-weighted momentum: the close-to-close change divided by the two-bar
        // high-low range, times the two-bar average volume. When the high and low of both bars are
        // equal the divisor is zero, so this series holds 0 on such bars.
        FormulaData vA = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2);
        vA.Name = "A";

        // Each flag is 1 when the exponential average of A over its length is zero or above, and 0
        // when it is negative. The lengths run 10, 20, up to 100 bars, so A5 uses 10 bars and A50
        // uses 100.
        FormulaData fiveA = IF(EMA(vA, 10) >= 0, 1, 0);
        fiveA.Name = "A5";

        FormulaData tenA = IF(EMA(vA, 20) >= 0, 1, 0);
        tenA.Name = "A10";

        FormulaData fifteenA = IF(EMA(vA, 30) >= 0, 1, 0);
        fifteenA.Name = "A15";

        FormulaData twentyA = IF(EMA(vA, 40) >= 0, 1, 0);
        twentyA.Name = "A20";

        FormulaData twentyFiveA = IF(EMA(vA, 50) >= 0, 1, 0);
        twentyFiveA.Name = "A25";

        FormulaData thirtyA = IF(EMA(vA, 60) >= 0, 1, 0);
        thirtyA.Name = "A30";

        FormulaData thirtyFiveA = IF(EMA(vA, 70) >= 0, 1, 0);
        thirtyFiveA.Name = "A35";

        FormulaData fortyA = IF(EMA(vA, 80) >= 0, 1, 0);
        fortyA.Name = "A40";

        FormulaData fortyFiveA = IF(EMA(vA, 90) >= 0, 1, 0);
        fortyFiveA.Name = "A45";

        FormulaData fiftyA = IF(EMA(vA, 100) >= 0, 1, 0);
        fiftyA.Name = "A50";

        // Each flag of 1 adds 10, so Total ranges from 0 to 100 in steps of 10. For example, seven
        // non-negative averages give 7 × 10 = 70, which matches the top edge of the seventh strip
        // from the bottom (60–70).
        FormulaData totalA = (fiveA + tenA + fifteenA + twentyA + twentyFiveA + thirtyA + thirtyFiveA + fortyA + fortyFiveA + fiftyA) * 10;
        totalA.Name = "Total";
        totalA.SetAttrs("Width2,ColorBlack");

        //Plot is red
        FormulaData totalAA = MA(totalA, 3);
        // TotalA is the 3-bar moving average of Total, so it smooths and lags the 10-point steps;
        // Totals of 60, 70 and 80 give 70.
        totalAA.Name = "TotalA";
        totalAA.SetAttrs("Width2,ColorRed");
        // Both tracks always span band1 and band2 (100 to 90), and the flag only decides which
        // comes first. With A50 = 1, track1 is the upper edge (100) and track2 the lower (90);
        // with 0 they swap. The area between them is the same either way.
        FormulaData track1_A_50 = IF(fiftyA == 1, band1A, band2A);
        track1_A_50.Name = "track1_AR50";
        track1_A_50.SetAttrs("width2,ColorBlack");
        FormulaData track2_A_50 = IF(fiftyA == 1, band2A, band1A);
        track2_A_50.Name = "track2_AR50";
        track2_A_50.SetAttrs("width2,ColorBlack");
        // The two fills over this strip use opposite conditions on A50, and the flag is only ever
        // set to 1 or 0, so one of them paints the strip on each bar: the first brush when the
        // flag is 1, the second when it is 0.
        FormulaData Fillrgn_A_50 = FILLRGN(fiftyA == 1, track1_A_50, track2_A_50);
        Fillrgn_A_50.SetAttrs("Brush#70008000");
        FormulaData Fillrgn_A_50_2 = FILLRGN(fiftyA == 0, track1_A_50, track2_A_50);
        Fillrgn_A_50_2.SetAttrs("Brush#70800000");

        //If it is a 1 use these tracks
        FormulaData track1_A_45 = IF(fortyFiveA == 1, band2A, band3A);
        track1_A_45.Name = "track1_AR45";
        track1_A_45.SetAttrs("width2,ColorBlack");

        FormulaData track2_A_45 = IF(fortyFiveA == 1, band3A, band2A);
        track2_A_45.Name = "track2_AR45";
        track2_A_45.SetAttrs("width2,ColorBlack");

        FormulaData Fillrgn_A_45 = FILLRGN(fortyFiveA == 1, track1_A_45, track2_A_45);
        Fillrgn_A_45.SetAttrs("Brush#70008000");

        //If it is a zero use use this track
        FormulaData Fillrgn_A_45_2 = FILLRGN(fortyFiveA == 0, track1_A_45, track2_A_45);
        Fillrgn_A_45_2.SetAttrs("Brush#70800000");

       //If it is a 1 use these tracks
        FormulaData track1_A_40 = IF(fortyA == 1, band3A, band4A);
        track1_A_40.Name = "track1_AR40";
        track1_A_40.SetAttrs("width2,ColorBlack");

        FormulaData track2_A_40 = IF(fortyA == 1, band4A, band3A);
        track2_A_40.Name = "track2_AR40";
        track2_A_40.SetAttrs("width2,ColorBlack");

        FormulaData Fillrgn_A_40 = FILLRGN(fortyA == 1, track1_A_40, track2_A_40);
        Fillrgn_A_40.SetAttrs("Brush#70008000");

        //If it is a zero use use this track
        FormulaData Fillrgn_A_40_2 = FILLRGN(fortyA == 0, track1_A_40, track2_A_40);
        Fillrgn_A_40_2.SetAttrs("Brush#70800000");

        //If it is a 1 use these tracks
        FormulaData track1_A_35 = IF(thirtyFiveA == 1, band4A, band5A);
        track1_A_35.Name = "track1_AR35";
        track1_A_35.SetAttrs("width2,ColorBlack");


        FormulaData track2_A_35 = IF(thirtyFiveA == 1, band5A, band4A);
        track2_A_35.Name = "track2_AR35";
        track2_A_35.SetAttrs("width2,ColorBlack");

        FormulaData Fillrgn_A_35 = FILLRGN(thirtyFiveA == 1, track1_A_35, track2_A_35);
        Fillrgn_A_35.SetAttrs("Brush#70008000");

        //If it is a zero use use this track
        FormulaData Fillrgn_A_35_2 = FILLRGN(thirtyFiveA == 0, track1_A_35, track2_A_35);
        Fillrgn_A_35_2.SetAttrs("Brush#70800000");

         //If it is a 1 use these tracks
        FormulaData track1_A_30 = IF(thirtyA == 1, band5A, band6A);
        track1_A_30.Name = "track1_AR30";
        track1_A_30.SetAttrs("width2,ColorBlack");

        FormulaData track2_A_30 = IF(thirtyA == 1, band6A, band5A);
        track2_A_30.Name = "track2_AR30";
        track2_A_30.SetAttrs("width2,ColorBlack");

        FormulaData Fillrgn_A_30 = FILLRGN(thirtyA == 1, track1_A_30, track2_A_30);
        Fillrgn_A_30.SetAttrs("Brush#70008000");

        //If it is a zero use use this track
        FormulaData Fillrgn_A_30_2 = FILLRGN(thirtyA == 0, track1_A_30, track2_A_30);
        Fillrgn_A_30_2.SetAttrs("Brush#70800000");

         //If it is a 1 use these tracks
        FormulaData track1_A_25 = IF(twentyFiveA == 1, band6A, band7A);
        track1_A_25.Name = "track1_AR25";
        track1_A_25.SetAttrs("width2,ColorBlack");

        FormulaData track2_A_25 = IF(twentyFiveA == 1, band7A, band6A);
        track2_A_25.Name = "track2_AR25";
        track2_A_25.SetAttrs("width2,ColorBlack");

        FormulaData Fillrgn_A_25 = FILLRGN(twentyFiveA == 1, track1_A_25, track2_A_25);
        Fillrgn_A_25.SetAttrs("Brush#70008000");

        //If it is a zero use use this track
        FormulaData Fillrgn_A_25_2 = FILLRGN(twentyFiveA == 0, track1_A_25, track2_A_25);
        Fillrgn_A_25_2.SetAttrs("Brush#70800000");

        //If it is a 1 use these tracks
        FormulaData track1_A_20 = IF(twentyA == 1, band7A, band8A);
        track1_A_20.Name = "track1_AR20";
        track1_A_20.SetAttrs("width2,ColorBlack");

        FormulaData track2_A_20 = IF(twentyA == 1, band8A, band7A);
        track2_A_20.Name = "track2_AR20";
        track2_A_20.SetAttrs("width2,ColorBlack");

        FormulaData Fillrgn_A_20 = FILLRGN(twentyA == 1, track1_A_20, track2_A_20);
        Fillrgn_A_20.SetAttrs("Brush#70008000");

        //If it is a zero use use this track
        FormulaData Fillrgn_A_20_2 = FILLRGN(twentyA == 0, track1_A_20, track2_A_20);
        Fillrgn_A_20_2.SetAttrs("Brush#70800000");

         //If it is a 1 use these tracks
        FormulaData track1_A_15 = IF(fifteenA == 1, band8A, band9A);
        track1_A_15.Name = "track1_AR15";
        track1_A_15.SetAttrs("width2,ColorBlack");

        FormulaData track2_A_15 = IF(fifteenA == 1, band9A, band8A);
        track2_A_15.Name = "track2_AR15";
        track2_A_15.SetAttrs("width2,ColorBlack");

        FormulaData Fillrgn_A_15 = FILLRGN(fifteenA == 1, track1_A_15, track2_A_15);
        Fillrgn_A_15.SetAttrs("Brush#70008000");

        //If it is a zero use use this track
        FormulaData Fillrgn_A_15_2 = FILLRGN(fifteenA == 0, track1_A_15, track2_A_15);
        Fillrgn_A_15_2.SetAttrs("Brush#70800000");

         //If it is a 1 use these tracks
        FormulaData track1_A_10 = IF(tenA == 1, band9A, band10A);
        track1_A_10.Name = "track1_AR10";
        track1_A_10.SetAttrs("width2,ColorBlack");

        FormulaData track2_A_10 = IF(tenA == 1, band10A, band9A);
        track2_A_10.Name = "track2_AR10";
        track2_A_10.SetAttrs("width2,ColorBlack");

        FormulaData Fillrgn_A_10 = FILLRGN(tenA == 1, track1_A_10, track2_A_10);
        Fillrgn_A_10.SetAttrs("Brush#70008000");

        //If it is a zero use use this track
        FormulaData Fillrgn_A_10_2 = FILLRGN(tenA == 0, track1_A_10, track2_A_10);
        Fillrgn_A_10_2.SetAttrs("Brush#70800000");

        //If it is a 1 use these tracks
        FormulaData track1_A_5 = IF(fiveA == 1, band10A, band11A);
        track1_A_5.Name = "track1_AR5";
        track1_A_5.SetAttrs("width2,ColorBlack");

        FormulaData track2_A_5 = IF(fiveA == 1, band11A, band10A);
        track2_A_5.Name = "track2_AR5";
        track2_A_5.SetAttrs("width2,ColorBlack");

        FormulaData Fillrgn_A_5 = FILLRGN(fiveA == 1, track1_A_5, track2_A_5);
        Fillrgn_A_5.SetAttrs("Brush#70008000");

        //If it is a zero use use this track
        FormulaData Fillrgn_A_5_2 = FILLRGN(fiveA == 0, track1_A_5, track2_A_5);
        Fillrgn_A_5_2.SetAttrs("Brush#70800000");

        //Turn off the price track for the internal regions
        SETTEXTVISIBLE(track1_A_5, false);
        // Only the twenty track series have their value labels hidden; Total and TotalA keep
        // theirs.
        SETTEXTVISIBLE(track2_A_5, false);
        SETTEXTVISIBLE(track1_A_10, false);
        SETTEXTVISIBLE(track2_A_10, false);
        SETTEXTVISIBLE(track1_A_15, false);
        SETTEXTVISIBLE(track2_A_15, false);
        SETTEXTVISIBLE(track1_A_20, false);
        SETTEXTVISIBLE(track2_A_20, false);
        SETTEXTVISIBLE(track1_A_25, false);
        SETTEXTVISIBLE(track2_A_25, false);
        SETTEXTVISIBLE(track1_A_30, false);
        SETTEXTVISIBLE(track2_A_30, false);
        SETTEXTVISIBLE(track1_A_35, false);
        SETTEXTVISIBLE(track2_A_35, false);
        SETTEXTVISIBLE(track1_A_40, false);
        SETTEXTVISIBLE(track2_A_40, false);
        SETTEXTVISIBLE(track1_A_45, false);
        SETTEXTVISIBLE(track2_A_45, false);
        SETTEXTVISIBLE(track1_A_50, false);
        SETTEXTVISIBLE(track2_A_50, false);

        return new FormulaPackage(new FormulaData[] {
	    totalA, totalAA, track1_A_50, track2_A_50, Fillrgn_A_50, Fillrgn_A_50_2, track1_A_45, track2_A_45, Fillrgn_A_45, Fillrgn_A_45_2,
	    track1_A_40, track2_A_40, Fillrgn_A_40, Fillrgn_A_40_2, track1_A_35, track2_A_35, Fillrgn_A_35, Fillrgn_A_35_2, track1_A_30, track2_A_30, Fillrgn_A_30, Fillrgn_A_30_2,
	    track1_A_25, track2_A_25, Fillrgn_A_25, Fillrgn_A_25_2, track1_A_20, track2_A_20, Fillrgn_A_20, Fillrgn_A_20_2, track1_A_15, track2_A_15, Fillrgn_A_15, Fillrgn_A_15_2,
	    track1_A_10, track2_A_10, Fillrgn_A_10, Fillrgn_A_10_2, track1_A_5, track2_A_5, Fillrgn_A_5, Fillrgn_A_5_2
	}, "");
    }

    /// <summary>
    /// The name shown for this formula; the description is left empty.
    /// </summary>
    public override string LongName => "Bands";

    public override string Description => "";
}
