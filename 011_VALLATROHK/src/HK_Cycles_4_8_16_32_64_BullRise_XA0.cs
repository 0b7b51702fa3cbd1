/*
 * Computes the same five-window oscillator OST from C, L and H as a weighted blend of doubly
 * normalized ratios over 4, 8, 16, 32 and 64 bars. OST is split into four exclusive 1/0 flags by
 * its side of 50 and its move from the previous bar. Unlike a plain cross of one flag, the
 * returned Event also requires the bar before to carry one of the two below-50 flags. Run is a
 * single straight pass, and only Event leaves it.
 */
namespace VALLATRO.HK;
[JalveVel.Edge.UserCategory("HK")]
public class HK_Cycles_4_8_16_32_64_BullRise_XA0 : JalveVel.Edge.Scripting.FormulaBase
{
    public HK_Cycles_4_8_16_32_64_BullRise_XA0()
    {
    }
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        // Assigned before any use of C, L or H in the series built below.
        this.DataProvider = DP;
        // The IF replaces a range that is not positive with 1, so the division stays defined.
        // Example: HHV 20, LLV 16 and C 19 give 3 / 4 = 0.75 before the 3-bar EMA.
        JalveVel.Edge.Scripting.FormulaData P0 = JalveVel.Edge.Scripting.FormulaBase.EMA(((C - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 4)) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(H, 4) > JalveVel.Edge.Scripting.FormulaBase.LLV(L, 4), JalveVel.Edge.Scripting.FormulaBase.HHV(H, 4) - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 4), (JalveVel.Edge.Scripting.FormulaData)1)), 3);
        P0.Name = "P0";
        // The windows double from 4 to 64 across P0 to P4, and each A line reuses its own P line's
        // window.
        JalveVel.Edge.Scripting.FormulaData P1 = JalveVel.Edge.Scripting.FormulaBase.EMA(((C - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 8)) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(H, 8) > JalveVel.Edge.Scripting.FormulaBase.LLV(L, 8), JalveVel.Edge.Scripting.FormulaBase.HHV(H, 8) - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 8), (JalveVel.Edge.Scripting.FormulaData)1)), 3);
        P1.Name = "P1";
        JalveVel.Edge.Scripting.FormulaData P2 = JalveVel.Edge.Scripting.FormulaBase.EMA(((C - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 16)) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(H, 16) > JalveVel.Edge.Scripting.FormulaBase.LLV(L, 16), JalveVel.Edge.Scripting.FormulaBase.HHV(H, 16) - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 16), (JalveVel.Edge.Scripting.FormulaData)1)), 3);
        P2.Name = "P2";
        JalveVel.Edge.Scripting.FormulaData P3 = JalveVel.Edge.Scripting.FormulaBase.EMA(((C - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 32)) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(H, 32) > JalveVel.Edge.Scripting.FormulaBase.LLV(L, 32), JalveVel.Edge.Scripting.FormulaBase.HHV(H, 32) - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 32), (JalveVel.Edge.Scripting.FormulaData)1)), 3);
        P3.Name = "P3";
        JalveVel.Edge.Scripting.FormulaData P4 = JalveVel.Edge.Scripting.FormulaBase.EMA(((C - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 64)) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(H, 64) > JalveVel.Edge.Scripting.FormulaBase.LLV(L, 64), JalveVel.Edge.Scripting.FormulaBase.HHV(H, 64) - JalveVel.Edge.Scripting.FormulaBase.LLV(L, 64), (JalveVel.Edge.Scripting.FormulaData)1)), 3);
        P4.Name = "P4";
        // Rescales each P series between its own LLV and HHV over the same window, then smooths
        // with a 3-bar EMA. Example: P2 0.3 with LLV 0.1 and HHV 0.5 gives 0.5.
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
        // The weights 1 to 5 sum to 15, so the division yields a weighted mean. Two 2-bar MAs and
        // a factor of 100 follow. Example: every A value at 0.5 gives OST 50, which counts as at
        // or above 50.
        JalveVel.Edge.Scripting.FormulaData OST = (JalveVel.Edge.Scripting.FormulaBase.MA(JalveVel.Edge.Scripting.FormulaBase.MA((A0 + A1 * ((JalveVel.Edge.Scripting.FormulaData)2)+ A2 * ((JalveVel.Edge.Scripting.FormulaData)3)+ A3 * ((JalveVel.Edge.Scripting.FormulaData)4)+ A4 * ((JalveVel.Edge.Scripting.FormulaData)5)) / ((JalveVel.Edge.Scripting.FormulaData)15), 2), 2) * ((JalveVel.Edge.Scripting.FormulaData)100));
        OST.Name = "OST";
        // The boundary 50 belongs to Con1 only; Con2 covers strictly lower values.
        JalveVel.Edge.Scripting.FormulaData Con1 = (OST >= ((JalveVel.Edge.Scripting.FormulaData)50));
        Con1.Name = "Con1";
        JalveVel.Edge.Scripting.FormulaData Con2 = (OST < ((JalveVel.Edge.Scripting.FormulaData)50));
        Con2.Name = "Con2";
        // Comparing with REF(OST, 1) leaves a bar with an unchanged OST in neither Con3 nor Con4,
        // so all four flags are 0 there.
        JalveVel.Edge.Scripting.FormulaData Con3 = (OST > JalveVel.Edge.Scripting.FormulaBase.REF(OST, 1));
        Con3.Name = "Con3";
        JalveVel.Edge.Scripting.FormulaData Con4 = (OST < JalveVel.Edge.Scripting.FormulaBase.REF(OST, 1));
        Con4.Name = "Con4";
        // Each flag is 1 or 0, and at most one of the four is 1 on a bar. This is what lets Event
        // below test the bear flags with > 0.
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
        // UZ and LZ lie 1.3185 times the 34-bar STD above and below the 34-bar MA of OST. Example:
        // MA 50 and STD 10 give 63.185 and 36.815.
        JalveVel.Edge.Scripting.FormulaData UZ = (JalveVel.Edge.Scripting.FormulaBase.MA(OST, 34) + (JalveVel.Edge.Scripting.FormulaData)1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(OST, 34));
        UZ.Name = "UZ";
        UZ.SetAttrs("width2,ColorViolet");
        JalveVel.Edge.Scripting.FormulaData LZ = (JalveVel.Edge.Scripting.FormulaBase.MA(OST, 34) - (JalveVel.Edge.Scripting.FormulaData)1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(OST, 34));
        LZ.Name = "LZ";
        LZ.SetAttrs("width2,ColorViolet");
        // Fires where BullRise turns from 0 to 1 and the previous bar had BearFall or BearRise
        // set, so OST was below 50 and moved. Example: OST 48, 49, 53 fires on the third bar,
        // since the second bar had BearRise. With 48, 48, 53 the middle bar has no flag and
        // nothing fires.
        JalveVel.Edge.Scripting.FormulaData Event = (JalveVel.Edge.Scripting.FormulaBase.CROSS(BullRise, (JalveVel.Edge.Scripting.FormulaData)0.5) & ((JalveVel.Edge.Scripting.FormulaBase.REF(BearFall, 1) > ((JalveVel.Edge.Scripting.FormulaData)0)) | (JalveVel.Edge.Scripting.FormulaBase.REF(BearRise, 1) > ((JalveVel.Edge.Scripting.FormulaData)0))));
        Event.Name = "Event";
        // Only Event is packaged; the second argument is an empty string.
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]
        { Event }, "");
    }
    /// <summary>
    /// Same text as the name of the returned Event series.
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
