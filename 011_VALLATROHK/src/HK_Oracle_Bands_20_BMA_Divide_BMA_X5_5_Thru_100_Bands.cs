/*
 * Draws a strip chart of trend flags built from smoothed bar midpoints. Run filters the midpoint
 * (OPEN + CLOSE) / 2 with 36 two-pole Butterworth filters. It compares 20 filter periods p against
 * the filter of period 5p and turns each comparison into a 0/1 flag. Each flag gets its own
 * fixed-height row, filled with one of two brushes depending on the flag, and a bottom row shows
 * whether the count of set flags rose or fell since the previous bar. Apart from assigning
 * DataProvider, Run keeps no state between calls, and only track and fill series go into the
 * returned package.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
/// <summary>
/// The UserCategory attribute places the indicator under "LANDERA" in the tool's formula list.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]

public class HK_Oracle_Bands_20_BMA_Divide_BMA_X5_5_Thru_100_Bands : FormulaBase
{
  /// <summary>
  /// Parameterless constructor with no setup; every series is computed inside Run on each call.
  /// </summary>
  public HK_Oracle_Bands_20_BMA_Divide_BMA_X5_5_Thru_100_Bands(){}
  /// <summary>
  /// Stores the given provider in DataProvider before any price series is built, then derives every
  /// series in one pass and returns the row edges and fills as a single FormulaPackage. All values
  /// here are series, so each IF, comparison and arithmetic step is applied bar by bar rather than
  /// once.
  /// </summary>
  public override FormulaPackage Run(IDataProvider DP)
  { DataProvider = DP; 
    // Fast filter set: B1 to B20 use periods 5 to 100 in steps of 5, so Bn has period 5n. Every
    // filter smooths the same input, the midpoint of each bar's open and close, so filters differ
    // only in period.
    FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,5);
    B1.Name = "B1";
    FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,10);
    B2.Name = "B2";
    FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,15);
    B3.Name = "B3";
    FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,20);
    B4.Name = "B4";
    FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,25);
    B5.Name = "B5";
    FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,30);
    B6.Name = "B6";
    FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,35);
    B7.Name = "B7";
    FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,40);
    B8.Name = "B8";
    FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,45);
    B9.Name = "B9";
    FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,50);
    B10.Name = "B10";
    FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,55);
    B11.Name = "B11";
    FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,60);
    B12.Name = "B12";
    FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,65);
    B13.Name = "B13";
    FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,70);
    B14.Name = "B14";
    FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,75);
    B15.Name = "B15";
    FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,80);
    B16.Name = "B16";
    FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,85);
    B17.Name = "B17";
    FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,90);
    B18.Name = "B18";
    FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,95);
    B19.Name = "B19";
    FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,100);
    B20.Name = "B20";
    // Slow filter set: from here the step grows to 25, so B21 has period 125 and B36 has period
    // 500, and B(20+k) has period 100 + 25k. These filters are used only as the long side of the
    // comparisons below.
    FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,125);
    B21.Name = "B21";
    FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,150);
    B22.Name = "B22";
    FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,175);
    B23.Name = "B23";
    FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,200);
    B24.Name = "B24";
    FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,225);
    B25.Name = "B25";
    FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,250);
    B26.Name = "B26";
    FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,275);
    B27.Name = "B27";
    FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,300);
    B28.Name = "B28";
    FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,325);
    B29.Name = "B29";
    FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,350);
    B30.Name = "B30";
    FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,375);
    B31.Name = "B31";
    FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,400);
    B32.Name = "B32";
    FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,425);
    B33.Name = "B33";
    FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,450);
    B34.Name = "B34";
    FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,475);
    B35.Name = "B35";
    FormulaData B36 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,500);
    B36.Name = "B36";
    // Each flag is 1 when the shorter filter divided by the longer one is above 1, else 0. Every
    // pair holds a period and five times that period: A1 compares period 5 (B1) with 25 (B5), A2
    // compares 10 (B2) with 50 (B10), and A4 compares 20 (B4) with 100 (B20).
    FormulaData A1 = IF((B1 / B5 > 1),1,0);
    A1.Name = "A1";
    FormulaData A2 = IF((B2 / B10 > 1),1,0);
    A2.Name = "A2";
    FormulaData A3 = IF((B3 / B15 > 1),1,0);
    A3.Name = "A3";
    FormulaData A4 = IF((B4 / B20 > 1),1,0);
    A4.Name = "A4";
    // From A5 on the long side moves to the slow set: A5 compares period 25 (B5) with 125 (B21).
    // The pattern holds through A20, which compares 100 (B20) with 500 (B36). Because the period
    // of B(20+k) is 100 + 25k, An for n from 5 to 20 pairs period 5n with period 25n.
    FormulaData A5 = IF((B5 / B21 > 1),1,0);
    A5.Name = "A5";
    FormulaData A6 = IF((B6 / B22 > 1),1,0);
    A6.Name = "A6";
    FormulaData A7 = IF((B7 / B23 > 1),1,0);
    A7.Name = "A7";
    FormulaData A8 = IF((B8 / B24 > 1),1,0);
    A8.Name = "A8";
    FormulaData A9 = IF((B9 / B25 > 1),1,0);
    A9.Name = "A9";
    FormulaData A10 = IF((B10 / B26 > 1),1,0);
    A10.Name = "A10";
    FormulaData A11 = IF((B11 / B27 > 1),1,0);
    A11.Name = "A11";
    FormulaData A12 = IF((B12 / B28 > 1),1,0);
    A12.Name = "A12";
    FormulaData A13 = IF((B13 / B29 > 1),1,0);
    A13.Name = "A13";
    FormulaData A14 = IF((B14 / B30 > 1),1,0);
    A14.Name = "A14";
    FormulaData A15 = IF((B15 / B31 > 1),1,0);
    A15.Name = "A15";
    FormulaData A16 = IF((B16 / B32 > 1),1,0);
    A16.Name = "A16";
    FormulaData A17 = IF((B17 / B33 > 1),1,0);
    A17.Name = "A17";
    FormulaData A18 = IF((B18 / B34 > 1),1,0);
    A18.Name = "A18";
    FormulaData A19 = IF((B19 / B35 > 1),1,0);
    A19.Name = "A19";
    FormulaData A20 = IF((B20 / B36 > 1),1,0);
    A20.Name = "A20";
    // Total counts the set flags, so it lies between 0 and 20 on every bar; the next statement
    // adds A17 to A20 to complete the count over all 20 flags.
    FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 ;
    Total = Total + A17 + A18 + A19 + A20;
    Total.Name = "Total";
    Total.SetAttrs("Width3,ColorBlack");
    FormulaData TotalA = MA(Total,5);
    TotalA.Name = "TotalA";
    TotalA.SetAttrs("Width3,ColorRed");
    // These three constants are the only layout inputs; every band level below is derived from
    // them, so changing one moves every row edge.
    FormulaData width = 21;
    width.Name = "width";
    FormulaData lowest = 0;
    lowest.Name = "lowest";
    FormulaData highest = 42;
    highest.Name = "highest";
    // BandWidth = (42 - 0) / 21 = 2, the height of one row.
    FormulaData BandWidth = (highest - lowest) / width;
    BandWidth.Name = "BandWidth";
    // Each band steps down one BandWidth from the one above, so bandN = 42 - 2N: band1 = 40,
    // band20 = 2, band21 = 0 and band22 = -2. Consecutive bands bound one row, so 22 levels give
    // 21 rows, one for each of the 20 flags plus one for the direction of Total.
    FormulaData band1 = highest - BandWidth;
    band1.Name = "band1";
    FormulaData band2 = band1 - BandWidth;
    band2.Name = "band2";
    FormulaData band3 = band2 - BandWidth;
    band3.Name = "band3";
    FormulaData band4 = band3 - BandWidth;
    band4.Name = "band4";
    FormulaData band5 = band4 - BandWidth;
    band5.Name = "band5";
    FormulaData band6 = band5 - BandWidth;
    band6.Name = "band6";
    FormulaData band7 = band6 - BandWidth;
    band7.Name = "band7";
    FormulaData band8 = band7 - BandWidth;
    band8.Name = "band8";
    FormulaData band9 = band8 - BandWidth;
    band9.Name = "band9";
    FormulaData band10 = band9 - BandWidth;
    band10.Name = "band10";
    FormulaData band11 = band10 - BandWidth;
    band11.Name = "band11";
    FormulaData band12 = band11 - BandWidth;
    band12.Name = "band12";
    FormulaData band13 = band12 - BandWidth;
    band13.Name = "band13";
    FormulaData band14 = band13 - BandWidth;
    band14.Name = "band14";
    FormulaData band15 = band14 - BandWidth;
    band15.Name = "band15";
    FormulaData band16 = band15 - BandWidth;
    band16.Name = "band16";
    FormulaData band17 = band16 - BandWidth;
    band17.Name = "band17";
    FormulaData band18 = band17 - BandWidth;
    band18.Name = "band18";
    FormulaData band19 = band18 - BandWidth;
    band19.Name = "band19";
    FormulaData band20 = band19 - BandWidth;
    band20.Name = "band20";
    FormulaData band21 = band20 - BandWidth;
    band21.Name = "band21";
    FormulaData band22 = band21 - BandWidth;
    band22.Name = "band22";
    // The row for A20, the slowest comparison, sits at the top between band1 (40) and band2 (38).
    // When the flag is 1, track1 takes the upper edge and track2 the lower; when it is 0 the two
    // swap. Either way the pair spans the same row, and only which series holds which edge
    // changes.
    FormulaData track1_AR20 = IF(A20 == 1,band1,band2);
    track1_AR20.Name = "track1_AR20";
    track1_AR20.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR20 = IF(A20 == 1,band2,band1);
    track2_AR20.Name = "track2_AR20";
    track2_AR20.SetAttrs("width2,ColorBlack");
    // This fill covers bars where A20 is 1 and uses the first brush; the A20 == 0 fill that
    // follows uses the second. Since A20 is only ever 0 or 1, the two conditions are
    // complementary, so each bar of the row satisfies exactly one of them.
    FormulaData FillRng20 = FILLRGN(A20 == 1,track1_AR20,track2_AR20);
    FillRng20.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FillRng20_2 = FILLRGN(A20 == 0,track1_AR20,track2_AR20);
    FillRng20_2.SetAttrs("ExtendLR,Brush#FFFF0000");
    // Each later block repeats the pattern one row lower: flag An uses band(21 - n) and band(22 -
    // n). A19 therefore sits between 38 and 36.
    FormulaData track1_AR19 = IF(A19 == 1,band2,band3);
    track1_AR19.Name = "track1_AR19";
    track1_AR19.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR19 = IF(A19 == 1,band3,band2);
    track2_AR19.Name = "track2_AR19";
    track2_AR19.SetAttrs("width2,ColorBlack");
    FormulaData FillRng19 = FILLRGN(A19 == 1,track1_AR19,track2_AR19);
    FillRng19.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FillRng19_2 = FILLRGN(A19 == 0,track1_AR19,track2_AR19);
    FillRng19_2.SetAttrs("ExtendLR,Brush#FFFF0000");
    FormulaData track1_AR18 = IF(A18 == 1,band3,band4);
    track1_AR18.Name = "track1_AR18";
    track1_AR18.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR18 = IF(A18 == 1,band4,band3);
    track2_AR18.Name = "track2_AR18";
    track2_AR18.SetAttrs("width2,ColorBlack");
    FormulaData FillRng18 = FILLRGN(A18 == 1,track1_AR18,track2_AR18);
    FillRng18.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FillRng18_2 = FILLRGN(A18 == 0,track1_AR18,track2_AR18);
    FillRng18_2.SetAttrs("ExtendLR,Brush#FFFF0000");
    FormulaData track1_AR17 = IF(A17 == 1,band4,band5);
    track1_AR17.Name = "track1_AR17";
    track1_AR17.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR17 = IF(A17 == 1,band5,band4);
    track2_AR17.Name = "track2_AR17";
    track2_AR17.SetAttrs("width2,ColorBlack");
    FormulaData FillRng17 = FILLRGN(A17 == 1,track1_AR17,track2_AR17);
    FillRng17.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FillRng17_2 = FILLRGN(A17 == 0,track1_AR17,track2_AR17);
    FillRng17_2.SetAttrs("ExtendLR,Brush#FFFF0000");
    // A16 row: band5 (32) to band6 (30).
    FormulaData track1_AR16 = IF(A16 == 1,band5,band6);
    track1_AR16.Name = "track1_AR16";
    track1_AR16.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR16 = IF(A16 == 1,band6,band5);
    track2_AR16.Name = "track2_AR16";
    track2_AR16.SetAttrs("width2,ColorBlack");
    FormulaData FillRng16 = FILLRGN(A16 == 1,track1_AR16,track2_AR16);
    FillRng16.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FillRng16_2 = FILLRGN(A16 == 0,track1_AR16,track2_AR16);
    FillRng16_2.SetAttrs("ExtendLR,Brush#FFFF0000");
    FormulaData track1_AR15 = IF(A15 == 1,band6,band7);
    track1_AR15.Name = "track1_AR15";
    track1_AR15.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR15 = IF(A15 == 1,band7,band6);
    track2_AR15.Name = "track2_AR15";
    track2_AR15.SetAttrs("width2,ColorBlack");
    FormulaData FillRng15 = FILLRGN(A15 == 1,track1_AR15,track2_AR15);
    FillRng15.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FillRng15_2 = FILLRGN(A15 == 0,track1_AR15,track2_AR15);
    FillRng15_2.SetAttrs("ExtendLR,Brush#FFFF0000");
    FormulaData track1_AR14 = IF(A14 == 1,band7,band8);
    track1_AR14.Name = "track1_AR14";
    track1_AR14.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR14 = IF(A14 == 1,band8,band7);
    track2_AR14.Name = "track2_AR14";
    track2_AR14.SetAttrs("width2,ColorBlack");
    FormulaData FillRng14 = FILLRGN(A14 == 1,track1_AR14,track2_AR14);
    FillRng14.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FillRng14_2 = FILLRGN(A14 == 0,track1_AR14,track2_AR14);
    FillRng14_2.SetAttrs("ExtendLR,Brush#FFFF0000");
    FormulaData track1_AR13 = IF(A13 == 1,band8,band9);
    track1_AR13.Name = "track1_AR13";
    track1_AR13.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR13 = IF(A13 == 1,band9,band8);
    track2_AR13.Name = "track2_AR13";
    track2_AR13.SetAttrs("width2,ColorBlack");
    FormulaData FillRng13 = FILLRGN(A13 == 1,track1_AR13,track2_AR13);
    FillRng13.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FillRng13_2 = FILLRGN(A13 == 0,track1_AR13,track2_AR13);
    FillRng13_2.SetAttrs("ExtendLR,Brush#FFFF0000");
    FormulaData track1_AR12 = IF(A12 == 1,band9,band10);
    track1_AR12.Name = "track1_AR12";
    track1_AR12.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR12 = IF(A12 == 1,band10,band9);
    track2_AR12.Name = "track2_AR12";
    track2_AR12.SetAttrs("width2,ColorBlack");
    FormulaData FillRng12 = FILLRGN(A12 == 1,track1_AR12,track2_AR12);
    FillRng12.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FillRng12_2 = FILLRGN(A12 == 0,track1_AR12,track2_AR12);
    FillRng12_2.SetAttrs("ExtendLR,Brush#FFFF0000");
    FormulaData track1_AR11 = IF(A11 == 1,band10,band11);
    track1_AR11.Name = "track1_AR11";
    track1_AR11.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR11 = IF(A11 == 1,band11,band10);
    track2_AR11.Name = "track2_AR11";
    track2_AR11.SetAttrs("width2,ColorBlack");
    FormulaData FillRng11 = FILLRGN(A11 == 1,track1_AR11,track2_AR11);
    FillRng11.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FillRng11_2 = FILLRGN(A11 == 0,track1_AR11,track2_AR11);
    FillRng11_2.SetAttrs("ExtendLR,Brush#FFFF0000");
    FormulaData track1_AR10 = IF(A10 == 1,band11,band12);
    track1_AR10.Name = "track1_AR10";
    track1_AR10.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR10 = IF(A10 == 1,band12,band11);
    track2_AR10.Name = "track2_AR10";
    track2_AR10.SetAttrs("width2,ColorBlack");
    // From A10 down, the fills use a different pair of brush strings than rows A11 to A20, setting
    // the ten faster comparisons apart from the ten slower ones. The first brush is still the
    // flag-set case and the second the flag-clear case.
    FormulaData FillRng10 = FILLRGN(A10 == 1,track1_AR10,track2_AR10);
    FillRng10.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FillRng10_2 = FILLRGN(A10 == 0,track1_AR10,track2_AR10);
    FillRng10_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
    FormulaData track1_AR9 = IF(A9 == 1,band12,band13);
    track1_AR9.Name = "track1_AR9";
    track1_AR9.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR9 = IF(A9 == 1,band13,band12);
    track2_AR9.Name = "track2_AR9";
    track2_AR9.SetAttrs("width2,ColorBlack");
    FormulaData FillRng9 = FILLRGN(A9 == 1,track1_AR9,track2_AR9);
    FillRng9.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FillRng9_2 = FILLRGN(A9 == 0,track1_AR9,track2_AR9);
    FillRng9_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
    FormulaData track1_AR8 = IF(A8 == 1,band13,band14);
    track1_AR8.Name = "track1_AR8";
    track1_AR8.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR8 = IF(A8 == 1,band14,band13);
    track2_AR8.Name = "track2_AR8";
    track2_AR8.SetAttrs("width2,ColorBlack");
    FormulaData FillRng8 = FILLRGN(A8 == 1,track1_AR8,track2_AR8);
    FillRng8.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FillRng8_2 = FILLRGN(A8 == 0,track1_AR8,track2_AR8);
    FillRng8_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
    FormulaData track1_AR7 = IF(A7 == 1,band14,band15);
    track1_AR7.Name = "track1_AR7";
    track1_AR7.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR7 = IF(A7 == 1,band15,band14);
    track2_AR7.Name = "track2_AR7";
    track2_AR7.SetAttrs("width2,ColorBlack");
    FormulaData FillRng7 = FILLRGN(A7 == 1,track1_AR7,track2_AR7);
    FillRng7.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FillRng7_2 = FILLRGN(A7 == 0,track1_AR7,track2_AR7);
    FillRng7_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
    FormulaData track1_AR6 = IF(A6 == 1,band15,band16);
    track1_AR6.Name = "track1_AR6";
    track1_AR6.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR6 = IF(A6 == 1,band16,band15);
    track2_AR6.Name = "track2_AR6";
    track2_AR6.SetAttrs("width2,ColorBlack");
    FormulaData FillRng6 = FILLRGN(A6 == 1,track1_AR6,track2_AR6);
    FillRng6.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FillRng6_2 = FILLRGN(A6 == 0,track1_AR6,track2_AR6);
    FillRng6_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
    // A5 row, band16 (10) to band17 (8), is the lowest row whose long side comes from the slow
    // filter set (B21, period 125).
    FormulaData track1_AR5 = IF(A5 == 1,band16,band17);
    track1_AR5.Name = "track1_AR5";
    track1_AR5.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR5 = IF(A5 == 1,band17,band16);
    track2_AR5.Name = "track2_AR5";
    track2_AR5.SetAttrs("width2,ColorBlack");
    FormulaData FillRng5 = FILLRGN(A5 == 1,track1_AR5,track2_AR5);
    FillRng5.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FillRng5_2 = FILLRGN(A5 == 0,track1_AR5,track2_AR5);
    FillRng5_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
    FormulaData track1_AR4 = IF(A4 == 1,band17,band18);
    track1_AR4.Name = "track1_AR4";
    track1_AR4.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR4 = IF(A4 == 1,band18,band17);
    track2_AR4.Name = "track2_AR4";
    track2_AR4.SetAttrs("width2,ColorBlack");
    FormulaData FillRng4 = FILLRGN(A4 == 1,track1_AR4,track2_AR4);
    FillRng4.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FillRng4_2 = FILLRGN(A4 == 0,track1_AR4,track2_AR4);
    FillRng4_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
    FormulaData track1_AR3 = IF(A3 == 1,band18,band19);
    track1_AR3.Name = "track1_AR3";
    track1_AR3.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR3 = IF(A3 == 1,band19,band18);
    track2_AR3.Name = "track2_AR3";
    track2_AR3.SetAttrs("width2,ColorBlack");
    FormulaData FillRng3 = FILLRGN(A3 == 1,track1_AR3,track2_AR3);
    FillRng3.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FillRng3_2 = FILLRGN(A3 == 0,track1_AR3,track2_AR3);
    FillRng3_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
    FormulaData track1_AR2 = IF(A2 == 1,band19,band20);
    track1_AR2.Name = "track1_AR2";
    track1_AR2.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR2 = IF(A2 == 1,band20,band19);
    track2_AR2.Name = "track2_AR2";
    track2_AR2.SetAttrs("width2,ColorBlack");
    FormulaData FillRng2 = FILLRGN(A2 == 1,track1_AR2,track2_AR2);
    FillRng2.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FillRng2_2 = FILLRGN(A2 == 0,track1_AR2,track2_AR2);
    FillRng2_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
    // A1, the fastest comparison (period 5 against 25), is the bottom flag row, between band20 (2)
    // and band21 (0).
    FormulaData track1_AR1 = IF(A1 == 1,band20,band21);
    track1_AR1.Name = "track1_AR1";
    track1_AR1.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR1 = IF(A1 == 1,band21,band20);
    track2_AR1.Name = "track2_AR1";
    track2_AR1.SetAttrs("width2,ColorBlack");
    FormulaData FillRng1 = FILLRGN(A1 == 1,track1_AR1,track2_AR1);
    FillRng1.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FillRng1_2 = FILLRGN(A1 == 0,track1_AR1,track2_AR1);
    FillRng1_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
    // The bottom row, between band21 (0) and band22 (-2), follows Total against its value one bar
    // back via REF(Total,1). When Total held or rose, track1 takes the upper edge. An unchanged
    // Total counts as the up case here, unlike BSL below, which keeps it apart as 0.
    FormulaData track1_AR0 = IF(Total >= REF(Total,1),band21,band22);
    track1_AR0.Name = "track1_AR0";
    track1_AR0.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR0 = IF(Total >= REF(Total,1),band22,band21);
    track2_AR0.Name = "track2_AR0";
    track2_AR0.SetAttrs("width2,ColorBlack");
    // BSL encodes the bar-to-bar change of Total as 1 when it rose, -1 when it fell and 0 when it
    // stayed the same. Example: Total 7, 9, 9, 6 gives BSL 1 on the first 9, 0 on the second 9 and
    // -1 on the 6.
    FormulaData BSL = IF(Total > REF(Total,1),1,IF(Total < REF(Total,1),-1,0));
    BSL.Name = "BSL";
    // The up fill is conditioned on BARSSINCEWITHRESET. Its first argument marks bars where BSL
    // becomes 1 after any other value, and its second marks bars where BSL becomes -1. Example:
    // with BSL 0, 1, 1, 0, -1, the first event fires only on the second bar and the second event
    // only on the fifth. An unchanged bar (BSL 0) fires neither event.
    FormulaData FillRngL = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL,1) != 1,BSL == -1 & REF(BSL,1) != -1),track1_AR0,track2_AR0);
    FillRngL.SetAttrs("ExtendLR,Brush#FF00FF00");
    // This mirrors the up fill with the two event expressions swapped, so the start of a fall
    // takes the first position and the start of a rise the second, and it uses a different brush.
    // Both fills use track1_AR0 and track2_AR0 as edges.
    FormulaData FillRngh = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL,1) != -1,BSL == 1 & REF(BSL,1) != 1),track1_AR0,track2_AR0);
    FillRngh.SetAttrs("ExtendLR,Brush#FF800000");
    // Text is switched off for all 42 track series, two for each of the 21 rows; the fill series
    // are not passed here.
    SETTEXTVISIBLE(track1_AR1,false);
    SETTEXTVISIBLE(track2_AR1,false);
    SETTEXTVISIBLE(track1_AR2,false);
    SETTEXTVISIBLE(track2_AR2,false);
    SETTEXTVISIBLE(track1_AR3,false);
    SETTEXTVISIBLE(track2_AR3,false);
    SETTEXTVISIBLE(track1_AR4,false);
    SETTEXTVISIBLE(track2_AR4,false);
    SETTEXTVISIBLE(track1_AR5,false);
    SETTEXTVISIBLE(track2_AR5,false);
    SETTEXTVISIBLE(track1_AR6,false);
    SETTEXTVISIBLE(track2_AR6,false);
    SETTEXTVISIBLE(track1_AR7,false);
    SETTEXTVISIBLE(track2_AR7,false);
    SETTEXTVISIBLE(track1_AR8,false);
    SETTEXTVISIBLE(track2_AR8,false);
    SETTEXTVISIBLE(track1_AR9,false);
    SETTEXTVISIBLE(track2_AR9,false);
    SETTEXTVISIBLE(track1_AR10,false);
    SETTEXTVISIBLE(track2_AR10,false);
    SETTEXTVISIBLE(track1_AR11,false);
    SETTEXTVISIBLE(track2_AR11,false);
    SETTEXTVISIBLE(track1_AR12,false);
    SETTEXTVISIBLE(track2_AR12,false);
    SETTEXTVISIBLE(track1_AR13,false);
    SETTEXTVISIBLE(track2_AR13,false);
    SETTEXTVISIBLE(track1_AR14,false);
    SETTEXTVISIBLE(track2_AR14,false);
    SETTEXTVISIBLE(track1_AR15,false);
    SETTEXTVISIBLE(track2_AR15,false);
    SETTEXTVISIBLE(track1_AR16,false);
    SETTEXTVISIBLE(track2_AR16,false);
    SETTEXTVISIBLE(track1_AR17,false);
    SETTEXTVISIBLE(track2_AR17,false);
    SETTEXTVISIBLE(track1_AR18,false);
    SETTEXTVISIBLE(track2_AR18,false);
    SETTEXTVISIBLE(track1_AR19,false);
    SETTEXTVISIBLE(track2_AR19,false);
    SETTEXTVISIBLE(track1_AR20,false);
    SETTEXTVISIBLE(track2_AR20,false);
    SETTEXTVISIBLE(track1_AR0,false);
    SETTEXTVISIBLE(track2_AR0,false);
    // Series are listed from the top row down: for each row its two tracks come before its two
    // fills, from A20 through A1 and then the Total row, for 84 series in all.
    return new FormulaPackage(new FormulaData[] { track1_AR20,track2_AR20,FillRng20,FillRng20_2, 
        track1_AR19,track2_AR19,FillRng19,FillRng19_2,track1_AR18,track2_AR18,FillRng18,FillRng18_2,
        track1_AR17,track2_AR17, FillRng17,FillRng17_2,track1_AR16,track2_AR16,FillRng16,FillRng16_2,
        track1_AR15,track2_AR15,FillRng15,FillRng15_2, track1_AR14,track2_AR14, FillRng14,FillRng14_2, 
        track1_AR13,track2_AR13, FillRng13,FillRng13_2, track1_AR12,track2_AR12, FillRng12,FillRng12_2,
        track1_AR11,track2_AR11, FillRng11,FillRng11_2, track1_AR10,track2_AR10, FillRng10,FillRng10_2, 
        track1_AR9,track2_AR9, FillRng9, FillRng9_2, track1_AR8,track2_AR8, FillRng8, FillRng8_2, 
        track1_AR7,track2_AR7, FillRng7,FillRng7_2, track1_AR6,track2_AR6, FillRng6,FillRng6_2, 
        track1_AR5,track2_AR5, FillRng5,FillRng5_2, track1_AR4,track2_AR4, FillRng4,FillRng4_2,
        track1_AR3,track2_AR3, FillRng3,FillRng3_2, track1_AR2,track2_AR2, FillRng2,FillRng2_2,
        track1_AR1,track2_AR1,FillRng1,FillRng1_2, track1_AR0,track2_AR0, FillRngL,FillRngh} ,"");
  }
  /// <summary>
  /// Short name "Bands" reported to the host; the Description below returns an empty string.
  /// </summary>
  public override string LongName { get { return "Bands"; } }
  public override string Description { get { return ""; } }
};
}
