/*
 * Draws one line on the main price pane: the SETUPLIMIT output of the TMPL_GL_VOLBO_VALS formula.
 * There are no parameters, so Run only evaluates that formula and returns its single series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
  [UserCategory("Overlays")]
  [PanePlacement(Overlay=true)]
  public class GL_VOLBO_Overlay : FormulaBase
  {
    public GL_VOLBO_Overlay()
    {
    }

    #region parm-defs

    #endregion

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData SeetupLimitLevel;

      PANE("MAIN");

      SeetupLimitLevel=FML("TMPL_GL_VOLBO_VALS[SETUPLIMIT]");
      // The pointdot attribute draws the level as separate black points rather than a joined line.
      SeetupLimitLevel.SetAttrs("normal,colorblack,pointdot");

      return new FormulaPackage(new FormulaData[] {SeetupLimitLevel},"");
    }

    public override string LongName
    {
      get { return "Victor Hale's Volume Breakout Overlay"; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
