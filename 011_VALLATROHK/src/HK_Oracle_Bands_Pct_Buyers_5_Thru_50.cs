/*
 * Scores ten look-backs, from 5 to 50 bars, as 0/1 buying flags and draws them as a stack of ten
 * horizontal strips, each filled one way when its flag is 1 and the other way when it is 0. Run
 * first builds the flags, then eleven fixed levels that split 0..110 into steps of 10, then a
 * Total count on a 0..100 scale with its 3-bar average, and finally, for each flag, two track
 * lines and two fill regions between a pair of adjacent levels. The longest look-back takes the
 * top strip and the shortest the bottom one. Only Total, TotalA and the tracks and fills are
 * returned; the flags and band levels are intermediate series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_5_Thru_50 : FormulaBase
    {
        /// <summary>
        /// Holds no state of its own; every series is rebuilt from the provider on each Run call.
        /// </summary>
        public HK_Oracle_Bands_Pct_Buyers_5_Thru_50()
        {
        }
        //(H-O+(C-L))/(H-L)/2
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any expression below refers to HIGH,
            // LOW, OPEN or CLOSE.
            DataProvider = DP;
            // Each AB series is the bar's buying share in percent, (H-O + C-L) / (H-L) / 2 * 100,
            // smoothed by an MA of the look-back length and then by two MA(2) passes, and set to 1
            // when the result is above 50, else 0. Example: O=10, H=12, L=9, C=11.5 gives (2 +
            // 2.5) / 3 / 2 * 100 = 75. A bar with HIGH equal to LOW counts as 50.
            FormulaData AB5 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 5), 2), 2) > 50), 1, 0);
            AB5.Name = "AB5";

            // Same formula as AB5 with only the first MA length changed; AB5 through AB50 differ
            // in that one number, so any edit to the body must be repeated in all ten lines.
            FormulaData AB10 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 10), 2), 2) > 50), 1, 0);
            AB10.Name = "AB10";

            FormulaData AB15 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 15), 2), 2) > 50), 1, 0);
            AB15.Name = "AB15";

            FormulaData AB20 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 20), 2), 2) > 50), 1, 0);
            AB20.Name = "AB20";

            FormulaData AB25 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 25), 2), 2) > 50), 1, 0);
            AB25.Name = "AB25";

            FormulaData AB30 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 30), 2), 2) > 50), 1, 0);
            AB30.Name = "AB30";

            FormulaData AB35 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 35), 2), 2) > 50), 1, 0);
            AB35.Name = "AB35";

            FormulaData AB40 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 40), 2), 2) > 50), 1, 0);
            AB40.Name = "AB40";

            FormulaData AB45 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 45), 2), 2) > 50), 1, 0);
            AB45.Name = "AB45";

            // Longest look-back of the ten; it feeds the top strip through track1_AR50 and
            // track2_AR50 and, like the others, adds 10 to Total when it is 1.
            FormulaData AB50 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 50), 2), 2) > 50), 1, 0);
            AB50.Name = "AB50";

            #region // Total, TotalA, Track(s)

            // width is the number of equal steps between lowest and highest, not a line width;
            // changing it moves every band level.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // With 0 to 110 split into 11 steps, BandWidth = 110 / 11 = 10, so band1 = 100, band2
            // = 90 and so on down to band11 = 0.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band is one BandWidth below the previous one; the bands only serve as fixed
            // boundaries for the track pairs and are not put in the returned package.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            // band11 works out to 0, the floor of the bottom strip used by AB5.
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Counts how many of the ten flags are 1 and scales the count by 10, so Total runs
            // from 0 to 100 on the same scale as the bands; for example, seven flags set gives 70.
            FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");

            // Three-bar average of Total; for example, Totals of 70, 80 and 90 on consecutive bars
            // give 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            #region track1_AR50, track2_AR50

            // The two tracks swap between band1 and band2 as AB50 changes, so together they always
            // span the 90..100 strip; only which of the two lines is the upper one changes.
            FormulaData track1_AR50 = IF(AB50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(AB50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Green is drawn when AB50 == 1 and red when AB50 == 0; because every AB series is
            // built by IF(..., 1, 0), exactly one of the two conditions holds on each bar.
            FormulaData FRGN_Green_AR50 = FILLRGN(AB50 == 1, track1_AR50, track2_AR50);
            FRGN_Green_AR50.SetAttrs("Brush#70008000");
            FormulaData FRGN_Red_AR50 = FILLRGN(AB50 == 0, track1_AR50, track2_AR50);
            FRGN_Red_AR50.SetAttrs("Brush#70800000");

            #endregion

            #region track1_AR45, track2_AR45

            // Each shorter look-back moves one strip down: AB45 uses band2 and band3 (80..90),
            // AB40 uses band3 and band4, and so on.
            FormulaData track1_AR45 = IF(AB45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(AB45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData FRGN_Green_AR45 = FILLRGN(AB45 == 1, track1_AR45, track2_AR45);
            FRGN_Green_AR45.SetAttrs("Brush#70008000");
            FormulaData FRGN_Red_AR45 = FILLRGN(AB45 == 0, track1_AR45, track2_AR45);
            FRGN_Red_AR45.SetAttrs("Brush#70800000");

            #endregion

            #region track1_AR40, track2_AR40

            // Same pattern for AB40 on the 70..80 strip; the band pair for each look-back must
            // stay adjacent and unique, or two strips would overlap.
            FormulaData track1_AR40 = IF(AB40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(AB40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData FRGN_Green_AR40 = FILLRGN(AB40 == 1, track1_AR40, track2_AR40);
            FRGN_Green_AR40.SetAttrs("Brush#70008000");
            FormulaData FRGN_Red_AR40 = FILLRGN(AB40 == 0, track1_AR40, track2_AR40);
            FRGN_Red_AR40.SetAttrs("Brush#70800000");

            #endregion

            #region track1_AR35, track2_AR35

            FormulaData track1_AR35 = IF(AB35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(AB35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData FRGN_Green_AR35 = FILLRGN(AB35 == 1, track1_AR35, track2_AR35);
            FRGN_Green_AR35.SetAttrs("Brush#70008000");
            FormulaData FRGN_Red_AR35 = FILLRGN(AB35 == 0, track1_AR35, track2_AR35);
            FRGN_Red_AR35.SetAttrs("Brush#70800000");

            #endregion

            #region track1_AR30, track2_AR30

            // AB30 takes band5 and band6, the 50..60 strip; the fills below copy the pattern used
            // for AB50.
            FormulaData track1_AR30 = IF(AB30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(AB30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData FRGN_Green_AR30 = FILLRGN(AB30 == 1, track1_AR30, track2_AR30);
            FRGN_Green_AR30.SetAttrs("Brush#70008000");
            FormulaData FRGN_Red_AR30 = FILLRGN(AB30 == 0, track1_AR30, track2_AR30);
            FRGN_Red_AR30.SetAttrs("Brush#70800000");

            #endregion

            #region track1_AR25, track2_AR25

            FormulaData track1_AR25 = IF(AB25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(AB25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData FRGN_Green_AR25 = FILLRGN(AB25 == 1, track1_AR25, track2_AR25);
            FRGN_Green_AR25.SetAttrs("Brush#70008000");
            FormulaData FRGN_Red_AR25 = FILLRGN(AB25 == 0, track1_AR25, track2_AR25);
            FRGN_Red_AR25.SetAttrs("Brush#70800000");

            #endregion

            #region track1_AR20, track2_AR20

            // AB20 takes band7 and band8, the 30..40 strip.
            FormulaData track1_AR20 = IF(AB20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(AB20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData FRGN_Green_AR20 = FILLRGN(AB20 == 1, track1_AR20, track2_AR20);
            FRGN_Green_AR20.SetAttrs("Brush#70008000");
            FormulaData FRGN_Red_AR20 = FILLRGN(AB20 == 0, track1_AR20, track2_AR20);
            FRGN_Red_AR20.SetAttrs("Brush#70800000");

            #endregion

            #region track1_AR15, track2_AR15

            FormulaData track1_AR15 = IF(AB15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(AB15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData FRGN_Green_AR15 = FILLRGN(AB15 == 1, track1_AR15, track2_AR15);
            FRGN_Green_AR15.SetAttrs("Brush#70008000");
            FormulaData FRGN_Red_AR15 = FILLRGN(AB15 == 0, track1_AR15, track2_AR15);
            FRGN_Red_AR15.SetAttrs("Brush#70800000");

            #endregion

            #region track1_AR10, track2_AR10

            // AB10 takes band9 and band10, the 10..20 strip.
            FormulaData track1_AR10 = IF(AB10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(AB10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData FRGN_Green_AR10 = FILLRGN(AB10 == 1, track1_AR10, track2_AR10);
            FRGN_Green_AR10.SetAttrs("Brush#70008000");
            FormulaData FRGN_Red_AR10 = FILLRGN(AB10 == 0, track1_AR10, track2_AR10);
            FRGN_Red_AR10.SetAttrs("Brush#70800000");

            #endregion

            #region track1_AR5, track2_AR5

            // AB5, the shortest look-back, takes the bottom strip between band10 and band11
            // (0..10).
            FormulaData track1_AR5 = IF(AB5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(AB5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            // As with every strip, the green and red regions share the same two boundary series,
            // so the strip is filled by one of the two on each bar.
            FormulaData FRGN_Green_AR5 = FILLRGN(AB5 == 1, track1_AR5, track2_AR5);
            FRGN_Green_AR5.SetAttrs("Brush#70008000");
            FormulaData FRGN_Red_AR5 = FILLRGN(AB5 == 0, track1_AR5, track2_AR5);
            FRGN_Red_AR5.SetAttrs("Brush#70800000");

            #endregion

            // Turns off the text for all twenty track series, five look-back pairs per group of
            // calls and every pair covered; Total, TotalA and the fills are not passed to
            // SETTEXTVISIBLE.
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
            #endregion

            // Package order is Total and TotalA first, then the strips from AB50 down to AB5, each
            // as its two tracks followed by its green and red fills; a new strip has to be added
            // here as well as above, or it is built but not returned.
            return new FormulaPackage(new FormulaData[] {
            Total, TotalA,
            track1_AR50, track2_AR50, FRGN_Green_AR50, FRGN_Red_AR50,
            track1_AR45, track2_AR45, FRGN_Green_AR45, FRGN_Red_AR45,
            track1_AR40, track2_AR40, FRGN_Green_AR40, FRGN_Red_AR40,
            track1_AR35, track2_AR35, FRGN_Green_AR35, FRGN_Red_AR35,
            track1_AR30, track2_AR30, FRGN_Green_AR30, FRGN_Red_AR30,
            track1_AR25, track2_AR25, FRGN_Green_AR25, FRGN_Red_AR25,
            track1_AR20, track2_AR20, FRGN_Green_AR20, FRGN_Red_AR20,
            track1_AR15, track2_AR15, FRGN_Green_AR15, FRGN_Red_AR15,
            track1_AR10, track2_AR10, FRGN_Green_AR10, FRGN_Red_AR10,
            track1_AR5, track2_AR5, FRGN_Green_AR5, FRGN_Red_AR5
            }, "");

        }

        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
