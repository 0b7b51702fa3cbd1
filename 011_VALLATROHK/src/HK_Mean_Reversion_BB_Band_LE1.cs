using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// HK_Mean_Reversion_BB_Band_LE1
  /// </summary>
  [UserCategory("HK")]
  public class HK_Mean_Reversion_BB_Band_LE1 : FormulaBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="HK_Mean_Reversion_BB_Band_LE1"/> class.
    /// </summary>
    public HK_Mean_Reversion_BB_Band_LE1()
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
      // Same 50-bar, two-deviation bands as the full band formula; only the long cross is
      // returned.
      var MID = MA(CLOSE, 50); MID.Name = "MID";
      var U1 = MID + 2 * STDP(CLOSE, 50); U1.Name = "UPPER";
      var U2 = MID - 2 * STDP(CLOSE, 50); U2.Name = "LOWER";

      // True only on the bar where the close first drops below the lower band.
      var S1 = CROSS(U2, C); S1.Name = "Event"; S1.SetAttrs("ColorGreen");
  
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
