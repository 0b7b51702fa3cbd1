/*
 * Counts how many of ten stacked percentage volume oscillators are negative, using EMA pairs 7/14
 * up to 70/77. It then returns the bars where that 0–100 score drops below its own 3-bar average.
 * The oscillators become 0/1 flags, the flags are summed and scaled, and the score is smoothed.
 */
using FormulaData = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
   [JalveVel.Edge.UserCategory("HK")]
   public class HK_Oracle_Bands_PVO_v1_7_Thru_70_XBS : JalveVel.Edge.Scripting.FormulaBase
   {
      public HK_Oracle_Bands_PVO_v1_7_Thru_70_XBS() : base()
      {
      }

      public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
      {
         DataProvider = DP;

         // Each value is (short EMA − long EMA) / short EMA × 100, with both periods stepping by
         // seven per line.
         var PVO5 = ((EMA(V, 7.0) - EMA(V, 14.0)) / EMA(V, 7.0) * 100.0); PVO5.Name = "PVO5";
         var PVO10 = ((EMA(V, 14.0) - EMA(V, 21.0)) / EMA(V, 14.0) * 100.0); PVO10.Name = "PVO10";
         var PVO15 = ((EMA(V, 21.0) - EMA(V, 28.0)) / EMA(V, 21.0) * 100.0); PVO15.Name = "PVO15";
         var PVO20 = ((EMA(V, 28.0) - EMA(V, 35.0)) / EMA(V, 28.0) * 100.0); PVO20.Name = "PVO20";
         var PVO25 = ((EMA(V, 35.0) - EMA(V, 42.0)) / EMA(V, 35.0) * 100.0); PVO25.Name = "PVO25";
         var PVO30 = ((EMA(V, 42.0) - EMA(V, 49.0)) / EMA(V, 42.0) * 100.0); PVO30.Name = "PVO30";
         var PVO35 = ((EMA(V, 49.0) - EMA(V, 56.0)) / EMA(V, 49.0) * 100.0); PVO35.Name = "PVO35";
         var PVO40 = ((EMA(V, 56.0) - EMA(V, 63.0)) / EMA(V, 56.0) * 100.0); PVO40.Name = "PVO40";
         var PVO45 = ((EMA(V, 63.0) - EMA(V, 70.0)) / EMA(V, 63.0) * 100.0); PVO45.Name = "PVO45";
         var PVO50 = ((EMA(V, 70.0) - EMA(V, 77.0)) / EMA(V, 70.0) * 100.0); PVO50.Name = "PVO50";

         // Zero falls on the >= side and gives 0, so a flag is 1 only for a strictly negative
         // oscillator.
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

         // With ten flags the score moves in steps of 10 between 0 and 100.
         var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
         // Averaging three bars means a sharp drop in Total leaves this line above it for a while.
         var TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
         // For example, Totals of 40, 60 and 70 give an average near 56.7 with Total above it. A
         // next Total of 30 gives (60+70+30)/3 ≈ 53.3, with Total below it, and marks that bar.
         var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");

         return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { Event }, "");
      }

      public override string LongName => "Event";

      public override string Description => "";
   }
}
