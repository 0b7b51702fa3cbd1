using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// HK_MBO_Osc
  /// </summary>
  [UserCategory("HK")]
  public class HK_MBO_Osc : FormulaBase
  {
    
    /// <summary>
    /// Initializes a new instance of the <see cref="HK_MBO_Osc"/> class.
    /// </summary>
    public HK_MBO_Osc()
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

      // Difference of a 25-bar and a 200-bar average; the sign marks which average is above.
      var MBO = SMA(C, 25) - SMA(C, 200);
      MBO.Name = "MBO";
		MBO.SetAttrs("Width2,ColorBlack");

      // Con1 uses >= so a zero reading counts as bullish and each bar falls on exactly one side.
      var Con1 = MBO >= 0; Con1.Name = "Con1";
      var Con2 = MBO < 0; Con2.Name = "Con2";
      var Con3 = MBO > REF(MBO, 1); Con3.Name = "Con3";
      var Con4 = MBO < REF(MBO, 1); Con4.Name = "Con4";

      // A bar with MBO equal to the previous bar meets neither Con3 nor Con4, so all four series
      // are 0 there.
      var BullRise = IF(Con1 & Con3, MBO, 0); BullRise.Name = "BullRise";
		BullRise.SetAttrs("Width2,ColorLime");
      var BullFall = IF(Con1 & Con4, MBO, 0); BullFall.Name = "BullFall";
		BullFall.SetAttrs("Width2,ColorGreen");
      var BearFall = IF(Con2 & Con4, MBO, 0); BearFall.Name = "BearFall";
		BearFall.SetAttrs("Width2,ColorRed");
      var BearRise = IF(Con2 & Con3, MBO, 0); BearRise.Name = "BearRise";
		BearRise.SetAttrs("Width2,ColorDarkRed");

      // Each fill shades between one coloured series and zero; brush strings carry a partly
      // transparent ARGB colour.
      var R1 = FILLRGN(1, BullRise, 0);
      R1.SetAttrs("Brush#5000FF00");
      var R2 = FILLRGN(1, BullFall, 0);
      R2.SetAttrs("Brush#50006400");
      var R3 = FILLRGN(1, BearRise, 0);
      R3.SetAttrs("Brush#508B0000");
		var R4 = FILLRGN(1, BearFall, 0);
		R4.SetAttrs("Brush#50FF0000");

      // MBO itself is not returned; it shows only through the four coloured parts.
      return new FormulaPackage(new FormulaData[] { BullRise, BullFall, BearFall, BearRise,R1,R2,R3,R4 });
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
