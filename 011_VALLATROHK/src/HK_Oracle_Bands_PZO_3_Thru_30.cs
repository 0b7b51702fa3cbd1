/*
 * Computes ten zone oscillators from closing prices, with EMA periods from 3 to 30 in steps of 3.
 * Each oscillator becomes a flag that is 1 when it is at or above zero, and the flags are summed
 * into a score from 0 to 100 with a 3-bar moving average. It also lays out eleven fixed levels 10
 * apart, from 100 down to 0, and gives each flag its own 10-unit row. That row is filled with one
 * brush when the flag is 1 and another when it is 0. Every value is a series built inside Run and
 * returned together as one package in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// 1.PZO(3) Thru 30
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_3_Thru_30 : FormulaBase {
        public HK_Oracle_Bands_PZO_3_Thru_30() { }

        /// <summary>
        /// Assigns the provider before any series is built; every value that follows derives from
        /// the close series C and constants.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;

            // Signed close: the close when it rose against the prior bar, and its negative
            // otherwise, including an unchanged close. For closes 10, 11 and 10.5, the last two
            // bars give 11 and -10.5.
            var R = IF(C > REF(C, 1), C, -C); R.Name = "R";
            // Each oscillator is 100 times the EMA of the signed close divided by the EMA of the
            // close at the same period. With positive closes, |R| equals C, so the value stays
            // within -100 to 100 and takes the sign of EMA(R). Periods run 3, 6, … 30 across PZO5
            // … PZO50.
            var PZO5 = 100 * (EMA(R, 3) / EMA(C, 3)); PZO5.Name = "PZO5";
            var PZO10 = 100 * (EMA(R, 6) / EMA(C, 6)); PZO10.Name = "PZO10";
            var PZO15 = 100 * (EMA(R, 9) / EMA(C, 9)); PZO15.Name = "PZO15";
            var PZO20 = 100 * (EMA(R, 12) / EMA(C, 12)); PZO20.Name = "PZO20";
            var PZO25 = 100 * (EMA(R, 15) / EMA(C, 15)); PZO25.Name = "PZO25";
            var PZO30 = 100 * (EMA(R, 18) / EMA(C, 18)); PZO30.Name = "PZO30";
            var PZO35 = 100 * (EMA(R, 21) / EMA(C, 21)); PZO35.Name = "PZO35";
            var PZO40 = 100 * (EMA(R, 24) / EMA(C, 24)); PZO40.Name = "PZO40";
            var PZO45 = 100 * (EMA(R, 27) / EMA(C, 27)); PZO45.Name = "PZO45";
            var PZO50 = 100 * (EMA(R, 30) / EMA(C, 30)); PZO50.Name = "PZO50";

            // These three constants fix the level grid: (110 - 0) / 11 gives a BandWidth of 10,
            // and changing any of them shifts every band and row below.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band is the previous one minus BandWidth, so band k equals 110 - 10k: band1 is
            // 100, band2 is 90, and so on.
            var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            // band11 lands on lowest (0) because eleven bands are built and width splits the range
            // into exactly eleven steps.
            var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // A flag is 1 when its oscillator is zero or above and 0 when it is negative, so an
            // oscillator of exactly 0 counts as 1.
            var A5 = IF((PZO5 >= 0), 1, 0); A5.Name = "A5";
            var A10 = IF((PZO10 >= 0), 1, 0); A10.Name = "A10";
            var A15 = IF((PZO15 >= 0), 1, 0); A15.Name = "A15";
            var A20 = IF((PZO20 >= 0), 1, 0); A20.Name = "A20";
            var A25 = IF((PZO25 >= 0), 1, 0); A25.Name = "A25";
            var A30 = IF((PZO30 >= 0), 1, 0); A30.Name = "A30";
            var A35 = IF((PZO35 >= 0), 1, 0); A35.Name = "A35";
            var A40 = IF((PZO40 >= 0), 1, 0); A40.Name = "A40";
            var A45 = IF((PZO45 >= 0), 1, 0); A45.Name = "A45";
            var A50 = IF((PZO50 >= 0), 1, 0); A50.Name = "A50";

            // Each flag adds 10, so Total runs from 0 to 100; for example, seven non-negative
            // oscillators give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Simple 3-bar average of Total; with Totals of 70, 80 and 100 it is about 83.3.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Each flag owns the row between two adjacent bands, with the longest period on top:
            // A50 uses band1–band2 (100–90) and A5 uses band10–band11 (10–0). When the flag is 1,
            // track1 is the upper band; when it is 0, the pair swaps, so the pair still spans the
            // same row.
            var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");

            var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");

            var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");

            var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");

            var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");

            var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");

            var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");

            var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");

            var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");

            var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");

            // Each row gets two fills between its track pair, with complementary conditions: one
            // brush where the flag is 1 and the other where it is 0. Because a flag is only ever 1
            // or 0, exactly one of the two conditions holds on any bar.
            var Line1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); Line1.SetAttrs("Brush#70008000");
            var Line2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); Line2.SetAttrs("Brush#70800000");

            var Line3 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); Line3.SetAttrs("Brush#70008000");
            var Line4 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); Line4.SetAttrs("Brush#70800000");

            var Line5 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); Line5.SetAttrs("Brush#70008000");
            var Line6 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); Line6.SetAttrs("Brush#70800000");

            var Line7 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); Line7.SetAttrs("Brush#70008000");
            var Line8 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); Line8.SetAttrs("Brush#70800000");

            var Line9 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); Line9.SetAttrs("Brush#70008000");
            var Line10 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); Line10.SetAttrs("Brush#70800000");

            var Line11 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); Line11.SetAttrs("Brush#70008000");
            var Line12 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); Line12.SetAttrs("Brush#70800000");

            var Line13 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); Line13.SetAttrs("Brush#70008000");
            var Line14 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); Line14.SetAttrs("Brush#70800000");

            var Line15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); Line15.SetAttrs("Brush#70008000");
            var Line16 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); Line16.SetAttrs("Brush#70800000");

            var Line17 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); Line17.SetAttrs("Brush#70008000");
            var Line18 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); Line18.SetAttrs("Brush#70800000");

            var Line19 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); Line19.SetAttrs("Brush#70008000");
            var Line20 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); Line20.SetAttrs("Brush#70800000");

            // Text visibility is turned off for all twenty track series; Total, TotalA and the
            // fills are not passed to this call.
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

            // Output order is Total and TotalA, then for each period from 30 down to 3 its two
            // tracks followed by its two fills. The oscillators, flags and bands are not returned;
            // they only feed these series.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, Line1, Line2, track1_AR45, track2_AR45, Line3, Line4, track1_AR40, track2_AR40, Line5, Line6, track1_AR35, track2_AR35, Line7, Line8, track1_AR30, track2_AR30, Line9, Line10, track1_AR25, track2_AR25, Line11, Line12, track1_AR20, track2_AR20, Line13, Line14, track1_AR15, track2_AR15, Line15, Line16, track1_AR10, track2_AR10, Line17, Line18, track1_AR5, track2_AR5, Line19, Line20 }, "");
        }

        /// <summary>
        /// Display name for the formula; Description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
