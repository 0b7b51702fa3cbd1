/*
 * Builds a multi-cycle oscillator from closes, highs and lows and returns one 0/1 series that
 * marks the bar where a rising state above 50 begins straight after a bar below 50. Stochastic
 * series over 3, 5, 8, 13 and 21 bars are rescaled, weighted toward the longer windows and
 * smoothed into OST on a 0 to 100 scale, which is then split into four states.
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_BullRise_XA0:JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Cycles_3_5_8_13_21_BullRise_XA0()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

             // Each P is a stochastic of the close over its own window, smoothed by a 3-bar EMA. A
             // window with equal high and low gives a zero divisor, so 1 is used instead.
             var P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3); P0.Name = "P0";
        var P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); P1.Name = "P1";
        var P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); P2.Name = "P2";
        var P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P3.Name = "P3";
        var P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P4.Name = "P4";
        // Each A places its P within that P's own high and low over the same window length, then
        // smooths it; for example P0 of 0.4 in a 3-bar range of 0.2 to 0.6 gives 0.5 before
        // smoothing.
        var A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3); A0.Name = "A0";
        var A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3); A1.Name = "A1";
        var A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3); A2.Name = "A2";
        var A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3); A3.Name = "A3";
        var A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3); A4.Name = "A4";
        // The weights 1 to 5 sum to 15, so equal inputs pass through unchanged: all A at 0.6 stays
        // 0.6 through both 2-bar averages and becomes 60.
        var OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
        var Con1 = OST >= 50; Con1.Name = "Con1";
        var Con2 = OST < 50;  Con2.Name = "Con2";
        // When OST equals its previous value, neither Con3 nor Con4 holds, so all four state flags
        // are 0 on that bar.
        var Con3 = OST > REF(OST, 1);   Con3.Name = "Con3";
        var Con4 = OST < REF(OST, 1);   Con4.Name = "Con4";
        var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
        var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
        var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
        var BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
        var Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
        var UZ = MA(OST, 34)+1.3185*STD(OST, 34);UZ.Name="UZ";UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
        // Crossing 0.5 picks the bar where BullRise turns from 0 to 1; the prior bar must be in a
        // state below 50, so a move from BullFall to BullRise does not count.
        var Event = CROSS(BullRise, 0.5) & (REF(BearFall, 1) > 0 | REF(BearRise, 1) > 0);Event.Name="Event";

            return new FormulaPackage(new FormulaData[] { Event },"");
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
