/*
 * Marks with a dashed green vertical line each bar whose DATE equals the OADATE parameter, and
 * hides the series' text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Date Indicators")]
    public class DATE_VLINE : FormulaBase
    {
        /// <summary>
        /// Set through the same-named INT parameter, which accepts 0 to 100000.
        /// </summary>
        public double OADATE = 0;
        public DATE_VLINE()
        {
            AddParam("OADATE", "0", "0", "100000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The test is exact equality, so 1 appears only on bars whose DATE matches OADATE
            // exactly, and 0 on every other bar.
            FormulaData OUTPUT = IF(DATE == OADATE, 1, 0);
            OUTPUT.Name = ("ReportLine");
            OUTPUT.SetAttrs("colorgreen,vertline,styledash");
            SETTEXTVISIBLE(OUTPUT, false);
            SETTEXTVISIBLE(false);
            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }

}
