/*
 * Scores momentum over ten lookbacks and flags bars where that score falls through its midpoint.
 * Run takes the percent change in close over 4 to 40 bars in steps of 4 and compares each change
 * with its own moving average, whose period is half the lookback. Each comparison becomes a 0/1
 * vote, and the votes are summed and scaled into Total, which runs from 0 to 100. Only the
 * crossing series is returned.
 */
namespace VALLATRO.HK
{
  using JalveVel.Edge;
  using JalveVel.Edge.Scripting;
  using JalveVel.Edge.Scripting.DataProvider;
  /* 
  Oracle Bands ROC; 10/26/19 -
  */
  [JalveVel.Edge.UserCategory("HK")]
  public class HK_Oracle_Bands_ROC_v2_4_Thru_40_XB50 : FormulaBase
  { 
  public HK_Oracle_Bands_ROC_v2_4_Thru_40_XB50():base()
  {
  }
 
         
  public override FormulaPackage Run(IDataProvider DP)
  {
      // Assigned before any series is read, so CLOSE and the formula functions below draw on the
      // supplied provider.
      base.DataProvider = DP;
     
      // Percent change over 4 bars: a close of 110 against 100 four bars back gives (110 - 100) /
      // 100 * 100 = 10.
      FormulaData ROC5 = (CLOSE - REF(CLOSE,4)) / REF(CLOSE,4) * 100; ROC5.Name="ROC5";
      FormulaData ROCMA5 = MA(ROC5, 2); ROCMA5.Name="ROCMA5";
      FormulaData ROC10 = (CLOSE - REF(CLOSE,8)) / REF(CLOSE,8) * 100; ROC10.Name="ROC10";
      FormulaData ROCMA10 = MA(ROC10, 4); ROCMA10.Name="ROCMA10";
      FormulaData ROC15 = (CLOSE - REF(CLOSE,12)) / REF(CLOSE,12) * 100; ROC15.Name="ROC15";
      FormulaData ROCMA15 = MA(ROC15, 6); ROCMA15.Name="ROCMA15";
      FormulaData ROC20 = (CLOSE - REF(CLOSE,16)) / REF(CLOSE,16) * 100; ROC20.Name="ROC20";
      FormulaData ROCMA20 = MA(ROC20, 8); ROCMA20.Name="ROCMA20";
      FormulaData ROC25 = (CLOSE - REF(CLOSE,20)) / REF(CLOSE,20) * 100; ROC25.Name="ROC25";
      FormulaData ROCMA25 = MA(ROC25, 10); ROCMA25.Name="ROCMA25";
      FormulaData ROC30 = (CLOSE - REF(CLOSE,24)) / REF(CLOSE,24) * 100; ROC30.Name="ROC30";
      FormulaData ROCMA30 = MA(ROC30, 12); ROCMA30.Name="ROCMA30";
      FormulaData ROC35 = (CLOSE - REF(CLOSE,28)) / REF(CLOSE,28) * 100; ROC35.Name="ROC35";
      FormulaData ROCMA35 = MA(ROC35, 14); ROCMA35.Name="ROCMA35";
      FormulaData ROC40 = (CLOSE - REF(CLOSE,32)) / REF(CLOSE,32) * 100; ROC40.Name="ROC40";
      FormulaData ROCMA40 = MA(ROC40, 16); ROCMA40.Name="ROCMA40";
      FormulaData ROC45 = (CLOSE - REF(CLOSE,36)) / REF(CLOSE,36) * 100; ROC45.Name="ROC45";
      FormulaData ROCMA45 = MA(ROC45, 18); ROCMA45.Name="ROCMA45";
      FormulaData ROC50 = (CLOSE - REF(CLOSE,40)) / REF(CLOSE,40) * 100; ROC50.Name="ROC50";
      FormulaData ROCMA50 = MA(ROC50, 20); ROCMA50.Name="ROCMA50";
      
      
      
      // The vote is 1 when the change is at or above its average, so a tie counts as rising;
      // otherwise it is 0.
      FormulaData A5 = IF(ROC5 >= ROCMA5, 1,0); A5.Name="A5";
      FormulaData A10 = IF(ROC10 >= ROCMA10, 1,0); A10.Name="A10";
      FormulaData A15 = IF(ROC15 >= ROCMA15, 1,0); A15.Name="A15";
      FormulaData A20 = IF(ROC20 >= ROCMA20, 1,0); A20.Name="A20";
      FormulaData A25 = IF(ROC25 >= ROCMA25, 1,0); A25.Name="A25";
      FormulaData A30 = IF(ROC30 >= ROCMA30, 1,0); A30.Name="A30";
      FormulaData A35 = IF(ROC35 >= ROCMA35, 1,0); A35.Name="A35";
      FormulaData A40 = IF(ROC40 >= ROCMA40, 1,0); A40.Name="A40";
      FormulaData A45 = IF(ROC45 >= ROCMA45, 1,0); A45.Name="A45";
      FormulaData A50 = IF(ROC50 >= ROCMA50, 1,0); A50.Name="A50";
      
      // Ten 0/1 votes times 10 give 0 to 100 in steps of 10, so six rising votes give 60.
      FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name="Total";
      
      Total.SetAttrs("Width2,ColorBlack");
     
      FormulaData TotalA = MA(Total, 3); TotalA.Name="TotalA";
     
      TotalA.SetAttrs("Width2,ColorRed");
      
      // 50 is five votes of ten, so a move of Total from 60 to 40 crosses below it.
      FormulaData Event = CROSSBELOW(Total,50); Event.Name="Event";
      
      Event.SetAttrs("ColorRed");
      // The package carries only Event, so the caller sees the crossing flags and not Total
      // itself.
      return new FormulaPackage( new FormulaData[] { Event} ,"");
      
  }
      public override string LongName { get { return ("Event"); } }
      public override string Description { get { return ("");}}
      
      }
}
