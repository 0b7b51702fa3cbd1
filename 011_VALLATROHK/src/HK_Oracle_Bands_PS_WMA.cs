/*
 * Builds a chart indicator from ten weighted moving averages of C, with periods from 5 to 50 in
 * steps of 5. On each bar it decides whether each average's most recent move was up or down. The
 * ten up/down flags are summed and scaled into a 0–100 line, with a 3-bar smoothed copy. Each
 * period also gets its own horizontal strip on a fixed 0–110 grid, filled with one brush while its
 * state is rising and another otherwise. Everything is computed inside Run from the provider
 * stored at its start, and the returned package lists the series the chart draws.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the formula with the "HK" user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA : global::JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_PS_WMA() : base() { }
        #region IFormula 成员

        /// <summary>
        /// Builds every series as a whole-column expression, so there is no per-bar loop here, and
        /// returns 42 series in one package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any series is built; keep this as the
            // first step of Run.
            DataProvider = DP;
            // A5 is 1 on bars where the 5-period WMA of C is strictly above its own value one bar
            // earlier.
            FormulaData A5 = WMA(C, 5) > REF(WMA(C, 5), 1);
            A5.Name = "A5";


            // B5 is the strictly-below case, so a bar where the average is unchanged sets neither
            // A5 nor B5.
            FormulaData B5 = WMA(C, 5) < REF(WMA(C, 5), 1);
            B5.Name = "B5";


            // Long5 is 1 when the last rise of the 5-period average is more recent than its last
            // fall; if it rose 2 bars ago and fell 6 bars ago, 2 < 6 gives 1. A5 and B5 cannot
            // both hold on one bar, so once both have occurred the two counts always differ. On
            // flat bars both counts grow by one, so the state carries forward unchanged.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");


            // Short5 is the reverse comparison, 1 while the most recent move of the 5-period
            // average was a fall.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // The same rising, falling and state pattern repeats for periods 10 through 50. Each
            // block depends only on its own period, so adding or removing a period means touching
            // its block, the Total sum, its strip, its text setting and the returned array.
            FormulaData A10 = WMA(C, 10) > REF(WMA(C, 10), 1);
            A10.Name = "A10";


            FormulaData B10 = WMA(C, 10) < REF(WMA(C, 10), 1);
            B10.Name = "B10";


            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData A15 = WMA(C, 15) > REF(WMA(C, 15), 1);
            A15.Name = "A15";


            FormulaData B15 = WMA(C, 15) < REF(WMA(C, 15), 1);
            B15.Name = "B15";


            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData A20 = WMA(C, 20) > REF(WMA(C, 20), 1);
            A20.Name = "A20";


            FormulaData B20 = WMA(C, 20) < REF(WMA(C, 20), 1);
            B20.Name = "B20";


            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData A25 = WMA(C, 25) > REF(WMA(C, 25), 1);
            A25.Name = "A25";


            FormulaData B25 = WMA(C, 25) < REF(WMA(C, 25), 1);
            B25.Name = "B25";


            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData A30 = WMA(C, 30) > REF(WMA(C, 30), 1);
            A30.Name = "A30";


            FormulaData B30 = WMA(C, 30) < REF(WMA(C, 30), 1);
            B30.Name = "B30";


            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData A35 = WMA(C, 35) > REF(WMA(C, 35), 1);
            A35.Name = "A35";


            FormulaData B35 = WMA(C, 35) < REF(WMA(C, 35), 1);
            B35.Name = "B35";


            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            FormulaData A40 = WMA(C, 40) > REF(WMA(C, 40), 1);
            A40.Name = "A40";


            FormulaData B40 = WMA(C, 40) < REF(WMA(C, 40), 1);
            B40.Name = "B40";


            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData A45 = WMA(C, 45) > REF(WMA(C, 45), 1);
            A45.Name = "A45";


            FormulaData B45 = WMA(C, 45) < REF(WMA(C, 45), 1);
            B45.Name = "B45";


            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            FormulaData A50 = WMA(C, 50) > REF(WMA(C, 50), 1);
            A50.Name = "A50";


            FormulaData B50 = WMA(C, 50) < REF(WMA(C, 50), 1);
            B50.Name = "B50";


            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Each Long flag is 0 or 1, so the sum counts how many of the ten averages are in a
            // rising state, and the factor 10 maps that count onto 0–100. For example, seven
            // rising periods give 70. That range lines up with band1 (100) down to band11 (0), so
            // Total reads against the same grid as the strips.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // 3-bar moving average of Total; for example, Totals of 60, 70 and 80 on the last
            // three bars give 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest are constant series that fix the grid: BandWidth = (110 -
            // 0) / 11 = 10 on every bar.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // The bands step down by BandWidth from highest, giving band1 = 100, band2 = 90 and so
            // on down to band11 = 0. With width 11 and eleven bands, the last band lands exactly
            // on lowest. If width or highest changes without a matching change in the number of
            // bands, band11 no longer sits on lowest; with width 10, for instance, it falls to
            // -11.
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

            // Period 5 gets the strip between band1 (100) and band2 (90). In general, period N
            // uses band N/5 and band N/5+1, so period 30 uses band6 (50) and band7 (40). The two
            // track series hold the same two levels and swap them with the state, so the strip
            // never moves; only which edge is track1 changes.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");

            // Fills between the two tracks using the first brush on bars where Long5 is 1. The
            // next fill covers bars where Long5 is 0 with the second brush, so each bar whose flag
            // is 0 or 1 gets one of the two.
            FormulaData track1_Long5_FillA = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            track1_Long5_FillA.SetAttrs("Brush#70008000");

            FormulaData track1_Long5_FillB = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            track1_Long5_FillB.SetAttrs("Brush#70800000");

            // Period 10 uses the next strip down, band2 (90) to band3 (80); each later block sits
            // one band lower.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");

            FormulaData track1_Long10_FillA = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            track1_Long10_FillA.SetAttrs("Brush#70008000");

            FormulaData track1_Long10_FillB = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            track1_Long10_FillB.SetAttrs("Brush#70800000");

            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");

            FormulaData track1_Long15_FillA = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            track1_Long15_FillA.SetAttrs("Brush#70008000");

            FormulaData track1_Long15_FillB = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            track1_Long15_FillB.SetAttrs("Brush#70800000");

            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");

            FormulaData track1_Long20_FillA = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            track1_Long20_FillA.SetAttrs("Brush#70008000");

            FormulaData track1_Long20_FillB = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            track1_Long20_FillB.SetAttrs("Brush#70800000");

            // Period 25 is the middle strip, band5 (60) to band6 (50).
            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");

            FormulaData track1_Long25_FillA = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            track1_Long25_FillA.SetAttrs("Brush#70008000");

            FormulaData track1_Long25_FillB = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            track1_Long25_FillB.SetAttrs("Brush#70800000");

            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");

            FormulaData track1_Long30_FillA = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            track1_Long30_FillA.SetAttrs("Brush#70008000");

            FormulaData track1_Long30_FillB = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            track1_Long30_FillB.SetAttrs("Brush#70800000");

            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");

            FormulaData track1_Long35_FillA = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            track1_Long35_FillA.SetAttrs("Brush#70008000");

            FormulaData track1_Long35_FillB = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            track1_Long35_FillB.SetAttrs("Brush#70800000");

            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");

            FormulaData track1_Long40_FillA = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            track1_Long40_FillA.SetAttrs("Brush#70008000");

            FormulaData track1_Long40_FillB = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            track1_Long40_FillB.SetAttrs("Brush#70800000");

            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");

            FormulaData track1_Long45_FillA = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            track1_Long45_FillA.SetAttrs("Brush#70008000");

            FormulaData track1_Long45_FillB = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            track1_Long45_FillB.SetAttrs("Brush#70800000");

            // Period 50 takes the bottom strip, band10 (10) to band11 (0), which is why ten
            // periods need eleven bands.
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");

            // As in every block, the 1-state fill and the 0-state fill share the same two edges
            // and differ only in condition and brush.
            FormulaData track1_Long50_FillA = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            track1_Long50_FillA.SetAttrs("Brush#70008000");

            FormulaData track1_Long50_FillB = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            track1_Long50_FillB.SetAttrs("Brush#70800000");
            // Turns off text display for each of the twenty track lines, two per period; Total,
            // TotalA and the fills get no such call.
            SETTEXTVISIBLE(track1_Long5, false);

            SETTEXTVISIBLE(track2_Long5, false);
            SETTEXTVISIBLE(track1_Long10, false);

            SETTEXTVISIBLE(track2_Long10, false);
            SETTEXTVISIBLE(track1_Long15, false);

            SETTEXTVISIBLE(track2_Long15, false);
            SETTEXTVISIBLE(track1_Long20, false);

            SETTEXTVISIBLE(track2_Long20, false);
            SETTEXTVISIBLE(track1_Long25, false);

            SETTEXTVISIBLE(track2_Long25, false);
            SETTEXTVISIBLE(track1_Long30, false);

            SETTEXTVISIBLE(track2_Long30, false);
            SETTEXTVISIBLE(track1_Long35, false);

            SETTEXTVISIBLE(track2_Long35, false);
            SETTEXTVISIBLE(track1_Long40, false);

            SETTEXTVISIBLE(track2_Long40, false);
            SETTEXTVISIBLE(track1_Long45, false);

            SETTEXTVISIBLE(track2_Long45, false);
            SETTEXTVISIBLE(track1_Long50, false);

            SETTEXTVISIBLE(track2_Long50, false);
            // Returns Total and TotalA, then four series for each period from 5 to 50: its two
            // tracks and its two fills. A series reaches the chart only if it is listed in this
            // array, so a new period's four series must be added here.
            return new FormulaPackage(new[] { Total, TotalA,  track1_Long5, track2_Long5, track1_Long5_FillA, track1_Long5_FillB,   track1_Long10, track2_Long10, track1_Long10_FillA, track1_Long10_FillB,  track1_Long15, track2_Long15, track1_Long15_FillA, track1_Long15_FillB,   track1_Long20, track2_Long20, track1_Long20_FillA, track1_Long20_FillB,  track1_Long25, track2_Long25, track1_Long25_FillA, track1_Long25_FillB,  track1_Long30, track2_Long30, track1_Long30_FillA, track1_Long30_FillB,   track1_Long35, track2_Long35, track1_Long35_FillA, track1_Long35_FillB,  track1_Long40, track2_Long40, track1_Long40_FillA, track1_Long40_FillB,   track1_Long45, track2_Long45, track1_Long45_FillA, track1_Long45_FillB,   track1_Long50, track2_Long50, track1_Long50_FillA, track1_Long50_FillB }, "");

        }

        #endregion

        #region IFormula 成员
        /// <summary>
        /// Display name for the formula, which differs from the class name.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
