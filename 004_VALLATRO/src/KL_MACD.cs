/*
 * Computes a MACD-style line from the 10-bar LRC of the close instead of from the close itself. It
 * then takes the M-bar MA of that line as a signal line, and returns the MACD in blue and the
 * signal in red.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
  [UserCategory("Dale Moran")]
  public class KL_MACD : FormulaBase
  {
    public KL_MACD()
    {
      AddParam("FASTPERIOD", "10", "1", "1000", "");
      AddParam("SLOWPERIOD", "30", "1", "1000", "");
      AddParam("M", "5", "1", "1000", "");

    }

    #region parm-defs

    /// <summary>
    /// Run reads these fields directly as MA periods, and nothing in this class assigns them.
    /// </summary>
    public double FASTPERIOD;
    public double SLOWPERIOD;
    public double M;

    #endregion

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData RL10;
      FormulaData MACD;
      FormulaData TRIGGER;

      RL10=LRC(C,10);
      RL10.Name="RL10";
      // For example, if the fast MA of RL10 is 50.4 and the slow MA is 50.0, MACD is 0.4.
      MACD=MA(RL10,FASTPERIOD)-MA(RL10,SLOWPERIOD);
      MACD.Name="MACD";
      MACD.SetAttrs("colorblue");
      TRIGGER=MA(MACD,M);
      TRIGGER.Name="SIG";
      TRIGGER.SetAttrs("colorred");
      
      return new FormulaPackage(new FormulaData[] {MACD,TRIGGER},"");
    }

    public override string LongName
    {
      get { return "MACD on RL10"; }
    }

    public override string Description
    {
      get { return ""; }
    }

  }
}
