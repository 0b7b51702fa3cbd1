/*
 * Follows the same layout as the open-interest peak-strike script but reads the call and put
 * volume peak strikes. They are plotted as semi-transparent green and red lines using ARGB color
 * strings.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
[UserCategory("Options")]
[PremiumScript]
[Timeframes( Expression = ">=D")]
public class VOL_PEAKSTRIKES:FormulaBase
{
   // BEGIN YOUR INDICATOR CALCULATIONS HERE ////
		
	public VOL_PEAKSTRIKES()  
        {	
		}
		
		
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		this.DataProvider = DP;
		PREMIUM();
		TIMEFRAMES(">=D");
        // The field keys and the series names are the same, so the plot labels show the raw field
        // names.
        var CALLS = ER_EXTRA_DATA("CALLVOLPEAKSTRIKE") ; CALLS.Name = "CALLVOLPEAKSTRIKE";
        CALLS.SetAttrs("color#8800ff00");
        var PUTS = ER_EXTRA_DATA("PUTVOLPEAKSTRIKE") ; PUTS.Name = "PUTVOLPEAKSTRIKE";
        PUTS.SetAttrs("color#88ff0000");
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
