/*
 * Builds a long breakout setup around a 10-bar EMA of closes. It counts bars since the whole bar
 * first cleared the EMA and restarts that count whenever a low touches the EMA. It arms a buy
 * alert when the count reaches 2 with the EMA, 20-bar and 50-bar averages stacked, and sets an
 * entry stop just above the high of that two-bar range. Exits use the highest of three stops: the
 * range low, the EMA and the Parabolic SAR. HoldLong then spans from entry event to exit event.
 * Each value builds on earlier ones, so they must be computed in the order written.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    [ScriptEvents(HasEntryEvents = true, HasExitEvents = true)]
    public class TMPL_GL_210_UPSIDEBREAKOUT_VALS : FormulaBase
    {
        public TMPL_GL_210_UPSIDEBREAKOUT_VALS()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Basis for the clear-up test, the reset, the stack check and the EMA stops.
            FormulaData EMAVAL = EMA(C, 10);
            EMAVAL.Name = "EMAVAL";
            EMAVAL.SetAttrs("norender");

            // 1 while the entire bar, low included, sits above the EMA; crossing 0.5 fires only on
            // the bar where this flips from 0 to 1.
            FormulaData EMACLEARUP = LOW > EMAVAL;
            EMACLEARUP.Name = "EMACLEARUP";
            FormulaData EMACLEARCROSS = CROSS(EMACLEARUP, 0.5);
            EMACLEARCROSS.Name = "EMACLEARCROSS";

            // Any bar whose low touches or breaks the EMA restarts the clear-up count.
            FormulaData RESET = L <= EMAVAL;
            RESET.Name = "RESET";
            RESET.SetAttrs("norender");

            FormulaData SMA20 = MA(C, 20);
            SMA20.Name = "SMA20";
            SMA20.SetAttrs("norender");

            FormulaData SMA50 = MA(C, 50);
            SMA50.Name = "SMA50";
            SMA50.SetAttrs("norender");

            // True only when the EMA, the 20-bar average and the 50-bar average are in descending
            // order.
            FormulaData STACKEDMAS = EMAVAL > SMA20 & SMA20 > SMA50;
            STACKEDMAS.Name = "STACKEDMAS";
            STACKEDMAS.SetAttrs("norender");

            // Parabolic SAR with a 0.02 acceleration step and a 0.2 maximum.
            FormulaData PSARVAL = PSAR(0.02, 0.2);
            PSARVAL.Name = "PSARVAL";
            PSARVAL.SetAttrs("norender");

            FormulaData PSARVAL1 = REF(PSARVAL, 1);
            PSARVAL1.Name = "PSARVAL1";
            PSARVAL1.SetAttrs("norender");

            FormulaData PCTFROMEMA = C / EMAVAL - 1;
            PCTFROMEMA.Name = "PCTFROMEMA";
            PCTFROMEMA.SetAttrs("norender");

            // Uses the prior bar's SAR only when it was at or below the prior low; otherwise 0,
            // which then loses every max comparison below.
            FormulaData INTRADAYPSAREXITSTOP = IF(PSARVAL1 <= REF(L, 1), PSARVAL1, 0);
            INTRADAYPSAREXITSTOP.Name = "INTRADAYPSAREXITSTOP";
            INTRADAYPSAREXITSTOP.SetAttrs("norender");

            // The intraday stops use previous-bar values, which are fixed before the bar trades,
            // while the EOD versions use the current bar.
            FormulaData INTRADAYEMAEXITSTOP = REF(EMAVAL, 1);
            INTRADAYEMAEXITSTOP.Name = "INTRADAYEMAEXITSTOP";
            INTRADAYEMAEXITSTOP.SetAttrs("norender");

            FormulaData EODPSAREXITSTOP = IF(PSARVAL <= L, PSARVAL, 0);
            EODPSAREXITSTOP.Name = "EODPSAREXITSTOP";
            EODPSAREXITSTOP.SetAttrs(" norender");

            FormulaData BSEMACLEARUP = BARSSINCEWITHRESET(EMACLEARCROSS, RESET);
            BSEMACLEARUP.Name = "BSEMACLEARUP";

            // Requires the count to reach at least 2 bars after the clear-up cross without a
            // reset, while the averages are stacked.
            FormulaData BUYALERT = BSEMACLEARUP >= 2 & STACKEDMAS;
            BUYALERT.Name = "BUYALERT";
            BUYALERT.SetAttrs("norender");

            // VALUEWHEN holds the two-bar high from the bar where the count equals 2, plus 0.01,
            // for example highs 50.10 and 50.40 give 50.41.
            FormulaData LONGENTRYSTOP = VALUEWHEN(HHV(H, 2), BSEMACLEARUP == 2) + 0.01;
            LONGENTRYSTOP.Name = "LONGENTRYSTOP";
            LONGENTRYSTOP.SetAttrs("norender");

            FormulaData LONGENTRYEVENT = BUYALERT & H >= LONGENTRYSTOP;
            LONGENTRYEVENT.Name = "LONGENTRYEVENT";
            LONGENTRYEVENT.SetAttrs("norender");

            // Mirror of the entry stop: the two-bar low at count 2, minus 0.01.
            FormulaData EXITSTOPBELOWRANGE = VALUEWHEN(LLV(L, 2), BSEMACLEARUP == 2) - 0.01;
            EXITSTOPBELOWRANGE.Name = "EXITSTOPBELOWRANGE";
            EXITSTOPBELOWRANGE.SetAttrs("norender");

            // These two IFs take the largest of range stop, prior EMA and valid prior SAR, for
            // example 48.90, 49.20 and 49.50 give 49.50.
            FormulaData INTRADAYHIGHESTSTOP = IF(EXITSTOPBELOWRANGE > INTRADAYEMAEXITSTOP, EXITSTOPBELOWRANGE, INTRADAYEMAEXITSTOP);
            INTRADAYHIGHESTSTOP.Name = "INTRADAYHIGHESTSTOP";
            INTRADAYHIGHESTSTOP.SetAttrs("norender");

            FormulaData INTRADAYLONGEXITSTOP = IF(INTRADAYPSAREXITSTOP > INTRADAYHIGHESTSTOP, INTRADAYPSAREXITSTOP, INTRADAYHIGHESTSTOP);
            INTRADAYLONGEXITSTOP.Name = "INTRADAYLONGEXITSTOP";
            INTRADAYLONGEXITSTOP.SetAttrs("norender");

            // Same maximum as the intraday stop, but built from current-bar EMA and SAR.
            FormulaData EODHIGHESTSTOP = IF(EXITSTOPBELOWRANGE > EMAVAL, EXITSTOPBELOWRANGE, EMAVAL);
            EODHIGHESTSTOP.Name = "EODHIGHESTSTOP";
            EODHIGHESTSTOP.SetAttrs("norender");

            FormulaData EODLONGEXITSTOP = IF(EODPSAREXITSTOP > EODHIGHESTSTOP, EODPSAREXITSTOP, EODHIGHESTSTOP);
            EODLONGEXITSTOP.Name = "EODLONGEXITSTOP";
            EODLONGEXITSTOP.SetAttrs("norender");

            // The exit event is driven only by the intraday stop.
            FormulaData LONGEXITEVENT = L < INTRADAYLONGEXITSTOP;
            LONGEXITEVENT.Name = "LONGEXITEVENT";
            LONGEXITEVENT.SetAttrs("norender");

            // HoldLong is the only returned series with no display attribute set.
            FormulaData HoldLong = SEQUENCE(LONGENTRYEVENT, LONGEXITEVENT);
            HoldLong.Name = "HoldLong";

            // Fill price is the open when the bar gaps above the stop, for example an open of
            // 50.60 against a stop of 50.41 fills at 50.60, and the stop otherwise.
            FormulaData LONGENTRYPRICE = IF(O > LONGENTRYSTOP, O, LONGENTRYSTOP);
            LONGENTRYPRICE.Name = "LONGENTRYPRICE";
            LONGENTRYPRICE.SetAttrs("norender");

            FormulaData BSBUY = BARSSINCEWITHRESET(LONGENTRYEVENT, LONGEXITEVENT);
            BSBUY.Name = "BSBUY";
            BSBUY.SetAttrs("norender");

            FormulaData BSBUYALERT = BARSSINCEWITHRESET(BUYALERT, RESET);
            BSBUYALERT.Name = "BSBUYALERT";
            BSBUYALERT.SetAttrs("norender");

            // Percent move from the close three bars back to today's open, for example 50 to 51
            // gives 2.
            FormulaData RANKVALUE = 100 * (O / REF(C, 3) - 1);
            RANKVALUE.Name = "RANKVALUE";
            RANKVALUE.SetAttrs("norender");

            return new FormulaPackage(new FormulaData[] { EMAVAL, RESET, SMA20, SMA50, STACKEDMAS, PSARVAL, PSARVAL1, PCTFROMEMA, INTRADAYPSAREXITSTOP, INTRADAYEMAEXITSTOP, EODPSAREXITSTOP, BUYALERT, LONGENTRYSTOP, LONGENTRYEVENT, EXITSTOPBELOWRANGE, INTRADAYLONGEXITSTOP, EODHIGHESTSTOP, EODLONGEXITSTOP, LONGEXITEVENT, HoldLong, LONGENTRYPRICE, BSBUY, BSBUYALERT, RANKVALUE }, "");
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
