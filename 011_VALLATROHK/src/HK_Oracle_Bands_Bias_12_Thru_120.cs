/*
 * Builds a chart indicator that checks, for ten moving-average periods from 12 to 120 bars in
 * steps of 12, whether the close is at or above that average. It shows the result as ten stacked
 * coloured strips plus a summary line. Run derives a percentage bias per period, turns each into a
 * 0/1 flag, sums the flags into Total scaled to 0–100, and smooths that total over 3 bars. The
 * same flags set the fill state of fixed horizontal strips laid out on that 0–100 scale, so the
 * summary line and the strips share one vertical axis. Only Total, TotalA and the strip series are
 * returned; the bias, flag and band series are intermediates.
 */
using DataProvider = JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
    using System.ComponentModel;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;

    /// <summary>
    /// Places the formula in the "HK" user category; LongName below supplies its display name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_12_Thru_120 : FormulaBase {
        public HK_Oracle_Bands_Bias_12_Thru_120() { }

        /// <summary>
        /// Computes every series in one pass and packs the plotted ones. Each .Name assignment
        /// labels a series, and each SetAttrs string carries drawing attributes such as line width,
        /// colour and region brush.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP) {
            // The provider is stored on the instance before any series expression below is built.
            this.DataProvider = DP;

            // Percentage distance of the close from its 12-bar moving average: with close 105 and
            // average 100 this gives (105 − 100) / 100 × 100 = 5, positive above the average and
            // negative below. The nine lines after repeat this for 24 through 120 bars. The
            // numeric suffix in each name is not the period, so track periods by the MA argument.
            var BIAS5 = (CLOSE - MA(CLOSE, 12)) / MA(CLOSE, 12) * 100;
            BIAS5.Name = "BIAS5";

            var BIAS10 = (CLOSE - MA(CLOSE, 24)) / MA(CLOSE, 24) * 100;
            BIAS10.Name = "BIAS10";

            var BIAS15 = (CLOSE - MA(CLOSE, 36)) / MA(CLOSE, 36) * 100;
            BIAS15.Name = "BIAS15";

            var BIAS20 = (CLOSE - MA(CLOSE, 48)) / MA(CLOSE, 48) * 100;
            BIAS20.Name = "BIAS20";

            var BIAS25 = (CLOSE - MA(CLOSE, 60)) / MA(CLOSE, 60) * 100;
            BIAS25.Name = "BIAS25";

            var BIAS30 = (CLOSE - MA(CLOSE, 72)) / MA(CLOSE, 72) * 100;
            BIAS30.Name = "BIAS30";

            var BIAS35 = (CLOSE - MA(CLOSE, 84)) / MA(CLOSE, 84) * 100;
            BIAS35.Name = "BIAS35";

            var BIAS40 = (CLOSE - MA(CLOSE, 96)) / MA(CLOSE, 96) * 100;
            BIAS40.Name = "BIAS40";

            var BIAS45 = (CLOSE - MA(CLOSE, 108)) / MA(CLOSE, 108) * 100;
            BIAS45.Name = "BIAS45";

            var BIAS50 = (CLOSE - MA(CLOSE, 120)) / MA(CLOSE, 120) * 100;
            BIAS50.Name = "BIAS50";

            // Layout constants: the 0–110 span split into 11 parts gives BandWidth = (110 − 0) /
            // 11 = 10.
            FormulaData bandWidth = 11;
            bandWidth.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            var BandWidth = (highest - lowest) / bandWidth;
            BandWidth.Name = "BandWidth";

            // Each band steps down one BandWidth from the one before, giving levels 100, 90, 80 …
            // 10, 0 for band1 through band11. Adjacent pairs bound ten strips of height 10, so
            // changing width, lowest or highest moves all strips together. band11 = 0 is the floor
            // of the lowest strip.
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

            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // The flag is 1 when the close is at or above its average and 0 otherwise; a bias of
            // exactly zero counts as 1.
            var A5 = IF(BIAS5 >= 0, 1, 0);
            A5.Name = "A5";

            var A10 = IF(BIAS10 >= 0, 1, 0);
            A10.Name = "A10";

            var A15 = IF(BIAS15 >= 0, 1, 0);
            A15.Name = "A15";

            var A20 = IF(BIAS20 >= 0, 1, 0);
            A20.Name = "A20";

            var A25 = IF(BIAS25 >= 0, 1, 0);
            A25.Name = "A25";

            var A30 = IF(BIAS30 >= 0, 1, 0);
            A30.Name = "A30";

            var A35 = IF(BIAS35 >= 0, 1, 0);
            A35.Name = "A35";

            var A40 = IF(BIAS40 >= 0, 1, 0);
            A40.Name = "A40";

            var A45 = IF(BIAS45 >= 0, 1, 0);
            A45.Name = "A45";

            var A50 = IF(BIAS50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten flags times 10 maps the count onto 0–100, the same scale as the strips; for
            // example, seven periods at or above their average gives 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");

            // Three-bar moving average of Total; for example, Total values of 70, 80 and 90 give
            // 80.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The longest period (120 bars) sits in the top strip, between band1 (100) and band2
            // (90), and each block below moves one strip lower per shorter period. When the flag
            // is 1, track1 is the upper edge and track2 the lower; when it is 0 they swap, but
            // both still bound the same strip.
            var track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            var track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fills share the same edges with opposite conditions, so on each bar exactly
            // one of them paints the strip. Its brush shows whether the flag is 1 or 0, and
            // extendLR is passed with each fill.
            var gg_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            gg_AR50.SetAttrs("extendLR,Brush#70008000");

            var ff_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            ff_AR50.SetAttrs("extendLR,Brush#70800000");

            // Same pattern for the 108-bar flag, one strip down, between band2 (90) and band3
            // (80).
            var track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            var track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            var gg_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            gg_AR45.SetAttrs("extendLR,Brush#70008000");

            var ff_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            ff_AR45.SetAttrs("extendLR,Brush#70800000");

            var track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            var gg_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            gg_AR40.SetAttrs("extendLR,Brush#70008000");

            var ff_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            ff_AR40.SetAttrs("extendLR,Brush#70800000");

            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            var gg_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            gg_AR35.SetAttrs("extendLR,Brush#70008000");

            var ff_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            ff_AR35.SetAttrs("extendLR,Brush#70800000");

            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            var gg_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            gg_AR30.SetAttrs("extendLR,Brush#70008000");

            var ff_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            ff_AR30.SetAttrs("extendLR,Brush#70800000");

            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            var gg_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            gg_AR25.SetAttrs("extendLR,Brush#70008000");

            var ff_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            ff_AR25.SetAttrs("extendLR,Brush#70800000");

            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            var gg_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            gg_AR20.SetAttrs("extendLR,Brush#70008000");

            var ff_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            ff_AR20.SetAttrs("extendLR,Brush#70800000");

            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            var gg_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            gg_AR15.SetAttrs("extendLR,Brush#70008000");

            var ff_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            ff_AR15.SetAttrs("extendLR,Brush#70800000");

            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            var gg_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            gg_AR10.SetAttrs("extendLR,Brush#70008000");

            var ff_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            ff_AR10.SetAttrs("extendLR,Brush#70800000");

            // The 12-bar flag fills the bottom strip, from band10 (10) down to the floor band11
            // (0).
            var track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            var gg_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            gg_AR5.SetAttrs("extendLR,Brush#70008000");

            var ff_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            ff_AR5.SetAttrs("extendLR,Brush#70800000");

            // Text display is turned off for all twenty edge series. The fills, Total and TotalA
            // get no such call here.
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
            // The array order is the order handed to the package: Total and TotalA first, then
            // four series per strip, from the 120-bar strip down to the 12-bar strip. The bias,
            // flag and band series are left out, so they are only used to build what is plotted.
            return new FormulaPackage(new FormulaData[] {
                #region Returns

                Total, TotalA, track1_AR50, track2_AR50, gg_AR50, ff_AR50, track1_AR45, track2_AR45, gg_AR45,
                ff_AR45, track1_AR40, track2_AR40, gg_AR40, ff_AR40, track1_AR35, track2_AR35, gg_AR35,
                ff_AR35, track1_AR30, track2_AR30, gg_AR30, ff_AR30, track1_AR25, track2_AR25, gg_AR25,
                ff_AR25, track1_AR20, track2_AR20, gg_AR20, ff_AR20, track1_AR15, track2_AR15, gg_AR15,
                ff_AR15, track1_AR10, track2_AR10, gg_AR10, ff_AR10, track1_AR5, track2_AR5, gg_AR5, ff_AR5

                #endregion
            }, "");
        }

        #region Properties

        //Identification
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }

        #endregion
    }
}
