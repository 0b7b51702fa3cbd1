/*
 * Builds chart formulas on a pair of smoothed Aroon oscillators, a fast one over 10 periods and a
 * slow one over 20. Each Run sets the data provider, then sets an Up state when the fast line is
 * above the slow line and above zero, and a Down state for the mirror case. A side counts as
 * active when its last trigger is more recent than the other side's. The two Event classes output
 * only the first bar of that active state. The System classes also require a trend filter to agree
 * before marking long or short, then shade the background by the result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  // 双阿隆振荡器策略
  [UserCategory("HK")]
  public class HK_Dual_Aroon_Osc_System_Long: FormulaBase
  {

    public HK_Dual_Aroon_Osc_System_Long() {

    }

    public override string LongName {
      get {
        return "Event";
      }
    }

    public override string Description {
      get {
        return "";
      }
    }

    /// <summary>
    /// Computes both sides but packages only the long Event series, so Short here is built and
    /// never returned.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
      // The provider is stored on the base class before any series is built; every helper call in
      // Run comes after this assignment.
      DataProvider = DP;

      // FML pulls the named oscillator output by formula name, and three nested 2-bar MAs smooth
      // it. Two passes give (x0+2x1+x2)/4, and the third gives (x0+3x1+3x2+x3)/8, so the newest
      // four bars are weighted 1,3,3,1.
      FormulaData D1 = MA(MA(MA(FML(DP, "AroonOsc(10)[Oscillator]"), 2), 2), 2);
      D1.Name = "A1";
      FormulaData D2 = MA(MA(MA(FML(DP, "AroonOsc(20)[Oscillator]"), 2), 2), 2);
      D2.Name = "A2";

      // Up and Down can never both be true on one bar, since D1 cannot be both above and below
      // zero.
      FormulaData U = D1 > D2 & D1 > 0;
      U.Name = "Up";
      FormulaData P = D1 < D2 & D1 < 0;
      P.Name = "Down";

      // Long is 1 when the latest Up bar is newer than the latest Down bar. For example, Up 3 bars
      // ago and Down 7 bars ago gives 3 < 7, so Long is 1. Short uses the reverse strict test, so
      // the two are never 1 together.
      FormulaData Long = BARSSINCE(U) < BARSSINCE(P);
      Long.Name = "Long";
      FormulaData Short = BARSSINCE(P) < BARSSINCE(U);
      Short.Name = "Short";

      // Fires only on the bar where Long turns on. A Long series of 0,0,1,1 gives an Event of
      // 0,0,1,0.
      FormulaData Event = Long == 1 & REF(Long, 1) == 0;
      Event.Name = "Event";

      return new FormulaPackage(new [] {Event});
    }
  }

  // 双阿隆振荡器策略
  [UserCategory("HK")]
  public class HK_Dual_Aroon_Osc_System_Short: FormulaBase
  {

    public HK_Dual_Aroon_Osc_System_Short() {

    }

    public override string LongName {
      get {
        return "Event";
      }
    }

    public override string Description {
      get {
        return "";
      }
    }

    /// <summary>
    /// Same pipeline as the long Event class, but it packages the Short transition instead.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;

      FormulaData D1 = MA(MA(MA(FML(DP, "AroonOsc(10)[Oscillator]"), 2), 2), 2);
      D1.Name = "A1";
      FormulaData D2 = MA(MA(MA(FML(DP, "AroonOsc(20)[Oscillator]"), 2), 2), 2);
      D2.Name = "A2";

      FormulaData U = D1 > D2 & D1 > 0;
      U.Name = "Up";
      FormulaData P = D1 < D2 & D1 < 0;
      P.Name = "Down";

      FormulaData Long = BARSSINCE(U) < BARSSINCE(P);
      Long.Name = "Long";
      FormulaData Short = BARSSINCE(P) < BARSSINCE(U);
      Short.Name = "Short";

      // Marks the first bar of a Short run, using the same 0-to-1 edge test as the long event.
      FormulaData Event = Short == 1 & REF(Short, 1) == 0;
      Event.Name = "Event";

      return new FormulaPackage(new [] {Event});
    }
  }

  // 带有连续五日收盘站稳105均线走势的双阿隆振荡器策略
  [UserCategory("HK")]
  public class HK_Dual_Aroon_Osc_System_w_105CC: FormulaBase
  {

    public HK_Dual_Aroon_Osc_System_w_105CC() {

    }

    public override string LongName {
      get {
        return "System";
      }
    }

    public override string Description {
      get {
        return "";
      }
    }

    /// <summary>
    /// Adds a trend filter from the close's position relative to its 105-bar MA before long or
    /// short is allowed.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;

      // SUM counts how many of the last 5 bars meet the comparison, and > 4 means all 5. With 4 of
      // 5 closes above the average, the sum is 4 and neither flag is set.
      FormulaData MagicUp = SUM(C < MA(C, 105), 5) > 4;
      FormulaData MagicDown = SUM(C > MA(C, 105), 5) > 4;

      // The five-closes-below case gives -1 and the five-closes-above case gives 1, whatever the
      // variable names suggest. The two flags cannot both hold, because a close cannot be above
      // and below the MA on the same bar.
      FormulaData TD = IF(MagicUp, -1, IF(MagicDown, 1, 0));
      TD.Name = "TD";
      TD.SetAttrs(@"colorstick");

      
      FormulaData D1 = MA(MA(MA(FML(DP, "AroonOsc(10)[Oscillator]"), 2), 2), 2);
      D1.Name = "A1";
      FormulaData D2 = MA(MA(MA(FML(DP, "AroonOsc(20)[Oscillator]"), 2), 2), 2);
      D2.Name = "A2";

      FormulaData U = D1 > D2 & D1 > 0;
      U.Name = "Up";
      FormulaData P = D1 < D2 & D1 < 0;
      P.Name = "Down";

      // LE needs the oscillator long state and all five closes above the 105-bar MA. SE needs the
      // short state and all five closes below it.
      FormulaData LE = BARSSINCE(U) < BARSSINCE(P) & TD > 0;
      LE.Name = "LE";
      LE.SetAttrs(@"ColorGreen");

      FormulaData SE = BARSSINCE(P) < BARSSINCE(U) & TD < 0;
      SE.Name = "SE";
      SE.SetAttrs(@"ColorRed");

      // Each FILLRGN shades between 0 and the signal value on bars where its condition holds.
      FormulaData AFILLRGN1 = FILLRGN(LE > 0, 0, LE);
      AFILLRGN1.SetAttrs(@"Brush#50008000");  // background green
      FormulaData AFILLRGN2 = FILLRGN(SE > 0, 0, SE);
      AFILLRGN2.SetAttrs(@"Brush#50800000");  // background red
      // Blue covers bars where neither LE nor SE holds, filled from 0 to 1.
      FormulaData AFILLRGN3 = FILLRGN(LE == 0 & SE == 0, 0, 1);
      AFILLRGN3.SetAttrs(@"Brush#501E90FF");  //  background blue

      return new FormulaPackage(new [] {LE, SE, AFILLRGN1, AFILLRGN2, AFILLRGN3});
    }
  }

  // 带有4均线排序走势的双阿隆振荡器策略
  [UserCategory("HK")]
  public class HK_Dual_Aroon_Osc_System_w_4_MA_Rank: FormulaBase
  {

    public double N1;
    public double N2;
    public double N3;

    public double N4;

    /// <summary>
    /// Registers the four MA periods with defaults 5, 20, 60 and 120. Run reads N1 to N4 as the
    /// lengths of SMA1 to SMA4.
    /// </summary>
    public HK_Dual_Aroon_Osc_System_w_4_MA_Rank() {
      this.AddParam("N1", "5", "2", "200");
      this.AddParam("N2", "20", "4", "250");
      this.AddParam("N3", "60", "8", "300");
      this.AddParam("N4", "120", "16", "350");
    }

    public override string LongName {
      get {
        return "System";
      }
    }

    public override string Description {
      get {
        return "";
      }
    }

    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      
      // The averages run on the mean of open, high, low and close rather than on the close alone.
      FormulaData Price = (O+H+L+C)/4; Price.Name = @"Price";

      FormulaData SMA1 = MA(Price, N1); SMA1.Name = @"SMA1";
      FormulaData SMA2 = MA(Price, N2); SMA2.Name = @"SMA2";
      FormulaData SMA3 = MA(Price, N3); SMA3.Name = @"SMA3";
      FormulaData SMA4 = MA(Price, N4); SMA4.Name = @"SMA4";

      // Each Con and P/M term tests one strict ordering of the four averages and scores it from 5
      // down to -5. Because a bar has only one strict ordering, at most one term is nonzero. An
      // ordering not listed, or any tie between averages, scores 0.
      FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); 
      P5.Name = @"P5";
      P5.SetAttrs(@"Width2,PointDot,ColorGreen");

      FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);  Con4A.Name = @"Con4A";
      FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);  Con4B.Name = @"Con4B";
      FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);  Con4C.Name = @"Con4C";

      FormulaData P4 = Con4A + Con4B + Con4C;
      P4.Name = @"P4";
      P4.SetAttrs(@"Width2,PointDot,ColorGreen");

      FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); 
      P3.Name = @"P3";
      P3.SetAttrs(@"Width2,PointDot,ColorGreen");

      FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);  Con2A.Name = @"Con2A";
      FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);  Con2B.Name = @"Con2B";
      FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);  Con2C.Name = @"Con2C";
      FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);  Con2D.Name = @"Con2D";

      FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
      P2.Name = @"P2";
      P2.SetAttrs(@"Width2,PointDot,ColorGreen");

      FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);  Con1A.Name = @"Con1A";
      FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);  Con1B.Name = @"Con1B";

      FormulaData P1 = Con1A + Con1B;
      P1.Name = @"P1";
      P1.SetAttrs(@"Width2,PointDot,ColorGreen");

      // The full reverse ordering, with the longest average on top, scores -5, mirroring P5.
      FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); 
      M5.Name = @"M5";
      M5.SetAttrs(@"Width2,PointDot,ColorRed");

      FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);  
      ConM4A.Name = @"ConM4A";
      FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);  
      ConM4B.Name = @"ConM4B";
      FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);  
      ConM4C.Name = @"ConM4C";

      FormulaData M4 = ConM4A + ConM4B + ConM4C;
      M4.Name = @"M4";
      M4.SetAttrs(@"Width2,PointDot,ColorRed");

      FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); 
      M3.Name = @"M3";
      M3.SetAttrs(@"Width2,PointDot,ColorRed");

      FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);  
      ConM2A.Name = @"ConM2A";
      FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);  
      ConM2B.Name = @"ConM2B";
      FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);  
      ConM2C.Name = @"ConM2C";
      FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);  
      ConM2D.Name = @"ConM2D";

      FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
      M2.Name = @"M2";
      M2.SetAttrs(@"Width2,PointDot,ColorRed");

      FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);  
      ConM1A.Name = @"ConM1A";
      FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);  
      ConM1B.Name = @"ConM1B";

      FormulaData M1 = ConM1A + ConM1B;
      M1.Name = @"M1";
      M1.SetAttrs(@"Width2,PointDot,ColorRed");

      // Total therefore lies between -5 and 5. For SMA1=10, SMA2=9, SMA3=8 and SMA4=7, only P5
      // fires, so Total is 5.
      FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
      Total.Name = @"Total";
      Total.SetAttrs(@"ColorBlack");
      
      FormulaData D1 = MA(MA(MA(FML(DP, "AroonOsc(10)[Oscillator]"), 2), 2), 2);
      D1.Name = "A1";
      FormulaData D2 = MA(MA(MA(FML(DP, "AroonOsc(20)[Oscillator]"), 2), 2), 2);
      D2.Name = "A2";

      FormulaData U = D1 > D2 & D1 > 0;
      U.Name = "Up";
      FormulaData P = D1 < D2 & D1 < 0;
      P.Name = "Down";

      // Long marking needs the oscillator long state together with a positive ranking score. Short
      // marking needs a negative score.
      FormulaData LE = BARSSINCE(U) < BARSSINCE(P) & Total > 0;
      LE.Name = "LE";
      LE.SetAttrs(@"Width2,ColorGreen");

      FormulaData SE = BARSSINCE(P) < BARSSINCE(U) & Total < 0;
      SE.Name = "SE";
      SE.SetAttrs(@"Width2,ColorRed");

      // Same shading as the 105 variant, with ExtendLR added to each fill's attributes.
      FormulaData AFILLRGN1 = FILLRGN(LE > 0, 0, LE);
      AFILLRGN1.SetAttrs(@"ExtendLR,Brush#50008000");  // background green
      FormulaData AFILLRGN2 = FILLRGN(SE > 0, 0, SE);
      AFILLRGN2.SetAttrs(@"ExtendLR,Brush#50800000");  // background red
      FormulaData AFILLRGN3 = FILLRGN(LE == 0 & SE == 0, 0, 1);
      AFILLRGN3.SetAttrs(@"ExtendLR,Brush#501E90FF");  //  background blue

      return new FormulaPackage(new [] {LE, SE, AFILLRGN1, AFILLRGN2, AFILLRGN3});
    }
  }

  // 带有连续五日收盘站稳65均线走势的双阿隆振荡器策略
  [UserCategory("HK")]
  public class HK_Dual_Aroon_Osc_System_w_65CC: FormulaBase
  {

    public HK_Dual_Aroon_Osc_System_w_65CC() {

    }

    public override string LongName {
      get {
        return "System";
      }
    }

    public override string Description {
      get {
        return "";
      }
    }

    /// <summary>
    /// Same as the 105-bar variant, but the trend filter uses a 65-bar average of the close.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;

      // The flags need all 5 of the last closes on one side of the 65-bar MA. With fewer, TD stays
      // 0 and both LE and SE are blocked.
      FormulaData MagicUp = SUM(C < MA(C, 65), 5) > 4;
      FormulaData MagicDown = SUM(C > MA(C, 65), 5) > 4;

      FormulaData TD = IF(MagicUp, -1, IF(MagicDown, 1, 0));
      TD.Name = "TD";
      TD.SetAttrs(@"colorstick");
      
      
      FormulaData D1 = MA(MA(MA(FML(DP, "AroonOsc(10)[Oscillator]"), 2), 2), 2);
      D1.Name = "A1";
      FormulaData D2 = MA(MA(MA(FML(DP, "AroonOsc(20)[Oscillator]"), 2), 2), 2);
      D2.Name = "A2";

      FormulaData U = D1 > D2 & D1 > 0;
      U.Name = "Up";
      FormulaData P = D1 < D2 & D1 < 0;
      P.Name = "Down";

      // Long and short marking use the same tests as the 105 variant, gated by this shorter TD.
      FormulaData LE = BARSSINCE(U) < BARSSINCE(P) & TD > 0;
      LE.Name = "LE";
      LE.SetAttrs(@"ColorGreen");

      FormulaData SE = BARSSINCE(P) < BARSSINCE(U) & TD < 0;
      SE.Name = "SE";
      SE.SetAttrs(@"ColorRed");

      FormulaData AFILLRGN1 = FILLRGN(LE > 0, 0, LE);
      AFILLRGN1.SetAttrs(@"Brush#50008000");  // background green
      FormulaData AFILLRGN2 = FILLRGN(SE > 0, 0, SE);
      AFILLRGN2.SetAttrs(@"Brush#50800000");  // background red
      FormulaData AFILLRGN3 = FILLRGN(LE == 0 & SE == 0, 0, 1);
      AFILLRGN3.SetAttrs(@"Brush#501E90FF");  //  background blue

      return new FormulaPackage(new [] {LE, SE, AFILLRGN1, AFILLRGN2, AFILLRGN3});
    }
  }
}
