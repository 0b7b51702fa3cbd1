using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// HK_Mean_Reversion
  /// </summary>
  [UserCategory("HK")]
  public class HK_Mean_Reversion : FormulaBase
  {
	public double LN1;
	public double LN2;
    
    /// <summary>
    /// Initializes a new instance of the <see cref="HK_Mean_Reversion"/> class.
    /// </summary>
    public HK_Mean_Reversion()
    {
		// Both periods allow 0 as a minimum.
		AddParam("LN1","10","0","100","",FormulaParamType.Int );
		AddParam("LN2","100","0","300","",FormulaParamType.Int );
    }

    /// <summary>
    /// Runs the specified dp.
    /// </summary>
    /// <param name="DP">The dp.</param>
    /// <returns></returns>
    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP; 
      // lma is computed and named but not used in the result.
      var sma = MA(C, LN1); sma.Name = "sma";
      var lma = MA(C, LN2); lma.Name = "lma";
      var dev = STD(C, LN1); dev.Name = "dev";
      // z counts standard deviations from the short average, e.g. close 105, average 100,
      // deviation 2.5 gives z = 2.
      var z = (C - sma) / dev;  z.Name = "z";
		z.SetAttrs("Width2,ColorBlack");
      // Shading fills only where z passes -1 or +1, between z and that level.
      var r1 = FILLRGN(z <= -1, z, -1);
      r1.SetAttrs("Brush#5000FF00");
      var r2 = FILLRGN(z >=  1, z,  1);
		r2.SetAttrs("Brush#50FF0000");
      return new FormulaPackage(new FormulaData[] { z, r1, r2 });
    }

    #region IFormulaDescription Members

    /// <summary>
    /// Gets the name of the long.
    /// </summary>
    /// <value>The name of the long.</value>
    public override string LongName
    {
      get { return "Osc"; }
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
