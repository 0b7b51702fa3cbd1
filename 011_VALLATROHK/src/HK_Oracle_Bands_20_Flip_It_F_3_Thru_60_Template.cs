/*
 * Builds a breadth-style indicator from twenty price bands with lookbacks of 3 to 60 bars in steps
 * of 3. For each band it averages the highs and the lows over that lookback and takes their
 * midpoint. It then sets a 0/1 flag for whether the close is above that midpoint. Total counts the
 * raised flags scaled to 0–100 and is smoothed into TotalA, and each flag also yields a flip
 * signal plus copies lagged one and two bars. Everything happens in one Run call, and only the
 * series listed in the returned package leave it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

// Section: Main Class Definition

namespace VALLATRO.HK
{
    /// <summary>
    /// Groups the formula under "HK"; LongName and Description below supply the other identifying
    /// text, and Run holds all of the calculation.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Flip_It_F_3_Thru_60_Template : FormulaBase
    {
/********************************************************
Formula: HK_Oracle_Bands_20_Flip_It_F_3_Thru_60

Long Name: Template
Category: HK

Oracle Bands 20 Flip plus It[F] 3 Thru 60 - Indicator (template)

Plot attributes:
Line("Total,Width2,ColorBlack");
Line("TotalA,Width2,ColorRed");

    Template - Formula used as a starting point for
    copycat systems.
********************************************************/

public override FormulaPackage
Run( IDataProvider DP )
{
    // Assigned before any series is built, because every expression after it reads HIGH, LOW or
    // CLOSE.
    this.DataProvider = DP;
    // Dividing the 3-bar sum by 3 gives the average high, for example highs 10, 12, 14 give 12.
    FormulaData D1 = SUM(HIGH, 3) / 3; // #Setup For Pkg
    // Each intermediate series gets a name equal to its variable; the same pattern follows every
    // assignment below.
    D1.Name = "D1";
    // Average low over the same 3 bars, for example lows 8, 9, 10 give 9.
    FormulaData E1 = SUM(LOW, 3) / 3;
    E1.Name = "E1";
    // Band midpoint halfway between average high and average low: with the numbers above, (12 + 9)
    // / 2 = 10.5.
    FormulaData F1 = (D1 + E1) / 2;
    F1.Name = "F1";
    // The D/E/F triple repeats with lookback 3·k for band k, so band 2 uses 6 bars, band 10 uses
    // 30, and the divisor must always equal the SUM length.
    FormulaData D2 = SUM(HIGH, 6) / 6;
    D2.Name = "D2";
    FormulaData E2 = SUM(LOW, 6) / 6;
    E2.Name = "E2";
    FormulaData F2 = (D2 + E2) / 2;
    F2.Name = "F2";
    FormulaData D3 = SUM(HIGH, 9) / 9;
    D3.Name = "D3";
    FormulaData E3 = SUM(LOW, 9) / 9;
    E3.Name = "E3";
    FormulaData F3 = (D3 + E3) / 2;
    F3.Name = "F3";
    FormulaData D4 = SUM(HIGH, 12) / 12;
    D4.Name = "D4";
    FormulaData E4 = SUM(LOW, 12) / 12;
    E4.Name = "E4";
    FormulaData F4 = (D4 + E4) / 2;
    F4.Name = "F4";
    FormulaData D5 = SUM(HIGH, 15) / 15;
    D5.Name = "D5";
    FormulaData E5 = SUM(LOW, 15) / 15;
    E5.Name = "E5";
    FormulaData F5 = (D5 + E5) / 2;
    F5.Name = "F5";
    FormulaData D6 = SUM(HIGH, 18) / 18;
    D6.Name = "D6";
    FormulaData E6 = SUM(LOW, 18) / 18;
    E6.Name = "E6";
    FormulaData F6 = (D6 + E6) / 2;
    F6.Name = "F6";
    FormulaData D7 = SUM(HIGH, 21) / 21;
    D7.Name = "D7";
    FormulaData E7 = SUM(LOW, 21) / 21;
    E7.Name = "E7";
    FormulaData F7 = (D7 + E7) / 2;
    F7.Name = "F7";
    FormulaData D8 = SUM(HIGH, 24) / 24;
    D8.Name = "D8";
    FormulaData E8 = SUM(LOW, 24) / 24;
    E8.Name = "E8";
    FormulaData F8 = (D8 + E8) / 2;
    F8.Name = "F8";
    FormulaData D9 = SUM(HIGH, 27) / 27;
    D9.Name = "D9";
    FormulaData E9 = SUM(LOW, 27) / 27;
    E9.Name = "E9";
    FormulaData F9 = (D9 + E9) / 2;
    F9.Name = "F9";
    FormulaData D10 = SUM(HIGH, 30) / 30;
    D10.Name = "D10";
    FormulaData E10 = SUM(LOW, 30) / 30;
    E10.Name = "E10";
    FormulaData F10 = (D10 + E10) / 2;
    F10.Name = "F10";
    FormulaData D11 = SUM(HIGH, 33) / 33;
    D11.Name = "D11";
    FormulaData E11 = SUM(LOW, 33) / 33;
    E11.Name = "E11";
    FormulaData F11 = (D11 + E11) / 2;
    F11.Name = "F11";
    FormulaData D12 = SUM(HIGH, 36) / 36;
    D12.Name = "D12";
    FormulaData E12 = SUM(LOW, 36) / 36;
    E12.Name = "E12";
    FormulaData F12 = (D12 + E12) / 2;
    F12.Name = "F12";
    FormulaData D13 = SUM(HIGH, 39) / 39;
    D13.Name = "D13";
    FormulaData E13 = SUM(LOW, 39) / 39;
    E13.Name = "E13";
    FormulaData F13 = (D13 + E13) / 2;
    F13.Name = "F13";
    FormulaData D14 = SUM(HIGH, 42) / 42;
    D14.Name = "D14";
    FormulaData E14 = SUM(LOW, 42) / 42;
    E14.Name = "E14";
    FormulaData F14 = (D14 + E14) / 2;
    F14.Name = "F14";
    FormulaData D15 = SUM(HIGH, 45) / 45;
    D15.Name = "D15";
    FormulaData E15 = SUM(LOW, 45) / 45;
    E15.Name = "E15";
    FormulaData F15 = (D15 + E15) / 2;
    F15.Name = "F15";
    FormulaData D16 = SUM(HIGH, 48) / 48;
    D16.Name = "D16";
    FormulaData E16 = SUM(LOW, 48) / 48;
    E16.Name = "E16";
    FormulaData F16 = (D16 + E16) / 2;
    F16.Name = "F16";
    FormulaData D17 = SUM(HIGH, 51) / 51;
    D17.Name = "D17";
    FormulaData E17 = SUM(LOW, 51) / 51;
    E17.Name = "E17";
    FormulaData F17 = (D17 + E17) / 2;
    F17.Name = "F17";
    FormulaData D18 = SUM(HIGH, 54) / 54;
    D18.Name = "D18";
    FormulaData E18 = SUM(LOW, 54) / 54;
    E18.Name = "E18";
    FormulaData F18 = (D18 + E18) / 2;
    F18.Name = "F18";
    FormulaData D19 = SUM(HIGH, 57) / 57;
    D19.Name = "D19";
    FormulaData E19 = SUM(LOW, 57) / 57;
    E19.Name = "E19";
    FormulaData F19 = (D19 + E19) / 2;
    F19.Name = "F19";
    // The last band spans 60 bars, the longest lookback in the formula.
    FormulaData D20 = SUM(HIGH, 60) / 60;
    D20.Name = "D20";
    FormulaData E20 = SUM(LOW, 60) / 60;
    E20.Name = "E20";
    FormulaData F20 = (D20 + E20) / 2;
    F20.Name = "F20";
    // Strict comparison: a close exactly on the midpoint gives 0. With F1 = 10.5, a close of 11
    // sets A1 to 1 and a close of 10.5 leaves it 0.
    FormulaData A1 = IF ((F1 < CLOSE), 1, 0);
    A1.Name = "A1";
    FormulaData A2 = IF ((F2 < CLOSE), 1, 0);
    A2.Name = "A2";
    FormulaData A3 = IF ((F3 < CLOSE), 1, 0);
    A3.Name = "A3";
    FormulaData A4 = IF ((F4 < CLOSE), 1, 0);
    A4.Name = "A4";
    FormulaData A5 = IF ((F5 < CLOSE), 1, 0);
    A5.Name = "A5";
    FormulaData A6 = IF ((F6 < CLOSE), 1, 0);
    A6.Name = "A6";
    FormulaData A7 = IF ((F7 < CLOSE), 1, 0);
    A7.Name = "A7";
    FormulaData A8 = IF ((F8 < CLOSE), 1, 0);
    A8.Name = "A8";
    FormulaData A9 = IF ((F9 < CLOSE), 1, 0);
    A9.Name = "A9";
    FormulaData A10 = IF ((F10 < CLOSE), 1, 0);
    A10.Name = "A10";
    FormulaData A11 = IF ((F11 < CLOSE), 1, 0);
    A11.Name = "A11";
    FormulaData A12 = IF ((F12 < CLOSE), 1, 0);
    A12.Name = "A12";
    FormulaData A13 = IF ((F13 < CLOSE), 1, 0);
    A13.Name = "A13";
    FormulaData A14 = IF ((F14 < CLOSE), 1, 0);
    A14.Name = "A14";
    FormulaData A15 = IF ((F15 < CLOSE), 1, 0);
    A15.Name = "A15";
    FormulaData A16 = IF ((F16 < CLOSE), 1, 0);
    A16.Name = "A16";
    FormulaData A17 = IF ((F17 < CLOSE), 1, 0);
    A17.Name = "A17";
    FormulaData A18 = IF ((F18 < CLOSE), 1, 0);
    A18.Name = "A18";
    FormulaData A19 = IF ((F19 < CLOSE), 1, 0);
    A19.Name = "A19";
    FormulaData A20 = IF ((F20 < CLOSE), 1, 0);
    A20.Name = "A20";
    // Twenty flags each worth 5 make Total run from 0 to 100 in steps of 5; for example 13 bands
    // below the close give 65.
    FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
    Total.Name = "Total";
    // Styles match the plot attributes in the header block: Total black, width 2.
    Total.SetAttrs( "Width2,ColorBlack" );
    // Simple 5-bar average of Total, for example Totals 60, 65, 70, 70, 75 give TotalA 68.
    FormulaData TotalA = MA (Total, 5);
    TotalA.Name = "TotalA";
    // Red width-2 line, again matching the header's second plot.
    TotalA.SetAttrs( "Width2,ColorRed" );
    // Flip signal is +1 on the bar where the flag turns from 0 to 1, −1 where it turns from 1 to
    // 0, and 0 while it holds. For example, an A1 history of 0, 1, 1, 0 gives signals of ?, 1, 0,
    // −1, with the first bar having no prior value to compare.
    FormulaData A1Sig = IF (A1 == 1 & REF (A1, 1) == 0, 1, IF (A1 == 0 & REF (A1, 1) == 1, -1, 0));
    A1Sig.Name = "A1Sig";
    // The same transition rule is applied to each of the remaining nineteen flags in turn.
    FormulaData A2Sig = IF (A2 == 1 & REF (A2, 1) == 0, 1, IF (A2 == 0 & REF (A2, 1) == 1, -1, 0));
    A2Sig.Name = "A2Sig";
    FormulaData A3Sig = IF (A3 == 1 & REF (A3, 1) == 0, 1, IF (A3 == 0 & REF (A3, 1) == 1, -1, 0));
    A3Sig.Name = "A3Sig";
    FormulaData A4Sig = IF (A4 == 1 & REF (A4, 1) == 0, 1, IF (A4 == 0 & REF (A4, 1) == 1, -1, 0));
    A4Sig.Name = "A4Sig";
    FormulaData A5Sig = IF (A5 == 1 & REF (A5, 1) == 0, 1, IF (A5 == 0 & REF (A5, 1) == 1, -1, 0));
    A5Sig.Name = "A5Sig";
    FormulaData A6Sig = IF (A6 == 1 & REF (A6, 1) == 0, 1, IF (A6 == 0 & REF (A6, 1) == 1, -1, 0));
    A6Sig.Name = "A6Sig";
    FormulaData A7Sig = IF (A7 == 1 & REF (A7, 1) == 0, 1, IF (A7 == 0 & REF (A7, 1) == 1, -1, 0));
    A7Sig.Name = "A7Sig";
    FormulaData A8Sig = IF (A8 == 1 & REF (A8, 1) == 0, 1, IF (A8 == 0 & REF (A8, 1) == 1, -1, 0));
    A8Sig.Name = "A8Sig";
    FormulaData A9Sig = IF (A9 == 1 & REF (A9, 1) == 0, 1, IF (A9 == 0 & REF (A9, 1) == 1, -1, 0));
    A9Sig.Name = "A9Sig";
    FormulaData A10Sig = IF (A10 == 1 & REF (A10, 1) == 0, 1, IF (A10 == 0 & REF (A10, 1) == 1, -1, 0));
    A10Sig.Name = "A10Sig";
    FormulaData A11Sig = IF (A11 == 1 & REF (A11, 1) == 0, 1, IF (A11 == 0 & REF (A11, 1) == 1, -1, 0));
    A11Sig.Name = "A11Sig";
    FormulaData A12Sig = IF (A12 == 1 & REF (A12, 1) == 0, 1, IF (A12 == 0 & REF (A12, 1) == 1, -1, 0));
    A12Sig.Name = "A12Sig";
    FormulaData A13Sig = IF (A13 == 1 & REF (A13, 1) == 0, 1, IF (A13 == 0 & REF (A13, 1) == 1, -1, 0));
    A13Sig.Name = "A13Sig";
    FormulaData A14Sig = IF (A14 == 1 & REF (A14, 1) == 0, 1, IF (A14 == 0 & REF (A14, 1) == 1, -1, 0));
    A14Sig.Name = "A14Sig";
    FormulaData A15Sig = IF (A15 == 1 & REF (A15, 1) == 0, 1, IF (A15 == 0 & REF (A15, 1) == 1, -1, 0));
    A15Sig.Name = "A15Sig";
    FormulaData A16Sig = IF (A16 == 1 & REF (A16, 1) == 0, 1, IF (A16 == 0 & REF (A16, 1) == 1, -1, 0));
    A16Sig.Name = "A16Sig";
    FormulaData A17Sig = IF (A17 == 1 & REF (A17, 1) == 0, 1, IF (A17 == 0 & REF (A17, 1) == 1, -1, 0));
    A17Sig.Name = "A17Sig";
    FormulaData A18Sig = IF (A18 == 1 & REF (A18, 1) == 0, 1, IF (A18 == 0 & REF (A18, 1) == 1, -1, 0));
    A18Sig.Name = "A18Sig";
    FormulaData A19Sig = IF (A19 == 1 & REF (A19, 1) == 0, 1, IF (A19 == 0 & REF (A19, 1) == 1, -1, 0));
    A19Sig.Name = "A19Sig";
    FormulaData A20Sig = IF (A20 == 1 & REF (A20, 1) == 0, 1, IF (A20 == 0 & REF (A20, 1) == 1, -1, 0));
    A20Sig.Name = "A20Sig";
    // R1 and R2 are the flag as it stood one and two bars back, so R1A1 = 1 and R2A1 = 0 means A1
    // turned on on the previous bar.
    FormulaData R1A1 = REF (A1, 1);
    R1A1.Name = "R1A1";
    // Two-bar lag of A1; the pair of lags is repeated for every band through A20.
    FormulaData R2A1 = REF (A1, 2);
    R2A1.Name = "R2A1";
    FormulaData R1A2 = REF (A2, 1);
    R1A2.Name = "R1A2";
    FormulaData R2A2 = REF (A2, 2);
    R2A2.Name = "R2A2";
    FormulaData R1A3 = REF (A3, 1);
    R1A3.Name = "R1A3";
    FormulaData R2A3 = REF (A3, 2);
    R2A3.Name = "R2A3";
    FormulaData R1A4 = REF (A4, 1);
    R1A4.Name = "R1A4";
    FormulaData R2A4 = REF (A4, 2);
    R2A4.Name = "R2A4";
    FormulaData R1A5 = REF (A5, 1);
    R1A5.Name = "R1A5";
    FormulaData R2A5 = REF (A5, 2);
    R2A5.Name = "R2A5";
    FormulaData R1A6 = REF (A6, 1);
    R1A6.Name = "R1A6";
    FormulaData R2A6 = REF (A6, 2);
    R2A6.Name = "R2A6";
    FormulaData R1A7 = REF (A7, 1);
    R1A7.Name = "R1A7";
    FormulaData R2A7 = REF (A7, 2);
    R2A7.Name = "R2A7";
    FormulaData R1A8 = REF (A8, 1);
    R1A8.Name = "R1A8";
    FormulaData R2A8 = REF (A8, 2);
    R2A8.Name = "R2A8";
    FormulaData R1A9 = REF (A9, 1);
    R1A9.Name = "R1A9";
    FormulaData R2A9 = REF (A9, 2);
    R2A9.Name = "R2A9";
    FormulaData R1A10 = REF (A10, 1);
    R1A10.Name = "R1A10";
    FormulaData R2A10 = REF (A10, 2);
    R2A10.Name = "R2A10";
    FormulaData R1A11 = REF (A11, 1);
    R1A11.Name = "R1A11";
    FormulaData R2A11 = REF (A11, 2);
    R2A11.Name = "R2A11";
    FormulaData R1A12 = REF (A12, 1);
    R1A12.Name = "R1A12";
    FormulaData R2A12 = REF (A12, 2);
    R2A12.Name = "R2A12";
    FormulaData R1A13 = REF (A13, 1);
    R1A13.Name = "R1A13";
    FormulaData R2A13 = REF (A13, 2);
    R2A13.Name = "R2A13";
    FormulaData R1A14 = REF (A14, 1);
    R1A14.Name = "R1A14";
    FormulaData R2A14 = REF (A14, 2);
    R2A14.Name = "R2A14";
    FormulaData R1A15 = REF (A15, 1);
    R1A15.Name = "R1A15";
    FormulaData R2A15 = REF (A15, 2);
    R2A15.Name = "R2A15";
    FormulaData R1A16 = REF (A16, 1);
    R1A16.Name = "R1A16";
    FormulaData R2A16 = REF (A16, 2);
    R2A16.Name = "R2A16";
    FormulaData R1A17 = REF (A17, 1);
    R1A17.Name = "R1A17";
    FormulaData R2A17 = REF (A17, 2);
    R2A17.Name = "R2A17";
    FormulaData R1A18 = REF (A18, 1);
    R1A18.Name = "R1A18";
    FormulaData R2A18 = REF (A18, 2);
    R2A18.Name = "R2A18";
    FormulaData R1A19 = REF (A19, 1);
    R1A19.Name = "R1A19";
    FormulaData R2A19 = REF (A19, 2);
    R2A19.Name = "R2A19";
    FormulaData R1A20 = REF (A20, 1);
    R1A20.Name = "R1A20";
    FormulaData R2A20 = REF (A20, 2);
    R2A20.Name = "R2A20";
    // The package holds 62 series in a fixed order: Total, TotalA, the twenty signals
    // A1Sig–A20Sig, then R1/R2 pairs band by band. The D, E, F and A series themselves are not
    // included, so changing this list changes both the output count and the positions of
    // everything after the change.
    return new FormulaPackage(new FormulaData[] { Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
}

        /// <summary>
        /// Matches the "Long Name" given in the header block.
        /// </summary>
        public override string LongName { get { return "Template"; } }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
