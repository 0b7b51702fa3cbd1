/*
 * Builds a chart indicator from closing prices that tracks ten weighted moving averages, with
 * lengths 6 to 60 in steps of 6, and marks each one as long or short. An average counts as long
 * when its most recent rise is more recent than its most recent fall. The long flags are summed
 * and scaled into a 0 to 100 score, which is then smoothed. Eleven fixed levels split the 0 to 110
 * range into strips, one per average, and each strip gets a fill that shows that average's state.
 * Run builds every series in order, each from ones made before it, and returns the plotted series
 * as one package.
 */
using JalveVel.Edge;

namespace VALLATRO.HK
{
    using DP = JalveVel.Edge.Scripting.DataProvider.IDataProvider;
    using JalveVel.Edge.Scripting;


    /// <summary>
    /// The class is listed under the "LANDERA" category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_6_Thru_60 : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Display name reported to the host. It differs from the class name, so a search by class
        /// name will not match what users see.
        /// </summary>
        override public string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty description, so the host has no help text for this indicator.
        /// </summary>
        override public string Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Nothing to set up here: all series are built inside Run from the provider passed to it.
        /// </summary>
        public HK_Oracle_Bands_PS_WMA_6_Thru_60()
        {
        }

        /// <summary>
        /// Called with the bar data and returns the full set of series to draw. It keeps no state
        /// between calls, so each call rebuilds everything from the provider it is given.
        /// </summary>
        override public FormulaPackage Run(DP DP)
        {
            // The provider must be stored before anything else, because the close series C and the
            // series functions below read their bars through it.
            DataProvider = DP;

            // A5 is true on bars where the 6-bar weighted average of close rose from the previous
            // bar, and B5 on bars where it fell. On a flat bar neither is set, so the last move
            // still decides the state. Each group of four lines below repeats this with a numeric
            // suffix that differs from the length: A5 uses 6, A10 uses 12, and so on up to A50
            // with 60.
            var A5 = WMA(C, 6) > REF(WMA(C, 6), 1); A5.Name = "A5";
            var B5 = WMA(C, 6) < REF(WMA(C, 6), 1); B5.Name = "B5";
            // Long5 compares how many bars have passed since the last rise and since the last
            // fall. For example, a rise 2 bars ago and a fall 7 bars ago gives 2 < 7, so the bar
            // is long. Short5 is the reverse test. The two can never both be true, and a bar can
            // only be neither when the two counts are equal.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // Same rise, fall and state logic over a 12-bar average. Each longer length below
            // reacts more slowly, so the longer-term flags change state less often.
            var A10 = WMA(C, 12) > REF(WMA(C, 12), 1); A10.Name = "A10";
            var B10 = WMA(C, 12) < REF(WMA(C, 12), 1); B10.Name = "B10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            var A15 = WMA(C, 18) > REF(WMA(C, 18), 1); A15.Name = "A15";
            var B15 = WMA(C, 18) < REF(WMA(C, 18), 1); B15.Name = "B15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            var A20 = WMA(C, 24) > REF(WMA(C, 24), 1); A20.Name = "A20";
            var B20 = WMA(C, 24) < REF(WMA(C, 24), 1); B20.Name = "B20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            var A25 = WMA(C, 30) > REF(WMA(C, 30), 1); A25.Name = "A25";
            var B25 = WMA(C, 30) < REF(WMA(C, 30), 1); B25.Name = "B25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            var A30 = WMA(C, 36) > REF(WMA(C, 36), 1); A30.Name = "A30";
            var B30 = WMA(C, 36) < REF(WMA(C, 36), 1); B30.Name = "B30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            var A35 = WMA(C, 42) > REF(WMA(C, 42), 1); A35.Name = "A35";
            var B35 = WMA(C, 42) < REF(WMA(C, 42), 1); B35.Name = "B35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            var A40 = WMA(C, 48) > REF(WMA(C, 48), 1); A40.Name = "A40";
            var B40 = WMA(C, 48) < REF(WMA(C, 48), 1); B40.Name = "B40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            var A45 = WMA(C, 54) > REF(WMA(C, 54), 1); A45.Name = "A45";
            var B45 = WMA(C, 54) < REF(WMA(C, 54), 1); B45.Name = "B45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            // Longest average, 60 bars. Its result feeds the bottom strip.
            var A50 = WMA(C, 60) > REF(WMA(C, 60), 1); A50.Name = "A50";
            var B50 = WMA(C, 60) < REF(WMA(C, 60), 1); B50.Name = "B50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
            // The Long flags are used here as 1 or 0 and summed, then scaled by 10, so the result
            // runs from 0 when none are long to 100 when all ten are. For example, seven long
            // averages give 70. Adding or removing an average would change this scale and break
            // its match with the band levels below.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar simple average of Total. It lags the raw count and evens out one-bar flips.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Fixed constants for the band grid: eleven bands over the range from 0 to 110.
            var width = (FormulaData)11; width.Name = "width";
            var lowest = (FormulaData)0; lowest.Name = "lowest";
            var highest = (FormulaData)110; highest.Name = "highest";
            // (110 - 0) / 11 = 10, so each strip is 10 units tall on the same scale as Total.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth from the one above. band1 = 100, band2 = 90, and
            // so on to band11 = 0. The strips between neighbouring bands are assigned in order,
            // from the 6-bar average at the top to the 60-bar average at the bottom.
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
            var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // The two track lines always sit on band1 and band2 and only swap with Long5. The
            // strip's edges stay at 100 and 90 whatever the state, and the fill condition alone
            // decides how the strip is painted.
            var track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            var track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // Fills the strip between the two track lines on bars where the average is long, using
            // the long brush.
            var trackFill_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); trackFill_Long5.SetAttrs("Brush#70008000");
            // Fills the same strip where Long5 is 0 with the short brush. Bars with neither flag
            // set, where the rise and fall counts are equal, also land here, because only Long5 is
            // tested.
            var trackFill_Short5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); trackFill_Short5.SetAttrs("Brush#70800000");
            // Same pattern for the 12-bar average in the strip from 90 to 80. Each block below
            // moves down one band and uses the next average.
            var track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            var track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            var trackFill_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); trackFill_Long10.SetAttrs("Brush#70008000");
            var trackFill_Short10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); trackFill_Short10.SetAttrs("Brush#70800000");
            var track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            var track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            var trackFill_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); trackFill_Long15.SetAttrs("Brush#70008000");
            var trackFill_Short15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); trackFill_Short15.SetAttrs("Brush#70800000");
            var track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            var track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            var trackFill_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); trackFill_Long20.SetAttrs("Brush#70008000");
            var trackFill_Short20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); trackFill_Short20.SetAttrs("Brush#70800000");
            var track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            var track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            var trackFill_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); trackFill_Long25.SetAttrs("Brush#70008000");
            var trackFill_Short25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); trackFill_Short25.SetAttrs("Brush#70800000");
            var track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            var track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            var trackFill_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); trackFill_Long30.SetAttrs("Brush#70008000");
            var trackFill_Short30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); trackFill_Short30.SetAttrs("Brush#70800000");
            var track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            var track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            var trackFill_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); trackFill_Long35.SetAttrs("Brush#70008000");
            var trackFill_Short35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); trackFill_Short35.SetAttrs("Brush#70800000");
            var track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            var track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            var trackFill_Long40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); trackFill_Long40.SetAttrs("Brush#70008000");
            var trackFill_Short40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); trackFill_Short40.SetAttrs("Brush#70800000");
            var track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            var track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            var trackFill_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); trackFill_Long45.SetAttrs("Brush#70008000");
            var trackFill_Short45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); trackFill_Short45.SetAttrs("Brush#70800000");
            // Bottom strip, from band10 at 10 down to band11 at 0, for the 60-bar average.
            var track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            var track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            var trackFill_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); trackFill_Long50.SetAttrs("Brush#70008000");
            var trackFill_Short50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); trackFill_Short50.SetAttrs("Brush#70800000");

            // Hides the value text of all twenty track lines. Their values are fixed band levels
            // and carry no information beyond the strip fills.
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

            // Total and TotalA come first, then the two track lines and two fills for each average
            // in order from 6 to 60. The raw flags and band series are not in the list, so they
            // are only used to build these outputs and are not drawn.
            return new FormulaPackage(new FormulaData[]
                  {
                        Total,
                        TotalA,
                        track1_Long5,
                        track2_Long5,
                        trackFill_Long5,
                        trackFill_Short5,
                        track1_Long10,
                        track2_Long10,
                        trackFill_Long10,
                        trackFill_Short10,
                        track1_Long15,
                        track2_Long15,
                        trackFill_Long15,
                        trackFill_Short15,
                        track1_Long20,
                        track2_Long20,
                        trackFill_Long20,
                        trackFill_Short20,
                        track1_Long25,
                        track2_Long25,
                        trackFill_Long25,
                        trackFill_Short25,
                        track1_Long30,
                        track2_Long30,
                        trackFill_Long30,
                        trackFill_Short30,
                        track1_Long35,
                        track2_Long35,
                        trackFill_Long35,
                        trackFill_Short35,
                        track1_Long40,
                        track2_Long40,
                        trackFill_Long40,
                        trackFill_Short40,
                        track1_Long45,
                        track2_Long45,
                        trackFill_Long45,
                        trackFill_Short45,
                        track1_Long50,
                        track2_Long50,
                        trackFill_Long50,
                        trackFill_Short50,
                  }, "");
        }
    }
}
