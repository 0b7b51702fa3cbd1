/*
 * Draws a stacked heat strip of ten stochastic RSI readings on a fixed 0 to 100 scale, plus a line
 * that counts how many of them are bullish. Run first builds a stochastic RSI for each of ten
 * periods, from 9 to 90 in steps of 9, and turns each one into a 0 or 1 flag at the 0.5 midpoint.
 * It then places each flag in its own ten-unit strip between two flat band levels, with the
 * longest period at the top. Each strip is shaded with one brush while its flag is 1 and with the
 * other while it is 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
  /// <summary>
  /// Formula listed under the "HK" user category; all of its output comes from the single Run
  /// override.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_StochRSI_9_Thru_90 : FormulaBase
  {
    public HK_Oracle_Bands_StochRSI_9_Thru_90() : base() { }

    public override string LongName
    {
      get { return "Bands"; }
    }
    public override string Description
    {
      get { return ""; }
    }
    /// <summary>
    /// Builds every series in one pass and returns the visible ones as a package; every window
    /// length and band level is fixed inside the method, not taken as a parameter.
    /// </summary>
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      // Assigned before any series is built, so that CLOSE, HIGH and LOW come from the provider
      // passed to this call.
      DataProvider = DP;
      // The period-9 pair: a 9-bar RSI of the close, then that RSI rescaled over its own last 9
      // bars.
      FormulaData WRSI5 = RSI(CLOSE, 9); WRSI5.Name = "WRSI5";
      // Stochastic of the RSI: where the current RSI sits between its lowest and highest value in
      // the window, giving 0 at the window low and 1 at the window high. For example, RSI 60 with
      // a window low of 40 and a window high of 80 gives (60-40)/(80-40) = 0.5.
      FormulaData STOCHRSI5 = (WRSI5 - LLV(WRSI5, 9)) / (HHV(WRSI5, 9) - LLV(WRSI5, 9)); STOCHRSI5.Name = "STOCHRSI5";

      // Each further pair repeats the same formula with the RSI period and the stochastic window
      // both set to the next multiple of 9, up to 90 for STOCHRSI50.
      FormulaData WRSI10 = RSI(CLOSE, 18); WRSI10.Name = "WRSI10";
      FormulaData STOCHRSI10 = (WRSI10 - LLV(WRSI10, 18)) / (HHV(WRSI10, 18) - LLV(WRSI10, 18)); STOCHRSI10.Name = "STOCHRSI10";

      FormulaData WRSI15 = RSI(CLOSE, 27); WRSI15.Name = "WRSI15";
      FormulaData STOCHRSI15 = (WRSI15 - LLV(WRSI15, 27)) / (HHV(WRSI15, 27) - LLV(WRSI15, 27)); STOCHRSI15.Name = "STOCHRSI15";

      FormulaData WRSI20 = RSI(CLOSE, 36); WRSI20.Name = "WRSI20";
      FormulaData STOCHRSI20 = (WRSI20 - LLV(WRSI20, 36)) / (HHV(WRSI20, 36) - LLV(WRSI20, 36)); STOCHRSI20.Name = "STOCHRSI20";

      FormulaData WRSI25 = RSI(CLOSE, 45); WRSI25.Name = "WRSI25";
      FormulaData STOCHRSI25 = (WRSI25 - LLV(WRSI25, 45)) / (HHV(WRSI25, 45) - LLV(WRSI25, 45)); STOCHRSI25.Name = "STOCHRSI25";

      FormulaData WRSI30 = RSI(CLOSE, 54); WRSI30.Name = "WRSI30";
      FormulaData STOCHRSI30 = (WRSI30 - LLV(WRSI30, 54)) / (HHV(WRSI30, 54) - LLV(WRSI30, 54)); STOCHRSI30.Name = "STOCHRSI30";

      FormulaData WRSI35 = RSI(CLOSE, 63); WRSI35.Name = "WRSI35";
      FormulaData STOCHRSI35 = (WRSI35 - LLV(WRSI35, 63)) / (HHV(WRSI35, 63) - LLV(WRSI35, 63)); STOCHRSI35.Name = "STOCHRSI35";

      FormulaData WRSI40 = RSI(CLOSE, 72); WRSI40.Name = "WRSI40";
      FormulaData STOCHRSI40 = (WRSI40 - LLV(WRSI40, 72)) / (HHV(WRSI40, 72) - LLV(WRSI40, 72)); STOCHRSI40.Name = "STOCHRSI40";

      FormulaData WRSI45 = RSI(CLOSE, 81); WRSI45.Name = "WRSI45";
      FormulaData STOCHRSI45 = (WRSI45 - LLV(WRSI45, 81)) / (HHV(WRSI45, 81) - LLV(WRSI45, 81)); STOCHRSI45.Name = "STOCHRSI45";

      FormulaData WRSI50 = RSI(CLOSE, 90); WRSI50.Name = "WRSI50";
      FormulaData STOCHRSI50 = (WRSI50 - LLV(WRSI50, 90)) / (HHV(WRSI50, 90) - LLV(WRSI50, 90)); STOCHRSI50.Name = "STOCHRSI50";

      //================= BAND==================

      FormulaData width = (FormulaData)11; width.Name = "width";
      // Together with width these constants fix the grid: a range of 110 above 0 is cut into 11
      // equal steps.
      FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
      FormulaData highest = (FormulaData)110; highest.Name = "highest";

      // (110 - 0) / 11 = 10, so every band sits 10 units below the one before it.
      var BandWidth = (highest - lowest) / (width); BandWidth.Name = "BandWidth";
      // band1 is 110 - 10 = 100, and the chain below walks down to band11 = 0. This gives ten
      // strips of height 10, one for each period.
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
      // A flag is 1 when the stochastic RSI is at or above its midpoint of 0.5, otherwise 0; the
      // other nine flags below use the same test.
      var A5 = IF(STOCHRSI5 >= 0.5, 1, 0); A5.Name = "A5";
      var A10 = IF(STOCHRSI10 >= 0.5, 1, 0); A10.Name = "A10";
      var A15 = IF(STOCHRSI15 >= 0.5, 1, 0); A15.Name = "A15";
      var A20 = IF(STOCHRSI20 >= 0.5, 1, 0); A20.Name = "A20";
      var A25 = IF(STOCHRSI25 >= 0.5, 1, 0); A25.Name = "A25";
      var A30 = IF(STOCHRSI30 >= 0.5, 1, 0); A30.Name = "A30";
      var A35 = IF(STOCHRSI35 >= 0.5, 1, 0); A35.Name = "A35";
      var A40 = IF(STOCHRSI40 >= 0.5, 1, 0); A40.Name = "A40";
      var A45 = IF(STOCHRSI45 >= 0.5, 1, 0); A45.Name = "A45";
      var A50 = IF(STOCHRSI50 >= 0.5, 1, 0); A50.Name = "A50";

      // Number of flags set, times 10, so it runs from 0 to 100 on the same scale as the bands.
      // For example, seven flags set gives 70.
      var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
      // Three-bar simple average of Total; Totals of 60, 70 and 80 give 70.
      var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
      // The period-90 flag owns the top strip, between band1 (100) and band2 (90). track1 is the
      // upper edge while the flag is 1 and the lower edge while it is 0, and track2 always holds
      // the opposite level.
      var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
      var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
      // Shades the region between the two tracks on bars where the flag is 1.
      var AR50Long = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50Long.SetAttrs("Brush#70008000");
      // Same region, shaded with the second brush on bars where the flag is 0. At most one of the
      // two fills can be active on any bar.
      var AR50Short = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50Short.SetAttrs("Brush#70800000");
      // Each shorter period uses the next strip down, so period 81 sits between 90 and 80 and so
      // on. The track swap and the pair of fills follow the same pattern as the period-90 strip.
      var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
      var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
      var AR45Long = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45Long.SetAttrs("Brush#70008000");
      var AR45Short = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45Short.SetAttrs("Brush#70800000");
      var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
      var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
      var AR40Long = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40Long.SetAttrs("Brush#70008000");
      var AR40Short = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40Short.SetAttrs("Brush#70800000");
      var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
      var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
      var AR35Long = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35Long.SetAttrs("Brush#70008000");
      var AR35Short = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35Short.SetAttrs("Brush#70800000");
      var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
      var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
      var AR30Long = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30Long.SetAttrs("Brush#70008000");
      var AR30Short = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30Short.SetAttrs("Brush#70800000");
      var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
      var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
      var AR25Long = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25Long.SetAttrs("Brush#70008000");
      var AR25Short = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25Short.SetAttrs("Brush#70800000");
      var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
      var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
      var AR20Long = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20Long.SetAttrs("Brush#70008000");
      var AR20Short = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20Short.SetAttrs("Brush#70800000");
      var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
      var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
      var AR15Long = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15Long.SetAttrs("Brush#70008000");
      var AR15Short = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15Short.SetAttrs("Brush#70800000");
      var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
      var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
      var AR10Long = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10Long.SetAttrs("Brush#70008000");
      var AR10Short = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10Short.SetAttrs("Brush#70800000");
      // The period-9 flag takes the bottom strip, between band10 (10) and band11 (0).
      var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
      var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
      var AR5Long = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5Long.SetAttrs("Brush#70008000");
      var AR5Short = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5Short.SetAttrs("Brush#70800000");

      // Hides the value text of all twenty track lines; Total and TotalA keep theirs.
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
      // The order of this array is the order the series are handed back: Total and TotalA first,
      // then each strip's two tracks and two fills from the top strip down. The stochastic RSIs,
      // the flags and the band levels are not returned directly; they appear only through the
      // tracks and fills.
      return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50Long, AR50Short, track1_AR45, track2_AR45, AR45Long, AR45Short, track1_AR40, track2_AR40, AR40Long, AR40Short, track1_AR35, track2_AR35, AR35Long, AR35Short, track1_AR30, track2_AR30, AR30Long, AR30Short
        , track1_AR25, track2_AR25, AR25Long, AR25Short, track1_AR20, track2_AR20, AR20Long, AR20Short, track1_AR15, track2_AR15, AR15Long, AR15Short, track1_AR10, track2_AR10, AR10Long, AR10Short
        , track1_AR5, track2_AR5, AR5Long, AR5Short }, "");
    }
  }
}
