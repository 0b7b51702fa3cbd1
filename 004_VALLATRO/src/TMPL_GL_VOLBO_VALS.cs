/*
 * Finds volume-breakout setups. A bar with more than twice its 20-bar average volume that also
 * closes above the prior high starts a setup. The highest high over a lookback measured from that
 * bar becomes a limit. The setup ends when a close clears that limit. ENTRY fires when a bar's
 * high exceeds the limit set on the bar before.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO
{
    [UserCategory("Template Vals")]
    public class TMPL_GL_VOLBO_VALS : FormulaBase
    {
        public TMPL_GL_VOLBO_VALS()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MA20 = MA(V, 20);
            MA20.Name = "MA20";
            MA20.SetAttrs("norender");

            FormulaData MA5 = MA(V, 5);
            MA5.Name = "MA5";
            MA5.SetAttrs("norender");

            // For example, a 20-bar average of 1,000,000 and volume of 2,500,000 meets the test.
            FormulaData V20COND = V > 2 * MA20;
            V20COND.Name = "V20COND";
            V20COND.SetAttrs("norender");

            FormulaData UPCOND = C > REF(H, 1);
            UPCOND.Name = "UPCOND";
            UPCOND.SetAttrs("norender");

            FormulaData HIGHVOLCOND = V20COND & UPCOND;
            HIGHVOLCOND.Name = "HIGHVOLCOND";
            HIGHVOLCOND.SetAttrs("norender");

            // Quiet volume is a bar below its 5-bar average; it feeds only BSLVOLCOND.
            FormulaData LOWVOLCOND = V < MA5;
            LOWVOLCOND.Name = "LOWVOLCOND";
            LOWVOLCOND.SetAttrs("norender");

            // The count runs from the last high-volume bar and is reset by any bar where that
            // condition is false; it sets the lookback for the HHVVN call below.
            FormulaData LEN = BARSSINCEWITHRESET(HIGHVOLCOND, NOT(HIGHVOLCOND));
            LEN.Name = "LEN";
            LEN.SetAttrs("norender");

            // Inside Run this local named HHV hides the HHV function, so a later call to that
            // function here would resolve to this series.
            FormulaData HHV = HHVVN(H, LEN);
            HHV.Name = "HHV";
            HHV.SetAttrs("norender");

            // A close above the lookback high ends the setup and resets the high-volume counter on
            // the next line.
            FormulaData SETUPEND = C > HHV;
            SETUPEND.Name = "SETUPEND";
            SETUPEND.SetAttrs("norender");

            FormulaData BSHVOLCOND = BARSSINCEWITHRESET(HIGHVOLCOND, SETUPEND);
            BSHVOLCOND.Name = "BSHVOLCOND";
            BSHVOLCOND.SetAttrs("norender");

            FormulaData BSLVOLCOND = BARSSINCEWITHRESET(LOWVOLCOND, SETUPEND);
            BSLVOLCOND.Name = "BSLVOLCOND";
            BSLVOLCOND.SetAttrs("norender");

            FormulaData BSSETUPEND = BARSSINCEWITHRESET(SETUPEND, HIGHVOLCOND);
            BSSETUPEND.Name = "BSSETUPEND";
            BSSETUPEND.SetAttrs("norender");

            // Holds while the close stays below the limit and the setup-end counter is smaller
            // than the high-volume counter.
            FormulaData SETUPCOND = C < HHV & BSSETUPEND < BSHVOLCOND;
            SETUPCOND.Name = "SETUPCOND";
            SETUPCOND.SetAttrs("norender");

            // Outside a setup the limit is NaN, so no level is reported on those bars.
            FormulaData SETUPLIMIT = IF(SETUPCOND, HHV, double.NaN);
            SETUPLIMIT.Name = "SETUPLIMIT";
            SETUPLIMIT.SetAttrs("norender");

            // Uses the prior bar's setup flag and limit, for example a limit of 20.00 and a high
            // of 20.15 fire the entry.
            FormulaData ENTRY = REF(SETUPCOND, 1) == 1 & H > REF(SETUPLIMIT, 1);
            ENTRY.Name = "ENTRY";
            

            return new FormulaPackage(new FormulaData[] { MA20, MA5, V20COND, UPCOND, HIGHVOLCOND, LOWVOLCOND, LEN, HHV, SETUPEND, BSHVOLCOND, BSLVOLCOND, BSSETUPEND, SETUPCOND, SETUPLIMIT, ENTRY }, "");
        }

        #region Meta
        public override string LongName
        {
            get { return "Dana Pruitt's Volume Breakout Values"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
