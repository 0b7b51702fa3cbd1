/*
 * Builds directional movement lines from H, L and C. It takes the per-bar up and down moves and a
 * true range, averages them with WMA over N into +DI and -DI, and smooths DX into ADX. Only +DI,
 * -DI and ADX are returned; the other series exist to feed them. ADX.cs and DIMinus.cs request
 * outputs by the names set here.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Directional Movement Index")]
	[PanePlacement( Overlay=false )]
	public class DMI:FormulaBase
	{
		
		public double N;

		public override string LongName
		{
			get{
				return "Directional Movement Index";
			}
		} 
		
		public override string Description 
		{
			get {
				return "The Directional movement system is a system for providing trading signals to be used for price breaks from a trading range.  The system involves 5 indicators which are the Directional Movement Index (DX), the plus Directional Indicator (+DI), the minus Directional Indicator (-DI), the average Directional Movement (ADX) and the Directional movement rating (ADXR).  The system was developed J. Welles Wilder and is explained thoroughly in his book, New Concepts in Technical Trading Systems .\n\nThe basic Directional Movement Trading system involves plotting the 14 period +DI and the 14 period -DI on top of each other.  When the +DI rises above the -DI, it is a bullish signal.  A bearish signal occurs when the +DI falls below the -DI.  To avoid whipsaws, Wilder identifies a trigger point to be the extreme price on the day the lines cross.  If you have received a buy signal, you would wait for the security to rise above the extreme price (the high price on the day the lines crossed).  If you are waiting for a sell signal the extreme point is then defined as the low price on the days the lines cross.";
			}
		}
		
		public DMI()
		{
			AddParam( "N", "14", "2", "100", "", FormulaParamType.PInt );
		}

		public override FormulaPackage Run( IDataProvider DP )
		{
			DataProvider = DP;
			PANE( "SUB" );
							
			var hiDiff = H - REF( H, 1 );
            hiDiff.Name = "HiDiff";
            var loDiff = REF( L, 1 ) - L;
            loDiff.Name = "LoDiff";
            // Only the larger of the two moves counts, and only if it is positive. If H rises from
            // 10 to 12 (hiDiff 2) and L falls from 8 to 7 (loDiff 1), plusDm is 2 and minusDm is
            // 0. The & combines two comparison series bar by bar.
            var plusDm = IF( hiDiff > loDiff & hiDiff > 0, hiDiff, 0 );
            plusDm.Name = "PlusDM";
            var minusDm = IF( loDiff > hiDiff & loDiff > 0, loDiff, 0 );
            minusDm.Name = "MinusDM";
            var lc = REF( C, 1);
            lc.Name = "LC";
            // True range is the largest of H - L and the two gaps from the previous C. A bar with
            // H 12 and L 11 after a C of 9 has a range of 3 rather than 1.
            var trueRange = MAX( new FormulaData[] { H - L, ABS( lc - H ), ABS( lc - L ) } );
            trueRange.Name = "TR";
            var atr = WMA( trueRange, N );
            atr.Name = "ATR";
            // Both DI lines divide by the same atr, so they share a scale. A plusDm average of 2
            // over an atr of 4 gives +DI 50.
            var plusDi = 100 * WMA( plusDm, N ) / atr;
            plusDi.Name = "PlusDI";
            var minusDi = 100 * WMA( minusDm, N ) / atr;
            minusDi.Name = "MinusDI";

            // -DI is the name DIMinus.cs requests, just as ADX.cs requests the adx series named
            // below.
            SETNAME( plusDi, "+DI" );
            SETNAME( minusDi, "-DI" );

            // The result is 0 on bars where the DI sum is not above 0. Otherwise +DI 30 and -DI 10
            // give 100 * 20 / 40 = 50.
            var dx = IF( (plusDi + minusDi) > 0, 100 * ABS( (plusDi - minusDi) / (plusDi + minusDi) ), 0 );
            dx.Name = "DX";
            var adx = WMA( dx, N );
            adx.Name = "ADX";
            adx.SetAttrs( "Width2" );

			return new FormulaPackage( new FormulaData[]{ plusDi, minusDi, adx } );
		}

	}
}
