/*
 * Plots ADX and ADXR together in a separate pane, where ADXR is the mean of the current ADX and
 * its value N minus 1 bars earlier.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Directional Movement Index")]
	[PanePlacement( Overlay=false )]
	public class ADXR:FormulaBase
	{
		
		public double N;
		
		public override string LongName
		{
			get{
				return "Directional Movement Rating";
			}
		} 
		
		public override string Description 
		{
			get {
				return "The Directional Movement Rating measures the strength of the prevailing trend and defines if there is direction in a market. A reading above 25 is considered directional. ADXR is an average of two ADX readings - the most recent, and the value N -1 bars ago.";
			}
		}
		
		public ADXR()
		{
			AddParam( "N", "14", "1", "100", "", FormulaParamType.PInt );
		}

		public override FormulaPackage Run( IDataProvider DP )
		{
			DataProvider = DP;
			PANE( "SUB" );

			// Requests the series named ADX from the ADX formula, which matches the name assigned
			// to its output in ADX.Run.
			var adx = FML( DP, "ADX(N)[ADX]" );
            adx.Name = "ADX";
            // With N at 14 the offset is 13, so ADX readings of 30 now and 20 thirteen bars
            // earlier give (30 + 20) / 2 = 25.
            var adxr = (adx + REF( adx, N - 1 )) / 2;
			adxr.Name = "ADXR";            			
			
			return new FormulaPackage( new FormulaData[]{adx,adxr} );
		}
		
	}
}
