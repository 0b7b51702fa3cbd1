/*
 * Builds a chart indicator from bar data. For each bar it splits V into two shares, based on where
 * CLOSE sits against OPEN and the HIGH–LOW span. It then tests spans, ratios and products of those
 * shares against their own highs and lows over 20 and 10 bars, and folds the hits into five
 * coloured bar classes. Run is the only entry point: it assigns the data provider first, then
 * builds every series as a whole-series expression, so each named value feeds only those after it.
 * Strong classes (20-bar window) draw as tall square columns, and weak classes (10-bar window)
 * draw as shorter columns only where no strong class holds. Alongside these it returns trend bands
 * from runs of higher or lower closes, filled relative to a 55-period Hull average, squares from
 * an 18-bar Williams %R oscillator, and triangles where CLOSE and that average cross.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class Better_Volume_Indicator_2_w_Turtle_Strategy:FormulaBase
    {
        /// <summary>
        /// Holds no state, because every series is built fresh inside Run, so there is nothing to
        /// set up here.
        /// </summary>
        public Better_Volume_Indicator_2_w_Turtle_Strategy()
        {

        }
        /// <summary>
        /// Evaluates the whole indicator for the bars behind DP and returns the plotted series in
        /// the order of the final array; nothing is kept between calls, so each call rebuilds every
        /// series from scratch.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
			// Assigned before any series is read, so that the price series used below come from
			// this provider.
			DataProvider = DP;
			// Bar span, used below both as a divisor and as a multiplier; it is zero on bars where
			// HIGH equals LOW, which is why the ratio series further down test range != 0.
			var range = ABS( HIGH - LOW );
			range.Name="range";
			// x1 and x3 select up and down bars with a nonzero span; x5 catches CLOSE == OPEN with
			// no span test, so a flat zero-span bar still gets a share.
			var x1 = CLOSE > OPEN & range != 0;
			x1.Name="x1";
			// Share of V credited on an up bar: range / (2*range - body), with body = CLOSE -
			// OPEN. Example: HIGH 10, LOW 8, OPEN 8.5, CLOSE 9.5 gives range 2 and body 1, so 2/3
			// of V; a V of 900 yields 600. A body equal to the whole range raises the share to all
			// of V.
			var x2 = range/( 2 * range + OPEN - CLOSE ) * V;
			x2.Name="x2";
			var x3 = CLOSE < OPEN & range != 0;
			x3.Name="x3";
			// Share on a down bar: (range - body) / (2*range - body), with body = OPEN - CLOSE.
			// Example: range 2, OPEN 9.5, CLOSE 8.5 gives 1/3 of V, so a V of 900 yields 300; a
			// down body covering the full range drops the share to 0.
			var x4 = ( range + CLOSE - OPEN )/( 2 * range + CLOSE - OPEN ) * V;
			x4.Name="x4";
			var x5 = CLOSE == OPEN;
			x5.Name="x5";
			// Bars with CLOSE equal to OPEN split V evenly.
			var x6 = ( 0.5 ) * V;
			x6.Name="x6";
			// The nested IF takes the first matching case on each bar; a bar that matches none of
			// x1, x3 or x5 gets NaN, and that NaN carries into every series derived from value1.
			var value1 = IF( x1, x2, IF( x3, x4, IF( x5, x6, double.NaN ) ) );
			value1.Name="value1";
			// Remainder of V, so value1 + value2 equals V wherever value1 is a number; in the 900
			// examples above, value2 is 300 on the up bar and 600 on the down bar.
			var value2 = V - value1;
			value2.Name="value2";
			// Reduces to ABS(V) wherever value1 is a number, giving the plain bar amount used by
			// the LowVol and Churn tests.
			var value3 = ABS( value1 + value2 );
			value3.Name="value3";
			// value4 to value7 weight each share, and each share's excess over the other, by the
			// span; for the up-bar example (600, 300, range 2), value4 is 1200 and value5 is 600.
			// On a zero-span bar all four are 0.
			var value4 = value1 * range;
			value4.Name="value4";
			var value5 = ( value1 - value2 ) * range;
			value5.Name="value5";
			var value6 = value2 * range;
			value6.Name="value6";
			var value7 = ( value2 - value1 ) * range;
			value7.Name="value7";
			// value8 to value12 divide the same quantities by the span instead, returning NaN
			// where range is 0 so no division by zero occurs; value12 is value3 per unit of span.
			var value8 = IF( range != 0,value1 / range ,double.NaN );
			value8.Name="value8";
			var value9 = IF( range != 0,( value1 - value2 ) / range,double.NaN );
			value9.Name="value9";
			var value10 = IF( range != 0,value2 / range ,double.NaN );
			value10.Name="value10";
			var value11 = IF( range != 0,( value2 - value1 ) / range ,double.NaN);
			value11.Name="value11";
			var value12 = IF( range != 0,value3 / range,double.NaN );
			value12.Name="value12";
			
            // Set to 0, so every IF(use2bars, ...) below yields NaN and every cond requiring
            // use2bars == 1 is false; the two-bar series take part only if this becomes 1.
            FormulaData use2bars = 0;
			use2bars.Name="use2bars";
			// Two-bar variants: [1] and REF(...,1) look one bar back, and HHV(H,2) - LLV(L,2)
			// spans the current and previous bar together, playing the part range plays in the
			// one-bar series.
			var value13 = IF( use2bars,value3 - value3[1],double.NaN );
			value13.Name="value13";
			var value14 = IF( use2bars,( value1 + value1[1] ) * ( HHV( H,2 ) - LLV( L,2 ) ),double.NaN );
			value14.Name="value14";
			var value15 = IF( use2bars,( value1 + value1[1] - value2 - value2[1] ) * ( HHV( H,2 ) - LLV( L,2 ) ) ,double.NaN);
			value15.Name="value15";
			var value16 = IF( use2bars,( value2 + value2[1] ) * ( HHV( H,2 ) - LLV( L,2 ) ),double.NaN);
			value16.Name="value16";
			var value17 = IF( use2bars,( value2 + value2[1] - value1 - value1[1] ) * ( HHV( H,2 ) - LLV( L,2 ) ),double.NaN );
			value17.Name="value17";
			var value18 = IF( use2bars,( value1 + value1[1] - value2 - value2[1] ) / ( HHV( H,2 ) - LLV( L,2 ) ),double.NaN );
			value18.Name="value18";
			var value19 = IF( use2bars,( value1 + value1[1] - value2 - value2[1] ) / ( HHV( H,2 ) - LLV( L,2 ) ),double.NaN );
			value19.Name="value19";
			var value20 = IF( use2bars,( value2 + value2[1] ) / ( HHV( H,2 ) - LLV( L,2 ) ),double.NaN );
			value20.Name="value20";
			var value21 = IF( use2bars,( value2 + value2[1] - value1 - value1[1] ) / ( HHV( H,2 ) - LLV( L,2 ) ),double.NaN );
			value21.Name="value21";
			var value22 = IF( use2bars,value13 / ( HHV( H,2 ) - LLV( L,2 ) ),double.NaN );
			value22.Name="value22";
			// Window for the strong set: each cond compares the current value with the highest or
			// lowest of the last 20 bars including the current one, so a tie with an earlier bar
			// also counts as a hit.
			FormulaData lookback = 20;
			lookback.Name="lookback";
			// True when value3 sits at the lowest of the window; this is the one-bar LowVol
			// trigger.
			var cond1 = value3 == LLV( value3,(double)lookback );
			cond1.Name="cond1";
			// cond2 to cond5 look for a window high in a span-weighted quantity, gated on C > O or
			// C < O; for example, cond2 fires on an up bar whose value4 of 1200 is at least every
			// value4 in the previous 19 bars.
			var cond2 = value4 == HHV( value4,(double)lookback ) & C > O;
			cond2.Name="cond2";
			var cond3 = value5 == HHV( value5,(double)lookback ) & C > O;
			cond3.Name="cond3";
			var cond4 = value6 == HHV( value6,(double)lookback ) & C < O;
			cond4.Name="cond4";
			var cond5 = value7 == HHV( value7,(double)lookback ) & C < O;
			cond5.Name="cond5";
			// cond6 to cond9 look instead for window lows of the per-span ratios, each gated by
			// bar direction in the same way.
			var cond6 = value8 == LLV( value8,(double)lookback ) & C < O;
			cond6.Name="cond6";
			var cond7 = value9 == LLV( value9,(double)lookback ) & C < O;
			cond7.Name="cond7";
			var cond8 = value10 == LLV( value10,(double)lookback ) & C > O;
			cond8.Name="cond8";
			var cond9 = value11 == LLV( value11,(double)lookback ) & C > O;
			cond9.Name="cond9";
			// cond10 marks value12, the amount per unit of span, at its window high; it is the
			// one-bar basis of Churn.
			var cond10 = value12 == HHV( value12,(double)lookback );
			cond10.Name="cond10";
			// cond11 to cond20 are the two-bar twins of cond1 to cond10; the directional ones also
			// require the previous bar to move the same way as the current one. With use2bars at
			// 0, all of them are false.
			var cond11 = use2bars == 1 & value13 == LLV( value13,(double)lookback );
			cond11.Name="cond11";
			var cond12 = use2bars == 1 & value14 == HHV( value14,(double)lookback ) & C > O & REF( C,1 ) > REF( O,1 );
			cond12.Name="cond12";
			var cond13 = use2bars == 1 & value15 == HHV( value15,(double)lookback ) & C > O & REF( C,1 ) > REF( O,1 );
			cond13.Name="cond13";
			var cond14 = use2bars == 1 & value16 == HHV( value16,(double)lookback ) & C < O & REF( C,1 ) < REF( O,1 );
			cond14.Name="cond14";
			var cond15 = use2bars == 1 & value17 == HHV( value17,(double)lookback ) & C < O & REF( C,1 ) < REF( O,1 );
			cond15.Name="cond15";
			var cond16 = use2bars == 1 & value18 == LLV( value18,(double)lookback ) & C < O & REF( C,1 ) < REF( O,1 );
			cond16.Name="cond16";
			var cond17 = use2bars == 1 & value19 == LLV( value19,(double)lookback ) & C < O & REF( C,1 ) < REF( O,1 );
			cond17.Name="cond17";
			var cond18 = use2bars == 1 & value20 == LLV( value20,(double)lookback ) & C > O & REF( C,1 ) > REF( O,1 );
			cond18.Name="cond18";
			var cond19 = use2bars == 1 & value21 == LLV( value21,(double)lookback ) & C > O & REF( C,1 ) > REF( O,1 );
			cond19.Name="cond19";
			var cond20 = use2bars == 1 & value22 == HHV( value22,(double)lookback );
			cond20.Name="cond20";
			// Shorter window for the weak set: cond1w to cond20w repeat cond1 to cond20 over 10
			// bars. A value at its 20-bar extreme is also at its 10-bar extreme, so every strong
			// hit is a weak hit too.
			FormulaData Lookback_weak = 10;

			Lookback_weak.Name="Lookback_weak";
			var cond1w = value3 == LLV( value3,(double)Lookback_weak );
			cond1w.Name="cond1w";
			var cond2w = value4 == HHV( value4,(double)Lookback_weak ) & C > O;
			cond2w.Name="cond2w";
			var cond3w = value5 == HHV( value5,(double)Lookback_weak ) & C > O;
			cond3w.Name="cond3w";
			var cond4w = value6 == HHV( value6,(double)Lookback_weak ) & C < O;
			cond4w.Name="cond4w";
			var cond5w = value7 == HHV( value7,(double)Lookback_weak ) & C < O;
			cond5w.Name="cond5w";
			var cond6w = value8 == LLV( value8,(double)Lookback_weak ) & C < O;
			cond6w.Name="cond6w";
			var cond7w = value9 == LLV( value9,(double)Lookback_weak ) & C < O;
			cond7w.Name="cond7w";
			var cond8w = value10 == LLV( value10,(double)Lookback_weak ) & C > O;
			cond8w.Name="cond8w";
			var cond9w = value11 == LLV( value11,(double)Lookback_weak ) & C > O;
			cond9w.Name="cond9w";
			var cond10w = value12 == HHV( value12,(double)Lookback_weak );
			cond10w.Name="cond10w";
			var cond11w = use2bars == 1 & value13 == LLV( value13,(double)Lookback_weak );
			cond11w.Name="cond11w";
			var cond12w = use2bars == 1 & value14 == HHV( value14,(double)Lookback_weak ) & C > O & REF( C,1 ) > REF( O,1 );
			cond12w.Name="cond12w";
			var cond13w = use2bars == 1 & value15 == HHV( value15,(double)Lookback_weak ) & C > O & REF( C,1 ) > REF( O,1 );
			cond13w.Name="cond13w";
			var cond14w = use2bars == 1 & value16 == HHV( value16,(double)Lookback_weak ) & C < O & REF( C,1 ) < REF( O,1 );
			cond14w.Name="cond14w";
			var cond15w = use2bars == 1 & value17 == HHV( value17,(double)Lookback_weak ) & C < O & REF( C,1 ) < REF( O,1 );
			cond15w.Name="cond15w";
			var cond16w = use2bars == 1 & value18 == LLV( value18,(double)Lookback_weak ) & C < O & REF( C,1 ) < REF( O,1 );
			cond16w.Name="cond16w";
			var cond17w = use2bars == 1 & value19 == LLV( value19,(double)Lookback_weak ) & C < O & REF( C,1 ) < REF( O,1 );
			cond17w.Name="cond17w";
			var cond18w = use2bars == 1 & value20 == LLV( value20,(double)Lookback_weak ) & C > O & REF( C,1 ) > REF( O,1 );
			cond18w.Name="cond18w";
			var cond19w = use2bars == 1 & value21 == LLV( value21,(double)Lookback_weak ) & C > O & REF( C,1 ) > REF( O,1 );
			cond19w.Name="cond19w";
			var cond20w = use2bars == 1 & value22 == HHV( value22,(double)Lookback_weak );
			cond20w.Name="cond20w";
			// ***** strong *********************
			var LowVol = cond1 | cond11;
			LowVol.Name="LowVol";
			// Up-side climax: any span-weighted high or ratio low gated on an up bar, in its
			// one-bar or two-bar form.
			var ClimaxUp = cond2 | cond3 | cond8 | cond9 | cond12 | cond13 | cond18 | cond19;
			ClimaxUp.Name="ClimaxUp";
			// Down-side mirror of ClimaxUp, built from the conditions gated on down bars.
			var ClimaxDown = cond4 | cond5 | cond6 | cond7 | cond14 | cond15 | cond16 | cond17;
			ClimaxDown.Name="ClimaxDown";
			// Churn holds whenever the amount per unit of span is at its window high, in either
			// form.
			var Churn = cond10 | cond20;
			Churn.Name="Churn";
			// Needs a Churn hit and a climax hit on the same bar, so every ClimaxChurn bar is also
			// a Churn bar and also a ClimaxUp or ClimaxDown bar.
			var ClimaxChurn = ( cond10 | cond20 ) & ( cond2 | cond3 | cond4 | cond5 | cond6 | cond7 | cond8 | cond9 | cond12 | cond13 | cond14 | cond15 | cond16 | cond17 | cond18 | cond19 );
			ClimaxChurn.Name="ClimaxChurn";
			// weak
			var LowVol_w = cond1w | cond11w;
			LowVol_w.Name="LowVol_w";
			// Weak classes are built exactly like the strong ones, from the 10-bar conditions.
			var ClimaxUp_w = cond2w | cond3w | cond8w | cond9w | cond12w | cond13w | cond18w | cond19w;
			ClimaxUp_w.Name="ClimaxUp_w";
			var ClimaxDown_w = cond4w | cond5w | cond6w | cond7w | cond14w | cond15w | cond16w | cond17w;
			ClimaxDown_w.Name="ClimaxDown_w";
			var Churn_w = cond10w | cond20w;
			Churn_w.Name="Churn_w";
			var ClimaxChurn_w = ( cond10w | cond20w ) & ( cond2w | cond3w | cond4w | cond5w | cond6w | cond7w | cond8w | cond9w | cond12w | cond13w | cond14w | cond15w | cond16w | cond17w | cond18w | cond19w );
			ClimaxChurn_w.Name="ClimaxChurn_w";
			// True only when no strong class fires. The weak columns are ANDed with it, so a bar
			// shows weak columns only when it has no strong column; without this gate every strong
			// bar would also draw its weak twin.
			var no_cond = !LowVol & !ClimaxUp & !ClimaxDown & !Churn & !ClimaxChurn;
			no_cond.Name="no_cond";
			// d1 is 3 when CLOSE is above each of the previous 10 closes and 1 otherwise; d2
			// applies the same test over 20 closes, giving 8 or 6. These levels form the edges of
			// the upper bands.
			var d1 = IF( CLOSE > REF( CLOSE,1 ) & CLOSE > REF( CLOSE,2 ) & CLOSE > REF( CLOSE,3 ) & CLOSE > REF( CLOSE,4 ) & CLOSE > REF( CLOSE,5 ) & CLOSE > REF( CLOSE,6 ) & CLOSE > REF( CLOSE,7 ) & CLOSE > REF( CLOSE,8 ) & CLOSE > REF( CLOSE,9 ) & CLOSE > REF( CLOSE,10 ),3,1 );
			d1.Name="d1";
			d1.SetAttrs("colorwhite");
			var d2 = IF( CLOSE > REF( CLOSE,1 ) & CLOSE > REF( CLOSE,2 ) & CLOSE > REF( CLOSE,3 ) & CLOSE > REF( CLOSE,4 ) & CLOSE > REF( CLOSE,5 ) & CLOSE > REF( CLOSE,6 ) & CLOSE > REF( CLOSE,7 ) & CLOSE > REF( CLOSE,8 ) & CLOSE > REF( CLOSE,9 ) & CLOSE > REF( CLOSE,10 ) & CLOSE > REF( CLOSE,11 ) & CLOSE > REF( CLOSE,12 ) & CLOSE > REF( CLOSE,13 ) & CLOSE > REF( CLOSE,14 ) & CLOSE > REF( CLOSE,15 ) & CLOSE > REF( CLOSE,16 ) & CLOSE > REF( CLOSE,17 ) & CLOSE > REF( CLOSE,18 ) & CLOSE > REF( CLOSE,19 ) & CLOSE > REF( CLOSE,20 ),8,6 );
			d2.Name="d2";
			d2.SetAttrs("colorwhite");
			// xz2 is 0 when CLOSE is above the 55-period Hull average and 1 otherwise. When CLOSE
			// is not above the average and d1 is 1, both edges of the green fill are 1, so that
			// region has no height.
			var xz2 = IF(  ( CLOSE > HULLMA( CLOSE, 55 ) ) ,0,1 );
			xz2.Name="xz2";
			// d3 and d4 mirror d1 and d2 below zero for runs of lower closes, giving -3 or -1 and
			// -8 or -6.
			var d3 = IF( CLOSE < REF( CLOSE,1 ) & CLOSE < REF( CLOSE,2 ) & CLOSE < REF( CLOSE,3 ) & CLOSE < REF( CLOSE,4 ) & CLOSE < REF( CLOSE,5 ) & CLOSE < REF( CLOSE,6 ) & CLOSE < REF( CLOSE,7 ) & CLOSE < REF( CLOSE,8 ) & CLOSE < REF( CLOSE,9 ) & CLOSE < REF( CLOSE,10 ),-3,-1 );
			d3.Name="d3";
			d3.SetAttrs("colorwhite");
			var d4 = IF( CLOSE < REF( CLOSE,1 ) & CLOSE < REF( CLOSE,2 ) & CLOSE < REF( CLOSE,3 ) & CLOSE < REF( CLOSE,4 ) & CLOSE < REF( CLOSE,5 ) & CLOSE < REF( CLOSE,6 ) & CLOSE < REF( CLOSE,7 ) & CLOSE < REF( CLOSE,8 ) & CLOSE < REF( CLOSE,9 ) & CLOSE < REF( CLOSE,10 ) & CLOSE < REF( CLOSE,11 ) & CLOSE < REF( CLOSE,12 ) & CLOSE < REF( CLOSE,13 ) & CLOSE < REF( CLOSE,14 ) & CLOSE < REF( CLOSE,15 ) & CLOSE < REF( CLOSE,16 ) & CLOSE < REF( CLOSE,17 ) & CLOSE < REF( CLOSE,18 ) & CLOSE < REF( CLOSE,19 ) & CLOSE < REF( CLOSE,20 ),-8,-6 );
			d4.Name="d4";
			d4.SetAttrs("colorwhite");
			// xz3 is 0 when CLOSE is below the average and -1 otherwise, so with d3 at -1 the dark
			// red fill is empty.
			var xz3 = IF(  ( CLOSE < HULLMA( CLOSE, 55 ) ) ,0,-1 );
			xz3.Name="xz3";
			// Grey background from 9 down to -11, which covers every level drawn here (squares at
			// ±6, columns up to 4 and down to -4, triangles at 4.8 and -5); fill1 and fill2 are
			// the same region with the same brush.
			var fill1 = FILLRGN( 1, 9, -11 );
			fill1.SetAttrs("Brush#FFA9A9A9");
			var fill2 = FILLRGN( 1, 9, -11 );
			fill2.SetAttrs("Brush#FFA9A9A9");
			// fill3 spans 9 down to d1 and fill4 spans d3 down to -11, both in black.
			var fill3 = FILLRGN( 1, 9, d1 );
			fill3.SetAttrs("Brush#000000");
			var fill4 = FILLRGN( 1, d3, -11 );
			fill4.SetAttrs("Brush#000000");
			// fill5 spans d1 to xz2 in green, and fill6 spans d3 to xz3 in dark red. For example,
			// a bar above the average that beats its last 10 closes has d1 at 3 and xz2 at 0, so
			// green covers 0 to 3.
			var fill5 = FILLRGN( 1, d1, xz2 );
			fill5.SetAttrs("Brush#008000");
			var fill6 = FILLRGN( 1, d3, xz3 );
			fill6.SetAttrs("Brush #FF8B0000");
			// d1a to d4a use the same expressions as d1 to d4; both sets go into the returned
			// package.
			var d1a = IF( CLOSE > REF( CLOSE,1 ) & CLOSE > REF( CLOSE,2 ) & CLOSE > REF( CLOSE,3 ) & CLOSE > REF( CLOSE,4 ) & CLOSE > REF( CLOSE,5 ) & CLOSE > REF( CLOSE,6 ) & CLOSE > REF( CLOSE,7 ) & CLOSE > REF( CLOSE,8 ) & CLOSE > REF( CLOSE,9 ) & CLOSE > REF( CLOSE,10 ),3,1 );
			d1a.Name="d1a";
			d1a.SetAttrs("colorwhite");
			var d2a = IF( CLOSE > REF( CLOSE,1 ) & CLOSE > REF( CLOSE,2 ) & CLOSE > REF( CLOSE,3 ) & CLOSE > REF( CLOSE,4 ) & CLOSE > REF( CLOSE,5 ) & CLOSE > REF( CLOSE,6 ) & CLOSE > REF( CLOSE,7 ) & CLOSE > REF( CLOSE,8 ) & CLOSE > REF( CLOSE,9 ) & CLOSE > REF( CLOSE,10 ) & CLOSE > REF( CLOSE,11 ) & CLOSE > REF( CLOSE,12 ) & CLOSE > REF( CLOSE,13 ) & CLOSE > REF( CLOSE,14 ) & CLOSE > REF( CLOSE,15 ) & CLOSE > REF( CLOSE,16 ) & CLOSE > REF( CLOSE,17 ) & CLOSE > REF( CLOSE,18 ) & CLOSE > REF( CLOSE,19 ) & CLOSE > REF( CLOSE,20 ),8,6 );
			d2a.Name="d2a";
			d2a.SetAttrs("colorwhite");
			var d3a = IF( CLOSE < REF( CLOSE,1 ) & CLOSE < REF( CLOSE,2 ) & CLOSE < REF( CLOSE,3 ) & CLOSE < REF( CLOSE,4 ) & CLOSE < REF( CLOSE,5 ) & CLOSE < REF( CLOSE,6 ) & CLOSE < REF( CLOSE,7 ) & CLOSE < REF( CLOSE,8 ) & CLOSE < REF( CLOSE,9 ) & CLOSE < REF( CLOSE,10 ),-3,-1 );
			d3a.Name="d3a";
			d3a.SetAttrs("colorwhite");
			var d4a = IF( CLOSE < REF( CLOSE,1 ) & CLOSE < REF( CLOSE,2 ) & CLOSE < REF( CLOSE,3 ) & CLOSE < REF( CLOSE,4 ) & CLOSE < REF( CLOSE,5 ) & CLOSE < REF( CLOSE,6 ) & CLOSE < REF( CLOSE,7 ) & CLOSE < REF( CLOSE,8 ) & CLOSE < REF( CLOSE,9 ) & CLOSE < REF( CLOSE,10 ) & CLOSE < REF( CLOSE,11 ) & CLOSE < REF( CLOSE,12 ) & CLOSE < REF( CLOSE,13 ) & CLOSE < REF( CLOSE,14 ) & CLOSE < REF( CLOSE,15 ) & CLOSE < REF( CLOSE,16 ) & CLOSE < REF( CLOSE,17 ) & CLOSE < REF( CLOSE,18 ) & CLOSE < REF( CLOSE,19 ) & CLOSE < REF( CLOSE,20 ),-8,-6 );
			d4a.Name="d4a";
			d4a.SetAttrs("colorwhite");
			// Lookback for wr below.
			FormulaData n = 18;
			n.Name="n";
			// Williams %R over 18 bars, running from 0 when CLOSE is at the 18-bar high to -100 at
			// the 18-bar low. Example: high 110, low 90, CLOSE 108 gives -100 * 2 / 20 = -10.
			var wr = ( -100 ) * ( HHV( HIGH, (double)n ) - CLOSE )/( HHV( HIGH, (double)n ) - LLV( LOW, (double)n ) );
			wr.Name="wr";
            // Orange squares at +6 when wr is above -10 and at -6 when it is below -90; wr-wr+6
            // builds the constant level as a series from wr. Example: CLOSE 109 in the 110/90
            // window gives -5, so the +6 square shows.
            var UP2 = DRAWSHAPE( (wr > -10), wr-wr+6, 1, true,0,"square", 0.5, "orange", "orange");
			var DN2 = DRAWSHAPE( (wr < -90), wr-wr-6,1, true,0,"square", 0.5, "orange", "orange");

			// Column height and sign follow the 55-period Hull average: 4 and 1.5 when CLOSE is
			// above it, -4 and -1.8 otherwise, including when CLOSE equals it.
			var full = IF(  ( CLOSE > HULLMA( CLOSE, 55 ) ) ,4,-4 );
			full.Name="full";
			var half = IF(  ( CLOSE > HULLMA( CLOSE, 55 ) ) ,1.5,-1.8 );
			half.Name="half";
			// Each strong class draws ten squares at full times 1.0, 0.9 down to 0.1 (4, 3.6 ...
			// 0.4 above the average), so it reads as one solid column. All five classes use the
			// same ten heights, so when several hold on one bar their squares fall on the same
			// spots.
			var YE10=DRAWSHAPE(LowVol ,full, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE9=DRAWSHAPE(LowVol ,full*0.9, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE8=DRAWSHAPE(LowVol ,full*0.8, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE7=DRAWSHAPE(LowVol ,full*0.7, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE6=DRAWSHAPE(LowVol ,full*0.6, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE5=DRAWSHAPE(LowVol ,full*0.5, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE4=DRAWSHAPE(LowVol ,full*0.4, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE3=DRAWSHAPE(LowVol ,full*0.3, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE2=DRAWSHAPE(LowVol ,full*0.2, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE1=DRAWSHAPE(LowVol ,full*0.1, 1, true,0,"square", 0.5, "yellow", "yellow");
			var RE10=DRAWSHAPE(ClimaxUp ,full, 1, true,0,"square", 0.5, "red", "red");
			var RE9=DRAWSHAPE(ClimaxUp ,full*0.9, 1, true,0,"square", 0.5, "red", "red");
			var RE8=DRAWSHAPE(ClimaxUp ,full*0.8, 1, true,0,"square", 0.5, "red", "red");
			var RE7= DRAWSHAPE(ClimaxUp ,full*0.7, 1, true,0,"square", 0.5, "red", "red");
			var RE6= DRAWSHAPE(ClimaxUp ,full*0.6, 1, true,0,"square", 0.5, "red", "red");
			var RE5= DRAWSHAPE(ClimaxUp ,full*0.5, 1, true,0,"square", 0.5, "red", "red");
			var RE4= DRAWSHAPE(ClimaxUp ,full*0.4, 1, true,0,"square", 0.5, "red", "red");
			var RE3= DRAWSHAPE(ClimaxUp ,full*0.3, 1, true,0,"square", 0.5, "red", "red");
			var RE2= DRAWSHAPE(ClimaxUp ,full*0.2, 1, true,0,"square", 0.5, "red", "red");
			var RE1=DRAWSHAPE(ClimaxUp,full*0.1, 1, true,0,"square", 0.5, "red", "red");
			var WH10=DRAWSHAPE(ClimaxDown ,full, 1, true,0,"square", 0.5, "white", "white");
			var WH9=DRAWSHAPE(ClimaxDown ,full*0.9, 1, true,0,"square", 0.5, "white", "white");
			var WH8=DRAWSHAPE(ClimaxDown ,full*0.8, 1, true,0,"square", 0.5, "white", "white");
			var WH7=DRAWSHAPE(ClimaxDown ,full*0.7, 1, true,0,"square", 0.5, "white", "white");
			var WH6=DRAWSHAPE(ClimaxDown ,full*0.6, 1, true,0,"square", 0.5, "white", "white");
			var WH5= DRAWSHAPE(ClimaxDown ,full*0.5, 1, true,0,"square", 0.5, "white", "white");
			var WH4=DRAWSHAPE(ClimaxDown ,full*0.4, 1, true,0,"square", 0.5, "white", "white");
			var WH3=DRAWSHAPE(ClimaxDown ,full*0.3, 1, true,0,"square", 0.5, "white", "white");
			var WH2=DRAWSHAPE(ClimaxDown ,full*0.2, 1, true,0,"square", 0.5, "white", "white");
			var WH1=DRAWSHAPE(ClimaxDown ,full*0.1, 1, true,0,"square", 0.5, "white", "white");
			var GR10=DRAWSHAPE(Churn ,full, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR9=DRAWSHAPE(Churn ,full*0.9, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR8=DRAWSHAPE(Churn ,full*0.8, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR7=DRAWSHAPE(Churn ,full*0.7, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR6=DRAWSHAPE(Churn ,full*0.6, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR5=DRAWSHAPE(Churn ,full*0.5, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR4=DRAWSHAPE(Churn ,full*0.4, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR3=DRAWSHAPE(Churn ,full*0.3, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR2=DRAWSHAPE(Churn ,full*0.2, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR1=DRAWSHAPE(Churn ,full*0.1, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var PI10=DRAWSHAPE(ClimaxChurn ,full, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI9=DRAWSHAPE(ClimaxChurn ,full*0.9, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI8=DRAWSHAPE(ClimaxChurn ,full*0.8, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI7=DRAWSHAPE(ClimaxChurn ,full*0.7, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI6=DRAWSHAPE(ClimaxChurn ,full*0.6, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI5=DRAWSHAPE(ClimaxChurn ,full*0.5, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI4=DRAWSHAPE(ClimaxChurn ,full*0.4, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI3=DRAWSHAPE(ClimaxChurn ,full*0.3, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI2=DRAWSHAPE(ClimaxChurn ,full*0.2, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI1=DRAWSHAPE(ClimaxChurn ,full*0.1, 1, true,0,"square", 0.5, "magenta", "magenta");
			
			// Weak columns use half, reaching 1.5 above or -1.8 below, and each is ANDed with
			// no_cond; their numbering runs the other way from the strong set, with _1 at the full
			// half height.
			var YE1_w=DRAWSHAPE(LowVol_w & no_cond ,half, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE2_w=DRAWSHAPE(LowVol_w & no_cond ,half*0.9, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE3_w=DRAWSHAPE(LowVol_w & no_cond ,half*0.8, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE4_w=DRAWSHAPE(LowVol_w & no_cond ,half*0.7, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE5_w=DRAWSHAPE(LowVol_w & no_cond ,half*0.6, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE6_w=DRAWSHAPE(LowVol_w & no_cond ,half*0.5, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE7_w=DRAWSHAPE(LowVol_w & no_cond ,half*0.4, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE8_w=DRAWSHAPE(LowVol_w & no_cond ,half*0.3, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE9_w=DRAWSHAPE(LowVol_w & no_cond ,half*0.2, 1, true,0,"square", 0.5, "yellow", "yellow");
			var YE10_w=DRAWSHAPE(LowVol_w & no_cond ,half*0.1, 1, true,0,"square", 0.5, "yellow", "yellow");
			var RE1_w=DRAWSHAPE(ClimaxUp_w & no_cond ,half, 1, true,0,"square", 0.5, "red", "red");
			var RE2_w=DRAWSHAPE(ClimaxUp_w & no_cond ,half*0.9, 1, true,0,"square", 0.5, "red", "red");
			var RE3_w=DRAWSHAPE(ClimaxUp_w & no_cond ,half*0.8, 1, true,0,"square", 0.5, "red", "red");
			var RE4_w=DRAWSHAPE(ClimaxUp_w & no_cond ,half*0.7, 1, true,0,"square", 0.5, "red", "red");
			var RE5_w=DRAWSHAPE(ClimaxUp_w & no_cond ,half*0.6, 1, true,0,"square", 0.5, "red", "red");
			var RE6_w=DRAWSHAPE(ClimaxUp_w & no_cond ,half*0.5, 1, true,0,"square", 0.5, "red", "red");
			var RE7_w=DRAWSHAPE(ClimaxUp_w & no_cond ,half*0.4, 1, true,0,"square", 0.5, "red", "red");
			var RE8_w=DRAWSHAPE(ClimaxUp_w & no_cond ,half*0.3, 1, true,0,"square", 0.5, "red", "red");
			var RE9_w=DRAWSHAPE(ClimaxUp_w & no_cond ,half*0.2, 1, true,0,"square", 0.5, "red", "red");
			var RE10_w=DRAWSHAPE(ClimaxUp_w & no_cond ,half*0.1, 1, true,0,"square", 0.5, "red", "red");
			var WH1_w=DRAWSHAPE(ClimaxDown_w & no_cond,half, 1, true,0,"square", 0.5, "white", "white");
			var WH2_w=DRAWSHAPE(ClimaxDown_w & no_cond,half*0.9, 1, true,0,"square", 0.5, "white", "white");
			var WH3_w=DRAWSHAPE(ClimaxDown_w & no_cond,half*0.8, 1, true,0,"square", 0.5, "white", "white");
			var WH4_w=DRAWSHAPE(ClimaxDown_w & no_cond,half*0.7, 1, true,0,"square", 0.5, "white", "white");
			var WH5_w=DRAWSHAPE(ClimaxDown_w & no_cond,half*0.6, 1, true,0,"square", 0.5, "white", "white");
			var WH6_w=DRAWSHAPE(ClimaxDown_w & no_cond,half*0.5, 1, true,0,"square", 0.5, "white", "white");
			var WH7_w=DRAWSHAPE(ClimaxDown_w & no_cond,half*0.4, 1, true,0,"square", 0.5, "white", "white");
			var WH8_w=DRAWSHAPE(ClimaxDown_w & no_cond,half*0.3, 1, true,0,"square", 0.5, "white", "white");
			var WH9_w=DRAWSHAPE(ClimaxDown_w & no_cond,half*0.2, 1, true,0,"square", 0.5, "white", "white");
			var WH10_w=DRAWSHAPE(ClimaxDown_w & no_cond,half*0.1, 1, true,0,"square", 0.5, "white", "white");
			var GR1_w=DRAWSHAPE(Churn_w & no_cond ,half, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR2_w=DRAWSHAPE(Churn_w & no_cond ,half*0.9, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR3_w=DRAWSHAPE(Churn_w & no_cond ,half*0.8, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR4_w=DRAWSHAPE(Churn_w & no_cond ,half*0.7, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR5_w=DRAWSHAPE(Churn_w & no_cond ,half*0.6, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR6_w=DRAWSHAPE(Churn_w & no_cond ,half*0.5, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR7_w=DRAWSHAPE(Churn_w & no_cond ,half*0.4, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR8_w=DRAWSHAPE(Churn_w & no_cond ,half*0.3, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR9_w=DRAWSHAPE(Churn_w & no_cond ,half*0.2, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var GR10_w=DRAWSHAPE(Churn_w & no_cond ,half*0.1, 1, true,0,"square", 0.5, "limegreen", "limegreen");
			var PI1_w=DRAWSHAPE(ClimaxChurn_w & no_cond,half, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI2_w=DRAWSHAPE(ClimaxChurn_w & no_cond,half*0.9, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI3_w=DRAWSHAPE(ClimaxChurn_w & no_cond,half*0.8, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI4_w=DRAWSHAPE(ClimaxChurn_w & no_cond,half*0.7, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI5_w=DRAWSHAPE(ClimaxChurn_w & no_cond,half*0.6, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI6_w=DRAWSHAPE(ClimaxChurn_w & no_cond,half*0.5, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI7_w=DRAWSHAPE(ClimaxChurn_w & no_cond,half*0.4, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI8_w=DRAWSHAPE(ClimaxChurn_w & no_cond,half*0.3, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI9_w=DRAWSHAPE(ClimaxChurn_w & no_cond,half*0.2, 1, true,0,"square", 0.5, "magenta", "magenta");
			var PI10_w=DRAWSHAPE(ClimaxChurn_w & no_cond,half*0.1, 1, true,0,"square", 0.5, "magenta", "magenta");
			// White up triangles at 4.8 and at 0 on bars where CROSS(CLOSE, average) holds;
			// CLOSE-CLOSE builds each level as a series.
			var Up3 = DRAWSHAPE(
CROSS(CLOSE,HULLMA(CLOSE, 55)), CLOSE-CLOSE+4.8,1,true,0,"TRIANGLEUP", 1, "WHITE", "WHITE");
			var Up = DRAWSHAPE(
CROSS(CLOSE,HULLMA(CLOSE, 55)), CLOSE-CLOSE,1,true,0,"TRIANGLEUP", 1, "WHITE", "WHITE");

			// Same construction with the CROSS arguments reversed, placing a white down triangle
			// at -5.
			var Down = DRAWSHAPE(
CROSS(HULLMA(CLOSE, 55),CLOSE), CLOSE-CLOSE-5,1,true,0,"TRIANGLEDN", 1, "white", "white");

            // Array order sets the order of the outputs; series such as xz2, xz3, full, half and
            // the cond and value series are not listed, so they only feed the plotted ones.
            return new FormulaPackage(new FormulaData[]{d1,d2,d3,d4,fill1,fill2,fill3,fill4,fill5,fill6,d1a,d2a,d3a,d4a,UP2,DN2,YE10,YE9,YE8,YE7,YE6,YE5,YE4,YE3,YE2,YE1,RE10,RE9,RE8,RE7,RE6,RE5,RE4,RE3,RE2,RE1,WH10,WH9,WH8,WH7,WH6,WH5,WH4,WH3,WH2,WH1,GR10,GR9,GR8,GR7,GR6,GR5,GR4,GR3,GR2,GR1,PI10,PI9,PI8,PI7,PI6,PI5,PI4,PI3,PI2,PI1,YE1_w,YE2_w,YE3_w,YE4_w,YE5_w,YE6_w,YE7_w,YE8_w,YE9_w,YE10_w,RE1_w,RE2_w,RE3_w,RE4_w,RE5_w,RE6_w,RE7_w,RE8_w,RE9_w,RE10_w,WH1_w,WH2_w,WH3_w,WH4_w,WH5_w,WH6_w,WH7_w,WH8_w,WH9_w,WH10_w,GR1_w,GR2_w,GR3_w,GR4_w,GR5_w,GR6_w,GR7_w,GR8_w,GR9_w,GR10_w,PI1_w,PI2_w,PI3_w,PI4_w,PI5_w,PI6_w,PI7_w,PI8_w,PI9_w,PI10_w,Up3,Up,Down}, "");
        }

        public override string LongName => "";
        public override string Description => "";

    }
}
