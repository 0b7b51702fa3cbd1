/*
 * Turns price bars into a 0–100 cycle oscillator, OST, and returns one series that flags the bars
 * where OST crosses its own 2-bar average. Run builds the whole chain in one pass: five range
 * stochastics at lookbacks 4 to 64, a weighted blend of them, and then the crossing test.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_4_8_16_32_64_LANDANIX : FormulaBase
    {
        public HK_Cycles_4_8_16_32_64_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Close is placed within the 4-bar low-high range and then smoothed by a 3-bar EMA:
            // high 12, low 10 and close 11.5 give (11.5 - 10) / 2 = 0.75. If high does not exceed
            // low, the divisor is 1, so a flat window gives 0.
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
            // A0 to A4 place each P within P's own low-high over the same lookback, then smooth it
            // again with a 3-bar EMA.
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
            // Longer lookbacks weigh more, 1 to 5 out of a total of 15: five A values of 0.5 blend
            // to 0.5, stay 0.5 through the two 2-bar averages, and become 50.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";
            FormulaData Con1 = OST >= 50;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 50;
            Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";
            // Each coloured series follows OST only in its quadrant (above or below 50, rising or
            // falling from the prior bar) and holds 50 on every other bar, including bars where
            // OST is unchanged.
            FormulaData BullRise = IF(Con1 & Con3, OST, 50);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, OST, 50);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, OST, 50);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, OST, 50);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            FormulaData Signal = MA(OST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");
            // The band lies 1.3185 standard deviations either side of OST's 34-bar mean: a mean of
            // 50 and a deviation of 10 give UZ 63.185 and LZ 36.815.
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            // OST is the first argument to CROSS and Signal the second.
            FormulaData Event = CROSS(OST, Signal);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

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
            } // End Get
        } // End Property
    } // End Class
} // End Namespace
