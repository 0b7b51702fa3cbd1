/*
 * Correlates the chart's own open, high, low, close and volume with the same fields of a second
 * ticker, only inside a date window set by year, month and day parameters, and only on daily or
 * longer timeframes. Each field is fetched from the ticker in SYM, the two date bounds are built
 * as OLE Automation date numbers, and one correlation series per field is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    [Timeframes(Expression = ">=D")]
    public class TMPL_DOPPLEGANGER_VALS : FormulaBase
    {

        /// <summary>
        /// Start and end of the correlation window; the defaults span 2016-11-03 to 2016-11-07.
        /// </summary>
        public double FROMYEAR;
        public double FROMMONTH;
        public double FROMDAY;
        public double TOYEAR;
        public double TOMONTH;
        public double TODAY;
        /// <summary>
        /// Ticker to compare against, registered as a TICKER parameter with SPY as its default.
        /// </summary>
        public string SYM = "";

        public TMPL_DOPPLEGANGER_VALS()
        {
            AddParam("Sym", "SPY", "0", "0", "", FormulaParamType.TICKER);
            AddParam("FromYear", "2016", "1", "100000", "");
            AddParam("FromMonth", "11", "1", "12", "");
            AddParam("FromDay", "3", "1", "31", "");
            AddParam("ToYear", "2016", "1", "2100", "");
            AddParam("ToMonth", "11", "1", "12", "");
            AddParam("ToDay", "7", "1", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Repeats the class attribute's ">=D" limit at run time.
            TIMEFRAMES(">=D");

            // Each field of the comparison ticker becomes its own series, named so it can be told
            // apart from the chart's own O, H, L, C and V.
            FormulaData symo = FML(SYM, "O");
            symo.Name = "SYMO";
            FormulaData symh = FML(SYM, "H");
            symh.Name = "SYMH";
            FormulaData syml = FML(SYM, "L");
            syml.Name = "SYML";
            FormulaData symc = FML(SYM, "C");
            symc.Name = "SYMC";
            FormulaData symv = FML(SYM, "V");
            symv.Name = "SYMV";

            // OADATE turns year, month and day into a single date number, and the casts below pass
            // each bound as a plain double.
            FormulaData DateFrom = OADATE(FROMYEAR, FROMMONTH, FROMDAY);
            DateFrom.Name = "DATEFROM";
            FormulaData DateTo = OADATE(TOYEAR, TOMONTH, TODAY);
            DateTo.Name = "DATETO";

            // Each call pairs a field of the chart with the same field of SYM and limits the
            // correlation to the DateFrom–DateTo window.
            FormulaData CorrO = CORRELATETODATE(O, symo, (double)DateFrom, (double)DateTo);
            CorrO.Name = "CORRO";
            FormulaData CorrH = CORRELATETODATE(H, symh, (double)DateFrom, (double)DateTo);
            CorrH.Name = "CORRH";
            FormulaData CorrL = CORRELATETODATE(L, syml, (double)DateFrom, (double)DateTo);
            CorrL.Name = "CORRL";
            FormulaData CorrC = CORRELATETODATE(C, symc, (double)DateFrom, (double)DateTo);
            CorrC.Name = "CORRC";
            FormulaData CorrV = CORRELATETODATE(V, symv, (double)DateFrom, (double)DateTo);
            CorrV.Name = "CORRV";

            // Only the five correlations are returned; the fetched series and the date numbers are
            // used only inside Run.
            return new FormulaPackage(new FormulaData[] { CorrO, CorrH, CorrL, CorrC, CorrV } , "");
        }

        #region Meta
        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }

}
