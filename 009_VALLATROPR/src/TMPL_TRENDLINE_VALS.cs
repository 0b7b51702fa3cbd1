/*
 * Exposes the automatic-length trendline results as data series rather than a drawing. Run hands C
 * and the stored parameters to FormulaBase.TRENDLINES_AUTO_LENGTH, then pulls eight sub-series out
 * of the result by key. It names each one after its key and packages them with no display
 * attributes.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.PR
{
    public class TMPL_TRENDLINE_VALS : FormulaBase
    {
        /// <summary>
        /// Run reads these fields but never assigns them, so they must already hold the registered
        /// parameter values when Run is called.
        /// </summary>
        public double MINLENGTH, MAXLENGTH, OFFSET, USELOG, USEAVGERROR;
        public TMPL_TRENDLINE_VALS()
        {
            AddParam("MINLENGTH", "10", "1", "10000", "", FormulaParamType.REGULAR);
            AddParam("MAXLENGTH", "100", "1", "10000", "", FormulaParamType.REGULAR);
            // OFFSET is registered here with 1 as its first value, where the two plotting
            // trendline formulas register 0.
            AddParam("OFFSET", "1", "0", "10000", "", FormulaParamType.REGULAR);
            AddParam("USELOG", "1", "0", "1", "", FormulaParamType.REGULAR);
            AddParam("USEAVGERROR", "1", "0", "1", "", FormulaParamType.REGULAR);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before PREMIUM runs and before C is read.
            DataProvider = DP;
            PREMIUM();
            // The combined result is renamed TL but is never returned itself; only the sub-series
            // taken from it below go into the package.
            FormulaData result = FormulaBase.TRENDLINES_AUTO_LENGTH(C, MINLENGTH, MAXLENGTH, OFFSET, USELOG, USEAVGERROR);
            result.Name = "TL";
            // Each sub-series is looked up by key and then given that same key as its name, so the
            // outputs are labelled by the key they came from.
            FormulaData upperSeriesValue = result["UPPER"];
            upperSeriesValue.Name = "UPPER";
            FormulaData lowerSeriesValue = result["LOWER"];
            lowerSeriesValue.Name = "LOWER";
            FormulaData upperSlopeSeries = result["UPPER_SLOPE"];
            upperSlopeSeries.Name = "UPPER_SLOPE";
            FormulaData lowerSlopeSeries = result["LOWER_SLOPE"];
            lowerSlopeSeries.Name = "LOWER_SLOPE";
            FormulaData upperLengthSeriese = result["UPPER_LENGTH"];
            upperLengthSeriese.Name = "UPPER_LENGTH";
            FormulaData lowerLengthSeries = result["LOWER_LENGTH"];
            lowerLengthSeries.Name = "LOWER_LENGTH";
            FormulaData upperErrorSeries = result["UPPER_ERROR"];
            upperErrorSeries.Name = "UPPER_ERROR";
            FormulaData lowerErrorSeries = result["LOWER_ERROR"];
            lowerErrorSeries.Name = "LOWER_ERROR";

            // The array order fixes the output order: upper and lower values, slopes, lengths,
            // then errors. The second argument is left empty.
            return new FormulaPackage(new FormulaData[] { upperSeriesValue, lowerSeriesValue, upperSlopeSeries, lowerSlopeSeries, upperLengthSeriese,
                                                          lowerLengthSeries, upperErrorSeries, lowerErrorSeries }, "");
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
