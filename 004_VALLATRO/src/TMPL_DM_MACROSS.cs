/*
 * Builds twelve named series from the close C: MA1 from MA over SLOWPERIOD, MA2 from EMA over
 * FASTPERIOD, a RORPCT of each over 2 bars, CROSS flags between the two and between C and each,
 * and BARSSINCE counts from the two MA1/MA2 flags. Each series gets a Name before it goes into the
 * returned package, and consumers tell the outputs apart by those names.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    public class TMPL_DM_MACROSS : FormulaBase
    {
        public double FASTPERIOD;
        public double SLOWPERIOD;

        /// <summary>
        /// Both periods are registered with text defaults 8 and 20 and the bounds 1 to 10000; Run
        /// reads them from FASTPERIOD and SLOWPERIOD.
        /// </summary>
        public TMPL_DM_MACROSS()
        {
            AddParam("FastPeriod", "8", "1", "10000", "", FormulaParamType.Integer);
            AddParam("SlowPeriod", "20", "1", "10000", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so that C and every series call below work on the data passed to this run.
            DataProvider = DP;

            /********* Formula Data Definitions *********/
            var MA1 = MA(C, SLOWPERIOD); MA1.Name = "MA1";
            var MA2 = EMA(C, FASTPERIOD); MA2.Name = "MA2";
            var S1 = RORPCT(MA1, 2); S1.Name = "S1";
            var S2 = RORPCT(MA2, 2); S2.Name = "S2";
            // MXUP and MXDN pass the same two series in swapped order, and BSMXUP and BSMXDN below
            // count from these two flags.
            var MXUP = CROSS(MA2, MA1); MXUP.Name = "MXUP";
            var MXDN = CROSS(MA1, MA2); MXDN.Name = "MXDN";
            // The close flags keep the same pattern: C comes first for the CXUP pair and the
            // series comes first for the CXDN pair.
            var CXUP1 = CROSS(C, MA1); CXUP1.Name = "CXUP1";
            var CXUP2 = CROSS(C, MA2); CXUP2.Name = "CXUP2";
            var CXDN1 = CROSS(MA1, C); CXDN1.Name = "CXDN1";
            var CXDN2 = CROSS(MA2, C); CXDN2.Name = "CXDN2";
            var BSMXUP = BARSSINCE(MXUP); BSMXUP.Name = "BSMXUP";
            var BSMXDN = BARSSINCE(MXDN); BSMXDN.Name = "BSMXDN";

            /********* Return *********/
            return new FormulaPackage(new FormulaData[]
            {
                MA1, MA2,
                S1, S2,
                MXUP, MXDN,
                CXUP1, CXUP2, CXDN1, CXDN2,
                BSMXUP, BSMXDN
            });
        }
        public override string LongName { get => ""; }
        public override string Description { get => ""; }
    }
}
