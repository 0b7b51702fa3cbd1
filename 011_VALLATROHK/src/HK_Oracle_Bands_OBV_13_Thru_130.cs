/*
 * Builds a chart indicator that scores an on-balance-volume series against ten of its own moving
 * averages and draws the result as a stack of colored strips. Run turns each bar's close-to-close
 * change into a signed volume term, sums it into OBV, and compares OBV with averages of 13 to 130
 * bars to get ten 0/1 flags. The flags add up, times ten, to a 0–100 score with a 3-bar average.
 * Each flag also picks the fill of one 10-unit strip between fixed levels 100 and 0. Only the
 * score, its average and the strip tracks and fills are returned; all other series are
 * intermediates.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_13_Thru_130 : FormulaBase
    {
        public HK_Oracle_Bands_OBV_13_Thru_130()
        {
        }

        /// <summary>
        /// Builds every output as a whole-series expression from DP, so there is no per-bar loop
        /// here and each call rebuilds all series from scratch.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before the first formula call, ahead of any series built
            // from the bar data below.
            DataProvider = DP;

            // The per-bar term is +VOL when the close rose from the previous bar, -VOL when it
            // fell and 0 when unchanged. For example, closes 10, 11, 11, 9 with volumes 5, 4, 6, 3
            // give terms +4, 0, -3 for bars two to four. SUM with period 0 totals these terms into
            // the OBV series.
            var OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            OBV.Name = "OBV";
            OBV.SetAttrs("Width2");

            // Ten averages of OBV with periods 13 times 1 to 10, that is 13, 26, … 130. The
            // periods, not the M5 to M50 names, set the spacing.
            var M5 = MA(OBV, 13);
            M5.Name = "M5";
            var M10 = MA(OBV, 26);
            M10.Name = "M10";
            var M15 = MA(OBV, 39);
            M15.Name = "M15";
            var M20 = MA(OBV, 52);
            M20.Name = "M20";
            var M25 = MA(OBV, 65);
            M25.Name = "M25";
            var M30 = MA(OBV, 78);
            M30.Name = "M30";
            var M35 = MA(OBV, 91);
            M35.Name = "M35";
            var M40 = MA(OBV, 104);
            M40.Name = "M40";
            var M45 = MA(OBV, 117);
            M45.Name = "M45";
            var M50 = MA(OBV, 130);
            M50.Name = "M50";

            // Each flag is 1 when OBV is at or above its average and 0 when below, so equality
            // counts as 1. The flags feed both the score and the strip fills, so changing this
            // comparison changes both.
            var A5 = IF(OBV >= M5, 1, 0);
            A5.Name = "A5";
            var A10 = IF(OBV >= M10, 1, 0);
            A10.Name = "A10";
            var A15 = IF(OBV >= M15, 1, 0);
            A15.Name = "A15";
            var A20 = IF(OBV >= M20, 1, 0);
            A20.Name = "A20";
            var A25 = IF(OBV >= M25, 1, 0);
            A25.Name = "A25";
            var A30 = IF(OBV >= M30, 1, 0);
            A30.Name = "A30";
            var A35 = IF(OBV >= M35, 1, 0);
            A35.Name = "A35";
            var A40 = IF(OBV >= M40, 1, 0);
            A40.Name = "A40";
            var A45 = IF(OBV >= M45, 1, 0);
            A45.Name = "A45";
            var A50 = IF(OBV >= M50, 1, 0);
            A50.Name = "A50";

            // The ten flags are summed and scaled by 10, so the score runs from 0 to 100 in steps
            // of 10. If OBV is at or above only the 13-, 26- and 39-bar averages, the score is 3 ×
            // 10 = 30. That scale matches the 10-unit strips below.
            var TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("Width2,ColorBlack");

            // Three-bar moving average of the score, drawn in red against the black score line.
            var TOTALA = MA(TOTAL, 3);
            TOTALA.Name = "TotalA";
            TOTALA.SetAttrs("Width2,ColorRed");
 
            // With these fixed levels, (110 - 0) / 11 gives a band width of 10, so band1 to band11
            // come out as 100, 90, … 10, 0. Changing width, lowest or highest moves every band.
            // The strips line up with the 0–100 score only while band1 is 100 and band11 is 0.
            var width = (FormulaData)11;
            width.Name = "width";
            var lowest = (FormulaData)0;
            lowest.Name = "lowest";
            var highest = (FormulaData)110;
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band is one BandWidth below the previous one, so the chain order sets the
            // levels. These constant series are not returned; they only serve as strip edges.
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

            // Strip for the 130-bar flag, between band1 (100) and band2 (90). Both tracks always
            // span the same two levels, and the flag only swaps them. With a flag of 1, track1 is
            // 100 and track2 is 90; with a flag of 0, they are 90 and 100.
            var track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // A50 is only ever 0 or 1, so on each bar exactly one of these two fills applies. The
            // up fill paints the strip with one brush where the flag is 1, and the down fill uses
            // the other brush where it is 0.
            var FILL_UP_500 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FILL_UP_500.SetAttrs("Brush#70008000");
            var FILL_DN_500 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FILL_DN_500.SetAttrs("Brush#70800000");

            // The same pattern repeats one strip lower for each flag. The 117-bar flag uses 90–80,
            // and so on down to the 13-bar flag at 10–0, so longer averages sit higher in the
            // stack.
            var track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            var FILL_UP_450 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FILL_UP_450.SetAttrs("Brush#70008000");
            var FILL_DN_450 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FILL_DN_450.SetAttrs("Brush#70800000");

            var track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            var FILL_UP_400 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FILL_UP_400.SetAttrs("Brush#70008000");
            var FILL_DN_400 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FILL_DN_400.SetAttrs("Brush#70800000");
            
            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            var FILL_UP_350 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FILL_UP_350.SetAttrs("Brush#70008000");
            var FILL_DN_350 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FILL_DN_350.SetAttrs("Brush#70800000");

            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            var FILL_UP_300 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FILL_UP_300.SetAttrs("Brush#70008000");
            var FILL_DN_300 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FILL_DN_300.SetAttrs("Brush#70800000");
            
            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            var FILL_UP_250 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FILL_UP_250.SetAttrs("Brush#70008000");
            var FILL_DN_250 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FILL_DN_250.SetAttrs("Brush#70800000");
            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            var FILL_UP_200 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FILL_UP_200.SetAttrs("Brush#70008000");
            var FILL_DN_200 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FILL_DN_200.SetAttrs("Brush#70800000");
            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var FILL_UP_150 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FILL_UP_150.SetAttrs("Brush#70008000");
            var FILL_DN_150 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FILL_DN_150.SetAttrs("Brush#70800000");
            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var FILL_UP_100 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FILL_UP_100.SetAttrs("Brush#70008000");
            var FILL_DN_100 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FILL_DN_100.SetAttrs("Brush#70800000");
            // Bottom strip, from band10 (10) to band11 (0), driven by the shortest, 13-bar
            // average.
            var track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var FILL_UP_50 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FILL_UP_50.SetAttrs("Brush#70008000");
            var FILL_DN_50 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FILL_DN_50.SetAttrs("Brush#70800000");

            // Text display is switched off for all twenty track series; it is not called for the
            // score or its average.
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

            // Only the listed series are handed back, in this order: the score, its average, then
            // each strip's two tracks and two fills. The strips run from the top (130-bar) strip
            // to the bottom (13-bar) strip. OBV, the averages, the flags and the bands are
            // computed but not included.
            FormulaPackage formulaPackage = new FormulaPackage(new[] { TOTAL
                                                           , TOTALA
                                                           , track1_AR50, track2_AR50, FILL_UP_500, FILL_DN_500
                                                           , track1_AR45, track2_AR45, FILL_UP_450, FILL_DN_450
                                                           , track1_AR40, track2_AR40, FILL_UP_400, FILL_DN_400
                                                           , track1_AR35, track2_AR35, FILL_UP_350, FILL_DN_350
                                                           , track1_AR30, track2_AR30, FILL_UP_300, FILL_DN_300
                                                           , track1_AR25, track2_AR25, FILL_UP_250, FILL_DN_250
                                                           , track1_AR20, track2_AR20, FILL_UP_200, FILL_DN_200
                                                           , track1_AR15, track2_AR15, FILL_UP_150, FILL_DN_150
                                                           , track1_AR10, track2_AR10, FILL_UP_100, FILL_DN_100
                                                           , track1_AR5, track2_AR5, FILL_UP_50, FILL_DN_50}, "");

            return formulaPackage;
        }

        /// <summary>
        /// Display name given to the host; the description below is left empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
