/*
 * Scores price trend on each bar with twenty detrended price oscillators on the close, for periods
 * 3 to 60 in steps of 3. Each oscillator is reduced to a 0/1 flag, the flags are summed into a
 * score, and the score is smoothed. The code also derives a +1/-1/0 change signal per flag and
 * lagged copies of each flag. Everything is built inside Run, from the provider stored at its
 * start, and returned as one package whose order of series is fixed.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The "HK" category only groups this formula with others under that label; it has no effect on
	/// the calculation.
	/// </summary>
	[UserCategory( "HK" )]
	public class HK_Oracle_Bands_20_DPO_3_Thru_60_Template : FormulaBase
	{
		public HK_Oracle_Bands_20_DPO_3_Thru_60_Template() { }

		/// <summary>
		/// Builds every series as an expression over whole bar histories rather than looping over
		/// bars, so each variable below holds one value per bar.
		/// </summary>
		public override FormulaPackage Run( IDataProvider DP )
		{
			// The provider is stored before any series is built, because every later line uses the
			// base-class members C, CLOSE, MA and REF.
			DataProvider = DP;

			// Return back
			// Returns the value of an expression from a past bar, the specified number of bars back. n must be a positive integer constant.
			// Syntax
			// REF(X, n)
			// Arguments
			// X: The variable.
			// n: The number of bars back you want information from.
			// Example
			// REF(HIGH,3)
			//returns the high value from 3 bars ago.

			// IF Logical Function
			// Description
			// IF is a logical function that returns one value for a true condition, and another for a false condition.
			// Syntax
			// IF(E, 1, 2)
			// Arguments
			//E   : A logical expression,such as C>O or SMA(C,14,1)>70.
			//   IF(C>O,2,1)
			// This indicates if close price is higher than open price it will return value 2 else return 1.

			// MA Function
			// Description
			// Returns the average value of an expression over a number of bars back, n.
			// Syntax
			// MA(X, n)
			// Arguments
			// X : The expression you want to average.
			// n : The number of bars back that you want to average.
			// Example
			// MA(C, 50)
			// Returns the average of the close for the past 50 bars.

			// Indicators
			var DPO11 = C - REF( MA( CLOSE, 3 ), 2 );
			// Each oscillator subtracts from the current close a moving average taken some bars
			// back, with the shift equal to period/2 + 1 in integer division (3 gives 2, 6 gives
			// 4, 9 gives 5). For example, if the closes two, three and four bars back are 12, 11
			// and 10, the 3-bar average two bars back is 11, and a current close of 13 gives DPO1
			// = 2.
			DPO11.Name = "DPO1";

			var DPO22 = C - REF( MA( CLOSE, 6 ), 4 );
			DPO22.Name = "DPO2";

			var DPO33 = C - REF( MA( CLOSE, 9 ), 5 );
			DPO33.Name = "DPO3";

			var DPO44 = C - REF( MA( CLOSE, 12 ), 7 );
			DPO44.Name = "DPO4";

			var DPO55 = C - REF( MA( CLOSE, 15 ), 8 );
			DPO55.Name = "DPO5";

			var DPO66 = C - REF( MA( CLOSE, 18 ), 10 );
			DPO66.Name = "DPO6";

			var DPO77 = C - REF( MA( CLOSE, 21 ), 11 );
			DPO77.Name = "DPO7";

			var DPO88 = C - REF( MA( CLOSE, 24 ), 13 );
			DPO88.Name = "DPO8";

			var DPO99 = C - REF( MA( CLOSE, 27 ), 14 );
			DPO99.Name = "DPO9";

			var DPO1010 = C - REF( MA( CLOSE, 30 ), 16 );
			DPO1010.Name = "DPO10";

			var DPO1111 = C - REF( MA( CLOSE, 33 ), 17 );
			DPO1111.Name = "DPO11";

			var DPO1212 = C - REF( MA( CLOSE, 36 ), 19 );
			DPO1212.Name = "DPO12";

			var DPO1313 = C - REF( MA( CLOSE, 39 ), 20 );
			DPO1313.Name = "DPO13";

			var DPO1414 = C - REF( MA( CLOSE, 42 ), 22 );
			DPO1414.Name = "DPO14";

			var DPO1515 = C - REF( MA( CLOSE, 45 ), 23 );
			DPO1515.Name = "DPO15";

			var DPO1616 = C - REF( MA( CLOSE, 48 ), 25 );
			DPO1616.Name = "DPO16";

			var DPO1717 = C - REF( MA( CLOSE, 51 ), 26 );
			DPO1717.Name = "DPO17";

			var DPO1818 = C - REF( MA( CLOSE, 54 ), 28 );
			DPO1818.Name = "DPO18";

			var DPO1919 = C - REF( MA( CLOSE, 57 ), 29 );
			DPO1919.Name = "DPO19";

			// The longest lookback is a 60-bar average ending 31 bars back, so this oscillator
			// needs the most history of the twenty.
			var DPO2020 = C - REF( MA( CLOSE, 60 ), 31 );
			DPO2020.Name = "DPO20";


			// Value is 1 if DPO 1 is at or above zero else its 0
			var A1 = IF( DPO11 >= 0, 1, 0 );
			// A flag is 1 when the close is at or above its shifted average and 0 otherwise; a DPO
			// of exactly zero counts as 1. The DPO series themselves are not returned, only these
			// flags and what is derived from them.
			A1.Name = "A1";
			var A2 = IF( DPO22 >= 0, 1, 0 );
			A2.Name = "A2";
			var A3 = IF( DPO33 >= 0, 1, 0 );
			A3.Name = "A3";
			var A4 = IF( DPO44 >= 0, 1, 0 );
			A4.Name = "A4";
			var A5 = IF( DPO55 >= 0, 1, 0 );
			A5.Name = "A5";
			var A6 = IF( DPO66 >= 0, 1, 0 );
			A6.Name = "A6";
			var A7 = IF( DPO77 >= 0, 1, 0 );
			A7.Name = "A7";
			var A8 = IF( DPO88 >= 0, 1, 0 );
			A8.Name = "A8";
			var A9 = IF( DPO99 >= 0, 1, 0 );
			A9.Name = "A9";
			var A10 = IF( DPO1010 >= 0, 1, 0 );
			A10.Name = "A10";
			var A11 = IF( DPO1111 >= 0, 1, 0 );
			A11.Name = "A11";
			var A12 = IF( DPO1212 >= 0, 1, 0 );
			A12.Name = "A12";
			var A13 = IF( DPO1313 >= 0, 1, 0 );
			A13.Name = "A13";
			var A14 = IF( DPO1414 >= 0, 1, 0 );
			A14.Name = "A14";
			var A15 = IF( DPO1515 >= 0, 1, 0 );
			A15.Name = "A15";
			var A16 = IF( DPO1616 >= 0, 1, 0 );
			A16.Name = "A16";
			var A17 = IF( DPO1717 >= 0, 1, 0 );
			A17.Name = "A17";
			var A18 = IF( DPO1818 >= 0, 1, 0 );
			A18.Name = "A18";
			var A19 = IF( DPO1919 >= 0, 1, 0 );
			A19.Name = "A19";
			var A20 = IF( DPO2020 >= 0, 1, 0 );
			A20.Name = "A20";

			// Adding all DPO flags together, scaled by 2.5, for a final total
			var Total1 = ( A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20 ) * 2.5;
			// With twenty flags each weighted 2.5, the score runs from 0 (every oscillator below
			// zero) to 50 (all at or above zero); for example, 12 flags set gives 30. Changing the
			// number of oscillators changes this range unless the weight changes too.
			Total1.Name = "Total";
			// Drawn wider and in black so it stands apart from the smoothed line below.
			Total1.SetAttrs( "Width2,ColorBlack" );

			// A plain 3-bar average of the score; for example, totals of 30, 35 and 40 on the last
			// three bars give 35. It is drawn in red so the two lines can be compared.
			var TotalMA1 = MA( Total1, 3 );
			TotalMA1.Name = "TotalA";
			TotalMA1.SetAttrs( "Width2,ColorRed" );


			// Gives +1 on the bar where the flag turns on (0 on the previous bar, 1 now), -1 on
			// the bar where it turns off, and 0 while it holds steady. The & combines the two
			// per-bar comparisons into one condition, and the inner IF is evaluated only as the
			// outer false branch, so a bar can never be both +1 and -1. The fully qualified IF is
			// the same base-class function used unqualified above.
			FormulaData A1Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A1 == 1 & REF( A1, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A1 == 0 & REF( A1, 1 ) == 1, -1, 0 ) );
			A1Sig.Name = "A1Sig";
			// Same turn-on/turn-off rule as A1Sig, applied to each remaining flag in turn up to
			// A20.
			FormulaData A2Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A2 == 1 & REF( A2, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A2 == 0 & REF( A2, 1 ) == 1, -1, 0 ) );
			A2Sig.Name = "A2Sig";
			FormulaData A3Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A3 == 1 & REF( A3, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A3 == 0 & REF( A3, 1 ) == 1, -1, 0 ) );
			A3Sig.Name = "A3Sig";
			FormulaData A4Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A4 == 1 & REF( A4, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A4 == 0 & REF( A4, 1 ) == 1, -1, 0 ) );
			A4Sig.Name = "A4Sig";
			FormulaData A5Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A5 == 1 & REF( A5, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A5 == 0 & REF( A5, 1 ) == 1, -1, 0 ) );
			A5Sig.Name = "A5Sig";
			FormulaData A6Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A6 == 1 & REF( A6, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A6 == 0 & REF( A6, 1 ) == 1, -1, 0 ) );
			A6Sig.Name = "A6Sig";
			FormulaData A7Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A7 == 1 & REF( A7, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A7 == 0 & REF( A7, 1 ) == 1, -1, 0 ) );
			A7Sig.Name = "A7Sig";
			FormulaData A8Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A8 == 1 & REF( A8, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A8 == 0 & REF( A8, 1 ) == 1, -1, 0 ) );
			A8Sig.Name = "A8Sig";
			FormulaData A9Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A9 == 1 & REF( A9, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A9 == 0 & REF( A9, 1 ) == 1, -1, 0 ) );
			A9Sig.Name = "A9Sig";
			FormulaData A10Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A10 == 1 & REF( A10, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A10 == 0 & REF( A10, 1 ) == 1, -1, 0 ) );
			A10Sig.Name = "A10Sig";
			FormulaData A11Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A11 == 1 & REF( A11, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A11 == 0 & REF( A11, 1 ) == 1, -1, 0 ) );
			A11Sig.Name = "A11Sig";
			FormulaData A12Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A12 == 1 & REF( A12, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A12 == 0 & REF( A12, 1 ) == 1, -1, 0 ) );
			A12Sig.Name = "A12Sig";
			FormulaData A13Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A13 == 1 & REF( A13, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A13 == 0 & REF( A13, 1 ) == 1, -1, 0 ) );
			A13Sig.Name = "A13Sig";
			FormulaData A14Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A14 == 1 & REF( A14, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A14 == 0 & REF( A14, 1 ) == 1, -1, 0 ) );
			A14Sig.Name = "A14Sig";
			FormulaData A15Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A15 == 1 & REF( A15, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A15 == 0 & REF( A15, 1 ) == 1, -1, 0 ) );
			A15Sig.Name = "A15Sig";
			FormulaData A16Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A16 == 1 & REF( A16, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A16 == 0 & REF( A16, 1 ) == 1, -1, 0 ) );
			A16Sig.Name = "A16Sig";
			FormulaData A17Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A17 == 1 & REF( A17, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A17 == 0 & REF( A17, 1 ) == 1, -1, 0 ) );
			A17Sig.Name = "A17Sig";
			FormulaData A18Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A18 == 1 & REF( A18, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A18 == 0 & REF( A18, 1 ) == 1, -1, 0 ) );
			A18Sig.Name = "A18Sig";
			FormulaData A19Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A19 == 1 & REF( A19, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A19 == 0 & REF( A19, 1 ) == 1, -1, 0 ) );
			A19Sig.Name = "A19Sig";
			FormulaData A20Sig = JalveVel.Edge.Scripting.FormulaBase.IF( A20 == 1 & REF( A20, 1 ) == 0, 1, JalveVel.Edge.Scripting.FormulaBase.IF( A20 == 0 & REF( A20, 1 ) == 1, -1, 0 ) );
			A20Sig.Name = "A20Sig";
		
			// One-bar and two-bar lagged copies of each flag are exported, so a consumer can read
			// the last three states of every oscillator on the current bar without building its
			// own REF. Together with the current flag they show, for example, 0, 0, 1 as a flag
			// that has just switched on.
			var R1A1 = REF( A1, 1 );
			R1A1.Name = "R1A1";
			var R2A1 = REF( A1, 2 );
			R2A1.Name = "R2A1";
			var R1A2 = REF( A2, 1 );
			R1A2.Name = "R1A2";
			var R2A2 = REF( A2, 2 );
			R2A2.Name = "R2A2";
			var R1A3 = REF( A3, 1 );
			R1A3.Name = "R1A3";
			var R2A3 = REF( A3, 2 );
			R2A3.Name = "R2A3";
			var R1A4 = REF( A4, 1 );
			R1A4.Name = "R1A4";
			var R2A4 = REF( A4, 2 );
			R2A4.Name = "R2A4";
			var R1A5 = REF( A5, 1 );
			R1A5.Name = "R1A5";
			var R2A5 = REF( A5, 2 );
			R2A5.Name = "R2A5";
			var R1A6 = REF( A6, 1 );
			R1A6.Name = "R1A6";
			var R2A6 = REF( A6, 2 );
			R2A6.Name = "R2A6";
			var R1A7 = REF( A7, 1 );
			R1A7.Name = "R1A7";
			var R2A7 = REF( A7, 2 );
			R2A7.Name = "R2A7";
			var R1A8 = REF( A8, 1 );
			R1A8.Name = "R1A8";
			var R2A8 = REF( A8, 2 );
			R2A8.Name = "R2A8";
			var R1A9 = REF( A9, 1 );
			R1A9.Name = "R1A9";
			var R2A9 = REF( A9, 2 );
			R2A9.Name = "R2A9";
			var R1A10 = REF( A10, 1 );
			R1A10.Name = "R1A10";
			var R2A10 = REF( A10, 2 );
			R2A10.Name = "R2A10";
			var R1A11 = REF( A11, 1 );
			R1A11.Name = "R1A11";
			var R2A11 = REF( A11, 2 );
			R2A11.Name = "R2A11";
			var R1A12 = REF( A12, 1 );
			R1A12.Name = "R1A12";
			var R2A12 = REF( A12, 2 );
			R2A12.Name = "R2A12";
			var R1A13 = REF( A13, 1 );
			R1A13.Name = "R1A13";
			var R2A13 = REF( A13, 2 );
			R2A13.Name = "R2A13";
			var R1A14 = REF( A14, 1 );
			R1A14.Name = "R1A14";
			var R2A14 = REF( A14, 2 );
			R2A14.Name = "R2A14";
			var R1A15 = REF( A15, 1 );
			R1A15.Name = "R1A15";
			var R2A15 = REF( A15, 2 );
			R2A15.Name = "R2A15";
			var R1A16 = REF( A16, 1 );
			R1A16.Name = "R1A16";
			var R2A16 = REF( A16, 2 );
			R2A16.Name = "R2A16";
			var R1A17 = REF( A17, 1 );
			R1A17.Name = "R1A17";
			var R2A17 = REF( A17, 2 );
			R2A17.Name = "R2A17";
			var R1A18 = REF( A18, 1 );
			R1A18.Name = "R1A18";
			var R2A18 = REF( A18, 2 );
			R2A18.Name = "R2A18";
			var R1A19 = REF( A19, 1 );
			R1A19.Name = "R1A19";
			var R2A19 = REF( A19, 2 );
			R2A19.Name = "R2A19";
			var R1A20 = REF( A20, 1 );
			R1A20.Name = "R1A20";
			var R2A20 = REF( A20, 2 );
			R2A20.Name = "R2A20";

			// The package holds 82 series in this order: the 20 flags, Total, TotalA, the 20
			// change signals, then 40 lag series interleaved as R1 and R2 per flag. Anything that
			// reads these series by position depends on this order, so new series are safest
			// appended at the end.
			return new FormulaPackage( new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total1, TotalMA1, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "" );
		}

		/// <summary>
		/// Display name reported to the host.
		/// </summary>
		public override string LongName
		{
			get { return "Template"; }
		}

		/// <summary>
		/// No description text is supplied.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
