/*
 * Builds a chart formula from ten pairs of series made by RWI_H and RWI_L, one pair for each
 * setting from 5 to 50 in steps of 5. Each pair is compared into a flag passed as 1 or 0 to IF.
 * The flags are summed and scaled into Total, and MA is applied to Total with 3. Each flag also
 * sets the order of two fixed horizontal levels, which draws one shaded row per setting. The rows
 * are stacked from the 5 setting at the bottom to the 50 setting at the top of a 0 to 100 scale.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_RWI_5_Thru_50 : FormulaBase
  {

    /// <summary>
    /// Everything is computed in one straight pass with no loops or branches in C#. Each series is
    /// built from the ones above it, so a reordered line must still come after every variable it
    /// uses.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // The inherited DataProvider is set from the argument before any series is built, so every
      // later call in this method runs after it is in place.
      DataProvider = DP;
      // Each pair is called with the same two arguments, and the second runs 5, 10, ... 50. The
      // first is about half of the second: 3 for 5, 8 for 15, 17 for 35. Changing a pair here
      // changes only that row and its share of Total.
      var RWIH5 = RWI_H(3, 5);
      RWIH5.Name = "RWIH5";
      RWIH5.SetAttrs("colorblue");
      var RWIL5 = RWI_L(3, 5);
      RWIL5.Name = "RWIL5";
      RWIL5.SetAttrs("colorred");

      var RWIH10 = RWI_H(5, 10);
      RWIH10.Name = "RWIH10";
      RWIH10.SetAttrs("colorblue");
      var RWIL10 = RWI_L(5, 10);
      RWIL10.Name = "RWIL10";
      RWIL10.SetAttrs("colorred");

      var RWIH15 = RWI_H(8, 15);
      RWIH15.Name = "RWIH15";
      RWIH15.SetAttrs("colorblue");
      var RWIL15 = RWI_L(8, 15);
      RWIL15.Name = "RWIL15";
      RWIL15.SetAttrs("colorred");

      var RWIH20 = RWI_H(10, 20);
      RWIH20.Name = "RWIH20";
      RWIH20.SetAttrs("colorblue");
      var RWIL20 = RWI_L(10, 20);
      RWIL20.Name = "RWIL20";
      RWIL20.SetAttrs("colorred");

      var RWIH25 = RWI_H(13, 25);
      RWIH25.Name = "RWIH25";
      RWIH25.SetAttrs("colorblue");
      var RWIL25 = RWI_L(13, 25);
      RWIL25.Name = "RWIL25";
      RWIL25.SetAttrs("colorred");

      var RWIH30 = RWI_H(15, 30);
      RWIH30.Name = "RWIH30";
      RWIH30.SetAttrs("colorblue");
      var RWIL30 = RWI_L(15, 30);
      RWIL30.Name = "RWIL30";
      RWIL30.SetAttrs("colorred");

      var RWIH35 = RWI_H(17, 35);
      RWIH35.Name = "RWIH35";
      RWIH35.SetAttrs("colorblue");
      var RWIL35 = RWI_L(17, 35);
      RWIL35.Name = "RWIL35";
      RWIL35.SetAttrs("colorred");

      var RWIH40 = RWI_H(20, 40);
      RWIH40.Name = "RWIH40";
      RWIH40.SetAttrs("colorblue");
      var RWIL40 = RWI_L(20, 40);
      RWIL40.Name = "RWIL40";
      RWIL40.SetAttrs("colorred");

      var RWIH45 = RWI_H(22, 45);
      RWIH45.Name = "RWIH45";
      RWIH45.SetAttrs("colorblue");
      var RWIL45 = RWI_L(22, 45);
      RWIL45.Name = "RWIL45";
      RWIL45.SetAttrs("colorred");

      var RWIH50 = RWI_H(25, 50);
      RWIH50.Name = "RWIH50";
      RWIH50.SetAttrs("colorblue");
      var RWIL50 = RWI_L(25, 50);
      RWIL50.Name = "RWIL50";
      RWIL50.SetAttrs("colorred");
      // The band grid is fixed, not taken from price data. With highest 110, lowest 0 and width
      // 11, BandWidth is (110 - 0) / 11 = 10.
      FormulaData width = 11; width.Name = "width";
      FormulaData lowest = 0; lowest.Name = "lowest";
      FormulaData highest = 110; highest.Name = "highest";
      var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
      // Each band steps down by BandWidth from the one above, so band1 is 100, band2 is 90, and so
      // on down to band11 at 0. Eleven levels bound ten rows, one row per setting.
      var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
      var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
      var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
      var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
      var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
      var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
      var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
      var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
      var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
      var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
      var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
      var TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";

      // Each flag is 1 when the first series of its pair is at or above the second. A tie lands on
      // the >= side and also gives 1.
      var A5 = IF(RWIH5 >= RWIL5, 1, 0); A5.Name = "A5";
      var A10 = IF(RWIH10 >= RWIL10, 1, 0); A10.Name = "A10";
      var A15 = IF(RWIH15 >= RWIL15, 1, 0); A15.Name = "A15";
      var A20 = IF(RWIH20 >= RWIL20, 1, 0); A20.Name = "A20";
      var A25 = IF(RWIH25 >= RWIL25, 1, 0); A25.Name = "A25";
      var A30 = IF(RWIH30 >= RWIL30, 1, 0); A30.Name = "A30";
      var A35 = IF(RWIH35 >= RWIL35, 1, 0); A35.Name = "A35";
      var A40 = IF(RWIH40 >= RWIL40, 1, 0); A40.Name = "A40";
      var A45 = IF(RWIH45 >= RWIL45, 1, 0); A45.Name = "A45";
      var A50 = IF(RWIH50 >= RWIL50, 1, 0); A50.Name = "A50";

      // With each flag at 1 or 0, the sum of the ten flags times 10 runs from 0 to 100 in steps of
      // 10. For example, seven pairs where the first series is at or above the second give Total =
      // 70.
      var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
      // TotalA applies MA to Total with 3 and is styled apart from it with a red line.
      var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
      
      // The 50 setting gets the top row, between band1 (100) and band2 (90). When A50 is 1, track1
      // is the upper edge and track2 the lower. When A50 is 0 the two swap, so the same strip is
      // covered either way. Only the choice of fill below shows which state holds.
      var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
      var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
      // The two fills use the same pair of tracks with opposite conditions, A50 == 1 and A50 == 0.
      // Exactly one of them applies on each bar, and each has its own brush, so the row's shading
      // shows the flag.
      var Fill1_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); Fill1_AR50.SetAttrs("Brush#70008000");
      var Fill2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); Fill2_AR50.SetAttrs("Brush#70800000");
      // Each following row moves down one band step and pairs with the next smaller setting. The
      // pattern is the same as the 50 row above.
      var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
      var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
      var Fill1_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); Fill1_AR45.SetAttrs("Brush#70008000");
      var Fill2_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); Fill2_AR45.SetAttrs("Brush#70800000");
      var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
      var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
      var Fill1_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); Fill1_AR40.SetAttrs("Brush#70008000");
      var Fill2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); Fill2_AR40.SetAttrs("Brush#70800000");
      var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
      var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
      var Fill1_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); Fill1_AR35.SetAttrs("Brush#70008000");
      var Fill2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); Fill2_AR35.SetAttrs("Brush#70800000");
      var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
      var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
      var Fill1_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); Fill1_AR30.SetAttrs("Brush#70008000");
      var Fill2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); Fill2_AR30.SetAttrs("Brush#70800000");
      var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
      var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
      var Fill1_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); Fill1_AR25.SetAttrs("Brush#70008000");
      var Fill2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); Fill2_AR25.SetAttrs("Brush#70800000");
      var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
      var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
      var Fill1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); Fill1_AR20.SetAttrs("Brush#70008000");
      var Fill2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); Fill2_AR20.SetAttrs("Brush#70800000");
      var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
      var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
      var Fill1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); Fill1_AR15.SetAttrs("Brush#70008000");
      var Fill2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); Fill2_AR15.SetAttrs("Brush#70800000");
      var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
      var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
      var Fill1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); Fill1_AR10.SetAttrs("Brush#70008000");
      var Fill2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); Fill2_AR10.SetAttrs("Brush#70800000");
      // The 5 setting gets the bottom row, between band10 (10) and band11 (0). This completes the
      // stack of ten rows over the 0 to 100 range that Total also spans.
      var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
      var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
      var Fill1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); Fill1_AR5.SetAttrs("Brush#70008000");
      var Fill2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); Fill2_AR5.SetAttrs("Brush#70800000");
      // SETTEXTVISIBLE is called with false for all twenty track series and for no other series. A
      // new row's tracks would need the same two calls to match.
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

      // The package holds Total and TotalA first, then four series per row from the 50 setting
      // down to the 5 setting. The RWI pairs, flags and band levels are not listed, so the bands
      // reach the output only through the tracks that choose between them.
      return new FormulaPackage(new FormulaData[] {
        Total, TotalA, track1_AR50, track2_AR50, Fill1_AR50, Fill2_AR50,
        track1_AR45, track2_AR45, Fill1_AR45, Fill2_AR45,
        track1_AR40, track2_AR40, Fill1_AR40, Fill2_AR40,
        track1_AR35, track2_AR35, Fill1_AR35, Fill2_AR35,
        track1_AR30, track2_AR30, Fill1_AR30, Fill2_AR30,
        track1_AR25, track2_AR25, Fill1_AR25, Fill2_AR25,
        track1_AR20, track2_AR20, Fill1_AR20, Fill2_AR20,
        track1_AR15, track2_AR15, Fill1_AR15, Fill2_AR15,
        track1_AR10, track2_AR10, Fill1_AR10, Fill2_AR10,
        track1_AR5, track2_AR5, Fill1_AR5, Fill2_AR5
        }, "");
    }

    /// <summary>
    /// The long name returned for this formula is the fixed string "Bands".
    /// </summary>
    public override string LongName
    {
      get { return "Bands"; }
    }

    /// <summary>
    /// The description is an empty string.
    /// </summary>
    public override string Description
    {
      get { return ""; }
    }
  }
}
