/*
 * Builds a ten-strip trend ribbon and a 0 to 100 score from each bar's high-minus-low range. For
 * each of ten periods from 4 to 40 in steps of 4, it smooths the range with an EMA, takes that
 * EMA's percent change against its own value the same number of bars earlier, and reduces the
 * change to a 1/0 flag. The flags are summed into a score with a 3-bar average. Each flag also
 * drives a pair of tracks and two opposite fills inside its own 10-unit strip between fixed
 * horizontal levels. Everything is derived in one pass from the data provider handed to Run, and
 * only the score lines, tracks and fills are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class has no fields, so each call to Run builds every series afresh from the provider it
    /// receives.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_4_Thru_40 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Volatility_4_Thru_40() : base() { }

        /// <summary>
        /// Returns forty-two series: Total and TotalA, then four series per flag (two tracks, two
        /// fills) for the ten flags.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because the high, low and smoothing
            // calculations below are drawn from the data this provider supplies.
            DataProvider = DP;
            // The name suffixes do not equal the periods: each suffix 5k pairs with EMA period 4k
            // (EC5 uses 4, EC50 uses 40). Each REF lag equals its EMA's period.
            FormulaData EC5 = EMA(HIGH - LOW, 4);
            EC5.Name = "EC5";
            // Percent change of the smoothed range over 4 bars. For example, EC5 = 2.2 now and 2.0
            // four bars ago gives (0.2 / 2.0) * 100 = +10, while 1.8 now gives -10.
            FormulaData CV5 = ((EC5 - REF(EC5, 4))/REF(EC5, 4)) * 100;
            CV5.Name = "CV5";
            FormulaData EC10 = EMA(HIGH - LOW, 8);
            EC10.Name = "EC10";
            FormulaData CV10 = ((EC10 - REF(EC10, 8)) / REF(EC10, 8)) * 100;
            CV10.Name = "CV10";
            FormulaData EC15 = EMA(HIGH - LOW, 12);
            EC15.Name = "EC15";
            FormulaData CV15 = ((EC15 - REF(EC15, 12)) / REF(EC15, 12)) * 100;
            CV15.Name = "CV15";
            FormulaData EC20 = EMA(HIGH - LOW, 16);
            EC20.Name = "EC20";
            FormulaData CV20 = ((EC20 - REF(EC20, 16)) / REF(EC20, 16)) * 100;
            CV20.Name = "CV20";
            FormulaData EC25 = EMA(HIGH - LOW, 20);
            EC25.Name = "EC25";
            FormulaData CV25 = ((EC25 - REF(EC25, 20)) / REF(EC25, 20)) * 100;
            CV25.Name = "CV25";
            FormulaData EC30 = EMA(HIGH - LOW, 24);
            EC30.Name = "EC30";
            FormulaData CV30 = ((EC30 - REF(EC30, 24)) / REF(EC30, 24)) * 100;
            CV30.Name = "CV30";
            FormulaData EC35 = EMA(HIGH - LOW, 28);
            EC35.Name = "EC35";
            FormulaData CV35 = ((EC35 - REF(EC35, 28)) / REF(EC35, 28)) * 100;
            CV35.Name = "CV35";
            FormulaData EC40 = EMA(HIGH - LOW, 32);
            EC40.Name = "EC40";
            FormulaData CV40 = ((EC40 - REF(EC40, 32)) / REF(EC40, 32)) * 100;
            CV40.Name = "CV40";
            FormulaData EC45 = EMA(HIGH - LOW, 36);
            EC45.Name = "EC45";
            FormulaData CV45 = ((EC45 - REF(EC45, 36)) / REF(EC45, 36)) * 100;
            CV45.Name = "CV45";
            // Longest window, period 40 with a 40-bar lag. Its flag a50 is drawn in the top strip.
            FormulaData EC50 = EMA(HIGH - LOW, 40);
            EC50.Name = "EC50";
            FormulaData CV50 = ((EC50 - REF(EC50, 40)) / REF(EC50, 40)) * 100;
            CV50.Name = "CV50";

            // A change of exactly 0 counts as 1, so a flat smoothed range is grouped with a
            // widening one. Every flag is 0 or 1, which the scaling of Total and the paired fill
            // conditions below depend on.
            FormulaData a5 = IF(CV5 >= 0, 1, 0);
            a5.Name = "A5";
            FormulaData a10 = IF(CV10 >= 0, 1, 0);
            a10.Name = "A10";
            FormulaData a15 = IF(CV15 >= 0, 1, 0);
            a15.Name = "A15";
            FormulaData a20 = IF(CV20 >= 0, 1, 0);
            a20.Name = "A20";
            FormulaData a25 = IF(CV25 >= 0, 1, 0);
            a25.Name = "A25";
            FormulaData a30 = IF(CV30 >= 0, 1, 0);
            a30.Name = "A30";
            FormulaData a35 = IF(CV35 >= 0, 1, 0);
            a35.Name = "A35";
            FormulaData a40 = IF(CV40 >= 0, 1, 0);
            a40.Name = "A40";
            FormulaData a45 = IF(CV45 >= 0, 1, 0);
            a45.Name = "A45";
            FormulaData a50 = IF(CV50 >= 0, 1, 0);
            a50.Name = "A50";

            // BandWidth = (110 - 0) / 11 = 10, so band1 through band11 step down 100, 90, 80, ...,
            // 10, 0. The eleven levels bound ten strips of 10 units, one per flag, on the same 0
            // to 100 scale as Total.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest-lowest)/width;
            BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");


            // Each flag adds 10, so Total is 0 to 100 in steps of 10. For example, seven flags at
            // 1 gives 70, level with band4; all ten at 0 gives 0, level with band11.
            FormulaData Total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            // A 3-bar average of Total, so it can fall between the 10-unit steps. For example,
            // Total of 60, 70 and 70 averages to about 66.7.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // AR AREA for  NNN 50
            FormulaData track1_AR50 = IF(a50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            // track2 takes whichever of band1 or band2 track1 did not take. The pair therefore
            // always spans the top strip from 100 down to 90, and only its order flips with a50:
            // band1 then band2 when a50 is 1, the reverse when it is 0.
            FormulaData track2_AR50 = IF(a50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Both fills use the same two tracks with opposite conditions on a 0/1 flag. On each
            // bar exactly one of them applies to this strip: Region1 with its brush while a50 is
            // 1, Region2 with the other brush while a50 is 0.
            FormulaData Region1_50 = FILLRGN(a50 == 1, track1_AR50, track2_AR50);
            Region1_50.SetAttrs("extendLR,Brush#70008000");

            FormulaData Region2_50 = FILLRGN(a50 == 0, track1_AR50, track2_AR50);
            Region2_50.SetAttrs("extendLR,Brush#70800000");


            // AR AREA for  NNN 45
            FormulaData track1_AR45 = IF(a45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            // Same swap one strip lower: a45 (period 36) spans band2 at 90 and band3 at 80.
            FormulaData track2_AR45 = IF(a45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData Region1_45 = FILLRGN(a45 == 1, track1_AR45, track2_AR45);
            Region1_45.SetAttrs("extendLR,Brush#70008000");

            FormulaData Region2_45 = FILLRGN(a45 == 0, track1_AR45, track2_AR45);
            Region2_45.SetAttrs("extendLR,Brush#70800000");


            // AR AREA for  NNN 40
            FormulaData track1_AR40 = IF(a40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            // a40 (period 32) spans band3 at 80 and band4 at 70.
            FormulaData track2_AR40 = IF(a40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData Region1_40 = FILLRGN(a40 == 1, track1_AR40, track2_AR40);
            Region1_40.SetAttrs("extendLR,Brush#70008000");

            FormulaData Region2_40 = FILLRGN(a40 == 0, track1_AR40, track2_AR40);
            Region2_40.SetAttrs("extendLR,Brush#70800000");

            // AR AREA for  NNN 35
            FormulaData track1_AR35 = IF(a35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            // a35 (period 28) spans band4 at 70 and band5 at 60.
            FormulaData track2_AR35 = IF(a35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData Region1_35 = FILLRGN(a35 == 1, track1_AR35, track2_AR35);
            Region1_35.SetAttrs("extendLR,Brush#70008000");

            FormulaData Region2_35 = FILLRGN(a35 == 0, track1_AR35, track2_AR35);
            Region2_35.SetAttrs("extendLR,Brush#70800000");


            // AR AREA for  NNN 30
            FormulaData track1_AR30 = IF(a30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            // a30 (period 24) spans band5 at 60 and band6 at 50.
            FormulaData track2_AR30 = IF(a30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData Region1_30 = FILLRGN(a30 == 1, track1_AR30, track2_AR30);
            Region1_30.SetAttrs("extendLR,Brush#70008000");

            FormulaData Region2_30 = FILLRGN(a30 == 0, track1_AR30, track2_AR30);
            Region2_30.SetAttrs("extendLR,Brush#70800000");


            // AR AREA for  NNN 25
            FormulaData track1_AR25 = IF(a25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            // a25 (period 20) spans band6 at 50 and band7 at 40.
            FormulaData track2_AR25 = IF(a25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData Region1_25 = FILLRGN(a25 == 1, track1_AR25, track2_AR25);
            Region1_25.SetAttrs("extendLR,Brush#70008000");

            FormulaData Region2_25 = FILLRGN(a25 == 0, track1_AR25, track2_AR25);
            Region2_25.SetAttrs("extendLR,Brush#70800000");

            // AR AREA for  NNN 20
            FormulaData track1_AR20 = IF(a20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            // a20 (period 16) spans band7 at 40 and band8 at 30.
            FormulaData track2_AR20 = IF(a20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData Region1_20 = FILLRGN(a20 == 1, track1_AR20, track2_AR20);
            Region1_20.SetAttrs("extendLR,Brush#70008000");

            FormulaData Region2_20 = FILLRGN(a20 == 0, track1_AR20, track2_AR20);
            Region2_20.SetAttrs("extendLR,Brush#70800000");


            // AR AREA for  NNN 15
            FormulaData track1_AR15 = IF(a15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            // a15 (period 12) spans band8 at 30 and band9 at 20.
            FormulaData track2_AR15 = IF(a15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData Region1_15 = FILLRGN(a15 == 1, track1_AR15, track2_AR15);
            Region1_15.SetAttrs("extendLR,Brush#70008000");

            FormulaData Region2_15 = FILLRGN(a15 == 0, track1_AR15, track2_AR15);
            Region2_15.SetAttrs("extendLR,Brush#70800000");

            // AR AREA for  NNN 10
            FormulaData track1_AR10 = IF(a10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            // a10 (period 8) spans band9 at 20 and band10 at 10.
            FormulaData track2_AR10 = IF(a10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData Region1_10 = FILLRGN(a10 == 1, track1_AR10, track2_AR10);
            Region1_10.SetAttrs("extendLR,Brush#70008000");

            FormulaData Region2_10 = FILLRGN(a10 == 0, track1_AR10, track2_AR10);
            Region2_10.SetAttrs("extendLR,Brush#70800000");

            // AR AREA for  NNN 5
            FormulaData track1_AR5 = IF(a5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            // a5, the shortest window (period 4), spans the bottom strip between band10 at 10 and
            // band11 at 0.
            FormulaData track2_AR5 = IF(a5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            // As in every strip above, the opposite conditions a5 == 1 and a5 == 0 split each bar
            // between the two brushes.
            FormulaData Region1_5 = FILLRGN(a5 == 1, track1_AR5, track2_AR5);
            Region1_5.SetAttrs("extendLR,Brush#70008000");

            FormulaData Region2_5 = FILLRGN(a5 == 0, track1_AR5, track2_AR5);
            Region2_5.SetAttrs("extendLR,Brush#70800000");

            // Switches off text display for all twenty track series. Total, TotalA and the fills
            // keep the attributes set above.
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

            // The score lines come first, then each flag's tracks and fills from the top strip
            // (a50) down to the bottom strip (a5). The band levels, flags and EC/CV series are
            // used only to build these and are not in the package.
            return new FormulaPackage(new FormulaData[] { Total, TotalA,
        track1_AR50, track2_AR50, Region1_50, Region2_50,
        track1_AR45, track2_AR45, Region1_45, Region2_45,
        track1_AR40, track2_AR40, Region1_40, Region2_40,
        track1_AR35, track2_AR35, Region1_35, Region2_35,
        track1_AR30, track2_AR30, Region1_30, Region2_30,
        track1_AR25, track2_AR25, Region1_25, Region2_25,
        track1_AR20, track2_AR20, Region1_20, Region2_20,
        track1_AR15, track2_AR15, Region1_15, Region2_15,
        track1_AR10, track2_AR10, Region1_10, Region2_10,
        track1_AR5, track2_AR5, Region1_5, Region2_5}, ""
        );
        }
        public override string LongName => "Bands";
        public override string Description => @"";
    }
}
