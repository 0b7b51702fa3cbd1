/*
 * Returns the PCTRANK of one implied-volatility tenor, where DTE picks the tenor and PCTRANKPERIOD
 * sets the lookback window. The IV is divided by 100 before ranking. Defaults are DTE 30 and a
 * 252-bar period.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class IV_PCTRANK : FormulaBase
    {
        public double DTE;
        public double PCTRANKPERIOD;

        public IV_PCTRANK( )
        {
            AddParam( "DTE", "30", "3", "720", "" );
            // PCTRANKPERIOD ranges from 1 to 10000; unlike IV_PCTRANGE, the window here is
            // user-set rather than fixed at 252.
            AddParam("PCTRANKPERIOD", "252", "1", "10000", "");
		}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");
                
            FormulaData IV = ER_EXTRA_DATA("IV" + DTE.ToString()) / 100.0;
            IV.Name = "IV";

            FormulaData PCT_RANK = PCTRANK(IV, PCTRANKPERIOD);
            PCT_RANK.Name = "PCT_RANK";

            return new FormulaPackage(
                new FormulaData[] { PCT_RANK }, "" );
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
                return "";
            }
        }
    }
}
