/*
 * Computes a multi-cycle oscillator from price bars and returns one series that marks the first
 * bar of a falling move below the midline. For each lookback (21, 34, 55, 89, 144) the close is
 * placed within its high-low range, smoothed, and then rescaled within its own range. The five
 * results are blended into OST on a 0–100 scale. OST is sorted into four 0/1 states by its side of
 * 50 and its direction, and only the BearFall onset is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_21_34_55_89_144_BearFall : FormulaBase
    {
        public HK_Cycles_21_34_55_89_144_BearFall() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Position of the close in its 21-bar range: close 105, low 100 and high 110 give 0.5.
            // When the range is flat the divisor falls back to 1, so the result is 0 instead of a
            // division by zero.
            var p0 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            p0.Name = "P0";
            var p1 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3);
            p1.Name = "P1";
            var p2 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3);
            p2.Name = "P2";
            var p3 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3);
            p3.Name = "P3";
            var p4 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3);
            p4.Name = "P4";

            // Rescales P0 against its own 21-bar low and high, so A0 sits near 0 at that low and
            // near 1 at that high.
            var a0 = EMA((p0 - LLV(p0, 21)) / (HHV(p0, 21) - LLV(p0, 21)), 3);
            a0.Name = "A0";
            var a1 = EMA((p1 - LLV(p1, 34)) / (HHV(p1, 34) - LLV(p1, 34)), 3);
            a1.Name = "A1";
            var a2 = EMA((p2 - LLV(p2, 55)) / (HHV(p2, 55) - LLV(p2, 55)), 3);
            a2.Name = "A2";
            var a3 = EMA((p3 - LLV(p3, 89)) / (HHV(p3, 89) - LLV(p3, 89)), 3);
            a3.Name = "A3";
            var a4 = EMA((p4 - LLV(p4, 144)) / (HHV(p4, 144) - LLV(p4, 144)), 3);
            a4.Name = "A4";

            // The weights 1 to 5 sum to 15, so equal inputs pass through unchanged: all A values
            // at 0.6 give OST 60.
            var ost = MA(MA((a0 + (a1 * 2) + (a2 * 3) + (a3 * 4) + (a4 * 5)) / 15, 2), 2) * 100;
            ost.Name = "OST";

            var con1 = (ost >= 50);
            con1.Name = "Con1";
            var con2 = (ost < 50);
            con2.Name = "Con2";
            // If OST equals its previous value, neither Con3 nor Con4 holds, and all four flags
            // below are 0 on that bar.
            var con3 = (ost > REF(ost, 1));
            con3.Name = "Con3";
            var con4 = (ost < REF(ost, 1));
            con4.Name = "Con4";

            var bullRise = IF(con1 & con3, 1, 0);
            bullRise.Name = "BullRise";
            bullRise.SetAttrs("ColorLime");
            var bullFall = IF(con1 & con4, 1, 0);
            bullFall.Name = "BullFall";
            bullFall.SetAttrs("ColorGreen");
            var bearFall = IF(con2 & con4, 1, 0);
            bearFall.Name = "BearFall";
            bearFall.SetAttrs("ColorRed");
            var bearRise = IF(con2 & con3, 1, 0);
            bearRise.Name = "BearRise";
            bearRise.SetAttrs("ColorDarkRed");

            var signal = MA(ost, 2);
            signal.Name = "Signal";
            signal.SetAttrs("width2,ColorBlue");

            var upperZone = MA(ost, 34) + 1.3185 * STD(ost, 34);
            upperZone.Name = "UZ";
            upperZone.SetAttrs("width2,ColorViolet");
            var lowerZone = MA(ost, 34) - 1.3185 * STD(ost, 34);
            lowerZone.Name = "LZ";
            lowerZone.SetAttrs("width2,ColorViolet");

            // BearFall is only 0 or 1, so crossing 0.5 fires on the bar it turns from 0 to 1, and
            // a run of BearFall bars gives one event.
            var signalEvent = CROSS(bearFall, 0.5);
            signalEvent.Name = "Event";

            return new FormulaPackage(new FormulaData[] { signalEvent }, "");
        }

        public override string LongName => (("Event"));

        public override string Description => ((""));
    }
}
