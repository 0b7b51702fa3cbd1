/*
 * Reads the stored implied volatility series for one DTE horizon and returns it as a fraction.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    //
    // Implied volatility for a specified DTE.
    //
    /// <summary>
    /// Implied volatility for a specified DTE
    /// </summary>
    [UserCategory("Options")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    
    public class IV : FormulaBase
    {
        public double DTE;
        
        public IV()
            : base()
        {
            // DTE defaults to 30 and is bounded 3 to 720; its text forms the series key.
            AddParam("DTE", "30", "3", "720");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Initialize and validate inputs
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");

            // A whole-number DTE of 30 prints as "30", so the key is "IV30"; a stored 25 becomes
            // 0.25 after the division.
            FormulaData IV = ER_EXTRA_DATA("IV" + DTE.ToString()) / 100;
            IV.Name = "IV";
            return new FormulaPackage(IV);
        }

        public override string LongName
        {
            get { return "Implied Volatility for specified DTE"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
