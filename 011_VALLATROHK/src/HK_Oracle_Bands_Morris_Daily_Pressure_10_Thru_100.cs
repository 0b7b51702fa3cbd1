/*
 * Scores buying pressure across ten smoothing lengths and draws the result as ten stacked strips
 * on a fixed 0–100 scale. Each bar's pressure ratio is smoothed by exponential averages of 10, 20,
 * … 100 bars, and each average is turned into a 0/1 flag. The flags are summed into a 0–100 score
 * with a 3-bar average, and each flag also colours one strip between two adjacent band levels. All
 * levels are constants, so the strips never move; only their fill changes from bar to bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// This puts the formula under the "LANDERA" category.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_10_Thru_100 : FormulaBase
    {
        /// <summary>
        /// Holds no setup; all the work is done in Run, which builds every series again each time
        /// it is called.
        /// </summary>
        public HK_Oracle_Bands_Morris_Daily_Pressure_10_Thru_100()
        {
            
        }
        
        /// <summary>
        /// Builds every series from the supplied provider and returns them in a single package.
        /// Each series depends only on price data and constants, so repeated calls with the same
        /// data give the same output.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any price series or smoothing function below is
            // evaluated.
            DataProvider = DP;
            // Width, lowest and highest fix the band grid. With 11, 0 and 110, each step is (110 -
            // 0) / 11 = 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // The step is shared by every band below, so changing width, lowest or highest moves
            // all eleven levels together.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // The first level is one step below highest, so the levels run 100, 90, 80 … 0, and
            // 110 itself is never a level. Each band is the one above it minus the step.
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
            // Band11 works out to 100 - 10 * 10 = 0, which matches lowest exactly, so the bottom
            // strip ends on the floor of the scale.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Buying-pressure ratio: ((H-O)+(C-L)) / (2*(H-L)). With O and C inside the bar's
            // range it runs from 0 to 1. Example: O=10, H=12, L=9, C=11 gives (2+2)/6 = 0.667, or
            // 66.7 after *100, so the flag is 1. A bar with H equal to L counts as
            // 0.5. Each flag is 1 when the smoothed ratio is at or above 50 and 0 otherwise.
            FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (((2 * H) - (2 * L)))), 10) * 100 >= 50, 1, 0);
            // Each flag's number is half its smoothing length: A5 uses a 10-bar average and A50 a
            // 100-bar one. Longer lengths react more slowly, so A50 usually flips after A5 does.
            A5.Name = "A5";
            // The inner ratio is the same on every line; only the exponential length changes, in
            // steps of 10 from 10 to 100.
            FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (((2 * H) - (2 * L)))), 20) * 100 >= 50, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (((2 * H) - (2 * L)))), 30) * 100 >= 50, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (((2 * H) - (2 * L)))), 40) * 100 >= 50, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (((2 * H) - (2 * L)))), 50) * 100 >= 50, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (((2 * H) - (2 * L)))), 60) * 100 >= 50, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (((2 * H) - (2 * L)))), 70) * 100 >= 50, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (((2 * H) - (2 * L)))), 80) * 100 >= 50, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (((2 * H) - (2 * L)))), 90) * 100 >= 50, 1, 0);
            A45.Name = "A45";
            // A50 uses the slowest average, 100 bars. It drives the top strip of the chart.
            FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / (((2 * H) - (2 * L)))), 100) * 100 >= 50, 1, 0);
            A50.Name = "A50";
            // Ten flags, each 0 or 1, sum to 0–10, and multiplying by 10 puts the score on the
            // same 0–100 scale as the bands. Example: seven flags at 1 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Averages the score over 3 bars, so a single flag flipping moves it by about 3.3
            // rather than 10. Example: scores of 70, 80 and 90 average to 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // When A50 is 1 the first track is the upper level (100) and the second is the lower
            // (90); when it is 0 they swap. Either way the pair bounds the same 90–100 strip, and
            // only which line is on top changes.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks only on bars where A50 is 1. The next fill covers the
            // bars where A50 is 0, so each bar's strip gets exactly one of the two brushes.
            FormulaData filled_AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            filled_AR50.SetAttrs("Brush#70008000");
            FormulaData filled2_AR50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            filled2_AR50.SetAttrs("Brush#70800000");
            // Repeats the pattern one strip lower: A45 controls the 80–90 strip. Each shorter
            // smoothing length sits one step further down.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData filled_AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            filled_AR45.SetAttrs("Brush#70008000");
            FormulaData filled2_AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            filled2_AR45.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData filled_AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            filled_AR40.SetAttrs("Brush#70008000");
            FormulaData filled2_AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            filled2_AR40.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData filled_AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            filled_AR35.SetAttrs("Brush#70008000");
            FormulaData filled2_AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            filled2_AR35.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData filled_AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            filled_AR30.SetAttrs("Brush#70008000");
            FormulaData filled2_AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            filled2_AR30.SetAttrs("Brush#70800000");
            // A25 controls the 50–60 strip. Its lower edge, band7, is 110 - 7 * 10 = 40 + 10 = 50.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData filled_AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            filled_AR25.SetAttrs("Brush#70008000");
            FormulaData filled2_AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            filled2_AR25.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData filled_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            filled_AR20.SetAttrs("Brush#70008000");
            FormulaData filled2_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            filled2_AR20.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData filled_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            filled_AR15.SetAttrs("Brush#70008000");
            FormulaData filled2_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            filled2_AR15.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData filled_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            filled_AR10.SetAttrs("Brush#70008000");
            FormulaData filled2_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            filled2_AR10.SetAttrs("Brush#70800000");
            // The fastest flag, A5, controls the bottom 0–10 strip, bounded by band10 (10) and
            // band11 (0).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            // As with the other strips, the two fills have opposite conditions, so no bar gets
            // both brushes or neither.
            FormulaData filled_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            filled_AR5.SetAttrs("Brush#70008000");
            FormulaData filled2_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            filled2_AR5.SetAttrs("Brush#70800000");
            
            // Turns text visibility off for all twenty track series. Total and TotalA are not
            // passed here.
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
            
            // Total and TotalA come first, then each strip from top (A50) to bottom (A5), each as
            // two tracks followed by its two fills. The band levels and the flags are not listed.
            // They reach the output only through the tracks, fills and totals.
            return new FormulaPackage(new FormulaData[] {
                Total,
                TotalA,
                track1_AR50,
                track2_AR50,
                filled_AR50,
                filled2_AR50,
                track1_AR45,
                track2_AR45,
                filled_AR45,
                filled2_AR45,
                track1_AR40,
                track2_AR40,
                filled_AR40,
                filled2_AR40,
                track1_AR35,
                track2_AR35,
                filled_AR35,
                filled2_AR35,
                track1_AR30,
                track2_AR30,
                filled_AR30,
                filled2_AR30,
                track1_AR25,
                track2_AR25,
                filled_AR25,
                filled2_AR25,
                track1_AR20,
                track2_AR20,
                filled_AR20,
                filled2_AR20,
                track1_AR15,
                track2_AR15,
                filled_AR15,
                filled2_AR15,
                track1_AR10,
                track2_AR10,
                filled_AR10,
                filled2_AR10,
                track1_AR5,
                track2_AR5,
                filled_AR5,
                filled2_AR5
            },"");
        }
        
        /// <summary>
        /// Short name returned for the formula; the description below is left empty.
        /// </summary>
        public override string LongName => "Bands";
        
        public override string Description => "";
    }
}
