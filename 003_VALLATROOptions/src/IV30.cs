/*
 * Plots the IV30 extra-data series as one width-2 line on daily or longer bars, divided by 100 so
 * that a stored 25 is drawn as 0.25.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class IV30 : FormulaBase
    {
		public IV30( )
        {
		}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");

            // The same division by 100.0 appears in the HV comparison indicators, so their IV30
            // lines share this scale.
            FormulaData iv30 = ER_EXTRA_DATA("IV30") / 100.0;
            iv30.Name = "iv30";
            iv30.SetAttrs("width2");
            return new FormulaPackage(
				new FormulaData[] { iv30 }, "" );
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
