using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    //
    // This scan calculates and plots the EM implied volatility bands based on a specified DTE and number of trading days.
    // It also checks for cross thru the expected move bands.
    //
    /// <summary>
    /// This scan calculates and plots the EM implied volatility bands based on a specified DTE and number of trading days. <br/>
    /// It also checks for cross thru the expected move bands.
    /// </summary>
    
    [UserCategory("Options")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    
    public class TMPL_OptionsEMCross : FormulaBase
    {
        public double DTE;
        public double TRADINGDAYSPERYEAR;
        public TMPL_OptionsEMCross()
            : base()
        {
            AddParam("DTE", "30", "0", "10000");
            AddParam("TradingDaysPerYear", "252", "1", "10000", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Initialize and validate inputs
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");

            // This always reads the 30-day IV series regardless of DTE. Only the forward shift
            // uses DTE.
            FormulaData FDiv30 = ER_EXTRA_DATA("IV30") / 100;
            FDiv30.Name = "IV30";
            FDiv30.SetAttrs("norender");
            FormulaData FDpctChg = (C - REF(C, 1)) / REF(C, 1);
            FDpctChg.Name = "PCTCHG";
            // Historical volatility is the population standard deviation of 22 daily percent
            // changes, annualised by sqrt(TradingDaysPerYear). The minimum of 1 keeps the square
            // root from being zero.
            FormulaData FDhv = STDP(FDpctChg, 22) * SQRT(TRADINGDAYSPERYEAR);
            FDhv.Name = "HV22";
            // This depends on the BB_PctBBuckets script and is returned unchanged.
            FormulaData FDbbpct = FML("BB_PctBBuckets()");
            FDbbpct.Name = "BN";
            FormulaData FDdaysInYear = 365;
            FDdaysInYear.Name = "DAYSINYEAR";
            // The time factor is fixed at 30 days to match the IV30 series, so it is about 0.287.
            FormulaData FDtf = SQRT(30 / FDdaysInYear);
            FDtf.Name = "TF";
            FormulaData FDemUp = C + C * (EXP(FDiv30 * FDtf) - 1);
            FDemUp.Name = "EM_UP";
            FDemUp.SetAttrs("colorblue,width2");
            FormulaData FDemDn = C + C * (EXP(-FDiv30 * FDtf) - 1);
            FDemDn.Name = "EM_DN";
            FDemDn.SetAttrs("colorblue,width2");
            // The band from DTE calendar days ago is shifted to today so that crosses compare
            // today's close with the move that was forecast earlier.
            FormulaData FDemUpPlot = REFCDAYS(FDemUp, DTE);
            FDemUpPlot.Name = "REF_EM_UP";
            FDemUpPlot.SetAttrs("colorblue,width2");
            FormulaData FDemDnPlot = REFCDAYS(FDemDn, DTE);
            FDemDnPlot.Name = "REF_EM_DN";
            FDemDnPlot.SetAttrs("colorblue,width2");
            // Each condition is a 0/1 series, so crossing 0.5 fires on the bar where it turns from
            // false to true, that is, the first close outside the band.
            FormulaData FDcrossIvU = CROSS(C > FDemUpPlot, 0.5);
            FDcrossIvU.Name = "CROSSUP";
            FormulaData FDcrossIvD = CROSS(C < FDemDnPlot, 0.5);
            FDcrossIvD.Name = "CROSSDN";
            // EVENT repeats the lower-band cross, so it fires on the same bars as CROSSDN.
            FormulaData FDcrossHv = CROSS(C < FDemDnPlot, 0.5);
            FDcrossHv.Name = "EVENT";
            return new FormulaPackage(FDiv30, FDhv, FDbbpct, FDcrossIvU, FDcrossIvD, FDcrossHv);
        }

        //
        // Long name string for display in GUI
        //
        public override string LongName
        {
            get
            {
                return ""; }
        }
        // Description displayed as tooltip in GUI
        public override string Description
        {
            get 
            {
                return ""; }
        }
    }
}
