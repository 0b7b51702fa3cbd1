/*
 * Builds twenty pairs of RWI_H and RWI_L series whose two length arguments step from (2, 5), (5,
 * 10) and so on up to (95, 100). Run turns each pair into a 0/1 flag, adds the twenty flags and
 * scales the sum by 5 to get a 0 to 100 Total with a 5-period MA beside it. It then derives a
 * change signal for each flag, plus copies of each flag at REF offsets 1 and 2. Every derived
 * series is named and gathered into one FormulaPackage that Run returns.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#nullable enable

namespace VALLATRO.HK;

/// <summary>
/// Places the formula under the HK category named in the attribute.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_RWI_5_Thru_100 : FormulaBase
{
    /// <summary>
    /// The constructor is empty, so creating an instance builds no series; all work happens inside
    /// Run.
    /// </summary>
    public HK_Oracle_Bands_20_RWI_5_Thru_100() {}

    /// <summary>
    /// No parameter is read here: every length, period and offset below is a literal, so the output
    /// depends only on the DP passed in.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // This is assigned before any series is built, so every later helper call (RWI_H, RWI_L,
        // IF, MA, REF) runs on this instance after the provider is in place. Moving this line
        // further down would run those calls before the assignment.
        base.DataProvider = DP;
        // Pair k passes the same two arguments to RWI_H and RWI_L. The first argument is 5(k-1),
        // except for k = 1 where it is 2, and the second is 5k. So pair 4 is (15, 20) and pair 20
        // is (95, 100). Each high series is styled blue and each low series red.
        FormulaData RWIH1 = RWI_H(2, 5); RWIH1.Name = "RWIH1"; RWIH1.SetAttrs("colorblue");
        FormulaData RWIL1 = RWI_L(2, 5); RWIL1.Name = "RWIL1"; RWIL1.SetAttrs("colorred");
        FormulaData RWIH2 = RWI_H(5, 10); RWIH2.Name = "RWIH2"; RWIH2.SetAttrs("colorblue");
        FormulaData RWIL2 = RWI_L(5, 10); RWIL2.Name = "RWIL2"; RWIL2.SetAttrs("colorred");
        FormulaData RWIH3 = RWI_H(10, 15); RWIH3.Name = "RWIH3"; RWIH3.SetAttrs("colorblue");
        FormulaData RWIL3 = RWI_L(10, 15); RWIL3.Name = "RWIL3"; RWIL3.SetAttrs("colorred");
        FormulaData RWIH4 = RWI_H(15, 20); RWIH4.Name = "RWIH4"; RWIH4.SetAttrs("colorblue");
        FormulaData RWIL4 = RWI_L(15, 20); RWIL4.Name = "RWIL4"; RWIL4.SetAttrs("colorred");
        FormulaData RWIH5 = RWI_H(20, 25); RWIH5.Name = "RWIH5"; RWIH5.SetAttrs("colorblue");
        FormulaData RWIL5= RWI_L(20, 25); RWIL5.Name = "RWIL5"; RWIL5.SetAttrs("colorred");
        FormulaData RWIH6 = RWI_H(25, 30); RWIH6.Name = "RWIH6"; RWIH6.SetAttrs("colorblue");
        FormulaData RWIL6 = RWI_L(25, 30); RWIL6.Name = "RWIL6"; RWIL6.SetAttrs("colorred");
        FormulaData RWIH7 = RWI_H(30, 35); RWIH7.Name = "RWIH7"; RWIH7.SetAttrs("colorblue");
        FormulaData RWIL7 = RWI_L(30, 35); RWIL7.Name = "RWIL7"; RWIL7.SetAttrs("colorred");
        FormulaData RWIH8 = RWI_H(35, 40); RWIH8.Name = "RWIH8"; RWIH8.SetAttrs("colorblue");
        FormulaData RWIL8 = RWI_L(35, 40); RWIL8.Name = "RWIL8"; RWIL8.SetAttrs("colorred");
        FormulaData RWIH9 = RWI_H(40, 45); RWIH9.Name = "RWIH9"; RWIH9.SetAttrs("colorblue");
        FormulaData RWIL9 = RWI_L(40, 45); RWIL9.Name = "RWIL9"; RWIL9.SetAttrs("colorred");
        FormulaData RWIH10 = RWI_H(45, 50); RWIH10.Name = "RWIH10"; RWIH10.SetAttrs("colorblue");
        FormulaData RWIL10 = RWI_L(45, 50); RWIL10.Name = "RWIL10"; RWIL10.SetAttrs("colorred");
        FormulaData RWIH11 = RWI_H(50, 55); RWIH11.Name = "RWIH11"; RWIH11.SetAttrs("colorblue");
        FormulaData RWIL11 = RWI_L(50, 55); RWIL11.Name = "RWIL11"; RWIL11.SetAttrs("colorred");
        FormulaData RWIH12 = RWI_H(55, 60); RWIH12.Name = "RWIH12"; RWIH12.SetAttrs("colorblue");
        FormulaData RWIL12= RWI_L(55, 60); RWIL12.Name = "RWIL12"; RWIL12.SetAttrs("colorred");
        FormulaData RWIH13 = RWI_H(60, 65); RWIH13.Name = "RWIH13"; RWIH13.SetAttrs("colorblue");
        FormulaData RWIL13 = RWI_L(60, 65); RWIL13.Name = "RWIL13"; RWIL13.SetAttrs("colorred");
        FormulaData RWIH14 = RWI_H(65, 70); RWIH14.Name = "RWIH14"; RWIH14.SetAttrs("colorblue");
        FormulaData RWIL14 = RWI_L(65, 70); RWIL14.Name = "RWIL14"; RWIL14.SetAttrs("colorred");
        FormulaData RWIH15 = RWI_H(70, 75); RWIH15.Name = "RWIH15"; RWIH15.SetAttrs("colorblue");
        FormulaData RWIL15 = RWI_L(70, 75); RWIL15.Name = "RWIL15"; RWIL15.SetAttrs("colorred");
        FormulaData RWIH16 = RWI_H(75, 80); RWIH16.Name = "RWIH16"; RWIH16.SetAttrs("colorblue");
        FormulaData RWIL16= RWI_L(75, 80); RWIL16.Name = "RWIL16"; RWIL16.SetAttrs("colorred");
        FormulaData RWIH17 = RWI_H(80, 85); RWIH17.Name = "RWIH17"; RWIH17.SetAttrs("colorblue");
        FormulaData RWIL17 = RWI_L(80, 85); RWIL17.Name = "RWIL17"; RWIL17.SetAttrs("colorred");
        FormulaData RWIH18 = RWI_H(85, 90); RWIH18.Name = "RWIH18"; RWIH18.SetAttrs("colorblue");
        FormulaData RWIL18 = RWI_L(85, 90); RWIL18.Name = "RWIL18"; RWIL18.SetAttrs("colorred");
        FormulaData RWIH19 = RWI_H(90, 95); RWIH19.Name = "RWIH19"; RWIH19.SetAttrs("colorblue");
        FormulaData RWIL19= RWI_L(90, 95); RWIL19.Name = "RWIL19"; RWIL19.SetAttrs("colorred");
        FormulaData RWIH20 = RWI_H(95, 100); RWIH20.Name = "RWIH20"; RWIH20.SetAttrs("colorblue");
        FormulaData RWIL20 = RWI_L(95, 100); RWIL20.Name = "RWIL20"; RWIL20.SetAttrs("colorred");

        // Each flag is 1 when the pair's RWI_H is at least its RWI_L and 0 otherwise, so a tie
        // counts as 1. Changing one pair's arguments affects only its own flag, its Sig and its
        // REF copies, though it can still move Total by 5.
        FormulaData A1 = IF(RWIH1 >= RWIL1, 1, 0); A1.Name = "A1";
        FormulaData A2 = IF(RWIH2 >= RWIL2, 1, 0); A2.Name = "A2";
        FormulaData A3 = IF(RWIH3 >= RWIL3, 1, 0); A3.Name = "A3";
        FormulaData A4 = IF(RWIH4 >= RWIL4, 1, 0); A4.Name = "A4";
        FormulaData A5 = IF(RWIH5 >= RWIL5, 1, 0); A5.Name = "A5";
        FormulaData A6 = IF(RWIH6 >= RWIL6, 1, 0); A6.Name = "A6";
        FormulaData A7 = IF(RWIH7 >= RWIL7, 1, 0); A7.Name = "A7";
        FormulaData A8 = IF(RWIH8 >= RWIL8, 1, 0); A8.Name = "A8";
        FormulaData A9 = IF(RWIH9 >= RWIL9, 1, 0); A9.Name = "A9";
        FormulaData A10 = IF(RWIH10 >= RWIL10, 1, 0); A10.Name = "A10";
        FormulaData A11 = IF(RWIH11 >= RWIL11, 1, 0); A11.Name = "A11";
        FormulaData A12 = IF(RWIH12 >= RWIL12, 1, 0); A12.Name = "A12";
        FormulaData A13 = IF(RWIH13 >= RWIL13, 1, 0); A13.Name = "A13";
        FormulaData A14 = IF(RWIH14 >= RWIL14, 1, 0); A14.Name = "A14";
        FormulaData A15 = IF(RWIH15 >= RWIL15, 1, 0); A15.Name = "A15";
        FormulaData A16 = IF(RWIH16 >= RWIL16, 1, 0); A16.Name = "A16";
        FormulaData A17 = IF(RWIH17 >= RWIL17, 1, 0); A17.Name = "A17";
        FormulaData A18 = IF(RWIH18 >= RWIL18, 1, 0); A18.Name = "A18";
        FormulaData A19 = IF(RWIH19 >= RWIL19, 1, 0); A19.Name = "A19";
        FormulaData A20 = IF(RWIH20 >= RWIL20, 1, 0); A20.Name = "A20";

        // Each of the twenty flags is worth 5 points, so Total spans 0 to 100. For example, with
        // 13 flags at 1, Total is 13 * 5 = 65. Adding or removing a pair without changing the
        // multiplier would move the top of that range away from 100.
        FormulaData total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 +
                             A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
        // TotalA averages Total over period 5 and is drawn in red at width 2, beside the black
        // Total of the same width.
        FormulaData totalA = MA(total, 5); totalA.Name = "TotalA"; totalA.SetAttrs("Width2,ColorRed");

        // Each flag is compared with REF(A1, 1). A step from 0 to 1 gives 1, a step from 1 to 0
        // gives -1, and an unchanged flag gives 0. Example: for flags 0, 0, 1, 1, 0 over five
        // bars, bars 2 to 5 read 0, 1, 0, -1. The inner IF is reached only when the rising test
        // fails, so the two outcomes cannot both apply on one bar.
        FormulaData A1Sig = IF( (A1 == 1 & REF(A1, 1) == 0), 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0)); A1Sig.Name = "A1Sig";
        FormulaData A2Sig = IF( (A2 == 1 & REF(A2, 1) == 0), 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0)); A2Sig.Name = "A2Sig";
        FormulaData A3Sig = IF( (A3 == 1 & REF(A3, 1) == 0), 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0)); A3Sig.Name = "A3Sig";
        FormulaData A4Sig = IF( (A4 == 1 & REF(A4, 1) == 0), 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0)); A4Sig.Name = "A4Sig";
        FormulaData A5Sig = IF( (A5 == 1 & REF(A5, 1) == 0), 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0)); A5Sig.Name = "A5Sig";
        FormulaData A6Sig = IF( (A6 == 1 & REF(A6, 1) == 0), 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0)); A6Sig.Name = "A6Sig";
        FormulaData A7Sig = IF( (A7 == 1 & REF(A7, 1) == 0), 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0)); A7Sig.Name = "A7Sig";
        FormulaData A8Sig = IF( (A8 == 1 & REF(A8, 1) == 0), 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0)); A8Sig.Name = "A8Sig";
        FormulaData A9Sig = IF( (A9 == 1 & REF(A9, 1) == 0), 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0)); A9Sig.Name = "A9Sig";
        FormulaData A10Sig = IF( (A10 == 1 & REF(A10, 1) == 0), 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0)); A10Sig.Name = "A10Sig";
        FormulaData A11Sig = IF( (A11 == 1 & REF(A11, 1) == 0), 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0)); A11Sig.Name = "A11Sig";
        FormulaData A12Sig = IF( (A12 == 1 & REF(A12, 1) == 0), 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0)); A12Sig.Name = "A12Sig";
        FormulaData A13Sig = IF( (A13 == 1 & REF(A13, 1) == 0), 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0)); A13Sig.Name = "A13Sig";
        FormulaData A14Sig = IF( (A14 == 1 & REF(A14, 1) == 0), 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0)); A14Sig.Name = "A14Sig";
        FormulaData A15Sig = IF( (A15 == 1 & REF(A15, 1) == 0), 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0)); A15Sig.Name = "A15Sig";
        FormulaData A16Sig = IF( (A16 == 1 & REF(A16, 1) == 0), 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0)); A16Sig.Name = "A16Sig";
        FormulaData A17Sig = IF( (A17 == 1 & REF(A17, 1) == 0), 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0)); A17Sig.Name = "A17Sig";
        FormulaData A18Sig = IF( (A18 == 1 & REF(A18, 1) == 0), 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0)); A18Sig.Name = "A18Sig";
        FormulaData A19Sig = IF( (A19 == 1 & REF(A19, 1) == 0), 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0)); A19Sig.Name = "A19Sig";
        FormulaData A20Sig = IF( (A20 == 1 & REF(A20, 1) == 0), 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0)); A20Sig.Name = "A20Sig";

        // Each flag is also exported at REF offsets 1 and 2, named R1Ax and R2Ax. There is one
        // line per flag, in the same order as the flags.
        FormulaData R1A1 = REF(A1, 1); R1A1.Name = "R1A1"; FormulaData R2A1 = REF(A1, 2); R2A1.Name = "R2A1";
        FormulaData R1A2 = REF(A2, 1); R1A2.Name = "R1A2"; FormulaData R2A2 = REF(A2, 2); R2A2.Name = "R2A2";
        FormulaData R1A3 = REF(A3, 1); R1A3.Name = "R1A3"; FormulaData R2A3 = REF(A3, 2); R2A3.Name = "R2A3";
        FormulaData R1A4 = REF(A4, 1); R1A4.Name = "R1A4"; FormulaData R2A4 = REF(A4, 2); R2A4.Name = "R2A4";
        FormulaData R1A5 = REF(A5, 1); R1A5.Name = "R1A5"; FormulaData R2A5 = REF(A5, 2); R2A5.Name = "R2A5";
        FormulaData R1A6 = REF(A6, 1); R1A6.Name = "R1A6"; FormulaData R2A6 = REF(A6, 2); R2A6.Name = "R2A6";
        FormulaData R1A7 = REF(A7, 1); R1A7.Name = "R1A7"; FormulaData R2A7 = REF(A7, 2); R2A7.Name = "R2A7";
        FormulaData R1A8 = REF(A8, 1); R1A8.Name = "R1A8"; FormulaData R2A8 = REF(A8, 2); R2A8.Name = "R2A8";
        FormulaData R1A9 = REF(A9, 1); R1A9.Name = "R1A9"; FormulaData R2A9 = REF(A9, 2); R2A9.Name = "R2A9";
        FormulaData R1A10 = REF(A10, 1); R1A10.Name = "R1A10"; FormulaData R2A10 = REF(A10, 2); R2A10.Name = "R2A10";
        FormulaData R1A11 = REF(A11, 1); R1A11.Name = "R1A11"; FormulaData R2A11 = REF(A11, 2); R2A11.Name = "R2A11";
        FormulaData R1A12 = REF(A12, 1); R1A12.Name = "R1A12"; FormulaData R2A12 = REF(A12, 2); R2A12.Name = "R2A12";
        FormulaData R1A13 = REF(A13, 1); R1A13.Name = "R1A13"; FormulaData R2A13 = REF(A13, 2); R2A13.Name = "R2A13";
        FormulaData R1A14 = REF(A14, 1); R1A14.Name = "R1A14"; FormulaData R2A14 = REF(A14, 2); R2A14.Name = "R2A14";
        FormulaData R1A15 = REF(A15, 1); R1A15.Name = "R1A15"; FormulaData R2A15 = REF(A15, 2); R2A15.Name = "R2A15";
        FormulaData R1A16= REF(A16, 1); R1A16.Name = "R1A16"; FormulaData R2A16 = REF(A16, 2); R2A16.Name = "R2A16";
        FormulaData R1A17 = REF(A17, 1); R1A17.Name = "R1A17"; FormulaData R2A17 = REF(A17, 2); R2A17.Name = "R2A17";
        FormulaData R1A18 = REF(A18, 1); R1A18.Name = "R1A18"; FormulaData R2A18 = REF(A18, 2); R2A18.Name = "R2A18";
        FormulaData R1A19 = REF(A19, 1); R1A19.Name = "R1A19"; FormulaData R2A19 = REF(A19, 2); R2A19.Name = "R2A19";
        FormulaData R1A20 = REF(A20, 1); R1A20.Name = "R1A20"; FormulaData R2A20 = REF(A20, 2); R2A20.Name = "R2A20";

        // The package collects 82 series in a fixed order: the twenty flags, Total, TotalA, the
        // twenty signals, then the R1/R2 pair for each flag in turn. Adding a series means naming
        // it and listing it here.
        FormulaData[] built = [A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, total, totalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20];

        // A new package is created on each Run call from the array above, with an empty string as
        // its second argument.
        return new FormulaPackage(built, "");
    }

    /// <summary>
    /// LongName is the fixed text Template and Description is empty; neither depends on the series
    /// built in Run.
    /// </summary>
    public override string LongName => "Template";

    public override string Description => "";
}
