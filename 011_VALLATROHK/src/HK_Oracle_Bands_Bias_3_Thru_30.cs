/*
 * Measures how far the close sits from its moving averages over 3, 6, and so on up to 30 bars, and
 * turns each distance into a flag that is 1 at or above the average and 0 below it. The flags feed
 * two outputs. One is a score line with its 3-bar smoothing. The other is a stack of ten
 * horizontal strips, one per average, each filled by one of two brushes depending on its flag. Run
 * stores the data provider before building any series, and only the score, the tracks and the
 * fills are handed back for display.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class listed under the "HK" category; all of its work happens in Run, and the two
    /// properties only supply display text.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// Builds every series in one pass from the provider's closes, with no state kept between
        /// calls apart from the stored provider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before CLOSE or MA is used, because every series below is
            // derived from it.
            DataProvider = DP;

            // Percent deviation of the close from its average: with a close of 105 and a 3-bar
            // average of 100, the result is (105 - 100) / 100 * 100 = 5. The following lines
            // repeat this with periods stepping by 3, from 6 up to 30 bars for BIAS50.
            FormulaData BIAS5 = (CLOSE - MA(CLOSE, 3)) / MA(CLOSE, 3) * 100; BIAS5.Name = "BIAS5";
            FormulaData BIAS10 = (CLOSE - MA(CLOSE, 6)) / MA(CLOSE, 6) * 100; BIAS10.Name = "BIAS10";
            FormulaData BIAS15 = (CLOSE - MA(CLOSE, 9)) / MA(CLOSE, 9) * 100; BIAS15.Name = "BIAS15";
            FormulaData BIAS20 = (CLOSE - MA(CLOSE, 12)) / MA(CLOSE, 12) * 100; BIAS20.Name = "BIAS20";
            FormulaData BIAS25 = (CLOSE - MA(CLOSE, 15)) / MA(CLOSE, 15) * 100; BIAS25.Name = "BIAS25";
            FormulaData BIAS30 = (CLOSE - MA(CLOSE, 18)) / MA(CLOSE, 18) * 100; BIAS30.Name = "BIAS30";
            FormulaData BIAS35 = (CLOSE - MA(CLOSE, 21)) / MA(CLOSE, 21) * 100; BIAS35.Name = "BIAS35";
            FormulaData BIAS40 = (CLOSE - MA(CLOSE, 24)) / MA(CLOSE, 24) * 100; BIAS40.Name = "BIAS40";
            FormulaData BIAS45 = (CLOSE - MA(CLOSE, 27)) / MA(CLOSE, 27) * 100; BIAS45.Name = "BIAS45";
            FormulaData BIAS50 = (CLOSE - MA(CLOSE, 30)) / MA(CLOSE, 30) * 100; BIAS50.Name = "BIAS50";


            // The chart's vertical range of 0 to 110 is split into 11 equal steps, so BandWidth =
            // (110 - 0) / 11 = 10.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Band levels descend from the top in steps of BandWidth: band1 = 100, band2 = 90,
            // down to band11 = 0. Each adjacent pair bounds one strip, which gives ten strips of
            // height 10.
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

            // A zero deviation counts as 1, so a close exactly on its average is grouped with
            // closes above it.
            FormulaData A5 = IF(BIAS5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(BIAS10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(BIAS15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(BIAS20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(BIAS25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(BIAS30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(BIAS35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(BIAS40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(BIAS45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(BIAS50 >= 0, 1, 0); A50.Name = "A50";

            // Counts the flags that are 1 and scales the count to 0..100. For example, seven of
            // ten averages at or below the close give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");

            // Three-bar moving average of the score, drawn alongside it as a smoother line.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The longest average (30 bars) gets the top strip between band1 and band2. The two
            // tracks swap levels with the flag, so together they always span 90 to 100, and only
            // which track is upper changes.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fill conditions are complementary, so on every bar exactly one of the two
            // brushes covers the strip between the tracks. That makes the strip's fill show the
            // flag value.
            FormulaData fillUp_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fillUp_AR50.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fillDown_AR50.SetAttrs("extendLR,Brush#70800000");

            // Each following block moves down one strip for the next shorter average. The 27-bar
            // flag uses band2 to band3, the 24-bar flag uses band3 to band4, and so on.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData fillUp_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fillUp_AR45.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fillDown_AR45.SetAttrs("extendLR,Brush#70800000");


            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData fillUp_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fillUp_AR40.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fillDown_AR40.SetAttrs("extendLR,Brush#70800000");


            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData fillUp_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fillUp_AR35.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fillDown_AR35.SetAttrs("extendLR,Brush#70800000");



            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData fillUp_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fillUp_AR30.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fillDown_AR30.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData fillUp_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fillUp_AR25.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fillDown_AR25.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData fillUp_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fillUp_AR20.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fillDown_AR20.SetAttrs("extendLR,Brush#70800000");


            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData fillUp_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fillUp_AR15.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fillDown_AR15.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData fillUp_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fillUp_AR10.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fillDown_AR10.SetAttrs("extendLR,Brush#70800000");

            // The shortest average (3 bars) takes the bottom strip between band10 = 10 and band11
            // = 0.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData fillUp_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fillUp_AR5.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fillDown_AR5.SetAttrs("extendLR,Brush#70800000");
            // Every one of the twenty track series is passed to SETTEXTVISIBLE with false. The
            // call is applied to each strip pair from the bottom strip up to the top.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);

            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);

            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);

            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);

            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);

            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);

            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);

            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);

            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);

            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);


            // Output order is the score, its average, then each strip from top (30-bar) to bottom
            // (3-bar) as track1, track2, upper fill and lower fill. The deviation series, flags
            // and band levels are not returned and serve only as inputs to these.
            return new FormulaPackage(new[] { Total, TotalA, track1_AR50, track2_AR50, fillUp_AR50, fillDown_AR50, track1_AR45, track2_AR45, fillUp_AR45, fillDown_AR45, track1_AR40, track2_AR40, fillUp_AR40, fillDown_AR40, track1_AR35, track2_AR35, fillUp_AR35, fillDown_AR35, track1_AR30, track2_AR30, fillUp_AR30, fillDown_AR30, track1_AR25, track2_AR25, fillUp_AR25, fillDown_AR25, track1_AR20, track2_AR20, fillUp_AR20, fillDown_AR20, track1_AR15, track2_AR15, fillUp_AR15, fillDown_AR15, track1_AR10, track2_AR10, fillUp_AR10, fillDown_AR10, track1_AR5, track2_AR5, fillUp_AR5, fillDown_AR5 }, "");
        }

        /// <summary>
        /// Display name shown for the indicator.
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
