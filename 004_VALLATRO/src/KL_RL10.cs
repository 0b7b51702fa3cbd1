/*
 * Plots the 10-bar LRC of the close and recolours it using a MACD built from that same curve, the
 * 10-bar MA minus the 30-bar MA. Each bar falls into one of four seasons by MACD sign and
 * direction. Each season series carries the RL10 value on its own bars and NaN elsewhere, so the
 * grey curve is overdrawn in red, yellow, green or blue. Unlike KL_MACD, the periods here are
 * fixed in code.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
  [UserCategory("Dale Moran")]
  public class KL_RL10 : FormulaBase
  {
    public KL_RL10()
    {
    }

    #region parm-defs

    #endregion

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData RL10;
      FormulaData MACD;
      FormulaData MACD_RISE;
      FormulaData MACD_FALL;
      FormulaData WINTER;
      FormulaData SPRING;
      FormulaData SUMMER;
      FormulaData FALL;

      RL10=LRC(C,10);
      RL10.Name="RL10";
      RL10.SetAttrs("width2,colorgray");
      MACD=MA(RL10,10)-MA(RL10,30);
      MACD.Name="MACD";
      MACD.SetAttrs("colorgray,width2");
      // Equality counts as rising. A MACD of exactly 0 matches no season, which leaves only the
      // grey RL10 on that bar.
      MACD_RISE=IF(REF(MACD,1)<=MACD,1,0);
      MACD_RISE.Name="MACD_RISING";
      MACD_FALL=IF(REF(MACD,1)>MACD,1,0);
      MACD_FALL.Name="MACD_FALLING";
      WINTER=IF(MACD<0 & MACD_FALL, RL10, double.NaN);
      WINTER.Name="WINTER";
      WINTER.SetAttrs("colorred,partline,width2");
      SPRING=IF(MACD<0 & MACD_RISE, RL10, double.NaN);
      SPRING.Name="SPRING";
      SPRING.SetAttrs("coloryellow,partline,width2");
      SUMMER=IF(MACD>0 & MACD_RISE, RL10, double.NaN);
      SUMMER.Name="SUMMER";
      SUMMER.SetAttrs("colorgreen,partline,width2");
      FALL=IF(MACD>0 & MACD_FALL, RL10, double.NaN);
      FALL.Name="FALL";
      FALL.SetAttrs("colorblue,partline,width2");
      SETTEXTVISIBLE(WINTER,false);
      SETTEXTVISIBLE(SPRING,false);
      SETTEXTVISIBLE(SUMMER,false);
      SETTEXTVISIBLE(FALL,false);

      return new FormulaPackage(new FormulaData[] {RL10,WINTER,SPRING,SUMMER,FALL},"");
    }

    public override string LongName
    {
      get { return "Linear Regression Curve"; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
