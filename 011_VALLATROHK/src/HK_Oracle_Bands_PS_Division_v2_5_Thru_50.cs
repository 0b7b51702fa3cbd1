/*
 * Builds a chart indicator that, for each of ten linear-regression lookbacks from 5 to 50 bars,
 * decides bar by bar whether the slope of the close is in an up state or a down state, and draws
 * the result two ways. The first is a 0–100 score line with its 3-bar average. The second is a
 * strip of ten horizontal rows on the same 0–110 scale, one row per lookback, filled with one
 * brush in the up state and another otherwise. Run must store the data provider before any series
 * is built, because every series below is derived from the close C. Each lookback's state feeds
 * both the score and its own row.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula in the "HK" group of user formulas.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v2_5_Thru_50 : FormulaBase
    {
        /// <summary>
        /// Nothing is set up at construction; all work happens in Run, per data provider.
        /// </summary>
        public HK_Oracle_Bands_PS_Division_v2_5_Thru_50()
        {
        }

        /// <summary>
        /// Runs the new formula. Sets a DataProvider and returns a FormulaPackage.
        /// 
        /// The FormulaPackage contains a list of FormulaData -- including options, indicators, and signals -- along with any evaluation error. 
        /// </summary>
        /// <param name="DP">DataProvider</param>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // SYSTEMIZE FEB'11 LINEAR REGRESSION SLOPE SCALE--VELOCITY
            // SYSTEMIZE FEB'11-O-T 50 5 MOVING AVERAGE CROSSOVER

            FormulaData var5 = SLOPELR(C, 5d) / C;
            var5.Name = "Var5";
            // A5 and B5 are mutually exclusive on any bar: the slope is above or below its own
            // 10-bar average, and a bar where the two are exactly equal sets neither.
            FormulaData A5 = var5 > MA(var5, 10d);
            A5.Name = "A5";
            FormulaData B5 = var5 < MA(var5, 10d);
            B5.Name = "B5";
            // Whichever condition held more recently wins. On a bar where A5 is true, its count is
            // 0 and B5's is at least 1, so Long5 is 1. On a bar where var5 equals its average,
            // neither count is 0, so the state from the last bar that did differ carries over. For
            // example, A5 three bars ago and B5 seven bars ago gives 3 < 7, so Long5 is 1.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Mirror of Long5. Both are 0 when the two bar counts are equal, so Short5 is not
            // simply the complement of Long5.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // Same steps as the 5-bar group with a 10-bar regression. Only the regression length
            // changes between groups; the moving average of the slope stays at 10 bars for every
            // lookback.
            FormulaData var10 = SLOPELR(C, 10d) / C;
            var10.Name = "Var10";
            FormulaData A10 = var10 > MA(var10, 10d);
            A10.Name = "A10";
            FormulaData B10 = var10 < MA(var10, 10d);
            B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData var15 = SLOPELR(C, 15d) / C;
            var15.Name = "Var15";
            FormulaData A15 = var15 > MA(var15, 10d);
            A15.Name = "A15";
            FormulaData B15 = var15 < MA(var15, 10d);
            B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData var20 = SLOPELR(C, 20d) / C;
            var20.Name = "Var20";
            FormulaData A20 = var20 > MA(var20, 10d);
            A20.Name = "A20";
            FormulaData B20 = var20 < MA(var20, 10d);
            B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData var25 = SLOPELR(C, 25d) / C;
            var25.Name = "Var25";
            FormulaData A25 = var25 > MA(var25, 10d);
            A25.Name = "A25";
            FormulaData B25 = var25 < MA(var25, 10d);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData var30 = SLOPELR(C, 30d) / C;
            var30.Name = "Var30";
            FormulaData A30 = var30 > MA(var30, 10d);
            A30.Name = "A30";
            FormulaData B30 = var30 < MA(var30, 10d);
            B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData var35 = SLOPELR(C, 35d) / C;
            var35.Name = "Var35";
            FormulaData A35 = var35 > MA(var35, 10d);
            A35.Name = "A35";
            FormulaData B35 = var35 < MA(var35, 10d);
            B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            FormulaData var40 = SLOPELR(C, 40d) / C;
            var40.Name = "Var40";
            FormulaData A40 = var40 > MA(var40, 10d);
            A40.Name = "A40";
            FormulaData B40 = var40 < MA(var40, 10d);
            B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData var45 = SLOPELR(C, 45d) / C;
            var45.Name = "Var45";
            FormulaData A45 = var45 > MA(var45, 10d);
            A45.Name = "A45";
            FormulaData B45 = var45 < MA(var45, 10d);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            // Last and slowest group. It repeats the pattern of the groups above with a 50-bar
            // regression, and its Long50 drives the bottom row of the strip.
            FormulaData var50 = SLOPELR(C, 50d) / C;
            var50.Name = "Var50";
            FormulaData A50 = var50 > MA(var50, 10d);
            A50.Name = "A50";
            FormulaData B50 = var50 < MA(var50, 10d);
            B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Counts how many of the ten lookbacks are in the up state and scales the count by 10,
            // so Total runs from 0 to 100 in steps of 10. For example, seven lookbacks up gives
            // 70. This puts it on the same scale as the bands below, so the score can be read
            // against the rows.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * (FormulaData)10d;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of Total. It lags and smooths the score, so the two lines
            // cross when the count of up lookbacks changes direction.
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // width, lowest and highest are constant series, not plain numbers, so the band
            // arithmetic below yields series that can be plotted like any other.
            FormulaData width = (FormulaData)11d;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0d;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110d;
            highest.Name = "highest";
            // (110 − 0) / 11 gives a band spacing of 10.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band is one spacing below the one above it, starting from highest. This gives
            // band1 = 100, band2 = 90 and so on down to band11 = 0. Changing highest, lowest or
            // width shifts every band together.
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
            // band11 lands exactly on lowest (0) only because width equals the number of bands.
            // With a different width, the bottom band would no longer sit at lowest.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Row 1 of the strip lies between band1 (100) and band2 (90). The two tracks always
            // sit on these same two levels and only trade places. When Long5 is 1, track1 is the
            // upper line and track2 the lower; otherwise the order is reversed. Either way, the
            // region between them is the same 10-point row.
            FormulaData track1_Long5 = IF(Long5 == (FormulaData)1d, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == (FormulaData)1d, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // The two fills are complementary. fillUp5 covers the row when Long5 is 1, and
            // fillDown5 covers it when Long5 is 0. The down fill therefore also shows on bars
            // where Long5 and Short5 are both 0.
            FormulaData fillUp5 = FILLRGN(Long5 == (FormulaData)1d, track1_Long5, track2_Long5);
            fillUp5.SetAttrs("Brush#70008000");
            // A different brush from the up fill marks the down state.
            FormulaData fillDown5 = FILLRGN(Long5 == (FormulaData)0d, track1_Long5, track2_Long5);
            fillDown5.SetAttrs("Brush#70800000");

            // Each later lookback moves one row down the strip: the 10-bar row spans band2–band3,
            // the 15-bar row spans band3–band4, and so on. Each row's shading follows its own Long
            // series.
            FormulaData track1_Long10 = IF(Long10 == (FormulaData)1d, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == (FormulaData)1d, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData fillUp10 = FILLRGN(Long10 == (FormulaData)1d, track1_Long10, track2_Long10);
            fillUp10.SetAttrs("Brush#70008000");
            FormulaData fillDown10 = FILLRGN(Long10 == (FormulaData)0d, track1_Long10, track2_Long10);
            fillDown10.SetAttrs("Brush#70800000");

            FormulaData track1_Long15 = IF(Long15 == (FormulaData)1d, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == (FormulaData)1d, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData fillUp15 = FILLRGN(Long15 == (FormulaData)1d, track1_Long15, track2_Long15);
            fillUp15.SetAttrs("Brush#70008000");
            FormulaData fillDown15 = FILLRGN(Long15 == (FormulaData)0d, track1_Long15, track2_Long15);
            fillDown15.SetAttrs("Brush#70800000");

            FormulaData track1_Long20 = IF(Long20 == (FormulaData)1d, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == (FormulaData)1d, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData fillUp20 = FILLRGN(Long20 == (FormulaData)1d, track1_Long20, track2_Long20);
            fillUp20.SetAttrs("Brush#70008000");
            FormulaData fillDown20 = FILLRGN(Long20 == (FormulaData)0d, track1_Long20, track2_Long20);
            fillDown20.SetAttrs("Brush#70800000");

            FormulaData track1_Long25 = IF(Long25 == (FormulaData)1d, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == (FormulaData)1d, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData fillUp25 = FILLRGN(Long25 == (FormulaData)1d, track1_Long25, track2_Long25);
            fillUp25.SetAttrs("Brush#70008000");
            FormulaData fillDown25 = FILLRGN(Long25 == (FormulaData)0d, track1_Long25, track2_Long25);
            fillDown25.SetAttrs("Brush#70800000");

            FormulaData track1_Long30 = IF(Long30 == (FormulaData)1d, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == (FormulaData)1d, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData fillUp30 = FILLRGN(Long30 == (FormulaData)1d, track1_Long30, track2_Long30);
            fillUp30.SetAttrs("Brush#70008000");
            FormulaData fillDown30 = FILLRGN(Long30 == (FormulaData)0d, track1_Long30, track2_Long30);
            fillDown30.SetAttrs("Brush#70800000");

            FormulaData track1_Long35 = IF(Long35 == (FormulaData)1d, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == (FormulaData)1d, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData fillUp35 = FILLRGN(Long35 == (FormulaData)1d, track1_Long35, track2_Long35);
            fillUp35.SetAttrs("Brush#70008000");
            FormulaData fillDown35 = FILLRGN(Long35 == (FormulaData)0d, track1_Long35, track2_Long35);
            fillDown35.SetAttrs("Brush#70800000");

            FormulaData track1_Long40 = IF(Long40 == (FormulaData)1d, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == (FormulaData)1d, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData fillUp40 = FILLRGN(Long40 == (FormulaData)1d, track1_Long40, track2_Long40);
            fillUp40.SetAttrs("Brush#70008000");
            FormulaData fillDown40 = FILLRGN(Long40 == (FormulaData)0d, track1_Long40, track2_Long40);
            fillDown40.SetAttrs("Brush#70800000");

            FormulaData track1_Long45 = IF(Long45 == (FormulaData)1d, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == (FormulaData)1d, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData fillUp45 = FILLRGN(Long45 == (FormulaData)1d, track1_Long45, track2_Long45);
            fillUp45.SetAttrs("Brush#70008000");
            FormulaData fillDown45 = FILLRGN(Long45 == (FormulaData)0d, track1_Long45, track2_Long45);
            fillDown45.SetAttrs("Brush#70800000");

            // The 50-bar row is the lowest, between band10 (10) and band11 (0), so the slowest
            // lookback sits at the bottom of the strip and the fastest at the top.
            FormulaData track1_Long50 = IF(Long50 == (FormulaData)1d, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == (FormulaData)1d, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData fillUp50 = FILLRGN(Long50 == (FormulaData)1d, track1_Long50, track2_Long50);
            fillUp50.SetAttrs("Brush#70008000");
            FormulaData fillDown50 = FILLRGN(Long50 == (FormulaData)0d, track1_Long50, track2_Long50);
            fillDown50.SetAttrs("Brush#70800000");

            // Turns off on-chart text for every track series. Total and TotalA are not passed here
            // and keep theirs.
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

            // Only these series reach the chart. The band lines themselves are not returned and
            // appear only through the tracks that reuse their levels. The list runs Total and
            // TotalA first, then four series for each lookback in order: the two tracks followed
            // by the up fill and the down fill.
            return new FormulaPackage(new FormulaData[]
                {
                 Total,
                 TotalA,
                 track1_Long5,
                 track2_Long5,
                 fillUp5,
                 fillDown5,
                 track1_Long10,
                 track2_Long10,
                 fillUp10,
                 fillDown10,
                 track1_Long15,
                 track2_Long15,
                 fillUp15,
                 fillDown15,
                 track1_Long20,
                 track2_Long20,
                 fillUp20,
                 fillDown20,
                 track1_Long25,
                 track2_Long25,
                 fillUp25,
                 fillDown25,
                 track1_Long30,
                 track2_Long30,
                 fillUp30,
                 fillDown30,
                 track1_Long35,
                 track2_Long35,
                 fillUp35,
                 fillDown35,
                 track1_Long40,
                 track2_Long40,
                 fillUp40,
                 fillDown40,
                 track1_Long45,
                 track2_Long45,
                 fillUp45,
                 fillDown45,
                 track1_Long50,
                 track2_Long50,
                 fillUp50,
                 fillDown50
                }, "");
        }

        /// <summary>
        /// Short display name reported for the formula.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        /// <summary>
        /// Free-text notes returned as the formula's description; no code reads this text to change
        /// what Run computes.
        /// </summary>
        public override string Description
        {
            get
            {
                return @"Long trigger is Total 
Short trigger in TotalA

Trigger line is in track*#*

Fillrgn must use the 2 band lines.
";
            }
        }
    }
}
