/*
 * Computes an RSI-style ratio of averaged gains to averaged absolute changes of CLOSE. It draws
 * constant lines at 70 and 30 and shades the stretches where the ratio rises above 70 or falls
 * below 30.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Extended")]
	public class AreaRSI:FormulaBase
	{		
		public double N1;
		
		public override string LongName
		{
			get{
				return "Relative Strength Index";
			}
		} 
		
		public override string Description 
		{
			get {
				return "The Relative Strength Index was introduced by Welles Wilder. The Relative Strength Index compares upward movements in closing price to downward movements over a selected period. The RSI should not be confused with the relative strength indicator which is used to compare stocks. This script displays the upper and lower thresholds and fills any excursion above the upper or  below the lower with a fill color.";
			}
		}
		
		public AreaRSI()
		{
			AddParam( "N1", "14", "2", "100", "", FormulaParamType.PInt );
		}

		public override FormulaPackage Run( IDataProvider DP )
		{
			DataProvider = DP;			

			var lc = REF( CLOSE, 1 );
            lc.Name = "LC";

            // MAX against 0 keeps only rises, so a fall counts as 0 in the numerator while its
            // size still counts in the denominator. Averages of 3 for rises and 4 for absolute
            // changes give 3 / 4 * 100 = 75.
            var rsi = WMA( MAX( new FormulaData[] { CLOSE - lc, 0 } ), N1 ) / WMA( ABS( CLOSE - lc ), N1 ) * 100;
            rsi.Name = "RSI";
            // The constants are cast to FormulaData so each can carry its own attributes and be
            // returned as a line in the package.
            var l70 = (FormulaData)70;
            l70.SetAttrs( "HighSpeed" );
            var l30 = (FormulaData)30;
            l30.SetAttrs( "HighSpeed" );

			// Fills between rsi and 70 only where rsi > 70 holds. The fill for 30 below uses the
			// mirrored condition rsi < 30.
			var fill70 = FILLRGN( rsi > 70, rsi, 70 );
            fill70.SetAttrs( "Brush#20808000" ); // yellow
			
            var fill30 = FILLRGN( rsi < 30, rsi, 30 );
            fill30.SetAttrs( "Brush#20800000" ); // red

            return new FormulaPackage(new FormulaData[] { rsi, l70, l30, fill70, fill30 });			
		}
		
	}
}
