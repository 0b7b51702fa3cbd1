/*
 * Counts, on each bar, how many of ten HK_PctB B readings stand at or above 0.5, and scales that
 * count to a Total from 0 to 100. It then draws a stack of ten strips, one per reading, between
 * levels that run from 100 down to 0. Run fetches the readings and turns each one into a 0/1 flag.
 * It sums the flags, smooths the sum with a three-bar average and derives eleven levels ten apart.
 * For each flag it builds two track lines, whose order swaps with the flag, and two fills. Every
 * series is built inside one Run call from the provider it is given, and the returned package
 * fixes their order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
/// <summary>
/// Indicator class listed under the HK category; all the work happens in Run, and the class
/// declares no fields of its own.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_Pct_B_3_Thru_30 : FormulaBase 
{

    public HK_Oracle_Bands_Pct_B_3_Thru_30()
    {
    }

    /// <summary>
    /// Builds the whole series graph for one provider and returns only Total, TotalA and the forty
    /// track and fill series; B1 to B10, the flags and the band levels are intermediate values that
    /// the package does not contain.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
     // Stored on the base class before any FML, IF or MA call, so every series below is built
     // after the provider is set.
     DataProvider = DP;
      // The ten readings use lengths 3 through 30 in steps of 3, all with the second argument 2.
      // They are fetched by formula name from the LANDERA category, so renaming HK_PctB or its B
      // output breaks every line here.
      var B1 = FML(DP, "HK.HK_PctB(3,2)[B]");
      // The fetched series are named B1 to B10 in order of length, so B1 is the shortest (3) and
      // B10 the longest (30).
      B1.Name = @"B1";
      var B2 = FML(DP, "HK.HK_PctB(6,2)[B]");
      B2.Name = @"B2";
      var B3 = FML(DP, "HK.HK_PctB(9,2)[B]");
      B3.Name = @"B3";
      var B4 = FML(DP, "HK.HK_PctB(12,2)[B]");
      B4.Name = @"B4";
      var B5 = FML(DP, "HK.HK_PctB(15,2)[B]");
      B5.Name = @"B5";
      var B6 = FML(DP, "HK.HK_PctB(18,2)[B]");
      B6.Name = @"B6";
      var B7 = FML(DP, "HK.HK_PctB(21,2)[B]");
      B7.Name = @"B7";
      var B8 = FML(DP, "HK.HK_PctB(24,2)[B]");
      B8.Name = @"B8";
      var B9 = FML(DP, "HK.HK_PctB(27,2)[B]");
      B9.Name = @"B9";
      var B10 = FML(DP, "HK.HK_PctB(30,2)[B]");
      B10.Name = @"B10";
      // Each flag is 1 on bars where its reading is at least 0.5 and 0 otherwise, so a reading of
      // exactly 0.5 counts as 1. Flag names step by 5 (A5 to A50) while they pair with B1 to B10,
      // so A5 comes from length 3 and A50 from length 30.
      var A5 = IF(B1 >= 0.5, 1.00000, 0.00000);
      A5.Name = @"A5";
      var A10 = IF(B2 >= 0.5, 1.00000, 0.00000);
      A10.Name = @"A10";
      var A15 = IF(B3 >= 0.5, 1.00000, 0.00000);
      A15.Name = @"A15";
      var A20 = IF(B4 >= 0.5, 1.00000, 0.00000);
      A20.Name = @"A20";
      var A25 = IF(B5 >= 0.5, 1.00000, 0.00000);
      A25.Name = @"A25";
      var A30 = IF(B6 >= 0.5, 1.00000, 0.00000);
      A30.Name = @"A30";
      var A35 = IF(B7 >= 0.5, 1.00000, 0.00000);
      A35.Name = @"A35";
      var A40 = IF(B8 >= 0.5, 1.00000, 0.00000);
      A40.Name = @"A40";
      var A45 = IF(B9 >= 0.5, 1.00000, 0.00000);
      A45.Name = @"A45";
      var A50 = IF(B10 >= 0.5, 1.00000, 0.00000);
      A50.Name = @"A50";
      // Each set flag is worth 10, so Total runs from 0 to 100 in steps of 10; for example, seven
      // readings at or above 0.5 give 7 × 10 = 70.
      var @Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.00000;
      @Total.Name = @"Total";
      @Total.SetAttrs(@"Width2,ColorBlack");
      // Three-bar moving average of Total; with Total at 40, 50 and 90 on three bars, TotalA is
      // (40 + 50 + 90) / 3 = 60 on the third.
      var TotalA = MA(@Total, 3);
      TotalA.Name = @"TotalA";
      TotalA.SetAttrs(@"Width2,ColorRed");
      // width, lowest and highest fix the strip grid: (110 - 0) / 11 gives a BandWidth of 10.
      FormulaData width = 11.00000;
      width.Name = @"width";
      FormulaData @lowest = 0.00000;
      @lowest.Name = @"lowest";
      FormulaData highest = 110.00000;
      highest.Name = @"highest";
      var BandWidth = (highest - @lowest) / width;
      BandWidth.Name = @"BandWidth";
      // Each band sits one BandWidth below the one before it: band1 = 100, band2 = 90, and so on
      // down to band10 = 10 and band11 = 0. Changing highest, lowest or width moves every strip
      // together.
      var band1 = highest - BandWidth;
      band1.Name = @"band1";
      band1.SetAttrs(@"Width2,ColorBlack");
      var band2 = band1 - BandWidth;
      band2.Name = @"band2";
      band2.SetAttrs(@"Width2,ColorBlack");
      var band3 = band2 - BandWidth;
      band3.Name = @"band3";
      band3.SetAttrs(@"Width2,ColorBlack");
      var band4 = band3 - BandWidth;
      band4.Name = @"band4";
      band4.SetAttrs(@"Width2,ColorBlack");
      var band5 = band4 - BandWidth;
      band5.Name = @"band5";
      band5.SetAttrs(@"Width2,ColorBlack");
      var band6 = band5 - BandWidth;
      band6.Name = @"band6";
      band6.SetAttrs(@"Width2,ColorBlack");
      var band7 = band6 - BandWidth;
      band7.Name = @"band7";
      band7.SetAttrs(@"Width2,ColorBlack");
      var band8 = band7 - BandWidth;
      band8.Name = @"band8";
      band8.SetAttrs(@"Width2,ColorBlack");
      var band9 = band8 - BandWidth;
      band9.Name = @"band9";
      band9.SetAttrs(@"Width2,ColorBlack");
      var band10 = band9 - BandWidth;
      band10.Name = @"band10";
      band10.SetAttrs(@"Width2,ColorBlack");
      var band11 = band10 - BandWidth;
      band11.Name = @"band11";
      band11.SetAttrs(@"Width2,ColorBlack");
      // The A50 strip, from length 30, lies between band1 and band2 (100 to 90), at the top of the
      // stack; each later block steps one band down. When the flag is 1, track1 is the upper band
      // and track2 the lower; when it is 0 the two swap, so the pair always spans the same strip
      // and only their order reflects the state.
      var track1_AR50 = IF(A50 == 1.00000, band1, band2);
      track1_AR50.Name = @"track1_AR50";
      track1_AR50.SetAttrs(@"width2,ColorBlack");
      var track2_AR50 = IF(A50 == 1.00000, band2, band1);
      track2_AR50.Name = @"track2_AR50";
      track2_AR50.SetAttrs(@"width2,ColorBlack");
      // Both fills of a strip take the same pair of tracks: the first is tied to the flag being 1
      // and the second to it being 0, each with its own brush. Because a flag is only ever 0 or 1,
      // exactly one of the two conditions holds on any bar.
      var PosTrack1_AR50 = FILLRGN(A50 == 1.00000, track1_AR50, track2_AR50);
      PosTrack1_AR50.SetAttrs(@"Brush#70008000");
      var NegTrack1_AR50 = FILLRGN(A50 == 0.00000, track1_AR50, track2_AR50);
      NegTrack1_AR50.SetAttrs(@"Brush#70800000");
      // Same pattern as the A50 block, one band lower: A45 (length 27) between band2 and band3, 90
      // to 80.
      var track1_AR45 = IF(A45 == 1.00000, band2, band3);
      track1_AR45.Name = @"track1_AR45";
      track1_AR45.SetAttrs(@"width2,ColorBlack");
      var track2_AR45 = IF(A45 == 1.00000, band3, band2);
      track2_AR45.Name = @"track2_AR45";
      track2_AR45.SetAttrs(@"width2,ColorBlack");
      var PosTrack1_AR45 = FILLRGN(A45 == 1.00000, track1_AR45, track2_AR45);
      PosTrack1_AR45.SetAttrs(@"Brush#70008000");
      var NegTrack1_AR45 = FILLRGN(A45 == 0.00000, track1_AR45, track2_AR45);
      NegTrack1_AR45.SetAttrs(@"Brush#70800000");
      // A40 (length 24) between band3 and band4, 80 to 70.
      var track1_AR40 = IF(A40 == 1.00000, band3, band4);
      track1_AR40.Name = @"track1_AR40";
      track1_AR40.SetAttrs(@"width2,ColorBlack");
      var track2_AR40 = IF(A40 == 1.00000, band4, band3);
      track2_AR40.Name = @"track2_AR40";
      track2_AR40.SetAttrs(@"width2,ColorBlack");
      var PosTrack1_AR40 = FILLRGN(A40 == 1.00000, track1_AR40, track2_AR40);
      PosTrack1_AR40.SetAttrs(@"Brush#70008000");
      var NegTrack1_AR40 = FILLRGN(A40 == 0.00000, track1_AR40, track2_AR40);
      NegTrack1_AR40.SetAttrs(@"Brush#70800000");
      var track1_AR35 = IF(A35 == 1.00000, band4, band5);
      track1_AR35.Name = @"track1_AR35";
      track1_AR35.SetAttrs(@"width2,ColorBlack");
      var track2_AR35 = IF(A35 == 1.00000, band5, band4);
      track2_AR35.Name = @"track2_AR35";
      track2_AR35.SetAttrs(@"width2,ColorBlack");
      var PosTrack1_AR35 = FILLRGN(A35 == 1.00000, track1_AR35, track2_AR35);
      PosTrack1_AR35.SetAttrs(@"Brush#70008000");
      var NegTrack1_AR35 = FILLRGN(A35 == 0.00000, track1_AR35, track2_AR35);
      NegTrack1_AR35.SetAttrs(@"Brush#70800000");
      // A30 (length 18) between band5 and band6, 60 to 50; the swap and fill pattern is unchanged.
      var track1_AR30 = IF(A30 == 1.00000, band5, band6);
      track1_AR30.Name = @"track1_AR30";
      track1_AR30.SetAttrs(@"width2,ColorBlack");
      var track2_AR30 = IF(A30 == 1.00000, band6, band5);
      track2_AR30.Name = @"track2_AR30";
      track2_AR30.SetAttrs(@"width2,ColorBlack");
      var PosTrack1_AR30 = FILLRGN(A30 == 1.00000, track1_AR30, track2_AR30);
      PosTrack1_AR30.SetAttrs(@"Brush#70008000");
      var NegTrack1_AR30 = FILLRGN(A30 == 0.00000, track1_AR30, track2_AR30);
      NegTrack1_AR30.SetAttrs(@"Brush#70800000");
      var track1_AR25 = IF(A25 == 1.00000, band6, band7);
      track1_AR25.Name = @"track1_AR25";
      track1_AR25.SetAttrs(@"width2,ColorBlack");
      var track2_AR25 = IF(A25 == 1.00000, band7, band6);
      track2_AR25.Name = @"track2_AR25";
      track2_AR25.SetAttrs(@"width2,ColorBlack");
      var PosTrack1_AR25 = FILLRGN(A25 == 1.00000, track1_AR25, track2_AR25);
      PosTrack1_AR25.SetAttrs(@"Brush#70008000");
      var NegTrack1_AR25 = FILLRGN(A25 == 0.00000, track1_AR25, track2_AR25);
      NegTrack1_AR25.SetAttrs(@"Brush#70800000");
      var track1_AR20 = IF(A20 == 1.00000, band7, band8);
      track1_AR20.Name = @"track1_AR20";
      track1_AR20.SetAttrs(@"width2,ColorBlack");
      var track2_AR20 = IF(A20 == 1.00000, band8, band7);
      track2_AR20.Name = @"track2_AR20";
      track2_AR20.SetAttrs(@"width2,ColorBlack");
      var PosTrack1_AR20 = FILLRGN(A20 == 1.00000, track1_AR20, track2_AR20);
      PosTrack1_AR20.SetAttrs(@"Brush#70008000");
      var NegTrack1_AR20 = FILLRGN(A20 == 0.00000, track1_AR20, track2_AR20);
      NegTrack1_AR20.SetAttrs(@"Brush#70800000");
      var track1_AR15 = IF(A15 == 1.00000, band8, band9);
      track1_AR15.Name = @"track1_AR15";
      track1_AR15.SetAttrs(@"width2,ColorBlack");
      var track2_AR15 = IF(A15 == 1.00000, band9, band8);
      track2_AR15.Name = @"track2_AR15";
      track2_AR15.SetAttrs(@"width2,ColorBlack");
      var PosTrack1_AR15 = FILLRGN(A15 == 1.00000, track1_AR15, track2_AR15);
      PosTrack1_AR15.SetAttrs(@"Brush#70008000");
      var NegTrack1_AR15 = FILLRGN(A15 == 0.00000, track1_AR15, track2_AR15);
      NegTrack1_AR15.SetAttrs(@"Brush#70800000");
      var track1_AR10 = IF(A10 == 1.00000, band9, band10);
      track1_AR10.Name = @"track1_AR10";
      track1_AR10.SetAttrs(@"width2,ColorBlack");
      var track2_AR10 = IF(A10 == 1.00000, band10, band9);
      track2_AR10.Name = @"track2_AR10";
      track2_AR10.SetAttrs(@"width2,ColorBlack");
      var PosTrack1_AR10 = FILLRGN(A10 == 1.00000, track1_AR10, track2_AR10);
      PosTrack1_AR10.SetAttrs(@"Brush#70008000");
      var NegTrack1_AR10 = FILLRGN(A10 == 0.00000, track1_AR10, track2_AR10);
      NegTrack1_AR10.SetAttrs(@"Brush#70800000");
      // The bottom strip: A5 (length 3) between band10 and band11, 10 to 0.
      var track1_AR5 = IF(A5 == 1.00000, band10, band11);
      track1_AR5.Name = @"track1_AR5";
      track1_AR5.SetAttrs(@"width2,ColorBlack");
      var track2_AR5 = IF(A5 == 1.00000, band11, band10);
      track2_AR5.Name = @"track2_AR5";
      track2_AR5.SetAttrs(@"width2,ColorBlack");
      var PosTrack1_AR5 = FILLRGN(A5 == 1.00000, track1_AR5, track2_AR5);
      PosTrack1_AR5.SetAttrs(@"Brush#70008000");
      var NegTrack1_AR5 = FILLRGN(A5 == 0.00000, track1_AR5, track2_AR5);
      NegTrack1_AR5.SetAttrs(@"Brush#70800000");
                                     // Text is turned off for all twenty track lines; Total and
                                     // TotalA are left unchanged.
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
        // Package order is Total and TotalA first, then four series per strip (track1, track2, the
        // flag-1 fill and the flag-0 fill) from A50 at the top down to A5; the second argument is
        // passed as an empty string.
        return new FormulaPackage(new[] {@Total, TotalA, track1_AR50, track2_AR50, PosTrack1_AR50,
        NegTrack1_AR50, track1_AR45, track2_AR45, PosTrack1_AR45, NegTrack1_AR45, track1_AR40,
        track2_AR40, PosTrack1_AR40, NegTrack1_AR40, track1_AR35, track2_AR35,
        PosTrack1_AR35, NegTrack1_AR35, track1_AR30, track2_AR30, PosTrack1_AR30,
        NegTrack1_AR30, track1_AR25, track2_AR25, PosTrack1_AR25, NegTrack1_AR25,
        track1_AR20, track2_AR20, PosTrack1_AR20, NegTrack1_AR20, track1_AR15,
        track2_AR15, PosTrack1_AR15, NegTrack1_AR15, track1_AR10, track2_AR10,
        PosTrack1_AR10, NegTrack1_AR10, track1_AR5, track2_AR5, PosTrack1_AR5,
        NegTrack1_AR5}, "");
    }

    /// <summary>
    /// Name shown for the indicator; Description below returns an empty string.
    /// </summary>
    public override string LongName { get { return "Bands"; } }
    public override string Description { get { return ""; } }
}
}
