/*
 * Plots 34-period EMAs of the high, close and low, plus a ladder of stop levels. AVTR is the
 * 20-bar mean of the two-bar range and SD its 20-bar standard deviation. When the close is above
 * the close EMA, each level is the 20-bar highest of H minus AVTR with an SD offset, trailing
 * below price. Otherwise it is the 20-bar lowest of L plus AVTR with an offset, sitting above
 * price. Shaded zones between neighbouring levels use one fill set for closes above the EMA and
 * another for closes below.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]  // edit this to override the category creating by autouggregation.
  public class HK_Raghee_Horner_34_EMA_Bands_w_DevStop : FormulaBase
  {
    public HK_Raghee_Horner_34_EMA_Bands_w_DevStop() // Constructor needs to be public so Edge can build it.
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

      // Range spans two bars: high 105 over the last two bars and low 100 gives 5 before averaging
      // over 20 bars.
      var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
      AVTR.Name = "AVTR";

      var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
      SD.Name = "SD";

      IF(CLOSE > CB,
                   HHV(H - AVTR - 4 * SD, 20),
                   LLV(L + AVTR + 4 * SD, 20)).Name = "VP4";
      // VP levels sit k SD further from price than VB. Example: H 110, AVTR 4, SD 1 gives 103 on
      // that bar, then the highest such value over 20 bars, so a level can hold for up to 20 bars.
      var VP3 = IF(CLOSE > CB,
                  HHV(H - AVTR - 3 * SD, 20),
                  LLV(L + AVTR + 3 * SD, 20));
      VP3.Name = "VP3";
      var VP2 = IF(CLOSE > CB,
                  HHV(H - AVTR - 2 * SD, 20),
                  LLV(L + AVTR + 2 * SD, 20));
      VP2.Name = "VP2";
      var VP1 = IF(CLOSE > CB,
                  HHV(H - AVTR - SD, 20),
                  LLV(L + AVTR + SD, 20));
      VP1.Name = "VP1";
      // Base stop with no SD offset; a close equal to CB takes the LLV branch, as the test is
      // strict.
      var VB = IF(CLOSE > CB,
                  HHV(H - AVTR, 20),
                  LLV(L + AVTR, 20));
      VB.Name = "VB";
      VB.SetAttrs("ColorBlue,crossdot");
      // VM levels sit k SD nearer to price than VB, in the opposite direction from the VP levels.
      var VM1 = IF(CLOSE > CB,
                  HHV(H - AVTR + SD, 20),
                  LLV(L + AVTR - SD, 20));
      VM1.Name = "VM1";
      var VM2 = IF(CLOSE > CB,
                  HHV(H - AVTR + 2 * SD, 20),
                  LLV(L + AVTR - 2 * SD, 20));
      VM2.Name = "VM2";
      var VM3 = IF(CLOSE > CB,
                  HHV(H - AVTR + 3 * SD, 20),
                  LLV(L + AVTR - 3 * SD, 20));
      VM3.Name = "VM3";
      IF(CLOSE > CB,
                  HHV(H - AVTR + 4 * SD, 20),
                  LLV(L + AVTR - 4 * SD, 20)).Name = "VM4";

      // Six fills cover VP3 through VM3 in neighbouring pairs, shaded only on bars closing above
      // CB; the brushes are symmetric around the VB zones.
      var VP4D21 = FILLRGN((CLOSE > CB), VP3, VP2);
      VP4D21.SetAttrs("ExtendLR,Brush#40C0C0C0");
      var VP2D11 = FILLRGN((CLOSE > CB), VP2, VP1);
      VP2D11.SetAttrs("ExtendLR,Brush#30FFFF00");
      var VM1D21 = FILLRGN((CLOSE > CB), VP1, VB);
      VM1D21.SetAttrs("ExtendLR,Brush#2500FFFF");
      var VM2D11 = FILLRGN((CLOSE > CB), VB, VM1);
      VM2D11.SetAttrs("ExtendLR,Brush#2500FFFF");
      var VP2M1U21 = FILLRGN((CLOSE > CB), VM1, VM2);
      VP2M1U21.SetAttrs("ExtendLR,Brush#30FFFF00");
      var VM2P4U21 = FILLRGN((CLOSE > CB), VM2, VM3);
      VM2P4U21.SetAttrs("ExtendLR,Brush#40C0C0C0");


      // Same six zones for closes below CB, so a close exactly at CB gets no fill from either set.
      var VP4D21Dn = FILLRGN((CLOSE < CB), VP3, VP2);
      VP4D21Dn.SetAttrs("ExtendLR,Brush#60C0C0C0");
      var VP2D11Dn = FILLRGN((CLOSE < CB), VP2, VP1);
      VP2D11Dn.SetAttrs("ExtendLR,Brush#60FFFF00");
      var VM1D21Dn = FILLRGN((CLOSE < CB), VP1, VB);
      VM1D21Dn.SetAttrs("ExtendLR,Brush#2500FFFF");
      var VM2D11Dn = FILLRGN((CLOSE < CB), VB, VM1);
      VM2D11Dn.SetAttrs("ExtendLR,Brush#2500FFFF");
      var VP2M1U21Dn = FILLRGN((CLOSE < CB), VM1, VM2);
      VP2M1U21Dn.SetAttrs("ExtendLR,Brush#60FFFF00");
      var VM2P4U21Dn = FILLRGN((CLOSE < CB), VM2, VM3);
      VM2P4U21Dn.SetAttrs("ExtendLR,Brush#60C0C0C0");
      // Of the ladder only VB is returned as a line; the other levels show only as edges of the
      // fills.
      return new FormulaPackage(new FormulaData[] { HB, CB, LB, VB, VP4D21, VP2D11, VM1D21, VM2D11, VP2M1U21, VM2P4U21, VP4D21Dn, VP2D11Dn, VM1D21Dn, VM2D11Dn, VP2M1U21Dn, VM2P4U21Dn }, "");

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
