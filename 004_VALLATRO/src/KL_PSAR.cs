/*
 * Plots a parabolic SAR as grey dots, computed by PSAR_F on the 10-bar LRC of the close rather
 * than on raw prices. There are no parameters, and the 0.02 and 0.14 passed to PSAR_F are fixed in
 * code, so changing them means editing this call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
  [UserCategory("Dale Moran")]
  public class KL_PSAR : FormulaBase
  {
    public KL_PSAR()
    {
    }

    #region parm-defs

    #endregion

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      // This is set first so that C and the formula calls below read the data passed in.
      DataProvider = DP;

      FormulaData PSAR1;

      PSAR1=PSAR_F(LRC(C,10),0.02,0.14);
      PSAR1.Name="PSAR1";
      PSAR1.SetAttrs("pointdot,colorgray");
      
      return new FormulaPackage(new FormulaData[] {PSAR1},"");
    }

    public override string LongName
    {
      get { return "Parabolic Stop and Reverse"; }
    }

    /// <summary>
    /// Run does not read this text or LongName; they only describe the indicator.
    /// </summary>
    public override string Description
    {
      get { return "Parabolic Stop and Reverse was introduced by J Welles Wilder.  The Parabolic SAR is a trend following indicator that is designed to create a trailing stop.  This is a point that follows a prevailing trend, giving a possible value for a stop loss order that is far enough away from the original trend to avoid being stopped out with a small consolidation and retraction moves.  The trailing stop moves with the trend, accelerating closer to price action as time passes giving the path of the indicator a parabolic look.  When price penetrates the SAR a new calculation is started taking the other side of the market with an initial setting that again allows a certain amount of initial volatility if the trend is slow to get underway."; }
    }

  }
}
