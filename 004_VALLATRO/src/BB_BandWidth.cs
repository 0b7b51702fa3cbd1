/*
 * Computes Bollinger Band width in a separate pane: an N-bar moving average of closes with bands P
 * population standard deviations above and below it. The band spread is divided by the average,
 * and the highest and lowest of that ratio over the last 125 bars are returned alongside it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO
{
  [UserCategory("Bollinger Bands")]
  [PanePlacement(Overlay = false)]
  public class BB_BandWidth : FormulaBase
  {
    public double N;
    public double P;
    public BB_BandWidth()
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
      // With MID 100, STDP 2 and P 2, UPPER is 104 and LOWER is 96, so BandWidth is (104 - 96) /
      // 100 = 0.08.
      FormulaData BandWidth = (UPPER - LOWER) / MID; BandWidth.Name = "BandWidth";
      FormulaData BWH = HHV(BandWidth, 125); BWH.Name = "BWH";
      FormulaData BWL = LLV(BandWidth, 125); BWL.Name = "BWL";


      return new FormulaPackage(new FormulaData[] { BandWidth, BWH, BWL }, "");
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
