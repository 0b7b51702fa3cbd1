/*
 * Computes a smoothed composite oscillator B and a lower band LZ under B's 34-bar mean, and
 * returns only Event, the crossing of B with that band. Run picks a price blend from TYPE1 and
 * turns four weighted differences between paired EMAs into B. It places LZ 1.3185 standard
 * deviations of B below B's 34-bar average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_AG_4_Osc_Comb_XALZ : FormulaBase
    {
        public double TYPE1;
        public double X1;
        public double X2;
        public double X3;
        public double X4;
        public double Y1;
        public double Y2;
        public double Y3;
        public double Y4;

        public HK_AG_4_Osc_Comb_XALZ()
        {
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Default);
            AddParam("X1", "5", "2", "200", "", FormulaParamType.Default);
            AddParam("X2", "5", "2", "200", "", FormulaParamType.Default);
            AddParam("X3", "10", "2", "400", "", FormulaParamType.Default);
            AddParam("X4", "25", "2", "300", "", FormulaParamType.Default);
            AddParam("Y1", "17", "3", "300", "", FormulaParamType.Default);
            AddParam("Y2", "35", "3", "300", "", FormulaParamType.Default);
            AddParam("Y3", "70", "3", "500", "", FormulaParamType.Default);
            AddParam("Y4", "85", "3", "600", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // TYPE1 is matched exactly against 1 to 7, so any other value, such as 8 or 2.5, falls
            // to the four-price average.
            var Price = IF(TYPE1 == 1.0, OPEN,
                           IF(TYPE1 == 2.0, HIGH,
                           IF(TYPE1 == 3.0, LOW,
                           IF(TYPE1 == 4.0, CLOSE,
                           IF(TYPE1 == 5, (OPEN + CLOSE) / 2,
                           IF(TYPE1 == 6, (HIGH + LOW) / 2,
                           IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); Price.Name = "Price";

            var A1 = (EMA(Price, X1) - EMA(Price, Y1)) * 1.0; A1.Name = "A1";
            var A2 = (EMA(Price, X2) - EMA(Price, Y2)) * 2.0; A2.Name = "A2";
            var A3 = (EMA(Price, X3) - EMA(Price, Y3)) * 3.0; A3.Name = "A3";
            var A4 = (EMA(Price, X4) - EMA(Price, Y4)) * 4.0; A4.Name = "A4";
            // Weights 1 to 4 sum to 10, so if all four pairs differ by d, the sum is 10d and the
            // division gives back d; three length-2 moving averages then smooth it.
            var B = MA(MA(MA((A1 + A2 + A3 + A4) / 10.0, 2), 2), 2); B.Name = "B";
            var Signal = MA(B, 5); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");
            var Con1 = B >= 0.0; Con1.Name = "Con1";
            var Con2 = B < 0.0; Con2.Name = "Con2";
            var Con3 = B > REF(B, 1); Con3.Name = "Con3";
            var Con4 = B < REF(B, 1); Con4.Name = "Con4";
            var BullRise = IF(Con1 & Con3, 1.0, 0.0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1.0, 0.0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1.0, 0.0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1.0, 0.0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            var UZ = MA(B, 34) + 1.3185 * STD(B, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            // The band follows B's own spread: if B's 34-bar mean is 2 and its deviation is 1, LZ
            // is 2 - 1.3185 = 0.6815, and the band drops further as B grows more volatile.
            var LZ = MA(B, 34) - 1.3185 * STD(B, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // LZ is built from B's own recent values, so the crossing marks B passing a level tied
            // to its recent spread rather than a fixed one.
            var Event = CROSS(B, LZ); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
