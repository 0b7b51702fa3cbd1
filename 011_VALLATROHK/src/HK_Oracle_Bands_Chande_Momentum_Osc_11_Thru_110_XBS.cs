/*
 * Counts how many of ten close-to-close momentum oscillators are non-negative and signals when
 * that count drops under its own short average. Each bar's rise or fall against the prior close is
 * summed over windows of 11, 22, … 110 bars, and each pair of sums becomes a score from -100 to
 * 100. Each non-negative score adds 10 to a total between 0 and 100. Only the resulting event
 * series is returned to the caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_11_Thru_110_XBS : FormulaBase
    {
        /// <summary>
        /// DP is stored before any series is built, since C and REF below read bars from the
        /// current data provider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;


            // Up-move per bar: the gain over the previous close, or 0 on a flat or falling bar, so
            // it is never negative.
            var inc = IF(C > REF(C, 1), C - REF(C, 1), 0);
            inc.Name = "inc";
            // Down-move per bar, kept positive: the drop from the previous close, or 0 otherwise.
            // A flat bar adds to neither series.
            var dec = IF(REF(C, 1) > C, REF(C, 1) - C, 0);
            dec.Name = "dec";


            // Each block below uses the same two series over a longer window. The lengths run 11,
            // 22, … 110 regardless of the 5…50 in the variable names.
            var sumInc5 = SUM(inc, 11);
            sumInc5.Name = "sumInc5";
            var sumDec5 = SUM(dec, 11);
            sumDec5.Name = "sumDec5";
            // Score = (up - down) / (up + down) * 100, so it lies in -100..100. Example: up 6,
            // down 2 gives 4/8*100 = 50. A window with no movement at all is forced to 0 instead
            // of dividing by zero.
            var B5 = IF(sumInc5 + sumDec5 == 0, 0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100);
            B5.Name = "B5";

            var sumInc10 = SUM(inc, 22);
            sumInc10.Name = "sumInc10";
            var sumDec10 = SUM(dec, 22);
            sumDec10.Name = "sumDec10";
            var B10 = IF(sumInc10 + sumDec10 == 0, 0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100);
            B10.Name = "B10";

            var sumInc15 = SUM(inc, 33);
            sumInc15.Name = "sumInc15";
            var sumDec15 = SUM(dec, 33);
            sumDec15.Name = "sumDec15";
            var B15 = IF(sumInc15 + sumDec15 == 0, 0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100);
            B15.Name = "B15";

            var sumInc20 = SUM(inc, 44);
            sumInc20.Name = "sumInc20";
            var sumDec20 = SUM(dec, 44);
            sumDec20.Name = "sumDec20";
            var B20 = IF(sumInc20 + sumDec20 == 0, 0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100);
            B20.Name = "B20";

            var sumInc25 = SUM(inc, 55);
            sumInc25.Name = "sumInc25";
            var sumDec25 = SUM(dec, 55);
            sumDec25.Name = "sumDec25";
            var B25 = IF(sumInc25 + sumDec25 == 0, 0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100);
            B25.Name = "B25";

            var sumInc30 = SUM(inc, 66);
            sumInc30.Name = "sumInc30";
            var sumDec30 = SUM(dec, 66);
            sumDec30.Name = "sumDec30";
            var B30 = IF(sumInc30 + sumDec30 == 0, 0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100);
            B30.Name = "B30";

            var sumInc35 = SUM(inc, 77);
            sumInc35.Name = "sumInc35";
            var sumDec35 = SUM(dec, 77);
            sumDec35.Name = "sumDec35";
            var B35 = IF(sumInc35 + sumDec35 == 0, 0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100);
            B35.Name = "B35";

            var sumInc40 = SUM(inc, 88);
            sumInc40.Name = "sumInc40";
            var sumDec40 = SUM(dec, 88);
            sumDec40.Name = "sumDec40";
            var B40 = IF(sumInc40 + sumDec40 == 0, 0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100);
            B40.Name = "B40";

            var sumInc45 = SUM(inc, 99);
            sumInc45.Name = "sumInc45";
            var sumDec45 = SUM(dec, 99);
            sumDec45.Name = "sumDec45";
            var B45 = IF(sumInc45 + sumDec45 == 0, 0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100);
            B45.Name = "B45";

            var sumInc50 = SUM(inc, 110);
            sumInc50.Name = "sumInc50";
            var sumDec50 = SUM(dec, 110);
            sumDec50.Name = "sumDec50";
            var B50 = IF(sumInc50 + sumDec50 == 0, 0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100);
            B50.Name = "B50";

            // Each flag is 1 when its score is at or above zero, so a flat window (score 0) counts
            // as bullish.
            var A5 = IF(B5 >= 0.0, 1.0, 0.0);
            A5.Name = "A5";
            var A10 = IF(B10 >= 0.0, 1.0, 0.0);
            A10.Name = "A10";
            var A15 = IF(B15 >= 0.0, 1.0, 0.0);
            A15.Name = "A15";
            var A20 = IF(B20 >= 0.0, 1.0, 0.0);
            A20.Name = "A20";
            var A25 = IF(B25 >= 0.0, 1.0, 0.0);
            A25.Name = "A25";
            var A30 = IF(B30 >= 0.0, 1.0, 0.0);
            A30.Name = "A30";
            var A35 = IF(B35 >= 0.0, 1.0, 0.0);
            A35.Name = "A35";
            var A40 = IF(B40 >= 0.0, 1.0, 0.0);
            A40.Name = "A40";
            var A45 = IF(B45 >= 0.0, 1.0, 0.0);
            A45.Name = "A45";
            var A50 = IF(B50 >= 0.0, 1.0, 0.0);
            A50.Name = "A50";

            // Ten flags times 10 gives 0..100 in steps of 10. Example: seven non-negative windows
            // give 70.
            var total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple moving average of the count, used as the reference line for the
            // event.
            var totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");

            // Fires on bars where the count crosses down through its 3-bar average, such as moving
            // from 80 to 60 while the average is still near 73.
            var e = CROSSBELOW(total, totalA);
            e.Name = "Event";
            e.SetAttrs("width2,colorRed");
            return new FormulaPackage(new[] { e }, "");
        }

        /// <summary>
        /// The display name matches the single returned series.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}
