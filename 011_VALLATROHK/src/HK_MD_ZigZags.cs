using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_MD_ZigZags
    /// </summary>
    [UserCategory("HK")]
    public class HK_MD_ZigZags : FormulaBase
    {
        public double ZPCT1;
        public double ZPCT2;
        public double ZPCT3;

        /// <summary>
        /// Initializes a new instance of the <see cref="HK_MD_ZigZags"/> class.
        /// </summary>
        public HK_MD_ZigZags()
        {
            // Each threshold's minimum is the default of the one before it, keeping the lines from
            // finest to coarsest.
            AddParam("ZPct1", "3", "2", "100", "", FormulaParamType.Int);
            AddParam("ZPct2", "6", "3", "100", "", FormulaParamType.Int);
            AddParam("ZPct3", "10", "6", "100", "", FormulaParamType.Int);
        }

        /// <summary>
        /// Runs the specified dp.
        /// </summary>
        /// <param name="DP">The dp.</param>
        /// <returns></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // All three lines share one half-transparent black so they overlay without hiding the
            // price.
            var Z1 = ZIG(C, ZPCT1);     Z1.Name = "Z1";		Z1.SetAttrs("color#80000000");
            var Z2 = ZIG(C, ZPCT2);     Z2.Name = "Z2";		Z2.SetAttrs("color#80000000");
            var Z3 = ZIG(C, ZPCT3);     Z3.Name = "Z3";		Z3.SetAttrs("color#80000000");
            return new FormulaPackage(new FormulaData[]{Z1,Z2,Z3});
        }

        #region IFormulaDescription Members

        /// <summary>
        /// Gets the name of the long.
        /// </summary>
        /// <value>The name of the long.</value>
        public override string LongName
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the brief description.
        /// </summary>
        /// <value>The brief description.</value>
        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
