/*
 * Builds a chart indicator that counts how many of ten close-versus-moving-average deviations are
 * at or above zero, and draws each deviation as its own colored strip. Run reads bar data from the
 * provider and computes ten percentage deviations over 6- to 60-bar averages. It turns each
 * deviation into a 1 or 0 flag and sums the flags into a 0 to 100 score, plus a 3-bar smoothed
 * copy. The same flags choose a green or red fill for each of ten strips between eleven fixed
 * levels spaced 10 apart, with the longest average on the top strip and the shortest at the
 * bottom. Only the score, its average, and the tracks and fills are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category. The base class supplies CLOSE, MA, IF, FILLRGN and
    /// SETTEXTVISIBLE, which Run uses.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_6_Thru_60 : FormulaBase
    {
        public HK_Oracle_Bands_Bias_6_Thru_60()
        {
        }

        /// <summary>
        /// Each expression combines whole FormulaData series, so a series only has to be built
        /// before another one uses it. The result holds 42 series in this order: Total, TotalA,
        /// then four per flag (two tracks, a green fill and a red fill) from A50 down to A5.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider for this run on the base class before any series below is built
            // from CLOSE.
            DataProvider = DP;

            //------ Own Formula	Compile脚本码 start------//
            FormulaData BIAS5 = (CLOSE - MA(CLOSE, 6.0)) / MA(CLOSE, 6.0) * 100;
            BIAS5.Name = "BIAS5";

            // Same formula with a 12-bar average; each following line adds 6 bars.
            FormulaData BIAS10 = (CLOSE - MA(CLOSE, 12.0)) / MA(CLOSE, 12.0) * 100;
            BIAS10.Name = "BIAS10";

            FormulaData BIAS15 = (CLOSE - MA(CLOSE, 18.0)) / MA(CLOSE, 18.0) * 100;
            BIAS15.Name = "BIAS15";

            FormulaData BIAS20 = (CLOSE - MA(CLOSE, 24.0)) / MA(CLOSE, 24.0) * 100;
            BIAS20.Name = "BIAS20";
            FormulaData BIAS25 = (CLOSE - MA(CLOSE, 30.0)) / MA(CLOSE, 30.0) * 100;
            BIAS25.Name = "BIAS25";

            FormulaData BIAS30 = (CLOSE - MA(CLOSE, 36.0)) / MA(CLOSE, 36.0) * 100;
            BIAS30.Name = "BIAS30";

            FormulaData BIAS35 = (CLOSE - MA(CLOSE, 42.0)) / MA(CLOSE, 42.0) * 100;
            BIAS35.Name = "BIAS35";

            FormulaData BIAS40 = (CLOSE - MA(CLOSE, 48.0)) / MA(CLOSE, 48.0) * 100;
            BIAS40.Name = "BIAS40";

            FormulaData BIAS45 = (CLOSE - MA(CLOSE, 54.0)) / MA(CLOSE, 54.0) * 100;
            BIAS45.Name = "BIAS45";

            FormulaData BIAS50 = (CLOSE - MA(CLOSE, 60.0)) / MA(CLOSE, 60.0) * 100;
            BIAS50.Name = "BIAS50";

            // width is the number of bands. Changing it alone changes the spacing, but the code
            // still builds exactly eleven bands, so band11 would no longer land on lowest.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 gives a BandWidth of 10.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band steps down one BandWidth from the one above, so band1 is 100, band2 is 90,
            // and so on down to band11 at 0. The eleven levels bound ten strips, one per flag.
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



            // The flag is 1 when the deviation is zero or positive, so a close exactly on its
            // average counts as 1. Otherwise it is 0.
            FormulaData A5 = IF(BIAS5 >= 0d, 1d, 0d);
            A5.Name = "A5";

            FormulaData A10 = IF(BIAS10 >= 0d, 1d, 0d);
            A10.Name = "A10";

            FormulaData A15 = IF(BIAS15 >= 0d, 1d, 0d);
            A15.Name = "A15";

            FormulaData A20 = IF(BIAS20 >= 0d, 1d, 0d);
            A20.Name = "A20";
            FormulaData A25 = IF(BIAS25 >= 0d, 1d, 0d);
            A25.Name = "A25";

            FormulaData A30 = IF(BIAS30 >= 0d, 1d, 0d);
            A30.Name = "A30";

            FormulaData A35 = IF(BIAS35 >= 0d, 1d, 0d);
            A35.Name = "A35";

            FormulaData A40 = IF(BIAS40 >= 0d, 1d, 0d);
            A40.Name = "A40";

            FormulaData A45 = IF(BIAS45 >= 0d, 1d, 0d);
            A45.Name = "A45";

            FormulaData A50 = IF(BIAS50 >= 0d, 1d, 0d);
            A50.Name = "A50";

            // Each flag is worth 10, so Total runs from 0 to 100 in steps of 10. With seven of ten
            // deviations at or above zero it reads 70, which is band4's level, so the score shares
            // the bands' scale.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");

            // Three-bar moving average of Total. For example, Totals of 70, 80 and 90 on
            // consecutive bars give 80.
            FormulaData TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // The strip for A50 lies between band1 and band2 (100 and 90). The two tracks always
            // cover that same strip; the flag only decides which track takes the upper edge.
            FormulaData track1_AR50 = IF(A50 == 1d, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1d, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Fills between the two tracks on bars where A50 is 1. The next fill covers bars where
            // A50 is 0, and since the flag is only ever 0 or 1, the two conditions are
            // complementary.
            FormulaData AREA_GREEN_A50 = FILLRGN(A50 == 1d, track1_AR50, track2_AR50);
            AREA_GREEN_A50.SetAttrs("extendLR,Brush#70008000");

            FormulaData AREA_RED_A50 = FILLRGN(A50 == 0d, track1_AR50, track2_AR50);
            AREA_RED_A50.SetAttrs("extendLR,Brush#70800000");

            // The same four-series pattern repeats one strip lower for each shorter average: A45
            // covers band2 to band3 (90 to 80).
            FormulaData track1_AR45 = IF(A45 == 1d, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1d, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData AREA_GREEN_A45 = FILLRGN(A45 == 1d, track1_AR45, track2_AR45);
            AREA_GREEN_A45.SetAttrs("extendLR,Brush#70008000");

            FormulaData AREA_RED_A45 = FILLRGN(A45 == 0d, track1_AR45, track2_AR45);
            AREA_RED_A45.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1d, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1d, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData AREA_GREEN_A40 = FILLRGN(A40 == 1d, track1_AR40, track2_AR40);
            AREA_GREEN_A40.SetAttrs("extendLR,Brush#70008000");

            FormulaData AREA_RED_A40 = FILLRGN(A40 == 0d, track1_AR40, track2_AR40);
            AREA_RED_A40.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1d, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1d, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData AREA_GREEN_A35 = FILLRGN(A35 == 1d, track1_AR35, track2_AR35);
            AREA_GREEN_A35.SetAttrs("extendLR,Brush#70008000");

            FormulaData AREA_RED_A35 = FILLRGN(A35 == 0d, track1_AR35, track2_AR35);
            AREA_RED_A35.SetAttrs("extendLR,Brush#70800000");

            // A30 covers band5 to band6, the strip from 60 to 50.
            FormulaData track1_AR30 = IF(A30 == 1d, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1d, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData AREA_GREEN_A30 = FILLRGN(A30 == 1d, track1_AR30, track2_AR30);
            AREA_GREEN_A30.SetAttrs("extendLR,Brush#70008000");

            FormulaData AREA_RED_A30 = FILLRGN(A30 == 0d, track1_AR30, track2_AR30);
            AREA_RED_A30.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1d, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1d, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData AREA_GREEN_A25 = FILLRGN(A25 == 1d, track1_AR25, track2_AR25);
            AREA_GREEN_A25.SetAttrs("extendLR,Brush#70008000");

            FormulaData AREA_RED_A25 = FILLRGN(A25 == 0d, track1_AR25, track2_AR25);
            AREA_RED_A25.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1d, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1d, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData AREA_GREEN_A20 = FILLRGN(A20 == 1d, track1_AR20, track2_AR20);
            AREA_GREEN_A20.SetAttrs("extendLR,Brush#70008000");

            FormulaData AREA_RED_A20 = FILLRGN(A20 == 0d, track1_AR20, track2_AR20);
            AREA_RED_A20.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1d, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1d, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData AREA_GREEN_A15 = FILLRGN(A15 == 1d, track1_AR15, track2_AR15);
            AREA_GREEN_A15.SetAttrs("extendLR,Brush#70008000");

            FormulaData AREA_RED_A15 = FILLRGN(A15 == 0d, track1_AR15, track2_AR15);
            AREA_RED_A15.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1d, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1d, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData AREA_GREEN_A10 = FILLRGN(A10 == 1d, track1_AR10, track2_AR10);
            AREA_GREEN_A10.SetAttrs("extendLR,Brush#70008000");

            FormulaData AREA_RED_A10 = FILLRGN(A10 == 0d, track1_AR10, track2_AR10);
            AREA_RED_A10.SetAttrs("extendLR,Brush#70800000");

            // The bottom strip, band10 to band11 (10 down to 0), belongs to the 6-bar deviation.
            FormulaData track1_AR5 = IF(A5 == 1d, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1d, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData AREA_GREEN_A5 = FILLRGN(A5 == 1d, track1_AR5, track2_AR5);
            AREA_GREEN_A5.SetAttrs("extendLR,Brush#70008000");

            FormulaData AREA_RED_A5 = FILLRGN(A5 == 0d, track1_AR5, track2_AR5);
            AREA_RED_A5.SetAttrs("extendLR,Brush#70800000");

            // Turns off text display for all twenty track series. Total, TotalA and the fills are
            // not passed to SETTEXTVISIBLE here.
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

            //------ Own Formula	Compile脚本码 end------//
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AREA_GREEN_A50, AREA_RED_A50, track1_AR45, track2_AR45, AREA_GREEN_A45, AREA_RED_A45, track1_AR40, track2_AR40, AREA_GREEN_A40, AREA_RED_A40, track1_AR35, track2_AR35, AREA_GREEN_A35, AREA_RED_A35, track1_AR30, track2_AR30, AREA_GREEN_A30, AREA_RED_A30, track1_AR25, track2_AR25, AREA_GREEN_A25, AREA_RED_A25, track1_AR20, track2_AR20, AREA_GREEN_A20, AREA_RED_A20, track1_AR15, track2_AR15, AREA_GREEN_A15, AREA_RED_A15, track1_AR10, track2_AR10, AREA_GREEN_A10, AREA_RED_A10, track1_AR5, track2_AR5, AREA_GREEN_A5, AREA_RED_A5 }, "");

        }

        /// <summary>
        /// Display name reported for the indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// The description is an empty string.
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
