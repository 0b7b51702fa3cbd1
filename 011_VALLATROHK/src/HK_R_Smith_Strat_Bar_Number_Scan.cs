/*
 * Classifies each bar against the previous bar's high and low as inside, outside, two-up or
 * two-down, then splits each class by whether the close is above, equal to or below the open. REF
 * offsets look back over those per-bar flags to build the multi-bar pattern flags and the pivot
 * tests. The flags feed a numeric BarType code, nine lagged copies of that code and a MultiBarType
 * priority code. Every series is built in dependency order and returned in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_R_Smith_Strat_Bar_Number_Scan : FormulaBase
  {
    public HK_R_Smith_Strat_Bar_Number_Scan() // Constructor needs to be public so Edge can build it.
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      // Assigned before any series is built, since H, L, O, C and the functions below are
      // evaluated after it.
      DataProvider = DP;

      // The four cases reduce to H <= previous H and L >= previous L, so equal bounds still count:
      // previous 10/8 and current 10/9 is inside. With outsidebar, twoup and twodown this splits
      // every high/low comparison into four cases that don't overlap, so exactly one of the four
      // is true for each bar.
      var insidebar = (H < REF(H, 1) & L > REF(L, 1))
                    | (H == REF(H, 1) & L > REF(L, 1))
                    | (H < REF(H, 1) & L == REF(L, 1))
                    | (H == REF(H, 1) & L == REF(L, 1));
      insidebar.Name = "insidebar";
      //--INSIDE BAR--

      var outsidebar = H > REF(H, 1) & L < REF(L, 1);
      outsidebar.Name = "outsidebar";
      //--OUTSIDE BAR--

      var insidebarup = insidebar & O < C;
      insidebarup.Name = "insidebarup";

      var insidebarFlat = insidebar & O == C;
      insidebarFlat.Name = "insidebarFlat";

      // An equal low still counts, matching the >= used by insidebar, so the two never overlap.
      var twoup = H > REF(H, 1) & L >= REF(L, 1);
      twoup.Name = "twoup";  //--2UP BAR--

      var twoupFlat = twoup & O == C;
      twoupFlat.Name = "twoupFlat";

      var twoupCLUp = twoup & O < C;
      twoupCLUp.Name = "twoupCLUp";

      var twoupCLDn = twoup & O > C;
      twoupCLDn.Name = "twoupCLDn";

      var outsidebarFlat = outsidebar & O == C;
      outsidebarFlat.Name = "outsidebarFlat";

      var outsidebarup = outsidebar & O < C;
      outsidebarup.Name = "outsidebarup";

      var insidebardown = insidebar & O > C;
      insidebardown.Name = "insidebardown";

      // Mirror of twoup: an equal high with a lower low is two-down.
      var twodown = H <= REF(H, 1) & L < REF(L, 1);
      twodown.Name = "twodown";  //--2DOWN BAR--

      var twodownFlat = twodown & O == C;
      twodownFlat.Name = "twodownFlat";

      var twodownClUp = twodown & O < C;
      twodownClUp.Name = "TwodownClUp";

      var twodownClDn = twodown & O > C;
      twodownClDn.Name = "TwodownClDn";

      var outsidebardown = outsidebar & O > C;
      outsidebardown.Name = "outsidebardown";

      // A negative REF offset reads later bars, so this needs H at least as high as the six prior
      // highs and strictly above the next two bars' highs; the flag depends on the two bars that
      // follow.
      var pivot_high = H >= HHV(REF(H, 1), 6) & H > HHV(REF(H, -2), 2);
      pivot_high.Name = "pivot_high";

      // Mirror of pivot_high on lows, also reading the two bars that follow.
      var pivot_low = L <= LLV(REF(L, 1), 6) & L < LLV(REF(L, -2), 2);
      pivot_low.Name = "pivot_low";

      var Double_Insidebar = REF(insidebar, 1) & insidebar;
      Double_Insidebar.Name = "Double_Insidebar";

      var Double_TwoUp = REF(twoup, 1) & twoup;
      Double_TwoUp.Name = "Double_TwoUp";

      var Double_TwoDown = REF(twodown, 1) & twodown;
      Double_TwoDown.Name = "Double_TwoDown";

      // Reading backwards: two bars ago two-down, previous bar inside, current bar two-up.
      var TwoOneTwoBull = twoup & REF(insidebar, 1) & REF(twodown, 2);
      TwoOneTwoBull.Name = "TwoOneTwoBull";

      var TwoTwoBull = twoup & REF(twodown, 1);
      TwoTwoBull.Name = "TwoTwoBull";

      var ThreeBull = outsidebarup & (REF(twodown, 1) | REF(insidebar, 1) | REF(outsidebardown, 1));
      ThreeBull.Name = "ThreeBull";

      // The outside-down bar two back must also be a pivot low, which brings in that bar's six
      // earlier lows and the two bars after it.
      var ThreeOneTwoBull = twoup & REF(insidebar, 1) & REF(outsidebardown, 2) & REF(pivot_low, 2);
      ThreeOneTwoBull.Name = "ThreeOneTwoBull";

      // & binds tighter than |, so this is (twoup after twodown after inside) or (outside-up after
      // inside). The first branch also makes TwoTwoBull true.
      var RevStratBull = twoup & REF(twodown, 1) & REF(insidebar, 2)
                                 | outsidebarup & REF(insidebar, 1);
      RevStratBull.Name = "RevStratBull";

      // True when any one bullish pattern holds on the current bar.
      var BullRev = TwoOneTwoBull | TwoTwoBull | ThreeBull | ThreeOneTwoBull | RevStratBull;
      BullRev.Name = "BullRev";

      // Bear patterns mirror the bull ones with up and down swapped; since the current bar must be
      // two-down or outside-down, no bar can be both BullRev and BearRev.
      var TwoOneTwoBear = twodown & REF(insidebar, 1) & REF(twoup, 2);
      TwoOneTwoBear.Name = "TwoOneTwoBear";

      var TwoTwoBear = twodown & REF(twoup, 1);
      TwoTwoBear.Name = "TwoTwoBear";

      var ThreeBear = outsidebardown & (REF(twoup, 1) | REF(insidebar, 1) | REF(outsidebarup, 1));
      ThreeBear.Name = "ThreeBear";

      var ThreeOneTwoBear = twodown & REF(insidebar, 1) & REF(outsidebarup, 2) & REF(pivot_high, 2);
      ThreeOneTwoBear.Name = "ThreeOneTwoBear";

      var RevStratBear = twodown & REF(twoup, 1) & REF(insidebar, 2)
                                 | outsidebardown & REF(insidebar, 1);
      RevStratBear.Name = "RevStratBear";

      var BearRev = TwoOneTwoBear | TwoTwoBear | ThreeBear | ThreeOneTwoBear | RevStratBear;
      BearRev.Name = "BearRev";

      // The whole part gives the class (1 inside, 2 directional, 3 outside) and the sign the
      // direction, with the fraction set by open versus close. Example: high above the prior high,
      // low equal to the prior low and close above open gives twoupCLUp, so 2.2. double.NaN
      // appears when none of the twelve flags is true.
      var BarType = IF(insidebarup, 1.1,
                  IF(insidebardown, -1,
                  IF(insidebarFlat, 1,
                  IF(outsidebarup, 3.1,
                  IF(outsidebarFlat, 3,
                  IF(outsidebardown, -3,
                  IF(twoupCLDn, 2,
                  IF(twoupFlat, 2.1,
                  IF(twoupCLUp, 2.2,
                  IF(twodownClUp, -2,
                  IF(twodownFlat, -2.1,
                  IF(twodownClDn, -2.2, double.NaN))))))))))));
      BarType.Name = "BarType";

      // Lagged copies put the codes of the nine preceding bars on the current bar, so a scan can
      // match a sequence from one row.
      var BarTypeR1 = REF(BarType, 1);
      BarTypeR1.Name = "BarTypeR1";

      var BarTypeR2 = REF(BarType, 2);
      BarTypeR2.Name = "BarTypeR2";

      var BarTypeR3 = REF(BarType, 3);
      BarTypeR3.Name = "BarTypeR3";

      var BarTypeR4 = REF(BarType, 4);
      BarTypeR4.Name = "BarTypeR4";

      var BartypeR5 = REF(BarType, 5);
      BartypeR5.Name = "BartypeR5";

      var BarTypeR6 = REF(BarType, 6);
      BarTypeR6.Name = "BarTypeR6";

      var BarTypeR7 = REF(BarType, 7);
      BarTypeR7.Name = "BarTypeR7";

      var BarTypeR8 = REF(BarType, 8);
      BarTypeR8.Name = "BarTypeR8";

      var BartypeR9 = REF(BarType, 9);
      BartypeR9.Name = "BartypeR9";

      // The first match wins: a 2-1-2 reversal via twodown also meets TwoTwoBull, but scores 3,
      // not 2. A bar matching none scores 0.
      var MultiBarType = IF(RevStratBull, 3,
                         IF(RevStratBear, -3,
                         IF(TwoTwoBull, 2,
                         IF(TwoTwoBear, -2,
                         IF(Double_Insidebar, 1, 0)))));
      MultiBarType.Name = "MultiBarType";

      return new FormulaPackage(new FormulaData[] {
        insidebar,
        outsidebar,
        insidebarup,
        insidebarFlat,
        twoup,
        twoupFlat,
        twoupCLUp,
        twoupCLDn,
        outsidebarFlat,
        outsidebarup,
        insidebardown,
        twodown,
        twodownFlat,
        twodownClUp,
        twodownClDn,
        outsidebardown,
        pivot_high,
        pivot_low,
        Double_Insidebar,
        Double_TwoUp,
        Double_TwoDown,
        TwoOneTwoBull,
        TwoTwoBull,
        ThreeBull,
        ThreeOneTwoBull,
        RevStratBull,
        BullRev,
        TwoOneTwoBear,
        TwoTwoBear,
        ThreeBear,
        ThreeOneTwoBear,
        RevStratBear,
        BearRev,
        BarType,
        BarTypeR1,
        BarTypeR2,
        BarTypeR3,
        BarTypeR4,
        BartypeR5,
        BarTypeR6,
        BarTypeR7,
        BarTypeR8,
        BartypeR9,
        MultiBarType
      }, ""
      );

    }
    public override string LongName
    {
      get
      {
        return "Strat Bar Number";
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
