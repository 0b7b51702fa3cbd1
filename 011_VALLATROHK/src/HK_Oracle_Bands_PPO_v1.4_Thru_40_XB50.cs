/*
 * Turns closing prices into a 0–100 breadth score and reports how that score falls through the
 * fixed level 50. Run builds ten oscillator series from chained EMA pairs. It reduces each to a
 * 1/0 flag for being at or above zero, then sums and scales the flags into Total. Only the Event
 * series goes into the returned package; Total and its 3-bar average are built and styled but not
 * packaged.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_4_Thru_40_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_4_Thru_40_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so every calculation below draws on DP.
            base.DataProvider = DP;

            // Each P series is (fast EMA − slow EMA) / slow EMA × 100. Each pair's slow period
            // becomes the next pair's fast one: 2/4, 4/8, then steps of 4 up to 36/40. For
            // example, a fast EMA of 102 over a slow EMA of 100 gives 2.
            FormulaData P5 = (EMA(CLOSE, 2) - EMA(CLOSE, 4)) / EMA(CLOSE, 4) * (FormulaData)100;
            P5.Name = "PPO5";

            FormulaData P10 = (EMA(CLOSE, 4) - EMA(CLOSE, 8)) / EMA(CLOSE, 8) * (FormulaData)100;
            P10.Name = "PPO10";

            FormulaData P15 = (EMA(CLOSE, 8) - EMA(CLOSE, 12)) / EMA(CLOSE, 12) * (FormulaData)100;
            P15.Name = "PPO15";

            FormulaData P20 = (EMA(CLOSE, 12) - EMA(CLOSE, 16)) / EMA(CLOSE, 16) * (FormulaData)100;
            P20.Name = "PPO20";

            FormulaData P25 = (EMA(CLOSE, 16) - EMA(CLOSE, 20)) / EMA(CLOSE, 20) * (FormulaData)100;
            P25.Name = "PPO25";

            FormulaData P30 = (EMA(CLOSE, 20) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * (FormulaData)100;
            P30.Name = "PPO30";

            FormulaData P35 = (EMA(CLOSE, 24) - EMA(CLOSE, 28)) / EMA(CLOSE, 28) * (FormulaData)100;
            P35.Name = "PPO35";

            FormulaData P40 = (EMA(CLOSE, 28) - EMA(CLOSE, 32)) / EMA(CLOSE, 32) * (FormulaData)100;
            P40.Name = "PPO40";

            FormulaData P45 = (EMA(CLOSE, 32) - EMA(CLOSE, 36)) / EMA(CLOSE, 36) * (FormulaData)100;
            P45.Name = "PPO45";

            FormulaData P50 = (EMA(CLOSE, 36) - EMA(CLOSE, 40)) / EMA(CLOSE, 40) * (FormulaData)100;
            P50.Name = "PPO50";

            // An oscillator value of exactly 0 counts as 1, so only strictly negative bars drop
            // out of the count.
            FormulaData A5 = IF(P5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(P10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(P15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(P20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(P25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(P30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(P35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(P40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(P45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(P50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten 0/1 flags times 10 keep Total on 0, 10, …, 100; for example, seven non-negative
            // oscillators give 70.
            FormulaData PL = (((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10)
);
            PL.Name = "Total";
            PL.SetAttrs("Width2,ColorBlack");

            FormulaData PLA = MA(PL, 3);
            PLA.Name = "TotalA";
            PLA.SetAttrs("Width2,ColorRed");

            // Compares Total with the constant 50 rather than with TotalA. Because Total moves in
            // steps of 10, it sits exactly on 50 whenever five flags are set.
            FormulaData results = CROSSBELOW(PL, 50);
            results.Name = "Event";
            results.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { results }, "");
        }

        /// <summary>
        /// Returns the same text as the Name of the returned series.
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
}
