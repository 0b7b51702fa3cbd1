/*
 * Builds a chart indicator from one bar series: a signed-volume line is compared with ten of its
 * own moving averages, and the ten at-or-above results become both a 0 to 100 score and a stack of
 * ten colored strips. Run is the only entry point; it stores the data provider first, then derives
 * every series from the close and volume that the base class exposes. Data flows from price and
 * volume into the volume line, its averages and the 0/1 flags, and then into the score, the strip
 * edges and the fills that are returned. The class keeps no state of its own beyond the provider
 * assignment.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the indicator under the "HK" user category.
    /// </summary>
    [ JalveVel.Edge.UserCategory("HK") ]
    public class HK_Oracle_Bands_OBV_10_Thru_100 : FormulaBase
    {
        public HK_Oracle_Bands_OBV_10_Thru_100()
        {
        }

        /// <summary>
        /// Computes every series on each call and returns only the score lines and the strip
        /// series; the volume line, averages, flags and bands are intermediate and stay out of the
        /// package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since every series below starts from base.CLOSE
            // and base.VOL.
            base.DataProvider = DP;
            // Each bar contributes +VOL when the close is above the previous close, -VOL when
            // below, and 0 when unchanged; the signed values go to SUM with a period argument of
            // 0, and the resulting line is what all ten averages and flags compare against.
            FormulaData obv = SUM(IF(base.CLOSE > REF(base.CLOSE, 1.0), base.VOL, IF(base.CLOSE < REF(base.CLOSE, 1.0), 0.0 - base.VOL, 0.0)), 0.0);
            obv.Name = "OBV";
            obv.SetAttrs("Width2");
            // The name suffix is half the period: M5 averages 10 bars and M50 averages 100, so
            // each step in the name adds 10 bars to the window.
            FormulaData m5 = MA(obv, 10.0);
            m5.Name = "M5";
            FormulaData m10 = MA(obv, 20.0);
            m10.Name = "M10";
            FormulaData m15 = MA(obv, 30.0);
            m15.Name = "M15";
            FormulaData m20 = MA(obv, 40.0);
            m20.Name = "M20";
            FormulaData m25 = MA(obv, 50.0);
            m25.Name = "M25";
            FormulaData m30 = MA(obv, 60.0);
            m30.Name = "M30";
            FormulaData m35 = MA(obv, 70.0);
            m35.Name = "M35";
            FormulaData m40 = MA(obv, 80.0);
            m40.Name = "M40";
            FormulaData m45 = MA(obv, 90.0);
            m45.Name = "M45";
            FormulaData m50 = MA(obv, 100.0);
            m50.Name = "M50";
            // Each flag is 1 on bars where the volume line is at or above that average and 0
            // otherwise; equality counts as 1.
            FormulaData a5 = IF(obv >= m5, 1.0, 0.0);
            a5.Name = "A5";
            FormulaData a10 = IF(obv >= m10, 1.0, 0.0);
            a10.Name = "A10";
            FormulaData a15 = IF(obv >= m15, 1.0, 0.0);
            a15.Name = "A15";
            FormulaData a20 = IF(obv >= m20, 1.0, 0.0);
            a20.Name = "A20";
            FormulaData a25 = IF(obv >= m25, 1.0, 0.0);
            a25.Name = "A25";
            FormulaData a30 = IF(obv >= m30, 1.0, 0.0);
            a30.Name = "A30";
            FormulaData a35 = IF(obv >= m35, 1.0, 0.0);
            a35.Name = "A35";
            FormulaData a40 = IF(obv >= m40, 1.0, 0.0);
            a40.Name = "A40";
            FormulaData a45 = IF(obv >= m45, 1.0, 0.0);
            a45.Name = "A45";
            FormulaData a50 = IF(obv >= m50, 1.0, 0.0);
            a50.Name = "A50";
            // Counting the ten flags and scaling by 10 gives a score from 0 to 100 in steps of 10;
            // for example, being at or above 7 of the 10 averages gives 70.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10.0;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Smooths the score over 3 bars; scores of 70, 80 and 90 give 80.
            FormulaData totalA = MA(total, 3.0);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");
            // With highest 110, lowest 0 and width 11, bandWidth is 110 / 11 = 10, which puts the
            // strip edges on the same 0 to 100 scale as Total.
            FormulaData width = 11.0;
            width.Name = "width";
            FormulaData lowest = 0.0;
            lowest.Name = "lowest";
            FormulaData highest = 110.0;
            highest.Name = "highest";
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";
            // Each band sits 10 below the one before, so band1 is 100, band2 is 90, and so on down
            // to band11 at 0; consecutive pairs bound the ten strips.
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
            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // The 100-bar flag owns the top strip between band1 (100) and band2 (90). When the
            // flag is 1, track1 takes the upper edge and track2 the lower one; when it is 0 they
            // swap, so the strip's edges stay fixed and only which track carries the top changes.
            FormulaData track1Ar50 = IF(a50 == 1.0, band1, band2);
            track1Ar50.Name = "track1_AR50";
            track1Ar50.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar50 = IF(a50 == 1.0, band2, band1);
            track2Ar50.Name = "track2_AR50";
            track2Ar50.SetAttrs("width2,ColorBlack");
            // Exactly one of the two fills applies on any bar because the flag is only 0 or 1, so
            // each bar of the strip is painted with the first brush when at or above the average
            // and the second brush when below.
            FormulaData fillUpAr50 = base.FILLRGN(a50 == 1.0, track1Ar50, track2Ar50);
            fillUpAr50.SetAttrs("Brush#70008000");
            FormulaData fillDownAr50 = base.FILLRGN(a50 == 0.0, track1Ar50, track2Ar50);
            fillDownAr50.SetAttrs("Brush#70800000");
            // Each following group repeats the same pattern one strip lower, pairing a shorter
            // average with the next two bands: the 90-bar flag uses 90 to 80, the 80-bar flag uses
            // 80 to 70, and so on.
            FormulaData track1Ar45 = IF(a45 == 1.0, band2, band3);
            track1Ar45.Name = "track1_AR45";
            track1Ar45.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar45 = IF(a45 == 1.0, band3, band2);
            track2Ar45.Name = "track2_AR45";
            track2Ar45.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr45 = base.FILLRGN(a45 == 1.0, track1Ar45, track2Ar45);
            fillUpAr45.SetAttrs("Brush#70008000");
            FormulaData fillDownAr45 = base.FILLRGN(a45 == 0.0, track1Ar45, track2Ar45);
            fillDownAr45.SetAttrs("Brush#70800000");
            FormulaData track1Ar40 = IF(a40 == 1.0, band3, band4);
            track1Ar40.Name = "track1_AR40";
            track1Ar40.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar40 = IF(a40 == 1.0, band4, band3);
            track2Ar40.Name = "track2_AR40";
            track2Ar40.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr40 = base.FILLRGN(a40 == 1.0, track1Ar40, track2Ar40);
            fillUpAr40.SetAttrs("Brush#70008000");
            FormulaData fillDownAr40 = base.FILLRGN(a40 == 0.0, track1Ar40, track2Ar40);
            fillDownAr40.SetAttrs("Brush#70800000");
            FormulaData track1Ar35 = IF(a35 == 1.0, band4, band5);
            track1Ar35.Name = "track1_AR35";
            track1Ar35.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar35 = IF(a35 == 1.0, band5, band4);
            track2Ar35.Name = "track2_AR35";
            track2Ar35.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr35 = base.FILLRGN(a35 == 1.0, track1Ar35, track2Ar35);
            fillUpAr35.SetAttrs("Brush#70008000");
            FormulaData fillDownAr35 = base.FILLRGN(a35 == 0.0, track1Ar35, track2Ar35);
            fillDownAr35.SetAttrs("Brush#70800000");
            FormulaData track1Ar30 = IF(a30 == 1.0, band5, band6);
            track1Ar30.Name = "track1_AR30";
            track1Ar30.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar30 = IF(a30 == 1.0, band6, band5);
            track2Ar30.Name = "track2_AR30";
            track2Ar30.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr30 = base.FILLRGN(a30 == 1.0, track1Ar30, track2Ar30);
            fillUpAr30.SetAttrs("Brush#70008000");
            FormulaData fillDownAr30 = base.FILLRGN(a30 == 0.0, track1Ar30, track2Ar30);
            fillDownAr30.SetAttrs("Brush#70800000");
            FormulaData track1Ar25 = IF(a25 == 1.0, band6, band7);
            track1Ar25.Name = "track1_AR25";
            track1Ar25.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar25 = IF(a25 == 1.0, band7, band6);
            track2Ar25.Name = "track2_AR25";
            track2Ar25.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr25 = base.FILLRGN(a25 == 1.0, track1Ar25, track2Ar25);
            fillUpAr25.SetAttrs("Brush#70008000");
            FormulaData fillDownAr25 = base.FILLRGN(a25 == 0.0, track1Ar25, track2Ar25);
            fillDownAr25.SetAttrs("Brush#70800000");
            FormulaData track1Ar20 = IF(a20 == 1.0, band7, band8);
            track1Ar20.Name = "track1_AR20";
            track1Ar20.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar20 = IF(a20 == 1.0, band8, band7);
            track2Ar20.Name = "track2_AR20";
            track2Ar20.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr20 = base.FILLRGN(a20 == 1.0, track1Ar20, track2Ar20);
            fillUpAr20.SetAttrs("Brush#70008000");
            FormulaData fillDownAr20 = base.FILLRGN(a20 == 0.0, track1Ar20, track2Ar20);
            fillDownAr20.SetAttrs("Brush#70800000");
            FormulaData track1Ar15 = IF(a15 == 1.0, band8, band9);
            track1Ar15.Name = "track1_AR15";
            track1Ar15.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar15 = IF(a15 == 1.0, band9, band8);
            track2Ar15.Name = "track2_AR15";
            track2Ar15.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr15 = base.FILLRGN(a15 == 1.0, track1Ar15, track2Ar15);
            fillUpAr15.SetAttrs("Brush#70008000");
            FormulaData fillDownAr15 = base.FILLRGN(a15 == 0.0, track1Ar15, track2Ar15);
            fillDownAr15.SetAttrs("Brush#70800000");
            FormulaData track1Ar10 = IF(a10 == 1.0, band9, band10);
            track1Ar10.Name = "track1_AR10";
            track1Ar10.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar10 = IF(a10 == 1.0, band10, band9);
            track2Ar10.Name = "track2_AR10";
            track2Ar10.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr10 = base.FILLRGN(a10 == 1.0, track1Ar10, track2Ar10);
            fillUpAr10.SetAttrs("Brush#70008000");
            FormulaData fillDownAr10 = base.FILLRGN(a10 == 0.0, track1Ar10, track2Ar10);
            fillDownAr10.SetAttrs("Brush#70800000");
            // The 10-bar flag gets the bottom strip, from band10 (10) to band11 (0), completing
            // ten adjacent strips with the longest window on top.
            FormulaData track1Ar5 = IF(a5 == 1.0, band10, band11);
            track1Ar5.Name = "track1_AR5";
            track1Ar5.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar5 = IF(a5 == 1.0, band11, band10);
            track2Ar5.Name = "track2_AR5";
            track2Ar5.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr5 = base.FILLRGN(a5 == 1.0, track1Ar5, track2Ar5);
            fillUpAr5.SetAttrs("Brush#70008000");
            FormulaData fillDownAr5 = base.FILLRGN(a5 == 0.0, track1Ar5, track2Ar5);
            fillDownAr5.SetAttrs("Brush#70800000");
            // Turns text display off for all twenty track series, leaving their lines and the
            // fills between them.
            base.SETTEXTVISIBLE(track1Ar5, isVisible: false);
            base.SETTEXTVISIBLE(track2Ar5, isVisible: false);
            base.SETTEXTVISIBLE(track1Ar10, isVisible: false);
            base.SETTEXTVISIBLE(track2Ar10, isVisible: false);
            base.SETTEXTVISIBLE(track1Ar15, isVisible: false);
            base.SETTEXTVISIBLE(track2Ar15, isVisible: false);
            base.SETTEXTVISIBLE(track1Ar20, isVisible: false);
            base.SETTEXTVISIBLE(track2Ar20, isVisible: false);
            base.SETTEXTVISIBLE(track1Ar25, isVisible: false);
            base.SETTEXTVISIBLE(track2Ar25, isVisible: false);
            base.SETTEXTVISIBLE(track1Ar30, isVisible: false);
            base.SETTEXTVISIBLE(track2Ar30, isVisible: false);
            base.SETTEXTVISIBLE(track1Ar35, isVisible: false);
            base.SETTEXTVISIBLE(track2Ar35, isVisible: false);
            base.SETTEXTVISIBLE(track1Ar40, isVisible: false);
            base.SETTEXTVISIBLE(track2Ar40, isVisible: false);
            base.SETTEXTVISIBLE(track1Ar45, isVisible: false);
            base.SETTEXTVISIBLE(track2Ar45, isVisible: false);
            base.SETTEXTVISIBLE(track1Ar50, isVisible: false);
            base.SETTEXTVISIBLE(track2Ar50, isVisible: false);
            // The array holds 42 entries: Total and TotalA, then four series per strip (two tracks
            // and two fills) for ten strips, ordered from the 100-bar strip down to the 10-bar
            // strip. The declared size has to match the initializer count, so adding or removing a
            // series means changing both.
            return new FormulaPackage(new FormulaData[42]
            {
            total,
            totalA,
            track1Ar50,
            track2Ar50,
            fillUpAr50,
            fillDownAr50,
            track1Ar45,
            track2Ar45,
            fillUpAr45,
            fillDownAr45,
            track1Ar40,
            track2Ar40,
            fillUpAr40,
            fillDownAr40,
            track1Ar35,
            track2Ar35,
            fillUpAr35,
            fillDownAr35,
            track1Ar30,
            track2Ar30,
            fillUpAr30,
            fillDownAr30,
            track1Ar25,
            track2Ar25,
            fillUpAr25,
            fillDownAr25,
            track1Ar20,
            track2Ar20,
            fillUpAr20,
            fillDownAr20,
            track1Ar15,
            track2Ar15,
            fillUpAr15,
            fillDownAr15,
            track1Ar10,
            track2Ar10,
            fillUpAr10,
            fillDownAr10,
            track1Ar5,
            track2Ar5,
            fillUpAr5,
            fillDownAr5
            }, "");
        }

        /// <summary>
        /// Short display name the platform shows for this indicator.
        /// </summary>
        public override string LongName => "Bands";

        /// <summary>
        /// Left empty, so the indicator carries no description text.
        /// </summary>
        public override string Description => "";
    }

}
