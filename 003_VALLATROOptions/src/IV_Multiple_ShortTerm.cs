/*
 * Plots the shortest implied-volatility tenors, IV3, IV7, IV14 and IV21, as partlines on daily or
 * longer bars. The values stay unscaled, as in the other multiple-term indicators. The tenors are
 * fixed in code and no parameter chooses them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class IV_Multiple_ShortTerm : FormulaBase
    {
		public IV_Multiple_ShortTerm( )
        {
		}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");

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

            // The trailing comma in the array initializer is legal C# and adds no element, so the
            // package holds four series.
            return new FormulaPackage(
                new FormulaData[] { IV3, IV7, IV14, IV21, }, "" );
        }
        public override string LongName
        {
            get
            {
               return "Implied Volatility Multiple Short Term";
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
