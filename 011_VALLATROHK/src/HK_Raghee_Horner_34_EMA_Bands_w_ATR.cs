/*
 * Plots 34-period EMAs of the high, close and low, then volatility bands around them. A 10-bar ATR
 * is scaled by 1.30 and smoothed over 34 bars into TR, and 1.618, 2.618 and 4.25 times TR are
 * added above the high EMA and subtracted below the low EMA. Shaded regions fill between each pair
 * of neighbouring lines on both sides.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]  // edit this to override the category creating by autouggregation.
  public class HK_Raghee_Horner_34_EMA_Bands_w_ATR : FormulaBase
  {
    public HK_Raghee_Horner_34_EMA_Bands_w_ATR() // Constructor needs to be public so Edge can build it.
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      var HB = EMA(HIGH, 34);
      HB.Name = "HB";
      HB.SetAttrs("width2,ColorGreen");

      var CB = EMA(CLOSE, 34);
      CB.Name = "CB";
      CB.SetAttrs("width2,ColorBlue");

      var LB = EMA(LOW, 34);
      LB.Name = "LB";
      LB.SetAttrs("width2,ColorRed");

      // Example: ATR 2 gives A 2.6; if TR is also 2.6, UB1 is HB + 4.21, UB2 HB + 6.81 and UB3 HB
      // + 11.05.
      var A = 1.30 * ATR(10);
      A.Name = "A";
      var TR = MA(A, 34);
      TR.Name = "TR";

      var UB3 = HB + 4.25 * TR;
      UB3.Name = "UB3";
      UB3.SetAttrs("ColorOrange");
      SETTEXTVISIBLE(false);

      var UB2 = HB + 2.618 * TR;
      UB2.Name = "UB2";
      UB2.SetAttrs("crossdot,ColorViolet");
      SETTEXTVISIBLE(false);

      var UB1 = HB + 1.618 * TR;
      UB1.Name = "UB1";
      UB1.SetAttrs("ColorOrange");
      SETTEXTVISIBLE(false);

      // Lower bands mirror the upper ones, measured down from the low EMA rather than the close
      // EMA.
      var LB1 = LB - 1.618 * TR;
      LB1.Name = "LB1";
      LB1.SetAttrs("ColorOrange");
      SETTEXTVISIBLE(false);

      var LB2 = LB - 2.618 * TR;
      LB2.Name = "LB2";
      LB2.SetAttrs("crossdot,ColorViolet");
      SETTEXTVISIBLE(false);

      var LB3 = LB - 4.25 * TR;
      LB3.Name = "LB3";
      LB3.SetAttrs("ColorOrange");
      SETTEXTVISIBLE(false);

      // The first argument is the fill condition; the constant 1 keeps the zone between HB and UB1
      // shaded on every bar.
      var PlotUp1 = FILLRGN(1, HB, UB1);
      PlotUp1.Name = "PlotUp1";
      PlotUp1.SetAttrs("ExtendLR,Brush#3098FB98");

      // Outer zones take the inner band line as their condition argument.
      var PlotUp2 = FILLRGN(UB1, UB1, UB2);
      PlotUp2.Name = "PlotUp2";
      PlotUp2.SetAttrs("ExtendLR,Brush#30FA8072");

      var PlotUp3 = FILLRGN(UB2, UB2, UB3);
      PlotUp3.Name = "PlotUp3";
      PlotUp3.SetAttrs("ExtendLR,Brush#30EEE8AA");

      // Same three zones below, stepping from LB down to LB3.
      var PlotDn1 = FILLRGN(1, LB, LB1);
      PlotDn1.Name = "PlotDn1";
      PlotDn1.SetAttrs("ExtendLR,Brush#3098FB98");

      var PlotDn2 = FILLRGN(LB1, LB1, LB2);
      PlotDn2.Name = "PlotDn2";
      PlotDn2.SetAttrs("ExtendLR,Brush#30FA8072");

      var PlotDn3 = FILLRGN(LB2, LB2, LB3);
      PlotDn3.Name = "PlotDn3";
      PlotDn3.SetAttrs("ExtendLR,Brush#30EEE8AA");

      // A and TR are left out, so they only shape the bands and are not part of the output.
      return new FormulaPackage(new FormulaData[] { HB, CB, LB, UB3, UB2, UB1, LB1, LB2, LB3, PlotUp1, PlotUp2, PlotUp3, PlotDn1, PlotDn2, PlotDn3 }, "");

    }
    public override string LongName
    {
      get
      {
        return "Price Plot";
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
