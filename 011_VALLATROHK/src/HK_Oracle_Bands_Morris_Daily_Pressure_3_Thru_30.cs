/*
 * Builds a chart study from price series. Each bar gets a buying-pressure ratio, which is smoothed
 * with ten EMA lengths and cut into ten 0/1 flags. The flags are summed into a 0 to 100 score with
 * a 3-bar average. Each flag also drives one horizontal strip on a fixed 0 to 110 scale, whose two
 * edges swap and whose fill switches between two brushes as the flag flips. Run does it all in one
 * pass: scale constants, bands, flags, score, strips, then the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_3_Thru_30: FormulaBase
    {
        /// <summary>
        /// Holds no state of its own; every series is created inside Run.
        /// </summary>
        public HK_Oracle_Bands_Morris_Daily_Pressure_3_Thru_30()
        { }

        /// <summary>
        /// Builds each series as an expression over the whole bar history rather than looping over
        /// bars, so every later line combines series declared above it.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Sets the provider on the base class before any price-based formula below is built.
            DataProvider = DP;
            // width, lowest and highest define the scale; with 11, 0 and 110 the step works out to
            // 10.
            FormulaData width = 11;       width.Name = "width";
            FormulaData lowest = 0;       lowest.Name = "lowest";
            FormulaData highest = 110;   highest.Name = "highest";
            // Example: (110 - 0) / 11 = 10. The eleven bands below are written out by hand, so
            // band11 lands exactly on lowest only while width is 11; changing width alone leaves
            // strips that no longer span the scale.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down one BandWidth from highest: band1 = 100, band2 = 90, through
            // band10 = 10 and band11 = 0. Adjacent pairs form ten strips, the top one for A50 and
            // the bottom one for A5.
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

            // Buying-pressure ratio: (H-O)+(C-L) over twice the bar range, so it falls in 0..1
            // when O and C lie within the bar. Example: H=10, L=8, O=8.5, C=9.5 gives (1.5+1.5)/4
            // = 0.75, above the 0.5 cut, so the flag is 1. A bar with H equal to L counts as
            // 0.5. The same ratio repeats below with EMA lengths 3 to 30 in steps of 3; the
            // A-suffix numbers do not match those lengths.
            FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 3) * 100 >= 50, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 6) * 100 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 9) * 100 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 12) * 100 >= 50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 15) * 100 >= 50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 18) * 100 >= 50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 21) * 100 >= 50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 27) * 100 >= 50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 30) * 100 >= 50, 1, 0); A50.Name = "A50";

            // Each flag is exactly 0 or 1, so the sum times 10 runs from 0 to 100 in steps of 10,
            // with every EMA length weighted equally. Example: seven flags set gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total. Example: totals of 60, 70 and 80 on the last
            // three bars give 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Both tracks of a strip hold the same two bands but swap order with the flag. With
            // A50 = 1, track1 is band1 (100) and track2 is band2 (90); with A50 = 0 they trade
            // places. The strip never moves, only its edge order changes.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The bull and bear fills share the same two tracks and take opposite conditions.
            // Since A50 is only ever 0 or 1, exactly one of them paints the strip on every bar.
            // Fills are given no Name, unlike the tracks.
            FormulaData fillBull_AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50); fillBull_AR50.SetAttrs("Brush#70008000");
            FormulaData fillBear_AR50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50); fillBear_AR50.SetAttrs("Brush#70800000");
            // The same four-line pattern repeats one strip lower per flag: A45 uses band2 and
            // band3 (90 to 80), down to A5 on band10 and band11 (10 to 0). Longer EMA lengths
            // therefore sit higher on the scale.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fillBull_AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45); fillBull_AR45.SetAttrs("Brush#70008000");
            FormulaData fillBear_AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45); fillBear_AR45.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fillBull_AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40); fillBull_AR40.SetAttrs("Brush#70008000");
            FormulaData fillBear_AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40); fillBear_AR40.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fillBull_AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35); fillBull_AR35.SetAttrs("Brush#70008000");
            FormulaData fillBear_AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35); fillBear_AR35.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fillBull_AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30); fillBull_AR30.SetAttrs("Brush#70008000");
            FormulaData fillBear_AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30); fillBear_AR30.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fillBull_AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25); fillBull_AR25.SetAttrs("Brush#70008000");
            FormulaData fillBear_AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25); fillBear_AR25.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fillBull_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20); fillBull_AR20.SetAttrs("Brush#70008000");
            FormulaData fillBear_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20); fillBear_AR20.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillBull_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15); fillBull_AR15.SetAttrs("Brush#70008000");
            FormulaData fillBear_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15); fillBear_AR15.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fillBull_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10); fillBull_AR10.SetAttrs("Brush#70008000");
            FormulaData fillBear_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10); fillBear_AR10.SetAttrs("Brush#70800000");
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillBull_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5); fillBull_AR5.SetAttrs("Brush#70008000");
            FormulaData fillBear_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5); fillBear_AR5.SetAttrs("Brush#70800000");

            // Called with false for all twenty track series, while fills, Total and TotalA are not
            // passed to it. Any new strip needs its two tracks added here too.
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

            // Lists Total and TotalA first, then each strip's two tracks and two fills from A50
            // down to A5. A series built above but left out of this array is not part of the
            // returned package. The second argument is an empty string.
            return new FormulaPackage(new FormulaData[] { Total, TotalA,
             track1_AR50, track2_AR50, fillBull_AR50, fillBear_AR50,
             track1_AR45, track2_AR45, fillBull_AR45, fillBear_AR45,
             track1_AR40, track2_AR40, fillBull_AR40, fillBear_AR40,
             track1_AR35, track2_AR35, fillBull_AR35, fillBear_AR35,
             track1_AR30, track2_AR30, fillBull_AR30, fillBear_AR30,
             track1_AR25, track2_AR25, fillBull_AR25, fillBear_AR25,
             track1_AR20, track2_AR20, fillBull_AR20, fillBear_AR20,
             track1_AR15, track2_AR15, fillBull_AR15, fillBear_AR15,
             track1_AR10, track2_AR10, fillBull_AR10, fillBear_AR10,
             track1_AR5, track2_AR5, fillBull_AR5, fillBear_AR5,
            }, "");
        }

        /// <summary>
        /// Returns the fixed name "Bands"; Description below returns an empty string.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";

    }
}
