/*
 * Builds a chart formula that checks, for ten look-back windows of 10 to 100 bars, whether the
 * summed upward close-to-close moves outweigh the summed downward ones, and draws the result as a
 * stack of horizontal strips. Run first splits each bar's close change into separate gain and loss
 * series. It sums them over each window and reduces each window to an oscillator value from -100
 * to 100, then to a 0/1 flag. The flags drive two outputs: a Total line that counts set flags in
 * steps of 10 with its 3-bar average, and ten 10-unit strips on a fixed 0 to 110 scale. Each strip
 * is filled with one brush when its window's flag is 1 and another when it is 0.
 */
namespace VALLATRO.HK {
    using System.Drawing;
    using JalveVel.Edge.Scripting;

    /// <summary>
    /// ACF13. ORACLE 频带带状图（10-100）
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_10_Thru_100 : FormulaBase {
        /// <summary>
        /// ACF13. ORACLE 频带带状图（10-100）
        /// </summary>
        public HK_Oracle_Bands_Chande_Momentum_Osc_10_Thru_100() : base() { }

        /// <summary>
        /// Computes every series in one pass of chained FormulaData expressions, where each line
        /// reads only series defined above it, so a statement can move only to a point after the
        /// series it reads. The intermediate sums, oscillators and flags are not placed in the
        /// returned package. They reach the output only through the Total, track and fill series
        /// built from them.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // The provider is assigned before any use of base.C, the close series that every later
            // calculation starts from.
            base.DataProvider = DP;
            // inc holds the rise from the previous close when the close went up and 0 otherwise:
            // closes 10 then 12 give 2, and closes 12 then 11 give 0.
            FormulaData inc = IF(base.C > REF(base.C, 1), (base.C - REF(base.C, 1)), (FormulaData)0);
            inc.Name = "inc";
            // dec mirrors inc for falls, stored as a positive size. On each bar at most one of inc
            // and dec is non-zero, and an unchanged close gives 0 in both. Closes 12 then 11 give
            // dec = 1.
            FormulaData dec = IF(REF(base.C, 1) > base.C, (REF(base.C, 1) - base.C), (FormulaData)0);
            dec.Name = "dec";
            // The series suffixed 5 sum over 10 bars, and each later suffix N sums over 2N bars,
            // up to 100 bars for suffix 50. The inc and dec sums in a pair always share the same
            // window length.
            FormulaData sumInc5 = SUM(inc, 10);
            sumInc5.Name = "sumInc5";
            FormulaData sumDec5 = SUM(dec, 10);
            sumDec5.Name = "sumDec5";
            // B5 is (gains - losses) / (gains + losses) * 100, so it stays between -100 (only
            // falls) and 100 (only rises). For gains 6 and losses 2 it is 4 / 8 * 100 = 50. When
            // both sums are 0, as with ten unchanged closes, the IF picks 0 and the division
            // result is not used.
            FormulaData B5 = IF(sumInc5 + sumDec5 == (FormulaData)0, (FormulaData)0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * (FormulaData)100);
            B5.Name = "B5";
            // Same calculation over 20 bars. Each following block changes only the window length,
            // in steps of 10 bars.
            FormulaData sumInc10 = SUM(inc, 20);
            sumInc10.Name = "sumInc10";
            FormulaData sumDec10 = SUM(dec, 20);
            sumDec10.Name = "sumDec10";
            FormulaData B10 = IF(sumInc10 + sumDec10 == (FormulaData)0, (FormulaData)0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * (FormulaData)100);
            B10.Name = "B10";
            FormulaData sumInc15 = SUM(inc, 30);
            sumInc15.Name = "sumInc15";
            FormulaData sumDec15 = SUM(dec, 30);
            sumDec15.Name = "sumDec15";
            FormulaData B15 = IF(sumInc15 + sumDec15 == (FormulaData)0, (FormulaData)0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * (FormulaData)100);
            B15.Name = "B15";
            FormulaData sumInc20 = SUM(inc, 40);
            sumInc20.Name = "sumInc20";
            FormulaData sumDec20 = SUM(dec, 40);
            sumDec20.Name = "sumDec20";
            FormulaData B20 = IF(sumInc20 + sumDec20 == (FormulaData)0, (FormulaData)0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * (FormulaData)100);
            B20.Name = "B20";
            FormulaData sumInc25 = SUM(inc, 50);
            sumInc25.Name = "sumInc25";
            FormulaData sumDec25 = SUM(dec, 50);
            sumDec25.Name = "sumDec25";
            FormulaData B25 = IF(sumInc25 + sumDec25 == (FormulaData)0, (FormulaData)0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * (FormulaData)100);
            B25.Name = "B25";
            FormulaData sumInc30 = SUM(inc, 60);
            sumInc30.Name = "sumInc30";
            FormulaData sumDec30 = SUM(dec, 60);
            sumDec30.Name = "sumDec30";
            FormulaData B30 = IF(sumInc30 + sumDec30 == (FormulaData)0, (FormulaData)0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * (FormulaData)100);
            B30.Name = "B30";
            FormulaData sumInc35 = SUM(inc, 70);
            sumInc35.Name = "sumInc35";
            FormulaData sumDec35 = SUM(dec, 70);
            sumDec35.Name = "sumDec35";
            FormulaData B35 = IF(sumInc35 + sumDec35 == (FormulaData)0, (FormulaData)0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * (FormulaData)100);
            B35.Name = "B35";
            FormulaData sumInc40 = SUM(inc, 80);
            sumInc40.Name = "sumInc40";
            FormulaData sumDec40 = SUM(dec, 80);
            sumDec40.Name = "sumDec40";
            FormulaData B40 = IF(sumInc40 + sumDec40 == (FormulaData)0, (FormulaData)0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * (FormulaData)100);
            B40.Name = "B40";
            FormulaData sumInc45 = SUM(inc, 90);
            sumInc45.Name = "sumInc45";
            FormulaData sumDec45 = SUM(dec, 90);
            sumDec45.Name = "sumDec45";
            FormulaData B45 = IF(sumInc45 + sumDec45 == (FormulaData)0, (FormulaData)0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * (FormulaData)100);
            B45.Name = "B45";
            FormulaData sumInc50 = SUM(inc, 100);
            sumInc50.Name = "sumInc50";
            FormulaData sumDec50 = SUM(dec, 100);
            sumDec50.Name = "sumDec50";
            FormulaData B50 = IF(sumInc50 + sumDec50 == (FormulaData)0, (FormulaData)0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * (FormulaData)100);
            B50.Name = "B50";
            // Each A flag is 1 when its oscillator is at or above 0 and 0 when below. A flat
            // window, where B was forced to 0, therefore counts as 1. B5 = 50 gives 1 and B5 =
            // -0.5 gives 0.
            FormulaData A5 = IF(B5 >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A5.Name = "A5";
            FormulaData A10 = IF(B10 >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A10.Name = "A10";
            FormulaData A15 = IF(B15 >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A15.Name = "A15";
            FormulaData A20 = IF(B20 >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A20.Name = "A20";
            FormulaData A25 = IF(B25 >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A25.Name = "A25";
            FormulaData A30 = IF(B30 >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A30.Name = "A30";
            FormulaData A35 = IF(B35 >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A35.Name = "A35";
            FormulaData A40 = IF(B40 >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A40.Name = "A40";
            FormulaData A45 = IF(B45 >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A45.Name = "A45";
            FormulaData A50 = IF(B50 >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A50.Name = "A50";
            // Highest, Lowest and Width set the drawing scale only. The band lines below are
            // constants and do not depend on price data.
            FormulaData Highest = (FormulaData)110;
            Highest.Name = "Highest";
            FormulaData Lowest = (FormulaData)0;
            Lowest.Name = "Lowest";
            FormulaData Width = (FormulaData)11;
            Width.Name = "Width";
            // BandWidth is (110 - 0) / 11 = 10, so band1 to band11 step down by 10: band1 = 100,
            // band2 = 90, and so on to band11 = 0. Changing any of these three constants moves
            // every band, track and filled strip together.
            FormulaData BandWidth = (Highest - Lowest) / Width;
            BandWidth.Name = "BandWidth";
            // Each band is the previous one minus BandWidth, so these lines depend on their order.
            // band1 is the top edge of the 100-bar strip and band11 the bottom edge of the 10-bar
            // strip.
            FormulaData band1 = (Highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Total counts how many of the ten flags are 1 and multiplies by 10, giving 0 to 100
            // on the same scale as the bands. Seven windows at or above zero give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10; Total.Name = "Total"; Total.SetAttrs("width3,ColorBlack");
            // TotalA is a 3-bar moving average of Total: Totals of 60, 80 and 70 on the last three
            // bars give 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // The 100-bar window's strip lies between band1 (100) and band2 (90). When A50 is 1,
            // track1 is the upper edge and track2 the lower; when A50 is 0 the two swap. The pair
            // always spans the same 90 to 100 strip, and only which series carries which edge
            // follows the flag.
            FormulaData track1_AR50 = IF(A50 == (FormulaData)1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == (FormulaData)1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills cover the same strip under opposite conditions, A50 == 1 and A50 == 0.
            // Since A50 is always 0 or 1, exactly one of the two brushes applies on each bar. The
            // b fill goes with a flag of 1 and the r fill with a flag of 0.
            FormulaData filAR50b = base.FILLRGN(A50 == (FormulaData)1, track1_AR50, track2_AR50); filAR50b.SetAttrs("extendLR,Brush#70008000");
            FormulaData filAR50r = base.FILLRGN(A50 == (FormulaData)0, track1_AR50, track2_AR50); filAR50r.SetAttrs("extendLR,Brush#70800000");

            // Each shorter window repeats the same two tracks and two fills one strip lower. The
            // 90-bar window uses 80 to 90, and so on, so the strips run from the longest window at
            // the top to the shortest at the bottom.
            FormulaData track1_AR45 = IF(A45 == (FormulaData)1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == (FormulaData)1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData filAR45b = base.FILLRGN(A45 == (FormulaData)1, track1_AR45, track2_AR45);
            filAR45b.SetAttrs("extendLR,Brush#70008000");
            FormulaData filAR45r = base.FILLRGN(A45 == (FormulaData)0, track1_AR45, track2_AR45);
            filAR45r.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == (FormulaData)1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == (FormulaData)1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData filAR40b = base.FILLRGN(A40 == (FormulaData)1, track1_AR40, track2_AR40); filAR40b.SetAttrs("extendLR,Brush#70008000");
            FormulaData filAR40r = base.FILLRGN(A40 == (FormulaData)0, track1_AR40, track2_AR40); filAR40r.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == (FormulaData)1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == (FormulaData)1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData filAR35b = base.FILLRGN(A35 == (FormulaData)1, track1_AR35, track2_AR35); filAR35b.SetAttrs("extendLR,Brush#70008000");
            FormulaData filAR35r = base.FILLRGN(A35 == (FormulaData)0, track1_AR35, track2_AR35); filAR35r.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == (FormulaData)1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == (FormulaData)1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData filAR30b = base.FILLRGN(A30 == (FormulaData)1, track1_AR30, track2_AR30); filAR30b.SetAttrs("extendLR,Brush#70008000");
            FormulaData filAR30r = base.FILLRGN(A30 == (FormulaData)0, track1_AR30, track2_AR30); filAR30r.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == (FormulaData)1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == (FormulaData)1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData filAR25b = base.FILLRGN(A25 == (FormulaData)1, track1_AR25, track2_AR25); filAR25b.SetAttrs("extendLR,Brush#70008000");
            FormulaData filAR25r = base.FILLRGN(A25 == (FormulaData)0, track1_AR25, track2_AR25); filAR25r.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == (FormulaData)1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == (FormulaData)1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData filAR20b = base.FILLRGN(A20 == (FormulaData)1, track1_AR20, track2_AR20); filAR20b.SetAttrs("extendLR,Brush#70008000");
            FormulaData filAR20r = base.FILLRGN(A20 == (FormulaData)0, track1_AR20, track2_AR20); filAR20r.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == (FormulaData)1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == (FormulaData)1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData filAR15b = base.FILLRGN(A15 == (FormulaData)1, track1_AR15, track2_AR15); filAR15b.SetAttrs("extendLR,Brush#70008000");
            FormulaData filAR15r = base.FILLRGN(A15 == (FormulaData)0, track1_AR15, track2_AR15); filAR15r.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == (FormulaData)1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == (FormulaData)1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData filAR10b = base.FILLRGN(A10 == (FormulaData)1, track1_AR10, track2_AR10); filAR10b.SetAttrs("extendLR,Brush#70008000");
            FormulaData filAR10r = base.FILLRGN(A10 == (FormulaData)0, track1_AR10, track2_AR10); filAR10r.SetAttrs("extendLR,Brush#70800000");

            // The 10-bar window, flagged by A5, takes the bottom strip from band10 (10) to band11
            // (0).
            FormulaData track1_AR5 = IF(A5 == (FormulaData)1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == (FormulaData)1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData filAR5b = base.FILLRGN(A5 == (FormulaData)1, track1_AR5, track2_AR5); filAR5b.SetAttrs("extendLR,Brush#70008000");
            FormulaData filAR5r = base.FILLRGN(A5 == (FormulaData)0, track1_AR5, track2_AR5); filAR5r.SetAttrs("extendLR,Brush#70800000");

            // All twenty track series are passed to SETTEXTVISIBLE with false, one call per track.
            // A track added above would need its own call here to be handled the same way.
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

            // The package holds Total and TotalA first, then for each window from 100 bars down to
            // 10 its track1, track2, b fill and r fill, for 42 series in all. An empty string is
            // passed as the second argument.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, filAR50b, filAR50r, track1_AR45, track2_AR45, filAR45b, filAR45r, track1_AR40, track2_AR40, filAR40b, filAR40r, track1_AR35, track2_AR35, filAR35b, filAR35r, track1_AR30, track2_AR30, filAR30b, filAR30r, track1_AR25, track2_AR25, filAR25b, filAR25r, track1_AR20, track2_AR20, filAR20b, filAR20r, track1_AR15, track2_AR15, filAR15b, filAR15r, track1_AR10, track2_AR10, filAR10b, filAR10r, track1_AR5, track2_AR5, filAR5b, filAR5r }, "");
        }

        /// <summary>
        /// 公式描述，展示在 T+0 行情界面右下角。
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        /// <summary>
        /// 公式描述，展示在公式编辑中提示。
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
