/*
 * Builds a chart indicator that tests, for ten EMA lengths of the close from 10 to 100 in steps of
 * 10, whether a 3-period EMA of the close's percentage distance from that EMA is at or above zero.
 * Each test gives 1 or 0. The ten results are summed and scaled to a 0–100 score (Total), which is
 * also smoothed over 3 bars (TotalA). The 0–110 range is split into eleven levels spaced 10 apart.
 * Each test gets its own 10-unit strip between two adjacent levels, shaded by one of two brushes
 * according to its current state. Run derives every series from base.C and returns them together
 * in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registers the indicator under the user category "HK".
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_10_thru_100 : FormulaBase
    {
        /// <summary>
        /// Builds every series afresh from DP on each call, and keeps no state of its own between
        /// calls apart from the DataProvider assigned on base.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // base.C is read only after this assignment, so the close series used below comes from
            // DP.
            base.DataProvider = DP;

            // width is the number of equal steps between lowest and highest, not a drawing size.
            // With 0 and 110 it gives steps of 10.
            FormulaData width       = (FormulaData)11d;      width.Name = "width";
            FormulaData lowest      = (FormulaData)0d;       lowest.Name = "lowest";
            FormulaData highest     = (FormulaData)110d;     highest.Name = "highest";

            // (110 - 0) / 11 = 10, the spacing between adjacent band levels.
            FormulaData bandWidth   = (highest - lowest) / width;   bandWidth.Name = "BandWidth";
            // Bands count down from highest: band1 = 110 - 10 = 100, band2 = 90, and so on down to
            // band11 = 0, which equals lowest. This only holds while width matches the eleven band
            // lines. With width 10, for example, bandWidth is 11 and band11 ends at 110 - 121 =
            // -11.
            FormulaData band1       = highest - bandWidth;          band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2       = band1 - bandWidth;            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3       = band2 - bandWidth;            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4       = band3 - bandWidth;            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5       = band4 - bandWidth;            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6       = band5 - bandWidth;            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7       = band6 - bandWidth;            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8       = band7 - bandWidth;            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9       = band8 - bandWidth;            band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10      = band9 - bandWidth;            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11      = band10 - bandWidth;           band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // For each bar this takes the close's distance from its 10-period EMA as a percent of
            // the close. For example, a close of 105 over an EMA of 100 gives 5 * 100 / 105 ≈
            // 4.76. That value is smoothed by a 3-period EMA and mapped to 1 when it is at or
            // above zero, otherwise 0, so exactly zero counts as 1.
            FormulaData A5          = IF(EMA((base.C - EMA(base.C, 10d)) * (FormulaData)100d / base.C, 3d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);   A5.Name = "A5";
            // Same test with inner EMA lengths 20 through 100. Only that length changes; the
            // smoothing stays at 3 and the threshold at zero.
            FormulaData A10         = IF(EMA((base.C - EMA(base.C, 20d)) * (FormulaData)100d / base.C, 3d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);   A10.Name = "A10";
            FormulaData A15         = IF(EMA((base.C - EMA(base.C, 30d)) * (FormulaData)100d / base.C, 3d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);   A15.Name = "A15";
            FormulaData A20         = IF(EMA((base.C - EMA(base.C, 40d)) * (FormulaData)100d / base.C, 3d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);   A20.Name = "A20";
            FormulaData A25         = IF(EMA((base.C - EMA(base.C, 50d)) * (FormulaData)100d / base.C, 3d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);   A25.Name = "A25";
            FormulaData A30         = IF(EMA((base.C - EMA(base.C, 60d)) * (FormulaData)100d / base.C, 3d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);   A30.Name = "A30";
            FormulaData A35         = IF(EMA((base.C - EMA(base.C, 70d)) * (FormulaData)100d / base.C, 3d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);   A35.Name = "A35";
            FormulaData A40         = IF(EMA((base.C - EMA(base.C, 80d)) * (FormulaData)100d / base.C, 3d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);   A40.Name = "A40";
            FormulaData A45         = IF(EMA((base.C - EMA(base.C, 90d)) * (FormulaData)100d / base.C, 3d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);   A45.Name = "A45";
            FormulaData A50         = IF(EMA((base.C - EMA(base.C, 100d)) * (FormulaData)100d / base.C, 3d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);  A50.Name = "A50";


            // Each flag is 0 or 1, so the sum runs from 0 to 10 and Total from 0 to 100 in steps
            // of 10. For example, seven flags at 1 give 70. This puts the score on the same 0–100
            // scale as the band levels.
            FormulaData Total       = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10d;   Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar moving average of Total. Unlike Total, it can fall between the steps of 10.
            FormulaData TotalA      = MA(Total, 3d);                                                                     TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The 100-period test occupies the top strip, from band1 (100) to band2 (90). When A50
            // is 1, track1 is the upper level and track2 the lower. When A50 is 0 they swap, so
            // the pair always spans the same two levels.
            FormulaData track1_AR50 = IF(A50 == (FormulaData)1d, band1, band2);    track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == (FormulaData)1d, band2, band1);    track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // FILLRGN shades between the two tracks only on bars where its condition holds.
            // greenAR50 and redAR50 use opposite conditions on the same tracks. Because A50 is
            // always 0 or 1, each bar of the strip gets exactly one of the two brushes.
            FormulaData greenAR50   = base.FILLRGN(A50 == (FormulaData)1d, track1_AR50, track2_AR50);    greenAR50.SetAttrs("Brush#70008000");
            FormulaData redAR50     = base.FILLRGN(A50 == (FormulaData)0d, track1_AR50, track2_AR50);    redAR50.SetAttrs("Brush#70800000");

            // Each following test sits one strip lower: the 90-period test spans band2 to band3,
            // continuing down the bands. Longer EMA lengths are drawn higher on the chart.
            FormulaData track1_AR45 = IF(A45 == (FormulaData)1d, band2, band3);    track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == (FormulaData)1d, band3, band2);    track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData greenAR45   = base.FILLRGN(A45 == (FormulaData)1d, track1_AR45, track2_AR45);    greenAR45.SetAttrs("Brush#70008000");
            FormulaData redAR45     = base.FILLRGN(A45 == (FormulaData)0d, track1_AR45, track2_AR45);    redAR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == (FormulaData)1d, band3, band4);    track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == (FormulaData)1d, band4, band3);    track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData greenAR40   = base.FILLRGN(A40 == (FormulaData)1d, track1_AR40, track2_AR40);    greenAR40.SetAttrs("Brush#70008000");
            FormulaData redAR40     = base.FILLRGN(A40 == (FormulaData)0d, track1_AR40, track2_AR40);    redAR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == (FormulaData)1d, band4, band5);    track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == (FormulaData)1d, band5, band4);    track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData greenAR35   = base.FILLRGN(A35 == (FormulaData)1d, track1_AR35, track2_AR35);    greenAR35.SetAttrs("Brush#70008000");
            FormulaData redAR35     = base.FILLRGN(A35 == (FormulaData)0d, track1_AR35, track2_AR35);    redAR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == (FormulaData)1d, band5, band6);    track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == (FormulaData)1d, band6, band5);    track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData greenAR30   = base.FILLRGN(A30 == (FormulaData)1d, track1_AR30, track2_AR30);    greenAR30.SetAttrs("Brush#70008000");
            FormulaData redAR30     = base.FILLRGN(A30 == (FormulaData)0d, track1_AR30, track2_AR30);    redAR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == (FormulaData)1d, band6, band7);    track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == (FormulaData)1d, band7, band6);    track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData greenAR25   = base.FILLRGN(A25 == (FormulaData)1d, track1_AR25, track2_AR25);    greenAR25.SetAttrs("Brush#70008000");
            FormulaData redAR25     = base.FILLRGN(A25 == (FormulaData)0d, track1_AR25, track2_AR25);    redAR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == (FormulaData)1d, band7, band8);    track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == (FormulaData)1d, band8, band7);    track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData greenAR20   = base.FILLRGN(A20 == (FormulaData)1d, track1_AR20, track2_AR20);    greenAR20.SetAttrs("Brush#70008000");
            FormulaData redAR20     = base.FILLRGN(A20 == (FormulaData)0d, track1_AR20, track2_AR20);    redAR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == (FormulaData)1d, band8, band9);    track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == (FormulaData)1d, band9, band8);    track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData greenAR15   = base.FILLRGN(A15 == (FormulaData)1d, track1_AR15, track2_AR15);    greenAR15.SetAttrs("Brush#70008000");
            FormulaData redAR15     = base.FILLRGN(A15 == (FormulaData)0d, track1_AR15, track2_AR15);    redAR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == (FormulaData)1d, band9, band10);    track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == (FormulaData)1d, band10, band9);    track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData greenAR10   = base.FILLRGN(A10 == (FormulaData)1d, track1_AR10, track2_AR10);    greenAR10.SetAttrs("Brush#70008000");
            FormulaData redAR10     = base.FILLRGN(A10 == (FormulaData)0d, track1_AR10, track2_AR10);    redAR10.SetAttrs("Brush#70800000");

            // The bottom strip, from band10 (10) to band11 (0), holds the 10-period test. Its
            // tracks use the same swap and paired fills as the strips above.
            FormulaData track1_AR5  = IF(A5 == (FormulaData)1d, band10, band11);    track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5  = IF(A5 == (FormulaData)1d, band11, band10);    track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData greenAR5    = base.FILLRGN(A5 == (FormulaData)1d, track1_AR5, track2_AR5);    greenAR5.SetAttrs("Brush#70008000");
            FormulaData redAR5      = base.FILLRGN(A5 == (FormulaData)0d, track1_AR5, track2_AR5);    redAR5.SetAttrs("Brush#70800000");


            // Text display is turned off for all twenty track series. Total, TotalA and the fill
            // series are not passed here and keep their default.
            base.SETTEXTVISIBLE(track1_AR5, false);
            base.SETTEXTVISIBLE(track2_AR5, false);

            base.SETTEXTVISIBLE(track1_AR10, false);
            base.SETTEXTVISIBLE(track2_AR10, false);

            base.SETTEXTVISIBLE(track1_AR15, false);
            base.SETTEXTVISIBLE(track2_AR15, false);

            base.SETTEXTVISIBLE(track1_AR20, false);
            base.SETTEXTVISIBLE(track2_AR20, false);

            base.SETTEXTVISIBLE(track1_AR25, false);
            base.SETTEXTVISIBLE(track2_AR25, false);

            base.SETTEXTVISIBLE(track1_AR30, false);
            base.SETTEXTVISIBLE(track2_AR30, false);

            base.SETTEXTVISIBLE(track1_AR35, false);
            base.SETTEXTVISIBLE(track2_AR35, false);

            base.SETTEXTVISIBLE(track1_AR40, false);
            base.SETTEXTVISIBLE(track2_AR40, false);

            base.SETTEXTVISIBLE(track1_AR45, false);
            base.SETTEXTVISIBLE(track2_AR45, false);

            base.SETTEXTVISIBLE(track1_AR50, false);
            base.SETTEXTVISIBLE(track2_AR50, false);


            // The array order is the order in which the series are handed to the platform. The two
            // score lines come first, then each strip's two tracks and two fills, from the top
            // strip (100-period test) down to the bottom one.
            return new FormulaPackage(new FormulaData[] {
                              Total,
                              TotalA,
                              track1_AR50,
                              track2_AR50,
                              greenAR50,
                              redAR50,
                              track1_AR45,
                              track2_AR45,
                              greenAR45,
                              redAR45,
                              track1_AR40,
                              track2_AR40,
                              greenAR40,
                              redAR40,
                              track1_AR35,
                              track2_AR35,
                              greenAR35,
                              redAR35,
                              track1_AR30,
                              track2_AR30,
                              greenAR30,
                              redAR30,
                              track1_AR25,
                              track2_AR25,
                              greenAR25,
                              redAR25,
                              track1_AR20,
                              track2_AR20,
                              greenAR20,
                              redAR20,
                              track1_AR15,
                              track2_AR15,
                              greenAR15,
                              redAR15,
                              track1_AR10,
                              track2_AR10,
                              greenAR10,
                              redAR10,
                              track1_AR5,
                              track2_AR5,
                              greenAR5,
                              redAR5
                              }, "");
        }

        /// <summary>
        /// Display name of the indicator.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// The description is left as an empty string.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
