/*
 * Scores how many of ten weighted moving averages of the close are trending up, and draws that
 * score over a stack of coloured strips, one strip per average. The periods run from 8 to 80 in
 * steps of 8. For each period, Run marks bars where the average rose or fell against the prior bar
 * and turns the bar counts since each event into a Long flag. The ten flags are summed into a 0 to
 * 100 score with a smoothed copy, and each flag also selects the fill for its own fixed horizontal
 * strip between two of eleven evenly spaced levels. The only state written outside Run's locals is
 * DataProvider, which must be set before any series is read.
 */
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// This places the indicator under the "LANDERA" category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_8_Thru_80 : FormulaBase
    {
        /// <summary>
        /// Does no setup of its own; every series is built inside Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Weighted_MA_8_Thru_80()
        {
            
        }

        /// <summary>
        /// Rebuilds every series from the given provider on each call and returns the ones to draw
        /// as a single package; the close series C is the only price input, so highs, lows and
        /// volume have no effect on the result.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is touched so that C and the library functions below read
            // this provider's bars.
            DataProvider = DP;

            // A5 holds on bars where the 8-bar weighted average of the close is above its own
            // value one bar earlier, via REF(..., 1); B5 below tests the strict opposite, so a bar
            // on which the average is unchanged satisfies neither.
            FormulaData _8_A5 = WEIGHTEDMA(C, 8) > REF(WEIGHTEDMA(C, 8), 1);
            _8_A5.Name = "A5";
            FormulaData _8_B5 = WEIGHTEDMA(C, 8) < REF(WEIGHTEDMA(C, 8), 1);
            _8_B5.Name = "B5";
            // Long5 compares the bar counts since A5 and since B5 were last true, and the more
            // recent event wins. Example: the average last rose 2 bars ago and last fell 5 bars
            // ago, so 2 < 5 gives Long5 = 1 and Short5 = 0. A flat bar advances both counts by one
            // and keeps the previous verdict, and equal counts leave both Long5 and Short5 at 0.
            FormulaData _8_Long5 = BARSSINCE(_8_A5) < BARSSINCE(_8_B5);
            _8_Long5.Name = "Long5"; _8_Long5.SetAttrs("ColorGreen");
            // Mirror of Long5 with the comparison reversed, tagged red where Long5 is tagged
            // green.
            FormulaData _8_Short5 = BARSSINCE(_8_A5) > BARSSINCE(_8_B5);
            _8_Short5.Name = "Short5"; _8_Short5.SetAttrs("ColorRed");
            // The same rise, fall, Long and Short steps repeat for periods 16, 24, 32 up to 80.
            // Only the period and the name suffix change, the suffix running 10, 15, 20 up to 50
            // alongside the period.
            FormulaData _16_A10 = WEIGHTEDMA(C, 16) > REF(WEIGHTEDMA(C, 16), 1);
            _16_A10.Name = "A10";
            FormulaData _16_B10 = WEIGHTEDMA(C, 16) < REF(WEIGHTEDMA(C, 16), 1);
            _16_B10.Name = "B10";
            FormulaData _16_Long10 = BARSSINCE(_16_A10) < BARSSINCE(_16_B10);
            _16_Long10.Name = "Long10"; _16_Long10.SetAttrs("ColorGreen");
            FormulaData _16_Short10 = BARSSINCE(_16_A10) > BARSSINCE(_16_B10);
            _16_Short10.Name = "Short10"; _16_Short10.SetAttrs("ColorRed");
            FormulaData _24_A15 = WEIGHTEDMA(C, 24) > REF(WEIGHTEDMA(C, 24), 1);
            _24_A15.Name = "A15";
            FormulaData _24_B15 = WEIGHTEDMA(C, 24) < REF(WEIGHTEDMA(C, 24), 1);
            _24_B15.Name = "B15";
            FormulaData _24_Long15 = BARSSINCE(_24_A15) < BARSSINCE(_24_B15);
            _24_Long15.Name = "Long15"; _24_Long15.SetAttrs("ColorGreen");
            FormulaData _24_Short15 = BARSSINCE(_24_A15) > BARSSINCE(_24_B15);
            _24_Short15.Name = "Short15"; _24_Short15.SetAttrs("ColorRed");
            FormulaData _32_A20 = WEIGHTEDMA(C, 32) > REF(WEIGHTEDMA(C, 32), 1);
            _32_A20.Name = "A20";
            FormulaData _32_B20 = WEIGHTEDMA(C, 32) < REF(WEIGHTEDMA(C, 32), 1);
            _32_B20.Name = "B20";
            FormulaData _32_Long20 = BARSSINCE(_32_A20) < BARSSINCE(_32_B20);
            _32_Long20.Name = "Long20"; _32_Long20.SetAttrs("ColorGreen");
            FormulaData _32_Short20 = BARSSINCE(_32_A20) > BARSSINCE(_32_B20);
            _32_Short20.Name = "Short20"; _32_Short20.SetAttrs("ColorRed");
            FormulaData _40_A25 = WEIGHTEDMA(C, 40) > REF(WEIGHTEDMA(C, 40), 1);
            _40_A25.Name = "A25";
            FormulaData _40_B25 = WEIGHTEDMA(C, 40) < REF(WEIGHTEDMA(C, 40), 1);
            _40_B25.Name = "B25";
            FormulaData _40_Long25 = BARSSINCE(_40_A25) < BARSSINCE(_40_B25);
            _40_Long25.Name = "Long25"; _40_Long25.SetAttrs("ColorGreen");
            FormulaData _40_Short25 = BARSSINCE(_40_A25) > BARSSINCE(_40_B25);
            _40_Short25.Name = "Short25"; _40_Short25.SetAttrs("ColorRed");
            FormulaData _48_A30 = WEIGHTEDMA(C, 48) > REF(WEIGHTEDMA(C, 48), 1);
            _48_A30.Name = "A30";
            FormulaData _48_B30 = WEIGHTEDMA(C, 48) < REF(WEIGHTEDMA(C, 48), 1);
            _48_B30.Name = "B30";
            FormulaData _48_Long30 = BARSSINCE(_48_A30) < BARSSINCE(_48_B30);
            _48_Long30.Name = "Long30"; _48_Long30.SetAttrs("ColorGreen");
            FormulaData _48_Short30 = BARSSINCE(_48_A30) > BARSSINCE(_48_B30);
            _48_Short30.Name = "Short30"; _48_Short30.SetAttrs("ColorRed");
            FormulaData _56_A35 = WEIGHTEDMA(C, 56) > REF(WEIGHTEDMA(C, 56), 1);
            _56_A35.Name = "A35";
            FormulaData _56_B35 = WEIGHTEDMA(C, 56) < REF(WEIGHTEDMA(C, 56), 1);
            _56_B35.Name = "B35";
            FormulaData _56_Long35 = BARSSINCE(_56_A35) < BARSSINCE(_56_B35);
            _56_Long35.Name = "Long35"; _56_Long35.SetAttrs("ColorGreen");
            FormulaData _56_Short35 = BARSSINCE(_56_A35) > BARSSINCE(_56_B35);
            _56_Short35.Name = "Short35"; _56_Short35.SetAttrs("ColorRed");
            FormulaData _64_A40 = WEIGHTEDMA(C, 64) > REF(WEIGHTEDMA(C, 64), 1);
            _64_A40.Name = "A40";
            FormulaData _64_B40 = WEIGHTEDMA(C, 64) < REF(WEIGHTEDMA(C, 64), 1);
            _64_B40.Name = "B40";
            FormulaData _64_Long40 = BARSSINCE(_64_A40) < BARSSINCE(_64_B40);
            _64_Long40.Name = "Long40"; _64_Long40.SetAttrs("ColorGreen");
            FormulaData _64_Short40 = BARSSINCE(_64_A40) > BARSSINCE(_64_B40);
            _64_Short40.Name = "Short40"; _64_Short40.SetAttrs("ColorRed");
            FormulaData _72_A45 = WEIGHTEDMA(C, 72) > REF(WEIGHTEDMA(C, 72), 1);
            _72_A45.Name = "A45";
            FormulaData _72_B45 = WEIGHTEDMA(C, 72) < REF(WEIGHTEDMA(C, 72), 1);
            _72_B45.Name = "B45";
            FormulaData _72_Long45 = BARSSINCE(_72_A45) < BARSSINCE(_72_B45);
            _72_Long45.Name = "Long45"; _72_Long45.SetAttrs("ColorGreen");
            FormulaData _72_Short45 = BARSSINCE(_72_A45) > BARSSINCE(_72_B45);
            _72_Short45.Name = "Short45"; _72_Short45.SetAttrs("ColorRed");
            FormulaData _80_A50 = WEIGHTEDMA(C, 80) > REF(WEIGHTEDMA(C, 80), 1);
            _80_A50.Name = "A50";
            FormulaData _80_B50 = WEIGHTEDMA(C, 80) < REF(WEIGHTEDMA(C, 80), 1);
            _80_B50.Name = "B50";
            FormulaData _80_Long50 = BARSSINCE(_80_A50) < BARSSINCE(_80_B50);
            _80_Long50.Name = "Long50"; _80_Long50.SetAttrs("ColorGreen");
            FormulaData _80_Short50 = BARSSINCE(_80_A50) > BARSSINCE(_80_B50);
            _80_Short50.Name = "Short50"; _80_Short50.SetAttrs("ColorRed");

            // Sums the ten Long flags and multiplies by 10, so the score moves in steps of 10 from
            // 0 to 100. Example: if the 8, 16, 24, 32, 40, 48 and 56 averages count as Long and
            // the 64, 72 and 80 ones do not, the sum is 7 and Total is 70. This relies on each
            // flag being 1 or 0 as a comparison result.
            FormulaData Total = (_8_Long5 + _16_Long10 + _24_Long15 + _32_Long20 + _40_Long25 + _48_Long30 + _56_Long35 + _64_Long40 + _72_Long45 + _80_Long50) * 10;
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Averages the score over the current and two previous bars with MA. Example: Total
            // values of 70, 80 and 90 give TotalA = 80, so a single-bar jump in the score shows up
            // only a third as large in this line.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            
            // These constants fix the strip layout. Eleven divisions of the 0 to 110 range give
            // the spacing, and they are held as FormulaData so they combine with the other series
            // in arithmetic.
            FormulaData width = 11;
            width.Name = "width";
            
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            
            FormulaData highest = 110;
            highest.Name = "highest";
            
            // Works out to (110 - 0) / 11 = 10, the height of each strip.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            
            // Counting down from the top: band1 = 110 - 10 = 100, band2 = 90, and so on to band11
            // = 0. The eleven levels bound ten strips, one per average, and they span the same 0
            // to 100 range as Total so the score line sits over the strips on one scale.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // The 8-bar average owns the top strip, between band1 (100) and band2 (90). When Long5
            // is 1, track1 holds the upper level and track2 the lower; otherwise the two swap.
            // Either way the pair covers the same strip, so only the line identities change with
            // the flag.
            FormulaData track1_Long5 = IF(_8_Long5 == 1, band1, band2);
            track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack"); ;
            FormulaData track2_Long5 = IF(_8_Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack"); ;
            // FILLRGN colours the area between the two tracks on bars where its condition holds.
            // The first fill uses Long5 == 1 and the second Long5 == 0, each with its own brush
            // string, so on any bar where Long5 is 1 or 0 exactly one brush paints the strip.
            FormulaData 因8_Long5满足A时采用 = FILLRGN(_8_Long5 == 1, track1_Long5, track2_Long5);
            因8_Long5满足A时采用.SetAttrs("Brush#70008000");
            FormulaData 因8_Long5满足B时采用 = FILLRGN(_8_Long5 == 0, track1_Long5, track2_Long5);
            因8_Long5满足B时采用.SetAttrs("Brush#70800000");

            // Same two tracks and two fills for the 16-bar average, one strip lower, between band2
            // (90) and band3 (80).
            FormulaData track1_Long10 = IF(_16_Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack"); ;
            FormulaData track2_Long10 = IF(_16_Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack"); ;
            FormulaData 因16_Long10满足A时采用 = FILLRGN(_16_Long10 == 1, track1_Long10, track2_Long10);
            因16_Long10满足A时采用.SetAttrs("Brush#70008000");
            FormulaData 因16_Long10满足B时采用 = FILLRGN(_16_Long10 == 0, track1_Long10, track2_Long10);
            因16_Long10满足B时采用.SetAttrs("Brush#70800000");

            // For the 24-bar average, between band3 (80) and band4 (70).
            FormulaData track1_Long15 = IF(_24_Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack"); ;
            FormulaData track2_Long15 = IF(_24_Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack"); ;
            FormulaData 因24_Long15满足A时采用 = FILLRGN(_24_Long15 == 1, track1_Long15, track2_Long15);
            因24_Long15满足A时采用.SetAttrs("Brush#70008000");
            FormulaData 因24_Long15满足B时采用 = FILLRGN(_24_Long15 == 0, track1_Long15, track2_Long15);
            因24_Long15满足B时采用.SetAttrs("Brush#70800000");

            // For the 32-bar average, between band4 (70) and band5 (60).
            FormulaData track1_Long20 = IF(_32_Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack"); ;
            FormulaData track2_Long20 = IF(_32_Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack"); ;
            FormulaData 因32_Long20满足A时采用 = FILLRGN(_32_Long20 == 1, track1_Long20, track2_Long20);
            因32_Long20满足A时采用.SetAttrs("Brush#70008000");
            FormulaData 因32_Long20满足B时采用 = FILLRGN(_32_Long20 == 0, track1_Long20, track2_Long20);
            因32_Long20满足B时采用.SetAttrs("Brush#70800000");

            // For the 40-bar average, between band5 (60) and band6 (50).
            FormulaData track1_Long25 = IF(_40_Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack"); ;
            FormulaData track2_Long25 = IF(_40_Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack"); ;
            FormulaData 因40_Long25满足A时采用 = FILLRGN(_40_Long25 == 1, track1_Long25, track2_Long25);
            因40_Long25满足A时采用.SetAttrs("Brush#70008000");
            FormulaData 因40_Long25满足B时采用 = FILLRGN(_40_Long25 == 0, track1_Long25, track2_Long25);
            因40_Long25满足B时采用.SetAttrs("Brush#70800000");

            // For the 48-bar average, between band6 (50) and band7 (40).
            FormulaData track1_Long30 = IF(_48_Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack"); ;
            FormulaData track2_Long30 = IF(_48_Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack"); ;
            FormulaData 因48_Long30满足A时采用 = FILLRGN(_48_Long30 == 1, track1_Long30, track2_Long30);
            因48_Long30满足A时采用.SetAttrs("Brush#70008000");
            FormulaData 因48_Long30满足B时采用 = FILLRGN(_48_Long30 == 0, track1_Long30, track2_Long30);
            因48_Long30满足B时采用.SetAttrs("Brush#70800000");

            // For the 56-bar average, between band7 (40) and band8 (30).
            FormulaData track1_Long35 = IF(_56_Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack"); ;
            FormulaData track2_Long35 = IF(_56_Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack"); ;
            FormulaData 因56_Long35满足A时采用 = FILLRGN(_56_Long35 == 1, track1_Long35, track2_Long35);
            因56_Long35满足A时采用.SetAttrs("Brush#70008000");
            FormulaData 因56_Long35满足B时采用 = FILLRGN(_56_Long35 == 0, track1_Long35, track2_Long35);
            因56_Long35满足B时采用.SetAttrs("Brush#70800000");

            // For the 64-bar average, between band8 (30) and band9 (20).
            FormulaData track1_Long40 = IF(_64_Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack"); ;
            FormulaData track2_Long40 = IF(_64_Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack"); ;
            FormulaData 因64_Long40满足A时采用 = FILLRGN(_64_Long40 == 1, track1_Long40, track2_Long40);
            因64_Long40满足A时采用.SetAttrs("Brush#70008000");
            FormulaData 因64_Long40满足B时采用 = FILLRGN(_64_Long40 == 0, track1_Long40, track2_Long40);
            因64_Long40满足B时采用.SetAttrs("Brush#70800000");

            // For the 72-bar average, between band9 (20) and band10 (10).
            FormulaData track1_Long45 = IF(_72_Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack"); ;
            FormulaData track2_Long45 = IF(_72_Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack"); ;
            FormulaData 因72_Long45满足A时采用 = FILLRGN(_72_Long45 == 1, track1_Long45, track2_Long45);
            因72_Long45满足A时采用.SetAttrs("Brush#70008000");
            FormulaData 因72_Long45满足B时采用 = FILLRGN(_72_Long45 == 0, track1_Long45, track2_Long45);
            因72_Long45满足B时采用.SetAttrs("Brush#70800000");

            // The longest average, 80 bars, takes the bottom strip between band10 (10) and band11
            // (0). Strips are ordered from the shortest period at the top to the longest at the
            // bottom.
            FormulaData track1_Long50 = IF(_80_Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack"); ;
            FormulaData track2_Long50 = IF(_80_Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack"); ;
            FormulaData 因80_Long50满足A时采用 = FILLRGN(_80_Long50 == 1, track1_Long50, track2_Long50);
            因80_Long50满足A时采用.SetAttrs("Brush#70008000");
            FormulaData 因80_Long50满足B时采用 = FILLRGN(_80_Long50 == 0, track1_Long50, track2_Long50);
            因80_Long50满足B时采用.SetAttrs("Brush#70800000");

            // Turns off the text display for each of the twenty track lines. Total and TotalA are
            // left untouched, so their text stays as the library defaults it.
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

            // Hands back 42 series: Total and TotalA, then for each period in turn its two tracks
            // and its two fills. The bands, constants, rise and fall tests and Short flags are not
            // listed, so they reach the chart only through the series built from them.
            return new FormulaPackage(new[] {
                Total, TotalA, track1_Long5, track2_Long5, 因8_Long5满足A时采用, 因8_Long5满足B时采用, track1_Long10, track2_Long10, 因16_Long10满足A时采用, 因16_Long10满足B时采用, track1_Long15, track2_Long15, 因24_Long15满足A时采用, 因24_Long15满足B时采用, track1_Long20, track2_Long20, 因32_Long20满足A时采用, 因32_Long20满足B时采用, track1_Long25, track2_Long25, 因40_Long25满足A时采用, 因40_Long25满足B时采用, track1_Long30, track2_Long30, 因48_Long30满足A时采用, 因48_Long30满足B时采用, track1_Long35, track2_Long35, 因56_Long35满足A时采用, 因56_Long35满足B时采用, track1_Long40, track2_Long40, 因64_Long40满足A时采用, 因64_Long40满足B时采用, track1_Long45, track2_Long45, 因72_Long45满足A时采用, 因72_Long45满足B时采用, track1_Long50, track2_Long50, 因80_Long50满足A时采用, 因80_Long50满足B时采用
            }, "");
        }
        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName => "Bands";

        /// <summary>
        /// Empty description string.
        /// </summary>
        public override string Description => "";

    }
}
