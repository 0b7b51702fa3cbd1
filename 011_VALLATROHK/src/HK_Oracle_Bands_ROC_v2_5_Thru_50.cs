/*
 * Scores price momentum over ten lookbacks, from 5 to 50 bars in steps of 5, and draws the result
 * as a stack of two-state ribbons. Each lookback gives a percentage rate of change, a moving
 * average of it about half as long, and a 0/1 flag set when the rate is at or above its average.
 * The ten flags are summed and scaled into Total, a 0–100 score, which is then smoothed over 3
 * bars. Fixed band levels split a 0–110 scale into 10-unit strips, one strip per lookback, with 50
 * bars at the top and 5 bars at the bottom. Each flag flips the order of a pair of track lines on
 * its strip and picks one of two fills. Only the score, its average, the tracks and the fills are
 * returned, and every intermediate series exists only to feed them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_5_Thru_50 : FormulaBase
    {
        /// <summary>
        /// Registers no inputs, so every period, limit and band in Run is a constant that can only
        /// be changed in code.
        /// </summary>
        public HK_Oracle_Bands_ROC_v2_5_Thru_50()
        {

        }

        /// <summary>
        /// Builds each series as an expression over the whole price history, so each one must be
        /// declared after the series it reads.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set ahead of the first CLOSE reference, so every price series below comes from the
            // provider passed in.
            base.DataProvider = DP;

            // Percentage change against the close 5 bars back; for example, a close of 110 against
            // 100 five bars earlier gives (110 - 100) / 100 * 100 = 10.
            FormulaData ROC5 = (CLOSE - REF(CLOSE, 5)) / REF(CLOSE, 5) * 100;
            ROC5.Name = "ROC5";

            // The smoothing periods across the ten lookbacks run 3, 5, 7, 10, 12, 15, 17, 20, 22,
            // 25, which is roughly half of each lookback.
            FormulaData ROCMA5 = MA(ROC5, 3);
            ROCMA5.Name = "ROCMA5";

            FormulaData ROC10 = (CLOSE - REF(CLOSE, 10)) / REF(CLOSE, 10) * 100;
            ROC10.Name = "ROC10";

            FormulaData ROCMA10 = MA(ROC10, 5);
            ROCMA10.Name = "ROCMA10";

            FormulaData ROC15 = (CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15) * 100;
            ROC15.Name = "ROC15";

            FormulaData ROCMA15 = MA(ROC15, 7);
            ROCMA15.Name = "ROCMA15";

            FormulaData ROC20 = (CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20) * 100;
            ROC20.Name = "ROC20";

            FormulaData ROCMA20 = MA(ROC20, 10);
            ROCMA20.Name = "ROCMA20";

            FormulaData ROC25 = (CLOSE - REF(CLOSE, 25)) / REF(CLOSE, 25) * 100;
            ROC25.Name = "ROC25";

            FormulaData ROCMA25 = MA(ROC25, 12);
            ROCMA25.Name = "ROCMA25";

            FormulaData ROC30 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100;
            ROC30.Name = "ROC30";

            FormulaData ROCMA30 = MA(ROC30, 15);
            ROCMA30.Name = "ROCMA30";

            FormulaData ROC35 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * 100;
            ROC35.Name = "ROC35";

            FormulaData ROCMA35 = MA(ROC35, 17);
            ROCMA35.Name = "ROCMA35";

            FormulaData ROC40 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100;
            ROC40.Name = "ROC40";

            FormulaData ROCMA40 = MA(ROC40, 20);
            ROCMA40.Name = "ROCMA40";

            FormulaData ROC45 = (CLOSE - REF(CLOSE, 45)) / REF(CLOSE, 45) * 100;
            ROC45.Name = "ROC45";

            FormulaData ROCMA45 = MA(ROC45, 22);
            ROCMA45.Name = "ROCMA45";

            FormulaData ROC50 = (CLOSE - REF(CLOSE, 50)) / REF(CLOSE, 50) * 100;
            ROC50.Name = "ROC50";

            FormulaData ROCMA50 = MA(ROC50, 25);
            ROCMA50.Name = "ROCMA50";

            // With lowest at 0 and highest at 110, a width of 11 makes each strip exactly 10 units
            // tall, which matches the 10 points each flag adds to Total.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 = 10, so changing any one of the three constants moves every band and
            // every strip below.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the previous one: Band1 = 100, Band2 = 90 and so
            // on down to Band11 = 0. The 100–110 range above Band1 is left without a strip.
            FormulaData Band1 = highest - BandWidth;
            Band1.Name = "band1";
            // These band series are styled but are not in the returned package, so they serve only
            // as the strip edges used by the tracks.
            Band1.SetAttrs("Width2,ColorBlack");

            FormulaData Band2 = Band1 - BandWidth;
            Band2.Name = "band2";
            Band2.SetAttrs("Width2,ColorBlack");

            FormulaData Band3 = Band2 - BandWidth;
            Band3.Name = "band3";
            Band3.SetAttrs("Width2,ColorBlack");

            FormulaData Band4 = Band3 - BandWidth;
            Band4.Name = "band4";
            Band4.SetAttrs("Width2,ColorBlack");

            FormulaData Band5 = Band4 - BandWidth;
            Band5.Name = "band5";
            Band5.SetAttrs("Width2,ColorBlack");

            FormulaData Band6 = Band5 - BandWidth;
            Band6.Name = "band6";
            Band6.SetAttrs("Width2,ColorBlack");

            FormulaData Band7 = Band6 - BandWidth;
            Band7.Name = "band7";
            Band7.SetAttrs("Width2,ColorBlack");

            FormulaData Band8 = Band7 - BandWidth;
            Band8.Name = "band8";
            Band8.SetAttrs("Width2,ColorBlack");

            FormulaData Band9 = Band8 - BandWidth;
            Band9.Name = "band9";
            Band9.SetAttrs("Width2,ColorBlack");

            FormulaData Band10 = Band9 - BandWidth;
            Band10.Name = "band10";
            Band10.SetAttrs("Width2,ColorBlack");

            FormulaData Band11 = Band10 - BandWidth;
            Band11.Name = "band11";
            Band11.SetAttrs("Width2,ColorBlack");

            // Equality counts as 1, so a flat rate of change sitting on its average still adds to
            // the score.
            FormulaData A5 = IF(ROC5 >= ROCMA5, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(ROC10 >= ROCMA10, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(ROC15 >= ROCMA15, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(ROC20 >= ROCMA20, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(ROC25 >= ROCMA25, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(ROC30 >= ROCMA30, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(ROC35 >= ROCMA35, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(ROC40 >= ROCMA40, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(ROC45 >= ROCMA45, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(ROC50 >= ROCMA50, 1, 0);
            A50.Name = "A50";

            // Counts the flags that are set and multiplies by 10, giving a score from 0 to 100;
            // for example, seven of ten flags set gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A 3-bar simple average of the score, returned next to it as a second line.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The pair for the 50-bar lookback always covers the strip from 90 to 100. When A50 is
            // 1, track1 is the upper edge and track2 the lower; when A50 is 0 the two swap. The
            // strip's position never moves, only which line lies on which edge.
            FormulaData track1_AR50 = IF(A50 == 1, Band1, Band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, Band2, Band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Fills between the two tracks on bars where A50 is 1, and the next line does the same
            // where A50 is 0 with a different brush. A50 is only ever 0 or 1, so exactly one of
            // the two fills applies on each bar.
            FormulaData FILLRGN_50A = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FILLRGN_50A.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_50B = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FILLRGN_50B.SetAttrs("Brush#70800000");

            // Same pattern one strip lower: the 45-bar flag uses the strip from Band2 to Band3,
            // which is 80 to 90.
            FormulaData track1_AR45 = IF(A45 == 1, Band2, Band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, Band3, Band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData FILLRGN_45A = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FILLRGN_45A.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_45B = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FILLRGN_45B.SetAttrs("Brush#70800000");

            // The 40-bar flag uses Band3 to Band4 (70 to 80). Each later lookback steps down one
            // band in the same way.
            FormulaData track1_AR40 = IF(A40 == 1, Band3, Band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, Band4, Band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData FILLRGN_40A = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FILLRGN_40A.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_40B = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FILLRGN_40B.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, Band4, Band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, Band5, Band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData FILLRGN_35A = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FILLRGN_35A.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_35B = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FILLRGN_35B.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, Band5, Band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, Band6, Band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData FILLRGN_30A = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FILLRGN_30A.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_30B = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FILLRGN_30B.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, Band6, Band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, Band7, Band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData FILLRGN_25A = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FILLRGN_25A.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_25B = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FILLRGN_25B.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, Band7, Band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, Band8, Band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData FILLRGN_20A = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FILLRGN_20A.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_20B = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FILLRGN_20B.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, Band8, Band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, Band9, Band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData FILLRGN_15A = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FILLRGN_15A.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_15B = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FILLRGN_15B.SetAttrs("Brush#70800000");

            // The 10-bar flag uses Band9 to Band10, which is 10 to 20.
            FormulaData track1_AR10 = IF(A10 == 1, Band9, Band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, Band10, Band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");


            // The fill pair for the 10-bar strip follows the same A/B split on A10 as the strips
            // above.
            FormulaData FILLRGN_10A = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FILLRGN_10A.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_10B = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FILLRGN_10B.SetAttrs("Brush#70800000");

            // The bottom strip, Band10 to Band11, is 10 down to 0. It belongs to the shortest
            // lookback, so the ribbons read from slow momentum at the top to fast momentum at the
            // bottom.
            FormulaData track1_AR5 = IF(A5 == 1, Band10, Band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, Band11, Band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData FILLRGN_5A = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FILLRGN_5A.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_5B = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FILLRGN_5B.SetAttrs("Brush#70800000");

            // Turns text visibility off for all twenty track series, five pairs here and five
            // below. Total and TotalA, which are not passed here, keep their default.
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

            // Order of the package: Total and TotalA come first, then one group of two tracks and
            // two fills per lookback, from 50 bars down to 5. A new lookback needs its own flag,
            // strip, tracks and fills, and must be added to this list to appear.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,

                track1_AR50, track2_AR50, FILLRGN_50A, FILLRGN_50B,
                track1_AR45, track2_AR45, FILLRGN_45A, FILLRGN_45B,
                track1_AR40, track2_AR40, FILLRGN_40A, FILLRGN_40B,
                track1_AR35, track2_AR35, FILLRGN_35A, FILLRGN_35B,
                track1_AR30, track2_AR30, FILLRGN_30A, FILLRGN_30B,
                track1_AR25, track2_AR25, FILLRGN_25A, FILLRGN_25B,
                track1_AR20, track2_AR20, FILLRGN_20A, FILLRGN_20B,
                track1_AR15, track2_AR15, FILLRGN_15A, FILLRGN_15B,
                track1_AR10, track2_AR10, FILLRGN_10A, FILLRGN_10B,
                track1_AR5, track2_AR5, FILLRGN_5A, FILLRGN_5B
            }, "");
        }

        /// <summary>
        /// Display name reported for the formula, separate from the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Returns an empty verbatim string, so no description text is supplied.
        /// </summary>
        public override string Description
        {
            get { return @""; }
        }
    }
}
