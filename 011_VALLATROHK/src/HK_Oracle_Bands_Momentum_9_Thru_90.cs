/*
 * Builds a momentum breadth study from closing prices. For each lag of 9, 18, 27 and so on up to
 * 90 bars, it marks whether the close is at or above the close that many bars back. It sums those
 * ten marks into a 0 to 100 score with a 3-bar average. It also draws each mark as a coloured
 * strip in its own 10-unit band of a fixed 0 to 110 scale. All of this happens in one call to Run,
 * which returns the two score lines followed by a group of two tracks and two fills per lag,
 * longest lag first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
  /// <summary>
  /// Listed under the "HK" user category. The class keeps no state of its own apart from the
  /// provider that Run assigns, and every series is a local rebuilt on each call.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Momentum_9_Thru_90 : FormulaBase {
    public HK_Oracle_Bands_Momentum_9_Thru_90() {}

    /// <summary>
    /// Works on whole series rather than single bars. Statement order matters only where a later
    /// series is built from an earlier one, as the flags are from the momentum values and the
    /// strips from the flags and bands.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
      // Set first, ahead of every series built from CLOSE below.
      this.DataProvider = DP;
      // Momentum over 9 bars is the close minus the close 9 bars earlier. The lags step by 9 up to
      // 90, so the suffix in each name is not the lag: MTM5 uses 9 bars and MTM50 uses 90.
      var MTM5 = CLOSE - REF(CLOSE, 9);
      MTM5.Name = "MTM5";
      var MTM10 = CLOSE - REF(CLOSE, 18);
      MTM10.Name = "MTM10";
      var MTM15 = CLOSE - REF(CLOSE, 27);
      MTM15.Name = "MTM15";
      var MTM20 = CLOSE - REF(CLOSE, 36);
      MTM20.Name = "MTM20";
      var MTM25 = CLOSE - REF(CLOSE, 45);
      MTM25.Name = "MTM25";
      var MTM30 = CLOSE - REF(CLOSE, 54);
      MTM30.Name = "MTM30";
      var MTM35 = CLOSE - REF(CLOSE, 63);
      MTM35.Name = "MTM35";
      var MTM40 = CLOSE - REF(CLOSE, 72);
      MTM40.Name = "MTM40";
      var MTM45 = CLOSE - REF(CLOSE, 81);
      MTM45.Name = "MTM45";
      var MTM50 = CLOSE - REF(CLOSE, 90);
      MTM50.Name = "MTM50";
      // Each flag is 1 when its momentum is zero or positive and 0 when it is negative, so an
      // unchanged close counts as up. For example, a close of 105 now against 100 nine bars back
      // gives MTM5 = 5 and A5 = 1.
      var A5 = IF(MTM5 >= 0, 1, 0);
      A5.Name = "A5";
      var A10 = IF(MTM10 >= 0, 1, 0);
      A10.Name = "A10";
      var A15 = IF(MTM15 >= 0, 1, 0);
      A15.Name = "A15";
      var A20 = IF(MTM20 >= 0, 1, 0);
      A20.Name = "A20";
      var A25 = IF(MTM25 >= 0, 1, 0);
      A25.Name = "A25";
      var A30 = IF(MTM30 >= 0, 1, 0);
      A30.Name = "A30";
      var A35 = IF(MTM35 >= 0, 1, 0);
      A35.Name = "A35";
      var A40 = IF(MTM40 >= 0, 1, 0);
      A40.Name = "A40";
      var A45 = IF(MTM45 >= 0, 1, 0);
      A45.Name = "A45";
      var A50 = IF(MTM50 >= 0, 1, 0);
      A50.Name = "A50";
      // Counts the up flags and scales by 10, giving 0 to 100 in steps of 10. For example, seven
      // of the ten lags up gives 70.
      var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      // A three-bar moving average of Total that smooths its steps. For example, 70, 80 and 90
      // average to 80.
      var TotalA = MA(Total, 3);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");
      // The fixed scale has 11 bands over 0 to 110, so BandWidth is (110 - 0) / 11 = 10.
      FormulaData width = 11;
      width.Name = "width";
      FormulaData lowest = 0;
      lowest.Name = "lowest";
      FormulaData highest = 110;
      highest.Name = "highest";
      var BandWidth = (highest - lowest) / width;
      BandWidth.Name = "BandWidth";
      // Each band sits one BandWidth below the previous one: band1 = 100, band2 = 90, and so on
      // down to band11 = 0. Changing width, lowest or highest moves every band, and the ten strips
      // below need all eleven levels.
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
      // The 90-bar flag gets the top strip, between band1 (100) and band2 (90). Both tracks always
      // lie on these two levels. The flag only decides which track is on top: track1 is upper when
      // the flag is 1 and lower when it is 0.
      var track1_AR50 = IF(A50 == 1, band1, band2);
      track1_AR50.Name = "track1_AR50";
      track1_AR50.SetAttrs("width2,ColorBlack");
      var track2_AR50 = IF(A50 == 1, band2, band1);
      track2_AR50.Name = "track2_AR50";
      track2_AR50.SetAttrs("width2,ColorBlack");
      // The two fills use the same pair of tracks with opposite conditions, so on each bar exactly
      // one brush paints the strip. The first brush is used when the 90-bar flag is 1, the second
      // when it is 0.
      var filleregion_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
      filleregion_AR50.SetAttrs("Brush#70008000");
      var filleregion2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
      filleregion2_AR50.SetAttrs("Brush#70800000");
      // The same pattern repeats one band lower for each shorter lag. Reading the strips from top
      // to bottom therefore goes from the longest lookback to the shortest.
      var track1_AR45 = IF(A45 == 1, band2, band3);
      track1_AR45.Name = "track1_AR45";
      track1_AR45.SetAttrs("width2,ColorBlack");
      var track2_AR45 = IF(A45 == 1, band3, band2);
      track2_AR45.Name = "track2_AR45";
      track2_AR45.SetAttrs("width2,ColorBlack");
      var filleregion_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
      filleregion_AR45.SetAttrs("Brush#70008000");
      var filleregion2_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
      filleregion2_AR45.SetAttrs("Brush#70800000");
      var track1_AR40 = IF(A40 == 1, band3, band4);
      track1_AR40.Name = "track1_AR40";
      track1_AR40.SetAttrs("width2,ColorBlack");
      var track2_AR40 = IF(A40 == 1, band4, band3);
      track2_AR40.Name = "track2_AR40";
      track2_AR40.SetAttrs("width2,ColorBlack");
      var filleregion_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
      filleregion_AR40.SetAttrs("Brush#70008000");
      var filleregion2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
      filleregion2_AR40.SetAttrs("Brush#70800000");
      var track1_AR35 = IF(A35 == 1, band4, band5);
      track1_AR35.Name = "track1_AR35";
      track1_AR35.SetAttrs("width2,ColorBlack");
      var track2_AR35 = IF(A35 == 1, band5, band4);
      track2_AR35.Name = "track2_AR35";
      track2_AR35.SetAttrs("width2,ColorBlack");
      var filleregion_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
      filleregion_AR35.SetAttrs("Brush#70008000");
      var filleregion2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
      filleregion2_AR35.SetAttrs("Brush#70800000");
      var track1_AR30 = IF(A30 == 1, band5, band6);
      track1_AR30.Name = "track1_AR30";
      track1_AR30.SetAttrs("width2,ColorBlack");
      var track2_AR30 = IF(A30 == 1, band6, band5);
      track2_AR30.Name = "track2_AR30";
      track2_AR30.SetAttrs("width2,ColorBlack");
      var filleregion_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
      filleregion_AR30.SetAttrs("Brush#70008000");
      var filleregion2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
      filleregion2_AR30.SetAttrs("Brush#70800000");
      var track1_AR25 = IF(A25 == 1, band6, band7);
      track1_AR25.Name = "track1_AR25";
      track1_AR25.SetAttrs("width2,ColorBlack");
      var track2_AR25 = IF(A25 == 1, band7, band6);
      track2_AR25.Name = "track2_AR25";
      track2_AR25.SetAttrs("width2,ColorBlack");
      var filleregion_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
      filleregion_AR25.SetAttrs("Brush#70008000");
      var filleregion2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
      filleregion2_AR25.SetAttrs("Brush#70800000");
      var track1_AR20 = IF(A20 == 1, band7, band8);
      track1_AR20.Name = "track1_AR20";
      track1_AR20.SetAttrs("width2,ColorBlack");
      var track2_AR20 = IF(A20 == 1, band8, band7);
      track2_AR20.Name = "track2_AR20";
      track2_AR20.SetAttrs("width2,ColorBlack");
      var filleregion_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
      filleregion_AR20.SetAttrs("Brush#70008000");
      var filleregion2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
      filleregion2_AR20.SetAttrs("Brush#70800000");
      var track1_AR15 = IF(A15 == 1, band8, band9);
      track1_AR15.Name = "track1_AR15";
      track1_AR15.SetAttrs("width2,ColorBlack");
      var track2_AR15 = IF(A15 == 1, band9, band8);
      track2_AR15.Name = "track2_AR15";
      track2_AR15.SetAttrs("width2,ColorBlack");
      var filleregion_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
      filleregion_AR15.SetAttrs("Brush#70008000");
      var filleregion2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
      filleregion2_AR15.SetAttrs("Brush#70800000");
      var track1_AR10 = IF(A10 == 1, band9, band10);
      track1_AR10.Name = "track1_AR10";
      track1_AR10.SetAttrs("width2,ColorBlack");
      var track2_AR10 = IF(A10 == 1, band10, band9);
      track2_AR10.Name = "track2_AR10";
      track2_AR10.SetAttrs("width2,ColorBlack");
      var filleregion_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
      filleregion_AR10.SetAttrs("Brush#70008000");
      var filleregion2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
      filleregion2_AR10.SetAttrs("Brush#70800000");
      // The bottom strip, for the 9-bar flag, uses band10 (10) and band11 (0), the last level.
      // Adding another lag would need a twelfth band and a wider scale.
      var track1_AR5 = IF(A5 == 1, band10, band11);
      track1_AR5.Name = "track1_AR5";
      track1_AR5.SetAttrs("width2,ColorBlack");
      var track2_AR5 = IF(A5 == 1, band11, band10);
      track2_AR5.Name = "track2_AR5";
      track2_AR5.SetAttrs("width2,ColorBlack");
      var filleregion_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
      filleregion_AR5.SetAttrs("Brush#70008000");
      var filleregion2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
      filleregion2_AR5.SetAttrs("Brush#70800000");
      // Turns the text display off for all twenty track series. The fills and the two score lines
      // are not touched.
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
      // Output order is Total and TotalA first, then each lag's two tracks and two fills, from the
      // 90-bar flag down to the 9-bar one. The second argument is an empty string.
      return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, filleregion_AR50, filleregion2_AR50, track1_AR45, track2_AR45, filleregion_AR45, filleregion2_AR45, track1_AR40, track2_AR40, filleregion_AR40, filleregion2_AR40, track1_AR35, track2_AR35, filleregion_AR35, filleregion2_AR35, track1_AR30, track2_AR30, filleregion_AR30, filleregion2_AR30, track1_AR25, track2_AR25, filleregion_AR25, filleregion2_AR25, track1_AR20, track2_AR20, filleregion_AR20, filleregion2_AR20, track1_AR15, track2_AR15, filleregion_AR15, filleregion2_AR15, track1_AR10, track2_AR10, filleregion_AR10, filleregion2_AR10, track1_AR5, track2_AR5, filleregion_AR5, filleregion2_AR5}, "");
    }

    /// <summary>
    /// The display name of the study. The Description below returns an empty string.
    /// </summary>
    public override string LongName {
      get { return "Bands"; }
    }

    public override string Description {
      get { return ""; }
    }
  }
}
