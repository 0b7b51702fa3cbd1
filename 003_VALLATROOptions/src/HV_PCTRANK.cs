/*
 * Ranks historical volatility: daily fractional close changes feed a population standard deviation
 * over HVPERIOD bars, scaled by a fixed factor, and that volatility series is percent-ranked over
 * PCTRANKPERIOD bars to give the only output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    //
    // This calculates the Percent Rank of the Historical Volatility estimate
    //
    /// <summary>
    /// This calculates the Percent Rank of the Historical Volatility estimate
    /// </summary>
    [UserCategory("Options")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    
    public class HV_PCTRANK : FormulaBase
    {
        public double HVPERIOD;
        public double PCTRANKPERIOD;
        
        public HV_PCTRANK()
            : base()
        {
            // Both periods are integers of at least 1, with a default of 22.
            AddParam("HVPERIOD", "22", "1", "10000", "", FormulaParamType.Integer);
            AddParam("PCTRANKPERIOD", "22", "1", "10000", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            // Initialize and validate inputs
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");

            // Change relative to the prior close, so a move from 100 to 102 gives 0.02.
            FormulaData fD_PctChg = (C - REF(C, 1)) / REF(C, 1);
            fD_PctChg.Name = "PCTCHG";
            // The constant multiplier turns the per-bar deviation into the HV level; HV is not
            // returned and is computed only to feed the rank.
            FormulaData fD_Vol = STDP(fD_PctChg, HVPERIOD) * 15.87451;
            fD_Vol.Name = "HV";
            FormulaData fD_VolPctRank = PCTRANK(fD_Vol, PCTRANKPERIOD);
            fD_VolPctRank.Name = "PCT_RANK";
            return new FormulaPackage(fD_VolPctRank);
        }

        public override string LongName
        {
            get { return "Historical Volatility % Rank"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
