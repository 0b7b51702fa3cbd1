/*
 * Draws a narrow band around a 10-bar MA of the close, placed half of STDP(CLOSE,10) above and
 * below, with the space between shaded. Only the two edges and the fill are returned; the middle
 * line is computed only to place them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
  [UserCategory("Dale Moran")]
  public class KL_Dragon : FormulaBase
  {
    public KL_Dragon()
    {
    }

    #region parm-defs

    #endregion

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData BAND_MIDDLE;
      FormulaData BAND_UPPER;
      FormulaData BAND_LOWER;
      FormulaData BAND_FILL;

      BAND_MIDDLE=MA(CLOSE,10);
      BAND_MIDDLE.Name="MID";
      // For example, an MA of 100 and an STDP of 4 give an upper edge of 102 and a lower edge of
      // 98.
      BAND_UPPER=BAND_MIDDLE+0.5*STDP(CLOSE,10);
      BAND_UPPER.Name="UPPER";
      BAND_UPPER.SetAttrs("Color#8080c0");
      BAND_LOWER=BAND_MIDDLE-0.5*STDP(CLOSE,10);
      BAND_LOWER.Name="LOWER";
      BAND_LOWER.SetAttrs("Color#8080c0");
      BAND_FILL=FILLRGN(1,BAND_LOWER,BAND_UPPER);
      BAND_FILL.SetAttrs("Brush#200000C0");
      
      return new FormulaPackage(new FormulaData[] {BAND_UPPER,BAND_LOWER,BAND_FILL},"");
    }

    public override string LongName
    {
      get { return "Dragon"; }
    }

    public override string Description
    {
      get { return ""; }
    }

  }
}
