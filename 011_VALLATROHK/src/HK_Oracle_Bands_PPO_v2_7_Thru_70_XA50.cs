/*
 * Turns ten closing-price oscillators into a 0–100 score and marks where that score crosses above
 * the fixed level 50. Each rung takes the gap between two EMAs of CLOSE as a percentage of the
 * slower one. The pairs run 3/7, 7/14 and so on up to 63/70. Each rung is tested against an EMA of
 * itself over its slow period, which gives a 0/1 flag. The flags are summed and scaled by 10 into
 * Total, and the level test on Total is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
  [UserCategoryAttribute("HK")]
  public class HK_Oracle_Bands_PPO_v2_7_Thru_70_XA50 : FormulaBase
  {
    public HK_Oracle_Bands_PPO_v2_7_Thru_70_XA50()
    {
    }
    #region implemented abstract members of FormulaBase
    
    /// <summary>
    /// Every series is derived from CLOSE through the chain rung, signal, flag and Total, so the
    /// order of statements follows those dependencies.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // The provider is stored first, before any series is derived from CLOSE.
      DataProvider = DP;
      
      // Calculations
    var PPO5 = ((EMA(CLOSE, 3) - EMA(CLOSE, 7)) / EMA(CLOSE, 7)) * 100;
    PPO5.Name= @"PPO5";
      // The smoothing period equals the rung's slow period, here 7 and 49 for the 42/49 rung.
      var M5 = EMA(PPO5, 7    );
          M5.Name= @"M5";
      var PPO10 = ((EMA(CLOSE, 7) - EMA(CLOSE, 14)) / EMA(CLOSE, 14)) * 100;
    PPO10.Name= @"PPO10";
      var M10 = EMA(PPO10, 14    );
          M10.Name= @"M10";
      var PPO15 = ((EMA(CLOSE, 14) - EMA(CLOSE, 21)) / EMA(CLOSE, 21)) * 100;
    PPO15.Name= @"PPO15";
      var M15 = EMA(PPO15, 21    );
          M15.Name= @"M15";
      var PPO20 = ((EMA(CLOSE, 21) - EMA(CLOSE, 28)) / EMA(CLOSE, 28)) * 100;
    PPO20.Name= @"PPO20";
      var M20 = EMA(PPO20, 28    );
          M20.Name= @"M20";
      var PPO25 = ((EMA(CLOSE, 28) - EMA(CLOSE, 35)) / EMA(CLOSE, 35)) * 100;
    PPO25.Name= @"PPO25";
      var M25 = EMA(PPO25, 35    );
          M25.Name= @"M25";
      var PPO30 = ((EMA(CLOSE, 35) - EMA(CLOSE, 42)) / EMA(CLOSE, 42)) * 100;
    PPO30.Name= @"PPO30";
      var M30 = EMA(PPO30, 42    );
          M30.Name= @"M30";
      var PPO35 = ((EMA(CLOSE, 42) - EMA(CLOSE, 49)) / EMA(CLOSE, 49)) * 100;
    PPO35.Name= @"PPO35";
      var M35 = EMA(PPO35, 49    );
          M35.Name= @"M35";
      var PPO40 = ((EMA(CLOSE, 49) - EMA(CLOSE, 56)) / EMA(CLOSE, 56)) * 100;
    PPO40.Name= @"PPO40";
      var M40 = EMA(PPO40, 56    );
          M40.Name= @"M40";
      var PPO45 = ((EMA(CLOSE, 56) - EMA(CLOSE, 63)) / EMA(CLOSE, 63)) * 100;
    PPO45.Name= @"PPO45";
      var M45 = EMA(PPO45, 63    );
          M45.Name= @"M45";
      var PPO50 = ((EMA(CLOSE, 63) - EMA(CLOSE, 70)) / EMA(CLOSE, 70)) * 100;
    PPO50.Name= @"PPO50";
      var M50 = EMA(PPO50, 70    );
          M50.Name= @"M50";
      // A tie between rung and signal yields 1.
      var A5 = IF((PPO5 >= M5), 1, 0);
    A5.Name= @"A5";
      var A10 = IF((PPO10 >= M10), 1, 0);
    A10.Name= @"A10";
      var A15 = IF((PPO15 >= M15), 1, 0);
    A15.Name= @"A15";
      var A20 = IF((PPO20 >= M20), 1, 0);
    A20.Name= @"A20";
      var A25 = IF((PPO25 >= M25), 1, 0);
    A25.Name= @"A25";
      var A30 = IF((PPO30 >= M30), 1, 0);
    A30.Name= @"A30";
      var A35 = IF((PPO35 >= M35), 1, 0);
    A35.Name= @"A35";
      var A40 = IF((PPO40 >= M40), 1, 0);
    A40.Name= @"A40";
      var A45 = IF((PPO45 >= M45), 1, 0);
    A45.Name= @"A45";
      var A50 = IF((PPO50 >= M50), 1, 0);
    A50.Name= @"A50";

      // The sum of ten 0/1 flags times 10 spans 0 to 100. For example, six flags at 1 give 60,
      // which is above the level used for Event.
      FormulaData Total = (A5
                    +A10
                    +A15
                    +A20
                    +A25
                    +A30
                    +A35
                    +A40
                    +A45
                    +A50) * 10; Total.Name = "Total"; Total . SetAttrs ( "Width2,ColorBlack" );
      // TotalA is given display attributes, but Event here is computed from Total alone.
      FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA . SetAttrs ( "Width2,ColorRed" );
      // Compares Total against the constant 50 rather than against TotalA, marking bars where it
      // crosses above that level.
      FormulaData Event = CROSSABOVE(Total,50); Event.Name = "Event"; Event . SetAttrs ( "ColorGreen" );

      // The returned package holds Event only.
      return new FormulaPackage(new FormulaData[]   { Event }, "");
    }
    public override string LongName { get{return "Event";} }
    public override string Description { get { return "";} }
    
    #endregion
  }
}
