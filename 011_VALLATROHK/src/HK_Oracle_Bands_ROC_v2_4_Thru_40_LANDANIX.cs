/*
 * Turns closing prices into an event series that marks the bars where a momentum-breadth score
 * rises above its own moving average. Ten rate-of-change series with lookbacks of 4 to 40 bars in
 * steps of 4 are each compared with a moving average of themselves whose window is exactly half
 * the lookback. The 0/1 results are summed and scaled to a 0–100 score. Only the crossing series
 * leaves Run, and all other series are locals rebuilt on each call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class HK_Oracle_Bands_ROC_v2_4_Thru_40_LANDANIX : FormulaBase
   {
      // --------------------------------------------
      public HK_Oracle_Bands_ROC_v2_4_Thru_40_LANDANIX()
      {
      }

      // --------------------------------------------
      public override FormulaPackage Run(IDataProvider DP)
      {
         // Set before CLOSE is first read so that every series below comes from the provider given
         // to this run.
         DataProvider = DP;

         // Percent change of the close over 4 bars. For example, 96 now against 100 then gives (96
         // − 100) / 100 × 100 = −4.
         FormulaData aaROC5 = ((CLOSE - REF(CLOSE, 4)) / REF(CLOSE, 4)) * 100;
         aaROC5.Name = "ROC5";
         FormulaData aaROCMA5 = MA(aaROC5, 2);
         aaROCMA5.Name = "ROCMA5";
         // Lookbacks grow by 4 up to 40 for ROC50, so the name suffixes do not match them. The
         // average window is half the lookback in every pair, from 2 for 4 bars to 20 for 40 bars.
         FormulaData aaROC10 = ((CLOSE - REF(CLOSE, 8)) / REF(CLOSE, 8)) * 100;
         aaROC10.Name = "ROC10";
         FormulaData aaROCMA10 = MA(aaROC10, 4);
         aaROCMA10.Name = "ROCMA10";
         FormulaData aaROC15 = ((CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12)) * 100;
         aaROC15.Name = "ROC15";
         FormulaData aaROCMA15 = MA(aaROC15, 6);
         aaROCMA15.Name = "ROCMA15";
         FormulaData aaROC20 = ((CLOSE - REF(CLOSE, 16)) / REF(CLOSE, 16)) * 100;
         aaROC20.Name = "ROC20";
         FormulaData aaROCMA20 = MA(aaROC20, 8);
         aaROCMA20.Name = "ROCMA20";
         FormulaData aaROC25 = ((CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20)) * 100;
         aaROC25.Name = "ROC25";
         FormulaData aaROCMA25 = MA(aaROC25, 10);
         aaROCMA25.Name = "ROCMA25";
         FormulaData aaROC30 = ((CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24)) * 100;
         aaROC30.Name = "ROC30";
         FormulaData aaROCMA30 = MA(aaROC30, 12);
         aaROCMA30.Name = "ROCMA30";
         FormulaData aaROC35 = ((CLOSE - REF(CLOSE, 28)) / REF(CLOSE, 28)) * 100;
         aaROC35.Name = "ROC35";
         FormulaData aaROCMA35 = MA(aaROC35, 14);
         aaROCMA35.Name = "ROCMA35";
         FormulaData aaROC40 = ((CLOSE - REF(CLOSE, 32)) / REF(CLOSE, 32)) * 100;
         aaROC40.Name = "ROC40";
         FormulaData aaROCMA40 = MA(aaROC40, 16);
         aaROCMA40.Name = "ROCMA40";
         FormulaData aaROC45 = ((CLOSE - REF(CLOSE, 36)) / REF(CLOSE, 36)) * 100;
         aaROC45.Name = "ROC45";
         FormulaData aaROCMA45 = MA(aaROC45, 18);
         aaROCMA45.Name = "ROCMA45";
         FormulaData aaROC50 = ((CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40)) * 100;
         aaROC50.Name = "ROC50";
         FormulaData aaROCMA50 = MA(aaROC50, 20);
         aaROCMA50.Name = "ROCMA50";
         // A flag is 1 when the rate of change is at or above its average, so equal values count
         // as strength.
         FormulaData aaA5 = IF((aaROC5 >= aaROCMA5), 1, 0);
         aaA5.Name = "A5";
         FormulaData aaA10 = IF((aaROC10 >= aaROCMA10), 1, 0);
         aaA10.Name = "A10";
         FormulaData aaA15 = IF((aaROC15 >= aaROCMA15), 1, 0);
         aaA15.Name = "A15";
         FormulaData aaA20 = IF((aaROC20 >= aaROCMA20), 1, 0);
         aaA20.Name = "A20";
         FormulaData aaA25 = IF((aaROC25 >= aaROCMA25), 1, 0);
         aaA25.Name = "A25";
         FormulaData aaA30 = IF((aaROC30 >= aaROCMA30), 1, 0);
         aaA30.Name = "A30";
         FormulaData aaA35 = IF((aaROC35 >= aaROCMA35), 1, 0);
         aaA35.Name = "A35";
         FormulaData aaA40 = IF((aaROC40 >= aaROCMA40), 1, 0);
         aaA40.Name = "A40";
         FormulaData aaA45 = IF((aaROC45 >= aaROCMA45), 1, 0);
         aaA45.Name = "A45";
         FormulaData aaA50 = IF((aaROC50 >= aaROCMA50), 1, 0);
         aaA50.Name = "A50";
         // Ten 0/1 flags times 10 keep the score between 0 and 100 in steps of 10. For example,
         // four flags set gives 40.
         FormulaData aaTotal = (aaA5 + aaA10 + aaA15 + aaA20 + aaA25 + aaA30 + aaA35 + aaA40 + aaA45 +
            aaA50) * 10;
         aaTotal.Name = "Total";
         aaTotal.SetAttrs("Width2,ColorBlack");
         // A three-bar moving average of the score, which serves as the reference line for the
         // crossing test.
         FormulaData aaTotalA = MA(aaTotal, 3);
         aaTotalA.Name = "TotalA";
         aaTotalA.SetAttrs("Width2,ColorRed");
         // Flags the bars where Total crosses above TotalA, meaning breadth is turning up against
         // its recent average. This is the only series returned.
         FormulaData Color_HU20 = CROSSABOVE(aaTotal, aaTotalA);
         Color_HU20.Name = "Event";
         Color_HU20.SetAttrs("ColorGreen");
         return new FormulaPackage(Color_HU20, "");
      }

      /// <summary>
      /// Matches the Name given to the returned series.
      /// </summary>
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
