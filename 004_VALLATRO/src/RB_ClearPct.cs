/*
 * Gives the percentage of the last N bars whose whole range lies above or below the SwingLine
 * value, which is obtained by evaluating that formula by name.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO
{
  [UserCategory("TASC")]
  public class RB_ClearPct : FormulaBase
  {
    public double N;
    public RB_ClearPct()
    {
      AddParam("N", "20", "1", "10000", "", FormulaParamType.Normal);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      FormulaData SL = FML("SwingLine()"); SL.Name = "SL";

      // A bar counts as clearing when its low is above the line or its high is below it. A bar
      // whose low or high equals the line does not count.
      FormulaData CLEAR = (L > SL | H < SL); CLEAR.Name = "CLEAR";
      FormulaData NC = COUNT(CLEAR, N); NC.Name = "NC";
      // For example, 5 clearing bars out of N = 20 gives 0.25 here and 25 on the next line.
      FormulaData NFract = NC / N; NFract.Name = "NFract";
      FormulaData NPct = NFract * 100; NPct.Name = "NPct";

      return new FormulaPackage(new FormulaData[] { NPct }, "");
    }

    public override string LongName
    {
      get { return "Clearing %"; }
    }

    public override string Description
    {
      get { return "% of bars out of the last N that are clearing bars as defined by Ron Black's Clear Method"; }
    }
  }
}
