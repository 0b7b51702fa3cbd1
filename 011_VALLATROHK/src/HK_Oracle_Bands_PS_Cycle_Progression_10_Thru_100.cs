/*
 * Builds a chart indicator from closing prices. For ten look-back windows of 10 to 100 bars, it
 * flags whether a majority of up closes happened more recently than a majority of down closes. Run
 * turns each window into a 0/1 flag, adds the ten flags and scales the sum by 10 into a Total from
 * 0 to 100, and also plots a 3-bar average of that Total. It then lays out eleven evenly spaced
 * levels from 100 down to 0 and gives each window its own strip between two neighbouring levels.
 * Each strip is filled with one of two brushes according to that window's flag. All of this is
 * built as FormulaData series in one pass, and only the Total lines, the strip edges and the fills
 * go back in the returned FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute groups this indicator under "LANDERA" among the available formulas.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_10_Thru_100 : FormulaBase
    {
        /// <summary>
        /// Takes no arguments and sets up nothing, because Run receives its data source as a
        /// parameter on each call.
        /// </summary>
        public HK_Oracle_Bands_PS_Cycle_Progression_10_Thru_100() { }

        /// <summary>
        /// Builds every series from the provider's bars and returns them in drawing order. The
        /// series depend on one another in the order written, so a definition cannot move above the
        /// series it reads.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before any series is built, so that C and the functions
            // below work on this provider's bars.
            DataProvider = DP;


            // IF(C > REF(C, 1), 1, 0) is 1 on each bar that closed above the previous close, and
            // SUM adds those bars over the last 10. B5 is true when down closes outnumber up
            // closes in that window, and A5 on the next line is true for the reverse. Example: 6
            // up, 3 down and 1 unchanged bar make A5 true and B5 false. Unchanged closes count in
            // neither sum, so a 5-to-5 split leaves both false on that bar.
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 10) < SUM(IF(C < REF(C, 1), 1, 0), 10); B5.Name = "B5";
            FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 10) > SUM(IF(C < REF(C, 1), 1, 0), 10); A5.Name = "A5";
            // Long5 is 1 when A5 was true more recently than B5. Example: A5 is true on the
            // current bar, so BARSSINCE(A5) is 0, and B5 was last true 7 bars ago, so Long5 is 1.
            // On a bar where A5 and B5 are both false, the flag keeps following whichever of them
            // was true last.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            // Each block repeats the same test over a longer window. The number in a series name
            // is half its window, so the 10 block uses 20 bars, and so on up to the 50 block with
            // 100 bars.
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 20) < SUM(IF(C < REF(C, 1), 1, 0), 20); B10.Name = "B10";
            FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 20) > SUM(IF(C < REF(C, 1), 1, 0), 20); A10.Name = "A10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 30) < SUM(IF(C < REF(C, 1), 1, 0), 30); B15.Name = "B15";
            FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 30) > SUM(IF(C < REF(C, 1), 1, 0), 30); A15.Name = "A15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 40) < SUM(IF(C < REF(C, 1), 1, 0), 40); B20.Name = "B20";
            FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 40) > SUM(IF(C < REF(C, 1), 1, 0), 40); A20.Name = "A20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 50) < SUM(IF(C < REF(C, 1), 1, 0), 50); B25.Name = "B25";
            FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 50) > SUM(IF(C < REF(C, 1), 1, 0), 50); A25.Name = "A25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 60) < SUM(IF(C < REF(C, 1), 1, 0), 60); B30.Name = "B30";
            FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 60) > SUM(IF(C < REF(C, 1), 1, 0), 60); A30.Name = "A30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 70) < SUM(IF(C < REF(C, 1), 1, 0), 70); B35.Name = "B35";
            FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 70) > SUM(IF(C < REF(C, 1), 1, 0), 70); A35.Name = "A35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 80) < SUM(IF(C < REF(C, 1), 1, 0), 80); B40.Name = "B40";
            FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 80) > SUM(IF(C < REF(C, 1), 1, 0), 80); A40.Name = "A40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 90) < SUM(IF(C < REF(C, 1), 1, 0), 90); B45.Name = "B45";
            FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 90) > SUM(IF(C < REF(C, 1), 1, 0), 90); A45.Name = "A45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            // The last block uses the longest window, 100 bars. Its flag therefore changes most
            // slowly and fills the lowest strip.
            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 100) < SUM(IF(C < REF(C, 1), 1, 0), 100); B50.Name = "B50";
            FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 100) > SUM(IF(C < REF(C, 1), 1, 0), 100); A50.Name = "A50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");





            // Each Long flag is 0 or 1, so the sum of the ten flags runs from 0 to 10. Multiplying
            // by 10 scales it to 0–100, the same range the band levels below cover. Example: seven
            // windows with a flag of 1 give 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of Total. Example: Totals of 60, 80 and 70 on the last
            // three bars give 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");



            // width, lowest and highest fix the band grid. width sets how many equal steps the
            // range from lowest to highest is cut into.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // Each step is (110 - 0) / 11 = 10. Changing any of the three values above moves every
            // band level, and with it every strip.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // The levels step down from highest by BandWidth: band1 is 100, band2 is 90, and so on
            // down to band11 at 0. With these values, band k equals 110 - 10k.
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
            // band11 lands exactly on lowest, 0, because 110 is eleven steps of 10. Eleven levels
            // bound ten strips, one for each window.
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");






            // The 10-bar flag owns the top strip, between band1 at 100 and band2 at 90. Which edge
            // is track1 depends on the flag, but the strip always spans the same two levels.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            // track2 takes whichever level track1 did not. Together the two lines always cover
            // band1 and band2, just in the opposite order.
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // Fills the area between the two track lines with the first brush on bars where Long5
            // is 1.
            FormulaData trackFill_Long5_True = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); trackFill_Long5_True.SetAttrs("Brush#70008000");
            // Same strip, second brush, on bars where Long5 is 0. Since the flag is either 0 or 1,
            // exactly one of the two fills applies on any bar.
            FormulaData trackFill_Long5_False = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); trackFill_Long5_False.SetAttrs("Brush#70800000");

            // Each next window takes the strip one step lower, so the 20-bar window fills the
            // strip between 90 and 80. Every block repeats the same four series as the top strip.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData trackFill_Long10_True = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); trackFill_Long10_True.SetAttrs("Brush#70008000");
            FormulaData trackFill_Long10_False = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); trackFill_Long10_False.SetAttrs("Brush#70800000");

            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData trackFill_Long15_True = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); trackFill_Long15_True.SetAttrs("Brush#70008000");
            FormulaData trackFill_Long15_False = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); trackFill_Long15_False.SetAttrs("Brush#70800000");

            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData trackFill_Long20_True = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); trackFill_Long20_True.SetAttrs("Brush#70008000");
            FormulaData trackFill_Long20_False = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); trackFill_Long20_False.SetAttrs("Brush#70800000");

            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData trackFill_Long25_True = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); trackFill_Long25_True.SetAttrs("Brush#70008000");
            FormulaData trackFill_Long25_False = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); trackFill_Long25_False.SetAttrs("Brush#70800000");

            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData trackFill_Long30_True = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); trackFill_Long30_True.SetAttrs("Brush#70008000");
            FormulaData trackFill_Long30_False = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); trackFill_Long30_False.SetAttrs("Brush#70800000");

            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData trackFill_Long35_True = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); trackFill_Long35_True.SetAttrs("Brush#70008000");
            FormulaData trackFill_Long35_False = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); trackFill_Long35_False.SetAttrs("Brush#70800000");

            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData trackFill_Long40_True = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); trackFill_Long40_True.SetAttrs("Brush#70008000");
            FormulaData trackFill_Long40_False = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); trackFill_Long40_False.SetAttrs("Brush#70800000");

            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData trackFill_Long45_True = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); trackFill_Long45_True.SetAttrs("Brush#70008000");
            FormulaData trackFill_Long45_False = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); trackFill_Long45_False.SetAttrs("Brush#70800000");

            // The 100-bar window takes the bottom strip, between band10 at 10 and band11 at 0.
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData trackFill_Long50_True = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); trackFill_Long50_True.SetAttrs("Brush#70008000");
            FormulaData trackFill_Long50_False = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); trackFill_Long50_False.SetAttrs("Brush#70800000");



            // Each of the twenty track lines is passed to SETTEXTVISIBLE with false. Total, TotalA
            // and the fills are not.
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


            // The package lists Total and TotalA first, then for each window in turn its two track
            // lines and its two fills. The 10-bar window comes first and the 100-bar window last.
            // The band levels, A/B conditions and Long flags are used only to build these series
            // and are not returned themselves.
            return new FormulaPackage(new FormulaData[] { Total, TotalA,


                                                    track1_Long5,track2_Long5,trackFill_Long5_True,trackFill_Long5_False,
                                                    track1_Long10,track2_Long10,trackFill_Long10_True,trackFill_Long10_False,
                                                    track1_Long15,track2_Long15,trackFill_Long15_True,trackFill_Long15_False,
                                                    track1_Long20,track2_Long20,trackFill_Long20_True,trackFill_Long20_False,
                                                    track1_Long25,track2_Long25,trackFill_Long25_True,trackFill_Long25_False,
                                                    track1_Long30,track2_Long30,trackFill_Long30_True,trackFill_Long30_False,
                                                    track1_Long35,track2_Long35,trackFill_Long35_True,trackFill_Long35_False,
                                                    track1_Long40,track2_Long40,trackFill_Long40_True,trackFill_Long40_False,
                                                    track1_Long45,track2_Long45,trackFill_Long45_True,trackFill_Long45_False,
                                                    track1_Long50,track2_Long50,trackFill_Long50_True,trackFill_Long50_False
        },

                                          "");
        }

        /// <summary>
        /// Returns the fixed name "Bands".
        /// </summary>
        public override string LongName => "Bands";

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description => "";
    }

}
