/*
 * Builds a chart indicator from ten pairs of price bands whose look-back windows run from 2 to 11
 * bars, turns each pair into a long or short state, and counts the long states into a 0–100 score.
 * Run is the only entry point: it stores the data provider and then builds every series in one
 * pass. Each block depends only on H, L and C and follows the same pattern of D bands, A and B
 * cross events, then Long and Short flags. Only the Event series, where the score drops through
 * 50, goes into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula in the "HK" group the host uses when listing user formulas.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_2_thru_11_Day_Range_Switch_XB50 : FormulaBase
    {
        /// <summary>
        /// Holds no setup; all work happens inside Run, so an instance carries no state between
        /// runs apart from the provider that Run stores.
        /// </summary>
        public HK_Oracle_Bands_PS_2_thru_11_Day_Range_Switch_XB50()
        {
        }

        /// <summary>
        /// Builds the full series graph on each call and returns one output series; nothing is
        /// cached between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before any expression below is built, so that the H, L and
            // C series used from here on come from this provider.
            DataProvider = DP;

            // Upper band for the 2-bar window, offsets 0 and 1. If the close is above the previous
            // bar's 2-bar high, the band switches down to the current 2-bar low; otherwise it
            // stays at the current 2-bar high. Example: highs 11 and 12 give a previous 2-bar high
            // of 12 one bar later; with a close of 12.5 and lows 10 and 10.4, D1 becomes 10.
            FormulaData D1 = IF((C > REF(MAX(H, REF(H, 1)), 1)), MIN(L, REF(L, 1)), MAX(H, REF(H, 1)));
            D1.Name = "D1";

            // Mirror of D1. A close below the previous bar's 2-bar low switches the band up to the
            // current 2-bar high; otherwise it stays at the current 2-bar low.
            FormulaData D2 = IF((C < REF(MIN(L, REF(L, 1)), 1)), MAX(H, REF(H, 1)), MIN(L, REF(L, 1)));
            D2.Name = "D2";

            // Close is the first argument here, while B2 passes the band first, so A2 and B2 test
            // the two bands from opposite sides.
            FormulaData A2 = CROSS(C, D1);
            A2.Name = "A2";

            // D2 is the first argument, the reverse of the order used in A2.
            FormulaData B2 = CROSS(D2, C);
            B2.Name = "B2";

            // Compares how long ago each event happened, so Long2 holds on the bar of an A2 event
            // and on every later bar until a B2 event occurs. When both counts are equal, neither
            // Long2 nor Short2 holds.
            FormulaData Long2 = BARSSINCE(A2) < BARSSINCE(B2);
            Long2.Name = "Long2";
            Long2.SetAttrs("ColorGreen");

            // Exact complement of Long2 except on bars where the two counts are equal.
            FormulaData Short2 = BARSSINCE(A2) > BARSSINCE(B2);
            Short2.Name = "Short2";
            Short2.SetAttrs("ColorRed");

            // Same switching rule as D1, but over a 3-bar window (offsets 0 to 2). Each later D
            // pair adds one offset: D5/D6 reach offset 3, and so on up to D19/D20, which reach
            // offset 10.
            FormulaData D3 = IF((C > REF(MAX(H, MAX(REF(H, 1), REF(H, 2))), 1)), MIN(L, MIN(REF(L, 1), REF(L, 2))), MAX(H, MAX(REF(H, 1), REF(H, 2))));
            D3.Name = "D3";

            FormulaData D4 = IF((C < REF(MIN(L, MIN(REF(L, 1), REF(L, 2))), 1)), MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2))));
            D4.Name = "D4";

            // A3 to A11 and B3 to B11 repeat the argument order of A2 and B2. Changing that order
            // in only one block would reverse that block's vote in Total.
            FormulaData A3 = CROSS(C, D3);
            A3.Name = "A3";

            FormulaData B3 = CROSS(D4, C);
            B3.Name = "B3";

            FormulaData Long3 = BARSSINCE(A3) < BARSSINCE(B3);
            Long3.Name = "Long3";
            Long3.SetAttrs("ColorGreen");

            FormulaData Short3 = BARSSINCE(A3) > BARSSINCE(B3);
            Short3.Name = "Short3";
            Short3.SetAttrs("ColorRed");

            // 4-bar window. The MAX terms are nested in a different order from the 4-bar high in
            // the else branch, but MAX does not depend on order, so both give the same value.
            FormulaData D5 = IF((C > REF(MAX(H, MAX(REF(H, 3), MAX(REF(H, 1), REF(H, 2)))), 1)), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3)))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), REF(H, 3)))));
            D5.Name = "D5";

            FormulaData D6 = IF((C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3)))), 1)), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), REF(H, 3)))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3)))));
            D6.Name = "D6";

            FormulaData A4 = CROSS(C, D5);
            A4.Name = "A4";

            FormulaData B4 = CROSS(D6, C);
            B4.Name = "B4";

            FormulaData Long4 = BARSSINCE(A4) < BARSSINCE(B4);
            Long4.Name = "Long4";
            Long4.SetAttrs("ColorGreen");

            FormulaData Short4 = BARSSINCE(A4) > BARSSINCE(B4);
            Short4.Name = "Short4";
            Short4.SetAttrs("ColorRed");

            // 5-bar window, offsets 0 to 4. The threshold is still taken one bar back, so the
            // current bar's close never tests a band that includes its own high.
            FormulaData D7 = IF((C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))), 1)), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))));
            D7.Name = "D7";

            FormulaData D8 = IF((C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), 1)), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))));
            D8.Name = "D8";

            FormulaData A5 = CROSS(C, D7);
            A5.Name = "A5";

            FormulaData B5 = CROSS(D8, C);
            B5.Name = "B5";

            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");

            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            FormulaData D9 = IF((C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), 1)), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))));
            D9.Name = "D9";

            FormulaData D10 = IF((C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), 1)), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))));
            D10.Name = "D10";

            FormulaData A6 = CROSS(C, D9);
            A6.Name = "A6";

            FormulaData B6 = CROSS(D10, C);
            B6.Name = "B6";

            FormulaData Long6 = BARSSINCE(A6) < BARSSINCE(B6);
            Long6.Name = "Long6";
            Long6.SetAttrs("ColorGreen");

            FormulaData Short6 = BARSSINCE(A6) > BARSSINCE(B6);
            Short6.Name = "Short6";
            Short6.SetAttrs("ColorRed");

            // 7-bar window, offsets 0 to 6. The later blocks follow the same pattern with one more
            // offset each.
            FormulaData D11 = IF((C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6))))))), 1)), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6))))))));
            D11.Name = "D11";

            FormulaData D12 = IF((C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6))))))), 1)), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6))))))));
            D12.Name = "D12";

            FormulaData A7 = CROSS(C, D11);
            A7.Name = "A7";

            FormulaData B7 = CROSS(D12, C);
            B7.Name = "B7";

            FormulaData Long7 = BARSSINCE(A7) < BARSSINCE(B7);
            Long7.Name = "Long7";
            Long7.SetAttrs("ColorGreen");

            FormulaData Short7 = BARSSINCE(A7) > BARSSINCE(B7);
            Short7.Name = "Short7";
            Short7.SetAttrs("ColorRed");

            FormulaData D13 = IF((C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7)))))))), 1)), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7)))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7)))))))));
            D13.Name = "D13";

            FormulaData D14 = IF((C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7)))))))), 1)), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7)))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7)))))))));
            D14.Name = "D14";

            FormulaData A8 = CROSS(C, D13);
            A8.Name = "A8";

            FormulaData B8 = CROSS(D14, C);
            B8.Name = "B8";

            FormulaData Long8 = BARSSINCE(A8) < BARSSINCE(B8);
            Long8.Name = "Long8";
            Long8.SetAttrs("ColorGreen");

            FormulaData Short8 = BARSSINCE(A8) > BARSSINCE(B8);
            Short8.Name = "Short8";
            Short8.SetAttrs("ColorRed");

            FormulaData D15 = IF((C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), 1)), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))));
            D15.Name = "D15";

            FormulaData D16 = IF((C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), 1)), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))));
            D16.Name = "D16";

            FormulaData A9 = CROSS(C, D15);
            A9.Name = "A9";

            FormulaData B9 = CROSS(D16, C);
            B9.Name = "B9";

            FormulaData Long9 = BARSSINCE(A9) < BARSSINCE(B9);
            Long9.Name = "Long9";
            Long9.SetAttrs("ColorGreen");

            FormulaData Short9 = BARSSINCE(A9) > BARSSINCE(B9);
            Short9.Name = "Short9";
            Short9.SetAttrs("ColorRed");

            FormulaData D17 = IF((C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), 1)), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))));
            D17.Name = "D17";

            FormulaData D18 = IF((C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), 1)), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))));
            D18.Name = "D18";

            FormulaData A10 = CROSS(C, D17);
            A10.Name = "A10";

            FormulaData B10 = CROSS(D18, C);
            B10.Name = "B10";

            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            // Widest window: 11 bars, offsets 0 to 10. No value here can be valid until at least
            // eleven bars of history exist.
            FormulaData D19 = IF((C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), 1)), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))));
            D19.Name = "D19";

            FormulaData D20 = IF((C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), 1)), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))));
            D20.Name = "D20";

            FormulaData A11 = CROSS(C, D19);
            A11.Name = "A11";

            FormulaData B11 = CROSS(D20, C);
            B11.Name = "B11";

            // Long11 is the last of the ten flags, Long2 through Long11, that Total adds up.
            FormulaData Long11 = BARSSINCE(A11) < BARSSINCE(B11);
            Long11.Name = "Long11";
            Long11.SetAttrs("ColorGreen");

            FormulaData Short11 = BARSSINCE(A11) > BARSSINCE(B11);
            Short11.Name = "Short11";
            Short11.SetAttrs("ColorRed");

            // Counts how many of the ten windows are in the long state and scales the count to
            // 0–100 in steps of 10. Example: seven Long flags true gives 7 × 10 = 70. Short flags
            // play no part in the score.
            FormulaData Total = (Long2 + Long3 + Long4 + Long5 + Long6 + Long7 + Long8 + Long9 + Long10 + Long11) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // 3-bar moving average of Total, so it trails the score by a few bars.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires on the bar where Total drops below the 50 level. Example: a score of 60 on one
            // bar and 40 on the next, meaning the long windows fell from six to four, triggers the
            // event. A move from 50 to 40 depends on how CROSSBELOW treats a value starting
            // exactly at 50.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Event is the only series placed in the package, and the second argument is an empty
            // string.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Display name shown by the host. It matches the name of the single returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }

        /// <summary>
        /// Returns an empty description; any text here is only shown by the host.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
