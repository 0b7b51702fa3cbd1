/*
 * Produces a single signal series from a ten-horizon volume-direction score and that score's
 * length-3 moving average. After assigning the provider, Run signs volume by the change in C and
 * forms 100 times EMA(R, n) divided by EMA(V, n) for n = 12, 24, …, 120. It turns each ratio into
 * a 0 or 1 by its sign and sums the flags times 10 into Total. TotalA is MA(Total, 3), and Event
 * comes from CROSSBELOW(Total, TotalA). The returned package holds Event alone, so Total and
 * TotalA matter only as inputs to it.
 */
namespace VALLATRO.HK
{
  using JalveVel.Edge;
  using JalveVel.Edge.Scripting;
  using JalveVel.Edge.Scripting.DataProvider;
  #line hidden
  
  
  //-----------------------------------------------------------------------------  
  
  
  [global::JalveVel.Edge.UserCategory("HK")]
  public class HK_Oracle_bands_VZO_12_Thru_120_XBS : FormulaBase
  {
    
    //---------------------------------------------------------------------------  
    
    
    public HK_Oracle_bands_VZO_12_Thru_120_XBS()
    {
    }
    
    //---------------------------------------------------------------------------  
    
    
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      this.DataProvider = DP;
      // R takes V where C > REF(C, 1) holds and -V otherwise, so a close equal to the previous one
      // counts as negative volume.
      FormulaData R = IF((this.C > REF(C, 1)), (this.V), -(this.V));
      R.Name = "R";
      // Each period is a multiple of 12, from 12 here up to 120 at VZO50. Dividing by EMA(V) of
      // the same period and multiplying by 100 expresses the signed average as a percentage of
      // average volume.
      FormulaData VZO5 = 100 * (EMA(R, 12) / EMA(this.V, 12));
      VZO5.Name = "VZO5";
      FormulaData VZO10 = 100 * (EMA(R, 24) / EMA(this.V, 24));
      VZO10.Name = "VZO10";
      FormulaData VZO15 = 100 * (EMA(R, 36) / EMA(this.V, 36));
      VZO15.Name = "VZO15";
      FormulaData VZO20 = 100 * (EMA(R, 48) / EMA(this.V, 48));
      VZO20.Name = "VZO20";
      FormulaData VZO25 = 100 * (EMA(R, 60) / EMA(this.V, 60));
      VZO25.Name = "VZO25";
      FormulaData VZO30 = 100 * (EMA(R, 72) / EMA(this.V, 72));
      VZO30.Name = "VZO30";
      FormulaData VZO35 = 100 * (EMA(R, 84) / EMA(this.V, 84));
      VZO35.Name = "VZO35";
      FormulaData VZO40 = 100 * (EMA(R, 96) / EMA(this.V, 96));
      VZO40.Name = "VZO40";
      FormulaData VZO45 = 100 * (EMA(R, 108) / EMA(this.V, 108));
      VZO45.Name = "VZO45";
      FormulaData VZO50 = 100 * (EMA(R, 120) / EMA(this.V, 120));
      VZO50.Name = "VZO50";
      FormulaData width = 11;
      width.Name = "width";
      FormulaData lowest = 0;
      lowest.Name = "lowest";
      FormulaData highest = 110;
      highest.Name = "highest";
      FormulaData BandWidth = (highest - lowest) / width;
      BandWidth.Name = "BandWidth";
      FormulaData band1 = highest - BandWidth;
      band1.Name = "band1";
      band1.SetAttrs("Width2,ColorBlack");
      FormulaData band2 = band1 - BandWidth;
      band2.Name = "band2";
      band2.SetAttrs("Width2,ColorBlack");
      FormulaData band3 = band2 - BandWidth;
      band3.Name = "band3";
      band3.SetAttrs("Width2,ColorBlack");
      FormulaData band4 = band3 - BandWidth;
      band4.Name = "band4";
      band4.SetAttrs("Width2,ColorBlack");
      FormulaData band5 = band4 - BandWidth;
      band5.Name = "band5";
      band5.SetAttrs("Width2,ColorBlack");
      FormulaData band6 = band5 - BandWidth;
      band6.Name = "band6";
      band6.SetAttrs("Width2,ColorBlack");
      FormulaData band7 = band6 - BandWidth;
      band7.Name = "band7";
      band7.SetAttrs("Width2,ColorBlack");
      FormulaData band8 = band7 - BandWidth;
      band8.Name = "band8";
      band8.SetAttrs("Width2,ColorBlack");
      FormulaData band9 = band8 - BandWidth;
      band9.Name = "band9";
      band9.SetAttrs("Width2,ColorBlack");
      FormulaData band10 = band9 - BandWidth;
      band10.Name = "band10";
      band10.SetAttrs("Width2,ColorBlack");
      FormulaData band11 = band10 - BandWidth;
      band11.Name = "band11";
      band11.SetAttrs("Width2,ColorBlack");
      FormulaData TYP = (((this.HIGH + this.LOW) + this.CLOSE) / 3);
      TYP.Name = "TYP";
      // A flag is 1 for a ratio at or above 0 and 0 below it; for example 0 gives 1 and -0.1 gives
      // 0.
      FormulaData A5 = IF((VZO5 >= 0), 1, 0);
      A5.Name = "A5";
      FormulaData A10 = IF((VZO10 >= 0), 1, 0);
      A10.Name = "A10";
      FormulaData A15 = IF((VZO15 >= 0), 1, 0);
      A15.Name = "A15";
      FormulaData A20 = IF((VZO20 >= 0), 1, 0);
      A20.Name = "A20";
      FormulaData A25 = IF((VZO25 >= 0), 1, 0);
      A25.Name = "A25";
      FormulaData A30 = IF((VZO30 >= 0), 1, 0);
      A30.Name = "A30";
      FormulaData A35 = IF((VZO35 >= 0), 1, 0);
      A35.Name = "A35";
      FormulaData A40 = IF((VZO40 >= 0), 1, 0);
      A40.Name = "A40";
      FormulaData A45 = IF((VZO45 >= 0), 1, 0);
      A45.Name = "A45";
      FormulaData A50 = IF((VZO50 >= 0), 1, 0);
      A50.Name = "A50";
      // Summing ten 0/1 flags and multiplying by 10 keeps Total between 0 and 100 in steps of 10;
      // if three ratios are negative, Total is 70.
      FormulaData Total = ((((((((((A5 + A10) 
                  + A15) 
                  + A20) 
                  + A25) 
                  + A30) 
                  + A35) 
                  + A40) 
                  + A45) 
                  + A50) * 10);
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      // TotalA runs Total through MA with length 3; it feeds Event rather than being returned, so
      // its attribute string has no effect on the output.
      FormulaData TotalA = MA(Total, 3);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");
      // Event sets Total against its own average TotalA rather than a fixed level, so both inputs
      // change from bar to bar.
      FormulaData Event = CROSSBELOW(Total, TotalA);
      Event.Name = "Event";
      Event.SetAttrs("width2,ColorRed");
      // Only Event is packaged, so callers receive one series.
      return new FormulaPackage(new FormulaData[] {
                Event}, "");
    }
    
    //---------------------------------------------------------------------------  
    
    
    public override string LongName
    {
      // LongName reports Event, which matches the Name given to the single returned series.
      get
      {
        return "Event";
      }
    }
    
    //---------------------------------------------------------------------------  
    
    
    public override string Description
    {
      get
      {
        return "";
      }
    }
  }
}
