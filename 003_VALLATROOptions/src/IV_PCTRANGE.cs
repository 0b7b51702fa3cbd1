/*
 * Reads one implied-volatility tenor chosen by the DTE parameter, scales it by 1/100, and returns
 * only its PCTRANKRANGE over a fixed 252-bar window. DTE defaults to 30 and ranges from 3 to 720.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class IV_PCTRANGE : FormulaBase
    {
        public double DTE;

        public IV_PCTRANGE()
        {
            AddParam("DTE", "30", "3", "720", "");
		}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");
                
            // The key is "IV" joined to DTE.ToString(), so DTE 30 looks up "IV30". A fractional
            // DTE would carry its decimal part into the key.
            FormulaData IV = ER_EXTRA_DATA("IV" + DTE.ToString()) / 100.0;
            IV.Name = "IV";

            FormulaData PCT_RANGE = PCTRANKRANGE(IV, 252);
            PCT_RANGE.Name = "PCT_RANGE";

            return new FormulaPackage(
                new FormulaData[] { PCT_RANGE }, "" );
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
