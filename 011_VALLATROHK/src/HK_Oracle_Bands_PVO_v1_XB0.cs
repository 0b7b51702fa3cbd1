/*
 * Returns a single signal from CROSS(PVO, 0). PVO is the difference between the N1 and N2 EMAs of
 * V, divided by the N1 EMA and multiplied by 100.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_PVO_v1_XB0 : JalveVel.Edge.Scripting.FormulaBase
  {
    public double N1;
    public double N2;

    public HK_Oracle_Bands_PVO_v1_XB0()
    {
      // The parameters are registered under the same names as the public fields that Run reads.
      AddParam("N1", "3", "3", "100");
      AddParam("N2", "5", "5", "100");
    }

    public override FormulaPackage Run(DataProvider.IDataProvider DP)
    {
      this.DataProvider = DP;

      // If N1 equals N2, PVO is zero on every bar.
      FormulaData PVO = (EMA(V, N1) - EMA(V, N2)) / EMA(V, N1) * 100; PVO.Name = "PVO";
      FormulaData Event = CROSS(PVO, 0); Event.Name = "Event";
      FormulaPackage Pkg = new FormulaPackage(new FormulaData[] { Event }, "");
      return (Pkg);
    }

    public override string LongName
    {
      get { return "Event"; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
