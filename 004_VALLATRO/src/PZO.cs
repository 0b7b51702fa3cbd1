/*
 * Plots the PZO oscillator in a sub-pane: each close is signed by whether it rose from the prior
 * bar, the signed and plain closes are each smoothed with EMA over PERIOD, and their ratio times
 * 100 is returned after seven fixed guide levels.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
  [JalveVel.Edge.UserCategoryAttribute("Volume Indicators")]
  [JalveVel.Edge.PanePlacementAttribute(Overlay=false)]
  public class PZO : FormulaBase
  {
    public double PERIOD;

    public PZO()
      : base()
    {
      AddParam("PERIOD", "14", "1", "500", "", FormulaParamType.Integer);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      PANE("SUB");
      SETYMINMAX(-100, 100);
      SHOWYGRIDLINE(false);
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
      // An unchanged close fails the strict greater-than test, so it counts as -C.
      FormulaData R = IF(C > REF(C, 1), C, -C);
      R.Name = "R";
      FormulaData CP = EMA(R, PERIOD);
      CP.Name = "CP";
      FormulaData TC = EMA(C, PERIOD);
      TC.Name = "TC";
      // Example: CP of 5 over TC of 50 gives 100 * 0.1 = 10; with positive closes each R has the
      // same size as C, so the value fits the -100 to 100 axis set above.
      FormulaData PZO_1 = 100 * (CP / TC);
      PZO_1.Name = "PZO";
      return new FormulaPackage(new FormulaData[] {
        _60,
        _40,
        _15,
        _0,
        neg15,
        neg40,
        neg60,
        PZO_1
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
        return "Price Zone Oscillator";
      }
    }
  }
}
