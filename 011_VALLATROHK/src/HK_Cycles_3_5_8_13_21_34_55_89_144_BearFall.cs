/*
 * Builds the layered oscillator over nine windows from 3 to 144 bars and returns one event series,
 * which marks the bars where the bearish-falling flag switches on. Each window's range position is
 * smoothed, rescaled against its own history and smoothed again. The nine values are then weighted
 * 1 to 9 and double-averaged into OST, and the four colour flags split bars by the side of 50 and
 * by direction.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Cycles_3_5_8_13_21_34_55_89_144_BearFall : FormulaBase
    {
        public HK_Cycles_3_5_8_13_21_34_55_89_144_BearFall()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This assignment must come before any series use, since C, H, L and the series
            // functions draw their bars from the provider.
            this.DataProvider = DP;

            // The IF falls back to a divisor of 1 when the high equals the low. For example, close
            // 20, low 18 and high 22 give 0.5 before the EMA.
            var P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            P0.Name = "P0";
            var P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            P1.Name = "P1";
            var P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            P2.Name = "P2";
            var P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
            P3.Name = "P3";
            var P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            P4.Name = "P4";
            var P5 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3);
            P5.Name = "P5";
            var P6 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3);
            P6.Name = "P6";
            var P7 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3);
            P7.Name = "P7";
            var P8 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3);
            P8.Name = "P8";

            var A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3);
            A0.Name = "A0";
            var A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3);
            A1.Name = "A1";
            var A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3);
            A2.Name = "A2";
            var A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3);
            A3.Name = "A3";
            var A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3);
            A4.Name = "A4";
            var A5 = EMA((P5 - LLV(P5, 34)) / (HHV(P5, 34) - LLV(P5, 34)), 3);
            A5.Name = "A5";
            var A6 = EMA((P6 - LLV(P6, 55)) / (HHV(P6, 55) - LLV(P6, 55)), 3);
            A6.Name = "A6";
            var A7 = EMA((P7 - LLV(P7, 89)) / (HHV(P7, 89) - LLV(P7, 89)), 3);
            A7.Name = "A7";
            var A8 = EMA((P8 - LLV(P8, 144)) / (HHV(P8, 144) - LLV(P8, 144)), 3);
            A8.Name = "A8";

            // The weights 1 through 9 sum to 45, which keeps OST between the lowest and highest A,
            // times 100. For example, all A values at 0.4 give 40, which is below 50 and sets
            // Con2.
            var OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9) / 45, 2), 2) * 100;
            OST.Name = "OST";
            var Con1 = OST >= 50;
            Con1.Name = "Con1";
            var Con2 = OST < 50;
            Con2.Name = "Con2";
            var Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            var Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";

            var BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            // BearFall is 1 only when OST is below 50 and lower than on the previous bar. A flat
            // OST leaves it at 0.
            var BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            var Signal = MA(OST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");
            var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            // BearFall only takes the values 0 and 1, so crossing the 0.5 level happens only where
            // it changes between them. This is the bar a below-50 decline starts, reading CROSS as
            // the first series rising through the second.
            var Event = CROSS(BearFall, 0.5);
            Event.Name = "Event";
            var DL = new FormulaData[] { Event };

            return new FormulaPackage(DL, "");
        }


        /// <summary>
        /// Reports the same name as the single returned series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
