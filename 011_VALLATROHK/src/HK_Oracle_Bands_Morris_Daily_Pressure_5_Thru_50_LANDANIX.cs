using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
  /// <summary>
  /// Chart formula that scores buying pressure over ten averaging lengths and fires when the score
  /// crosses above its own three-bar average.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Morris_Daily_Pressure_5_Thru_50_LANDANIX : FormulaBase {
    public HK_Oracle_Bands_Morris_Daily_Pressure_5_Thru_50_LANDANIX() {
    }
    /// <summary>
    /// Each step builds a whole series. A value is read only after the step that builds it, so the
    /// order of the steps matters.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
      // DataProvider is assigned before any H, O, C or L is read, since those series come from it.
      DataProvider = DP;
      // width := 11
      var width = (FormulaData)11;
      width.Name = "width";

      // lowest := 0
      var lowest = (FormulaData)0;
      lowest.Name = "lowest";

      // highest := 110
      var highest = (FormulaData)110;
      highest.Name = "highest";

      // BandWidth := (highest - lowest) / width
      var BandWidth = (highest - lowest) / width;
      // BandWidth is (110 - 0) / 11 = 10. Changing width, lowest or highest moves every band line
      // below.
      BandWidth.Name = "BandWidth";

      // band1 := highest - BandWidth; {band1.SetAttrs("Width2,ColorBlack");}
      var band1 = highest - BandWidth;
      band1.Name = "band1";
      band1.SetAttrs("Width2,ColorBlack");

      // band2 := band1 - BandWidth; {band2.SetAttrs("Width2,ColorBlack");}
      var band2 = band1 - BandWidth;
      band2.Name = "band2";
      band2.SetAttrs("Width2,ColorBlack");

      // band3 := band2 - BandWidth; {band3.SetAttrs("Width2,ColorBlack");}
      var band3 = band2 - BandWidth;
      band3.Name = "band3";
      band3.SetAttrs("Width2,ColorBlack");

      // band4 := band3 - BandWidth; {band4.SetAttrs("Width2,ColorBlack");}
      var band4 = band3 - BandWidth;
      band4.Name = "band4";
      band4.SetAttrs("Width2,ColorBlack");

      // band5 := band4 - BandWidth; {band5.SetAttrs("Width2,ColorBlack");}
      var band5 = band4 - BandWidth;
      band5.Name = "band5";
      band5.SetAttrs("Width2,ColorBlack");

      // band6 := band5 - BandWidth; {band6.SetAttrs("Width2,ColorBlack");}
      var band6 = band5 - BandWidth;
      band6.Name = "band6";
      band6.SetAttrs("Width2,ColorBlack");

      // band7 := band6 - BandWidth; {band7.SetAttrs("Width2,ColorBlack");}
      var band7 = band6 - BandWidth;
      band7.Name = "band7";
      band7.SetAttrs("Width2,ColorBlack");

      // band8 := band7 - BandWidth; {band8.SetAttrs("Width2,ColorBlack");}
      var band8 = band7 - BandWidth;
      band8.Name = "band8";
      band8.SetAttrs("Width2,ColorBlack");

      // band9 := band8 - BandWidth; {band9.SetAttrs("Width2,ColorBlack");}
      var band9 = band8 - BandWidth;
      band9.Name = "band9";
      band9.SetAttrs("Width2,ColorBlack");

      // band10 := band9 - BandWidth; {band10.SetAttrs("Width2,ColorBlack");}
      var band10 = band9 - BandWidth;
      band10.Name = "band10";
      band10.SetAttrs("Width2,ColorBlack");

      // band11 := band10 - BandWidth; {band11.SetAttrs("Width2,ColorBlack");}
      var band11 = band10 - BandWidth;
      band11.Name = "band11";
      // Each band is the one above minus BandWidth, giving reference lines at 100, 90, ... down to
      // band11 at 0. That matches the range Total can reach.
      band11.SetAttrs("Width2,ColorBlack");

      // A5 := IF( EMA((H-O+(C-L))/(2*H-2*L),5)*100 >= 50 ,1,0)
      var A5 = FormulaBase.IF((FormulaBase.EMA(FormulaBase.IF(H - L == 0d, 0.5d, ((H - O) + (C - L)) / (((FormulaData)2 * H) - ((FormulaData)2 * L))), 5d) * (FormulaData)100) >= (FormulaData)50, (FormulaData)1, (FormulaData)0);
      // The ratio is (H-O + C-L) / (2*(H-L)). It lies between 0 and 1 when O and C sit inside the
      // bar's range. For example, H=12, O=10, C=11, L=9 gives (2+2)/6 = 0.667, or 66.7 after
      // scaling. A bar with H equal to L counts as 0.5. Each A value is 1 when its
      // EMA of the scaled ratio is at least 50, otherwise 0.
      A5.Name = "A5";

      // A10 := IF( EMA((H-O+(C-L))/(2*H-2*L),10)*100 >= 50 ,1,0)
      var A10 = FormulaBase.IF((FormulaBase.EMA(FormulaBase.IF(H - L == 0d, 0.5d, ((H - O) + (C - L)) / (((FormulaData)2 * H) - ((FormulaData)2 * L))), 10d) * (FormulaData)100) >= (FormulaData)50, (FormulaData)1, (FormulaData)0);
      A10.Name = "A10";

      // A15 := IF( EMA((H-O+(C-L))/(2*H-2*L),15)*100 >= 50 ,1,0)
      var A15 = FormulaBase.IF((FormulaBase.EMA(FormulaBase.IF(H - L == 0d, 0.5d, ((H - O) + (C - L)) / (((FormulaData)2 * H) - ((FormulaData)2 * L))), 15d) * (FormulaData)100) >= (FormulaData)50, (FormulaData)1, (FormulaData)0);
      A15.Name = "A15";

      // A20 := IF( EMA((H-O+(C-L))/(2*H-2*L),20)*100 >= 50 ,1,0)
      var A20 = FormulaBase.IF((FormulaBase.EMA(FormulaBase.IF(H - L == 0d, 0.5d, ((H - O) + (C - L)) / (((FormulaData)2 * H) - ((FormulaData)2 * L))), 20d) * (FormulaData)100) >= (FormulaData)50, (FormulaData)1, (FormulaData)0);
      A20.Name = "A20";

      // A25 := IF( EMA((H-O+(C-L))/(2*H-2*L),25)*100 >= 50 ,1,0)
      var A25 = FormulaBase.IF((FormulaBase.EMA(FormulaBase.IF(H - L == 0d, 0.5d, ((H - O) + (C - L)) / (((FormulaData)2 * H) - ((FormulaData)2 * L))), 25d) * (FormulaData)100) >= (FormulaData)50, (FormulaData)1, (FormulaData)0);
      A25.Name = "A25";

      // A30 := IF( EMA((H-O+(C-L))/(2*H-2*L),30)*100 >= 50 ,1,0)
      var A30 = FormulaBase.IF((FormulaBase.EMA(FormulaBase.IF(H - L == 0d, 0.5d, ((H - O) + (C - L)) / (((FormulaData)2 * H) - ((FormulaData)2 * L))), 30d) * (FormulaData)100) >= (FormulaData)50, (FormulaData)1, (FormulaData)0);
      A30.Name = "A30";

      // A35 := IF( EMA((H-O+(C-L))/(2*H-2*L),35)*100 >= 50 ,1,0)
      var A35 = FormulaBase.IF((FormulaBase.EMA(FormulaBase.IF(H - L == 0d, 0.5d, ((H - O) + (C - L)) / (((FormulaData)2 * H) - ((FormulaData)2 * L))), 35d) * (FormulaData)100) >= (FormulaData)50, (FormulaData)1, (FormulaData)0);
      A35.Name = "A35";

      // A40 := IF( EMA((H-O+(C-L))/(2*H-2*L),40)*100 >= 50 ,1,0)
      var A40 = FormulaBase.IF((FormulaBase.EMA(FormulaBase.IF(H - L == 0d, 0.5d, ((H - O) + (C - L)) / (((FormulaData)2 * H) - ((FormulaData)2 * L))), 40d) * (FormulaData)100) >= (FormulaData)50, (FormulaData)1, (FormulaData)0);
      A40.Name = "A40";

      // A45 := IF( EMA((H-O+(C-L))/(2*H-2*L),45)*100 >= 50 ,1,0)
      var A45 = FormulaBase.IF((FormulaBase.EMA(FormulaBase.IF(H - L == 0d, 0.5d, ((H - O) + (C - L)) / (((FormulaData)2 * H) - ((FormulaData)2 * L))), 45d) * (FormulaData)100) >= (FormulaData)50, (FormulaData)1, (FormulaData)0);
      A45.Name = "A45";

      // A50 := IF( EMA((H-O+(C-L))/(2*H-2*L),50)*100 >= 50 ,1,0)
      var A50 = FormulaBase.IF((FormulaBase.EMA(FormulaBase.IF(H - L == 0d, 0.5d, ((H - O) + (C - L)) / (((FormulaData)2 * H) - ((FormulaData)2 * L))), 50d) * (FormulaData)100) >= (FormulaData)50, (FormulaData)1, (FormulaData)0);
      A50.Name = "A50";

      // Total := (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50 )*10 {Total.SetAttrs("Width2,ColorBlack");}
      var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10;
      // With ten 0/1 flags times 10, Total is always one of 0, 10, ..., 100. For example, seven
      // passing lengths give 70.
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");

      // TotalA := MA(Total, 3); {TotalA.SetAttrs("Width2,ColorRed");}
      var TotalA = FormulaBase.MA(Total, 3d);
      // This is a three-bar simple average of Total, so it lags behind the raw score.
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");

      // Event := CROSSABOVE(Total, TotalA); {Event.SetAttrs("Width2,ColorGreen");}
      var Event = FormulaBase.CROSSABOVE(Total, TotalA);
      // Fires on the bar where Total moves from at or below TotalA to above it.
      Event.Name = "Event";
      Event.SetAttrs("Width2,ColorGreen");

      // Only Event is returned. Bands, Total and TotalA are intermediate values here.
      return new FormulaPackage(new FormulaData[] { Event }, "");
    }

    public override string LongName {
      get {
        // The display name is the same for all three variants.
        return "Event";
      }
    }

    public override string Description {
      get {
        return "";
      }
    }

  }
}
