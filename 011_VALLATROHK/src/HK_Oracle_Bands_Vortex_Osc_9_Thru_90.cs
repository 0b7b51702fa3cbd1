/*
 * Computes ten vortex-style oscillators over windows of 9 to 90 bars and turns each one's sign
 * into a 0/1 flag. It plots the flags as a stack of ten horizontal strips on a fixed 0–100 scale,
 * together with a count line and its short moving average. Run builds every series in one pass
 * from the price data it is given: true-range sums, then the plus and minus ratios, then their
 * difference, then the flags, and finally the strip boundaries and fills. Only the count lines,
 * the strip tracks and the strip fills are returned to the host.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_9_Thru_90 : FormulaBase
    {
        public HK_Oracle_Bands_Vortex_Osc_9_Thru_90()
        {
        }
        /// <summary>
        /// Each derived series is built from the ones before it. The trSum, Vtx, OST and A series
        /// are intermediate steps, and only the package assembled at the end is handed back. No
        /// fields are written apart from the inherited DataProvider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is assigned before any of the series expressions below are built.
            DataProvider = DP;
            // The numbers in the names run 5 to 50 in steps of 5, while the windows run 9 to 90 in
            // steps of 9. The window is always 9 × (name number / 5), so trSum25 uses 45 bars and
            // trSum50 uses 90.
            FormulaData trSum5 = SUM(ATR(1), 9);
            trSum5.Name = "trSum5";
            // When the 9-bar true-range sum is zero (a flat stretch) the IF gives 0, the division
            // by trSum5 included.
            FormulaData VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 9) / trSum5);
            VtxP5.Name = "VtxP5";
            VtxP5.SetAttrs("ColorGreen");
            // VtxM5 mirrors VtxP5 with the roles of high and low swapped: it measures the current
            // low against the previous bar's high. Worked example: if the nine |HIGH − prior LOW|
            // values sum to 18, the nine |LOW − prior HIGH| values sum to 15, and trSum5 is 12,
            // then VtxP5 = 1.5 and VtxM5 = 1.25.
            FormulaData VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 9) / trSum5);
            VtxM5.Name = "VtxM5";
            VtxM5.SetAttrs("ColorRed");
            // OST5 is positive when upward movement outweighs downward movement over the window.
            // Continuing the example, 1.5 − 1.25 gives 0.25. On a flat stretch both ratios are
            // forced to 0, so OST5 is exactly 0.
            FormulaData OST5 = VtxP5 - VtxM5;
            OST5.Name = "OST5";
            OST5.SetAttrs("Colorstick");
            // The same three-series block repeats for each window. The window length is written
            // literally in three places per block (trSum, VtxP and VtxM), so changing one window
            // means editing all three SUM calls, or the ratios stop sharing a denominator window.
            FormulaData trSum10 = SUM(ATR(1), 18);
            trSum10.Name = "trSum10";
            FormulaData VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 18) / trSum10);
            VtxP10.Name = "VtxP10";
            VtxP10.SetAttrs("ColorGreen");
            FormulaData VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 18) / trSum10);
            VtxM10.Name = "VtxM10";
            VtxM10.SetAttrs("ColorRed");
            FormulaData OST10 = VtxP10 - VtxM10;
            OST10.Name = "OST10";
            OST10.SetAttrs("Colorstick");
            FormulaData trSum15 = SUM(ATR(1), 27);
            trSum15.Name = "trSum15";
            FormulaData VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 27) / trSum15);
            VtxP15.Name = "VtxP15";
            VtxP15.SetAttrs("ColorGreen");
            FormulaData VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 27) / trSum15);
            VtxM15.Name = "VtxM15";
            VtxM15.SetAttrs("ColorRed");
            FormulaData OST15 = VtxP15 - VtxM15;
            OST15.Name = "OST15";
            OST15.SetAttrs("Colorstick");
            FormulaData trSum20 = SUM(ATR(1), 36);
            trSum20.Name = "trSum20";
            FormulaData VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 36) / trSum20);
            VtxP20.Name = "VtxP20";
            VtxP20.SetAttrs("ColorGreen");
            FormulaData VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 36) / trSum20);
            VtxM20.Name = "VtxM20";
            VtxM20.SetAttrs("ColorRed");
            FormulaData OST20 = VtxP20 - VtxM20;
            OST20.Name = "OST20";
            OST20.SetAttrs("Colorstick");
            FormulaData trSum25 = SUM(ATR(1), 45);
            trSum25.Name = "trSum25";
            FormulaData VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 45) / trSum25);
            VtxP25.Name = "VtxP25";
            VtxP25.SetAttrs("ColorGreen");
            FormulaData VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 45) / trSum25);
            VtxM25.Name = "VtxM25";
            VtxM25.SetAttrs("ColorRed");
            FormulaData OST25 = VtxP25 - VtxM25;
            OST25.Name = "OST25";
            OST25.SetAttrs("Colorstick");
            FormulaData trSum30 = SUM(ATR(1), 54);
            trSum30.Name = "trSum30";
            FormulaData VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 54) / trSum30);
            VtxP30.Name = "VtxP30";
            VtxP30.SetAttrs("ColorGreen");
            FormulaData VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 54) / trSum30);
            VtxM30.Name = "VtxM30";
            VtxM30.SetAttrs("ColorRed");
            FormulaData OST30 = VtxP30 - VtxM30;
            OST30.Name = "OST30";
            OST30.SetAttrs("Colorstick");
            FormulaData trSum35 = SUM(ATR(1), 63);
            trSum35.Name = "trSum35";
            FormulaData VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 63) / trSum35);
            VtxP35.Name = "VtxP35";
            VtxP35.SetAttrs("ColorGreen");
            FormulaData VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 63) / trSum35);
            VtxM35.Name = "VtxM35";
            VtxM35.SetAttrs("ColorRed");
            FormulaData OST35 = VtxP35 - VtxM35;
            OST35.Name = "OST35";
            OST35.SetAttrs("Colorstick");
            FormulaData trSum40 = SUM(ATR(1), 72);
            trSum40.Name = "trSum40";
            FormulaData VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 72) / trSum40);
            VtxP40.Name = "VtxP40";
            VtxP40.SetAttrs("ColorGreen");
            FormulaData VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 72) / trSum40);
            VtxM40.Name = "VtxM40";
            VtxM40.SetAttrs("ColorRed");
            FormulaData OST40 = VtxP40 - VtxM40;
            OST40.Name = "OST40";
            OST40.SetAttrs("Colorstick");
            FormulaData trSum45 = SUM(ATR(1), 81);
            trSum45.Name = "trSum45";
            FormulaData VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 81) / trSum45);
            VtxP45.Name = "VtxP45";
            VtxP45.SetAttrs("ColorGreen");
            FormulaData VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 81) / trSum45);
            VtxM45.Name = "VtxM45";
            VtxM45.SetAttrs("ColorRed");
            FormulaData OST45 = VtxP45 - VtxM45;
            OST45.Name = "OST45";
            OST45.SetAttrs("Colorstick");
            // This is the last and longest block, at 90 bars. It feeds A50 and the topmost strip.
            FormulaData trSum50 = SUM(ATR(1), 90);
            trSum50.Name = "trSum50";
            FormulaData VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 90) / trSum50);
            VtxP50.Name = "VtxP50";
            VtxP50.SetAttrs("ColorGreen");
            FormulaData VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 90) / trSum50);
            VtxM50.Name = "VtxM50";
            VtxM50.SetAttrs("ColorRed");
            FormulaData OST50 = VtxP50 - VtxM50;
            OST50.Name = "OST50";
            OST50.SetAttrs("Colorstick");
            // These three constants set the strip geometry. BandWidth works out to (110 − 0) / 11
            // = 10, so the stack covers 0 to 100, which is the same range as Total.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band is 10 below the previous one, so band k = 110 − 10k. That gives band1 =
            // 100, band2 = 90, and so on down to band11 = 0. The eleven boundaries enclose ten
            // strips, one per flag.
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
            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";
            // A flag is 1 when its OST is zero or positive. This means the flat-stretch case,
            // where the IF forces both ratios to 0, counts as 1 rather than 0.
            FormulaData A5 = IF((OST5 >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF((OST10 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((OST15 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((OST20 >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((OST25 >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((OST30 >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((OST35 >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((OST40 >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((OST45 >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF((OST50 >= 0), 1, 0);
            A50.Name = "A50";
            // Total counts the non-negative flags and scales by 10, so it moves in steps of 10
            // from 0 to 100. For example, with seven of the ten OST series at or above zero, Total
            // = 70. That level falls at the top of the strip band4..band3, which is the A40 strip.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the 3-bar average of Total. For example, Totals of 60, 70 and 80 on
            // consecutive bars give 70. Because of the averaging, it can sit between the multiples
            // of 10.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Strips are assigned from the top down by window length. A50 (90 bars) sits between
            // band2 and band1, which is 90 to 100, and each shorter window sits one strip lower.
            // A5 ends up between band11 and band10, which is 0 to 10.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // Both tracks always take their values from the same two bands, band1 and band2. The
            // flag only decides which of the two is track1 and which is track2, so the strip being
            // bounded stays the same 10-unit span on every bar.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two FILLRGN conditions are complementary because A50 is only ever 0 or 1. On
            // each bar exactly one of AR50 and AR50_ fills the strip. The first brush string
            // applies where OST50 is non-negative and the second where it is negative.
            FormulaData AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            AR50.SetAttrs("Brush#70008000");
            FormulaData AR50_ = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            AR50_.SetAttrs("Brush#70800000");
            // This is the same pattern one strip lower, bounded by band3 and band2. Each row's IF,
            // FILLRGN pair and band indices must stay aligned: if a band number is changed in only
            // one of the track series, the two tracks stop bounding a single strip.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AR45.SetAttrs("Brush#70008000");
            FormulaData AR45_ = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            AR45_.SetAttrs("Brush#70800000");
            // This is the A40 row, spanning band4 to band3, which is 70 to 80. The rows below
            // continue downward in 10-unit steps.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AR40.SetAttrs("Brush#70008000");
            FormulaData AR40_ = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            AR40_.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AR35.SetAttrs("Brush#70008000");
            FormulaData AR35_ = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            AR35_.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AR30.SetAttrs("Brush#70008000");
            FormulaData AR30_ = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            AR30_.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AR25.SetAttrs("Brush#70008000");
            FormulaData AR25_ = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            AR25_.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AR20.SetAttrs("Brush#70008000");
            FormulaData AR20_ = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AR20_.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AR15.SetAttrs("Brush#70008000");
            FormulaData AR15_ = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AR15_.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AR10.SetAttrs("Brush#70008000");
            FormulaData AR10_ = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AR10_.SetAttrs("Brush#70800000");
            // The A5 row, from the shortest 9-bar window, is the bottom strip and the only one
            // reaching down to the lowest boundary of 0. Adding another row would need a band12,
            // or a change to width, highest or lowest.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AR5.SetAttrs("Brush#70008000");
            FormulaData AR5_ = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AR5_.SetAttrs("Brush#70800000");
            // Text visibility is switched off for all twenty track series, two per row. The fill
            // series, Total and TotalA are not passed to SETTEXTVISIBLE.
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
            // The package holds 42 series: Total and TotalA, then four series per row (track1,
            // track2, fill for a non-negative flag, fill for a negative flag). The rows run from
            // A50 down to A5. Series built earlier, such as the bands, OST and A values, are not
            // included in the package.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50, AR50_, track1_AR45, track2_AR45, AR45, AR45_, track1_AR40, track2_AR40, AR40, AR40_, track1_AR35, track2_AR35, AR35, AR35_, track1_AR30, track2_AR30, AR30, AR30_, track1_AR25, track2_AR25, AR25, AR25_, track1_AR20, track2_AR20, AR20, AR20_, track1_AR15, track2_AR15, AR15, AR15_, track1_AR10, track2_AR10, AR10, AR10_, track1_AR5, track2_AR5, AR5, AR5_ }, "");
        }
        /// <summary>
        /// This is the display name reported to the host.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
