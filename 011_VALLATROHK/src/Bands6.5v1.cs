/*
 * Builds a chart study that, for ten linear-regression lookbacks from 5 to 50 bars, flags whether
 * the price-normalized slope last rose above or last fell below its own 5-bar average. The flags
 * are summed into a 0 to 100 score. Run does all the work: it stores the data provider, derives
 * each lookback's flag series, counts the long flags into Total and its 3-bar average, and lays
 * out eleven fixed levels ten apart. Each lookback gets its own ten-unit horizontal strip, filled
 * with one brush when its flag is on and another when it is off. Everything is returned as one
 * package of 42 series in a fixed order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// FormulaBase supplies C, MA, SLOPELR, BARSSINCE, IF, FILLRGN and the DataProvider they read
    /// from, none of which is declared here, so Run must set DataProvider before using any of them.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v1 : FormulaBase
    {
        /// <summary>
        /// Fixed display name; it does not depend on the loaded data.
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

        /// <summary>
        /// Nothing is set up here: every series is built afresh inside Run on each call, so the
        /// class holds no fields of its own.
        /// </summary>
        public HK_Oracle_Bands_PS_Division_v1()
        {
        }

        /// <summary>
        /// Builds every series from the close prices of the given provider. The steps run top to
        /// bottom because each series is an expression over earlier ones: slopes, then crossing
        /// flags, then Total, then levels, then tracks and fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first, since C and the base helpers below read their bars through
            // DataProvider.
            DataProvider = DP;

            // Slope of a 5-bar linear regression of the close, divided by the close itself, which
            // expresses the slope as a fraction of the current price. For example, a slope of 0.5
            // on a close of 100 gives 0.005.
            FormulaData var5 = SLOPELR(C, 5) / C;
            var5.Name = "Var5";
            // A marks bars where the normalized slope is strictly above its 5-bar average, and B
            // marks bars where it is strictly below; on a bar where the two are equal, neither is
            // true.
            FormulaData A5 = var5 > MA(var5, 5);
            A5.Name = "A5";
            FormulaData B5 = var5 < MA(var5, 5);
            B5.Name = "B5";
            // Long is true when A happened more recently than B. Example: A last true 2 bars ago
            // and B 6 bars ago gives 2 < 6, so Long5 is 1. A and B never hold on the same bar, and
            // on a bar where neither holds both counts grow by one, so the comparison, and with it
            // the previous state, carries over.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Short is the strict opposite; where the two counts tie, both Long5 and Short5 are
            // false. Only the Long series feed Total and the strips below.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // The same four steps repeat for lookbacks 10 through 50 in steps of 5; only the
            // regression length changes, and the average used for the A and B tests stays at 5
            // bars for every lookback.
            FormulaData var10 = SLOPELR(C, 10) / C;
            var10.Name = "Var10";
            FormulaData A10 = var10 > MA(var10, 5);
            A10.Name = "A10";
            FormulaData B10 = var10 < MA(var10, 5);
            B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData var15 = SLOPELR(C, 15) / C;
            var15.Name = "Var15";
            FormulaData A15 = var15 > MA(var15, 5);
            A15.Name = "A15";
            FormulaData B15 = var15 < MA(var15, 5);
            B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData var20 = SLOPELR(C, 20) / C;
            var20.Name = "Var20";
            FormulaData A20 = var20 > MA(var20, 5);
            A20.Name = "A20";
            FormulaData B20 = var20 < MA(var20, 5);
            B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData var25 = SLOPELR(C, 25) / C;
            var25.Name = "Var25";
            FormulaData A25 = var25 > MA(var25, 5);
            A25.Name = "A25";
            FormulaData B25 = var25 < MA(var25, 5);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData var30 = SLOPELR(C, 30) / C;
            var30.Name = "Var30";
            FormulaData A30 = var30 > MA(var30, 5);
            A30.Name = "A30";
            FormulaData B30 = var30 < MA(var30, 5);
            B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData var35 = SLOPELR(C, 35) / C;
            var35.Name = "Var35";
            FormulaData A35 = var35 > MA(var35, 5);
            A35.Name = "A35";
            FormulaData B35 = var35 < MA(var35, 5);
            B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            FormulaData var40 = SLOPELR(C, 40) / C;
            var40.Name = "Var40";
            FormulaData A40 = var40 > MA(var40, 5);
            A40.Name = "A40";
            FormulaData B40 = var40 < MA(var40, 5);
            B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData var45 = SLOPELR(C, 45) / C;
            var45.Name = "Var45";
            FormulaData A45 = var45 > MA(var45, 5);
            A45.Name = "A45";
            FormulaData B45 = var45 < MA(var45, 5);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            FormulaData var50 = SLOPELR(C, 50) / C;
            var50.Name = "Var50";
            FormulaData A50 = var50 > MA(var50, 5);
            A50.Name = "A50";
            FormulaData B50 = var50 < MA(var50, 5);
            B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Each Long flag is compared against 1 and 0 below and summed here, so the sum counts
            // how many of the ten lookbacks are long, and multiplying by 10 maps that count onto 0
            // to 100. Example: seven long flags give 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            // The attribute strings give Total a width-2 black line and TotalA a width-2 red one,
            // so the score and its average can be told apart.
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total; with Total at 70, 80 and 90 over three bars it
            // reads 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // width is the number of steps in the level grid, not a distance; together with lowest
            // and highest it defines the levels.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 gives 10, the height of one strip.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Levels step down from the top: band1 is 100, band2 is 90, and so on to band11 at 0.
            // Eleven levels bound exactly ten strips, one per lookback, so adding a lookback needs
            // another level, and changing highest, lowest or width moves every level.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Lookback 5 uses the topmost strip, between band1 (100) and band2 (90), and each
            // later lookback takes the next strip down. When Long5 is 1, track1 holds the upper
            // level and track2 the lower; otherwise they swap.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            // Mirror of track1, so the two tracks always hold the same pair of levels and only
            // their order depends on the flag.
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // Fills between the two tracks on bars where the flag is 1, using one brush. The next
            // fill covers bars where the flag is 0 with the other brush, so each bar whose flag is
            // 0 or 1 gets exactly one of the two fills.
            FormulaData FillLong5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            FillLong5.SetAttrs("Brush#70008000");
            // Long5 == 0 also covers tied bars where Short5 is false too, so those bars are drawn
            // with the same brush as short bars.
            FormulaData FillShort5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            FillShort5.SetAttrs("Brush#70800000");

            // Same layout one strip lower, between band2 (90) and band3 (80); the pattern
            // continues one strip down per lookback.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData FillLong10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            FillLong10.SetAttrs("Brush#70008000");
            FormulaData FillShort10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            FillShort10.SetAttrs("Brush#70800000");

            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData FillLong15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            FillLong15.SetAttrs("Brush#70008000");
            FormulaData FillShort15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            FillShort15.SetAttrs("Brush#70800000");

            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData FillLong20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            FillLong20.SetAttrs("Brush#70008000");
            FormulaData FillShort20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            FillShort20.SetAttrs("Brush#70800000");

            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData FillLong25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            FillLong25.SetAttrs("Brush#70008000");
            FormulaData FillShort25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            FillShort25.SetAttrs("Brush#70800000");

            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData FillLong30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            FillLong30.SetAttrs("Brush#70008000");
            FormulaData FillShort30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            FillShort30.SetAttrs("Brush#70800000");

            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData FillLong35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            FillLong35.SetAttrs("Brush#70008000");
            FormulaData FillShort35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            FillShort35.SetAttrs("Brush#70800000");

            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData FillLong40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            FillLong40.SetAttrs("Brush#70008000");
            FormulaData FillShort40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            FillShort40.SetAttrs("Brush#70800000");

            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData FillLong45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            FillLong45.SetAttrs("Brush#70008000");
            FormulaData FillShort45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            FillShort45.SetAttrs("Brush#70800000");

            // Last strip, between band10 (10) and band11 (0), which is the bottom of the grid and
            // equal to lowest.
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData FillLong50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            FillLong50.SetAttrs("Brush#70008000");
            FormulaData FillShort50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            FillShort50.SetAttrs("Brush#70800000");

            // Turns text visibility off for each of the twenty track series; Total, TotalA and the
            // fill series are not passed to it.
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

            // Output order is Total, TotalA, then, for each lookback from 5 to 50, its two tracks,
            // its on fill and its off fill: 2 + 10 × 4 = 42 series. The slopes, flags and levels
            // feed these series but are not returned themselves.
            return new FormulaPackage(new FormulaData[] {Total, TotalA, track1_Long5, track2_Long5, FillLong5, FillShort5, track1_Long10, track2_Long10, FillLong10, FillShort10, track1_Long15, track2_Long15, FillLong15, FillShort15, track1_Long20, track2_Long20, FillLong20, FillShort20, track1_Long25, track2_Long25, FillLong25, FillShort25, track1_Long30, track2_Long30, FillLong30, FillShort30, track1_Long35, track2_Long35, FillLong35, FillShort35, track1_Long40, track2_Long40, FillLong40, FillShort40, track1_Long45, track2_Long45, FillLong45, FillShort45, track1_Long50, track2_Long50, FillLong50, FillShort50}, "");
        }
    }
}
