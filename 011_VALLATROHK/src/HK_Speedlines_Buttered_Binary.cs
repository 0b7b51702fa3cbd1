/*
 * Builds a ten-strip ribbon indicator from twenty smoothed copies of the typical price. Run
 * filters (HIGH + LOW + CLOSE) / 3 with a two-pole Butterworth filter at twenty periods and shifts
 * each result by DISPLACE bars through REF. It groups the results into ten pairs and turns each
 * pair into a -1, 0 or +1 state by comparing CLOSE with the pair's upper and lower values. Fixed
 * levels from 20 down to -2, in steps of 2, bound ten horizontal strips. Each strip gets three
 * conditional fills, one per state, so its colouring follows one pair. All series are built in one
 * pass of Run and returned together in a single package.
 */
namespace VALLATRO.HK
{
  using JalveVel.Edge;
  using JalveVel.Edge.Scripting;
  using JalveVel.Edge.Scripting.DataProvider;

  [UserCategory("HK")]
  public class HK_Speedlines_Buttered_Binary : FormulaBase
  {
    /// <summary>
    /// Bar displacement handed to every REF call in Run, so all twenty filtered lines move by the
    /// same amount. Run reads it each time it is called, so a changed value takes effect on the
    /// next call.
    /// </summary>
    public double DISPLACE;

    /// <summary>
    /// Registers the only user parameter, named Displace, with the strings 1, 0 and 5. Apart from
    /// the price data, DISPLACE is the only outside value that Run uses.
    /// </summary>
    public HK_Speedlines_Buttered_Binary()
    {
      // Add Parameters
      AddParam("Displace", "1", "0", "5", "", FormulaParamType.Default);
    }

    // Has to be overridden in the implementation.
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Assigned first so that HIGH, LOW and CLOSE in the following lines refer to this provider's
      // data.
      DataProvider = DP;
      // Each SL line is the typical price run through the filter at its own period and then passed
      // to REF with DISPLACE. Odd-numbered lines use periods 3, 6, 9 up to 30 and even-numbered
      // lines use 5, 10, 15 up to 50, so pair k combines periods 3k and 5k; for k = 4 that is SL7
      // at 12 and SL8 at 20. Periods repeat across pairs, such as 15 in SL6 and SL9 and 30 in SL12
      // and SL19.
      FormulaData SL1 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 3), DISPLACE); SL1.Name = "SL1";
      FormulaData SL2 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 5), DISPLACE); SL2.Name = "SL2";
      FormulaData SL3 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 6), DISPLACE); SL3.Name = "SL3";
      FormulaData SL4 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 10), DISPLACE); SL4.Name = "SL4";
      FormulaData SL5 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 9), DISPLACE); SL5.Name = "SL5";
      FormulaData SL6 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 15), DISPLACE); SL6.Name = "SL6";
      FormulaData SL7 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 12), DISPLACE); SL7.Name = "SL7";
      FormulaData SL8 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 20), DISPLACE); SL8.Name = "SL8";
      FormulaData SL9 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 15), DISPLACE); SL9.Name = "SL9";
      FormulaData SL10 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 25), DISPLACE); SL10.Name = "SL10";
      FormulaData SL11 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 18), DISPLACE); SL11.Name = "SL11";
      FormulaData SL12 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 30), DISPLACE); SL12.Name = "SL12";
      FormulaData SL13 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 21), DISPLACE); SL13.Name = "SL13";
      FormulaData SL14 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 35), DISPLACE); SL14.Name = "SL14";
      FormulaData SL15 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 24), DISPLACE); SL15.Name = "SL15";
      FormulaData SL16 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 40), DISPLACE); SL16.Name = "SL16";
      FormulaData SL17 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 27), DISPLACE); SL17.Name = "SL17";
      FormulaData SL18 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 45), DISPLACE); SL18.Name = "SL18";
      FormulaData SL19 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 30), DISPLACE); SL19.Name = "SL19";
      FormulaData SL20 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, 50), DISPLACE); SL20.Name = "SL20";
      // Each pair collapses into an upper line (MAX) and a lower line (MIN), taken bar by bar.
      // Which member is higher may change from bar to bar without affecting the state logic below.
      FormulaData SLMx1 = MAX(SL1, SL2); SLMx1.Name = "SLMx1";
      FormulaData SLMn1 = MIN(SL1, SL2); SLMn1.Name = "SLMn1";
      FormulaData SLMx2 = MAX(SL3, SL4); SLMx2.Name = "SLMx2";
      FormulaData SLMn2 = MIN(SL3, SL4); SLMn2.Name = "SLMn2";
      FormulaData SLMx3 = MAX(SL5, SL6); SLMx3.Name = "SLMx3";
      FormulaData SLMn3 = MIN(SL5, SL6); SLMn3.Name = "SLMn3";
      FormulaData SLMx4 = MAX(SL7, SL8); SLMx4.Name = "SLMx4";
      FormulaData SLMn4 = MIN(SL7, SL8); SLMn4.Name = "SLMn4";
      FormulaData SLMx5 = MAX(SL9, SL10); SLMx5.Name = "SLMx5";
      FormulaData SLMn5 = MIN(SL9, SL10); SLMn5.Name = "SLMn5";
      FormulaData SLMx6 = MAX(SL11, SL12); SLMx6.Name = "SLMx6";
      FormulaData SLMn6 = MIN(SL11, SL12); SLMn6.Name = "SLMn6";
      FormulaData SLMx7 = MAX(SL13, SL14); SLMx7.Name = "SLMx7";
      FormulaData SLMn7 = MIN(SL13, SL14); SLMn7.Name = "SLMn7";
      FormulaData SLMx8 = MAX(SL15, SL16); SLMx8.Name = "SLMx8";
      FormulaData SLMn8 = MIN(SL15, SL16); SLMn8.Name = "SLMn8";
      FormulaData SLMx9 = MAX(SL17, SL18); SLMx9.Name = "SLMx9";
      FormulaData SLMn9 = MIN(SL17, SL18); SLMn9.Name = "SLMn9";
      FormulaData SLMx10 = MAX(SL19, SL20); SLMx10.Name = "SLMx10";
      FormulaData SLMn10 = MIN(SL19, SL20); SLMn10.Name = "SLMn10";
      // The state per pair is +1 when CLOSE is strictly above both lines, -1 when strictly below
      // both, and otherwise 0. A close between the lines, or equal to either one, gives 0. For
      // example, lines at 100 and 104 with a close of 102 give 0, while a close of 105 gives +1.
      FormulaData Sig1 = IF(CLOSE > SLMx1, 1, IF(CLOSE < SLMn1, -1, 0)); Sig1.Name = "Sig1";
      FormulaData Sig2 = IF(CLOSE > SLMx2, 1, IF(CLOSE < SLMn2, -1, 0)); Sig2.Name = "Sig2";
      FormulaData Sig3 = IF(CLOSE > SLMx3, 1, IF(CLOSE < SLMn3, -1, 0)); Sig3.Name = "Sig3";
      FormulaData Sig4 = IF(CLOSE > SLMx4, 1, IF(CLOSE < SLMn4, -1, 0)); Sig4.Name = "Sig4";
      FormulaData Sig5 = IF(CLOSE > SLMx5, 1, IF(CLOSE < SLMn5, -1, 0)); Sig5.Name = "Sig5";
      FormulaData Sig6 = IF(CLOSE > SLMx6, 1, IF(CLOSE < SLMn6, -1, 0)); Sig6.Name = "Sig6";
      FormulaData Sig7 = IF(CLOSE > SLMx7, 1, IF(CLOSE < SLMn7, -1, 0)); Sig7.Name = "Sig7";
      FormulaData Sig8 = IF(CLOSE > SLMx8, 1, IF(CLOSE < SLMn8, -1, 0)); Sig8.Name = "Sig8";
      FormulaData Sig9 = IF(CLOSE > SLMx9, 1, IF(CLOSE < SLMn9, -1, 0)); Sig9.Name = "Sig9";
      FormulaData Sig10 = IF(CLOSE > SLMx10, 1, IF(CLOSE < SLMn10, -1, 0)); Sig10.Name = "Sig10";
      // Fixed layout constants are held as series: with highest 20, lowest 0 and width 10,
      // BandWidth is (20 - 0) / 10 = 2.
      FormulaData width = 10; width.Name = "width";
      FormulaData lowest = 0; lowest.Name = "lowest";
      FormulaData highest = 20; highest.Name = "highest";
      FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
      // Levels step down from highest by BandWidth: band1 = 18, band2 = 16, and so on to band10 =
      // 0 and band11 = -2. Eleven levels therefore bound ten strips, and the lowest strip spans 0
      // to -2.
      FormulaData band1 = highest - BandWidth; band1.Name = "band1";
      FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
      FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
      FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
      FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
      FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
      FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
      FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
      FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
      FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
      FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
      // Strip 1 lies between band1 and band2. Both branches pick the same two levels and only swap
      // which series holds which, so the strip spans 18 to 16 whatever SL19 and SL20 do. When SL19
      // and SL20 are equal, the first branch is taken.
      FormulaData track1_BR1 = IF(SL19 >= SL20, band1, band2); track1_BR1.Name = "track1_BR1";
      track1_BR1.SetAttrs("Width2,ColorBlack");
      FormulaData track2_BR1 = IF(SL19 >= SL20, band2, band1); track2_BR1.Name = "track2_BR1";
      track2_BR1.SetAttrs("Width2,ColorBlack");
      SETTEXTVISIBLE(track1_BR1, false);
      SETTEXTVISIBLE(track2_BR1, false);
      // The three fills share the strip's boundaries and differ only in their condition. Because
      // Sig10 takes only -1, 0 or +1, at most one of the three conditions holds on any bar. The
      // top strip follows Sig10, the pair with periods 30 and 50; each lower strip follows the
      // next shorter pair, ending with Sig1 in strip 10.
      FormulaData BR1Sig1 = FILLRGN(Sig10 == 1, track1_BR1, track2_BR1); BR1Sig1.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData BR1Sig2 = FILLRGN(Sig10 == -1, track1_BR1, track2_BR1); BR1Sig2.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData BR1Sig3 = FILLRGN(Sig10 == 0, track1_BR1, track2_BR1); BR1Sig3.SetAttrs("ExtendLR,Brush#FFFFD700");
      // Same pattern one step lower: strip 2 spans band2 to band3 (16 to 14) and is driven by
      // Sig9, the pair with periods 27 and 45.
      FormulaData track1_BR2 = IF(SL19 >= SL20, band2, band3); track1_BR2.Name = "track1_BR2";
      track1_BR2.SetAttrs("Width2,ColorBlack");
      FormulaData track2_BR2 = IF(SL19 >= SL20, band3, band2); track2_BR2.Name = "track2_BR2";
      track2_BR2.SetAttrs("Width2,ColorBlack");
      SETTEXTVISIBLE(track1_BR2, false);
      SETTEXTVISIBLE(track2_BR2, false);
      FormulaData BR2Sig1 = FILLRGN(Sig9 == 1, track1_BR2, track2_BR2); BR2Sig1.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData BR2Sig2 = FILLRGN(Sig9 == -1, track1_BR2, track2_BR2); BR2Sig2.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData BR2Sig3 = FILLRGN(Sig9 == 0, track1_BR2, track2_BR2); BR2Sig3.SetAttrs("ExtendLR,Brush#FFFFD700");
      // Strip 3 spans band3 to band4 (14 to 12) and is driven by Sig8, the pair with periods 24
      // and 40.
      FormulaData track1_BR3 = IF(SL19 >= SL20, band3, band4); track1_BR3.Name = "track1_BR3";
      track1_BR3.SetAttrs("Width2,ColorBlack");
      FormulaData track2_BR3 = IF(SL19 >= SL20, band4, band3); track2_BR3.Name = "track2_BR3";
      track2_BR3.SetAttrs("Width2,ColorBlack");
      SETTEXTVISIBLE(track1_BR3, false);
      SETTEXTVISIBLE(track2_BR3, false);
      FormulaData BR3Sig1 = FILLRGN(Sig8 == 1, track1_BR3, track2_BR3); BR3Sig1.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData BR3Sig2 = FILLRGN(Sig8 == -1, track1_BR3, track2_BR3); BR3Sig2.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData BR3Sig3 = FILLRGN(Sig8 == 0, track1_BR3, track2_BR3); BR3Sig3.SetAttrs("ExtendLR,Brush#FFFFD700");
      // Strip 4 spans band4 to band5 (12 to 10) and is driven by Sig7, the pair with periods 21
      // and 35.
      FormulaData track1_BR4 = IF(SL19 >= SL20, band4, band5); track1_BR4.Name = "track1_BR4";
      track1_BR4.SetAttrs("Width2,ColorBlack");
      FormulaData track2_BR4 = IF(SL19 >= SL20, band5, band4); track2_BR4.Name = "track2_BR4";
      track2_BR4.SetAttrs("Width2,ColorBlack");
      SETTEXTVISIBLE(track1_BR4, false);
      SETTEXTVISIBLE(track2_BR4, false);
      FormulaData BR4Sig1 = FILLRGN(Sig7 == 1, track1_BR4, track2_BR4); BR4Sig1.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData BR4Sig2 = FILLRGN(Sig7 == -1, track1_BR4, track2_BR4); BR4Sig2.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData BR4Sig3 = FILLRGN(Sig7 == 0, track1_BR4, track2_BR4); BR4Sig3.SetAttrs("ExtendLR,Brush#FFFFD700");
      // Strip 5 spans band5 to band6 (10 to 8) and is driven by Sig6, the pair with periods 18 and
      // 30; it is the last strip using the first pair of +1 and -1 brushes.
      FormulaData track1_BR5 = IF(SL19 >= SL20, band5, band6); track1_BR5.Name = "track1_BR5";
      track1_BR5.SetAttrs("Width2,ColorBlack");
      FormulaData track2_BR5 = IF(SL19 >= SL20, band6, band5); track2_BR5.Name = "track2_BR5";
      track2_BR5.SetAttrs("Width2,ColorBlack");
      SETTEXTVISIBLE(track1_BR5, false);
      SETTEXTVISIBLE(track2_BR5, false);
      FormulaData BR5Sig1 = FILLRGN(Sig6 == 1, track1_BR5, track2_BR5); BR5Sig1.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData BR5Sig2 = FILLRGN(Sig6 == -1, track1_BR5, track2_BR5); BR5Sig2.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData BR5Sig3 = FILLRGN(Sig6 == 0, track1_BR5, track2_BR5); BR5Sig3.SetAttrs("ExtendLR,Brush#FFFFD700");
      // Strip 6 starts the lower half. From here on, the +1 and -1 fills use a second pair of
      // brushes, while the 0 fill keeps the brush used in strips 1 to 5. This strip spans band6 to
      // band7 (8 to 6) and is driven by Sig5, with periods 15 and 25.
      FormulaData track1_BR6 = IF(SL19 >= SL20, band6, band7); track1_BR6.Name = "track1_BR6";
      track1_BR6.SetAttrs("Width2,ColorBlack");
      FormulaData track2_BR6 = IF(SL19 >= SL20, band7, band6); track2_BR6.Name = "track2_BR6";
      track2_BR6.SetAttrs("Width2,ColorBlack");
      SETTEXTVISIBLE(track1_BR6, false);
      SETTEXTVISIBLE(track2_BR6, false);
      FormulaData BR6Sig1 = FILLRGN(Sig5 == 1, track1_BR6, track2_BR6); BR6Sig1.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData BR6Sig2 = FILLRGN(Sig5 == -1, track1_BR6, track2_BR6); BR6Sig2.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData BR6Sig3 = FILLRGN(Sig5 == 0, track1_BR6, track2_BR6); BR6Sig3.SetAttrs("ExtendLR,Brush#FFFFD700");
      // Strip 7 spans band7 to band8 (6 to 4) and is driven by Sig4, the pair with periods 12 and
      // 20.
      FormulaData track1_BR7 = IF(SL19 >= SL20, band7, band8); track1_BR7.Name = "track1_BR7";
      track1_BR7.SetAttrs("Width2,ColorBlack");
      FormulaData track2_BR7 = IF(SL19 >= SL20, band8, band7); track2_BR7.Name = "track2_BR7";
      track2_BR7.SetAttrs("Width2,ColorBlack");
      SETTEXTVISIBLE(track1_BR7, false);
      SETTEXTVISIBLE(track2_BR7, false);
      FormulaData BR7Sig1 = FILLRGN(Sig4 == 1, track1_BR7, track2_BR7); BR7Sig1.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData BR7Sig2 = FILLRGN(Sig4 == -1, track1_BR7, track2_BR7); BR7Sig2.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData BR7Sig3 = FILLRGN(Sig4 == 0, track1_BR7, track2_BR7); BR7Sig3.SetAttrs("ExtendLR,Brush#FFFFD700");
      // Strip 8 spans band8 to band9 (4 to 2) and is driven by Sig3, the pair with periods 9 and
      // 15.
      FormulaData track1_BR8 = IF(SL19 >= SL20, band8, band9); track1_BR8.Name = "track1_BR8";
      track1_BR8.SetAttrs("Width2,ColorBlack");
      FormulaData track2_BR8 = IF(SL19 >= SL20, band9, band8); track2_BR8.Name = "track2_BR8";
      track2_BR8.SetAttrs("Width2,ColorBlack");
      SETTEXTVISIBLE(track1_BR8, false);
      SETTEXTVISIBLE(track2_BR8, false);
      FormulaData BR8Sig1 = FILLRGN(Sig3 == 1, track1_BR8, track2_BR8); BR8Sig1.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData BR8Sig2 = FILLRGN(Sig3 == -1, track1_BR8, track2_BR8); BR8Sig2.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData BR8Sig3 = FILLRGN(Sig3 == 0, track1_BR8, track2_BR8); BR8Sig3.SetAttrs("ExtendLR,Brush#FFFFD700");
      // Strip 9 spans band9 to band10 (2 to 0) and is driven by Sig2, the pair with periods 6 and
      // 10.
      FormulaData track1_BR9 = IF(SL19 >= SL20, band9, band10); track1_BR9.Name = "track1_BR9";
      track1_BR9.SetAttrs("Width2,ColorBlack");
      FormulaData track2_BR9 = IF(SL19 >= SL20, band10, band9); track2_BR9.Name = "track2_BR9";
      track2_BR9.SetAttrs("Width2,ColorBlack");
      SETTEXTVISIBLE(track1_BR9, false);
      SETTEXTVISIBLE(track2_BR9, false);
      FormulaData BR9Sig1 = FILLRGN(Sig2 == 1, track1_BR9, track2_BR9); BR9Sig1.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData BR9Sig2 = FILLRGN(Sig2 == -1, track1_BR9, track2_BR9); BR9Sig2.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData BR9Sig3 = FILLRGN(Sig2 == 0, track1_BR9, track2_BR9); BR9Sig3.SetAttrs("ExtendLR,Brush#FFFFD700");
      // The bottom strip spans band10 = 0 to band11 = -2 and is driven by Sig1, the fastest pair,
      // with periods 3 and 5.
      FormulaData track1_BR10 = IF(SL19 >= SL20, band10, band11); track1_BR10.Name = "track1_BR10";
      track1_BR10.SetAttrs("Width2,ColorBlack");
      FormulaData track2_BR10 = IF(SL19 >= SL20, band11, band10); track2_BR10.Name = "track2_BR10";
      track2_BR10.SetAttrs("Width2,ColorBlack");
      SETTEXTVISIBLE(track1_BR10, false);
      SETTEXTVISIBLE(track2_BR10, false);
      FormulaData BR10Sig1 = FILLRGN(Sig1 == 1, track1_BR10, track2_BR10); BR10Sig1.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData BR10Sig2 = FILLRGN(Sig1 == -1, track1_BR10, track2_BR10); BR10Sig2.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData BR10Sig3 = FILLRGN(Sig1 == 0, track1_BR10, track2_BR10); BR10Sig3.SetAttrs("ExtendLR,Brush#FFFFD700");
      // The package lists five series per strip, from top to bottom: the strip's two boundary
      // lines followed by its +1, -1 and 0 fills, fifty in total. The SL, SLMx, SLMn, Sig and band
      // series are intermediate and are not returned, so adding a strip means extending this array
      // as well.
      return new FormulaPackage(
        new FormulaData[]{
          track1_BR1, track2_BR1, BR1Sig1, BR1Sig2, BR1Sig3, 
          track1_BR2, track2_BR2, BR2Sig1, BR2Sig2, BR2Sig3, 
          track1_BR3, track2_BR3, BR3Sig1, BR3Sig2, BR3Sig3, 
          track1_BR4, track2_BR4, BR4Sig1, BR4Sig2, BR4Sig3, 
          track1_BR5, track2_BR5, BR5Sig1, BR5Sig2, BR5Sig3, 
          track1_BR6, track2_BR6, BR6Sig1, BR6Sig2, BR6Sig3, 
          track1_BR7, track2_BR7, BR7Sig1, BR7Sig2, BR7Sig3, 
          track1_BR8, track2_BR8, BR8Sig1, BR8Sig2, BR8Sig3, 
          track1_BR9, track2_BR9, BR9Sig1, BR9Sig2, BR9Sig3, 
          track1_BR10, track2_BR10, BR10Sig1, BR10Sig2, BR10Sig3
        }, ""
      );
    } // end Run

    /// <summary>
    /// The display name is the short label Bands, and the description is left empty.
    /// </summary>
    public override string LongName => "Bands";
    public override string Description => "";

  }    // end class
}      // end namespace
