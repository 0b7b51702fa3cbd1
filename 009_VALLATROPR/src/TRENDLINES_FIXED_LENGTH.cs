/*
 * Plots upper and lower trendlines over one fixed length instead of searching a range. Run passes
 * C, LENGTH, OFFSET and the two switches to FormulaBase.TRENDLINES_FIXED_LENGTH. It keeps the
 * UPPER and LOWER sub-series, styled red and blue at width 2.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.PR
{
    public class TRENDLINES_FIXED_LENGTH : FormulaBase
    {
        /// <summary>
        /// A single LENGTH replaces the minimum and maximum pair of the automatic formula. Run
        /// reads it without setting it.
        /// </summary>
        public double LENGTH, OFFSET, USELOG, USEAVGERROR;
        public TRENDLINES_FIXED_LENGTH()
        {
            AddParam("LENGTH", "10", "1", "10000", "", FormulaParamType.REGULAR);
            AddParam("OFFSET", "0", "0", "10000", "", FormulaParamType.REGULAR);
            AddParam("USELOG", "1", "0", "1", "", FormulaParamType.REGULAR);
            AddParam("USEAVGERROR", "1", "0", "1", "", FormulaParamType.REGULAR);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
            // The DataProvider must be stored first, since this call reads C through the provider
            // that Run was given.
            FormulaData result = FormulaBase.TRENDLINES_FIXED_LENGTH(C, LENGTH, OFFSET, USELOG, USEAVGERROR);
            result.Name = "TL";
            FormulaData upperSeries = result["UPPER"];
            upperSeries.Name = "UPPER";
            upperSeries.SetAttrs("colorred,width2");
            FormulaData lowerSeries = result["LOWER"];
            lowerSeries.Name = "LOWER";
            lowerSeries.SetAttrs("colorblue,width2");
            // Only the two styled lines are returned, upper first.
            return new FormulaPackage(new FormulaData[] { upperSeries, lowerSeries }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return "Trendlines drawn at a fixed length"; }
        }
    }
}
