/*
 * Computes a close-to-close momentum ratio over ten lookback windows, from 9 to 90 bars in steps
 * of 9, and shows whether each one is at or above zero as a colored strip in a stack of fixed
 * horizontal levels. Per-bar gains and losses are summed over each window, turned into a ratio
 * between -100 and 100, and reduced to a 0/1 flag. The flags feed two outputs: a total line that
 * counts the non-negative windows on a 0 to 100 scale, with a 3-bar average, and one strip per
 * window made of two band-edge tracks and two fills. Every series is built in one pass inside Run
 * and returned in a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula whose Run method builds all of its output series in one pass and returns them
    /// together.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_9_Thru_90 : FormulaBase
    {
        public HK_Oracle_Bands_Chande_Momentum_Osc_9_Thru_90() { }
        /// <summary>
        /// Builds the series in dependency order: gains and losses, the window sums, the ratios,
        /// the flags, the fixed levels, and then the tracks and fills that read both flags and
        /// levels.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the provider passed in before any series is built, so the close series and
            // its one-bar offset used below come from this call's data.
            this.DataProvider = DP;
            // The gain is the rise from the previous close and the loss is the drop, so on any bar
            // at most one of the two is non-zero. For example, closes 10 then 12 give a gain of 2
            // and a loss of 0.
            var inc = IF((C > REF(C, 1)), (C - REF(C, 1)), 0);
            inc.Name = @"inc";
            var dec = IF((REF(C, 1) > C), (REF(C, 1) - C), 0);
            dec.Name = @"dec";
            // Each suffix maps to a window 9/5 times its number: suffix 5 sums 9 bars, 10 sums 18,
            // and so on up to 50, which sums 90.
            var sumInc5 = SUM(inc, 9.0d);
            sumInc5.Name = @"sumInc5";
            var sumDec5 = SUM(dec, 9.0d);
            sumDec5.Name = @"sumDec5";
            // The ratio is (gains - losses) / (gains + losses) * 100, which always lies between
            // -100 and 100. For example, gains of 6 and losses of 2 give 4 / 8 * 100 = 50. When
            // the close does not move over the whole window, both sums are 0, and the guard
            // returns 0 instead of dividing by zero.
            var b5 = IF(((sumInc5 + sumDec5) == 0), 0, (((sumInc5 - sumDec5) / (sumInc5 + sumDec5)) * 100));
            b5.Name = @"B5";
            var sumInc10 = SUM(inc, 18.0d);
            sumInc10.Name = @"sumInc10";
            var sumDec10 = SUM(dec, 18.0d);
            sumDec10.Name = @"sumDec10";
            // The next nine ratios repeat the same formula on longer windows, each one 9 bars
            // longer than the one before.
            var b10 = IF(((sumInc10 + sumDec10) == 0), 0, (((sumInc10 - sumDec10) / (sumInc10 + sumDec10)) * 100));
            b10.Name = @"B10";
            var sumInc15 = SUM(inc, 27.0d);
            sumInc15.Name = @"sumInc15";
            var sumDec15 = SUM(dec, 27.0d);
            sumDec15.Name = @"sumDec15";
            var b15 = IF(((sumInc15 + sumDec15) == 0), 0, (((sumInc15 - sumDec15) / (sumInc15 + sumDec15)) * 100));
            b15.Name = @"B15";
            var sumInc20 = SUM(inc, 36.0d);
            sumInc20.Name = @"sumInc20";
            var sumDec20 = SUM(dec, 36.0d);
            sumDec20.Name = @"sumDec20";
            var b20 = IF(((sumInc20 + sumDec20) == 0), 0, (((sumInc20 - sumDec20) / (sumInc20 + sumDec20)) * 100));
            b20.Name = @"B20";
            var sumInc25 = SUM(inc, 45.0d);
            sumInc25.Name = @"sumInc25";
            var sumDec25 = SUM(dec, 45.0d);
            sumDec25.Name = @"sumDec25";
            var b25 = IF(((sumInc25 + sumDec25) == 0), 0, (((sumInc25 - sumDec25) / (sumInc25 + sumDec25)) * 100));
            b25.Name = @"B25";
            var sumInc30 = SUM(inc, 54.0d);
            sumInc30.Name = @"sumInc30";
            var sumDec30 = SUM(dec, 54.0d);
            sumDec30.Name = @"sumDec30";
            var b30 = IF(((sumInc30 + sumDec30) == 0), 0, (((sumInc30 - sumDec30) / (sumInc30 + sumDec30)) * 100));
            b30.Name = @"B30";
            var sumInc35 = SUM(inc, 63.0d);
            sumInc35.Name = @"sumInc35";
            var sumDec35 = SUM(dec, 63.0d);
            sumDec35.Name = @"sumDec35";
            var b35 = IF(((sumInc35 + sumDec35) == 0), 0, (((sumInc35 - sumDec35) / (sumInc35 + sumDec35)) * 100));
            b35.Name = @"B35";
            var sumInc40 = SUM(inc, 72.0d);
            sumInc40.Name = @"sumInc40";
            var sumDec40 = SUM(dec, 72.0d);
            sumDec40.Name = @"sumDec40";
            var b40 = IF(((sumInc40 + sumDec40) == 0), 0, (((sumInc40 - sumDec40) / (sumInc40 + sumDec40)) * 100));
            b40.Name = @"B40";
            var sumInc45 = SUM(inc, 81.0d);
            sumInc45.Name = @"sumInc45";
            var sumDec45 = SUM(dec, 81.0d);
            sumDec45.Name = @"sumDec45";
            var b45 = IF(((sumInc45 + sumDec45) == 0), 0, (((sumInc45 - sumDec45) / (sumInc45 + sumDec45)) * 100));
            b45.Name = @"B45";
            var sumInc50 = SUM(inc, 90.0d);
            sumInc50.Name = @"sumInc50";
            var sumDec50 = SUM(dec, 90.0d);
            sumDec50.Name = @"sumDec50";
            var b50 = IF(((sumInc50 + sumDec50) == 0), 0, (((sumInc50 - sumDec50) / (sumInc50 + sumDec50)) * 100));
            b50.Name = @"B50";
            // The test is >= 0, so a ratio of exactly 0, including the flat-window case guarded
            // above, sets the flag to 1 and counts as up.
            var a5 = IF((b5 >= 0), 1, 0);
            a5.Name = @"A5";
            var a10 = IF((b10 >= 0), 1, 0);
            a10.Name = @"A10";
            var a15 = IF((b15 >= 0), 1, 0);
            a15.Name = @"A15";
            var a20 = IF((b20 >= 0), 1, 0);
            a20.Name = @"A20";
            var a25 = IF((b25 >= 0), 1, 0);
            a25.Name = @"A25";
            var a30 = IF((b30 >= 0), 1, 0);
            a30.Name = @"A30";
            var a35 = IF((b35 >= 0), 1, 0);
            a35.Name = @"A35";
            var a40 = IF((b40 >= 0), 1, 0);
            a40.Name = @"A40";
            var a45 = IF((b45 >= 0), 1, 0);
            a45.Name = @"A45";
            var a50 = IF((b50 >= 0), 1, 0);
            a50.Name = @"A50";
            // The chart is 110 high and split into 11 parts, so BandWidth is (110 - 0) / 11 = 10.
            FormulaData highest = 110;
            highest.Name = @"Highest";
            FormulaData lowest = 0;
            lowest.Name = @"Lowest";
            FormulaData width = 11;
            width.Name = @"Width";
            var bandWidth = ((highest - lowest) / width);
            bandWidth.Name = @"BandWidth";
            // Each band sits one BandWidth below the one above it, so band1 to band11 are 100, 90,
            // 80 and so on down to 0. The top band is 100, not the Highest value of 110.
            var band1 = (highest - bandWidth);
            band1.Name = @"band1";
            band1.SetAttrs(@"Width2,ColorBlack");
            var band2 = (band1 - bandWidth);
            band2.Name = @"band2";
            band2.SetAttrs(@"Width2,ColorBlack");
            var band3 = (band2 - bandWidth);
            band3.Name = @"band3";
            band3.SetAttrs(@"Width2,ColorBlack");
            var band4 = (band3 - bandWidth);
            band4.Name = @"band4";
            band4.SetAttrs(@"Width2,ColorBlack");
            var band5 = (band4 - bandWidth);
            band5.Name = @"band5";
            band5.SetAttrs(@"Width2,ColorBlack");
            var band6 = (band5 - bandWidth);
            band6.Name = @"band6";
            band6.SetAttrs(@"Width2,ColorBlack");
            var band7 = (band6 - bandWidth);
            band7.Name = @"band7";
            band7.SetAttrs(@"Width2,ColorBlack");
            var band8 = (band7 - bandWidth);
            band8.Name = @"band8";
            band8.SetAttrs(@"Width2,ColorBlack");
            var band9 = (band8 - bandWidth);
            band9.Name = @"band9";
            band9.SetAttrs(@"Width2,ColorBlack");
            var band10 = (band9 - bandWidth);
            band10.Name = @"band10";
            band10.SetAttrs(@"Width2,ColorBlack");
            var band11 = (band10 - bandWidth);
            band11.Name = @"band11";
            band11.SetAttrs(@"Width2,ColorBlack");
            // Adds up ten 0/1 flags and multiplies by 10, so Total runs from 0 to 100 in steps of
            // 10, the same scale as the bands. For example, seven non-negative windows give 70.
            var total = (((((((((a5 + a10) + a15) + a20) + a25) + a30) + a35) + a40) + a45) + a50) * 10;
            total.Name = @"Total";
            total.SetAttrs(@"width3,ColorBlack");
            // TotalA is a 3-bar moving average of Total, drawn in red over it, so it can fall
            // between the steps of 10.
            var totalA = MA(total, 3);
            totalA.Name = @"TotalA";
            totalA.SetAttrs(@"Width3,ColorRed");
            // The 90-bar flag owns the top strip, between band1 (100) and band2 (90). When the
            // flag is 1, track1 takes the upper band and track2 the lower one; when it is 0, the
            // two swap. Either way the pair spans the same strip.
            var track1AR50 = IF((a50 == 1), band1, band2);
            track1AR50.Name = @"track1_AR50";
            track1AR50.SetAttrs(@"width2,ColorBlack");
            var track2AR50 = IF((a50 == 1), band2, band1);
            track2AR50.Name = @"track2_AR50";
            track2AR50.SetAttrs(@"width2,ColorBlack");
            // The two fills share the same pair of tracks and have opposite conditions, so on each
            // bar exactly one of the two brushes paints the strip, chosen by the flag.
            var fillUp50 = FILLRGN((a50 == 1), track1AR50, track2AR50);
            fillUp50.SetAttrs(@"extendLR,Brush#70008000");
            var fillDown50 = FILLRGN((a50 == 0), track1AR50, track2AR50);
            fillDown50.SetAttrs(@"extendLR,Brush#70800000");
            // The remaining windows repeat the same pattern one strip lower each time. The 81-bar
            // flag uses band2 to band3, and so on down to the 9-bar flag at the bottom.
            var track1AR45 = IF((a45 == 1), band2, band3);
            track1AR45.Name = @"track1_AR45";
            track1AR45.SetAttrs(@"width2,ColorBlack");
            var track2AR45 = IF((a45 == 1), band3, band2);
            track2AR45.Name = @"track2_AR45";
            track2AR45.SetAttrs(@"width2,ColorBlack");
            var fillUp45 = FILLRGN((a45 == 1), track1AR45, track2AR45);
            fillUp45.SetAttrs(@"extendLR,Brush#70008000");
            var fillDown45 = FILLRGN((a45 == 0), track1AR45, track2AR45);
            fillDown45.SetAttrs(@"extendLR,Brush#70800000");
            var track1AR40 = IF((a40 == 1), band3, band4);
            track1AR40.Name = @"track1_AR40";
            track1AR40.SetAttrs(@"width2,ColorBlack");
            var track2AR40 = IF((a40 == 1), band4, band3);
            track2AR40.Name = @"track2_AR40";
            track2AR40.SetAttrs(@"width2,ColorBlack");
            var fillUp40 = FILLRGN((a40 == 1), track1AR40, track2AR40);
            fillUp40.SetAttrs(@"extendLR,Brush#70008000");
            var fillDown40 = FILLRGN((a40 == 0), track1AR40, track2AR40);
            fillDown40.SetAttrs(@"extendLR,Brush#70800000");
            var track1AR35 = IF((a35 == 1), band4, band5);
            track1AR35.Name = @"track1_AR35";
            track1AR35.SetAttrs(@"width2,ColorBlack");
            var track2AR35 = IF((a35 == 1), band5, band4);
            track2AR35.Name = @"track2_AR35";
            track2AR35.SetAttrs(@"width2,ColorBlack");
            var fillUp35 = FILLRGN((a35 == 1), track1AR35, track2AR35);
            fillUp35.SetAttrs(@"extendLR,Brush#70008000");
            var fillDown35 = FILLRGN((a35 == 0), track1AR35, track2AR35);
            fillDown35.SetAttrs(@"extendLR,Brush#70800000");
            var track1AR30 = IF((a30 == 1), band5, band6);
            track1AR30.Name = @"track1_AR30";
            track1AR30.SetAttrs(@"width2,ColorBlack");
            var track2AR30 = IF((a30 == 1), band6, band5);
            track2AR30.Name = @"track2_AR30";
            track2AR30.SetAttrs(@"width2,ColorBlack");
            var fillUp30 = FILLRGN((a30 == 1), track1AR30, track2AR30);
            fillUp30.SetAttrs(@"extendLR,Brush#70008000");
            var fillDown30 = FILLRGN((a30 == 0), track1AR30, track2AR30);
            fillDown30.SetAttrs(@"extendLR,Brush#70800000");
            var track1AR25 = IF((a25 == 1), band6, band7);
            track1AR25.Name = @"track1_AR25";
            track1AR25.SetAttrs(@"width2,ColorBlack");
            var track2AR25 = IF((a25 == 1), band7, band6);
            track2AR25.Name = @"track2_AR25";
            track2AR25.SetAttrs(@"width2,ColorBlack");
            var fillUp25 = FILLRGN((a25 == 1), track1AR25, track2AR25);
            fillUp25.SetAttrs(@"extendLR,Brush#70008000");
            var fillDown25 = FILLRGN((a25 == 0), track1AR25, track2AR25);
            fillDown25.SetAttrs(@"extendLR,Brush#70800000");
            var track1AR20 = IF((a20 == 1), band7, band8);
            track1AR20.Name = @"track1_AR20";
            track1AR20.SetAttrs(@"width2,ColorBlack");
            var track2AR20 = IF((a20 == 1), band8, band7);
            track2AR20.Name = @"track2_AR20";
            track2AR20.SetAttrs(@"width2,ColorBlack");
            var fillUp20 = FILLRGN((a20 == 1), track1AR20, track2AR20);
            fillUp20.SetAttrs(@"extendLR,Brush#70008000");
            var fillDown20 = FILLRGN((a20 == 0), track1AR20, track2AR20);
            fillDown20.SetAttrs(@"extendLR,Brush#70800000");
            var track1AR15 = IF((a15 == 1), band8, band9);
            track1AR15.Name = @"track1_AR15";
            track1AR15.SetAttrs(@"width2,ColorBlack");
            var track2AR15 = IF((a15 == 1), band9, band8);
            track2AR15.Name = @"track2_AR15";
            track2AR15.SetAttrs(@"width2,ColorBlack");
            var fillUp15 = FILLRGN((a15 == 1), track1AR15, track2AR15);
            fillUp15.SetAttrs(@"extendLR,Brush#70008000");
            var fillDown15 = FILLRGN((a15 == 0), track1AR15, track2AR15);
            fillDown15.SetAttrs(@"extendLR,Brush#70800000");
            var track1AR10 = IF((a10 == 1), band9, band10);
            track1AR10.Name = @"track1_AR10";
            track1AR10.SetAttrs(@"width2,ColorBlack");
            var track2AR10 = IF((a10 == 1), band10, band9);
            track2AR10.Name = @"track2_AR10";
            track2AR10.SetAttrs(@"width2,ColorBlack");
            var fillUp10 = FILLRGN((a10 == 1), track1AR10, track2AR10);
            fillUp10.SetAttrs(@"extendLR,Brush#70008000");
            var fillDown10 = FILLRGN((a10 == 0), track1AR10, track2AR10);
            fillDown10.SetAttrs(@"extendLR,Brush#70800000");
            // The shortest window, 9 bars, takes the bottom strip between band10 (10) and band11
            // (0). This puts the fastest window lowest and the slowest at the top.
            var track1AR5 = IF((a5 == 1), band10, band11);
            track1AR5.Name = @"track1_AR5";
            track1AR5.SetAttrs(@"width2,ColorBlack");
            var track2AR5 = IF((a5 == 1), band11, band10);
            track2AR5.Name = @"track2_AR5";
            track2AR5.SetAttrs(@"width2,ColorBlack");
            var fillUp5 = FILLRGN((a5 == 1), track1AR5, track2AR5);
            fillUp5.SetAttrs(@"extendLR,Brush#70008000");
            var fillDown5 = FILLRGN((a5 == 0), track1AR5, track2AR5);
            fillDown5.SetAttrs(@"extendLR,Brush#70800000");
            // Hides the text labels of all twenty track lines, leaving only the lines and the
            // fills between them on the chart.
            SETTEXTVISIBLE(track1AR5, false);
            SETTEXTVISIBLE(track2AR5, false);
            SETTEXTVISIBLE(track1AR10, false);
            SETTEXTVISIBLE(track2AR10, false);
            SETTEXTVISIBLE(track1AR15, false);
            SETTEXTVISIBLE(track2AR15, false);
            SETTEXTVISIBLE(track1AR20, false);
            SETTEXTVISIBLE(track2AR20, false);
            SETTEXTVISIBLE(track1AR25, false);
            SETTEXTVISIBLE(track2AR25, false);
            SETTEXTVISIBLE(track1AR30, false);
            SETTEXTVISIBLE(track2AR30, false);
            SETTEXTVISIBLE(track1AR35, false);
            SETTEXTVISIBLE(track2AR35, false);
            SETTEXTVISIBLE(track1AR40, false);
            SETTEXTVISIBLE(track2AR40, false);
            SETTEXTVISIBLE(track1AR45, false);
            SETTEXTVISIBLE(track2AR45, false);
            SETTEXTVISIBLE(track1AR50, false);
            SETTEXTVISIBLE(track2AR50, false);
            // Returns 42 series: Total and TotalA first, then four per window (two tracks and
            // their two fills) from the 90-bar strip at the top down to the 9-bar strip at the
            // bottom. The band lines and the intermediate sums, ratios and flags are used here but
            // not returned.
            return new FormulaPackage(new FormulaData[] { total ,totalA ,track1AR50 ,track2AR50 ,fillUp50 ,fillDown50 ,track1AR45 ,track2AR45 ,fillUp45 ,fillDown45 ,track1AR40 ,track2AR40 ,fillUp40 ,fillDown40 ,track1AR35 ,track2AR35 ,fillUp35 ,fillDown35 ,track1AR30 ,track2AR30 ,fillUp30 ,fillDown30 ,track1AR25 ,track2AR25 ,fillUp25 ,fillDown25 ,track1AR20 ,track2AR20 ,fillUp20 ,fillDown20 ,track1AR15 ,track2AR15 ,fillUp15 ,fillDown15 ,track1AR10 ,track2AR10 ,fillUp10 ,fillDown10 ,track1AR5 ,track2AR5 ,fillUp5 ,fillDown5 }, "");
        }
        /// <summary>
        /// The display name is the fixed text "Bands", and the description is empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
