/*
 * Builds a chart overlay from each price bar's high, low, close and OHLC series in one Run pass,
 * after the constructor has registered the seven tunable parameters. It draws a one-bar-lagged
 * typical-price average with two pairs of bands sized by the close's population deviation. It also
 * ranks close, Tenkan, Kijun and the two lagged Senkou lines by their strict order into a score
 * from -10 to 10, whose sign picks between rising-bar and falling-bar families of seven
 * range-based levels that are filled as zones. Twenty close-change ratios over 3 to 60 bars are
 * reduced to a count of non-negative ones. The DALDARA parameter then picks which flag, count
 * change, lagged channel or Tenkan/Kijun pair decides the colour of each OHLC bar drawn.
 */
namespace VALLATRO.HK
{
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

/// <summary>
/// Indicator that draws bands around a one-bar-lagged typical-price average, the five
/// Ichimoku-style lines, volatility zones, and bar colours chosen by the DALDARA rule.
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_OB20_CMO_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
{
  /// <summary>
  /// Lookback in bars for the typical-price average and for the close deviation that sizes both
  /// band pairs; default 60.
  /// </summary>
  public double BBN;
  /// <summary>
  /// Multiplier of the close deviation for the inner pair HL/LL, so with MID 100, deviation 2 and
  /// PZ1 of 1 the inner band runs from 98 to 102.
  /// </summary>
  public double PZ1;
  /// <summary>
  /// Multiplier for the outer pair HL2/LL2; with the same MID 100 and deviation 2, the default of 2
  /// gives 96 to 104.
  /// </summary>
  public double PZ2;
  /// <summary>
  /// Bars over which Tenkan takes the midpoint of the highest high and lowest low.
  /// </summary>
  public double TENKANPERIOD;
  /// <summary>
  /// Bars for the Kijun midpoint; it also sets how far both Senkou lines are lagged, and twice this
  /// value is the Senkou B window.
  /// </summary>
  public double KIJUNPERIOD;
  public double CHIKOU_PLT;
  /// <summary>
  /// Rule selector read by the bar-colour series: 1 to 21 feed AA1 to AA4, 22 feeds AA5 to AA10 and
  /// 23 feeds AA11 to AA16. It is tested with ==, so a fractional value such as 2.5 matches no
  /// rule.
  /// </summary>
  public double DALDARA;

  /// <summary>
  /// Each parameter is registered with a default followed by a low and a high bound. The DALDARA
  /// default of 2 selects the colour rule driven by the 3-bar momentum flag A1.
  /// </summary>
  public DALDARA_HK_OB20_CMO_3_Thru_60_ICDevStop_BB60_PL_Dots()
    : base()
  {
    this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
    // With the defaults the outer band sits twice as far from MID as the inner one, but the ranges
    // overlap between 1.8 and 3, so the two pairs can coincide or swap places.
    this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
    this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
    // Both periods may go up to 100, which puts SenkouB's window, twice the Kijun period, at up to
    // 200 bars.
    this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
    this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
    this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
    // The range 0 to 23 matches the 23 rules coded in Run; 0 satisfies none of the equality tests,
    // so every bar series stays NaN.
    this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
  }



  /// <summary>
  /// Order matters in this method. Total is first the line-ordering score, which the volatility
  /// zones read, and is then reassigned to the momentum count, which the DALDARA rules read.
  /// </summary>
  public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
  {
    // Assigned before any price series such as H, L, C, CLOSE or STOCK is read below.
    base.DataProvider = DP;

    // Typical price (H+L+C)/3 averaged over BBN bars, then REF(...,1) shifts it so each bar shows
    // the average that ended on the previous bar; the current bar's prices never move MID. Example
    // with BBN 3 and typical prices 10, 11, 12, 13: MID on the 13 bar is (10+11+12)/3 = 11.
    FormulaData MID = REF((MA(((this.H + this.L) + this.C) / 3, this.BBN)), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
    // The width uses STDP of the close over BBN bars ending on the current bar, while MID is one
    // bar old; HL and LL stay symmetric about MID at PZ1 times that deviation. The cast turns the
    // scalar into a series so it can multiply one.
    FormulaData HL = MID + (FormulaData)PZ1 * (STDP(this.CLOSE, this.BBN)); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
    FormulaData LL = MID - (FormulaData)PZ1 * (STDP(this.CLOSE, this.BBN)); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");

    FormulaData HL2 = MID + (FormulaData)PZ2 * (STDP(this.CLOSE, this.BBN)); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
    FormulaData LL2 = MID - (FormulaData)PZ2 * (STDP(this.CLOSE, this.BBN)); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
    SETTEXTVISIBLE(MID, false);
    SETTEXTVISIBLE(HL, false);
    SETTEXTVISIBLE(LL, false);
    SETTEXTVISIBLE(HL2, false);
    SETTEXTVISIBLE(LL2, false);

    // Midpoint of the highest high and lowest low over TENKANPERIOD bars, current bar included.
    // Example: highs topping at 120 and lows bottoming at 100 give 110.
    FormulaData Tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
    // Same midpoint over KIJUNPERIOD bars; with the defaults of 9 and 26 it reacts more slowly
    // than Tenkan.
    FormulaData Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");


    FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(this.C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");


    // Average of Tenkan and Kijun as they stood KIJUNPERIOD bars earlier; a positive REF reads the
    // past, so with the default 26 each bar shows the value computed 26 bars before it.
    FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
    // Midpoint of high and low over 2*KIJUNPERIOD bars, 52 by default, lagged by KIJUNPERIOD bars
    // like SenkouA.
    FormulaData SenkouB = REF((HHV(this.H, 2 * KIJUNPERIOD) + LLV(this.L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
    // Lower and upper of Tenkan and Kijun per bar, used by rule 23; when the two are equal MnTK
    // equals MxTK and that rule's middle band is empty.
    FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
    FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
    FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
    FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";

    // SMA1 to SMA5 are the five lines ranked below: close, Tenkan, Kijun, SenkouA, SenkouB.
    // Despite the names none is a simple moving average, and SMA1 is the close itself.
    FormulaData SMA1 = this.CLOSE; SMA1.Name = "SMA1";
    FormulaData SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
    FormulaData SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
    FormulaData SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
    FormulaData SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";
    // Each score term is a strict chain through all five lines, so only terms listing the bar's
    // exact order can be true, and a tie between any two lines makes every term 0. P10 is the
    // fully descending order, e.g. close 105, Tenkan 104, Kijun 103, SenkouA 102, SenkouB 101.
    FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0); P10.Name = "P10";

    // The four 9-point orders are exactly the four single swaps of neighbours in P10's order:
    // Con9A swaps the Senkou lines, so 105, 104, 103, 101, 102 scores 9.
    FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); Con9A.Name = "Con9A";
    FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0); Con9B.Name = "Con9B";
    FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0); Con9C.Name = "Con9C";
    FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0); Con9D.Name = "Con9D";
    // Each group sum adds the terms that share one score level; Total later adds all twenty
    // groups.
    FormulaData P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";
    FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); Con8A.Name = "Con8A";
    FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); Con8B.Name = "Con8B";
    FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); Con8C.Name = "Con8C";
    FormulaData P8 = Con8A + Con8B + Con8C; P8.Name = "P8";
    FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); Con7A.Name = "Con7A";
    FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); Con7B.Name = "Con7B";
    FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); Con7C.Name = "Con7C";
    FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); Con7D.Name = "Con7D";
    FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0); Con7E.Name = "Con7E";
    FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0); Con7F.Name = "Con7F";
    FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";

    FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); Con6A.Name = "Con6A";
    FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0); Con6B.Name = "Con6B";
    FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0); Con6C.Name = "Con6C";
    FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0); Con6D.Name = "Con6D";
    FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0); Con6E.Name = "Con6E";
    FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0); Con6F.Name = "Con6F";
    FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0); Con6G.Name = "Con6G";
    FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";
    FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); Con5A.Name = "Con5A";
    FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0); Con5B.Name = "Con5B";
    FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0); Con5C.Name = "Con5C";
    FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0); Con5D.Name = "Con5D";
    FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0); Con5E.Name = "Con5E";
    FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0); Con5F.Name = "Con5F";
    FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";
    FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); Con4A.Name = "Con4A";
    FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0); Con4B.Name = "Con4B";
    FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); Con4C.Name = "Con4C";
    FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0); Con4D.Name = "Con4D";
    FormulaData P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";
    FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0); Con3A.Name = "Con3A";
    FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0); Con3B.Name = "Con3B";
    FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0); Con3C.Name = "Con3C";
    FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0); Con3D.Name = "Con3D";
    FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0); Con3E.Name = "Con3E";
    FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0); Con3F.Name = "Con3F";
    FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0); Con3G.Name = "Con3G";
    FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0); Con3H.Name = "Con3H";
    FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0); Con3I.Name = "Con3I";
    FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0); Con3J.Name = "Con3J";
    FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";
    FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); Con2A.Name = "Con2A";
    FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0); Con2B.Name = "Con2B";
    FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0); Con2C.Name = "Con2C";
    FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0); Con2D.Name = "Con2D";
    FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); Con2E.Name = "Con2E";
    FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); Con2F.Name = "Con2F";
    FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";
    FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0); Con1A.Name = "Con1A";
    FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0); Con1B.Name = "Con1B";
    FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0); Con1C.Name = "Con1C";
    FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0); Con1D.Name = "Con1D";
    FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0); Con1E.Name = "Con1E";
    FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0); Con1F.Name = "Con1F";
    FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0); Con1G.Name = "Con1G";
    FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0); Con1H.Name = "Con1H";
    FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0); Con1I.Name = "Con1I";
    FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0); Con1J.Name = "Con1J";
    FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";
    // Negative groups run from -1 to -10; lines in each term still read from the highest value to
    // the lowest.
    FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0); ConM1A.Name = "ConM1A";
    FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0); ConM1B.Name = "ConM1B";
    FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0); ConM1C.Name = "ConM1C";
    FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0); ConM1D.Name = "ConM1D";
    FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0); ConM1E.Name = "ConM1E";
    FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0); ConM1F.Name = "ConM1F";
    FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0); ConM1G.Name = "ConM1G";
    FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0); ConM1H.Name = "ConM1H";
    FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0); ConM1I.Name = "ConM1I";
    FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0); ConM1J.Name = "ConM1J";
    FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";
    FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0); ConM2A.Name = "ConM2A";
    FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0); ConM2B.Name = "ConM2B";
    FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0); ConM2C.Name = "ConM2C";
    FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
    FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0); ConM2E.Name = "ConM2E";
    FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0); ConM2F.Name = "ConM2F";
    FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";
    FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0); ConM3A.Name = "ConM3A";
    FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0); ConM3B.Name = "ConM3B";
    FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0); ConM3C.Name = "ConM3C";
    FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0); ConM3D.Name = "ConM3D";
    FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0); ConM3E.Name = "ConM3E";
    FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0); ConM3F.Name = "ConM3F";
    FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0); ConM3G.Name = "ConM3G";
    FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0); ConM3H.Name = "ConM3H";
    FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0); ConM3I.Name = "ConM3I";
    FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0); ConM3J.Name = "ConM3J";
    FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";
    FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0); ConM4A.Name = "ConM4A";
    FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0); ConM4B.Name = "ConM4B";
    FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0); ConM4C.Name = "ConM4C";
    FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0); ConM4D.Name = "ConM4D";
    FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";
    FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); ConM5A.Name = "ConM5A";
    FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0); ConM5B.Name = "ConM5B";
    FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0); ConM5C.Name = "ConM5C";
    FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0); ConM5D.Name = "ConM5D";
    FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0); ConM5E.Name = "ConM5E";
    FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0); ConM5F.Name = "ConM5F";
    FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";
    FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); ConM6A.Name = "ConM6A";
    FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0); ConM6B.Name = "ConM6B";
    FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0); ConM6C.Name = "ConM6C";
    FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0); ConM6D.Name = "ConM6D";
    FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0); ConM6E.Name = "ConM6E";
    FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0); ConM6F.Name = "ConM6F";
    FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0); ConM6G.Name = "ConM6G";
    FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";
    FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0); ConM7A.Name = "ConM7A";
    FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0); ConM7B.Name = "ConM7B";
    FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0); ConM7C.Name = "ConM7C";
    FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0); ConM7D.Name = "ConM7D";
    FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0); ConM7E.Name = "ConM7E";
    FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0); ConM7F.Name = "ConM7F";
    FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";
    FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0); ConM8A.Name = "ConM8A";
    FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0); ConM8B.Name = "ConM8B";
    FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0); ConM8C.Name = "ConM8C";
    FormulaData M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";
    // M9's four orders are the reverses of P9's four; ConM9D, for instance, reverses Con9A.
    FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); ConM9A.Name = "ConM9A";
    FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); ConM9B.Name = "ConM9B";
    FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0); ConM9C.Name = "ConM9C";
    FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0); ConM9D.Name = "ConM9D";
    FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";
    // Mirror of P10: SenkouB > SenkouA > Kijun > Tenkan > close scores -10.
    FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0); M10.Name = "M10";


    // A bar with no matching term, including any tie, scores 0, and the Val choice below treats 0
    // as a rising-bar score.
    FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M1 + M2 + M3 + M4 + M5 + M6 + M7 + M8 + M9 + M10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");


    FormulaData RT = REF(Total, 1); RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");

    // Average over 20 bars of the two-bar range, the highest high minus the lowest low of this bar
    // and the previous one. Example: highs 12 and 11 with lows 9 and 10 give a range of 3 for that
    // bar.
    FormulaData AVTR = MA((HHV(this.H, 2) - LLV(this.L, 2)), 20); AVTR.Name = "AVTR";
    // Deviation of the same two-bar range over 20 bars; one SD is the step between neighbouring
    // levels.
    FormulaData SD = STD((HHV(this.H, 2) - LLV(this.L, 2)), 20); SD.Name = "SD";



    // Rising-bar levels take the highest value, over 20 bars, of the high minus AVTR minus a
    // multiple of SD; BLV7 has the largest offset below the high and BLV1 the smallest, which can
    // sit above it.
    FormulaData BLV7 = HHV(this.H - AVTR - 3 * SD, 20); BLV7.Name = "BLV7";
    // Falling-bar levels mirror this with the lowest value, over 20 bars, of the low plus AVTR
    // plus a multiple of SD, so BrV7 has the largest offset above the low.
    FormulaData BrV7 = LLV(this.L + AVTR + 3 * SD, 20); BrV7.Name = "BrV7";

    FormulaData BLV6 = HHV(this.H - AVTR - 2 * SD, 20); BLV6.Name = "BLV6";
    FormulaData BrV6 = LLV(this.L + AVTR + 2 * SD, 20); BrV6.Name = "BrV6";

    FormulaData BLV5 = HHV(this.H - AVTR - 1 * SD, 20); BLV5.Name = "BLV5";
    FormulaData BrV5 = LLV(this.L + AVTR + 1 * SD, 20); BrV5.Name = "BrV5";

    // Level 4 has no SD term and sits in the middle of the seven.
    FormulaData BLV4 = HHV(this.H - AVTR, 20); BLV4.Name = "BLV4";
    FormulaData BrV4 = LLV(this.L + AVTR, 20); BrV4.Name = "BrV4";

    FormulaData BLV3 = HHV(this.H - AVTR + 1 * SD, 20); BLV3.Name = "BLV3";
    FormulaData BrV3 = LLV(this.L + AVTR - 1 * SD, 20); BrV3.Name = "BrV3";

    FormulaData BLV2 = HHV(this.H - AVTR + 2 * SD, 20); BLV2.Name = "BLV2";
    FormulaData BrV2 = LLV(this.L + AVTR - 2 * SD, 20); BrV2.Name = "BrV2";

    // Example for one bar with H 110, AVTR 4 and SD 1: the terms for BLV7, BLV4 and BLV1 are 103,
    // 106 and 109, each then raised to its 20-bar maximum.
    FormulaData BLV1 = HHV(this.H - AVTR + 3 * SD, 20); BLV1.Name = "BLV1";
    FormulaData BrV1 = LLV(this.L + AVTR - 3 * SD, 20); BrV1.Name = "BrV1";



    // Total here is still the line-order score, so each Val line jumps between the two families on
    // bars where that score crosses from 0 or above to below 0, or back.
    FormulaData Val7 = IF(Total >= 0, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
    FormulaData Val6 = IF(Total >= 0, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
    FormulaData Val5 = IF(Total >= 0, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
    FormulaData Val4 = IF(Total >= 0, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
    FormulaData Val3 = IF(Total >= 0, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
    FormulaData Val2 = IF(Total >= 0, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
    FormulaData Val1 = IF(Total >= 0, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
    // Condition 1 holds on every bar, so each neighbouring pair of Val lines is filled on every
    // bar, giving six stacked zones; Val1 is the top on rising-bar bars and the bottom on
    // falling-bar bars.
    FormulaData Fill1 = FILLRGN(1, Val1, Val2); Fill1.SetAttrs("Brush#45FFD700");
    FormulaData Fill2 = FILLRGN(1, Val2, Val3); Fill2.SetAttrs("Brush#55ADFF2F");
    FormulaData Fill3 = FILLRGN(1, Val3, Val4); Fill3.SetAttrs("Brush#35008000");
    FormulaData Fill4 = FILLRGN(1, Val4, Val5); Fill4.SetAttrs("Brush#30FF0000");
    FormulaData Fill5 = FILLRGN(1, Val5, Val6); Fill5.SetAttrs("Brush#2000FFFF");
    FormulaData Fill6 = FILLRGN(1, Val6, Val7); Fill6.SetAttrs("Brush#30D3D3D3");

    SETTEXTVISIBLE(Val7, false);
    SETTEXTVISIBLE(Val6, false);
    SETTEXTVISIBLE(Val5, false);
    SETTEXTVISIBLE(Val4, false);
    SETTEXTVISIBLE(Val3, false);
    SETTEXTVISIBLE(Val2, false);
    SETTEXTVISIBLE(Val1, false);



    // Three-bar typical-price average lagged one bar like MID, so the bar at t shows the mean of
    // bars t-3 to t-1.
    FormulaData DD = REF((MA((this.H + this.L + this.C) / 3, 3)), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
    // DD shifted one more bar back; DD and DD1 form the narrow channel that rule 22 and the two
    // fills use.
    FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
    // Fifteen-bar version of the same lagged average, drawn as a wider red line.
    FormulaData WD = REF((MA((this.H + this.L + this.C) / 3, 15)), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

    // PLmx and PLmn put DD and DD1 in order per bar, so rule 22's channel test works whichever of
    // them is on top.
    FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
    FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
    SETTEXTVISIBLE(DD, false);
    SETTEXTVISIBLE(DD1, false);
    SETTEXTVISIBLE(WD, false);


    // Fill7 colours the channel where DD is above DD1 and Fill8 where it is below; equal values
    // match neither condition, so that bar gets no fill.
    FormulaData Fill7 = FILLRGN(DD > DD1, DD, DD1); Fill7.SetAttrs("Brush#5000FF00");
    FormulaData Fill8 = FILLRGN(DD < DD1, DD, DD1); Fill8.SetAttrs("Brush#80008000");





    // inc keeps only rises of the close and dec only falls, each as a non-negative amount; a flat
    // close gives 0 to both.
    FormulaData inc = IF((this.C - REF((this.C), 1)) > 0, (this.C - REF((this.C), 1)), 0); inc.Name = "inc";
    FormulaData dec = IF(REF((this.C), 1) - (this.C) > 0, REF((this.C), 1) - (this.C), 0); dec.Name = "dec";
    FormulaData sumInc1 = SUM(inc, 3); sumInc1.Name = "sumInc1";
    FormulaData sumDec1 = SUM(dec, 3); sumDec1.Name = "sumDec1";
    // Ratio of net to total close movement over 3 bars, scaled to -100..100; a window with no
    // change at all yields 0 instead of dividing by zero. Example: changes of +2, -1, +3 give
    // (5-1)/(5+1)*100 = 66.7.
    FormulaData B1 = IF((sumInc1 + sumDec1) == 0, 0, (((sumInc1 - sumDec1) / (sumInc1 + sumDec1)) * 100)); B1.Name = "B1";

    FormulaData sumInc2 = SUM(inc, 6); sumInc2.Name = "sumInc2";
    FormulaData sumDec2 = SUM(dec, 6); sumDec2.Name = "sumDec2";
    // B2 to B20 repeat the formula over windows that grow by 3 bars, from 6 up to 60.
    FormulaData B2 = IF((sumInc2 + sumDec2) == 0, 0, (((sumInc2 - sumDec2) / (sumInc2 + sumDec2)) * 100)); B2.Name = "B2";

    FormulaData sumInc3 = SUM(inc, 9); sumInc3.Name = "sumInc3";
    FormulaData sumDec3 = SUM(dec, 9); sumDec3.Name = "sumDec3";
    FormulaData B3 = IF((sumInc3 + sumDec3) == 0, 0, (((sumInc3 - sumDec3) / (sumInc3 + sumDec3)) * 100)); B3.Name = "B3";

    FormulaData sumInc4 = SUM(inc, 12); sumInc4.Name = "sumInc4";
    FormulaData sumDec4 = SUM(dec, 12); sumDec4.Name = "sumDec4";
    FormulaData B4 = IF((sumInc4 + sumDec4) == 0, 0, (((sumInc4 - sumDec4) / (sumInc4 + sumDec4)) * 100)); B4.Name = "B4";

    FormulaData sumInc5 = SUM(inc, 15); sumInc5.Name = "sumInc5";
    FormulaData sumDec5 = SUM(dec, 15); sumDec5.Name = "sumDec5";
    FormulaData B5 = IF((sumInc5 + sumDec5) == 0, 0, (((sumInc5 - sumDec5) / (sumInc5 + sumDec5)) * 100)); B5.Name = "B5";

    FormulaData sumInc6 = SUM(inc, 18); sumInc6.Name = "sumInc6";
    FormulaData sumDec6 = SUM(dec, 18); sumDec6.Name = "sumDec6";
    FormulaData B6 = IF((sumInc6 + sumDec6) == 0, 0, (((sumInc6 - sumDec6) / (sumInc6 + sumDec6)) * 100)); B6.Name = "B6";

    FormulaData sumInc7 = SUM(inc, 21); sumInc7.Name = "sumInc7";
    FormulaData sumDec7 = SUM(dec, 21); sumDec7.Name = "sumDec7";
    FormulaData B7 = IF((sumInc7 + sumDec7) == 0, 0, (((sumInc7 - sumDec7) / (sumInc7 + sumDec7)) * 100)); B7.Name = "B7";

    FormulaData sumInc8 = SUM(inc, 24); sumInc8.Name = "sumInc8";
    FormulaData sumDec8 = SUM(dec, 24); sumDec8.Name = "sumDec8";
    FormulaData B8 = IF((sumInc8 + sumDec8) == 0, 0, (((sumInc8 - sumDec8) / (sumInc8 + sumDec8)) * 100)); B8.Name = "B8";

    FormulaData sumInc9 = SUM(inc, 27); sumInc9.Name = "sumInc9";
    FormulaData sumDec9 = SUM(dec, 27); sumDec9.Name = "sumDec9";
    FormulaData B9 = IF((sumInc9 + sumDec9) == 0, 0, (((sumInc9 - sumDec9) / (sumInc9 + sumDec9)) * 100)); B9.Name = "B9";


    FormulaData sumInc10 = SUM(inc, 30); sumInc10.Name = "sumInc10";
    FormulaData sumDec10 = SUM(dec, 30); sumDec10.Name = "sumDec10";
    FormulaData B10 = IF((sumInc10 + sumDec10) == 0, 0, (((sumInc10 - sumDec10) / (sumInc10 + sumDec10)) * 100)); B10.Name = "B10";

    FormulaData sumInc11 = SUM(inc, 33); sumInc11.Name = "sumInc11";
    FormulaData sumDec11 = SUM(dec, 33); sumDec11.Name = "sumDec11";
    FormulaData B11 = IF((sumInc11 + sumDec11) == 0, 0, (((sumInc11 - sumDec11) / (sumInc11 + sumDec11)) * 100)); B11.Name = "B11";

    FormulaData sumInc12 = SUM(inc, 36); sumInc12.Name = "sumInc12";
    FormulaData sumDec12 = SUM(dec, 36); sumDec12.Name = "sumDec12";
    FormulaData B12 = IF((sumInc12 + sumDec12) == 0, 0, (((sumInc12 - sumDec12) / (sumInc12 + sumDec12)) * 100)); B12.Name = "B12";

    FormulaData sumInc13 = SUM(inc, 39); sumInc13.Name = "sumInc13";
    FormulaData sumDec13 = SUM(dec, 39); sumDec13.Name = "sumDec13";
    FormulaData B13 = IF((sumInc13 + sumDec13) == 0, 0, (((sumInc13 - sumDec13) / (sumInc13 + sumDec13)) * 100)); B13.Name = "B13";

    FormulaData sumInc14 = SUM(inc, 42); sumInc14.Name = "sumInc14";
    FormulaData sumDec14 = SUM(dec, 42); sumDec14.Name = "sumDec14";
    FormulaData B14 = IF((sumInc14 + sumDec14) == 0, 0, (((sumInc14 - sumDec14) / (sumInc14 + sumDec14)) * 100)); B14.Name = "B14";

    FormulaData sumInc15 = SUM(inc, 45); sumInc15.Name = "sumInc15";
    FormulaData sumDec15 = SUM(dec, 45); sumDec15.Name = "sumDec15";
    FormulaData B15 = IF((sumInc15 + sumDec15) == 0, 0, (((sumInc15 - sumDec15) / (sumInc15 + sumDec15)) * 100)); B15.Name = "B15";

    FormulaData sumInc16 = SUM(inc, 48); sumInc16.Name = "sumInc16";
    FormulaData sumDec16 = SUM(dec, 48); sumDec16.Name = "sumDec16";
    FormulaData B16 = IF((sumInc16 + sumDec16) == 0, 0, (((sumInc16 - sumDec16) / (sumInc16 + sumDec16)) * 100)); B16.Name = "B16";

    FormulaData sumInc17 = SUM(inc, 51); sumInc17.Name = "sumInc17";
    FormulaData sumDec17 = SUM(dec, 51); sumDec17.Name = "sumDec17";
    FormulaData B17 = IF((sumInc17 + sumDec17) == 0, 0, (((sumInc17 - sumDec17) / (sumInc17 + sumDec17)) * 100)); B17.Name = "B17";

    FormulaData sumInc18 = SUM(inc, 54); sumInc18.Name = "sumInc18";
    FormulaData sumDec18 = SUM(dec, 54); sumDec18.Name = "sumDec18";
    FormulaData B18 = IF((sumInc18 + sumDec18) == 0, 0, (((sumInc18 - sumDec18) / (sumInc18 + sumDec18)) * 100)); B18.Name = "B18";

    FormulaData sumInc19 = SUM(inc, 57); sumInc19.Name = "sumInc19";
    FormulaData sumDec19 = SUM(dec, 57); sumDec19.Name = "sumDec19";
    FormulaData B19 = IF((sumInc19 + sumDec19) == 0, 0, (((sumInc19 - sumDec19) / (sumInc19 + sumDec19)) * 100)); B19.Name = "B19";

    FormulaData sumInc20 = SUM(inc, 60); sumInc20.Name = "sumInc20";
    FormulaData sumDec20 = SUM(dec, 60); sumDec20.Name = "sumDec20";
    FormulaData B20 = IF((sumInc20 + sumDec20) == 0, 0, (((sumInc20 - sumDec20) / (sumInc20 + sumDec20)) * 100)); B20.Name = "B20";


    // Each flag is 1 when its ratio is zero or positive, so a window with no net movement counts
    // as up.
    FormulaData A1 = IF(B1 >= 0, 1, 0); A1.Name = "A1";
    FormulaData A2 = IF(B2 >= 0, 1, 0); A2.Name = "A2";
    FormulaData A3 = IF(B3 >= 0, 1, 0); A3.Name = "A3";
    FormulaData A4 = IF(B4 >= 0, 1, 0); A4.Name = "A4";
    FormulaData A5 = IF(B5 >= 0, 1, 0); A5.Name = "A5";

    FormulaData A6 = IF(B6 >= 0, 1, 0); A6.Name = "A6";
    FormulaData A7 = IF(B7 >= 0, 1, 0); A7.Name = "A7";
    FormulaData A8 = IF(B8 >= 0, 1, 0); A8.Name = "A8";
    FormulaData A9 = IF(B9 >= 0, 1, 0); A9.Name = "A9";
    FormulaData A10 = IF(B10 >= 0, 1, 0); A10.Name = "A10";
    FormulaData A11 = IF(B11 >= 0, 1, 0); A11.Name = "A11";

    FormulaData A12 = IF(B12 >= 0, 1, 0); A12.Name = "A12";
    FormulaData A13 = IF(B13 >= 0, 1, 0); A13.Name = "A13";
    FormulaData A14 = IF(B14 >= 0, 1, 0); A14.Name = "A14";
    FormulaData A15 = IF(B15 >= 0, 1, 0); A15.Name = "A15";
    FormulaData A16 = IF(B16 >= 0, 1, 0); A16.Name = "A16";
    FormulaData A17 = IF(B17 >= 0, 1, 0); A17.Name = "A17";

    FormulaData A18 = IF(B18 >= 0, 1, 0); A18.Name = "A18";
    FormulaData A19 = IF(B19 >= 0, 1, 0); A19.Name = "A19";
    FormulaData A20 = IF(B20 >= 0, 1, 0); A20.Name = "A20";
    // Number of windows, out of twenty, whose flag is 1, so it lies in 0..20. Example: if only the
    // 3-bar and 6-bar ratios are negative, the count is 18.
    Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
    Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");

    FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");







    // The two flags are exact complements, and a close equal to the previous one counts as up, so
    // AA1 and AA2 never show the same bar.
    FormulaData Closeup = (CLOSE >= REF((this.CLOSE), 1)); Closeup.Name = "Closeup";
    FormulaData CloseDn = (CLOSE < REF((this.CLOSE), 1)); CloseDn.Name = "CloseDn";

    // Only the branch matching DALDARA can fire. Rule 1 compares the momentum count with the prior
    // bar, and rules 2 to 21 test flag A(DALDARA-1). Any other DALDARA value, including 0, leaves AA1 to
    // AA4 as NaN, so no bar is drawn.
    FormulaData AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, this.STOCK,
    IF((DALDARA == 2) & (A1 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 3) & (A2 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 4) & (A3 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 5) & (A4 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 6) & (A5 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 7) & (A6 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 8) & (A7 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 9) & (A8 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 10) & (A9 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 11) & (A10 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 12) & (A11 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 13) & (A12 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 14) & (A13 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 15) & (A14 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 16) & (A15 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 17) & (A16 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 18) & (A17 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 19) & (A18 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 20) & (A19 == 0) & Closeup, this.STOCK,
    IF((DALDARA == 21) & (A20 == 0) & Closeup, this.STOCK,
    double.NaN)))))))))))))))))))));

    // AA1 takes up-closing bars under the bearish reading of the chosen rule; in rule 1 that means
    // the count fell from the prior bar, e.g. 15 after 17, and in rule 2 a negative 3-bar ratio.
    AA1.Name = "AA1";
    // White body with a dark red outline, while AA2 uses dark red for both, so the body shows the
    // close direction and the outline shows the reading.
    AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

    FormulaData AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, this.STOCK,
    IF((DALDARA == 2) & (A1 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 3) & (A2 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 4) & (A3 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 5) & (A4 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 6) & (A5 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 7) & (A6 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 8) & (A7 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 9) & (A8 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 10) & (A9 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 11) & (A10 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 12) & (A11 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 13) & (A12 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 14) & (A13 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 15) & (A14 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 16) & (A15 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 17) & (A16 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 18) & (A17 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 19) & (A18 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 20) & (A19 == 0) & CloseDn, this.STOCK,
    IF((DALDARA == 21) & (A20 == 0) & CloseDn, this.STOCK,
    double.NaN)))))))))))))))))))));

    // AA2 takes the same bearish cases on down-closing bars.
    AA2.Name = "AA2";
    AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");




    // AA3 and AA4 are the exact complements of AA1 and AA2 for the same DALDARA value. For rules 1 to
    // 21, each bar lands in exactly one of the four series once its inputs exist.
    FormulaData AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, this.STOCK,
    IF((DALDARA == 2) & (A1 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 3) & (A2 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 4) & (A3 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 5) & (A4 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 6) & (A5 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 7) & (A6 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 8) & (A7 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 9) & (A8 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 10) & (A9 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 11) & (A10 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 12) & (A11 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 13) & (A12 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 14) & (A13 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 15) & (A14 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 16) & (A15 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 17) & (A16 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 18) & (A17 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 19) & (A18 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 20) & (A19 == 1) & Closeup, this.STOCK,
    IF((DALDARA == 21) & (A20 == 1) & Closeup, this.STOCK,
    double.NaN)))))))))))))))))))));
    // AA3 is the bullish up-close case: in rule 2, a 3-bar ratio of 0 or more and a close at or
    // above the previous one; in rule 1, a count equal to or above the prior bar's.
    AA3.Name = "AA3";
    AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

    FormulaData AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, this.STOCK,
    IF((DALDARA == 2) & (A1 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 3) & (A2 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 4) & (A3 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 5) & (A4 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 6) & (A5 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 7) & (A6 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 8) & (A7 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 9) & (A8 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 10) & (A9 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 11) & (A10 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 12) & (A11 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 13) & (A12 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 14) & (A13 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 15) & (A14 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 16) & (A15 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 17) & (A16 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 18) & (A17 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 19) & (A18 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 20) & (A19 == 1) & CloseDn, this.STOCK,
    IF((DALDARA == 21) & (A20 == 1) & CloseDn, this.STOCK,
    double.NaN)))))))))))))))))))));

    // AA4 is the bullish reading on a down close, drawn in solid blue.
    AA4.Name = "AA4";
    AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

    // Rule 22 colours each bar by where the close sits against the DD/DD1 channel: below it red,
    // at or above its top blue, inside (or on PLmn) gold.
    FormulaData AA5 = IF((DALDARA == 22) & (this.CLOSE < PLmn) & Closeup, this.STOCK, double.NaN); AA5.Name = "AA5";
    // In rule 22 a close below both DD and DD1 is red; AA5 and AA6 split those bars by up or down
    // close.
    AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
    FormulaData AA6 = IF((DALDARA == 22) & (this.CLOSE < PLmn) & CloseDn, this.STOCK, double.NaN); AA6.Name = "AA6";
    AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
    FormulaData AA7 = IF((DALDARA == 22) & (this.CLOSE >= PLmx) & Closeup, this.STOCK, double.NaN); AA7.Name = "AA7";
    // When DD equals DD1, PLmn equals PLmx, so no close can land in the gold middle and each bar
    // is either red or blue.
    AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    FormulaData AA8 = IF((DALDARA == 22) & (this.CLOSE >= PLmx) & CloseDn, this.STOCK, double.NaN); AA8.Name = "AA8";
    AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    FormulaData AA9 = IF((DALDARA == 22) & ((this.CLOSE >= PLmn) & (this.CLOSE < PLmx)) & Closeup, this.STOCK, double.NaN); AA9.Name = "AA9";
    AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
    FormulaData AA10 = IF((DALDARA == 22) & ((this.CLOSE >= PLmn) & (this.CLOSE < PLmx)) & CloseDn, this.STOCK, double.NaN); AA10.Name = "AA10";
    AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

    // Rule 23 repeats rule 22's three-way split with the Tenkan/Kijun pair: below the lower of the
    // two is red, at or above the higher is blue, and in between is gold.
    FormulaData AA11 = IF((DALDARA == 23) & (this.CLOSE < (MnTK)) & Closeup, this.STOCK, double.NaN); AA11.Name = "AA11";
    AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
    FormulaData AA12 = IF((DALDARA == 23) & (this.CLOSE < MnTK) & CloseDn, this.STOCK, double.NaN); AA12.Name = "AA12";
    AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
    FormulaData AA13 = IF((DALDARA == 23) & (this.CLOSE >= MxTK) & Closeup, this.STOCK, double.NaN); AA13.Name = "AA13";
    AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    FormulaData AA14 = IF((DALDARA == 23) & (this.CLOSE >= MxTK) & CloseDn, this.STOCK, double.NaN); AA14.Name = "AA14";
    AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

    // Example with Tenkan 104 and Kijun 100: closes of 100 and 102 are gold, 104 is blue and 99 is
    // red.
    FormulaData AA15 = IF((DALDARA == 23) & ((this.CLOSE >= MnTK) & (this.CLOSE < MxTK)) & Closeup, this.STOCK, double.NaN); AA15.Name = "AA15";
    AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
    FormulaData AA16 = IF((DALDARA == 23) & ((this.CLOSE >= MnTK) & (this.CLOSE < MxTK)) & CloseDn, this.STOCK, double.NaN); AA16.Name = "AA16";
    AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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









    // The package holds the five band lines, the seven levels with their six fills, DD, DD1 and WD
    // with two fills, and all sixteen bar series, 39 entries in this order.
    return
    new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2,
                                  Val7,
                                  Val6,
                                  Val5,
                                  Val4,
                                  Val3,
                                  Val2,
                                  Val1,
                                  Fill1,
                                  Fill2,
                                  Fill3,
                                  Fill4,
                                  Fill5,
                                  Fill6,
                                  DD,
                                  DD1,
                                  WD,
                                  Fill7,
                                  Fill8,

                                  AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");

  }

  /// <summary>
  /// Display name, which differs from the class name.
  /// </summary>
  public override string LongName { get { return "Clouds"; } }
  public override string Description { get { return ""; } }
}
}
