/*
 * Plots the VZO oscillator in a sub-pane: each bar's volume is signed by whether the close rose,
 * signed and plain volume are smoothed with EMA over PERIOD, and 100 times their ratio is returned
 * after seven fixed guide levels.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
  [JalveVel.Edge.UserCategoryAttribute("Volume Indicators")]
  [JalveVel.Edge.PanePlacementAttribute(Overlay=false)]
  public class VZO : FormulaBase
  {
    public double PERIOD;

    public VZO()
      : base()
    {
      AddParam("PERIOD", "14", "1", "100", "", FormulaParamType.Integer);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      PANE("SUB");
      SETYMINMAX(-100, 100);
      SHOWYGRIDLINE(false);
      // Levels 60, 40 and 15 share one color, -15 to -60 another, and 0 a third; only 60, 0 and
      // -60 get Width2.
      FormulaData _60 = 60;
      _60.SetAttrs(" Color#FF008000,Width2,Label60");
      FormulaData _40 = 40;
      _40.SetAttrs(" Color#FF008000,Label40");
      FormulaData _15 = 15;
      _15.SetAttrs(" Color#FF008000,Label15");
      FormulaData _0 = 0;
      _0.SetAttrs(" Color#FF000000,Width2,Label0");
      FormulaData neg15 = -15;
      neg15.SetAttrs(" Color#FF800000,Label-15");
      FormulaData neg40 = -40;
      neg40.SetAttrs(" Color#FF800000,Label-40");
      FormulaData neg60 = -60;
      neg60.SetAttrs(" Color#FF800000,Width2,Label-60");
      // Volume on a flat or falling close counts as -V.
      FormulaData R = IF(C > REF(C, 1), V, -V);
      R.Name = "R";
      FormulaData VP = EMA(R, PERIOD);
      VP.Name = "VP";
      FormulaData TV = EMA(V, PERIOD);
      TV.Name = "TV";
      // Example: VP of 300 over TV of 1000 gives 30; since each R has the same size as V, the
      // value stays within the fixed -100 to 100 axis.
      FormulaData VZO_1 = 100 * (VP / TV);
      VZO_1.Name = "VZO";
      return new FormulaPackage(new FormulaData[] {
        _60,
        _40,
        _15,
        _0,
        neg15,
        neg40,
        neg60,
        VZO_1
      });
    }

    public override string Description
    {
      get
      {
        return "";
      }
    }

    public override string LongName
    {
      get
      {
        return "Volume Zone Oscillator";
      }
    }
  }
}
