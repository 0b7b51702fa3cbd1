/*
 * Computes a chart indicator from bar highs, lows, opens and closes. Run smooths one intrabar
 * ratio with ten exponential averages of 5 to 50 bars and turns each average into a 0 or 1 flag at
 * the 50 mark. The flags are summed into a 0 to 100 score, which also gets a 3-bar average. Each
 * flag also orders a pair of tracks on its own ten-unit strip of a fixed 0 to 100 grid, and two
 * region fills shade that strip with one brush when the flag is 1 and another when it is 0. All
 * outputs are built inside Run and returned together in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Holds no state between runs: every series is rebuilt from the data provider each time Run is
    /// called, and the name, description and category members are fixed.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_Morris_Daily_Pressure_5_Thru_50()
        {
        }
        /// <summary>
        /// Builds every series from DP and returns the score, its average and the strip tracks and
        /// fills; the band levels and the ten flags are intermediates that feed them but are not
        /// returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored first, before any of the series below are computed.
            DataProvider = DP;

            // These three constants fix the grid: the span 0 to 110 is cut into 11 equal steps, so
            // the bands fall on whole multiples of ten.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // With the values above this is (110 - 0) / 11 = 10, the height of each strip.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band steps down one BandWidth from the one above it, so band1 is 100, band2 is
            // 90 and so on down to band11 at 0; changing width, lowest or highest moves every band
            // together.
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

            // band11 ends at 110 - 11 * 10 = 0, so band1 to band11 bound ten strips, one for each
            // flag from A50 down to A5.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // The inner ratio is ((H - O) + (C - L)) / (2 * (H - L)). Each part lies between 0 and
            // the bar's range, so the ratio lies between 0 and 1. For example, H=12, L=10, O=10.5,
            // C=11.5 gives (1.5 + 1.5) / 4 = 0.75. After the EMA it is scaled by 100, and 50 or
            // more sets the flag to 1. A bar with H equal to L counts as 0.5.
            FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 5) * 100 >= 50, 1, 0); A5.Name = "A5";
            // Same ratio and threshold as A5, only with a 10-bar EMA; the ten flags differ solely
            // in the EMA period, which runs 5, 10, ... 50, and an average of exactly 50 still
            // counts as 1.
            FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 10) * 100 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 15) * 100 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 20) * 100 >= 50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 25) * 100 >= 50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 30) * 100 >= 50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 35) * 100 >= 50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 40) * 100 >= 50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 45) * 100 >= 50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 50) * 100 >= 50, 1, 0); A50.Name = "A50";

            // Each flag is 0 or 1, so the sum of ten runs from 0 to 10 and Total from 0 to 100 in
            // steps of 10; for example seven flags at 1 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of Total, so it moves in smaller steps; Total values 70,
            // 80, 90 give 80.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The 50-bar flag owns the top strip between band1 (100) and band2 (90), so longer
            // periods sit higher on the grid.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            // track2 takes whichever band track1 did not, so on every bar the pair spans the same
            // strip and only their order swaps when A50 changes.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Fills between the two tracks on bars where A50 is 1; because both tracks always
            // bound the strip, the fill covers the full ten units.
            FormulaData Fill_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            Fill_AR50.SetAttrs("Brush#70008000");

            // The opposite fill, drawn only where A50 is 0, with a second brush; on each bar
            // exactly one of the two fills applies since the flag is only ever 0 or 1.
            FormulaData Fill2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            Fill2_AR50.SetAttrs("Brush#70800000");

            // Same pattern one strip lower: A45 uses band2 (90) and band3 (80), and every
            // following block steps down one band per 5 bars of period.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData Fill_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            Fill_AR45.SetAttrs("Brush#70008000");

            FormulaData Fill2_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            Fill2_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData Fill_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            Fill_AR40.SetAttrs("Brush#70008000");

            FormulaData Fill2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            Fill2_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData Fill_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            Fill_AR35.SetAttrs("Brush#70008000");

            FormulaData Fill2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            Fill2_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData Fill_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            Fill_AR30.SetAttrs("Brush#70008000");

            FormulaData Fill2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            Fill2_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData Fill_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            Fill_AR25.SetAttrs("Brush#70008000");

            FormulaData Fill2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            Fill2_AR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData Fill_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            Fill_AR20.SetAttrs("Brush#70008000");

            FormulaData Fill2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            Fill2_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData Fill_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            Fill_AR15.SetAttrs("Brush#70008000");

            FormulaData Fill2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            Fill2_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData Fill_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            Fill_AR10.SetAttrs("Brush#70008000");

            FormulaData Fill2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            Fill2_AR10.SetAttrs("Brush#70800000");

            // The shortest period lands on the bottom strip, band10 (10) to band11 (0).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData Fill_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            Fill_AR5.SetAttrs("Brush#70008000");

            FormulaData Fill2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            Fill2_AR5.SetAttrs("Brush#70800000");

            // Text display is switched off for each of the 20 track series, in order from the
            // 5-bar pair up to the 50-bar pair; the fills and the two score lines are not passed
            // here.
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

            // Output order is Total and TotalA, then for each period from 50 down to 5 its two
            // tracks followed by its two fills, 42 series in all.
            return new FormulaPackage(new FormulaData[]
            {
                Total, TotalA, track1_AR50, track2_AR50, Fill_AR50, Fill2_AR50, track1_AR45, track2_AR45, Fill_AR45, Fill2_AR45, track1_AR40, track2_AR40, Fill_AR40, Fill2_AR40, track1_AR35, track2_AR35, Fill_AR35, Fill2_AR35, track1_AR30, track2_AR30, Fill_AR30, Fill2_AR30, track1_AR25, track2_AR25, Fill_AR25, Fill2_AR25, track1_AR20, track2_AR20, Fill_AR20, Fill2_AR20, track1_AR15, track2_AR15, Fill_AR15, Fill2_AR15, track1_AR10, track2_AR10, Fill_AR10, Fill2_AR10, track1_AR5, track2_AR5, Fill_AR5, Fill2_AR5
            }, "");

        }
        /// <summary>
        /// The display name, which differs from the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        /// <summary>
        /// No description text is given; an empty string is returned.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
