/*
 * Builds the same LRC-based MACD as KL_MACD, then surrounds it with a 30-bar MA band one STDP wide
 * on each side. It also colours the MACD by its zero side and direction. Each of the four season
 * series carries the MACD value only on bars matching its case and NaN elsewhere, so together they
 * recolour the grey line piece by piece. The band edges have their labels hidden, and the middle
 * band line is not returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
  [UserCategory("Dale Moran")]
  public class KL_MACD_RedRiver : FormulaBase
  {
    public KL_MACD_RedRiver()
    {
      AddParam("FASTPERIOD", "10", "1", "1000", "");
      AddParam("SLOWPERIOD", "30", "1", "1000", "");
      AddParam("M", "5", "1", "1000", "");
    }

    #region parm-defs

    public double FASTPERIOD;
    public double SLOWPERIOD;
    public double M;

    #endregion

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData RL10;
      FormulaData MACD;
      FormulaData BAND_MIDDLE;
      FormulaData BAND_UPPER;
      FormulaData BAND_LOWER;
      FormulaData BAND_FILL;
      FormulaData MACD_RISE;
      FormulaData MACD_FALL;
      FormulaData WINTER;
      FormulaData SPRING;
      FormulaData SUMMER;
      FormulaData FALL;

      RL10=LRC(C,10);
      RL10.Name="RL10";
      MACD=MA(RL10,FASTPERIOD)-MA(RL10,SLOWPERIOD);
      MACD.Name="MACD";
      MACD.SetAttrs("colorgray,width2");
      BAND_MIDDLE=MA(MACD,30);
      BAND_MIDDLE.Name="MID";
      // For example, a MID of 0.1 and an STDP of 0.2 give an UPPER of 0.3 and a LOWER of -0.1.
      BAND_UPPER=BAND_MIDDLE+1*STDP(MACD,30);
      BAND_UPPER.Name="UPPER";
      BAND_UPPER.SetAttrs("Color#8080c0");
      BAND_LOWER=BAND_MIDDLE-1*STDP(MACD,30);
      BAND_LOWER.Name="LOWER";
      BAND_LOWER.SetAttrs("Color#8080c0");
      BAND_FILL=FILLRGN(1,BAND_LOWER,BAND_UPPER);
      BAND_FILL.SetAttrs("Brush#50ff0000");
      // A bar equal to the one before counts as rising, so RISE and FALL are exact complements.
      MACD_RISE=IF(REF(MACD,1)<=MACD,1,0);
      MACD_RISE.Name="MACD_RISING";
      MACD_FALL=IF(REF(MACD,1)>MACD,1,0);
      MACD_FALL.Name="MACD_FALLING";
      // A MACD of exactly 0 passes none of the four tests, so that bar is NaN in every season
      // series.
      WINTER=IF(MACD<0 & MACD_FALL, MACD, double.NaN);
      WINTER.Name="WINTER";
      WINTER.SetAttrs("colorred,partline,width2");
      SPRING=IF(MACD<0 & MACD_RISE, MACD, double.NaN);
      SPRING.Name="SPRING";
      SPRING.SetAttrs("coloryellow,partline,width2");
      SUMMER=IF(MACD>0 & MACD_RISE, MACD, double.NaN);
      SUMMER.Name="SUMMER";
      SUMMER.SetAttrs("colorgreen,partline,width2");
      FALL=IF(MACD>0 & MACD_FALL, MACD, double.NaN);
      FALL.Name="FALL";
      FALL.SetAttrs("colorblue,partline,width2");
      SETTEXTVISIBLE(BAND_UPPER,false);
      SETTEXTVISIBLE(BAND_LOWER,false);
      return new FormulaPackage(new FormulaData[] {MACD,BAND_UPPER,BAND_LOWER,BAND_FILL,WINTER,SPRING,SUMMER,FALL},"");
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
