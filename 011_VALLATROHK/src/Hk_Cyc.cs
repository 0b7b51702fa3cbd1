/*
 * Three indicators that share one calculation and differ only in which bar they flag. For each of
 * five windows (5, 10, 20, 40 and 80 bars), the close is placed within the window's high-low range
 * and then rescaled against its own range. These five values are blended by weight into one 0 to
 * 100 series, OST. Each bar of OST is then sorted into one of four states by its level against 50
 * and its move against the previous bar. Each Run sets DataProvider, builds every series in order
 * and returns a package holding only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Flags the first bar of each run in which OST is below 50 and falling.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_5_10_20_40_80_BearFall : FormulaBase
    {
        public HK_Cycles_5_10_20_40_80_BearFall() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so all the expressions below are evaluated
            // after the provider is in place.
            DataProvider = DP;

            // As a worked example, a 5-bar low of 10, a high of 20 and a close of 15 give 5 / 10 =
            // 0.5 before the EMA. A window with high equal to low gives the close minus the low,
            // divided by 1.
            FormulaData P0 = EMA((C - LLV(L,  5)) / IF(HHV(H,  5) > LLV(L,  5), HHV(H,  5) - LLV(L,  5), (FormulaData)1), 3); P0.Name = "P0";   // 5日
            FormulaData P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); P1.Name = "P1";  // 10日
            FormulaData P2 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); P2.Name = "P2";  // 20日
            FormulaData P3 = EMA((C - LLV(L, 40)) / IF(HHV(H, 40) > LLV(L, 40), HHV(H, 40) - LLV(L, 40), (FormulaData)1), 3); P3.Name = "P3";  // 40日
            FormulaData P4 = EMA((C - LLV(L, 80)) / IF(HHV(H, 80) > LLV(L, 80), HHV(H, 80) - LLV(L, 80), (FormulaData)1), 3); P4.Name = "P4";  // 80日

            // Rescales each P against its own lowest and highest values over the same window, so A
            // nears 1 when P is at its window peak. For example, with P low 0.2, high 0.6 and now
            // 0.5, the value is 0.3 / 0.4 = 0.75 before the EMA.
            FormulaData A0 = EMA((P0 - LLV(P0,  5)) / (HHV(P0,  5) - LLV(P0,  5)), 3); A0.Name = "A0"; // 5日
            FormulaData A1 = EMA((P1 - LLV(P1, 10)) / (HHV(P1, 10) - LLV(P1, 10)), 3); A1.Name = "A1";   // 10日
            FormulaData A2 = EMA((P2 - LLV(P2, 20)) / (HHV(P2, 20) - LLV(P2, 20)), 3); A2.Name = "A2"; // 20日
            FormulaData A3 = EMA((P3 - LLV(P3, 40)) / (HHV(P3, 40) - LLV(P3, 40)), 3); A3.Name = "A3"; // 40日
            FormulaData A4 = EMA((P4 - LLV(P4, 80)) / (HHV(P4, 80) - LLV(P4, 80)), 3); A4.Name = "A4"; // 80日

            // The weights 1 to 5 add up to 15, so the quotient is a weighted mean and the 80-bar
            // term carries a third of it. If every A is 0.6, the sum is 9, divided by 15 gives
            // 0.6, and after two 2-bar averages (which leave a constant unchanged) OST is 60.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
            // Con1 and Con2 split every bar on the 50 line, so exactly one of them is true.
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            // When OST equals its previous value, Con3 and Con4 are both false, so none of the
            // four state flags below is set on that bar.
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            // Each state pairs one level test with one direction test, giving 0 or 1 per bar.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            // Signal is a 2-bar average of OST. UZ and LZ sit 1.3185 standard deviations above and
            // below OST's 34-bar mean.
            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Crossing 0.5 turns the 0/1 flag into a one-bar pulse on its rising edge. For
            // example, BearFall 0, 0, 1, 1 gives Event only on the third bar.
            FormulaData Event = CROSS(BearFall, 0.5); Event.Name = "Event";

            // Only Event is placed in the package, so it is the only output of this formula.
            return new FormulaPackage(new FormulaData[] { Event }, "");

        }
        /// <summary>
        /// All three classes report the same LongName, so the class name is what tells them apart.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }

    /// <summary>
    /// Same as the class above, but it flags only falls below 50 that come straight after a bar in
    /// a bull state.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_5_10_20_40_80_BearFall_XB0 : FormulaBase
    {
        public HK_Cycles_5_10_20_40_80_BearFall_XB0() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData P0 = EMA((C - LLV(L,  5)) / IF(HHV(H,  5) > LLV(L,  5), HHV(H,  5) - LLV(L,  5), (FormulaData)1), 3); P0.Name = "P0";   // 5日
            FormulaData P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); P1.Name = "P1";  // 10日
            FormulaData P2 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); P2.Name = "P2";  // 20日
            FormulaData P3 = EMA((C - LLV(L, 40)) / IF(HHV(H, 40) > LLV(L, 40), HHV(H, 40) - LLV(L, 40), (FormulaData)1), 3); P3.Name = "P3";  // 40日
            FormulaData P4 = EMA((C - LLV(L, 80)) / IF(HHV(H, 80) > LLV(L, 80), HHV(H, 80) - LLV(L, 80), (FormulaData)1), 3); P4.Name = "P4";  // 80日

            FormulaData A0 = EMA((P0 - LLV(P0,  5)) / (HHV(P0,  5) - LLV(P0,  5)), 3); A0.Name = "A0"; // 5日
            FormulaData A1 = EMA((P1 - LLV(P1, 10)) / (HHV(P1, 10) - LLV(P1, 10)), 3); A1.Name = "A1";   // 10日
            FormulaData A2 = EMA((P2 - LLV(P2, 20)) / (HHV(P2, 20) - LLV(P2, 20)), 3); A2.Name = "A2"; // 20日
            FormulaData A3 = EMA((P3 - LLV(P3, 40)) / (HHV(P3, 40) - LLV(P3, 40)), 3); A3.Name = "A3"; // 40日
            FormulaData A4 = EMA((P4 - LLV(P4, 80)) / (HHV(P4, 80) - LLV(P4, 80)), 3); A4.Name = "A4"; // 80日

            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // The previous bar must be BullFall or BullRise, that is, OST at or above 50 and
            // moving. For example, OST 55 then 48 while falling fires. OST 55, then 55 again, then
            // 48 does not, because the flat bar in between sets no bull flag.
            FormulaData Event = CROSS(BearFall, 0.5) & (REF(BullFall, 1) > 0 | REF(BullRise, 1) > 0); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");

        }
        public override string LongName => "Event";
        public override string Description => "";
    }

    /// <summary>
    /// Flags the first bar of each run in which OST is below 50 and rising.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_5_10_20_40_80_BearRise : FormulaBase
    {
        public HK_Cycles_5_10_20_40_80_BearRise() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Each P is the close's position within the high-low range of its window, with 0 at
            // the low and 1 at the high, smoothed by EMA 3. When the high equals the low over the
            // whole window, the divisor is zero, so 1 is used instead.
            FormulaData P0 = EMA((C - LLV(L,  5)) / IF(HHV(H,  5) > LLV(L,  5), HHV(H,  5) - LLV(L,  5), (FormulaData)1), 3); P0.Name = "P0";   // 5日
            FormulaData P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); P1.Name = "P1";  // 10日
            FormulaData P2 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); P2.Name = "P2";  // 20日
            FormulaData P3 = EMA((C - LLV(L, 40)) / IF(HHV(H, 40) > LLV(L, 40), HHV(H, 40) - LLV(L, 40), (FormulaData)1), 3); P3.Name = "P3";  // 40日
            FormulaData P4 = EMA((C - LLV(L, 80)) / IF(HHV(H, 80) > LLV(L, 80), HHV(H, 80) - LLV(L, 80), (FormulaData)1), 3); P4.Name = "P4";  // 80日

            FormulaData A0 = EMA((P0 - LLV(P0,  5)) / (HHV(P0,  5) - LLV(P0,  5)), 3); A0.Name = "A0"; // 5日
            FormulaData A1 = EMA((P1 - LLV(P1, 10)) / (HHV(P1, 10) - LLV(P1, 10)), 3); A1.Name = "A1";   // 10日
            FormulaData A2 = EMA((P2 - LLV(P2, 20)) / (HHV(P2, 20) - LLV(P2, 20)), 3); A2.Name = "A2"; // 20日
            FormulaData A3 = EMA((P3 - LLV(P3, 40)) / (HHV(P3, 40) - LLV(P3, 40)), 3); A3.Name = "A3"; // 40日
            FormulaData A4 = EMA((P4 - LLV(P4, 80)) / (HHV(P4, 80) - LLV(P4, 80)), 3); A4.Name = "A4"; // 80日

            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // The rising edge of BearRise fires when OST, while below 50, turns up from a falling
            // or flat bar, or when it drops under 50 on a bar where it still rises against the
            // previous one.
            FormulaData Event = CROSS(BearRise, 0.5); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");

        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}
