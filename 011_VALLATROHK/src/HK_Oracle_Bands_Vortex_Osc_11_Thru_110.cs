/*
 * Draws ten Vortex-style oscillators, with look-back windows from 11 to 110 bars in steps of 11,
 * as a stacked strip of colored bands, plus a score of how many windows point up. For each window,
 * Run sums |HIGH − previous LOW| and |LOW − previous HIGH| over the window and divides each by a
 * rolling sum of ATR(1), giving a plus line and a minus line whose difference sets a 0/1 flag per
 * bar. The ten flags feed two outputs. Total counts the non-negative windows, scaled to 0–100, and
 * has a 3-bar average. The strip places each window on its own 10-unit band between 0 and 100 and
 * fills that band with one of two brushes according to the flag. Every series is built inside one
 * Run call and returned in a fixed order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula registered under the "HK" user category; all state lives in locals of Run, so each
    /// call recomputes every series from the provider it is given.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_11_Thru_110 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Vortex_Osc_11_Thru_110()
        {
        }

        /// <summary>
        /// Builds every series from the supplied provider and returns only Total, TotalA and the
        /// band tracks and fills; the plus, minus and difference lines are intermediate and not
        /// part of the package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because HIGH, LOW, CLOSE and the functions
            // below are computed as members of this formula against its provider.
            DataProvider = DP;

            // Denominator for the 11-bar window: the rolling 11-bar sum of ATR(1). Each later
            // block repeats this pattern with a larger window.
            FormulaData trSum5 = SUM(ATR(1), 11);
            trSum5.Name = @"trSum5";

            // Plus line for the 11-bar window. Where the ATR sum is 0, the result is 0 instead of
            // the ratio. Example: a sum of |HIGH − previous LOW| of 33 over an ATR sum of 22 gives
            // 1.5.
            FormulaData VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 11) / trSum5);
            VtxP5.Name = @"VtxP5";
            VtxP5.SetAttrs("ColorGreen");

            // Minus line: the same ratio, built from |LOW − previous HIGH| and using the same ATR
            // denominator, so plus and minus are directly comparable.
            FormulaData VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 11) / trSum5);
            VtxM5.Name = @"VtxM5";
            VtxM5.SetAttrs("ColorRed");

            // Positive when upward reach outweighs downward reach over the window. For example,
            // plus 1.2 and minus 0.9 give 0.3. Only the sign of this value is used further down.
            FormulaData OST5 = VtxP5 - VtxM5;
            OST5.Name = @"OST5";
            OST5.SetAttrs("Colorstick");

            // The 22-bar window repeats the 11-bar block exactly. The remaining blocks raise the
            // window by 11 each time up to 110; a block's name suffix is not the window length.
            FormulaData trSum10 = SUM(ATR(1), 22);
            trSum10.Name = @"trSum10";

            FormulaData VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 22) / trSum10);
            VtxP10.Name = @"VtxP10";
            VtxP10.SetAttrs("ColorGreen");

            FormulaData VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 22) / trSum10);
            VtxM10.Name = @"VtxM10";
            VtxM10.SetAttrs("ColorRed");

            FormulaData OST10 = VtxP10 - VtxM10;
            OST10.Name = @"OST10";
            OST10.SetAttrs("Colorstick");

            FormulaData trSum15 = SUM(ATR(1), 33);
            trSum15.Name = @"trSum15";

            FormulaData VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 33) / trSum15);
            VtxP15.Name = @"VtxP15";
            VtxP15.SetAttrs("ColorGreen");

            FormulaData VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 33) / trSum15);
            VtxM15.Name = @"VtxM15";
            VtxM15.SetAttrs("ColorRed");

            FormulaData OST15 = VtxP15 - VtxM15;
            OST15.Name = @"OST15";
            OST15.SetAttrs("Colorstick");

            FormulaData trSum20 = SUM(ATR(1), 44);
            trSum20.Name = @"trSum20";

            FormulaData VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 44) / trSum20);
            VtxP20.Name = @"VtxP20";
            VtxP20.SetAttrs("ColorGreen");

            FormulaData VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 44) / trSum20);
            VtxM20.Name = @"VtxM20";
            VtxM20.SetAttrs("ColorRed");

            FormulaData OST20 = VtxP20 - VtxM20;
            OST20.Name = @"OST20";
            OST20.SetAttrs("Colorstick");

            FormulaData trSum25 = SUM(ATR(1), 55);
            trSum25.Name = @"trSum25";

            FormulaData VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 55) / trSum25);
            VtxP25.Name = @"VtxP25";
            VtxP25.SetAttrs("ColorGreen");

            FormulaData VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 55) / trSum25);
            VtxM25.Name = @"VtxM25";
            VtxM25.SetAttrs("ColorRed");

            FormulaData OST25 = VtxP25 - VtxM25;
            OST25.Name = @"OST25";
            OST25.SetAttrs("Colorstick");

            FormulaData trSum30 = SUM(ATR(1), 66);
            trSum30.Name = @"trSum30";

            FormulaData VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 66) / trSum30);
            VtxP30.Name = @"VtxP30";
            VtxP30.SetAttrs("ColorGreen");

            FormulaData VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 66) / trSum30);
            VtxM30.Name = @"VtxM30";
            VtxM30.SetAttrs("ColorRed");

            FormulaData OST30 = VtxP30 - VtxM30;
            OST30.Name = @"OST30";
            OST30.SetAttrs("Colorstick");

            FormulaData trSum35 = SUM(ATR(1), 77);
            trSum35.Name = @"trSum35";

            FormulaData VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 77) / trSum35);
            VtxP35.Name = @"VtxP35";
            VtxP35.SetAttrs("ColorGreen");

            FormulaData VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 77) / trSum35);
            VtxM35.Name = @"VtxM35";
            VtxM35.SetAttrs("ColorRed");

            FormulaData OST35 = VtxP35 - VtxM35;
            OST35.Name = @"OST35";
            OST35.SetAttrs("Colorstick");

            FormulaData trSum40 = SUM(ATR(1), 88);
            trSum40.Name = @"trSum40";

            FormulaData VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 88) / trSum40);
            VtxP40.Name = @"VtxP40";
            VtxP40.SetAttrs("ColorGreen");

            FormulaData VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 88) / trSum40);
            VtxM40.Name = @"VtxM40";
            VtxM40.SetAttrs("ColorRed");

            FormulaData OST40 = VtxP40 - VtxM40;
            OST40.Name = @"OST40";
            OST40.SetAttrs("Colorstick");

            FormulaData trSum45 = SUM(ATR(1), 99);
            trSum45.Name = @"trSum45";

            FormulaData VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 99) / trSum45);
            VtxP45.Name = @"VtxP45";
            VtxP45.SetAttrs("ColorGreen");

            FormulaData VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 99) / trSum45);
            VtxM45.Name = @"VtxM45";
            VtxM45.SetAttrs("ColorRed");

            FormulaData OST45 = VtxP45 - VtxM45;
            OST45.Name = @"OST45";
            OST45.SetAttrs("Colorstick");

            // The last and longest window, 110 bars. Its flag A50 is drawn on the topmost band.
            FormulaData trSum50 = SUM(ATR(1), 110);
            trSum50.Name = @"trSum50";

            FormulaData VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 110) / trSum50);
            VtxP50.Name = @"VtxP50";
            VtxP50.SetAttrs("ColorGreen");

            FormulaData VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 110) / trSum50);
            VtxM50.Name = @"VtxM50";
            VtxM50.SetAttrs("ColorRed");

            FormulaData OST50 = VtxP50 - VtxM50;
            OST50.Name = @"OST50";
            OST50.SetAttrs("Colorstick");

            // Together with lowest and highest, this defines the grid. BandWidth = (110 − 0) / 11
            // = 10.
            FormulaData width = 11;
            width.Name = @"width";

            FormulaData lowest = 0;
            lowest.Name = @"lowest";

            FormulaData highest = 110;
            highest.Name = @"highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = @"BandWidth";

            // The bands step down from the top by BandWidth: band1 = 100, band2 = 90, and so on to
            // band11 = 0. Each adjacent pair encloses one window's strip.
            FormulaData band1 = highest - BandWidth;
            band1.Name = @"band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth;
            band2.Name = @"band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth;
            band3.Name = @"band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth;
            band4.Name = @"band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - BandWidth;
            band5.Name = @"band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - BandWidth;
            band6.Name = @"band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth;
            band7.Name = @"band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - BandWidth;
            band8.Name = @"band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - BandWidth;
            band9.Name = @"band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - BandWidth;
            band10.Name = @"band10";
            band10.SetAttrs("Width2,ColorBlack");

            // band11 reaches lowest (0), so the eleven levels bound exactly ten strips, one per
            // window.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = @"band11";
            band11.SetAttrs("Width2,ColorBlack");

            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = @"TYP";

            // The flag is 1 when the 11-bar difference is zero or positive, otherwise 0. A tie at
            // exactly 0 counts as up.
            FormulaData A5 = IF((OST5 >= 0), 1, 0);
            A5.Name = @"A5";

            FormulaData A10 = IF((OST10 >= 0), 1, 0);
            A10.Name = @"A10";

            FormulaData A15 = IF((OST15 >= 0), 1, 0);
            A15.Name = @"A15";

            FormulaData A20 = IF((OST20 >= 0), 1, 0);
            A20.Name = @"A20";

            FormulaData A25 = IF((OST25 >= 0), 1, 0);
            A25.Name = @"A25";

            FormulaData A30 = IF((OST30 >= 0), 1, 0);
            A30.Name = @"A30";

            FormulaData A35 = IF((OST35 >= 0), 1, 0);
            A35.Name = @"A35";

            FormulaData A40 = IF((OST40 >= 0), 1, 0);
            A40.Name = @"A40";

            FormulaData A45 = IF((OST45 >= 0), 1, 0);
            A45.Name = @"A45";

            FormulaData A50 = IF((OST50 >= 0), 1, 0);
            A50.Name = @"A50";

            // Counts how many of the ten windows are flagged up and multiplies by 10, so Total
            // runs from 0 to 100 and lines up with the band grid. Example: seven flagged windows
            // give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = @"Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A 3-bar moving average of Total. For example, Totals of 60, 70 and 80 average to 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = @"TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The 110-bar window occupies the strip between band1 (100) and band2 (90). When the
            // flag is 1, track1 takes the upper level and track2 the lower; when it is 0 they
            // swap.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = @"track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            // Always the opposite level from track1, so the two tracks together always span the
            // same 90–100 strip whatever the flag.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = @"track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Fills the strip with the first brush on bars where the 110-bar flag is 1.
            FormulaData ARrgn50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            ARrgn50.SetAttrs("Brush#70008000");

            // Uses the same two tracks with the opposite condition and the second brush. Because
            // the flag is only ever 0 or 1, each bar gets exactly one of the two fills.
            FormulaData ARrgn50_down = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            ARrgn50_down.SetAttrs("Brush#70800000");

            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = @"track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = @"track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData ARrgn45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            ARrgn45.SetAttrs("Brush#70008000");

            FormulaData ARrgn45_down = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            ARrgn45_down.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = @"track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = @"track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData ARrgn40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            ARrgn40.SetAttrs("Brush#70008000");

            FormulaData ARrgn40_down = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            ARrgn40_down.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = @"track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = @"track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData ARrgn35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            ARrgn35.SetAttrs("Brush#70008000");

            FormulaData ARrgn35_down = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            ARrgn35_down.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = @"track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = @"track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData ARrgn30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            ARrgn30.SetAttrs("Brush#70008000");

            FormulaData ARrgn30_down = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            ARrgn30_down.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = @"track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = @"track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData ARrgn25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            ARrgn25.SetAttrs("Brush#70008000");

            FormulaData ARrgn25_down = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            ARrgn25_down.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = @"track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = @"track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData ARrgn20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            ARrgn20.SetAttrs("Brush#70008000");

            FormulaData ARrgn20_down = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            ARrgn20_down.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = @"track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = @"track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData ARrgn15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            ARrgn15.SetAttrs("Brush#70008000");

            FormulaData ARrgn15_down = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            ARrgn15_down.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = @"track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = @"track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData ARrgn10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            ARrgn10.SetAttrs("Brush#70008000");

            FormulaData ARrgn10_down = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            ARrgn10_down.SetAttrs("Brush#70800000");

            // The 11-bar window sits at the bottom, between band10 (10) and band11 (0). The
            // windows therefore stack upward by length, in the reverse order of their flags in
            // Total.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = @"track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = @"track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData ARrgn5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            ARrgn5.SetAttrs("Brush#70008000");

            FormulaData ARrgn5_down = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            ARrgn5_down.SetAttrs("Brush#70800000");

            // SETTEXTVISIBLE is called with false for each of the twenty track series. They stay
            // in the package so the fills have edges to span.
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

            // Order of the output: Total and TotalA first, then for each window from 110 bars down
            // to 11 its track1, track2, up-fill and down-fill. Each group of four must stay
            // together and in this order to match the top-to-bottom layout.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, ARrgn50, ARrgn50_down, track1_AR45, track2_AR45, ARrgn45, ARrgn45_down, track1_AR40, track2_AR40, ARrgn40, ARrgn40_down, track1_AR35, track2_AR35, ARrgn35, ARrgn35_down, track1_AR30, track2_AR30, ARrgn30, ARrgn30_down, track1_AR25, track2_AR25, ARrgn25, ARrgn25_down, track1_AR20, track2_AR20, ARrgn20, ARrgn20_down, track1_AR15, track2_AR15, ARrgn15, ARrgn15_down, track1_AR10, track2_AR10, ARrgn10, ARrgn10_down, track1_AR5, track2_AR5, ARrgn5, ARrgn5_down }, "");
        }

        /// <summary>
        /// The display name the platform shows for this formula.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// Returns an empty description string.
        /// </summary>
        public override string Description { get { return @""; } }
    }
}
