/*
 * Measures, for twenty lookback windows of 4, 8, … 80 bars, where the close sits between the
 * highest high and lowest low of that window, and turns each reading into a 0/1 flag that is 1
 * when the close is above the window's midpoint. The flags are summed into a 0–100 breadth score
 * and smoothed with a 5-bar moving average. Each flag also yields a crossing signal and copies
 * lagged by one and two bars. Everything is computed in a single Run call from the price series of
 * the supplied data provider, and the flags, scores, signals and lags are returned together as one
 * package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// Formula whose Run method builds every output series from the provider's bars. It keeps no
  /// state between calls apart from the provider assigned inside Run.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_20_Pct_M_Midpoint_4_Thru_80_Template : FormulaBase
  {

    #region Constructors
    public HK_Oracle_Bands_20_Pct_M_Midpoint_4_Thru_80_Template() : base()
    {

    }
    #endregion

    #region IUserFormula Members

    /// <summary>
    /// Builds the series in dependency order (band values, then flags, then totals, signals and
    /// lags) and returns them in a fixed order.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Set first, before C, H and L are used in the band expressions below.
      this.DataProvider = DP;
      // Close position in the 4-bar range, scaled to -100…+100, with 0 at the midpoint. Example:
      // HHV(H,4)=110, LLV(L,4)=90, C=105 gives (210-110-90)/20 = 0.5, so 50. When the window's
      // highest high equals its lowest low the denominator is zero.
      FormulaData B1 = 100 * (((2 * C) - HHV(H, 4) - LLV(L, 4)) / (HHV(H, 4) - LLV(L, 4)));
      B1.Name = "B1"; B1.SetAttrs("ColorGreen");
      // The remaining bands repeat the same expression with the lookback growing by 4 bars each
      // time, so B2 uses 8 bars and B20 uses 80.
      FormulaData B2 = 100 * (((2 * C) - HHV(H, 8) - LLV(L, 8)) / (HHV(H, 8) - LLV(L, 8)));
      B2.Name = "B2"; B2.SetAttrs("ColorGreen");
      FormulaData B3 = 100 * (((2 * C) - HHV(H, 12) - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12)));
      B3.Name = "B3"; B3.SetAttrs("ColorGreen");
      FormulaData B4 = 100 * (((2 * C) - HHV(H, 16) - LLV(L, 16)) / (HHV(H, 16) - LLV(L, 16)));
      B4.Name = "B4"; B4.SetAttrs("ColorGreen");
      FormulaData B5 = 100 * (((2 * C) - HHV(H, 20) - LLV(L, 20)) / (HHV(H, 20) - LLV(L, 20)));
      B5.Name = "B5"; B5.SetAttrs("ColorGreen");
      FormulaData B6 = 100 * (((2 * C) - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24)));
      B6.Name = "B6"; B6.SetAttrs("ColorGreen");
      FormulaData B7 = 100 * (((2 * C) - HHV(H, 28) - LLV(L, 28)) / (HHV(H, 28) - LLV(L, 28)));
      B7.Name = "B7"; B7.SetAttrs("ColorGreen");
      FormulaData B8 = 100 * (((2 * C) - HHV(H, 32) - LLV(L, 32)) / (HHV(H, 32) - LLV(L, 32)));
      B8.Name = "B8"; B8.SetAttrs("ColorGreen");
      FormulaData B9 = 100 * (((2 * C) - HHV(H, 36) - LLV(L, 36)) / (HHV(H, 36) - LLV(L, 36)));
      B9.Name = "B9"; B9.SetAttrs("ColorGreen");
      FormulaData B10 = 100 * (((2 * C) - HHV(H, 40) - LLV(L, 40)) / (HHV(H, 40) - LLV(L, 40)));
      B10.Name = "B10"; B10.SetAttrs("ColorGreen");
      FormulaData B11 = 100 * (((2 * C) - HHV(H, 44) - LLV(L, 44)) / (HHV(H, 44) - LLV(L, 44)));
      B11.Name = "B11"; B11.SetAttrs("ColorGreen");
      FormulaData B12 = 100 * (((2 * C) - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48)));
      B12.Name = "B12"; B12.SetAttrs("ColorGreen");
      FormulaData B13 = 100 * (((2 * C) - HHV(H, 52) - LLV(L, 52)) / (HHV(H, 52) - LLV(L, 52)));
      B13.Name = "B13"; B13.SetAttrs("ColorGreen");
      FormulaData B14 = 100 * (((2 * C) - HHV(H, 56) - LLV(L, 56)) / (HHV(H, 56) - LLV(L, 56)));
      B14.Name = "B14"; B14.SetAttrs("ColorGreen");
      FormulaData B15 = 100 * (((2 * C) - HHV(H, 60) - LLV(L, 60)) / (HHV(H, 60) - LLV(L, 60)));
      B15.Name = "B15"; B15.SetAttrs("ColorGreen");
      FormulaData B16 = 100 * (((2 * C) - HHV(H, 64) - LLV(L, 64)) / (HHV(H, 64) - LLV(L, 64)));
      B16.Name = "B16"; B16.SetAttrs("ColorGreen");
      FormulaData B17 = 100 * (((2 * C) - HHV(H, 68) - LLV(L, 68)) / (HHV(H, 68) - LLV(L, 68)));
      B17.Name = "B17"; B17.SetAttrs("ColorGreen");
      FormulaData B18 = 100 * (((2 * C) - HHV(H, 72) - LLV(L, 72)) / (HHV(H, 72) - LLV(L, 72)));
      B18.Name = "B18"; B18.SetAttrs("ColorGreen");
      FormulaData B19 = 100 * (((2 * C) - HHV(H, 76) - LLV(L, 76)) / (HHV(H, 76) - LLV(L, 76)));
      B19.Name = "B19"; B19.SetAttrs("ColorGreen");
      // Widest window. B20 needs 80 bars of history, more than any other band.
      FormulaData B20 = 100 * (((2 * C) - HHV(H, 80) - LLV(L, 80)) / (HHV(H, 80) - LLV(L, 80)));
      B20.Name = "B20"; B20.SetAttrs("ColorGreen");


      // The comparison is strict, so a close exactly on the midpoint (band value 0) gives a flag
      // of 0, not 1.
      FormulaData A1 = IF(B1 > 0, 1, 0); A1.Name = "A1";
      FormulaData A2 = IF(B2 > 0, 1, 0); A2.Name = "A2";
      FormulaData A3 = IF(B3 > 0, 1, 0); A3.Name = "A3";
      FormulaData A4 = IF(B4 > 0, 1, 0); A4.Name = "A4";
      FormulaData A5 = IF(B5 > 0, 1, 0); A5.Name = "A5";
      FormulaData A6 = IF(B6 > 0, 1, 0); A6.Name = "A6";
      FormulaData A7 = IF(B7 > 0, 1, 0); A7.Name = "A7";
      FormulaData A8 = IF(B8 > 0, 1, 0); A8.Name = "A8";
      FormulaData A9 = IF(B9 > 0, 1, 0); A9.Name = "A9";
      FormulaData A10 = IF(B10 > 0, 1, 0); A10.Name = "A10";
      FormulaData A11 = IF(B11 > 0, 1, 0); A11.Name = "A11";
      FormulaData A12 = IF(B12 > 0, 1, 0); A12.Name = "A12";
      FormulaData A13 = IF(B13 > 0, 1, 0); A13.Name = "A13";
      FormulaData A14 = IF(B14 > 0, 1, 0); A14.Name = "A14";
      FormulaData A15 = IF(B15 > 0, 1, 0); A15.Name = "A15";
      FormulaData A16 = IF(B16 > 0, 1, 0); A16.Name = "A16";
      FormulaData A17 = IF(B17 > 0, 1, 0); A17.Name = "A17";
      FormulaData A18 = IF(B18 > 0, 1, 0); A18.Name = "A18";
      FormulaData A19 = IF(B19 > 0, 1, 0); A19.Name = "A19";
      FormulaData A20 = IF(B20 > 0, 1, 0); A20.Name = "A20";

      // Each of the 20 flags is worth 5, so Total runs from 0 to 100 and reads as the percentage
      // of windows whose close is above the midpoint. Example: 13 flags at 1 gives 65.
      FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
      Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
      // Five-bar simple moving average of Total. It trails Total and smooths changes in the count.
      FormulaData TotalA = (MA(Total, 5));
      TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

      // +1 on the bar where A1 turns from 0 to 1, -1 where it turns from 1 to 0, and 0 while it
      // stays the same. Example: A1 over five bars of 0,0,1,1,0 gives 0,0,1,0,-1. The other
      // signals apply the same test to their own flags.
      FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0)); A1Sig.Name = "A1Sig";
      FormulaData A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0)); A2Sig.Name = "A2Sig";
      FormulaData A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0)); A3Sig.Name = "A3Sig";
      FormulaData A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0)); A4Sig.Name = "A4Sig";
      FormulaData A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0)); A5Sig.Name = "A5Sig";
      FormulaData A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0)); A6Sig.Name = "A6Sig";
      FormulaData A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0)); A7Sig.Name = "A7Sig";
      FormulaData A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0)); A8Sig.Name = "A8Sig";
      FormulaData A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0)); A9Sig.Name = "A9Sig";
      FormulaData A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0)); A10Sig.Name = "A10Sig";
      FormulaData A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0)); A11Sig.Name = "A11Sig";
      FormulaData A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0)); A12Sig.Name = "A12Sig";
      FormulaData A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0)); A13Sig.Name = "A13Sig";
      FormulaData A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0)); A14Sig.Name = "A14Sig";
      FormulaData A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0)); A15Sig.Name = "A15Sig";
      FormulaData A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0)); A16Sig.Name = "A16Sig";
      FormulaData A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0)); A17Sig.Name = "A17Sig";
      FormulaData A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0)); A18Sig.Name = "A18Sig";
      FormulaData A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0)); A19Sig.Name = "A19Sig";
      FormulaData A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0)); A20Sig.Name = "A20Sig";


      // The flags shifted back one and two bars, so the current and two prior states of each
      // window can be read from one bar of output.
      FormulaData R1A1 = REF(A1, 1); R1A1.Name = "R1A1";
      FormulaData R2A1 = REF(A1, 2); R2A1.Name = "R2A1";
      FormulaData R1A2 = REF(A2, 1); R1A2.Name = "R1A2";
      FormulaData R2A2 = REF(A2, 2); R2A2.Name = "R2A2";
      FormulaData R1A3 = REF(A3, 1); R1A3.Name = "R1A3";
      FormulaData R2A3 = REF(A3, 2); R2A3.Name = "R2A3";
      FormulaData R1A4 = REF(A4, 1); R1A4.Name = "R1A4";
      FormulaData R2A4 = REF(A4, 2); R2A4.Name = "R2A4";
      FormulaData R1A5 = REF(A5, 1); R1A5.Name = "R1A5";
      FormulaData R2A5 = REF(A5, 2); R2A5.Name = "R2A5";
      FormulaData R1A6 = REF(A6, 1); R1A6.Name = "R1A6";
      FormulaData R2A6 = REF(A6, 2); R2A6.Name = "R2A6";
      FormulaData R1A7 = REF(A7, 1); R1A7.Name = "R1A7";
      FormulaData R2A7 = REF(A7, 2); R2A7.Name = "R2A7";
      FormulaData R1A8 = REF(A8, 1); R1A8.Name = "R1A8";
      FormulaData R2A8 = REF(A8, 2); R2A8.Name = "R2A8";
      FormulaData R1A9 = REF(A9, 1); R1A9.Name = "R1A9";
      FormulaData R2A9 = REF(A9, 2); R2A9.Name = "R2A9";
      FormulaData R1A10 = REF(A10, 1); R1A10.Name = "R1A10";
      FormulaData R2A10 = REF(A10, 2); R2A10.Name = "R2A10";
      FormulaData R1A11 = REF(A11, 1); R1A11.Name = "R1A11";
      FormulaData R2A11 = REF(A11, 2); R2A11.Name = "R2A11";
      FormulaData R1A12 = REF(A12, 1); R1A12.Name = "R1A12";
      FormulaData R2A12 = REF(A12, 2); R2A12.Name = "R2A12";
      FormulaData R1A13 = REF(A13, 1); R1A13.Name = "R1A13";
      FormulaData R2A13 = REF(A13, 2); R2A13.Name = "R2A13";
      FormulaData R1A14 = REF(A14, 1); R1A14.Name = "R1A14";
      FormulaData R2A14 = REF(A14, 2); R2A14.Name = "R2A14";
      FormulaData R1A15 = REF(A15, 1); R1A15.Name = "R1A15";
      FormulaData R2A15 = REF(A15, 2); R2A15.Name = "R2A15";
      FormulaData R1A16 = REF(A16, 1); R1A16.Name = "R1A16";
      FormulaData R2A16 = REF(A16, 2); R2A16.Name = "R2A16";
      FormulaData R1A17 = REF(A17, 1); R1A17.Name = "R1A17";
      FormulaData R2A17 = REF(A17, 2); R2A17.Name = "R2A17";
      FormulaData R1A18 = REF(A18, 1); R1A18.Name = "R1A18";
      FormulaData R2A18 = REF(A18, 2); R2A18.Name = "R2A18";
      FormulaData R1A19 = REF(A19, 1); R1A19.Name = "R1A19";
      FormulaData R2A19 = REF(A19, 2); R2A19.Name = "R2A19";
      FormulaData R1A20 = REF(A20, 1); R1A20.Name = "R1A20";
      FormulaData R2A20 = REF(A20, 2); R2A20.Name = "R2A20";

      // The order here is the order the outputs appear in: the 20 flags, Total, TotalA, the 20
      // signals, then the lag pairs with R1 before R2 for each flag. The B band values and their
      // colour attributes are not part of this array.
      return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
    }

    /// <summary>
    /// Display name of the formula.
    /// </summary>
    public override string LongName
    {
      get { return "Template"; }
    }

    /// <summary>
    /// Empty description text.
    /// </summary>
    public override string Description
    {
      get { return ""; }
    }

    #endregion
  }
}
