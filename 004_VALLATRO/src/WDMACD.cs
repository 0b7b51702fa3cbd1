/*
 * Plots two MACD-style lines in a separate pane, plus a constant zero line. The first is the
 * difference between the 60- and 130-bar exponential averages of closes. The second is that
 * difference plus the 12/26 difference.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
  [UserCategory("TASC")]
  [PanePlacement(Overlay = false)]
  public class WDMACD : FormulaBase
  {
    public double WPERIODS;
    public double WPERIODL;
    public double DPERIODS;
    public double DPERIODL;


    public WDMACD()
    {
      // The default periods 60 and 130 are five times the 12 and 26 used for the second pair.
      AddParam("WPERIODS", "60", "0", "10000", "", FormulaParamType.Normal);
      AddParam("WPERIODL", "130", "0", "10000", "", FormulaParamType.Normal);
      AddParam("DPERIODS", "12", "0", "10000", "", FormulaParamType.Normal);
      AddParam("DPERIODL", "26", "0", "10000", "", FormulaParamType.Normal);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      PANE("SUB");

      FormulaData WMACD = EMA(C, WPERIODS) - EMA(C, WPERIODL); WMACD.Name = "WMACD";
      FormulaData DMACD = EMA(C, DPERIODS) - EMA(C, DPERIODL); DMACD.Name = "DMACD";

      FormulaData RDMACD = WMACD + DMACD; RDMACD.Name = "RDMACD";
      // Zero is a constant series that serves as the reference line.
      FormulaData Zero = 0; Zero.Name = "Zero";

      return new FormulaPackage(new FormulaData[] { WMACD, RDMACD, Zero }, "");

    }

    public override string LongName
    {
      get { return "Weekly and Daily MACD"; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
