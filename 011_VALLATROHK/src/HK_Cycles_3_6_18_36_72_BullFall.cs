/*
 * Builds one event series from price bars. Each of five windows (3 to 72 bars) places the close
 * within its high-low range, normalises that value again against its own range, and blends the
 * five into a 0-100 oscillator. Each bar is then sorted into a bull or bear quadrant by the
 * oscillator's level and direction. DataProvider must be assigned before any indicator call,
 * because each call reads bars from it. Only the Event series is returned; it marks the bars where
 * the bull-and-falling state begins.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

[UserCategory("HK")]
public class HK_Cycles_3_6_18_36_72_BullFall : FormulaBase
{
    /// <summary>
    /// Each series is built from the ones before it, so the steps must stay in order: P feeds A, A
    /// feeds OST, and OST feeds the condition flags.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;
        // A window with a flat high and low makes the divisor zero, so 1 is used instead.
        FormulaData P0 = EMA(((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1)), 3);
        P0.Name = "P0";
        FormulaData P1 = EMA(((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1)), 3);
        P1.Name = "P1";
        FormulaData P2 = EMA(((C - LLV(L, 18)) / IF(HHV(H, 18) > LLV(L, 18), HHV(H, 18) - LLV(L, 18), (FormulaData)1)), 3);
        P2.Name = "P2";
        FormulaData P3 = EMA(((C - LLV(L, 36)) / IF(HHV(H, 36) > LLV(L, 36), HHV(H, 36) - LLV(L, 36), (FormulaData)1)), 3);
        P3.Name = "P3";
        FormulaData P4 = EMA(((C - LLV(L, 72)) / IF(HHV(H, 72) > LLV(L, 72), HHV(H, 72) - LLV(L, 72), (FormulaData)1)), 3);
        P4.Name = "P4";
        // A rescales P0 against P0's own low and high over the same window. For example, a P0 of
        // 0.4 between a low of 0.2 and a high of 0.6 gives 0.5 before the EMA.
        FormulaData A0 = EMA(((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3))), 3);
        A0.Name = "A0";
        FormulaData A1 = EMA(((P1 - LLV(P1, 6)) / (HHV(P1, 6) - LLV(P1, 6))), 3);
        A1.Name = "A1";
        FormulaData A2 = EMA(((P2 - LLV(P2, 18)) / (HHV(P2, 18) - LLV(P2, 18))), 3);
        A2.Name = "A2";
        FormulaData A3 = EMA(((P3 - LLV(P3, 36)) / (HHV(P3, 36) - LLV(P3, 36))), 3);
        A3.Name = "A3";
        FormulaData A4 = EMA(((P4 - LLV(P4, 72)) / (HHV(P4, 72) - LLV(P4, 72))), 3);
        A4.Name = "A4";
        // Longer windows weigh more: the weights 1 to 5 sum to 15. If every A is 0.6, the blend is
        // 9/15 = 0.6, and after two 2-bar averages and the factor of 100 the line sits near 60.
        FormulaData OST = (MA(MA(((((A0 + (A1 * 2)) + (A2 * 3)) + (A3 * 4)) + (A4 * 5)) / 15, 2), 2) * 100);
        OST.Name = "OST";
        // The 50 line splits bull from bear, and a bar exactly at 50 counts as bull.
        FormulaData Con1 = (OST >= 50);
        Con1.Name = "Con1";
        FormulaData Con2 = (OST < 50);
        Con2.Name = "Con2";
        // A bar whose OST equals the previous bar's value is neither rising nor falling, so all
        // four quadrant flags are 0 on it.
        FormulaData Con3 = (OST > REF(OST, 1));
        Con3.Name = "Con3";
        FormulaData Con4 = (OST < REF(OST, 1));
        Con4.Name = "Con4";
        FormulaData BullRise = IF((Con1 & Con3), 1, 0);
        BullRise.Name = "BullRise";
        BullRise.SetAttrs("ColorLime");
        FormulaData BullFall = IF((Con1 & Con4), 1, 0);
        BullFall.Name = "BullFall";
        BullFall.SetAttrs("ColorGreen");
        FormulaData BearFall = IF((Con2 & Con4), 1, 0);
        BearFall.Name = "BearFall";
        BearFall.SetAttrs("ColorRed");
        FormulaData BearRise = IF((Con2 & Con3), 1, 0);
        BearRise.Name = "BearRise";
        BearRise.SetAttrs("ColorDarkRed");
        FormulaData Signal = MA(OST, 2);
        Signal.Name = "Signal";
        Signal.SetAttrs("width2,ColorBlue");
        FormulaData UZ = (MA(OST, 34) + (1.3185 * STD(OST, 34)));
        UZ.Name = "UZ";
        UZ.SetAttrs("width2,ColorViolet");
        FormulaData LZ = (MA(OST, 34) - (1.3185 * STD(OST, 34)));
        LZ.Name = "LZ";
        LZ.SetAttrs("width2,ColorViolet");
        // Crossing 0.5 turns the 0/1 BullFall flag into a one-bar pulse on the first bar of each
        // BullFall run. Later bars of the same run produce no event.
        FormulaData Event = CROSS(BullFall, 0.5);
        Event.Name = "Event";
        return new FormulaPackage(new[] { Event }, "");
    }
    public override string LongName => "Event";
    public override string Description => "";
}
