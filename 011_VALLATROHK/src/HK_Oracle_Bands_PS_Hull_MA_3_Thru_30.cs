/*
 * Builds a chart study that checks whether the Hull moving average of the close is rising or
 * falling at ten periods, from 3 to 30 in steps of 3. The Run method turns each direction into a
 * 0/1 Long flag. It sums the flags into a 0–100 score and smooths that score. It also draws one
 * horizontal strip per period, filled with one brush while its flag is 1 and another while it is
 * 0. All series are built in a single pass and returned together as one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_PS_Hull_MA_3_Thru_30 : FormulaBase
{
 public HK_Oracle_Bands_PS_Hull_MA_3_Thru_30()
 {
 }
 
 /// <summary>
 /// Each FormulaData here is a whole series over the provider's bars, so every comparison and IF
 /// works bar by bar rather than on one value.
 /// </summary>
 public override FormulaPackage Run(IDataProvider DP)
 {
  // Must run before anything reads C or calls HULLMA, REF or BARSSINCE, since those series come
  // from the assigned provider.
  base.DataProvider = DP;
  // The series is 1 on bars where the 3-period Hull MA is above its own value one bar earlier. On
  // a flat bar both this and B5 are 0.
  FormulaData A5 = HULLMA(C, 3) > REF(HULLMA(C, 3), 1);
  A5.Name = "A5";
  FormulaData B5 = HULLMA(C, 3) < REF(HULLMA(C, 3), 1);
  B5.Name = "B5";
  // Long5 is 1 when the most recent rising bar is newer than the most recent falling bar. For
  // example, a rise 2 bars ago and a fall 5 bars ago give 2 < 5, so the flag is 1. If the two
  // counts are equal, both Long5 and Short5 are 0.
  FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
  Long5.Name = "Long5";
  Long5.SetAttrs("ColorGreen");
  FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
  Short5.Name = "Short5";
  Short5.SetAttrs("ColorRed");
  // Each block below repeats the same test at a longer period. The numeric suffix runs 10 to 50,
  // while the Hull MA period is 6 to 30.
  FormulaData A10 = HULLMA(C, 6) > REF(HULLMA(C, 6), 1);
  A10.Name = "A10";
  FormulaData B10 = HULLMA(C, 6) < REF(HULLMA(C, 6), 1);
  B10.Name = "B10";
  FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
  Long10.Name = "Long10";
  Long10.SetAttrs("ColorGreen");
  FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
  Short10.Name = "Short10";
  Short10.SetAttrs("ColorRed");
  FormulaData A15 = HULLMA(C, 9) > REF(HULLMA(C, 9), 1);
  A15.Name = "A15";
  FormulaData B15 = HULLMA(C, 9) < REF(HULLMA(C, 9), 1);
  B15.Name = "B15";
  FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
  Long15.Name = "Long15";
  Long15.SetAttrs("ColorGreen");
  FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
  Short15.Name = "Short15";
  Short15.SetAttrs("ColorRed");
  FormulaData A20 = HULLMA(C, 12) > REF(HULLMA(C, 12), 1);
  A20.Name = "A20";
  FormulaData B20 = HULLMA(C, 12) < REF(HULLMA(C, 12), 1);
  B20.Name = "B20";
  FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
  Long20.Name = "Long20";
  Long20.SetAttrs("ColorGreen");
  FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
  Short20.Name = "Short20";
  Short20.SetAttrs("ColorRed");
  FormulaData A25 = HULLMA(C, 15) > REF(HULLMA(C, 15), 1);
  A25.Name = "A25";
  FormulaData B25 = HULLMA(C, 15) < REF(HULLMA(C, 15), 1);
  B25.Name = "B25";
  FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
  Long25.Name = "Long25";
  Long25.SetAttrs("ColorGreen");
  FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
  Short25.Name = "Short25";
  Short25.SetAttrs("ColorRed");
  FormulaData A30 = HULLMA(C, 18) > REF(HULLMA(C, 18), 1);
  A30.Name = "A30";
  FormulaData B30 = HULLMA(C, 18) < REF(HULLMA(C, 18), 1);
  B30.Name = "B30";
  FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
  Long30.Name = "Long30";
  Long30.SetAttrs("ColorGreen");
  FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
  Short30.Name = "Short30";
  Short30.SetAttrs("ColorRed");
  FormulaData A35 = HULLMA(C, 21) > REF(HULLMA(C, 21), 1);
  A35.Name = "A35";
  FormulaData B35 = HULLMA(C, 21) < REF(HULLMA(C, 21), 1);
  B35.Name = "B35";
  FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
  Long35.Name = "Long35";
  Long35.SetAttrs("ColorGreen");
  FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
  Short35.Name = "Short35";
  Short35.SetAttrs("ColorRed");
  FormulaData A40 = HULLMA(C, 24) > REF(HULLMA(C, 24), 1);
  A40.Name = "A40";
  FormulaData B40 = HULLMA(C, 24) < REF(HULLMA(C, 24), 1);
  B40.Name = "B40";
  FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
  Long40.Name = "Long40";
  Long40.SetAttrs("ColorGreen");
  FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
  Short40.Name = "Short40";
  Short40.SetAttrs("ColorRed");
  FormulaData A45 = HULLMA(C, 27) > REF(HULLMA(C, 27), 1);
  A45.Name = "A45";
  FormulaData B45 = HULLMA(C, 27) < REF(HULLMA(C, 27), 1);
  B45.Name = "B45";
  FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
  Long45.Name = "Long45";
  Long45.SetAttrs("ColorGreen");
  FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
  Short45.Name = "Short45";
  Short45.SetAttrs("ColorRed");
  // This is the longest period, 30, so this block needs the most history before its Hull MA values
  // exist.
  FormulaData A50 = HULLMA(C, 30) > REF(HULLMA(C, 30), 1);
  A50.Name = "A50";
  FormulaData B50 = HULLMA(C, 30) < REF(HULLMA(C, 30), 1);
  B50.Name = "B50";
  FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
  Long50.Name = "Long50";
  Long50.SetAttrs("ColorGreen");
  FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
  Short50.Name = "Short50";
  Short50.SetAttrs("ColorRed");
  // Each Long flag is 0 or 1, so the sum runs from 0 to 10 and the score from 0 to 100. For
  // example, seven periods long gives 7 × 10 = 70.
  FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
  Total.Name = "Total";
  Total.SetAttrs("Width2,ColorBlack");
  // This is a 3-bar simple average of Total. Totals of 70, 80 and 90 average to 80.
  FormulaData TotalA = MA(Total, 3);
  TotalA.Name = "TotalA";
  TotalA.SetAttrs("Width2,ColorRed");
  // These three constants set the strip layout: 11 divisions spanning 0 to 110.
  FormulaData width = 11;
  width.Name = "width";
  FormulaData lowest = 0;
  lowest.Name = "lowest";
  FormulaData highest = 110;
  highest.Name = "highest";
  // (110 − 0) / 11 gives 10, the height of each strip.
  FormulaData BandWidth = (highest - lowest) / width;
  BandWidth.Name = "BandWidth";
  // The bands step down from the top: band1 = 100, band2 = 90, and so on to band11 = 0. They form
  // the edges of ten strips, each 10 units tall. The band series themselves are not returned, so
  // they serve only as edges for the tracks.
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
  // The period-3 strip lies between band1 (100) and band2 (90). Both tracks always hold that same
  // pair of values. Long5 decides only which track takes the upper edge: track1 takes it when the
  // flag is 1, and track2 takes it when the flag is 0.
  FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);
  track1_Long5.Name = "track1_Long5";
  track1_Long5.SetAttrs(" width2,ColorBlack");
  FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);
  track2_Long5.Name = "track2_Long5";
  track2_Long5.SetAttrs(" width2,ColorBlack");
  // Both fills use the same two tracks, so they cover the same strip. Their conditions are
  // opposites, so on any bar exactly one brush paints the strip.
  FormulaData FILLRGN_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
  FILLRGN_Long5.SetAttrs("Brush#70008000");
  // The condition is Long5 == 0 rather than Short5. Tie bars, where both flags are 0, therefore
  // take this brush too.
  FormulaData FILLRGN_Short5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
  FILLRGN_Short5.SetAttrs("Brush#70800000");
  // The strips move down one band per longer period. Period 6 sits between 90 and 80, and period
  // 30 ends up between 10 and 0.
  FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);
  track1_Long10.Name = "track1_Long10";
  track1_Long10.SetAttrs(" width2,ColorBlack");
  FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);
  track2_Long10.Name = "track2_Long10";
  track2_Long10.SetAttrs(" width2,ColorBlack");
  FormulaData FILLRGN_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
  FILLRGN_Long10.SetAttrs("Brush#70008000");
  FormulaData FILLRGN_Short10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
  FILLRGN_Short10.SetAttrs("Brush#70800000");
  FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);
  track1_Long15.Name = "track1_Long15";
  track1_Long15.SetAttrs(" width2,ColorBlack");
  FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);
  track2_Long15.Name = "track2_Long15";
  track2_Long15.SetAttrs(" width2,ColorBlack");
  FormulaData FILLRGN_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
  FILLRGN_Long15.SetAttrs("Brush#70008000");
  FormulaData FILLRGN_Short15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
  FILLRGN_Short15.SetAttrs("Brush#70800000");
  FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);
  track1_Long20.Name = "track1_Long20";
  track1_Long20.SetAttrs(" width2,ColorBlack");
  FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);
  track2_Long20.Name = "track2_Long20";
  track2_Long20.SetAttrs(" width2,ColorBlack");
  FormulaData FILLRGN_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
  FILLRGN_Long20.SetAttrs("Brush#70008000");
  FormulaData FILLRGN_Short20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
  FILLRGN_Short20.SetAttrs("Brush#70800000");
  FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);
  track1_Long25.Name = "track1_Long25";
  track1_Long25.SetAttrs(" width2,ColorBlack");
  FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);
  track2_Long25.Name = "track2_Long25";
  track2_Long25.SetAttrs(" width2,ColorBlack");
  FormulaData FILLRGN_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
  FILLRGN_Long25.SetAttrs("Brush#70008000");
  FormulaData FILLRGN_Short25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
  FILLRGN_Short25.SetAttrs("Brush#70800000");
  FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);
  track1_Long30.Name = "track1_Long30";
  track1_Long30.SetAttrs(" width2,ColorBlack");
  FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);
  track2_Long30.Name = "track2_Long30";
  track2_Long30.SetAttrs(" width2,ColorBlack");
  FormulaData FILLRGN_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
  FILLRGN_Long30.SetAttrs("Brush#70008000");
  FormulaData FILLRGN_Short30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
  FILLRGN_Short30.SetAttrs("Brush#70800000");
  FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);
  track1_Long35.Name = "track1_Long35";
  track1_Long35.SetAttrs(" width2,ColorBlack");
  FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);
  track2_Long35.Name = "track2_Long35";
  track2_Long35.SetAttrs(" width2,ColorBlack");
  FormulaData FILLRGN_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
  FILLRGN_Long35.SetAttrs("Brush#70008000");
  FormulaData FILLRGN_Short35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
  FILLRGN_Short35.SetAttrs("Brush#70800000");
  FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);
  track1_Long40.Name = "track1_Long40";
  track1_Long40.SetAttrs(" width2,ColorBlack");
  FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);
  track2_Long40.Name = "track2_Long40";
  track2_Long40.SetAttrs(" width2,ColorBlack");
  FormulaData FILLRGN_Long40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
  FILLRGN_Long40.SetAttrs("Brush#70008000");
  FormulaData FILLRGN_Short40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
  FILLRGN_Short40.SetAttrs("Brush#70800000");
  FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);
  track1_Long45.Name = "track1_Long45";
  track1_Long45.SetAttrs(" width2,ColorBlack");
  FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);
  track2_Long45.Name = "track2_Long45";
  track2_Long45.SetAttrs(" width2,ColorBlack");
  FormulaData FILLRGN_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
  FILLRGN_Long45.SetAttrs("Brush#70008000");
  FormulaData FILLRGN_Short45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
  FILLRGN_Short45.SetAttrs("Brush#70800000");
  // The lowest strip uses band11 = 0, which matches lowest. The stack of strips therefore spans
  // the same 0–100 range as Total.
  FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);
  track1_Long50.Name = "track1_Long50";
  track1_Long50.SetAttrs(" width2,ColorBlack");
  FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);
  track2_Long50.Name = "track2_Long50";
  track2_Long50.SetAttrs(" width2,ColorBlack");
  FormulaData FILLRGN_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
  FILLRGN_Long50.SetAttrs("Brush#70008000");
  FormulaData FILLRGN_Short50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
  FILLRGN_Short50.SetAttrs("Brush#70800000");
  // Hides the value text for every track line, so the twenty constant band values are not printed
  // over the strips.
  SETTEXTVISIBLE(track1_Long5, false);
  SETTEXTVISIBLE(track2_Long5, false);
  SETTEXTVISIBLE(track1_Long10, false);
  SETTEXTVISIBLE(track2_Long10, false);
  SETTEXTVISIBLE(track1_Long15, false);
  SETTEXTVISIBLE(track2_Long15, false);
  SETTEXTVISIBLE(track1_Long20, false);
  SETTEXTVISIBLE(track2_Long20, false);
  SETTEXTVISIBLE(track1_Long25, false);
  SETTEXTVISIBLE(track2_Long25, false);
  SETTEXTVISIBLE(track1_Long30, false);
  SETTEXTVISIBLE(track2_Long30, false);
  SETTEXTVISIBLE(track1_Long35, false);
  SETTEXTVISIBLE(track2_Long35, false);
  SETTEXTVISIBLE(track1_Long40, false);
  SETTEXTVISIBLE(track2_Long40, false);
  SETTEXTVISIBLE(track1_Long45, false);
  SETTEXTVISIBLE(track2_Long45, false);
  SETTEXTVISIBLE(track1_Long50, false);
  SETTEXTVISIBLE(track2_Long50, false);
  // The package holds Total and TotalA first, then four entries per period in order: track1,
  // track2, the Long fill and the other fill. The A, B, Long, Short and band series reach the
  // output only through these entries.
  return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_Long5, track2_Long5, FILLRGN_Long5, FILLRGN_Short5, track1_Long10, track2_Long10, FILLRGN_Long10, FILLRGN_Short10, track1_Long15, track2_Long15, FILLRGN_Long15, FILLRGN_Short15, track1_Long20, track2_Long20, FILLRGN_Long20, FILLRGN_Short20, track1_Long25, track2_Long25, FILLRGN_Long25, FILLRGN_Short25, track1_Long30, track2_Long30, FILLRGN_Long30, FILLRGN_Short30, track1_Long35, track2_Long35, FILLRGN_Long35, FILLRGN_Short35, track1_Long40, track2_Long40, FILLRGN_Long40, FILLRGN_Short40, track1_Long45, track2_Long45, FILLRGN_Long45, FILLRGN_Short45, track1_Long50, track2_Long50, FILLRGN_Long50, FILLRGN_Short50}, "");
 }
 
 /// <summary>
 /// This is the display name the host shows for the study.
 /// </summary>
 public override string LongName
 {
  get
  {
   return "Bands";
  }
 }

 /// <summary>
 /// The description is returned as an empty string.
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
