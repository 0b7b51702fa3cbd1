/*
 * Computes trend-template values from closing prices: 50-, 150- and 200-bar simple averages, the
 * lowest and highest close over 252 bars, closes at four quarterly lookbacks, and a weighted
 * relative-strength score built from them. Both classes produce the same series except the last
 * one. The first counts bars since the 200-bar average's rate last turned negative. The reverse
 * class counts bars since it last turned positive.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO
{
    [UserCategory("Template Vals")]
    public class TMPL_GL_MM_VALS : FormulaBase
    {
        public TMPL_GL_MM_VALS()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Only MA50 and MA200 get colours; MA150 is returned hidden.
            FormulaData MA50 = MA(C, 50);
            MA50.Name = "MA50";
            MA50.SetAttrs("colorgreen");

            FormulaData MA150 = MA(C, 150);
            MA150.Name = "MA150";
            MA150.SetAttrs(" norender");

            FormulaData MA200 = MA(C, 200);
            MA200.Name = "MA200";
            MA200.SetAttrs("colorred");

            // The 52-week range is taken from closes, not highs and lows, over 252 bars.
            FormulaData LOW52 = LLV(C, 252);
            LOW52.Name = "LOW52";
            LOW52.SetAttrs("colorgray,width2");

            FormulaData HIGH52 = HHV(C, 252);
            HIGH52.Name = "HIGH52";
            HIGH52.SetAttrs("colorgray,width2");

            // Lookbacks of 63, 126, 189 and 252 bars split the 252-bar span into four equal steps.
            FormulaData C63 = REF(C, 63);
            C63.Name = "C63";
            C63.SetAttrs(" norender");

            FormulaData C126 = REF(C, 126);
            C126.Name = "C126";
            C126.SetAttrs(" norender");

            FormulaData C189 = REF(C, 189);
            C189.Name = "C189";
            C189.SetAttrs(" norender");

            FormulaData C252 = REF(C, 252);
            C252.Name = "C252";
            C252.SetAttrs(" norender");

            // Weights are 0.4 for the newest step and 0.2 for each older one, summing to 1, for
            // example C = 110 with C63 = 100, C126 = 100, C189 = 110 and C252 = 88 gives (0.04 +
            // 0.02 + 0 + 0.05) × 100 = 11.
            FormulaData RSRANKVAL = ((C - C63) / C63 * 0.4 + (C - C126) / C126 * 0.2 + (C - C189) / C189 * 0.2 + (C - C252) / C252 * 0.2) * 100;
            RSRANKVAL.Name = "RSRANKVAL";
            RSRANKVAL.SetAttrs(" norender");

            // ROR of MA200 with a 2-bar argument; only its sign is used below.
            FormulaData ROR200 = ROR(MA200, 2);
            ROR200.Name = "ROR200";
            ROR200.SetAttrs(" norender");

            // Counts bars since ROR200 was last below zero, so 30 means the last negative reading
            // came 30 bars ago.
            FormulaData BS200UP = BARSSINCE(ROR200 < 0);
            BS200UP.Name = "BS200UP";
            BS200UP.SetAttrs(" norender");

            return new FormulaPackage(new FormulaData[] { MA50, MA150, MA200, LOW52, HIGH52, C63, C126, C189, C252, RSRANKVAL, ROR200, BS200UP }, "");
        }

        #region Meta
        public override string LongName
        {
            get { return "Dana Pruitt's Mark Minervini Template Values"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
    /// <summary>
    /// Identical to TMPL_GL_MM_VALS except for the final count, which tracks the last positive
    /// ROR200 reading instead of the last negative one.
    /// </summary>
    [UserCategory("Template Vals")]
    public class TMPL_GL_MM_REVERSE_VALS : FormulaBase
    {
        public TMPL_GL_MM_REVERSE_VALS()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MA50 = MA(C, 50);
            MA50.Name = "MA50";
            MA50.SetAttrs("colorgreen");

            FormulaData MA150 = MA(C, 150);
            MA150.Name = "MA150";
            MA150.SetAttrs(" norender");

            FormulaData MA200 = MA(C, 200);
            MA200.Name = "MA200";
            MA200.SetAttrs("colorred");

            FormulaData LOW52 = LLV(C, 252);
            LOW52.Name = "LOW52";
            LOW52.SetAttrs("colorgray,width2");

            FormulaData HIGH52 = HHV(C, 252);
            HIGH52.Name = "HIGH52";
            HIGH52.SetAttrs("colorgray,width2");

            FormulaData C63 = REF(C, 63);
            C63.Name = "C63";
            C63.SetAttrs(" norender");

            FormulaData C126 = REF(C, 126);
            C126.Name = "C126";
            C126.SetAttrs(" norender");

            FormulaData C189 = REF(C, 189);
            C189.Name = "C189";
            C189.SetAttrs(" norender");

            FormulaData C252 = REF(C, 252);
            C252.Name = "C252";
            C252.SetAttrs(" norender");

            FormulaData RSRANKVAL = ((C - C63) / C63 * 0.4 + (C - C126) / C126 * 0.2 + (C - C189) / C189 * 0.2 + (C - C252) / C252 * 0.2) * 100;
            RSRANKVAL.Name = "RSRANKVAL";
            RSRANKVAL.SetAttrs(" norender");

            FormulaData ROR200 = ROR(MA200, 2);
            ROR200.Name = "ROR200";
            ROR200.SetAttrs(" norender");

            // Mirror of BS200UP: bars since the 200-bar average's rate was last above zero.
            FormulaData BS200DN = BARSSINCE(ROR200 > 0);
            BS200DN.Name = "BS200DN";
            BS200DN.SetAttrs(" norender");

            return new FormulaPackage(new FormulaData[] { MA50, MA150, MA200, LOW52, HIGH52, C63, C126, C189, C252, RSRANKVAL, ROR200, BS200DN }, "");
        }

        #region Meta
        public override string LongName
        {
            get { return "Dana Pruitt's Mark Minervini Reverse Template Values"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
