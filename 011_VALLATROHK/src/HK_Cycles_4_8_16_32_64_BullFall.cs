/*
 * Turns the bar series C, L and H into one event series. The position of C within windows of 4, 8,
 * 16, 32 and 64 bars is normalized, then normalized again over each result's own window. The five
 * results are blended into a weighted oscillator, OST. OST is sorted into four 1/0 flags by
 * whether it is at least 50 and whether it rose or fell from the previous bar. Run builds every
 * series in order in one pass, and only Event goes into the returned package; Event marks where
 * the at-or-above-50-and-falling flag switches on.
 */
namespace VALLATRO.HK;
[JalveVel.Edge.UserCategory("HK")]
public class HK_Cycles_4_8_16_32_64_BullFall : JalveVel.Edge.Scripting.FormulaBase
{
    public HK_Cycles_4_8_16_32_64_BullFall()
    {
    }
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        // The provider is assigned first, before any series below is built from C, L or H.
        this.DataProvider = DP;
        // The IF puts 1 in the divisor whenever HHV(H, 4) is not above LLV(L, 4), so the ratio is
        // never divided by a zero or negative range. The ratio then goes through a 3-bar EMA.
        // Example: HHV 12, LLV 10 and C 11 give (11 - 10) / 2 = 0.5 before smoothing.
        JalveVel.Edge.Scripting.FormulaData P0 = JalveVel.Edge.Scripting.FormulaBase.EMA(((C - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 4)) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(H, 4) > JalveVel.Edge.Scripting.FormulaBase.LLV(L, 4), JalveVel.Edge.Scripting.FormulaBase.HHV(H, 4) - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 4), (JalveVel.Edge.Scripting.FormulaData)1)), 3);
        P0.Name = "P0";
        // P1 to P4 repeat P0 with windows 8, 16, 32 and 64, so a change to the formula has to be
        // made on all five lines.
        JalveVel.Edge.Scripting.FormulaData P1 = JalveVel.Edge.Scripting.FormulaBase.EMA(((C - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 8)) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(H, 8) > JalveVel.Edge.Scripting.FormulaBase.LLV(L, 8), JalveVel.Edge.Scripting.FormulaBase.HHV(H, 8) - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 8), (JalveVel.Edge.Scripting.FormulaData)1)), 3);
        P1.Name = "P1";
        JalveVel.Edge.Scripting.FormulaData P2 = JalveVel.Edge.Scripting.FormulaBase.EMA(((C - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 16)) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(H, 16) > JalveVel.Edge.Scripting.FormulaBase.LLV(L, 16), JalveVel.Edge.Scripting.FormulaBase.HHV(H, 16) - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 16), (JalveVel.Edge.Scripting.FormulaData)1)), 3);
        P2.Name = "P2";
        JalveVel.Edge.Scripting.FormulaData P3 = JalveVel.Edge.Scripting.FormulaBase.EMA(((C - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 32)) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(H, 32) > JalveVel.Edge.Scripting.FormulaBase.LLV(L, 32), JalveVel.Edge.Scripting.FormulaBase.HHV(H, 32) - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 32), (JalveVel.Edge.Scripting.FormulaData)1)), 3);
        P3.Name = "P3";
        JalveVel.Edge.Scripting.FormulaData P4 = JalveVel.Edge.Scripting.FormulaBase.EMA(((C - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 64)) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(H, 64) > JalveVel.Edge.Scripting.FormulaBase.LLV(L, 64), JalveVel.Edge.Scripting.FormulaBase.HHV(H, 64) - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 64), (JalveVel.Edge.Scripting.FormulaData)1)), 3);
        P4.Name = "P4";
        // A0 rescales P0 by its own LLV and HHV over the same 4-bar window, then smooths with a
        // 3-bar EMA. A1 to A4 follow the windows of their P lines. Example: P0 0.6, HHV 0.8 and
        // LLV 0.4 give 0.2 / 0.4 = 0.5.
        JalveVel.Edge.Scripting.FormulaData A0 = JalveVel.Edge.Scripting.FormulaBase.EMA(((P0 - JalveVel.Edge.Scripting.FormulaBase.LLV(P0, 4)) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P0, 4) - JalveVel.Edge.Scripting.FormulaBase.LLV(P0, 4))), 3);
        A0.Name = "A0";
        JalveVel.Edge.Scripting.FormulaData A1 = JalveVel.Edge.Scripting.FormulaBase.EMA(((P1 - JalveVel.Edge.Scripting.FormulaBase.LLV(P1, 8)) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P1, 8) - JalveVel.Edge.Scripting.FormulaBase.LLV(P1, 8))), 3);
        A1.Name = "A1";
        JalveVel.Edge.Scripting.FormulaData A2 = JalveVel.Edge.Scripting.FormulaBase.EMA(((P2 - JalveVel.Edge.Scripting.FormulaBase.LLV(P2, 16)) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P2, 16) - JalveVel.Edge.Scripting.FormulaBase.LLV(P2, 16))), 3);
        A2.Name = "A2";
        JalveVel.Edge.Scripting.FormulaData A3 = JalveVel.Edge.Scripting.FormulaBase.EMA(((P3 - JalveVel.Edge.Scripting.FormulaBase.LLV(P3, 32)) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P3, 32) - JalveVel.Edge.Scripting.FormulaBase.LLV(P3, 32))), 3);
        A3.Name = "A3";
        JalveVel.Edge.Scripting.FormulaData A4 = JalveVel.Edge.Scripting.FormulaBase.EMA(((P4 - JalveVel.Edge.Scripting.FormulaBase.LLV(P4, 64)) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P4, 64) - JalveVel.Edge.Scripting.FormulaBase.LLV(P4, 64))), 3);
        A4.Name = "A4";
        // Weights 1 to 5 favor the longer windows, and dividing by 15, their sum, keeps a weighted
        // mean. Two 2-bar MAs then smooth it before scaling by 100. Example: all A values steady
        // at 0.6 give 9 / 15 = 0.6 and an OST of 60.
        JalveVel.Edge.Scripting.FormulaData OST = (JalveVel.Edge.Scripting.FormulaBase.MA(JalveVel.Edge.Scripting.FormulaBase.MA((A0 + A1 * ((JalveVel.Edge.Scripting.FormulaData)2)+ A2 * ((JalveVel.Edge.Scripting.FormulaData)3)+ A3 * ((JalveVel.Edge.Scripting.FormulaData)4)+ A4 * ((JalveVel.Edge.Scripting.FormulaData)5)) / ((JalveVel.Edge.Scripting.FormulaData)15), 2), 2) * ((JalveVel.Edge.Scripting.FormulaData)100));
        OST.Name = "OST";
        // With >= here and < below, an OST of exactly 50 counts as Con1, and no bar meets both.
        JalveVel.Edge.Scripting.FormulaData Con1 = (OST >= ((JalveVel.Edge.Scripting.FormulaData)50));
        Con1.Name = "Con1";
        JalveVel.Edge.Scripting.FormulaData Con2 = (OST < ((JalveVel.Edge.Scripting.FormulaData)50));
        Con2.Name = "Con2";
        // An OST equal to the previous bar's meets neither Con3 nor Con4, so all four flags are 0
        // on that bar.
        JalveVel.Edge.Scripting.FormulaData Con3 = (OST > JalveVel.Edge.Scripting.FormulaBase.REF(OST, 1));
        Con3.Name = "Con3";
        JalveVel.Edge.Scripting.FormulaData Con4 = (OST < JalveVel.Edge.Scripting.FormulaBase.REF(OST, 1));
        Con4.Name = "Con4";
        // Because each pair of conditions excludes the other, at most one of the four flags is 1
        // on any bar.
        JalveVel.Edge.Scripting.FormulaData BullRise = JalveVel.Edge.Scripting.FormulaBase.IF((Con1 & Con3), ((JalveVel.Edge.Scripting.FormulaData)1), ((JalveVel.Edge.Scripting.FormulaData)((int)0.0)));
        BullRise.Name = "BullRise";
        BullRise.SetAttrs("ColorLime");
        JalveVel.Edge.Scripting.FormulaData BullFall = JalveVel.Edge.Scripting.FormulaBase.IF((Con1 & Con4), ((JalveVel.Edge.Scripting.FormulaData)1), ((JalveVel.Edge.Scripting.FormulaData)((int)0.0)));
        BullFall.Name = "BullFall";
        BullFall.SetAttrs("ColorGreen");
        JalveVel.Edge.Scripting.FormulaData BearFall = JalveVel.Edge.Scripting.FormulaBase.IF((Con2 & Con4), ((JalveVel.Edge.Scripting.FormulaData)1), ((JalveVel.Edge.Scripting.FormulaData)((int)0.0)));
        BearFall.Name = "BearFall";
        BearFall.SetAttrs("ColorRed");
        JalveVel.Edge.Scripting.FormulaData BearRise = JalveVel.Edge.Scripting.FormulaBase.IF((Con2 & Con3), ((JalveVel.Edge.Scripting.FormulaData)1), ((JalveVel.Edge.Scripting.FormulaData)((int)0.0)));
        BearRise.Name = "BearRise";
        BearRise.SetAttrs("ColorDarkRed");
        JalveVel.Edge.Scripting.FormulaData Signal = JalveVel.Edge.Scripting.FormulaBase.MA(OST, 2);
        Signal.Name = "Signal";
        Signal.SetAttrs("width2,ColorBlue");
        // UZ and LZ sit 1.3185 times the 34-bar STD above and below the 34-bar MA of OST. An MA of
        // 50 with an STD of 10 gives 63.185 and 36.815.
        JalveVel.Edge.Scripting.FormulaData UZ = (JalveVel.Edge.Scripting.FormulaBase.MA(OST, 34) + (JalveVel.Edge.Scripting.FormulaData)1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(OST, 34));
        UZ.Name = "UZ";
        UZ.SetAttrs("width2,ColorViolet");
        JalveVel.Edge.Scripting.FormulaData LZ = (JalveVel.Edge.Scripting.FormulaBase.MA(OST, 34) - (JalveVel.Edge.Scripting.FormulaData)1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(OST, 34));
        LZ.Name = "LZ";
        LZ.SetAttrs("width2,ColorViolet");
        // BullFall is only ever 0 or 1, so crossing 0.5 picks the bar where it turns from 0 to 1.
        // That is the first bar of a run where OST is at or above 50 and falling.
        JalveVel.Edge.Scripting.FormulaData Event = JalveVel.Edge.Scripting.FormulaBase.CROSS(BullFall, (JalveVel.Edge.Scripting.FormulaData)0.5);
        Event.Name = "Event";
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]
        { Event }, "");
    }
    /// <summary>
    /// Matches the name given to the returned series.
    /// </summary>
    public override string LongName
    {
        get
        {
            return "Event";
        }
    }
    public override string Description
    {
        get
        {
            return "";
        }
    }
}
