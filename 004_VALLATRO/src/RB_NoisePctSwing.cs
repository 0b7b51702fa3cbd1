using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO
{
  [UserCategory("TASC")]
  public class RB_NoisePctSwing : FormulaBase
  {
    public RB_NoisePctSwing()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData SL = FML("SwingLine()"); SL.Name = "SL";
      FormulaData CLU = FML("Scan.RB_CLU()"); CLU.Name = "CLU";
      FormulaData CLD = FML("Scan.RB_CLD()"); CLD.Name = "CLD";

      // The count restarts when a clearing-down bar appears, so it measures only the current up
      // swing since its clearing-up bar.
      FormulaData BS_CLU = BARSSINCEWITHRESET(CLU, CLD); BS_CLU.Name = "BS_CLU";

      FormulaData NOISE = (H > SL & L < SL); NOISE.Name = "NOISE";

      // Counts noise bars over a variable window whose length is the bars-since value on each bar,
      // then gives that count as a percentage of the swing's bars.
      FormulaData NC = COUNTVN(NOISE, BS_CLU); NC.Name = "NC";
      FormulaData NPct = NC / BS_CLU * 100; NPct.Name = "NPct";

      return new FormulaPackage(new FormulaData[] { NPct }, "");
    }

    public override string LongName
    {
      get { return "% of noise in current swing"; }
    }

    public override string Description
    {
      get { return "Based on Ron Black's Clear Method. Determines the % of noise in the current swing direction"; }
    }
  }
}
