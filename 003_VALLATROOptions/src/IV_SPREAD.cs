/*
 * Plots the implied volatility spread between two horizons: the stored IV series keyed by DTE1 and
 * DTE2 are subtracted and scaled by 100, with a zero reference line drawn beside the spread.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
    //
    // This calculates the Implied Volatility Spread between two DTE Peregions
    //
    /// <summary>
    /// This calculates the Implied Volatility Spread between two DTE Peregions
    /// </summary>
    [UserCategory("Options")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    
    public class IV_SPREAD : FormulaBase
    {
        public double DTE1;
        public double DTE2;

        public IV_SPREAD()
            : base()
        {
            // Both horizons share the 3 to 720 range, with defaults of 30 and 120.
            AddParam("DTE1", "30", "3", "720");
            AddParam("DTE2", "120", "3", "720");
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
                // Initialize and validate inputs
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");

            FormulaData iv1 = ER_EXTRA_DATA(("IV" + DTE1.ToString()));
            iv1.Name = "IV1";
            FormulaData iv2 = ER_EXTRA_DATA(("IV" + DTE2.ToString()));
            iv2.Name = "IV2";
            // The raw series are not divided by 100 first, so IV1 25 and IV2 22 give a spread of
            // 300; a positive value means the DTE1 series is the higher one.
            FormulaData spread = (iv1 - iv2) * 100;
            spread.Name = "SPREAD";
            SETHLINE(0);
            FormulaData zero = 0;
            return new FormulaPackage(spread,zero);
        }

        public override string LongName
        {
            get { return "IV Spread between two DTE periods"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
