/*
 * Builds an event series from closing prices. Each bar's rise or fall from the previous close is
 * summed separately over ten look-back windows of 11, 22, … 110 bars, and each window's difference
 * over total is scaled to ±100. Each window counts as 1 when that value is zero or above, so ten
 * windows give a 0–100 score in steps of 10. The only returned series marks bars where that score
 * rises above the fixed level 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_11_Thru_110_XA50 : FormulaBase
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
            // Windows step by 11 bars; the number in each variable name does not match the length,
            // e.g. sumInc5 sums 11 bars and sumInc50 sums 110.
            FormulaData sumInc5 = SUM(inc, 11D);
            sumInc5.Name = "sumInc5";
            FormulaData sumDec5 = SUM(dec, 11D);
            sumDec5.Name = "sumDec5";
            // Net up minus down over total movement, bounded to -100 to 100, e.g. up-sum 3 and
            // down-sum 9 give (3-9)/12*100 = -50; a window with no movement yields 0 rather than a
            // division by zero.
            FormulaData b5 = IF((sumInc5 + sumDec5) == 0D, 0D, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100D);
            b5.Name = "B5";
            FormulaData sumInc10 = SUM(inc, 22D);
            sumInc10.Name = "sumInc10";
            FormulaData sumDec10 = SUM(dec, 22D);
            sumDec10.Name = "sumDec10";
            FormulaData b10 = IF((sumInc10 + sumDec10) == 0D, 0D, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100D);
            b10.Name = "B10";
            FormulaData sumInc15 = SUM(inc, 33D);
            sumInc15.Name = "sumInc15";
            FormulaData sumDec15 = SUM(dec, 33D);
            sumDec15.Name = "sumDec15";
            FormulaData b15 = IF((sumInc15 + sumDec15) == 0D, 0D, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100D);
            b15.Name = "B15";
            FormulaData sumInc20 = SUM(inc, 44D);
            sumInc20.Name = "sumInc20";
            FormulaData sumDec20 = SUM(dec, 44D);
            sumDec20.Name = "sumDec20";
            FormulaData b20 = IF((sumInc20 + sumDec20) == 0D, 0D, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100D);
            b20.Name = "B20";
            FormulaData sumInc25 = SUM(inc, 55D);
            sumInc25.Name = "sumInc25";
            FormulaData sumDec25 = SUM(dec, 55D);
            sumDec25.Name = "sumDec25";
            FormulaData b25 = IF((sumInc25 + sumDec25) == 0D, 0D, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100D);
            b25.Name = "B25";
            FormulaData sumInc30 = SUM(inc, 66D);
            sumInc30.Name = "sumInc30";
            FormulaData sumDec30 = SUM(dec, 66D);
            sumDec30.Name = "sumDec30";
            FormulaData b30 = IF((sumInc30 + sumDec30) == 0D, 0D, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100D);
            b30.Name = "B30";
            FormulaData sumInc35 = SUM(inc, 77D);
            sumInc35.Name = "sumInc35";
            FormulaData sumDec35 = SUM(dec, 77D);
            sumDec35.Name = "sumDec35";
            FormulaData b35 = IF((sumInc35 + sumDec35) == 0D, 0D, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100D);
            b35.Name = "B35";
            FormulaData sumInc40 = SUM(inc, 88D);
            sumInc40.Name = "sumInc40";
            FormulaData sumDec40 = SUM(dec, 88D);
            sumDec40.Name = "sumDec40";
            FormulaData b40 = IF((sumInc40 + sumDec40) == 0D, 0D, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100D);
            b40.Name = "B40";
            FormulaData sumInc45 = SUM(inc, 99D);
            sumInc45.Name = "sumInc45";
            FormulaData sumDec45 = SUM(dec, 99D);
            sumDec45.Name = "sumDec45";
            FormulaData b45 = IF((sumInc45 + sumDec45) == 0D, 0D, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100D);
            b45.Name = "B45";
            FormulaData sumInc50 = SUM(inc, 110D);
            sumInc50.Name = "sumInc50";
            FormulaData sumDec50 = SUM(dec, 110D);
            sumDec50.Name = "sumDec50";
            FormulaData b50 = IF((sumInc50 + sumDec50) == 0D, 0D, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100D);
            b50.Name = "B50";
            // The test is >= 0, so a zero ratio, including the no-movement case, sets the flag.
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
            // Number of non-negative windows times 10, e.g. six set flags give 60, so the score is
            // always a multiple of 10 between 0 and 100.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10D;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // This three-bar average is built and styled, but the signal below compares against
            // the constant 50, not against it.
            FormulaData totalAverage = MA(total, 3D);
            totalAverage.Name = "TotalA";
            totalAverage.SetAttrs("Width2,ColorRed");
            // Since Total moves in steps of 10, a bar that crosses above 50 has a Total of at
            // least 60, meaning at least six of the ten windows are non-negative.
            FormulaData signal = CROSSABOVE(total, 50D);
            signal.Name = "Event";
            signal.SetAttrs("width2,colorGreen");

            // Only the crossing series is packaged, so Total reaches the output solely through it.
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
