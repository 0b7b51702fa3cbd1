/*
 * Counts how many of ten closing-price oscillators are at or above their own signal lines, and
 * emits a marker where that count falls through its short average. Each rung takes the gap between
 * two EMAs of CLOSE as a percentage of the slower one. The period pairs are 3/6, then 6/12 and on
 * up to 54/60, and each rung is smoothed by an EMA over its slow period. The ten results become
 * 0/1 flags, which are summed into Total and compared with a 3-bar MA of Total.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
  [UserCategoryAttribute("HK")]
  public class HK_Oracle_Bands_PPO_v2_6_Thru_60_XBS : FormulaBase
  {
    public HK_Oracle_Bands_PPO_v2_6_Thru_60_XBS()
    {
    }
    #region implemented abstract members of FormulaBase
    
    /// <summary>
    /// The series are built in order because each one refers to earlier ones: rungs come first,
    /// then flags, then Total, TotalA and Event.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Stored on the base before any series is built from CLOSE.
      DataProvider = DP;
      
      // Calculations
    var PPO5 = ((EMA(CLOSE, 3) - EMA(CLOSE, 6)) / EMA(CLOSE, 6)) * 100;
    PPO5.Name= @"PPO5";
      // The signal period matches the rung's slow leg: 6 here, and 36 for the 30/36 rung further
      // down.
      var M5 = EMA(PPO5, 6    );
          M5.Name= @"M5";
      var PPO10 = ((EMA(CLOSE, 6) - EMA(CLOSE, 12)) / EMA(CLOSE, 12)) * 100;
    PPO10.Name= @"PPO10";
      var M10 = EMA(PPO10, 12    );
          M10.Name= @"M10";
      var PPO15 = ((EMA(CLOSE, 12) - EMA(CLOSE, 18)) / EMA(CLOSE, 18)) * 100;
    PPO15.Name= @"PPO15";
      var M15 = EMA(PPO15, 18    );
          M15.Name= @"M15";
      var PPO20 = ((EMA(CLOSE, 18) - EMA(CLOSE, 24)) / EMA(CLOSE, 24)) * 100;
    PPO20.Name= @"PPO20";
      var M20 = EMA(PPO20, 24    );
          M20.Name= @"M20";
      var PPO25 = ((EMA(CLOSE, 24) - EMA(CLOSE, 30)) / EMA(CLOSE, 30)) * 100;
    PPO25.Name= @"PPO25";
      var M25 = EMA(PPO25, 30    );
          M25.Name= @"M25";
      var PPO30 = ((EMA(CLOSE, 30) - EMA(CLOSE, 36)) / EMA(CLOSE, 36)) * 100;
    PPO30.Name= @"PPO30";
      var M30 = EMA(PPO30, 36    );
          M30.Name= @"M30";
      var PPO35 = ((EMA(CLOSE, 36) - EMA(CLOSE, 42)) / EMA(CLOSE, 42)) * 100;
    PPO35.Name= @"PPO35";
      var M35 = EMA(PPO35, 42    );
          M35.Name= @"M35";
      var PPO40 = ((EMA(CLOSE, 42) - EMA(CLOSE, 48)) / EMA(CLOSE, 48)) * 100;
    PPO40.Name= @"PPO40";
      var M40 = EMA(PPO40, 48    );
          M40.Name= @"M40";
      var PPO45 = ((EMA(CLOSE, 48) - EMA(CLOSE, 54)) / EMA(CLOSE, 54)) * 100;
    PPO45.Name= @"PPO45";
      var M45 = EMA(PPO45, 54    );
          M45.Name= @"M45";
      var PPO50 = ((EMA(CLOSE, 54) - EMA(CLOSE, 60)) / EMA(CLOSE, 60)) * 100;
    PPO50.Name= @"PPO50";
      var M50 = EMA(PPO50, 60    );
          M50.Name= @"M50";
      // Equality counts as 1, so a rung sitting exactly on its signal still adds to Total.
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

      // Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10. For example, seven
      // rungs at or above their signals give 70.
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
      // The 3-bar average of Total is the reference line for Event.
      FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA . SetAttrs ( "Width2,ColorRed" );
      // Marks bars where Total crosses below TotalA.
      FormulaData Event = CROSSBELOW(Total,TotalA); Event.Name = "Event"; Event . SetAttrs ( "ColorRed" );

      // Event is the only series handed back to the caller.
      return new FormulaPackage(new FormulaData[]   { Event }, "");
    }
    public override string LongName { get{return "Event";} }
    public override string Description { get { return "";} }
    
    #endregion
  }
}
