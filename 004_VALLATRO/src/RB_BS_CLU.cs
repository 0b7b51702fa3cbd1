/*
 * Evaluates the Scan.RB_CLU formula by name through FML and returns, for each bar, how many bars
 * have passed since it was last true. The constructor registers no parameters.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO
{
  [UserCategory("TASC")]
  public class RB_BS_CLU : FormulaBase
  {
    public RB_BS_CLU()
    {

    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData CLU = FML("Scan.RB_CLU()"); CLU.Name = "CLU";
      FormulaData BS_CLU = BARSSINCE(CLU);

      return new FormulaPackage(new FormulaData[] { BS_CLU }, "");
    }

    public override string LongName
    {
      get { return "Bars Since Clearing bar Up"; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
