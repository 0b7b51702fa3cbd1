/*
 * Builds a chart event from counts of rising and falling closes over ten lookback windows, from 9
 * to 90 bars in steps of 9. For each window, Run compares how many closes rose from the prior
 * close with how many fell, finds which side led most recently, and turns that into a long flag.
 * The ten long flags are summed and scaled by 10 into a total from 0 to 100. The returned package
 * carries one series that fires on the bars where that total crosses below 50. Every series is
 * rebuilt inside Run from the data provider, so no state is kept between calls.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// Files the formula under the "HK" user category.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_PS_Cycle_Progression_9_Thru_90_XB50 : FormulaBase
  {
    public HK_Oracle_Bands_PS_Cycle_Progression_9_Thru_90_XB50()
    {
    }

    /// <summary>
    /// Derives every series from the provider's close series C and returns a package that holds
    /// only the Event series; LongName and Description give its display text.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Must run first, because C, REF, SUM, BARSSINCE and the other functions below read from
      // base.DataProvider.
      base.DataProvider = DP;
      // The left SUM counts closes above the previous close over the last 9 bars and the right SUM
      // counts closes below it; an unchanged close adds to neither. Example: 5 rises, 3 falls and
      // 1 unchanged close make this false and the A5 line true, while 4 rises and 4 falls make
      // both false.
      FormulaData canDo1 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 9.0) < SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 9.0);
      canDo1.Name = "B5";
      FormulaData canDo2 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 9.0) > SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 9.0);
      canDo2.Name = "A5";
      // True while the last bar on which rises led is closer than the last bar on which falls led.
      // For example, with rises leading 2 bars ago and falls 6 bars ago this holds; equal
      // distances make both this and Short5 false.
      FormulaData canDo3 = BARSSINCE(canDo2) < BARSSINCE(canDo1);
      canDo3.Name = "Long5";
      canDo3.SetAttrs("ColorGreen");
      // The mirror of Long5, true when falls led more recently; on any bar at most one of the two
      // holds.
      FormulaData canDo4 = BARSSINCE(canDo2) > BARSSINCE(canDo1);
      canDo4.Name = "Short5";
      canDo4.SetAttrs("ColorRed");
      // The same four-step pattern repeats for windows of 18, 27, 36, 45, 54, 63, 72, 81 and 90
      // bars, and only the window length and the series names change.
      FormulaData canDo5 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 18.0) < SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 18.0);
      canDo5.Name = "B10";
      FormulaData canDo6 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 18.0) > SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 18.0);
      canDo6.Name = "A10";
      FormulaData canDo7 = BARSSINCE(canDo6) < BARSSINCE(canDo5);
      canDo7.Name = "Long10";
      canDo7.SetAttrs("ColorGreen");
      FormulaData canDo8 = BARSSINCE(canDo6) > BARSSINCE(canDo5);
      canDo8.Name = "Short10";
      canDo8.SetAttrs("ColorRed");
      FormulaData canDo9 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 27.0) < SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 27.0);
      canDo9.Name = "B15";
      FormulaData canDo10 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 27.0) > SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 27.0);
      canDo10.Name = "A15";
      FormulaData canDo11 = BARSSINCE(canDo10) < BARSSINCE(canDo9);
      canDo11.Name = "Long15";
      canDo11.SetAttrs("ColorGreen");
      FormulaData canDo12 = BARSSINCE(canDo10) > BARSSINCE(canDo9);
      canDo12.Name = "Short15";
      canDo12.SetAttrs("ColorRed");
      FormulaData canDo13 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 36.0) < SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 36.0);
      canDo13.Name = "B20";
      FormulaData canDo14 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 36.0) > SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 36.0);
      canDo14.Name = "A20";
      FormulaData canDo15 = BARSSINCE(canDo14) < BARSSINCE(canDo13);
      canDo15.Name = "Long20";
      canDo15.SetAttrs("ColorGreen");
      FormulaData canDo16 = BARSSINCE(canDo14) > BARSSINCE(canDo13);
      canDo16.Name = "Short20";
      canDo16.SetAttrs("ColorRed");
      FormulaData canDo17 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 45.0) < SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 45.0);
      canDo17.Name = "B25";
      FormulaData canDo18 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 45.0) > SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 45.0);
      canDo18.Name = "A25";
      FormulaData canDo19 = BARSSINCE(canDo18) < BARSSINCE(canDo17);
      canDo19.Name = "Long25";
      canDo19.SetAttrs("ColorGreen");
      FormulaData canDo20 = BARSSINCE(canDo18) > BARSSINCE(canDo17);
      canDo20.Name = "Short25";
      canDo20.SetAttrs("ColorRed");
      FormulaData canDo21 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 54.0) < SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 54.0);
      canDo21.Name = "B30";
      FormulaData canDo22 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 54.0) > SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 54.0);
      canDo22.Name = "A30";
      FormulaData canDo23 = BARSSINCE(canDo22) < BARSSINCE(canDo21);
      canDo23.Name = "Long30";
      canDo23.SetAttrs("ColorGreen");
      FormulaData canDo24 = BARSSINCE(canDo22) > BARSSINCE(canDo21);
      canDo24.Name = "Short30";
      canDo24.SetAttrs("ColorRed");
      FormulaData canDo25 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 63.0) < SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 63.0);
      canDo25.Name = "B35";
      FormulaData canDo26 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 63.0) > SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 63.0);
      canDo26.Name = "A35";
      FormulaData canDo27 = BARSSINCE(canDo26) < BARSSINCE(canDo25);
      canDo27.Name = "Long35";
      canDo27.SetAttrs("ColorGreen");
      FormulaData canDo28 = BARSSINCE(canDo26) > BARSSINCE(canDo25);
      canDo28.Name = "Short35";
      canDo28.SetAttrs("ColorRed");
      FormulaData canDo29 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 72.0) < SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 72.0);
      canDo29.Name = "B40";
      FormulaData canDo30 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 72.0) > SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 72.0);
      canDo30.Name = "A40";
      FormulaData canDo31 = BARSSINCE(canDo30) < BARSSINCE(canDo29);
      canDo31.Name = "Long40";
      canDo31.SetAttrs("ColorGreen");
      FormulaData canDo32 = BARSSINCE(canDo30) > BARSSINCE(canDo29);
      canDo32.Name = "Short40";
      canDo32.SetAttrs("ColorRed");
      FormulaData canDo33 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 81.0) < SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 81.0);
      canDo33.Name = "B45";
      FormulaData canDo34 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 81.0) > SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 81.0);
      canDo34.Name = "A45";
      FormulaData canDo35 = BARSSINCE(canDo34) < BARSSINCE(canDo33);
      canDo35.Name = "Long45";
      canDo35.SetAttrs("ColorGreen");
      FormulaData canDo36 = BARSSINCE(canDo34) > BARSSINCE(canDo33);
      canDo36.Name = "Short45";
      canDo36.SetAttrs("ColorRed");
      // The widest window needs 90 bars of close changes before its sums cover a full window.
      FormulaData canDo37 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 90.0) < SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 90.0);
      canDo37.Name = "B50";
      FormulaData canDo38 = SUM(IF(this.C > REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 90.0) > SUM(IF(this.C < REF(this.C, 1.0), (FormulaData) 1.0, (FormulaData) 0.0), 90.0);
      canDo38.Name = "A50";
      FormulaData canDo39 = BARSSINCE(canDo38) < BARSSINCE(canDo37);
      canDo39.Name = "Long50";
      canDo39.SetAttrs("ColorGreen");
      FormulaData canDo40 = BARSSINCE(canDo38) > BARSSINCE(canDo37);
      canDo40.Name = "Short50";
      canDo40.SetAttrs("ColorRed");
      // Only the ten Long flags enter this sum, and each true flag adds 10, so Total runs from 0
      // when no window is long to 100 when all ten are. Seven long windows give 70.
      FormulaData d = (canDo3 + canDo7 + canDo11 + canDo15 + canDo19 + canDo23 + canDo27 + canDo31 + canDo35 + canDo39) * (FormulaData) 10.0;
      d.Name = "Total";
      d.SetAttrs("Width2,ColorBlack");
      // A 3-bar moving average of Total, for example 60, 50 and 40 average to 50.
      FormulaData canDo41 = MA(d, 3.0);
      canDo41.Name = "TotalA";
      canDo41.SetAttrs("Width2,ColorRed");
      // Fires on the bar where Total goes from above 50 to below it, for example from 60 (six
      // windows long) to 40 (four). Staying at 40 on later bars does not fire it again, and it
      // fires again only after Total has first risen back above 50.
      FormulaData canDo42 = CROSSBELOW(d, (FormulaData) 50.0);
      canDo42.Name = "Event";
      canDo42.SetAttrs("width2,colorRed");
      // The package holds only Event, so this is the one series the formula outputs.
      return new FormulaPackage(new FormulaData[1]{ canDo42 }, "");
    }

    /// <summary>
    /// The display name matches the Name given to the returned Event series.
    /// </summary>
    public override string LongName
    {
      get
      {
        return "Event";
      }
    }

    /// <summary>
    /// No description text is supplied.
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
