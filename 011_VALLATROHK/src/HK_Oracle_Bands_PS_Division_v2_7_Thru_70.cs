/*
 * Builds a chart indicator that scores how many of ten trend windows are in their rising state and
 * draws one shaded strip per window. For each lookback from 7 to 70 bars in steps of 7, the
 * regression slope of the close is scaled by the close, compared with its own 10-bar average, and
 * reduced to a Long flag that is set when the slope was last above that average more recently than
 * it was last below it. The ten flags are summed into a 0–100 score with a 3-bar smoothing, and
 * each flag also picks which fill appears in its own 10-unit strip between 100 and 0. All of this
 * is computed in one pass inside Run and returned as a single package of series.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    
    /// <summary>
    /// Registered under the HK user category; the class keeps no fields of its own, and all of its
    /// work happens in Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v2_7_Thru_70 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v2_7_Thru_70()
        {

        }

        /// <summary>
        /// Builds every series from the provider's close prices in order: per-window flags, then
        /// the score, then the band levels, then the tracks and fills that draw on those levels.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored first, ahead of every use of C in the lines below.
            DataProvider = DP;
            // Dividing the 7-bar regression slope by the close turns it into a fraction of price,
            // so windows and instruments at different price levels compare alike; a slope of 0.5
            // with a close of 100 gives 0.005.
            FormulaData Var5 = SLOPELR(C, 7) / C; Var5.Name = "Var5";
            // Both comparisons are strict, so on a bar where Var5 exactly equals its 10-bar
            // average neither A5 nor B5 holds.
            FormulaData A5 = Var5 > MA(Var5, 10); A5.Name = "A5";
            FormulaData B5 = Var5 < MA(Var5, 10); B5.Name = "B5";
            // BARSSINCE counts back to the last bar where each state held, so Long5 keeps its
            // value through bars where Var5 sits exactly on its average. Example: above the
            // average 3 bars ago, below it 6 bars ago, equal since then gives 3 < 6, so Long5 is
            // 1.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // Mirror of Long5; if the two counts are equal, both Long5 and Short5 are 0.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // Same pattern as the 7-bar block; each later block adds 7 bars to the slope window,
            // up to 70, while the average it is compared with stays at 10 bars.
            FormulaData Var10 = SLOPELR(C, 14) / C; Var10.Name = "Var10";
            FormulaData A10 = Var10 > MA(Var10, 10); A10.Name = "A10";
            FormulaData B10 = Var10 < MA(Var10, 10); B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            FormulaData Var15 = SLOPELR(C, 21) / C; Var15.Name = "Var15";
            FormulaData A15 = Var15 > MA(Var15, 10); A15.Name = "A15";
            FormulaData B15 = Var15 < MA(Var15, 10); B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            FormulaData Var20 = SLOPELR(C, 28) / C; Var20.Name = "Var20";
            FormulaData A20 = Var20 > MA(Var20, 10); A20.Name = "A20";
            FormulaData B20 = Var20 < MA(Var20, 10); B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            FormulaData Var25 = SLOPELR(C, 35) / C; Var25.Name = "Var25";
            FormulaData A25 = Var25 > MA(Var25, 10); A25.Name = "A25";
            FormulaData B25 = Var25 < MA(Var25, 10); B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            FormulaData Var30 = SLOPELR(C, 42) / C; Var30.Name = "Var30";
            FormulaData A30 = Var30 > MA(Var30, 10); A30.Name = "A30";
            FormulaData B30 = Var30 < MA(Var30, 10); B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            FormulaData Var35 = SLOPELR(C, 49) / C; Var35.Name = "Var35";
            FormulaData A35 = Var35 > MA(Var35, 10); A35.Name = "A35";
            FormulaData B35 = Var35 < MA(Var35, 10); B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            FormulaData Var40 = SLOPELR(C, 56) / C; Var40.Name = "Var40";
            FormulaData A40 = Var40 > MA(Var40, 10); A40.Name = "A40";
            FormulaData B40 = Var40 < MA(Var40, 10); B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            FormulaData Var45 = SLOPELR(C, 63) / C; Var45.Name = "Var45";
            FormulaData A45 = Var45 > MA(Var45, 10); A45.Name = "A45";
            FormulaData B45 = Var45 < MA(Var45, 10); B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            FormulaData Var50 = SLOPELR(C, 70) / C; Var50.Name = "Var50";
            FormulaData A50 = Var50 > MA(Var50, 10); A50.Name = "A50";
            FormulaData B50 = Var50 < MA(Var50, 10); B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
            // With each Long flag at 1 or 0, the sum times 10 runs from 0 to 100 in steps of 10;
            // seven long windows out of ten give 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of the score; scores of 70, 80 and 90 give 80.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Eleven strips are cut from the range; together with the range below this gives edges
            // every 10 units.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            // Using 110 rather than 100 makes BandWidth (110 - 0) / 11 = 10, so band1 lands on 100
            // and band11 on 0, the same values Total can take.
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band is built from the one above it, so band1..band11 run 100, 90, ..., 0;
            // changing highest, lowest or width shifts all of them together.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Window k uses band k and band k+1, so Long5 owns the strip from 100 down to 90. Both
            // tracks always hold the same two levels, and Long5 only decides which track takes
            // which.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // The two fills cover the same strip with opposite conditions, so with Long5 at 1 or 0
            // exactly one of them applies on each bar, each with its own brush.
            FormulaData mfilter1_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); mfilter1_Long5.SetAttrs("Brush#70008000");
            FormulaData mfilter2_Long5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); mfilter2_Long5.SetAttrs("Brush#70800000");
            // Next strip down, from 90 to 80, driven by the 14-bar window; the blocks after this
            // repeat the same four series, each one strip lower.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData mfilter1_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); mfilter1_Long10.SetAttrs("Brush#70008000");
            FormulaData mfilter2_Long10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); mfilter2_Long10.SetAttrs("Brush#70800000");
            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData mfilter1_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); mfilter1_Long15.SetAttrs("Brush#70008000");
            FormulaData mfilter2_Long15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); mfilter2_Long15.SetAttrs("Brush#70800000");
            // Strip from 70 to 60 for the 28-bar window; the strip order matches the window order,
            // shortest on top.
            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData mfilter1_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); mfilter1_Long20.SetAttrs("Brush#70008000");
            FormulaData mfilter2_Long20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); mfilter2_Long20.SetAttrs("Brush#70800000");
            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData mfilter1_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); mfilter1_Long25.SetAttrs("Brush#70008000");
            FormulaData mfilter2_Long25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); mfilter2_Long25.SetAttrs("Brush#70800000");
            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData mfilter1_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); mfilter1_Long30.SetAttrs("Brush#70008000");
            FormulaData mfilter2_Long30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); mfilter2_Long30.SetAttrs("Brush#70800000");
            // Strip from 40 to 30 for the 49-bar window.
            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData mfilter1_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); mfilter1_Long35.SetAttrs("Brush#70008000");
            FormulaData mfilter2_Long35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); mfilter2_Long35.SetAttrs("Brush#70800000");
            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData mfilter1_Long40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); mfilter1_Long40.SetAttrs("Brush#70008000");
            FormulaData mfilter2_Long40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); mfilter2_Long40.SetAttrs("Brush#70800000");
            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData mfilter1_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); mfilter1_Long45.SetAttrs("Brush#70008000");
            FormulaData mfilter2_Long45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); mfilter2_Long45.SetAttrs("Brush#70800000");
            // Lowest strip, from 10 down to 0, belongs to the longest window of 70 bars.
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            // Same paired fills as every other strip; the brush strings are copied unchanged
            // across all ten windows, so a colour change must be made in each block.
            FormulaData mfilter1_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); mfilter1_Long50.SetAttrs("Brush#70008000");
            FormulaData mfilter2_Long50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); mfilter2_Long50.SetAttrs("Brush#70800000");
            // Turns off the text display for all twenty track series; the fills, Total and TotalA
            // are left as they are.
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
            
            // Output order is Total and TotalA first, then four series per window from the
            // shortest window to the longest. The slope, comparison, Short and band series are
            // intermediate and are not returned, so anything meant to be shown must be added to
            // this array.
            return new FormulaPackage
            (
                new FormulaData[] { Total,TotalA,track1_Long5, track2_Long5, mfilter1_Long5, mfilter2_Long5, track1_Long10, track2_Long10, mfilter1_Long10, mfilter2_Long10, track1_Long15, track2_Long15, mfilter1_Long15, mfilter2_Long15, track1_Long20, track2_Long20, mfilter1_Long20, mfilter2_Long20, track1_Long25, track2_Long25, mfilter1_Long25, mfilter2_Long25, track1_Long30, track2_Long30, mfilter1_Long30, mfilter2_Long30, track1_Long35, track2_Long35, mfilter1_Long35, mfilter2_Long35, track1_Long40, track2_Long40, mfilter1_Long40, mfilter2_Long40, track1_Long45, track2_Long45, mfilter1_Long45, mfilter2_Long45, track1_Long50, track2_Long50, mfilter1_Long50, mfilter2_Long50 }, ""
            );
        }public override string LongName {get { return @"Bands";}}
        public override string Description {get { return @"";}}

        

    }
}
