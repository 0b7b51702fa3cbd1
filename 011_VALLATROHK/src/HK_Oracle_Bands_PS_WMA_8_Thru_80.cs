/*
 * Builds a chart indicator from the slope of a weighted moving average of C at ten periods, 8
 * through 80 in steps of 8. For each period, Run marks bars where the average rose or fell against
 * the bar before, then uses BARSSINCE to see which of the two happened more recently, giving a
 * long flag. The ten flags are summed into a total from 0 to 100 with a 3-bar average, and each
 * flag also sets the fill of its own 10-unit strip between fixed levels 0 and 100. All the work is
 * in Run, which returns the plotted series as one package, while LongName and Description supply
 * the display texts.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// This category groups the indicator under LANDERA in the formula list.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_WMA_8_Thru_80 : FormulaBase
    {
        /// <summary>
        /// Holds no state of its own, so everything Run needs comes from the data provider it is
        /// given.
        /// </summary>
        public HK_Oracle_Bands_PS_WMA_8_Thru_80()
        {
        }
        /// <summary>
        /// Builds every series fresh on each call, in one fixed order: the ten slope blocks, then
        /// the total and its average, then the fixed band levels, then the strip tracks and fills
        /// that read both the flags and the levels. A later step reads series made by earlier ones,
        /// so a block cannot be moved above what it uses.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that C and the series functions below work
            // on the data passed in.
            DataProvider = DP;
            // True on a bar where the 8-bar WMA is above its own value one bar back, found by
            // comparing the series with REF of itself shifted by 1. The name suffixes count 5, 10,
            // ... 50, while the periods count 8, 16, ... 80, so suffix 5 goes with period 8 and
            // suffix 50 with period 80.
            FormulaData up5 = WMA(C, 8) > REF(WMA(C, 8), 1);
            up5.Name = "A5";
            // Uses a strict less-than, so a bar where the average is unchanged counts as neither
            // up nor down, and the older rise or fall keeps deciding the direction.
            FormulaData down5 = WMA(C, 8) < REF(WMA(C, 8), 1);
            down5.Name = "B5";
            // Long when the last rise is nearer than the last fall. For example, if the average
            // last rose 2 bars ago and last fell 5 bars ago, 2 < 5 gives 1. Where the two counts
            // are equal, both this flag and the short flag below are 0.
            FormulaData long5 = BARSSINCE(up5) < BARSSINCE(down5);
            long5.Name = "Long5";
            long5.SetAttrs("ColorGreen");
            // Mirror of the long test with the comparison reversed. Only the long flags feed the
            // total and the strip fills below.
            FormulaData short5 = BARSSINCE(up5) > BARSSINCE(down5);
            short5.Name = "Short5";
            short5.SetAttrs("ColorRed");
            // Each later block repeats the 8-bar pattern with the period raised by 8. A change
            // made to one block has to be copied to all ten for the strips to stay comparable.
            FormulaData up10 = WMA(C, 16) > REF(WMA(C, 16), 1);
            up10.Name = "A10";
            FormulaData down10 = WMA(C, 16) < REF(WMA(C, 16), 1);
            down10.Name = "B10";
            FormulaData long10 = BARSSINCE(up10) < BARSSINCE(down10);
            long10.Name = "Long10";
            long10.SetAttrs("ColorGreen");
            FormulaData short10 = BARSSINCE(up10) > BARSSINCE(down10);
            short10.Name = "Short10";
            short10.SetAttrs("ColorRed");
            FormulaData up15 = WMA(C, 24) > REF(WMA(C, 24), 1);
            up15.Name = "A15";
            FormulaData down15 = WMA(C, 24) < REF(WMA(C, 24), 1);
            down15.Name = "B15";
            FormulaData long15 = BARSSINCE(up15) < BARSSINCE(down15);
            long15.Name = "Long15";
            long15.SetAttrs("ColorGreen");
            FormulaData short15 = BARSSINCE(up15) > BARSSINCE(down15);
            short15.Name = "Short15";
            short15.SetAttrs("ColorRed");
            FormulaData up20 = WMA(C, 32) > REF(WMA(C, 32), 1);
            up20.Name = "A20";
            FormulaData down20 = WMA(C, 32) < REF(WMA(C, 32), 1);
            down20.Name = "B20";
            FormulaData long20 = BARSSINCE(up20) < BARSSINCE(down20);
            long20.Name = "Long20";
            long20.SetAttrs("ColorGreen");
            FormulaData short20 = BARSSINCE(up20) > BARSSINCE(down20);
            short20.Name = "Short20";
            short20.SetAttrs("ColorRed");
            FormulaData up25 = WMA(C, 40) > REF(WMA(C, 40), 1);
            up25.Name = "A25";
            FormulaData down25 = WMA(C, 40) < REF(WMA(C, 40), 1);
            down25.Name = "B25";
            FormulaData long25 = BARSSINCE(up25) < BARSSINCE(down25);
            long25.Name = "Long25";
            long25.SetAttrs("ColorGreen");
            FormulaData short25 = BARSSINCE(up25) > BARSSINCE(down25);
            short25.Name = "Short25";
            short25.SetAttrs("ColorRed");
            FormulaData up30 = WMA(C, 48) > REF(WMA(C, 48), 1);
            up30.Name = "A30";
            FormulaData down30 = WMA(C, 48) < REF(WMA(C, 48), 1);
            down30.Name = "B30";
            FormulaData long30 = BARSSINCE(up30) < BARSSINCE(down30);
            long30.Name = "Long30";
            long30.SetAttrs("ColorGreen");
            FormulaData short30 = BARSSINCE(up30) > BARSSINCE(down30);
            short30.Name = "Short30";
            short30.SetAttrs("ColorRed");
            FormulaData up35 = WMA(C, 56) > REF(WMA(C, 56), 1);
            up35.Name = "A35";
            FormulaData down35 = WMA(C, 56) < REF(WMA(C, 56), 1);
            down35.Name = "B35";
            FormulaData long35 = BARSSINCE(up35) < BARSSINCE(down35);
            long35.Name = "Long35";
            long35.SetAttrs("ColorGreen");
            FormulaData short35 = BARSSINCE(up35) > BARSSINCE(down35);
            short35.Name = "Short35";
            short35.SetAttrs("ColorRed");
            FormulaData up40 = WMA(C, 64) > REF(WMA(C, 64), 1);
            up40.Name = "A40";
            FormulaData down40 = WMA(C, 64) < REF(WMA(C, 64), 1);
            down40.Name = "B40";
            FormulaData long40 = BARSSINCE(up40) < BARSSINCE(down40);
            long40.Name = "Long40";
            long40.SetAttrs("ColorGreen");
            FormulaData short40 = BARSSINCE(up40) > BARSSINCE(down40);
            short40.Name = "Short40";
            short40.SetAttrs("ColorRed");
            FormulaData up45 = WMA(C, 72) > REF(WMA(C, 72), 1);
            up45.Name = "A45";
            FormulaData down45 = WMA(C, 72) < REF(WMA(C, 72), 1);
            down45.Name = "B45";
            FormulaData long45 = BARSSINCE(up45) < BARSSINCE(down45);
            long45.Name = "Long45";
            long45.SetAttrs("ColorGreen");
            FormulaData short45 = BARSSINCE(up45) > BARSSINCE(down45);
            short45.Name = "Short45";
            short45.SetAttrs("ColorRed");
            // The last and slowest block at period 80 sets the bottom strip of the band chart.
            FormulaData up50 = WMA(C, 80) > REF(WMA(C, 80), 1);
            up50.Name = "A50";
            FormulaData down50 = WMA(C, 80) < REF(WMA(C, 80), 1);
            down50.Name = "B50";
            FormulaData long50 = BARSSINCE(up50) < BARSSINCE(down50);
            long50.Name = "Long50";
            long50.SetAttrs("ColorGreen");
            FormulaData short50 = BARSSINCE(up50) > BARSSINCE(down50);
            short50.Name = "Short50";
            short50.SetAttrs("ColorRed");
            // Adds the ten long flags, each 1 or 0, and scales by 10, so the total runs from 0 to
            // 100 in steps of 10. For example, 7 long periods give 70.
            FormulaData total = (long5 + long10 + long15 + long20 + long25 + long30 + long35 + long40 + long45 + long50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // A simple 3-bar average of the total. For example, totals of 60, 70 and 80 give 70.
            // It smooths single-bar jumps of 10.
            FormulaData totalAverage = MA(total, 3);
            totalAverage.Name = "TotalA";
            totalAverage.SetAttrs("Width2,ColorRed");
            // The constants 11, 0 and 110 are used only to space the band levels below.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 = 10, so the levels step down in units of 10.
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";
            // Each level is 10 below the one before it: band1 is 100, band2 is 90, and so on down
            // to band11 at 0. The levels therefore frame the same 0 to 100 range as the total.
            FormulaData band1 = highest - bandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - bandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - bandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - bandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - bandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - bandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - bandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - bandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - bandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - bandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // band11 comes to 0 and forms the lower edge of the last strip. It would shift if
            // width, lowest or highest were changed.
            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each period owns the strip between two neighbouring levels, and for period 8 that is
            // band1 to band2 (100 down to 90). The IF only swaps which level is the first track:
            // 100 when long and 90 otherwise. The strip covers the same span either way.
            FormulaData track1Long5 = IF(long5 == 1, band1, band2);
            track1Long5.Name = "track1_Long5";
            track1Long5.SetAttrs(" width2,ColorBlack");
            // The second track always takes the level the first one did not. The two tracks
            // together always bound the strip for period 8.
            FormulaData track2Long5 = IF(long5 == 1, band2, band1);
            track2Long5.Name = "track2_Long5";
            track2Long5.SetAttrs(" width2,ColorBlack");
            // Fills between the two tracks only on bars where the period-8 flag is 1, using the
            // long brush.
            FormulaData fillLong5 = FILLRGN(long5 == 1, track1Long5, track2Long5);
            fillLong5.SetAttrs("Brush#70008000");
            // Tests for 0 rather than using the short flag, so bars where the rise and fall counts
            // are equal also get this brush. Every bar of the strip is thus filled with one brush
            // or the other.
            FormulaData fillShort5 = FILLRGN(long5 == 0, track1Long5, track2Long5);
            fillShort5.SetAttrs("Brush#70800000");
            FormulaData track1Long10 = IF(long10 == 1, band2, band3);
            track1Long10.Name = "track1_Long10";
            track1Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2Long10 = IF(long10 == 1, band3, band2);
            track2Long10.Name = "track2_Long10";
            track2Long10.SetAttrs(" width2,ColorBlack");
            FormulaData fillLong10 = FILLRGN(long10 == 1, track1Long10, track2Long10);
            fillLong10.SetAttrs("Brush#70008000");
            FormulaData fillShort10 = FILLRGN(long10 == 0, track1Long10, track2Long10);
            fillShort10.SetAttrs("Brush#70800000");
            FormulaData track1Long15 = IF(long15 == 1, band3, band4);
            track1Long15.Name = "track1_Long15";
            track1Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2Long15 = IF(long15 == 1, band4, band3);
            track2Long15.Name = "track2_Long15";
            track2Long15.SetAttrs(" width2,ColorBlack");
            FormulaData fillLong15 = FILLRGN(long15 == 1, track1Long15, track2Long15);
            fillLong15.SetAttrs("Brush#70008000");
            FormulaData fillShort15 = FILLRGN(long15 == 0, track1Long15, track2Long15);
            fillShort15.SetAttrs("Brush#70800000");
            FormulaData track1Long20 = IF(long20 == 1, band4, band5);
            track1Long20.Name = "track1_Long20";
            track1Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2Long20 = IF(long20 == 1, band5, band4);
            track2Long20.Name = "track2_Long20";
            track2Long20.SetAttrs(" width2,ColorBlack");
            FormulaData fillLong20 = FILLRGN(long20 == 1, track1Long20, track2Long20);
            fillLong20.SetAttrs("Brush#70008000");
            FormulaData fillShort20 = FILLRGN(long20 == 0, track1Long20, track2Long20);
            fillShort20.SetAttrs("Brush#70800000");
            FormulaData track1Long25 = IF(long25 == 1, band5, band6);
            track1Long25.Name = "track1_Long25";
            track1Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2Long25 = IF(long25 == 1, band6, band5);
            track2Long25.Name = "track2_Long25";
            track2Long25.SetAttrs(" width2,ColorBlack");
            FormulaData fillLong25 = FILLRGN(long25 == 1, track1Long25, track2Long25);
            fillLong25.SetAttrs("Brush#70008000");
            FormulaData fillShort25 = FILLRGN(long25 == 0, track1Long25, track2Long25);
            fillShort25.SetAttrs("Brush#70800000");
            FormulaData track1Long30 = IF(long30 == 1, band6, band7);
            track1Long30.Name = "track1_Long30";
            track1Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2Long30 = IF(long30 == 1, band7, band6);
            track2Long30.Name = "track2_Long30";
            track2Long30.SetAttrs(" width2,ColorBlack");
            FormulaData fillLong30 = FILLRGN(long30 == 1, track1Long30, track2Long30);
            fillLong30.SetAttrs("Brush#70008000");
            FormulaData fillShort30 = FILLRGN(long30 == 0, track1Long30, track2Long30);
            fillShort30.SetAttrs("Brush#70800000");
            FormulaData track1Long35 = IF(long35 == 1, band7, band8);
            track1Long35.Name = "track1_Long35";
            track1Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2Long35 = IF(long35 == 1, band8, band7);
            track2Long35.Name = "track2_Long35";
            track2Long35.SetAttrs(" width2,ColorBlack");
            FormulaData fillLong35 = FILLRGN(long35 == 1, track1Long35, track2Long35);
            fillLong35.SetAttrs("Brush#70008000");
            FormulaData fillShort35 = FILLRGN(long35 == 0, track1Long35, track2Long35);
            fillShort35.SetAttrs("Brush#70800000");
            FormulaData track1Long40 = IF(long40 == 1, band8, band9);
            track1Long40.Name = "track1_Long40";
            track1Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2Long40 = IF(long40 == 1, band9, band8);
            track2Long40.Name = "track2_Long40";
            track2Long40.SetAttrs(" width2,ColorBlack");
            FormulaData fillLong40 = FILLRGN(long40 == 1, track1Long40, track2Long40);
            fillLong40.SetAttrs("Brush#70008000");
            FormulaData fillShort40 = FILLRGN(long40 == 0, track1Long40, track2Long40);
            fillShort40.SetAttrs("Brush#70800000");
            FormulaData track1Long45 = IF(long45 == 1, band9, band10);
            track1Long45.Name = "track1_Long45";
            track1Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2Long45 = IF(long45 == 1, band10, band9);
            track2Long45.Name = "track2_Long45";
            track2Long45.SetAttrs(" width2,ColorBlack");
            FormulaData fillLong45 = FILLRGN(long45 == 1, track1Long45, track2Long45);
            fillLong45.SetAttrs("Brush#70008000");
            FormulaData fillShort45 = FILLRGN(long45 == 0, track1Long45, track2Long45);
            fillShort45.SetAttrs("Brush#70800000");
            // Period 80 takes the lowest strip, band10 to band11 (10 down to 0). Counting strips
            // from the top, period 8 × k sits between band k and band k+1.
            FormulaData track1Long50 = IF(long50 == 1, band10, band11);
            track1Long50.Name = "track1_Long50";
            track1Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2Long50 = IF(long50 == 1, band11, band10);
            track2Long50.Name = "track2_Long50";
            track2Long50.SetAttrs(" width2,ColorBlack");
            FormulaData fillLong50 = FILLRGN(long50 == 1, track1Long50, track2Long50);
            fillLong50.SetAttrs("Brush#70008000");
            FormulaData fillShort50 = FILLRGN(long50 == 0, track1Long50, track2Long50);
            fillShort50.SetAttrs("Brush#70800000");
            // Switches off text for the twenty track series, which only serve as edges for the
            // fills.
            SETTEXTVISIBLE(track1Long5, false);
            SETTEXTVISIBLE(track2Long5, false);
            SETTEXTVISIBLE(track1Long10, false);
            SETTEXTVISIBLE(track2Long10, false);
            SETTEXTVISIBLE(track1Long15, false);
            SETTEXTVISIBLE(track2Long15, false);
            SETTEXTVISIBLE(track1Long20, false);
            SETTEXTVISIBLE(track2Long20, false);
            SETTEXTVISIBLE(track1Long25, false);
            SETTEXTVISIBLE(track2Long25, false);
            SETTEXTVISIBLE(track1Long30, false);
            SETTEXTVISIBLE(track2Long30, false);
            SETTEXTVISIBLE(track1Long35, false);
            SETTEXTVISIBLE(track2Long35, false);
            SETTEXTVISIBLE(track1Long40, false);
            SETTEXTVISIBLE(track2Long40, false);
            SETTEXTVISIBLE(track1Long45, false);
            SETTEXTVISIBLE(track2Long45, false);
            SETTEXTVISIBLE(track1Long50, false);
            SETTEXTVISIBLE(track2Long50, false);
            // Only the total, its average, and the tracks and fills are returned. The flags, slope
            // tests and band levels are built as steps toward these and are not added to the
            // package. The order in the array is the order in which the series are handed to the
            // chart.
            return new FormulaPackage(new FormulaData[] 
            {
                total,
                totalAverage,
                track1Long5,
                track2Long5,
                fillLong5,
                fillShort5,
                track1Long10,
                track2Long10,
                fillLong10,
                fillShort10,
                track1Long15,
                track2Long15,
                fillLong15,
                fillShort15,
                track1Long20,
                track2Long20,
                fillLong20,
                fillShort20,
                track1Long25,
                track2Long25,
                fillLong25,
                fillShort25,
                track1Long30,
                track2Long30,
                fillLong30,
                fillShort30,
                track1Long35,
                track2Long35,
                fillLong35,
                fillShort35,
                track1Long40,
                track2Long40,
                fillLong40,
                fillShort40,
                track1Long45,
                track2Long45,
                fillLong45,
                fillShort45,
                track1Long50,
                track2Long50,
                fillLong50,
                fillShort50,
            }, "");
        }
        /// <summary>
        /// The short display name of the indicator.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
