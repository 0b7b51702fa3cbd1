/*
 * Computes a nine-bar range-switch state from the high, low and close series, and returns that
 * long state plus a marker for when it ends. Run builds each series from the one before it: two
 * trailing levels, the close's crossings of those levels, then a test of which crossing happened
 * more recently.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_9_Day_Range_Switch_Short : FormulaBase
    {
        public HK_PS_9_Day_Range_Switch_Short()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // When the close is above the prior bar's nine-bar high (H and its eight earlier
            // bars), the level flips to the current nine-bar low; otherwise it holds the nine-bar
            // high.
            FormulaData D15 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))));
            D15.Name = "D15";
            // This mirrors D15: a close below the prior bar's nine-bar low flips the level to the
            // nine-bar high; otherwise it holds the nine-bar low.
            FormulaData D16 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))));
            D16.Name = "D16";
            FormulaData A9 = CROSS(C, D15);
            A9.Name = "A9";
            FormulaData B9 = CROSS(D16, C);
            B9.Name = "B9";
            // The comparison yields 1 where the close's upward cross of D15 is more recent than
            // its drop below D16, and 0 otherwise.
            FormulaData Long9 = BARSSINCE(A9) < BARSSINCE(B9);
            Long9.Name = "Long9";
            Long9.SetAttrs("ColorGreen");
            // Because Long9 is only 0 or 1, the constant 0.5 crosses above it only where Long9
            // falls from 1 to 0, which marks the switch out of the long state.
            FormulaData Event = CROSS(0.5, Long9);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Long9, Event }, "");

        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
