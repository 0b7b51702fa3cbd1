/*
 * Marks where CombT from the rank formula crosses each multiple of ten from -50 to 50, with one
 * output series per level.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_4_Butterworth_2_Pole_Rank_CombT_Crosses : FormulaBase
  {
    public HK_4_Butterworth_2_Pole_Rank_CombT_Crosses ( )
    {
    }

    public override FormulaPackage Run ( IDataProvider DP )
    {
      DataProvider = DP;

      // The expression calls the rank formula with no arguments and selects its output by the Name
      // CombT. Renaming that series in the rank formula breaks this lookup.
      var CombT = FML ( DP , "HK.HK_4_Butterworth_2_Pole_Rank()[CombT]" );
      CombT.Name = "D1";

      // These levels sit on WTotal's steps of 10. The daily score can move CombT up to 5 either
      // side of them, so CombT can cross a level without WTotal changing.
      var M50 = CROSS ( CombT , -50 );
      M50.Name = "M50";

      var M40 = CROSS ( CombT , -40 );
      M40.Name = "M40";

      var M30 = CROSS ( CombT , -30 );
      M30.Name = "M30";

      var M20 = CROSS ( CombT , -20 );
      M20.Name = "M20";

      var M10 = CROSS ( CombT , -10 );
      M10.Name = "M10";

      var Zero = CROSS ( CombT , 0 );
      Zero.Name = "ZERO";

      var P10 = CROSS ( CombT , 10 );
      P10.Name = "P10";

      var P20 = CROSS ( CombT , 20 );
      P20.Name = "P20";

      var P30 = CROSS ( CombT , 30 );
      P30.Name = "P30";

      var P40 = CROSS ( CombT , 40 );
      P40.Name = "P40";

      var P50 = CROSS ( CombT , 50 );
      P50.Name = "P50";


      return new FormulaPackage ( new FormulaData [] { M50 , M40 , M30 , M20 , M10 , Zero , P10 , P20 , P30 , P40 , P50 } , "" );
    }

    public override string LongName
    {
      get { return "" ; }
    }

    public override string Description
    {
      get { return "" ; }
    }

  }
}
