/*
 * Scores price trend over ten lookback windows, from 3 to 30 bars in steps of three, and draws the
 * result two ways on one fixed 0 to 110 scale. For each window, a 0 or 1 flag records whether the
 * typical price sits at or above its moving average, using a commodity-channel-index style ratio.
 * The flags are summed into a 0 to 100 score line, and a three-bar smoothed copy is drawn with it.
 * Each flag also colors its own horizontal strip between two adjacent fixed band levels. Run
 * builds every series from the data provider in one pass and returns them all in a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the "HK" user category. All work happens in Run, so the class holds no series
    /// of its own between calls.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// Left empty because no data provider exists yet. Every series depends on prices that only
        /// arrive through Run.
        /// </summary>
        public HK_Oracle_Bands_CCI_3_Thru_30()
        {}

        #region implemented abstract members of FormulaBase

        /// <summary>
        /// Rebuilds every series from DP on each call. Each series is defined only from series
        /// declared above it, so moving a declaration below its first use breaks the build. Returns
        /// 42 series in all: the score, its average, and four series for each of the ten flags.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            //Since we extend FormulaBase, the constructor is different and requires to manually assign the data provider
            //mainly because its basically the brains of FML and touches other classes
            DataProvider = DP;
            //Here we make the calculations
            FormulaData width = 11; width.Name = "width";
            // The scale starts at zero, so the lowest band sits at 0 and the bottom strip runs
            // from 0 up to 10.
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // Step between neighboring bands: (110 - 0) / 11 = 10.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band lies one BandWidth below the one above it: band1 = 100, band2 = 90, and so
            // on down to band10 = 10 and band11 = 0. That gives ten strips covering 0 to 100, with
            // no strip between 100 and 110.
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");


            // Typical price per bar, the mean of high, low and close. Every flag below is computed
            // from it.
            FormulaData TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";
            // CCI-style ratio over 3 bars: the gap between TYP and its 3-bar average, divided by
            // 0.015 times the mean absolute deviation. That deviation is never negative, so
            // whenever it is positive the test reduces to TYP at or above its average. Example:
            // TYP 101, average 100, deviation 2 gives 1 / 0.03 ≈ 33.3, which is at least 0, so A5
            // = 1.
            FormulaData A5 = IF((((TYP - MA(TYP, 3)) / (0.015 * AVEDEV(TYP, 3))) >= 0), 1, 0);
            A5.Name = "A5";
            // Same test over a 6-bar window. Each following flag adds three bars, up to A50, which
            // uses 30.
            FormulaData A10 = IF((((TYP - MA(TYP, 6)) / (0.015 * AVEDEV(TYP, 6))) >= 0), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF((((TYP - MA(TYP, 9)) / (0.015 * AVEDEV(TYP, 9))) >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((((TYP - MA(TYP, 12)) / (0.015 * AVEDEV(TYP, 12))) >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((((TYP - MA(TYP, 15)) / (0.015 * AVEDEV(TYP, 15))) >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((((TYP - MA(TYP, 18)) / (0.015 * AVEDEV(TYP, 18))) >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((((TYP - MA(TYP, 21)) / (0.015 * AVEDEV(TYP, 21))) >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((((TYP - MA(TYP, 24)) / (0.015 * AVEDEV(TYP, 24))) >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((((TYP - MA(TYP, 27)) / (0.015 * AVEDEV(TYP, 27))) >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF((((TYP - MA(TYP, 30)) / (0.015 * AVEDEV(TYP, 30))) >= 0), 1, 0);
            A50.Name = "A50";

            // Ten flags of 0 or 1, times 10, give a score from 0 to 100 in steps of 10, on the
            // same scale as the bands. Example: seven flags at 1 give Total = 70.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");

            // Three-bar simple average of Total, which smooths the score's jumps. Example: totals
            // of 60, 70 and 80 average to 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // A50, the 30-bar flag, owns the top strip, band1 to band2 (100 to 90). The two IFs
            // swap which track carries which edge: with the flag at 1, track1 is the upper edge
            // and track2 the lower, and with the flag at 0 it is the reverse. The strip covered
            // stays the same either way.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills cover the same strip under opposite conditions. Because the flag is
            // always exactly 0 or 1, each bar is painted by exactly one of the two brushes, one
            // marking flag 1 and the other flag 0.
            FormulaData abr50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            abr50.SetAttrs("extendLR,Brush#70008000");
            FormulaData bbr50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            bbr50.SetAttrs("extendLR,Brush#70800000");

            // A45 takes the next strip down, band2 to band3 (90 to 80). Each later group shifts
            // one band lower, so longer windows sit higher on the chart.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData abr45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            abr45.SetAttrs("extendLR,Brush#70008000");
            FormulaData bbr45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            bbr45.SetAttrs("extendLR,Brush#70800000");

            // A40, the 24-bar flag, uses band3 to band4, the 80 to 70 strip.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData abr40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            abr40.SetAttrs("extendLR,Brush#70008000");
            FormulaData bbr40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            bbr40.SetAttrs("extendLR,Brush#70800000");

            // A35, the 21-bar flag, uses band4 to band5, the 70 to 60 strip.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData abr35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            abr35.SetAttrs("extendLR,Brush#70008000");
            FormulaData bbr35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            bbr35.SetAttrs("extendLR,Brush#70800000");

            // A30, the 18-bar flag, uses band5 to band6, the 60 to 50 strip.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData abr30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            abr30.SetAttrs("extendLR,Brush#70008000");
            FormulaData bbr30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            bbr30.SetAttrs("extendLR,Brush#70800000");

            // A25, the 15-bar flag, uses band6 to band7, the 50 to 40 strip.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData abr25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            abr25.SetAttrs("extendLR,Brush#70008000");
            FormulaData bbr25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            bbr25.SetAttrs("extendLR,Brush#70800000");

            // A20, the 12-bar flag, uses band7 to band8, the 40 to 30 strip.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData abr20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            abr20.SetAttrs("extendLR,Brush#70008000");
            FormulaData bbr20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            bbr20.SetAttrs("extendLR,Brush#70800000");

            // A15, the 9-bar flag, uses band8 to band9, the 30 to 20 strip.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData abr15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            abr15.SetAttrs("extendLR,Brush#70008000");
            FormulaData bbr15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            bbr15.SetAttrs("extendLR,Brush#70800000");

            // A10, the 6-bar flag, uses band9 to band10, the 20 to 10 strip.
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData abr10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            abr10.SetAttrs("extendLR,Brush#70008000");
            FormulaData bbr10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            bbr10.SetAttrs("extendLR,Brush#70800000");

            // A5, the 3-bar flag, takes the bottom strip, band10 to band11 (10 to 0), following
            // the same swap-and-fill pattern as the groups above.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            // As in every group, the flag-1 and flag-0 fills use different brushes, so each bar's
            // color shows which side of its average the typical price was on.
            FormulaData abr5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);

            abr5.SetAttrs("extendLR,Brush#70008000");
            FormulaData bbr5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            bbr5.SetAttrs("extendLR,Brush#70800000");

            // Turns off text visibility for all twenty track series. Total, TotalA and the fills
            // are not passed here, so their text settings are left as they are.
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




            // Series order: Total and TotalA first, then for each flag from A50 down to A5 its two
            // tracks followed by its two fills. The second argument is an empty string.
            return new FormulaPackage(
                      new FormulaData[]{Total, TotalA, track1_AR50,
                                        track2_AR50,
                                        abr50,
                                        bbr50,
                                        track1_AR45,
                                        track2_AR45,
                                        abr45,
                                        bbr45,
                                        track1_AR40,
                                        track2_AR40,
                                        abr40,
                                        bbr40,
                                        track1_AR35,
                                        track2_AR35,
                                        abr35,
                                        bbr35,
                                        track1_AR30,
                                        track2_AR30,
                                        abr30,
                                        bbr30,
                                        track1_AR25,
                                        track2_AR25,
                                        abr25,
                                        bbr25,
                                        track1_AR20,
                                        track2_AR20,
                                        abr20,
                                        bbr20,
                                        track1_AR15,
                                        track2_AR15,
                                        abr15,
                                        bbr15,
                                        track1_AR10,
                                        track2_AR10,
                                        abr10,
                                        bbr10,
                                        track1_AR5,
                                        track2_AR5,
                                        abr5,
                                        bbr5

                      }
                      , ""
                  );
        }

        /// <summary>
        /// Display name reported for the formula. Description below returns an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return ""; } }

        #endregion

    }
};
