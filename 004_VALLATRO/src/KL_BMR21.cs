/*
 * Builds per-bar return series for the chart close at 1, 5, 21, 63 and 126 bar offsets, plus a
 * long moving average, a weighted blend of the 63- and 126-bar returns, and a drop flag read from
 * a second symbol's closes. Nothing is kept between runs, and Run returns eight series, leaving
 * the shifted closes and SC1 as inputs only.
 */
using System;

namespace VALLATRO
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("Dale Brenner")]
    public class KL_BMR21: FormulaBase
    {
        public double MA_FILTER;
        public double WT_3MO_RETURN;
        public double WT_6MO_RETURN;
        public double BUY_TOP;

        public string SYM1 = "";
        public KL_BMR21()
        {
            // Declare parameters
            AddParam("MA_FILTER", "8", "1", "10000");
            AddParam("WT_3MO_RETURN", "70", "1", "10000");
            AddParam("WT_6MO_RETURN", "30", "1", "10000");
            AddParam("BUY_TOP", "2", "1", "10000");
            AddParam("Sym1", "SPY", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData C1 = REF(C, 1);
            C1.Name = "C1";

            FormulaData C1W = REF(C, 5);
            C1W.Name = "C1W";

            FormulaData C1MO = REF(C, 21);
            C1MO.Name = "C1MO";

            FormulaData C3MO = REF(C, 63);
            C3MO.Name = "C3MO";

            FormulaData C6MO = REF(C, 126);
            C6MO.Name = "C6MO";

            FormulaData SC1 = FML(SYM1, "C");
            SC1.Name = "SC1";

            // Returns are fractions, not percents: a close of 110 against 100 one bar back gives
            // 0.10.
            FormulaData PCT1D = (C - C1) / C1;
            PCT1D.Name = "PCT1D";

            FormulaData PCT1W = (C - C1W) / C1W;
            PCT1W.Name = "PCT1W";

            FormulaData PCT1MO = (C - C1MO) / C1MO;
            PCT1MO.Name = "PCT1MO";

            FormulaData PCT3MO = (C - C3MO) / C3MO;
            PCT3MO.Name = "PCT3MO";

            FormulaData PCT6MO = (C - C6MO) / C6MO;
            PCT6MO.Name = "PCT6MO";

            // The period scales MA_FILTER by 22, so the default of 8 averages 176 bars.
            FormulaData MAPRICE = MA(C, MA_FILTER * 22 /*(trading days/mo)*/ );
            MAPRICE.Name = "MAPRICE";

            // The weights multiply the fractional returns as given and are not normalised: with
            // the defaults 70 and 30, returns of 0.10 and 0.05 blend to 7 + 1.5 = 8.5.
            FormulaData PCTBLEND = WT_3MO_RETURN * PCT3MO + WT_6MO_RETURN * PCT6MO;
            PCTBLEND.Name = "PCTBLEND";

            // True on bars where SC1 closes at or below 97% of its previous close, for example 97
            // after 100.
            FormulaData SOBR = SC1 / REF(SC1, 1) <= 0.97 ;
            SOBR.Name = "SOBR";

            return new FormulaPackage(new FormulaData[]
            {
                PCT1D,
                PCT1W,
                PCT1MO,
                PCT3MO,
                PCT6MO,
                MAPRICE,
                PCTBLEND,
                SOBR
            });
        }

        public override string LongName
        {
            get
            {
                return "";
            }
        }

        public override string Description
        {
            get
            {
                return "BLENDED MONTHLY REBALANCING";
            }
        }
    }
}
