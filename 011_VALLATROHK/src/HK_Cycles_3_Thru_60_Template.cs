/*
 * Builds a stack of derived series from the C, H and L series in one pass of Run and returns them
 * as a FormulaPackage. Twenty P series scale C against LLV and HHV over windows of 3 to 60 bars,
 * in steps of 3. Twenty A series rescale each P over its own window. Nineteen OST series are
 * weighted averages of the first 2 to 20 A series. Every later series is read from the OST series
 * alone: the 50-line and direction states, Wave scores and their lags, crossings with a two-bar
 * average, and bands at MA(34) ± 1.3185·STD(34) with zone and band-crossing codes. Only the
 * OST-derived series are returned; the P, A and Con series stay local to Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
  /// <summary>
  /// The class declares no fields of its own, so each Run call builds every series afresh and
  /// nothing is kept between calls.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Cycles_3_Thru_60_Template : FormulaBase
  {
    /// <summary>
    /// Empty constructor; nothing needs setting up because all input arrives through the provider
    /// passed to Run.
    /// </summary>
    public HK_Cycles_3_Thru_60_Template() { }

    /// <summary>
    /// Builds the series in strict dependency order: P, then A, then OST, then everything derived
    /// from OST. Each local is read by later lines and must be declared before them. The returned
    /// package lists series in a fixed order, and the intermediate P, A and Con series are left out
    /// of it.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Assigned first, ahead of every read of C, H or L and every base-class call below, so all
      // of them run after the provider for this call has been set.
      DataProvider = DP;

      // Each P_k uses window n = 3(k+1): C minus LLV(L, n), divided by HHV(H, n) minus LLV(L, n),
      // then EMA over 3. When HHV(H, n) is not above LLV(L, n), the IF uses a divisor of 1, so a
      // flat window never divides by zero. For example, if both equal 10 over the last 3 bars,
      // P0's input is just C minus 10. The constant is cast to FormulaData so both IF branches are
      // series.
      FormulaData P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3); P0.Name = "P0";
      // P1 doubles the window to 6, and each following line adds 3. The same n must appear in all
      // five LLV/HHV calls of a line, or the numerator and divisor would describe different
      // windows.
      FormulaData P1 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3); P1.Name = "P1";
      FormulaData P2 = EMA((C - LLV(L, 9)) / IF(HHV(H, 9) > LLV(L, 9), HHV(H, 9) - LLV(L, 9), (FormulaData)1), 3); P2.Name = "P2";
      FormulaData P3 = EMA((C - LLV(L, 12)) / IF(HHV(H, 12) > LLV(L, 12), HHV(H, 12) - LLV(L, 12), (FormulaData)1), 3); P3.Name = "P3";
      FormulaData P4 = EMA((C - LLV(L, 15)) / IF(HHV(H, 15) > LLV(L, 15), HHV(H, 15) - LLV(L, 15), (FormulaData)1), 3); P4.Name = "P4";
      FormulaData P5 = EMA((C - LLV(L, 18)) / IF(HHV(H, 18) > LLV(L, 18), HHV(H, 18) - LLV(L, 18), (FormulaData)1), 3); P5.Name = "P5";
      FormulaData P6 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P6.Name = "P6";
      FormulaData P7 = EMA((C - LLV(L, 24)) / IF(HHV(H, 24) > LLV(L, 24), HHV(H, 24) - LLV(L, 24), (FormulaData)1), 3); P7.Name = "P7";
      FormulaData P8 = EMA((C - LLV(L, 27)) / IF(HHV(H, 27) > LLV(L, 27), HHV(H, 27) - LLV(L, 27), (FormulaData)1), 3); P8.Name = "P8";
      FormulaData P9 = EMA((C - LLV(L, 30)) / IF(HHV(H, 30) > LLV(L, 30), HHV(H, 30) - LLV(L, 30), (FormulaData)1), 3); P9.Name = "P9";
      FormulaData P10 = EMA((C - LLV(L, 33)) / IF(HHV(H, 33) > LLV(L, 33), HHV(H, 33) - LLV(L, 33), (FormulaData)1), 3); P10.Name = "P10";
      FormulaData P11 = EMA((C - LLV(L, 36)) / IF(HHV(H, 36) > LLV(L, 36), HHV(H, 36) - LLV(L, 36), (FormulaData)1), 3); P11.Name = "P11";
      FormulaData P12 = EMA((C - LLV(L, 39)) / IF(HHV(H, 39) > LLV(L, 39), HHV(H, 39) - LLV(L, 39), (FormulaData)1), 3); P12.Name = "P12";
      FormulaData P13 = EMA((C - LLV(L, 42)) / IF(HHV(H, 42) > LLV(L, 42), HHV(H, 42) - LLV(L, 42), (FormulaData)1), 3); P13.Name = "P13";
      FormulaData P14 = EMA((C - LLV(L, 45)) / IF(HHV(H, 45) > LLV(L, 45), HHV(H, 45) - LLV(L, 45), (FormulaData)1), 3); P14.Name = "P14";
      FormulaData P15 = EMA((C - LLV(L, 48)) / IF(HHV(H, 48) > LLV(L, 48), HHV(H, 48) - LLV(L, 48), (FormulaData)1), 3); P15.Name = "P15";
      FormulaData P16 = EMA((C - LLV(L, 51)) / IF(HHV(H, 51) > LLV(L, 51), HHV(H, 51) - LLV(L, 51), (FormulaData)1), 3); P16.Name = "P16";
      FormulaData P17 = EMA((C - LLV(L, 54)) / IF(HHV(H, 54) > LLV(L, 54), HHV(H, 54) - LLV(L, 54), (FormulaData)1), 3); P17.Name = "P17";
      FormulaData P18 = EMA((C - LLV(L, 57)) / IF(HHV(H, 57) > LLV(L, 57), HHV(H, 57) - LLV(L, 57), (FormulaData)1), 3); P18.Name = "P18";
      // P19 uses 60 bars, the longest look-back in the P stage. Only OSTa reaches it, through A19.
      FormulaData P19 = EMA((C - LLV(L, 60)) / IF(HHV(H, 60) > LLV(L, 60), HHV(H, 60) - LLV(L, 60), (FormulaData)1), 3); P19.Name = "P19";

      // Each A_k rescales P_k over the same window length n = 3(k+1) that built it: P_k minus
      // LLV(P_k, n), over HHV(P_k, n) minus LLV(P_k, n), then EMA over 3. So A0 looks at 3 bars of
      // P0, while A19 looks at 60 bars of P19.
      FormulaData A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3); A0.Name = "A0";
      FormulaData A1 = EMA((P1 - LLV(P1, 6)) / (HHV(P1, 6) - LLV(P1, 6)), 3); A1.Name = "A1";
      FormulaData A2 = EMA((P2 - LLV(P2, 9)) / (HHV(P2, 9) - LLV(P2, 9)), 3); A2.Name = "A2";
      FormulaData A3 = EMA((P3 - LLV(P3, 12)) / (HHV(P3, 12) - LLV(P3, 12)), 3); A3.Name = "A3";
      // A4 reads P4 over 15 bars, matching P4's own window. Every A line uses one number in all
      // three of its LLV/HHV calls, so changing a window means changing all three together.
      FormulaData A4 = EMA((P4 - LLV(P4, 15)) / (HHV(P4, 15) - LLV(P4, 15)), 3); A4.Name = "A4";
      FormulaData A5 = EMA((P5 - LLV(P5, 18)) / (HHV(P5, 18) - LLV(P5, 18)), 3); A5.Name = "A5";
      FormulaData A6 = EMA((P6 - LLV(P6, 21)) / (HHV(P6, 21) - LLV(P6, 21)), 3); A6.Name = "A6";
      FormulaData A7 = EMA((P7 - LLV(P7, 24)) / (HHV(P7, 24) - LLV(P7, 24)), 3); A7.Name = "A7";
      FormulaData A8 = EMA((P8 - LLV(P8, 27)) / (HHV(P8, 27) - LLV(P8, 27)), 3); A8.Name = "A8";
      FormulaData A9 = EMA((P9 - LLV(P9, 30)) / (HHV(P9, 30) - LLV(P9, 30)), 3); A9.Name = "A9";
      FormulaData A10 = EMA((P10 - LLV(P10, 33)) / (HHV(P10, 33) - LLV(P10, 33)), 3); A10.Name = "A10";
      FormulaData A11 = EMA((P11 - LLV(P11, 36)) / (HHV(P11, 36) - LLV(P11, 36)), 3); A11.Name = "A11";
      FormulaData A12 = EMA((P12 - LLV(P12, 39)) / (HHV(P12, 39) - LLV(P12, 39)), 3); A12.Name = "A12";
      FormulaData A13 = EMA((P13 - LLV(P13, 42)) / (HHV(P13, 42) - LLV(P13, 42)), 3); A13.Name = "A13";
      FormulaData A14 = EMA((P14 - LLV(P14, 45)) / (HHV(P14, 45) - LLV(P14, 45)), 3); A14.Name = "A14";
      FormulaData A15 = EMA((P15 - LLV(P15, 48)) / (HHV(P15, 48) - LLV(P15, 48)), 3); A15.Name = "A15";
      FormulaData A16 = EMA((P16 - LLV(P16, 51)) / (HHV(P16, 51) - LLV(P16, 51)), 3); A16.Name = "A16";
      FormulaData A17 = EMA((P17 - LLV(P17, 54)) / (HHV(P17, 54) - LLV(P17, 54)), 3); A17.Name = "A17";
      FormulaData A18 = EMA((P18 - LLV(P18, 57)) / (HHV(P18, 57) - LLV(P18, 57)), 3); A18.Name = "A18";
      // A19 feeds only OSTa, so changing it affects only that series and the series built from it.
      FormulaData A19 = EMA((P19 - LLV(P19, 60)) / (HHV(P19, 60) - LLV(P19, 60)), 3); A19.Name = "A19";

      // A_k gets weight k+1, so the weights run from 1 to 20 and the divisor 210 = 20·21/2 is
      // their sum. This makes the result a weighted mean of the A values that favours the longer
      // windows. The mean then passes through MA over 2 twice and is scaled by 100. A steady
      // weighted mean of 0.5 gives OSTa = 50, the level that Con1a and Con2a split on.
      FormulaData OSTa = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10) +
        (A10 * 11) + (A11 * 12) + (A12 * 13) + (A13 * 14) + (A14 * 15) + (A15 * 16) + (A16 * 17) + (A17 * 18) + (A18 * 19) + (A19 * 20)) / 210, 2), 2) * 100; OSTa.Name = "OSTa";
      // Same form with A19 dropped: weights 1 to 19 sum to 190. Each following OST line removes
      // the highest-weighted A and uses the next triangular divisor (171, 153, 136, and so on). A
      // divisor that does not match the sum of its weights would shift that series against the
      // fixed 50 threshold used for every OST.
      FormulaData OSTb = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10) +
        (A10 * 11) + (A11 * 12) + (A12 * 13) + (A13 * 14) + (A14 * 15) + (A15 * 16) + (A16 * 17) + (A17 * 18) + (A18 * 19)) / 190, 2), 2) * 100; OSTb.Name = "OSTb";
      FormulaData OSTc = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10) +
        (A10 * 11) + (A11 * 12) + (A12 * 13) + (A13 * 14) + (A14 * 15) + (A15 * 16) + (A16 * 17) + (A17 * 18)) / 171, 2), 2) * 100; OSTc.Name = "OSTc";
      FormulaData OSTd = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10) +
        (A10 * 11) + (A11 * 12) + (A12 * 13) + (A13 * 14) + (A14 * 15) + (A15 * 16) + (A16 * 17)) / 153, 2), 2) * 100; OSTd.Name = "OSTd";
      FormulaData OSTe = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10) +
        (A10 * 11) + (A11 * 12) + (A12 * 13) + (A13 * 14) + (A14 * 15) + (A15 * 16)) / 136, 2), 2) * 100; OSTe.Name = "OSTe";
      FormulaData OSTf = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10) +
        (A10 * 11) + (A11 * 12) + (A12 * 13) + (A13 * 14) + (A14 * 15)) / 120, 2), 2) * 100; OSTf.Name = "OSTf";
      FormulaData OSTg = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10) +
        (A10 * 11) + (A11 * 12) + (A12 * 13) + (A13 * 14)) / 105, 2), 2) * 100; OSTg.Name = "OSTg";
      FormulaData OSTh = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10) +
        (A10 * 11) + (A11 * 12) + (A12 * 13)) / 91, 2), 2) * 100; OSTh.Name = "OSTh";
      FormulaData OSTi = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10) +
        (A10 * 11) + (A11 * 12)) / 78, 2), 2) * 100; OSTi.Name = "OSTi";
      FormulaData OSTj = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10) +
        (A10 * 11)) / 66, 2), 2) * 100; OSTj.Name = "OSTj";
      // Weights 1 to 10 over A0 to A9, with divisor 55 = 10·11/2. From here the statements fit on
      // one line but follow the same rule.
      FormulaData OSTk = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10)) / 55, 2), 2) * 100; OSTk.Name = "OSTk";
      FormulaData OSTl = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9)) / 45, 2), 2) * 100; OSTl.Name = "OSTl";
      FormulaData OSTm = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8)) / 36, 2), 2) * 100; OSTm.Name = "OSTm";
      FormulaData OSTn = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7)) / 28, 2), 2) * 100; OSTn.Name = "OSTn";
      FormulaData OSTo = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6)) / 21, 2), 2) * 100; OSTo.Name = "OSTo";
      FormulaData OSTp = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5)) / 15, 2), 2) * 100; OSTp.Name = "OSTp";
      // Weights 1 to 4, divisor 10. Example: A0 = 0.2, A1 = 0.4, A2 = 0.6, A3 = 0.8 give (0.2 +
      // 0.8 + 1.8 + 3.2) / 10 = 0.6. If these hold steadily, the two MA passes leave 0.6 and OSTq
      // settles at 60.
      FormulaData OSTq = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4)) / 10, 2), 2) * 100; OSTq.Name = "OSTq";
      FormulaData OSTr = MA(MA((A0 + (A1 * 2) + (A2 * 3)) / 6, 2), 2) * 100; OSTr.Name = "OSTr";
      // Shortest combination: A0 and A1 only, weights 1 and 2, divisor 3. No OST series is built
      // from A0 alone, which is why the letters stop at s with nineteen series.
      FormulaData OSTs = MA(MA((A0 + (A1 * 2)) / 3, 2), 2) * 100; OSTs.Name = "OSTs";

      // Each OAvg is a two-bar MA of its OST. If MA is a plain two-bar mean, OAvg is the midpoint
      // of the current and previous OST, so OST sits above OAvg exactly when it rose since the
      // last bar. The Sig and Sig2 series compare each OST against these.
      FormulaData OAvga = MA(OSTa, 2); OAvga.Name = "OAvga";
      FormulaData OAvgb = MA(OSTb, 2); OAvgb.Name = "OAvgb";
      FormulaData OAvgc = MA(OSTc, 2); OAvgc.Name = "OAvgc";
      FormulaData OAvgd = MA(OSTd, 2); OAvgd.Name = "OAvgd";
      FormulaData OAvge = MA(OSTe, 2); OAvge.Name = "OAvge";
      FormulaData OAvgf = MA(OSTf, 2); OAvgf.Name = "OAvgf";
      FormulaData OAvgg = MA(OSTg, 2); OAvgg.Name = "OAvgg";
      FormulaData OAvgh = MA(OSTh, 2); OAvgh.Name = "OAvgh";
      FormulaData OAvgi = MA(OSTi, 2); OAvgi.Name = "OAvgi";
      FormulaData OAvgj = MA(OSTj, 2); OAvgj.Name = "OAvgj";
      FormulaData OAvgk = MA(OSTk, 2); OAvgk.Name = "OAvgk";
      FormulaData OAvgl = MA(OSTl, 2); OAvgl.Name = "OAvgl";
      FormulaData OAvgm = MA(OSTm, 2); OAvgm.Name = "OAvgm";
      FormulaData OAvgn = MA(OSTn, 2); OAvgn.Name = "OAvgn";
      FormulaData OAvgo = MA(OSTo, 2); OAvgo.Name = "OAvgo";
      FormulaData OAvgp = MA(OSTp, 2); OAvgp.Name = "OAvgp";
      FormulaData OAvgq = MA(OSTq, 2); OAvgq.Name = "OAvgq";
      FormulaData OAvgr = MA(OSTr, 2); OAvgr.Name = "OAvgr";
      // OAvgs feeds only Sigs and Sig2s, besides being returned itself.
      FormulaData OAvgs = MA(OSTs, 2); OAvgs.Name = "OAvgs";

      // Four states per OST. Con1 and Con2 split on the 50 line, with 50 itself counted in Con1.
      // Con3 and Con4 compare against the previous bar through REF(…, 1). For ordinary values,
      // exactly one of Con1/Con2 holds. Con3 and Con4 are both false when OST repeats its previous
      // value, which is what lets Wave read 0 below.
      FormulaData Con1a = OSTa >= 50; Con1a.Name = "Con1a";
      FormulaData Con2a = OSTa < 50; Con2a.Name = "Con2a";
      FormulaData Con3a = OSTa > REF(OSTa, 1); Con3a.Name = "Con3a";
      FormulaData Con4a = OSTa < REF(OSTa, 1); Con4a.Name = "Con4a";

      // Same four tests for OSTb; each letter block down to s repeats the pattern. The letter must
      // match the OST it reads, because the Bull/Bear lines pair Con1x through Con4x by letter.
      FormulaData Con1b = OSTb >= 50; Con1b.Name = "Con1b";
      FormulaData Con2b = OSTb < 50; Con2b.Name = "Con2b";
      FormulaData Con3b = OSTb > REF(OSTb, 1); Con3b.Name = "Con3b";
      FormulaData Con4b = OSTb < REF(OSTb, 1); Con4b.Name = "Con4b";

      FormulaData Con1c = OSTc >= 50; Con1c.Name = "Con1c";
      FormulaData Con2c = OSTc < 50; Con2c.Name = "Con2c";
      FormulaData Con3c = OSTc > REF(OSTc, 1); Con3c.Name = "Con3c";
      FormulaData Con4c = OSTc < REF(OSTc, 1); Con4c.Name = "Con4c";

      FormulaData Con1d = OSTd >= 50; Con1d.Name = "Con1d";
      FormulaData Con2d = OSTd < 50; Con2d.Name = "Con2d";
      FormulaData Con3d = OSTd > REF(OSTd, 1); Con3d.Name = "Con3d";
      FormulaData Con4d = OSTd < REF(OSTd, 1); Con4d.Name = "Con4d";

      FormulaData Con1e = OSTe >= 50; Con1e.Name = "Con1e";
      FormulaData Con2e = OSTe < 50; Con2e.Name = "Con2e";
      FormulaData Con3e = OSTe > REF(OSTe, 1); Con3e.Name = "Con3e";
      FormulaData Con4e = OSTe < REF(OSTe, 1); Con4e.Name = "Con4e";

      FormulaData Con1f = OSTf >= 50; Con1f.Name = "Con1f";
      FormulaData Con2f = OSTf < 50; Con2f.Name = "Con2f";
      FormulaData Con3f = OSTf > REF(OSTf, 1); Con3f.Name = "Con3f";
      FormulaData Con4f = OSTf < REF(OSTf, 1); Con4f.Name = "Con4f";

      FormulaData Con1g = OSTg >= 50; Con1g.Name = "Con1g";
      FormulaData Con2g = OSTg < 50; Con2g.Name = "Con2g";
      FormulaData Con3g = OSTg > REF(OSTg, 1); Con3g.Name = "Con3g";
      FormulaData Con4g = OSTg < REF(OSTg, 1); Con4g.Name = "Con4g";

      FormulaData Con1h = OSTh >= 50; Con1h.Name = "Con1h";
      FormulaData Con2h = OSTh < 50; Con2h.Name = "Con2h";
      FormulaData Con3h = OSTh > REF(OSTh, 1); Con3h.Name = "Con3h";
      FormulaData Con4h = OSTh < REF(OSTh, 1); Con4h.Name = "Con4h";

      FormulaData Con1i = OSTi >= 50; Con1i.Name = "Con1i";
      FormulaData Con2i = OSTi < 50; Con2i.Name = "Con2i";
      FormulaData Con3i = OSTi > REF(OSTi, 1); Con3i.Name = "Con3i";
      FormulaData Con4i = OSTi < REF(OSTi, 1); Con4i.Name = "Con4i";

      FormulaData Con1j = OSTj >= 50; Con1j.Name = "Con1j";
      FormulaData Con2j = OSTj < 50; Con2j.Name = "Con2j";
      FormulaData Con3j = OSTj > REF(OSTj, 1); Con3j.Name = "Con3j";
      FormulaData Con4j = OSTj < REF(OSTj, 1); Con4j.Name = "Con4j";

      FormulaData Con1k = OSTk >= 50; Con1k.Name = "Con1k";
      FormulaData Con2k = OSTk < 50; Con2k.Name = "Con2k";
      FormulaData Con3k = OSTk > REF(OSTk, 1); Con3k.Name = "Con3k";
      FormulaData Con4k = OSTk < REF(OSTk, 1); Con4k.Name = "Con4k";

      FormulaData Con1l = OSTl >= 50; Con1l.Name = "Con1l";
      FormulaData Con2l = OSTl < 50; Con2l.Name = "Con2l";
      FormulaData Con3l = OSTl > REF(OSTl, 1); Con3l.Name = "Con3l";
      FormulaData Con4l = OSTl < REF(OSTl, 1); Con4l.Name = "Con4l";

      FormulaData Con1m = OSTm >= 50; Con1m.Name = "Con1m";
      FormulaData Con2m = OSTm < 50; Con2m.Name = "Con2m";
      FormulaData Con3m = OSTm > REF(OSTm, 1); Con3m.Name = "Con3m";
      FormulaData Con4m = OSTm < REF(OSTm, 1); Con4m.Name = "Con4m";

      FormulaData Con1n = OSTn >= 50; Con1n.Name = "Con1n";
      FormulaData Con2n = OSTn < 50; Con2n.Name = "Con2n";
      FormulaData Con3n = OSTn > REF(OSTn, 1); Con3n.Name = "Con3n";
      FormulaData Con4n = OSTn < REF(OSTn, 1); Con4n.Name = "Con4n";

      FormulaData Con1o = OSTo >= 50; Con1o.Name = "Con1o";
      FormulaData Con2o = OSTo < 50; Con2o.Name = "Con2o";
      FormulaData Con3o = OSTo > REF(OSTo, 1); Con3o.Name = "Con3o";
      FormulaData Con4o = OSTo < REF(OSTo, 1); Con4o.Name = "Con4o";

      FormulaData Con1p = OSTp >= 50; Con1p.Name = "Con1p";
      FormulaData Con2p = OSTp < 50; Con2p.Name = "Con2p";
      FormulaData Con3p = OSTp > REF(OSTp, 1); Con3p.Name = "Con3p";
      FormulaData Con4p = OSTp < REF(OSTp, 1); Con4p.Name = "Con4p";

      FormulaData Con1q = OSTq >= 50; Con1q.Name = "Con1q";
      FormulaData Con2q = OSTq < 50; Con2q.Name = "Con2q";
      FormulaData Con3q = OSTq > REF(OSTq, 1); Con3q.Name = "Con3q";
      FormulaData Con4q = OSTq < REF(OSTq, 1); Con4q.Name = "Con4q";

      FormulaData Con1r = OSTr >= 50; Con1r.Name = "Con1r";
      FormulaData Con2r = OSTr < 50; Con2r.Name = "Con2r";
      FormulaData Con3r = OSTr > REF(OSTr, 1); Con3r.Name = "Con3r";
      FormulaData Con4r = OSTr < REF(OSTr, 1); Con4r.Name = "Con4r";

      // Last block, for OSTs. Its states reach the output only through BullRises, BullFalls,
      // BearFalls, BearRises and Waves.
      FormulaData Con1s = OSTs >= 50; Con1s.Name = "Con1s";
      FormulaData Con2s = OSTs < 50; Con2s.Name = "Con2s";
      FormulaData Con3s = OSTs > REF(OSTs, 1); Con3s.Name = "Con3s";
      FormulaData Con4s = OSTs < REF(OSTs, 1); Con4s.Name = "Con4s";

      // Each flag is nonzero only when both of its states hold. At or above 50 and rising scores
      // 2; at or above 50 and falling scores 1; below 50 and falling scores -2; below 50 and
      // rising scores -1. Because Con1/Con2 and Con3/Con4 exclude each other, at most one of the
      // four flags is nonzero on any bar.
      FormulaData BullRisea = IF(Con1a & Con3a, 2, 0); BullRisea.Name = "BullRisea";
      FormulaData BullFalla = IF(Con1a & Con4a, 1, 0); BullFalla.Name = "BullFalla";
      FormulaData BearFalla = IF(Con2a & Con4a, -2, 0); BearFalla.Name = "BearFalla";
      FormulaData BearRisea = IF(Con2a & Con3a, -1, 0); BearRisea.Name = "BearRisea";

      // Same scoring for OSTb. Keeping the values 2, 1, -2 and -1 the same for every letter is
      // what makes Wave values comparable between series.
      FormulaData BullRiseb = IF(Con1b & Con3b, 2, 0); BullRiseb.Name = "BullRiseb";
      FormulaData BullFallb = IF(Con1b & Con4b, 1, 0); BullFallb.Name = "BullFallb";
      FormulaData BearFallb = IF(Con2b & Con4b, -2, 0); BearFallb.Name = "BearFallb";
      FormulaData BearRiseb = IF(Con2b & Con3b, -1, 0); BearRiseb.Name = "BearRiseb";

      FormulaData BullRisec = IF(Con1c & Con3c, 2, 0); BullRisec.Name = "BullRisec";
      FormulaData BullFallc = IF(Con1c & Con4c, 1, 0); BullFallc.Name = "BullFallc";
      FormulaData BearFallc = IF(Con2c & Con4c, -2, 0); BearFallc.Name = "BearFallc";
      FormulaData BearRisec = IF(Con2c & Con3c, -1, 0); BearRisec.Name = "BearRisec";

      FormulaData BullRised = IF(Con1d & Con3d, 2, 0); BullRised.Name = "BullRised";
      FormulaData BullFalld = IF(Con1d & Con4d, 1, 0); BullFalld.Name = "BullFalld";
      FormulaData BearFalld = IF(Con2d & Con4d, -2, 0); BearFalld.Name = "BearFalld";
      FormulaData BearRised = IF(Con2d & Con3d, -1, 0); BearRised.Name = "BearRised";

      FormulaData BullRisee = IF(Con1e & Con3e, 2, 0); BullRisee.Name = "BullRisee";
      FormulaData BullFalle = IF(Con1e & Con4e, 1, 0); BullFalle.Name = "BullFalle";
      FormulaData BearFalle = IF(Con2e & Con4e, -2, 0); BearFalle.Name = "BearFalle";
      FormulaData BearRisee = IF(Con2e & Con3e, -1, 0); BearRisee.Name = "BearRisee";

      FormulaData BullRisef = IF(Con1f & Con3f, 2, 0); BullRisef.Name = "BullRisef";
      FormulaData BullFallf = IF(Con1f & Con4f, 1, 0); BullFallf.Name = "BullFallf";
      FormulaData BearFallf = IF(Con2f & Con4f, -2, 0); BearFallf.Name = "BearFallf";
      FormulaData BearRisef = IF(Con2f & Con3f, -1, 0); BearRisef.Name = "BearRisef";

      FormulaData BullRiseg = IF(Con1g & Con3g, 2, 0); BullRiseg.Name = "BullRiseg";
      FormulaData BullFallg = IF(Con1g & Con4g, 1, 0); BullFallg.Name = "BullFallg";
      FormulaData BearFallg = IF(Con2g & Con4g, -2, 0); BearFallg.Name = "BearFallg";
      FormulaData BearRiseg = IF(Con2g & Con3g, -1, 0); BearRiseg.Name = "BearRiseg";

      FormulaData BullRiseh = IF(Con1h & Con3h, 2, 0); BullRiseh.Name = "BullRiseh";
      FormulaData BullFallh = IF(Con1h & Con4h, 1, 0); BullFallh.Name = "BullFallh";
      FormulaData BearFallh = IF(Con2h & Con4h, -2, 0); BearFallh.Name = "BearFallh";
      FormulaData BearRiseh = IF(Con2h & Con3h, -1, 0); BearRiseh.Name = "BearRiseh";

      FormulaData BullRisei = IF(Con1i & Con3i, 2, 0); BullRisei.Name = "BullRisei";
      FormulaData BullFalli = IF(Con1i & Con4i, 1, 0); BullFalli.Name = "BullFalli";
      FormulaData BearFalli = IF(Con2i & Con4i, -2, 0); BearFalli.Name = "BearFalli";
      FormulaData BearRisei = IF(Con2i & Con3i, -1, 0); BearRisei.Name = "BearRisei";

      FormulaData BullRisej = IF(Con1j & Con3j, 2, 0); BullRisej.Name = "BullRisej";
      FormulaData BullFallj = IF(Con1j & Con4j, 1, 0); BullFallj.Name = "BullFallj";
      FormulaData BearFallj = IF(Con2j & Con4j, -2, 0); BearFallj.Name = "BearFallj";
      FormulaData BearRisej = IF(Con2j & Con3j, -1, 0); BearRisej.Name = "BearRisej";

      FormulaData BullRisek = IF(Con1k & Con3k, 2, 0); BullRisek.Name = "BullRisek";
      FormulaData BullFallk = IF(Con1k & Con4k, 1, 0); BullFallk.Name = "BullFallk";
      FormulaData BearFallk = IF(Con2k & Con4k, -2, 0); BearFallk.Name = "BearFallk";
      FormulaData BearRisek = IF(Con2k & Con3k, -1, 0); BearRisek.Name = "BearRisek";

      FormulaData BullRisel = IF(Con1l & Con3l, 2, 0); BullRisel.Name = "BullRisel";
      FormulaData BullFalll = IF(Con1l & Con4l, 1, 0); BullFalll.Name = "BullFalll";
      FormulaData BearFalll = IF(Con2l & Con4l, -2, 0); BearFalll.Name = "BearFalll";
      FormulaData BearRisel = IF(Con2l & Con3l, -1, 0); BearRisel.Name = "BearRisel";

      FormulaData BullRisem = IF(Con1m & Con3m, 2, 0); BullRisem.Name = "BullRisem";
      FormulaData BullFallm = IF(Con1m & Con4m, 1, 0); BullFallm.Name = "BullFallm";
      FormulaData BearFallm = IF(Con2m & Con4m, -2, 0); BearFallm.Name = "BearFallm";
      FormulaData BearRisem = IF(Con2m & Con3m, -1, 0); BearRisem.Name = "BearRisem";

      FormulaData BullRisen = IF(Con1n & Con3n, 2, 0); BullRisen.Name = "BullRisen";
      FormulaData BullFalln = IF(Con1n & Con4n, 1, 0); BullFalln.Name = "BullFalln";
      FormulaData BearFalln = IF(Con2n & Con4n, -2, 0); BearFalln.Name = "BearFalln";
      FormulaData BearRisen = IF(Con2n & Con3n, -1, 0); BearRisen.Name = "BearRisen";

      FormulaData BullRiseo = IF(Con1o & Con3o, 2, 0); BullRiseo.Name = "BullRiseo";
      FormulaData BullFallo = IF(Con1o & Con4o, 1, 0); BullFallo.Name = "BullFallo";
      FormulaData BearFallo = IF(Con2o & Con4o, -2, 0); BearFallo.Name = "BearFallo";
      FormulaData BearRiseo = IF(Con2o & Con3o, -1, 0); BearRiseo.Name = "BearRiseo";

      FormulaData BullRisep = IF(Con1p & Con3p, 2, 0); BullRisep.Name = "BullRisep";
      FormulaData BullFallp = IF(Con1p & Con4p, 1, 0); BullFallp.Name = "BullFallp";
      FormulaData BearFallp = IF(Con2p & Con4p, -2, 0); BearFallp.Name = "BearFallp";
      FormulaData BearRisep = IF(Con2p & Con3p, -1, 0); BearRisep.Name = "BearRisep";

      FormulaData BullRiseq = IF(Con1q & Con3q, 2, 0); BullRiseq.Name = "BullRiseq";
      FormulaData BullFallq = IF(Con1q & Con4q, 1, 0); BullFallq.Name = "BullFallq";
      FormulaData BearFallq = IF(Con2q & Con4q, -2, 0); BearFallq.Name = "BearFallq";
      FormulaData BearRiseq = IF(Con2q & Con3q, -1, 0); BearRiseq.Name = "BearRiseq";

      FormulaData BullRiser = IF(Con1r & Con3r, 2, 0); BullRiser.Name = "BullRiser";
      FormulaData BullFallr = IF(Con1r & Con4r, 1, 0); BullFallr.Name = "BullFallr";
      FormulaData BearFallr = IF(Con2r & Con4r, -2, 0); BearFallr.Name = "BearFallr";
      FormulaData BearRiser = IF(Con2r & Con3r, -1, 0); BearRiser.Name = "BearRiser";

      // Scores for OSTs, the two-A combination, built the same way as every letter above.
      FormulaData BullRises = IF(Con1s & Con3s, 2, 0); BullRises.Name = "BullRises";
      FormulaData BullFalls = IF(Con1s & Con4s, 1, 0); BullFalls.Name = "BullFalls";
      FormulaData BearFalls = IF(Con2s & Con4s, -2, 0); BearFalls.Name = "BearFalls";
      FormulaData BearRises = IF(Con2s & Con3s, -1, 0); BearRises.Name = "BearRises";

      // Sum of the four flags. Since at most one is nonzero, the sum is just that flag's value.
      // Example: OSTa at 62 after 58 gives 2, at 62 after 65 gives 1, at 40 after 45 gives -2, and
      // at 40 after 35 gives -1. An OST equal to its previous value gives 0.
      FormulaData Wavea = BullRisea + BullFalla + BearFalla + BearRisea; Wavea.Name = "Wavea";
      FormulaData Waveb = BullRiseb + BullFallb + BearFallb + BearRiseb; Waveb.Name = "Waveb";
      FormulaData Wavec = BullRisec + BullFallc + BearFallc + BearRisec; Wavec.Name = "Wavec";
      FormulaData Waved = BullRised + BullFalld + BearFalld + BearRised; Waved.Name = "Waved";
      FormulaData Wavee = BullRisee + BullFalle + BearFalle + BearRisee; Wavee.Name = "Wavee";
      FormulaData Wavef = BullRisef + BullFallf + BearFallf + BearRisef; Wavef.Name = "Wavef";
      FormulaData Waveg = BullRiseg + BullFallg + BearFallg + BearRiseg; Waveg.Name = "Waveg";
      FormulaData Waveh = BullRiseh + BullFallh + BearFallh + BearRiseh; Waveh.Name = "Waveh";
      FormulaData Wavei = BullRisei + BullFalli + BearFalli + BearRisei; Wavei.Name = "Wavei";
      FormulaData Wavej = BullRisej + BullFallj + BearFallj + BearRisej; Wavej.Name = "Wavej";
      FormulaData Wavek = BullRisek + BullFallk + BearFallk + BearRisek; Wavek.Name = "Wavek";
      FormulaData Wavel = BullRisel + BullFalll + BearFalll + BearRisel; Wavel.Name = "Wavel";
      FormulaData Wavem = BullRisem + BullFallm + BearFallm + BearRisem; Wavem.Name = "Wavem";
      FormulaData Waven = BullRisen + BullFalln + BearFalln + BearRisen; Waven.Name = "Waven";
      FormulaData Waveo = BullRiseo + BullFallo + BearFallo + BearRiseo; Waveo.Name = "Waveo";
      FormulaData Wavep = BullRisep + BullFallp + BearFallp + BearRisep; Wavep.Name = "Wavep";
      FormulaData Waveq = BullRiseq + BullFallq + BearFallq + BearRiseq; Waveq.Name = "Waveq";
      FormulaData Waver = BullRiser + BullFallr + BearFallr + BearRiser; Waver.Name = "Waver";
      // Waves carries the same five-valued code for OSTs.
      FormulaData Waves = BullRises + BullFalls + BearFalls + BearRises; Waves.Name = "Waves";

      // REF with offsets 1 to 4 lags Wavea by that many bars, so together with Wavea the output
      // holds the code for the current bar and the four before it. Example: if Wavea over five
      // bars reads -1, -1, 1, 2, 2 (oldest first), then on the last bar R1Wavea = 2, R2Wavea = 1,
      // R3Wavea = -1 and R4Wavea = -1.
      FormulaData R1Wavea = REF(Wavea, 1); R1Wavea.Name = "R1Wavea";
      FormulaData R2Wavea = REF(Wavea, 2); R2Wavea.Name = "R2Wavea";
      FormulaData R3Wavea = REF(Wavea, 3); R3Wavea.Name = "R3Wavea";
      FormulaData R4Wavea = REF(Wavea, 4); R4Wavea.Name = "R4Wavea";

      // Same lags for Waveb. Every block through Waves uses offsets 1 to 4 in this order, matching
      // the R1 to R4 order of each letter in the returned array.
      FormulaData R1Waveb = REF(Waveb, 1); R1Waveb.Name = "R1Waveb";
      FormulaData R2Waveb = REF(Waveb, 2); R2Waveb.Name = "R2Waveb";
      FormulaData R3Waveb = REF(Waveb, 3); R3Waveb.Name = "R3Waveb";
      FormulaData R4Waveb = REF(Waveb, 4); R4Waveb.Name = "R4Waveb";

      FormulaData R1Wavec = REF(Wavec, 1); R1Wavec.Name = "R1Wavec";
      FormulaData R2Wavec = REF(Wavec, 2); R2Wavec.Name = "R2Wavec";
      FormulaData R3Wavec = REF(Wavec, 3); R3Wavec.Name = "R3Wavec";
      FormulaData R4Wavec = REF(Wavec, 4); R4Wavec.Name = "R4Wavec";

      FormulaData R1Waved = REF(Waved, 1); R1Waved.Name = "R1Waved";
      FormulaData R2Waved = REF(Waved, 2); R2Waved.Name = "R2Waved";
      FormulaData R3Waved = REF(Waved, 3); R3Waved.Name = "R3Waved";
      FormulaData R4Waved = REF(Waved, 4); R4Waved.Name = "R4Waved";

      FormulaData R1Wavee = REF(Wavee, 1); R1Wavee.Name = "R1Wavee";
      FormulaData R2Wavee = REF(Wavee, 2); R2Wavee.Name = "R2Wavee";
      FormulaData R3Wavee = REF(Wavee, 3); R3Wavee.Name = "R3Wavee";
      FormulaData R4Wavee = REF(Wavee, 4); R4Wavee.Name = "R4Wavee";

      FormulaData R1Wavef = REF(Wavef, 1); R1Wavef.Name = "R1Wavef";
      FormulaData R2Wavef = REF(Wavef, 2); R2Wavef.Name = "R2Wavef";
      FormulaData R3Wavef = REF(Wavef, 3); R3Wavef.Name = "R3Wavef";
      FormulaData R4Wavef = REF(Wavef, 4); R4Wavef.Name = "R4Wavef";

      FormulaData R1Waveg = REF(Waveg, 1); R1Waveg.Name = "R1Waveg";
      FormulaData R2Waveg = REF(Waveg, 2); R2Waveg.Name = "R2Waveg";
      FormulaData R3Waveg = REF(Waveg, 3); R3Waveg.Name = "R3Waveg";
      FormulaData R4Waveg = REF(Waveg, 4); R4Waveg.Name = "R4Waveg";

      FormulaData R1Waveh = REF(Waveh, 1); R1Waveh.Name = "R1Waveh";
      FormulaData R2Waveh = REF(Waveh, 2); R2Waveh.Name = "R2Waveh";
      FormulaData R3Waveh = REF(Waveh, 3); R3Waveh.Name = "R3Waveh";
      FormulaData R4Waveh = REF(Waveh, 4); R4Waveh.Name = "R4Waveh";

      FormulaData R1Wavei = REF(Wavei, 1); R1Wavei.Name = "R1Wavei";
      FormulaData R2Wavei = REF(Wavei, 2); R2Wavei.Name = "R2Wavei";
      FormulaData R3Wavei = REF(Wavei, 3); R3Wavei.Name = "R3Wavei";
      FormulaData R4Wavei = REF(Wavei, 4); R4Wavei.Name = "R4Wavei";

      FormulaData R1Wavej = REF(Wavej, 1); R1Wavej.Name = "R1Wavej";
      FormulaData R2Wavej = REF(Wavej, 2); R2Wavej.Name = "R2Wavej";
      FormulaData R3Wavej = REF(Wavej, 3); R3Wavej.Name = "R3Wavej";
      FormulaData R4Wavej = REF(Wavej, 4); R4Wavej.Name = "R4Wavej";

      FormulaData R1Wavek = REF(Wavek, 1); R1Wavek.Name = "R1Wavek";
      FormulaData R2Wavek = REF(Wavek, 2); R2Wavek.Name = "R2Wavek";
      FormulaData R3Wavek = REF(Wavek, 3); R3Wavek.Name = "R3Wavek";
      FormulaData R4Wavek = REF(Wavek, 4); R4Wavek.Name = "R4Wavek";

      FormulaData R1Wavel = REF(Wavel, 1); R1Wavel.Name = "R1Wavel";
      FormulaData R2Wavel = REF(Wavel, 2); R2Wavel.Name = "R2Wavel";
      FormulaData R3Wavel = REF(Wavel, 3); R3Wavel.Name = "R3Wavel";
      FormulaData R4Wavel = REF(Wavel, 4); R4Wavel.Name = "R4Wavel";

      FormulaData R1Wavem = REF(Wavem, 1); R1Wavem.Name = "R1Wavem";
      FormulaData R2Wavem = REF(Wavem, 2); R2Wavem.Name = "R2Wavem";
      FormulaData R3Wavem = REF(Wavem, 3); R3Wavem.Name = "R3Wavem";
      FormulaData R4Wavem = REF(Wavem, 4); R4Wavem.Name = "R4Wavem";

      FormulaData R1Waven = REF(Waven, 1); R1Waven.Name = "R1Waven";
      FormulaData R2Waven = REF(Waven, 2); R2Waven.Name = "R2Waven";
      FormulaData R3Waven = REF(Waven, 3); R3Waven.Name = "R3Waven";
      FormulaData R4Waven = REF(Waven, 4); R4Waven.Name = "R4Waven";

      FormulaData R1Waveo = REF(Waveo, 1); R1Waveo.Name = "R1Waveo";
      FormulaData R2Waveo = REF(Waveo, 2); R2Waveo.Name = "R2Waveo";
      FormulaData R3Waveo = REF(Waveo, 3); R3Waveo.Name = "R3Waveo";
      FormulaData R4Waveo = REF(Waveo, 4); R4Waveo.Name = "R4Waveo";

      FormulaData R1Wavep = REF(Wavep, 1); R1Wavep.Name = "R1Wavep";
      FormulaData R2Wavep = REF(Wavep, 2); R2Wavep.Name = "R2Wavep";
      FormulaData R3Wavep = REF(Wavep, 3); R3Wavep.Name = "R3Wavep";
      FormulaData R4Wavep = REF(Wavep, 4); R4Wavep.Name = "R4Wavep";

      FormulaData R1Waveq = REF(Waveq, 1); R1Waveq.Name = "R1Waveq";
      FormulaData R2Waveq = REF(Waveq, 2); R2Waveq.Name = "R2Waveq";
      FormulaData R3Waveq = REF(Waveq, 3); R3Waveq.Name = "R3Waveq";
      FormulaData R4Waveq = REF(Waveq, 4); R4Waveq.Name = "R4Waveq";

      FormulaData R1Waver = REF(Waver, 1); R1Waver.Name = "R1Waver";
      FormulaData R2Waver = REF(Waver, 2); R2Waver.Name = "R2Waver";
      FormulaData R3Waver = REF(Waver, 3); R3Waver.Name = "R3Waver";
      FormulaData R4Waver = REF(Waver, 4); R4Waver.Name = "R4Waver";

      FormulaData R1Waves = REF(Waves, 1); R1Waves.Name = "R1Waves";
      FormulaData R2Waves = REF(Waves, 2); R2Waves.Name = "R2Waves";
      FormulaData R3Waves = REF(Waves, 3); R3Waves.Name = "R3Waves";
      FormulaData R4Waves = REF(Waves, 4); R4Waves.Name = "R4Waves";

      // OST:OSTAverage::2
      FormulaData Siga = IF(CROSSABOVE(OSTa, OAvga), 1, IF(CROSSBELOW(OSTa, OAvga), -1, 0)); Siga.Name = "Siga";
      // Like Siga above, each Sig line gives 1 on a bar where OST crosses above its OAvg, -1 where
      // it crosses below, and 0 otherwise. The crossing-above test sits in the outer IF, so if
      // both tests held on one bar, 1 would win.
      FormulaData Sigb = IF(CROSSABOVE(OSTb, OAvgb), 1, IF(CROSSBELOW(OSTb, OAvgb), -1, 0)); Sigb.Name = "Sigb";
      FormulaData Sigc = IF(CROSSABOVE(OSTc, OAvgc), 1, IF(CROSSBELOW(OSTc, OAvgc), -1, 0)); Sigc.Name = "Sigc";
      FormulaData Sigd = IF(CROSSABOVE(OSTd, OAvgd), 1, IF(CROSSBELOW(OSTd, OAvgd), -1, 0)); Sigd.Name = "Sigd";
      FormulaData Sige = IF(CROSSABOVE(OSTe, OAvge), 1, IF(CROSSBELOW(OSTe, OAvge), -1, 0)); Sige.Name = "Sige";
      FormulaData Sigf = IF(CROSSABOVE(OSTf, OAvgf), 1, IF(CROSSBELOW(OSTf, OAvgf), -1, 0)); Sigf.Name = "Sigf";
      FormulaData Sigg = IF(CROSSABOVE(OSTg, OAvgg), 1, IF(CROSSBELOW(OSTg, OAvgg), -1, 0)); Sigg.Name = "Sigg";
      FormulaData Sigh = IF(CROSSABOVE(OSTh, OAvgh), 1, IF(CROSSBELOW(OSTh, OAvgh), -1, 0)); Sigh.Name = "Sigh";
      FormulaData Sigi = IF(CROSSABOVE(OSTi, OAvgi), 1, IF(CROSSBELOW(OSTi, OAvgi), -1, 0)); Sigi.Name = "Sigi";
      FormulaData Sigj = IF(CROSSABOVE(OSTj, OAvgj), 1, IF(CROSSBELOW(OSTj, OAvgj), -1, 0)); Sigj.Name = "Sigj";
      FormulaData Sigk = IF(CROSSABOVE(OSTk, OAvgk), 1, IF(CROSSBELOW(OSTk, OAvgk), -1, 0)); Sigk.Name = "Sigk";
      FormulaData Sigl = IF(CROSSABOVE(OSTl, OAvgl), 1, IF(CROSSBELOW(OSTl, OAvgl), -1, 0)); Sigl.Name = "Sigl";
      FormulaData Sigm = IF(CROSSABOVE(OSTm, OAvgm), 1, IF(CROSSBELOW(OSTm, OAvgm), -1, 0)); Sigm.Name = "Sigm";
      FormulaData Sign = IF(CROSSABOVE(OSTn, OAvgn), 1, IF(CROSSBELOW(OSTn, OAvgn), -1, 0)); Sign.Name = "Sign";
      FormulaData Sigo = IF(CROSSABOVE(OSTo, OAvgo), 1, IF(CROSSBELOW(OSTo, OAvgo), -1, 0)); Sigo.Name = "Sigo";
      FormulaData Sigp = IF(CROSSABOVE(OSTp, OAvgp), 1, IF(CROSSBELOW(OSTp, OAvgp), -1, 0)); Sigp.Name = "Sigp";
      FormulaData Sigq = IF(CROSSABOVE(OSTq, OAvgq), 1, IF(CROSSBELOW(OSTq, OAvgq), -1, 0)); Sigq.Name = "Sigq";
      FormulaData Sigr = IF(CROSSABOVE(OSTr, OAvgr), 1, IF(CROSSBELOW(OSTr, OAvgr), -1, 0)); Sigr.Name = "Sigr";
      // Crossing code for the two-A combination OSTs against OAvgs.
      FormulaData Sigs = IF(CROSSABOVE(OSTs, OAvgs), 1, IF(CROSSBELOW(OSTs, OAvgs), -1, 0)); Sigs.Name = "Sigs";

      // A level rather than a crossing: 1 whenever OST is at or above OAvg, ties included, and 0
      // otherwise, so Sig2 never reads -1. If MA is a plain two-bar mean, Sig2 is 1 exactly when
      // OST did not fall since the previous bar.
      FormulaData Sig2a = IF(OSTa >= OAvga, 1, 0); Sig2a.Name = "Sig2a";
      FormulaData Sig2b = IF(OSTb >= OAvgb, 1, 0); Sig2b.Name = "Sig2b";
      FormulaData Sig2c = IF(OSTc >= OAvgc, 1, 0); Sig2c.Name = "Sig2c";
      FormulaData Sig2d = IF(OSTd >= OAvgd, 1, 0); Sig2d.Name = "Sig2d";
      FormulaData Sig2e = IF(OSTe >= OAvge, 1, 0); Sig2e.Name = "Sig2e";
      FormulaData Sig2f = IF(OSTf >= OAvgf, 1, 0); Sig2f.Name = "Sig2f";
      FormulaData Sig2g = IF(OSTg >= OAvgg, 1, 0); Sig2g.Name = "Sig2g";
      FormulaData Sig2h = IF(OSTh >= OAvgh, 1, 0); Sig2h.Name = "Sig2h";
      FormulaData Sig2i = IF(OSTi >= OAvgi, 1, 0); Sig2i.Name = "Sig2i";
      FormulaData Sig2j = IF(OSTj >= OAvgj, 1, 0); Sig2j.Name = "Sig2j";
      FormulaData Sig2k = IF(OSTk >= OAvgk, 1, 0); Sig2k.Name = "Sig2k";
      FormulaData Sig2l = IF(OSTl >= OAvgl, 1, 0); Sig2l.Name = "Sig2l";
      FormulaData Sig2m = IF(OSTm >= OAvgm, 1, 0); Sig2m.Name = "Sig2m";
      FormulaData Sig2n = IF(OSTn >= OAvgn, 1, 0); Sig2n.Name = "Sig2n";
      FormulaData Sig2o = IF(OSTo >= OAvgo, 1, 0); Sig2o.Name = "Sig2o";
      FormulaData Sig2p = IF(OSTp >= OAvgp, 1, 0); Sig2p.Name = "Sig2p";
      FormulaData Sig2q = IF(OSTq >= OAvgq, 1, 0); Sig2q.Name = "Sig2q";
      FormulaData Sig2r = IF(OSTr >= OAvgr, 1, 0); Sig2r.Name = "Sig2r";
      FormulaData Sig2s = IF(OSTs >= OAvgs, 1, 0); Sig2s.Name = "Sig2s";

      // Bands around the 34-bar MA of OST, set 1.3185 STD above and below, so they are 2.637 STD
      // apart. Example: an MA of 50 and an STD of 10 give UZa = 63.185 and LZa = 36.815. The
      // window of 34 is the longest applied to any OST series.
      FormulaData UZa = MA(OSTa, 34) + 1.3185 * STD(OSTa, 34); UZa.Name = "UZa";
      FormulaData LZa = MA(OSTa, 34) - 1.3185 * STD(OSTa, 34); LZa.Name = "LZa";
      // Same band construction for OSTb. Changing 34 or 1.3185 in only one line of a pair would
      // make UZ and LZ asymmetric about the MA.
      FormulaData UZb = MA(OSTb, 34) + 1.3185 * STD(OSTb, 34); UZb.Name = "UZb";
      FormulaData LZb = MA(OSTb, 34) - 1.3185 * STD(OSTb, 34); LZb.Name = "LZb";
      FormulaData UZc = MA(OSTc, 34) + 1.3185 * STD(OSTc, 34); UZc.Name = "UZc";
      FormulaData LZc = MA(OSTc, 34) - 1.3185 * STD(OSTc, 34); LZc.Name = "LZc";
      FormulaData UZd = MA(OSTd, 34) + 1.3185 * STD(OSTd, 34); UZd.Name = "UZd";
      FormulaData LZd = MA(OSTd, 34) - 1.3185 * STD(OSTd, 34); LZd.Name = "LZd";
      FormulaData UZe = MA(OSTe, 34) + 1.3185 * STD(OSTe, 34); UZe.Name = "UZe";
      FormulaData LZe = MA(OSTe, 34) - 1.3185 * STD(OSTe, 34); LZe.Name = "LZe";
      FormulaData UZf = MA(OSTf, 34) + 1.3185 * STD(OSTf, 34); UZf.Name = "UZf";
      FormulaData LZf = MA(OSTf, 34) - 1.3185 * STD(OSTf, 34); LZf.Name = "LZf";
      FormulaData UZg = MA(OSTg, 34) + 1.3185 * STD(OSTg, 34); UZg.Name = "UZg";
      FormulaData LZg = MA(OSTg, 34) - 1.3185 * STD(OSTg, 34); LZg.Name = "LZg";
      FormulaData UZh = MA(OSTh, 34) + 1.3185 * STD(OSTh, 34); UZh.Name = "UZh";
      FormulaData LZh = MA(OSTh, 34) - 1.3185 * STD(OSTh, 34); LZh.Name = "LZh";
      FormulaData UZi = MA(OSTi, 34) + 1.3185 * STD(OSTi, 34); UZi.Name = "UZi";
      FormulaData LZi = MA(OSTi, 34) - 1.3185 * STD(OSTi, 34); LZi.Name = "LZi";
      FormulaData UZj = MA(OSTj, 34) + 1.3185 * STD(OSTj, 34); UZj.Name = "UZj";
      FormulaData LZj = MA(OSTj, 34) - 1.3185 * STD(OSTj, 34); LZj.Name = "LZj";
      FormulaData UZk = MA(OSTk, 34) + 1.3185 * STD(OSTk, 34); UZk.Name = "UZk";
      FormulaData LZk = MA(OSTk, 34) - 1.3185 * STD(OSTk, 34); LZk.Name = "LZk";
      FormulaData UZl = MA(OSTl, 34) + 1.3185 * STD(OSTl, 34); UZl.Name = "UZl";
      FormulaData LZl = MA(OSTl, 34) - 1.3185 * STD(OSTl, 34); LZl.Name = "LZl";
      FormulaData UZm = MA(OSTm, 34) + 1.3185 * STD(OSTm, 34); UZm.Name = "UZm";
      FormulaData LZm = MA(OSTm, 34) - 1.3185 * STD(OSTm, 34); LZm.Name = "LZm";
      FormulaData UZn = MA(OSTn, 34) + 1.3185 * STD(OSTn, 34); UZn.Name = "UZn";
      FormulaData LZn = MA(OSTn, 34) - 1.3185 * STD(OSTn, 34); LZn.Name = "LZn";
      FormulaData UZo = MA(OSTo, 34) + 1.3185 * STD(OSTo, 34); UZo.Name = "UZo";
      FormulaData LZo = MA(OSTo, 34) - 1.3185 * STD(OSTo, 34); LZo.Name = "LZo";
      FormulaData UZp = MA(OSTp, 34) + 1.3185 * STD(OSTp, 34); UZp.Name = "UZp";
      FormulaData LZp = MA(OSTp, 34) - 1.3185 * STD(OSTp, 34); LZp.Name = "LZp";
      FormulaData UZq = MA(OSTq, 34) + 1.3185 * STD(OSTq, 34); UZq.Name = "UZq";
      FormulaData LZq = MA(OSTq, 34) - 1.3185 * STD(OSTq, 34); LZq.Name = "LZq";
      FormulaData UZr = MA(OSTr, 34) + 1.3185 * STD(OSTr, 34); UZr.Name = "UZr";
      FormulaData LZr = MA(OSTr, 34) - 1.3185 * STD(OSTr, 34); LZr.Name = "LZr";
      // Bands for OSTs, built with the same window and multiplier as every other letter.
      FormulaData UZs = MA(OSTs, 34) + 1.3185 * STD(OSTs, 34); UZs.Name = "UZs";
      FormulaData LZs = MA(OSTs, 34) - 1.3185 * STD(OSTs, 34); LZs.Name = "LZs";

      // 1 when OST is strictly above UZ, -1 when strictly below LZ, and 0 inside or exactly on a
      // band. Example: with UZa 63.185 and LZa 36.815, OSTa = 70 gives 1, 30 gives -1 and 50 gives
      // 0. If STD is 0, the bands meet at the MA and only an OST equal to it reads 0.
      FormulaData Zonea = IF(OSTa > UZa, 1, IF(OSTa < LZa, -1, 0)); Zonea.Name = "Zonea";
      FormulaData Zoneb = IF(OSTb > UZb, 1, IF(OSTb < LZb, -1, 0)); Zoneb.Name = "Zoneb";
      FormulaData Zonec = IF(OSTc > UZc, 1, IF(OSTc < LZc, -1, 0)); Zonec.Name = "Zonec";
      FormulaData Zoned = IF(OSTd > UZd, 1, IF(OSTd < LZd, -1, 0)); Zoned.Name = "Zoned";
      FormulaData Zonee = IF(OSTe > UZe, 1, IF(OSTe < LZe, -1, 0)); Zonee.Name = "Zonee";
      FormulaData Zonef = IF(OSTf > UZf, 1, IF(OSTf < LZf, -1, 0)); Zonef.Name = "Zonef";
      FormulaData Zoneg = IF(OSTg > UZg, 1, IF(OSTg < LZg, -1, 0)); Zoneg.Name = "Zoneg";
      FormulaData Zoneh = IF(OSTh > UZh, 1, IF(OSTh < LZh, -1, 0)); Zoneh.Name = "Zoneh";
      FormulaData Zonei = IF(OSTi > UZi, 1, IF(OSTi < LZi, -1, 0)); Zonei.Name = "Zonei";
      FormulaData Zonej = IF(OSTj > UZj, 1, IF(OSTj < LZj, -1, 0)); Zonej.Name = "Zonej";
      FormulaData Zonek = IF(OSTk > UZk, 1, IF(OSTk < LZk, -1, 0)); Zonek.Name = "Zonek";
      FormulaData Zonel = IF(OSTl > UZl, 1, IF(OSTl < LZl, -1, 0)); Zonel.Name = "Zonel";
      FormulaData Zonem = IF(OSTm > UZm, 1, IF(OSTm < LZm, -1, 0)); Zonem.Name = "Zonem";
      FormulaData Zonen = IF(OSTn > UZn, 1, IF(OSTn < LZn, -1, 0)); Zonen.Name = "Zonen";
      FormulaData Zoneo = IF(OSTo > UZo, 1, IF(OSTo < LZo, -1, 0)); Zoneo.Name = "Zoneo";
      FormulaData Zonep = IF(OSTp > UZp, 1, IF(OSTp < LZp, -1, 0)); Zonep.Name = "Zonep";
      FormulaData Zoneq = IF(OSTq > UZq, 1, IF(OSTq < LZq, -1, 0)); Zoneq.Name = "Zoneq";
      FormulaData Zoner = IF(OSTr > UZr, 1, IF(OSTr < LZr, -1, 0)); Zoner.Name = "Zoner";
      // Zone code for OSTs against UZs and LZs.
      FormulaData Zones = IF(OSTs > UZs, 1, IF(OSTs < LZs, -1, 0)); Zones.Name = "Zones";

      // Crossing codes tested in this order: above LZ gives 1, above UZ gives 2, below UZ gives
      // -1, below LZ gives -2, otherwise 0. The first test that holds decides. So a bar satisfying
      // both upward tests reads 1, and one satisfying both downward tests (and neither upward
      // test) reads -1. Zone reports where OST sits; ZX reports only the bar on which it passes a
      // band.
      FormulaData ZXa = IF(CROSSABOVE(OSTa, LZa), 1, IF(CROSSABOVE(OSTa, UZa), 2, IF(CROSSBELOW(OSTa, UZa), -1, IF(CROSSBELOW(OSTa, LZa), -2, 0)))); ZXa.Name = "ZXa";
      // Same test order for OSTb. Reordering the nested IFs would change which code a bar with two
      // crossings gets.
      FormulaData ZXb = IF(CROSSABOVE(OSTb, LZb), 1, IF(CROSSABOVE(OSTb, UZb), 2, IF(CROSSBELOW(OSTb, UZb), -1, IF(CROSSBELOW(OSTb, LZb), -2, 0)))); ZXb.Name = "ZXb";
      FormulaData ZXc = IF(CROSSABOVE(OSTc, LZc), 1, IF(CROSSABOVE(OSTc, UZc), 2, IF(CROSSBELOW(OSTc, UZc), -1, IF(CROSSBELOW(OSTc, LZc), -2, 0)))); ZXc.Name = "ZXc";
      FormulaData ZXd = IF(CROSSABOVE(OSTd, LZd), 1, IF(CROSSABOVE(OSTd, UZd), 2, IF(CROSSBELOW(OSTd, UZd), -1, IF(CROSSBELOW(OSTd, LZd), -2, 0)))); ZXd.Name = "ZXd";
      FormulaData ZXe = IF(CROSSABOVE(OSTe, LZe), 1, IF(CROSSABOVE(OSTe, UZe), 2, IF(CROSSBELOW(OSTe, UZe), -1, IF(CROSSBELOW(OSTe, LZe), -2, 0)))); ZXe.Name = "ZXe";
      FormulaData ZXf = IF(CROSSABOVE(OSTf, LZf), 1, IF(CROSSABOVE(OSTf, UZf), 2, IF(CROSSBELOW(OSTf, UZf), -1, IF(CROSSBELOW(OSTf, LZf), -2, 0)))); ZXf.Name = "ZXf";
      FormulaData ZXg = IF(CROSSABOVE(OSTg, LZg), 1, IF(CROSSABOVE(OSTg, UZg), 2, IF(CROSSBELOW(OSTg, UZg), -1, IF(CROSSBELOW(OSTg, LZg), -2, 0)))); ZXg.Name = "ZXg";
      FormulaData ZXh = IF(CROSSABOVE(OSTh, LZh), 1, IF(CROSSABOVE(OSTh, UZh), 2, IF(CROSSBELOW(OSTh, UZh), -1, IF(CROSSBELOW(OSTh, LZh), -2, 0)))); ZXh.Name = "ZXh";
      FormulaData ZXi = IF(CROSSABOVE(OSTi, LZi), 1, IF(CROSSABOVE(OSTi, UZi), 2, IF(CROSSBELOW(OSTi, UZi), -1, IF(CROSSBELOW(OSTi, LZi), -2, 0)))); ZXi.Name = "ZXi";
      FormulaData ZXj = IF(CROSSABOVE(OSTj, LZj), 1, IF(CROSSABOVE(OSTj, UZj), 2, IF(CROSSBELOW(OSTj, UZj), -1, IF(CROSSBELOW(OSTj, LZj), -2, 0)))); ZXj.Name = "ZXj";
      FormulaData ZXk = IF(CROSSABOVE(OSTk, LZk), 1, IF(CROSSABOVE(OSTk, UZk), 2, IF(CROSSBELOW(OSTk, UZk), -1, IF(CROSSBELOW(OSTk, LZk), -2, 0)))); ZXk.Name = "ZXk";
      FormulaData ZXl = IF(CROSSABOVE(OSTl, LZl), 1, IF(CROSSABOVE(OSTl, UZl), 2, IF(CROSSBELOW(OSTl, UZl), -1, IF(CROSSBELOW(OSTl, LZl), -2, 0)))); ZXl.Name = "ZXl";
      FormulaData ZXm = IF(CROSSABOVE(OSTm, LZm), 1, IF(CROSSABOVE(OSTm, UZm), 2, IF(CROSSBELOW(OSTm, UZm), -1, IF(CROSSBELOW(OSTm, LZm), -2, 0)))); ZXm.Name = "ZXm";
      FormulaData ZXn = IF(CROSSABOVE(OSTn, LZn), 1, IF(CROSSABOVE(OSTn, UZn), 2, IF(CROSSBELOW(OSTn, UZn), -1, IF(CROSSBELOW(OSTn, LZn), -2, 0)))); ZXn.Name = "ZXn";
      FormulaData ZXo = IF(CROSSABOVE(OSTo, LZo), 1, IF(CROSSABOVE(OSTo, UZo), 2, IF(CROSSBELOW(OSTo, UZo), -1, IF(CROSSBELOW(OSTo, LZo), -2, 0)))); ZXo.Name = "ZXo";
      FormulaData ZXp = IF(CROSSABOVE(OSTp, LZp), 1, IF(CROSSABOVE(OSTp, UZp), 2, IF(CROSSBELOW(OSTp, UZp), -1, IF(CROSSBELOW(OSTp, LZp), -2, 0)))); ZXp.Name = "ZXp";
      FormulaData ZXq = IF(CROSSABOVE(OSTq, LZq), 1, IF(CROSSABOVE(OSTq, UZq), 2, IF(CROSSBELOW(OSTq, UZq), -1, IF(CROSSBELOW(OSTq, LZq), -2, 0)))); ZXq.Name = "ZXq";
      FormulaData ZXr = IF(CROSSABOVE(OSTr, LZr), 1, IF(CROSSABOVE(OSTr, UZr), 2, IF(CROSSBELOW(OSTr, UZr), -1, IF(CROSSBELOW(OSTr, LZr), -2, 0)))); ZXr.Name = "ZXr";
      // Crossing codes for OSTs. Like every ZX, it stays 0 on bars where none of the four crossing
      // tests holds.
      FormulaData ZXs = IF(CROSSABOVE(OSTs, LZs), 1, IF(CROSSABOVE(OSTs, UZs), 2, IF(CROSSBELOW(OSTs, UZs), -1, IF(CROSSBELOW(OSTs, LZs), -2, 0)))); ZXs.Name = "ZXs";
      // Packs 323 series in a fixed order: OST, OAvg, the four scores per letter, Wave, the R1 to
      // R4 lags, Sig, Sig2, UZ/LZ pairs, Zone and ZX. Adding or removing an entry shifts the
      // position of every later series in the package.
      return new FormulaPackage(new FormulaData[] {
        OSTa, OSTb, OSTc, OSTd, OSTe, OSTf, OSTg, OSTh, OSTi, OSTj, OSTk, OSTl, OSTm, OSTn, OSTo, OSTp, OSTq, OSTr, OSTs, OAvga, OAvgb, OAvgc, OAvgd, OAvge, OAvgf, OAvgg, OAvgh, OAvgi, OAvgj, OAvgk, OAvgl, OAvgm, OAvgn, OAvgo, OAvgp, OAvgq, OAvgr, OAvgs,
        BullRisea, BullFalla, BearFalla, BearRisea, BullRiseb, BullFallb, BearFallb, BearRiseb, BullRisec, BullFallc, BearFallc, BearRisec, BullRised, BullFalld, BearFalld, BearRised, BullRisee, BullFalle, BearFalle, BearRisee, BullRisef, BullFallf, BearFallf, BearRisef, BullRiseg, BullFallg, BearFallg, BearRiseg, BullRiseh, BullFallh, BearFallh, BearRiseh,
        BullRisei, BullFalli, BearFalli, BearRisei, BullRisej, BullFallj, BearFallj, BearRisej, BullRisek, BullFallk, BearFallk, BearRisek, BullRisel, BullFalll, BearFalll, BearRisel, BullRisem, BullFallm, BearFallm, BearRisem, BullRisen, BullFalln, BearFalln, BearRisen, BullRiseo, BullFallo, BearFallo, BearRiseo, BullRisep, BullFallp, BearFallp, BearRisep,
        BullRiseq, BullFallq, BearFallq, BearRiseq, BullRiser, BullFallr, BearFallr, BearRiser, BullRises, BullFalls, BearFalls, BearRises, Wavea, Waveb, Wavec, Waved, Wavee, Wavef, Waveg, Waveh, Wavei, Wavej, Wavek, Wavel, Wavem, Waven, Waveo, Wavep, Waveq, Waver, Waves,
        R1Wavea, R2Wavea, R3Wavea, R4Wavea, R1Waveb, R2Waveb, R3Waveb, R4Waveb, R1Wavec, R2Wavec, R3Wavec, R4Wavec, R1Waved, R2Waved, R3Waved, R4Waved, R1Wavee, R2Wavee, R3Wavee, R4Wavee, R1Wavef, R2Wavef, R3Wavef, R4Wavef, R1Waveg, R2Waveg, R3Waveg, R4Waveg, R1Waveh, R2Waveh, R3Waveh, R4Waveh,
        R1Wavei, R2Wavei, R3Wavei, R4Wavei, R1Wavej, R2Wavej, R3Wavej, R4Wavej, R1Wavek, R2Wavek, R3Wavek, R4Wavek, R1Wavel, R2Wavel, R3Wavel, R4Wavel, R1Wavem, R2Wavem, R3Wavem, R4Wavem, R1Waven, R2Waven, R3Waven, R4Waven, R1Waveo, R2Waveo, R3Waveo, R4Waveo, R1Wavep, R2Wavep, R3Wavep, R4Wavep,
        R1Waveq, R2Waveq, R3Waveq, R4Waveq, R1Waver, R2Waver, R3Waver, R4Waver, R1Waves, R2Waves, R3Waves, R4Waves, Siga, Sigb, Sigc, Sigd, Sige, Sigf, Sigg, Sigh, Sigi, Sigj, Sigk, Sigl, Sigm, Sign, Sigo, Sigp, Sigq, Sigr, Sigs, Sig2a, Sig2b, Sig2c, Sig2d, Sig2e, Sig2f, Sig2g, Sig2h,
        Sig2i, Sig2j, Sig2k, Sig2l, Sig2m, Sig2n, Sig2o, Sig2p, Sig2q, Sig2r, Sig2s, UZa, LZa, UZb, LZb, UZc, LZc, UZd, LZd, UZe, LZe, UZf, LZf, UZg, LZg, UZh, LZh, UZi, LZi, UZj, LZj, UZk, LZk, UZl, LZl, UZm, LZm, UZn, LZn, UZo, LZo, UZp, LZp, UZq, LZq, UZr, LZr,
        UZs, LZs, Zonea, Zoneb, Zonec, Zoned, Zonee, Zonef, Zoneg, Zoneh, Zonei, Zonej, Zonek, Zonel, Zonem, Zonen, Zoneo, Zonep, Zoneq, Zoner, Zones, ZXa, ZXb, ZXc, ZXd, ZXe, ZXf, ZXg, ZXh, ZXi, ZXj, ZXk, ZXl, ZXm, ZXn, ZXo, ZXp, ZXq, ZXr, ZXs
        }, "");
    }

    /// <summary>
    /// Fixed display string; it does not depend on the data or on any Run result.
    /// </summary>
    public override string LongName
    {
      get
      {
        return "Template";
      }
    }
    /// <summary>
    /// Returns an empty string whatever state the formula is in.
    /// </summary>
    public override string Description
    {
      get
      {
        return "";
      }
    }
  }
}//Formula Namespace
