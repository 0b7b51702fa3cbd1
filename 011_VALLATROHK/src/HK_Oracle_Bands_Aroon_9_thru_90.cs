/*
 * Builds a chart indicator from ten Aroon periods, 9 through 90 in steps of 9. Each period becomes
 * a 0-or-1 flag that is 1 when its Aroon up line is at or above its down line. The flags are
 * summed into a 0–100 score, which is drawn with a 3-bar moving average and a fixed line at 50.
 * Each flag also gets its own horizontal strip between fixed levels running from 100 down to 0. A
 * strip is painted with one brush when its flag is 1 and another when it is 0, and the longest
 * period sits at the top. All series are built in one pass inside Run and returned together as a
 * single package.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory( "HK" )]
    public class HK_Oracle_Bands_Aroon_9_thru_90 : FormulaBase
    {
        /// <summary>
        /// Run assigns the provider before building anything, then derives every series from
        /// constants and Aroon lookups; the class itself keeps no fields of its own.
        /// </summary>
        public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP )
        {
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // With highest 110, lowest 0 and width 11, BandWidth is (110 − 0) / 11 = 10.
            FormulaData BandWidth = ( highest - lowest ) / width; BandWidth.Name = "BandWidth";
            // Each band steps down one BandWidth from the one before, giving band1 = 100, band2 =
            // 90 and so on to band11 = 0. The ten gaps between consecutive bands are the strips
            // filled below. Changing highest, lowest or width moves every strip. Because band1
            // already starts one BandWidth below highest, nothing is drawn between 100 and 110.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs( $"Width2,ColorBlack" );
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs( $"Width2,ColorBlack" );
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs( $"Width2,ColorBlack" );
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs( $"Width2,ColorBlack" );
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs( $"Width2,ColorBlack" );
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs( $"Width2,ColorBlack" );
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs( $"Width2,ColorBlack" );
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs( $"Width2,ColorBlack" );
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs( $"Width2,ColorBlack" );
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs( $"Width2,ColorBlack" );
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs( $"Width2,ColorBlack" );

            // Each flag is 1 when Aroon up minus Aroon down for its period is zero or positive,
            // and 0 otherwise, so a tie counts as up. The periods run 9, 18, … 90, while the names
            // A5 … A50 number the flags in steps of 5.
            FormulaData A5 = IF( FML( "Aroon(9)[UP]" ) - FML( "Aroon(9)[DOWN]" ) >= 0,1,0 ); A5.Name = "A5";
            FormulaData A10 = IF( FML( "Aroon(18)[UP]" ) - FML( "Aroon(18)[DOWN]" ) >= 0, 1, 0 ); A10.Name = "A10";
            FormulaData A15 = IF( FML( "Aroon(27)[UP]" ) - FML( "Aroon(27)[DOWN]" ) >= 0, 1, 0 ); A15.Name = "A15";
            FormulaData A20 = IF( FML( "Aroon(36)[UP]" ) - FML( "Aroon(36)[DOWN]" ) >= 0, 1, 0 ); A20.Name = "A20";
            FormulaData A25 = IF( FML( "Aroon(45)[UP]" ) - FML( "Aroon(45)[DOWN]" ) >= 0, 1, 0 ); A25.Name = "A25";
            FormulaData A30 = IF( FML( "Aroon(54)[UP]" ) - FML( "Aroon(54)[DOWN]" ) >= 0, 1, 0 ); A30.Name = "A30";
            FormulaData A35 = IF( FML( "Aroon(63)[UP]" ) - FML( "Aroon(63)[DOWN]" ) >= 0, 1, 0 ); A35.Name = "A35";
            FormulaData A40 = IF( FML( "Aroon(72)[UP]" ) - FML( "Aroon(72)[DOWN]" ) >= 0, 1, 0 ); A40.Name = "A40";
            FormulaData A45 = IF( FML( "Aroon(81)[UP]" ) - FML( "Aroon(81)[DOWN]" ) >= 0, 1, 0 ); A45.Name = "A45";
            FormulaData A50 = IF( FML( "Aroon(90)[UP]" ) - FML( "Aroon(90)[DOWN]" ) >= 0, 1, 0 ); A50.Name = "A50";

            // The ten flags sum to 0–10, so multiplying by 10 gives a score from 0 to 100 in steps
            // of 10; for example, seven flags at 1 give 70.
            FormulaData Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10; Total.Name = "Total"; Total.SetAttrs( "Width3,ColorBlack" );
            // Smooths the score over the last 3 bars; for example, scores of 60, 70 and 80 average
            // to 70.
            FormulaData TotalA = MA( Total, 3 ); TotalA.Name = "TotalA"; TotalA.SetAttrs( "Width3,ColorRed" );
            // Constant reference line at 50, the score reached when exactly five of the ten flags
            // are 1.
            FormulaData Num = 50; Num.SetAttrs( $" Color#FF000000,Width2,Label50" );

            // The A50 flag (period 90) owns the top strip, between band1 (100) and band2 (90).
            // When the flag is 1, track1 takes the upper edge and track2 the lower; when it is 0
            // they swap. Both tracks therefore always span the same strip, and only which series
            // holds which edge changes.
            FormulaData track1_AR50 = IF( A50 == 1, band1, band2 ); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs( $"width2,ColorBlack" );
            FormulaData track2_AR50 = IF( A50 == 1, band2, band1 ); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs( $"width2,ColorBlack" );
            // The two fills use opposite conditions on the same flag, so on any bar exactly one of
            // them paints the strip: the first brush when the flag is 1, the second when it is 0.
            FormulaData RGN_50U = FILLRGN( A50 == 1, track1_AR50, track2_AR50 ); RGN_50U.SetAttrs( $"Brush#70008000" );
            FormulaData RGN_50D = FILLRGN( A50 == 0, track1_AR50, track2_AR50 ); RGN_50D.SetAttrs( $"Brush#70800000" );

            // Each following block repeats the same pattern one strip lower: A45 uses band2–band3
            // (90–80), and so on. Adding or removing a period means shifting the bands and blocks
            // in this same top-to-bottom order.
            FormulaData track1_AR45 = IF( A45 == 1, band2, band3 ); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs( $"width2,ColorBlack" );
            FormulaData track2_AR45 = IF( A45 == 1, band3, band2 ); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs( $"width2,ColorBlack" );
            FormulaData RGN_45U = FILLRGN( A45 == 1, track1_AR45, track2_AR45 ); RGN_45U.SetAttrs( $"Brush#70008000" );
            FormulaData RGN_45D = FILLRGN( A45 == 0, track1_AR45, track2_AR45 ); RGN_45D.SetAttrs( $"Brush#70800000" );

            FormulaData track1_AR40 = IF( A40 == 1, band3, band4 ); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs( $"width2,ColorBlack" );
            FormulaData track2_AR40 = IF( A40 == 1, band4, band3 ); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs( $"width2,ColorBlack" );
            FormulaData RGN_40U = FILLRGN( A40 == 1, track1_AR40, track2_AR40 ); RGN_40U.SetAttrs( $"Brush#70008000" );
            FormulaData RGN_40D = FILLRGN( A40 == 0, track1_AR40, track2_AR40 ); RGN_40D.SetAttrs( $"Brush#70800000" );

            FormulaData track1_AR35 = IF( A35 == 1, band4, band5 ); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs( $"width2,ColorBlack" );
            FormulaData track2_AR35 = IF( A35 == 1, band5, band4 ); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs( $"width2,ColorBlack" );
            FormulaData RGN_35U = FILLRGN( A35 == 1, track1_AR35, track2_AR35 ); RGN_35U.SetAttrs( $"Brush#70008000" );
            FormulaData RGN_35D = FILLRGN( A35 == 0, track1_AR35, track2_AR35 ); RGN_35D.SetAttrs( $"Brush#70800000" );

            FormulaData track1_AR30 = IF( A30 == 1, band5, band6 ); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs( $"width2,ColorBlack" );
            FormulaData track2_AR30 = IF( A30 == 1, band6, band5 ); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs( $"width2,ColorBlack" );
            FormulaData RGN_30U = FILLRGN( A30 == 1, track1_AR30, track2_AR30 ); RGN_30U.SetAttrs( $"Brush#70008000" );
            FormulaData RGN_30D = FILLRGN( A30 == 0, track1_AR30, track2_AR30 ); RGN_30D.SetAttrs( $"Brush#70800000" );

            FormulaData track1_AR25 = IF( A25 == 1, band6, band7 ); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs( $"width2,ColorBlack" );
            FormulaData track2_AR25 = IF( A25 == 1, band7, band6 ); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs( $"width2,ColorBlack" );
            FormulaData RGN_25U = FILLRGN( A25 == 1, track1_AR25, track2_AR25 ); RGN_25U.SetAttrs( $"Brush#70008000" );
            FormulaData RGN_25D = FILLRGN( A25 == 0, track1_AR25, track2_AR25 ); RGN_25D.SetAttrs( $"Brush#70800000" );

            FormulaData track1_AR20 = IF( A20 == 1, band7, band8 ); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs( $"width2,ColorBlack" );
            FormulaData track2_AR20 = IF( A20 == 1, band8, band7 ); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs( $"width2,ColorBlack" );
            FormulaData RGN_20U = FILLRGN( A20 == 1, track1_AR20, track2_AR20 ); RGN_20U.SetAttrs( $"Brush#70008000" );
            FormulaData RGN_20D = FILLRGN( A20 == 0, track1_AR20, track2_AR20 ); RGN_20D.SetAttrs( $"Brush#70800000" );

            FormulaData track1_AR15 = IF( A15 == 1, band8, band9 ); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs( $"width2,ColorBlack" );
            FormulaData track2_AR15 = IF( A15 == 1, band9, band8 ); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs( $"width2,ColorBlack" );
            FormulaData RGN_15U = FILLRGN( A15 == 1, track1_AR15, track2_AR15 ); RGN_15U.SetAttrs( $"Brush#70008000" );
            FormulaData RGN_15D = FILLRGN( A15 == 0, track1_AR15, track2_AR15 ); RGN_15D.SetAttrs( $"Brush#70800000" );

            FormulaData track1_AR10 = IF( A10 == 1, band9, band10 ); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs( $"width2,ColorBlack" );
            FormulaData track2_AR10 = IF( A10 == 1, band10, band9 ); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs( $"width2,ColorBlack" );
            FormulaData RGN_10U = FILLRGN( A10 == 1, track1_AR10, track2_AR10 ); RGN_10U.SetAttrs( $"Brush#70008000" );
            FormulaData RGN_10D = FILLRGN( A10 == 0, track1_AR10, track2_AR10 ); RGN_10D.SetAttrs( $"Brush#70800000" );

            // The shortest period, 9, fills the bottom strip, from band10 (10) down to band11 (0).
            FormulaData track1_AR5 = IF( A5 == 1, band10, band11 ); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs( $"width2,ColorBlack" );
            FormulaData track2_AR5 = IF( A5 == 1, band11, band10 ); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs( $"width2,ColorBlack" );
            FormulaData RGN_5U = FILLRGN( A5 == 1, track1_AR5, track2_AR5 ); RGN_5U.SetAttrs( $"Brush#70008000" );
            FormulaData RGN_5D = FILLRGN( A5 == 0, track1_AR5, track2_AR5 ); RGN_5D.SetAttrs( $"Brush#70800000" );

            // Text display is switched off for all twenty track series; the fill, score and
            // reference series are not passed here.
            SETTEXTVISIBLE( track1_AR5, false );
            SETTEXTVISIBLE( track2_AR5, false );

            SETTEXTVISIBLE( track1_AR10, false );
            SETTEXTVISIBLE( track2_AR10, false );

            SETTEXTVISIBLE( track1_AR15, false );
            SETTEXTVISIBLE( track2_AR15, false );

            SETTEXTVISIBLE( track1_AR20, false );
            SETTEXTVISIBLE( track2_AR20, false );

            SETTEXTVISIBLE( track1_AR25, false );
            SETTEXTVISIBLE( track2_AR25, false );

            SETTEXTVISIBLE( track1_AR30, false );
            SETTEXTVISIBLE( track2_AR30, false );

            SETTEXTVISIBLE( track1_AR35, false );
            SETTEXTVISIBLE( track2_AR35, false );

            SETTEXTVISIBLE( track1_AR40, false );
            SETTEXTVISIBLE( track2_AR40, false );

            SETTEXTVISIBLE( track1_AR45, false );
            SETTEXTVISIBLE( track2_AR45, false );

            SETTEXTVISIBLE( track1_AR50, false );
            SETTEXTVISIBLE( track2_AR50, false );


            // The output lists the three score lines first, then each strip's two tracks and two
            // fills, from the top strip to the bottom. The band and flag series are not returned
            // themselves; they serve only as inputs to the returned ones.
            return new FormulaPackage( new FormulaData[] { Total, TotalA, Num, track1_AR50, track2_AR50, RGN_50U, RGN_50D,
                                       track1_AR45, track2_AR45, RGN_45U, RGN_45D,
                                       track1_AR40, track2_AR40, RGN_40U, RGN_40D,
                                       track1_AR35, track2_AR35, RGN_35U, RGN_35D,
                                       track1_AR30, track2_AR30, RGN_30U, RGN_30D,
                                       track1_AR25, track2_AR25, RGN_25U, RGN_25D,
                                       track1_AR20, track2_AR20, RGN_20U, RGN_20D,
                                       track1_AR15, track2_AR15, RGN_15U, RGN_15D,
                                       track1_AR10, track2_AR10, RGN_10U, RGN_10D,
                                       track1_AR5, track2_AR5, RGN_5U, RGN_5D }, "" );
        }

        /// <summary>
        /// Both overrides return constants, and the description is an empty string.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
