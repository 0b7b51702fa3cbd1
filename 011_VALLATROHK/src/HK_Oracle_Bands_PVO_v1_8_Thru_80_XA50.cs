/*
 * Counts how many of ten stacked percentage volume oscillators are negative and returns only the
 * bars where that count rises above half. The EMA pairs step both periods by eight, from 8/16 up
 * to 80/88. Each oscillator becomes a 0/1 flag, and the flags are summed and scaled to a 0–100
 * score.
 */
using FormulaData = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
   [JalveVel.Edge.UserCategory("HK")]
   public class HK_Oracle_Bands_PVO_v1_8_Thru_80_XA50 : JalveVel.Edge.Scripting.FormulaBase
   {
      public HK_Oracle_Bands_PVO_v1_8_Thru_80_XA50() : base()
      {
      }

      public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
      {
         DataProvider = DP;

         // Each line is (short EMA − long EMA) / short EMA × 100. Here the periods grow by eight,
         // so the longest EMA in use spans 88 bars.
         var PVO5 = ((EMA(V, 8.0) - EMA(V, 16.0)) / EMA(V, 8.0) * 100.0); PVO5.Name = "PVO5";
         var PVO10 = ((EMA(V, 16.0) - EMA(V, 24.0)) / EMA(V, 16.0) * 100.0); PVO10.Name = "PVO10";
         var PVO15 = ((EMA(V, 24.0) - EMA(V, 32.0)) / EMA(V, 24.0) * 100.0); PVO15.Name = "PVO15";
         var PVO20 = ((EMA(V, 32.0) - EMA(V, 40.0)) / EMA(V, 32.0) * 100.0); PVO20.Name = "PVO20";
         var PVO25 = ((EMA(V, 40.0) - EMA(V, 48.0)) / EMA(V, 40.0) * 100.0); PVO25.Name = "PVO25";
         var PVO30 = ((EMA(V, 48.0) - EMA(V, 56.0)) / EMA(V, 48.0) * 100.0); PVO30.Name = "PVO30";
         var PVO35 = ((EMA(V, 56.0) - EMA(V, 64.0)) / EMA(V, 56.0) * 100.0); PVO35.Name = "PVO35";
         var PVO40 = ((EMA(V, 64.0) - EMA(V, 72.0)) / EMA(V, 64.0) * 100.0); PVO40.Name = "PVO40";
         var PVO45 = ((EMA(V, 72.0) - EMA(V, 80.0)) / EMA(V, 72.0) * 100.0); PVO45.Name = "PVO45";
         var PVO50 = ((EMA(V, 80.0) - EMA(V, 88.0)) / EMA(V, 80.0) * 100.0); PVO50.Name = "PVO50";

         // A zero reading counts as non-negative and gives 0; only values strictly below zero give
         // 1.
         var A5 = IF(PVO5 >= 0.0, 0.0, 1.0); A5.Name = "A5";
         var A10 = IF(PVO10 >= 0.0, 0.0, 1.0); A10.Name = "A10";
         var A15 = IF(PVO15 >= 0.0, 0.0, 1.0); A15.Name = "A15";
         var A20 = IF(PVO20 >= 0.0, 0.0, 1.0); A20.Name = "A20";
         var A25 = IF(PVO25 >= 0.0, 0.0, 1.0); A25.Name = "A25";
         var A30 = IF(PVO30 >= 0.0, 0.0, 1.0); A30.Name = "A30";
         var A35 = IF(PVO35 >= 0.0, 0.0, 1.0); A35.Name = "A35";
         var A40 = IF(PVO40 >= 0.0, 0.0, 1.0); A40.Name = "A40";
         var A45 = IF(PVO45 >= 0.0, 0.0, 1.0); A45.Name = "A45";
         var A50 = IF(PVO50 >= 0.0, 0.0, 1.0); A50.Name = "A50";

         // Ten flags times 10 keep the score in steps of 10 from 0 to 100, so four negative
         // oscillators give 40.
         var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
         var TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
         // The rise is measured against the fixed level 50. For example, Total at 40 on one bar
         // and 60 on the next marks the second bar.
         var Event = CROSSABOVE(Total, 50.0); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

         return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { Event }, "");
      }

      public override string LongName => "Event";

      public override string Description => "";
   }
}
