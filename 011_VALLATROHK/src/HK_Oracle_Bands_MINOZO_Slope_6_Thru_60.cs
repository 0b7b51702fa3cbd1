/*
 * Builds a chart study from closing prices. It takes ten EMAs of the close, with periods 6 through
 * 60 in steps of 6, and runs each through ROR with argument 2. The sign of each ROR result becomes
 * a 0/1 flag. The flags are summed and scaled into a 0–100 Total line, which is also smoothed with
 * a 3-bar MA. Each flag also drives one horizontal lane of a fixed 0–110 ladder, painted with one
 * brush when the flag is 1 and another when it is 0. Everything is rebuilt in one pass of Run and
 * returned as a single package.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class holds no fields of its own, so nothing carries over between runs; every series is
    /// recomputed inside Run from the provider it receives.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_6_Thru_60 : FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_6_Thru_60()
        {
        }

        /// <summary>
        /// Each series below is built only from series defined above it, so a statement cannot be
        /// moved above any of its inputs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before the first formula call so that C and the calls below work against the
            // provider handed to this run.
            DataProvider = DP;

            // The numbers in the names run 5, 10, …, 50, while the periods passed run 6, 12, …,
            // 60. The A and track names below follow the name, not the period, so A50 is the flag
            // of the 60-period EMA and A5 the flag of the 6-period one.
            FormulaData EMA5    = EMA(C, 6);       EMA5.Name    = "EMA5";
            // Only the sign of each SLOPE series is used later, through the comparison with zero
            // that builds the A flags, so its magnitude never reaches the plot.
            FormulaData SLOPE5  = ROR(EMA5, 2);    SLOPE5.Name  = "SLOPE5";

            FormulaData EMA10   = EMA(C, 12);      EMA10.Name   = "EMA10";
            FormulaData SLOPE10 = ROR(EMA10, 2);   SLOPE10.Name = "SLOPE10";

            FormulaData EMA15   = EMA(C, 18);      EMA15.Name   = "EMA15";
            FormulaData SLOPE15 = ROR(EMA15, 2);   SLOPE15.Name = "SLOPE15";

            FormulaData EMA20   = EMA(C, 24);      EMA20.Name   = "EMA20";
            FormulaData SLOPE20 = ROR(EMA20, 2);   SLOPE20.Name = "SLOPE20";

            FormulaData EMA25   = EMA(C, 30);      EMA25.Name   = "EMA25";
            FormulaData SLOPE25 = ROR(EMA25, 2);   SLOPE25.Name = "SLOPE25";

            FormulaData EMA30   = EMA(C, 36);      EMA30.Name   = "EMA30";
            FormulaData SLOPE30 = ROR(EMA30, 2);   SLOPE30.Name = "SLOPE30";

            FormulaData EMA35   = EMA(C, 42);      EMA35.Name   = "EMA35";
            FormulaData SLOPE35 = ROR(EMA35, 2);   SLOPE35.Name = "SLOPE35";

            FormulaData EMA40   = EMA(C, 48);      EMA40.Name   = "EMA40";
            FormulaData SLOPE40 = ROR(EMA40, 2);   SLOPE40.Name = "SLOPE40";

            FormulaData EMA45   = EMA(C, 54);      EMA45.Name   = "EMA45";
            FormulaData SLOPE45 = ROR(EMA45, 2);   SLOPE45.Name = "SLOPE45";

            FormulaData EMA50   = EMA(C, 60);      EMA50.Name   = "EMA50";
            FormulaData SLOPE50 = ROR(EMA50, 2);   SLOPE50.Name = "SLOPE50";

            // These three constants fix the ladder, laid out from highest downward in eleven band
            // lines. With width 12, band11 would stop about 9.17 above lowest; with width 10, it
            // would fall 11 below lowest.
            FormulaData width   = 11;              width.Name   = "width";
            FormulaData lowest  = 0;               lowest.Name  = "lowest";
            FormulaData highest = 110;             highest.Name = "highest";

            // With the values above, (110 - 0) / 11 = 10, so every lane is 10 units tall.
            FormulaData BandWidth = (highest - lowest) / width;  BandWidth.Name = "BandWidth";

            // Each band steps one BandWidth below the one before: band1 = 100, band2 = 90, and so
            // on to band11 = 0. band11 lands exactly on lowest only because width equals the
            // number of band lines.
            FormulaData band1  = highest - BandWidth;           band1.Name  = "band1";   band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2  = band1 - BandWidth;             band2.Name  = "band2";   band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3  = band2 - BandWidth;             band3.Name  = "band3";   band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4  = band3 - BandWidth;             band4.Name  = "band4";   band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5  = band4 - BandWidth;             band5.Name  = "band5";   band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6  = band5 - BandWidth;             band6.Name  = "band6";   band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7  = band6 - BandWidth;             band7.Name  = "band7";   band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8  = band7 - BandWidth;             band8.Name  = "band8";   band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9  = band8 - BandWidth;             band9.Name  = "band9";   band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;             band10.Name = "band10";  band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;            band11.Name = "band11";  band11.SetAttrs("Width2,ColorBlack");

            // Each flag is 1 where its SLOPE is zero or positive and 0 where it is negative. A
            // flat SLOPE counts as 1 because the test is >= rather than >.
            FormulaData A5  = IF(SLOPE5 >= 0, 1, 0);   A5.Name  = "A5";
            FormulaData A10 = IF(SLOPE10 >= 0, 1, 0);  A10.Name = "A10";
            FormulaData A15 = IF(SLOPE15 >= 0, 1, 0);  A15.Name = "A15";
            FormulaData A20 = IF(SLOPE20 >= 0, 1, 0);  A20.Name = "A20";
            FormulaData A25 = IF(SLOPE25 >= 0, 1, 0);  A25.Name = "A25";
            FormulaData A30 = IF(SLOPE30 >= 0, 1, 0);  A30.Name = "A30";
            FormulaData A35 = IF(SLOPE35 >= 0, 1, 0);  A35.Name = "A35";
            FormulaData A40 = IF(SLOPE40 >= 0, 1, 0);  A40.Name = "A40";
            FormulaData A45 = IF(SLOPE45 >= 0, 1, 0);  A45.Name = "A45";
            FormulaData A50 = IF(SLOPE50 >= 0, 1, 0);  A50.Name = "A50";

            // Counts the flags at 1 and multiplies by 10, so Total ranges from 0 to 100 in steps
            // of 10. For example, seven of the ten SLOPE series at or above zero gives 7 * 10 =
            // 70.
            FormulaData Total  = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;    Total.Name  = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Smooths Total with MA over 3 bars. For example, Totals of 60, 70 and 80 on three
            // bars average to 70, while 60, 60, 70 gives about 63.3, a value Total itself never
            // takes.
            FormulaData TotalA = MA(Total, 3);    TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The A50 lane is the top strip, band1 to band2 (100 down to 90). Both track lines
            // always cover the same two edges, and the flag only decides which of them carries the
            // upper one.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);  track1_AR50.Name = "track1_AR50";  track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);  track2_AR50.Name = "track2_AR50";  track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fills share the same edges and use opposite tests on A50. On each bar, the
            // strip is painted with the brush for the flag's current value, and the two brushes
            // are the only visual difference.
            FormulaData track_AR50_1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            track_AR50_1.SetAttrs("Brush#70008000");
            FormulaData track_AR50_0 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            track_AR50_0.SetAttrs("Brush#70800000");

            // Each following lane repeats the A50 pattern one BandWidth lower. A45 spans band2 to
            // band3 (90 to 80), and so on down the ladder, so lanes run top to bottom in order of
            // decreasing EMA period.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);  track1_AR45.Name = "track1_AR45";  track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);  track2_AR45.Name = "track2_AR45";  track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track_AR45_1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);  track_AR45_1.SetAttrs("Brush#70008000");
            FormulaData track_AR45_0 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);  track_AR45_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);  track1_AR40.Name = "track1_AR40";  track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);  track2_AR40.Name = "track2_AR40";  track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track_AR40_1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);  track_AR40_1.SetAttrs("Brush#70008000");
            FormulaData track_AR40_0 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);  track_AR40_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);  track1_AR35.Name = "track1_AR35";  track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);  track2_AR35.Name = "track2_AR35";  track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track_AR35_1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);  track_AR35_1.SetAttrs("Brush#70008000");
            FormulaData track_AR35_0 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);  track_AR35_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);  track1_AR30.Name = "track1_AR30";  track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);  track2_AR30.Name = "track2_AR30";  track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track_AR30_1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);  track_AR30_1.SetAttrs("Brush#70008000");
            FormulaData track_AR30_0 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);  track_AR30_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);  track1_AR25.Name = "track1_AR25";  track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);  track2_AR25.Name = "track2_AR25";  track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track_AR25_1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);  track_AR25_1.SetAttrs("Brush#70008000");
            FormulaData track_AR25_0 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);  track_AR25_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);  track1_AR20.Name = "track1_AR20";  track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);  track2_AR20.Name = "track2_AR20";  track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track_AR20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);  track_AR20_1.SetAttrs("Brush#70008000");
            FormulaData track_AR20_0 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);  track_AR20_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);  track1_AR15.Name = "track1_AR15";  track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);  track2_AR15.Name = "track2_AR15";  track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track_AR15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);  track_AR15_1.SetAttrs("Brush#70008000");
            FormulaData track_AR15_0 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);  track_AR15_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);  track1_AR10.Name = "track1_AR10";  track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);  track2_AR10.Name = "track2_AR10";  track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track_AR10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);  track_AR10_1.SetAttrs("Brush#70008000");
            FormulaData track_AR10_0 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);  track_AR10_0.SetAttrs("Brush#70800000");

            // The A5 lane is the bottom strip, band10 to band11 (10 to 0), for the 6-period EMA.
            // Adding a lane needs a new band line and a width raised to match, so the last band
            // still lands on lowest.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);  track1_AR5.Name = "track1_AR5";  track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);  track2_AR5.Name = "track2_AR5";  track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track_AR5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);  track_AR5_1.SetAttrs("Brush#70008000");
            FormulaData track_AR5_0 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);  track_AR5_0.SetAttrs("Brush#70800000");

            // Do NOT plot any band-label text.
            SETTEXTVISIBLE(track1_AR5, false);  SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);

            // Total and TotalA come first, followed by each lane's two track lines and two fills,
            // from the top lane (A50) to the bottom (A5). The band lines are not in the package
            // and serve only as edge values for the tracks.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,
                track1_AR50, track2_AR50, track_AR50_1, track_AR50_0,
                track1_AR45, track2_AR45, track_AR45_1, track_AR45_0,
                track1_AR40, track2_AR40, track_AR40_1, track_AR40_0,
                track1_AR35, track2_AR35, track_AR35_1, track_AR35_0,
                track1_AR30, track2_AR30, track_AR30_1, track_AR30_0,
                track1_AR25, track2_AR25, track_AR25_1, track_AR25_0,
                track1_AR20, track2_AR20, track_AR20_1, track_AR20_0,
                track1_AR15, track2_AR15, track_AR15_1, track_AR15_0,
                track1_AR10, track2_AR10, track_AR10_1, track_AR10_0,
                track1_AR5,  track2_AR5,  track_AR5_1,  track_AR5_0
            }, "");
        }

        /// <summary>
        /// Name under which the study is listed; its Description below is left empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
