/*
 * Plots volume in a sub-pane together with two MA lines of V over LENGTH1 and LENGTH2 and a
 * threshold line at twice the first average, returning all four series in that order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
  [JalveVel.Edge.UserCategoryAttribute("Volume Indicators")]
  [JalveVel.Edge.PanePlacementAttribute(Overlay=false)]
  public class VOLMA_2 : FormulaBase
  {
    public double LENGTH1;
    public double LENGTH2;

    public VOLMA_2()
      : base()
    {
      AddParam("LENGTH1", "20", "1", "10000", "", FormulaParamType.Integer);
      AddParam("LENGTH2", "5", "1", "10000", "", FormulaParamType.Integer);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      PANE("SUB");
      FormulaData VOL1 = VOL;
      VOL1.Name = "VOL1";
      // VOL1 alone carries the VOLSTICK attribute; the averages and threshold are given color
      // attributes only.
      VOL1.SetAttrs("VOLSTICK");
      FormulaData MA1 = MA(V, LENGTH1);
      MA1.Name = "MA1";
      MA1.SetAttrs("colorred");
      FormulaData MA2 = MA(V, LENGTH2);
      MA2.Name = "MA2";
      MA2.SetAttrs("colorblue");
      // THRESHOLD follows LENGTH1 only; for example, an MA1 of 50,000 places it at 100,000.
      FormulaData THRESHOLD = 2 * MA1;
      THRESHOLD.Name = "THRESHOLD";
      THRESHOLD.SetAttrs("colorblack");
      // These labels are applied after the Name assignments above; THRESHOLD gets no SETNAME call
      // and keeps only its Name.
      SETNAME(VOL1, "Vol");
      SETNAME(MA1, "VMA1");
      SETNAME(MA2, "VMA2");
      return new FormulaPackage(new FormulaData[] {
        VOL1,
        MA1,
        MA2,
        THRESHOLD
      });
    }

    public override string Description
    {
      get
      {
        return "Displays volume and 2 moving averages of volume on the same chart area along with a threshold level which is 2 * the first volume moving average";
      }
    }

    public override string LongName
    {
      get
      {
        return "Volume with 2 Moving Averages";
      }
    }
  }
}
