/*
 * Gives the percentage of the last N bars that straddle the SwingLine value, with the high above
 * it and the low below it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO
{
  [UserCategory("TASC")]
  public class RB_NoisePct : FormulaBase
  {
    public double N;
    public RB_NoisePct()
    {
      AddParam("N", "20", "1", "10000", "", FormulaParamType.Normal);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData SL = FML("SwingLine()"); SL.Name = "SL";

      // Both comparisons are strict, so a bar whose high or low exactly equals the line is not
      // counted as noise.
      FormulaData NOISE = (H > SL & L < SL); NOISE.Name = "NOISE";
      FormulaData NC = COUNT(NOISE, N); NC.Name = "NC";
      // For example, 8 noise bars out of 20 gives 0.4, which becomes 40.
      FormulaData NFract = NC / N; NFract.Name = "NFract";
      FormulaData NPct = NFract * 100; NPct.Name = "NPct";

      return new FormulaPackage(new FormulaData[] { NPct }, "");
    }

    public override string LongName
    {
      get { return "Noise %"; }
    }

    public override string Description
    {
      get { return "% of bars out of the last N that are noise as defined by Ron Black's Clear Method"; }
    }
  }
}
