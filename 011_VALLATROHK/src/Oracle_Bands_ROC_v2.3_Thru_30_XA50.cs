/*
 * Scores momentum breadth on the loaded prices and returns one signal series tied to a fixed
 * midpoint. Ten rates of change, with lookbacks of 3 to 30 bars, are each compared with a short
 * moving average of themselves. The 1 or 0 results are summed and scaled into a Total score from 0
 * to 100. Event is built from CROSSABOVE of Total against the constant 50, and it is the only
 * series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_ROC_v2_3_Thru_30_XA50 : FormulaBase
    {
      public HK_Oracle_Bands_ROC_v2_3_Thru_30_XA50()
      {
}
public override FormulaPackage Run(IDataProvider  DP)
{
// The provider must be assigned before CLOSE is read by the series below.
DataProvider = DP;
//=============================================================================
//Variables
//=============================================================================
FormulaData ROC5=(CLOSE-REF(CLOSE,3)) / REF(CLOSE,3) * 100; ROC5.Name = "ROC5";
// ROC5 compares today's close with the close three bars back as a percentage. For example, 95
// against 100 gives -5. Each later pair adds three bars of lookback and lengthens its average.
FormulaData ROCMA5=MA(ROC5,2); ROCMA5.Name = "ROCMA5";
FormulaData ROC10=(CLOSE-REF(CLOSE,6)) / REF(CLOSE,6) * 100; ROC10.Name = "ROC10";
FormulaData ROCMA10=MA(ROC10,3); ROCMA10.Name = "ROCMA10";
FormulaData ROC15=(CLOSE-REF(CLOSE,9)) / REF(CLOSE,9) * 100; ROC15.Name = "ROC15";
FormulaData ROCMA15=MA(ROC15,4); ROCMA15.Name = "ROCMA15";
FormulaData ROC20=(CLOSE-REF(CLOSE,12)) / REF(CLOSE,12) * 100; ROC20.Name = "ROC20";
FormulaData ROCMA20=MA(ROC20,6); ROCMA20.Name = "ROCMA20";
FormulaData ROC25=(CLOSE-REF(CLOSE,15)) / REF(CLOSE,15) * 100; ROC25.Name = "ROC25";
FormulaData ROCMA25=MA(ROC25,7); ROCMA25.Name = "ROCMA25";
FormulaData ROC30=(CLOSE-REF(CLOSE,18)) / REF(CLOSE,18) * 100; ROC30.Name = "ROC30";
FormulaData ROCMA30=MA(ROC30,9); ROCMA30.Name = "ROCMA30";
FormulaData ROC35=(CLOSE-REF(CLOSE,21)) / REF(CLOSE,21) * 100; ROC35.Name = "ROC35";
FormulaData ROCMA35=MA(ROC35,10); ROCMA35.Name = "ROCMA35";
FormulaData ROC40=(CLOSE-REF(CLOSE,24)) / REF(CLOSE,24) * 100; ROC40.Name = "ROC40";
FormulaData ROCMA40=MA(ROC40,12); ROCMA40.Name = "ROCMA40";
FormulaData ROC45=(CLOSE-REF(CLOSE,27)) / REF(CLOSE,27) * 100; ROC45.Name = "ROC45";
FormulaData ROCMA45=MA(ROC45,13); ROCMA45.Name = "ROCMA45";
FormulaData ROC50=(CLOSE-REF(CLOSE,30)) / REF(CLOSE,30) * 100; ROC50.Name = "ROC50";
FormulaData ROCMA50=MA(ROC50,15); ROCMA50.Name = "ROCMA50";
//=============================================================================
//Calculations
//=============================================================================
FormulaData A5=IF( ROC5 >= ROCMA5 , 1 , 0 ); A5.Name = "A5";
// Each flag scores 1 when its rate is at or above its average, equal values included, else 0.
FormulaData A10=IF( ROC10 >= ROCMA10 , 1 , 0 ); A10.Name = "A10";
FormulaData A15=IF( ROC15 >= ROCMA15 , 1 , 0 ); A15.Name = "A15";
FormulaData A20=IF( ROC20 >= ROCMA20 , 1 , 0 ); A20.Name = "A20";
FormulaData A25=IF( ROC25 >= ROCMA25 , 1 , 0 ); A25.Name = "A25";
FormulaData A30=IF( ROC30 >= ROCMA30 , 1 , 0 ); A30.Name = "A30";
FormulaData A35=IF( ROC35 >= ROCMA35 , 1 , 0 ); A35.Name = "A35";
FormulaData A40=IF( ROC40 >= ROCMA40 , 1 , 0 ); A40.Name = "A40";
FormulaData A45=IF( ROC45 >= ROCMA45 , 1 , 0 ); A45.Name = "A45";
FormulaData A50=IF( ROC50 >= ROCMA50 , 1 , 0 ); A50.Name = "A50";
// Because Total only takes multiples of 10, it can sit exactly on 50 when five of the ten flags
// are set.
FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA=MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// The level is a constant rather than a series, so the test is against the midpoint of Total's 0
// to 100 range. A rise from 40 to 60 passes through it.
FormulaData Event=CROSSABOVE(Total,50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
//=============================================================================
//Alerts and Signals
//=============================================================================
return new FormulaPackage(new FormulaData[] {Event}, "");
}
  /// <summary>
  /// The displayed name matches the single series returned.
  /// </summary>
  public override string LongName
  {
    get { return @"Event";}
  }

  public override string Description
  {
    get { return @"";}
  }
    }
}
