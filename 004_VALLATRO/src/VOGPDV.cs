/*
 * Expresses each bar's volume as a percentage of the largest down-bar volume seen over the N bars
 * before it, with a fallback base when no such volume exists.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
  [JalveVel.Edge.UserCategoryAttribute("Volume Indicators")]
  [JalveVel.Edge.PanePlacementAttribute(Overlay=false)]
  public class VOGPDV : FormulaBase
  {
    public double N;

    public VOGPDV()
      : base()
    {
      AddParam("N", "10", "1", "500", "", FormulaParamType.Integer);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      PANE("SUB");
      FormulaData DV = IF(C < REF(C, 1), V, 0);
      DV.Name = "DV";
      FormulaData HHDN = HHV(DV, N);
      HHDN.Name = "HHDN";
      // Lagging HHDN by one bar keeps the current bar's own volume out of the base it is measured
      // against.
      FormulaData HHDNPREV = REF(HHDN, 1d);
      HHDNPREV.Name = "HHDNPREV";
      // When that base is 0, 0.1 * V stands in, so V of 1000 gives 100 * 1000 / 100 = 1000.
      FormulaData HHDNPREVADJ = IF(HHDNPREV == 0, 0.1 * V, HHDNPREV);
      HHDNPREVADJ.Name = "HHDNPREVADJ";
      FormulaData VOGPDV_1 = 100 * V / HHDNPREVADJ;
      return new FormulaPackage(new FormulaData[] {
        VOGPDV_1
      });
    }

    public override string Description
    {
      get
      {
        return "The % of the previous N day's greatest down volume that today's volume represents";
      }
    }

    public override string LongName
    {
      get
      {
        return "%Vol/Greatest Prev N-Dy Dn Vol";
      }
    }
  }
}
