/*
 * Builds a chart formula that scores close-to-close direction over ten lookback windows and flags
 * bars where that score turns up. Run first binds the data provider. For each window of 3, 6, … 30
 * bars it compares counts of up and down closes and marks whether a bullish majority came more
 * recently than a bearish one. It adds those marks into a 0-to-100 total, smooths the total into a
 * 3-bar signal line, and returns only the bars where the total crosses above that line.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
  [UserCategory( "HK" )]
  public class HK_Oracle_Bands_PS_Cycle_Progression_3_Thru_30_LANDANIX: JalveVel.Edge.Scripting.FormulaBase
  {
    
    public HK_Oracle_Bands_PS_Cycle_Progression_3_Thru_30_LANDANIX() 
    { 
    }

    public override JalveVel.Edge.Scripting.FormulaPackage Run( IDataProvider DP )
    {
      // Assigned before any series is built, so the inherited series functions below work on the
      // bars of this provider.
      base.DataProvider = DP;
      // Each IF turns a close-to-close change into 1 or 0, and SUM totals these over the last 3
      // bars; a flat close counts in neither sum. B5 is true when down closes outnumber up closes:
      // closes 10, 11, 10, 9 give 1 up against 2 down. The number in the name is not the window
      // length. The 5 here uses 3 bars, and each later block adds 5 to the name and 3 to the
      // window.
      var Target = SUM( IF( C > REF( C, 1 ), 1, 0 ), 3 ) < SUM( IF( C < REF( C, 1 ), 1, 0 ), 3 ); Target.Name = "B5";
      // Same counts with the inequality reversed. On a tie, such as 1 up, 1 down and 1 flat, both
      // A5 and B5 are false, so neither resets its BARSSINCE count.
      var Pattern = SUM( IF( C > REF( C, 1 ), 1, 0 ), 3 ) > SUM( IF( C < REF( C, 1 ), 1, 0 ), 3 ); Pattern.Name = "A5";
      // True when the latest bullish majority is more recent than the latest bearish one. For
      // example, A5 true 2 bars ago and B5 true 6 bars ago gives 2 < 6. Long5 therefore stays true
      // through tie bars until a bearish majority appears.
      var Pair = BARSSINCE(  Pattern  ) < BARSSINCE(  Target  );Pair.Name = "Long5";Pair.SetAttrs("ColorGreen");
      var Pair2 = BARSSINCE(  Pattern  ) > BARSSINCE(  Target  );Pair2.Name = "Short5";Pair2.SetAttrs("ColorRed");
      // The same four tests over 6 bars. The blocks that follow repeat them over 9 through 30
      // bars.
      var Target10 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 6 ) < SUM( IF( C < REF( C, 1 ), 1, 0 ), 6 ); Target10.Name = "B10";
      var Pattern10 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 6 ) > SUM( IF( C < REF( C, 1 ), 1, 0 ), 6 ); Pattern10.Name = "A10";
      var Pair10 = BARSSINCE(  Pattern10  ) < BARSSINCE(  Target10  );Pair10.Name = "Long10";Pair10.SetAttrs("ColorGreen");
      var Pair210 = BARSSINCE(  Pattern10  ) > BARSSINCE(  Target10  );Pair210.Name = "Short10";Pair210.SetAttrs("ColorRed");
      var Target15 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 9 ) < SUM( IF( C < REF( C, 1 ), 1, 0 ), 9 ); Target15.Name = "B15";
      var Pattern15 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 9 ) > SUM( IF( C < REF( C, 1 ), 1, 0 ), 9 ); Pattern15.Name = "A15";
      var Pair15 = BARSSINCE(  Pattern15  ) < BARSSINCE(  Target15  );Pair15.Name = "Long15";Pair15.SetAttrs("ColorGreen");
      var Pair215 = BARSSINCE(  Pattern15  ) > BARSSINCE(  Target15  );Pair215.Name = "Short15";Pair215.SetAttrs("ColorRed");
      var Target20 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 12 ) < SUM( IF( C < REF( C, 1 ), 1, 0 ), 12 ); Target20.Name = "B20";
      var Pattern20 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 12 ) > SUM( IF( C < REF( C, 1 ), 1, 0 ), 12 ); Pattern20.Name = "A20";
      var Pair20 = BARSSINCE(  Pattern20  ) < BARSSINCE(  Target20  );Pair20.Name = "Long20";Pair20.SetAttrs("ColorGreen");
      var Pair220 = BARSSINCE(  Pattern20  ) > BARSSINCE(  Target20  );Pair220.Name = "Short20";Pair220.SetAttrs("ColorRed");
      var Target25 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 15 ) < SUM( IF( C < REF( C, 1 ), 1, 0 ), 15 ); Target25.Name = "B25";
      var Pattern25 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 15 ) > SUM( IF( C < REF( C, 1 ), 1, 0 ), 15 ); Pattern25.Name = "A25";
      var Pair25 = BARSSINCE(  Pattern25  ) < BARSSINCE(  Target25  );Pair25.Name = "Long25";Pair25.SetAttrs("ColorGreen");
      var Pair225 = BARSSINCE(  Pattern25  ) > BARSSINCE(  Target25  );Pair225.Name = "Short25";Pair225.SetAttrs("ColorRed");
      var Target30 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 18 ) < SUM( IF( C < REF( C, 1 ), 1, 0 ), 18 ); Target30.Name = "B30";
      var Pattern30 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 18 ) > SUM( IF( C < REF( C, 1 ), 1, 0 ), 18 ); Pattern30.Name = "A30";
      var Pair30 = BARSSINCE(  Pattern30  ) < BARSSINCE(  Target30  );Pair30.Name = "Long30";Pair30.SetAttrs("ColorGreen");
      var Pair230 = BARSSINCE(  Pattern30  ) > BARSSINCE(  Target30  );Pair230.Name = "Short30";Pair230.SetAttrs("ColorRed");
      var Target35 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 21 ) < SUM( IF( C < REF( C, 1 ), 1, 0 ), 21 ); Target35.Name = "B35";
      var Pattern35 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 21 ) > SUM( IF( C < REF( C, 1 ), 1, 0 ), 21 ); Pattern35.Name = "A35";
      var Pair35 = BARSSINCE(  Pattern35  ) < BARSSINCE(  Target35  );Pair35.Name = "Long35";Pair35.SetAttrs("ColorGreen");
      var Pair235 = BARSSINCE(  Pattern35  ) > BARSSINCE(  Target35  );Pair235.Name = "Short35";Pair235.SetAttrs("ColorRed");
      var Target40 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 24 ) < SUM( IF( C < REF( C, 1 ), 1, 0 ), 24 ); Target40.Name = "B40";
      var Pattern40 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 24 ) > SUM( IF( C < REF( C, 1 ), 1, 0 ), 24 ); Pattern40.Name = "A40";
      var Pair40 = BARSSINCE(  Pattern40  ) < BARSSINCE(  Target40  );Pair40.Name = "Long40";Pair40.SetAttrs("ColorGreen");
      var Pair240 = BARSSINCE(  Pattern40  ) > BARSSINCE(  Target40  );Pair240.Name = "Short40";Pair240.SetAttrs("ColorRed");
      var Target45 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 27 ) < SUM( IF( C < REF( C, 1 ), 1, 0 ), 27 ); Target45.Name = "B45";
      var Pattern45 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 27 ) > SUM( IF( C < REF( C, 1 ), 1, 0 ), 27 ); Pattern45.Name = "A45";
      var Pair45 = BARSSINCE(  Pattern45  ) < BARSSINCE(  Target45  );Pair45.Name = "Long45";Pair45.SetAttrs("ColorGreen");
      var Pair245 = BARSSINCE(  Pattern45  ) > BARSSINCE(  Target45  );Pair245.Name = "Short45";Pair245.SetAttrs("ColorRed");
      var Target50 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 30 ) < SUM( IF( C < REF( C, 1 ), 1, 0 ), 30 ); Target50.Name = "B50";
      var Pattern50 = SUM( IF( C > REF( C, 1 ), 1, 0 ), 30 ) > SUM( IF( C < REF( C, 1 ), 1, 0 ), 30 ); Pattern50.Name = "A50";
      var Pair50 = BARSSINCE(  Pattern50  ) < BARSSINCE(  Target50  );Pair50.Name = "Long50";Pair50.SetAttrs("ColorGreen");
      var Pair250 = BARSSINCE(  Pattern50  ) > BARSSINCE(  Target50  );Pair250.Name = "Short50";Pair250.SetAttrs("ColorRed");
      // Each Long series adds 10 when true, so Total runs from 0 to 100. With 7 of the 10 windows
      // long, it reads 70.
      var Total = (Pair+Pair10+Pair15+Pair20+Pair25+Pair30+Pair35+Pair40+Pair45+Pair50)*10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
      // Three-bar average of Total, used as its signal line. Totals of 40, 50 and 90 average to
      // 60.
      var TotalA = MA(  Total  , 3 );TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
      // True only on the bar where Total moves from at or below TotalA to above it. For example,
      // Total 50 against an average of 60, then 90 against 60.
      var Event = CROSSABOVE(  Total  , TotalA  );Event.Name = "Event";Event.SetAttrs("ColorGreen");
      // Only Event goes into the returned package. The other named series are built only to derive
      // it.
      return new FormulaPackage( new FormulaData[]{ Event },"" );
    }

    /// <summary>
    /// Display name for the formula, the same as the name of the series it returns.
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
