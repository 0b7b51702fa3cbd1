/*
 * Builds a chart indicator from volume times the one-bar change in close, which is the RAW series.
 * RAW is smoothed by ten exponential averages with periods 9, 18, and so on up to 90. Each average
 * is reduced to a 0/1 flag that tells whether it is non-negative, and Total sums the flags as a
 * 0–100 score with a three-bar average beside it. Each flag also gets its own horizontal strip
 * between two adjacent fixed levels. The strip is painted with one of two brushes depending on the
 * flag. The strips stack from the 90-period flag at the top to the 9-period flag at the bottom.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Force_Index_9_Thru_90 : FormulaBase
  {
    public HK_Oracle_Bands_Force_Index_9_Thru_90() : base() { }

    /// <summary>
    /// Builds every series as an expression over the provider's data and returns the visible ones
    /// in one package. Nothing is kept between calls.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Stored on the base class first, because every expression below that uses V, C or the
      // series functions comes after this assignment.
      DataProvider = DP;
      // Example: volume 1000, close 50.5 and previous close 50 give RAW = 1000 × 0.5 = 500. A
      // falling close gives a negative value, and an unchanged close gives 0.
      FormulaData RAW = V * (C - REF(C, 1)); RAW.Name = "RAW";
      // The ">= 0" test counts a zero average as 1, so a flat stretch reads the same as a rising
      // one. The periods here and below step by 9 from 9 to 90, whatever the digits in the
      // variable names say.
      FormulaData A5 = IF(EMA(RAW, 9) >= 0, 1, 0); A5.Name = "A5";
      FormulaData A10 = IF(EMA(RAW, 18) >= 0, 1, 0); A10.Name = "A10";
      FormulaData A15 = IF(EMA(RAW, 27) >= 0, 1, 0); A15.Name = "A15";
      FormulaData A20 = IF(EMA(RAW, 36) >= 0, 1, 0); A20.Name = "A20";
      FormulaData A25 = IF(EMA(RAW, 45) >= 0, 1, 0); A25.Name = "A25";
      FormulaData A30 = IF(EMA(RAW, 54) >= 0, 1, 0); A30.Name = "A30";
      FormulaData A35 = IF(EMA(RAW, 63) >= 0, 1, 0); A35.Name = "A35";
      FormulaData A40 = IF(EMA(RAW, 72) >= 0, 1, 0); A40.Name = "A40";
      FormulaData A45 = IF(EMA(RAW, 81) >= 0, 1, 0); A45.Name = "A45";
      FormulaData A50 = IF(EMA(RAW, 90) >= 0, 1, 0); A50.Name = "A50";
      // Each flag is 0 or 1, so Total ranges from 0 to 100 in steps of 10. Example: seven
      // non-negative averages give 7 × 10 = 70.
      FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      // Example: Total values of 70, 80 and 90 on the last three bars give TotalA = 80.
      FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");
      // width, lowest and highest are constant series that split the range 0–110 into equal bands.
      FormulaData width = 11; width.Name = "width";
      FormulaData lowest = 0; lowest.Name = "lowest";
      FormulaData highest = 110; highest.Name = "highest";
      // (110 − 0) / 11 = 10, so the levels below fall in steps of 10.
      FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
      // Each level is the previous one minus 10: band1 = 100, band2 = 90, and so on down to band11
      // = 0. The levels are never returned themselves; they only position the strips.
      FormulaData band1 = highest - BandWidth; band1.Name = "band1";
      band1.SetAttrs("Width2,ColorBlack");
      FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
      band2.SetAttrs("Width2,ColorBlack");
      FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
      band3.SetAttrs("Width2,ColorBlack");
      FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
      band4.SetAttrs("Width2,ColorBlack");
      FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
      band5.SetAttrs("Width2,ColorBlack");
      FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
      band6.SetAttrs("Width2,ColorBlack");
      FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
      band7.SetAttrs("Width2,ColorBlack");
      FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
      band8.SetAttrs("Width2,ColorBlack");
      FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
      band9.SetAttrs("Width2,ColorBlack");
      FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
      band10.SetAttrs("Width2,ColorBlack");
      FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
      band11.SetAttrs("Width2,ColorBlack");
      // The 90-period flag owns the top strip, from 100 down to 90. When the flag is 1, track1 is
      // the upper level and track2 the lower one; when it is 0, the two lines trade places. Either
      // way, the pair spans the same strip.
      FormulaData track1_ar50 = IF(A50 == 1, band1, band2); track1_ar50.Name = "track1_AR50"; track1_ar50.SetAttrs("width2,ColorBlack");
      FormulaData track2_ar50 = IF(A50 == 1, band2, band1); track2_ar50.Name = "track2_AR50"; track2_ar50.SetAttrs("width2,ColorBlack");
      // The two fills use opposite conditions on the same pair of lines, so on each bar exactly
      // one of them applies. The brush string therefore shows the flag's current state.
      FormulaData ar50ul = FILLRGN(A50 == 1, track1_ar50, track2_ar50); ar50ul.SetAttrs("Brush#70008000");
      FormulaData ar50dl = FILLRGN(A50 == 0, track1_ar50, track2_ar50); ar50dl.SetAttrs("Brush#70800000");
      // Each following block repeats the same pattern one strip lower, pairing the next shorter
      // period with the next pair of levels.
      FormulaData track1_ar45 = IF(A45 == 1, band2, band3); track1_ar45.Name = "track1_AR45"; track1_ar45.SetAttrs("width2,ColorBlack");
      FormulaData track2_ar45 = IF(A45 == 1, band3, band2); track2_ar45.Name = "track2_AR45"; track2_ar45.SetAttrs("width2,ColorBlack");
      FormulaData ar45ul = FILLRGN(A45 == 1, track1_ar45, track2_ar45); ar45ul.SetAttrs("Brush#70008000");
      FormulaData ar45dl = FILLRGN(A45 == 0, track1_ar45, track2_ar45); ar45dl.SetAttrs("Brush#70800000");
      FormulaData track1_ar40 = IF(A40 == 1, band3, band4); track1_ar40.Name = "track1_AR40"; track1_ar40.SetAttrs("width2,ColorBlack");
      FormulaData track2_ar40 = IF(A40 == 1, band4, band3); track2_ar40.Name = "track2_AR40"; track2_ar40.SetAttrs("width2,ColorBlack");
      FormulaData ar40ul = FILLRGN(A40 == 1, track1_ar40, track2_ar40); ar40ul.SetAttrs("Brush#70008000");
      FormulaData ar40dl = FILLRGN(A40 == 0, track1_ar40, track2_ar40); ar40dl.SetAttrs("Brush#70800000");
      FormulaData track1_ar35 = IF(A35 == 1, band4, band5); track1_ar35.Name = "track1_AR35"; track1_ar35.SetAttrs("width2,ColorBlack");
      FormulaData track2_ar35 = IF(A35 == 1, band5, band4); track2_ar35.Name = "track2_AR35"; track2_ar35.SetAttrs("width2,ColorBlack");
      FormulaData ar35ul = FILLRGN(A35 == 1, track1_ar35, track2_ar35); ar35ul.SetAttrs("Brush#70008000");
      FormulaData ar35dl = FILLRGN(A35 == 0, track1_ar35, track2_ar35); ar35dl.SetAttrs("Brush#70800000");
      FormulaData track1_ar30 = IF(A30 == 1, band5, band6); track1_ar30.Name = "track1_AR30"; track1_ar30.SetAttrs("width2,ColorBlack");
      FormulaData track2_ar30 = IF(A30 == 1, band6, band5); track2_ar30.Name = "track2_AR30"; track2_ar30.SetAttrs("width2,ColorBlack");
      FormulaData ar30ul = FILLRGN(A30 == 1, track1_ar30, track2_ar30); ar30ul.SetAttrs("Brush#70008000");
      FormulaData ar30dl = FILLRGN(A30 == 0, track1_ar30, track2_ar30); ar30dl.SetAttrs("Brush#70800000");
      FormulaData track1_ar25 = IF(A25 == 1, band6, band7); track1_ar25.Name = "track1_AR25"; track1_ar25.SetAttrs("width2,ColorBlack");
      FormulaData track2_ar25 = IF(A25 == 1, band7, band6); track2_ar25.Name = "track2_AR25"; track2_ar25.SetAttrs("width2,ColorBlack");
      FormulaData ar25ul = FILLRGN(A25 == 1, track1_ar25, track2_ar25); ar25ul.SetAttrs("Brush#70008000");
      FormulaData ar25dl = FILLRGN(A25 == 0, track1_ar25, track2_ar25); ar25dl.SetAttrs("Brush#70800000");
      FormulaData track1_ar20 = IF(A20 == 1, band7, band8); track1_ar20.Name = "track1_AR20"; track1_ar20.SetAttrs("width2,ColorBlack");
      FormulaData track2_ar20 = IF(A20 == 1, band8, band7); track2_ar20.Name = "track2_AR20"; track2_ar20.SetAttrs("width2,ColorBlack");
      FormulaData ar20ul = FILLRGN(A20 == 1, track1_ar20, track2_ar20); ar20ul.SetAttrs("Brush#70008000");
      FormulaData ar20dl = FILLRGN(A20 == 0, track1_ar20, track2_ar20); ar20dl.SetAttrs("Brush#70800000");
      FormulaData track1_ar15 = IF(A15 == 1, band8, band9); track1_ar15.Name = "track1_AR15"; track1_ar15.SetAttrs("width2,ColorBlack");
      FormulaData track2_ar15 = IF(A15 == 1, band9, band8); track2_ar15.Name = "track2_AR15"; track2_ar15.SetAttrs("width2,ColorBlack");
      FormulaData ar15ul = FILLRGN(A15 == 1, track1_ar15, track2_ar15); ar15ul.SetAttrs("Brush#70008000");
      FormulaData ar15dl = FILLRGN(A15 == 0, track1_ar15, track2_ar15); ar15dl.SetAttrs("Brush#70800000");
      FormulaData track1_ar10 = IF(A10 == 1, band9, band10); track1_ar10.Name = "track1_AR10"; track1_ar10.SetAttrs("width2,ColorBlack");
      FormulaData track2_ar10 = IF(A10 == 1, band10, band9); track2_ar10.Name = "track2_AR10"; track2_ar10.SetAttrs("width2,ColorBlack");
      FormulaData ar10ul = FILLRGN(A10 == 1, track1_ar10, track2_ar10); ar10ul.SetAttrs("Brush#70008000");
      FormulaData ar10dl = FILLRGN(A10 == 0, track1_ar10, track2_ar10); ar10dl.SetAttrs("Brush#70800000");
      // The 9-period flag owns the bottom strip, from 10 down to 0, so the shortest average sits
      // at the bottom of the stack.
      FormulaData track1_ar5 = IF(A5 == 1, band10, band11); track1_ar5.Name = "track1_AR5"; track1_ar5.SetAttrs("width2,ColorBlack");
      FormulaData track2_ar5 = IF(A5 == 1, band11, band10); track2_ar5.Name = "track2_AR5"; track2_ar5.SetAttrs("width2,ColorBlack");
      FormulaData ar5ul = FILLRGN(A5 == 1, track1_ar5, track2_ar5); ar5ul.SetAttrs("Brush#70008000");
      FormulaData ar5dl = FILLRGN(A5 == 0, track1_ar5, track2_ar5); ar5dl.SetAttrs("Brush#70800000");
      // Text display is turned off for all twenty track lines; Total, TotalA and the fills are
      // left as they are.
      SETTEXTVISIBLE(track1_ar5, false);
      SETTEXTVISIBLE(track2_ar5, false);
      SETTEXTVISIBLE(track1_ar10, false);
      SETTEXTVISIBLE(track2_ar10, false);
      SETTEXTVISIBLE(track1_ar15, false);
      SETTEXTVISIBLE(track2_ar15, false);
      SETTEXTVISIBLE(track1_ar20, false);
      SETTEXTVISIBLE(track2_ar20, false);
      SETTEXTVISIBLE(track1_ar25, false);
      SETTEXTVISIBLE(track2_ar25, false);
      SETTEXTVISIBLE(track1_ar30, false);
      SETTEXTVISIBLE(track2_ar30, false);
      SETTEXTVISIBLE(track1_ar35, false);
      SETTEXTVISIBLE(track2_ar35, false);
      SETTEXTVISIBLE(track1_ar40, false);
      SETTEXTVISIBLE(track2_ar40, false);
      SETTEXTVISIBLE(track1_ar45, false);
      SETTEXTVISIBLE(track2_ar45, false);
      SETTEXTVISIBLE(track1_ar50, false);
      SETTEXTVISIBLE(track2_ar50, false);

      // The package holds 42 series: Total, TotalA, then for each strip from top to bottom its two
      // track lines followed by its two fills. Reordering this list changes the order of the
      // outputs, and leaving a series out means it is not returned.
      return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_ar50, track2_ar50, ar50ul, ar50dl, track1_ar45, track2_ar45, ar45ul, ar45dl, track1_ar40, track2_ar40, ar40ul, ar40dl, track1_ar35, track2_ar35, ar35ul, ar35dl, track1_ar30, track2_ar30, ar30ul, ar30dl, track1_ar25, track2_ar25, ar25ul, ar25dl, track1_ar20, track2_ar20, ar20ul, ar20dl, track1_ar15, track2_ar15, ar15ul, ar15dl, track1_ar10, track2_ar10, ar10ul, ar10dl, track1_ar5, track2_ar5, ar5ul, ar5dl }, "");
    }

    /// <summary>
    /// Name reported through the LongName override.
    /// </summary>
    public override string LongName { get { return "Bands"; } }

    /// <summary>
    /// Description is overridden to return an empty string.
    /// </summary>
    public override string Description { get { return ""; } }
  }
}
