/*
 * Plots %B, the close's position between the Bollinger Bands, in a separate pane. Reference lines
 * are drawn at 1 and 0, and regions are shaded wherever %B leaves that range.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO
{
  [UserCategory("Bollinger Bands")]
  [PanePlacement(Overlay = false)]
  public class BB_PctB : FormulaBase
  {
    public double N;
    public double P;
    public BB_PctB()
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

      // With bands at 96 and 104 and a close of 102, B is 6 / 8 = 0.75.
      FormulaData B = (C - LOWER) / (UPPER - LOWER); B.Name = "B";

      SETHLINE(new double[] { 1, 0 });
      // Fills between B and level 1 only on bars where B exceeds 1. The next fill does the same
      // for bars where B is below 0.
      FormulaData AbHighZone = FILLRGN(B > 1, B, 1);
      AbHighZone.SetAttrs("Brush#40008000");
      FormulaData AbLowZone = FILLRGN(B < 0, B, 0);
      AbLowZone.SetAttrs("Brush#40800000");

      return new FormulaPackage(new FormulaData[] { B, AbHighZone, AbLowZone }, "");
    }

    public override string LongName
    {
      get { return "%B"; }
    }

    public override string Description
    {
      get { return "%B indicates where price lies between the Bollinger Bands"; }
    }
  }
}
