/*
 * Plots the underlying mark that is stored with the end-of-day options data, on daily or longer
 * bars. The value is read directly from the UNDERLYING_MARK field with no calculation and shown
 * with a value-only text mode.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
[UserCategory("Options")]
[PremiumScript]
[Timeframes( Expression = ">=D")]
public class UNDERLYING_MARK:FormulaBase
{
   // BEGIN YOUR INDICATOR CALCULATIONS HERE ////
		
	public UNDERLYING_MARK()  
        {	
		}
		
		
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		this.DataProvider = DP;
		PREMIUM();
		TIMEFRAMES(">=D");
        // This uses the same field key and series name as the MARK series in the expected-move
        // scripts, so the values shown here are the ones those scripts multiply.
        var MARK = ER_EXTRA_DATA("UNDERLYING_MARK") ; MARK.Name = "MARK"; 
        SETVALUETEXTMODE( "ValueOnly");
		return new FormulaPackage(
							     
										new FormulaData[] {
										    MARK }, "");
		}										


	// END YOUR INDICATOR CALCULATIONS HERE //// 

		
		public override string LongName
		{
			get
			{
				return "Underlying Mark when Options data retrieved";
			}
		}
		
		public override string Description
		{
			get
			{
				return "The EOD options data is actually retrieved a few minutes prior to the end of the trading day. This script shows the mid-point between the stock bid and ask at that time.";
			}
		}

	
	}
}
