using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// HK_Mean_Reversion_BB_Band
  /// </summary>
  [UserCategory("HK")]
  public class HK_Mean_Reversion_BB_Band : FormulaBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="HK_Mean_Reversion_BB_Band"/> class.
    /// </summary>
    public HK_Mean_Reversion_BB_Band()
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
      var MID = MA(CLOSE, 50); MID.Name = "MID";
      // Bands sit two population standard deviations either side of a 50-bar average.
      var U1 = MID + 2 * STDP(CLOSE, 50); U1.Name = "UPPER";
      var U2 = MID - 2 * STDP(CLOSE, 50); U2.Name = "LOWER";

      // A short event fires on the bar the close crosses above the upper band, a long one where
      // the lower band crosses above the close.
      var S1 = CROSS(C, U1); S1.Name = "ShortEvent"; S1.SetAttrs("ColorRed");
      var S2 = CROSS(U2, C); S2.Name = "LongEvent"; S2.SetAttrs("ColorGreen");
      // A sum above 1 over two bars means both of the last two closes were beyond the band.
      var S3 = SUM((C > U1), 2) > 1; S3.Name = "Short2Event"; S3.SetAttrs("ColorDarkRed");
      var S4 = SUM((C < U2), 2) > 1; S4.Name = "Long2Event"; S4.SetAttrs("ColorLime");
  
      return new FormulaPackage(new FormulaData[] {S1,S2,S3,S4});
    }

    #region IFormulaDescription Members

    /// <summary>
    /// Gets the name of the long.
    /// </summary>
    /// <value>The name of the long.</value>
    public override string LongName
    {
      get { return ""; }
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
