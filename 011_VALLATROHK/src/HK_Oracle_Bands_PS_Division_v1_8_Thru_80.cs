/*
 * Builds a chart overlay that checks ten price-slope measures and shows whether each one is in a
 * long state, plus a combined score. Each measure is SLOPELR of the close over a lookback divided
 * by the close. The lookbacks run from 8 to 80 in steps of 8. Each measure is compared with its
 * own 5-bar MA, and BARSSINCE on the two comparisons decides which side crossed more recently. The
 * ten long flags are summed into Total and smoothed into TotalA. They also pick the colour of ten
 * stacked horizontal strips, laid out between fixed levels from 100 down to 0. Every series is
 * built inside Run in dependency order, and only the plotted ones are returned.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Puts the formula in the "HK" user category; the class has no fields, so every value lives in
    /// locals of Run.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute( "HK" )]
    public class HK_Oracle_Bands_PS_Division_v1_8_Thru_80 : FormulaBase
    {
        /// <summary>
        /// Has nothing to set up, because Run recomputes every series from the provider it is
        /// given.
        /// </summary>
        public HK_Oracle_Bands_PS_Division_v1_8_Thru_80()
        {
        }

        /// <summary>
        /// Builds all series in one pass and returns only the 42 shown on the chart. The slope,
        /// comparison, short and band series stay local and only feed the returned ones.
        /// </summary>
        public override FormulaPackage Run( IDataProvider DP )
        {
            // This runs before any series is built, because everything below starts from C and the
            // base-class functions.
            this.DataProvider = DP;

            // Each measure uses six locals: a slope value, an above flag, a below flag, a long
            // flag, a short flag and a strip. The numeric suffixes (5 to 50) number the ten
            // measures, and the real lookback of suffix n is 8·n/5 bars.
            FormulaData variable1, variable2, variable3, variable4, variable5,
                long5, short5,
                variable51, variable101, variable151, variable201, variable251,
                aboveClose5, belowClose5, aboveClose10, belowClose10, aboveClose15, belowClose15,
                aboveClose20, belowClose20, aboveClose25, belowClose25, aboveClose30, belowClose30,
                aboveClose35, belowClose35, aboveClose40, belowClose40, aboveClose45, belowClose45,
                aboveClose50, belowClose50, long10, short10, long15, short15, long20, short20,
                long25, short25, long30, short30, long35, short35, long40, short40,
                long45, short45, long50, short50,
                Total, TotalA, width, lowest, highest, BandWidth, band1, band2, band3, band4,
                band5, band6, band7, band8, band9, band10, band11,
                track1_Long5, track2_Long5, FillThis_Long5, Fill2_Long5,
                track1_Long10, track2_Long10, FillThis_Long10, Fill2_Long10,
                track1_Long15, track2_Long15, FillThis_Long15, Fill2_Long15,
                track1_Long20, track2_Long20, FillThis_Long20, Fill2_Long20,
                track1_Long25, track2_Long25, FillThis_Long25, Fill2_Long25,
                track1_Long30, track2_Long30, FillThis_Long30, Fill2_Long30,
                track1_Long35, track2_Long35, FillThis_Long35, Fill2_Long35,
                track1_Long40, track2_Long40, FillThis_Long40, Fill2_Long40,
                track1_Long45, track2_Long45, FillThis_Long45, Fill2_Long45,
                track1_Long50, track2_Long50, FillThis_Long50, Fill2_Long50;

            // Dividing by C makes the value relative to the price level, so measures from cheap
            // and expensive instruments are on a similar scale. With a lookback of 8 this is the
            // shortest of the ten measures.
            variable1 = SLOPELR( C, 8 ) / C; //SLOPE OF THIS BAR ACCROSS THE SELECTED AVERAGE DAYS
            variable1.Name = "Var5";

            // The MA here is taken over the slope series, not the price, and uses the same 5 bars
            // for all ten measures.
            aboveClose5 = variable1 > MA( variable1, 5 ); //TRUE WHEN SLOPE IS ABOVE IT'S OWN AVERAGE
            aboveClose5.Name = "A5";

            // This uses strict comparisons, so on a bar where the slope equals its average both A5
            // and B5 are false.
            belowClose5 = variable1 < MA( variable1, 5 ); //TRUE WHEN SLOPE IS BELOW IT'S OWN AVERAGE
            belowClose5.Name = "B5";

            // Long5 holds 1 while the latest bar with A5 true is more recent than the latest with
            // B5 true. For example, A5 true 2 bars ago and B5 true 6 bars ago gives 2 < 6, so
            // Long5 is 1. The state persists across bars where neither flag is set.
            long5 = BARSSINCE( aboveClose5 ) < BARSSINCE( belowClose5 ); //LONG SIGNAL
            long5.Name = "Long5";
            long5.SetAttrs( "ColorGreen" );

            // Short5 is the mirror test. When the two counts are equal, neither Long5 nor Short5
            // is 1. The short flags are never returned or reused below.
            short5 = BARSSINCE( aboveClose5 ) > BARSSINCE( belowClose5 ); //SHORT SIGNAL
            short5.Name = "Short5";
            short5.SetAttrs( "ColorRed" );

            // This is the second measure, with a lookback of 16 bars; its steps follow the same
            // pattern as the first.
            variable2 = SLOPELR( C, 16 ) / C; //SLOPE OF THIS BAR ACCROSS THE SELECTED AVERAGE DAYS
            variable2.Name = "Var10";

            aboveClose10 = variable2 > MA( variable2, 5 ); //TRUE WHEN SLOPE IS ABOVE IT'S OWN AVERAGE
            aboveClose10.Name = "A10";

            belowClose10 = variable2 < MA( variable2, 5 ); //TRUE WHEN SLOPE IS BELOW IT'S OWN AVERAGE
            belowClose10.Name = "B10";

            long10 = BARSSINCE( aboveClose10 ) < BARSSINCE( belowClose10 ); //LONG SIGNAL
            long10.Name = "Long10";
            long10.SetAttrs( "ColorGreen" );

            short10 = BARSSINCE( aboveClose10 ) > BARSSINCE( belowClose10 ); //SHORT SIGNAL
            short10.Name = "Short10";
            short10.SetAttrs( "ColorRed" );

            // This is the third measure, with a lookback of 24 bars.
            variable3 = SLOPELR( C, 24 ) / C; //SLOPE OF THIS BAR ACCROSS THE SELECTED AVERAGE DAYS
            variable3.Name = "Var15";

            aboveClose15 = variable3 > MA( variable3, 5 ); //TRUE WHEN SLOPE IS ABOVE IT'S OWN AVERAGE
            aboveClose15.Name = "A15";

            belowClose15 = variable3 < MA( variable3, 5 ); //TRUE WHEN SLOPE IS BELOW IT'S OWN AVERAGE
            belowClose15.Name = "B15";

            long15 = BARSSINCE( aboveClose15 ) < BARSSINCE( belowClose15 ); //LONG SIGNAL
            long15.Name = "Long15";
            long15.SetAttrs( "ColorGreen" );

            short15 = BARSSINCE( aboveClose15 ) > BARSSINCE( belowClose15 ); //SHORT SIGNAL
            short15.Name = "Short15";
            short15.SetAttrs( "ColorRed" );

            // This is the fourth measure, with a lookback of 32 bars.
            variable4 = SLOPELR( C, 32 ) / C; //SLOPE OF THIS BAR ACCROSS THE SELECTED AVERAGE DAYS
            variable4.Name = "Var20";

            aboveClose20 = variable4 > MA( variable4, 5 ); //TRUE WHEN SLOPE IS ABOVE IT'S OWN AVERAGE
            aboveClose20.Name = "A20";

            belowClose20 = variable4 < MA( variable4, 5 ); //TRUE WHEN SLOPE IS BELOW IT'S OWN AVERAGE
            belowClose20.Name = "B20";

            long20 = BARSSINCE( aboveClose20 ) < BARSSINCE( belowClose20 ); //LONG SIGNAL
            long20.Name = "Long20";
            long20.SetAttrs( "ColorGreen" );

            short20 = BARSSINCE( aboveClose20 ) > BARSSINCE( belowClose20 ); //SHORT SIGNAL
            short20.Name = "Short20";
            short20.SetAttrs( "ColorRed" );

            // This is the fifth measure, with a lookback of 40 bars.
            variable5 = SLOPELR( C, 40 ) / C; //SLOPE OF THIS BAR ACCROSS THE SELECTED AVERAGE DAYS
            variable5.Name = "Var25";

            aboveClose25 = variable5 > MA( variable5, 5 ); //TRUE WHEN SLOPE IS ABOVE IT'S OWN AVERAGE
            aboveClose25.Name = "A25";

            belowClose25 = variable5 < MA( variable5, 5 ); //TRUE WHEN SLOPE IS BELOW IT'S OWN AVERAGE
            belowClose25.Name = "B25";

            long25 = BARSSINCE( aboveClose25 ) < BARSSINCE( belowClose25 ); //LONG SIGNAL
            long25.Name = "Long25";
            long25.SetAttrs( "ColorGreen" );

            short25 = BARSSINCE( aboveClose25 ) > BARSSINCE( belowClose25 ); //SHORT SIGNAL
            short25.Name = "Short25";
            short25.SetAttrs( "ColorRed" );

            // This is the sixth measure, with a lookback of 48 bars.
            variable51 = SLOPELR( C, 48 ) / C; //SLOPE OF THIS BAR ACCROSS THE SELECTED AVERAGE DAYS
            variable51.Name = "Var30";

            aboveClose30 = variable51 > MA( variable51, 5 ); //TRUE WHEN SLOPE IS ABOVE IT'S OWN AVERAGE
            aboveClose30.Name = "A30";

            belowClose30 = variable51 < MA( variable51, 5 ); //TRUE WHEN SLOPE IS BELOW IT'S OWN AVERAGE
            belowClose30.Name = "B30";

            long30 = BARSSINCE( aboveClose30 ) < BARSSINCE( belowClose30 ); //LONG SIGNAL
            long30.Name = "Long30";
            long30.SetAttrs( "ColorGreen" );

            short30 = BARSSINCE( aboveClose30 ) > BARSSINCE( belowClose30 ); //SHORT SIGNAL
            short30.Name = "Short30";
            short30.SetAttrs( "ColorRed" );

            // This is the seventh measure, with a lookback of 56 bars.
            variable101 = SLOPELR( C, 56 ) / C; //SLOPE OF THIS BAR ACCROSS THE SELECTED AVERAGE DAYS
            variable101.Name = "Var35";

            aboveClose35 = variable101 > MA( variable101, 5 ); //TRUE WHEN SLOPE IS ABOVE IT'S OWN AVERAGE
            aboveClose35.Name = "A35";

            belowClose35 = variable101 < MA( variable101, 5 ); //TRUE WHEN SLOPE IS BELOW IT'S OWN AVERAGE
            belowClose35.Name = "B35";

            long35 = BARSSINCE( aboveClose35 ) < BARSSINCE( belowClose35 ); //LONG SIGNAL
            long35.Name = "Long35";
            long35.SetAttrs( "ColorGreen" );

            short35 = BARSSINCE( aboveClose35 ) > BARSSINCE( belowClose35 ); //SHORT SIGNAL
            short35.Name = "Short35";
            short35.SetAttrs( "ColorRed" );

            // This is the eighth measure, with a lookback of 64 bars.
            variable151 = SLOPELR( C, 64 ) / C; //SLOPE OF THIS BAR ACCROSS THE SELECTED AVERAGE DAYS
            variable151.Name = "Var40";

            aboveClose40 = variable151 > MA( variable151, 5 ); //TRUE WHEN SLOPE IS ABOVE IT'S OWN AVERAGE
            aboveClose40.Name = "A40";

            belowClose40 = variable151 < MA( variable151, 5 ); //TRUE WHEN SLOPE IS BELOW IT'S OWN AVERAGE
            belowClose40.Name = "B40";

            long40 = BARSSINCE( aboveClose40 ) < BARSSINCE( belowClose40 ); //LONG SIGNAL
            long40.Name = "Long40";
            long40.SetAttrs( "ColorGreen" );

            short40 = BARSSINCE( aboveClose40 ) > BARSSINCE( belowClose40 ); //SHORT SIGNAL
            short40.Name = "Short40";
            short40.SetAttrs( "ColorRed" );

            // This is the ninth measure, with a lookback of 72 bars.
            variable201 = SLOPELR( C, 72 ) / C; //SLOPE OF THIS BAR ACCROSS THE SELECTED AVERAGE DAYS
            variable201.Name = "Var45";

            aboveClose45 = variable201 > MA( variable201, 5 ); //TRUE WHEN SLOPE IS ABOVE IT'S OWN AVERAGE
            aboveClose45.Name = "A45";

            belowClose45 = variable201 < MA( variable201, 5 ); //TRUE WHEN SLOPE IS BELOW IT'S OWN AVERAGE
            belowClose45.Name = "B45";

            long45 = BARSSINCE( aboveClose45 ) < BARSSINCE( belowClose45 ); //LONG SIGNAL
            long45.Name = "Long45";
            long45.SetAttrs( "ColorGreen" );

            short45 = BARSSINCE( aboveClose45 ) > BARSSINCE( belowClose45 ); //SHORT SIGNAL
            short45.Name = "Short45";
            short45.SetAttrs( "ColorRed" );

            // This is the tenth and longest measure, with a lookback of 80 bars; its long flag
            // drives the bottom strip.
            variable251 = SLOPELR( C, 80 ) / C; //SLOPE OF THIS BAR ACCROSS THE SELECTED AVERAGE DAYS
            variable251.Name = "Var50";

            aboveClose50 = variable251 > MA( variable251, 5 ); //TRUE WHEN SLOPE IS ABOVE IT'S OWN AVERAGE
            aboveClose50.Name = "A50";

            belowClose50 = variable251 < MA( variable251, 5 ); //TRUE WHEN SLOPE IS BELOW IT'S OWN AVERAGE
            belowClose50.Name = "B50";

            long50 = BARSSINCE( aboveClose50 ) < BARSSINCE( belowClose50 ); //LONG SIGNAL
            long50.Name = "Long50";
            long50.SetAttrs( "ColorGreen" );

            short50 = BARSSINCE( aboveClose50 ) > BARSSINCE( belowClose50 ); //SHORT SIGNAL
            short50.Name = "Short50";
            short50.SetAttrs( "ColorRed" );

            // Each long flag is 1 or 0, so the sum counts the measures in a long state and the
            // factor of 10 scales it to 0–100. For example, 7 long measures give 7·10 = 70. Adding
            // or removing a measure changes this range and the band layout below.
            Total = ( long5 + long10 + long15 + long20 + long25 + long30 + long35 + long40 + long45 + long50 ) * 10;
            Total.Name = "Total";
            Total.SetAttrs( "Width2,ColorBlack" );

            // TotalA is a 3-bar MA of Total. It changes more slowly and is drawn in a different
            // colour, so crossings with Total show shifts in the count.
            TotalA = MA( Total, 3 );
            TotalA.Name = "TotalA";
            TotalA.SetAttrs( "Width2,ColorRed" );

            // There are eleven levels, so ten strips fit between them, one per measure.
            width = 11;
            width.Name = "width";

            lowest = 0;
            lowest.Name = "lowest";

            // The top level is 110, so the first band lands at 100, the top of Total's range.
            highest = 110;
            highest.Name = "highest";

            // With these constants the strip height is (110 − 0) / 11 = 10. Changing highest,
            // lowest or width moves every band at once.
            BandWidth = ( highest - lowest ) / width;
            BandWidth.Name = "BandWidth";

            // band1 is 110 − 10 = 100, and each later band is 10 lower. This gives band1..band11 =
            // 100, 90, …, 10, 0, and the strips line up with multiples of Total.
            band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs( "Width2,ColorBlack" );

            band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs( "Width2,ColorBlack" );

            band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs( "Width2,ColorBlack" );

            band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs( "Width2,ColorBlack" );

            band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs( "Width2,ColorBlack" );

            band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs( "Width2,ColorBlack" );

            band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs( "Width2,ColorBlack" );

            band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs( "Width2,ColorBlack" );

            band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs( "Width2,ColorBlack" );

            band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs( "Width2,ColorBlack" );

            // band11 is 0 with the current constants. It is the lower edge of the tenth strip and
            // is used only by the 80-bar measure.
            band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs( "Width2,ColorBlack" );

            // For each measure, the two tracks take the strip's upper and lower bands and swap
            // them depending on the long flag. When Long5 is 1, track1 is band1 (100) and track2
            // is band2 (90); otherwise they trade places. This keeps the fills below tied to the
            // same strip in both states.
            track1_Long5 = IF( long5 == 1, band1, band2 );
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs( " width2,ColorBlack" );

            track2_Long5 = IF( long5 == 1, band2, band1 );
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs( " width2,ColorBlack" );

            // Between the two tracks, the strip is filled with the first brush only on bars where
            // Long5 is 1.
            FillThis_Long5 = FILLRGN( long5 == 1, track1_Long5, track2_Long5 );
            FillThis_Long5.SetAttrs( "Brush#70008000" );

            // This fill uses the other brush whenever Long5 is 0. That covers both a short state
            // and bars where the two BARSSINCE counts are equal. Together with the fill above,
            // each bar of the strip gets exactly one of the two brushes.
            Fill2_Long5 = FILLRGN( long5 == 0, track1_Long5, track2_Long5 );
            Fill2_Long5.SetAttrs( "Brush#70800000" );

            // The second measure uses the strip from band2 (90) down to band3 (80). Each later
            // measure moves down one band, so strip k lies between band k and band k+1.
            track1_Long10 = IF( long10 == 1, band2, band3 );
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs( " width2,ColorBlack" );

            track2_Long10 = IF( long10 == 1, band3, band2 );
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs( " width2,ColorBlack" );

            FillThis_Long10 = FILLRGN( long10 == 1, track1_Long10, track2_Long10 );
            FillThis_Long10.SetAttrs( "Brush#70008000" );

            Fill2_Long10 = FILLRGN( long10 == 0, track1_Long10, track2_Long10 );
            Fill2_Long10.SetAttrs( "Brush#70800000" );

            track1_Long15 = IF( long15 == 1, band3, band4 );
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs( " width2,ColorBlack" );

            track2_Long15 = IF( long15 == 1, band4, band3 );
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs( " width2,ColorBlack" );

            FillThis_Long15 = FILLRGN( long15 == 1, track1_Long15, track2_Long15 );
            FillThis_Long15.SetAttrs( "Brush#70008000" );

            Fill2_Long15 = FILLRGN( long15 == 0, track1_Long15, track2_Long15 );
            Fill2_Long15.SetAttrs( "Brush#70800000" );

            track1_Long20 = IF( long20 == 1, band4, band5 );
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs( " width2,ColorBlack" );

            track2_Long20 = IF( long20 == 1, band5, band4 );
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs( " width2,ColorBlack" );

            FillThis_Long20 = FILLRGN( long20 == 1, track1_Long20, track2_Long20 );
            FillThis_Long20.SetAttrs( "Brush#70008000" );

            Fill2_Long20 = FILLRGN( long20 == 0, track1_Long20, track2_Long20 );
            Fill2_Long20.SetAttrs( "Brush#70800000" );

            track1_Long25 = IF( long25 == 1, band5, band6 );
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs( " width2,ColorBlack" );

            track2_Long25 = IF( long25 == 1, band6, band5 );
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs( " width2,ColorBlack" );
            // The fifth strip runs from band5 (60) to band6 (50).
            FillThis_Long25 = FILLRGN( long25 == 1, track1_Long25, track2_Long25 );
            FillThis_Long25.SetAttrs( "Brush#70008000" );

            Fill2_Long25 = FILLRGN( long25 == 0, track1_Long25, track2_Long25 );
            Fill2_Long25.SetAttrs( "Brush#70800000" );

            track1_Long30 = IF( long30 == 1, band6, band7 );
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs( " width2,ColorBlack" );

            track2_Long30 = IF( long30 == 1, band7, band6 );
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs( " width2,ColorBlack" );

            FillThis_Long30 = FILLRGN( long30 == 1, track1_Long30, track2_Long30 );
            FillThis_Long30.SetAttrs( "Brush#70008000" );

            Fill2_Long30 = FILLRGN( long30 == 0, track1_Long30, track2_Long30 );
            Fill2_Long30.SetAttrs( "Brush#70800000" );

            track1_Long35 = IF( long35 == 1, band7, band8 );
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs( " width2,ColorBlack" );

            track2_Long35 = IF( long35 == 1, band8, band7 );
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs( " width2,ColorBlack" );

            FillThis_Long35 = FILLRGN( long35 == 1, track1_Long35, track2_Long35 );
            FillThis_Long35.SetAttrs( "Brush#70008000" );

            Fill2_Long35 = FILLRGN( long35 == 0, track1_Long35, track2_Long35 );
            Fill2_Long35.SetAttrs( "Brush#70800000" );

            track1_Long40 = IF( long40 == 1, band8, band9 );
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs( " width2,ColorBlack" );

            track2_Long40 = IF( long40 == 1, band9, band8 );
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs( " width2,ColorBlack" );

            FillThis_Long40 = FILLRGN( long40 == 1, track1_Long40, track2_Long40 );
            FillThis_Long40.SetAttrs( "Brush#70008000" );

            Fill2_Long40 = FILLRGN( long40 == 0, track1_Long40, track2_Long40 );
            Fill2_Long40.SetAttrs( "Brush#70800000" );

            track1_Long45 = IF( long45 == 1, band9, band10 );
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs( " width2,ColorBlack" );

            track2_Long45 = IF( long45 == 1, band10, band9 );
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs( " width2,ColorBlack" );

            FillThis_Long45 = FILLRGN( long45 == 1, track1_Long45, track2_Long45 );
            FillThis_Long45.SetAttrs( "Brush#70008000" );

            Fill2_Long45 = FILLRGN( long45 == 0, track1_Long45, track2_Long45 );
            Fill2_Long45.SetAttrs( "Brush#70800000" );

            // The last strip runs from band10 (10) to band11 (0), at the bottom of the 0–100
            // range.
            track1_Long50 = IF( long50 == 1, band10, band11 );
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs( " width2,ColorBlack" );

            track2_Long50 = IF( long50 == 1, band11, band10 );
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs( " width2,ColorBlack" );

            FillThis_Long50 = FILLRGN( long50 == 1, track1_Long50, track2_Long50 );
            FillThis_Long50.SetAttrs( "Brush#70008000" );

            Fill2_Long50 = FILLRGN( long50 == 0, track1_Long50, track2_Long50 );
            Fill2_Long50.SetAttrs( "Brush#70800000" );

            // Text visibility is turned off for all twenty track series. Total and TotalA are not
            // passed here, and neither are the fill series.
            SETTEXTVISIBLE( track1_Long5, false );
            SETTEXTVISIBLE( track2_Long5, false );

            SETTEXTVISIBLE( track1_Long10, false );
            SETTEXTVISIBLE( track2_Long10, false );

            SETTEXTVISIBLE( track1_Long15, false );
            SETTEXTVISIBLE( track2_Long15, false );

            SETTEXTVISIBLE( track1_Long20, false );
            SETTEXTVISIBLE( track2_Long20, false );

            SETTEXTVISIBLE( track1_Long25, false );
            SETTEXTVISIBLE( track2_Long25, false );

            SETTEXTVISIBLE( track1_Long30, false );
            SETTEXTVISIBLE( track2_Long30, false );

            SETTEXTVISIBLE( track1_Long35, false );
            SETTEXTVISIBLE( track2_Long35, false );

            SETTEXTVISIBLE( track1_Long40, false );
            SETTEXTVISIBLE( track2_Long40, false );

            SETTEXTVISIBLE( track1_Long45, false );
            SETTEXTVISIBLE( track2_Long45, false );

            SETTEXTVISIBLE( track1_Long50, false );
            SETTEXTVISIBLE( track2_Long50, false );

            // The first two series in the package are Total and TotalA. They are followed by
            // track1, track2 and the two fills for each measure, from the 8-bar measure down to
            // the 80-bar one. That makes 2 + 10·4 = 42 series.
            return new FormulaPackage( new FormulaData[] { Total, TotalA, track1_Long5,
                track2_Long5, FillThis_Long5, Fill2_Long5, track1_Long10, track2_Long10,
                FillThis_Long10, Fill2_Long10, track1_Long15, track2_Long15, FillThis_Long15,
                Fill2_Long15, track1_Long20, track2_Long20, FillThis_Long20, Fill2_Long20,
                track1_Long25, track2_Long25, FillThis_Long25, Fill2_Long25, track1_Long30,
                track2_Long30, FillThis_Long30, Fill2_Long30, track1_Long35, track2_Long35,
                FillThis_Long35, Fill2_Long35, track1_Long40, track2_Long40, FillThis_Long40,
                Fill2_Long40, track1_Long45, track2_Long45, FillThis_Long45, Fill2_Long45,
                track1_Long50, track2_Long50, FillThis_Long50, Fill2_Long50 }, "" );
        }

        /// <summary>
        /// The formula reports the short label "Bands" as its long name.
        /// </summary>
        public override String LongName => "Bands";

        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override String Description => "";
    }
}
