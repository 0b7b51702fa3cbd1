/*
 * Builds a chart indicator that checks, over ten lookback windows of 11, 22, 33 and so on up to
 * 110 bars, whether rising or falling closes most recently held the majority, and draws each
 * window's state as a filled horizontal strip. Run follows the same steps for every window. It
 * counts up and down closes, turns the counts into a Long flag that persists until the majority
 * flips, and then places that flag on its own strip. The ten flags are also summed into a 0 to 100
 * Total with a three-bar average. Every series is derived from the close series C, so the provider
 * assignment at the start of Run has to come before any of it.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Holds no fields of its own, so each call to Run rebuilds every series from the provider
    /// passed in.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_11_Thru_110 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_11_Thru_110()
        {
        }

        /// <summary>
        /// Builds all plotted series in one pass and returns them as a single package. The order of
        /// the statements matters only where one series feeds the next: A and B feed Long, Long
        /// feeds Total and the tracks, and the bands feed the tracks.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned first so the base class has its data source before C and the helper calls
            // below are evaluated.
            base.DataProvider = DP;
            
            // IF(C > REF(C, 1), 1, 0) marks each bar whose close is above the previous close, and
            // SUM over 11 bars counts those bars. B5 is true when down closes outnumber up closes
            // in that window. Unchanged closes count toward neither side. For example, 6 ups, 4
            // downs and 1 unchanged make A5 true and B5 false.
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 11) < SUM(IF(C < REF(C, 1), 1, 0), 11);
            B5.Name = "B5";
            // A5 and B5 cannot both be true on the same bar. When the counts tie, both are false
            // on that bar.
            FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 11) > SUM(IF(C < REF(C, 1), 1, 0), 11);
            A5.Name = "A5";
            // Long5 holds when the last bar with an up majority is more recent than the last bar
            // with a down majority. Tied bars therefore keep the earlier state. For example, if A5
            // was last true 2 bars ago and B5 was last true 7 bars ago, then 2 < 7 and Long5 is 1.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // The mirror comparison of Long5. Because A5 and B5 are never true on the same bar,
            // the two bar counts differ once both conditions have occurred, so only one of Long5
            // and Short5 holds.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            
            // Repeats the count with a 22-bar window. Each later block adds 11 more bars, so the
            // suffix number times 2.2 gives the window length, for example 10 gives 22 and 50
            // gives 110.
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 22) < SUM(IF(C < REF(C, 1), 1, 0), 22);
            B10.Name = "B10";
            FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 22) > SUM(IF(C < REF(C, 1), 1, 0), 22);
            A10.Name = "A10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            
            // A 33-bar window. Longer windows change majority less often, so their Long flags flip
            // less frequently than the shorter ones.
            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 33) < SUM(IF(C < REF(C, 1), 1, 0), 33);
            B15.Name = "B15";
            FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 33) > SUM(IF(C < REF(C, 1), 1, 0), 33);
            A15.Name = "A15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            
            // A 44-bar window, built the same way as the blocks above.
            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 44) < SUM(IF(C < REF(C, 1), 1, 0), 44);
            B20.Name = "B20";
            FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 44) > SUM(IF(C < REF(C, 1), 1, 0), 44);
            A20.Name = "A20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            
            // A 55-bar window, built the same way.
            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 55) < SUM(IF(C < REF(C, 1), 1, 0), 55);
            B25.Name = "B25";
            FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 55) > SUM(IF(C < REF(C, 1), 1, 0), 55);
            A25.Name = "A25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            
            // A 66-bar window, built the same way.
            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 66) < SUM(IF(C < REF(C, 1), 1, 0), 66);
            B30.Name = "B30";
            FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 66) > SUM(IF(C < REF(C, 1), 1, 0), 66);
            A30.Name = "A30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            
            // A 77-bar window, built the same way.
            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 77) < SUM(IF(C < REF(C, 1), 1, 0), 77);
            B35.Name = "B35";
            FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 77) > SUM(IF(C < REF(C, 1), 1, 0), 77);
            A35.Name = "A35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            
            // An 88-bar window, built the same way.
            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 88) < SUM(IF(C < REF(C, 1), 1, 0), 88);
            B40.Name = "B40";
            FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 88) > SUM(IF(C < REF(C, 1), 1, 0), 88);
            A40.Name = "A40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            // A 99-bar window. Here the name assignment sits on the same line as the series it
            // names.
            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 99) < SUM(IF(C < REF(C, 1), 1, 0), 99);B45.Name = "B45";
            FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 99) > SUM(IF(C < REF(C, 1), 1, 0), 99);A45.Name = "A45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            
            // The 110-bar window, the longest one. It matches the highest value on the band scale.
            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 110) < SUM(IF(C < REF(C, 1), 1, 0), 110);
            B50.Name = "B50";
            FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 110) > SUM(IF(C < REF(C, 1), 1, 0), 110);
            A50.Name = "A50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            
            
            // Adds the ten Long flags and scales the sum by 10, so each window in the Long state
            // adds 10. With seven windows Long, Total is 70. The range is 0 to 100, which fits the
            // 0 to 110 band scale used below.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; 
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of Total. It smooths single-bar jumps of 10 or more when
            // several windows flip at once.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // These three values define the band scale. Changing width, lowest or highest moves
            // every band and every strip built from them.
            FormulaData width = 11; 
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 gives 10, the height of each strip.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth from highest. band1 is 100, band2 is 90, and so on
            // down to band11 at 0. Window k uses the strip between band k and band k+1.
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
            
            
            // Both tracks always lie on band1 and band2, the strip from 100 down to 90. Long5
            // decides which track takes the upper edge. When Long5 is 1, track1 is 100 and track2
            // is 90, and the pair swaps when Long5 is 0.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // Two fills share the same strip. aLong5 applies when Long5 == 1 and bLong5 applies
            // when Long5 == 0, so on each bar the strip gets exactly one of the two brushes.
            FormulaData aLong5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            aLong5.SetAttrs("Brush#70008000");
            FormulaData bLong5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            bLong5.SetAttrs("Brush#70800000");
            // The 22-bar window sits one strip lower, between band2 at 90 and band3 at 80. Each
            // following block shifts down by another band.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData aLong10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            aLong10.SetAttrs("Brush#70008000");
            FormulaData bLong10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            bLong10.SetAttrs("Brush#70800000");
            // The 33-bar window's strip runs from band3 down to band4.
            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData aLong15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            aLong15.SetAttrs("Brush#70008000");
            FormulaData bLong15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            bLong15.SetAttrs("Brush#70800000");
            // The 44-bar window's strip runs from band4 down to band5.
            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData aLong20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            aLong20.SetAttrs("Brush#70008000");
            FormulaData bLong20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            bLong20.SetAttrs("Brush#70800000");
            // The 55-bar window's strip runs from band5 down to band6.
            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData aLong25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            aLong25.SetAttrs("Brush#70008000");
            FormulaData bLong25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            bLong25.SetAttrs("Brush#70800000");
            // The 66-bar window's strip runs from band6 down to band7.
            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData aLong30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            aLong30.SetAttrs("Brush#70008000");
            FormulaData bLong30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            bLong30.SetAttrs("Brush#70800000");
            // The 77-bar window's strip runs from band7 down to band8.
            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData aLong35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            aLong35.SetAttrs("Brush#70008000");
            FormulaData bLong35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            bLong35.SetAttrs("Brush#70800000");
            // The 88-bar window's strip runs from band8 down to band9.
            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData aLong40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            aLong40.SetAttrs("Brush#70008000");
            FormulaData bLong40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            bLong40.SetAttrs("Brush#70800000");
            // The 99-bar window's strip runs from band9 down to band10.
            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData aLong45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            aLong45.SetAttrs("Brush#70008000");
            FormulaData bLong45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            bLong45.SetAttrs("Brush#70800000");
            // The last strip runs from band10 at 10 down to band11 at 0. That is why eleven bands
            // are needed for ten windows.
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData aLong50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            aLong50.SetAttrs("Brush#70008000");
            FormulaData bLong50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            bLong50.SetAttrs("Brush#70800000");
            
            // Applied to all twenty track series, one pair per window. The fill and Total series
            // are not covered by these calls.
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

            // Only Total, TotalA and, for each window, its two tracks and two fills are packaged.
            // The A, B, Short, band and scale series are used here only as inputs. Within each
            // window the tracks come before their fills.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA, track1_Long5, track2_Long5, aLong5, bLong5, track1_Long10, track2_Long10, aLong10, bLong10, track1_Long15, track2_Long15, aLong15, bLong15, track1_Long20, track2_Long20, aLong20, bLong20, track1_Long25, track2_Long25, aLong25, bLong25, track1_Long30, track2_Long30, aLong30, bLong30, track1_Long35, track2_Long35, aLong35, bLong35, track1_Long40, track2_Long40, aLong40, bLong40, track1_Long45, track2_Long45, aLong45, bLong45, track1_Long50, track2_Long50, aLong50, bLong50}
                , "");
        }

        /// <summary>
        /// Display name reported by the formula, separate from the class name.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
