/*
 * Builds a running total of a per-bar straddle percent-change series that restarts after each
 * earnings event, and plots it with its moving average and a zero baseline. The percent series can
 * be limited to bars whose previous-bar days-to-expiration equals DTE_FILTER. The length of the
 * running window comes from the number of bars since the first bar after earnings. The moving
 * average and the baseline are both derived from that window and that sum.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    [UserCategory("Options")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    public class ATMSNEXT_BUY_SUM_PCT_SINCE_EARNINGS : FormulaBase
    {
        public double MA_PERIOD;
        public double DTE_FILTER;
        
        public ATMSNEXT_BUY_SUM_PCT_SINCE_EARNINGS()
        {
            AddParam("MA_PERIOD", "10", "1", "10000", "", FormulaParamType.Normal);
            AddParam("DTE_FILTER", "0", "0", "10000", "", FormulaParamType.Normal);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");
            
            FormulaData ATPCT = ER_EXTRA_DATA("ATMS_PCTCHG");
            ATPCT.Name = "ATMSPCT";
            
            FormulaData FBAE = EARNINGS_FIRST_BAR_AFTER();
            FBAE.Name = "FBAE";
            
            FormulaData BSE = BARSSINCE(FBAE);
            BSE.Name = "BSE";
            
            // On the bar where BSE is 0, the window length switches to BARSCOUNT(C), so the sum
            // there covers all bars counted so far. On other bars the window follows BSE; for
            // example, a BSE of 3 gives a window of 3 bars.
            FormulaData StartCount = IF(BSE == 0, BARSCOUNT(C), BSE);
            StartCount.Name = "START_COUNT";
            
            // DTE Filter
            FormulaData DTEN1 = ER_EXTRA_DATA("DTEN1");
            DTEN1.Name = "DTEN1";
            FormulaData DTEN2 = ER_EXTRA_DATA("DTEN2");
            DTEN2.Name = "DTEN2";
            // DTEN1 is used unless it is 0, in which case DTEN2 takes its place.
            FormulaData DTE = IF(DTEN1 == 0, DTEN2, DTEN1);
            DTE.Name = "DTE";
            
            // The previous bar's DTE is compared, not the current one. For example, with
            // DTE_FILTER 2, a bar whose prior DTE was 2 keeps its ATPCT value and every other bar
            // becomes NaN.
            FormulaData Strdl = IF(REF(DTE, 1) == DTE_FILTER, ATPCT, double.NaN);
            Strdl.Name = "STRDL";
            Strdl.SetAttrs("colorstick");
            
            // A DTE_FILTER of 0 turns the filter off and passes every ATPCT value through
            // unchanged.
            FormulaData Cont = IF((DTE_FILTER == 0), ATPCT, Strdl);
            Cont.Name = "CONT";
            Cont.SetAttrs("colorstick");
            
            // SUMVN receives StartCount as each bar's window length, so the total resets in step
            // with BSE.
            FormulaData SumN = SUMVN(Cont, StartCount);
            SumN.Name = "SUM_N";
            SumN.SetAttrs("width2,colorblue");
            
            FormulaData MaM = MA(SumN, MA_PERIOD);
            MaM.Name = "MA_M";
            MaM.SetAttrs("width2,colorred");
            
            // The line is 0 everywhere except on the bar where BSE is 0, where it is NaN and
            // leaves a gap in the baseline.
            FormulaData ZeroNAN = IF(BSE == 0, double.NaN, 0);
            ZeroNAN.Name = "ZERO";
            ZeroNAN.SetAttrs("colorblack,width2");
            SETTEXTVISIBLE(ZeroNAN, false);
            
            return new FormulaPackage(
                new FormulaData[] { SumN, MaM, ZeroNAN }, "");
        }
        
        public override string LongName
        {
            get { return "Next ATM Straddle Sum of all 1 day  % Gains"; }
        }
        
        public override string Description
        {
            get { return @"Mimics trading every day with a fixed amount regardless of prior days gains or losses."; }
        }
    }
}
