/*
 * Scores the sign of a volume-times-price-change series across ten exponential smoothing lengths
 * and draws the result as a stacked strip chart. Run first derives the raw series and then one 0/1
 * flag per smoothing length. It sums the flags into a 0–100 score with a short moving average,
 * then builds eleven fixed horizontal levels so each flag gets its own ten-unit strip filled with
 * one of two brushes. Every value is a FormulaData series drawn from the data provider assigned at
 * the start of Run, so that assignment must come before any series function is used. The returned
 * package lists the score lines first, then the strips from the top (100-bar flag) down to the
 * bottom (10-bar flag).
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    /// <summary>
    /// Places this formula under the HK user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_10_Thru_100 : FormulaBase
    {
        public HK_Oracle_Bands_Force_Index_10_Thru_100()
        {
        }
        /// <summary>
        /// Each call rebuilds every series from the given provider; nothing is carried between
        /// calls except the DataProvider property set below.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // C, V, REF, EMA and the other series functions below read from DataProvider, so it
            // has to be assigned before any of them run.
            DataProvider = DP;

            // Bar-by-bar product of volume and the close-to-close change. For example, volume
            // 1,000 with a close of 50.5 after 50.0 gives 500, and a falling close gives a
            // negative value.
            FormulaData RAW = V * (C-REF(C,1));
            RAW.Name = "RAW";

            // Each flag is 1 when the EMA of RAW is at or above zero and 0 otherwise, so an EMA of
            // exactly 0 counts as 1. The names step by 5 while the EMA lengths step by 10: A5 uses
            // 10 bars and A50 uses 100 bars.
            FormulaData A5 = IF(EMA(RAW, 10) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(EMA(RAW, 20) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(EMA(RAW, 30) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(EMA(RAW, 40) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(EMA(RAW, 50) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(EMA(RAW, 60) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(EMA(RAW, 70) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(EMA(RAW, 80) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(EMA(RAW, 90) >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(EMA(RAW, 100) >= 0, 1, 0);
            A50.Name = "A50";


            // Ten flags of 0 or 1, times 10, keep the score between 0 and 100; for instance, 7
            // non-negative EMAs give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            // Total is drawn in the same black as the track lines, while TotalA below is set to
            // red so the two score lines can be told apart.
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar simple average of the score, so scores of 60, 70 and 80 give 70; like
            // Total, it stays within 0–100.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            //  Bands
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // With highest 110, lowest 0 and width 11 the step is 10, so band1 through band11 come
            // out as 100, 90, 80 … 10, 0. Changing any of these three constants moves every band
            // and every strip built on them.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band sits one step below the previous one, so eleven bands bound ten strips,
            // one for each flag.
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

            // For each flag, the two tracks are the edges of its strip, here 100 and 90 for A50. A
            // flag of 1 puts track1 on the upper band and track2 on the lower one. A flag of 0
            // swaps them, so the same strip is covered either way and only which edge each track
            // follows changes.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Both fills use the same pair of tracks. Their conditions are complementary because a
            // flag only takes 0 or 1, so the first brush applies on bars where the flag is 1 and
            // the second on bars where it is 0.
            FormulaData FR_50_True = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FR_50_True.SetAttrs("Brush#70008000");
            FormulaData FR_50_False = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FR_50_False.SetAttrs("Brush#70800000");

            // Same pattern as the A50 strip, one step lower: A45 fills between 90 and 80, A40
            // between 80 and 70, and so on down the stack.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FR_45_True = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FR_45_True.SetAttrs("Brush#70008000");
            FormulaData FR_45_False = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FR_45_False.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FR_40_True = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FR_40_True.SetAttrs("Brush#70008000");
            FormulaData FR_40_False = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FR_40_False.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FR_35_True = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FR_35_True.SetAttrs("Brush#70008000");
            FormulaData FR_35_False = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FR_35_False.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FR_30_True = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FR_30_True.SetAttrs("Brush#70008000");
            FormulaData FR_30_False = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FR_30_False.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FR_25_True = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FR_25_True.SetAttrs("Brush#70008000");
            FormulaData FR_25_False = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FR_25_False.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FR_20_True = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FR_20_True.SetAttrs("Brush#70008000");
            FormulaData FR_20_False = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FR_20_False.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FR_15_True = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FR_15_True.SetAttrs("Brush#70008000");
            FormulaData FR_15_False = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FR_15_False.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FR_10_True = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FR_10_True.SetAttrs("Brush#70008000");
            FormulaData FR_10_False = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FR_10_False.SetAttrs("Brush#70800000");

            // The shortest EMA (10 bars) gets the bottom strip between 10 and 0, so the stack runs
            // from the slowest flag at the top to the fastest at the bottom.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FR_5_True = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FR_5_True.SetAttrs("Brush#70008000");
            FormulaData FR_5_False = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FR_5_False.SetAttrs("Brush#70800000");

            //  set track item text invisible
            SETTEXTVISIBLE(track1_AR5,false);
            // Turns off text display for each of the twenty track series, one call per series.
            // Total, TotalA and the fill series are not passed here, so their text setting is left
            // as the platform default.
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

            // Only the series listed here are output. RAW, the A flags and the band series are
            // intermediates and stay out of the package, even though some of them have names and
            // attributes set. Each strip contributes its two tracks followed by its two fills.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,

                track1_AR50, track2_AR50, FR_50_True, FR_50_False,
                track1_AR45, track2_AR45, FR_45_True, FR_45_False,
                track1_AR40, track2_AR40, FR_40_True, FR_40_False,
                track1_AR35, track2_AR35, FR_35_True, FR_35_False,
                track1_AR30, track2_AR30, FR_30_True, FR_30_False,
                track1_AR25, track2_AR25, FR_25_True, FR_25_False,
                track1_AR20, track2_AR20, FR_20_True, FR_20_False,
                track1_AR15, track2_AR15, FR_15_True, FR_15_False,
                track1_AR10, track2_AR10, FR_10_True, FR_10_False,
                track1_AR5, track2_AR5, FR_5_True, FR_5_False

                }, "");
        }

        /// <summary>
        /// Display name the platform shows for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
