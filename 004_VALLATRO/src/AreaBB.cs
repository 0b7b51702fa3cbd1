/*
 * Overlays bands on the main pane around a middle line, which is MA of CLOSE over N. The upper and
 * lower lines sit P times STDP of CLOSE above and below it, and the region between them is filled.
 * Only the two outer lines and the fill are returned, so mid serves only as the base for both
 * offsets.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Extended")]
	[PanePlacement( Overlay=true )]
	public class AreaBB:FormulaBase
	{
		public double N;
		public double P;

		public override string LongName
		{
			get{
				return "Area Bollinger Bands";
			}
		} 
		
		public override string Description 
		{
			get {
				return "Bollinger Bands were introduced by John Bollinger and are primarily used for presenting the volatility of the stock in an easy to view form. The indicator consists of three lines: an N period simple moving average (SMA) and a line above and below the SMA at a distance of P Standard Deviations from the SMA. This script displays the three lines and fills the region between them with a semi-transparent color.";
			}
		}
		
		public AreaBB()
		{
			AddParam( "N", "20", "5", "300", "", FormulaParamType.PInt );
			AddParam( "P", "2", "0.1", "10", "", FormulaParamType.PInt );
		}

		public override FormulaPackage Run(IDataProvider DP)
		{			
			DataProvider = DP;			
			PANE( "MAIN" );

            var mid = MA( CLOSE, N );
            mid.Name = "MID";
            // With mid at 50, a STDP of 1.5 and P of 2, up is 50 + 3 = 53 and low is 50 - 3 = 47.
            var up = mid + P * STDP( CLOSE, N );
            up.Name = "UPPER";
            up.SetAttrs( "Color#8080c0" ); // light blue
            var low = mid - P * STDP( CLOSE, N );
            low.Name = "LOWER";
            low.SetAttrs( "Color#8080c0" ); // light blue
									
			// draw transparent fill					
			var fill = FILLRGN( 1, low, up );
            fill.SetAttrs( "Brush#200000C0" ); // very light blue

            return new FormulaPackage(new FormulaData[] { up, low, fill });			
		}

	}
}
