/*
 * Scores the direction of volume over ten horizons and reports that score, its length-3 moving
 * average and a signal taken against a fixed level. Run assigns the provider before any series is
 * read, builds a signed volume series R, and forms 100 times EMA(R, n) divided by EMA(V, n) for n
 * from 12 to 120 in steps of 12. Each ratio becomes a 1 or 0 flag by its sign. The ten flags are
 * summed and multiplied by 10 into Total, from which TotalA and Event are derived. Only Total,
 * TotalA and Event go into the returned package.
 */
namespace VALLATRO.HK
{
  using JalveVel.Edge;
  using JalveVel.Edge.Scripting;
  using JalveVel.Edge.Scripting.DataProvider;
  #line hidden
  
  
  //-----------------------------------------------------------------------------  
  
  
  [global::JalveVel.Edge.UserCategory("HK")]
  public class HK_Oracle_bands_VZO_12_Thru_120_XB50 : FormulaBase
  {
    
    //---------------------------------------------------------------------------  
    
    
    public HK_Oracle_bands_VZO_12_Thru_120_XB50()
    {
    }
    
    //---------------------------------------------------------------------------  
    
    
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      this.DataProvider = DP;
      // IF receives the condition C > REF(C, 1) with V and -V as its branches, so R is volume
      // signed by whether C rose against its value one bar back; because the test is strict, a bar
      // equal to the one before takes -V.
      FormulaData R = IF((this.C > REF(C, 1)), (this.V), -(this.V));
      R.Name = "R";
      // Numerator and denominator share a period, so when EMA(V, 12) is positive the sign of the
      // ratio follows EMA(R, 12) alone. The periods run 12, 24, …, 120 across VZO5 to VZO50.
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
      // The test is >= 0, so a ratio of exactly 0 scores 1; for example -3.2 gives 0, while 0 or
      // 4.5 gives 1.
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
      // Ten flags times 10 keep Total between 0 and 100 in steps of 10; seven non-negative ratios
      // and three negative ones give 70.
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
      // TotalA passes Total through MA with length 3 and carries a red attribute string, while
      // Total's is black.
      FormulaData TotalA = MA(Total, 3);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");
      // Event compares Total with the constant 50. Because Total moves in steps of 10, it sits
      // exactly at 50 when five of the ten flags are 1.
      FormulaData Event = CROSSBELOW(Total, 50);
      Event.Name = "Event";
      Event.SetAttrs("width2,ColorRed");
      // The package lists Total, TotalA, then Event, and callers receive the series in that order.
      return new FormulaPackage(new FormulaData[] {
                Total,
                TotalA,
                Event}, "");
    }
    
    //---------------------------------------------------------------------------  
    
    
    public override string LongName
    {
      // LongName returns Event, the same text as the Name of the last packaged series.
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
