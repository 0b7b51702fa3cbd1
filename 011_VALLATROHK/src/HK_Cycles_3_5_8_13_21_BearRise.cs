/*
 * Turns price bars into one event series that fires when a blended range oscillator below its
 * midpoint of 50 starts rising. Run stores the provider, builds close-in-range ratios over 3, 5,
 * 8, 13 and 21 bars, rescales each within its own recent span, blends them into one 0–100 line,
 * and then classifies each bar by level and direction.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_BearRise : FormulaBase
    {
        public HK_Cycles_3_5_8_13_21_BearRise()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // This is the close's position in the 3-bar range, smoothed by an EMA. A close of 12
            // with a low of 10 and a high of 14 gives 2/4 = 0.5. On a flat range the divisor
            // becomes 1, so high = low = close = 10 gives 0/1 = 0 instead of 0/0.
            FormulaData P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
            P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            P4.Name = "P4";

            FormulaData A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3);
            A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3);
            A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3);
            A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3);
            A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3);
            A4.Name = "A4";

            // Weights 1 to 5 sum to 15, so longer windows count more and the blend stays on the
            // scale of the A values. If every A is 0.6, the sum is 9 and 9/15 = 0.6. A steady
            // value passes through both 2-bar averages unchanged, so OST is 60.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";

            // An OST of exactly 50 counts toward Con1, not Con2, so every bar lands on exactly one
            // side of the level split.
            FormulaData Con1 = OST >= 50;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 50;
            Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");


            FormulaData Signal = MA(OST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");


            // BearRise only holds 0 or 1, so crossing 0.5 marks the bar where it turns from 0 to
            // 1. Each run of rising bars below 50 therefore yields one event, on its first bar.
            FormulaData Event = CROSS(BearRise, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new[]
            {

                Event,
            }, "");
        }

        public override string LongName { get { return ("Event"); } }
        public override string Description { get { return (""); } }

    }
}
