/*
 * Checks, for each of ten HULLMA lengths from 5 to 50 in steps of 5, whether HULLMA of C last rose
 * more recently than it last fell, and draws each result as a filled horizontal strip in a stack
 * of fixed levels from 100 down to 0. Run does all the work in one pass. It builds the rise and
 * fall tests, turns each pair into a 0/1 flag, and adds the ten flags into a score scaled to 0–100
 * that is also passed through MA. It then returns the score lines, each strip's two boundary
 * tracks and its two fills. LongName and Description only supply fixed text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    /// <summary>
    /// The indicator is filed under the "HK" category and gets its series helpers (HULLMA, REF,
    /// BARSSINCE, FILLRGN and the rest) from FormulaBase.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Hull_MA : FormulaBase
    {


        /// <summary>
        /// Builds every series as a whole-history expression rather than looping over bars, so each
        /// variable below holds one value per bar; nothing is kept between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any of the series expressions below, so every call in this method
            // runs with DP in place.
            DataProvider = DP;

            // A5 compares HULLMA(C, 5) with its own value one bar back through REF; on a bar where
            // the two are equal, neither A5 nor B5 holds.
            FormulaData A5 = HULLMA(C, 5) > REF(HULLMA(C, 5), 1); A5.Name = "A5";
            FormulaData B5 = HULLMA(C, 5) < REF(HULLMA(C, 5), 1); B5.Name = "B5";
            // A flag of 1 means the latest rise is more recent than the latest fall. For example,
            // if the last rise was 2 bars ago and the last fall 6 bars ago, then 2 < 6 and Long5
            // is 1. Flat bars set neither A5 nor B5, so the flag keeps its last reading until a
            // new rise or fall occurs. Short5 is the mirror test.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // Lengths 10 through 50 repeat the same three-step pattern as length 5; only the
            // HULLMA length and the names change.
            FormulaData A10 = HULLMA(C, 10) > REF(HULLMA(C, 10), 1); A10.Name = "A10";
            FormulaData B10 = HULLMA(C, 10) < REF(HULLMA(C, 10), 1); B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            FormulaData A15 = HULLMA(C, 15) > REF(HULLMA(C, 15), 1); A15.Name = "A15";
            FormulaData B15 = HULLMA(C, 15) < REF(HULLMA(C, 15), 1); B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            FormulaData A20 = HULLMA(C, 20) > REF(HULLMA(C, 20), 1); A20.Name = "A20";
            FormulaData B20 = HULLMA(C, 20) < REF(HULLMA(C, 20), 1); B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            FormulaData A25 = HULLMA(C, 25) > REF(HULLMA(C, 25), 1); A25.Name = "A25";
            FormulaData B25 = HULLMA(C, 25) < REF(HULLMA(C, 25), 1); B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            FormulaData A30 = HULLMA(C, 30) > REF(HULLMA(C, 30), 1); A30.Name = "A30";
            FormulaData B30 = HULLMA(C, 30) < REF(HULLMA(C, 30), 1); B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            FormulaData A35 = HULLMA(C, 35) > REF(HULLMA(C, 35), 1); A35.Name = "A35";
            FormulaData B35 = HULLMA(C, 35) < REF(HULLMA(C, 35), 1); B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            FormulaData A40 = HULLMA(C, 40) > REF(HULLMA(C, 40), 1); A40.Name = "A40";
            FormulaData B40 = HULLMA(C, 40) < REF(HULLMA(C, 40), 1); B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            FormulaData A45 = HULLMA(C, 45) > REF(HULLMA(C, 45), 1); A45.Name = "A45";
            FormulaData B45 = HULLMA(C, 45) < REF(HULLMA(C, 45), 1); B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            FormulaData A50 = HULLMA(C, 50) > REF(HULLMA(C, 50), 1); A50.Name = "A50";
            FormulaData B50 = HULLMA(C, 50) < REF(HULLMA(C, 50), 1); B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
            // Each Long flag is 0 or 1, and that matches the == 1 and == 0 tests used for the
            // fills below. Their sum runs from 0 to 10, so multiplying by 10 puts the score on the
            // same 0–100 scale as the band levels. For example, seven rising lengths give 70,
            // which lies on band4.
            FormulaData TOTAL = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; TOTAL.Name = "Total"; TOTAL.SetAttrs("Width2,ColorBlack");
            // TOTAL and 3 are passed to MA to give the second score line, TotalA, which is drawn
            // in red beside the black Total.
            FormulaData TOTALA = MA(TOTAL, 3); TOTALA.Name = "TotalA"; TOTALA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest are constant series. They fix eleven equal steps between 0
            // and 110.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 = 10, so each band is 10 units below the one above it.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each level is the one above minus BandWidth, starting from highest. That gives band1
            // = 100, band2 = 90 and so on down to band11 = 110 - 11 × 10 = 0. The ten strips
            // therefore cover 100 down to 0, one per HULLMA length. Changing width or highest
            // moves every level, so the strip for length 50 only ends at exactly 0 while highest
            // equals width × BandWidth.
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
            // The length-5 strip lies between band1 (100) and band2 (90). track1 and track2
            // receive the same two levels from IF, but in swapped argument order under the same
            // Long5 == 1 test, so the pair only ever takes the values 100 and 90.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // The two fills use opposite conditions on the same pair of tracks. On any bar where
            // Long5 is 1 or 0, exactly one of them applies, so the strip is painted with either
            // the green-named brush or the red-named brush.
            FormulaData GreenFilled_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); GreenFilled_Long5.SetAttrs("Brush#70008000");
            FormulaData RedFilled_Long5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); RedFilled_Long5.SetAttrs("Brush#70800000");
            // Each longer length moves one band lower: length 10 uses band2 and band3, up to
            // length 50 with band10 and band11. The strips stack from length 5 at the top to
            // length 50 at the bottom without overlapping.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData GreenFilled_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); GreenFilled_Long10.SetAttrs("Brush#70008000");
            FormulaData RedFilled_Long10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); RedFilled_Long10.SetAttrs("Brush#70800000");
            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData GreenFilled_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); GreenFilled_Long15.SetAttrs("Brush#70008000");
            FormulaData RedFilled_Long15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); RedFilled_Long15.SetAttrs("Brush#70800000");
            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData GreenFilled_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); GreenFilled_Long20.SetAttrs("Brush#70008000");
            FormulaData RedFilled_Long20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); RedFilled_Long20.SetAttrs("Brush#70800000");
            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData GreenFilled_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); GreenFilled_Long25.SetAttrs("Brush#70008000");
            FormulaData RedFilled_Long25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); RedFilled_Long25.SetAttrs("Brush#70800000");
            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData GreenFilled_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); GreenFilled_Long30.SetAttrs("Brush#70008000");
            FormulaData RedFilled_Long30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); RedFilled_Long30.SetAttrs("Brush#70800000");
            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData GreenFilled_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); GreenFilled_Long35.SetAttrs("Brush#70008000");
            FormulaData RedFilled_Long35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); RedFilled_Long35.SetAttrs("Brush#70800000");
            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData GreenFilled_Long40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); GreenFilled_Long40.SetAttrs("Brush#70008000");
            FormulaData RedFilled_Long40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); RedFilled_Long40.SetAttrs("Brush#70800000");
            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData GreenFilled_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); GreenFilled_Long45.SetAttrs("Brush#70008000");
            FormulaData RedFilled_Long45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); RedFilled_Long45.SetAttrs("Brush#70800000");
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData GreenFilled_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); GreenFilled_Long50.SetAttrs("Brush#70008000");
            FormulaData RedFilled_Long50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); RedFilled_Long50.SetAttrs("Brush#70800000");
            // Text display is turned off for all twenty track series, while their lines and fills
            // are still part of the returned package.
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

            // The package holds TOTAL and TOTALA, then four series per length in the order track1,
            // track2, green fill, red fill, running from length 5 to 50. That makes 2 + 10 × 4 =
            // 42 entries. The band levels, the A/B tests and the Long and Short flags are not in
            // the array, and the string argument is empty.
            return new FormulaPackage
            (
                new FormulaData[]
                {
                    TOTAL, TOTALA,
                    track1_Long5, track2_Long5, GreenFilled_Long5, RedFilled_Long5,
                    track1_Long10, track2_Long10, GreenFilled_Long10, RedFilled_Long10,
                    track1_Long15, track2_Long15, GreenFilled_Long15, RedFilled_Long15,
                    track1_Long20, track2_Long20, GreenFilled_Long20, RedFilled_Long20,
                    track1_Long25, track2_Long25, GreenFilled_Long25, RedFilled_Long25,
                    track1_Long30, track2_Long30, GreenFilled_Long30, RedFilled_Long30,
                    track1_Long35, track2_Long35, GreenFilled_Long35, RedFilled_Long35,
                    track1_Long40, track2_Long40, GreenFilled_Long40, RedFilled_Long40,
                    track1_Long45, track2_Long45, GreenFilled_Long45, RedFilled_Long45,
                    track1_Long50, track2_Long50, GreenFilled_Long50, RedFilled_Long50
                },
                ""
            );


        }

        /// <summary>
        /// Returns the fixed name "Bands", whatever data Run was given.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty string, so the indicator has no descriptive text.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
