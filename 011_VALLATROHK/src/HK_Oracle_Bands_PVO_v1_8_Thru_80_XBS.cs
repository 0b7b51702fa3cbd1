/*
 * Scores how many of ten EMA-ratio series over V are negative, giving a 0–100 value named Total.
 * It smooths Total with a three-bar MA into TotalA and returns only the CROSSBELOW signal of Total
 * against TotalA. Every series is rebuilt on each Run call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_PVO_v1_8_Thru_80_XBS : JalveVel.Edge.Scripting.FormulaBase
  {
    public HK_Oracle_Bands_PVO_v1_8_Thru_80_XBS()
    {

    }

    public override FormulaPackage Run(DataProvider.IDataProvider DP)
    {
      this.DataProvider = DP;
      
      // The periods step by 8 from 8 to 88, and adjacent pairs share a period. Each difference is
      // divided by the shorter EMA, so 110 against 100 gives about 9.09.
      FormulaData PVO5 = (EMA(V, 8) - EMA(V, 16)) / EMA(V, 8) * 100; PVO5.Name = "PVO5";
      FormulaData PVO10 = (EMA(V, 16) - EMA(V, 24)) / EMA(V, 16) * 100; PVO10.Name = "PVO10";
      FormulaData PVO15 = (EMA(V, 24) - EMA(V, 32)) / EMA(V, 24) * 100; PVO15.Name = "PVO15";
      FormulaData PVO20 = (EMA(V, 32) - EMA(V, 40)) / EMA(V, 32) * 100; PVO20.Name = "PVO20";
      FormulaData PVO25 = (EMA(V, 40) - EMA(V, 48)) / EMA(V, 40) * 100; PVO25.Name = "PVO25";
      FormulaData PVO30 = (EMA(V, 48) - EMA(V, 56)) / EMA(V, 48) * 100; PVO30.Name = "PVO30";
      FormulaData PVO35 = (EMA(V, 56) - EMA(V, 64)) / EMA(V, 56) * 100; PVO35.Name = "PVO35";
      FormulaData PVO40 = (EMA(V, 64) - EMA(V, 72)) / EMA(V, 64) * 100; PVO40.Name = "PVO40";
      FormulaData PVO45 = (EMA(V, 72) - EMA(V, 80)) / EMA(V, 72) * 100; PVO45.Name = "PVO45";
      FormulaData PVO50 = (EMA(V, 80) - EMA(V, 88)) / EMA(V, 80) * 100; PVO50.Name = "PVO50";

      // Each flag is 1 only for a strictly negative ratio, and zero counts as 0.
      FormulaData A05 = IF(PVO5 >= 0, 0, 1);  A05.Name = "A5";
      FormulaData A10 = IF(PVO10 >= 0, 0, 1); A10.Name = "A10";
      FormulaData A15 = IF(PVO15 >= 0, 0, 1); A15.Name = "A15";
      FormulaData A20 = IF(PVO20 >= 0, 0, 1); A20.Name = "A20";
      FormulaData A25 = IF(PVO25 >= 0, 0, 1); A25.Name = "A25";
      FormulaData A30 = IF(PVO30 >= 0, 0, 1); A30.Name = "A30";
      FormulaData A35 = IF(PVO35 >= 0, 0, 1); A35.Name = "A35";
      FormulaData A40 = IF(PVO40 >= 0, 0, 1); A40.Name = "A40";
      FormulaData A45 = IF(PVO45 >= 0, 0, 1); A45.Name = "A45";
      FormulaData A50 = IF(PVO50 >= 0, 0, 1); A50.Name = "A50";

      // The sum of ten flags times 10 stays within 0 to 100. With three negative ratios, Total is
      // 30.
      FormulaData Total = (A05 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

      // Over three bars of 30, 60 and 60, TotalA is 50.
      FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

      FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");

      // Only Event is returned, and the remaining series serve as intermediates.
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
