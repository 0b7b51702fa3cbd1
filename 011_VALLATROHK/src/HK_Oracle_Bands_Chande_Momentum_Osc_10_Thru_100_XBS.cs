/*
 * Builds an event series from closing prices. Each bar's rise or fall from the previous close is
 * summed separately over ten look-back windows of 10, 20, … 100 bars, and each window's difference
 * over total is scaled to ±100. Each window counts as 1 when that value is zero or above, so ten
 * windows give a 0–100 score in steps of 10. The score is averaged over 3 bars, and the only
 * returned series marks bars where the score crosses below that average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_10_Thru_100_XBS : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Up move only: close 10 then 12 gives inc 2 and dec 0, and an unchanged close gives 0
            // in both series.
            FormulaData inc = IF((C > REF(C, 1D)), C - REF(C, 1D), 0D);
            inc.Name = "inc";
            FormulaData dec = IF((REF(C, 1D) > C), REF(C, 1D) - C, 0D);
            dec.Name = "dec";
            // The number in each variable name is half the window actually summed, so sumInc5
            // covers 10 bars and sumInc50 covers 100.
            FormulaData sumInc5 = SUM(inc, 10D);
            sumInc5.Name = "sumInc5";
            FormulaData sumDec5 = SUM(dec, 10D);
            sumDec5.Name = "sumDec5";
            // Net up minus down over total movement, so the result stays within -100 to 100, e.g.
            // up-sum 6 and down-sum 2 give (6-2)/8*100 = 50; a window with no movement at all
            // yields 0 instead of dividing by zero.
            FormulaData b5 = IF((sumInc5 + sumDec5) == 0D, 0D, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100D);
            b5.Name = "B5";
            FormulaData sumInc10 = SUM(inc, 20D);
            sumInc10.Name = "sumInc10";
            FormulaData sumDec10 = SUM(dec, 20D);
            sumDec10.Name = "sumDec10";
            FormulaData b10 = IF((sumInc10 + sumDec10) == 0D, 0D, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100D);
            b10.Name = "B10";
            FormulaData sumInc15 = SUM(inc, 30D);
            sumInc15.Name = "sumInc15";
            FormulaData sumDec15 = SUM(dec, 30D);
            sumDec15.Name = "sumDec15";
            FormulaData b15 = IF((sumInc15 + sumDec15) == 0D, 0D, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100D);
            b15.Name = "B15";
            FormulaData sumInc20 = SUM(inc, 40D);
            sumInc20.Name = "sumInc20";
            FormulaData sumDec20 = SUM(dec, 40D);
            sumDec20.Name = "sumDec20";
            FormulaData b20 = IF((sumInc20 + sumDec20) == 0D, 0D, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100D);
            b20.Name = "B20";
            FormulaData sumInc25 = SUM(inc, 50D);
            sumInc25.Name = "sumInc25";
            FormulaData sumDec25 = SUM(dec, 50D);
            sumDec25.Name = "sumDec25";
            FormulaData b25 = IF((sumInc25 + sumDec25) == 0D, 0D, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100D);
            b25.Name = "B25";
            FormulaData sumInc30 = SUM(inc, 60D);
            sumInc30.Name = "sumInc30";
            FormulaData sumDec30 = SUM(dec, 60D);
            sumDec30.Name = "sumDec30";
            FormulaData b30 = IF((sumInc30 + sumDec30) == 0D, 0D, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100D);
            b30.Name = "B30";
            FormulaData sumInc35 = SUM(inc, 70D);
            sumInc35.Name = "sumInc35";
            FormulaData sumDec35 = SUM(dec, 70D);
            sumDec35.Name = "sumDec35";
            FormulaData b35 = IF((sumInc35 + sumDec35) == 0D, 0D, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100D);
            b35.Name = "B35";
            FormulaData sumInc40 = SUM(inc, 80D);
            sumInc40.Name = "sumInc40";
            FormulaData sumDec40 = SUM(dec, 80D);
            sumDec40.Name = "sumDec40";
            FormulaData b40 = IF((sumInc40 + sumDec40) == 0D, 0D, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100D);
            b40.Name = "B40";
            FormulaData sumInc45 = SUM(inc, 90D);
            sumInc45.Name = "sumInc45";
            FormulaData sumDec45 = SUM(dec, 90D);
            sumDec45.Name = "sumDec45";
            FormulaData b45 = IF((sumInc45 + sumDec45) == 0D, 0D, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100D);
            b45.Name = "B45";
            FormulaData sumInc50 = SUM(inc, 100D);
            sumInc50.Name = "sumInc50";
            FormulaData sumDec50 = SUM(dec, 100D);
            sumDec50.Name = "sumDec50";
            FormulaData b50 = IF((sumInc50 + sumDec50) == 0D, 0D, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100D);
            b50.Name = "B50";
            // The test is >= 0, so a window whose ratio is exactly 0, including the no-movement
            // case above, counts as positive.
            FormulaData a5 = IF((b5 >= 0D), 1D, 0D);
            a5.Name = "A5";
            FormulaData a10 = IF((b10 >= 0D), 1D, 0D);
            a10.Name = "A10";
            FormulaData a15 = IF((b15 >= 0D), 1D, 0D);
            a15.Name = "A15";
            FormulaData a20 = IF((b20 >= 0D), 1D, 0D);
            a20.Name = "A20";
            FormulaData a25 = IF((b25 >= 0D), 1D, 0D);
            a25.Name = "A25";
            FormulaData a30 = IF((b30 >= 0D), 1D, 0D);
            a30.Name = "A30";
            FormulaData a35 = IF((b35 >= 0D), 1D, 0D);
            a35.Name = "A35";
            FormulaData a40 = IF((b40 >= 0D), 1D, 0D);
            a40.Name = "A40";
            FormulaData a45 = IF((b45 >= 0D), 1D, 0D);
            a45.Name = "A45";
            FormulaData a50 = IF((b50 >= 0D), 1D, 0D);
            a50.Name = "A50";
            // Counts how many of the ten windows are non-negative and scales by 10, e.g. seven set
            // flags give 70; the score is always a multiple of 10 from 0 to 100.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10D;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Three-bar average of the score, used as the reference line the score must cross.
            FormulaData totalAverage = MA(total, 3D);
            totalAverage.Name = "TotalA";
            totalAverage.SetAttrs("Width2,ColorRed");
            // True on bars where Total moves from at or above TotalA to below it, i.e. the count
            // of non-negative windows drops faster than its recent average.
            FormulaData signal = CROSSBELOW(total, totalAverage);
            signal.Name = "Event";
            signal.SetAttrs("width2,colorRed");

            // Only the crossing series is packaged, so Total and TotalA reach the output solely
            // through it.
            return new FormulaPackage(new FormulaData[] { signal }, "");
        }

        /// <summary>
        /// Display name, the same text as the returned series' Name.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
