/*
 * Builds twenty VZO series from R and V, with EMA periods running from 4 to 80 in steps of 4. Each
 * VZO is turned into an A series by passing its sign test, VZO >= 0, to IF with the literals 1 and
 * 0. The twenty A series are summed into Total, which MA then takes with 5 to give TotalA. Each A
 * series also feeds its own Sig series and two REF copies at offsets 1 and 2. Run assigns
 * DataProvider before building any series, and all intermediate state lives in locals of that
 * single call.
 */
using JalveVel.Edge.Scripting;
using FormulaPackage = JalveVel.Edge.Scripting.FormulaPackage;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class declares no fields, so nothing carries over between calls to Run except what the
    /// base class holds.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
  public class HK_Oracle_Bands_20_VZO_4_Thru_80 : JalveVel.Edge.Scripting.FormulaBase
  {
    public HK_Oracle_Bands_20_VZO_4_Thru_80()
    {
    }

    /// <summary>
    /// Builds every series in dependency order: R, then the VZO bank, then the A flags, then Total,
    /// TotalA, the Sig series and the REF copies. It returns only the last five groups in one
    /// package.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Assigned before any expression below is evaluated, so that C, V and every derived series
      // in this call are built against the provider passed in.
      DataProvider = DP;

      // The test is a strict greater-than, so a bar where C equals REF(C, 1.0) falls to the else
      // branch and contributes -V rather than zero.
      FormulaData R = IF(C > REF(C, 1.0), V, -V);
      R.Name = "R";
      // Each band divides EMA(R, n) by EMA(V, n) of the same n and scales by 100, with n equal to
      // 4 times the band number. For example, EMA(R, 4) = 30 and EMA(V, 4) = 120 give VZO1 = 100 *
      // 30 / 120 = 25. Adding or removing a band means matching edits to the A, Sig and REF
      // chains, to Total and to the returned array.
      FormulaData VZO1 = 100.0 * EMA(R, 4.0) / EMA(V, 4.0);
      VZO1.Name = "VZO1";
      FormulaData VZO2 = 100.0 * EMA(R, 8.0) / EMA(V, 8.0);
      VZO2.Name = "VZO2";
      FormulaData VZO3 = 100.0 * EMA(R, 12.0) / EMA(V, 12.0);
      VZO3.Name = "VZO3";
      FormulaData VZO4 = 100.0 * EMA(R, 16.0) / EMA(V, 16.0);
      VZO4.Name = "VZO4";
      FormulaData VZO5 = 100.0 * EMA(R, 20.0) / EMA(V, 20.0);
      VZO5.Name = "VZO5";
      FormulaData VZO6 = 100.0 * EMA(R, 24.0) / EMA(V, 24.0);
      VZO6.Name = "VZO6";
      FormulaData VZO7 = 100.0 * EMA(R, 28.0) / EMA(V, 28.0);
      VZO7.Name = "VZO7";
      FormulaData VZO8 = 100.0 * EMA(R, 32.0) / EMA(V, 32.0);
      VZO8.Name = "VZO8";
      FormulaData VZO9 = 100.0 * EMA(R, 36.0) / EMA(V, 36.0);
      VZO9.Name = "VZO9";
      FormulaData VZO10 = 100.0 * EMA(R, 40.0) / EMA(V, 40.0);
      VZO10.Name = "VZO10";
      FormulaData VZO11 = 100.0 * EMA(R, 44.0) / EMA(V, 44.0);
      VZO11.Name = "VZO11";
      FormulaData VZO12 = 100.0 * EMA(R, 48.0) / EMA(V, 48.0);
      VZO12.Name = "VZO12";
      FormulaData VZO13 = 100.0 * EMA(R, 52.0) / EMA(V, 52.0);
      VZO13.Name = "VZO13";
      FormulaData VZO14 = 100.0 * EMA(R, 56.0) / EMA(V, 56.0);
      VZO14.Name = "VZO14";
      FormulaData VZO15 = 100.0 * EMA(R, 60.0) / EMA(V, 60.0);
      VZO15.Name = "VZO15";
      FormulaData VZO16 = 100.0 * EMA(R, 64.0) / EMA(V, 64.0);
      VZO16.Name = "VZO16";
      FormulaData VZO17 = 100.0 * EMA(R, 68.0) / EMA(V, 68.0);
      VZO17.Name = "VZO17";
      FormulaData VZO18 = 100.0 * EMA(R, 72.0) / EMA(V, 72.0);
      VZO18.Name = "VZO18";
      FormulaData VZO19 = 100.0 * EMA(R, 76.0) / EMA(V, 76.0);
      VZO19.Name = "VZO19";
      FormulaData VZO20 = 100.0 * EMA(R, 80.0) / EMA(V, 80.0);
      VZO20.Name = "VZO20";
      // The comparison is >=, so a VZO of exactly 0 takes the 1 branch. IF receives only the
      // literals 1 and 0 here, which is what the Total scaling and the Sig equality tests below
      // rely on.
      FormulaData A1 = IF(VZO1 >= 0, 1, 0);
      A1.Name = "A1";
      FormulaData A2 = IF(VZO2 >= 0, 1, 0);
      A2.Name = "A2";
      FormulaData A3 = IF(VZO3 >= 0, 1, 0);
      A3.Name = "A3";
      FormulaData A4 = IF(VZO4 >= 0, 1, 0);
      A4.Name = "A4";
      FormulaData A5 = IF(VZO5 >= 0, 1, 0);
      A5.Name = "A5";
      FormulaData A6 = IF(VZO6 >= 0, 1, 0);
      A6.Name = "A6";
      FormulaData A7 = IF(VZO7 >= 0, 1, 0);
      A7.Name = "A7";
      FormulaData A8 = IF(VZO8 >= 0, 1, 0);
      A8.Name = "A8";
      FormulaData A9 = IF(VZO9 >= 0, 1, 0);
      A9.Name = "A9";
      FormulaData A10 = IF(VZO10 >= 0, 1, 0);
      A10.Name = "A10";
      FormulaData A11 = IF(VZO11 >= 0, 1, 0);
      A11.Name = "A11";
      FormulaData A12 = IF(VZO12 >= 0, 1, 0);
      A12.Name = "A12";
      FormulaData A13 = IF(VZO13 >= 0, 1, 0);
      A13.Name = "A13";
      FormulaData A14 = IF(VZO14 >= 0, 1, 0);
      A14.Name = "A14";
      FormulaData A15 = IF(VZO15 >= 0, 1, 0);
      A15.Name = "A15";
      FormulaData A16 = IF(VZO16 >= 0, 1, 0);
      A16.Name = "A16";
      FormulaData A17 = IF(VZO17 >= 0, 1, 0);
      A17.Name = "A17";
      FormulaData A18 = IF(VZO18 >= 0, 1, 0);
      A18.Name = "A18";
      FormulaData A19 = IF(VZO19 >= 0, 1, 0);
      A19.Name = "A19";
      FormulaData A20 = IF(VZO20 >= 0, 1, 0);
      A20.Name = "A20";
      // Exactly twenty A terms are multiplied by 5, so with A values of 1 or 0 Total runs from 0
      // to 100 in steps of 5. For example, 13 bands at 1 give 13 * 5 = 65. A different band count
      // with the same factor changes that top value.
      FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      // Depends on Total already being built, and uses the literal 5 independently of the band
      // count or the factor 5 above.
      FormulaData TotalA = MA(Total, 5);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");
      // The outer IF yields 1 for the pair (A1 = 1, REF(A1, 1) = 0), and the inner IF yields -1
      // for (0, 1). Both (1, 1) and (0, 0) fall through to 0. Because the tests compare against
      // exact 1 and 0, they only match cleanly while A1 holds those two literals.
      FormulaData A1Sig = IF((A1 == 1 & REF(A1, 1) == 0), 1, (IF(A1 == 0 & REF(A1, 1) == 1, -1, 0)));
      A1Sig.Name = "A1Sig";
      FormulaData A2Sig = IF((A2 == 1 & REF(A2, 1) == 0), 1, (IF(A2 == 0 & REF(A2, 1) == 1, -1, 0)));
      A2Sig.Name = "A2Sig";
      FormulaData A3Sig = IF((A3 == 1 & REF(A3, 1) == 0), 1, (IF(A3 == 0 & REF(A3, 1) == 1, -1, 0)));
      A3Sig.Name = "A3Sig";
      FormulaData A4Sig = IF((A4 == 1 & REF(A4, 1) == 0), 1, (IF(A4 == 0 & REF(A4, 1) == 1, -1, 0)));
      A4Sig.Name = "A4Sig";
      FormulaData A5Sig = IF((A5 == 1 & REF(A5, 1) == 0), 1, (IF(A5 == 0 & REF(A5, 1) == 1, -1, 0)));
      A5Sig.Name = "A5Sig";
      FormulaData A6Sig = IF((A6 == 1 & REF(A6, 1) == 0), 1, (IF(A6 == 0 & REF(A6, 1) == 1, -1, 0)));
      A6Sig.Name = "A6Sig";
      FormulaData A7Sig = IF((A7 == 1 & REF(A7, 1) == 0), 1, (IF(A7 == 0 & REF(A7, 1) == 1, -1, 0)));
      A7Sig.Name = "A7Sig";
      FormulaData A8Sig = IF((A8 == 1 & REF(A8, 1) == 0), 1, (IF(A8 == 0 & REF(A8, 1) == 1, -1, 0)));
      A8Sig.Name = "A8Sig";
      FormulaData A9Sig = IF((A9 == 1 & REF(A9, 1) == 0), 1, (IF(A9 == 0 & REF(A9, 1) == 1, -1, 0)));
      A9Sig.Name = "A9Sig";
      FormulaData A10Sig = IF((A10 == 1 & REF(A10, 1) == 0), 1, (IF(A10 == 0 & REF(A10, 1) == 1, -1, 0)));
      A10Sig.Name = "A10Sig";
      FormulaData A11Sig = IF((A11 == 1 & REF(A11, 1) == 0), 1, (IF(A11 == 0 & REF(A11, 1) == 1, -1, 0)));
      A11Sig.Name = "A11Sig";
      FormulaData A12Sig = IF((A12 == 1 & REF(A12, 1) == 0), 1, (IF(A12 == 0 & REF(A12, 1) == 1, -1, 0)));
      A12Sig.Name = "A12Sig";
      FormulaData A13Sig = IF((A13 == 1 & REF(A13, 1) == 0), 1, (IF(A13 == 0 & REF(A13, 1) == 1, -1, 0)));
      A13Sig.Name = "A13Sig";
      FormulaData A14Sig = IF((A14 == 1 & REF(A14, 1) == 0), 1, (IF(A14 == 0 & REF(A14, 1) == 1, -1, 0)));
      A14Sig.Name = "A14Sig";
      FormulaData A15Sig = IF((A15 == 1 & REF(A15, 1) == 0), 1, (IF(A15 == 0 & REF(A15, 1) == 1, -1, 0)));
      A15Sig.Name = "A15Sig";
      FormulaData A16Sig = IF((A16 == 1 & REF(A16, 1) == 0), 1, (IF(A16 == 0 & REF(A16, 1) == 1, -1, 0)));
      A16Sig.Name = "A16Sig";
      FormulaData A17Sig = IF((A17 == 1 & REF(A17, 1) == 0), 1, (IF(A17 == 0 & REF(A17, 1) == 1, -1, 0)));
      A17Sig.Name = "A17Sig";
      FormulaData A18Sig = IF((A18 == 1 & REF(A18, 1) == 0), 1, (IF(A18 == 0 & REF(A18, 1) == 1, -1, 0)));
      A18Sig.Name = "A18Sig";
      FormulaData A19Sig = IF((A19 == 1 & REF(A19, 1) == 0), 1, (IF(A19 == 0 & REF(A19, 1) == 1, -1, 0)));
      A19Sig.Name = "A19Sig";
      FormulaData A20Sig = IF((A20 == 1 & REF(A20, 1) == 0), 1, (IF(A20 == 0 & REF(A20, 1) == 1, -1, 0)));
      A20Sig.Name = "A20Sig";
      // Run builds each band's REF copies at offsets 1 and 2 but never reads them itself. They
      // exist only to be returned in the package.
      FormulaData R1A1 = REF(A1, 1);
      R1A1.Name = "R1A1";
      FormulaData R2A1 = REF(A1, 2);
      R2A1.Name = "R2A1";
      FormulaData R1A2 = REF(A2, 1);
      R1A2.Name = "R1A2";
      FormulaData R2A2 = REF(A2, 2);
      R2A2.Name = "R2A2";
      FormulaData R1A3 = REF(A3, 1);
      R1A3.Name = "R1A3";
      FormulaData R2A3 = REF(A3, 2);
      R2A3.Name = "R2A3";
      FormulaData R1A4 = REF(A4, 1);
      R1A4.Name = "R1A4";
      FormulaData R2A4 = REF(A4, 2);
      R2A4.Name = "R2A4";
      FormulaData R1A5 = REF(A5, 1);
      R1A5.Name = "R1A5";
      FormulaData R2A5 = REF(A5, 2);
      R2A5.Name = "R2A5";
      FormulaData R1A6 = REF(A6, 1);
      R1A6.Name = "R1A6";
      FormulaData R2A6 = REF(A6, 2);
      R2A6.Name = "R2A6";
      FormulaData R1A7 = REF(A7, 1);
      R1A7.Name = "R1A7";
      FormulaData R2A7 = REF(A7, 2);
      R2A7.Name = "R2A7";
      FormulaData R1A8 = REF(A8, 1);
      R1A8.Name = "R1A8";
      FormulaData R2A8 = REF(A8, 2);
      R2A8.Name = "R2A8";
      FormulaData R1A9 = REF(A9, 1);
      R1A9.Name = "R1A9";
      FormulaData R2A9 = REF(A9, 2);
      R2A9.Name = "R2A9";
      FormulaData R1A10 = REF(A10, 1);
      R1A10.Name = "R1A10";
      FormulaData R2A10 = REF(A10, 2);
      R2A10.Name = "R2A10";
      FormulaData R1A11 = REF(A11, 1);
      R1A11.Name = "R1A11";
      FormulaData R2A11 = REF(A11, 2);
      R2A11.Name = "R2A11";
      FormulaData R1A12 = REF(A12, 1);
      R1A12.Name = "R1A12";
      FormulaData R2A12 = REF(A12, 2);
      R2A12.Name = "R2A12";
      FormulaData R1A13 = REF(A13, 1);
      R1A13.Name = "R1A13";
      FormulaData R2A13 = REF(A13, 2);
      R2A13.Name = "R2A13";
      FormulaData R1A14 = REF(A14, 1);
      R1A14.Name = "R1A14";
      FormulaData R2A14 = REF(A14, 2);
      R2A14.Name = "R2A14";
      FormulaData R1A15 = REF(A15, 1);
      R1A15.Name = "R1A15";
      FormulaData R2A15 = REF(A15, 2);
      R2A15.Name = "R2A15";
      FormulaData R1A16 = REF(A16, 1);
      R1A16.Name = "R1A16";
      FormulaData R2A16 = REF(A16, 2);
      R2A16.Name = "R2A16";
      FormulaData R1A17 = REF(A17, 1);
      R1A17.Name = "R1A17";
      FormulaData R2A17 = REF(A17, 2);
      R2A17.Name = "R2A17";
      FormulaData R1A18 = REF(A18, 1);
      R1A18.Name = "R1A18";
      FormulaData R2A18 = REF(A18, 2);
      R2A18.Name = "R2A18";
      FormulaData R1A19 = REF(A19, 1);
      R1A19.Name = "R1A19";
      FormulaData R2A19 = REF(A19, 2);
      R2A19.Name = "R2A19";
      FormulaData R1A20 = REF(A20, 1);
      R1A20.Name = "R1A20";
      FormulaData R2A20 = REF(A20, 2);
      R2A20.Name = "R2A20";
      // The package holds 82 series in a fixed order: A1 to A20 at indexes 0–19, Total at 20,
      // TotalA at 21, A1Sig to A20Sig at 22–41, then R1A/R2A pairs for each band at 42–81.
      // Inserting or removing a series shifts every later index. R and VZO1 to VZO20 are not
      // included.
      return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");

    }

    
    public override string LongName
    {
		get { return "Template"; }
    }

    
    public override string Description
    {
		get { return ""; }
    }
  }
}
