/*
 * Builds a crossing signal from ten weighted moving averages of C, with periods 7, 14 and so on up
 * to 70. For each period, rises and falls of the average against the prior bar feed two BARSSINCE
 * counts, and their comparison gives a Long flag for the direction of the latest change. The ten
 * flags are summed and scaled into Total, from 0 to 100. A 3-bar MA smooths Total into TotalA, and
 * Event marks bars where Total crosses below TotalA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Declares no fields; each call to Run builds every series afresh from the provider passed in.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_7_Thru_70_XBS : FormulaBase
    {
        public override FormulaPackage Run( IDataProvider DP )
        {
            // Set before any series is built, so that the series below use the data passed to Run.
            DataProvider = DP;

            // A5 and B5 use strict comparisons with the value one bar back, so a bar where
            // WMA(C,7) is unchanged sets neither.
            FormulaData A5 = ( WMA( C, 7 ) > REF( WMA( C, 7 ), 1 ) ).SetName( "A5" );
            FormulaData B5 = ( WMA( C, 7 ) < REF( WMA( C, 7 ), 1 ) ).SetName( "B5" );
            // Long5 compares the bars since the latest rise with the bars since the latest fall: a
            // fall 1 bar ago and a rise 4 bars ago give 4 < 1, which is false, so this average is
            // in a falling state. Flat bars leave the flag as it was.
            FormulaData Long5 = ( BARSSINCE( A5 ) < BARSSINCE( B5 ) ).SetName( "Long5" ).SetAttrs( "ColorGreen" );
            FormulaData Short5 = ( BARSSINCE( A5 ) > BARSSINCE( B5 ) ).SetName( "Short5" ).SetAttrs( "ColorRed" );
            
            // Periods 14 through 70 follow the same pattern, each period 7 bars longer than the
            // one before.
            FormulaData A10 = ( WMA( C, 14 ) > REF( WMA( C, 14 ), 1 ) ).SetName( "A10" ); // is rising
            FormulaData B10 = ( WMA( C, 14 ) < REF( WMA( C, 14 ), 1 ) ).SetName( "B10" ); // is falling
            FormulaData Long10 = ( BARSSINCE( A10 ) < BARSSINCE( B10 ) ).SetName( "Long10" ).SetAttrs( "ColorGreen" );
            FormulaData Short10 = ( BARSSINCE( A10 ) > BARSSINCE( B10 ) ).SetName( "Short10" ).SetAttrs( "ColorRed" );

            FormulaData A15 = ( WMA( C, 21 ) > REF( WMA( C, 21 ), 1 ) ).SetName( "A15" ); // is rising
            FormulaData B15 = ( WMA( C, 21 ) < REF( WMA( C, 21 ), 1 ) ).SetName( "B15" ); // is falling
            FormulaData Long15 = ( BARSSINCE( A15 ) < BARSSINCE( B15 ) ).SetName( "Long15" ).SetAttrs( "ColorGreen" );
            FormulaData Short15 = ( BARSSINCE( A15 ) > BARSSINCE( B15 ) ).SetName( "Short15" ).SetAttrs( "ColorRed" );

            FormulaData A20 = ( WMA( C, 28 ) > REF( WMA( C, 28 ), 1 ) ).SetName( "A20" ); // is rising
            FormulaData B20 = ( WMA( C, 28 ) < REF( WMA( C, 28 ), 1 ) ).SetName( "B20" ); // is falling
            FormulaData Long20 = ( BARSSINCE( A20 ) < BARSSINCE( B20 ) ).SetName( "Long20" ).SetAttrs( "ColorGreen" );
            FormulaData Short20 = ( BARSSINCE( A20 ) > BARSSINCE( B20 ) ).SetName( "Short20" ).SetAttrs( "ColorRed" );

            FormulaData A25 = ( WMA( C, 35 ) > REF( WMA( C, 35 ), 1 ) ).SetName( "A25" ); // is rising
            FormulaData B25 = ( WMA( C, 35 ) < REF( WMA( C, 35 ), 1 ) ).SetName( "B25" ); // is falling
            FormulaData Long25 = ( BARSSINCE( A25 ) < BARSSINCE( B25 ) ).SetName( "Long25" ).SetAttrs( "ColorGreen" );
            FormulaData Short25 = ( BARSSINCE( A25 ) > BARSSINCE( B25 ) ).SetName( "Short25" ).SetAttrs( "ColorRed" );

            FormulaData A30 = ( WMA( C, 42 ) > REF( WMA( C, 42 ), 1 ) ).SetName( "A30" ); // is rising
            FormulaData B30 = ( WMA( C, 42 ) < REF( WMA( C, 42 ), 1 ) ).SetName( "B30" ); // is falling
            FormulaData Long30 = ( BARSSINCE( A30 ) < BARSSINCE( B30 ) ).SetName( "Long30" ).SetAttrs( "ColorGreen" );
            FormulaData Short30 = ( BARSSINCE( A30 ) > BARSSINCE( B30 ) ).SetName( "Short30" ).SetAttrs( "ColorRed" );

            FormulaData A35 = ( WMA( C, 49 ) > REF( WMA( C, 49 ), 1 ) ).SetName( "A35" ); // is rising
            FormulaData B35 = ( WMA( C, 49 ) < REF( WMA( C, 49 ), 1 ) ).SetName( "B35" ); // is falling
            FormulaData Long35 = ( BARSSINCE( A35 ) < BARSSINCE( B35 ) ).SetName( "Long35" ).SetAttrs( "ColorGreen" );
            FormulaData Short35 = ( BARSSINCE( A35 ) > BARSSINCE( B35 ) ).SetName( "Short35" ).SetAttrs( "ColorRed" );

            FormulaData A40 = ( WMA( C, 56 ) > REF( WMA( C, 56 ), 1 ) ).SetName( "A40" ); // is rising
            FormulaData B40 = ( WMA( C, 56 ) < REF( WMA( C, 56 ), 1 ) ).SetName( "B40" ); // is falling
            FormulaData Long40 = ( BARSSINCE( A40 ) < BARSSINCE( B40 ) ).SetName( "Long40" ).SetAttrs( "ColorGreen" );
            FormulaData Short40 = ( BARSSINCE( A40 ) > BARSSINCE( B40 ) ).SetName( "Short40" ).SetAttrs( "ColorRed" );

            FormulaData A45 = ( WMA( C, 63 ) > REF( WMA( C, 63 ), 1 ) ).SetName( "A45" ); // is rising
            FormulaData B45 = ( WMA( C, 63 ) < REF( WMA( C, 63 ), 1 ) ).SetName( "B45" ); // is falling
            FormulaData Long45 = ( BARSSINCE( A45 ) < BARSSINCE( B45 ) ).SetName( "Long45" ).SetAttrs( "ColorGreen" );
            FormulaData Short45 = ( BARSSINCE( A45 ) > BARSSINCE( B45 ) ).SetName( "Short45" ).SetAttrs( "ColorRed" );

            FormulaData A50 = ( WMA( C, 70 ) > REF( WMA( C, 70 ), 1 ) ).SetName( "A50" ); // is rising
            FormulaData B50 = ( WMA( C, 70 ) < REF( WMA( C, 70 ), 1 ) ).SetName( "B50" ); // is falling
            FormulaData Long50 = ( BARSSINCE( A50 ) < BARSSINCE( B50 ) ).SetName( "Long50" ).SetAttrs( "ColorGreen" );
            FormulaData Short50 = ( BARSSINCE( A50 ) > BARSSINCE( B50 ) ).SetName( "Short50" ).SetAttrs( "ColorRed" );

            // Flags count as 1 when true, so the sum is how many of the ten averages are in a Long
            // state; times 10, three of them give 30.
            FormulaData Total = ( Long5 + Long10 + Long15 + Long20 + Long25 +
                                  Long30 + Long35 + Long40 + Long45 + Long50 ) * 10f;
            Total.SetName( "Total" ).SetAttrs( "Width2,ColorBlack" );
            
            // TotalA is a 3-bar MA of Total, so it lags when Total steps; for example, Total
            // values of 60, 80 and 100 give a TotalA of 80 on the third bar.
            FormulaData TotalA = MA( Total, 3 );
            TotalA.SetName( "TotalA" ).SetAttrs( "Width2,ColorRed" );

            // The crossing is measured against the moving TotalA rather than a fixed level. After
            // Total 100 stands over TotalA 80, a next Total of 70 makes TotalA (80+100+70)/3 ≈
            // 83.3, so Total is now below it and that bar marks a crossing.
            FormulaData Event = ( CROSSBELOW( Total, TotalA ).SetName( "Event" ).SetAttrs( "ColorRed" ) );

            // Only Event is returned; Total and TotalA feed into it but are not placed in the
            // package.
            return new FormulaPackage( new FormulaData[] { Event }, "" );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
