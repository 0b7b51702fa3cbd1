/*
 * Builds a chart indicator that scores the trend over ten lookback windows, from 5 to 50 bars in
 * steps of 5. For each window it counts up-closes against down-closes, then marks the window long
 * when the last bar with more ups is more recent than the last bar with more downs. Run turns
 * these flags into a 0 to 100 Total line, a 3-bar average of it and a fixed 50 line. It also
 * stacks ten coloured horizontal strips, one per window, whose fill shows each window's current
 * state. Every series is built once from the data provider handed to Run and returned together in
 * a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the indicator in the HK user category; the class holds no fields, so each Run call
    /// builds all series from scratch.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression()
        {
        }

        /// <summary>
        /// Builds every series from the supplied provider and returns only the lines and fills to
        /// be drawn; the intermediate flags and band levels are used solely as inputs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any formula below, so that the close series C and the other series are
            // read from the provider passed in.
            DataProvider = DP;

            // IF(C > REF(C, 1), 1, 0) is 1 on a bar that closed above the prior close, so SUM over
            // 5 counts up-closes in the last 5 bars; the second SUM counts down-closes the same
            // way. B5 holds when downs outnumber ups. Unchanged closes count in neither sum.
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 5) < SUM(IF(C < REF(C, 1), 1, 0), 5); B5.Name = "B5";
            // A5 is the mirror test. Example: 3 up, 1 down and 1 flat gives A5 true and B5 false,
            // while 2 up, 2 down and 1 flat leaves both false, so ties favour neither side.
            FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 5) > SUM(IF(C < REF(C, 1), 1, 0), 5); A5.Name = "A5";
            // BARSSINCE gives how long ago each condition last held, and Long5 is 1 when A5 is the
            // more recent. Example: A5 last true 2 bars ago and B5 6 bars ago gives 2 < 6, so
            // Long5 is 1 and Short5 is 0. A5 and B5 can never hold on the same bar, so once both
            // have occurred the two distances differ and exactly one of Long5 or Short5 is 1.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            // Same four-step test as the 5-bar block, with a 10-bar window; each later block only
            // changes the window length.
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 10) < SUM(IF(C < REF(C, 1), 1, 0), 10); B10.Name = "B10";
            FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 10) > SUM(IF(C < REF(C, 1), 1, 0), 10); A10.Name = "A10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 15) < SUM(IF(C < REF(C, 1), 1, 0), 15); B15.Name = "B15";
            FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 15) > SUM(IF(C < REF(C, 1), 1, 0), 15); A15.Name = "A15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 20) < SUM(IF(C < REF(C, 1), 1, 0), 20); B20.Name = "B20";
            FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 20) > SUM(IF(C < REF(C, 1), 1, 0), 20); A20.Name = "A20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 25) < SUM(IF(C < REF(C, 1), 1, 0), 25); B25.Name = "B25";
            FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 25) > SUM(IF(C < REF(C, 1), 1, 0), 25); A25.Name = "A25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 30) < SUM(IF(C < REF(C, 1), 1, 0), 30); B30.Name = "B30";
            FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 30) > SUM(IF(C < REF(C, 1), 1, 0), 30); A30.Name = "A30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 35) < SUM(IF(C < REF(C, 1), 1, 0), 35); B35.Name = "B35";
            FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 35) > SUM(IF(C < REF(C, 1), 1, 0), 35); A35.Name = "A35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 40) < SUM(IF(C < REF(C, 1), 1, 0), 40); B40.Name = "B40";
            FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 40) > SUM(IF(C < REF(C, 1), 1, 0), 40); A40.Name = "A40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 45) < SUM(IF(C < REF(C, 1), 1, 0), 45); B45.Name = "B45";
            FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 45) > SUM(IF(C < REF(C, 1), 1, 0), 45); A45.Name = "A45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            // Last and longest window, at 50 bars; it needs the most history before either sum
            // covers a full window.
            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 50) < SUM(IF(C < REF(C, 1), 1, 0), 50); B50.Name = "B50";
            FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 50) > SUM(IF(C < REF(C, 1), 1, 0), 50); A50.Name = "A50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // 总分计算
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            // Total is the count of windows currently long, times 10, so it runs from 0 to 100 in
            // steps of 10. Example: 7 of the 10 windows long gives 70. Adding or removing a window
            // changes this range and the strip layout below.
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar simple average of Total. Example: 60, 70 and 80 on the last three bars gives
            // 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // A constant 50, the middle of Total's range, used as a reference line.
            FormulaData DRAWLINE = (FormulaData)50d; DRAWLINE.SetAttrs(" Color#FF000000,Width2,Label50");
            FormulaData width = (FormulaData)11d; width.Name = "width";
            FormulaData lowest = (FormulaData)0d; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110d; highest.Name = "highest";
            // (110 - 0) / 11 gives a band spacing of 10. The highest value is 110 rather than 100,
            // so that subtracting one spacing puts the first band at 100, level with Total's top.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band sits one spacing below the previous one: band1 = 100, band2 = 90, down to
            // band11 = 0. These eleven levels bound ten strips, one per window.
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

            // The 5-bar window owns the top strip, between band1 (100) and band2 (90). When Long5
            // is 1, track1 is the upper edge and track2 the lower; when it is 0 they swap. Either
            // way the two tracks span the same strip.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // The fill condition picks the brush: this region is filled only on bars where Long5
            // is 1.
            FormulaData FILLRGN_Long5_Long = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); FILLRGN_Long5_Long.SetAttrs("Brush#70008000");
            // This region is filled on bars where Long5 is 0, which includes bars before both
            // conditions have occurred. Since Long5 is either 0 or 1, exactly one of the two fills
            // applies on each bar.
            FormulaData FILLRGN_Long5_Short = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); FILLRGN_Long5_Short.SetAttrs("Brush#70800000");

            // Each longer window moves down one strip; the 10-bar window uses band2 to band3,
            // which is 90 to 80.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_Long10_Long = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); FILLRGN_Long10_Long.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_Long10_Short = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); FILLRGN_Long10_Short.SetAttrs("Brush#70800000");

            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_Long15_Long = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); FILLRGN_Long15_Long.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_Long15_Short = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); FILLRGN_Long15_Short.SetAttrs("Brush#70800000");

            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_Long20_Long = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); FILLRGN_Long20_Long.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_Long20_Short = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); FILLRGN_Long20_Short.SetAttrs("Brush#70800000");

            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_Long25_Long = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); FILLRGN_Long25_Long.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_Long25_Short = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); FILLRGN_Long25_Short.SetAttrs("Brush#70800000");

            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_Long30_Long = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); FILLRGN_Long30_Long.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_Long30_Short = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); FILLRGN_Long30_Short.SetAttrs("Brush#70800000");

            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_Long35_Long = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); FILLRGN_Long35_Long.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_Long35_Short = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); FILLRGN_Long35_Short.SetAttrs("Brush#70800000");

            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_Long40_Long = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); FILLRGN_Long40_Long.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_Long40_Short = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); FILLRGN_Long40_Short.SetAttrs("Brush#70800000");

            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_Long45_Long = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); FILLRGN_Long45_Long.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_Long45_Short = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); FILLRGN_Long45_Short.SetAttrs("Brush#70800000");

            // The 50-bar window takes the bottom strip, from band10 (10) to band11 (0).
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_Long50_Long = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); FILLRGN_Long50_Long.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_Long50_Short = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); FILLRGN_Long50_Short.SetAttrs("Brush#70800000");

            // Hides the text labels of all twenty track lines, so only their lines and the fills
            // between them show.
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

            // Output order is Total, TotalA, the 50 line, then four entries per window (two
            // tracks, long fill, short fill) from 5 to 50 bars. The band levels and the A, B and
            // Short series are left out, so they are not plotted on their own.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA, DRAWLINE,
                track1_Long5, track2_Long5, FILLRGN_Long5_Long, FILLRGN_Long5_Short,
                track1_Long10, track2_Long10, FILLRGN_Long10_Long, FILLRGN_Long10_Short,
                track1_Long15, track2_Long15, FILLRGN_Long15_Long, FILLRGN_Long15_Short,
                track1_Long20, track2_Long20, FILLRGN_Long20_Long, FILLRGN_Long20_Short,
                track1_Long25, track2_Long25, FILLRGN_Long25_Long, FILLRGN_Long25_Short,
                track1_Long30, track2_Long30, FILLRGN_Long30_Long, FILLRGN_Long30_Short,
                track1_Long35, track2_Long35, FILLRGN_Long35_Long, FILLRGN_Long35_Short,
                track1_Long40, track2_Long40, FILLRGN_Long40_Long, FILLRGN_Long40_Short,
                track1_Long45, track2_Long45, FILLRGN_Long45_Long, FILLRGN_Long45_Short,
                track1_Long50, track2_Long50, FILLRGN_Long50_Long, FILLRGN_Long50_Short
            }, "");
        }

        /// <summary>
        /// The display name shown for the indicator; the description is left empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
