/*
 * Plots short-trade markers on the main price pane from the SHORTENTRYEVENT and SHORTEXITEVENT
 * outputs of the SIM_CRASH formula. The four registered parameters are passed by name into that
 * formula text, and Run returns the two marker series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
  [UserCategory("Overlays")]
  [ScriptEvents(HasEntryEvents=true, HasExitEvents=true)]
  [PanePlacement(Overlay=true)]
  public class CRASH_Overlay : FormulaBase
  {
    public CRASH_Overlay()
    {
      // Each parameter is registered with a default and a 1 to 10000 range. The same names appear
      // as text inside both formula strings in Run, so renaming one here means editing both calls.
      AddParam("HVLEVEL", "100", "1", "10000", "");
      AddParam("CRSILEVEL", "90", "1", "10000", "");
      AddParam("LIMITLEVELPCT", "5", "1", "10000", "");
      AddParam("CRSIEXITLEVEL", "30", "1", "10000", "");

    }

    #region parm-defs

    public double HVLEVEL;
    public double CRSILEVEL;
    public double LIMITLEVELPCT;
    public double CRSIEXITLEVEL;

    #endregion

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData SHORTENTRY;
      FormulaData SHORTEXIT;

      PANE("MAIN");

      // Entries are drawn at the high as red down triangles and exits at the low as green up
      // triangles.
      SHORTENTRY=DRAWSHAPE(FML("SIM_CRASH(HVLEVEL,CRSILEVEL,LIMITLEVELPCT,CRSIEXITLEVEL)[SHORTENTRYEVENT]"),H,1,true,20,"TRIANGLEDN",1.2,"BLACK","RED");
      SHORTEXIT=DRAWSHAPE(FML("SIM_CRASH(HVLEVEL,CRSILEVEL,LIMITLEVELPCT,CRSIEXITLEVEL)[SHORTEXITEVENT]"),L,-1,false,10,"TRIANGLEUP",1.2,"BLACK","GREEN");

      return new FormulaPackage(new FormulaData[] {SHORTENTRY,SHORTEXIT},"");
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
