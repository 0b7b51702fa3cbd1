/*
 * Builds a chart formula that runs ten vortex-style oscillators over windows of 6 to 60 bars and
 * draws the sign of each one as a shaded horizontal strip. For each window, Run divides the
 * positive and negative movement sums by the summed ATR(1), takes their difference and reduces it
 * to a 1/0 flag. The ten flags are counted into a 0 to 100 Total, which also gets a 3-bar average.
 * The flags are also stacked on fixed band levels from 100 down to 0, so each window owns one
 * 10-unit strip. Everything is built in one pass as FormulaData series expressions. Only the Total
 * lines, the track lines and the fills go into the returned package.
 */
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;


//Definition converted from Bands-Vortex-Osc-6-thru-60 to C#.
//Bands - Vortex Oscillator (6 thru 60) - Paint chart histogram bars for new volatility (vortex) oscillator from Oracle Trading Systems

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the "HK" user category. It keeps no state of its own beyond the
    /// inherited DataProvider, which Run sets from its argument on each call.
    /// </summary>
    [UserCategory( "HK" )]
    public class HK_Oracle_Bands_Vortex_Osc_6_Thru_60 : FormulaBase
    {
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }

        public HK_Oracle_Bands_Vortex_Osc_6_Thru_60()
        {
        }

        /// <summary>
        /// Builds every series from the provider's HIGH, LOW and CLOSE and returns the drawable
        /// ones in a FormulaPackage. The later steps depend on the earlier ones: oscillators, then
        /// flags, then Total, and bands, then tracks, then fills.
        /// </summary>
        public override FormulaPackage Run( IDataProvider DP )
        {
            // The inherited DataProvider is assigned from the argument before any HIGH, LOW or ATR
            // expression below is built. Keep this as the first step.
            DataProvider = DP;

            // The block suffixed 5 uses a 6-bar window, and every block's window is 6/5 of its
            // suffix: suffix 25 gives 30 bars and suffix 50 gives 60 bars. trSum is the sum of
            // ATR(1) over that window and is the shared divisor of both movement sums.
            FormulaData trSum5 = SUM( ATR( 1 ), 6 );
            trSum5.Name = "trSum5";
            // Positive movement is the window sum of |this bar's HIGH − previous bar's LOW|
            // divided by trSum. IF yields 0 on bars where trSum is 0, so a window with no range
            // gives 0 rather than a division by zero. Example: a movement sum of 12 over a trSum
            // of 20 gives 0.6.
            FormulaData PositiveVI_5 = IF( ( trSum5 == 0 ), 0, SUM( ABS( HIGH - REF( LOW, 1 ) ), 6 )
                / trSum5 );
            PositiveVI_5.Name = "VtxP5";
            PositiveVI_5.SetAttrs( "ColorGreen" );
            // Negative movement mirrors the positive side, using |this bar's LOW − previous bar's
            // HIGH| over the same 6 bars and the same divisor and zero guard.
            FormulaData NegativeengVI_5 = IF( ( trSum5 == 0 ), 0, SUM( ABS( LOW - REF( HIGH, 1 ) ),
                6 ) / trSum5 );
            NegativeengVI_5.Name = "VtxM5";
            NegativeengVI_5.SetAttrs( "ColorRed" );
            // Positive when upward movement outweighed downward in the window. With VI+ 0.6 and
            // VI− 0.45, OST5 = 0.15. When trSum is 0, both sides are 0, so OST5 is 0.
            FormulaData OST5 = PositiveVI_5 - NegativeengVI_5;
            OST5.Name = "OST5";
            OST5.SetAttrs( "Colorstick" );

            // Same steps as the 6-bar block, with a 12-bar window and new names. The next eight
            // blocks repeat the pattern with windows of 18, 24, 30, 36, 42, 48, 54 and 60 bars.
            // Any change to the formula has to be made in all ten blocks.
            FormulaData trSum10 = SUM( ATR( 1 ), 12 );
            trSum10.Name = "trSum10";
            FormulaData PositiveVI_10 = IF( ( trSum10 == 0 ), 0, SUM( ABS( HIGH - REF( LOW, 1 ) ), 12 )
                / trSum10 );
            PositiveVI_10.Name = "VtxP10";
            PositiveVI_10.SetAttrs( "ColorGreen" );
            FormulaData NegativeengVI_10 = IF( ( trSum10 == 0 ), 0, SUM( ABS( LOW - REF( HIGH, 1 ) ),
                12 ) / trSum10 );
            NegativeengVI_10.Name = "VtxM10";
            NegativeengVI_10.SetAttrs( "ColorRed" );
            FormulaData OST10 = PositiveVI_10 - NegativeengVI_10;
            OST10.Name = "OST10";
            OST10.SetAttrs( "Colorstick" );

            FormulaData trSum15 = SUM( ATR( 1 ), 18 );
            trSum15.Name = "trSum15";
            FormulaData PositiveVI_15 = IF( ( trSum15 == 0 ), 0, SUM( ABS( HIGH - REF( LOW, 1 ) ), 18 )
                / trSum15 );
            PositiveVI_15.Name = "VtxP15";
            PositiveVI_15.SetAttrs( "ColorGreen" );
            FormulaData NegativeengVI_15 = IF( ( trSum15 == 0 ), 0, SUM( ABS( LOW - REF( HIGH, 1 ) ),
                18 ) / trSum15 );
            NegativeengVI_15.Name = "VtxM15";
            NegativeengVI_15.SetAttrs( "ColorRed" );
            FormulaData OST15 = PositiveVI_15 - NegativeengVI_15;
            OST15.Name = "OST15";
            OST15.SetAttrs( "Colorstick" );

            FormulaData trSum20 = SUM( ATR( 1 ), 24 );
            trSum20.Name = "trSum20";
            FormulaData PositiveVI_20 = IF( ( trSum20 == 0 ), 0, SUM( ABS( HIGH - REF( LOW, 1 ) ), 24 )
                / trSum20 );
            PositiveVI_20.Name = "VtxP20";
            PositiveVI_20.SetAttrs( "ColorGreen" );
            FormulaData NegativeengVI_20 = IF( ( trSum20 == 0 ), 0, SUM( ABS( LOW - REF( HIGH, 1 ) ),
                24 ) / trSum20 );
            NegativeengVI_20.Name = "VtxM20";
            NegativeengVI_20.SetAttrs( "ColorRed" );
            FormulaData OST20 = PositiveVI_20 - NegativeengVI_20;
            OST20.Name = "OST20";
            OST20.SetAttrs( "Colorstick" );

            FormulaData trSum25 = SUM( ATR( 1 ), 30 );
            trSum25.Name = "trSum25";
            FormulaData PositiveVI_25 = IF( ( trSum25 == 0 ), 0, SUM( ABS( HIGH - REF( LOW, 1 ) ), 30 )
                / trSum25 );
            PositiveVI_25.Name = "VtxP25";
            PositiveVI_25.SetAttrs( "ColorGreen" );
            FormulaData NegativeengVI_25 = IF( ( trSum25 == 0 ), 0, SUM( ABS( LOW - REF( HIGH, 1 ) ),
                30 ) / trSum25 );
            NegativeengVI_25.Name = "VtxM25";
            NegativeengVI_25.SetAttrs( "ColorRed" );
            FormulaData OST25 = PositiveVI_25 - NegativeengVI_25;
            OST25.Name = "OST25";
            OST25.SetAttrs( "Colorstick" );

            FormulaData trSum30 = SUM( ATR( 1 ), 36 );
            trSum30.Name = "trSum30";
            FormulaData PositiveVI_30 = IF( ( trSum30 == 0 ), 0, SUM( ABS( HIGH - REF( LOW, 1 ) ), 36 )
                / trSum30 );
            PositiveVI_30.Name = "VtxP30";
            PositiveVI_30.SetAttrs( "ColorGreen" );
            FormulaData NegativeengVI_30 = IF( ( trSum30 == 0 ), 0, SUM( ABS( LOW - REF( HIGH, 1 ) ),
                36 ) / trSum30 );
            NegativeengVI_30.Name = "VtxM30";
            NegativeengVI_30.SetAttrs( "ColorRed" );
            FormulaData OST30 = PositiveVI_30 - NegativeengVI_30;
            OST30.Name = "OST30";
            OST30.SetAttrs( "Colorstick" );

            FormulaData trSum35 = SUM( ATR( 1 ), 42 );
            trSum35.Name = "trSum35";
            FormulaData PositiveVI_35 = IF( ( trSum35 == 0 ), 0, SUM( ABS( HIGH - REF( LOW, 1 ) ), 42 )
                / trSum35 );
            PositiveVI_35.Name = "VtxP35";
            PositiveVI_35.SetAttrs( "ColorGreen" );
            FormulaData NegativeengVI_35 = IF( ( trSum35 == 0 ), 0, SUM( ABS( LOW - REF( HIGH, 1 ) ),
                42 ) / trSum35 );
            NegativeengVI_35.Name = "VtxM35";
            NegativeengVI_35.SetAttrs( "ColorRed" );
            FormulaData OST35 = PositiveVI_35 - NegativeengVI_35;
            OST35.Name = "OST35";
            OST35.SetAttrs( "Colorstick" );

            FormulaData trSum40 = SUM( ATR( 1 ), 48 );
            trSum40.Name = "trSum40";
            FormulaData PositiveVI_40 = IF( ( trSum40 == 0 ), 0, SUM( ABS( HIGH - REF( LOW, 1 ) ), 48 )
                / trSum40 );
            PositiveVI_40.Name = "VtxP40";
            PositiveVI_40.SetAttrs( "ColorGreen" );
            FormulaData NegativeengVI_40 = IF( ( trSum40 == 0 ), 0, SUM( ABS( LOW - REF( HIGH, 1 ) ),
                48 ) / trSum40 );
            NegativeengVI_40.Name = "VtxM40";
            NegativeengVI_40.SetAttrs( "ColorRed" );
            FormulaData OST40 = PositiveVI_40 - NegativeengVI_40;
            OST40.Name = "OST40";
            OST40.SetAttrs( "Colorstick" );

            FormulaData trSum45 = SUM( ATR( 1 ), 54 );
            trSum45.Name = "trSum45";
            FormulaData PositiveVI_45 = IF( ( trSum45 == 0 ), 0, SUM( ABS( HIGH - REF( LOW, 1 ) ), 54 )
                / trSum45 );
            PositiveVI_45.Name = "VtxP45";
            PositiveVI_45.SetAttrs( "ColorGreen" );
            FormulaData NegativeengVI_45 = IF( ( trSum45 == 0 ), 0, SUM( ABS( LOW - REF( HIGH, 1 ) ),
                54 ) / trSum45 );
            NegativeengVI_45.Name = "VtxM45";
            NegativeengVI_45.SetAttrs( "ColorRed" );
            FormulaData OST45 = PositiveVI_45 - NegativeengVI_45;
            OST45.Name = "OST45";
            OST45.SetAttrs( "Colorstick" );

            FormulaData trSum50 = SUM( ATR( 1 ), 60 );
            trSum50.Name = "trSum50";
            FormulaData PositiveVI_50 = IF( ( trSum50 == 0 ), 0, SUM( ABS( HIGH - REF( LOW, 1 ) ), 60 )
                / trSum50 );
            PositiveVI_50.Name = "VtxP50";
            PositiveVI_50.SetAttrs( "ColorGreen" );
            FormulaData NegativeengVI_50 = IF( ( trSum50 == 0 ), 0, SUM( ABS( LOW - REF( HIGH, 1 ) ),
                60 ) / trSum50 );
            NegativeengVI_50.Name = "VtxM50";
            NegativeengVI_50.SetAttrs( "ColorRed" );
            FormulaData OST50 = PositiveVI_50 - NegativeengVI_50;
            OST50.Name = "OST50";
            OST50.SetAttrs( "Colorstick" );

            // Layout constants for the strip area: 11 band steps spanning 0 up to 110.
            FormulaData nWIDTH = 11;
            nWIDTH.Name = "width";
            FormulaData nLOWEST = 0;
            nLOWEST.Name = "lowest";
            FormulaData nHIGHEST = 110;
            nHIGHEST.Name = "highest";
            // (110 − 0) / 11 = 10, the height of every strip.
            FormulaData BandWidth = ( nHIGHEST - nLOWEST ) / nWIDTH;
            BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the previous one, so Band1 = 100, Band2 = 90 and
            // so on down to Band11 = 0. That gives ten strips of height 10 between Band1 and
            // Band11, on the same 0 to 100 scale as Total.
            FormulaData Band1 = nHIGHEST - BandWidth;
            Band1.Name = "band1";
            Band1.SetAttrs( "Width2,ColorBlack" );
            FormulaData Band2 = Band1 - BandWidth;
            Band2.Name = "band2";
            Band2.SetAttrs( "Width2,ColorBlack" );
            FormulaData Band3 = Band2 - BandWidth;
            Band3.Name = "band3";
            Band3.SetAttrs( "Width2,ColorBlack" );
            FormulaData Band4 = Band3 - BandWidth;
            Band4.Name = "band4";
            Band4.SetAttrs( "Width2,ColorBlack" );
            FormulaData Band5 = Band4 - BandWidth;
            Band5.Name = "band5";
            Band5.SetAttrs( "Width2,ColorBlack" );
            FormulaData Band6 = Band5 - BandWidth;
            Band6.Name = "band6";
            Band6.SetAttrs( "Width2,ColorBlack" );
            FormulaData Band7 = Band6 - BandWidth;
            Band7.Name = "band7";
            Band7.SetAttrs( "Width2,ColorBlack" );
            FormulaData Band8 = Band7 - BandWidth;
            Band8.Name = "band8";
            Band8.SetAttrs( "Width2,ColorBlack" );
            FormulaData Band9 = Band8 - BandWidth;
            Band9.Name = "band9";
            Band9.SetAttrs( "Width2,ColorBlack" );
            FormulaData Band10 = Band9 - BandWidth;
            Band10.Name = "band10";
            Band10.SetAttrs( "Width2,ColorBlack" );
            FormulaData Band11 = Band10 - BandWidth;
            Band11.Name = "band11";
            Band11.SetAttrs( "Width2,ColorBlack" );

            FormulaData nTYP = ( HIGH + LOW + CLOSE ) / 3;
            nTYP.Name = "TYP";

            // Each flag is 1 when its oscillator is zero or above and 0 otherwise. A tie counts as
            // positive, and that includes the zero-divisor case where OST is 0.
            FormulaData A5 = IF( ( OST5 >= 0 ), 1, 0 );
            A5.Name = "A5";
            FormulaData A10 = IF( ( OST10 >= 0 ), 1, 0 );
            A10.Name = "A10";
            FormulaData A15 = IF( ( OST15 >= 0 ), 1, 0 );
            A15.Name = "A15";
            FormulaData A20 = IF( ( OST20 >= 0 ), 1, 0 );
            A20.Name = "A20";
            FormulaData A25 = IF( ( OST25 >= 0 ), 1, 0 );
            A25.Name = "A25";
            FormulaData A30 = IF( ( OST30 >= 0 ), 1, 0 );
            A30.Name = "A30";
            FormulaData A35 = IF( ( OST35 >= 0 ), 1, 0 );
            A35.Name = "A35";
            FormulaData A40 = IF( ( OST40 >= 0 ), 1, 0 );
            A40.Name = "A40";
            FormulaData A45 = IF( ( OST45 >= 0 ), 1, 0 );
            A45.Name = "A45";
            FormulaData A50 = IF( ( OST50 >= 0 ), 1, 0 );
            A50.Name = "A50";

            // The number of non-negative oscillators times 10, so Total is always between 0 and
            // 100 in steps of 10. Example: seven flags set gives 70.
            FormulaData Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
            Total.Name = "Total";
            Total.SetAttrs( "Width2,ColorBlack" );
            // 3-bar moving average of Total. Totals of 50, 60 and 70 on the last three bars give
            // 60.
            FormulaData TotalA = MA( Total, 3 );
            TotalA.Name = "TotalA";
            TotalA.SetAttrs( "Width2,ColorRed" );

            // The 60-bar window (suffix 50) takes the top strip, between Band1 and Band2 (100 to
            // 90). Shorter windows sit lower, ending with the 6-bar window between Band10 and
            // Band11 (10 to 0). track1 is the upper band when A50 is 1 and the lower band when it
            // is 0, and track2 is the other band. The pair always bounds the same strip, but which
            // line is on top swaps with the flag.
            FormulaData track1_AR50 = IF( ( A50 == 1 ), Band1, Band2 );
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR50 = IF( ( A50 == 1 ), Band2, Band1 );
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs( "width2,ColorBlack" );
            // A50 is always 0 or 1, so on each bar exactly one of the two fills applies between
            // the tracks. The Top brush is used while the flag is 1 and the Bot brush while it is
            // 0.
            FormulaData Fill_Top_R50 = FILLRGN( A50 == 1, track1_AR50, track2_AR50 );
            Fill_Top_R50.SetAttrs( "Brush#70008000" );
            FormulaData Fill_Bot_R50 = FILLRGN( A50 == 0, track1_AR50, track2_AR50 );
            Fill_Bot_R50.SetAttrs( "Brush#70800000" );

            // Same pattern one strip lower, 90 to 80, for the 54-bar window. Each following block
            // moves down one band and uses the next shorter window.
            FormulaData track1_AR45 = IF( ( A45 == 1 ), Band2, Band3 );
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR45 = IF( ( A45 == 1 ), Band3, Band2 );
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs( "width2,ColorBlack" );
            FormulaData Fill_Top_R45 = FILLRGN( A45 == 1, track1_AR45, track2_AR45 );
            Fill_Top_R45.SetAttrs( "Brush#70008000" );
            FormulaData Fill_Bot_R45 = FILLRGN( A45 == 0, track1_AR45, track2_AR45 );
            Fill_Bot_R45.SetAttrs( "Brush#70800000" );

            // The 48-bar window's strip, between Band3 and Band4 (80 to 70).
            FormulaData track1_AR40 = IF( ( A40 == 1 ), Band3, Band4 );
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR40 = IF( ( A40 == 1 ), Band4, Band3 );
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs( "width2,ColorBlack" );
            FormulaData Fill_Top_R40 = FILLRGN( A40 == 1, track1_AR40, track2_AR40 );
            Fill_Top_R40.SetAttrs( "Brush#70008000" );
            FormulaData Fill_Bot_R40 = FILLRGN( A40 == 0, track1_AR40, track2_AR40 );
            Fill_Bot_R40.SetAttrs( "Brush#70800000" );

            FormulaData track1_AR35 = IF( ( A35 == 1 ), Band4, Band5 );
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR35 = IF( ( A35 == 1 ), Band5, Band4 );
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs( "width2,ColorBlack" );
            FormulaData Fill_Top_R35 = FILLRGN( A35 == 1, track1_AR35, track2_AR35 );
            Fill_Top_R35.SetAttrs( "Brush#70008000" );
            FormulaData Fill_Bot_R35 = FILLRGN( A35 == 0, track1_AR35, track2_AR35 );
            Fill_Bot_R35.SetAttrs( "Brush#70800000" );

            FormulaData track1_AR30 = IF( ( A30 == 1 ), Band5, Band6 );
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR30 = IF( ( A30 == 1 ), Band6, Band5 );
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs( "width2,ColorBlack" );
            FormulaData Fill_Top_R30 = FILLRGN( A30 == 1, track1_AR30, track2_AR30 );
            Fill_Top_R30.SetAttrs( "Brush#70008000" );
            FormulaData Fill_Bot_R30 = FILLRGN( A30 == 0, track1_AR30, track2_AR30 );
            Fill_Bot_R30.SetAttrs( "Brush#70800000" );

            // The 30-bar window's strip, between Band6 and Band7 (50 to 40).
            FormulaData track1_AR25 = IF( ( A25 == 1 ), Band6, Band7 );
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR25 = IF( ( A25 == 1 ), Band7, Band6 );
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs( "width2,ColorBlack" );
            FormulaData Fill_Top_R25 = FILLRGN( A25 == 1, track1_AR25, track2_AR25 );
            Fill_Top_R25.SetAttrs( "Brush#70008000" );
            FormulaData Fill_Bot_R25 = FILLRGN( A25 == 0, track1_AR25, track2_AR25 );
            Fill_Bot_R25.SetAttrs( "Brush#70800000" );

            FormulaData track1_AR20 = IF( ( A20 == 1 ), Band7, Band8 );
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR20 = IF( ( A20 == 1 ), Band8, Band7 );
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs( "width2,ColorBlack" );
            FormulaData Fill_Top_R20 = FILLRGN( A20 == 1, track1_AR20, track2_AR20 );
            Fill_Top_R20.SetAttrs( "Brush#70008000" );
            FormulaData Fill_Bot_R20 = FILLRGN( A20 == 0, track1_AR20, track2_AR20 );
            Fill_Bot_R20.SetAttrs( "Brush#70800000" );

            FormulaData track1_AR15 = IF( ( A15 == 1 ), Band8, Band9 );
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR15 = IF( ( A15 == 1 ), Band9, Band8 );
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs( "width2,ColorBlack" );
            FormulaData Fill_Top_R15 = FILLRGN( A15 == 1, track1_AR15, track2_AR15 );
            Fill_Top_R15.SetAttrs( "Brush#70008000" );
            FormulaData Fill_Bot_R15 = FILLRGN( A15 == 0, track1_AR15, track2_AR15 );
            Fill_Bot_R15.SetAttrs( "Brush#70800000" );

            FormulaData track1_AR10 = IF( ( A10 == 1 ), Band9, Band10 );
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR10 = IF( ( A10 == 1 ), Band10, Band9 );
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs( "width2,ColorBlack" );
            FormulaData Fill_Top_R10 = FILLRGN( A10 == 1, track1_AR10, track2_AR10 );
            Fill_Top_R10.SetAttrs( "Brush#70008000" );
            FormulaData Fill_Bot_R10 = FILLRGN( A10 == 0, track1_AR10, track2_AR10 );
            Fill_Bot_R10.SetAttrs( "Brush#70800000" );

            // Bottom strip, between Band10 and Band11 (10 to 0), driven by the 6-bar window's
            // flag.
            FormulaData track1_AR5 = IF( ( A5 == 1 ), Band10, Band11 );
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR5 = IF( ( A5 == 1 ), Band11, Band10 );
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs( "width2,ColorBlack" );
            FormulaData Fill_Top_R5 = FILLRGN( A5 == 1, track1_AR5, track2_AR5 );
            Fill_Top_R5.SetAttrs( "Brush#70008000" );
            FormulaData Fill_Bot_R5 = FILLRGN( A5 == 0, track1_AR5, track2_AR5 );
            Fill_Bot_R5.SetAttrs( "Brush#70800000" );

            // SETTEXTVISIBLE is called with false for each of the twenty track series. Total,
            // TotalA and the fills are not passed to it.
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

            // The package holds 42 series. Total and TotalA come first. Then, for each strip from
            // the top (suffix 50) to the bottom (suffix 5), come its track1, track2, Top fill and
            // Bot fill. The band lines, oscillators and flags are not included.
            return new FormulaPackage( new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, Fill_Top_R50, Fill_Bot_R50, track1_AR45,
                track2_AR45, Fill_Top_R45, Fill_Bot_R45, track1_AR40, track2_AR40,
                Fill_Top_R40, Fill_Bot_R40, track1_AR35, track2_AR35, Fill_Top_R35, Fill_Bot_R35, track1_AR30, track2_AR30, Fill_Top_R30,
                Fill_Bot_R30, track1_AR25, track2_AR25, Fill_Top_R25, Fill_Bot_R25,
                track1_AR20, track2_AR20, Fill_Top_R20, Fill_Bot_R20, track1_AR15, track2_AR15, Fill_Top_R15, Fill_Bot_R15, track1_AR10, track2_AR10,
                Fill_Top_R10, Fill_Bot_R10, track1_AR5, track2_AR5, Fill_Top_R5, Fill_Bot_R5 }, "" );


        }

    }

}
