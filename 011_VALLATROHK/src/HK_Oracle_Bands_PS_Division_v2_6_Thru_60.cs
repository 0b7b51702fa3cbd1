/*
 * Builds a chart indicator that scores trend agreement across ten lookback lengths and draws each
 * length as its own colored row. For each length from 6 to 60 bars in steps of 6, SLOPELR of C is
 * divided by C and compared with MA of itself over 10 bars, and a 0/1 Long flag records which side
 * was crossed most recently. The ten flags are summed and scaled into Total, which runs from 0 to
 * 100, and TotalA takes MA of Total over 3 bars. Eleven fixed levels split the same 0 to 110 scale
 * into ten rows, and each flag fills its row with one brush when it is 1 and another when it is 0.
 * Everything is computed in one pass of Run from the data provider it is given.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  //Oracle_Bands_PS_Division_v2.6_Thru_60
  [JalveVel.Edge.UserCategory("HK")]
  public class HK_Oracle_Bands_PS_Division_v2_6_Thru_60 : FormulaBase
  {
    public HK_Oracle_Bands_PS_Division_v2_6_Thru_60() { }
    /// <summary>
    /// Every series here depends on the ones built above it, so the statements only work in their
    /// written order.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Assigned first, ahead of every use of C below.
      this.DataProvider = DP;
      // Dividing by C makes the value relative to the current level of C rather than an absolute
      // amount. The number in each name does not match the lookback: Var5 uses 6 bars, and each
      // later block adds 6, ending with Var50 at 60.
      FormulaData Var5 = SLOPELR(C, 6.0) / C; Var5.Name = "Var5";
      // A and B use strict comparisons, so on a bar where Var5 exactly equals its 10-bar MA both
      // are false.
      FormulaData A5 = Var5 > MA(Var5, 10.0); A5.Name = "A5";
      FormulaData B5 = Var5 < MA(Var5, 10.0); B5.Name = "B5";
      // Long5 is 1 when A5 was last true more recently than B5. For example, A5 true 2 bars ago
      // and B5 true 5 bars ago gives 2 < 5, so Long5 = 1. Because A5 and B5 never hold on the same
      // bar, the flag keeps its last state until the opposite comparison next holds.
      FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
      // Short5 is 0 wherever Long5 is 1. When the two bar counts are equal, both flags are 0.
      FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
      // This block repeats the Long5/Short5 logic with a 12-bar lookback. Every later block
      // changes only the lookback, while the 10-bar MA window stays the same for all ten.
      FormulaData Var10 = SLOPELR(C, 12.0) / C; Var10.Name = "Var10";
      FormulaData A10 = Var10 > MA(Var10, 10.0); A10.Name = "A10";
      FormulaData B10 = Var10 < MA(Var10, 10.0); B10.Name = "B10";
      FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
      FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
      FormulaData Var15 = SLOPELR(C, 18.0) / C; Var15.Name = "Var15";
      FormulaData A15 = Var15 > MA(Var15, 10.0); A15.Name = "A15";
      FormulaData B15 = Var15 < MA(Var15, 10.0); B15.Name = "B15";
      FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
      FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
      FormulaData Var20 = SLOPELR(C, 24.0) / C; Var20.Name = "Var20";
      FormulaData A20 = Var20 > MA(Var20, 10.0); A20.Name = "A20";
      FormulaData B20 = Var20 < MA(Var20, 10.0); B20.Name = "B20";
      FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
      FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
      FormulaData Var25 = SLOPELR(C, 30.0) / C; Var25.Name = "Var25";
      FormulaData A25 = Var25 > MA(Var25, 10.0); A25.Name = "A25";
      FormulaData B25 = Var25 < MA(Var25, 10.0); B25.Name = "B25";
      FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
      FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
      FormulaData Var30 = SLOPELR(C, 36.0) / C; Var30.Name = "Var30";
      FormulaData A30 = Var30 > MA(Var30, 10.0); A30.Name = "A30";
      FormulaData B30 = Var30 < MA(Var30, 10.0); B30.Name = "B30";
      FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
      FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
      FormulaData Var35 = SLOPELR(C, 42.0) / C; Var35.Name = "Var35";
      FormulaData A35 = Var35 > MA(Var35, 10.0); A35.Name = "A35";
      FormulaData B35 = Var35 < MA(Var35, 10.0); B35.Name = "B35";
      FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
      FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
      FormulaData Var40 = SLOPELR(C, 48.0) / C; Var40.Name = "Var40";
      FormulaData A40 = Var40 > MA(Var40, 10.0); A40.Name = "A40";
      FormulaData B40 = Var40 < MA(Var40, 10.0); B40.Name = "B40";
      FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
      FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
      FormulaData Var45 = SLOPELR(C, 54.0) / C; Var45.Name = "Var45";
      FormulaData A45 = Var45 > MA(Var45, 10.0); A45.Name = "A45";
      FormulaData B45 = Var45 < MA(Var45, 10.0); B45.Name = "B45";
      FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
      FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
      FormulaData Var50 = SLOPELR(C, 60.0) / C; Var50.Name = "Var50";
      FormulaData A50 = Var50 > MA(Var50, 10.0); A50.Name = "A50";
      FormulaData B50 = Var50 < MA(Var50, 10.0); B50.Name = "B50";
      FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
      FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
      // Each Long flag is 0 or 1, so the sum ranges from 0 to 10 and Total from 0 to 100. For
      // example, seven flags set gives 7 × 10 = 70. This puts Total on the same scale as the band
      // levels below.
      FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.0; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
      // Smooths Total with MA over 3 bars. It is drawn as a second line over Total.
      FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
      FormulaData width = 11.0; width.Name = "width";
      FormulaData lowest = 0.0; lowest.Name = "lowest";
      FormulaData highest = 110.0; highest.Name = "highest";
      // (110 − 0) / 11 = 10, so every band sits 10 below the one above it.
      FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
      // band1 = 110 − 10 = 100. Each following band subtracts another 10, so band2 = 90 and band11
      // = 0.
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
      // band11 reaches exactly 0, the lowest level. The ten gaps from band1 down to band11 form
      // one row for each lookback.
      FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
      // Both tracks always cover the same two levels, band1 (100) and band2 (90); only their order
      // swaps with Long5. When Long5 = 1, track1 is 100 and track2 is 90, and when Long5 = 0 it is
      // the other way round.
      FormulaData track1_Long5 = IF(Long5 == 1.0, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
      FormulaData track2_Long5 = IF(Long5 == 1.0, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
      // Fills the Long5 row between the two tracks on bars where Long5 is 1.
      FormulaData FILLU5 = FILLRGN(Long5 == 1.0, track1_Long5, track2_Long5); FILLU5.SetAttrs("Brush#70008000");
      // Fills the same row with the second brush on bars where Long5 is 0. That covers both cases
      // where Short5 is 1 and bars where neither flag is set.
      FormulaData FILLD5 = FILLRGN(Long5 == 0.0, track1_Long5, track2_Long5); FILLD5.SetAttrs("Brush#70800000");
      // Each later row moves down one band. Long10 occupies 90 to 80, and so on down to Long50.
      FormulaData track1_Long10 = IF(Long10 == 1.0, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
      FormulaData track2_Long10 = IF(Long10 == 1.0, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
      FormulaData FILLU10 = FILLRGN(Long10 == 1.0, track1_Long10, track2_Long10); FILLU10.SetAttrs("Brush#70008000");
      FormulaData FILLD10 = FILLRGN(Long10 == 0.0, track1_Long10, track2_Long10); FILLD10.SetAttrs("Brush#70800000");
      FormulaData track1_Long15 = IF(Long15 == 1.0, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
      FormulaData track2_Long15 = IF(Long15 == 1.0, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
      FormulaData FILLU15 = FILLRGN(Long15 == 1.0, track1_Long15, track2_Long15); FILLU15.SetAttrs("Brush#70008000");
      FormulaData FILLD15 = FILLRGN(Long15 == 0.0, track1_Long15, track2_Long15); FILLD15.SetAttrs("Brush#70800000");
      FormulaData track1_Long20 = IF(Long20 == 1.0, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
      FormulaData track2_Long20 = IF(Long20 == 1.0, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
      FormulaData FILLU20 = FILLRGN(Long20 == 1.0, track1_Long20, track2_Long20); FILLU20.SetAttrs("Brush#70008000");
      FormulaData FILLD20 = FILLRGN(Long20 == 0.0, track1_Long20, track2_Long20); FILLD20.SetAttrs("Brush#70800000");
      FormulaData track1_Long25 = IF(Long25 == 1.0, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
      FormulaData track2_Long25 = IF(Long25 == 1.0, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
      FormulaData FILLU25 = FILLRGN(Long25 == 1.0, track1_Long25, track2_Long25); FILLU25.SetAttrs("Brush#70008000");
      FormulaData FILLD25 = FILLRGN(Long25 == 0.0, track1_Long25, track2_Long25); FILLD25.SetAttrs("Brush#70800000");
      FormulaData track1_Long30 = IF(Long30 == 1.0, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
      FormulaData track2_Long30 = IF(Long30 == 1.0, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
      FormulaData FILLU30 = FILLRGN(Long30 == 1.0, track1_Long30, track2_Long30); FILLU30.SetAttrs("Brush#70008000");
      FormulaData FILLD30 = FILLRGN(Long30 == 0.0, track1_Long30, track2_Long30); FILLD30.SetAttrs("Brush#70800000");
      FormulaData track1_Long35 = IF(Long35 == 1.0, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
      FormulaData track2_Long35 = IF(Long35 == 1.0, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
      FormulaData FILLU35 = FILLRGN(Long35 == 1.0, track1_Long35, track2_Long35); FILLU35.SetAttrs("Brush#70008000");
      FormulaData FILLD35 = FILLRGN(Long35 == 0.0, track1_Long35, track2_Long35); FILLD35.SetAttrs("Brush#70800000");
      FormulaData track1_Long40 = IF(Long40 == 1.0, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
      FormulaData track2_Long40 = IF(Long40 == 1.0, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
      FormulaData FILLU40 = FILLRGN(Long40 == 1.0, track1_Long40, track2_Long40); FILLU40.SetAttrs("Brush#70008000");
      FormulaData FILLD40 = FILLRGN(Long40 == 0.0, track1_Long40, track2_Long40); FILLD40.SetAttrs("Brush#70800000");
      FormulaData track1_Long45 = IF(Long45 == 1.0, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
      FormulaData track2_Long45 = IF(Long45 == 1.0, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
      FormulaData FILLU45 = FILLRGN(Long45 == 1.0, track1_Long45, track2_Long45); FILLU45.SetAttrs("Brush#70008000");
      FormulaData FILLD45 = FILLRGN(Long45 == 0.0, track1_Long45, track2_Long45); FILLD45.SetAttrs("Brush#70800000");
      // Long50, with the 60-bar lookback, takes the bottom row between band10 (10) and band11 (0).
      FormulaData track1_Long50 = IF(Long50 == 1.0, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
      FormulaData track2_Long50 = IF(Long50 == 1.0, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
      FormulaData FILLU50 = FILLRGN(Long50 == 1.0, track1_Long50, track2_Long50); FILLU50.SetAttrs("Brush#70008000");

      // With the matching fill above, every bar of every row receives exactly one of the two
      // fills, since each Long flag is either 1 or 0.
      FormulaData FILLD50 = FILLRGN(Long50 == 0.0, track1_Long50, track2_Long50); FILLD50.SetAttrs("Brush#70800000");
      // Hides the text labels of all twenty track lines. Only the fills and the two Total lines
      // show values.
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
      // The output order sets the draw order: Total and TotalA come first, then each row's two
      // tracks and two fills from the top row to the bottom. Band and Var series are used only
      // inside this method.
      return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, FILLU5, FILLD5, track1_Long10, track2_Long10, FILLU10, FILLD10, track1_Long15, track2_Long15, FILLU15, FILLD15, track1_Long20, track2_Long20, FILLU20, FILLD20, track1_Long25, track2_Long25, FILLU25, FILLD25, track1_Long30, track2_Long30, FILLU30, FILLD30, track1_Long35, track2_Long35, FILLU35, FILLD35, track1_Long40, track2_Long40, FILLU40, FILLD40, track1_Long45, track2_Long45, FILLU45, FILLD45, track1_Long50, track2_Long50, FILLU50, FILLD50 }, "");
    }
    /// <summary>
    /// Display name used by the platform for this indicator. It differs from the class name.
    /// </summary>
    public override string LongName => "Bands";
    public override string Description => "";
  }
}
