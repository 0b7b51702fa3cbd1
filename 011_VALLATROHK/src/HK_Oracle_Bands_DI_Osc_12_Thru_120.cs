/*
 * Builds a chart indicator from ten directional-index oscillators, each PDI minus MDI on the same
 * HIGH, LOW and CLOSE, with periods from 12 to 120 in steps of 12. Each oscillator becomes a 0 or
 * 1 flag that is 1 when it is non-negative. The flags are summed and scaled into Total, a score
 * from 0 to 100, and TotalA is a 3-bar MA of it. The same flags also drive ten stacked strips
 * between fixed levels 100 and 0, one strip per period. Each strip is filled with one brush when
 * its flag is 1 and another when it is 0. Run builds everything in one pass and returns the series
 * in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class has no fields, so each Run call builds every series fresh from the provider it is
    /// given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_12_Thru_120 : FormulaBase
    {
        /// <summary>
        /// Display name of the indicator, which differs from the class name.
        /// </summary>
        public override string LongName => "Bands";

        public HK_Oracle_Bands_DI_Osc_12_Thru_120()
            : base()
        {
        }

        /// <summary>
        /// Returns 42 series: Total and TotalA, then four per period (two tracks and two fills),
        /// going from period 120 down to period 12.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before HIGH, LOW and CLOSE are read below.
            DataProvider = DP;
            // The variable suffix is not the period. DIOsc5 uses 12 and DIOsc50 uses 120, so each
            // period is the suffix times 2.4.
            var DIOsc5 = PDI(HIGH, LOW, CLOSE, 12) - MDI(HIGH, LOW, CLOSE, 12);
            DIOsc5.Name = "DIOsc5";
            var DIOsc10 = PDI(HIGH, LOW, CLOSE, 24) - MDI(HIGH, LOW, CLOSE, 24);
            DIOsc10.Name = "DIOsc10";
            var DIOsc15 = PDI(HIGH, LOW, CLOSE, 36) - MDI(HIGH, LOW, CLOSE, 36);
            DIOsc15.Name = "DIOsc15";
            var DIOsc20 = PDI(HIGH, LOW, CLOSE, 48) - MDI(HIGH, LOW, CLOSE, 48);
            DIOsc20.Name = "DIOsc20";
            var DIOsc25 = PDI(HIGH, LOW, CLOSE, 60) - MDI(HIGH, LOW, CLOSE, 60);
            DIOsc25.Name = "DIOsc25";
            var DIOsc30 = PDI(HIGH, LOW, CLOSE, 72) - MDI(HIGH, LOW, CLOSE, 72);
            DIOsc30.Name = "DIOsc30";
            var DIOsc35 = PDI(HIGH, LOW, CLOSE, 84) - MDI(HIGH, LOW, CLOSE, 84);
            DIOsc35.Name = "DIOsc35";
            var DIOsc40 = PDI(HIGH, LOW, CLOSE, 96) - MDI(HIGH, LOW, CLOSE, 96);
            DIOsc40.Name = "DIOsc40";
            var DIOsc45 = PDI(HIGH, LOW, CLOSE, 108) - MDI(HIGH, LOW, CLOSE, 108);
            DIOsc45.Name = "DIOsc45";
            var DIOsc50 = PDI(HIGH, LOW, CLOSE, 120) - MDI(HIGH, LOW, CLOSE, 120);
            DIOsc50.Name = "DIOsc50";
            // The flag is 1 when the oscillator is zero or above, so a bar where PDI equals MDI
            // counts as positive. Otherwise the flag is 0.
            var A5 = IF(DIOsc5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(DIOsc10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(DIOsc15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(DIOsc20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(DIOsc25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(DIOsc30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(DIOsc35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(DIOsc40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(DIOsc45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(DIOsc50 >= 0, 1, 0);
            A50.Name = "A50";
            // Ten 0/1 flags times 10 span 0 to 100 in steps of 10. For example, seven non-negative
            // oscillators give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Smooths Total over 3 bars and is drawn in red beside the black Total line.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // With width 11, lowest 0 and highest 110, BandWidth is (110 - 0) / 11 = 10. Bands 1
            // to 11 therefore step down from 100 to 0 and frame ten strips of height 10, the same
            // grid that Total moves on.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band is the previous one minus BandWidth, so changing width, lowest or highest
            // shifts all eleven levels together: band1 = 100, band2 = 90, and so on down to band11
            // = 0.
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
            // The strip for period 120 lies between band1 and band2 (100 to 90). When A50 is 1,
            // track1 is the upper band and track2 the lower; when A50 is 0 they swap. The pair
            // always spans the same strip, and only their order follows the flag.
            var track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Both fills use the same two tracks with opposite conditions on A50, so on any bar
            // exactly one condition holds. This gives the strip one brush for a flag of 1 and the
            // other brush for 0.
            var AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            AR50.SetAttrs("Brush#70008000");
            var AR50_1 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            AR50_1.SetAttrs("Brush#70800000");
            // The same pattern repeats for each shorter period, one strip lower each time. Period
            // 108 uses band2 to band3, and so on down to period 12.
            var track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            var AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AR45.SetAttrs("Brush#70008000");
            var AR45_1 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            AR45_1.SetAttrs("Brush#70800000");
            var track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            var AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AR40.SetAttrs("Brush#70008000");
            var AR40_1 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            AR40_1.SetAttrs("Brush#70800000");
            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            var AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AR35.SetAttrs("Brush#70008000");
            var AR35_1 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            AR35_1.SetAttrs("Brush#70800000");
            // Period 60 takes the middle strip, band5 to band6 (60 to 50).
            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            var AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AR30.SetAttrs("Brush#70008000");
            var AR30_1 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            AR30_1.SetAttrs("Brush#70800000");
            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            var AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AR25.SetAttrs("Brush#70008000");
            var AR25_1 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            AR25_1.SetAttrs("Brush#70800000");
            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            var AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AR20.SetAttrs("Brush#70008000");
            var AR20_1 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AR20_1.SetAttrs("Brush#70800000");
            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AR15.SetAttrs("Brush#70008000");
            var AR15_1 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AR15_1.SetAttrs("Brush#70800000");
            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AR10.SetAttrs("Brush#70008000");
            var AR10_1 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AR10_1.SetAttrs("Brush#70800000");
            // Period 12 gets the bottom strip, between band10 and band11 (10 to 0).
            var track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AR5.SetAttrs("Brush#70008000");
            var AR5_1 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AR5_1.SetAttrs("Brush#70800000");
            // Text is turned off for all twenty track series. The fill series and the Total lines
            // are not passed here.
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
            // This list sets the order of the returned series: Total and TotalA first, then the
            // strips from the top (period 120) to the bottom (period 12). The eleven band lines
            // themselves are not in the list.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50, AR50_1, track1_AR45, track2_AR45, AR45, AR45_1, track1_AR40, track2_AR40, AR40, AR40_1, track1_AR35, track2_AR35, AR35, AR35_1, track1_AR30, track2_AR30, AR30, AR30_1, track1_AR25, track2_AR25, AR25, AR25_1, track1_AR20, track2_AR20, AR20, AR20_1, track1_AR15, track2_AR15, AR15, AR15_1, track1_AR10, track2_AR10, AR10, AR10_1, track1_AR5, track2_AR5, AR5, AR5_1 }, "");
        }

        /// <summary>
        /// Left empty, so LongName is the only text set for the indicator.
        /// </summary>
        public override string Description => "";
    }
}
