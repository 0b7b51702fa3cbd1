/*
 * Builds a chart indicator over twenty channel lengths, from 5 to 100 bars in steps of 5, and for
 * each one tracks whether the latest volatility breakout from that channel was upward or downward.
 * Each length yields a 0/1 state series. The twenty states are summed into a 0 to 20 total, which
 * is then smoothed with a 5-bar moving average. Every state series also produces a change signal
 * of +1, -1 or 0, plus copies lagged by one and two bars. All series are built inside Run from the
 * provider it receives and are returned together in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula in the "HK" user category. The class declares no fields, so every value
    /// lives in locals of Run and nothing carries over between calls.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_Close_Breakout_5_Thru_100_Template : FormulaBase
    {
        /// <summary>
        /// Builds every series from scratch on each call, in a set order. Later series refer to the
        /// earlier locals, so a block must be computed before the sum, signal or lag that reads it.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(
                    IDataProvider DP)
        {
            // Assigned before any price series such as C, L, H or ATR is read, so that those
            // series draw on the data passed into this call.
            DataProvider = DP;

            FormulaData At;
            FormulaData Bt;

            // Up test for the 5-bar window: the close must clear the lowest low of the last 5 bars
            // by more than two 10-bar ATRs. With a lowest low of 100 and an ATR of 1.5 the line
            // sits at 103, so a close of 103.2 makes the bar true and a close of exactly 103 does
            // not, because the comparison is strict.
            At = C > LLV(L, 5) + 2 * ATR(10);
            At.Name = "A1";
            // Mirror test below the 5-bar highest high. Both tests can be true on one bar when the
            // highest high minus the lowest low exceeds four ATRs, since the close can then sit
            // above one line and below the other.
            Bt = C < HHV(H, 5) - 2 * ATR(10);
            Bt.Name = "B1";

            FormulaData AB1;
            // The state is 1 only when the last true up bar is more recent than the last true down
            // bar, so it holds its value between events instead of marking single bars. Example:
            // an up break 2 bars ago and a down break 7 bars ago give 2 < 7, so the state is 1.
            // When both tests are true on the current bar, both counts are 0 and the strict
            // comparison gives 0, so ties go down.
            AB1 = IF((BARSSINCE(At) < BARSSINCE(Bt)), 1, 0);
            AB1.Name = "AB1";
            // The A and B test series get names but are never returned, so they reach the output
            // only through BARSSINCE in the state line above.
            AB1.SetAttrs("Colorstick");

            FormulaData At10;
            FormulaData Bt10;

            // From here the same three steps repeat, with the window 5 bars longer in each block,
            // while the ATR length of 10 and the multiplier of 2 stay fixed. A longer window can
            // only lower the lowest low and raise the highest high, so both of its tests are at
            // least as easy to pass as in any shorter window. Output names count blocks (A2, B2,
            // AB2), not window lengths.
            At10 = C > LLV(L, 10) + 2 * ATR(10);
            At10.Name = "A2";
            Bt10 = C < HHV(H, 10) - 2 * ATR(10);
            Bt10.Name = "B2";

            FormulaData AB2;
            // Each state compares only its own pair of tests; no state feeds another, so the
            // blocks stay independent apart from the later lists that name each one by hand.
            AB2 = IF((BARSSINCE(At10) < BARSSINCE(Bt10)), 1, 0);
            AB2.Name = "AB2";
            AB2.SetAttrs("Colorstick");

            FormulaData At15;
            FormulaData Bt15;

            At15 = C > LLV(L, 15) + 2 * ATR(10);
            At15.Name = "A3";
            Bt15 = C < HHV(H, 15) - 2 * ATR(10);
            Bt15.Name = "B3";

            FormulaData AB3;
            AB3 = IF((BARSSINCE(At15) < BARSSINCE(Bt15)), 1, 0);
            AB3.Name = "AB3";
            AB3.SetAttrs("Colorstick");

            FormulaData At20;
            FormulaData Bt20;

            At20 = C > LLV(L, 20) + 2 * ATR(10);
            At20.Name = "A4";
            Bt20 = C < HHV(H, 20) - 2 * ATR(10);
            Bt20.Name = "B4";

            FormulaData AB4;
            AB4 = IF((BARSSINCE(At20) < BARSSINCE(Bt20)), 1, 0);
            AB4.Name = "AB4";
            AB4.SetAttrs("Colorstick");

            FormulaData At25;
            FormulaData Bt25;

            At25 = C > LLV(L, 25) + 2 * ATR(10);
            At25.Name = "A5";
            Bt25 = C < HHV(H, 25) - 2 * ATR(10);
            Bt25.Name = "B5";

            FormulaData AB5;
            AB5 = IF((BARSSINCE(At25) < BARSSINCE(Bt25)), 1, 0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");

            FormulaData At30;
            FormulaData Bt30;

            At30 = C > LLV(L, 30) + 2 * ATR(10);
            At30.Name = "A6";
            Bt30 = C < HHV(H, 30) - 2 * ATR(10);
            Bt30.Name = "B6";

            FormulaData AB6;
            AB6 = IF((BARSSINCE(At30) < BARSSINCE(Bt30)), 1, 0);
            AB6.Name = "AB6";
            AB6.SetAttrs("Colorstick");

            FormulaData At35;
            FormulaData Bt35;

            At35 = C > LLV(L, 35) + 2 * ATR(10);
            At35.Name = "A7";
            Bt35 = C < HHV(H, 35) - 2 * ATR(10);
            Bt35.Name = "B7";

            FormulaData AB7;
            AB7 = IF((BARSSINCE(At35) < BARSSINCE(Bt35)), 1, 0);
            AB7.Name = "AB7";
            AB7.SetAttrs("Colorstick");

            FormulaData At40;
            FormulaData Bt40;

            At40 = C > LLV(L, 40) + 2 * ATR(10);
            At40.Name = "A8";
            Bt40 = C < HHV(H, 40) - 2 * ATR(10);
            Bt40.Name = "B8";

            FormulaData AB8;
            AB8 = IF((BARSSINCE(At40) < BARSSINCE(Bt40)), 1, 0);
            AB8.Name = "AB8";
            AB8.SetAttrs("Colorstick");

            FormulaData At45;
            FormulaData Bt45;

            At45 = C > LLV(L, 45) + 2 * ATR(10);
            At45.Name = "A9";
            Bt45 = C < HHV(H, 45) - 2 * ATR(10);
            Bt45.Name = "B9";

            FormulaData AB9;
            AB9 = IF((BARSSINCE(At45) < BARSSINCE(Bt45)), 1, 0);
            AB9.Name = "AB9";
            AB9.SetAttrs("Colorstick");

            FormulaData At50;
            FormulaData Bt50;

            At50 = C > LLV(L, 50) + 2 * ATR(10);
            At50.Name = "A10";
            Bt50 = C < HHV(H, 50) - 2 * ATR(10);
            Bt50.Name = "B10";

            FormulaData AB10;
            AB10 = IF((BARSSINCE(At50) < BARSSINCE(Bt50)), 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");

            FormulaData At55;
            FormulaData Bt55;

            At55 = C > LLV(L, 55) + 2 * ATR(10);
            At55.Name = "A11";
            Bt55 = C < HHV(H, 55) - 2 * ATR(10);
            Bt55.Name = "B11";

            FormulaData AB11;
            AB11 = IF((BARSSINCE(At55) < BARSSINCE(Bt55)), 1, 0);
            AB11.Name = "AB11";
            AB11.SetAttrs("Colorstick");

            FormulaData At60;
            FormulaData Bt60;

            At60 = C > LLV(L, 60) + 2 * ATR(10);
            At60.Name = "A12";
            Bt60 = C < HHV(H, 60) - 2 * ATR(10);
            Bt60.Name = "B12";

            FormulaData AB12;
            AB12 = IF((BARSSINCE(At60) < BARSSINCE(Bt60)), 1, 0);
            AB12.Name = "AB12";
            AB12.SetAttrs("Colorstick");

            FormulaData At65;
            FormulaData Bt65;

            At65 = C > LLV(L, 65) + 2 * ATR(10);
            At65.Name = "A13";
            Bt65 = C < HHV(H, 65) - 2 * ATR(10);
            Bt65.Name = "B13";

            FormulaData AB13;
            AB13 = IF((BARSSINCE(At65) < BARSSINCE(Bt65)), 1, 0);
            AB13.Name = "AB13";
            AB13.SetAttrs("Colorstick");

            FormulaData At70;
            FormulaData Bt70;

            At70 = C > LLV(L, 70) + 2 * ATR(10);
            At70.Name = "A14";
            Bt70 = C < HHV(H, 70) - 2 * ATR(10);
            Bt70.Name = "B14";

            FormulaData AB14;
            AB14 = IF((BARSSINCE(At70) < BARSSINCE(Bt70)), 1, 0);
            AB14.Name = "AB14";
            AB14.SetAttrs("Colorstick");

            FormulaData At75;
            FormulaData Bt75;

            At75 = C > LLV(L, 75) + 2 * ATR(10);
            At75.Name = "A15";
            Bt75 = C < HHV(H, 75) - 2 * ATR(10);
            Bt75.Name = "B15";

            FormulaData AB15;
            AB15 = IF((BARSSINCE(At75) < BARSSINCE(Bt75)), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");

            FormulaData At80;
            FormulaData Bt80;

            At80 = C > LLV(L, 80) + 2 * ATR(10);
            At80.Name = "A16";
            Bt80 = C < HHV(H, 80) - 2 * ATR(10);
            Bt80.Name = "B16";

            FormulaData AB16;
            AB16 = IF((BARSSINCE(At80) < BARSSINCE(Bt80)), 1, 0);
            AB16.Name = "AB16";
            AB16.SetAttrs("Colorstick");

            FormulaData At85;
            FormulaData Bt85;

            At85 = C > LLV(L, 85) + 2 * ATR(10);
            At85.Name = "A17";
            Bt85 = C < HHV(H, 85) - 2 * ATR(10);
            Bt85.Name = "B17";

            FormulaData AB17;
            AB17 = IF((BARSSINCE(At85) < BARSSINCE(Bt85)), 1, 0);
            AB17.Name = "AB17";
            AB17.SetAttrs("Colorstick");

            FormulaData At90;
            FormulaData Bt90;

            At90 = C > LLV(L, 90) + 2 * ATR(10);
            At90.Name = "A18";
            Bt90 = C < HHV(H, 90) - 2 * ATR(10);
            Bt90.Name = "B18";

            FormulaData AB18;
            AB18 = IF((BARSSINCE(At90) < BARSSINCE(Bt90)), 1, 0);
            AB18.Name = "AB18";
            AB18.SetAttrs("Colorstick");

            FormulaData At95;
            FormulaData Bt95;

            At95 = C > LLV(L, 95) + 2 * ATR(10);
            At95.Name = "A19";
            Bt95 = C < HHV(H, 95) - 2 * ATR(10);
            Bt95.Name = "B19";

            FormulaData AB19;
            AB19 = IF((BARSSINCE(At95) < BARSSINCE(Bt95)), 1, 0);
            AB19.Name = "AB19";
            AB19.SetAttrs("Colorstick");

            
            FormulaData At100;
            FormulaData Bt100;

            // The widest window, 100 bars. Changing the range or step of the windows also means
            // editing the twenty-term sum, the signals, the lagged copies and the return list
            // below, because each of them names every block explicitly.
            At100 = C > LLV(L, 100) + 2 * ATR(10);
            At100.Name = "A20";
            Bt100 = C < HHV(H, 100) - 2 * ATR(10);
            Bt100.Name = "B20";

            FormulaData AB20;
            AB20 = IF((BARSSINCE(At100) < BARSSINCE(Bt100)), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");

            FormulaData ab;

            // Counts how many of the twenty windows currently have an upward last break, so the
            // value ranges from 0 to 20; thirteen windows in state 1 give 13. Every window counts
            // equally, whatever its length.
            ab = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20;
            ab.Name = "Total";
            // Display attributes for the total line, separate from the attribute given to the
            // state series.
            ab.SetAttrs("Width3,ColorBlack");

            FormulaData abA;
            // Five-bar moving average of the total, which damps single-bar jumps. Totals of 10,
            // 11, 12, 13 and 14 over the last five bars average to 12.
            abA = MA(ab, 5);
            abA.Name = "TotalA";
            abA.SetAttrs("Width2,ColorRed");


            FormulaData a1sig;

            // Change signal: +1 on the bar where the state turns from 0 to 1, -1 where it turns
            // from 1 to 0, and 0 while it holds. A state run of 0, 0, 1, 1, 0 gives 0, 0, 1, 0,
            // -1. The inner IF is reached only when the first test fails, so both cases can never
            // fire on the same bar.
            a1sig = IF((AB1 == 1) & (REF(AB1, 1) == 0), 1, IF((AB1 == 0) & (REF(AB1, 1) == 1), -1, 0));
            a1sig.Name = "A1Sig";

            FormulaData a2sig;

            // The same transition rule is applied to each remaining state series in block order;
            // only the source series and the name change.
            a2sig = IF((AB2 == 1) & (REF(AB2, 1) == 0), 1, IF((AB2 == 0) & (REF(AB2, 1) == 1), -1, 0));
            a2sig.Name = "A2Sig";

            FormulaData a3sig;

            a3sig = IF((AB3 == 1) & (REF(AB3, 1) == 0), 1, IF((AB3 == 0) & (REF(AB3, 1) == 1), -1, 0));
            a3sig.Name = "A3Sig";

            FormulaData a4sig;

            a4sig = IF((AB4 == 1) & (REF(AB4, 1) == 0), 1, IF((AB4 == 0) & (REF(AB4, 1) == 1), -1, 0));
            a4sig.Name = "A4Sig";

            FormulaData a5sig;

            a5sig = IF((AB5 == 1) & (REF(AB5, 1) == 0), 1, IF((AB5 == 0) & (REF(AB5, 1) == 1), -1, 0));
            a5sig.Name = "A5Sig";

            FormulaData a6sig;

            a6sig = IF((AB6 == 1) & (REF(AB6, 1) == 0), 1, IF((AB6 == 0) & (REF(AB6, 1) == 1), -1, 0));
            a6sig.Name = "A6Sig";

            FormulaData a7sig;

            a7sig = IF((AB7 == 1) & (REF(AB7, 1) == 0), 1, IF((AB7 == 0) & (REF(AB7, 1) == 1), -1, 0));
            a7sig.Name = "A7Sig";

            FormulaData a8sig;

            a8sig = IF((AB8 == 1) & (REF(AB8, 1) == 0), 1, IF((AB8 == 0) & (REF(AB8, 1) == 1), -1, 0));
            a8sig.Name = "A8Sig";

            FormulaData a9sig;

            a9sig = IF((AB9 == 1) & (REF(AB9, 1) == 0), 1, IF((AB9 == 0) & (REF(AB9, 1) == 1), -1, 0));
            a9sig.Name = "A9Sig";

            FormulaData a10sig;

            a10sig = IF((AB10 == 1) & (REF(AB10, 1) == 0), 1, IF((AB10 == 0) & (REF(AB10, 1) == 1), -1, 0));
            a10sig.Name = "A10Sig";

            FormulaData a11sig;

            a11sig = IF((AB11 == 1) & (REF(AB11, 1) == 0), 1, IF((AB11 == 0) & (REF(AB11, 1) == 1), -1, 0));
            a11sig.Name = "A11Sig";

            FormulaData a12sig;

            a12sig = IF((AB12 == 1) & (REF(AB12, 1) == 0), 1, IF((AB12 == 0) & (REF(AB12, 1) == 1), -1, 0));
            a12sig.Name = "A12Sig";

            FormulaData a13sig;

            a13sig = IF((AB13 == 1) & (REF(AB13, 1) == 0), 1, IF((AB13 == 0) & (REF(AB13, 1) == 1), -1, 0));
            a13sig.Name = "A13Sig";

            FormulaData a14sig;

            a14sig = IF((AB14 == 1) & (REF(AB14, 1) == 0), 1, IF((AB14 == 0) & (REF(AB14, 1) == 1), -1, 0));
            a14sig.Name = "A14Sig";

            FormulaData a15sig;

            a15sig = IF((AB15 == 1) & (REF(AB15, 1) == 0), 1, IF((AB15 == 0) & (REF(AB15, 1) == 1), -1, 0));
            a15sig.Name = "A15Sig";

            FormulaData a16sig;

            a16sig = IF((AB16 == 1) & (REF(AB16, 1) == 0), 1, IF((AB16 == 0) & (REF(AB16, 1) == 1), -1, 0));
            a16sig.Name = "A16Sig";

            FormulaData a17sig;

            a17sig = IF((AB17 == 1) & (REF(AB17, 1) == 0), 1, IF((AB17 == 0) & (REF(AB17, 1) == 1), -1, 0));
            a17sig.Name = "A17Sig";

            FormulaData a18sig;

            a18sig = IF((AB18 == 1) & (REF(AB18, 1) == 0), 1, IF((AB18 == 0) & (REF(AB18, 1) == 1), -1, 0));
            a18sig.Name = "A18Sig";

            FormulaData a19sig;

            a19sig = IF((AB19 == 1) & (REF(AB19, 1) == 0), 1, IF((AB19 == 0) & (REF(AB19, 1) == 1), -1, 0));
            a19sig.Name = "A19Sig";

            FormulaData a20sig;

            a20sig = IF((AB20 == 1) & (REF(AB20, 1) == 0), 1, IF((AB20 == 0) & (REF(AB20, 1) == 1), -1, 0));
            a20sig.Name = "A20Sig";


            // Forty lagged copies, two per state series, declared together so that the assignments
            // below can follow in pairs.
            FormulaData R1A1;
            FormulaData R2A1;
            FormulaData R1A2;
            FormulaData R2A2;
            FormulaData R1A3;
            FormulaData R2A3;
            FormulaData R1A4;
            FormulaData R2A4;
            FormulaData R1A5;
            FormulaData R2A5;
            FormulaData R1A6;
            FormulaData R2A6;
            FormulaData R1A7;
            FormulaData R2A7;
            FormulaData R1A8;
            FormulaData R2A8;
            FormulaData R1A9;
            FormulaData R2A9;
            FormulaData R1A10;
            FormulaData R2A10;
            FormulaData R1A11;
            FormulaData R2A11;
            FormulaData R1A12;
            FormulaData R2A12;
            FormulaData R1A13;
            FormulaData R2A13;
            FormulaData R1A14;
            FormulaData R2A14;
            FormulaData R1A15;
            FormulaData R2A15;
            FormulaData R1A16;
            FormulaData R2A16;
            FormulaData R1A17;
            FormulaData R2A17;
            FormulaData R1A18;
            FormulaData R2A18;
            FormulaData R1A19;
            FormulaData R2A19;
            FormulaData R1A20;
            FormulaData R2A20;

            // REF(AB1, 1) is the state one bar back and REF(AB1, 2) is the state two bars back.
            // Read next to the current state, they show how recently a flip happened: for a state
            // run of 1, 1, 0 the current bar reads 0, R1A1 reads 1 and R2A1 reads 1.
            R1A1 = REF(AB1, 1);
            R1A1.Name = "R1A1";
            R2A1 = REF(AB1, 2);
            R2A1.Name = "R2A1";
            R1A2 = REF(AB2, 1);
            R1A2.Name = "R1A2";
            R2A2 = REF(AB2, 2);
            R2A2.Name = "R2A2";
            R1A3 = REF(AB3, 1);
            R1A3.Name = "R1A3";
            R2A3 = REF(AB3, 2);
            R2A3.Name = "R2A3";
            R1A4 = REF(AB4, 1);
            R1A4.Name = "R1A4";
            R2A4 = REF(AB4, 2);
            R2A4.Name = "R2A4";
            R1A5 = REF(AB5, 1);
            R1A5.Name = "R1A5";
            R2A5 = REF(AB5, 2);
            R2A5.Name = "R2A5";
            R1A6 = REF(AB6, 1);
            R1A6.Name = "R1A6";
            R2A6 = REF(AB6, 2);
            R2A6.Name = "R2A6";
            R1A7 = REF(AB7, 1);
            R1A7.Name = "R1A7";
            R2A7 = REF(AB7, 2);
            R2A7.Name = "R2A7";
            R1A8 = REF(AB8, 1);
            R1A8.Name = "R1A8";
            R2A8 = REF(AB8, 2);
            R2A8.Name = "R2A8";
            R1A9 = REF(AB9, 1);
            R1A9.Name = "R1A9";
            R2A9 = REF(AB9, 2);
            R2A9.Name = "R2A9";
            R1A10 = REF(AB10, 1);
            R1A10.Name = "R1A10";
            R2A10 = REF(AB10, 2);
            R2A10.Name = "R2A10";
            R1A11 = REF(AB11, 1);
            R1A11.Name = "R1A11";
            R2A11 = REF(AB11, 2);
            R2A11.Name = "R2A11";
            R1A12 = REF(AB12, 1);
            R1A12.Name = "R1A12";
            R2A12 = REF(AB12, 2);
            R2A12.Name = "R2A12";
            R1A13 = REF(AB13, 1);
            R1A13.Name = "R1A13";
            R2A13 = REF(AB13, 2);
            R2A13.Name = "R2A13";
            R1A14 = REF(AB14, 1);
            R1A14.Name = "R1A14";
            R2A14 = REF(AB14, 2);
            R2A14.Name = "R2A14";
            R1A15 = REF(AB15, 1);
            R1A15.Name = "R1A15";
            R2A15 = REF(AB15, 2);
            R2A15.Name = "R2A15";
            R1A16 = REF(AB16, 1);
            R1A16.Name = "R1A16";
            R2A16 = REF(AB16, 2);
            R2A16.Name = "R2A16";
            R1A17 = REF(AB17, 1);
            R1A17.Name = "R1A17";
            R2A17 = REF(AB17, 2);
            R2A17.Name = "R2A17";
            R1A18 = REF(AB18, 1);
            R1A18.Name = "R1A18";
            R2A18 = REF(AB18, 2);
            R2A18.Name = "R2A18";
            R1A19 = REF(AB19, 1);
            R1A19.Name = "R1A19";
            R2A19 = REF(AB19, 2);
            R2A19.Name = "R2A19";
            // The pairs continue in block order through the 100-bar window. Names join R1 or R2
            // with the block number, not the window length.
            R1A20 = REF(AB20, 1);
            R1A20.Name = "R1A20";
            R2A20 = REF(AB20, 2);
            R2A20.Name = "R2A20";

            // Packs 82 series: the twenty states, the total, its average, the twenty signals, and
            // then the forty lagged copies in state order. The array order is the order of the
            // series in the package, and the names set above label each one. An empty string is
            // passed as the second argument.
            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] {
                                                                AB1, AB2, AB3,
                                                                AB4, AB5, AB6,
                                                                AB7, AB8, AB9,
                                                                AB10, AB11, AB12,
                                                                AB13, AB14, AB15,
                                                                AB16, AB17, AB18,
                                                                AB19, AB20, ab,
                                                                abA, a1sig, a2sig,
                                                                a3sig, a4sig, a5sig,
                                                                a6sig, a7sig, a8sig,
                                                                a9sig, a10sig, a11sig,
                                                                a12sig, a13sig, a14sig,
                                                                a15sig, a16sig, a17sig,
                                                                a18sig, a19sig, a20sig,
                                                                R1A1, R2A1, R1A2,
                                                                R2A2, R1A3, R2A3,
                                                                R1A4, R2A4, R1A5,
                                                                R2A5, R1A6, R2A6,
                                                                R1A7, R2A7, R1A8,
                                                                R2A8, R1A9, R2A9,
                                                                R1A10, R2A10, R1A11,
                                                                R2A11, R1A12, R2A12,
                                                                R1A13, R2A13, R1A14,
                                                                R2A14, R1A15, R2A15,
                                                                R1A16, R2A16, R1A17,
                                                                R2A17, R1A18, R2A18,
                                                                R1A19, R2A19, R1A20,
                                                                R2A20 }, "");
        }

        /// <summary>
        /// Fixed display name returned for the formula, regardless of the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// Returns an empty description string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }


}
