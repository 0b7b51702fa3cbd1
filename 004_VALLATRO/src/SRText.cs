/*
 * Takes levels rr and ss, which are m plus and minus H - L, and draws them as short lines with
 * right-aligned numbers. Each line is a BACKSET of ISLASTBAR over 5 bars multiplied by rr.LASTDATA
 * or ss.LASTDATA, rather than by rr or ss themselves.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Extended")]
	public class SRText:FormulaBase
	{
		public override string LongName
		{
			get{
				return "Last bar's Support & Resistance ";
			}
		} 
		
		public override string Description 
		{
			get {
				return "Support and Resistance values displayed as text on the side of the chart area. These values are the S2 and R2 values of the pivot points for the last bar in the chart.";
			}
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

            var m = ( H + L + C ) / 3;
            m.Name = "M";
            var a = H - L;
            a.Name = "A";
            var rr = m + a;
            rr.Name = "RR";
            var ss = m - a;
            ss.Name = "SS";

            // Where the BACKSET result is 0 the product is 0 as well, whatever the level.
            var rl = BACKSET( ISLASTBAR, 5 ) * rr.LASTDATA;
            rl.Name = "R";
            rl.SetAttrs( "Width2,HighSpeed,ColorRed" );
            var sl = BACKSET( ISLASTBAR, 5 ) * ss.LASTDATA;
            sl.Name = "S";
            sl.SetAttrs( "Width2,HighSpeed,ColorDarkGreen" );

			// draw right aligned numbers
            var drr = DRAWNUMBER( BARSSINCE( rl ) == 1, rl, rl, "f2" );
            drr.SetAttrs( "Label0,VCenter,Right,ColorRed" );
            var dss = DRAWNUMBER( BARSSINCE( sl ) == 1, sl, sl, "f2" );
            dss.SetAttrs( "Label0,VCenter,Right,ColorDarkGreen" );

			return new FormulaPackage( new FormulaData[]{rl, sl, drr, dss} );

		}
	}
}
