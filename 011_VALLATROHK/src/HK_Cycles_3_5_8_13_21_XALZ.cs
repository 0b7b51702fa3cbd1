/*
 * Computes the weighted multi-cycle oscillator OST and returns one event series that marks where
 * OST crosses its lower band. The band is the 34-bar mean of OST minus 1.3185 standard deviations
 * over the same 34 bars. OST combines stochastic series over 3, 5, 8, 13 and 21 bars, each
 * rescaled within its own range and smoothed, with weights 1 to 5.
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_XALZ : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Cycles_3_5_8_13_21_XALZ()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

             var P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3); P0.Name = "P0";
        var P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); P1.Name = "P1";
        var P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); P2.Name = "P2";
        var P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P3.Name = "P3";
        var P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P4.Name = "P4";
        var A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3); A0.Name = "A0";
        var A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3); A1.Name = "A1";
        var A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3); A2.Name = "A2";
        var A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3); A3.Name = "A3";
        var A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3); A4.Name = "A4";
        var OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
        var Con1 = OST >= 50; Con1.Name = "Con1";
        var Con2 = OST < 50; Con2.Name = "Con2";
        var Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
        var Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
        // Each state series carries OST's value while its condition holds and falls back to 50
        // otherwise, so it traces OST only in its own state and rests on the midline elsewhere;
        // for example, OST of 62 and rising gives BullRise 62 while the other three read 50.
        var BullRise = IF(Con1 & Con3, OST, 50); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
        var BullFall = IF(Con1 & Con4, OST, 50); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
        var BearFall = IF(Con2 & Con4, OST, 50); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
        var BearRise = IF(Con2 & Con3, OST, 50); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
        var Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
        // UZ and LZ sit symmetrically about the 34-bar mean of OST; with a mean of 50 and a
        // deviation of 10 they come to about 63.2 and 36.8.
        var UZ = MA(OST, 34)+1.3185*STD(OST, 34);UZ.Name="UZ";UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // The event is a crossing of OST against LZ, so it depends on both the oscillator and
            // the band that moves with it.
            var Event = CROSS(OST, LZ);Event.Name="Event";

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
