/*
 * Expresses each bar's volume as a percentage of the largest up-bar volume seen over the N bars
 * before it, with a fallback base when none exists.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
  [JalveVel.Edge.UserCategoryAttribute("Volume Indicators")]
  [JalveVel.Edge.PanePlacementAttribute(Overlay=false)]
  public class VOGPUV : FormulaBase
  {
    public double N;

    public VOGPUV()
      : base()
    {
      AddParam("N", "10", "1", "500", "", FormulaParamType.Integer);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      PANE("SUB");
      // Flat or falling bars contribute 0, so only strictly higher closes feed HHV.
      FormulaData UV = IF(C > REF(C, 1), V, 0);
      UV.Name = "UV";
      FormulaData HHUN = HHV(UV, N);
      HHUN.Name = "HHUN";
      FormulaData HHUNPREV = REF(HHUN, 1d);
      HHUNPREV.Name = "HHUNPREV";
      // A zero lagged high is replaced by 0.1 * V; for example, V of 500 then gives 100 * 500 / 50
      // = 1000.
      FormulaData HHUNPREVADJ = IF(HHUNPREV == 0, 0.1 * V, HHUNPREV);
      HHUNPREVADJ.Name = "HHUNPREVADJ";
      FormulaData VOGPUV_1 = 100 * V / HHUNPREVADJ;
      return new FormulaPackage(new FormulaData[] {
        VOGPUV_1
      });
    }

    public override string Description
    {
      get
      {
        return "The % of the previous N day's greatest up volume that today's volume represents";
      }
    }

    public override string LongName
    {
      get
      {
        return "%Vol/Greatest Prev N-Dy Up Vol";
      }
    }
  }
}
