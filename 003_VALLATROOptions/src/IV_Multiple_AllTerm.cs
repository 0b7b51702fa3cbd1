/*
 * Plots twelve implied-volatility tenors at once, from IV3 through IV720, each read from the
 * extra-data store under its own key and drawn as a partline. Unlike the IV30 indicators, these
 * values are not divided by 100, so they stay on the stored scale. The short, medium and long term
 * indicators each plot one group of four from this same set.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class IV_Multiple_AllTerm : FormulaBase
    {
		public IV_Multiple_AllTerm( )
        {
		}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");

            // Each block repeats one pattern: fetch by key, set the display name to that key, then
            // apply the partline style.
            FormulaData IV3 = ER_EXTRA_DATA("IV3");
            IV3.Name = "IV3";
            IV3.SetAttrs("partline");

            FormulaData IV7 = ER_EXTRA_DATA("IV7");
            IV7.Name = "IV7";
            IV7.SetAttrs("partline");

            FormulaData IV14 = ER_EXTRA_DATA("IV14");
            IV14.Name = "IV14";
            IV14.SetAttrs("partline");

            FormulaData IV21 = ER_EXTRA_DATA("IV21");
            IV21.Name = "IV21";
            IV21.SetAttrs("partline");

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

            // Output order runs from the shortest tenor to the longest, matching the order of the
            // blocks above.
            return new FormulaPackage(
                new FormulaData[] { IV3, IV7, IV14, IV21, IV30, IV45, IV60, IV90,
                    IV120, IV180, IV360, IV720}, "" );
        }
        public override string LongName
        {
            get
            {
               return "Implied Volatility Multiple All Term";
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
