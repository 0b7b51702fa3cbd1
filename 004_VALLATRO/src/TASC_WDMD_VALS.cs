/*
 * Builds two MACD-style oscillators from closing prices, a slow one from EMA lengths
 * WPERIODS/WPERIODL and a fast one from DPERIODS/DPERIODL, adds them into a combined line, and
 * reports how many bars have passed since four kinds of crossing. Both classes take the same four
 * parameters and follow the same steps. The first returns raw EMA differences. The second scales
 * its lines to percentages of the long slow EMA. Run stores the data provider before it builds any
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO
{
    [UserCategory("Template Vals")]
    public class TMPL_TASC_WDMD_VALS : FormulaBase
    {
        /// <summary>
        /// EMA lengths for the slow oscillator (defaults 60 and 130) and the fast one (defaults 12
        /// and 26), each set up in the constructor with a range of 0 to 10000.
        /// </summary>
        public double WPERIODS;
        public double WPERIODL;
        public double DPERIODS;
        public double DPERIODL;

        public TMPL_TASC_WDMD_VALS()
        {
            AddParam("WPERIODS", "60", "0", "10000", "");
            AddParam("WPERIODL", "130", "0", "10000", "");
            AddParam("DPERIODS", "12", "0", "10000", "");
            AddParam("DPERIODL", "26", "0", "10000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Positive while the short EMA is above the long one, for example EMA60 = 105 and
            // EMA130 = 100 gives 5.
            FormulaData WMACD = EMA(C, WPERIODS) - EMA(C, WPERIODL);
            WMACD.Name = "WMACD";

            FormulaData DMACD = EMA(C, DPERIODS) - EMA(C, DPERIODL);
            DMACD.Name = "DMACD";

            // RDMACD minus WMACD is always DMACD, so RDMACD crossing WMACD marks the bars where
            // the fast oscillator crosses zero.
            FormulaData RDMACD = WMACD + DMACD;
            RDMACD.Name = "RDMACD";

            // Counts bars since WMACD last moved from below zero to above it; swapping the
            // arguments on the next series counts downward crossings instead.
            FormulaData BSWMDCROSSUP = BARSSINCE(CROSS(WMACD, 0));
            BSWMDCROSSUP.Name = "BSWMDCROSSUP";

            FormulaData BSWMDCROSSDN = BARSSINCE(CROSS(0, WMACD));
            BSWMDCROSSDN.Name = "BSWMDCROSSDN";

            FormulaData BSRDMDCROSSUP = BARSSINCE(CROSS(RDMACD, WMACD));
            BSRDMDCROSSUP.Name = "BSRDMDCROSSUP";

            FormulaData BSRDMDCROSSDN = BARSSINCE(CROSS(WMACD, RDMACD));
            BSRDMDCROSSDN.Name = "BSRDMDCROSSDN";

            // The fast oscillator is reported only through RDMACD; the six series are returned in
            // this order.
            return new FormulaPackage(new FormulaData[] { WMACD, RDMACD, BSWMDCROSSUP, BSWMDCROSSDN, BSRDMDCROSSUP, BSRDMDCROSSDN }, "");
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

    [UserCategory("Template Vals")]
    public class TMPL_TASC_WDPPO_VALS : FormulaBase
    {
        public double WPERIODS;
        public double WPERIODL;
        public double DPERIODS;
        public double DPERIODL;

        public TMPL_TASC_WDPPO_VALS()
        {
            AddParam("WPERIODS", "60", "0", "10000", "");
            AddParam("WPERIODL", "130", "0", "10000", "");
            AddParam("DPERIODS", "12", "0", "10000", "");
            AddParam("DPERIODL", "26", "0", "10000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Percentage gap between the slow EMAs, for example (105 − 100) / 100 × 100 = 5.
            FormulaData WPPO = 100 * ((EMA(C, WPERIODS) - EMA(C, WPERIODL)) / EMA(C, WPERIODL));
            WPPO.Name = "WPPO";

            // The fast gap is also divided by the long slow EMA, so WPPO and DPPO share one
            // denominator and their sum in RDPPO stays in the same units.
            FormulaData DPPO = 100 * ((EMA(C, DPERIODS) - EMA(C, DPERIODL)) / EMA(C, WPERIODL));
            DPPO.Name = "DPPO";

            FormulaData RDPPO = WPPO + DPPO;
            RDPPO.Name = "RDPPO";

            FormulaData BSWPPOCROSSUP = BARSSINCE(CROSS(WPPO, 0));
            BSWPPOCROSSUP.Name = "BSWPPOCROSSUP";

            FormulaData BSWPPOCROSSDN = BARSSINCE(CROSS(0, WPPO));
            BSWPPOCROSSDN.Name = "BSWPPOCROSSDN";

            // As in the MACD class, RDPPO − WPPO equals DPPO, so these crossings track DPPO
            // passing through zero.
            FormulaData BSRDPPOCROSSUP = BARSSINCE(CROSS(RDPPO, WPPO));
            BSRDPPOCROSSUP.Name = "BSRDPPOCROSSUP";

            FormulaData BSRDPPOCROSSDN = BARSSINCE(CROSS(WPPO, RDPPO));
            BSRDPPOCROSSDN.Name = "BSRDPPOCROSSDN";

            return new FormulaPackage(new FormulaData[] { WPPO, RDPPO, BSWPPOCROSSUP, BSWPPOCROSSDN, BSRDPPOCROSSUP, BSRDPPOCROSSDN }, "");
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
