/*
 * Marks long trades on the main price pane from the LONGENTRYEVENT and LONGEXITEVENT outputs of
 * SIM_RSIPOWERZONES, evaluated with the three registered parameters. Entries appear at the low as
 * green up triangles and exits at the high as red down triangles, and Run returns both marker
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
  [UserCategory("Overlays")]
  [ScriptEvents(HasEntryEvents=true, HasExitEvents=true)]
  [PanePlacement(Overlay=true)]
  public class RSIPOWERZONES_Overlay : FormulaBase
  {
    public RSIPOWERZONES_Overlay()
    {
      // The defaults are 25, 20 and 55, each within a 1 to 10000 range. The names are referenced
      // as text in both formula strings in Run, so renaming one here means editing both calls.
      AddParam("RSIENTRYLEVEL1", "25", "1", "10000", "");
      AddParam("RSIENTRYLEVEL2", "20", "1", "10000", "");
      AddParam("RSIEXITLEVEL", "55", "1", "10000", "");
    }

    #region parm-defs

    public double RSIENTRYLEVEL1;
    public double RSIENTRYLEVEL2;
    public double RSIEXITLEVEL;

    #endregion

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData LONGENTRY;
      FormulaData LONGEXIT;

      PANE("MAIN");

      LONGENTRY=DRAWSHAPE(FML("SIM_RSIPOWERZONES(RSIENTRYLEVEL1,RSIENTRYLEVEL2,RSIEXITLEVEL)[LONGENTRYEVENT]"),L,-1,false,10,"TRIANGLEUP",1.2,"BLACK","GREEN");
      LONGEXIT=DRAWSHAPE(FML("SIM_RSIPOWERZONES(RSIENTRYLEVEL1,RSIENTRYLEVEL2,RSIEXITLEVEL)[LONGEXITEVENT]"),H,1,true,20,"TRIANGLEDN",1.2,"BLACK","RED");

      return new FormulaPackage(new FormulaData[] {LONGENTRY,LONGEXIT},"");
    }

    public override string LongName
    {
      get { return "RSI Power Zones Overlay"; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
