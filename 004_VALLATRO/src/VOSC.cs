/*
 * Computes the VOSC line in a sub-pane as the gap between a fast and a slow MA of VOL, expressed
 * as a percentage of the fast average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
  [JalveVel.Edge.UserCategoryAttribute("Volume Indicators")]
  [JalveVel.Edge.PanePlacementAttribute(Overlay=false)]
  public class VOSC : FormulaBase
  {
    public double FASTPERIOD;
    public double SLOWPERIOD;

    public VOSC()
      : base()
    {
      AddParam("FASTPERIOD", "12", "2", "50", "", FormulaParamType.Integer);
      AddParam("SLOWPERIOD", "26", "15", "100", "", FormulaParamType.Integer);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      PANE("SUB");
      // The divisor is the fast average, not the slow one: fast 120 and slow 100 give (120 - 100)
      // / 120 * 100 ≈ 16.7, and equal averages give 0.
      FormulaData VOSC_1 = (MA(VOL, FASTPERIOD) - MA(VOL, SLOWPERIOD)) / MA(VOL, FASTPERIOD) * 100;
      return new FormulaPackage(new FormulaData[] {
        VOSC_1
      });
    }

    public override string Description
    {
      get
      {
        return "The Volume Oscillator (VO) identifies trends in volume using a two moving average system. The Volume Oscillator measures the difference between a faster and slower moving average (MA). If the fast MA is above the slow MA the oscillator will be positive. If the fast MA is below the slow MA then the oscillator will be negative. The Volume Oscillator will be zero when the two MA's cross.";
      }
    }

    public override string LongName
    {
      get
      {
        return "Volume Oscillator";
      }
    }
  }
}
