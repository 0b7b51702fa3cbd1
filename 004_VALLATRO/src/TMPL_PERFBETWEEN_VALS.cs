/*
 * Measures the close between a from-date and a to-date given as year, month and day parameters, on
 * daily or longer timeframes. Each date goes through OADATE and DATEOFFSET, whose LASTDATA gives
 * the bar distances BSFROM and BSTO, and these set the window size BARCOUNT. The close shifted
 * back by BSTO is passed to BACKSET, keyed on ISLASTBAR, over BARCOUNT bars to form CBACK. The
 * start and end close, difference, percentage, LR line with bands, DEVIATION and STDP are all
 * taken from CBACK over that same window.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    [TimeframesAttribute(Expression = ">=D")]
    public class TMPL_PERFBETWEEN_VALS : FormulaBase
    {
        public double FROMYEAR;
        public double FROMMONTH;
        public double FROMDAY;
        public double TOYEAR;
        public double TOMONTH;
        public double TODAY;
        /// <summary>
        /// Both dates use the month bounds 1 to 12, and each part is an integer parameter read back
        /// through the fields above.
        /// </summary>
        public TMPL_PERFBETWEEN_VALS()
        {
            AddParam("FromYear", "2016", "1", "100000", "", FormulaParamType.Integer);
            AddParam("FromMonth", "1", "1", "12", "", FormulaParamType.Integer);
            AddParam("FromDay", "1", "1", "31", "", FormulaParamType.Integer);

            AddParam("ToYear", "2016", "1", "2100", "", FormulaParamType.Integer);
            AddParam("ToMonth", "2", "1", "12", "", FormulaParamType.Integer);
            AddParam("ToDay", "1", "1", "100", "", FormulaParamType.Integer);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Applies the same daily-or-longer timeframe limit as the class attribute, for this
            // run.
            TIMEFRAMES(">=D");

            /********* Formula Data Definitions *********/
var DATEFROM= OADATE(FROMYEAR, FROMMONTH, FROMDAY); DATEFROM.Name = "DATEFROM";
var DATETO= OADATE(TOYEAR, TOMONTH, TODAY); DATETO.Name = "DATETO";
var OFFSETFROM= DATEOFFSET((double)DATEFROM); OFFSETFROM.Name = "OFFSETFROM";
var OFFSETTO= DATEOFFSET((double)DATETO); OFFSETTO.Name = "OFFSETTO";
// The single LASTDATA value of each offset is cast to a series so it can take part in the series
// arithmetic below.
var BSFROM= (FormulaData)OFFSETFROM.LASTDATA; BSFROM.Name = "BSFROM";
var BSTO= (FormulaData)OFFSETTO.LASTDATA; BSTO.Name = "BSTO";
// Counts both end bars, so BSFROM 30 and BSTO 10 give BARCOUNT 30 - 10 + 1 = 21.
var BARCOUNT= BSFROM-BSTO+1; BARCOUNT.Name = "BARCOUNT";
// STOCKFROM and STOCKTO read DATE shifted back by each distance.
var STOCKFROM= REF(DATE, (double)BSFROM); STOCKFROM.Name = "STOCKFROM";
var STOCKTO= REF(DATE, (double)BSTO); STOCKTO.Name = "STOCKTO";
var CREF= REF(C, (double)BSTO); CREF.Name = "CREF";
var CBACK= BACKSET(ISLASTBAR, CREF, (double)BARCOUNT); CBACK.Name = "CBACK";
// CSTART and CEND are the first and last values of CBACK. A start of 50 and an end of 55 give Diff
// 5 and Pct 55/50 - 1 = 0.1.
var CSTART= CBACK.FIRSTVALUE; CSTART.Name = "CSTART";
var CEND= (FormulaData)CBACK.LASTVALUE; CEND.Name = "CEND";
var Diff= CEND-CSTART; Diff.Name = "Diff";
var Pct= CEND/CSTART-1; Pct.Name = "Pct";
// LR, DEVIATION and STDP all take BARCOUNT as their period, so they cover the same window as
// CBACK.
var LRLINE= LR(CBACK, (double)BARCOUNT); LRLINE.Name = "LRLINE";
var LRLINE1= REF(LRLINE, 1d); LRLINE1.Name = "LRLINE1";
var DEV= DEVIATION(LRLINE, CBACK, (double)BARCOUNT); DEV.Name = "DEV";
// The bands use only the last DEV value, so they sit a fixed distance from every LRLINE point: a
// last DEV of 1.5 gives 3 above and 3 below.
var UPPER= LRLINE+(2*DEV.LASTVALUE); UPPER.Name = "UPPER";
var LOWER= LRLINE-(2*DEV.LASTVALUE); LOWER.Name = "LOWER";
var SD= STDP(CBACK, (double)BARCOUNT); SD.Name = "SD";
            /********* Return *********/
            return new FormulaPackage(new FormulaData[]
            {
                BSFROM, BSTO, BARCOUNT, STOCKFROM, STOCKTO,
                CBACK, CSTART, CEND, Diff, Pct, LRLINE, LRLINE1, DEV, UPPER, LOWER, SD
            });
        }
        public override string LongName { get => ""; }
        public override string Description { get => ""; }
    }
}
