/*
 * Builds ten Connors-RSI-style composites from the closing prices and turns them into a breadth
 * score, returning only the bars where that score crosses below the fixed level 50. Each composite
 * averages three parts: an RSI of the close, an RSI of STREAK(C), and a 100-bar percent rank of
 * the one-bar percent change, which all ten share. The composites are thresholded into 0/1 flags
 * at 50, and the flags are summed and scaled to a score from 0 to 100. Run must assign
 * DataProvider before any series is built.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
   [JalveVel.Edge.UserCategory("HK")]
   public class HK_Oracle_Bands_Connors_RSI_4_Thru_40_XB50 : FormulaBase
   {
      public HK_Oracle_Bands_Connors_RSI_4_Thru_40_XB50() 
      {
      }
      
      /// <summary>
      /// Matches the Name of the single series that Run returns.
      /// </summary>
      public override string LongName
      {
         get { return "Event"; }
      }

      public override string Description
      {
         get { return ""; }
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         // Assigned first so that C, REF and the functions below are evaluated on this provider's
         // bars.
         DataProvider = DP;

         // Price-RSI periods rise 4, 8, … 40 in steps of 4. Each streak-RSI period is its
         // partner's minus 4, except the first pair, which uses 2.
         FormulaData RSI5 = RSI(C, 4); RSI5.Name = "RSI5";
         FormulaData RSISTREAK3 = RSI(STREAK(C), 2); RSISTREAK3.Name = "RSISTREAK3";
         FormulaData RSI10 = RSI(C, 8); RSI10.Name = "RSI10";
         FormulaData RSISTREAK5 = RSI(STREAK(C), 4); RSISTREAK5.Name = "RSISTREAK5";
         FormulaData RSI15 = RSI(C, 12); RSI15.Name = "RSI15";
         FormulaData RSISTREAK10 = RSI(STREAK(C), 8); RSISTREAK10.Name = "RSISTREAK10";
         FormulaData RSI20 = RSI(C, 16); RSI20.Name = "RSI20";
         FormulaData RSISTREAK15 = RSI(STREAK(C), 12); RSISTREAK15.Name = "RSISTREAK15";
         FormulaData RSI25 = RSI(C, 20); RSI25.Name = "RSI25";
         FormulaData RSISTREAK20 = RSI(STREAK(C), 16); RSISTREAK20.Name = "RSISTREAK20";
         FormulaData RSI30 = RSI(C, 24); RSI30.Name = "RSI30";
         FormulaData RSISTREAK25 = RSI(STREAK(C), 20); RSISTREAK25.Name = "RSISTREAK25";
         FormulaData RSI35 = RSI(C, 28); RSI35.Name = "RSI35";
         FormulaData RSISTREAK30 = RSI(STREAK(C), 24); RSISTREAK30.Name = "RSISTREAK30";
         FormulaData RSI40 = RSI(C, 32); RSI40.Name = "RSI40";
         FormulaData RSISTREAK35 = RSI(STREAK(C), 28); RSISTREAK35.Name = "RSISTREAK35";
         FormulaData RSI45 = RSI(C, 36); RSI45.Name = "RSI45";
         FormulaData RSISTREAK40 = RSI(STREAK(C), 32); RSISTREAK40.Name = "RSISTREAK40";
         FormulaData RSI50 = RSI(C, 40); RSI50.Name = "RSI50";
         FormulaData RSISTREAK45 = RSI(STREAK(C), 36); RSISTREAK45.Name = "RSISTREAK45";
         // Percent change from the previous close, e.g. 100 to 102 gives 2.
         FormulaData PCTCHG = 100 * (C - REF(C, 1)) / REF(C, 1); PCTCHG.Name = "PCTCHG";
         // One rank series feeds every composite, so bands differ only in their two RSI parts.
         FormulaData PRANK = PCTRANK(PCTCHG, 100); PRANK.Name = "PRANK";
         // Plain mean of the three parts, e.g. 60, 30 and 90 give 60.
         FormulaData CONNORSRSI5 = (RSI5 + RSISTREAK3 + PRANK) / 3; CONNORSRSI5.Name = "CONNORSRSI5";
         FormulaData CONNORSRSI10 = (RSI10 + RSISTREAK5 + PRANK) / 3; CONNORSRSI10.Name = "CONNORSRSI10";
         FormulaData CONNORSRSI15 = (RSI15 + RSISTREAK10 + PRANK) / 3; CONNORSRSI15.Name = "CONNORSRSI15";
         FormulaData CONNORSRSI20 = (RSI20 + RSISTREAK15 + PRANK) / 3; CONNORSRSI20.Name = "CONNORSRSI20";
         FormulaData CONNORSRSI25 = (RSI25 + RSISTREAK20 + PRANK) / 3; CONNORSRSI25.Name = "CONNORSRSI25";
         FormulaData CONNORSRSI30 = (RSI30 + RSISTREAK25 + PRANK) / 3; CONNORSRSI30.Name = "CONNORSRSI30";
         FormulaData CONNORSRSI35 = (RSI35 + RSISTREAK30 + PRANK) / 3; CONNORSRSI35.Name = "CONNORSRSI35";
         FormulaData CONNORSRSI40 = (RSI40 + RSISTREAK35 + PRANK) / 3; CONNORSRSI40.Name = "CONNORSRSI40";
         FormulaData CONNORSRSI45 = (RSI45 + RSISTREAK40 + PRANK) / 3; CONNORSRSI45.Name = "CONNORSRSI45";
         FormulaData CONNORSRSI50 = (RSI50 + RSISTREAK45 + PRANK) / 3; CONNORSRSI50.Name = "CONNORSRSI50";
         // The >= means a composite of exactly 50 counts as 1.
         FormulaData A5 = IF(CONNORSRSI5>=50, 1.0, 0.0); A5.Name = "A5";
         FormulaData A10 = IF(CONNORSRSI10>=50, 1.0, 0.0); A10.Name = "A10";
         FormulaData A15 = IF(CONNORSRSI15>=50, 1.0, 0.0); A15.Name = "A15";
         FormulaData A20 = IF(CONNORSRSI20>=50, 1.0, 0.0); A20.Name = "A20";
         FormulaData A25 = IF(CONNORSRSI25>=50, 1.0, 0.0); A25.Name = "A25";
         FormulaData A30 = IF(CONNORSRSI30>=50, 1.0, 0.0); A30.Name = "A30";
         FormulaData A35 = IF(CONNORSRSI35>=50, 1.0, 0.0); A35.Name = "A35";
         FormulaData A40 = IF(CONNORSRSI40>=50, 1.0, 0.0); A40.Name = "A40";
         FormulaData A45 = IF(CONNORSRSI45>=50, 1.0, 0.0); A45.Name = "A45";
         FormulaData A50 = IF(CONNORSRSI50>=50, 1.0, 0.0); A50.Name = "A50";
         // Count of flagged bands times 10, so the score moves only in steps of 10. For example, 6
         // of 10 bands at or above 50 gives 60.
         FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
         Total.SetAttrs("width2,ColorBlack");
         FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
         TotalA.SetAttrs("Width2,ColorRed");
         // Compares Total against the constant 50. Because Total moves in tens, being under 50
         // means at most four bands are flagged.
         FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event";
         Event.SetAttrs("ColorRed");
         
         // Only Event reaches the platform. Total and TotalA are built with display attributes but
         // are not packaged.
         return new FormulaPackage(new FormulaData[] {Event}, "");
      }
   }
}
