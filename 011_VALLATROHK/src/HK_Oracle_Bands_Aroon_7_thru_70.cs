/*
 * Builds a breadth gauge from ten Aroon signals with periods 7, 14, … 70, where each signal is 1
 * when Aroon Up is at least Aroon Down. The signals are summed into Total, scaled to 0–100, and
 * smoothed into TotalA, with a fixed line at 50 for reference. The same ten flags also draw a
 * stack of horizontal strips on a grid of constant levels. The longest period sits in the top
 * strip (100 to 90) and the shortest in the bottom strip (10 to 0). Each strip is shaded with one
 * of two brushes depending on its flag.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Aroon_7_thru_70 : FormulaBase
    {
        public HK_Oracle_Bands_Aroon_7_thru_70()
        {
        }

        /// <summary>
        /// Builds every output series in one pass and returns them together. The band levels must
        /// exist before the track lines that choose between them, and each flag must exist before
        /// its strip.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, ahead of every FML and MA call that reads chart data.
            DataProvider = DP;
            // Eleven intervals over the 0–110 range give the 10-point step. Only the eleven levels
            // from 100 down to 0 are drawn; 110 is just the starting point that band1 is measured
            // down from.
            FormulaData width = 11;
            width.Name = "width";
            
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; // 10
            BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth; // 110 - 10 = 100
            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; // 100 - 10 = 90
            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; // 90 - 10 = 80
            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; // 80 - 10 = 70
            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; // 70 - 10 = 60
            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; // 60 - 10 = 50
            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; // 50 - 10 = 40
            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; // 40 - 10 = 30
            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; // 30 - 10 = 20
            band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; // 20 - 10 = 10
            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; // 10 - 10 = 0
            band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // 1 when Up minus Down is zero or more, otherwise 0, so a tie counts as up. For
            // example, Aroon(7) Up 85 and Down 40 give a difference of 45, so A5 is 1. The numeric
            // suffixes of A5 through A50 do not match the Aroon periods; A5 uses period 7 and A50
            // uses period 70.
            FormulaData A5 = IF(FML("Aroon(7)[UP]") - FML("Aroon(7)[DOWN]") >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(FML("Aroon(14)[UP]") - FML("Aroon(14)[DOWN]") >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(FML("Aroon(21)[UP]") - FML("Aroon(21)[DOWN]") >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(FML("Aroon(28)[UP]") - FML("Aroon(28)[DOWN]") >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(FML("Aroon(35)[UP]") - FML("Aroon(35)[DOWN]") >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(FML("Aroon(49)[UP]") - FML("Aroon(49)[DOWN]") >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(FML("Aroon(56)[UP]") - FML("Aroon(56)[DOWN]") >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(FML("Aroon(63)[UP]") - FML("Aroon(63)[DOWN]") >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]") >= 0, 1, 0);
            A50.Name = "A50";

            // Each flag is 0 or 1, so Total moves in steps of 10 from 0 to 100. For example, seven
            // flags at 1 give 7 × 10 = 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Three-bar moving average of Total. For example, Totals of 60, 70 and 80 on
            // consecutive bars give 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Constant at the midpoint of Total's 0–100 range. It is the only output given no
            // Name.
            FormulaData _50 = 50;
            _50.SetAttrs(" Color#FF000000,Width2,Label50");

            // Top strip, between band1 (100) and band2 (90), driven by the 70-period flag. The two
            // tracks always cover the same pair of levels; the flag only decides which track takes
            // the upper level.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two FILLRGN calls use complementary conditions on the flag. On every bar exactly
            // one of the two brushes is chosen for this strip.
            FormulaData x_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            x_AR50.SetAttrs("Brush#70008000");
            FormulaData x_AR50L = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            x_AR50L.SetAttrs("Brush#70800000");

            // Every block below repeats the top strip's pattern one level lower. Each shifts by
            // one band and uses the next shorter Aroon period. Keep the band indices and the flag
            // paired when editing a block.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData x_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            x_AR45.SetAttrs("Brush#70008000");
            FormulaData x_AR45L = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            x_AR45L.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData x_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            x_AR40.SetAttrs("Brush#70008000");
            FormulaData x_AR40L = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            x_AR40L.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData x_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            x_AR35.SetAttrs("Brush#70008000");
            FormulaData x_AR35L = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            x_AR35L.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData x_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            x_AR30.SetAttrs("Brush#70008000");
            FormulaData x_AR30L = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            x_AR30L.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData x_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            x_AR25.SetAttrs("Brush#70008000");
            FormulaData x_AR25L = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            x_AR25L.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData x_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            x_AR20.SetAttrs("Brush#70008000");
            FormulaData x_AR20L = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            x_AR20L.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData x_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            x_AR15.SetAttrs("Brush#70008000");
            FormulaData x_AR15L = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            x_AR15L.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData x_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            x_AR10.SetAttrs("Brush#70008000");
            FormulaData x_AR10L = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            x_AR10L.SetAttrs("Brush#70800000");

            // Bottom strip, between band10 (10) and band11 (0), driven by the 7-period flag.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData x_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            x_AR5.SetAttrs("Brush#70008000");
            FormulaData x_AR5L = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            x_AR5L.SetAttrs("Brush#70800000");

            // Turns text display off for all twenty track lines. Total, TotalA, the 50 line and
            // the fills are not passed here.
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

            // Only Total, TotalA, the 50 line and the four series per strip are returned. Width,
            // the band levels and the ten flags are used only as inputs to these and are not
            // plotted themselves. Strips are listed from the top strip down to the bottom one.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA, _50,
                track1_AR50, track2_AR50, x_AR50, x_AR50L,
                track1_AR45, track2_AR45, x_AR45, x_AR45L,
                track1_AR40, track2_AR40, x_AR40, x_AR40L,
                track1_AR35, track2_AR35, x_AR35, x_AR35L,
                track1_AR30, track2_AR30, x_AR30, x_AR30L,
                track1_AR25, track2_AR25, x_AR25, x_AR25L,
                track1_AR20, track2_AR20, x_AR20, x_AR20L,
                track1_AR15, track2_AR15, x_AR15, x_AR15L,
                track1_AR10, track2_AR10, x_AR10, x_AR10L,
                track1_AR5, track2_AR5, x_AR5,x_AR5L,

            }, "");
        }


        /// <summary>
        /// Display name reported to the host.
        /// </summary>
        public override String LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// Empty description.
        /// </summary>
        public override String Description
        {
            get
            {
                return "";
            }
        }
    }
}
