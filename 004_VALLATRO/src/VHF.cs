/*
 * Computes the VHF ratio in a sub-pane: the spread between HHV and LLV of CLOSE over N bars,
 * divided by the SUM over N of absolute bar-to-bar close changes, returned as a single series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
  [JalveVel.Edge.UserCategoryAttribute("Others")]
  [JalveVel.Edge.PanePlacementAttribute(Overlay=false)]
  public class VHF : FormulaBase
  {
    public double N;

    public VHF()
      : base()
    {
      AddParam("N", "28", "3", "100", "", FormulaParamType.Integer);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      PANE("SUB");
      // Example: a close spread of 4 against summed absolute changes of 8 gives 0.5;
      // back-and-forth moves enlarge the denominator without widening the spread, which lowers the
      // value.
      FormulaData VHF_1 = (HHV(CLOSE, N) - LLV(CLOSE, N)) / SUM(ABS(CLOSE - REF(CLOSE, 1d)), N);
      return new FormulaPackage(new FormulaData[] {
        VHF_1
      });
    }

    public override string Description
    {
      get
      {
        return "Vertical Horizontal Filter (VHF) was created by Adam White to identify trending and ranging markets. VHF measures the level of trend activity, similar to ADX in the Directional Movement System. Trend indicators can then be employed in trending markets and momentum indicators in ranging markets.\n\nVary the number of periods in the Vertical Horizontal Filter to suit different time frames. White originally recommended 28 days but now prefers an 18-day window smoothed with a 6-day moving average.\n";
      }
    }

    public override string LongName
    {
      get
      {
        return "Vertical Horizontal Filter";
      }
    }
  }
}
