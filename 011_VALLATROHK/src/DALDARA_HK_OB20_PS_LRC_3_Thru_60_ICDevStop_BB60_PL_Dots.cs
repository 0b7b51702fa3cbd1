/*
 * Builds a chart overlay from bar prices. The constructor registers the tunable inputs, and Run
 * derives every series from the data provider it is given, then returns a chosen subset in a
 * FormulaPackage. Run first forms deviation bands around a one-bar-delayed average of typical
 * price, plus Ichimoku-style midpoint lines, and scores how close, Tenkan, Kijun and the two
 * shifted Senkou lines are ordered. The sign of that score decides, bar by bar, whether seven
 * stacked 20-bar trailing levels sit under the highs or over the lows, with fills between
 * neighbouring levels. Twenty flags comparing LRC with a moving average of close, two short
 * averages and the Tenkan/Kijun pair then feed the DALDARA setting that recolours price bars.
 * Later steps read earlier series, so the order of statements matters.
 */
using System;

namespace VALLATRO.HK
{
	  /// <summary>
	  /// The UserCategory attribute groups this formula under "LANDERA" in the platform's formula
	  /// list.
	  /// </summary>
	  [JalveVel.Edge.UserCategory("HK")]
  public class DALDARA_HK_OB20_PS_LRC_3_Thru_60_ICDevStop_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
  {
/// <summary>
/// Lookback in bars for two things: the typical-price average behind MID and the STDP of close that
/// sets how far the four band lines sit from MID.
/// </summary>
public double BBN;
/// <summary>
/// Multiplier on STDP for the inner pair HL and LL. With MID at 100 and STDP at 2, the default of 1
/// puts them at 102 and 98.
/// </summary>
public double PZ1;
/// <summary>
/// Multiplier for the outer pair HL2 and LL2. With the same numbers, the default of 2 gives 104 and
/// 96.
/// </summary>
public double PZ2;
/// <summary>
/// Window for the Tenkan midpoint of highest high and lowest low.
/// </summary>
public double TENKANPERIOD;
/// <summary>
/// Window for Kijun. It is also the backward shift applied to both Senkou lines, and half the
/// window of SenkouB's range.
/// </summary>
public double KIJUNPERIOD;
public double CHIKOU_PLT;
/// <summary>
/// Bar-colouring mode, matched in Run only by exact == tests against whole numbers. A value between
/// integers selects no mode, and every AA series then stays NaN.
/// </summary>
public double DALDARA;

      /// <summary>
      /// Registers the seven inputs with the base class. No code in this class writes the public
      /// fields; Run only reads them.
      /// </summary>
      public DALDARA_HK_OB20_PS_LRC_3_Thru_60_ICDevStop_BB60_PL_Dots()
      {
AddParam("BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
AddParam("Pz1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
AddParam("Pz2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
// DALDARA selects how price bars are recoloured in the AA series. At 0 every AA condition is false, so
// bars keep their normal colours. 1 to 21 use the trend flags, 22 uses DD/DD1 and 23 uses
// Tenkan/Kijun.
AddParam("DALDARA", "2", "0", "23", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
      }

      /// <summary>
      /// Builds every series once per call and returns a subset of them together. Most steps only
      /// combine series made earlier, so moving a line above a series it reads breaks the build.
      /// </summary>
      public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
      {
// Stored on the base class before any price series is used, since every expression below reads H,
// L, C, CLOSE or STOCK.
DataProvider = DP;
    // Typical price (H+L+C)/3 is averaged over BBN bars and then shifted one bar back, so MID on
    // bar t ends at bar t-1. With BBN at 60 it averages bars t-60 to t-1.
    JalveVel.Edge.Scripting.FormulaData  MID = REF(MA(((H +L +C) / 3 ), BBN), 1);
MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlue");

    // The offset uses STDP of close over BBN bars without the one-bar shift. The width therefore
    // includes the current bar while the centre does not.
    JalveVel.Edge.Scripting.FormulaData  HL = MID + PZ1 * STDP(CLOSE, BBN);
HL.Name = "HL";
HL.SetAttrs("Width2,ColorBlack");

    JalveVel.Edge.Scripting.FormulaData  LL = MID - PZ1 * STDP(CLOSE, BBN);
LL.Name = "LL";
LL.SetAttrs("Width2,ColorBlack");

    // The outer pair repeats the inner formula with PZ2 in place of PZ1. Since PZ2's default of 2
    // exceeds PZ1's 1, HL2 and LL2 sit outside HL and LL at default settings.
    JalveVel.Edge.Scripting.FormulaData  HL2 = MID + PZ2 * STDP(CLOSE, BBN);
HL2.Name = "HL2";
HL2.SetAttrs("Width2,ColorBlack");

    JalveVel.Edge.Scripting.FormulaData  LL2 = MID - PZ2 * STDP(CLOSE, BBN);
LL2.Name = "LL2";
LL2.SetAttrs("Width2,ColorBlack");

// Hides the value text of the five band lines; the lines are still returned in the package.
SETTEXTVISIBLE(MID, false);
SETTEXTVISIBLE(HL, false);
SETTEXTVISIBLE(LL, false);
SETTEXTVISIBLE(HL2, false);
SETTEXTVISIBLE(LL2, false);

    // Midpoint of the recent range: with a 9-bar high of 110 and a low of 90, Tenkan is 100.
    JalveVel.Edge.Scripting.FormulaData  Tenkan = ( HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD) ) / 2 ;
Tenkan.Name = "Tenkan";
Tenkan.SetAttrs("ColorCyan");

    // The same midpoint over KIJUNPERIOD bars, which is 26 by default.
    JalveVel.Edge.Scripting.FormulaData  Kijun = ( HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD) ) / 2  ;
Kijun.Name = "Kijun";
Kijun.SetAttrs("ColorMagenta");

    JalveVel.Edge.Scripting.FormulaData  Chikou = IF(CHIKOU_PLT == 0 , Double.NaN, REF(C, -KIJUNPERIOD)) ;
Chikou.Name = "Chikou";
Chikou.SetAttrs("ColorBlack");

    // REF with a positive count reads older bars, so SenkouA on bar t is the Tenkan/Kijun mean
    // from KIJUNPERIOD bars earlier.
    JalveVel.Edge.Scripting.FormulaData  SenkouA = REF( (Tenkan + Kijun) / 2 , KIJUNPERIOD);
SenkouA.Name = "SenkouA";
SenkouA.SetAttrs("colorBlue");

    // Range midpoint over twice KIJUNPERIOD (52 bars by default), delayed by KIJUNPERIOD like
    // SenkouA.
    JalveVel.Edge.Scripting.FormulaData  SenkouB = REF((HHV(H, 2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
SenkouB.Name = "SenkouB";
SenkouB.SetAttrs("Colorred");

    // MnTK and MxTK bound the gold zone of DALDARA mode 23. With Tenkan at 50 and Kijun at 52 they
    // are 50 and 52.
    JalveVel.Edge.Scripting.FormulaData  MnTK = MIN(Tenkan, Kijun);
MnTK.Name = "MnTK";

    JalveVel.Edge.Scripting.FormulaData  MxTK = MAX(Tenkan, Kijun);
MxTK.Name = "MxTK";

    JalveVel.Edge.Scripting.FormulaData  BLTK = Tenkan >= Kijun;
BLTK.Name = "BLTK";

    JalveVel.Edge.Scripting.FormulaData  BRTK = Tenkan < Kijun;
BRTK.Name = "BRTK";

    // SMA1 to SMA5 stand for close, Tenkan, Kijun, SenkouA and SenkouB in that order, so each
    // ordering test below can be read position by position.
    JalveVel.Edge.Scripting.FormulaData  SMA1 = CLOSE;
SMA1.Name = "SMA1";

    JalveVel.Edge.Scripting.FormulaData  SMA2 = Tenkan.Clone();
SMA2.Name = "SMA2";

    JalveVel.Edge.Scripting.FormulaData  SMA3 = Kijun.Clone();
SMA3.Name = "SMA3";

    JalveVel.Edge.Scripting.FormulaData  SMA4 = SenkouA.Clone();
SMA4.Name = "SMA4";

    JalveVel.Edge.Scripting.FormulaData  SMA5 = SenkouB.Clone();
SMA5.Name = "SMA5";

    // Each Con test checks one strict ordering of all five series, highest first, and yields its
    // weight or 0. P10 holds for close > Tenkan > Kijun > SenkouA > SenkouB; with 105, 103, 101,
    // 99 and 97 it gives 10.
    JalveVel.Edge.Scripting.FormulaData  P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
P10.Name = "P10";

    // With close 105, Tenkan 103, Kijun 101, SenkouB 99 and SenkouA 97, this chain matches and
    // scores 9, because only the two Senkou lines trade places.
    JalveVel.Edge.Scripting.FormulaData  Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
Con9A.Name = "Con9A";

    JalveVel.Edge.Scripting.FormulaData  Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
Con9B.Name = "Con9B";

    JalveVel.Edge.Scripting.FormulaData  Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
Con9C.Name = "Con9C";

    JalveVel.Edge.Scripting.FormulaData  Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
Con9D.Name = "Con9D";

    // Within a group the tests are added, so a group yields its weight when one of its orderings
    // matches. Every link is a strict >, so a tie between any two of the five series fails every
    // chain and leaves 0.
    JalveVel.Edge.Scripting.FormulaData  P9 = Con9A + Con9B + Con9C + Con9D;
P9.Name = "P9";

    JalveVel.Edge.Scripting.FormulaData  Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
Con8A.Name = "Con8A";

    JalveVel.Edge.Scripting.FormulaData  Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
Con8B.Name = "Con8B";

    JalveVel.Edge.Scripting.FormulaData  Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
Con8C.Name = "Con8C";

    JalveVel.Edge.Scripting.FormulaData  P8 = Con8A + Con8B + Con8C;
P8.Name = "P8";

    JalveVel.Edge.Scripting.FormulaData  Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
Con7A.Name = "Con7A";

    JalveVel.Edge.Scripting.FormulaData  Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
Con7B.Name = "Con7B";

    JalveVel.Edge.Scripting.FormulaData  Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
Con7C.Name = "Con7C";

    JalveVel.Edge.Scripting.FormulaData  Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
Con7D.Name = "Con7D";

    JalveVel.Edge.Scripting.FormulaData  Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
Con7E.Name = "Con7E";

    JalveVel.Edge.Scripting.FormulaData  Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
Con7F.Name = "Con7F";

    JalveVel.Edge.Scripting.FormulaData  P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F ;
P7.Name = "P7";

    JalveVel.Edge.Scripting.FormulaData  Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
Con6A.Name = "Con6A";

    JalveVel.Edge.Scripting.FormulaData  Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
Con6B.Name = "Con6B";

    JalveVel.Edge.Scripting.FormulaData  Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
Con6C.Name = "Con6C";

    JalveVel.Edge.Scripting.FormulaData  Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
Con6D.Name = "Con6D";

    JalveVel.Edge.Scripting.FormulaData  Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
Con6E.Name = "Con6E";

    JalveVel.Edge.Scripting.FormulaData  Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
Con6F.Name = "Con6F";

    JalveVel.Edge.Scripting.FormulaData  Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
Con6G.Name = "Con6G";

    JalveVel.Edge.Scripting.FormulaData  P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
P6.Name = "P6";

    JalveVel.Edge.Scripting.FormulaData  Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
Con5A.Name = "Con5A";

    JalveVel.Edge.Scripting.FormulaData  Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
Con5B.Name = "Con5B";

    JalveVel.Edge.Scripting.FormulaData  Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
Con5C.Name = "Con5C";

    JalveVel.Edge.Scripting.FormulaData  Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
Con5D.Name = "Con5D";

    JalveVel.Edge.Scripting.FormulaData  Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
Con5E.Name = "Con5E";

    JalveVel.Edge.Scripting.FormulaData  Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
Con5F.Name = "Con5F";

    JalveVel.Edge.Scripting.FormulaData  P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
P5.Name = "P5";

    JalveVel.Edge.Scripting.FormulaData  Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
Con4A.Name = "Con4A";

    JalveVel.Edge.Scripting.FormulaData  Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
Con4B.Name = "Con4B";

    JalveVel.Edge.Scripting.FormulaData  Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
Con4C.Name = "Con4C";

    JalveVel.Edge.Scripting.FormulaData  Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
Con4D.Name = "Con4D";

    JalveVel.Edge.Scripting.FormulaData  P4 = Con4A + Con4B + Con4C + Con4D;
P4.Name = "P4";

    JalveVel.Edge.Scripting.FormulaData  Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
Con3A.Name = "Con3A";

    JalveVel.Edge.Scripting.FormulaData  Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
Con3B.Name = "Con3B";

    JalveVel.Edge.Scripting.FormulaData  Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
Con3C.Name = "Con3C";

    JalveVel.Edge.Scripting.FormulaData  Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
Con3D.Name = "Con3D";

    JalveVel.Edge.Scripting.FormulaData  Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
Con3E.Name = "Con3E";

    JalveVel.Edge.Scripting.FormulaData  Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
Con3F.Name = "Con3F";

    JalveVel.Edge.Scripting.FormulaData  Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
Con3G.Name = "Con3G";

    JalveVel.Edge.Scripting.FormulaData  Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
Con3H.Name = "Con3H";

    JalveVel.Edge.Scripting.FormulaData  Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
Con3I.Name = "Con3I";

    JalveVel.Edge.Scripting.FormulaData  Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
Con3J.Name = "Con3J";

    JalveVel.Edge.Scripting.FormulaData  P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J ;
P3.Name = "P3";

    JalveVel.Edge.Scripting.FormulaData  Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
Con2A.Name = "Con2A";

    JalveVel.Edge.Scripting.FormulaData  Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
Con2B.Name = "Con2B";

    JalveVel.Edge.Scripting.FormulaData  Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
Con2C.Name = "Con2C";

    JalveVel.Edge.Scripting.FormulaData  Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
Con2D.Name = "Con2D";

    JalveVel.Edge.Scripting.FormulaData  Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
Con2E.Name = "Con2E";

    JalveVel.Edge.Scripting.FormulaData  Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
Con2F.Name = "Con2F";

    JalveVel.Edge.Scripting.FormulaData  P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F ;
P2.Name = "P2";

    JalveVel.Edge.Scripting.FormulaData  Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
Con1A.Name = "Con1A";

    JalveVel.Edge.Scripting.FormulaData  Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
Con1B.Name = "Con1B";

    JalveVel.Edge.Scripting.FormulaData  Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
Con1C.Name = "Con1C";

    JalveVel.Edge.Scripting.FormulaData  Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
Con1D.Name = "Con1D";

    JalveVel.Edge.Scripting.FormulaData  Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
Con1E.Name = "Con1E";

    JalveVel.Edge.Scripting.FormulaData  Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
Con1F.Name = "Con1F";

    JalveVel.Edge.Scripting.FormulaData  Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
Con1G.Name = "Con1G";

    JalveVel.Edge.Scripting.FormulaData  Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
Con1H.Name = "Con1H";

    JalveVel.Edge.Scripting.FormulaData  Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
Con1I.Name = "Con1I";

    JalveVel.Edge.Scripting.FormulaData  Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
Con1J.Name = "Con1J";

    JalveVel.Edge.Scripting.FormulaData  P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
P1.Name = "P1";

    // Negative weights start here. Each test is built the same way, as a strict chain through all
    // five series.
    JalveVel.Edge.Scripting.FormulaData  ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
ConM1A.Name = "ConM1A";

    JalveVel.Edge.Scripting.FormulaData  ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
ConM1B.Name = "ConM1B";

    JalveVel.Edge.Scripting.FormulaData  ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
ConM1C.Name = "ConM1C";

    JalveVel.Edge.Scripting.FormulaData  ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
ConM1D.Name = "ConM1D";

    JalveVel.Edge.Scripting.FormulaData  ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
ConM1E.Name = "ConM1E";

    JalveVel.Edge.Scripting.FormulaData  ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
ConM1F.Name = "ConM1F";

    JalveVel.Edge.Scripting.FormulaData  ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
ConM1G.Name = "ConM1G";

    JalveVel.Edge.Scripting.FormulaData  ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
ConM1H.Name = "ConM1H";

    JalveVel.Edge.Scripting.FormulaData  ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
ConM1I.Name = "ConM1I";

    JalveVel.Edge.Scripting.FormulaData  ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
ConM1J.Name = "ConM1J";

    JalveVel.Edge.Scripting.FormulaData  M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
M1.Name = "M1";

    JalveVel.Edge.Scripting.FormulaData  ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
ConM2A.Name = "ConM2A";

    JalveVel.Edge.Scripting.FormulaData  ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
ConM2B.Name = "ConM2B";

    JalveVel.Edge.Scripting.FormulaData  ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
ConM2C.Name = "ConM2C";

    JalveVel.Edge.Scripting.FormulaData  ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
ConM2D.Name = "ConM2D";

    JalveVel.Edge.Scripting.FormulaData  ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
ConM2E.Name = "ConM2E";

    JalveVel.Edge.Scripting.FormulaData  ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
ConM2F.Name = "ConM2F";

    JalveVel.Edge.Scripting.FormulaData  M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
M2.Name = "M2";

    JalveVel.Edge.Scripting.FormulaData  ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
ConM3A.Name = "ConM3A";

    JalveVel.Edge.Scripting.FormulaData  ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
ConM3B.Name = "ConM3B";

    JalveVel.Edge.Scripting.FormulaData  ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
ConM3C.Name = "ConM3C";

    JalveVel.Edge.Scripting.FormulaData  ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
ConM3D.Name = "ConM3D";

    JalveVel.Edge.Scripting.FormulaData  ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
ConM3E.Name = "ConM3E";

    JalveVel.Edge.Scripting.FormulaData  ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
ConM3F.Name = "ConM3F";

    JalveVel.Edge.Scripting.FormulaData  ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
ConM3G.Name = "ConM3G";

    JalveVel.Edge.Scripting.FormulaData  ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
ConM3H.Name = "ConM3H";

    JalveVel.Edge.Scripting.FormulaData  ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
ConM3I.Name = "ConM3I";

    JalveVel.Edge.Scripting.FormulaData  ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
ConM3J.Name = "ConM3J";

    JalveVel.Edge.Scripting.FormulaData  M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
M3.Name = "M3";

    JalveVel.Edge.Scripting.FormulaData  ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
ConM4A.Name = "ConM4A";

    JalveVel.Edge.Scripting.FormulaData  ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
ConM4B.Name = "ConM4B";

    JalveVel.Edge.Scripting.FormulaData  ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
ConM4C.Name = "ConM4C";

    JalveVel.Edge.Scripting.FormulaData  ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
ConM4D.Name = "ConM4D";

    JalveVel.Edge.Scripting.FormulaData  M4 = ConM4A + ConM4B + ConM4C + ConM4D;
M4.Name = "M4";

    JalveVel.Edge.Scripting.FormulaData  ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
ConM5A.Name = "ConM5A";

    JalveVel.Edge.Scripting.FormulaData  ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
ConM5B.Name = "ConM5B";

    JalveVel.Edge.Scripting.FormulaData  ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
ConM5C.Name = "ConM5C";

    JalveVel.Edge.Scripting.FormulaData  ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
ConM5D.Name = "ConM5D";

    JalveVel.Edge.Scripting.FormulaData  ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
ConM5E.Name = "ConM5E";

    JalveVel.Edge.Scripting.FormulaData  ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
ConM5F.Name = "ConM5F";

    JalveVel.Edge.Scripting.FormulaData  M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
M5.Name = "M5";

    JalveVel.Edge.Scripting.FormulaData  ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
ConM6A.Name = "ConM6A";

    JalveVel.Edge.Scripting.FormulaData  ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
ConM6B.Name = "ConM6B";

    JalveVel.Edge.Scripting.FormulaData  ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
ConM6C.Name = "ConM6C";

    JalveVel.Edge.Scripting.FormulaData  ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
ConM6D.Name = "ConM6D";

    JalveVel.Edge.Scripting.FormulaData  ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
ConM6E.Name = "ConM6E";

    JalveVel.Edge.Scripting.FormulaData  ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
ConM6F.Name = "ConM6F";

    JalveVel.Edge.Scripting.FormulaData  ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
ConM6G.Name = "ConM6G";

    JalveVel.Edge.Scripting.FormulaData  M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
M6.Name = "M6";

    JalveVel.Edge.Scripting.FormulaData  ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
ConM7A.Name = "ConM7A";

    JalveVel.Edge.Scripting.FormulaData  ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
ConM7B.Name = "ConM7B";

    JalveVel.Edge.Scripting.FormulaData  ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
ConM7C.Name = "ConM7C";

    JalveVel.Edge.Scripting.FormulaData  ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
ConM7D.Name = "ConM7D";

    JalveVel.Edge.Scripting.FormulaData  ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
ConM7E.Name = "ConM7E";

    JalveVel.Edge.Scripting.FormulaData  ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
ConM7F.Name = "ConM7F";

    JalveVel.Edge.Scripting.FormulaData  M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
M7.Name = "M7";

    // ConM8A, ConM8B and ConM8C are Con8C, Con8A and Con8B read from the other end.
    JalveVel.Edge.Scripting.FormulaData  ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
ConM8A.Name = "ConM8A";

    JalveVel.Edge.Scripting.FormulaData  ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
ConM8B.Name = "ConM8B";

    JalveVel.Edge.Scripting.FormulaData  ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
ConM8C.Name = "ConM8C";

    JalveVel.Edge.Scripting.FormulaData  M8 = ConM8A + ConM8B + ConM8C;
M8.Name = "M8";

    // ConM9A to ConM9D are Con9D, Con9B, Con9C and Con9A read backwards, so these four mirror the
    // +9 group.
    JalveVel.Edge.Scripting.FormulaData  ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
ConM9A.Name = "ConM9A";

    JalveVel.Edge.Scripting.FormulaData  ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
ConM9B.Name = "ConM9B";

    JalveVel.Edge.Scripting.FormulaData  ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
ConM9C.Name = "ConM9C";

    JalveVel.Edge.Scripting.FormulaData  ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
ConM9D.Name = "ConM9D";

    JalveVel.Edge.Scripting.FormulaData  M9 = ConM9A + ConM9B + ConM9C + ConM9D;
M9.Name = "M9";

    // This is the full reverse of P10: SenkouB > SenkouA > Kijun > Tenkan > close scores -10.
    JalveVel.Edge.Scripting.FormulaData  M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
M10.Name = "M10";

    // Net ordering score for the bar. Below, only its sign is read, to choose the side of each Val
    // layer.
    JalveVel.Edge.Scripting.FormulaData  Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");

    JalveVel.Edge.Scripting.FormulaData  RT = REF(Total, 1);
RT.Name = "RT";
RT.SetAttrs("width2,ColorBlue");

    // Averages over 20 bars the range spanned by the current and previous bar, taken as the higher
    // of the two highs minus the lower of the two lows. Highs of 102 and 101 with lows of 98 and
    // 99 give that bar a range of 4.
    JalveVel.Edge.Scripting.FormulaData  AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
AVTR.Name = "AVTR";

    // Deviation over 20 bars of the same two-bar range. Multiples of it space the seven layers
    // apart.
    JalveVel.Edge.Scripting.FormulaData  SD = STD(HHV(H, 2) - LLV(L, 2), 20);
SD.Name = "SD";

    // Each bullish layer is the 20-bar highest value of the high, lowered by AVTR and shifted by a
    // multiple of SD from -3 to +3. With H 100, AVTR 4 and SD 1, a single bar gives 93 for BLV7,
    // 96 for BLV4 and 99 for BLV1. Since SD is not negative, BLV7 <= BLV6 <= ... <= BLV1 on every
    // bar.
    JalveVel.Edge.Scripting.FormulaData  BLV7 = HHV(H - AVTR - 3 * SD, 20);
BLV7.Name = "BLV7";

    // The bearish mirror is the 20-bar lowest value of the low, raised by the same offsets. BrV7
    // is therefore the highest bearish layer and BrV1 the lowest.
    JalveVel.Edge.Scripting.FormulaData  BrV7 = LLV(L + AVTR + 3 * SD, 20);
BrV7.Name = "BrV7";

    JalveVel.Edge.Scripting.FormulaData  BLV6 = HHV(H - AVTR - 2 * SD, 20);
BLV6.Name = "BLV6";

    JalveVel.Edge.Scripting.FormulaData  BrV6 = LLV(L + AVTR + 2 * SD, 20);
BrV6.Name = "BrV6";

    JalveVel.Edge.Scripting.FormulaData  BLV5 = HHV(H - AVTR - SD, 20);
BLV5.Name = "BLV5";

    JalveVel.Edge.Scripting.FormulaData  BrV5 = LLV(L + AVTR + SD, 20);
BrV5.Name = "BrV5";

    JalveVel.Edge.Scripting.FormulaData  BLV4 = HHV(H - AVTR, 20);
BLV4.Name = "BLV4";

    JalveVel.Edge.Scripting.FormulaData  BrV4 = LLV(L + AVTR, 20);
BrV4.Name = "BrV4";

    // From layer 3 on, the SD term changes sign. BLV3 to BLV1 move up toward the highs, and BrV3
    // to BrV1 move down toward the lows.
    JalveVel.Edge.Scripting.FormulaData  BLV3 = HHV(H - AVTR + SD, 20);
BLV3.Name = "BLV3";

    JalveVel.Edge.Scripting.FormulaData  BrV3 = LLV(L + AVTR - SD, 20);
BrV3.Name = "BrV3";

    JalveVel.Edge.Scripting.FormulaData  BLV2 = HHV(H - AVTR + 2 * SD, 20);
BLV2.Name = "BLV2";

    JalveVel.Edge.Scripting.FormulaData  BrV2 = LLV(L + AVTR - 2 * SD, 20);
BrV2.Name = "BrV2";

    JalveVel.Edge.Scripting.FormulaData  BLV1 = HHV(H - AVTR + 3 * SD, 20);
BLV1.Name = "BLV1";

    JalveVel.Edge.Scripting.FormulaData  BrV1 = LLV(L + AVTR - 3 * SD, 20);
BrV1.Name = "BrV1";

    // A score of 0 or above takes the bullish layer; this includes ties and orderings no test
    // lists. A negative score takes the bearish one. All seven Val series switch together on a
    // bar, so Val7 is the lowest layer on the bullish side and the highest on the bearish side.
    JalveVel.Edge.Scripting.FormulaData  Val7 = IF((Total >= 0), BLV7, BrV7);
Val7.Name = "Val7";
Val7.SetAttrs("ColorBlack");

    JalveVel.Edge.Scripting.FormulaData  Val6 = IF((Total >= 0), BLV6, BrV6);
Val6.Name = "Val6";
Val6.SetAttrs("ColorBlue");

    JalveVel.Edge.Scripting.FormulaData  Val5 = IF((Total >= 0), BLV5, BrV5);
Val5.Name = "Val5";
Val5.SetAttrs("ColorCyan");

    JalveVel.Edge.Scripting.FormulaData  Val4 = IF((Total >= 0), BLV4, BrV4);
Val4.Name = "Val4";
Val4.SetAttrs("ColorRed");

    JalveVel.Edge.Scripting.FormulaData  Val3 = IF((Total >= 0), BLV3, BrV3);
Val3.Name = "Val3";
Val3.SetAttrs("ColorGreen");

    JalveVel.Edge.Scripting.FormulaData  Val2 = IF((Total >= 0), BLV2, BrV2);
Val2.Name = "Val2";
Val2.SetAttrs("ColorLime");

    JalveVel.Edge.Scripting.FormulaData  Val1 = IF((Total >= 0), BLV1, BrV1);
Val1.Name = "Val1";
Val1.SetAttrs("ColorGold");

    // The constant 1 passed as FILLRGN's condition, where AF below passes DD>DD1, fills on every
    // bar. The six fills shade each gap between adjacent layers, from Val1/Val2 out to Val6/Val7.
    JalveVel.Edge.Scripting.FormulaData  FILL_1 = FILLRGN(1, Val1, Val2);
FILL_1.SetAttrs("Brush#45FFD700");

    JalveVel.Edge.Scripting.FormulaData  FILL_2 = FILLRGN(1, Val2, Val3);
FILL_2.SetAttrs("Brush#55ADFF2F");

    JalveVel.Edge.Scripting.FormulaData  FILL_3 = FILLRGN(1, Val3, Val4);
FILL_3.SetAttrs("Brush#35008000");

    JalveVel.Edge.Scripting.FormulaData  FILL_4 = FILLRGN(1, Val4, Val5);
FILL_4.SetAttrs("Brush#30FF0000");

    JalveVel.Edge.Scripting.FormulaData  FILL_5 = FILLRGN(1, Val5, Val6);
FILL_5.SetAttrs("Brush#2000FFFF");

    JalveVel.Edge.Scripting.FormulaData  FILL_6 = FILLRGN(1, Val6, Val7);
FILL_6.SetAttrs("Brush#30D3D3D3");

// Hides the value text of the seven layers, as was done for the bands.
SETTEXTVISIBLE(Val7, false);
SETTEXTVISIBLE(Val6, false);
SETTEXTVISIBLE(Val5, false);
SETTEXTVISIBLE(Val4, false);
SETTEXTVISIBLE(Val3, false);
SETTEXTVISIBLE(Val2, false);
SETTEXTVISIBLE(Val1, false);

    // Three-bar typical-price average shifted one bar, so DD on bar t covers bars t-3 to t-1.
    JalveVel.Edge.Scripting.FormulaData  DD = REF(MA(((H + L + C) / 3), 3), 1);
DD.Name = "DD";
DD.SetAttrs("Width2,ColorDarkGreen");

    // DD taken one more bar back. Comparing DD with DD1 shows whether the short average rose
    // between the two prior bars.
    JalveVel.Edge.Scripting.FormulaData  DD1 = REF(DD, 1);
DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");

    // A 15-bar typical-price average with the same one-bar delay. It is returned for drawing and
    // no condition below reads it.
    JalveVel.Edge.Scripting.FormulaData  WD = REF(MA(((H + L + C) / 3), 15), 1);
WD.Name = "WD";
WD.SetAttrs("Width3,ColorRed");

    // PLmx and PLmn are the upper and lower of DD and DD1 for mode 22. With DD at 101 and DD1 at
    // 99, a close of 100 falls in the gold zone, 101 is blue and 98.5 is red.
    JalveVel.Edge.Scripting.FormulaData  PLmx = MAX(DD,DD1);
PLmx.Name = "PLmx";

    JalveVel.Edge.Scripting.FormulaData  PLmn = MIN(DD,DD1);
PLmn.Name = "PLmn";

SETTEXTVISIBLE(DD, false);
SETTEXTVISIBLE(DD1, false);
SETTEXTVISIBLE(WD, false);

    // Shades between DD and DD1 only where DD is above. BF covers the opposite case, and bars
    // where the two are equal get neither fill.
    JalveVel.Edge.Scripting.FormulaData  AF = FILLRGN(DD>DD1, DD, DD1);
AF.SetAttrs("Brush#5000FF00");

    JalveVel.Edge.Scripting.FormulaData  BF = FILLRGN(DD<DD1, DD, DD1);
BF.SetAttrs("Brush#80008000");

    // Each D flag is true where LRC of close over n bars exceeds the n-bar average of close, and
    // each E flag where it is below. The lengths step by 3 from 3 to 60, and equal values leave
    // both flags false.
    JalveVel.Edge.Scripting.FormulaData  D1 = LRC(C, 3) > MA(C, 3);
D1.Name = "D1";

    JalveVel.Edge.Scripting.FormulaData  E1 = LRC(C, 3) < MA(C, 3);
E1.Name = "E1";

    JalveVel.Edge.Scripting.FormulaData  D2 = LRC(C, 6) > MA(C, 6);
D2.Name = "D2";

    JalveVel.Edge.Scripting.FormulaData  E2 = LRC(C, 6) < MA(C, 6);
E2.Name = "E2";

    JalveVel.Edge.Scripting.FormulaData  D3 = LRC(C, 9) > MA(C, 9);
D3.Name = "D3";

    JalveVel.Edge.Scripting.FormulaData  E3 = LRC(C, 9) < MA(C, 9);
E3.Name = "E3";

    JalveVel.Edge.Scripting.FormulaData  D4 = LRC(C, 12) > MA(C, 12);
D4.Name = "D4";

    JalveVel.Edge.Scripting.FormulaData  E4 = LRC(C, 12) < MA(C, 12);
E4.Name = "E4";

    JalveVel.Edge.Scripting.FormulaData  D5 = LRC(C, 15) > MA(C, 15);
D5.Name = "D5";

    JalveVel.Edge.Scripting.FormulaData  E5 = LRC(C, 15) < MA(C, 15);
E5.Name = "E5";

    JalveVel.Edge.Scripting.FormulaData  D6 = LRC(C, 18) > MA(C, 18);
D6.Name = "D6";

    JalveVel.Edge.Scripting.FormulaData  E6 = LRC(C, 18) < MA(C, 18);
E6.Name = "E6";

    JalveVel.Edge.Scripting.FormulaData  D7 = LRC(C, 21) > MA(C, 21);
D7.Name = "D7";

    JalveVel.Edge.Scripting.FormulaData  E7 = LRC(C, 21) < MA(C, 21);
E7.Name = "E7";

    JalveVel.Edge.Scripting.FormulaData  D8 = LRC(C, 24) > MA(C, 24);
D8.Name = "D8";

    JalveVel.Edge.Scripting.FormulaData  E8 = LRC(C, 24) < MA(C, 24);
E8.Name = "E8";

    JalveVel.Edge.Scripting.FormulaData  D9 = LRC(C, 27) > MA(C, 27);
D9.Name = "D9";

    JalveVel.Edge.Scripting.FormulaData  E9 = LRC(C, 27) < MA(C, 27);
E9.Name = "E9";

    JalveVel.Edge.Scripting.FormulaData  D10 = LRC(C, 30) > MA(C, 30);
D10.Name = "D10";

    JalveVel.Edge.Scripting.FormulaData  E10 = LRC(C, 30) < MA(C, 30);
E10.Name = "E10";

    JalveVel.Edge.Scripting.FormulaData  D11 = LRC(C, 33) > MA(C, 33);
D11.Name = "D11";

    JalveVel.Edge.Scripting.FormulaData  E11 = LRC(C, 33) < MA(C, 33);
E11.Name = "E11";

    JalveVel.Edge.Scripting.FormulaData  D12 = LRC(C, 36) > MA(C, 36);
D12.Name = "D12";

    JalveVel.Edge.Scripting.FormulaData  E12 = LRC(C, 36) < MA(C, 36);
E12.Name = "E12";

    JalveVel.Edge.Scripting.FormulaData  D13 = LRC(C, 39) > MA(C, 39);
D13.Name = "D13";

    JalveVel.Edge.Scripting.FormulaData  E13 = LRC(C, 39) < MA(C, 39);
E13.Name = "E13";

    JalveVel.Edge.Scripting.FormulaData  D14 = LRC(C, 42) > MA(C, 42);
D14.Name = "D14";

    JalveVel.Edge.Scripting.FormulaData  E14 = LRC(C, 42) < MA(C, 42);
E14.Name = "E14";

    JalveVel.Edge.Scripting.FormulaData  D15 = LRC(C, 45) > MA(C, 45);
D15.Name = "D15";

    JalveVel.Edge.Scripting.FormulaData  E15 = LRC(C, 45) < MA(C, 45);
E15.Name = "E15";

    JalveVel.Edge.Scripting.FormulaData  D16 = LRC(C, 48) > MA(C, 48);
D16.Name = "D16";

    JalveVel.Edge.Scripting.FormulaData  E16 = LRC(C, 48) < MA(C, 48);
E16.Name = "E16";

    JalveVel.Edge.Scripting.FormulaData  D17 = LRC(C, 51) > MA(C, 51);
D17.Name = "D17";

    JalveVel.Edge.Scripting.FormulaData  E17 = LRC(C, 51) < MA(C, 51);
E17.Name = "E17";

    JalveVel.Edge.Scripting.FormulaData  D18 = LRC(C, 54) > MA(C, 54);
D18.Name = "D18";

    JalveVel.Edge.Scripting.FormulaData  E18 = LRC(C, 54) < MA(C, 54);
E18.Name = "E18";

    JalveVel.Edge.Scripting.FormulaData  D19 = LRC(C, 57) > MA(C, 57);
D19.Name = "D19";

    JalveVel.Edge.Scripting.FormulaData  E19 = LRC(C, 57) < MA(C, 57);
E19.Name = "E19";

    JalveVel.Edge.Scripting.FormulaData  D20 = LRC(C, 60) > MA(C, 60);
D20.Name = "D20";

    JalveVel.Edge.Scripting.FormulaData  E20 = LRC(C, 60) < MA(C, 60);
E20.Name = "E20";

    // An A flag is 1 when D held more recently than E, so it keeps the last direction until the
    // other flag fires. If D was true 2 bars ago and E 5 bars ago, 2 < 5 gives 1. D and E cannot
    // both hold on one bar, so once both have fired their counts never tie.
    JalveVel.Edge.Scripting.FormulaData  A1 = IF((BARSSINCE(D1) < BARSSINCE(E1)), 1, 0);
A1.Name = "A1";

    JalveVel.Edge.Scripting.FormulaData  A2 = IF((BARSSINCE(D2) < BARSSINCE(E2)), 1, 0);
A2.Name = "A2";

    JalveVel.Edge.Scripting.FormulaData  A3 = IF((BARSSINCE(D3) < BARSSINCE(E3)), 1, 0);
A3.Name = "A3";

    JalveVel.Edge.Scripting.FormulaData  A4 = IF((BARSSINCE(D4) < BARSSINCE(E4)), 1, 0);
A4.Name = "A4";

    JalveVel.Edge.Scripting.FormulaData  A5 = IF((BARSSINCE(D5) < BARSSINCE(E5)), 1, 0);
A5.Name = "A5";

    JalveVel.Edge.Scripting.FormulaData  A6 = IF((BARSSINCE(D6) < BARSSINCE(E6)), 1, 0);
A6.Name = "A6";

    JalveVel.Edge.Scripting.FormulaData  A7 = IF((BARSSINCE(D7) < BARSSINCE(E7)), 1, 0);
A7.Name = "A7";

    JalveVel.Edge.Scripting.FormulaData  A8 = IF((BARSSINCE(D8) < BARSSINCE(E8)), 1, 0);
A8.Name = "A8";

    JalveVel.Edge.Scripting.FormulaData  A9 = IF((BARSSINCE(D9) < BARSSINCE(E9)), 1, 0);
A9.Name = "A9";

    JalveVel.Edge.Scripting.FormulaData  A10 = IF((BARSSINCE(D10) < BARSSINCE(E10)), 1, 0);
A10.Name = "A10";

    JalveVel.Edge.Scripting.FormulaData  A11 = IF((BARSSINCE(D11) < BARSSINCE(E11)), 1, 0);
A11.Name = "A11";

    JalveVel.Edge.Scripting.FormulaData  A12 = IF((BARSSINCE(D12) < BARSSINCE(E12)), 1, 0);
A12.Name = "A12";

    JalveVel.Edge.Scripting.FormulaData  A13 = IF((BARSSINCE(D13) < BARSSINCE(E13)), 1, 0);
A13.Name = "A13";

    JalveVel.Edge.Scripting.FormulaData  A14 = IF((BARSSINCE(D14) < BARSSINCE(E14)), 1, 0);
A14.Name = "A14";

    JalveVel.Edge.Scripting.FormulaData  A15 = IF((BARSSINCE(D15) < BARSSINCE(E15)), 1, 0);
A15.Name = "A15";

    JalveVel.Edge.Scripting.FormulaData  A16 = IF((BARSSINCE(D16) < BARSSINCE(E16)), 1, 0);
A16.Name = "A16";

    JalveVel.Edge.Scripting.FormulaData  A17 = IF((BARSSINCE(D17) < BARSSINCE(E17)), 1, 0);
A17.Name = "A17";

    JalveVel.Edge.Scripting.FormulaData  A18 = IF((BARSSINCE(D18) < BARSSINCE(E18)), 1, 0);
A18.Name = "A18";

    JalveVel.Edge.Scripting.FormulaData  A19 = IF((BARSSINCE(D19) < BARSSINCE(E19)), 1, 0);
A19.Name = "A19";

    JalveVel.Edge.Scripting.FormulaData  A20 = IF((BARSSINCE(D20) < BARSSINCE(E20)), 1, 0);
A20.Name = "A20";

// Total now holds the count of An flags set, 0 to 20. Only DALDARA mode 1 reads this value. The
// ordering score built above stays in the Val series through the earlier objects.
Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");

    JalveVel.Edge.Scripting.FormulaData  TotalA = MA(Total, 5);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");

    // An unchanged close counts as up. Closeup and CloseDn therefore split every bar that has a
    // prior close, with exactly one of them true.
    JalveVel.Edge.Scripting.FormulaData  Closeup = CLOSE >= REF(CLOSE, 1);
Closeup.Name = "Closeup";

    JalveVel.Edge.Scripting.FormulaData  CloseDn = CLOSE < REF(CLOSE, 1);
CloseDn.Name = "CloseDn";

    // Each AA series returns STOCK, the bar itself, where its branch matches, and NaN elsewhere,
    // so only matching bars are redrawn. Mode 1 compares the flag count with the prior bar. Modes
    // 2 to 21 test flag A(DALDARA-1), so DALDARA = 5 reads A4, the 12-bar flag. AA1 and AA2 take the
    // bearish case, AA3 and AA4 the bullish one. The up or down close picks the hollow or filled
    // brush.
    JalveVel.Edge.Scripting.FormulaData  AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
// In mode 1, suppose 12 of the 20 flags were set on the prior bar and 11 are set now, with the
// close at or above the prior close. AA1 then shows the bar.
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

    // Mode 1's < and >= tests and modes 2 to 21's A == 0 and A == 1 tests are complementary, and
    // the close tests split the bars. So in each of these modes exactly one of AA1 to AA4 shows a
    // bar that has prior values.
    JalveVel.Edge.Scripting.FormulaData  AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

    JalveVel.Edge.Scripting.FormulaData  AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

    // In mode 5, a bar whose 12-bar flag A4 is 1 and whose close is below the prior close lands
    // here, not in AA3.
    JalveVel.Edge.Scripting.FormulaData  AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

    // Mode 22 places close relative to the last two DD values. A close below both is red, a close
    // at or above both is blue, and a close between them (or on PLmn) is gold.
    JalveVel.Edge.Scripting.FormulaData  AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

    JalveVel.Edge.Scripting.FormulaData  AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

    JalveVel.Edge.Scripting.FormulaData  AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

    JalveVel.Edge.Scripting.FormulaData  AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

    // PLmn is never above PLmx, so the three zones (below PLmn, at or above PLmx, and from PLmn up
    // to PLmx) cover every close. When DD equals DD1 the gold zone is empty and a close is either
    // red or blue.
    JalveVel.Edge.Scripting.FormulaData  AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

    JalveVel.Edge.Scripting.FormulaData  AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

    // Mode 23 repeats mode 22's three zones with MnTK and MxTK in place of PLmn and PLmx. Tenkan
    // and Kijun bound the gold zone, which vanishes when they are equal.
    JalveVel.Edge.Scripting.FormulaData  AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

    JalveVel.Edge.Scripting.FormulaData  AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

    JalveVel.Edge.Scripting.FormulaData  AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

    JalveVel.Edge.Scripting.FormulaData  AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

    JalveVel.Edge.Scripting.FormulaData  AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

    JalveVel.Edge.Scripting.FormulaData  AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Hides the value text of all 16 recolour series, as was done for the bands and layers.
SETTEXTVISIBLE(AA1, false);
SETTEXTVISIBLE(AA2, false);
SETTEXTVISIBLE(AA3, false);
SETTEXTVISIBLE(AA4, false);
SETTEXTVISIBLE(AA5, false);
SETTEXTVISIBLE(AA6, false);
SETTEXTVISIBLE(AA7, false);
SETTEXTVISIBLE(AA8, false);
SETTEXTVISIBLE(AA9, false);
SETTEXTVISIBLE(AA10, false);
SETTEXTVISIBLE(AA11, false);
SETTEXTVISIBLE(AA12, false);
SETTEXTVISIBLE(AA13, false);
SETTEXTVISIBLE(AA14, false);
SETTEXTVISIBLE(AA15, false);
SETTEXTVISIBLE(AA16, false);
        // Only the listed series are returned, in this order: the bands, the seven layers and
        // their fills, the DD and WD lines with their fills, then the 16 recolour series. The
        // ordering tests, the D/E flags and the A flags are not in the package.
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, FILL_1, FILL_2, FILL_3, FILL_4, FILL_5, FILL_6, DD, DD1, WD, AF, BF, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
      }

      /// <summary>
      /// Display name the platform reads for this formula.
      /// </summary>
      public override string LongName
      {
        get { return "Clouds"; }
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
