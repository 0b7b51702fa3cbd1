/*
 * Runs the shared pipeline of ten PDI-minus-MDI differences at lengths 10 to 100, each checked
 * against zero. The results are counted and scaled by 10 into Total, and Total is compared with
 * MA(Total,3) using CROSSBELOW. That comparison is returned as the only series, Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Mirror of the LANDANIX variant. It flags bars where the ten-length score crosses below its own
    /// 3-bar average.
    /// </summary>
    [UserCategory("HK")]
  public class HK_Oracle_Bands_DI_Osc_10_Thru_100_XBS : FormulaBase 
  {
    public HK_Oracle_Bands_DI_Osc_10_Thru_100_XBS()
    {
    }

    /// <summary>
    /// The steps must run in this order, because each series is built from the ones defined above
    /// it.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // DP is assigned first so that every series expression below draws on this call's
        // provider.
        this.DataProvider = DP;
        // The name suffix is half the length passed in: DIOsc5 is built at 10 and DIOsc50 at 100.
        FormulaData DIOsc5 = PDI(HIGH,LOW,CLOSE,10) - MDI(HIGH,LOW,CLOSE,10);DIOsc5.Name="DIOsc5";
        FormulaData DIOsc10 = PDI(HIGH,LOW,CLOSE,20) - MDI(HIGH,LOW,CLOSE,20);DIOsc10.Name="DIOsc10";
        FormulaData DIOsc15 = PDI(HIGH,LOW,CLOSE,30) - MDI(HIGH,LOW,CLOSE,30);DIOsc15.Name="DIOsc15";
        FormulaData DIOsc20 = PDI(HIGH,LOW,CLOSE,40) - MDI(HIGH,LOW,CLOSE,40);DIOsc20.Name="DIOsc20";
        FormulaData DIOsc25 = PDI(HIGH,LOW,CLOSE,50) - MDI(HIGH,LOW,CLOSE,50);DIOsc25.Name="DIOsc25";
        FormulaData DIOsc30 = PDI(HIGH,LOW,CLOSE,60) - MDI(HIGH,LOW,CLOSE,60);DIOsc30.Name="DIOsc30";
        FormulaData DIOsc35 = PDI(HIGH,LOW,CLOSE,70) - MDI(HIGH,LOW,CLOSE,70);DIOsc35.Name="DIOsc35";
        FormulaData DIOsc40 = PDI(HIGH,LOW,CLOSE,80) - MDI(HIGH,LOW,CLOSE,80);DIOsc40.Name="DIOsc40";
        FormulaData DIOsc45 = PDI(HIGH,LOW,CLOSE,90) - MDI(HIGH,LOW,CLOSE,90);DIOsc45.Name="DIOsc45";
        FormulaData DIOsc50 = PDI(HIGH,LOW,CLOSE,100) - MDI(HIGH,LOW,CLOSE,100);DIOsc50.Name="DIOsc50";
        // The >= 0 test means that a bar where PDI equals MDI counts the same as one where PDI
        // leads.
        FormulaData A5 = IF(DIOsc5>=0,1,0);A5.Name="A5";
        FormulaData A10 = IF(DIOsc10>=0,1,0);A10.Name="A10";
        FormulaData A15 = IF(DIOsc15>=0,1,0);A15.Name="A15";
        FormulaData A20 = IF(DIOsc20>=0,1,0);A20.Name="A20";
        FormulaData A25 = IF(DIOsc25>=0,1,0);A25.Name="A25";
        FormulaData A30 = IF(DIOsc30>=0,1,0);A30.Name="A30";
        FormulaData A35 = IF(DIOsc35>=0,1,0);A35.Name="A35";
        FormulaData A40 = IF(DIOsc40>=0,1,0);A40.Name="A40";
        FormulaData A45 = IF(DIOsc45>=0,1,0);A45.Name="A45";
        FormulaData A50 = IF(DIOsc50>=0,1,0);A50.Name="A50";
        // With 1 and 0 as branch values, Total steps by 10 between 0 and 100. For example, eight A
        // series at 1 give 80.
        FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10 ;Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
        // Unlike in XA50 and XB50, TotalA feeds Event here, so changing its length of 3 changes
        // which bars are flagged.
        FormulaData TotalA = MA(Total,3);TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
        // This mirrors the CROSSABOVE call in LANDANIX with the same two inputs. It is drawn red.
        FormulaData Event = CROSSBELOW(Total,TotalA);Event.Name="Event";Event.SetAttrs("width2,ColorRed");
        return new FormulaPackage(new FormulaData[] { Event }, "");
    }

    public override string LongName
    {
      // "Event" matches the sibling formulas, so the class name is the only distinguishing label.
      get { return "Event"; }
    }

    public override string Description
    {
      // The description text is left empty.
      get
      {
        return "";
      }
    }
  }
}
