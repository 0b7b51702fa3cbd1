/*
 * Turns closing prices into an event series that marks the bars where a momentum-breadth score
 * drops below its own moving average. Ten rate-of-change series with lookbacks of 3 to 30 bars are
 * each compared with a short moving average of themselves. Each comparison gives 1 or 0, and the
 * ten results are summed and scaled to a score from 0 to 100. Run returns only the crossing
 * series, and every intermediate series is a local rebuilt on each call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class HK_Oracle_Bands_ROC_v2_3_Thru_30_XBS : FormulaBase
   {
      // --------------------------------------------
      public HK_Oracle_Bands_ROC_v2_3_Thru_30_XBS()
      {
      }

      // --------------------------------------------
      public override FormulaPackage Run(IDataProvider DP)
      {
         // Assigned before the first use of CLOSE so that every series below is built from the
         // provider passed to this run.
         DataProvider = DP;

         // Percent change of the close against the close 3 bars back. For example, a close of 110
         // against 100 then gives (110 − 100) / 100 × 100 = 10.
         FormulaData aaROC5 = ((CLOSE - REF(CLOSE, 3)) / REF(CLOSE, 3)) * 100;
         aaROC5.Name = "ROC5";
         FormulaData aaROCMA5 = MA(aaROC5, 2);
         aaROCMA5.Name = "ROCMA5";
         // Each later pair widens the lookback by 3 bars, up to 30 for ROC50, so the number in
         // each name is not its lookback. Each average window is about half its lookback: 2 for 3
         // bars and 15 for 30 bars.
         FormulaData aaROC10 = ((CLOSE - REF(CLOSE, 6)) / REF(CLOSE, 6)) * 100;
         aaROC10.Name = "ROC10";
         FormulaData aaROCMA10 = MA(aaROC10, 3);
         aaROCMA10.Name = "ROCMA10";
         FormulaData aaROC15 = ((CLOSE - REF(CLOSE, 9)) / REF(CLOSE, 9)) * 100;
         aaROC15.Name = "ROC15";
         FormulaData aaROCMA15 = MA(aaROC15, 4);
         aaROCMA15.Name = "ROCMA15";
         FormulaData aaROC20 = ((CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12)) * 100;
         aaROC20.Name = "ROC20";
         FormulaData aaROCMA20 = MA(aaROC20, 6);
         aaROCMA20.Name = "ROCMA20";
         FormulaData aaROC25 = ((CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15)) * 100;
         aaROC25.Name = "ROC25";
         FormulaData aaROCMA25 = MA(aaROC25, 7);
         aaROCMA25.Name = "ROCMA25";
         FormulaData aaROC30 = ((CLOSE - REF(CLOSE, 18)) / REF(CLOSE, 18)) * 100;
         aaROC30.Name = "ROC30";
         FormulaData aaROCMA30 = MA(aaROC30, 9);
         aaROCMA30.Name = "ROCMA30";
         FormulaData aaROC35 = ((CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21)) * 100;
         aaROC35.Name = "ROC35";
         FormulaData aaROCMA35 = MA(aaROC35, 10);
         aaROCMA35.Name = "ROCMA35";
         FormulaData aaROC40 = ((CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24)) * 100;
         aaROC40.Name = "ROC40";
         FormulaData aaROCMA40 = MA(aaROC40, 12);
         aaROCMA40.Name = "ROCMA40";
         FormulaData aaROC45 = ((CLOSE - REF(CLOSE, 27)) / REF(CLOSE, 27)) * 100;
         aaROC45.Name = "ROC45";
         FormulaData aaROCMA45 = MA(aaROC45, 13);
         aaROCMA45.Name = "ROCMA45";
         FormulaData aaROC50 = ((CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30)) * 100;
         aaROC50.Name = "ROC50";
         FormulaData aaROCMA50 = MA(aaROC50, 15);
         aaROCMA50.Name = "ROCMA50";
         // A flag is 1 when the rate of change is at or above its average, so a tie counts as
         // strength.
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
         // The sum of ten 0/1 flags times 10 stays between 0 and 100 in steps of 10. For example,
         // seven flags set gives 70.
         FormulaData aaTotal = (aaA5 + aaA10 + aaA15 + aaA20 + aaA25 + aaA30 + aaA35 + aaA40 + aaA45 +
            aaA50) * 10;
         aaTotal.Name = "Total";
         aaTotal.SetAttrs("Width2,ColorBlack");
         // A three-bar moving average of the score, which is the line the score is tested against
         // below.
         FormulaData aaTotalA = MA(aaTotal, 3);
         aaTotalA.Name = "TotalA";
         aaTotalA.SetAttrs("Width2,ColorRed");
         // Flags the bars where Total crosses below TotalA, meaning breadth is weakening against
         // its recent average. This is the only series handed back to the caller.
         FormulaData Color_HU20 = CROSSBELOW(aaTotal, aaTotalA);
         Color_HU20.Name = "Event";
         Color_HU20.SetAttrs("ColorRed");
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
