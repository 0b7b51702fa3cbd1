/*
 * Emits an event on the bar where OST drops below 50 while falling, directly after a bar on which
 * OST was at or above 50 and had moved. The OST pipeline and the four quadrant flags are computed
 * the same way as in the BearFall formula. Only the Event expression differs, adding a condition
 * on the previous bar's bull flags.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Cycles_5_10_15_20_25_BearFall_XB0 : FormulaBase
    {
        public HK_Cycles_5_10_15_20_25_BearFall_XB0() { }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Each P is the close's position within its n-bar high-low range, smoothed by a 3-bar
            // EMA. A flat range divides by 1 instead of zero.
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

            // The weights 1 to 5 sum to 15, so A values of 0 to 1 give an OST of 0 to 100.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";

            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            // Both comparisons are strict, so an unchanged OST sets no flag and cannot trigger
            // Event.
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // REF(..., 1) looks one bar back, and BullFall or BullRise there means OST was at
            // least 50 and had changed. Example: OST going 53, 51, 48 gives BullFall on the 51 bar
            // and BearFall on the 48 bar, so Event fires. A fall from 45 to 44 that follows a
            // BearRise bar does not fire.
            FormulaData Event = CROSS(BearFall, 0.5) & (REF(BullFall, 1) > 0 | REF(BullRise, 1) > 0); Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName   { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
