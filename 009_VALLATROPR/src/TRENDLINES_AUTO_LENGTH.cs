/*
 * Plots the upper and lower trendlines chosen by the automatic-length routine. Run passes C and
 * the stored parameters to FormulaBase.TRENDLINES_AUTO_LENGTH. It takes only the UPPER and LOWER
 * sub-series by key and styles them red and blue at width 2.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.PR
{
    public class TRENDLINES_AUTO_LENGTH : FormulaBase
    {
        /// <summary>
        /// These fields are read by Run but set nowhere in this class, so they must hold the
        /// parameter values before Run is called.
        /// </summary>
        public double MINLENGTH, MAXLENGTH, OFFSET, USELOG, USEAVGERROR;
        public TRENDLINES_AUTO_LENGTH()
        {
            AddParam("MINLENGTH", "10", "1", "10000", "", FormulaParamType.REGULAR);
            AddParam("MAXLENGTH", "100", "1", "10000", "", FormulaParamType.REGULAR);
            // OFFSET is registered with 0 as its first value here, where the value-output formula
            // uses 1.
            AddParam("OFFSET", "0", "0", "10000", "", FormulaParamType.REGULAR);
            AddParam("USELOG", "1", "0", "1", "", FormulaParamType.REGULAR);
            AddParam("USEAVGERROR", "1", "0", "1", "", FormulaParamType.REGULAR);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
            FormulaData result = FormulaBase.TRENDLINES_AUTO_LENGTH(C, MINLENGTH, MAXLENGTH, OFFSET, USELOG, USEAVGERROR);
            // Only UPPER and LOWER are pulled from this result. Any other sub-series it holds are
            // left out of the package.
            result.Name = "TL";
            FormulaData upperSeries = result["UPPER"];
            upperSeries.Name = "UPPER";
            upperSeries.SetAttrs("colorred,width2");
            FormulaData lowerSeries = result["LOWER"];
            lowerSeries.Name = "LOWER";
            lowerSeries.SetAttrs("colorblue,width2");

            // The package holds upper then lower, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { upperSeries, lowerSeries }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return "Trendlines drawn at a length which is the best fit between a min and max length."; }
        }
    }
}
