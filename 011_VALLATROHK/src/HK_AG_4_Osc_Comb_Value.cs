/*
 * Computes a smoothed composite oscillator B and its 5-bar average Signal from one price blend,
 * and returns both series. The blend comes from TYPE1, and B is a weighted average of four
 * differences between paired EMAs, smoothed three times.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_AG_4_Osc_Comb_Value : FormulaBase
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

        public HK_AG_4_Osc_Comb_Value()
        {
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Default);
            AddParam("X1", "5", "2", "200", "", FormulaParamType.Default);
            AddParam("X2", "5", "2", "200", "", FormulaParamType.Default);
            AddParam("X3", "10", "2", "400", "", FormulaParamType.Default);
            AddParam("X4", "25", "2", "300", "", FormulaParamType.Default);
            AddParam("Y1", "17", "3", "300", "", FormulaParamType.Default);
            AddParam("Y2", "35", "3", "300", "", FormulaParamType.Default);
            AddParam("Y3", "70", "3", "500", "", FormulaParamType.Default);
            AddParam("Y4", "85", "3", "100", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the price series below come from the
            // provider passed in.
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
            return new FormulaPackage(new FormulaData[] { B, Signal }, "");
        }

        public override string LongName => "Osc";

        public override string Description => "";
    }
}
