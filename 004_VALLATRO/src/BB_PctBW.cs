/*
 * Ranks the current Bollinger bandwidth within its 125-bar high and low and plots the result in a
 * separate pane. The result is 0 at the narrowest width in that span and 1 at the widest.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO
{
  [UserCategory("Bollinger Bands")]
  [PanePlacement(Overlay = false)]
  public class BB_PctBW : FormulaBase
  {
    public double N;
    public double P;
    public BB_PctBW()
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

      FormulaData BW = (UPPER - LOWER) / MID; BW.Name = "BW";
      // The 125-bar window is fixed and does not follow N.
      FormulaData LLBW = LLV(BW, 125); LLBW.Name = "LLBW";
      FormulaData HHBW = HHV(BW, 125); HHBW.Name = "HHBW";

      // A BW of 0.08 within a range of 0.05 to 0.15 gives 0.03 / 0.10 = 0.3. When the width is the
      // same across the whole window, the denominator is zero.
      FormulaData PCTBW = (BW - LLBW) / (HHBW - LLBW); PCTBW.Name = "PCTBW";

      return new FormulaPackage(new FormulaData[] { PCTBW }, "");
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
