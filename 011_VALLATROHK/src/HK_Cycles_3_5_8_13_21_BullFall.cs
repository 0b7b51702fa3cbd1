/*
 * Emits an event series for bars where a multi-window range oscillator at or above 50 begins to
 * fall. Five close-in-range ratios over 3 to 21 bars are each rescaled within their own recent
 * span. They are then blended with heavier weight on the long windows, averaged twice, and scaled
 * to 0–100 before the level and direction tests.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_BullFall : FormulaBase
    {
        public HK_Cycles_3_5_8_13_21_BullFall()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The IF guard divides by 1 instead of the range when the 3-bar high equals the 3-bar
            // low, which keeps the ratio finite.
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

            // A0 places P0 within its own 3-bar extremes, where 0 is its recent low and 1 its
            // recent high, before EMA smoothing. Each later A uses the same window length as its
            // P.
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

            // Two chained 2-bar averages smooth the blend before it is scaled by 100. A blend that
            // holds steady at 0.45 stays 0.45 and gives an OST of 45.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";

            FormulaData Con1 = OST >= 50;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 50;
            Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            // The comparison with the previous bar is strict, so equal consecutive OST values set
            // neither Con3 nor Con4.
            FormulaData Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            // Yields 1 where OST is at or above 50 and lower than on the prior bar, and 0
            // otherwise.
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


            // Crossing 0.5 on a 0/1 series marks the switch from 0 to 1. A run of falling bars
            // above 50 therefore produces one event, on its first bar.
            FormulaData Event = CROSS(BullFall, 0.5);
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
