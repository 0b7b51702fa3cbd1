/*
 * Computes the cycle oscillator OST on a 0–100 scale and returns it together with its 2-bar
 * average, Signal, as two plotted lines. Run chains five smoothed range stochastics from 4 to 64
 * bars, a second stochastic of each, and a weighted blend.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_4_8_16_32_64_Value : FormulaBase
    {
        public HK_Cycles_4_8_16_32_64_Value()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Each P is a stochastic of close within the N-bar low-high range, in 0..1; a flat
            // range (high equals low over N bars) gives a zero divisor, so 1 is used instead.
            FormulaData P0 = EMA((C - LLV(L, 4)) / IF(HHV(H, 4) > LLV(L, 4), HHV(H, 4) - LLV(L, 4), (FormulaData)1), 3);
            P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 16)) / IF(HHV(H, 16) > LLV(L, 16), HHV(H, 16) - LLV(L, 16), (FormulaData)1), 3);
            P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 32)) / IF(HHV(H, 32) > LLV(L, 32), HHV(H, 32) - LLV(L, 32), (FormulaData)1), 3);
            P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 64)) / IF(HHV(H, 64) > LLV(L, 64), HHV(H, 64) - LLV(L, 64), (FormulaData)1), 3);
            P4.Name = "P4";
            // Each A places its P within P's own low-high range over the same lookback, then
            // applies a 3-bar EMA.
            FormulaData A0 = EMA((P0 - LLV(P0, 4)) / (HHV(P0, 4) - LLV(P0, 4)), 3);
            A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 8)) / (HHV(P1, 8) - LLV(P1, 8)), 3);
            A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 16)) / (HHV(P2, 16) - LLV(P2, 16)), 3);
            A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 32)) / (HHV(P3, 32) - LLV(P3, 32)), 3);
            A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 64)) / (HHV(P4, 64) - LLV(P4, 64)), 3);
            A4.Name = "A4";
            // Weights 1 to 5 over their total of 15 keep the blend on the A scale while favouring
            // the longer lookbacks; after two 2-bar averages, the factor of 100 turns an all-0.5
            // blend into 50.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";
            OST.SetAttrs("Width2,ColorGreen");
            // This smoother companion line is the one HK_Cycles_4_8_16_32_64_LANDANIX tests OST
            // against with CROSS.
            FormulaData Signal = MA(OST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");
            // Both lines go out in one package, OST first.
            return new FormulaPackage(new FormulaData[] { OST, Signal }, "");
        }

        public override string LongName
        {
            get
            {
                return "Cycles";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            } // End Get
        } // End Property
    } // End Class
} // End Namespace
