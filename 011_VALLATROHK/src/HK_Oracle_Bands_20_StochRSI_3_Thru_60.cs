/*
 * Scores the trend of the closing price on a 0–100 scale by how many of twenty RSI lookbacks sit
 * in the upper half of their own recent range. Run builds RSI for periods 3, 6, …, 60 from CLOSE,
 * turns each into a stochastic value over the same period, and thresholds it at 0.5 into a 0/1
 * flag. The flags are summed and multiplied by 5 to form Total, which is smoothed over 5 bars into
 * TotalA. Each flag also yields a +1/−1/0 transition series and copies lagged by one and two bars.
 * All of these go back to the engine in one FormulaPackage, built fresh on every call, with no
 * state kept between calls.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Groups this indicator under the "LANDERA" category in the scripting engine's indicator
    /// list.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_StochRSI_3_Thru_60 : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Adds no setup of its own. Every series is built inside Run from the provider passed in,
        /// so an instance holds nothing between runs.
        /// </summary>
        public HK_Oracle_Bands_20_StochRSI_3_Thru_60() : base()
        {

        }

        /// <summary>
        /// Builds every series as a whole-history FormulaData expression rather than looping over
        /// bars. The result holds only the flags, the totals, the transitions and the lagged flags.
        /// The RSI and stochastic series are intermediates that are never returned.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before anything else, because every series below starts from CLOSE.
            // Building any series ahead of this line would not use the provider that was passed
            // in.
            DataProvider = DP;

            //ORACLE BANDS SUITE (20 indicators)
            //Each `i` computes RSI from period 3 to 60 (step 3), then StochRSI over the same period
            //Signal: StochRSI >= 0.5 => 1, else 0; all signals summed *5

            //Indicator 1: RSI(3) -> StochRSI(3)
            FormulaData WRSI1 = RSI(CLOSE, 3);
            // Each series is named, intermediates included. In the returned package, the name is
            // what tells otherwise identical 0/1 series apart.
            WRSI1.Name = "WRSI1";
            // Places the current RSI within its min–max over the last 3 bars. For example, if RSI
            // over the window is 40, 55 and 70 and the current value is 55, the result is
            // (55−40)/(70−40) = 0.5. When the window includes the current bar, the result lies
            // between 0 and 1. If RSI is flat across the window, the denominator is zero, and the
            // flag depends on how FormulaData division and comparison handle that value.
            FormulaData STOCHRSI1 = (WRSI1 - LLV(WRSI1, 3)) / (HHV(WRSI1, 3) - LLV(WRSI1, 3));
            STOCHRSI1.Name = "STOCHRSI1";

            //Indicator 2: RSI(6) -> StochRSI(6)
            FormulaData WRSI2 = RSI(CLOSE, 6);
            WRSI2.Name = "WRSI2";
            // Same construction as period 3. The stochastic window always equals the RSI period,
            // so changing one number here without the other breaks the one-period pattern shared
            // by all twenty blocks.
            FormulaData STOCHRSI2 = (WRSI2 - LLV(WRSI2, 6)) / (HHV(WRSI2, 6) - LLV(WRSI2, 6));
            STOCHRSI2.Name = "STOCHRSI2";

            //Indicator 3: RSI(9) -> StochRSI(9)
            FormulaData WRSI3 = RSI(CLOSE, 9);
            WRSI3.Name = "WRSI3";
            FormulaData STOCHRSI3 = (WRSI3 - LLV(WRSI3, 9)) / (HHV(WRSI3, 9) - LLV(WRSI3, 9));
            STOCHRSI3.Name = "STOCHRSI3";

            //Indicator 4: RSI(12) -> StochRSI(12)
            FormulaData WRSI4 = RSI(CLOSE, 12);
            WRSI4.Name = "WRSI4";
            FormulaData STOCHRSI4 = (WRSI4 - LLV(WRSI4, 12)) / (HHV(WRSI4, 12) - LLV(WRSI4, 12));
            STOCHRSI4.Name = "STOCHRSI4";

            //Indicator 5: RSI(15) -> StochRSI(15)
            FormulaData WRSI5 = RSI(CLOSE, 15);
            WRSI5.Name = "WRSI5";
            FormulaData STOCHRSI5 = (WRSI5 - LLV(WRSI5, 15)) / (HHV(WRSI5, 15) - LLV(WRSI5, 15));
            STOCHRSI5.Name = "STOCHRSI5";

            //Indicator 6: RSI(18) -> StochRSI(18)
            FormulaData WRSI6 = RSI(CLOSE, 18);
            WRSI6.Name = "WRSI6";
            FormulaData STOCHRSI6 = (WRSI6 - LLV(WRSI6, 18)) / (HHV(WRSI6, 18) - LLV(WRSI6, 18));
            STOCHRSI6.Name = "STOCHRSI6";

            //Indicator 7: RSI(21) -> StochRSI(21)
            FormulaData WRSI7 = RSI(CLOSE, 21);
            WRSI7.Name = "WRSI7";
            FormulaData STOCHRSI7 = (WRSI7 - LLV(WRSI7, 21)) / (HHV(WRSI7, 21) - LLV(WRSI7, 21));
            STOCHRSI7.Name = "STOCHRSI7";

            //Indicator 8: RSI(24) -> StochRSI(24)
            FormulaData WRSI8 = RSI(CLOSE, 24);
            WRSI8.Name = "WRSI8";
            FormulaData STOCHRSI8 = (WRSI8 - LLV(WRSI8, 24)) / (HHV(WRSI8, 24) - LLV(WRSI8, 24));
            STOCHRSI8.Name = "STOCHRSI8";

            //Indicator 9: RSI(27) -> StochRSI(27)
            FormulaData WRSI9 = RSI(CLOSE, 27);
            WRSI9.Name = "WRSI9";
            FormulaData STOCHRSI9 = (WRSI9 - LLV(WRSI9, 27)) / (HHV(WRSI9, 27) - LLV(WRSI9, 27));
            STOCHRSI9.Name = "STOCHRSI9";

            //Indicator 10: RSI(30) -> StochRSI(30)
            FormulaData WRSI10 = RSI(CLOSE, 30);
            WRSI10.Name = "WRSI10";
            FormulaData STOCHRSI10 = (WRSI10 - LLV(WRSI10, 30)) / (HHV(WRSI10, 30) - LLV(WRSI10, 30));
            STOCHRSI10.Name = "STOCHRSI10";

            //Indicator 11: RSI(33) -> StochRSI(33)
            FormulaData WRSI11 = RSI(CLOSE, 33);
            WRSI11.Name = "WRSI11";
            // Periods keep rising by 3 per block. Indicator n uses period 3·n, which is how
            // indicator 11 gets 33.
            FormulaData STOCHRSI11 = (WRSI11 - LLV(WRSI11, 33)) / (HHV(WRSI11, 33) - LLV(WRSI11, 33));
            STOCHRSI11.Name = "STOCHRSI11";

            //Indicator 12: RSI(36) -> StochRSI(36)
            FormulaData WRSI12 = RSI(CLOSE, 36);
            WRSI12.Name = "WRSI12";
            FormulaData STOCHRSI12 = (WRSI12 - LLV(WRSI12, 36)) / (HHV(WRSI12, 36) - LLV(WRSI12, 36));
            STOCHRSI12.Name = "STOCHRSI12";

            //Indicator 13: RSI(39) -> StochRSI(39)
            FormulaData WRSI13 = RSI(CLOSE, 39);
            WRSI13.Name = "WRSI13";
            FormulaData STOCHRSI13 = (WRSI13 - LLV(WRSI13, 39)) / (HHV(WRSI13, 39) - LLV(WRSI13, 39));
            STOCHRSI13.Name = "STOCHRSI13";

            //Indicator 14: RSI(42) -> StochRSI(42)
            FormulaData WRSI14 = RSI(CLOSE, 42);
            WRSI14.Name = "WRSI14";
            FormulaData STOCHRSI14 = (WRSI14 - LLV(WRSI14, 42)) / (HHV(WRSI14, 42) - LLV(WRSI14, 42));
            STOCHRSI14.Name = "STOCHRSI14";

            //Indicator 15: RSI(45) -> StochRSI(45)
            FormulaData WRSI15 = RSI(CLOSE, 45);
            WRSI15.Name = "WRSI15";
            FormulaData STOCHRSI15 = (WRSI15 - LLV(WRSI15, 45)) / (HHV(WRSI15, 45) - LLV(WRSI15, 45));
            STOCHRSI15.Name = "STOCHRSI15";

            //Indicator 16: RSI(48) -> StochRSI(48)
            FormulaData WRSI16 = RSI(CLOSE, 48);
            WRSI16.Name = "WRSI16";
            FormulaData STOCHRSI16 = (WRSI16 - LLV(WRSI16, 48)) / (HHV(WRSI16, 48) - LLV(WRSI16, 48));
            STOCHRSI16.Name = "STOCHRSI16";

            //Indicator 17: RSI(51) -> StochRSI(51)
            FormulaData WRSI17 = RSI(CLOSE, 51);
            WRSI17.Name = "WRSI17";
            FormulaData STOCHRSI17 = (WRSI17 - LLV(WRSI17, 51)) / (HHV(WRSI17, 51) - LLV(WRSI17, 51));
            STOCHRSI17.Name = "STOCHRSI17";

            //Indicator 18: RSI(54) -> StochRSI(54)
            FormulaData WRSI18 = RSI(CLOSE, 54);
            WRSI18.Name = "WRSI18";
            FormulaData STOCHRSI18 = (WRSI18 - LLV(WRSI18, 54)) / (HHV(WRSI18, 54) - LLV(WRSI18, 54));
            STOCHRSI18.Name = "STOCHRSI18";

            //Indicator 19: RSI(57) -> StochRSI(57)
            FormulaData WRSI19 = RSI(CLOSE, 57);
            WRSI19.Name = "WRSI19";
            FormulaData STOCHRSI19 = (WRSI19 - LLV(WRSI19, 57)) / (HHV(WRSI19, 57) - LLV(WRSI19, 57));
            STOCHRSI19.Name = "STOCHRSI19";

            //Indicator 20: RSI(60) -> StochRSI(60)
            FormulaData WRSI20 = RSI(CLOSE, 60);
            WRSI20.Name = "WRSI20";
            // The longest lookback. It needs RSI warm-up plus a 60-bar window, so it is the last
            // of the twenty to produce meaningful values on a short history.
            FormulaData STOCHRSI20 = (WRSI20 - LLV(WRSI20, 60)) / (HHV(WRSI20, 60) - LLV(WRSI20, 60));
            STOCHRSI20.Name = "STOCHRSI20";

            //Signals for each indicator
            FormulaData A1 = IF(STOCHRSI1 >= 0.5, 1d, 0d);
            A1.Name = "A1";
            // Same 0.5 cut on the period-6 stochastic. All twenty flags share one threshold, so
            // each contributes equally to Total.
            FormulaData A2 = IF(STOCHRSI2 >= 0.5, 1d, 0d);
            A2.Name = "A2";
            FormulaData A3 = IF(STOCHRSI3 >= 0.5, 1d, 0d);
            A3.Name = "A3";
            FormulaData A4 = IF(STOCHRSI4 >= 0.5, 1d, 0d);
            A4.Name = "A4";
            FormulaData A5 = IF(STOCHRSI5 >= 0.5, 1d, 0d);
            A5.Name = "A5";
            FormulaData A6 = IF(STOCHRSI6 >= 0.5, 1d, 0d);
            A6.Name = "A6";
            FormulaData A7 = IF(STOCHRSI7 >= 0.5, 1d, 0d);
            A7.Name = "A7";
            FormulaData A8 = IF(STOCHRSI8 >= 0.5, 1d, 0d);
            A8.Name = "A8";
            FormulaData A9 = IF(STOCHRSI9 >= 0.5, 1d, 0d);
            A9.Name = "A9";
            FormulaData A10 = IF(STOCHRSI10 >= 0.5, 1d, 0d);
            A10.Name = "A10";
            FormulaData A11 = IF(STOCHRSI11 >= 0.5, 1d, 0d);
            A11.Name = "A11";
            FormulaData A12 = IF(STOCHRSI12 >= 0.5, 1d, 0d);
            A12.Name = "A12";
            FormulaData A13 = IF(STOCHRSI13 >= 0.5, 1d, 0d);
            A13.Name = "A13";
            FormulaData A14 = IF(STOCHRSI14 >= 0.5, 1d, 0d);
            A14.Name = "A14";
            FormulaData A15 = IF(STOCHRSI15 >= 0.5, 1d, 0d);
            A15.Name = "A15";
            FormulaData A16 = IF(STOCHRSI16 >= 0.5, 1d, 0d);
            A16.Name = "A16";
            FormulaData A17 = IF(STOCHRSI17 >= 0.5, 1d, 0d);
            A17.Name = "A17";
            FormulaData A18 = IF(STOCHRSI18 >= 0.5, 1d, 0d);
            A18.Name = "A18";
            FormulaData A19 = IF(STOCHRSI19 >= 0.5, 1d, 0d);
            A19.Name = "A19";
            // Last flag, from the period-60 stochastic. It feeds both Total and A20Sig.
            FormulaData A20 = IF(STOCHRSI20 >= 0.5, 1d, 0d);
            A20.Name = "A20";

            //Total: sum of all indicator signals * 5
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5d;
            Total.Name = "Total";
            // Display attributes for the engine. Total is drawn wide in black, so it stands apart
            // from its red average.
            Total.SetAttrs("Width2,ColorBlack");

            //TotalA: 5-bar moving average of Total
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            // Drawn wide in red against Total's black line.
            TotalA.SetAttrs("Width2,ColorRed");

            //Buy/Sell signals per indicator
            //IF(A=1 AND REF(A,1)=0, 1, IF(A=0 AND REF(A,1)=1, -1, 0))
            FormulaData A1Sig = IF(A1 == 1d & REF(A1, 1d) == 0d, 1d, IF(A1 == 0d & REF(A1, 1d) == 1d, -1d, 0d));
            A1Sig.Name = "A1Sig";
            // Same transition rule for the period-6 flag. Every *Sig series is computed
            // independently from its own flag.
            FormulaData A2Sig = IF(A2 == 1d & REF(A2, 1d) == 0d, 1d, IF(A2 == 0d & REF(A2, 1d) == 1d, -1d, 0d));
            A2Sig.Name = "A2Sig";
            FormulaData A3Sig = IF(A3 == 1d & REF(A3, 1d) == 0d, 1d, IF(A3 == 0d & REF(A3, 1d) == 1d, -1d, 0d));
            A3Sig.Name = "A3Sig";
            FormulaData A4Sig = IF(A4 == 1d & REF(A4, 1d) == 0d, 1d, IF(A4 == 0d & REF(A4, 1d) == 1d, -1d, 0d));
            A4Sig.Name = "A4Sig";
            FormulaData A5Sig = IF(A5 == 1d & REF(A5, 1d) == 0d, 1d, IF(A5 == 0d & REF(A5, 1d) == 1d, -1d, 0d));
            A5Sig.Name = "A5Sig";
            FormulaData A6Sig = IF(A6 == 1d & REF(A6, 1d) == 0d, 1d, IF(A6 == 0d & REF(A6, 1d) == 1d, -1d, 0d));
            A6Sig.Name = "A6Sig";
            FormulaData A7Sig = IF(A7 == 1d & REF(A7, 1d) == 0d, 1d, IF(A7 == 0d & REF(A7, 1d) == 1d, -1d, 0d));
            A7Sig.Name = "A7Sig";
            FormulaData A8Sig = IF(A8 == 1d & REF(A8, 1d) == 0d, 1d, IF(A8 == 0d & REF(A8, 1d) == 1d, -1d, 0d));
            A8Sig.Name = "A8Sig";
            FormulaData A9Sig = IF(A9 == 1d & REF(A9, 1d) == 0d, 1d, IF(A9 == 0d & REF(A9, 1d) == 1d, -1d, 0d));
            A9Sig.Name = "A9Sig";
            FormulaData A10Sig = IF(A10 == 1d & REF(A10, 1d) == 0d, 1d, IF(A10 == 0d & REF(A10, 1d) == 1d, -1d, 0d));
            A10Sig.Name = "A10Sig";
            FormulaData A11Sig = IF(A11 == 1d & REF(A11, 1d) == 0d, 1d, IF(A11 == 0d & REF(A11, 1d) == 1d, -1d, 0d));
            A11Sig.Name = "A11Sig";
            FormulaData A12Sig = IF(A12 == 1d & REF(A12, 1d) == 0d, 1d, IF(A12 == 0d & REF(A12, 1d) == 1d, -1d, 0d));
            A12Sig.Name = "A12Sig";
            FormulaData A13Sig = IF(A13 == 1d & REF(A13, 1d) == 0d, 1d, IF(A13 == 0d & REF(A13, 1d) == 1d, -1d, 0d));
            A13Sig.Name = "A13Sig";
            FormulaData A14Sig = IF(A14 == 1d & REF(A14, 1d) == 0d, 1d, IF(A14 == 0d & REF(A14, 1d) == 1d, -1d, 0d));
            A14Sig.Name = "A14Sig";
            FormulaData A15Sig = IF(A15 == 1d & REF(A15, 1d) == 0d, 1d, IF(A15 == 0d & REF(A15, 1d) == 1d, -1d, 0d));
            A15Sig.Name = "A15Sig";
            FormulaData A16Sig = IF(A16 == 1d & REF(A16, 1d) == 0d, 1d, IF(A16 == 0d & REF(A16, 1d) == 1d, -1d, 0d));
            A16Sig.Name = "A16Sig";
            FormulaData A17Sig = IF(A17 == 1d & REF(A17, 1d) == 0d, 1d, IF(A17 == 0d & REF(A17, 1d) == 1d, -1d, 0d));
            A17Sig.Name = "A17Sig";
            FormulaData A18Sig = IF(A18 == 1d & REF(A18, 1d) == 0d, 1d, IF(A18 == 0d & REF(A18, 1d) == 1d, -1d, 0d));
            A18Sig.Name = "A18Sig";
            FormulaData A19Sig = IF(A19 == 1d & REF(A19, 1d) == 0d, 1d, IF(A19 == 0d & REF(A19, 1d) == 1d, -1d, 0d));
            A19Sig.Name = "A19Sig";
            // Transition series for the longest lookback. With a 60-period RSI and window, its
            // flag tends to change less often, so nonzero values here should be rarer than in
            // A1Sig.
            FormulaData A20Sig = IF(A20 == 1d & REF(A20, 1d) == 0d, 1d, IF(A20 == 0d & REF(A20, 1d) == 1d, -1d, 0d));
            A20Sig.Name = "A20Sig";

            //Previous-bar signals for each indicator (1 and 2 bars back)
            FormulaData R1A1 = REF(A1, 1d);
            R1A1.Name = "R1A1";
            // Two-bar lag of the period-3 flag. Near the start of the history there are fewer than
            // two earlier bars to refer to.
            FormulaData R2A1 = REF(A1, 2d);
            R2A1.Name = "R2A1";
            FormulaData R1A2 = REF(A2, 1d);
            R1A2.Name = "R1A2";
            FormulaData R2A2 = REF(A2, 2d);
            R2A2.Name = "R2A2";
            FormulaData R1A3 = REF(A3, 1d);
            R1A3.Name = "R1A3";
            FormulaData R2A3 = REF(A3, 2d);
            R2A3.Name = "R2A3";
            FormulaData R1A4 = REF(A4, 1d);
            R1A4.Name = "R1A4";
            FormulaData R2A4 = REF(A4, 2d);
            R2A4.Name = "R2A4";
            FormulaData R1A5 = REF(A5, 1d);
            R1A5.Name = "R1A5";
            FormulaData R2A5 = REF(A5, 2d);
            R2A5.Name = "R2A5";
            FormulaData R1A6 = REF(A6, 1d);
            R1A6.Name = "R1A6";
            FormulaData R2A6 = REF(A6, 2d);
            R2A6.Name = "R2A6";
            FormulaData R1A7 = REF(A7, 1d);
            R1A7.Name = "R1A7";
            FormulaData R2A7 = REF(A7, 2d);
            R2A7.Name = "R2A7";
            FormulaData R1A8 = REF(A8, 1d);
            R1A8.Name = "R1A8";
            FormulaData R2A8 = REF(A8, 2d);
            R2A8.Name = "R2A8";
            FormulaData R1A9 = REF(A9, 1d);
            R1A9.Name = "R1A9";
            FormulaData R2A9 = REF(A9, 2d);
            R2A9.Name = "R2A9";
            FormulaData R1A10 = REF(A10, 1d);
            R1A10.Name = "R1A10";
            FormulaData R2A10 = REF(A10, 2d);
            R2A10.Name = "R2A10";
            FormulaData R1A11 = REF(A11, 1d);
            R1A11.Name = "R1A11";
            FormulaData R2A11 = REF(A11, 2d);
            R2A11.Name = "R2A11";
            FormulaData R1A12 = REF(A12, 1d);
            R1A12.Name = "R1A12";
            FormulaData R2A12 = REF(A12, 2d);
            R2A12.Name = "R2A12";
            FormulaData R1A13 = REF(A13, 1d);
            R1A13.Name = "R1A13";
            FormulaData R2A13 = REF(A13, 2d);
            R2A13.Name = "R2A13";
            FormulaData R1A14 = REF(A14, 1d);
            R1A14.Name = "R1A14";
            FormulaData R2A14 = REF(A14, 2d);
            R2A14.Name = "R2A14";
            FormulaData R1A15 = REF(A15, 1d);
            R1A15.Name = "R1A15";
            FormulaData R2A15 = REF(A15, 2d);
            R2A15.Name = "R2A15";
            FormulaData R1A16 = REF(A16, 1d);
            R1A16.Name = "R1A16";
            FormulaData R2A16 = REF(A16, 2d);
            R2A16.Name = "R2A16";
            FormulaData R1A17 = REF(A17, 1d);
            R1A17.Name = "R1A17";
            FormulaData R2A17 = REF(A17, 2d);
            R2A17.Name = "R2A17";
            FormulaData R1A18 = REF(A18, 1d);
            R1A18.Name = "R1A18";
            FormulaData R2A18 = REF(A18, 2d);
            R2A18.Name = "R2A18";
            FormulaData R1A19 = REF(A19, 1d);
            R1A19.Name = "R1A19";
            FormulaData R2A19 = REF(A19, 2d);
            R2A19.Name = "R2A19";
            FormulaData R1A20 = REF(A20, 1d);
            R1A20.Name = "R1A20";
            // Last lagged copy. The forty R1/R2 series follow the same indicator-by-indicator
            // order as the package below.
            FormulaData R2A20 = REF(A20, 2d);
            R2A20.Name = "R2A20";

            // Returns 82 series in a fixed order: 20 flags, Total, TotalA, 20 transition series,
            // then 40 lagged flags paired as R1, R2 per indicator. Each series' position comes
            // from this order, so inserting or removing one shifts everything after it. The
            // intermediate RSI and stochastic series are left out.
            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] {
                A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20,
                Total, TotalA,
                A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig,
                R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20
            }, "");
        }

        /// <summary>
        /// Display name reported to the engine. It is a fixed string that does not depend on the
        /// class name or on the computed series.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// Returns an empty description, so the engine gets no descriptive text for this indicator.
        /// </summary>
        public override string Description
        {
            get { return "";}
        }
    }
}
