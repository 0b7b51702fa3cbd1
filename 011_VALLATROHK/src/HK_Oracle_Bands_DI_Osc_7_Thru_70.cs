/*
 * Scores price trend over ten lookback lengths, 7 through 70 bars in steps of 7. For each length
 * it takes the spread between the plus and minus directional indicators and turns it into a 1 or
 * 0, depending on whether the spread is at least zero. The ten flags are summed and scaled into a
 * 0–100 total, which is also smoothed by a short moving average. Each flag also drives one
 * horizontal row of a strip drawn between fixed band levels from 100 down to 0. Run builds all
 * series in one pass and returns the plotted ones as a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator listed under the "HK" category. It keeps no fields, so all state lives in the
    /// series built inside each Run call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_7_Thru_70 : FormulaBase
    {

        public HK_Oracle_Bands_DI_Osc_7_Thru_70()
        {
        }

        /// <summary>
        /// Builds every series from the high, low and close data of DP and returns only the
        /// drawable ones. The oscillators, flags and band levels are computed here but are not part
        /// of the result.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any HIGH, LOW or CLOSE reference below, so all ten spreads are read
            // from the provider passed in.
            DataProvider = DP;
            // Each spread is PDI minus MDI at the same length. Periods run 7, 14, ..., 70 while
            // the variable suffixes run 5 to 50, so the suffix is not the period: DIOsc5 uses 7
            // bars and DIOsc50 uses 70.
            FormulaData DIOsc5 = PDI(HIGH, LOW, CLOSE, 7) - MDI(HIGH, LOW, CLOSE, 7); DIOsc5.Name = "DIOsc5";
            FormulaData DIOsc10 = PDI(HIGH, LOW, CLOSE, 14) - MDI(HIGH, LOW, CLOSE, 14); DIOsc10.Name = "DIOsc10";
            FormulaData DIOsc15 = PDI(HIGH, LOW, CLOSE, 21) - MDI(HIGH, LOW, CLOSE, 21); DIOsc15.Name = "DIOsc15";
            FormulaData DIOsc20 = PDI(HIGH, LOW, CLOSE, 28) - MDI(HIGH, LOW, CLOSE, 28); DIOsc20.Name = "DIOsc20";
            FormulaData DIOsc25 = PDI(HIGH, LOW, CLOSE, 35) - MDI(HIGH, LOW, CLOSE, 35); DIOsc25.Name = "DIOsc25";
            FormulaData DIOsc30 = PDI(HIGH, LOW, CLOSE, 42) - MDI(HIGH, LOW, CLOSE, 42); DIOsc30.Name = "DIOsc30";
            FormulaData DIOsc35 = PDI(HIGH, LOW, CLOSE, 49) - MDI(HIGH, LOW, CLOSE, 49); DIOsc35.Name = "DIOsc35";
            FormulaData DIOsc40 = PDI(HIGH, LOW, CLOSE, 56) - MDI(HIGH, LOW, CLOSE, 56); DIOsc40.Name = "DIOsc40";
            FormulaData DIOsc45 = PDI(HIGH, LOW, CLOSE, 63) - MDI(HIGH, LOW, CLOSE, 63); DIOsc45.Name = "DIOsc45";
            FormulaData DIOsc50 = PDI(HIGH, LOW, CLOSE, 70) - MDI(HIGH, LOW, CLOSE, 70); DIOsc50.Name = "DIOsc50";
            // A zero spread counts as 1 because the test is >= 0, so a bar where the plus and
            // minus indicators are equal scores as positive.
            FormulaData A5 = IF(DIOsc5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(DIOsc10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(DIOsc15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(DIOsc20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(DIOsc25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(DIOsc30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(DIOsc35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(DIOsc40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(DIOsc45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(DIOsc50 >= 0, 1, 0); A50.Name = "A50";
            // Sum of ten 0/1 flags times 10, so Total is always one of 0, 10, ..., 100. For
            // example, seven non-negative spreads give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, plotted with it. It can fall between the steps:
            // values 70, 70, 80 average to about 73.3.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest are constants that fix the strip geometry. Changing any of
            // them changes BandWidth and therefore every band level below.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 = 10, so each row of the strip is 10 units tall.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Bands step down from highest by one BandWidth each: band1 = 100, band2 = 90, and so
            // on to band11 = 0. This gives ten rows between eleven levels, matching the 0–100
            // range of Total. The band series themselves are not returned, so only the tracks and
            // fills show these levels.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // The 70-bar flag A50 owns the top row, between band1 and band2, and each lower row
            // uses the next shorter length. When A50 is 1, track1 sits on band1 and track2 on
            // band2; when it is 0 the two swap. Either way the pair spans the same row, 100 to 90,
            // and only their order follows the flag.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks only on bars where A50 is 1, using the brush given in
            // SetAttrs. No Name is set on this fill series.
            FormulaData AR50green = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50green.SetAttrs("Brush#70008000");
            // Companion fill for bars where A50 is 0, with its own brush. Since A50 is always 0 or
            // 1, each bar of the row meets exactly one of the two fill conditions.
            FormulaData AR50red = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50red.SetAttrs("Brush#70800000");
            // Same pattern one row lower, 90 to 80, driven by the 63-bar flag. Each following
            // block moves down one band and uses the next shorter length.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45green = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45green.SetAttrs("Brush#70008000");
            FormulaData AR45red = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45red.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40green = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40green.SetAttrs("Brush#70008000");
            FormulaData AR40red = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40red.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35green = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35green.SetAttrs("Brush#70008000");
            FormulaData AR35red = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35red.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30green = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30green.SetAttrs("Brush#70008000");
            FormulaData AR30red = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30red.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25green = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25green.SetAttrs("Brush#70008000");
            FormulaData AR25red = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25red.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20green = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20green.SetAttrs("Brush#70008000");
            FormulaData AR20red = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20red.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15green = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15green.SetAttrs("Brush#70008000");
            FormulaData AR15red = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15red.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10green = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10green.SetAttrs("Brush#70008000");
            FormulaData AR10red = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10red.SetAttrs("Brush#70800000");
            // Bottom row, between band10 (10) and band11 (0), driven by the 7-bar flag A5.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5green = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5green.SetAttrs("Brush#70008000");
            FormulaData AR5red = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5red.SetAttrs("Brush#70800000");
            // Text display is switched off for all twenty track series, both tracks of every row.
            // The fills, Total and TotalA are left with their defaults.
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
            // Output order is Total and TotalA first, then each row from top (A50) to bottom (A5),
            // with its two tracks followed by its two fills: 42 series in all. A row added above
            // must also be listed here, or it is left out of the result.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50green, AR50red, track1_AR45, track2_AR45, AR45green, AR45red, track1_AR40, track2_AR40, AR40green, AR40red, track1_AR35, track2_AR35, AR35green, AR35red, track1_AR30, track2_AR30, AR30green, AR30red, track1_AR25, track2_AR25, AR25green, AR25red, track1_AR20, track2_AR20, AR20green, AR20red, track1_AR15, track2_AR15, AR15green, AR15red, track1_AR10, track2_AR10, AR10green, AR10red, track1_AR5, track2_AR5, AR5green, AR5red }, "");
        } //Run

        /// <summary>
        /// Display name returned to the host. The Description below is an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return @""; } }
    }

}
