/*
 * Computes per-bar levels m plus and minus H - L and shows them at the Y axis. DRAWAXISY draws a
 * mark for each level and DRAWTEXTAXISY places the labels R and S beside them. Only these axis
 * items are returned, with m, a, rr and ss serving as inputs, and SETNAME labels the whole formula
 * SR.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Extended")]
	public class SRAxisY:FormulaBase
	{
		
		public override string LongName
		{
			get{
				return "Support and Resistance Axis Y";
			}
		} 
		
		public override string Description 
		{
			get {
				return "Displays the text values of Support & Resistance S2, R2 on the Y Axis";
			}
		}
		
		public override FormulaPackage Run( IDataProvider DP )
		{
			DataProvider = DP;

            var m = ( H + L + C ) / 3;
            m.Name = "M";
            var a = H - L;
            a.Name = "A";
            // With H 12, L 8 and C 10, m is 10 and a is 4, so rr is 14 and ss is 6.
            var rr = m + a;
            rr.Name = "RR";
            var ss = m - a;
            ss.Name = "SS";

            var rl = DRAWAXISY( rr, -10, 12 );
            rl.Name = "R";
            // Only rl is given AxisMargin12; sl is built with the same DRAWAXISY arguments but
            // without it.
            rl.SetAttrs( "Width2,Color#A0FF0000,AxisMargin12" );
            var sl = DRAWAXISY( ss, -10, 12 );
            sl.Name = "S";
            sl.SetAttrs( "Width2,Color#A0004000" );
            var rt = DRAWTEXTAXISY( rr, "R", 1 );
            rt.SetAttrs( "Color#FF0000,VCenter" );
            var st = DRAWTEXTAXISY( ss, "S", 1 );
            st.SetAttrs( "Color#004000,VCenter" );
            SETNAME( "SR" );
			return new FormulaPackage( new FormulaData[]{rl, sl, rt, st} );

		}

	}
}
