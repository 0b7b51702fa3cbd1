/*
 * Plots the medium tenors IV30, IV45, IV60 and IV90 as partlines on daily or longer bars. The
 * values are left at their stored scale, unlike the IV30 indicator, which divides by 100. The set
 * of tenors is fixed by the keys.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class IV_Multiple_MediumTerm : FormulaBase
    {
		public IV_Multiple_MediumTerm( )
        {
		}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");

            // Each block fetches one key and styles it; the output keeps the order 30, 45, 60, 90.
            FormulaData IV30 = ER_EXTRA_DATA("IV30");
            IV30.Name = "IV30";
            IV30.SetAttrs("partline");

            FormulaData IV45 = ER_EXTRA_DATA("IV45");
            IV45.Name = "IV45";
            IV45.SetAttrs("partline");

            FormulaData IV60 = ER_EXTRA_DATA("IV60");
            IV60.Name = "IV60";
            IV60.SetAttrs("partline");

            FormulaData IV90 = ER_EXTRA_DATA("IV90");
            IV90.Name = "IV90";
            IV90.SetAttrs("partline");

            return new FormulaPackage(
                new FormulaData[] { IV30, IV45, IV60, IV90 }, "" );
        }
        public override string LongName
        {
            get
            {
               return "Implied Volatility Multiple Medium Term";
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
