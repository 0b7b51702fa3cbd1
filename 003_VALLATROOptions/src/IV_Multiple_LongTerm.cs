/*
 * Plots the four longest implied-volatility tenors, IV120, IV180, IV360 and IV720, as partlines on
 * daily or longer bars. The values keep their stored scale with no division by 100. It has no
 * parameters, so the tenor set is fixed by the keys written here.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class IV_Multiple_LongTerm : FormulaBase
    {
		public IV_Multiple_LongTerm( )
        {
		}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");

            // Each series' Name matches its data key, so every output line is labelled with the
            // tenor it came from.
            FormulaData IV120 = ER_EXTRA_DATA("IV120");
            IV120.Name = "IV120";
            IV120.SetAttrs("partline");

            FormulaData IV180 = ER_EXTRA_DATA("IV180");
            IV180.Name = "IV180";
            IV180.SetAttrs("partline");

            FormulaData IV360 = ER_EXTRA_DATA("IV360");
            IV360.Name = "IV360";
            IV360.SetAttrs("partline");

            FormulaData IV720 = ER_EXTRA_DATA("IV720");
            IV720.Name = "IV720";
            IV720.SetAttrs("partline");

            return new FormulaPackage(
                new FormulaData[] { IV120, IV180, IV360, IV720 }, "" );
        }
        public override string LongName
        {
            get
            {
               return "Implied Volatility Multiple Long Term";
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
