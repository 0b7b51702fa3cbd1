/*
 * Shows a single ADX line in a separate pane. It evaluates the DMI expression text with the
 * current N and passes the resulting series through under the name ADX, doing no arithmetic of its
 * own.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Directional Movement Index")]
	[PanePlacement( Overlay=false )]
	public class ADX:FormulaBase
	{
		public double N;

		public override string LongName
		{
			get{
				return "Average Directional Index";
			}
		} 
		
		public override string Description 
		{
			get {
				return "The Average Directional Index (ADX) was developed by J. Welles Wilder in order to evaluate the strength of the current trend, either up or down. It's important to determine whether the market is trending or oscillating so that the correct indicator for the market condition is used. The ADX fluctuates between 0 and 100, readings below 20 indicate a weak trend and readings above 40 indicate a strong trend. When the ADX moves from below 20 to above 20 it is a sign that the market is moving out of a sideways range and into a trending phase.";
			}
		}
		
		public ADX()
		{
			AddParam( "N", "14", "1", "100", "", FormulaParamType.PInt );
		}

		public override FormulaPackage Run( IDataProvider DP )
		{
			DataProvider = DP;
			PANE( "SUB" );
			
			// The bracketed ADX matches the name given to the smoothed DX series in DMI.Run, so
			// renaming either side breaks the match. N is written into the expression text by name
			// rather than passed as a number.
			var adx = FML( DP, "DMI(N)[ADX]" );
            adx.Name = "ADX";
						
			return new FormulaPackage( new FormulaData[]{ adx } );
		}

	}
}
