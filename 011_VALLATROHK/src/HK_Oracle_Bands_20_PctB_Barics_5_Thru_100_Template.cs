/*
 * Builds a breadth indicator over twenty smoothed versions of a per-bar buying-pressure
 * percentage. Run turns each bar's open, high, low and close into the PB series and averages it
 * over windows of 5 through 100 bars in steps of 5. It then marks each average as 1 when it sits
 * at or above 50. The twenty flags are summed into a 0 to 100 Total with its own 5-bar average.
 * Each flag also yields a cross signal and its values one and two bars back. Only the flags and
 * what derives from them are returned; PB and its averages stay internal.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
  /// <summary>
  /// Formula class grouped under the HK category. It keeps no state of its own, and all work
  /// happens inside Run on the provider passed in.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_20_PctB_Barics_5_Thru_100_Template : FormulaBase
  {
    public HK_Oracle_Bands_20_PctB_Barics_5_Thru_100_Template()
    {
    }

    /// <summary>
    /// Builds every series from the bars of DP and returns them in one package. Each series depends
    /// only on series declared above it, so any reordering must keep that chain intact.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Stored on the base class before any series expression is built below.
      DataProvider = DP;

      // PB is buying pressure over buying plus selling pressure, times 100. Buying is (H - O) + (C
      // - L) when the bar rose above its open, else just C - L. Selling is (O - L) + (H - C) when
      // the bar dipped below its open, else just H - C. For a normal bar every term is
      // non-negative, so PB stays within 0 to 100. Example: O=10, H=12, L=9, C=11 gives buying
      // 2+2=4 and selling 1+1=2, so PB = 100*4/6 ≈ 66.7. When O, H, L and C are all equal, both
      // sides are zero and PB is taken as 50.
      FormulaData PB = IF(H > L, 100 * (IF((H > O), (H - O + C - L), (C - L)) / (IF((H > O), (H - O + C - L), (C - L)) + IF((O > L), (O - L + H - C), (H - C)))), 50); PB.Name = "PB";
      // Twenty moving averages of PB with windows of 5, 10, and so on up to 100 bars. An average
      // of values between 0 and 100 stays in that range, so 50 remains the midpoint for the flags
      // below. A longer window reacts later to a change in buying pressure.
      FormulaData PB1 = MA(PB, 5); PB1.Name = "PB1";
      FormulaData PB2 = MA(PB, 10); PB2.Name = "PB2";
      FormulaData PB3 = MA(PB, 15); PB3.Name = "PB3";
      FormulaData PB4 = MA(PB, 20); PB4.Name = "PB4";
      FormulaData PB5 = MA(PB, 25); PB5.Name = "PB5";
      FormulaData PB6 = MA(PB, 30); PB6.Name = "PB6";
      FormulaData PB7 = MA(PB, 35); PB7.Name = "PB7";
      FormulaData PB8 = MA(PB, 40); PB8.Name = "PB8";
      FormulaData PB9 = MA(PB, 45); PB9.Name = "PB9";
      FormulaData PB10 = MA(PB, 50); PB10.Name = "PB10";
      FormulaData PB11 = MA(PB, 55); PB11.Name = "PB11";
      FormulaData PB12 = MA(PB, 60); PB12.Name = "PB12";
      FormulaData PB13 = MA(PB, 65); PB13.Name = "PB13";
      FormulaData PB14 = MA(PB, 70); PB14.Name = "PB14";
      FormulaData PB15 = MA(PB, 75); PB15.Name = "PB15";
      FormulaData PB16 = MA(PB, 80); PB16.Name = "PB16";
      FormulaData PB17 = MA(PB, 85); PB17.Name = "PB17";
      FormulaData PB18 = MA(PB, 90); PB18.Name = "PB18";
      FormulaData PB19 = MA(PB, 95); PB19.Name = "PB19";
      FormulaData PB20 = MA(PB, 100); PB20.Name = "PB20";
      // Each flag is 1 when its average is 50 or above, else 0, so exactly 50 counts as a 1. Flag
      // N belongs to the window of 5N bars; for example, A4 belongs to the 20-bar average.
      FormulaData A1 = IF((PB1 >= 50), 1, 0); A1.Name = "A1";
      FormulaData A2 = IF((PB2 >= 50), 1, 0); A2.Name = "A2";
      FormulaData A3 = IF((PB3 >= 50), 1, 0); A3.Name = "A3";
      FormulaData A4 = IF((PB4 >= 50), 1, 0); A4.Name = "A4";
      FormulaData A5 = IF((PB5 >= 50), 1, 0); A5.Name = "A5";
      FormulaData A6 = IF((PB6 >= 50), 1, 0); A6.Name = "A6";
      FormulaData A7 = IF((PB7 >= 50), 1, 0); A7.Name = "A7";
      FormulaData A8 = IF((PB8 >= 50), 1, 0); A8.Name = "A8";
      FormulaData A9 = IF((PB9 >= 50), 1, 0); A9.Name = "A9";
      FormulaData A10 = IF((PB10 >= 50), 1, 0); A10.Name = "A10";
      FormulaData A11 = IF((PB11 >= 50), 1, 0); A11.Name = "A11";
      FormulaData A12 = IF((PB12 >= 50), 1, 0); A12.Name = "A12";
      FormulaData A13 = IF((PB13 >= 50), 1, 0); A13.Name = "A13";
      FormulaData A14 = IF((PB14 >= 50), 1, 0); A14.Name = "A14";
      FormulaData A15 = IF((PB15 >= 50), 1, 0); A15.Name = "A15";
      FormulaData A16 = IF((PB16 >= 50), 1, 0); A16.Name = "A16";
      FormulaData A17 = IF((PB17 >= 50), 1, 0); A17.Name = "A17";
      FormulaData A18 = IF((PB18 >= 50), 1, 0); A18.Name = "A18";
      FormulaData A19 = IF((PB19 >= 50), 1, 0); A19.Name = "A19";
      FormulaData A20 = IF((PB20 >= 50), 1, 0); A20.Name = "A20";
      // Share of the twenty windows whose flag is 1, expressed as a percentage. Each flag is worth
      // 5, so 13 flags set gives 13 * 5 = 65. The result runs from 0 to 100 in steps of 5.
      FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
      // Five-bar moving average of Total, drawn in red beside the black Total line to smooth out
      // its 5-point jumps.
      FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
      // Cross signal per flag: +1 on the bar where the flag turns from 0 to 1, -1 where it turns
      // from 1 to 0, and 0 while it holds. For example, flag values 0, 1, 1, 0 on four bars give
      // signals 1, 0, -1 on the last three.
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
      // Each flag shifted back one bar (R1) and two bars (R2). Exporting these lets a reader see a
      // flag's last three values on a single bar. For example, A=1, R1=0, R2=0 describes a flag
      // that just turned on after two bars off.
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

      // Output order is fixed: the 20 flags, then Total and TotalA, then the 20 signals, then the
      // 40 shifted flags in pairs per flag, 82 series in all. Anything that reads outputs by
      // position depends on this order. PB and its twenty averages are not part of the package.
      return(new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, ""));
    }

    /// <summary>
    /// Both overrides return fixed text and do not depend on the data passed to Run.
    /// </summary>
    public override string LongName { get { return "Template"; } }
    public override string Description { get { return ""; } }
  }
}
