/*
 * Turns closing prices into a buy-style event through a vote of ten momentum oscillators with
 * windows of 4 to 40 bars. Up moves and down moves of the close are summed separately per window,
 * and each pair becomes a value from -100 to 100. A window that is at or above zero adds 10 to a
 * Total that ranges from 0 to 100. The package Run returns holds just the crossing of Total above
 * the fixed level 50. A 3-bar average of Total is built and styled, but it is not used by that
 * crossing.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_4_Thru_40_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Chande_Momentum_Osc_4_Thru_40_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP must be stored before the series calls below, because C, REF, SUM and MA in this
            // run read through this provider.
            DataProvider = DP;

            // inc is the rise from the prior close and 0 otherwise; for example, going from 20 to
            // 23 gives 3.
            var inc = IF(C > REF(C, 1), C - REF(C, 1), 0);
            inc.Name = "inc";
            // dec holds the size of a fall, so inc and dec are never both nonzero on the same bar.
            var dec = IF(REF(C, 1) > C, REF(C, 1) - C, 0);
            dec.Name = "dec";

            // These windows step by 4, from 4 through 40. The numeric suffixes in the names do not
            // equal the window lengths.
            var sumInc5 = SUM(inc, 4);
            sumInc5.Name = "sumInc5";
            var sumDec5 = SUM(dec, 4);
            sumDec5.Name = "sumDec5";
            // For example, up and down sums of 3 and 9 give (3 - 9) / 12 * 100 = -50. If both sums
            // are 0, the IF selects 0 for that bar rather than the division.
            var B5 = IF((sumInc5 + sumDec5) == 0, 0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100);
            B5.Name = "B5";

            var sumInc10 = SUM(inc, 8);
            sumInc10.Name = "sumInc10";
            var sumDec10 = SUM(dec, 8);
            sumDec10.Name = "sumDec10";
            var B10 = IF((sumInc10 + sumDec10) == 0, 0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100);
            B10.Name = "B10";

            var sumInc15 = SUM(inc, 12);
            sumInc15.Name = "sumInc15";
            var sumDec15 = SUM(dec, 12);
            sumDec15.Name = "sumDec15";
            var B15 = IF((sumInc15 + sumDec15) == 0, 0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100);
            B15.Name = "B15";

            var sumInc20 = SUM(inc, 16);
            sumInc20.Name = "sumInc20";
            var sumDec20 = SUM(dec, 16);
            sumDec20.Name = "sumDec20";
            var B20 = IF((sumInc20 + sumDec20) == 0, 0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100);
            B20.Name = "B20";

            var sumInc25 = SUM(inc, 20);
            sumInc25.Name = "sumInc25";
            var sumDec25 = SUM(dec, 20);
            sumDec25.Name = "sumDec25";
            var B25 = IF((sumInc25 + sumDec25) == 0, 0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100);
            B25.Name = "B25";

            var sumInc30 = SUM(inc, 24);
            sumInc30.Name = "sumInc30";
            var sumDec30 = SUM(dec, 24);
            sumDec30.Name = "sumDec30";
            var B30 = IF((sumInc30 + sumDec30) == 0, 0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100);
            B30.Name = "B30";

            var sumInc35 = SUM(inc, 28);
            sumInc35.Name = "sumInc35";
            var sumDec35 = SUM(dec, 28);
            sumDec35.Name = "sumDec35";
            var B35 = IF((sumInc35 + sumDec35) == 0, 0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100);
            B35.Name = "B35";

            var sumInc40 = SUM(inc, 32);
            sumInc40.Name = "sumInc40";
            var sumDec40 = SUM(dec, 32);
            sumDec40.Name = "sumDec40";
            var B40 = IF((sumInc40 + sumDec40) == 0, 0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100);
            B40.Name = "B40";

            var sumInc45 = SUM(inc, 36);
            sumInc45.Name = "sumInc45";
            var sumDec45 = SUM(dec, 36);
            sumDec45.Name = "sumDec45";
            var B45 = IF((sumInc45 + sumDec45) == 0, 0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100);
            B45.Name = "B45";

            var sumInc50 = SUM(inc, 40);
            sumInc50.Name = "sumInc50";
            var sumDec50 = SUM(dec, 40);
            sumDec50.Name = "sumDec50";
            var B50 = IF((sumInc50 + sumDec50) == 0, 0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100);
            B50.Name = "B50";

            // A value of exactly 0, as from a window with no price change, still earns a vote of
            // 1.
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

            // Total counts the windows at or above zero in tens; for example, four such windows
            // give 40.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar mean of Total with its own plot style, and the event below does
            // not read it.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The trigger compares Total with the constant 50, not with TotalA; for example, a
            // Total of 40 followed by 60 on the next bar passes through 50.
            var signal = CROSSABOVE(Total, 50);
            signal.Name = "Event";
            signal.SetAttrs("ColorGreen");

            // Only the event series is packaged, so Total and TotalA are not in the returned
            // array.
            return new FormulaPackage(new[] { signal }, "");
        }

        /// <summary>
        /// The name "Event" matches the name set on signal in Run.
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
