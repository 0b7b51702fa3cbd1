/*
 * Plots two percentage-price-oscillator lines in a separate pane, plus a zero line. The first is
 * the 60/130 exponential-average difference as a percent of the 130-bar average. The second adds
 * to it the 12/26 difference, which is also taken as a percent of the WPERIODL average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
  [UserCategory("TASC")]
  [PanePlacement(Overlay = false)]
  public class WDPPO : FormulaBase
  {
    public double WPERIODS;
    public double WPERIODL;
    public double DPERIODS;
    public double DPERIODL;


    public WDPPO()
    {
      AddParam("WPERIODS", "60", "0", "10000", "", FormulaParamType.Normal);
      AddParam("WPERIODL", "130", "0", "10000", "", FormulaParamType.Normal);
      AddParam("DPERIODS", "12", "0", "10000", "", FormulaParamType.Normal);
      AddParam("DPERIODL", "26", "0", "10000", "", FormulaParamType.Normal);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      PANE("SUB");

      // With EMA(60) at 105 and EMA(130) at 100, WPPO is 100 × 5 / 100 = 5.
      FormulaData WPPO = 100 * ((EMA(C, WPERIODS) - EMA(C, WPERIODL)) / EMA(C, WPERIODL)); WPPO.Name = "WPPO";
      FormulaData DPPO = 100 * ((EMA(C, DPERIODS) - EMA(C, DPERIODL)) / EMA(C, WPERIODL)); DPPO.Name = "DPPO";

      FormulaData RDPPO = WPPO + DPPO; RDPPO.Name = "RDPPO";
      // A constant zero series provides the reference line.
      FormulaData Zero = 0; Zero.Name = "Zero";

      return new FormulaPackage(new FormulaData[] { WPPO, RDPPO, Zero }, "");
    }

    public override string LongName
    {
      get { return "Weekly and Daily PPO"; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
