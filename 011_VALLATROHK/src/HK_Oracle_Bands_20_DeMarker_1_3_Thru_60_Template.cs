/*
 * Scores how many of twenty DeMarker-style readings sit at or above 50 and returns that score with
 * companion signal series. Each bar's rise in the high and fall in the low feed ratios over
 * windows of 3, 6, … 60 bars. Each ratio becomes a 0/1 flag, and the flags are added into a 0–50
 * total with a 3-bar average. Each flag also yields a turn-on/turn-off signal and one- and two-bar
 * lags. Everything is built inside Run after the data provider is assigned, and it all goes out in
 * one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
        /// <summary>
        /// The class keeps nothing between calls except the DataProvider that Run assigns, so every
        /// series is rebuilt from scratch each time Run executes.
        /// </summary>
        [UserCategory("HK")]
        public class HK_Oracle_Bands_20_DeMarker_1_3_Thru_60_Template : FormulaBase
        {
        /// <summary>
        /// Does nothing beyond the base constructor; all the work is deferred to Run.
        /// </summary>
        public HK_Oracle_Bands_20_DeMarker_1_3_Thru_60_Template() : base()
        {
        }

        /// <summary>
        /// Builds every series as a whole-chart FormulaData expression in dependency order: A/B,
        /// then D1–D20, then flags A1–A20, then the total, signals and lags. Only flags, total,
        /// signals and lags are packaged.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // The provider must be set before H, L and the other series functions below are
            // evaluated, because they draw their bars from it.
            DataProvider = DP;

            // Upward push of the high. If the high is 10.5 after 10.0, A is 0.5. If the high falls
            // or stays level, A is 0, so A is never negative.
            FormulaData A = IF(H > REF(H, 1), H - REF(H, 1), 0);
            A.Name = "A";
            // Downward push of the low, the mirror of A. If the low is 9.2 after 9.5, B is 0.3. If
            // the low rises, B is 0. If the low is level, the else branch gives 0 as well, so B is
            // never negative either.
            FormulaData B = IF(L > REF(L, 1), 0, REF(L, 1) - L);
            B.Name = "B";
            // Share of upward push over a 3-bar window, scaled to 0–100. For example, MA(A,3)=0.3
            // and MA(B,3)=0.1 give 100*0.3/0.4 = 75. Since A and B are never negative, the result
            // stays within 0–100.
            FormulaData D1 = 100 * (MA(A, 3) / (MA(A, 3) + MA(B, 3)));
            D1.Name = "D1";
            D1.SetAttrs("ColorGreen");
            // The same ratio as D1 with the window widened by 3 bars. Each later D adds another 3,
            // so D20 averages over 60 bars; longer windows react more slowly to a single bar.
            FormulaData D2 = 100 * (MA(A, 6) / (MA(A, 6) + MA(B, 6)));
            D2.Name = "D2";
            D2.SetAttrs("ColorGreen");
            FormulaData D3 = 100 * (MA(A, 9) / (MA(A, 9) + MA(B, 9)));
            D3.Name = "D3";
            D3.SetAttrs("ColorGreen");
            FormulaData D4 = 100 * (MA(A, 12) / (MA(A, 12) + MA(B, 12)));
            D4.Name = "D4";
            D4.SetAttrs("ColorGreen");
            FormulaData D5 = 100 * (MA(A, 15) / (MA(A, 15) + MA(B, 15)));
            D5.Name = "D5";
            D5.SetAttrs("ColorGreen");
            FormulaData D6 = 100 * (MA(A, 18) / (MA(A, 18) + MA(B, 18)));
            D6.Name = "D6";
            D6.SetAttrs("ColorGreen");
            FormulaData D7 = 100 * (MA(A, 21) / (MA(A, 21) + MA(B, 21)));
            D7.Name = "D7";
            D7.SetAttrs("ColorGreen");
            FormulaData D8 = 100 * (MA(A, 24) / (MA(A, 24) + MA(B, 24)));
            D8.Name = "D8";
            D8.SetAttrs("ColorGreen");
            FormulaData D9 = 100 * (MA(A, 27) / (MA(A, 27) + MA(B, 27)));
            D9.Name = "D9";
            D9.SetAttrs("ColorGreen");
            FormulaData D10 = 100 * (MA(A, 30) / (MA(A, 30) + MA(B, 30)));
            D10.Name = "D10";
            D10.SetAttrs("ColorGreen");
            FormulaData D11 = 100 * (MA(A, 33) / (MA(A, 33) + MA(B, 33)));
            D11.Name = "D11";
            D11.SetAttrs("ColorGreen");
            FormulaData D12 = 100 * (MA(A, 36) / (MA(A, 36) + MA(B, 36)));
            D12.Name = "D12";
            D12.SetAttrs("ColorGreen");
            FormulaData D13 = 100 * (MA(A, 39) / (MA(A, 39) + MA(B, 39)));
            D13.Name = "D13";
            D13.SetAttrs("ColorGreen");
            FormulaData D14 = 100 * (MA(A, 42) / (MA(A, 42) + MA(B, 42)));
            D14.Name = "D14";
            D14.SetAttrs("ColorGreen");
            FormulaData D15 = 100 * (MA(A, 45) / (MA(A, 45) + MA(B, 45)));
            D15.Name = "D15";
            D15.SetAttrs("ColorGreen");
            FormulaData D16 = 100 * (MA(A, 48) / (MA(A, 48) + MA(B, 48)));
            D16.Name = "D16";
            D16.SetAttrs("ColorGreen");
            FormulaData D17 = 100 * (MA(A, 51) / (MA(A, 51) + MA(B, 51)));
            D17.Name = "D17";
            D17.SetAttrs("ColorGreen");
            FormulaData D18 = 100 * (MA(A, 54) / (MA(A, 54) + MA(B, 54)));
            D18.Name = "D18";
            D18.SetAttrs("ColorGreen");
            FormulaData D19 = 100 * (MA(A, 57) / (MA(A, 57) + MA(B, 57)));
            D19.Name = "D19";
            D19.SetAttrs("ColorGreen");
            FormulaData D20 = 100 * (MA(A, 60) / (MA(A, 60) + MA(B, 60)));
            D20.Name = "D20";
            D20.SetAttrs("ColorGreen");
            // Flags whether the 3-bar ratio leans upward. Exactly 50 counts as 1, so a perfectly
            // balanced window is treated as up. The same threshold is applied to every D below.
            FormulaData A1 = IF(D1 >= 50, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(D2 >= 50, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(D3 >= 50, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(D4 >= 50, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(D5 >= 50, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(D6 >= 50, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(D7 >= 50, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(D8 >= 50, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(D9 >= 50, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(D10 >= 50, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(D11 >= 50, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(D12 >= 50, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(D13 >= 50, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(D14 >= 50, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(D15 >= 50, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(D16 >= 50, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(D17 >= 50, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(D18 >= 50, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(D19 >= 50, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(D20 >= 50, 1, 0);
            A20.Name = "A20";
            // Counts the flags set to 1 and scales the count by 2.5, so 20 flags map onto 0–50.
            // For example, 12 flags set gives 12*2.5 = 30, and all 20 give 50.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 2.5;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Smooths Total over 3 bars. Totals of 30, 35 and 40 on consecutive bars average to
            // 35, so TotalA lags Total by roughly a bar.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Marks transitions of flag A1. The value is +1 on the bar it switches from 0 to 1, -1
            // on the bar it switches from 1 to 0, and 0 while it holds. Because a flag is only
            // ever 0 or 1, the two conditions cannot both be true.
            FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0,1,IF(A1 == 0 & REF(A1,1) == 1, -1, 0));
            A1Sig.Name = "A1Sig";
            // Same transition rule as A1Sig, applied to the 6-bar flag and then to each wider
            // window in turn.
            FormulaData A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0));
            A2Sig.Name = "A2Sig";
            FormulaData A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0));
            A3Sig.Name = "A3Sig";
            FormulaData A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0));
            A4Sig.Name = "A4Sig";
            FormulaData A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0));
            A5Sig.Name = "A5Sig";
            FormulaData A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0));
            A6Sig.Name = "A6Sig";
            FormulaData A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0));
            A7Sig.Name = "A7Sig";
            FormulaData A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0));
            A8Sig.Name = "A8Sig";
            FormulaData A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0));
            A9Sig.Name = "A9Sig";
            FormulaData A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0));
            A10Sig.Name = "A10Sig";
            FormulaData A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0));
            A11Sig.Name = "A11Sig";
            FormulaData A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0));
            A12Sig.Name = "A12Sig";
            FormulaData A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0));
            A13Sig.Name = "A13Sig";
            FormulaData A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0));
            A14Sig.Name = "A14Sig";
            FormulaData A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0));
            A15Sig.Name = "A15Sig";
            FormulaData A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0));
            A16Sig.Name = "A16Sig";
            FormulaData A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0));
            A17Sig.Name = "A17Sig";
            FormulaData A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0));
            A18Sig.Name = "A18Sig";
            FormulaData A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0));
            A19Sig.Name = "A19Sig";
            FormulaData A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0));
            A20Sig.Name = "A20Sig";
            // Value of flag A1 one bar ago. Paired with R2A1 (two bars ago), it lets a consumer
            // see the flag's last three states side by side without recomputing it.
            FormulaData R1A1 = REF(A1, 1);
            R1A1.Name = "R1A1";
            FormulaData R2A1 = REF(A1, 2);
            R2A1.Name = "R2A1";
            // Each flag gets the same pair of lags, one bar and two bars back, through A20.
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
            // Output order is fixed: 20 flags, then Total and TotalA, then 20 signals, then 40
            // lags (one-bar before two-bar per flag), 82 series in all. Anything reading results
            // by position depends on this order. D1–D20 and A/B are used only as inputs here.
            return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20,
                Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
        }
        /// <summary>
        /// Name and description are plain constants, and the description is left empty.
        /// </summary>
        public override string LongName { get { return "Template"; } }
        public override string Description { get { return ""; } }
    }
}
