
/*
 * Builds a chart indicator from a volume-weighted price-change series: ten exponential averages of
 * it become ten stacked on/off strips plus a 0 to 100 score. Run works in one pass, in order. It
 * lays down a fixed scale of eleven level lines, computes the raw series A, and turns each EMA
 * period into a 0/1 flag. It then sums the flags into a score with a 3-bar average, and finally
 * builds two track lines and two fill regions per period. Only the score, its average, the tracks
 * and the fills go back to the host; band levels and flags stay internal.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
 /// <summary>
 /// Places the indicator under the "HK" user category.
 /// </summary>
 [JalveVel.Edge.UserCategory("HK")]
 public class HK_Oracle_Bands_Weltara_5_Thru_50 : FormulaBase
 {
  #region "Formula"
  public HK_Oracle_Bands_Weltara_5_Thru_50()
  {
  }

  public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
  {
   // The provider is stored first, ahead of every series expression below.
   DataProvider = DP;
   FormulaData width = 11; width.Name = "width";
   FormulaData lowest = 0; lowest.Name = "lowest";
   FormulaData highest = 110; highest.Name = "highest";
   // With width 11, lowest 0 and highest 110, BandWidth is 110 / 11 = 10, so band1 through band11
   // come out as 100, 90, …, 10, 0. Changing any of the three values moves every strip together.
   FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
   // Each band steps down one BandWidth from the previous one, so highest itself (110) is never
   // used as a band and stays as headroom above the top strip.
   FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
   FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
   FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
   FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
   FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
   FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
   FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
   FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
   FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
   FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
   FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
   // Takes the one-bar close change, divides it by the two-bar high-low range, and scales it by
   // the two bars' average volume. Example: range 12 - 10 = 2, close 11 to 11.5 gives 0.5 / 2 =
   // 0.25, volumes 1000 and 3000 average 2000, so A = 500. A zero range yields 0 instead of a
   // division by zero.
   FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2); A.Name = "A";
   // Each flag is 1 when the EMA of A over n bars is zero or positive, else 0. An EMA of exactly 0
   // counts as 1.
   FormulaData A5 = IF(EMA(A, 5) >= 0, 1, 0); A5.Name = "A5";
   FormulaData A10 = IF(EMA(A, 10) >= 0, 1, 0); A10.Name = "A10";
   FormulaData A15 = IF(EMA(A, 15) >= 0, 1, 0); A15.Name = "A15";
   FormulaData A20 = IF(EMA(A, 20) >= 0, 1, 0); A20.Name = "A20";
   FormulaData A25 = IF(EMA(A, 25) >= 0, 1, 0); A25.Name = "A25";
   FormulaData A30 = IF(EMA(A, 30) >= 0, 1, 0); A30.Name = "A30";
   FormulaData A35 = IF(EMA(A, 35) >= 0, 1, 0); A35.Name = "A35";
   FormulaData A40 = IF(EMA(A, 40) >= 0, 1, 0); A40.Name = "A40";
   FormulaData A45 = IF(EMA(A, 45) >= 0, 1, 0); A45.Name = "A45";
   FormulaData A50 = IF(EMA(A, 50) >= 0, 1, 0); A50.Name = "A50";
   // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10, matching the band scale so
   // both share one axis. Example: seven non-negative EMAs give 70.
   FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
   // Simple 3-bar average of the score, for example 70, 80, 90 gives 80.
   FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

   // Each period owns one strip one BandWidth tall, with the longest period at the top: A50 spans
   // band1 to band2 (100 to 90). When the flag is 1, track1 takes the upper band and track2 the
   // lower; when it is 0 they swap, so the pair always spans the same strip.
   FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
   // Both fills cover the same strip with opposite conditions, and since the flag is only 0 or 1,
   // exactly one brush shades the strip on each bar: the _POSITIVE brush where the flag is 1, the
   // _NEGATIVE brush where it is 0.
   FormulaData AR50_POSITIVE = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50_POSITIVE.SetAttrs("Brush#70008000");
   FormulaData AR50_NEGATIVE = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50_NEGATIVE.SetAttrs("Brush#70800000");
   // Same pattern one strip lower for A45, band2 to band3 (90 to 80).
   FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
   FormulaData AR45_POSITIVE = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45_POSITIVE.SetAttrs("Brush#70008000");
   FormulaData AR45_NEGATIVE = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45_NEGATIVE.SetAttrs("Brush#70800000");
   // A40 strip, band3 to band4 (80 to 70).
   FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
   FormulaData AR40_POSITIVE = FILLRGN(A40 == 1, track1_AR40, track2_AR40);  AR40_POSITIVE.SetAttrs("Brush#70008000");
   FormulaData AR40_NEGATIVE = FILLRGN(A40 == 0, track1_AR40, track2_AR40);  AR40_NEGATIVE.SetAttrs("Brush#70800000");

   // A35 strip, band4 to band5 (70 to 60).
   FormulaData track1_AR35 = IF(A35 == 1, band4, band5);  track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
   FormulaData AR35_POSITIVE = FILLRGN(A35 == 1, track1_AR35, track2_AR35);  AR35_POSITIVE.SetAttrs("Brush#70008000");
   FormulaData AR35_NEGATIVE = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35_NEGATIVE.SetAttrs("Brush#70800000");
   // A30 strip, band5 to band6 (60 to 50).
   FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
   FormulaData AR30_POSITIVE = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30_POSITIVE.SetAttrs("Brush#70008000");
   FormulaData AR30_NEGATIVE = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30_NEGATIVE.SetAttrs("Brush#70800000");
   // A25 strip, band6 to band7 (50 to 40).
   FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
   FormulaData AR25_POSITIVE = FILLRGN(A25 == 1, track1_AR25, track2_AR25);  AR25_POSITIVE.SetAttrs("Brush#70008000");
   FormulaData AR25_NEGATIVE = FILLRGN(A25 == 0, track1_AR25, track2_AR25);  AR25_NEGATIVE.SetAttrs("Brush#70800000");
   // A20 strip, band7 to band8 (40 to 30).
   FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
   FormulaData AR20_POSITIVE = FILLRGN(A20 == 1, track1_AR20, track2_AR20);  AR20_POSITIVE.SetAttrs("Brush#70008000");
   FormulaData AR20_NEGATIVE = FILLRGN(A20 == 0, track1_AR20, track2_AR20);  AR20_NEGATIVE.SetAttrs("Brush#70800000");
   // A15 strip, band8 to band9 (30 to 20).
   FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
   FormulaData AR15_POSITIVE = FILLRGN(A15 == 1, track1_AR15, track2_AR15);  AR15_POSITIVE.SetAttrs("Brush#70008000");
   FormulaData AR15_NEGATIVE = FILLRGN(A15 == 0, track1_AR15, track2_AR15);  AR15_NEGATIVE.SetAttrs("Brush#70800000");
   // A10 strip, band9 to band10 (20 to 10).
   FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
   FormulaData AR10_POSITIVE = FILLRGN(A10 == 1, track1_AR10, track2_AR10);  AR10_POSITIVE.SetAttrs("Brush#70008000");
   FormulaData AR10_NEGATIVE = FILLRGN(A10 == 0, track1_AR10, track2_AR10);  AR10_NEGATIVE.SetAttrs("Brush#70800000");
   // A5, the shortest period, takes the bottom strip, band10 to band11 (10 to 0).
   FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
   FormulaData AR5_POSITIVE = FILLRGN(A5 == 1, track1_AR5, track2_AR5);  AR5_POSITIVE.SetAttrs("Brush#70008000");
   FormulaData AR5_NEGATIVE = FILLRGN(A5 == 0, track1_AR5, track2_AR5);  AR5_NEGATIVE.SetAttrs("Brush#70800000");
   // Text is turned off for all twenty track series, which serve as fill boundaries; Total and
   // TotalA are not changed here.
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
   // Output order is Total and TotalA, then for each period from 50 down to 5 its two tracks
   // followed by its positive and negative fills. The band lines, A and the flags are not
   // returned, so they are not plotted.
   return new FormulaPackage(new FormulaData[] {Total, TotalA, track1_AR50, track2_AR50, AR50_POSITIVE, AR50_NEGATIVE, track1_AR45, track2_AR45, AR45_POSITIVE, AR45_NEGATIVE, track1_AR40, track2_AR40,
            AR40_POSITIVE, AR40_NEGATIVE, track1_AR35, track2_AR35, AR35_POSITIVE, AR35_NEGATIVE, track1_AR30, track2_AR30, AR30_POSITIVE, AR30_NEGATIVE, track1_AR25, track2_AR25,
            AR25_POSITIVE, AR25_NEGATIVE, track1_AR20, track2_AR20, AR20_POSITIVE, AR20_NEGATIVE, track1_AR15, track2_AR15, AR15_POSITIVE, AR15_NEGATIVE, track1_AR10, track2_AR10,
            AR10_POSITIVE, AR10_NEGATIVE, track1_AR5, track2_AR5, AR5_POSITIVE, AR5_NEGATIVE},"");
  }
  #endregion

  #region "Attributes"
  /// <summary>
  /// Name shown for the indicator in the host.
  /// </summary>
  public override string LongName
  {
   get { return @"Bands"; }
  }

  public override string Description
  {
   get { return @""; }
  }
  #endregion
 }
}
