/*
 * Builds the WAD line in a sub-pane by scoring each bar against the previous close and passing the
 * scores to SUM with a period of 0; it takes no parameters.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
  [JalveVel.Edge.UserCategoryAttribute("Others")]
  [JalveVel.Edge.PanePlacementAttribute(Overlay=false)]
  public class WAD : FormulaBase
  {
    public WAD()
      : base()
    { }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      PANE("SUB");
      // Up bar: CLOSE minus the lower of prior close and LOW, e.g. prior 10, LOW 9.5, close 10.4
      // gives 0.9; down bar: CLOSE minus the higher of prior close and HIGH, e.g. prior 10, HIGH
      // 10.2, close 9.7 gives -0.5; an unchanged close gives 0.
      FormulaData WAD_1 = SUM(IF(CLOSE > REF(CLOSE, 1), CLOSE - MIN(REF(CLOSE, 1d), LOW), IF(CLOSE < REF(CLOSE, 1), CLOSE - MAX(REF(CLOSE, 1d), HIGH), 0)), 0);
      return new FormulaPackage(new FormulaData[] {
        WAD_1
      });
    }

    public override string Description
    {
      get
      {
        return "Developed by Larry Williams, the Williams' Accumulation/Distribution indicator aims to reflect whether the market is controlled by buyers (accumulation) or by sellers (distribution). Prices making a new low along with the A/D indicator failing to reach a new low suggests that accumulation is taking place and creates a buy signal. Prices making a new high and the indicator failing to make new highs suggests distribution is taking place and creates a sell signal.";
      }
    }

    public override string LongName
    {
      get
      {
        return "William's Accumulation/Distribution";
      }
    }
  }
}
