/*
 * Computes a per-bar value m from H, L and C and draws one line on each side of it, offset by the
 * bar's H - L. The region between the two lines is filled.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Extended")]
	public class SR2:FormulaBase
	{
		public override string LongName
		{
			get{
				return "Support & Resistance";
			}
		} 
		
		public override string Description 
		{
			get {
				return "Displays a filled region between the S2 and R2 levels";
			}
		}
		
		public override FormulaPackage Run( IDataProvider DP )
		{
			DataProvider = DP;

            var m = ( H + L + C ) / 3;
            m.Name = "M";

			// create final support and resistance levels
            var s = m + ( -L + 2 * m - ( -H + 2 * m ) );
            s.Name = "S";
            s.SetAttrs( "Color#80c080" );

            var r = m - ( -L + 2 * m - ( -H + 2 * m ) );
            r.Name = "R";
            r.SetAttrs( "Color#80c080" );

			// fill the area between s and r
            var f = FILLRGN( 1, s, r );
            f.SetAttrs( "Brush#2000C000" );

			return new FormulaPackage( new FormulaData[]{s, r, f} );
		}
		
	}
}
