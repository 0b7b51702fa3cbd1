/*
 * Computes a multi-cycle stochastic oscillator (OST) from close, high and low prices. It flags the
 * first bar of each run where OST is at or above 50 but lower than on the previous bar.
 * Close-in-range stochastics over 6, 12, 24, 48 and 96 bars are each rescaled within their own
 * window and blended, with longer cycles weighted more, into a 0–100 value. Each bar is then
 * sorted into one of four state flags, and only the Event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Cycles_6_12_24_48_96_BullFall : FormulaBase
    {
        public HK_Cycles_6_12_24_48_96_BullFall() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Stochastic position of the close within the last 6 bars, 0 at the low and 1 at the
            // high, then EMA-smoothed over 3 bars; a flat window makes the divisor zero, so 1 is used instead.
            FormulaData P0 = EMA((C - LLV(L,6))/IF(HHV(H,6) > LLV(L,6), HHV(H,6) - LLV(L,6), (FormulaData)1),3);P0.Name="P0";
            FormulaData P1 = EMA((C - LLV(L,12))/IF(HHV(H,12) > LLV(L,12), HHV(H,12) - LLV(L,12), (FormulaData)1),3);P1.Name="P1";
            FormulaData P2 = EMA((C - LLV(L,24))/IF(HHV(H,24) > LLV(L,24), HHV(H,24) - LLV(L,24), (FormulaData)1),3);P2.Name="P2";
            FormulaData P3 = EMA((C - LLV(L,48))/IF(HHV(H,48) > LLV(L,48), HHV(H,48) - LLV(L,48), (FormulaData)1),3);P3.Name="P3";
            FormulaData P4 = EMA((C - LLV(L,96))/IF(HHV(H,96) > LLV(L,96), HHV(H,96) - LLV(L,96), (FormulaData)1),3);P4.Name="P4";
            // A second stochastic pass: this finds where P0 sits within its own 6-bar range and
            // EMA-smooths it over 3 bars, so A0 also lies in 0..1.
            FormulaData A0 = EMA((P0 - LLV(P0,6))/(HHV(P0,6) - LLV(P0,6)),3);A0.Name="A0";
            FormulaData A1 = EMA((P1 - LLV(P1,12))/(HHV(P1,12) - LLV(P1,12)),3);A1.Name="A1";
            FormulaData A2 = EMA((P2 - LLV(P2,24))/(HHV(P2,24) - LLV(P2,24)),3);A2.Name="A2";
            FormulaData A3 = EMA((P3 - LLV(P3,48))/(HHV(P3,48) - LLV(P3,48)),3);A3.Name="A3";
            FormulaData A4 = EMA((P4 - LLV(P4,96))/(HHV(P4,96) - LLV(P4,96)),3);A4.Name="A4";
            // The weights 1 to 5 sum to 15, so the blend stays in 0..1 and the 96-bar cycle counts
            // five times as much as the 6-bar one. For example, all A at 0.5 gives 7.5/15 = 0.5,
            // which becomes 50 after the ×100.
            FormulaData OST = (MA(MA((A0 + A1*2 + A2*3 + A3*4 + A4*5)/15,2),2)*100);OST.Name="OST";
            FormulaData Con1 = OST >= 50;Con1.Name="Con1";
            FormulaData Con2 = OST <50;Con2.Name="Con2";
            // A bar whose OST equals the previous bar's sets neither Con3 nor Con4, so all four
            // state flags are 0 on that bar.
            FormulaData Con3 = OST >REF(OST,1);Con3.Name="Con3";
            FormulaData Con4 = OST <REF(OST,1);Con4.Name="Con4";
            FormulaData BullRise = IF( Con1 & Con3, 1, 0);BullRise.Name="BullRise";BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF( Con1 & Con4, 1, 0);BullFall.Name="BullFall";BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF( Con2 & Con4, 1, 0);BearFall.Name="BearFall";BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF( Con2 & Con3, 1, 0);BearRise.Name="BearRise";BearRise.SetAttrs("ColorDarkRed");
            FormulaData Signal = MA(OST,2);Signal.Name="Signal";Signal.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST,34) + 1.3185 * STD(OST,34);UZ.Name="UZ";UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST,34) - 1.3185 * STD(OST,34);LZ.Name="LZ";LZ.SetAttrs("width2,ColorViolet");
            // BullFall is only 0 or 1, so crossing 0.5 upward marks just the bar where it switches
            // from 0 to 1. That is the first bar of a stretch where OST is at or above 50 and
            // falling.
            FormulaData Event = CROSS(BullFall, 0.5);Event.Name="Event";
            return new FormulaPackage(new FormulaData[] {Event},"");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
