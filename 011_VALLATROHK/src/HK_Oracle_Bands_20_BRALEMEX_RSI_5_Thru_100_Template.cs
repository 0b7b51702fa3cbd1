/*
 * Scores price momentum over twenty lookback windows of 5 to 100 bars in steps of 5, and returns
 * the results as a package of named series. Run first binds the data provider, then builds
 * everything from the close series. For each window, the net move over that window is divided by
 * the summed absolute one-bar moves, giving a 0–100 reading. Each reading becomes a 0/1 flag, and
 * the flags are summed into a 0–20 breadth count and smoothed. Flag transitions and one- and
 * two-bar lags of the flags are added as extra output series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute places the indicator under "LANDERA" in the formula list.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_20_BRALEMEX_RSI_5_Thru_100_Template : FormulaBase
    {
        /// <summary>
        /// The constructor does no setup, so all the work happens in Run on each call.
        /// </summary>
        public HK_Oracle_Bands_20_BRALEMEX_RSI_5_Thru_100_Template() { }
        /// <summary>
        /// Builds all the series from the provider's closes and returns them in one package; the D
        /// and E intermediates are named but not returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must be set before any use of C, REF or MA below, because those read from this
            // provider.
            DataProvider = DP;

            // D is the net close change over n bars (here n is 5), and E is n times the n-bar
            // average of absolute one-bar changes. E is their sum when MA is the plain average.
            // Since a net move can never exceed the sum of the steps making it up, D/E stays
            // within -1..1, so B stays within 0..100. Example: closes 10,11,12,11,12,13 give D=3
            // and E=5, so B=(0.6+1)*50=80. When the close is flat across the whole window, E is
            // zero.
            FormulaData D1 = C - REF(C, 5); D1.Name = "D1";
            FormulaData E1 = MA(ABS(C - REF(C, 1)) * 5, 5); E1.Name = "E1";
            FormulaData B1 = (D1 / E1 + 1) * 50; B1.Name = "B1";
            // Each following group repeats the same three steps with n raised by 5. The REF shift,
            // the multiplier and the MA length must all stay equal to n, or B leaves the 0–100
            // range.
            FormulaData D2 = C - REF(C, 10); D2.Name = "D2";
            FormulaData E2 = MA(ABS(C - REF(C, 1)) * 10, 10); E2.Name = "E2";
            FormulaData B2 = (D2 / E2 + 1) * 50; B2.Name = "B2";
            FormulaData D3 = C - REF(C, 15); D3.Name = "D3";
            FormulaData E3 = MA(ABS(C - REF(C, 1)) * 15, 15); E3.Name = "E3";
            FormulaData B3 = (D3 / E3 + 1) * 50; B3.Name = "B3";
            FormulaData D4 = C - REF(C, 20); D4.Name = "D4";
            FormulaData E4 = MA(ABS(C - REF(C, 1)) * 20, 20); E4.Name = "E4";
            FormulaData B4 = (D4 / E4 + 1) * 50; B4.Name = "B4";
            FormulaData D5 = C - REF(C, 25); D5.Name = "D5";
            FormulaData E5 = MA(ABS(C - REF(C, 1)) * 25, 25); E5.Name = "E5";
            FormulaData B5 = (D5 / E5 + 1) * 50; B5.Name = "B5";
            FormulaData D6 = C - REF(C, 30); D6.Name = "D6";
            FormulaData E6 = MA(ABS(C - REF(C, 1)) * 30, 30); E6.Name = "E6";
            FormulaData B6 = (D6 / E6 + 1) * 50; B6.Name = "B6";
            FormulaData D7 = C - REF(C, 35); D7.Name = "D7";
            FormulaData E7 = MA(ABS(C - REF(C, 1)) * 35, 35); E7.Name = "E7";
            FormulaData B7 = (D7 / E7 + 1) * 50; B7.Name = "B7";
            FormulaData D8 = C - REF(C, 40); D8.Name = "D8";
            FormulaData E8 = MA(ABS(C - REF(C, 1)) * 40, 40); E8.Name = "E8";
            FormulaData B8 = (D8 / E8 + 1) * 50; B8.Name = "B8";
            FormulaData D9 = C - REF(C, 45); D9.Name = "D9";
            FormulaData E9 = MA(ABS(C - REF(C, 1)) * 45, 45); E9.Name = "E9";
            FormulaData B9 = (D9 / E9 + 1) * 50; B9.Name = "B9";
            FormulaData D10 = C - REF(C, 50); D10.Name = "D10";
            FormulaData E10 = MA(ABS(C - REF(C, 1)) * 50, 50); E10.Name = "E10";
            FormulaData B10 = (D10 / E10 + 1) * 50; B10.Name = "B10";
            FormulaData D11 = C - REF(C, 55); D11.Name = "D11";
            FormulaData E11 = MA(ABS(C - REF(C, 1)) * 55, 55); E11.Name = "E11";
            FormulaData B11 = (D11 / E11 + 1) * 50; B11.Name = "B11";
            FormulaData D12 = C - REF(C, 60); D12.Name = "D12";
            FormulaData E12 = MA(ABS(C - REF(C, 1)) * 60, 60); E12.Name = "E12";
            FormulaData B12 = (D12 / E12 + 1) * 50; B12.Name = "B12";
            FormulaData D13 = C - REF(C, 65); D13.Name = "D13";
            FormulaData E13 = MA(ABS(C - REF(C, 1)) * 65, 65); E13.Name = "E13";
            FormulaData B13 = (D13 / E13 + 1) * 50; B13.Name = "B13";
            FormulaData D14 = C - REF(C, 70); D14.Name = "D14";
            FormulaData E14 = MA(ABS(C - REF(C, 1)) * 70, 70); E14.Name = "E14";
            FormulaData B14 = (D14 / E14 + 1) * 50; B14.Name = "B14";
            FormulaData D15 = C - REF(C, 75); D15.Name = "D15";
            FormulaData E15 = MA(ABS(C - REF(C, 1)) * 75, 75); E15.Name = "E15";
            FormulaData B15 = (D15 / E15 + 1) * 50; B15.Name = "B15";
            FormulaData D16 = C - REF(C, 80); D16.Name = "D16";
            FormulaData E16 = MA(ABS(C - REF(C, 1)) * 80, 80); E16.Name = "E16";
            FormulaData B16 = (D16 / E16 + 1) * 50; B16.Name = "B16";
            FormulaData D17 = C - REF(C, 85); D17.Name = "D17";
            FormulaData E17 = MA(ABS(C - REF(C, 1)) * 85, 85); E17.Name = "E17";
            FormulaData B17 = (D17 / E17 + 1) * 50; B17.Name = "B17";
            FormulaData D18 = C - REF(C, 90); D18.Name = "D18";
            FormulaData E18 = MA(ABS(C - REF(C, 1)) * 90, 90); E18.Name = "E18";
            FormulaData B18 = (D18 / E18 + 1) * 50; B18.Name = "B18";
            FormulaData D19 = C - REF(C, 95); D19.Name = "D19";
            FormulaData E19 = MA(ABS(C - REF(C, 1)) * 95, 95); E19.Name = "E19";
            FormulaData B19 = (D19 / E19 + 1) * 50; B19.Name = "B19";
            // At n=100 each reading needs at least 101 bars of history, so this is the last band
            // to get a value.
            FormulaData D20 = C - REF(C, 100); D20.Name = "D20";
            FormulaData E20 = MA(ABS(C - REF(C, 1)) * 100, 100); E20.Name = "E20";
            FormulaData B20 = (D20 / E20 + 1) * 50; B20.Name = "B20";
            // B is at least 50 exactly when D is at least zero, provided E is positive. So each
            // flag is 1 when the close is at or above its close n bars back, and 0 otherwise.
            FormulaData A1 = IF(B1 >= 50, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(B2 >= 50, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(B3 >= 50, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(B4 >= 50, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(B5 >= 50, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(B6 >= 50, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(B7 >= 50, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(B8 >= 50, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(B9 >= 50, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(B10 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(B11 >= 50, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(B12 >= 50, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(B13 >= 50, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(B14 >= 50, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(B15 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(B16 >= 50, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(B17 >= 50, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(B18 >= 50, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(B19 >= 50, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(B20 >= 50, 1, 0); A20.Name = "A20";
            // Counts how many of the twenty windows are flagged up, giving a value from 0 to 20.
            // With twenty terms, a missing band would quietly shrink the range.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
            // Style attributes are set on the series so the plotting layer draws Total thick and
            // black.
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA is a 5-bar average of the breadth count. It lags Total and is drawn thick and
            // red, so the two lines can be compared.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Marks each flag change with +1 on the bar the flag turns from 0 to 1, and -1 on the
            // bar it turns from 1 to 0. It gives 0 while the flag holds. Example: flags 0,1,1,0
            // give signals ?,+1,0,-1.
            FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0)); A1Sig.Name = "A1Sig";
            // The next nineteen lines repeat the same transition rule for flags A2 through A20.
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
            // The flags are exposed as copies shifted back one and two bars. This lets consumers
            // of the package compare a flag's current value with the last two bars without
            // computing REF themselves.
            FormulaData R1A1 = REF(A1, 1); R1A1.Name = "R1A1";
            FormulaData R2A1 = REF(A1, 2); R2A1.Name = "R2A1";
            // Each pair follows the same pattern for A2 through A20: the 1-bar lag comes first,
            // then the 2-bar lag.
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

            // The package holds 102 series in a fixed order: 20 B, 20 A, Total, TotalA, 20 Sig,
            // then the 40 lag series as interleaved pairs. Anything reading by position depends on
            // this order. The second argument is an empty string.
            return new FormulaPackage
            (
                new FormulaData[]
                {
                    B1, B2, B3, B4, B5, B6, B7, B8, B9, B10, B11, B12, B13, B14, B15, B16, B17, B18, B19, B20, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20
                }, ""
            );
        }

        /// <summary>
        /// The display name shown for the indicator is the plain text "Template".
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Template";
            }
        }
        /// <summary>
        /// The description is empty, so no explanatory text accompanies the indicator.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
