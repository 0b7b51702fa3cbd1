/*
 * Evaluates the Scan.RB_CLD formula by name through FML and returns, for each bar, the number of
 * bars since it was last true. No parameters are registered.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO
{
  [UserCategory("TASC")]
  public class RB_BS_CLD : FormulaBase
  {
    public RB_BS_CLD()
    {

    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData CLD = FML("Scan.RB_CLD()"); CLD.Name = "CLD";

      FormulaData BS_CLD = BARSSINCE(CLD);

      return new FormulaPackage(new FormulaData[] { BS_CLD }, "");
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
