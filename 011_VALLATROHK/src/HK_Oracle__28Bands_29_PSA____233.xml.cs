/*
 * Builds a chart study that scores how many of ten weighted moving averages of the close are
 * rising and draws each one's state as a coloured strip on a fixed grid. For each period from 3 to
 * 30 in steps of 3, a 0/1 flag marks whether that average's latest strict rise is more recent than
 * its latest strict fall. The ten flags are summed and scaled to a 0–100 score with a 3-bar
 * smoothed copy. Each flag also picks which of two fills is drawn in its own 10-unit strip of a
 * 0–110 grid. Run builds every series in order from the data provider set at its start and returns
 * them as one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_3_Thru_30 : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Each series here is derived from ones built above it, so the statements must keep this
        /// order. Only the series listed in the final package are handed back.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, so C and every function call below work on this
            // provider's bars.
            DataProvider = DP;
            // A5 is 1 on bars where the 3-bar weighted average of the close is strictly above its
            // value one bar earlier. B5 below marks strict falls, so a flat bar sets neither.
            var A5 = (WMA(C, 3) > REF(WMA(C, 3), 1));
            A5.Name = "A5";
            var B5 = (WMA(C, 3) < REF(WMA(C, 3), 1));
            B5.Name = "B5";
            // Long5 compares how long ago each kind of move last happened. If the average last
            // rose 2 bars ago and last fell 5 bars ago, BARSSINCE gives 2 and 5 and Long5 is 1. On
            // a flat bar both counts grow by one, so the comparison and the flag keep their state
            // until the next strict move.
            var Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Mirror comparison of the same two counts. Long5 and Short5 cannot both be 1 on one
            // bar, since the same count would have to be both smaller and larger.
            var Short5 = (BARSSINCE(A5) > BARSSINCE(B5));
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // The same block repeats for the other nine periods, and the number in each name is
            // not the period. The block named 10 uses a 6-bar average, and the one named 50
            // further down uses 30 bars.
            var A10 = (WMA(C, 6) > REF(WMA(C, 6), 1));
            A10.Name = "A10";
            var B10 = (WMA(C, 6) < REF(WMA(C, 6), 1));
            B10.Name = "B10";
            var Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = (BARSSINCE(A10) > BARSSINCE(B10));
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            var A15 = (WMA(C, 9) > REF(WMA(C, 9), 1));
            A15.Name = "A15";
            var B15 = (WMA(C, 9) < REF(WMA(C, 9), 1));
            B15.Name = "B15";
            var Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = (BARSSINCE(A15) > BARSSINCE(B15));
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            var A20 = (WMA(C, 12) > REF(WMA(C, 12), 1));
            A20.Name = "A20";
            var B20 = (WMA(C, 12) < REF(WMA(C, 12), 1));
            B20.Name = "B20";
            var Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = (BARSSINCE(A20) > BARSSINCE(B20));
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            var A25 = (WMA(C, 15) > REF(WMA(C, 15), 1));
            A25.Name = "A25";
            var B25 = (WMA(C, 15) < REF(WMA(C, 15), 1));
            B25.Name = "B25";
            var Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = (BARSSINCE(A25) > BARSSINCE(B25));
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            var A30 = (WMA(C, 18) > REF(WMA(C, 18), 1));
            A30.Name = "A30";
            var B30 = (WMA(C, 18) < REF(WMA(C, 18), 1));
            B30.Name = "B30";
            var Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = (BARSSINCE(A30) > BARSSINCE(B30));
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            var A35 = (WMA(C, 21) > REF(WMA(C, 21), 1));
            A35.Name = "A35";
            var B35 = (WMA(C, 21) < REF(WMA(C, 21), 1));
            B35.Name = "B35";
            var Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = (BARSSINCE(A35) > BARSSINCE(B35));
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            var A40 = (WMA(C, 24) > REF(WMA(C, 24), 1));
            A40.Name = "A40";
            var B40 = (WMA(C, 24) < REF(WMA(C, 24), 1));
            B40.Name = "B40";
            var Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = (BARSSINCE(A40) > BARSSINCE(B40));
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            var A45 = (WMA(C, 27) > REF(WMA(C, 27), 1));
            A45.Name = "A45";
            var B45 = (WMA(C, 27) < REF(WMA(C, 27), 1));
            B45.Name = "B45";
            var Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = (BARSSINCE(A45) > BARSSINCE(B45));
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            var A50 = (WMA(C, 30) > REF(WMA(C, 30), 1));
            A50.Name = "A50";
            var B50 = (WMA(C, 30) < REF(WMA(C, 30), 1));
            B50.Name = "B50";
            var Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = (BARSSINCE(A50) > BARSSINCE(B50));
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Each Long flag is 0 or 1, so the sum counts how many of the ten averages are in the
            // rising state, and the factor 10 scales it to 0–100. For example, 7 rising averages
            // give 70, all ten give 100 and none give 0.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Simple 3-bar average of Total. Totals of 60, 70 and 80 on the last three bars give
            // 70. Because it is a mean, it can sit between the multiples of 10 that Total takes,
            // e.g. 60, 60, 70 gives about 66.7.
            var TotalA = MA((Total), 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // These three constants fix the strip grid and do not follow the data. With highest at
            // 110 and width 11, the ten strips cover 0 to 100, and nothing is drawn in the top 10
            // units.
            var width = (FormulaData)11;
            width.Name = "width";
            var lowest = (FormulaData)0;
            lowest.Name = "lowest";
            var highest = (FormulaData)110;
            highest.Name = "highest";
            // (110 - 0) / 11 gives a BandWidth of 10, the height of every strip. Changing width,
            // lowest or highest moves every band below.
            var BandWidth = (highest - lowest) / (width);
            BandWidth.Name = "BandWidth";
            // Each band steps one BandWidth down from the one above: band1 = 100, band2 = 90, and
            // so on down to band11 = 0. Each pair of neighbouring bands bounds one strip.
            var band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // band11 is highest minus eleven widths, which equals lowest for any choice of the
            // three constants, apart from rounding in the division.
            var band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each period owns the strip between two neighbouring bands. The 3-bar flag is at the
            // top (band1 to band2, 100 to 90), and each later period sits one band lower. When
            // Long5 is 1, track1 takes the upper bound and track2 the lower; otherwise they swap.
            // The pair always spans the same strip, and only which series is on top changes.
            var track1_Long5 = IF((Long5 == 1), band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            var track2_Long5 = IF((Long5 == 1), band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // FILLRGN shades between the two tracks only on bars where its condition holds. While
            // Long5 is 0 or 1, exactly one of the UP and DN fills for this strip is active on each
            // bar. The two brush strings differ only in their colour value.
            var FILL1_LONG5_UP = FILLRGN((Long5 == 1), track1_Long5, track2_Long5);
            FILL1_LONG5_UP.SetAttrs("Brush#70008000");
            var FILL1_LONG5_DN = FILLRGN((Long5 == 0), track1_Long5, track2_Long5);
            FILL1_LONG5_DN.SetAttrs("Brush#70800000");
            // Same pattern one strip lower, band2 to band3 (90 to 80), for the 6-bar flag.
            var track1_Long10 = IF((Long10 == 1), band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            var track2_Long10 = IF((Long10 == 1), band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            var FILL_LONG10_UP = FILLRGN((Long10 == 1), track1_Long10, track2_Long10);
            FILL_LONG10_UP.SetAttrs("Brush#70008000");
            var FILL_LONG10_DN = FILLRGN((Long10 == 0), track1_Long10, track2_Long10);
            FILL_LONG10_DN.SetAttrs("Brush#70800000");
            var track1_Long15 = IF((Long15 == 1), band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            var track2_Long15 = IF((Long15 == 1), band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            var FILL_Long15_UP = FILLRGN((Long15 == 1), track1_Long15, track2_Long15);
            FILL_Long15_UP.SetAttrs("Brush#70008000");
            var FILL_Long15_DN = FILLRGN((Long15 == 0), track1_Long15, track2_Long15);
            FILL_Long15_DN.SetAttrs("Brush#70800000");
            var track1_Long20 = IF((Long20 == 1), band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            var track2_Long20 = IF((Long20 == 1), band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            var FILL_LONG20_UP = FILLRGN((Long20 == 1), track1_Long20, track2_Long20);
            FILL_LONG20_UP.SetAttrs("Brush#70008000");
            var FILL_LONG20_DN = FILLRGN((Long20 == 0), track1_Long20, track2_Long20);
            FILL_LONG20_DN.SetAttrs("Brush#70800000");
            var track1_Long25 = IF((Long25 == 1), band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            var track2_Long25 = IF((Long25 == 1), band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            var FILL_LONG25_UP = FILLRGN((Long25 == 1), track1_Long25, track2_Long25);
            FILL_LONG25_UP.SetAttrs("Brush#70008000");
            var FILL_Long25_DN = FILLRGN((Long25 == 0), track1_Long25, track2_Long25);
            FILL_Long25_DN.SetAttrs("Brush#70800000");
            var track1_Long30 = IF((Long30 == 1), band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            var track2_Long30 = IF((Long30 == 1), band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            var FILL_LONG30_UP = FILLRGN((Long30 == 1), track1_Long30, track2_Long30);
            FILL_LONG30_UP.SetAttrs("Brush#70008000");
            var FILL_LONG30_DN = FILLRGN((Long30 == 0), track1_Long30, track2_Long30);
            FILL_LONG30_DN.SetAttrs("Brush#70800000");
            var track1_Long35 = IF((Long35 == 1), band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            var track2_Long35 = IF((Long35 == 1), band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            var FILL_Long35_UP = FILLRGN((Long35 == 1), track1_Long35, track2_Long35);
            FILL_Long35_UP.SetAttrs("Brush#70008000");
            var FILL_Long35_DN = FILLRGN((Long35 == 0), track1_Long35, track2_Long35);
            FILL_Long35_DN.SetAttrs("Brush#70800000");
            var track1_Long40 = IF((Long40 == 1), band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            var track2_Long40 = IF((Long40 == 1), band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            var FILL_Long40_UP = FILLRGN((Long40 == 1), track1_Long40, track2_Long40);
            FILL_Long40_UP.SetAttrs("Brush#70008000");
            var FILL_LONG40_DN = FILLRGN((Long40 == 0), track1_Long40, track2_Long40);
            FILL_LONG40_DN.SetAttrs("Brush#70800000");
            var track1_Long45 = IF((Long45 == 1), band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            var track2_Long45 = IF((Long45 == 1), band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            var FILL_Long45_UP = FILLRGN((Long45 == 1), track1_Long45, track2_Long45);
            FILL_Long45_UP.SetAttrs("Brush#70008000");
            var FILL_Long45_DN = FILLRGN((Long45 == 0), track1_Long45, track2_Long45);
            FILL_Long45_DN.SetAttrs("Brush#70800000");
            // The 30-bar flag fills the bottom strip, band10 to band11 (10 to 0), which ends at
            // the grid's lowest value.
            var track1_Long50 = IF((Long50 == 1), band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            var track2_Long50 = IF((Long50 == 1), band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            var FILL_Long50_UP = FILLRGN((Long50 == 1), track1_Long50, track2_Long50);
            FILL_Long50_UP.SetAttrs("Brush#70008000");
            var FILL_Long50_DN = FILLRGN((Long50 == 0), track1_Long50, track2_Long50);
            FILL_Long50_DN.SetAttrs("Brush#70800000");
            // Turns off only the text display of all twenty track series. The series themselves
            // are still returned in the package below.
            SETTEXTVISIBLE(track1_Long5, false);
            SETTEXTVISIBLE(track2_Long5, false);
            SETTEXTVISIBLE(track1_Long10, false);
            SETTEXTVISIBLE(track2_Long10, false);
            SETTEXTVISIBLE(track1_Long15, false);
            SETTEXTVISIBLE(track2_Long15, false);
            SETTEXTVISIBLE(track1_Long20, false);
            SETTEXTVISIBLE(track2_Long20, false);
            SETTEXTVISIBLE(track1_Long25, false);
            SETTEXTVISIBLE(track2_Long25, false);
            SETTEXTVISIBLE(track1_Long30, false);
            SETTEXTVISIBLE(track2_Long30, false);
            SETTEXTVISIBLE(track1_Long35, false);
            SETTEXTVISIBLE(track2_Long35, false);
            SETTEXTVISIBLE(track1_Long40, false);
            SETTEXTVISIBLE(track2_Long40, false);
            SETTEXTVISIBLE(track1_Long45, false);
            SETTEXTVISIBLE(track2_Long45, false);
            SETTEXTVISIBLE(track1_Long50, false);
            SETTEXTVISIBLE(track2_Long50, false);
            // The score line and its average come first. Then, for each period from 3 to 30, come
            // its two tracks followed by its up and down fills. The bands and the A, B and Long
            // flags are not listed themselves. They reach the chart only through Total and the
            // tracks and fills built from them.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, FILL1_LONG5_UP, FILL1_LONG5_DN, track1_Long10, track2_Long10, FILL_LONG10_UP, FILL_LONG10_DN, track1_Long15, track2_Long15, FILL_Long15_UP, FILL_Long15_DN, track1_Long20, track2_Long20, FILL_LONG20_UP, FILL_LONG20_DN, track1_Long25, track2_Long25, FILL_LONG25_UP, FILL_Long25_DN, track1_Long30, track2_Long30, FILL_LONG30_UP, FILL_LONG30_DN, track1_Long35, track2_Long35, FILL_Long35_UP, FILL_Long35_DN, track1_Long40, track2_Long40, FILL_Long40_UP, FILL_LONG40_DN, track1_Long45, track2_Long45, FILL_Long45_UP, FILL_Long45_DN, track1_Long50, track2_Long50, FILL_Long50_UP, FILL_Long50_DN }, "");
        }
        /// <summary>
        /// Fixed display name for the study, independent of any data and different from the class
        /// name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
