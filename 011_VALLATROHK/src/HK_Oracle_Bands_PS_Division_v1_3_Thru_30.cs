/*
 * Builds a chart indicator that scores trend agreement across ten lookbacks. For each lookback it
 * divides a linear-regression slope of the close by the close, compares that ratio with its own
 * 5-bar average, and treats the lookback as long while the most recent crossing was upward. The
 * ten long flags are summed and scaled into a 0 to 100 Total, with a 3-bar smoothed copy. Each
 * flag is also drawn as a filled horizontal strip on a fixed ladder of eleven band levels. All
 * work happens in one pass inside Run, and the ordered array it returns is the indicator's output.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Microsoft.Win32;
using static System.Math;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class whose only logic is in Run; the two overridden properties at the end supply
    /// its display name and description.
    /// </summary>
    [UserCategory(categoryName: "HK")]
    public class HK_Oracle_Bands_PS_Division_v1_3_Thru_30 : FormulaBase
    {
        #region Body
        #region Script
        /// <summary>
        /// Computes every series from the provider's bars and returns them in a fixed order. Later
        /// series depend on earlier ones, so the blocks must stay in this sequence: flags first,
        /// then Total, then bands, then the tracks and fills that use both.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the supplied provider on the base class before any series is computed from C.
            this.DataProvider = DP;
            // Dividing the regression slope by the close turns it into a per-price rate, so the
            // same trend reads alike at any price level. For example, a slope of 0.5 on a close of
            // 50 gives 0.01. The suffix does not equal the period: the suffix 5 uses 3 bars, and
            // each later block adds 3 bars, ending with Var50 over 30.
            var Var5 = SLOPELR(C, 3) / C;
            Var5.Name = "Var5";
            // A5 and B5 are strict comparisons, so on a bar where the ratio equals its 5-bar
            // average neither is true.
            var A5 = Var5 > MA(Var5, 5);
            A5.Name = "A5";
            var B5 = Var5 < MA(Var5, 5);
            B5.Name = "B5";
            // Long5 holds true while the latest A5 bar is more recent than the latest B5 bar. The
            // last crossing direction therefore persists through bars where neither condition
            // fires. Example: A5 last true 2 bars ago and B5 last true 4 bars ago gives 2 < 4, so
            // Long5 is true.
            var Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
            Long5.Name = "Long5";
            // The colour attribute only affects how Long5 is drawn. Long5 is not placed in the
            // returned package by itself; it reaches the output through Total and the Long5 tracks
            // and fills.
            Long5.SetAttrs("ColorGreen");
            var Short5 = (BARSSINCE(A5) > BARSSINCE(B5));
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // Same pattern as the 3-bar block, with the regression period raised to 6. Only the
            // SLOPELR period differs between blocks; the 5-bar average stays the same for every
            // lookback.
            var Var10 = SLOPELR(C, 6) / C;
            Var10.Name = "Var10";
            var A10 = Var10 > MA(Var10, 5);
            A10.Name = "A10";
            var B10 = Var10 < MA(Var10, 5);
            B10.Name = "B10";
            var Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = (BARSSINCE(A10) > BARSSINCE(B10));
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            var Var15 = SLOPELR(C, 9) / C;
            Var15.Name = "Var15";
            var A15 = Var15 > MA(Var15, 5);
            A15.Name = "A15";
            var B15 = Var15 < MA(Var15, 5);
            B15.Name = "B15";
            var Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = (BARSSINCE(A15) > BARSSINCE(B15));
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            // The 12-bar lookback follows the identical slope, average and BARSSINCE steps.
            var Var20 = SLOPELR(C, 12) / C;
            Var20.Name = "Var20";
            var A20 = Var20 > MA(Var20, 5);
            A20.Name = "A20";
            var B20 = Var20 < MA(Var20, 5);
            B20.Name = "B20";
            var Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = (BARSSINCE(A20) > BARSSINCE(B20));
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            var Var25 = SLOPELR(C, 15) / C;
            Var25.Name = "Var25";
            var A25 = Var25 > MA(Var25, 5);
            A25.Name = "A25";
            var B25 = Var25 < MA(Var25, 5);
            B25.Name = "B25";
            var Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = (BARSSINCE(A25) > BARSSINCE(B25));
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            var Var30 = SLOPELR(C, 18) / C;
            Var30.Name = "Var30";
            var A30 = Var30 > MA(Var30, 5);
            A30.Name = "A30";
            var B30 = Var30 < MA(Var30, 5);
            B30.Name = "B30";
            var Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = (BARSSINCE(A30) > BARSSINCE(B30));
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            // The 21-bar lookback follows the same steps as the blocks above it.
            var Var35 = SLOPELR(C, 21) / C;
            Var35.Name = "Var35";
            var A35 = Var35 > MA(Var35, 5);
            A35.Name = "A35";
            var B35 = Var35 < MA(Var35, 5);
            B35.Name = "B35";
            var Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = (BARSSINCE(A35) > BARSSINCE(B35));
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            var Var40 = SLOPELR(C, 24) / C;
            Var40.Name = "Var40";
            var A40 = Var40 > MA(Var40, 5);
            A40.Name = "A40";
            var B40 = Var40 < MA(Var40, 5);
            B40.Name = "B40";
            var Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = (BARSSINCE(A40) > BARSSINCE(B40));
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            var Var45 = SLOPELR(C, 27) / C;
            Var45.Name = "Var45";
            var A45 = Var45 > MA(Var45, 5);
            A45.Name = "A45";
            var B45 = Var45 < MA(Var45, 5);
            B45.Name = "B45";
            var Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = (BARSSINCE(A45) > BARSSINCE(B45));
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            // The last and longest lookback uses 30 bars. Its flag Long50 is drawn in the lowest
            // strip of the band ladder.
            var Var50 = SLOPELR(C, 30) / C;
            Var50.Name = "Var50";
            var A50 = Var50 > MA(Var50, 5);
            A50.Name = "A50";
            var B50 = Var50 < MA(Var50, 5);
            B50.Name = "B50";
            var Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = (BARSSINCE(A50) > BARSSINCE(B50));
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Each Long flag counts as 0 or 1 (the tracks below compare them with 1 and 0), so the
            // sum runs from 0 to 10. Multiplying by 10 puts Total on a 0 to 100 scale in steps of
            // 10; seven long lookbacks give 70.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar moving average of Total. It trails Total's jumps, so a move from 40 to 70
            // that then holds shows as 50, 60, then 70.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // These constants fix the band ladder: (110 - 0) / 11 gives a BandWidth of 10.
            // Changing any one of them moves every band line and every strip built on them.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the previous one, starting from highest. That
            // gives band1 = 100, band2 = 90, and so on down to band11 = 0, matching Total's 0 to
            // 100 scale.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // band11 is the bottom edge of the last strip. With the current constants it equals
            // lowest (0).
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Long5's strip lies between band1 (100) and band2 (90). When Long5 is 1, track1 is
            // 100 and track2 is 90; otherwise the two values swap. Either way the pair spans the
            // same 10-point strip.
            var track1_Long5 = IF(Long5 == 1, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            var track2_Long5 = IF(Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // Each strip has two fills between the same pair of tracks. plot1 uses one brush where
            // the flag is 1 and plot2 uses another where it is 0, so for a 0/1 flag every bar is
            // covered by exactly one of them.
            var plot1_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            plot1_Long5.SetAttrs("Brush#70008000");
            var plot2_Long5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            plot2_Long5.SetAttrs("Brush#70800000");
            // Each following lookback moves one strip lower. Long10 uses band2 to band3 (90 to
            // 80), and the pattern continues until Long50 uses band10 to band11 (10 to 0).
            var track1_Long10 = IF(Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            var track2_Long10 = IF(Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            var plot1_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            plot1_Long10.SetAttrs("Brush#70008000");
            var plot2_Long10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            plot2_Long10.SetAttrs("Brush#70800000");
            var track1_Long15 = IF(Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            var track2_Long15 = IF(Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            var plot1_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            plot1_Long15.SetAttrs("Brush#70008000");
            var plot2_Long15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            plot2_Long15.SetAttrs("Brush#70800000");
            var track1_Long20 = IF(Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            var track2_Long20 = IF(Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            var plot1_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            plot1_Long20.SetAttrs("Brush#70008000");
            var plot2_Long20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            plot2_Long20.SetAttrs("Brush#70800000");
            var track1_Long25 = IF(Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            var track2_Long25 = IF(Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            var plot1_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            plot1_Long25.SetAttrs("Brush#70008000");
            var plot2_Long25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            plot2_Long25.SetAttrs("Brush#70800000");
            var track1_Long30 = IF(Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            var track2_Long30 = IF(Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            var plot1_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            plot1_Long30.SetAttrs("Brush#70008000");
            var plot2_Long30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            plot2_Long30.SetAttrs("Brush#70800000");
            var track1_Long35 = IF(Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            var track2_Long35 = IF(Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            var plot1_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            plot1_Long35.SetAttrs("Brush#70008000");
            var plot2_Long35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            plot2_Long35.SetAttrs("Brush#70800000");
            var track1_Long40 = IF(Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            var track2_Long40 = IF(Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            var plot1_Long40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            plot1_Long40.SetAttrs("Brush#70008000");
            var plot2_Long40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            plot2_Long40.SetAttrs("Brush#70800000");
            var track1_Long45 = IF(Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            var track2_Long45 = IF(Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            var plot1_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            plot1_Long45.SetAttrs("Brush#70008000");
            var plot2_Long45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            plot2_Long45.SetAttrs("Brush#70800000");
            // The bottom strip is bounded by band10 (10) and band11 (0).
            var track1_Long50 = IF(Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            var track2_Long50 = IF(Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            // These two fills use the same brushes as every other strip, so all ten strips share
            // one colouring scheme.
            var plot1_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            plot1_Long50.SetAttrs("Brush#70008000");
            var plot2_Long50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            plot2_Long50.SetAttrs("Brush#70800000");
            // Turns text visibility off for all twenty track series. The tracks only serve as
            // edges for the fills, so only their lines and fills remain.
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
            // Output order is Total and TotalA, then for each lookback from shortest to longest
            // its track1, track2, green-condition fill and zero-condition fill. Code that reads
            // the package by position depends on this order.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, plot1_Long5, plot2_Long5, track1_Long10, track2_Long10, plot1_Long10, plot2_Long10, track1_Long15, track2_Long15, plot1_Long15, plot2_Long15, track1_Long20, track2_Long20, plot1_Long20, plot2_Long20, track1_Long25, track2_Long25, plot1_Long25, plot2_Long25, track1_Long30, track2_Long30, plot1_Long30, plot2_Long30, track1_Long35, track2_Long35, plot1_Long35, plot2_Long35, track1_Long40, track2_Long40, plot1_Long40, plot2_Long40, track1_Long45, track2_Long45, plot1_Long45, plot2_Long45, track1_Long50, track2_Long50, plot1_Long50, plot2_Long50 }, "");
        }
        #endregion
        #endregion
        #region Inputs
        #endregion

        #region Plots
        #endregion

        #region Properties
        /// <summary>
        /// Name shown for the indicator; Description returns an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
