/*
 * Runs the same five-window oscillator as XBLZ, but its Event series is the CROSS of the 2-bar
 * Signal average with OST. Each P series places the close within one window's low-high range. Each
 * A series rescales that P within its own range over the same window. OST then blends the five A
 * values, weighting the longer windows more heavily.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using static JalveVel.Edge.Scripting.FormulaBase;

    [UserCategory("HK")]
    public class HK_Cycles_5_8_13_21_34_XBS : FormulaBase
    {
        public HK_Cycles_5_8_13_21_34_XBS() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            //HK周期共振
            //5,8,13,21,34
            var P0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); P0.Name = "P0";
            var P1 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); P1.Name = "P1";
            var P2 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P2.Name = "P2";
            var P3 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P3.Name = "P3";
            var P4 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3); P4.Name = "P4";
            var A0 = EMA((P0 - LLV(P0, 5)) / (HHV(P0, 5) - LLV(P0, 5)), 3); A0.Name = "A0";
            var A1 = EMA((P1 - LLV(P1, 8)) / (HHV(P1, 8) - LLV(P1, 8)), 3); A1.Name = "A1";
            var A2 = EMA((P2 - LLV(P2, 13)) / (HHV(P2, 13) - LLV(P2, 13)), 3); A2.Name = "A2";
            var A3 = EMA((P3 - LLV(P3, 21)) / (HHV(P3, 21) - LLV(P3, 21)), 3); A3.Name = "A3";
            var A4 = EMA((P4 - LLV(P4, 34)) / (HHV(P4, 34) - LLV(P4, 34)), 3); A4.Name = "A4";
            var OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
            // Con1 and Con2 split every bar at 50, while Con3 and Con4 compare OST with the
            // previous bar. A bar whose OST is unchanged meets neither Con3 nor Con4, so all four
            // coloured series hold 50 on that bar.
            var Con1 = OST >= 50; Con1.Name = "Con1";
            var Con2 = OST < 50; Con2.Name = "Con2";
            var Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            var Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
            // Each coloured series equals OST on bars that match its level-and-direction pair and
            // 50 elsewhere. For example, a rising OST of 62 gives BullRise 62 and leaves the other
            // three at 50.
            var BullRise = IF(Con1 & Con3, OST, 50); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, OST, 50); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, OST, 50); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, OST, 50); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            var Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Signal goes in as the first argument and OST as the second, and the packaged result
            // is renamed Event.
            var Cross = CROSS(Signal, OST); Cross.Name = "Event";
            return new FormulaPackage(new[] { Cross }, "");
        }
        public override string LongName
        {
            get { return @"Event"; }
        }
        public override string Description
        {
            get { return @""; }
        }
    }
}
