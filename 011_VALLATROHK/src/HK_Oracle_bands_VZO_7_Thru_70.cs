/*
 * Computes ten volume-based oscillators with EMA periods 7 through 70 in steps of 7. It reduces
 * each oscillator to a sign flag and draws the flags as ten stacked horizontal strips on a 0 to
 * 100 scale, together with a summed score. Run is the sole entry point: it binds the data
 * provider, builds every series from price and volume data, and returns a package ordered as
 * Total, TotalA, then, for each period from 70 down to 7, its two track lines and two fills. All
 * strips share one band ladder, so changing width, lowest or highest moves every strip at once.
 */
using System.Xml.Serialization;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// Volatility Zone Oscillator
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_bands_VZO_7_Thru_70 : FormulaBase
  {
    /// <summary>
    /// Run the formula based on the data provider
    /// </summary>
    /// <param name="DP"></param>
    /// <returns></returns>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // The provider must be assigned before anything else, because C, V, HIGH, LOW and CLOSE
      // below read their data from it.
      this.DataProvider = DP;

      // Each bar's volume is signed by price direction: positive when the close rose above the
      // prior bar's close, negative otherwise, so an unchanged close counts as negative volume.
      FormulaData R = IF(C > REF(C, 1), V, -V);
      R.Name = "R";

      // Dividing smoothed signed volume by smoothed total volume keeps the ratio between -1 and 1
      // while volume is non-negative, so each VZO lies in -100..100. The variable suffix is not
      // the EMA period: VZO5 uses 7, VZO10 uses 14, and so on up to VZO50 with 70, each period
      // being the suffix times seven divided by five.
      FormulaData VZO5 = 100 * (EMA(R, 7) / EMA(V, 7));
      VZO5.Name = "VZO5";

      FormulaData VZO10 = 100 * (EMA(R, 14) / EMA(V, 14));
      VZO10.Name = "VZO10";

      FormulaData VZO15 = 100 * (EMA(R, 21) / EMA(V, 21));
      VZO15.Name = "VZO15";

      FormulaData VZO20 = 100 * (EMA(R, 28) / EMA(V, 28));
      VZO20.Name = "VZO20";

      FormulaData VZO25 = 100 * (EMA(R, 35) / EMA(V, 35));
      VZO25.Name = "VZO25";

      FormulaData VZO30 = 100 * (EMA(R, 42) / EMA(V, 42));
      VZO30.Name = "VZO30";

      FormulaData VZO35 = 100 * (EMA(R, 49) / EMA(V, 49));
      VZO35.Name = "VZO35";

      FormulaData VZO40 = 100 * (EMA(R, 56) / EMA(V, 56));
      VZO40.Name = "VZO40";

      FormulaData VZO45 = 100 * (EMA(R, 63) / EMA(V, 63));
      VZO45.Name = "VZO45";

      FormulaData VZO50 = 100 * (EMA(R, 70) / EMA(V, 70));
      VZO50.Name = "VZO50";

      // The ladder spans 0 to 110 in 11 steps, so BandWidth = (110 - 0) / 11 = 10.
      FormulaData width = 11;
      width.Name = "width";

      FormulaData lowest = 0;
      lowest.Name = "lowest";

      FormulaData highest = 110;
      highest.Name = "highest";

      FormulaData BandWidth = (highest - lowest) / width;
      BandWidth.Name = "BandWidth";

      // Each band sits one BandWidth below the previous one, giving band1 = 100, band2 = 90, down
      // to band10 = 10 and band11 = 0. Adjacent pairs of these eleven levels bound the ten strips.
      FormulaData band1 = highest - BandWidth;
      band1.Name = "band1";
      // Every band gets the same width-2 black attributes, but the bands themselves are not in the
      // returned package; only the track lines and fills that reuse their values are drawn.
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

      FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
      TYP.Name = "TYP";


      // The flags test >= 0, so a VZO of exactly zero counts as positive and yields 1.
      FormulaData A5 = IF(VZO5 >= 0, 1, 0);
      A5.Name = "A5";
      FormulaData A10 = IF(VZO10 >= 0, 1, 0);
      A10.Name = "A10";
      FormulaData A15 = IF(VZO15 >= 0, 1, 0);
      A15.Name = "A15";
      FormulaData A20 = IF(VZO20 >= 0, 1, 0);
      A20.Name = "A20";
      FormulaData A25 = IF(VZO25 >= 0, 1, 0);
      A25.Name = "A25";
      FormulaData A30 = IF(VZO30 >= 0, 1, 0);
      A30.Name = "A30";
      FormulaData A35 = IF(VZO35 >= 0, 1, 0);
      A35.Name = "A35";
      FormulaData A40 = IF(VZO40 >= 0, 1, 0);
      A40.Name = "A40";
      FormulaData A45 = IF(VZO45 >= 0, 1, 0);
      A45.Name = "A45";
      FormulaData A50 = IF(VZO50 >= 0, 1, 0);
      A50.Name = "A50";

      // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10, matching the band
      // ladder's scale. For example, seven non-negative oscillators yield 70.
      FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");

      // A 3-bar moving average of the score, so it can fall between the steps of 10. For example,
      // scores of 70, 70 and 80 average to about 73.3.
      FormulaData TotalA = MA(Total, 3);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");

      // The longest period (70, flag A50) occupies the top strip between band1 (100) and band2
      // (90). The two tracks always cover the same pair of values and only swap order when the
      // flag changes, so the strip's extent stays fixed while the order reflects the state.
      FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
      track1_AR50.Name = "track1_AR50";
      track1_AR50.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
      track2_AR50.Name = "track2_AR50";
      track2_AR50.SetAttrs("width2,ColorBlack");

      // The two fills share the same tracks but have opposite conditions, so on any bar exactly
      // one of them is active and the strip is painted with that state's brush.
      FormulaData FILL_AR50_1 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
      FILL_AR50_1.SetAttrs("Brush#70008000");

      FormulaData FILL_AR50_0 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
      FILL_AR50_0.SetAttrs("Brush#70800000");

      // Same pattern one strip lower: period 63 (A45) fills between band2 and band3 (90 to 80).
      // Each following block steps down one band and one period.
      FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
      track1_AR45.Name = "track1_AR45";
      track1_AR45.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
      track2_AR45.Name = "track2_AR45";
      track2_AR45.SetAttrs("width2,ColorBlack");

      FormulaData FILL_AR45_1 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
      FILL_AR45_1.SetAttrs("Brush#70008000");

      FormulaData FILL_AR45_0 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
      FILL_AR45_0.SetAttrs("Brush#70800000");
      ////////////////////////////////////////////////
      FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
      track1_AR40.Name = "track1_AR40";
      track1_AR40.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
      track2_AR40.Name = "track2_AR40";
      track2_AR40.SetAttrs("width2,ColorBlack");

      FormulaData FILL_AR40_1 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
      FILL_AR40_1.SetAttrs("Brush#70008000");

      FormulaData FILL_AR40_0 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
      FILL_AR40_0.SetAttrs("Brush#70800000");
      //////////////////////////////////////////////
      FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
      track1_AR35.Name = "track1_AR35";
      track1_AR35.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
      track2_AR35.Name = "track2_AR35";
      track2_AR35.SetAttrs("width2,ColorBlack");

      FormulaData FILL_AR35_1 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
      FILL_AR35_1.SetAttrs("Brush#70008000");

      FormulaData FILL_AR35_0 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
      FILL_AR35_0.SetAttrs("Brush#70800000");
      ////////////////////////////////////////
      FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
      track1_AR30.Name = "track1_AR30";
      track1_AR30.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
      track2_AR30.Name = "track2_AR30";
      track2_AR30.SetAttrs("width2,ColorBlack");

      FormulaData FILL_AR30_1 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
      FILL_AR30_1.SetAttrs("Brush#70008000");

      FormulaData FILL_AR30_0 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
      FILL_AR30_0.SetAttrs("Brush#70800000");

      //////////////////////////////////////////
      FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
      track1_AR25.Name = "track1_AR25";
      track1_AR25.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
      track2_AR25.Name = "track2_AR25";
      track2_AR25.SetAttrs("width2,ColorBlack");

      FormulaData FILL_AR25_1 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
      FILL_AR25_1.SetAttrs("Brush#70008000");

      FormulaData FILL_AR25_0 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
      FILL_AR25_0.SetAttrs("Brush#70800000");
      //////////////////////////////////////////
      FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
      track1_AR20.Name = "track1_AR20";
      track1_AR20.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
      track2_AR20.Name = "track2_AR20";
      track2_AR20.SetAttrs("width2,ColorBlack");

      FormulaData FILL_AR20_1 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
      FILL_AR20_1.SetAttrs("Brush#70008000");

      FormulaData FILL_AR20_0 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
      FILL_AR20_0.SetAttrs("Brush#70800000");
      /////////////////////////////////////
      FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
      track1_AR15.Name = "track1_AR15";
      track1_AR15.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
      track2_AR15.Name = "track2_AR15";
      track2_AR15.SetAttrs("width2,ColorBlack");

      FormulaData FILL_AR15_1 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
      FILL_AR15_1.SetAttrs("Brush#70008000");

      FormulaData FILL_AR15_0 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
      FILL_AR15_0.SetAttrs("Brush#70800000");
      ///////////////////////////////////////
      FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
      track1_AR10.Name = "track1_AR10";
      track1_AR10.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
      track2_AR10.Name = "track2_AR10";
      track2_AR10.SetAttrs("width2,ColorBlack");

      FormulaData FILL_AR10_1 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
      FILL_AR10_1.SetAttrs("Brush#70008000");

      FormulaData FILL_AR10_0 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
      FILL_AR10_0.SetAttrs("Brush#70800000");
      ///////////////////////////////////////
      FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
      track1_AR5.Name = "track1_AR5";
      track1_AR5.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
      track2_AR5.Name = "track2_AR5";
      track2_AR5.SetAttrs("width2,ColorBlack");

      FormulaData FILL_AR5_1 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
      FILL_AR5_1.SetAttrs("Brush#70008000");

      FormulaData FILL_AR5_0 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
      FILL_AR5_0.SetAttrs("Brush#70800000");

      /////////////////////////////////////////
      SETTEXTVISIBLE(track1_AR5, false);
      // The twenty track series serve only as strip edges, so their value text is turned off.
      // Total and TotalA are not hidden here.
      SETTEXTVISIBLE(track2_AR5, false);
      SETTEXTVISIBLE(track1_AR10, false);
      SETTEXTVISIBLE(track2_AR10, false);
      SETTEXTVISIBLE(track1_AR15, false);
      SETTEXTVISIBLE(track2_AR15, false);
      SETTEXTVISIBLE(track1_AR20, false);
      SETTEXTVISIBLE(track2_AR20, false);
      SETTEXTVISIBLE(track1_AR25, false);
      SETTEXTVISIBLE(track2_AR25, false);
      SETTEXTVISIBLE(track1_AR30, false);
      SETTEXTVISIBLE(track2_AR30, false);
      SETTEXTVISIBLE(track1_AR35, false);
      SETTEXTVISIBLE(track2_AR35, false);
      SETTEXTVISIBLE(track1_AR40, false);
      SETTEXTVISIBLE(track2_AR40, false);
      SETTEXTVISIBLE(track1_AR45, false);
      SETTEXTVISIBLE(track2_AR45, false);
      SETTEXTVISIBLE(track1_AR50, false);
      SETTEXTVISIBLE(track2_AR50, false);

      // return result
      return new JalveVel.Edge.Scripting.FormulaPackage(
          new FormulaData[]
          {Total, TotalA, track1_AR50, track2_AR50, FILL_AR50_1, FILL_AR50_0,
           track1_AR45, track2_AR45, FILL_AR45_1, FILL_AR45_0,
           track1_AR40, track2_AR40, FILL_AR40_1, FILL_AR40_0,
           track1_AR35, track2_AR35, FILL_AR35_1, FILL_AR35_0,
           track1_AR30, track2_AR30, FILL_AR30_1, FILL_AR30_0,
           track1_AR25, track2_AR25, FILL_AR25_1, FILL_AR25_0,
           track1_AR20, track2_AR20, FILL_AR20_1, FILL_AR20_0,
           track1_AR15, track2_AR15, FILL_AR15_1, FILL_AR15_0,
           track1_AR10, track2_AR10, FILL_AR10_1, FILL_AR10_0,
           track1_AR5, track2_AR5, FILL_AR5_1, FILL_AR5_0}, string.Empty);
    }


    /// <summary>
    /// Short description - show up in UI layer when hovered
    /// </summary>
    public override string LongName
    {
      // Name shown for this formula in the UI; it does not mention the periods or the oscillator.
      get { return "Bands"; }
    }


    /// <summary>
    /// Long description - may show up in UI layer beside the Name
    /// </summary>
    public override string Description
    {
      get { return ""; }
    }
  }
}
