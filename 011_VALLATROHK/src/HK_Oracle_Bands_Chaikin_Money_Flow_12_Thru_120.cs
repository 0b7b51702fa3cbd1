/*
 * Builds a chart indicator that runs the same money-flow test over ten lookback periods, from 12
 * to 120 bars in steps of 12, and turns each result into a 1 or 0 flag per bar. The flags are
 * summed into a score from 0 to 100, with a 3-bar smoothed copy. Each flag also decides how one of
 * ten fixed horizontal strips, stacked from level 100 down to 0, is traced and filled. All work
 * happens in a single pass through Run: raw price and volume series, then per-period flags, then
 * constant band levels, then per-strip tracks and fills, all returned together in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator formula listed under the "HK" user category; it has no parameters and no fields,
    /// so every output depends only on the bar data supplied to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_12_Thru_120 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_12_Thru_120() { }

        /// <summary>
        /// Every series here is built from whole-series FormulaData arithmetic rather than per-bar
        /// loops, so each assignment describes a value for every bar at once.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else so that the HIGH, LOW, CLOSE and VOL series read below
            // come from the provider passed into this run.
            DataProvider = DP;

            // Bar range, used only as the divisor for the money-flow value and to guard that
            // division.
            FormulaData d = HIGH - LOW;
            d.Name = "D";
            // Money-flow volume per bar: ((CLOSE-LOW)-(HIGH-CLOSE))/range times volume, forced to
            // 0 when the range is exactly 0 so a flat bar cannot divide by zero. Example: HIGH 12,
            // LOW 10, CLOSE 11.5 gives (1.5-0.5)/2 = 0.5, and with VOL 1000 the result is 500.
            FormulaData ad = FormulaBase.IF(d == (FormulaData)0d, (FormulaData)0d, (CLOSE - LOW - (HIGH - CLOSE)) / d * VOL);
            ad.Name = "AD";

            // Ten simple volume averages with periods 12, 24, 36 … 120; each is used both as a
            // divisor and as the zero guard for the matching flag below.
            FormulaData mv5 = FormulaBase.MA(VOL, 12d);
            mv5.Name = "MV5";
            FormulaData mv10 = FormulaBase.MA(VOL, 24d);
            mv10.Name = "MV10";
            FormulaData mv15 = FormulaBase.MA(VOL, 36d);
            mv15.Name = "MV15";
            FormulaData mv20 = FormulaBase.MA(VOL, 48d);
            mv20.Name = "MV20";
            FormulaData mv25 = FormulaBase.MA(VOL, 60d);
            mv25.Name = "MV25";
            FormulaData mv30 = FormulaBase.MA(VOL, 72d);
            mv30.Name = "MV30";
            FormulaData mv35 = FormulaBase.MA(VOL, 84d);
            mv35.Name = "MV35";
            FormulaData mv40 = FormulaBase.MA(VOL, 96d);
            mv40.Name = "MV40";
            FormulaData mv45 = FormulaBase.MA(VOL, 108d);
            mv45.Name = "MV45";
            FormulaData mv50 = FormulaBase.MA(VOL, 120d);
            mv50.Name = "MV50";

            // Flag is 1 when the 12-bar average of money-flow volume divided by the 12-bar average
            // volume is at least 0, otherwise 0. A zero average volume makes the inner ratio 0,
            // which still yields 1. Example: MA(ad) = -200 and MV = 1000 give -0.2, so the flag is
            // 0. The nine lines that follow repeat the same test for periods 24 through 120.
            FormulaData a5 = FormulaBase.IF(FormulaBase.IF(mv5 == (FormulaData)0d, (FormulaData)0d, FormulaBase.MA(ad, 12d) / mv5) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            a5.Name = "A5";
            FormulaData a10 = FormulaBase.IF(FormulaBase.IF(mv10 == (FormulaData)0d, (FormulaData)0d, FormulaBase.MA(ad, 24d) / mv10) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            a10.Name = "A10";
            FormulaData a15 = FormulaBase.IF(FormulaBase.IF(mv15 == (FormulaData)0d, (FormulaData)0d, FormulaBase.MA(ad, 36d) / mv15) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            a15.Name = "A15";
            FormulaData a20 = FormulaBase.IF(FormulaBase.IF(mv20 == (FormulaData)0d, (FormulaData)0d, FormulaBase.MA(ad, 48d) / mv20) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            a20.Name = "A20";
            FormulaData a25 = FormulaBase.IF(FormulaBase.IF(mv25 == (FormulaData)0d, (FormulaData)0d, FormulaBase.MA(ad, 60d) / mv25) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            a25.Name = "A25";
            FormulaData a30 = FormulaBase.IF(FormulaBase.IF(mv30 == (FormulaData)0d, (FormulaData)0d, FormulaBase.MA(ad, 72d) / mv30) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            a30.Name = "A30";
            FormulaData a35 = FormulaBase.IF(FormulaBase.IF(mv35 == (FormulaData)0d, (FormulaData)0d, FormulaBase.MA(ad, 84d) / mv35) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            a35.Name = "A35";
            FormulaData a40 = FormulaBase.IF(FormulaBase.IF(mv40 == (FormulaData)0d, (FormulaData)0d, FormulaBase.MA(ad, 96d) / mv40) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            a40.Name = "A40";
            FormulaData a45 = FormulaBase.IF(FormulaBase.IF(mv45 == (FormulaData)0d, (FormulaData)0d, FormulaBase.MA(ad, 108d) / mv45) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            a45.Name = "A45";
            FormulaData a50 = FormulaBase.IF(FormulaBase.IF(mv50 == (FormulaData)0d, (FormulaData)0d, FormulaBase.MA(ad, 120d) / mv50) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            a50.Name = "A50";

            // Constants that split the span 0 to 110 into 11 steps, so BandWidth is (110-0)/11 =
            // 10.
            FormulaData width = (FormulaData)11d;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0d;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110d;
            highest.Name = "highest";
            FormulaData bandWidth = ((highest) - (lowest)) / (width);
            bandWidth.Name = "BandWidth";

            // Each band steps down by BandWidth from the one above: band1 = 100, band2 = 90, and
            // so on down to band11 = 0. Adjacent pairs form the ten strips that the flags draw
            // into.
            FormulaData band1 = (highest) - (bandWidth);
            band1.Name = "band1";
            band1.SetAttrs(@"Width2,ColorBlack");
            FormulaData band2 = (band1) - (bandWidth);
            band2.Name = "band2";
            band2.SetAttrs(@"Width2,ColorBlack");
            FormulaData band3 = (band2) - (bandWidth);
            band3.Name = "band3";
            band3.SetAttrs(@"Width2,ColorBlack");
            FormulaData band4 = (band3) - (bandWidth);
            band4.Name = "band4";
            band4.SetAttrs(@"Width2,ColorBlack");
            FormulaData band5 = (band4) - (bandWidth);
            band5.Name = "band5";
            band5.SetAttrs(@"Width2,ColorBlack");
            FormulaData band6 = (band5) - (bandWidth);
            band6.Name = "band6";
            band6.SetAttrs(@"Width2,ColorBlack");
            FormulaData band7 = (band6) - (bandWidth);
            band7.Name = "band7";
            band7.SetAttrs(@"Width2,ColorBlack");
            FormulaData band8 = (band7) - (bandWidth);
            band8.Name = "band8";
            band8.SetAttrs(@"Width2,ColorBlack");
            FormulaData band9 = (band8) - (bandWidth);
            band9.Name = "band9";
            band9.SetAttrs(@"Width2,ColorBlack");
            FormulaData band10 = (band9) - (bandWidth);
            band10.Name = "band10";
            band10.SetAttrs(@"Width2,ColorBlack");
            FormulaData band11 = (band10) - (bandWidth);
            band11.Name = "band11";
            band11.SetAttrs(@"Width2,ColorBlack");

            // Each flag contributes 10, so Total ranges from 0 to 100. For example, seven periods
            // flagged 1 give 70.
            FormulaData total = ((a5) + (a10) + (a15) + (a20) + (a25) + (a30) + (a35) + (a40) + (a45) + (a50)) * (FormulaData)10d;
            total.Name = "Total";
            total.SetAttrs(@"width3,ColorBlack");
            // Three-bar simple average of Total, returned next to it as a smoothed line.
            FormulaData totalA = FormulaBase.MA(total, 3d);
            totalA.Name = "TotalA";
            totalA.SetAttrs(@"Width3,ColorRed");

            // The top strip (band1 = 100 to band2 = 90) belongs to the 120-bar flag. Both tracks
            // always take the same pair of values, and the flag only decides which one is which:
            // when the flag is 1, track1 is the upper level; when it is 0, track1 is the lower
            // level.
            FormulaData track1Ar50 = FormulaBase.IF((a50) == (FormulaData)1d, band1, band2);
            track1Ar50.Name = "track1_AR50";
            track1Ar50.SetAttrs(@"width2,ColorBlack");
            FormulaData track2Ar50 = FormulaBase.IF((a50) == (FormulaData)1d, band2, band1);
            track2Ar50.Name = "track2_AR50";
            track2Ar50.SetAttrs(@"width2,ColorBlack");
            // The two fills use mutually exclusive conditions on the same pair of tracks, so on
            // any bar where the flag is exactly 1 or 0, only one of the two brushes applies.
            FormulaData fillUpAr50 = FILLRGN(a50 == (FormulaData)1d, track1Ar50, track2Ar50);
            fillUpAr50.SetAttrs(@"extendLR,Brush#70008000");
            FormulaData fillDownAr50 = FILLRGN(a50 == (FormulaData)0d, track1Ar50, track2Ar50);
            fillDownAr50.SetAttrs(@"extendLR,Brush#70800000");

            // Same pattern as the strip above, shifted down one band. Strips are assigned from the
            // longest period at the top to the shortest at the bottom: 108 bars here, then 96, 84,
            // 72, 60, 48, 36 and 24.
            FormulaData track1Ar45 = FormulaBase.IF((a45) == (FormulaData)1d, band2, band3);
            track1Ar45.Name = "track1_AR45";
            track1Ar45.SetAttrs(@"width2,ColorBlack");
            FormulaData track2Ar45 = FormulaBase.IF((a45) == (FormulaData)1d, band3, band2);
            track2Ar45.Name = "track2_AR45";
            track2Ar45.SetAttrs(@"width2,ColorBlack");
            FormulaData fillUpAr45 = FILLRGN(a45 == (FormulaData)1d, track1Ar45, track2Ar45);
            fillUpAr45.SetAttrs(@"extendLR,Brush#70008000");
            FormulaData fillDownAr45 = FILLRGN(a45 == (FormulaData)0d, track1Ar45, track2Ar45);
            fillDownAr45.SetAttrs(@"extendLR,Brush#70800000");

            FormulaData track1Ar40 = FormulaBase.IF((a40) == (FormulaData)1d, band3, band4);
            track1Ar40.Name = "track1_AR40";
            track1Ar40.SetAttrs(@"width2,ColorBlack");
            FormulaData track2Ar40 = FormulaBase.IF((a40) == (FormulaData)1d, band4, band3);
            track2Ar40.Name = "track2_AR40";
            track2Ar40.SetAttrs(@"width2,ColorBlack");
            FormulaData fillUpAr40 = FILLRGN(a40 == (FormulaData)1d, track1Ar40, track2Ar40);
            fillUpAr40.SetAttrs(@"extendLR,Brush#70008000");
            FormulaData fillDownAr40 = FILLRGN(a40 == (FormulaData)0d, track1Ar40, track2Ar40);
            fillDownAr40.SetAttrs(@"extendLR,Brush#70800000");

            FormulaData track1Ar35 = FormulaBase.IF((a35) == (FormulaData)1d, band4, band5);
            track1Ar35.Name = "track1_AR35";
            track1Ar35.SetAttrs(@"width2,ColorBlack");
            FormulaData track2Ar35 = FormulaBase.IF((a35) == (FormulaData)1d, band5, band4);
            track2Ar35.Name = "track2_AR35";
            track2Ar35.SetAttrs(@"width2,ColorBlack");
            FormulaData fillUpAr35 = FILLRGN(a35 == (FormulaData)1d, track1Ar35, track2Ar35);
            fillUpAr35.SetAttrs(@"extendLR,Brush#70008000");
            FormulaData fillDownAr35 = FILLRGN(a35 == (FormulaData)0d, track1Ar35, track2Ar35);
            fillDownAr35.SetAttrs(@"extendLR,Brush#70800000");

            FormulaData track1Ar30 = FormulaBase.IF((a30) == (FormulaData)1d, band5, band6);
            track1Ar30.Name = "track1_AR30";
            track1Ar30.SetAttrs(@"width2,ColorBlack");
            FormulaData track2Ar30 = FormulaBase.IF((a30) == (FormulaData)1d, band6, band5);
            track2Ar30.Name = "track2_AR30";
            track2Ar30.SetAttrs(@"width2,ColorBlack");
            FormulaData fillUpAr30 = FILLRGN(a30 == (FormulaData)1d, track1Ar30, track2Ar30);
            fillUpAr30.SetAttrs(@"extendLR,Brush#70008000");
            FormulaData fillDownAr30 = FILLRGN(a30 == (FormulaData)0d, track1Ar30, track2Ar30);
            fillDownAr30.SetAttrs(@"extendLR,Brush#70800000");

            FormulaData track1Ar25 = FormulaBase.IF((a25) == (FormulaData)1d, band6, band7);
            track1Ar25.Name = "track1_AR25";
            track1Ar25.SetAttrs(@"width2,ColorBlack");
            FormulaData track2Ar25 = FormulaBase.IF((a25) == (FormulaData)1d, band7, band6);
            track2Ar25.Name = "track2_AR25";
            track2Ar25.SetAttrs(@"width2,ColorBlack");
            FormulaData fillUpAr25 = FILLRGN(a25 == (FormulaData)1d, track1Ar25, track2Ar25);
            fillUpAr25.SetAttrs(@"extendLR,Brush#70008000");
            FormulaData fillDownAr25 = FILLRGN(a25 == (FormulaData)0d, track1Ar25, track2Ar25);
            fillDownAr25.SetAttrs(@"extendLR,Brush#70800000");

            FormulaData track1Ar20 = FormulaBase.IF((a20) == (FormulaData)1d, band7, band8);
            track1Ar20.Name = "track1_AR20";
            track1Ar20.SetAttrs(@"width2,ColorBlack");
            FormulaData track2Ar20 = FormulaBase.IF((a20) == (FormulaData)1d, band8, band7);
            track2Ar20.Name = "track2_AR20";
            track2Ar20.SetAttrs(@"width2,ColorBlack");
            FormulaData fillUpAr20 = FILLRGN(a20 == (FormulaData)1d, track1Ar20, track2Ar20);
            fillUpAr20.SetAttrs(@"extendLR,Brush#70008000");
            FormulaData fillDownAr20 = FILLRGN(a20 == (FormulaData)0d, track1Ar20, track2Ar20);
            fillDownAr20.SetAttrs(@"extendLR,Brush#70800000");

            FormulaData track1Ar15 = FormulaBase.IF((a15) == (FormulaData)1d, band8, band9);
            track1Ar15.Name = "track1_AR15";
            track1Ar15.SetAttrs(@"width2,ColorBlack");
            FormulaData track2Ar15 = FormulaBase.IF((a15) == (FormulaData)1d, band9, band8);
            track2Ar15.Name = "track2_AR15";
            track2Ar15.SetAttrs(@"width2,ColorBlack");
            FormulaData fillUpAr15 = FILLRGN(a15 == (FormulaData)1d, track1Ar15, track2Ar15);
            fillUpAr15.SetAttrs(@"extendLR,Brush#70008000");
            FormulaData fillDownAr15 = FILLRGN(a15 == (FormulaData)0d, track1Ar15, track2Ar15);
            fillDownAr15.SetAttrs(@"extendLR,Brush#70800000");

            FormulaData track1Ar10 = FormulaBase.IF((a10) == (FormulaData)1d, band9, band10);
            track1Ar10.Name = "track1_AR10";
            track1Ar10.SetAttrs(@"width2,ColorBlack");
            FormulaData track2Ar10 = FormulaBase.IF((a10) == (FormulaData)1d, band10, band9);
            track2Ar10.Name = "track2_AR10";
            track2Ar10.SetAttrs(@"width2,ColorBlack");
            FormulaData fillUpAr10 = FILLRGN(a10 == (FormulaData)1d, track1Ar10, track2Ar10);
            fillUpAr10.SetAttrs(@"extendLR,Brush#70008000");
            FormulaData fillDownAr10 = FILLRGN(a10 == (FormulaData)0d, track1Ar10, track2Ar10);
            fillDownAr10.SetAttrs(@"extendLR,Brush#70800000");

            // The bottom strip (band10 = 10 to band11 = 0) belongs to the 12-bar flag, completing
            // the ten strips.
            FormulaData track1Ar5 = FormulaBase.IF((a5) == (FormulaData)1d, band10, band11);
            track1Ar5.Name = "track1_AR5";
            track1Ar5.SetAttrs(@"width2,ColorBlack");
            FormulaData track2Ar5 = FormulaBase.IF((a5) == (FormulaData)1d, band11, band10);
            track2Ar5.Name = "track2_AR5";
            track2Ar5.SetAttrs(@"width2,ColorBlack");
            FormulaData fillUpAr5 = FILLRGN(a5 == (FormulaData)1d, track1Ar5, track2Ar5);
            fillUpAr5.SetAttrs(@"extendLR,Brush#70008000");
            FormulaData fillDownAr5 = FILLRGN(a5 == (FormulaData)0d, track1Ar5, track2Ar5);
            fillDownAr5.SetAttrs(@"extendLR,Brush#70800000");

            // All twenty track series are passed to SETTEXTVISIBLE with false, while Total, TotalA
            // and the fills are left untouched.
            SETTEXTVISIBLE(track1Ar5, false);
            SETTEXTVISIBLE(track2Ar5, false);
            SETTEXTVISIBLE(track1Ar10, false);
            SETTEXTVISIBLE(track2Ar10, false);
            SETTEXTVISIBLE(track1Ar15, false);
            SETTEXTVISIBLE(track2Ar15, false);
            SETTEXTVISIBLE(track1Ar20, false);
            SETTEXTVISIBLE(track2Ar20, false);
            SETTEXTVISIBLE(track1Ar25, false);
            SETTEXTVISIBLE(track2Ar25, false);
            SETTEXTVISIBLE(track1Ar30, false);
            SETTEXTVISIBLE(track2Ar30, false);
            SETTEXTVISIBLE(track1Ar35, false);
            SETTEXTVISIBLE(track2Ar35, false);
            SETTEXTVISIBLE(track1Ar40, false);
            SETTEXTVISIBLE(track2Ar40, false);
            SETTEXTVISIBLE(track1Ar45, false);
            SETTEXTVISIBLE(track2Ar45, false);
            SETTEXTVISIBLE(track1Ar50, false);
            SETTEXTVISIBLE(track2Ar50, false);

            // The package holds 42 series: Total and TotalA first, then four per period (track1,
            // track2, fill for flag 1, fill for flag 0) ordered from the 120-bar strip down to the
            // 12-bar strip. The intermediate series, such as the volume averages and bands, are
            // not returned, so they appear only through the tracks built from them.
            return new FormulaPackage(new FormulaData[] { total, totalA, track1Ar50, track2Ar50, fillUpAr50, fillDownAr50, track1Ar45, track2Ar45, fillUpAr45, fillDownAr45, track1Ar40, track2Ar40, fillUpAr40, fillDownAr40, track1Ar35, track2Ar35, fillUpAr35, fillDownAr35, track1Ar30, track2Ar30, fillUpAr30, fillDownAr30, track1Ar25, track2Ar25, fillUpAr25, fillDownAr25, track1Ar20, track2Ar20, fillUpAr20, fillDownAr20, track1Ar15, track2Ar15, fillUpAr15, fillDownAr15, track1Ar10, track2Ar10, fillUpAr10, fillDownAr10, track1Ar5, track2Ar5, fillUpAr5, fillDownAr5 }, @"");
        }

        /// <summary>
        /// Display name reported for the formula; Description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }

}
