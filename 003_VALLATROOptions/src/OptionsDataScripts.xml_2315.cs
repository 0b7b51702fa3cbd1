/*
 * Plots two strike levels read directly from the options data on daily or longer bars. The call
 * strike with peak open interest is drawn in green and the put strike in red, both at width 2.
 * There is no calculation and there are no parameters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
[UserCategory("Options")]
[PremiumScript]
[Timeframes( Expression = ">=D")]
public class OI_PEAKSTRIKES:FormulaBase
{
   // BEGIN YOUR INDICATOR CALCULATIONS HERE ////
		
	public OI_PEAKSTRIKES()  
        {	
		}
		
		
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		this.DataProvider = DP;
		PREMIUM();
		TIMEFRAMES(">=D");
        // The series names are the full field keys, not the shorter variable names, so the plot
        // labels match the source fields.
        var CALLS = ER_EXTRA_DATA("CALLOIPEAKSTRIKE") ; CALLS.Name = "CALLOIPEAKSTRIKE";
        CALLS.SetAttrs("colorgreen,width2");
        var PUTS = ER_EXTRA_DATA("PUTOIPEAKSTRIKE") ; PUTS.Name = "PUTOIPEAKSTRIKE";
        PUTS.SetAttrs("colorred,width2");
		return new FormulaPackage(
							     
										new FormulaData[] {
										    CALLS, PUTS }, "");
		}										


	// END YOUR INDICATOR CALCULATIONS HERE //// 

		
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
