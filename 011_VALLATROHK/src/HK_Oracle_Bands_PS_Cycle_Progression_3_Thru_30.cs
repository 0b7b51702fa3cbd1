/*
 * Compares, for each of ten rolling windows of 3, 6, 9 up to 30 bars, how many closes rose against
 * how many fell, and flags whether the rising-majority state was seen more recently than the
 * falling-majority state. Run builds everything in one pass as FormulaData series. The ten Long
 * flags feed Total, which is scaled to 0 to 100, and its 3-bar average. Each flag also picks the
 * fill of its own 10-unit strip on a fixed ladder of levels running from 100 down to 0, with the
 * 3-bar window at the top and the 30-bar window at the bottom. Only the totals, tracks and fills
 * are returned for plotting.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    // TR AUD, TP cycles of  3 thru 30
    // just count upcloses minus down to calc, and reference calc for finding longest cycle
    // Total is the sum of all 10 cycles -  100 max
    // used to see patterns of sequential TP longer cycles


    [UserCategory("HK")]
public class HK_Oracle_Bands_PS_Cycle_Progression_3_Thru_30 : FormulaBase
    {

        public HK_Oracle_Bands_PS_Cycle_Progression_3_Thru_30 () : base ()
        {
        }

        /// <summary>
        /// Builds every series from the provider's bars in a fixed order. Each Long flag must exist
        /// before Total and before its strip's tracks and fills, and the band ladder must exist
        /// before any track refers to it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored first, before any price series such as C or REF(C, 1) is read in the lines
            // below.
            DataProvider = DP;

            // IF turns each bar into 1 when its close beats the previous close, and SUM totals
            // those over the last 3 bars. B5 is true when falls outnumber rises. For closes 10,
            // 11, 10.5, 12 the changes are up, down, up, so rises are 2 and falls are 1, and B5 is
            // false. An unchanged close counts on neither side.
            FormulaData B5 = SUM(IF((C > REF(C, 1)), 1, 0), 3) < SUM(IF((C < REF(C, 1)), 1, 0), 3);
            B5.Name = "B5";

            // Mirror of B5. When rises and falls tie, for example with one up, one down and one
            // flat bar, both A5 and B5 are false on that bar.
            FormulaData A5 = SUM(IF((C > REF(C, 1)), 1, 0), 3) > SUM(IF((C < REF(C, 1)), 1, 0), 3);
            A5.Name = "A5";

            // BARSSINCE gives how many bars back each condition was last true, so the smaller
            // count is the more recent one. If A5 last held 2 bars ago and B5 held 5 bars ago,
            // then 2 < 5 and Long5 is 1. A and B cannot both hold on one bar, so on any bar after
            // both have occurred the counts differ.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");

            // Opposite comparison to Long5. Whenever both counts differ, exactly one of Long5 and
            // Short5 is true.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // Same test as B5 over 6 bars. The numeric suffix does not give the window: each
            // suffix is the window times 5/3, so 10 means 6 bars and 50 means 30 bars.
            FormulaData B10 = SUM(IF((C > REF(C, 1)), 1, 0), 6) < SUM(IF((C < REF(C, 1)), 1, 0), 6);
            B10.Name = "B10";

            FormulaData A10 = SUM(IF((C > REF(C, 1)), 1, 0), 6) > SUM(IF((C < REF(C, 1)), 1, 0), 6);
            A10.Name = "A10";

            // Same recency comparison as Long5, applied to the 6-bar pair.
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            // 9-bar window. From here on each block only changes the SUM length by 3 bars, and
            // each Long flag has the same 0 or 1 meaning.
            FormulaData B15 = SUM(IF((C > REF(C, 1)), 1, 0), 9) < SUM(IF((C < REF(C, 1)), 1, 0), 9);
            B15.Name = "B15";

            FormulaData A15 = SUM(IF((C > REF(C, 1)), 1, 0), 9) > SUM(IF((C < REF(C, 1)), 1, 0), 9);
            A15.Name = "A15";

            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");


            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData B20 = SUM(IF((C > REF(C, 1)), 1, 0), 12) < SUM(IF((C < REF(C, 1)), 1, 0), 12);
            B20.Name = "B20";

            FormulaData A20 = SUM(IF((C > REF(C, 1)), 1, 0), 12) > SUM(IF((C < REF(C, 1)), 1, 0), 12);
            A20.Name = "A20";

            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData B25 = SUM(IF((C > REF(C, 1)), 1, 0), 15) < SUM(IF((C < REF(C, 1)), 1, 0), 15);
            B25.Name = "B25";

            FormulaData A25 = SUM(IF((C > REF(C, 1)), 1, 0), 15) > SUM(IF((C < REF(C, 1)), 1, 0), 15);
            A25.Name = "A25";

            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");


            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            // 18-bar window, despite the 30 in the names. The 30-bar window is the B50 and A50
            // pair further down.
            FormulaData B30 = SUM(IF((C > REF(C, 1)), 1, 0), 18) < SUM(IF((C < REF(C, 1)), 1, 0), 18);
            B30.Name = "B30";

            FormulaData A30 = SUM(IF((C > REF(C, 1)), 1, 0), 18) > SUM(IF((C < REF(C, 1)), 1, 0), 18);
            A30.Name = "A30";

            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");


            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData B35 = SUM(IF((C > REF(C, 1)), 1, 0), 21) < SUM(IF((C < REF(C, 1)), 1, 0), 21);
            B35.Name = "B35";

            FormulaData A35 = SUM(IF((C > REF(C, 1)), 1, 0), 21) > SUM(IF((C < REF(C, 1)), 1, 0), 21);
            A35.Name = "A35";


            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");



            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            FormulaData B40 = SUM(IF((C > REF(C, 1)), 1, 0), 24) < SUM(IF((C < REF(C, 1)), 1, 0), 24);
            B40.Name = "B40";

            FormulaData A40 = SUM(IF((C > REF(C, 1)), 1, 0), 24) > SUM(IF((C < REF(C, 1)), 1, 0), 24);
            A40.Name = "A40";

            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");


            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData B45 = SUM(IF((C > REF(C, 1)), 1, 0), 27) < SUM(IF((C < REF(C, 1)), 1, 0), 27);
            B45.Name = "B45";

            FormulaData A45 = SUM(IF((C > REF(C, 1)), 1, 0), 27) > SUM(IF((C < REF(C, 1)), 1, 0), 27);
            A45.Name = "A45";

            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            // Longest window, 30 bars. Its Long50 flag drives the bottom strip, between band10 and
            // band11.
            FormulaData B50 = SUM(IF((C > REF(C, 1)), 1, 0), 30) < SUM(IF((C < REF(C, 1)), 1, 0), 30);
            B50.Name = "B50";

            FormulaData A50 = SUM(IF((C > REF(C, 1)), 1, 0), 30) > SUM(IF((C < REF(C, 1)), 1, 0), 30);
            A50.Name = "A50";

            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Each Long flag is 0 or 1, which the later Long == 1 and Long == 0 tests rely on, so
            // the sum runs from 0 to 10. Multiplying by 10 turns it into a percentage. With seven
            // of the ten flags set, Total is 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * new FormulaData(10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Simple 3-bar average of Total. For Totals of 70, 80 and 90 it gives 80, which
            // smooths single-bar flips of one flag.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Divisor for the ladder: 11 steps across the 0 to 110 range.
            FormulaData width = new FormulaData(11);
            width.Name = "width";
            FormulaData lowest = new FormulaData(0);
            lowest.Name = "lowest";
            FormulaData highest = new FormulaData(110);
            highest.Name = "highest";

            // (110 - 0) / 11 = 10. Each band therefore sits 10 units below the one above it, which
            // matches the 10 points one Long flag adds to Total.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // 110 - 10 = 100, the top of the first strip and the maximum Total can reach.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            // Each further band subtracts one BandWidth: 90 here, then 80, 70 and so on.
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

            // Tenth subtraction, so this lands at 0. The ten strips between band1 and band11
            // exactly cover Total's 0 to 100 scale.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");


/* long  - down to zero color*/
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);
            // The 3-bar strip spans band1 (100) and band2 (90). When Long5 is 1, track1 is 100 and
            // track2 is 90; when it is 0 they swap to 90 and 100. Either way the pair bounds the
            // same strip.
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");

            // Always the other edge of the strip from track1_Long5. Changing one of the two bands
            // without the other would change the strip's height.
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");

            // Fills between the two tracks only on bars where Long5 is 1, using the first brush.
            FormulaData Long5_Green = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            Long5_Green.SetAttrs("Brush#70008000");

            // Same strip, filled with the second brush on bars where Long5 is 0. Together with the
            // fill above, every bar with a 0 or 1 flag gets exactly one of the two colours.
            FormulaData Long5_Red = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            Long5_Red.SetAttrs("Brush#70800000");

            // Second strip down, between band2 (90) and band3 (80). Each later window shifts down
            // one band, following the same track1, track2, fill and fill pattern.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");

            FormulaData Long10_Green = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            Long10_Green.SetAttrs("Brush#70008000");

            FormulaData Long10_Red = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            Long10_Red.SetAttrs("Brush#70800000");

            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");

            FormulaData Long15_Green = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            Long15_Green.SetAttrs("Brush#70008000");

            FormulaData Long15_Red = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            Long15_Red.SetAttrs("Brush#70800000");

            // 12-bar window strip, from band4 (70) to band5 (60).
            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");

            FormulaData Long20_Green = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            Long20_Green.SetAttrs("Brush#70008000");

            FormulaData Long20_Red = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            Long20_Red.SetAttrs("Brush#70800000");

            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");

            FormulaData Long25_Green = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            Long25_Green.SetAttrs("Brush#70008000");

            FormulaData Long25_Red = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            Long25_Red.SetAttrs("Brush#70800000");

            // 18-bar window strip, from band6 (50) to band7 (40).
            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");

            FormulaData Long30_Green = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            Long30_Green.SetAttrs("Brush#70008000");

            FormulaData Long30_Red = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            Long30_Red.SetAttrs("Brush#70800000");

            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");

            FormulaData Long35_Green = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            Long35_Green.SetAttrs("Brush#70008000");

            FormulaData Long35_Red = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            Long35_Red.SetAttrs("Brush#70800000");

            // 24-bar window strip, from band8 (30) to band9 (20).
            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");

            FormulaData Long40_Green = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            Long40_Green.SetAttrs("Brush#70008000");

            FormulaData Long40_Red = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            Long40_Red.SetAttrs("Brush#70800000");

            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");

            FormulaData Long45_Green = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            Long45_Green.SetAttrs("Brush#70008000");

            FormulaData Long45_Red = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            Long45_Red.SetAttrs("Brush#70800000");

            // Bottom strip, between band10 (10) and band11 (0), driven by the 30-bar window.
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");

            // Same brush assignment as every other strip. Keeping all ten brushes identical is
            // what lets the colours compare across windows.
            FormulaData Long50_Green = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            Long50_Green.SetAttrs("Brush#70008000");

            FormulaData Long50_Red = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            Long50_Red.SetAttrs("Brush#70800000");

            // Turns off the text display for each of the twenty track series. The tracks are still
            // returned, because the fills are built from them.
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

            // Total and TotalA come first, followed by four series for each window in strip order
            // from top to bottom: the two tracks, then the fill for Long being 1 and the fill for
            // Long being 0.
            return new FormulaPackage(new FormulaData[]
            {
                Total, TotalA,

                track1_Long5,
                track2_Long5,
                Long5_Green, Long5_Red,

                track1_Long10,
                track2_Long10,
                Long10_Green, Long10_Red,

                track1_Long15,
                track2_Long15,
                Long15_Green, Long15_Red,

                track1_Long20,
                track2_Long20,
                Long20_Green, Long20_Red,

                track1_Long25,
                track2_Long25,
                Long25_Green, Long25_Red,

                track1_Long30,
                track2_Long30,
                Long30_Green, Long30_Red,

                track1_Long35,
                track2_Long35,
                Long35_Green, Long35_Red,

                track1_Long40,
                track2_Long40,
                Long40_Green, Long40_Red,

                track1_Long45,
                track2_Long45,
                Long45_Green, Long45_Red,

                track1_Long50,
                track2_Long50,
                Long50_Green, Long50_Red
            }, "");
        }

        /// <summary>
        /// Name under which the formula is shown. Description is left empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
