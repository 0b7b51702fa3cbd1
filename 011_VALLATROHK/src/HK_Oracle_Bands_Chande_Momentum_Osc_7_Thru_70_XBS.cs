/*
 * Measures price momentum over ten lookback lengths at once and flags bars where the resulting
 * breadth score turns down. Each bar's close-to-close rise and fall feed rolling sums over 7, 14
 * and so on up to 70 bars, and each window's sums become a ratio from -100 to 100. Each ratio is
 * reduced to 1 when non-negative and 0 otherwise, and the ten flags are added and scaled to a 0 to
 * 100 Total. Total is averaged over 3 bars, and the one series handed back is Event, the crossing
 * of Total below that average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_7_Thru_70_XBS : FormulaBase {
        public HK_Oracle_Bands_Chande_Momentum_Osc_7_Thru_70_XBS() {
        }

        /// <summary>
        /// DataProvider is assigned from DP before any series such as C is read. Every later series
        /// is then built by combining the earlier ones in order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            // inc and dec split each close-to-close change into its rising and falling part, so at
            // most one is positive on a bar: a close of 10 then 12 gives inc 2 and dec 0, and an
            // unchanged close gives 0 to both.
            var inc = IF(C > REF(C, 1), C - REF(C, 1), 0);
            inc.Name = "inc";
            var dec = IF(REF(C, 1) > C, REF(C, 1) - C, 0);
            dec.Name = "dec";
            // Windows grow in steps of 7 bars from 7 to 70 whatever the suffix in the variable
            // name says, so sumInc5 covers 7 bars and sumInc50 covers 70.
            var sumInc5 = SUM(inc, 7);
            sumInc5.Name = "sumInc5";
            var sumDec5 = SUM(dec, 7);
            sumDec5.Name = "sumDec5";
            // Net movement over total movement times 100 keeps B5 within -100 to 100; with sumInc5
            // at 6 and sumDec5 at 2 it is (6-2)/8*100 = 50. A window with no movement at all is
            // set to 0 instead of dividing by zero.
            var B5 = IF(sumInc5 + sumDec5 == 0, 0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100);
            B5.Name = "B5";
            var sumInc10 = SUM(inc, 14);
            sumInc10.Name = "sumInc10";
            var sumDec10 = SUM(dec, 14);
            sumDec10.Name = "sumDec10";
            var B10 = IF(sumInc10 + sumDec10 == 0, 0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100);
            B10.Name = "B10";
            var sumInc15 = SUM(inc, 21);
            sumInc15.Name = "sumInc15";
            var sumDec15 = SUM(dec, 21);
            sumDec15.Name = "sumDec15";
            var B15 = IF(sumInc15 + sumDec15 == 0, 0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100);
            B15.Name = "B15";
            var sumInc20 = SUM(inc, 28);
            sumInc20.Name = "sumInc20";
            var sumDec20 = SUM(dec, 28);
            sumDec20.Name = "sumDec20";
            var B20 = IF(sumInc20 + sumDec20 == 0, 0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100);
            B20.Name = "B20";
            var sumInc25 = SUM(inc, 35);
            sumInc25.Name = "sumInc25";
            var sumDec25 = SUM(dec, 35);
            sumDec25.Name = "sumDec25";
            var B25 = IF(sumInc25 + sumDec25 == 0, 0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100);
            B25.Name = "B25";
            var sumInc30 = SUM(inc, 42);
            sumInc30.Name = "sumInc30";
            var sumDec30 = SUM(dec, 42);
            sumDec30.Name = "sumDec30";
            var B30 = IF(sumInc30 + sumDec30 == 0, 0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100);
            B30.Name = "B30";
            var sumInc35 = SUM(inc, 49);
            sumInc35.Name = "sumInc35";
            var sumDec35 = SUM(dec, 49);
            sumDec35.Name = "sumDec35";
            var B35 = IF(sumInc35 + sumDec35 == 0, 0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100);
            B35.Name = "B35";
            var sumInc40 = SUM(inc, 56);
            sumInc40.Name = "sumInc40";
            var sumDec40 = SUM(dec, 56);
            sumDec40.Name = "sumDec40";
            var B40 = IF(sumInc40 + sumDec40 == 0, 0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100);
            B40.Name = "B40";
            var sumInc45 = SUM(inc, 63);
            sumInc45.Name = "sumInc45";
            var sumDec45 = SUM(dec, 63);
            sumDec45.Name = "sumDec45";
            var B45 = IF(sumInc45 + sumDec45 == 0, 0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100);
            B45.Name = "B45";
            var sumInc50 = SUM(inc, 70);
            sumInc50.Name = "sumInc50";
            var sumDec50 = SUM(dec, 70);
            sumDec50.Name = "sumDec50";
            var B50 = IF(sumInc50 + sumDec50 == 0, 0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100);
            B50.Name = "B50";
            // The >= test scores a ratio of exactly 0 as 1, and that includes the no-movement case
            // above, so a completely flat stretch counts as if every window were non-negative.
            var A5 = IF(B5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(B10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(B15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(B20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(B25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(B30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(B35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(B40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(B45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(B50 >= 0, 1, 0);
            A50.Name = "A50";
            // Each non-negative window adds 10, so Total is a multiple of 10 from 0 to 100; seven
            // non-negative windows give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar average of Total: Totals of 80, 80 and 50 average to 70, which leaves the
            // latest Total below its average.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event compares Total with TotalA rather than with a fixed level, so it reacts to
            // Total falling relative to its own recent values.
            var Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // Event is the only series placed in the package, with an empty string as the second
            // argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The display name is Event, the same as the Name given to the returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}
