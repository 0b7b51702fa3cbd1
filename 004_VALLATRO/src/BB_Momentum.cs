/*
 * Divides a 10-bar momentum of closes by the current Bollinger Band spread and plots it in a
 * separate pane, so each move is measured in band widths.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO
{
  [UserCategory("Bollinger Bands")]
  [PanePlacement(Overlay = false)]
  public class BB_Momentum : FormulaBase
  {
    public double N;
    public double P;
    public BB_Momentum()
    {
      AddParam("N", "20", "5", "300", "", FormulaParamType.Normal);
      AddParam("P", "2", ".1", "10", "", FormulaParamType.Normal);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      PANE("SUB");

      FormulaData MID = MA(CLOSE, N); MID.Name = "MID";
      FormulaData UPPER = MID + P * STDP(CLOSE, N); UPPER.Name = "UPPER";
      FormulaData LOWER = MID - P * STDP(CLOSE, N); LOWER.Name = "LOWER";

      // The momentum lookback is fixed at 10 bars and does not follow N.
      FormulaData MTM = C - REF(C, 10); MTM.Name = "MTM";
      // A 6-point gain over 10 bars with bands at 104 and 96 gives 6 / 8 = 0.75.
      FormulaData BBMTM = MTM / (UPPER - LOWER); BBMTM.Name = "BBMTM";

      return new FormulaPackage(new FormulaData[] { BBMTM }, "");
    }

    public override string LongName
    {
      get { return "BandWidth"; }
    }

    public override string Description
    {
      get { return "Bandwidth is a relative measure of the width of the Bollinger Bands."; }
    }
  }
}
