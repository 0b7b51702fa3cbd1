/*
 * Three indicator classes run the same calculation on price bars. Each builds five
 * stochastic-style ratios over windows of 8, 13, 21, 34 and 55 bars, smooths them, and rescales
 * each against its own range. It then blends them into an oscillator OST, giving heavier weights
 * to the longer windows, and derives level, direction and band lines from it. Each Run must be
 * given the data provider first, rebuilds every series on each call, and shares no state with the
 * other classes. The classes differ only in the line passed to CROSS for the single returned
 * series Event: the lower band LZ, the two-bar average Signal, or the upper band UZ.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the HK category. Its Event is the CROSS of LZ against OST.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_8_13_21_34_55_XBLZ : FormulaBase
    {
        public HK_Cycles_8_13_21_34_55_XBLZ()
        {
        }
        /// <summary>
        /// Builds every series from DP on each call and returns a package holding Event alone. The
        /// other named series are built along the way as inputs or display lines.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so the inherited provider is in place before C, H, L and the series
            // functions are evaluated.
            DataProvider = DP;
            // Places the close within the 8-bar low-to-high range and smooths the result with a
            // 3-bar EMA. For example, close 105, low 100 and high 110 give 5 / 10 = 0.5 before
            // smoothing. When the high equals the low, the divisor falls back to 1, so the raw
            // value is close minus low, unscaled. P1 to P4 repeat this with 13, 21, 34 and 55
            // bars.
            FormulaData P0 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3); P4.Name = "P4";
            // Rescales P0 to where it sits within its own 8-bar high-low range, then applies
            // another 3-bar EMA. A1 to A4 use the same window as their matching P series.
            FormulaData A0 = EMA((P0 - LLV(P0, 8)) / (HHV(P0, 8) - LLV(P0, 8)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 13)) / (HHV(P1, 13) - LLV(P1, 13)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 21)) / (HHV(P2, 21) - LLV(P2, 21)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 34)) / (HHV(P3, 34) - LLV(P3, 34)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 55)) / (HHV(P4, 55) - LLV(P4, 55)), 3); A4.Name = "A4";
            // The weights 1 to 5 sum to 15, so this is a weighted average leaning toward the
            // longest window. It is smoothed by two 2-bar moving averages and multiplied by 100.
            // If all five A values were 0.6, OST would settle at 60.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
            // Con1 and Con2 split OST at 50, while Con3 and Con4 compare it with the previous bar.
            // When OST equals its previous value, neither Con3 nor Con4 holds.
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
            // Each of these four series keeps OST only when its level-and-direction pair holds and
            // reads 50 otherwise. On a bar where OST is unchanged, all four read 50.
            FormulaData BullRise = IF(Con1 & Con3, OST, 50); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, OST, 50); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, OST, 50); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, OST, 50); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            // The bands sit 1.3185 standard deviations of OST either side of its 34-bar mean. With
            // a mean of 50 and a deviation of 10, UZ is 63.185 and LZ is 36.815.
            FormulaData UZ = MA(OST, 34.000000) + 1.318500 * STD(OST, 34.000000); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34.000000) - 1.318500 * STD(OST, 34.000000); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Only this series is returned, so the first CROSS argument is what sets this class
            // apart from the other two.
            FormulaData Event = CROSS(LZ, OST); Event.Name = "Event";
            return new FormulaPackage(new[] { Event }, "");
        }
        /// <summary>
        /// All three classes report the same LongName, so they are told apart only by class name.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
    /// <summary>
    /// Same calculation as the class above; only the line used for Event differs.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_8_13_21_34_55_XBS : FormulaBase
    {
        public HK_Cycles_8_13_21_34_55_XBS()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData P0 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3); P4.Name = "P4";
            FormulaData A0 = EMA((P0 - LLV(P0, 8)) / (HHV(P0, 8) - LLV(P0, 8)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 13)) / (HHV(P1, 13) - LLV(P1, 13)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 21)) / (HHV(P2, 21) - LLV(P2, 21)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 34)) / (HHV(P3, 34) - LLV(P3, 34)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 55)) / (HHV(P4, 55) - LLV(P4, 55)), 3); A4.Name = "A4";
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, OST, 50); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, OST, 50); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, OST, 50); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, OST, 50); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            // Signal averages OST with its previous value, so here Event tests OST against a
            // slightly lagged copy of itself.
            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST, 34.000000) + 1.318500 * STD(OST, 34.000000); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34.000000) - 1.318500 * STD(OST, 34.000000); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Event here is the CROSS of Signal against OST, and the returned package holds only
            // this series.
            FormulaData Event = CROSS(Signal, OST); Event.Name = "Event";
            return new FormulaPackage(new[] { Event }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
    /// <summary>
    /// Same calculation again, with Event taken against the upper band.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_8_13_21_34_55_XBUZ : FormulaBase
    {
        public HK_Cycles_8_13_21_34_55_XBUZ()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData P0 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3); P4.Name = "P4";
            FormulaData A0 = EMA((P0 - LLV(P0, 8)) / (HHV(P0, 8) - LLV(P0, 8)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 13)) / (HHV(P1, 13) - LLV(P1, 13)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 21)) / (HHV(P2, 21) - LLV(P2, 21)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 34)) / (HHV(P3, 34) - LLV(P3, 34)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 55)) / (HHV(P4, 55) - LLV(P4, 55)), 3); A4.Name = "A4";
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, OST, 50); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, OST, 50); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, OST, 50); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, OST, 50); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST, 34.000000) + 1.318500 * STD(OST, 34.000000); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34.000000) - 1.318500 * STD(OST, 34.000000); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Keeps the same argument order as the LZ test in the first class but swaps in UZ, the
            // 34-bar mean plus 1.3185 deviations.
            FormulaData Event = CROSS(UZ, OST); Event.Name = "Event";
            return new FormulaPackage(new[] { Event }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}
