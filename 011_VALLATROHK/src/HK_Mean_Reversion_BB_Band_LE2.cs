using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// HK_Mean_Reversion_BB_Band_LE2
  /// </summary>
  [UserCategory("HK")]
  public class HK_Mean_Reversion_BB_Band_LE2 : FormulaBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="HK_Mean_Reversion_BB_Band_LE2"/> class.
    /// </summary>
    public HK_Mean_Reversion_BB_Band_LE2()
    {
    }

    /// <summary>
    /// Runs the specified dp.
    /// </summary>
    /// <param name="DP">The dp.</param>
    /// <returns></returns>
    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      // Same 50-bar, two-deviation bands as the full band formula.
      var MID = MA(CLOSE, 50); MID.Name = "MID";
      var U1 = MID + 2 * STDP(CLOSE, 50); U1.Name = "UPPER";
      var U2 = MID - 2 * STDP(CLOSE, 50); U2.Name = "LOWER";

      // True when this close and the previous one are both below the lower band, so a run of such
      // closes fires on every bar after the first.
      var S1 = SUM((C < U2), 2) > 1; S1.Name = "Event"; S1.SetAttrs("ColorLime");
  
      return new FormulaPackage(new FormulaData[] { S1 });
    }

    #region IFormulaDescription Members

    /// <summary>
    /// Gets the name of the long.
    /// </summary>
    /// <value>The name of the long.</value>
    public override string LongName
    {
      get { return "Signal"; }
    }

    /// <summary>
    /// Gets the brief description.
    /// </summary>
    /// <value>The brief description.</value>
    public override string Description
    {
      get { return ""; }
    }
    #endregion
  }
}
