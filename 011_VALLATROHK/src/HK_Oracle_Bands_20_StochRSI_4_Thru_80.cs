/*
 * Measures how many of twenty stochastic RSI lookbacks currently sit in the upper half of their
 * own range, and publishes that as a 0 to 100 score with per-lookback detail. Run builds
 * everything in one pass from the close series: an RSI for each period from 4 to 80 in steps of 4,
 * each rescaled against its own rolling low and high over the same period. Each rescaled value
 * becomes a 0/1 flag, and the flags are summed into the score and smoothed. The flags also produce
 * cross signals and one- and two-bar lagged copies. All of these series go back to the host in a
 * single package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK

{
    /// <summary>
    /// The category string only groups this formula with the other HK formulas; the calculation
    /// does not read it.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_StochRSI_4_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_20_StochRSI_4_Thru_80() { }

        /// <summary>
        /// Run keeps no state between calls and builds each series from the data provider it
        /// receives. A caller that needs the output order should read the array at the end, because
        /// the host gets the series in exactly that order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before CLOSE is first read, so every series built below comes
            // from the data passed in.
            DataProvider = DP;

            
            // The first of twenty RSI lookbacks uses period 4. Each later block adds 4 to the
            // period, so the twentieth uses 80 and blocks N and N+4 never share a window.
            FormulaData WRSI1 = RSI(CLOSE, 4);
            WRSI1.Name = "WRSI1";
            // Rescales the RSI against its own lowest and highest value over the same number of
            // bars, which gives a value from 0 to 1. For example, with RSI 60, a window low of 40
            // and a window high of 80, the result is (60-40)/(80-40) = 0.5. The denominator is the
            // full range of the window, so if you change the period, change it in all three places
            // together.
            FormulaData STOCHRSI1 =
            (WRSI1 - LLV(WRSI1, 4))/ (HHV(WRSI1, 4) - LLV(WRSI1, 4));
            STOCHRSI1.Name = "STOCHRSI1";

            // Same rescaling with period 8, used for the RSI, LLV and HHV alike. The blocks that
            // follow repeat this pattern and differ only in the period.
            FormulaData WRSI2 = RSI(CLOSE, 8);
            WRSI2.Name = "WRSI2";
            FormulaData STOCHRSI2 =
            (WRSI2 - LLV(WRSI2, 8))/ (HHV(WRSI2, 8) - LLV(WRSI2, 8));
            STOCHRSI2.Name = "STOCHRSI2";

            FormulaData WRSI3 = RSI(CLOSE, 12);
            WRSI3.Name = "WRSI3";
            FormulaData STOCHRSI3 =
            (WRSI3 - LLV(WRSI3, 12))/ (HHV(WRSI3, 12) - LLV(WRSI3, 12));
            STOCHRSI3.Name = "STOCHRSI3";

            FormulaData WRSI4 = RSI(CLOSE, 16);
            WRSI4.Name = "WRSI4";
            FormulaData STOCHRSI4 =
            (WRSI4 - LLV(WRSI4, 16))/ (HHV(WRSI4, 16) - LLV(WRSI4, 16));
            STOCHRSI4.Name = "STOCHRSI4";

            FormulaData WRSI5 = RSI(CLOSE, 20);
            WRSI5.Name = "WRSI5";
            FormulaData STOCHRSI5 =
            (WRSI5 - LLV(WRSI5, 20))/ (HHV(WRSI5, 20) - LLV(WRSI5, 20));
            STOCHRSI5.Name = "STOCHRSI5";

            FormulaData WRSI6 = RSI(CLOSE, 24);
            WRSI6.Name = "WRSI6";
            FormulaData STOCHRSI6 =
            (WRSI6 - LLV(WRSI6, 24))/ (HHV(WRSI6, 24) - LLV(WRSI6, 24));
            STOCHRSI6.Name = "STOCHRSI6";

            FormulaData WRSI7 = RSI(CLOSE, 28);
            WRSI7.Name = "WRSI7";
            FormulaData STOCHRSI7 =
            (WRSI7 - LLV(WRSI7, 28))/ (HHV(WRSI7, 28) - LLV(WRSI7, 28));
            STOCHRSI7.Name = "STOCHRSI7";

            FormulaData WRSI8 = RSI(CLOSE, 32);
            WRSI8.Name = "WRSI8";
            FormulaData STOCHRSI8 =
            (WRSI8 - LLV(WRSI8, 32))/ (HHV(WRSI8, 32) - LLV(WRSI8, 32));
            STOCHRSI8.Name = "STOCHRSI8";

            FormulaData WRSI9 = RSI(CLOSE, 36);
            WRSI9.Name = "WRSI9";
            FormulaData STOCHRSI9 =
            (WRSI9 - LLV(WRSI9, 36))/ (HHV(WRSI9, 36) - LLV(WRSI9, 36));
            STOCHRSI9.Name = "STOCHRSI9";

            FormulaData WRSI10 = RSI(CLOSE, 40);
            WRSI10.Name = "WRSI10";
            FormulaData STOCHRSI10 =
            (WRSI10 - LLV(WRSI10, 40))/ (HHV(WRSI10, 40) - LLV(WRSI10, 40));
            STOCHRSI10.Name = "STOCHRSI10";

            FormulaData WRSI11 = RSI(CLOSE, 44);
            WRSI11.Name = "WRSI11";
            FormulaData STOCHRSI11 =
            (WRSI11 - LLV(WRSI11, 44))/ (HHV(WRSI11, 44) - LLV(WRSI11, 44));
            STOCHRSI11.Name = "STOCHRSI11";

            FormulaData WRSI12 = RSI(CLOSE, 48);
            WRSI12.Name = "WRSI12";
            FormulaData STOCHRSI12 =
            (WRSI12 - LLV(WRSI12, 48))/ (HHV(WRSI12, 48) - LLV(WRSI12, 48));
            STOCHRSI12.Name = "STOCHRSI12";

            FormulaData WRSI13 = RSI(CLOSE, 52);
            WRSI13.Name = "WRSI13";
            FormulaData STOCHRSI13 =
            (WRSI13 - LLV(WRSI13, 52))/ (HHV(WRSI13, 52) - LLV(WRSI13, 52));
            STOCHRSI13.Name = "STOCHRSI13";

            FormulaData WRSI14 = RSI(CLOSE, 56);
            WRSI14.Name = "WRSI14";
            FormulaData STOCHRSI14 =
            (WRSI14 - LLV(WRSI14, 56))/ (HHV(WRSI14, 56) - LLV(WRSI14, 56));
            STOCHRSI14.Name = "STOCHRSI14";

            FormulaData WRSI15 = RSI(CLOSE, 60);
            WRSI15.Name = "WRSI15";
            FormulaData STOCHRSI15 =
            (WRSI15 - LLV(WRSI15, 60))/ (HHV(WRSI15, 60) - LLV(WRSI15, 60));
            STOCHRSI15.Name = "STOCHRSI15";

            FormulaData WRSI16 = RSI(CLOSE, 64);
            WRSI16.Name = "WRSI16";
            FormulaData STOCHRSI16 =
            (WRSI16 - LLV(WRSI16, 64))/ (HHV(WRSI16, 64) - LLV(WRSI16, 64));
            STOCHRSI16.Name = "STOCHRSI16";

            FormulaData WRSI17 = RSI(CLOSE, 68);
            WRSI17.Name = "WRSI17";
            FormulaData STOCHRSI17 =
            (WRSI17 - LLV(WRSI17, 68))/ (HHV(WRSI17, 68) - LLV(WRSI17, 68));
            STOCHRSI17.Name = "STOCHRSI17";

            FormulaData WRSI18 = RSI(CLOSE, 72);
            WRSI18.Name = "WRSI18";
            FormulaData STOCHRSI18 =
            (WRSI18 - LLV(WRSI18, 72))/ (HHV(WRSI18, 72) - LLV(WRSI18, 72));
            STOCHRSI18.Name = "STOCHRSI18";

            FormulaData WRSI19 = RSI(CLOSE, 76);
            WRSI19.Name = "WRSI19";
            FormulaData STOCHRSI19 =
            (WRSI19 - LLV(WRSI19, 76))/ (HHV(WRSI19, 76) - LLV(WRSI19, 76));
            STOCHRSI19.Name = "STOCHRSI19";

            // This is the longest lookback. At 80 bars it needs the most history before its lowest
            // and highest values cover a full window.
            FormulaData WRSI20 = RSI(CLOSE, 80);
            WRSI20.Name = "WRSI20";
            FormulaData STOCHRSI20 =
            (WRSI20 - LLV(WRSI20, 80))/ (HHV(WRSI20, 80) - LLV(WRSI20, 80));
            STOCHRSI20.Name = "STOCHRSI20";

            // Turns each rescaled value into a 0/1 flag. The test is inclusive, so a value of
            // exactly 0.5 counts as 1, as in the 60/40/80 example above. Every flag below comes
            // from its matching STOCHRSI with the same cut-off.
            FormulaData A1 = IF((STOCHRSI1 >= 0.5), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF((STOCHRSI2 >= 0.5), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((STOCHRSI3 >= 0.5), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((STOCHRSI4 >= 0.5), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((STOCHRSI5 >= 0.5), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((STOCHRSI6 >= 0.5), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((STOCHRSI7 >= 0.5), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((STOCHRSI8 >= 0.5), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((STOCHRSI9 >= 0.5), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((STOCHRSI10 >= 0.5), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((STOCHRSI11 >= 0.5), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((STOCHRSI12 >= 0.5), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((STOCHRSI13 >= 0.5), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((STOCHRSI14 >= 0.5), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((STOCHRSI15 >= 0.5), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((STOCHRSI16 >= 0.5), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((STOCHRSI17 >= 0.5), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((STOCHRSI18 >= 0.5), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((STOCHRSI19 >= 0.5), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF((STOCHRSI20 >= 0.5), 1, 0);
            A20.Name = "A20";

            // Adds the twenty flags and multiplies by 5, so the score runs from 0, with no
            // lookback in its upper half, to 100, with all twenty there. Each flag adds exactly 5.
            // For example, 13 flags set gives 13 × 5 = 65. If you add or remove a lookback, change
            // the multiplier as well, or the score will no longer top out at 100.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 +
                A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 +
                A20)* 5;
            Total.Name = "Total";
            // The comma-separated attribute string sets the drawing style for the score line: a
            // width of 2 in black.
            Total.SetAttrs("Width2,ColorBlack");

                // A five-bar moving average of the score, drawn in red over the black line. For
                // example, scores of 60, 65, 70, 70 and 85 average to 70.
                FormulaData TotalA = MA(Total, 5);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width2,ColorRed");

            // Marks the bar where a flag changes. The result is +1 when the flag is 1 now and was
            // 0 on the previous bar, -1 when it is 0 now and was 1 before, and 0 otherwise. For
            // example, the flag sequence 0, 1, 1, 0 gives signals ?, +1, 0, -1. The first value
            // has no previous bar to compare with, so it depends on what REF returns there. The
            // two tests are checked in order, but they cannot both be true on the same bar.
            FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1,
                                       IF(A1 == 0 & REF(A1, 1) == 1, -1, 0));
            A1Sig.Name = "A1Sig";

            // The same change test, applied to the second flag. Every later SigN series repeats it
            // for flag N.
            FormulaData A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1,
                                       IF(A2 == 0 & REF(A2, 1) == 1, -1, 0));
            A2Sig.Name = "A2Sig";

            FormulaData A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1,
                                       IF(A3 == 0 & REF(A3, 1) == 1, -1, 0));
            A3Sig.Name = "A3Sig";

            FormulaData A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1,
                                       IF(A4 == 0 & REF(A4, 1) == 1, -1, 0));
            A4Sig.Name = "A4Sig";

            FormulaData A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1,
                                       IF(A5 == 0 & REF(A5, 1) == 1, -1, 0));
            A5Sig.Name = "A5Sig";

            FormulaData A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1,
                                       IF(A6 == 0 & REF(A6, 1) == 1, -1, 0));
            A6Sig.Name = "A6Sig";

            FormulaData A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1,
                                       IF(A7 == 0 & REF(A7, 1) == 1, -1, 0));
            A7Sig.Name = "A7Sig";

            FormulaData A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1,
                                       IF(A8 == 0 & REF(A8, 1) == 1, -1, 0));
            A8Sig.Name = "A8Sig";

            FormulaData A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1,
                                       IF(A9 == 0 & REF(A9, 1) == 1, -1, 0));
            A9Sig.Name = "A9Sig";

            FormulaData A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1,
                                       IF(A10 == 0 & REF(A10, 1) == 1, -1, 0));
            A10Sig.Name = "A10Sig";

            FormulaData A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1,
                                       IF(A11 == 0 & REF(A11, 1) == 1, -1, 0));
            A11Sig.Name = "A11Sig";

            FormulaData A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1,
                                       IF(A12 == 0 & REF(A12, 1) == 1, -1, 0));
            A12Sig.Name = "A12Sig";

            FormulaData A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1,
                                       IF(A13 == 0 & REF(A13, 1) == 1, -1, 0));
            A13Sig.Name = "A13Sig";

            FormulaData A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1,
                                       IF(A14 == 0 & REF(A14, 1) == 1, -1, 0));
            A14Sig.Name = "A14Sig";

            FormulaData A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1,
                                       IF(A15 == 0 & REF(A15, 1) == 1, -1, 0));
            A15Sig.Name = "A15Sig";

            FormulaData A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1,
                                       IF(A16 == 0 & REF(A16, 1) == 1, -1, 0));
            A16Sig.Name = "A16Sig";

            FormulaData A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1,
                                       IF(A17 == 0 & REF(A17, 1) == 1, -1, 0));
            A17Sig.Name = "A17Sig";

            FormulaData A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1,
                                       IF(A18 == 0 & REF(A18, 1) == 1, -1, 0));
            A18Sig.Name = "A18Sig";

            FormulaData A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1,
                                       IF(A19 == 0 & REF(A19, 1) == 1, -1, 0));
            A19Sig.Name = "A19Sig";

            // The last change signal covers the 80-period flag. It therefore reacts to the slowest
            // of the twenty lookbacks.
            FormulaData A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1,
                                       IF(A20 == 0 & REF(A20, 1) == 1, -1, 0));
            A20Sig.Name = "A20Sig";

            // Copies of each flag shifted back one and two bars. They are published so the host
            // can compare the last three states of each lookback without computing the lag itself.
            // For example, A1 = 1 with R1A1 = 0 and R2A1 = 0 shows the flag has just turned on
            // after two bars off.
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

            // The last pair of lagged copies, for the 80-period flag. It ends the forty lag series
            // published below.
            FormulaData R1A20 = REF(A20, 1);
            R1A20.Name = "R1A20";
            FormulaData R2A20 = REF(A20, 2);
            R2A20.Name = "R2A20";

            // Returns 82 series in a fixed order. First come the twenty flags, then Total and
            // TotalA, then the twenty change signals, and last the forty lag series, paired by
            // flag as R1 then R2. Anything that reads outputs by position depends on this order,
            // so add new series at the end. The empty string is passed as the package's second
            // argument.
            return new FormulaPackage(new FormulaData[]
                                          {A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,
                                              Total,TotalA,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,
                                              A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,
                                              R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,
                                              R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,
                                              R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20
                                          }, "");
        }
        /// <summary>
        /// Fixed label shown to the host. It does not change with the parameters used above.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// The formula gives no description text; the property returns an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
