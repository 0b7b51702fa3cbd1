/*
 * Turns ten Chande momentum readings on the close into one event series. Per-bar rises and falls
 * of the close are summed over windows of 12, 24 and so on up to 120 bars. Each pair of sums
 * becomes an oscillator between -100 and 100, and each oscillator is reduced to a 1 or 0 flag. The
 * flags are scaled into a 0 to 100 score and smoothed over 3 bars. Run returns only the series
 * marking where the score crosses below that average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_12_Thru_120_XBS : FormulaBase
    {
        #region IFormulaControl Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built from C.
            DataProvider = DP;

            #region code

            // inc holds the rise of the close over the previous bar and dec holds the fall, so at
            // most one is non-zero on a bar and a flat bar adds to neither. For example, closes of
            // 10 then 12 give inc 2 and dec 0.
            var inc = IF(C > REF(C, 1), C - REF(C, 1f), 0);
            inc.Name = "inc";
            var dec = IF(REF(C, 1) > C, REF(C, 1) - C, 0);
            dec.Name = "dec";


            // The numeric suffix on these names is not the window length. This pair sums 12 bars,
            // and each later pair adds another 12 bars, ending at 120.
            var sumInc5 = SUM(inc, 12f);
            sumInc5.Name = "sumInc5";
            var sumDec5 = SUM(dec, 12f);
            sumDec5.Name = "sumDec5";
            // Net movement is divided by total movement and scaled to the range -100 to 100. For
            // example, sumInc 30 and sumDec 10 give (30-10)/(30+10)*100 = 50. A window with no
            // movement at all would divide by zero, so it yields 0 instead.
            var B5 = IF(sumInc5 + sumDec5 == 0, 0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100f);
            B5.Name = "B5";



            var sumInc10 = SUM(inc, 24f);
            sumInc10.Name = "sumInc10";
            var sumDec10 = SUM(dec, 24f);
            sumDec10.Name = "sumDec10";
            var B10 = IF(sumInc10 + sumDec10 == 0, 0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100f);
            B10.Name = "B10";


            var sumInc15 = SUM(inc, 36f);
            sumInc15.Name = "sumInc15";
            var sumDec15 = SUM(dec, 36f);
            sumDec15.Name = "sumDec15";
            var B15 = IF(sumInc15 + sumDec15 == 0, 0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100f);
            B15.Name = "B15";


            var sumInc20 = SUM(inc, 48f);
            sumInc20.Name = "sumInc20";
            var sumDec20 = SUM(dec, 48f);
            sumDec20.Name = "sumDec20";
            var B20 = IF(sumInc20 + sumDec20 == 0, 0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100f);
            B20.Name = "B20";

            var sumInc25 = SUM(inc, 60f);
            sumInc25.Name = "sumInc25";
            var sumDec25 = SUM(dec, 60f);
            sumDec25.Name = "sumDec25";
            var B25 = IF(sumInc25 + sumDec25 == 0, 0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100f);
            B25.Name = "B25";

            var sumInc30 = SUM(inc, 72f);
            sumInc30.Name = "sumInc30";
            var sumDec30 = SUM(dec, 72f);
            sumDec30.Name = "sumDec30";
            var B30 = IF(sumInc30 + sumDec30 == 0, 0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100f);
            B30.Name = "B30";

            var sumInc35 = SUM(inc, 84f);
            sumInc35.Name = "sumInc35";
            var sumDec35 = SUM(dec, 84f);
            sumDec35.Name = "sumDec35";
            var B35 = IF(sumInc35 + sumDec35 == 0, 0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100f);
            B35.Name = "B35";


            var sumInc40 = SUM(inc, 96f);
            sumInc40.Name = "sumInc40";
            var sumDec40 = SUM(dec, 96f);
            sumDec40.Name = "sumDec40";
            var B40 = IF(sumInc40 + sumDec40 == 0, 0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100f);
            B40.Name = "B40";


            // 104 + 4 here and 112 + 8 below evaluate to 108 and 120, which keeps the 12-bar step.
            var sumInc45 = SUM(inc, 104f + 4f);
            sumInc45.Name = "sumInc45";
            var sumDec45 = SUM(dec, 104f + 4f);
            sumDec45.Name = "sumDec45";
            var B45 = IF(sumInc45 + sumDec45 == 0, 0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100f);
            B45.Name = "B45";


            var sumInc50 = SUM(inc, 112 + 8f);
            sumInc50.Name = "sumInc50";
            var sumDec50 = SUM(dec, 112f + 8f);
            sumDec50.Name = "sumDec50";
            var B50 = IF(sumInc50 + sumDec50 == 0, 0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100f);
            B50.Name = "B50";


            // A flag is 1 when its oscillator is zero or positive. This means a window with no
            // movement, which the guard above set to 0, also counts as 1.
            var A5 = IF(B5 >= 0, 1f, 0);
            A5.Name = "A5";
            var A10 = IF(B10 >= 0, 1f, 0);
            A10.Name = "A10";
            var A15 = IF(B15 >= 0, 1f, 0);
            A15.Name = "A15";
            var A20 = IF(B20 >= 0, 1f, 0);
            A20.Name = "A20";
            var A25 = IF(B25 >= 0, 1f, 0);
            A25.Name = "A25";
            var A30 = IF(B30 >= 0, 1f, 0);
            A30.Name = "A30";
            var A35 = IF(B35 >= 0, 1f, 0);
            A35.Name = "A35";
            var A40 = IF(B40 >= 0, 1f, 0);
            A40.Name = "A40";
            var A45 = IF(B45 >= 0, 1f, 0);
            A45.Name = "A45";
            var A50 = IF(B50 >= 0, 1f, 0);
            A50.Name = "A50";
            // The count of set flags times 10 gives a score from 0 to 100 in steps of 10. For
            // example, seven non-negative windows give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // This is a 3-bar moving average of the score. For example, scores of 80, 80 and 60
            // average to about 73.3, which leaves the latest 60 below it.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks the bars where the score crosses below its own 3-bar average.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");


            #endregion

            // Only Event goes into the package, so the oscillators, flags, score and average are
            // not returned.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The long name is the fixed text "Event", and the description below is empty.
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
            get { return ""; }
        }

        #endregion
    }
}
