/*
 * Outputs only the bar-to-bar change in %B, where %B places the close within Bollinger Bands built
 * from N and P.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO
{
  [UserCategory("Bollinger Bands")]
  public class BB_Impulse : FormulaBase
  {
    public double N;
    public double P;
    public BB_Impulse()
    {
      AddParam("N", "20", "1", "10000", "", FormulaParamType.Normal);
      AddParam("P", "2", "1", "10000", "", FormulaParamType.Normal);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData MID = MA(CLOSE, N); MID.Name = "MID";
      FormulaData UPPER = MID + P * STDP(CLOSE, N); UPPER.Name = "UPPER";
      FormulaData LOWER = MID - P * STDP(CLOSE, N); LOWER.Name = "LOWER";

      // B is 0 at the lower band and 1 at the upper band, and it goes beyond that range when the
      // close is outside the bands.
      FormulaData B = (C - LOWER) / (UPPER - LOWER); B.Name = "B";
      // If B rises from 0.40 on the previous bar to 0.55, Chg is 0.15.
      FormulaData Chg = B - REF(B, 1); Chg.Name = "Chg";


      return new FormulaPackage(new FormulaData[] {  Chg}, "");
    }


    public override string LongName
    {
      get { return ""; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
