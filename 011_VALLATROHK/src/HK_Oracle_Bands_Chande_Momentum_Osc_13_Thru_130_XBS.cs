/*
 * Builds an event series that fires when a breadth score made from ten momentum oscillators
 * crosses below its own three-bar MA. Run takes the bar-to-bar rises and falls of C and sums each
 * over ten windows, from 13 to 130 bars in steps of 13. It turns each pair of sums into an
 * oscillator value between -100 and 100 and flags the windows whose value is zero or above. The
 * flags are counted and scaled into Total, smoothed into TotalA, and only the crossing series
 * Event is returned. Every series depends on DataProvider being assigned first in Run.
 */
using VALLATRO.HK;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// Listed under the HK category; Run overrides FormulaBase and receives the data provider, while
  /// LongName and Description supply the display text.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Chande_Momentum_Osc_13_Thru_130_XBS : FormulaBase
  {
    // Provide explicit parameterless constructor for deserialization
    public HK_Oracle_Bands_Chande_Momentum_Osc_13_Thru_130_XBS() : base() { }

    public override FormulaPackage Run(IDataProvider DP)
    {
      // This must come before the first series expression below, because every later line builds
      // on it.
      this.DataProvider = DP; // DataProvider needed for indicators

      // inc holds the rise of C over REF(C, 1) and 0 otherwise, and dec mirrors it for falls. On
      // any bar at most one of the two is non-zero, and neither is ever negative.
      FormulaData inc = /*@*/IF(/*@*/(C > REF(C, 1)), C - REF(C, 1), 0)/*PRINT.Visible=false*/;
      inc.Name = "inc";

      FormulaData dec = /*@*/IF(/*@*/(/*@*/REF(C, 1) > C), REF(C, 1) - C, 0)/*PRINT.Visible=false*/;
      dec.Name = "dec";

      // The window lengths are 13, 26, 39 and so on up to 130, all multiples of 13. The numeric
      // suffix in each name only orders the windows; the length is the SUM argument.
      FormulaData sumInc5 = /*@*/SUM(inc, 13)/*PRINT.Visible=false*/;
      sumInc5.Name = "sumInc5";

      FormulaData sumDec5 = /*@*/SUM(dec, 13)/*PRINT.Visible=false*/;
      sumDec5.Name = "sumDec5";

      // Oscillator value for the 13-bar window is (up - down) / (up + down) * 100, bounded to
      // -100..100. For example, up 30 and down 10 gives 20 / 40 * 100 = 50. When both sums are 0
      // because C never moved over the window, the guard yields 0 instead of dividing by zero.
      FormulaData B5 = /*@*/IF(/*@*/(/*@*/sumInc5 + sumDec5) == 0, 0, (sumInc5 - sumDec5) / /*@*/(sumInc5 + sumDec5) * 100)/*C5*//*PRINT.Visible=false*/;
      B5.Name = "B5";

      FormulaData sumInc10 = /*@*/SUM(inc, 26)/*PRINT.Visible=false*/;
      sumInc10.Name = "sumInc10";

      FormulaData sumDec10 = /*@*/SUM(dec, 26)/*PRINT.Visible=false*/;
      sumDec10.Name = "sumDec10";

      // Each later B line repeats the same formula and zero guard for its own window.
      FormulaData B10 = /*@*/IF(/*@*/(/*@*/sumInc10 + sumDec10) == 0, 0, (sumInc10 - sumDec10) / /*@*/(sumInc10 + sumDec10) * 100)/*C10*//*PRINT.Visible=false*/;
      B10.Name = "B10";

      FormulaData sumInc15 = /*@*/SUM(inc, 39)/*PRINT.Visible=false*/;
      sumInc15.Name = "sumInc15";

      FormulaData sumDec15 = /*@*/SUM(dec, 39)/*PRINT.Visible=false*/;
      sumDec15.Name = "sumDec15";

      FormulaData B15 = /*@*/IF(/*@*/(/*@*/sumInc15 + sumDec15) == 0, 0, (sumInc15 - sumDec15) / /*@*/(sumInc15 + sumDec15) * 100)/*C15*//*PRINT.Visible=false*/;
      B15.Name = "B15";

      FormulaData sumInc20 = /*@*/SUM(inc, 52)/*PRINT.Visible=false*/;
      sumInc20.Name = "sumInc20";

      FormulaData sumDec20 = /*@*/SUM(dec, 52)/*PRINT.Visible=false*/;
      sumDec20.Name = "sumDec20";

      FormulaData B20 = /*@*/IF(/*@*/(/*@*/sumInc20 + sumDec20) == 0, 0, (sumInc20 - sumDec20) / /*@*/(sumInc20 + sumDec20) * 100)/*C20*//*PRINT.Visible=false*/;
      B20.Name = "B20";

      FormulaData sumInc25 = /*@*/SUM(inc, 65)/*PRINT.Visible=false*/;
      sumInc25.Name = "sumInc25";

      FormulaData sumDec25 = /*@*/SUM(dec, 65)/*PRINT.Visible=false*/;
      sumDec25.Name = "sumDec25";

      FormulaData B25 = /*@*/IF(/*@*/(/*@*/sumInc25 + sumDec25) == 0, 0, (sumInc25 - sumDec25) / /*@*/(sumInc25 + sumDec25) * 100)/*C25*//*PRINT.Visible=false*/;
      B25.Name = "B25";

      FormulaData sumInc30 = /*@*/SUM(inc, 78)/*PRINT.Visible=false*/;
      sumInc30.Name = "sumInc30";

      FormulaData sumDec30 = /*@*/SUM(dec, 78)/*PRINT.Visible=false*/;
      sumDec30.Name = "sumDec30";

      FormulaData B30 = /*@*/IF(/*@*/(/*@*/sumInc30 + sumDec30) == 0, 0, (sumInc30 - sumDec30) / /*@*/(sumInc30 + sumDec30) * 100)/*C30*//*PRINT.Visible=false*/;
      B30.Name = "B30";

      FormulaData sumInc35 = /*@*/SUM(inc, 91)/*PRINT.Visible=false*/;
      sumInc35.Name = "sumInc35";

      FormulaData sumDec35 = /*@*/SUM(dec, 91)/*PRINT.Visible=false*/;
      sumDec35.Name = "sumDec35";

      FormulaData B35 = /*@*/IF(/*@*/(/*@*/sumInc35 + sumDec35) == 0, 0, (sumInc35 - sumDec35) / /*@*/(sumInc35 + sumDec35) * 100)/*C35*//*PRINT.Visible=false*/;
      B35.Name = "B35";

      FormulaData sumInc40 = /*@*/SUM(inc, 104)/*PRINT.Visible=false*/;
      sumInc40.Name = "sumInc40";

      FormulaData sumDec40 = /*@*/SUM(dec, 104)/*PRINT.Visible=false*/;
      sumDec40.Name = "sumDec40";

      FormulaData B40 = /*@*/IF(/*@*/(/*@*/sumInc40 + sumDec40) == 0, 0, (sumInc40 - sumDec40) / /*@*/(sumInc40 + sumDec40) * 100)/*C40*//*PRINT.Visible=false*/;
      B40.Name = "B40";

      FormulaData sumInc45 = /*@*/SUM(inc, 117)/*PRINT.Visible=false*/;
      sumInc45.Name = "sumInc45";

      FormulaData sumDec45 = /*@*/SUM(dec, 117)/*PRINT.Visible=false*/;
      sumDec45.Name = "sumDec45";

      FormulaData B45 = /*@*/IF(/*@*/(/*@*/sumInc45 + sumDec45) == 0, 0, (sumInc45 - sumDec45) / /*@*/(sumInc45 + sumDec45) * 100)/*C45*//*PRINT.Visible=false*/;
      B45.Name = "B45";

      FormulaData sumInc50 = /*@*/SUM(inc, 130)/*PRINT.Visible=false*/;
      sumInc50.Name = "sumInc50";

      FormulaData sumDec50 = /*@*/SUM(dec, 130)/*PRINT.Visible=false*/;
      sumDec50.Name = "sumDec50";

      FormulaData B50 = /*@*/IF(/*@*/(/*@*/sumInc50 + sumDec50) == 0, 0, (sumInc50 - sumDec50) / /*@*/(sumInc50 + sumDec50) * 100) /*C50*//*PRINT.Visible=false*/;
      B50.Name = "B50";

      // Each A flag is 1 when its oscillator is zero or above. A flat window, whose guard produced
      // 0, therefore counts as 1.
      FormulaData A5 = /*@*/IF(/*@*/B5 >= 0, 1, 0)/*PRINT.Visible=false*/;
      A5.Name = "A5";

      FormulaData A10 = /*@*/IF(/*@*/B10 >= 0, 1, 0)/*PRINT.Visible=false*/;
      A10.Name = "A10";

      FormulaData A15 = /*@*/IF(/*@*/B15 >= 0, 1, 0)/*PRINT.Visible=false*/;
      A15.Name = "A15";

      FormulaData A20 = /*@*/IF(/*@*/B20 >= 0, 1, 0)/*PRINT.Visible=false*/;
      A20.Name = "A20";

      FormulaData A25 = /*@*/IF(/*@*/B25 >= 0, 1, 0)/*PRINT.Visible=false*/;
      A25.Name = "A25";

      FormulaData A30 = /*@*/IF(/*@*/B30 >= 0, 1, 0)/*PRINT.Visible=false*/;
      A30.Name = "A30";

      FormulaData A35 = /*@*/IF(/*@*/B35 >= 0, 1, 0)/*PRINT.Visible=false*/;
      A35.Name = "A35";

      FormulaData A40 = /*@*/IF(/*@*/B40 >= 0, 1, 0)/*PRINT.Visible=false*/;
      A40.Name = "A40";

      FormulaData A45 = /*@*/IF(/*@*/B45 >= 0, 1, 0)/*PRINT.Visible=false*/;
      A45.Name = "A45";

      FormulaData A50 = /*@*/IF(/*@*/B50 >= 0, 1, 0)/*PRINT.Visible=false*/;
      A50.Name = "A50";

      // Total counts the ten flags and multiplies by 10, so it runs from 0 to 100 in steps of 10.
      // For example, 7 of the 10 windows at or above zero gives 70.
      FormulaData Total = /*@*/(A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10 /*C50*/ /*#"Width2,ColorBlack"*/;
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");

      // TotalA is MA of Total over 3 bars; it is the line Event is compared against.
      FormulaData TotalA = /*@*/MA(Total, 3)/*#"Width2,ColorRed"*/;
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");

      // Event marks bars where Total crosses below TotalA, meaning the breadth score drops under
      // its smoothed line.
      FormulaData Event = /*@*/CROSSBELOW(Total, TotalA)/*#"width2,colorRed"*/;
      Event.Name = "Event";
      Event.SetAttrs("width2,colorRed");

      // Only Event is placed in the package, so it is the only series returned; the other series
      // exist to build it.
      FormulaData[] Vl = new FormulaData[] { Event };

      return new FormulaPackage(Vl, "");
    }

    /// <summary>
    /// LongName shows the indicator as "Event", and Description below is empty.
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
