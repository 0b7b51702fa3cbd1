/*
 * Turns a bar series into a sell-side event signal from a ten-bias breadth score and its short
 * average. Run computes percentage biases of CLOSE against MA(CLOSE, n) for n = 3, 6, … 30. It
 * flags each non-negative bias as 1, sums the flags times 10 into Total (0–100) and smooths Total
 * over 3 bars into TotalA. CROSSBELOW of Total against TotalA gives the red Event, which is the
 * only series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_3_Thru_30_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Bias_3_Thru_30_XBS()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the instance before any series expression below is evaluated.
            this.DataProvider = DP;

            // Each bias is (close − average) / average × 100 over a period from 3 to 30, in steps
            // of 3.
            FormulaData _BIA3 = (CLOSE - MA(CLOSE, 3)) / MA(CLOSE, 3) * 100;
            _BIA3.Name = "BIAS5";
            FormulaData _BIA1 = (CLOSE - MA(CLOSE, 6)) / MA(CLOSE, 6) * 100;
            _BIA1.Name = "BIAS10";
            FormulaData _BIA = (CLOSE - MA(CLOSE, 9)) / MA(CLOSE, 9) * 100;
            _BIA.Name = "BIAS15";
            FormulaData _BIA2 = (CLOSE - MA(CLOSE, 12)) / MA(CLOSE, 12) * 100;
            _BIA2.Name = "BIAS20";
            FormulaData _BIA01 = (CLOSE - MA(CLOSE, 15)) / MA(CLOSE, 15) * 100;
            _BIA01.Name = "BIAS25";
            FormulaData _BIA02 = (CLOSE - MA(CLOSE, 18)) / MA(CLOSE, 18) * 100;
            _BIA02.Name = "BIAS30";
            FormulaData _BIA03 = (CLOSE - MA(CLOSE, 21)) / MA(CLOSE, 21) * 100;
            _BIA03.Name = "BIAS35";
            FormulaData _BIA04 = (CLOSE - MA(CLOSE, 24)) / MA(CLOSE, 24) * 100;
            _BIA04.Name = "BIAS40";
            FormulaData _BIA05 = (CLOSE - MA(CLOSE, 27)) / MA(CLOSE, 27) * 100;
            _BIA05.Name = "BIAS45";
            FormulaData _BIA06 = (CLOSE - MA(CLOSE, 30)) / MA(CLOSE, 30) * 100;
            _BIA06.Name = "BIAS50";

            // A zero bias yields 1, so a close equal to its average counts toward the score.
            FormulaData _year = IF(_BIA3 >= 0, 1, 0);
            _year.Name = "A5";
            FormulaData _year2 = IF(_BIA1 >= 0, 1, 0);
            _year2.Name = "A10";
            FormulaData _year3 = IF(_BIA >= 0, 1, 0);
            _year3.Name = "A15";
            FormulaData _year4 = IF(_BIA2 >= 0, 1, 0);
            _year4.Name = "A20";
            FormulaData _year7 = IF(_BIA01 >= 0, 1, 0);
            _year7.Name = "A25";
            FormulaData _year8 = IF(_BIA02 >= 0, 1, 0);
            _year8.Name = "A30";
            FormulaData _year9 = IF(_BIA03 >= 0, 1, 0);
            _year9.Name = "A35";
            FormulaData _year10 = IF(_BIA04 >= 0, 1, 0);
            _year10.Name = "A40";
            FormulaData _year011 = IF(_BIA05 >= 0, 1, 0);
            _year011.Name = "A45";
            FormulaData _year012 = IF(_BIA06 >= 0, 1, 0);
            _year012.Name = "A50";

            // For example, three flags set give a score of 30, and all ten give 100.
            FormulaData _yr = (_year + _year2 + _year3 + _year4 + _year7 + _year8 + _year9 + _year10 + _year011 + _year012) * 10;
            _yr.Name = "Total";
            _yr.SetAttrs("width2,ColorBlack");
            // TotalA averages the last 3 scores. Scores of 70, 70 and 40 give an average of 60.
            FormulaData _ma = MA(_yr, 3);
            _ma.Name = "TotalA";
            _ma.SetAttrs("Width2,ColorRed");
            // Event compares the raw score with its 3-bar average through CROSSBELOW. In the
            // example above the score of 40 sits under the average of 60.
            FormulaData _ang = CROSSBELOW(_yr, _ma);
            _ang.Name = "Event";
            _ang.SetAttrs("ColorRed");

            // The package carries Event alone, with an empty string as its second argument.
            return new FormulaPackage(new FormulaData[] { _ang }, "");
        }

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
