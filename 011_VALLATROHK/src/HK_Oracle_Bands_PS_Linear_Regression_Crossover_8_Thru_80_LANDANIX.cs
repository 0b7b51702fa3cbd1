/*
 * Builds ten pairs of opposing conditions, each comparing LRC(C, n) with MA(C, n) for n from 8 to
 * 80 in steps of 8. Each pair becomes a long or short state by comparing the BARSSINCE counts of
 * its two conditions. The ten long states are summed and scaled into Total, and Total is smoothed
 * with MA over 3 into TotalA. Event, the CROSSABOVE of Total against TotalA, is the only series
 * returned to the host.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
     [UserCategoryAttribute("HK")]
     public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_8_Thru_80_LANDANIX : FormulaBase
     {
          /// <summary>
          /// DataProvider must be assigned before any series is built, so the bars passed in as DP
          /// are the ones every expression below is computed on.
          /// </summary>
          public override FormulaPackage Run(IDataProvider DP)
          {
               DataProvider = DP;

               // The label suffix and the period are not the same number. Here suffix 5 pairs with
               // period 8, and in every block the period is the suffix times 8/5; for example,
               // block 25 uses period 40. Both comparisons are strict, so on a bar where the two
               // sides are equal neither A5 nor B5 holds.
               var Long5 = LRC(C, 8) > MA(C, 8); Long5.Name = "A5";
               var Short5 = LRC(C, 8) < MA(C, 8); Short5.Name = "B5";
               // Long5 holds where BARSSINCE(A5) is the lower count and Short5 where BARSSINCE(B5)
               // is lower. When the two counts are equal, both Long5 and Short5 are false on that
               // bar.
               var Long5_Enter = BARSSINCE(Long5) < BARSSINCE(Short5); Long5_Enter.Name = "Long5"; Long5_Enter.SetAttrs("ColorGreen");
               // Short5 and the other Short*_Enter series are named and coloured, but they do not
               // feed Total or Event.
               var Short5_Enter = BARSSINCE(Long5) > BARSSINCE(Short5); Short5_Enter.Name = "Short5"; Short5_Enter.SetAttrs("ColorRed");

               // Each later block repeats the same four steps with the period raised by 8. Only
               // the period and the labels change.
               var Long10 = LRC(C, 16) > MA(C, 16); Long10.Name = "A10";
               var Short10 = LRC(C, 16) < MA(C, 16); Short10.Name = "b10";
               var Long10_Enter = BARSSINCE(Long10) < BARSSINCE(Short10); Long10_Enter.Name = "Long10"; Long10_Enter.SetAttrs("ColorGreen");
               var Short10_Enter = BARSSINCE(Long10) > BARSSINCE(Short10); Short10_Enter.Name = "Short10"; Short10_Enter.SetAttrs("ColorRed");

               var Long15 = LRC(C, 24) > MA(C, 24); Long15.Name = "A15";
               var Short15 = LRC(C, 24) < MA(C, 24); Short15.Name = "b15";
               var Long15_Enter = BARSSINCE(Long15) < BARSSINCE(Short15); Long15_Enter.Name = "Long15"; Long15_Enter.SetAttrs("ColorGreen");
               var Short15_Enter = BARSSINCE(Long15) > BARSSINCE(Short15); Short15_Enter.Name = "Short15"; Short15_Enter.SetAttrs("ColorRed");

               var Long20 = LRC(C, 32) > MA(C, 32); Long20.Name = "A20";
               var Short20 = LRC(C, 32) < MA(C, 32); Short20.Name = "b20";
               var Long20_Enter = BARSSINCE(Long20) < BARSSINCE(Short20); Long20_Enter.Name = "Long20"; Long20_Enter.SetAttrs("ColorGreen");
               var Short20_Enter = BARSSINCE(Long20) > BARSSINCE(Short20); Short20_Enter.Name = "Short20"; Short20_Enter.SetAttrs("ColorRed");

               var Long25 = LRC(C, 40) > MA(C, 40); Long25.Name = "A25";
               var Short25 = LRC(C, 40) < MA(C, 40); Short25.Name = "B25";
               var Long25_Enter = BARSSINCE(Long25) < BARSSINCE(Short25); Long25_Enter.Name = "Long25"; Long25_Enter.SetAttrs("ColorGreen");
               var Short25_Enter = BARSSINCE(Long25) > BARSSINCE(Short25); Short25_Enter.Name = "Short25"; Short25_Enter.SetAttrs("ColorRed");

               var Long30 = LRC(C, 48) > MA(C, 48); Long30.Name = "A30";
               var Short30 = LRC(C, 48) < MA(C, 48); Short30.Name = "b30";
               var Long30_Enter = BARSSINCE(Long30) < BARSSINCE(Short30); Long30_Enter.Name = "Long30"; Long30_Enter.SetAttrs("ColorGreen");
               var Short30_Enter = BARSSINCE(Long30) > BARSSINCE(Short30); Short30_Enter.Name = "Short30"; Short30_Enter.SetAttrs("ColorRed");

               var Long35 = LRC(C, 56) > MA(C, 56); Long35.Name = "A35";
               var Short35 = LRC(C, 56) < MA(C, 56); Short35.Name = "b35";
               var Long35_Enter = BARSSINCE(Long35) < BARSSINCE(Short35); Long35_Enter.Name = "Long35"; Long35_Enter.SetAttrs("ColorGreen");
               var Short35_Enter = BARSSINCE(Long35) > BARSSINCE(Short35); Short35_Enter.Name = "Short35"; Short35_Enter.SetAttrs("ColorRed");

               var Long40 = LRC(C, 64) > MA(C, 64); Long40.Name = "A40";
               var Short40 = LRC(C, 64) < MA(C, 64); Short40.Name = "b40";
               var Long40_Enter = BARSSINCE(Long40) < BARSSINCE(Short40); Long40_Enter.Name = "Long40"; Long40_Enter.SetAttrs("ColorGreen");
               var Short40_Enter = BARSSINCE(Long40) > BARSSINCE(Short40); Short40_Enter.Name = "Short40"; Short40_Enter.SetAttrs("ColorRed");

               var Long45 = LRC(C, 72) > MA(C, 72); Long45.Name = "A45";
               var Short45 = LRC(C, 72) < MA(C, 72); Short45.Name = "B45";
               var Long45_Enter = BARSSINCE(Long45) < BARSSINCE(Short45); Long45_Enter.Name = "Long45"; Long45_Enter.SetAttrs("ColorGreen");
               var Short45_Enter = BARSSINCE(Long45) > BARSSINCE(Short45); Short45_Enter.Name = "Short45"; Short45_Enter.SetAttrs("ColorRed");

               var Long50 = LRC(C, 80) > MA(C, 80); Long50.Name = "A50";
               var Short50 = LRC(C, 80) < MA(C, 80); Short50.Name = "B50";
               var Long50_Enter = BARSSINCE(Long50) < BARSSINCE(Short50); Long50_Enter.Name = "Long50"; Long50_Enter.SetAttrs("ColorGreen");
               var Short50_Enter = BARSSINCE(Long50) > BARSSINCE(Short50); Short50_Enter.Name = "Short50"; Short50_Enter.SetAttrs("ColorRed");

               // Only the ten Long*_Enter series are added. If each comparison yields 1 when true
               // and 0 otherwise, Total runs from 0 to 100 in steps of 10; for example, seven long
               // states give 70.
               var Total = (Long5_Enter + Long10_Enter + Long15_Enter + Long20_Enter + Long25_Enter + Long30_Enter + Long35_Enter + Long40_Enter + Long45_Enter + Long50_Enter) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
               // TotalA is a 3-bar MA of Total, styled wide and red so it can be told apart from
               // the wide black Total line.
               var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

               // The signal is relative to Total's own recent average rather than to a fixed
               // level.
               var Event = CROSSABOVE(Total, (TotalA)); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

               // Only Event goes into the package, and the package's second argument is empty. The
               // other series keep their names and attributes but are not returned.
               return new FormulaPackage(new FormulaData[] { Event }, "");
          }

          /// <summary>
          /// Reported as Event, the same name given to the returned series, with an empty
          /// description.
          /// </summary>
          public override string LongName { get { return "Event"; } }
          public override string Description { get { return ""; } }

     }
}
