/*
 * Scores trend direction over ten lookback windows of 12 to 120 bars and flags the bar where that
 * score falls through its midline. Each window's up and down breakout tests use close, low, high
 * and a 10-bar ATR, and each pair becomes a 0/1 vote for whichever test fired more recently. The
 * ten votes are summed into a 0–100 score. Bands and a 3-bar average are built alongside the
 * score, but the returned package holds only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Close_Breakout_12_XB50 : FormulaBase
  {
    public HK_Oracle_Bands_Close_Breakout_12_XB50()
      : base()
    { }

    #region formula implementation
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Stores the provider on the base before C, L, H and the indicator calls below are
      // evaluated.
      DataProvider = DP;

      // Up test for the 12-bar window: close above the 12-bar lowest low plus twice the 10-bar
      // ATR. For example, a lowest low of 50 and an ATR of 1.5 need a close above 53. B5 mirrors
      // this below the highest high.
      FormulaData A5 = C > LLV(L, 12) + 2 * ATR(10); A5.Name = "A5";
      FormulaData B5 = C < HHV(H, 12) - 2 * ATR(10); B5.Name = "B5";
      // Votes 1 while the up test was met more recently than the down test. If both last fired on
      // the same bar, the comparison is false and the vote is 0.
      FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0); AB5.Name = "AB5"; AB5.SetAttrs("Colorstick");

      // Each later block repeats the same test with the window grown by 12 bars, ending at 120 for
      // AB50; the ATR length stays 10.
      FormulaData A10 = C > LLV(L, 24) + 2 * ATR(10); A10.Name = "A10";
      FormulaData B10 = C < HHV(H, 24) - 2 * ATR(10); B10.Name = "B10";
      FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0); AB10.Name = "AB10"; AB10.SetAttrs("Colorstick");

      FormulaData A15 = C > LLV(L, 36) + 2 * ATR(10); A15.Name = "A15";
      FormulaData B15 = C < HHV(H, 36) - 2 * ATR(10); B15.Name = "B15";
      FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0); AB15.Name = "AB15"; AB15.SetAttrs("Colorstick");

      FormulaData A20 = C > LLV(L, 48) + 2 * ATR(10); A20.Name = "A20";
      FormulaData B20 = C < HHV(H, 48) - 2 * ATR(10); B20.Name = "B20";
      FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0); AB20.Name = "AB20"; AB20.SetAttrs("Colorstick");

      FormulaData A25 = C > LLV(L, 60) + 2 * ATR(10); A25.Name = "A25";
      FormulaData B25 = C < HHV(H, 60) - 2 * ATR(10); B25.Name = "B25";
      FormulaData AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0); AB25.Name = "AB25"; AB25.SetAttrs("Colorstick");

      FormulaData A30 = C > LLV(L, 72) + 2 * ATR(10); A30.Name = "A30";
      FormulaData B30 = C < HHV(H, 72) - 2 * ATR(10); B30.Name = "B30";
      FormulaData AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0); AB30.Name = "AB30"; AB30.SetAttrs("Colorstick");

      FormulaData A35 = C > LLV(L, 84) + 2 * ATR(10); A35.Name = "A35";
      FormulaData B35 = C < HHV(H, 84) - 2 * ATR(10); B35.Name = "B35";
      FormulaData AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0); AB35.Name = "AB35"; AB35.SetAttrs("Colorstick");

      FormulaData A40 = C > LLV(L, 96) + 2 * ATR(10); A40.Name = "A40";
      FormulaData B40 = C < HHV(H, 96) - 2 * ATR(10); B40.Name = "B40";
      FormulaData AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0); AB40.Name = "AB40"; AB40.SetAttrs("Colorstick");

      FormulaData A45 = C > LLV(L, 108) + 2 * ATR(10); A45.Name = "A45";
      FormulaData B45 = C < HHV(H, 108) - 2 * ATR(10); B45.Name = "B45";
      FormulaData AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0); AB45.Name = "AB45"; AB45.SetAttrs("Colorstick");

      FormulaData A50 = C > LLV(L, 120) + 2 * ATR(10); A50.Name = "A50";
      FormulaData B50 = C < HHV(H, 120) - 2 * ATR(10); B50.Name = "B50";
      FormulaData AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0); AB50.Name = "AB50"; AB50.SetAttrs("Colorstick");

      FormulaData width = 11; width.Name = "width";
      FormulaData lowest = 0; lowest.Name = "lowest";
      FormulaData highest = 110; highest.Name = "highest";
      // With highest 110, lowest 0 and width 11, the step is 10, so band1 to band11 sit at 100, 90
      // and so on down to 0, matching the ten-point steps of Total.
      FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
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

      // Ten 0/1 votes times 10 gives a score from 0 to 100 in steps of 10; for example, seven
      // windows voting up gives 70.
      FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10; Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");
      FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
      // Marks the bar where Total drops from above the fixed level 50 to below it, such as Total
      // going from 60 to 40.
      FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("width2,colorRed");
      // Only Event goes into the package, so Total, TotalA and the bands stay internal to this
      // run.
      return new FormulaPackage(new FormulaData[]
      {
                Event
      }, "");
    }

    public override string LongName { get { return "Event"; } }
    public override string Description { get { return ""; } }
    #endregion formula implementation
  }

}
