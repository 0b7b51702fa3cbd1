/*
 * Scores how four moving averages of the bar's average price are ordered, then turns that score
 * into long and short signals. Each strict ordering of the four averages adds a fixed score from
 * +5 to −5 into Total. Total's sign picks the side for a volatility band built from the two-bar
 * range. A long or short signal needs the matching sign of Total and two straight bars beyond the
 * middle band Val4. The method returns the two signals plus three shaded regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.Runtime.CompilerServices;
namespace VALLATRO.HK
{
  /// <summary>
  /// User Category: HK
  /// </summary>
  [UserCategory("HK")]
  public class HK_4_MA_Rank_w_DevStop_4 : FormulaBase
  {
    /// <summary>
    /// Moving-average periods, registered by name in the constructor as N1 to N4.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double N4;

    public HK_4_MA_Rank_w_DevStop_4()
    {
      // Each period is registered with three numeric strings, for example 5, 2 and 200 for N1.
      this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
      this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Double);
      this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Double);
      this.AddParam("N4", "120", "10", "350", "", FormulaParamType.Double);
    }

    /// <summary>
    /// Builds every series in one pass over the data provider's bars, and the score feeds the bands
    /// that follow.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // The provider must be set first, because O, H, L and C are read through the base class.
      base.DataProvider = DP;
      // Uses the OHLC average rather than the close, so a bar with O=10, H=12, L=9, C=11 gives
      // 10.5.
      FormulaData price = (this.O + this.H + this.L + this.C) / (FormulaData) 4.0;
      price.Name = "Price";
      FormulaData sma1 = MA(price, this.N1);
      sma1.Name = "SMA1";
      FormulaData sma2 = MA(price, this.N2);
      sma2.Name = "SMA2";
      FormulaData sma3 = MA(price, this.N3);
      sma3.Name = "SMA3";
      FormulaData sma4 = MA(price, this.N4);
      sma4.Name = "SMA4";
      // Each condition is a strict chain of three comparisons, so it matches one exact ordering of
      // the four averages. Any tie between two averages fails every condition.
      FormulaData p5 = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4, (FormulaData) 5.0, (FormulaData) 0.0);
      p5.Name = "P5";
      p5.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData con4A = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3, (FormulaData) 4.0, (FormulaData) 0.0);
      con4A.Name = "Con4A";
      FormulaData con4B = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4, (FormulaData) 4.0, (FormulaData) 0.0);
      con4B.Name = "Con4B";
      FormulaData con4C = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4, (FormulaData) 4.0, (FormulaData) 0.0);
      con4C.Name = "Con4C";
      // The three orderings can't hold on the same bar, so P4 is either 4 or 0 and never 8.
      FormulaData p4 = con4A + con4B + con4C;
      p4.Name = "P4";
      p4.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData p3 = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3, (FormulaData) 3.0, (FormulaData) 0.0);
      p3.Name = "P3";
      p3.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData con2A = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2, (FormulaData) 2.0, (FormulaData) 0.0);
      con2A.Name = "Con2A";
      FormulaData con2B = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3, (FormulaData) 2.0, (FormulaData) 0.0);
      con2B.Name = "Con2B";
      FormulaData con2C = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4, (FormulaData) 2.0, (FormulaData) 0.0);
      con2C.Name = "Con2C";
      FormulaData con2D = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4, (FormulaData) 2.0, (FormulaData) 0.0);
      con2D.Name = "Con2D";
      FormulaData p2 = con2A + con2B + con2C + con2D;
      p2.Name = "P2";
      p2.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData con1A = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2, (FormulaData) 1.0, (FormulaData) 0.0);
      con1A.Name = "Con1A";
      FormulaData con1B = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4, (FormulaData) 1.0, (FormulaData) 0.0);
      con1B.Name = "Con1B";
      FormulaData p1 = con1A + con1B;
      p1.Name = "P1";
      p1.SetAttrs("Width2,PointDot,ColorGreen");
      // The negative scores mirror the positive ones, and the fully reversed order 4>3>2>1 gets
      // −5.
      FormulaData m5 = IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma1, (FormulaData) (-5.0), (FormulaData) 0.0);
      m5.Name = "M5";
      m5.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData conM4A = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1, (FormulaData) (-4.0), (FormulaData) 0.0);
      conM4A.Name = "ConM4A";
      FormulaData conM4B = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1, (FormulaData) (-4.0), (FormulaData) 0.0);
      conM4B.Name = "ConM4B";
      FormulaData conM4C = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2, (FormulaData) (-4.0), (FormulaData) 0.0);
      conM4C.Name = "ConM4C";
      FormulaData m4 = conM4A + conM4B + conM4C;
      m4.Name = "M4";
      m4.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData m3 = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2, (FormulaData) (-3.0), (FormulaData) 0.0);
      m3.Name = "M3";
      m3.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData conM2A = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1, (FormulaData) (-2.0), (FormulaData) 0.0);
      conM2A.Name = "ConM2A";
      FormulaData conM2B = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1, (FormulaData) (-2.0), (FormulaData) 0.0);
      conM2B.Name = "ConM2B";
      FormulaData conM2C = IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2, (FormulaData) (-2.0), (FormulaData) 0.0);
      conM2C.Name = "ConM2C";
      FormulaData conM2D = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3, (FormulaData) (-2.0), (FormulaData) 0.0);
      conM2D.Name = "ConM2D";
      FormulaData m2 = conM2A + conM2B + conM2C + conM2D;
      m2.Name = "M2";
      m2.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData conM1A = IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1, (FormulaData) (-1.0), (FormulaData) 0.0);
      conM1A.Name = "ConM1A";
      FormulaData conM1B = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3, (FormulaData) (-1.0), (FormulaData) 0.0);
      conM1B.Name = "ConM1B";
      FormulaData m1 = conM1A + conM1B;
      m1.Name = "M1";
      m1.SetAttrs("Width2,PointDot,ColorRed");
      // At most one of the 22 orderings matches a bar, so Total lies between −5 and 5. For
      // example, SMA1>SMA2>SMA3>SMA4 gives 5. The orderings 2>4>1>3 and 3>1>4>2 match no condition
      // and give 0, as do ties.
      FormulaData total = p5 + p4 + p3 + p2 + p1 + m5 + m4 + m3 + m2 + m1;
      total.Name = "Total";
      total.SetAttrs("ColorBlack");
      // AVTR is the 20-bar mean of the range over the current and previous bar, taken from the
      // higher high to the lower low.
      FormulaData avtr = MA(HHV(this.H, 2.0) - LLV(this.L, 2.0), 20.0);
      avtr.Name = "AVTR";
      // SD is the 20-bar standard deviation of that same two-bar range.
      FormulaData sd = STD(HHV(this.H, 2.0) - LLV(this.L, 2.0), 20.0);
      sd.Name = "SD";
      // When Total is positive, each band is the highest value over 20 bars of the high minus AVTR
      // minus a multiple of SD. Otherwise it is the lowest value over 20 bars of the low plus the
      // same offset. A Total of 0 takes the low side.
      FormulaData val6 = IF(total > (FormulaData) 0.0, HHV(this.H - avtr - (FormulaData) 4.0 * sd, 20.0), LLV(this.L + avtr + (FormulaData) 4.0 * sd, 20.0));
      val6.Name = "Val6";
      val6.SetAttrs("pointdot");
      FormulaData val5 = IF(total > (FormulaData) 0.0, HHV(this.H - avtr - (FormulaData) 3.0 * sd, 20.0), LLV(this.L + avtr + (FormulaData) 3.0 * sd, 20.0));
      val5.Name = "Val5";
      val5.SetAttrs("pointdot");
      FormulaData val4 = IF(total > (FormulaData) 0.0, HHV(this.H - avtr - (FormulaData) 2.0 * sd, 20.0), LLV(this.L + avtr + (FormulaData) 2.0 * sd, 20.0));
      val4.Name = "Val4";
      val4.SetAttrs("pointdot");
      // Going from Val6 to Val1, the SD multiple runs 4, 3, 2, 1, 0 and then −1.
      FormulaData val3 = IF(total > (FormulaData) 0.0, HHV(this.H - avtr - sd, 20.0), LLV(this.L + avtr + sd, 20.0));
      val3.Name = "Val3";
      val3.SetAttrs("pointdot");
      // With H=105 and AVTR=3 on the long side, this bar adds 102 to the 20-bar maximum.
      FormulaData val2 = IF(total > (FormulaData) 0.0, HHV(this.H - avtr, 20.0), LLV(this.L + avtr, 20.0));
      val2.Name = "Val2";
      val2.SetAttrs("pointdot");
      FormulaData val1 = IF(total > (FormulaData) 0.0, HHV(this.H - avtr + sd, 20.0), LLV(this.L + avtr - sd, 20.0));
      val1.Name = "Val1";
      val1.SetAttrs("pointdot");
      // Counting L > Val4 over 2 bars and checking for 2 requires both the current bar and the one
      // before it to clear the band. A single bar above it gives no signal.
      FormulaData longSignal = IF(total > (FormulaData) 0.0 & SUM(this.L > val4, 2.0) == (FormulaData) 2.0, (FormulaData) 1.0, (FormulaData) 0.0);
      longSignal.Name = "Long";
      // The mirror of Long uses highs under Val4 and needs Total below 0, so a Total of 0 gives
      // neither signal.
      FormulaData shortSignal = IF(total < (FormulaData) 0.0 & SUM(this.H < val4, 2.0) == (FormulaData) 2.0, (FormulaData) 1.0, (FormulaData) 0.0);
      shortSignal.Name = "Short";
      // Shades from 0 up to the signal, which is 1, on bars where Long is set.
      FormulaData longRegion = FILLRGN(longSignal > (FormulaData) 0.0, (FormulaData) 0.0, longSignal);
      longRegion.SetAttrs("Brush#50008000");
      FormulaData shortRegion = FILLRGN(shortSignal > (FormulaData) 0.0, (FormulaData) 0.0, shortSignal);
      shortRegion.SetAttrs("Brush#50800000");
      // Covers bars with neither signal, including every bar where Total is 0.
      FormulaData flatRegion = FILLRGN(longSignal == (FormulaData) 0.0 & shortSignal == (FormulaData) 0.0, (FormulaData) 0.0, (FormulaData) 1.0);
      flatRegion.SetAttrs("Brush#501E90FF");
      // The array order fixes the order of the output series. The Val and SMA series are not
      // included.
      FormulaData[] team = new FormulaData[5]
      {
        longSignal,
        shortSignal,
        longRegion,
        shortRegion,
        flatRegion
      };
      return new FormulaPackage(team, "");
    }

    public override string LongName
    {
      get
      {
        // This is the display name returned to the host.
        return "System";
      }
    }

    public override string Description
    {
      get
      {
        return "";
      }
    }
  }
}
