/*
 * Computes the same weighted multi-cycle oscillator OST, on a 0 to 100 scale, and returns it for
 * display together with a short smoothed signal line. OST comes from five stochastic series over
 * 3, 5, 8, 13 and 21 bars, each rescaled within its own recent range and then combined.
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_Value : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Cycles_3_5_8_13_21_Value()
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
            // Weights 1 through 5 over a divisor of 15 give a weighted mean, so A4 counts five
            // times as much as A0; two 2-bar averages smooth it before it is scaled by 100.
            var OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
                OST.SetAttrs("Width2,ColorGreen");
            // Signal is OST averaged over its last two bars, for example 60 and 64 give 62, so it
            // trails OST by roughly a bar.
            var Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");

            // The two series are returned in this order, OST first and Signal second.
            return new FormulaPackage(new FormulaData[] { OST, Signal }, "");
        }

        public override string LongName
        {
            get { return "Cycles"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
