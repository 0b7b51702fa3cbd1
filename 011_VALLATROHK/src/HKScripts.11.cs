/*
 * Four chart formulas compute the same oscillator, OST, from one price feed. Each places the close
 * within its 5, 10, 15, 20 and 25-bar high–low range, rescales those positions within their own
 * recent range, and blends them into a line scaled by 100. Every Run rebuilds the whole chain from
 * the provider it receives, and nothing is shared between the classes or between calls. The first
 * class returns OST and its 2-bar average for plotting. The other three each return one crossing
 * series: OST against a lower band, against its 2-bar average, or against an upper band.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Plots the oscillator itself: Run returns two series built from the same bars, OST and its
    /// short average Signal.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Cycles_5_10_15_20_25_Value : FormulaBase
    {
        public override string LongName => "Cycles";

        public override string Description => "";
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series is built, so that C, H and L below refer to
            // the bars of this call.
            DataProvider = DP;

            // Each P line places the close within the low–high span of the last n bars (0 at the
            // lowest low, 1 at the highest high), then smooths it with a 3-bar EMA. For example, a
            // 5-bar high of 12, low of 10 and close of 11 give (11 - 10) / 2 = 0.5. When the span
            // is zero (HHV equals LLV), the divisor falls back to 1, so the raw value is C -
            // LLV(L, n) and there is no division by zero.
            FormulaData P0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 15)) / IF(HHV(H, 15) > LLV(L, 15), HHV(H, 15) - LLV(L, 15), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 25)) / IF(HHV(H, 25) > LLV(L, 25), HHV(H, 25) - LLV(L, 25), (FormulaData)1), 3); P4.Name = "P4";

            // Each A line rescales its P series within P's own range over the same n bars and
            // smooths the result again with a 3-bar EMA. This keeps the five components on a
            // comparable 0..1 scale however wide each P range is.
            FormulaData A0 = EMA((P0 - LLV(P0, 5)) / (HHV(P0, 5) - LLV(P0, 5)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 10)) / (HHV(P1, 10) - LLV(P1, 10)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 15)) / (HHV(P2, 15) - LLV(P2, 15)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 20)) / (HHV(P3, 20) - LLV(P3, 20)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 25)) / (HHV(P4, 25) - LLV(P4, 25)), 3); A4.Name = "A4";

            // The weights 1 to 5 sum to 15, so dividing by 15 gives a weighted mean that leans
            // toward the longer windows. With every A at 0.6, the sum is 0.6 × 15 = 9, divided by
            // 15 is 0.6. After two 2-bar averages and the factor of 100, OST is 60.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST"; OST.SetAttrs("Width2,ColorGreen");
            // Signal trails OST by a 2-bar simple average and is returned second, after OST.
            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            return new FormulaPackage(new FormulaData[] { OST , Signal}, "");
        }

    }

    /// <summary>
    /// Computes the same OST chain as the plotting class, but Run returns only a crossing series of
    /// OST against a lower band.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Cycles_5_10_15_20_25_XALZ : FormulaBase
    {
        public override string LongName => "Event";

        public override string Description => "";

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // These P, A and OST lines must stay identical to the plotting class, or the event
            // would no longer match the plotted line.
            FormulaData P0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 15)) / IF(HHV(H, 15) > LLV(L, 15), HHV(H, 15) - LLV(L, 15), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 25)) / IF(HHV(H, 25) > LLV(L, 25), HHV(H, 25) - LLV(L, 25), (FormulaData)1), 3); P4.Name = "P4";

            FormulaData A0 = EMA((P0 - LLV(P0, 5)) / (HHV(P0, 5) - LLV(P0, 5)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 10)) / (HHV(P1, 10) - LLV(P1, 10)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 15)) / (HHV(P2, 15) - LLV(P2, 15)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 20)) / (HHV(P3, 20) - LLV(P3, 20)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 25)) / (HHV(P4, 25) - LLV(P4, 25)), 3); A4.Name = "A4";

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
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            // LZ sits 1.3185 standard deviations of OST (over 34 bars) below OST's 34-bar mean.
            // With a mean of 40 and a deviation of 10, LZ = 40 - 13.185 = 26.815. The band moves
            // with OST's recent spread rather than sitting at a fixed level.
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // The returned series comes from CROSS(OST, LZ), so it responds where OST and the
            // lower band cross. It says nothing about the other levels computed above.
            FormulaData Event = CROSS(OST, LZ); Event.Name = "Event";
            // The package holds one series, so a consumer of this class sees only the lower-band
            // crossing.
            return new FormulaPackage(new FormulaData[] { Event } , "");
        }

    }

    /// <summary>
    /// Shares the OST computation with the other classes; its single output is the crossing of OST
    /// with its own 2-bar average.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Cycles_5_10_15_20_25_LANDANIX : FormulaBase
    {
        public override string LongName => "Event";

        public override string Description => "";

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData P0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 15)) / IF(HHV(H, 15) > LLV(L, 15), HHV(H, 15) - LLV(L, 15), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 25)) / IF(HHV(H, 25) > LLV(L, 25), HHV(H, 25) - LLV(L, 25), (FormulaData)1), 3); P4.Name = "P4";

            FormulaData A0 = EMA((P0 - LLV(P0, 5)) / (HHV(P0, 5) - LLV(P0, 5)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 10)) / (HHV(P1, 10) - LLV(P1, 10)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 15)) / (HHV(P2, 15) - LLV(P2, 15)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 20)) / (HHV(P3, 20) - LLV(P3, 20)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 25)) / (HHV(P4, 25) - LLV(P4, 25)), 3); A4.Name = "A4";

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
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Because Signal is a 2-bar average of OST, it lags by about a bar. A cross therefore
            // marks a turn in OST's short-term direction, not a move past a fixed level.
            FormulaData Event = CROSS(OST, Signal); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

    }


    /// <summary>
    /// Shares the OST computation with the other classes; its single output is the crossing of OST
    /// with the upper band.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Cycles_5_10_15_20_25_XAUZ : FormulaBase
    {
        public override string LongName => "Event";

        public override string Description => "";

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData P0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 15)) / IF(HHV(H, 15) > LLV(L, 15), HHV(H, 15) - LLV(L, 15), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 25)) / IF(HHV(H, 25) > LLV(L, 25), HHV(H, 25) - LLV(L, 25), (FormulaData)1), 3); P4.Name = "P4";

            FormulaData A0 = EMA((P0 - LLV(P0, 5)) / (HHV(P0, 5) - LLV(P0, 5)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 10)) / (HHV(P1, 10) - LLV(P1, 10)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 15)) / (HHV(P2, 15) - LLV(P2, 15)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 20)) / (HHV(P3, 20) - LLV(P3, 20)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 25)) / (HHV(P4, 25) - LLV(P4, 25)), 3); A4.Name = "A4";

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
            // UZ mirrors the lower band: the 34-bar mean plus 1.3185 times the 34-bar standard
            // deviation. With a mean of 40 and a deviation of 10, UZ = 53.185.
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // The returned series comes from CROSS(OST, UZ), so this class responds only where OST
            // meets the upper band.
            FormulaData Event = CROSS(OST, UZ); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

    }

}
