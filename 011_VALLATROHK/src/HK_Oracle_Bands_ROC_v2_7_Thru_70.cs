/*
 * Builds a chart overlay that checks ten rate-of-change series, with lookbacks from 7 to 70 bars
 * in steps of 7, against their own moving averages. Each check gives a 0/1 flag per bar. Run sums
 * the flags into a 0–100 score with a 3-bar average. It also draws each flag as a filled strip
 * between two fixed horizontal levels: the 70-bar flag is at the top and the 7-bar flag at the
 * bottom. All series are derived from CLOSE after the data provider is assigned, so that
 * assignment must come first.
 */
using DataProvider = JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;

    /// <summary>
    /// Listed by the host under the "HK" category; LongName and Description below supply its
    /// display name and an empty description.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_7_Thru_70 : FormulaBase
    {
        /// <summary>
        /// Computes every series from the supplied data and returns them in one package; nothing is
        /// kept between calls except the DataProvider assignment.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Must precede any use of CLOSE, REF or MA, since those read bars through this
            // provider.
            DataProvider = DP;

            // Percent change of the close over 7 bars: a close of 110 against 100 seven bars
            // earlier gives (110 − 100) / 100 × 100 = 10.
            var ROC5 = (CLOSE - REF(CLOSE, 7)) / REF(CLOSE, 7) * 100;
            ROC5.Name = "ROC5";
            // Each ROC is smoothed by an MA about half its lookback (3 for 7, 7 for 14, up to 35
            // for 70); the flags below compare the raw ROC against this smoothed line.
            var ROCMA5 = MA(ROC5, 3);
            ROCMA5.Name = "ROCMA5";
            // The remaining nine pairs repeat the same pattern with lookbacks 14, 21, … 70, so
            // ROC5…ROC50 are labels rather than the actual bar counts.
            var ROC10 = (CLOSE - REF(CLOSE, 14)) / REF(CLOSE, 14) * 100;
            ROC10.Name = "ROC10";
            var ROCMA10 = MA(ROC10, 7);
            ROCMA10.Name = "ROCMA10";
            var ROC15 = (CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21) * 100;
            ROC15.Name = "ROC15";
            var ROCMA15 = MA(ROC15, 10);
            ROCMA15.Name = "ROCMA15";
            var ROC20 = (CLOSE - REF(CLOSE, 28)) / REF(CLOSE, 28) * 100;
            ROC20.Name = "ROC20";
            var ROCMA20 = MA(ROC20, 14);
            ROCMA20.Name = "ROCMA20";
            var ROC25 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * 100;
            ROC25.Name = "ROC25";
            var ROCMA25 = MA(ROC25, 17);
            ROCMA25.Name = "ROCMA25";
            var ROC30 = (CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42) * 100;
            ROC30.Name = "ROC30";
            var ROCMA30 = MA(ROC30, 21);
            ROCMA30.Name = "ROCMA30";
            var ROC35 = (CLOSE - REF(CLOSE, 49)) / REF(CLOSE, 49) * 100;
            ROC35.Name = "ROC35";
            var ROCMA35 = MA(ROC35, 24);
            ROCMA35.Name = "ROCMA35";
            var ROC40 = (CLOSE - REF(CLOSE, 56)) / REF(CLOSE, 56) * 100;
            ROC40.Name = "ROC40";
            var ROCMA40 = MA(ROC40, 28);
            ROCMA40.Name = "ROCMA40";
            var ROC45 = (CLOSE - REF(CLOSE, 63)) / REF(CLOSE, 63) * 100;
            ROC45.Name = "ROC45";
            var ROCMA45 = MA(ROC45, 31);
            ROCMA45.Name = "ROCMA45";
            var ROC50 = (CLOSE - REF(CLOSE, 70)) / REF(CLOSE, 70) * 100;
            ROC50.Name = "ROC50";
            var ROCMA50 = MA(ROC50, 35);
            ROCMA50.Name = "ROCMA50";
            // width, lowest and highest are constant series that set a fixed vertical scale for
            // the strips rather than anything taken from price.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 − 0) / 11 = 10, so each strip is 10 units tall.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Stepping down from highest by BandWidth gives band1 = 100, band2 = 90, … band11 = 0.
            // The ten gaps between consecutive bands form the ten strips, and the 0–100 range
            // matches the scale of Total.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            // Each band depends on the previous one, so changing width, lowest or highest shifts
            // every level together.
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

            // 1 when the 7-bar ROC is at or above its 3-bar average (ties count as 1), else 0. The
            // same rule applies to each lookback below.
            var A5 = IF((ROC5 >= ROCMA5), 1, 0);
            A5.Name = "A5";
            var A10 = IF((ROC10 >= ROCMA10), 1, 0);
            A10.Name = "A10";
            var A15 = IF((ROC15 >= ROCMA15), 1, 0);
            A15.Name = "A15";
            var A20 = IF((ROC20 >= ROCMA20), 1, 0);
            A20.Name = "A20";
            var A25 = IF((ROC25 >= ROCMA25), 1, 0);
            A25.Name = "A25";
            var A30 = IF((ROC30 >= ROCMA30), 1, 0);
            A30.Name = "A30";
            var A35 = IF((ROC35 >= ROCMA35), 1, 0);
            A35.Name = "A35";
            var A40 = IF((ROC40 >= ROCMA40), 1, 0);
            A40.Name = "A40";
            var A45 = IF((ROC45 >= ROCMA45), 1, 0);
            A45.Name = "A45";
            var A50 = IF((ROC50 >= ROCMA50), 1, 0);
            A50.Name = "A50";

            // Counts how many of the ten flags are set and scales by 10, giving 0, 10, … 100. For
            // example, seven flags set gives 70, which lines up with band4.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar average of Total, so it lags the score and can take values between the
            // multiples of 10.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The 70-bar flag owns the top strip between band1 (100) and band2 (90). track1 is 100
            // and track2 is 90 when A50 is 1, and the two swap when it is 0. Either way the pair
            // bounds the same strip; only which line is upper changes.
            var track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills between the two track lines on bars where A50 is 1, using the first brush.
            var track1_AR50A = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            track1_AR50A.SetAttrs("Brush#70008000");
            // The complementary fill for bars where A50 is 0, using the second brush. Since A50 is
            // always 0 or 1, each bar's strip gets exactly one of the two fills.
            var track1_AR50B = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            track1_AR50B.SetAttrs("Brush#70800000");

            // Same construction one strip lower, between band2 (90) and band3 (80), driven by the
            // 63-bar flag. Each following block moves down one band and one lookback.
            var track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            var track1_AR45A = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            track1_AR45A.SetAttrs("Brush#70008000");
            var track1_AR45B = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            track1_AR45B.SetAttrs("Brush#70800000");

            var track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            var track1_AR40A = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            track1_AR40A.SetAttrs("Brush#70008000");
            var track1_AR40B = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            track1_AR40B.SetAttrs("Brush#70800000");

            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            var track1_AR35A = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            track1_AR35A.SetAttrs("Brush#70008000");
            var track1_AR35B = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            track1_AR35B.SetAttrs("Brush#70800000");

            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            var track1_AR30A = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            track1_AR30A.SetAttrs("Brush#70008000");
            var track1_AR30B = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            track1_AR30B.SetAttrs("Brush#70800000");

            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            var track1_AR25A = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            track1_AR25A.SetAttrs("Brush#70008000");
            var track1_AR25B = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            track1_AR25B.SetAttrs("Brush#70800000");

            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            var track1_AR20A = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            track1_AR20A.SetAttrs("Brush#70008000");
            var track1_AR20B = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            track1_AR20B.SetAttrs("Brush#70800000");

            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var track1_AR15A = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            track1_AR15A.SetAttrs("Brush#70008000");
            var track1_AR15B = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            track1_AR15B.SetAttrs("Brush#70800000");

            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var track1_AR10A = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            track1_AR10A.SetAttrs("Brush#70008000");
            var track1_AR10B = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            track1_AR10B.SetAttrs("Brush#70800000");

            // The 7-bar flag takes the bottom strip between band10 (10) and band11 (0), completing
            // the ten strips from 70 bars at the top down to 7 at the bottom.
            var track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var track1_AR5A = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            track1_AR5A.SetAttrs("Brush#70008000");
            var track1_AR5B = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            track1_AR5B.SetAttrs("Brush#70800000");

            // Turns off text display for every track line so the twenty boundary series do not add
            // labels. The fill series and Total/TotalA are left unchanged.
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

            // The array order sets the order of the returned series: the score and its average
            // first, then for each strip its two track lines followed by the flag-1 and flag-0
            // fills, from the 70-bar strip down to the 7-bar strip. Intermediate series such as
            // the ROCs, their averages, the bands and the flags are computed but not returned.
            return
            new FormulaPackage(
            // Series data
            new FormulaData[] {
                Total,
                TotalA,
                track1_AR50,
                track2_AR50,
                track1_AR50A,
                track1_AR50B,
                track1_AR45,
                track2_AR45,
                track1_AR45A,
                track1_AR45B,
                track1_AR40,
                track2_AR40,
                track1_AR40A,
                track1_AR40B,
                track1_AR35,
                track2_AR35,
                track1_AR35A,
                track1_AR35B,
                track1_AR30,
                track2_AR30,
                track1_AR30A,
                track1_AR30B,
                track1_AR25,
                track2_AR25,
                track1_AR25A,
                track1_AR25B,
                track1_AR20,
                track2_AR20,
                track1_AR20A,
                track1_AR20B,
                track1_AR15,
                track2_AR15,
                track1_AR15A,
                track1_AR15B,
                track1_AR10,
                track2_AR10,
                track1_AR10A,
                track1_AR10B,
                track1_AR5,
                track2_AR5,
                track1_AR5A,
                track1_AR5B
            },
            "");
        }

        /// <summary>
        /// Display name reported to the host for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
