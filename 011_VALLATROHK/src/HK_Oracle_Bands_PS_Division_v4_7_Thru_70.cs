/*
 * Builds a chart study that reads trend direction over ten lookback lengths, from 7 to 70 bars in
 * steps of 7, and plots a score along with a stack of colored strips. For each length, the linear
 * regression slope of the close is divided by the close. A flag is raised while that value was
 * last above its own 3-bar average more recently than it was last below it. Run adds the ten flags
 * into a 0 to 100 score and its 3-bar average. It also lays the flags out as ten horizontal strips
 * between fixed levels, filled green while the flag is set and red otherwise. All series are built
 * in a single pass through Run, and every plotted one is returned in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_Division_v4_7_Thru_70 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v4_7_Thru_70()
        {
            
        }

        /// <summary>
        /// Builds every series from the close in a fixed order: slopes, then flags, then the score,
        /// then the band levels, then strips and fills. Each step reads only series defined above
        /// it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series such as C is read, so every calculation below works on
            // the supplied data.
            DataProvider = DP;

            // Slope of a 7-bar linear regression of the close, divided by the close so the value
            // is a fraction of price per bar and comparable across price levels. For example, a
            // slope of 0.5 on a close of 50 gives 0.01.
            var Var5 = SLOPELR(C, 7) / C; Var5.Name = "Var5";
            // A and B are strict comparisons, so on a bar where Var5 equals its 3-bar average
            // neither is true.
            var A5 = Var5 > MA(Var5, 3); A5.Name = "A5";
            var B5 = Var5 < MA(Var5, 3); B5.Name = "B5";
            // True when the latest bar with Var5 above its average is more recent than the latest
            // bar with it below. For example, A5 two bars ago and B5 five bars ago gives 2 < 5, so
            // the flag is set. Bars where Var5 equals its average reset neither count, so the flag
            // carries over them.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // Mirror of Long5. Long5 and Short5 are both false only when the two counts are equal.
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            // Same steps as the 7-bar block. Each later block adds 7 to the regression length,
            // giving 14, 21, 28 and so on up to 70, while the smoothing average stays at 3 bars.
            var Var10 = SLOPELR(C, 14) / C; Var10.Name = "Var10";
            var A10 = Var10 > MA(Var10, 3); A10.Name = "A10";
            var B10 = Var10 < MA(Var10, 3); B10.Name = "B10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            var Var15 = SLOPELR(C, 21) / C; Var15.Name = "Var15";
            var A15 = Var15 > MA(Var15, 3); A15.Name = "A15";
            var B15 = Var15 < MA(Var15, 3); B15.Name = "B15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            var Var20 = SLOPELR(C, 28) / C; Var20.Name = "Var20";
            var A20 = Var20 > MA(Var20, 3); A20.Name = "A20";
            var B20 = Var20 < MA(Var20, 3); B20.Name = "B20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            var Var25 = SLOPELR(C, 35) / C; Var25.Name = "Var25";
            var A25 = Var25 > MA(Var25, 3); A25.Name = "A25";
            var B25 = Var25 < MA(Var25, 3); B25.Name = "B25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            var Var30 = SLOPELR(C, 42) / C; Var30.Name = "Var30";
            var A30 = Var30 > MA(Var30, 3); A30.Name = "A30";
            var B30 = Var30 < MA(Var30, 3); B30.Name = "B30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            var Var35 = SLOPELR(C, 49) / C; Var35.Name = "Var35";
            var A35 = Var35 > MA(Var35, 3); A35.Name = "A35";
            var B35 = Var35 < MA(Var35, 3); B35.Name = "B35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            var Var40 = SLOPELR(C, 56) / C; Var40.Name = "Var40";
            var A40 = Var40 > MA(Var40, 3); A40.Name = "A40";
            var B40 = Var40 < MA(Var40, 3); B40.Name = "B40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            var Var45 = SLOPELR(C, 63) / C; Var45.Name = "Var45";
            var A45 = Var45 > MA(Var45, 3); A45.Name = "A45";
            var B45 = Var45 < MA(Var45, 3); B45.Name = "B45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            // Last and longest block, using a 70-bar regression. Its flag feeds the bottom strip.
            var Var50 = SLOPELR(C, 70) / C; Var50.Name = "Var50";
            var A50 = Var50 > MA(Var50, 3); A50.Name = "A50";
            var B50 = Var50 < MA(Var50, 3); B50.Name = "B50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // Each flag counts as 1 when set and 0 otherwise, so the sum runs from 0 to 10 and the
            // score from 0 to 100. For example, seven of the ten lengths set gives 7 * 10 = 70.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // 3-bar moving average of the score, drawn in red against the black score line.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Fixed scale for the strips. Its levels match the 0 to 100 range of Total, so strips
            // and score share one vertical axis.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 = 10, the height of each strip.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Levels step down by 10 from 110: band1 = 100, band2 = 90, and so on to band11 = 0.
            // Eleven lines bound ten strips, one per lookback length.
            var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // The 7-bar strip spans band1 to band2, that is 100 down to 90. The IF swaps which of
            // the two tracks holds the upper edge depending on the flag. The area between them is
            // the same either way.
            var track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            var track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // Fills the strip with the green brush on bars where Long5 is set.
            var Long5BrushGreen = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); Long5BrushGreen.SetAttrs("Brush#70008000");
            // Red fill for bars where Long5 is 0. This covers both Short5 bars and bars where
            // neither flag holds, so each bar of the strip gets exactly one of the two fills.
            var Long5BrushRed = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); Long5BrushRed.SetAttrs("Brush#70800000");

            // Same pattern one strip lower: the 14-bar flag fills 90 to 80. Each following length
            // steps down by one band.
            var track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            var track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            var Long10BrushGreen = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); Long10BrushGreen.SetAttrs("Brush#70008000");
            var Long10BrushRed = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); Long10BrushRed.SetAttrs("Brush#70800000");

            var track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            var track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            var Long15BrushGreen = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); Long15BrushGreen.SetAttrs("Brush#70008000");
            var Long15BrushRed = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); Long15BrushRed.SetAttrs("Brush#70800000");

            var track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            var track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            var Long20BrushGreen = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); Long20BrushGreen.SetAttrs("Brush#70008000");
            var Long20BrushRed = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); Long20BrushRed.SetAttrs("Brush#70800000");

            var track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            var track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            var Long25BrushGreen = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); Long25BrushGreen.SetAttrs("Brush#70008000");
            var Long25BrushRed = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); Long25BrushRed.SetAttrs("Brush#70800000");

            var track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            var track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            var Long30BrushGreen = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); Long30BrushGreen.SetAttrs("Brush#70008000");
            var Long30BrushRed = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); Long30BrushRed.SetAttrs("Brush#70800000");

            var track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            var track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            var Long35BrushGreen = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); Long35BrushGreen.SetAttrs("Brush#70008000");
            var Long35BrushRed = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); Long35BrushRed.SetAttrs("Brush#70800000");

            var track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            var track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            var Long40BrushGreen = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); Long40BrushGreen.SetAttrs("Brush#70008000");
            var Long40BrushRed = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); Long40BrushRed.SetAttrs("Brush#70800000");

            var track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            var track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            var Long45BrushGreen = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); Long45BrushGreen.SetAttrs("Brush#70008000");
            var Long45BrushRed = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); Long45BrushRed.SetAttrs("Brush#70800000");

            // The 70-bar flag fills the bottom strip, 10 down to 0, so the strip order top to
            // bottom matches lookback length from shortest to longest.
            var track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            var track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            var Long50BrushGreen = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); Long50BrushGreen.SetAttrs("Brush#70008000");
            var Long50BrushRed = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); Long50BrushRed.SetAttrs("Brush#70800000");

            // Turns off the text display for all twenty track series. The tracks exist only to
            // bound the fills, and the score lines remain the readable values.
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

            // Returned order: the score and its average first, then, for each length from 7 to 70,
            // its two tracks followed by its green and red fills. Series left out of this array,
            // such as the slope and Short values, are computed only as inputs.
            return new FormulaPackage(new[] {
                Total, TotalA,
                track1_Long5, track2_Long5, Long5BrushGreen, Long5BrushRed,
                track1_Long10, track2_Long10, Long10BrushGreen, Long10BrushRed,
                track1_Long15, track2_Long15, Long15BrushGreen, Long15BrushRed,
                track1_Long20, track2_Long20, Long20BrushGreen, Long20BrushRed,
                track1_Long25, track2_Long25, Long25BrushGreen, Long25BrushRed,
                track1_Long30, track2_Long30, Long30BrushGreen, Long30BrushRed,
                track1_Long35, track2_Long35, Long35BrushGreen, Long35BrushRed,
                track1_Long40, track2_Long40, Long40BrushGreen, Long40BrushRed,
                track1_Long45, track2_Long45, Long45BrushGreen, Long45BrushRed,
                track1_Long50, track2_Long50, Long50BrushGreen, Long50BrushRed
            }, "");
        }

        /// <summary>
        /// Display name shown for the study.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            // No description text is supplied.
            get { return ""; }
        }
    }
}
