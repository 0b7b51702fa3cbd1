/*
 * Builds a ten-row trend ribbon from Hull moving averages of the close, using periods 4, 8, 12 and
 * so on up to 40. Run takes the bars through three stages in one pass. First it marks each bar
 * long or not for every period. Then it adds those flags into a 0 to 100 score with a 3-bar
 * average. Last, it maps each flag onto its own 10-unit strip between 0 and 100 and fills that
 * strip with a brush chosen by the flag. The only state kept outside Run is the data provider,
 * which Run assigns before building any series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// This attribute places the indicator under the LANDERA category in the platform's list.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Hull_MA_4_Thru_40 : FormulaBase
    {
        /// <summary>
        /// Takes no parameters, so every period, band edge and brush used below is fixed inside
        /// Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Hull_MA_4_Thru_40() { }

        /// <summary>
        /// Builds every series in dependency order: the flags, then the score, then the band
        /// levels, then the tracks and fills. It returns them as one package, and the array order
        /// sets which series the package holds first.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before C and the series functions are used, so this
            // assignment must stay ahead of them.
            DataProvider = DP;
            // True on bars where the 4-period Hull average is strictly above its own value one bar
            // back. A bar where the average is unchanged sets neither this flag nor the falling
            // flag below it.
            var A5 = HULLMA(C, 4) > REF(HULLMA(C, 4), 1);
            A5.Name = "A5";
            var B5 = HULLMA(C, 4) < REF(HULLMA(C, 4), 1);
            B5.Name = "B5";
            // Long holds when the last strict rise is more recent than the last strict fall. For
            // example, if the average rose 2 bars ago and fell 5 bars ago, BARSSINCE gives 2 < 5,
            // so Long5 is 1. Flat bars do not reset either count, so the state carries over until
            // the next strict move.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // The mirror comparison: Short holds when the last fall is more recent than the last
            // rise, and the two flags cannot both hold on one bar.
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // The same rise, fall and long test repeats here with a period of 8, and each later
            // block adds 4 to the period.
            var A10 = HULLMA(C, 8) > REF(HULLMA(C, 8), 1);
            A10.Name = "A10";
            var B10 = HULLMA(C, 8) < REF(HULLMA(C, 8), 1);
            B10.Name = "B10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            var A15 = HULLMA(C, 12) > REF(HULLMA(C, 12), 1);
            A15.Name = "A15";
            var B15 = HULLMA(C, 12) < REF(HULLMA(C, 12), 1);
            B15.Name = "B15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            var A20 = HULLMA(C, 16) > REF(HULLMA(C, 16), 1);
            A20.Name = "A20";
            var B20 = HULLMA(C, 16) < REF(HULLMA(C, 16), 1);
            B20.Name = "B20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            var A25 = HULLMA(C, 20) > REF(HULLMA(C, 20), 1);
            A25.Name = "A25";
            var B25 = HULLMA(C, 20) < REF(HULLMA(C, 20), 1);
            B25.Name = "B25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            var A30 = HULLMA(C, 24) > REF(HULLMA(C, 24), 1);
            A30.Name = "A30";
            var B30 = HULLMA(C, 24) < REF(HULLMA(C, 24), 1);
            B30.Name = "B30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            var A35 = HULLMA(C, 28) > REF(HULLMA(C, 28), 1);
            A35.Name = "A35";
            var B35 = HULLMA(C, 28) < REF(HULLMA(C, 28), 1);
            B35.Name = "B35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            var A40 = HULLMA(C, 32) > REF(HULLMA(C, 32), 1);
            A40.Name = "A40";
            var B40 = HULLMA(C, 32) < REF(HULLMA(C, 32), 1);
            B40.Name = "B40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            var A45 = HULLMA(C, 36) > REF(HULLMA(C, 36), 1);
            A45.Name = "A45";
            var B45 = HULLMA(C, 36) < REF(HULLMA(C, 36), 1);
            B45.Name = "B45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            // The last block uses a period of 40, so ten periods feed the score and the ribbon.
            var A50 = HULLMA(C, 40) > REF(HULLMA(C, 40), 1);
            A50.Name = "A50";
            var B50 = HULLMA(C, 40) < REF(HULLMA(C, 40), 1);
            B50.Name = "B50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Each Long flag is 1 or 0, so the sum counts how many of the ten periods are long,
            // and multiplying by 10 scales it to 0..100. For example, 7 long periods give 70.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * (FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Smooths the score with a 3-bar average. On a bar where the scores were 70, 80 and
            // 90, TotalA is 80.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Dividing the span into 11 parts gives eleven band levels. That matches the ten
            // strips needed between them plus one level at each edge.
            var width = (FormulaData)11;
            width.Name = "width";
            var lowest = (FormulaData)0;
            lowest.Name = "lowest";
            var highest = (FormulaData)110;
            highest.Name = "highest";
            // Works out to (110 - 0) / 11 = 10. Changing highest, lowest or width moves every band
            // level below.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth from highest. This gives band1 = 100, band2 = 90
            // and so on down to band11 = 0. Ten strips of height 10 therefore sit stacked from 100
            // down to 0.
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
            // band11 works out to lowest, here 0. It is the floor of the bottom strip used by the
            // 40-period row.
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // For the 4-period row the two tracks always sit on band1 and band2, which is 100 and
            // 90, and the flag only swaps which track takes which edge. Long5 = 1 gives track1 =
            // 100 and track2 = 90, while Long5 = 0 gives track1 = 90 and track2 = 100.
            var track1_Long5 = IF(Long5 == 1, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            var track2_Long5 = IF(Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // Two fills cover the same strip, one under the condition Long5 == 1 and the other
            // under Long5 == 0. On each bar exactly one condition is true, so the strip's brush
            // follows the flag. The strip's height stays fixed.
            var FILLRGN_Long5_1 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            FILLRGN_Long5_1.SetAttrs("Brush#70008000");
            var FILLRGN_Long5_0 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            FILLRGN_Long5_0.SetAttrs("Brush#70800000");
            // The 8-period row uses the next strip down, band2 to band3, which is 90 to 80. Each
            // later row moves one band lower in the same way.
            var track1_Long10 = IF(Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            var track2_Long10 = IF(Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            var FILLRGN_Long10_1 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            FILLRGN_Long10_1.SetAttrs("Brush#70008000");
            var FILLRGN_Long10_0 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            FILLRGN_Long10_0.SetAttrs("Brush#70800000");
            var track1_Long15 = IF(Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            var track2_Long15 = IF(Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            var FILLRGN_Long15_1 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            FILLRGN_Long15_1.SetAttrs("Brush#70008000");
            var FILLRGN_Long15_0 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            FILLRGN_Long15_0.SetAttrs("Brush#70800000");
            var track1_Long20 = IF(Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            var track2_Long20 = IF(Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            var FILLRGN_Long20_1 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            FILLRGN_Long20_1.SetAttrs("Brush#70008000");
            var FILLRGN_Long20_0 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            FILLRGN_Long20_0.SetAttrs("Brush#70800000");
            var track1_Long25 = IF(Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            var track2_Long25 = IF(Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            var FILLRGN_Long25_1 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            FILLRGN_Long25_1.SetAttrs("Brush#70008000");
            var FILLRGN_Long25_0 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            FILLRGN_Long25_0.SetAttrs("Brush#70800000");
            var track1_Long30 = IF(Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            var track2_Long30 = IF(Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            var FILLRGN_Long30_1 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            FILLRGN_Long30_1.SetAttrs("Brush#70008000");
            var FILLRGN_Long30_0 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            FILLRGN_Long30_0.SetAttrs("Brush#70800000");
            var track1_Long35 = IF(Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            var track2_Long35 = IF(Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            var FILLRGN_Long35_1 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            FILLRGN_Long35_1.SetAttrs("Brush#70008000");
            var FILLRGN_Long35_0 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            FILLRGN_Long35_0.SetAttrs("Brush#70800000");
            var track1_Long40 = IF(Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            var track2_Long40 = IF(Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            var FILLRGN_Long40_1 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            FILLRGN_Long40_1.SetAttrs("Brush#70008000");
            var FILLRGN_Long40_0 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            FILLRGN_Long40_0.SetAttrs("Brush#70800000");
            var track1_Long45 = IF(Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            var track2_Long45 = IF(Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            var FILLRGN_Long45_1 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            FILLRGN_Long45_1.SetAttrs("Brush#70008000");
            var FILLRGN_Long45_0 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            FILLRGN_Long45_0.SetAttrs("Brush#70800000");
            // The 40-period row takes the bottom strip, band10 to band11, which is 10 to 0. This
            // closes the stack at lowest.
            var track1_Long50 = IF(Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            var track2_Long50 = IF(Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            var FILLRGN_Long50_1 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            FILLRGN_Long50_1.SetAttrs("Brush#70008000");
            var FILLRGN_Long50_0 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            FILLRGN_Long50_0.SetAttrs("Brush#70800000");
            // Turns off the text display for all twenty track lines. Their values are fixed band
            // levels, so only the fills carry the per-bar state.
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

            // The package holds the score and its average, then four series for each period from
            // shortest to longest: two tracks and two fills. The band levels and the raw flags are
            // not in the array, so they are used only through these series.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA, track1_Long5, track2_Long5, FILLRGN_Long5_1, FILLRGN_Long5_0,
                track1_Long10, track2_Long10, FILLRGN_Long10_1, FILLRGN_Long10_0,
                track1_Long15, track2_Long15, FILLRGN_Long15_1, FILLRGN_Long15_0,
                track1_Long20, track2_Long20, FILLRGN_Long20_1, FILLRGN_Long20_0,
                track1_Long25, track2_Long25, FILLRGN_Long25_1, FILLRGN_Long25_0,
                track1_Long30, track2_Long30, FILLRGN_Long30_1, FILLRGN_Long30_0,
                track1_Long35, track2_Long35, FILLRGN_Long35_1, FILLRGN_Long35_0,
                track1_Long40, track2_Long40, FILLRGN_Long40_1, FILLRGN_Long40_0,
                track1_Long45, track2_Long45, FILLRGN_Long45_1, FILLRGN_Long45_0,
                track1_Long50, track2_Long50, FILLRGN_Long50_1, FILLRGN_Long50_0
            }, "");
        }

        /// <summary>
        /// Gives the name "Bands" and an empty description.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
