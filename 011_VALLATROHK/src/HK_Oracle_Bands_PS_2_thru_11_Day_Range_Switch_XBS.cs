/*
 * Builds ten trailing high/low bands over windows of 2 to 11 bars. For each window it records
 * whether the close last broke up through its band or down through it, and it reports only the bar
 * where the count of up-broken windows drops below its own short average. Each window follows one
 * pattern: a pair of band series (D1/D2 up to D19/D20), a pair of crossing series (A/B), and
 * Long/Short flags set by comparing the bars since each cross. The ten Long flags are summed into
 * Total and smoothed into TotalA, and the cross of Total under TotalA becomes Event, the only
 * output. Every series is built inside Run from the provider set at its start, and no state is
 * kept between calls.
 */
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using cs = System.Linq.Enumerable;

    namespace VALLATRO.HK
    {
        /// <summary>
        /// Places the formula under the "HK" category; the class has no fields, so each Run depends
        /// only on the provider passed in.
        /// </summary>
        [UserCategory("HK")]
        public class HK_Oracle_Bands_PS_2_thru_11_Day_Range_Switch_XBS : FormulaBase
        {
            public HK_Oracle_Bands_PS_2_thru_11_Day_Range_Switch_XBS()
            {
            }

            /// <summary>
            /// Builds every series from DP and returns a package holding only Event; the band,
            /// cross, Long and Short series are intermediates, and only the Long flags feed Total.
            /// </summary>
            public override FormulaPackage Run(IDataProvider DP)
            {
                // Assigned before any use of C, H and L below, so those price series are read from
                // this DP.
                DataProvider = DP;
                // Upper trigger for the 2-bar window. REF(...,1) shifts the 2-bar high back one
                // bar, so the close is tested against the highs of the two previous bars and the
                // current high is left out. Example: prior highs 12 and 10 give 12; a close of 13
                // with lows 11 and 9 sets D1 to 9, while a close of 11.5 with highs 12.5 and 10
                // leaves D1 at 12.5.
                FormulaData D1 = IF(C > REF(MAX(H, REF(H, 1)), 1), MIN(L, REF(L, 1)), MAX(H, REF(H, 1))).Named("D1");
                // Mirror of D1: a close under the prior 2-bar low lifts D2 to the 2-bar high
                // including this bar; otherwise D2 stays at the 2-bar low.
                FormulaData D2 = IF(C < REF(MIN(L, REF(L, 1)), 1), MAX(H, REF(H, 1)), MIN(L, REF(L, 1))).Named("D2");
                // A2 marks the close crossing up through D1.
                FormulaData A2 = CROSS(C, D1).Named("A2");
                // Arguments are reversed, so B2 marks D2 rising above the close, that is, the
                // close falling through D2.
                FormulaData B2 = CROSS(D2, C).Named("B2");
                // Long2 holds while the up-cross is more recent than the down-cross, and Short2
                // holds in the reverse case; when both counts are equal, neither flag is set.
                FormulaData Long2 = (BARSSINCE(A2) < BARSSINCE(B2)).Named("Long2").SetAttrs("ColorGreen");
                FormulaData Short2 = (BARSSINCE(A2) > BARSSINCE(B2)).Named("Short2").SetAttrs("ColorRed");
                // Same rule as D1 and D2 over a 3-bar window with offsets 0 to 2. Each later pair
                // adds one more REF offset through nested MAX or MIN. The high chain and the low
                // chain each appear three times per line and must be edited together, or the test
                // and the band value will use different windows.
                FormulaData D3 = IF(C > REF(MAX(H, MAX(REF(H, 1), REF(H, 2))), 1), MIN(L, MIN(REF(L, 1), REF(L, 2))), MAX(H, MAX(REF(H, 1), REF(H, 2)))).Named("D3");
                FormulaData D4 = IF(C < REF(MIN(L, MIN(REF(L, 1), REF(L, 2))), 1), MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2)))).Named("D4");
                // Crossing pair for the 3-bar window, built the same way as A2 and B2.
                FormulaData A3 = CROSS(C, D3).Named("A3");
                FormulaData B3 = CROSS(D4, C).Named("B3");
                // Flags for the 3-bar window; each later window repeats this comparison with its
                // own A and B.
                FormulaData Long3 = (BARSSINCE(A3) < BARSSINCE(B3)).Named("Long3").SetAttrs("ColorGreen");
                FormulaData Short3 = (BARSSINCE(A3) > BARSSINCE(B3)).Named("Short3").SetAttrs("ColorRed");
                // 4-bar window, offsets 0 to 3.
                FormulaData D5 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), REF(H, 3)))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3)))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), REF(H, 3))))).Named("D5");
                FormulaData D6 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3)))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), REF(H, 3)))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3))))).Named("D6");
                FormulaData A4 = CROSS(C, D5).Named("A4");
                FormulaData B4 = CROSS(D6, C).Named("B4");
                // Long4 and Short4 compare bars since A4 and B4 only, so each window's state is
                // independent of the others.
                FormulaData Long4 = (BARSSINCE(A4) < BARSSINCE(B4)).Named("Long4").SetAttrs("ColorGreen");
                FormulaData Short4 = (BARSSINCE(A4) > BARSSINCE(B4)).Named("Short4").SetAttrs("ColorRed");
                // 5-bar window, offsets 0 to 4.
                FormulaData D7 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4)))))).Named("D7");
                FormulaData D8 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4)))))).Named("D8");
                FormulaData A5 = CROSS(C, D7).Named("A5");
                FormulaData B5 = CROSS(D8, C).Named("B5");
                FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5)).Named("Long5").SetAttrs("ColorGreen");
                FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5)).Named("Short5").SetAttrs("ColorRed");
                // 6-bar window, offsets 0 to 5.
                FormulaData D9 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5))))))).Named("D9");
                FormulaData D10 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5))))))).Named("D10");
                FormulaData A6 = CROSS(C, D9).Named("A6");
                FormulaData B6 = CROSS(D10, C).Named("B6");
                FormulaData Long6 = (BARSSINCE(A6) < BARSSINCE(B6)).Named("Long6").SetAttrs("ColorGreen");
                FormulaData Short6 = (BARSSINCE(A6) > BARSSINCE(B6)).Named("Short6").SetAttrs("ColorRed");
                // 7-bar window, offsets 0 to 6.
                FormulaData D11 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6)))))))).Named("D11");
                FormulaData D12 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6)))))))).Named("D12");
                FormulaData A7 = CROSS(C, D11).Named("A7");
                FormulaData B7 = CROSS(D12, C).Named("B7");
                FormulaData Long7 = (BARSSINCE(A7) < BARSSINCE(B7)).Named("Long7").SetAttrs("ColorGreen");
                FormulaData Short7 = (BARSSINCE(A7) > BARSSINCE(B7)).Named("Short7").SetAttrs("ColorRed");
                // 8-bar window, offsets 0 to 7.
                FormulaData D13 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7)))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7)))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7))))))))).Named("D13");
                FormulaData D14 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7)))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7)))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))).Named("D14");
                FormulaData A8 = CROSS(C, D13).Named("A8");
                FormulaData B8 = CROSS(D14, C).Named("B8");
                FormulaData Long8 = (BARSSINCE(A8) < BARSSINCE(B8)).Named("Long8").SetAttrs("ColorGreen");
                FormulaData Short8 = (BARSSINCE(A8) > BARSSINCE(B8)).Named("Short8").SetAttrs("ColorRed");
                // 9-bar window, offsets 0 to 8.
                FormulaData D15 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8)))))))))).Named("D15");
                FormulaData D16 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8)))))))))).Named("D16");
                FormulaData A9 = CROSS(C, D15).Named("A9");
                FormulaData B9 = CROSS(D16, C).Named("B9");
                FormulaData Long9 = (BARSSINCE(A9) < BARSSINCE(B9)).Named("Long9").SetAttrs("ColorGreen");
                FormulaData Short9 = (BARSSINCE(A9) > BARSSINCE(B9)).Named("Short9").SetAttrs("ColorRed");
                // 10-bar window, offsets 0 to 9.
                FormulaData D17 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9))))))))))).Named("D17");
                FormulaData D18 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9))))))))))).Named("D18");
                FormulaData A10 = CROSS(C, D17).Named("A10");
                FormulaData B10 = CROSS(D18, C).Named("B10");
                FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10)).Named("Long10").SetAttrs("ColorGreen");
                FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10)).Named("Short10").SetAttrs("ColorRed");
                // Widest window, 11 bars with offsets 0 to 10; the test still uses this window
                // shifted back one bar, as in the narrower ones.
                FormulaData D19 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10)))))))))))).Named("D19");
                FormulaData D20 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10)))))))))))).Named("D20");
                FormulaData A11 = CROSS(C, D19).Named("A11");
                FormulaData B11 = CROSS(D20, C).Named("B11");
                // Long11 is the last flag added into Total.
                FormulaData Long11 = (BARSSINCE(A11) < BARSSINCE(B11)).Named("Long11").SetAttrs("ColorGreen");
                FormulaData Short11 = (BARSSINCE(A11) > BARSSINCE(B11)).Named("Short11").SetAttrs("ColorRed");
                // Sums the ten Long flags and scales the result by 10, so Total moves in steps of
                // ten. For example, seven windows long gives 70 and all ten give 100. Short flags
                // are not included.
                FormulaData Total = ((Long2 + Long3 + Long4 + Long5 + Long6 + Long7 + Long8 + Long9 + Long10 + Long11) * (FormulaData)10).Named("Total").SetAttrs("Width2,ColorBlack");
                // Three-bar simple average of Total, which serves as the reference line for Event.
                FormulaData TotalA = MA(Total, 3).Named("TotalA").SetAttrs("Width2,ColorRed");
                // Fires where Total moves from above TotalA to below it. Example: Totals of 70, 80
                // and 90 give a TotalA of 80 with Total above it; if the next Total is 60, TotalA
                // becomes (80+90+60)/3 = 76.7, and Total is now below it.
                FormulaData Event = CROSSBELOW(Total, TotalA).Named("Event").SetAttrs("ColorRed");
                // The package carries Event as its only series, with an empty string as the second
                // argument.
                return new FormulaPackage(
                new FormulaData[] { Event }
                , ""
                );
            }

            /// <summary>
            /// Display name, which matches the name of the single output series.
            /// </summary>
            public override string LongName
            {
                get
                {
                    return "Event";
                }
            }

            /// <summary>
            /// Returns an empty description.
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
