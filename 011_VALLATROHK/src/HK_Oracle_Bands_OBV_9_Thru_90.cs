/*
 * Builds a chart study that sums volume signed by whether each close is above or below the
 * previous close, compares that sum with ten moving averages of it, and draws the results as a
 * score line and ten coloured stripes. Everything happens in one pass through Run, which builds
 * FormulaData series from the library's series functions and hands a chosen subset back in a
 * FormulaPackage. No state outlives a call; the only ordering rule is that the data provider is
 * set before any price or volume series is read.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Grouped under the "HK" user category; LongName and Description below supply the display
    /// text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_9_Thru_90 : FormulaBase
    {
        public HK_Oracle_Bands_OBV_9_Thru_90() { }

        /// <summary>
        /// Builds all series fresh on each call from DP; the package it returns holds Total, TotalA
        /// and four series per stripe, 42 in all.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The signed-volume sum, its ten averages, and the ten 0/1 flags comparing the sum
            // with each average.
            FormulaData OBV, M5, M10, M15, M20, M25, M30, M35, M40, M45, M50;
            FormulaData A5, A10, A15, A20, A25, A30, A35, A40, A45, A50;
            // Score series, band layout values, and the two tracks plus two fills that make up
            // each of the ten stripes.
            FormulaData Total, TotalA, width, lowest, highest, BandWidth, band1, band2, band3, band4, band5, band6, band7, band8, band9, band10, band11;
            FormulaData track1_AR50, track2_AR50, Filln_up_AR50, Filln_dn_AR50, track1_AR45, track2_AR45, Filln_up_AR45, Filln_dn_AR45, track1_AR40, track2_AR40, Filln_up_AR40, Filln_dn_AR40;
            FormulaData track1_AR35, track2_AR35, Filln_up_AR35, Filln_dn_AR35, track1_AR30, track2_AR30, Filln_up_AR30, Filln_dn_AR30, track1_AR25, track2_AR25, Filln_up_AR25, Filln_dn_AR25;
            FormulaData track1_AR20, track2_AR20, Filln_up_AR20, Filln_dn_AR20, track1_AR15, track2_AR15, Filln_up_AR15, Filln_dn_AR15, track1_AR10, track2_AR10, Filln_up_AR10, Filln_dn_AR10;
            FormulaData track1_AR5, track2_AR5, Filln_up_AR5, Filln_dn_AR5;

            // Assigned before the first read of CLOSE and VOL, so keep it first when adding or
            // reordering series.
            base.DataProvider = DP;

            // Each bar contributes +VOL on a higher close, -VOL on a lower close and 0 on an
            // unchanged close, and SUM is called with a period argument of 0. For example, closes
            // 10, 11, 11, 9 with volumes 100, 200, 300, 400 give per-bar terms +200, 0 and -400
            // from the second bar on.
            OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            OBV.Name = "OBV";
            OBV.SetAttrs("Width2");
            // The ten averages use periods 9, 18, 27, …, 90, each 9 bars longer than the one
            // before. The M-numbers run 5 to 50 in the same order, so M5 has period 9 and M50 has
            // period 90.
            M5 = MA(OBV, 9);
            M5.Name = "M5";
            M10 = MA(OBV, 18);
            M10.Name = "M10";
            M15 = MA(OBV, 27);
            M15.Name = "M15";
            M20 = MA(OBV, 36);
            M20.Name = "M20";
            M25 = MA(OBV, 45);
            M25.Name = "M25";
            M30 = MA(OBV, 54);
            M30.Name = "M30";
            M35 = MA(OBV, 63);
            M35.Name = "M35";
            M40 = MA(OBV, 72);
            M40.Name = "M40";
            M45 = MA(OBV, 81);
            M45.Name = "M45";
            M50 = MA(OBV, 90);
            M50.Name = "M50";
            // Each flag is 1 when the sum is at or above its average; equality counts as above, so
            // a flat sum sitting on its average scores 1.
            A5 = IF(OBV >= M5, 1, 0);
            A5.Name = "A5";
            A10 = IF(OBV >= M10, 1, 0);
            A10.Name = "A10";
            A15 = IF(OBV >= M15, 1, 0);
            A15.Name = "A15";
            A20 = IF(OBV >= M20, 1, 0);
            A20.Name = "A20";
            A25 = IF(OBV >= M25, 1, 0);
            A25.Name = "A25";
            A30 = IF(OBV >= M30, 1, 0);
            A30.Name = "A30";
            A35 = IF(OBV >= M35, 1, 0);
            A35.Name = "A35";
            A40 = IF(OBV >= M40, 1, 0);
            A40.Name = "A40";
            A45 = IF(OBV >= M45, 1, 0);
            A45.Name = "A45";
            A50 = IF(OBV >= M50, 1, 0);
            A50.Name = "A50";
            // Counts how many of the ten flags are set and scales by 10, so Total runs from 0 to
            // 100 in steps of 10. For example, a sum at or above seven averages gives 70.
            Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A three-bar moving average of the score.
            TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // These three constants fix the stripe grid: BandWidth = (110 - 0) / 11 = 10. Band11
            // lands exactly on lowest only while width equals the eleven band steps below.
            width = 11;
            width.Name = "width";
            lowest = 0;
            lowest.Name = "lowest";
            highest = 110;
            highest.Name = "highest";
            BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band is one BandWidth under the last, giving 100, 90, 80, …, 10, 0 for band1
            // through band11.
            band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Top stripe, 90 to 100, driven by the 90-bar flag. When A50 is 1, track1 is 100 and
            // track2 is 90; when it is 0 they swap. Exactly one of the two fills below applies on
            // any bar, because their conditions are A50 == 1 and A50 == 0. The two fills use
            // different brushes, so the stripe's colour shows which side of its average the sum is
            // on.
            track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            Filln_up_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            Filln_up_AR50.SetAttrs("Brush#70008000");
            Filln_dn_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            Filln_dn_AR50.SetAttrs("Brush#70800000");
            // The same pattern one band lower, 80 to 90, for the 81-bar flag. Each following
            // stripe drops by one band, pairing the next shorter average with the next lower band
            // pair.
            track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            Filln_up_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            Filln_up_AR45.SetAttrs("Brush#70008000");
            Filln_dn_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            Filln_dn_AR45.SetAttrs("Brush#70800000");
            track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            Filln_up_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            Filln_up_AR40.SetAttrs("Brush#70008000");
            Filln_dn_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            Filln_dn_AR40.SetAttrs("Brush#70800000");
            track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            Filln_up_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            Filln_up_AR35.SetAttrs("Brush#70008000");
            Filln_dn_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            Filln_dn_AR35.SetAttrs("Brush#70800000");
            track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            Filln_up_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            Filln_up_AR30.SetAttrs("Brush#70008000");
            Filln_dn_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            Filln_dn_AR30.SetAttrs("Brush#70800000");
            track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            Filln_up_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            Filln_up_AR25.SetAttrs("Brush#70008000");
            Filln_dn_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            Filln_dn_AR25.SetAttrs("Brush#70800000");
            track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            Filln_up_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            Filln_up_AR20.SetAttrs("Brush#70008000");
            Filln_dn_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            Filln_dn_AR20.SetAttrs("Brush#70800000");
            track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            Filln_up_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            Filln_up_AR15.SetAttrs("Brush#70008000");
            Filln_dn_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            Filln_dn_AR15.SetAttrs("Brush#70800000");
            track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            Filln_up_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            Filln_up_AR10.SetAttrs("Brush#70008000");
            Filln_dn_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            Filln_dn_AR10.SetAttrs("Brush#70800000");
            // Bottom stripe, 0 to 10, for the 9-bar flag, so the stripes run from the shortest
            // average at the bottom to the longest at the top.
            track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            Filln_up_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            Filln_up_AR5.SetAttrs("Brush#70008000");
            Filln_dn_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            Filln_dn_AR5.SetAttrs("Brush#70800000");
            // Turns text visibility off for all twenty track series; Total and TotalA are left as
            // they are.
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

            // Only the score lines, tracks and fills are returned, with tracks and fills grouped
            // per stripe from the 90-bar stripe down to the 9-bar one. The second argument is an
            // empty string.
            return new FormulaPackage(new[] { Total, TotalA, track1_AR50, track2_AR50, Filln_up_AR50, Filln_dn_AR50, track1_AR45, track2_AR45, Filln_up_AR45, Filln_dn_AR45, track1_AR40, track2_AR40, Filln_up_AR40, Filln_dn_AR40, track1_AR35, track2_AR35, Filln_up_AR35, Filln_dn_AR35, track1_AR30, track2_AR30, Filln_up_AR30, Filln_dn_AR30, track1_AR25, track2_AR25, Filln_up_AR25, Filln_dn_AR25, track1_AR20, track2_AR20, Filln_up_AR20, Filln_dn_AR20, track1_AR15, track2_AR15, Filln_up_AR15, Filln_dn_AR15, track1_AR10, track2_AR10, Filln_up_AR10, Filln_dn_AR10, track1_AR5, track2_AR5, Filln_up_AR5, Filln_dn_AR5 }, "");
        }

        /// <summary>
        /// Display name shown for the study.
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
            get { return string.Empty; }
        }
    }
}
