/*
 * Produces a short-entry event series from the average of open, high, low and close. Four moving
 * averages of that price are ranked against each other, and their ordering is scored from +5 to
 * -5. Three Aroon oscillators of different lengths each vote +1 or -1. The event fires on the bar
 * where both the score and the vote first turn negative.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [JalveVel.Edge.UserCategory("HK")]
  public class HK_4_MA_Rank_w_3_Aroon_Osc_Short: FormulaBase
  {
    public double N1, N2, N3, N4;

    /// <summary>
    /// The four lengths are registered as integer parameters named after the fields N1 to N4, which
    /// Run uses as moving-average periods.
    /// </summary>
    public HK_4_MA_Rank_w_3_Aroon_Osc_Short()
    {
      AddParam("N1", "5", "2", "200", "", FormulaParamType.LT_int);
      AddParam("N2", "20", "4", "250", "", FormulaParamType.LT_int);
      AddParam("N3", "60", "8", "300", "", FormulaParamType.LT_int);
      AddParam("N4", "120", "10", "350", "", FormulaParamType.LT_int);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      // This must be set before any series is read, so that O, H, L, C and FML draw on this
      // provider's bars.
      DataProvider = DP;

      // For example, O=10, H=12, L=9 and C=11 give a Price of 10.5.
      var Price = (O + H + L + C) / 4;
      Price.Name = "Price";

      var SMA1 = MA(Price, N1);
      SMA1.Name = "SMA1";

      var SMA2 = MA(Price, N2);
      SMA2.Name = "SMA2";

      var SMA3 = MA(Price, N3);
      SMA3.Name = "SMA3";

      var SMA4 = MA(Price, N4);
      SMA4.Name = "SMA4";

      // Each ordering of the averages scores by how close it is to fully stacked from shortest to
      // longest. The comparisons are strict, so any tie scores 0.
      var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
      P5.Name = "P5";
      P5.SetAttrs("Width2,PointDot,ColorGreen");
      var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
      Con4A.Name = "Con4A";
      var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
      Con4B.Name = "Con4B";
      var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
      Con4C.Name = "Con4C";
      var P4 = Con4A + Con4B + Con4C;
      P4.Name = "P4";
      P4.SetAttrs("Width2,PointDot,ColorGreen");

      var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
      P3.Name = "P3";
      P3.SetAttrs("Width2,PointDot,ColorGreen");

      var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
      Con2A.Name = "Con2A";
      var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
      Con2B.Name = "Con2B";
      var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
      Con2C.Name = "Con2C";
      var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
      Con2D.Name = "Con2D";
      var P2 = Con2A + Con2B + Con2C + Con2D;
      P2.Name = "P2";
      P2.SetAttrs("Width2,PointDot,ColorGreen");

      var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
      Con1A.Name = "Con1A";
      var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
      Con1B.Name = "Con1B";
      var P1 = Con1A + Con1B;
      P1.Name = "P1";
      P1.SetAttrs("Width2,PointDot,ColorGreen");

      var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
      M5.Name = "M5";
      M5.SetAttrs("Width2,PointDot,ColorRed");

      var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
      ConM4A.Name = "ConM4A";
      var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
      ConM4B.Name = "ConM4B";
      var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
      ConM4C.Name = "ConM4C";
      var M4 = ConM4A + ConM4B + ConM4C;
      M4.Name = "M4";
      M4.SetAttrs("Width2,PointDot,ColorRed");

      var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
      M3.Name = "M3";
      M3.SetAttrs("Width2,PointDot,ColorRed");

      var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
      ConM2A.Name = "ConM2A";
      var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
      ConM2B.Name = "ConM2B";
      var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
      ConM2C.Name = "ConM2C";
      var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
      ConM2D.Name = "ConM2D";
      var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
      M2.Name = "M2";
      M2.SetAttrs("Width2,PointDot,ColorRed");

      var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
      ConM1A.Name = "ConM1A";
      var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
      ConM1B.Name = "ConM1B";
      var M1 = ConM1A + ConM1B;
      M1.Name = "M1";
      M1.SetAttrs("Width2,PointDot,ColorRed");

      // The orderings are mutually exclusive, so at most one term is nonzero and Total lies in
      // -5..5. For example, SMA2>SMA1>SMA3>SMA4 matches only Con4C and gives 4. The mirror pair
      // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 matches no condition and gives 0.
      var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
      Total.Name = "Total";
      Total.SetAttrs("ColorBlack");

      // Each oscillator is the Aroon up line minus the down line, taken from named formulas at
      // lengths 3, 8 and 13.
      var Osc1 = FML("Aroon(3)[UP]") - FML("Aroon(3)[DOWN]");
      Osc1.Name = "Osc1";
      var Osc2 = FML("Aroon(8)[UP]") - FML("Aroon(8)[DOWN]");
      Osc2.Name = "Osc2";
      var Osc3 = FML("Aroon(13)[UP]") - FML("Aroon(13)[DOWN]");
      Osc3.Name = "Osc3";

      // An oscillator of exactly 0 counts as -1.
      var Con1 = IF(Osc1 > 0, 1, -1);
      Con1.Name = "Con1";
      var Con2 = IF(Osc2 > 0, 1, -1);
      Con2.Name = "Con2";
      var Con3 = IF(Osc3 > 0, 1, -1);
      Con3.Name = "Con3";
      // Z is always -3, -1, 1 or 3 and never 0, so Z<0 means at least two of the three oscillators
      // are not positive.
      var Z = Con1 + Con2 + Con3;
      Z.Name = "Z";
      Z.SetAttrs("Colorstick");

      var Long = (Total > 0) & (Z > 0);
      Long.Name = "Long";
      Long.SetAttrs("Width2,ColorBlack");
      // Short requires a negative ranking score together with a majority of bearish oscillator
      // votes.
      var Short = (Total < 0) & (Z < 0);
      Short.Name = "Short";
      Short.SetAttrs("Width2,ColorBlack");
      var Neutral = NOT(Long) & NOT(Short);
      Neutral.Name = "Neutral";
      Neutral.SetAttrs("Width2,ColorBlack");

      // Short is 0 or 1, so crossing 0.5 upward marks the bar where it turns from false to true,
      // not every bar it stays true.
      var Event_ = CROSSABOVE(Short, 0.5);
      Event_.Name = "Event";
      Event_.SetAttrs("ColorRed");

      // Only the event series is returned to the caller.
      return new FormulaPackage(new[]{Event_}, "");
    }
    public override string LongName
    {
      get
      {
        return "Event";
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
