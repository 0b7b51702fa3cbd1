/*
 * Builds a chart of 21 stacked two-unit strips from price data. For lookbacks of 5, 10, ..., 100
 * bars, Run scores where the close sits in that window's high-low range and turns each score into
 * a 0/1 flag. It sums the flags into Total, then derives fixed levels from 40 down to -2 in steps
 * of 2. Each flag sets the order of a pair of level series and drives two opposite fills between
 * them. The longest lookback gets the top strip and the shortest the strip just above zero, with a
 * bottom strip for whether Total fell against the previous bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
  /// <summary>
  /// Files the formula under the "HK" user category; the class overrides only LongName, Description
  /// and Run from FormulaBase.
  /// </summary>
  [JalveVel.Edge.UserCategory("HK")]
  public class HK_Oracle_Bands_20_Pct_M_Midpoint_5_Thru_100_Bands : FormulaBase
  {
    /// <summary>
    /// Name the formula is listed under; Description below returns an empty string.
    /// </summary>
    public override string LongName { get { return "Bands"; } }
    public override string Description { get { return ""; } }
    /// <summary>
    /// Builds every series from the given provider in one straight pass, with no loops or branches
    /// in the C# code itself, and returns 84 display series as one package; nothing is kept between
    /// calls except the DataProvider it assigns.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Stored on the base class first, ahead of every expression below that reads C, H and L or
      // calls HHV and LLV, so those reads see this run's provider.
      DataProvider = DP;


      // Scores the close against its 5-bar range: twice the close, minus the highest high and the
      // lowest low, over the range, times 100. With a high of 110, a low of 90 and a close of 105
      // this is 100 * (210 - 110 - 90) / 20 = 50; a close of 100 (the midpoint) scores 0, and
      // closes of 110 or 90 score +100 or -100.
      FormulaData r5 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 5) - LLV(L, 5)) / (HHV(H, 5) - LLV(L, 5)));
      // Names B1 to B20 follow the lookback order, so Bk uses a window of 5k bars, e.g. B4 uses 20
      // bars and B20 uses 100.
      r5.Name = "B1";
      r5.SetAttrs("ColorGreen");

      // Each following block repeats the same expression with a window 5 bars longer; only the
      // lookback argument and the name change, so an edit to the formula has to be made in all
      // twenty blocks.
      FormulaData r10 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 10) - LLV(L, 10)) / (HHV(H, 10) - LLV(L, 10)));
      r10.Name = "B2";
      r10.SetAttrs("ColorGreen");

      FormulaData r15 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 15) - LLV(L, 15)) / (HHV(H, 15) - LLV(L, 15)));
      r15.Name = "B3";
      r15.SetAttrs("ColorGreen");

      FormulaData r20 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 20) - LLV(L, 20)) / (HHV(H, 20) - LLV(L, 20)));
      r20.Name = "B4";
      r20.SetAttrs("ColorGreen");

      FormulaData r25 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 25) - LLV(L, 25)) / (HHV(H, 25) - LLV(L, 25)));
      r25.Name = "B5";
      r25.SetAttrs("ColorGreen");

      FormulaData r30 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 30) - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30)));
      r30.Name = "B6";
      r30.SetAttrs("ColorGreen");

      FormulaData r35 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 35) - LLV(L, 35)) / (HHV(H, 35) - LLV(L, 35)));
      r35.Name = "B7";
      r35.SetAttrs("ColorGreen");

      FormulaData r40 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 40) - LLV(L, 40)) / (HHV(H, 40) - LLV(L, 40)));
      r40.Name = "B8";
      r40.SetAttrs("ColorGreen");

      FormulaData r45 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 45) - LLV(L, 45)) / (HHV(H, 45) - LLV(L, 45)));
      r45.Name = "B9";
      r45.SetAttrs("ColorGreen");

      // Scores B1 to B10, windows up to 50 bars, later feed the strips filled with the second
      // brush pair, while B11 to B20 feed the upper strips with the first pair.
      FormulaData r50 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 50) - LLV(L, 50)) / (HHV(H, 50) - LLV(L, 50)));
      r50.Name = "B10";
      r50.SetAttrs("ColorGreen");

      FormulaData r55 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 55) - LLV(L, 55)) / (HHV(H, 55) - LLV(L, 55)));
      r55.Name = "B11";
      r55.SetAttrs("ColorGreen");

      FormulaData r60 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 60) - LLV(L, 60)) / (HHV(H, 60) - LLV(L, 60)));
      r60.Name = "B12";
      r60.SetAttrs("ColorGreen");

      FormulaData r65 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 65) - LLV(L, 65)) / (HHV(H, 65) - LLV(L, 65)));
      r65.Name = "B13";
      r65.SetAttrs("ColorGreen");

      FormulaData r70 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 70) - LLV(L, 70)) / (HHV(H, 70) - LLV(L, 70)));
      r70.Name = "B14";
      r70.SetAttrs("ColorGreen");

      FormulaData r75 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 75) - LLV(L, 75)) / (HHV(H, 75) - LLV(L, 75)));
      r75.Name = "B15";
      r75.SetAttrs("ColorGreen");

      FormulaData r80 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 80) - LLV(L, 80)) / (HHV(H, 80) - LLV(L, 80)));
      r80.Name = "B16";
      r80.SetAttrs("ColorGreen");

      FormulaData r85 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 85) - LLV(L, 85)) / (HHV(H, 85) - LLV(L, 85)));
      r85.Name = "B17";
      r85.SetAttrs("ColorGreen");

      FormulaData r90 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 90) - LLV(L, 90)) / (HHV(H, 90) - LLV(L, 90)));
      r90.Name = "B18";
      r90.SetAttrs("ColorGreen");

      FormulaData r95 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 95) - LLV(L, 95)) / (HHV(H, 95) - LLV(L, 95)));
      r95.Name = "B19";
      r95.SetAttrs("ColorGreen");

      // B20, the 100-bar score, has the longest window and ends up driving the topmost strip
      // through A20.
      FormulaData r100 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 100) - LLV(L, 100)) / (HHV(H, 100) - LLV(L, 100)));
      r100.Name = "B20";
      r100.SetAttrs("ColorGreen");


      // Flags need a score strictly above zero: a close exactly at the range midpoint scores 0 and
      // yields 0, the same as a close below it. Every later comparison against 1 or 0 relies on
      // these flags only ever holding those two values.
      FormulaData A1 = IF(r5 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A1.Name = "A1";
      // Each flag Ak tests score Bk, so A1 covers 5 bars and A20 covers 100; the strip layout
      // below pairs them in reverse order, A20 on top.
      FormulaData A2 = IF(r10 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A2.Name = "A2";
      FormulaData A3 = IF(r15 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A3.Name = "A3";
      FormulaData A4 = IF(r20 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A4.Name = "A4";
      FormulaData A5 = IF(r25 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A5.Name = "A5";
      FormulaData A6 = IF(r30 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A6.Name = "A6";
      FormulaData A7 = IF(r35 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A7.Name = "A7";
      FormulaData A8 = IF(r40 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A8.Name = "A8";
      FormulaData A9 = IF(r45 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A9.Name = "A9";
      FormulaData A10 = IF(r50 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A10.Name = "A10";
      FormulaData A11 = IF(r55 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A11.Name = "A11";
      FormulaData A12 = IF(r60 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A12.Name = "A12";
      FormulaData A13 = IF(r65 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A13.Name = "A13";
      FormulaData A14 = IF(r70 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A14.Name = "A14";
      FormulaData A15 = IF(r75 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A15.Name = "A15";
      FormulaData A16 = IF(r80 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A16.Name = "A16";
      FormulaData A17 = IF(r85 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A17.Name = "A17";
      FormulaData A18 = IF(r90 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A18.Name = "A18";
      FormulaData A19 = IF(r95 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A19.Name = "A19";
      FormulaData A20 = IF(r100 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
      A20.Name = "A20";
      // Total counts how many of the twenty windows have the close above their midpoint, from 0 to
      // 20; with flags A1 to A13 at 1 and the rest at 0 it is 13.
      FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 +
      A11 + A12 + A13 + A14 + A15 + A16 +
      A17 + A18 + A19 + A20);
      Total.Name = "Total";
      Total.SetAttrs("Width3,ColorBlack");
      FormulaData TotalA = MA(Total, 5);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width3,ColorRed");


      // width, lowest and highest are constant series that set the vertical layout only; no price
      // data enters the levels.
      FormulaData width = (FormulaData)21;
      width.Name = "width";
      FormulaData lowest = (FormulaData)0;
      lowest.Name = "lowest";
      FormulaData highest = (FormulaData)42;
      highest.Name = "highest";
      // BandWidth = (42 - 0) / 21 = 2. Every band level below is derived from the one above it, so
      // changing any of these three constants shifts or rescales all 22 levels together.
      FormulaData BandWidth = (highest - lowest) / width;
      BandWidth.Name = "BandWidth";

      // Levels step down from highest by BandWidth: band1 = 40, band2 = 38, band3 = 36, and in
      // general bandk = 42 - 2k.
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
      // band21 = 40 - 2*20 = 0, equal to lowest, and band22 = -2 sits one step below it; the pair
      // bounds the bottom strip used for the Total comparison.
      FormulaData band21 = band20 - BandWidth;
      band21.Name = "band21";
      FormulaData band22 = band21 - BandWidth;
      band22.Name = "band22";



      // Tracks for the 100-bar flag span the top strip between band1 (40) and band2 (38). When A20
      // is 1 track1 is the upper level and track2 the lower; when A20 is 0 they swap, so the pair
      // always covers the same 2-unit strip with only its order changed.
      FormulaData track1_AR20 = IF(A20 == (FormulaData)1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR20 = IF(A20 == (FormulaData)1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
      // The two fills for a strip take opposite conditions, A20 == 1 and A20 == 0, each with its
      // own brush; because A20 holds only 0 or 1, exactly one of the two conditions is true on any
      // bar.
      FormulaData band_AR20 = FILLRGN(A20 == (FormulaData)1, track1_AR20, track2_AR20); band_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData band_AR20_red = FILLRGN(A20 == (FormulaData)0, track1_AR20, track2_AR20); band_AR20_red.SetAttrs("ExtendLR,Brush#FFFF0000");

      // Each next block moves one strip down and one window shorter: flag Ak uses band(21 - k) and
      // band(22 - k), so A19 sits between 38 and 36 and A18 between 36 and 34.
      FormulaData track1_AR19 = IF(A19 == (FormulaData)1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR19 = IF(A19 == (FormulaData)1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
      FormulaData band_AR19 = FILLRGN(A19 == (FormulaData)1, track1_AR19, track2_AR19); band_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData band_AR19_red = FILLRGN(A19 == (FormulaData)0, track1_AR19, track2_AR19); band_AR19_red.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData track1_AR18 = IF(A18 == (FormulaData)1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR18 = IF(A18 == (FormulaData)1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
      FormulaData band_AR18 = FILLRGN(A18 == (FormulaData)1, track1_AR18, track2_AR18); band_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData band_AR18_red = FILLRGN(A18 == (FormulaData)0, track1_AR18, track2_AR18); band_AR18_red.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData track1_AR17 = IF(A17 == (FormulaData)1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR17 = IF(A17 == (FormulaData)1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
      FormulaData band_AR17 = FILLRGN(A17 == (FormulaData)1, track1_AR17, track2_AR17); band_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData band_AR17_red = FILLRGN(A17 == (FormulaData)0, track1_AR17, track2_AR17); band_AR17_red.SetAttrs("ExtendLR,Brush#FFFF0000");

      // Strips never overlap: adjacent blocks share only a boundary level, as band5 here is also
      // the lower edge of the A17 strip above.
      FormulaData track1_AR16 = IF(A16 == (FormulaData)1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR16 = IF(A16 == (FormulaData)1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
      FormulaData band_AR16 = FILLRGN(A16 == (FormulaData)1, track1_AR16, track2_AR16); band_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData band_AR16_red = FILLRGN(A16 == (FormulaData)0, track1_AR16, track2_AR16); band_AR16_red.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData track1_AR15 = IF(A15 == (FormulaData)1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR15 = IF(A15 == (FormulaData)1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
      FormulaData band_AR15 = FILLRGN(A15 == (FormulaData)1, track1_AR15, track2_AR15); band_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData band_AR15_red = FILLRGN(A15 == (FormulaData)0, track1_AR15, track2_AR15); band_AR15_red.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData track1_AR14 = IF(A14 == (FormulaData)1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR14 = IF(A14 == (FormulaData)1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
      FormulaData band_AR14 = FILLRGN(A14 == (FormulaData)1, track1_AR14, track2_AR14); band_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData band_AR14_red = FILLRGN(A14 == (FormulaData)0, track1_AR14, track2_AR14); band_AR14_red.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData track1_AR13 = IF(A13 == (FormulaData)1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR13 = IF(A13 == (FormulaData)1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
      FormulaData band_AR13 = FILLRGN(A13 == (FormulaData)1, track1_AR13, track2_AR13); band_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData band_AR13_red = FILLRGN(A13 == (FormulaData)0, track1_AR13, track2_AR13); band_AR13_red.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData track1_AR12 = IF(A12 == (FormulaData)1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR12 = IF(A12 == (FormulaData)1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
      FormulaData band_AR12 = FILLRGN(A12 == (FormulaData)1, track1_AR12, track2_AR12); band_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData band_AR12_red = FILLRGN(A12 == (FormulaData)0, track1_AR12, track2_AR12); band_AR12_red.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData track1_AR11 = IF(A11 == (FormulaData)1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR11 = IF(A11 == (FormulaData)1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
      FormulaData band_AR11 = FILLRGN(A11 == (FormulaData)1, track1_AR11, track2_AR11); band_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData band_AR11_red = FILLRGN(A11 == (FormulaData)0, track1_AR11, track2_AR11); band_AR11_red.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData track1_AR10 = IF(A10 == (FormulaData)1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR10 = IF(A10 == (FormulaData)1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
      // From A10 downward the fills use a second pair of brushes, so strips for windows of 50 bars
      // or fewer are coloured apart from the ten longer ones above.
      FormulaData band_AR10 = FILLRGN(A10 == (FormulaData)1, track1_AR10, track2_AR10); band_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData band_AR10_red = FILLRGN(A10 == (FormulaData)0, track1_AR10, track2_AR10); band_AR10_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

      FormulaData track1_AR9 = IF(A9 == (FormulaData)1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR9 = IF(A9 == (FormulaData)1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
      FormulaData band_AR9 = FILLRGN(A9 == (FormulaData)1, track1_AR9, track2_AR9); band_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData band_AR9_red = FILLRGN(A9 == (FormulaData)0, track1_AR9, track2_AR9); band_AR9_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

      FormulaData track1_AR8 = IF(A8 == (FormulaData)1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR8 = IF(A8 == (FormulaData)1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
      FormulaData band_AR8 = FILLRGN(A8 == (FormulaData)1, track1_AR8, track2_AR8); band_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData band_AR8_red = FILLRGN(A8 == (FormulaData)0, track1_AR8, track2_AR8); band_AR8_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

      FormulaData track1_AR7 = IF(A7 == (FormulaData)1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR7 = IF(A7 == (FormulaData)1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
      FormulaData band_AR7 = FILLRGN(A7 == (FormulaData)1, track1_AR7, track2_AR7); band_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData band_AR7_red = FILLRGN(A7 == (FormulaData)0, track1_AR7, track2_AR7); band_AR7_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

      FormulaData track1_AR6 = IF(A6 == (FormulaData)1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR6 = IF(A6 == (FormulaData)1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
      FormulaData band_AR6 = FILLRGN(A6 == (FormulaData)1, track1_AR6, track2_AR6); band_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData band_AR6_red = FILLRGN(A6 == (FormulaData)0, track1_AR6, track2_AR6); band_AR6_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

      // A5, the 25-bar flag, sits between band16 (10) and band17 (8), following bandk = 42 - 2k.
      FormulaData track1_AR5 = IF(A5 == (FormulaData)1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR5 = IF(A5 == (FormulaData)1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
      FormulaData band_AR5 = FILLRGN(A5 == (FormulaData)1, track1_AR5, track2_AR5); band_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData band_AR5_red = FILLRGN(A5 == (FormulaData)0, track1_AR5, track2_AR5); band_AR5_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

      FormulaData track1_AR4 = IF(A4 == (FormulaData)1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR4 = IF(A4 == (FormulaData)1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
      FormulaData band_AR4 = FILLRGN(A4 == (FormulaData)1, track1_AR4, track2_AR4); band_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData band_AR4_red = FILLRGN(A4 == (FormulaData)0, track1_AR4, track2_AR4); band_AR4_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

      FormulaData track1_AR3 = IF(A3 == (FormulaData)1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR3 = IF(A3 == (FormulaData)1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
      FormulaData band_AR3 = FILLRGN(A3 == (FormulaData)1, track1_AR3, track2_AR3); band_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData band_AR3_red = FILLRGN(A3 == (FormulaData)0, track1_AR3, track2_AR3); band_AR3_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

      FormulaData track1_AR2 = IF(A2 == (FormulaData)1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR2 = IF(A2 == (FormulaData)1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
      FormulaData band_AR2 = FILLRGN(A2 == (FormulaData)1, track1_AR2, track2_AR2); band_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData band_AR2_red = FILLRGN(A2 == (FormulaData)0, track1_AR2, track2_AR2); band_AR2_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

      // A1, the 5-bar flag, gets the lowest flag strip, between band20 (2) and band21 (0).
      FormulaData track1_AR1 = IF(A1 == (FormulaData)1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR1 = IF(A1 == (FormulaData)1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
      FormulaData band_AR1 = FILLRGN(A1 == (FormulaData)1, track1_AR1, track2_AR1); band_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData band_AR1_red = FILLRGN(A1 == (FormulaData)0, track1_AR1, track2_AR1); band_AR1_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

      // The bottom strip, between band21 (0) and band22 (-2), follows Total against its own
      // previous bar instead of a single flag: 12 after 11, or 12 after 12, gives the first
      // ordering, while 11 after 12 gives the swapped one.
      FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
      // Here the fill conditions are the opposite comparisons Total >= REF(Total, 1) and Total <
      // REF(Total, 1), with a third pair of brushes distinct from both flag groups.
      FormulaData band_AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); band_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
      FormulaData band_AR0_red = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0); band_AR0_red.SetAttrs("ExtendLR,Brush#FF800000");

      // Text is switched off for all 42 track series, two for each of the 21 strips; none of the
      // fill series are passed here.
      SETTEXTVISIBLE(track1_AR1, false);
      SETTEXTVISIBLE(track2_AR1, false);
      SETTEXTVISIBLE(track1_AR2, false);
      SETTEXTVISIBLE(track2_AR2, false);
      SETTEXTVISIBLE(track1_AR3, false);
      SETTEXTVISIBLE(track2_AR3, false);
      SETTEXTVISIBLE(track1_AR4, false);
      SETTEXTVISIBLE(track2_AR4, false);
      SETTEXTVISIBLE(track1_AR5, false);
      SETTEXTVISIBLE(track2_AR5, false);
      SETTEXTVISIBLE(track1_AR6, false);
      SETTEXTVISIBLE(track2_AR6, false);
      SETTEXTVISIBLE(track1_AR7, false);
      SETTEXTVISIBLE(track2_AR7, false);
      SETTEXTVISIBLE(track1_AR8, false);
      SETTEXTVISIBLE(track2_AR8, false);
      SETTEXTVISIBLE(track1_AR9, false);
      SETTEXTVISIBLE(track2_AR9, false);
      SETTEXTVISIBLE(track1_AR10, false);
      SETTEXTVISIBLE(track2_AR10, false);
      SETTEXTVISIBLE(track1_AR11, false);
      SETTEXTVISIBLE(track2_AR11, false);
      SETTEXTVISIBLE(track1_AR12, false);
      SETTEXTVISIBLE(track2_AR12, false);
      SETTEXTVISIBLE(track1_AR13, false);
      SETTEXTVISIBLE(track2_AR13, false);
      SETTEXTVISIBLE(track1_AR14, false);
      SETTEXTVISIBLE(track2_AR14, false);
      SETTEXTVISIBLE(track1_AR15, false);
      SETTEXTVISIBLE(track2_AR15, false);
      SETTEXTVISIBLE(track1_AR16, false);
      SETTEXTVISIBLE(track2_AR16, false);
      SETTEXTVISIBLE(track1_AR17, false);
      SETTEXTVISIBLE(track2_AR17, false);
      SETTEXTVISIBLE(track1_AR18, false);
      SETTEXTVISIBLE(track2_AR18, false);
      SETTEXTVISIBLE(track1_AR19, false);
      SETTEXTVISIBLE(track2_AR19, false);
      SETTEXTVISIBLE(track1_AR20, false);
      SETTEXTVISIBLE(track2_AR20, false);
      SETTEXTVISIBLE(track1_AR0, false);
      SETTEXTVISIBLE(track2_AR0, false);

      // Series go out in groups of four per strip, track1, track2, the first fill, then the second
      // fill, ordered from the top strip AR20 down to AR0, 84 in all; the second argument is an
      // empty string.
      return new FormulaPackage(new FormulaData[]
      {
        track1_AR20,track2_AR20,band_AR20,band_AR20_red,
        track1_AR19,track2_AR19,band_AR19,band_AR19_red,
        track1_AR18,track2_AR18,band_AR18,band_AR18_red,
        track1_AR17,track2_AR17,band_AR17,band_AR17_red,
        track1_AR16,track2_AR16,band_AR16,band_AR16_red,
        track1_AR15,track2_AR15,band_AR15,band_AR15_red,
        track1_AR14,track2_AR14,band_AR14,band_AR14_red,
        track1_AR13,track2_AR13,band_AR13,band_AR13_red,
        track1_AR12,track2_AR12,band_AR12,band_AR12_red,
        track1_AR11,track2_AR11,band_AR11,band_AR11_red,
        track1_AR10,track2_AR10,band_AR10,band_AR10_red,
        track1_AR9,track2_AR9,band_AR9,band_AR9_red,
        track1_AR8,track2_AR8,band_AR8,band_AR8_red,
        track1_AR7,track2_AR7,band_AR7,band_AR7_red,
        track1_AR6,track2_AR6,band_AR6,band_AR6_red,
        track1_AR5,track2_AR5,band_AR5,band_AR5_red,
        track1_AR4,track2_AR4,band_AR4,band_AR4_red,
        track1_AR3,track2_AR3,band_AR3,band_AR3_red,
        track1_AR2,track2_AR2,band_AR2,band_AR2_red,
        track1_AR1,track2_AR1,band_AR1,band_AR1_red,
        track1_AR0,track2_AR0,band_AR0,band_AR0_red
      }
      , "");

    }
  }
}
