/*
 * Builds a chart indicator from closing prices that scores ten trend tests. Each test checks
 * whether the close-normalized linear-regression slope was above or below its own 15-bar average.
 * Run is the single entry point. It computes ten Long flags, sums them into Total and its 3-bar
 * average TotalA, then derives eleven evenly spaced levels from 100 down to 0. Each flag fills the
 * strip between two neighbouring levels with one of two brushes. Every series is named and styled
 * through Name and SetAttrs and returned in one FormulaPackage; LongName and Description return
 * fixed display strings.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{    
    /// <summary>
    /// The category string groups this formula under "HK" in the host's formula list; the class
    /// itself holds no fields, so every call of Run starts from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v3_3_Thru_30 : FormulaBase
    {        
        /// <summary>
        /// Builds all series from the provider in one pass and returns them in a fixed order:
        /// Total, TotalA, then four series per test from the shortest lookback to the longest. Each
        /// group holds track1, track2, the long fill and the short fill.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before any series below is built, so C and the other series
            // calls work on this provider's bars.
            DataProvider = DP;

            // Slope over 3 bars divided by the close, which turns the slope into a fraction of
            // price so that tests on differently priced symbols share a scale. The suffix 5 is not
            // the lookback: each block uses suffix × 3 / 5 bars, so Var5 uses 3, Var25 uses 15 and
            // Var50 uses 30.
            var V5 = SLOPELR(C, 3) / C;
            V5.Name = "Var5";
            // A5 and B5 are strict comparisons, so they are never both true on the same bar. Both
            // are false only when the slope equals its 15-bar average exactly.
            var A5 = V5 > MA(V5, 15);
            A5.Name = "A5";
            var B5 = V5 < MA(V5, 15);
            B5.Name = "B5";
            // 1 when A5 was true more recently than B5. Example: if Var5 is above its average
            // today, BARSSINCE(A5) is 0 and BARSSINCE(B5) is at least 1, so Long5 is 1. On a bar
            // where Var5 equals its average, neither count resets and the flag keeps the side of
            // the latest bar where they differed.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Mirror of Long5 with the comparison reversed. Because the two bar counts come from
            // conditions that never hold together, Long5 and Short5 are not both 1 on the same
            // bar.
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // Same steps as the Var5 block with a 6-bar slope; each following block adds 3 bars to
            // the lookback and keeps the 15-bar average and the strict comparisons.
            var V10 = SLOPELR(C, 6) / C;
            V10.Name = "Var10";
            var A10 = V10 > MA(V10, 15);
            A10.Name = "A10";
            var B10 = V10 < MA(V10, 15);
            B10.Name = "B10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            var V15 = SLOPELR(C, 9) / C;
            V15.Name = "Var15";
            var A15 = V15 > MA(V15, 15);
            A15.Name = "A15";
            var B15 = V15 < MA(V15, 15);
            B15.Name = "B15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            var V20 = SLOPELR(C, 12) / C;
            V20.Name = "Var20";
            var A20 = V20 > MA(V20, 15);
            A20.Name = "A20";
            var B20 = V20 < MA(V20, 15);
            B20.Name = "B20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            var V25 = SLOPELR(C, 15) / C;
            V25.Name = "Var25";
            var A25 = V25 > MA(V25, 15);
            A25.Name = "A25";
            var B25 = V25 < MA(V25, 15);
            B25.Name = "B25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            var V30 = SLOPELR(C, 18) / C;
            V30.Name = "Var30";
            var A30 = V30 > MA(V30, 15);
            A30.Name = "A30";
            var B30 = V30 < MA(V30, 15);
            B30.Name = "B30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            var V35 = SLOPELR(C, 21) / C;
            V35.Name = "Var35";
            var A35 = V35 > MA(V35, 15);
            A35.Name = "A35";
            var B35 = V35 < MA(V35, 15);
            B35.Name = "B35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            var V40 = SLOPELR(C, 24) / C;
            V40.Name = "Var40";
            var A40 = V40 > MA(V40, 15);
            A40.Name = "A40";
            var B40 = V40 < MA(V40, 15);
            B40.Name = "B40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            var V45 = SLOPELR(C, 27) / C;
            V45.Name = "Var45";
            var A45 = V45 > MA(V45, 15);
            A45.Name = "A45";
            var B45 = V45 < MA(V45, 15);
            B45.Name = "B45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            // Longest lookback, 30 bars. Its flag drives the lowest strip, between band10 and
            // band11.
            var V50 = SLOPELR(C, 30) / C;
            V50.Name = "Var50";
            var A50 = V50 > MA(V50, 15);
            A50.Name = "A50";
            var B50 = V50 < MA(V50, 15);
            B50.Name = "B50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Each Long flag is 0 or 1, so the sum runs from 0 to 10 and the factor 10 maps it to
            // 0–100. For example, seven long tests give 70, which lines up with the band levels
            // below.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar simple average of Total, which smooths single-bar flips. For example,
            // totals of 60, 70 and 80 average to 70.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Eleven equal steps between lowest and highest give eleven levels below highest:
            // band1 through band11.
            var width = (FormulaData)11d;
            width.Name = "width";

            var lowest = (FormulaData)0d;
            lowest.Name = "lowest";

            // A top of 110 with 11 steps makes each step exactly 10, so band1 sits at 100 and
            // matches the maximum of Total.
            var highest = (FormulaData)110d;
            highest.Name = "highest";

            // (110 − 0) / 11 = 10. Changing highest, lowest or width moves every band and breaks
            // the match between band levels and the 0–100 Total scale.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band is the one above minus BandWidth: band1 = 100, band2 = 90, and so on.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            // Ends at 110 − 11 × 10 = 0, the same value as lowest. The ten strips between band1
            // and band11 therefore cover 100 down to 0, one per test.
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // The Var5 test owns the top strip, between band1 (100) and band2 (90). When Long5 is
            // 1, track1 is the upper edge; otherwise the two edges trade places. The pair always
            // spans the same 10-unit strip, so only the order of the edges depends on the flag.
            var track1_Long5 =  IF((Long5 == 1), band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            // Always the band that track1 did not pick, so track1 and track2 never coincide and
            // the fill between them never collapses.
            var track2_Long5 =  IF((Long5 == 1), band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");

            // Fills the strip with the long brush on bars where Long5 is 1.
            var fillrgn_Long5 = FILLRGN((Long5 == 1), track1_Long5, track2_Long5);
            fillrgn_Long5.SetAttrs("Brush#70008000");

            // Uses Long5 == 0 instead of Short5, so this fill also covers bars where neither flag
            // is set. Every bar of the strip therefore gets one of the two brushes.
            var fillrgn_Short5 = FILLRGN((Long5 == 0), track1_Long5, track2_Long5);
            fillrgn_Short5.SetAttrs("Brush#70800000");

            // Same pattern one strip lower, between band2 (90) and band3 (80). Test k (k = 1 for
            // Var5 up to 10 for Var50) uses band k and band k+1, so the strips run in lookback
            // order from top to bottom.
            var track1_Long10 =  IF((Long10 == 1), band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            var track2_Long10 =  IF((Long10 == 1), band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");

            var fillrgn_Long10 = FILLRGN((Long10 == 1), track1_Long10, track2_Long10);
            fillrgn_Long10.SetAttrs("Brush#70008000");

            var fillrgn_Short10 = FILLRGN((Long10 == 0), track1_Long10, track2_Long10);
            fillrgn_Short10.SetAttrs("Brush#70800000");

            var track1_Long15 =  IF((Long15 == 1), band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            var track2_Long15 =  IF((Long15 == 1), band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");

            var fillrgn_Long15 = FILLRGN((Long15 == 1), track1_Long15, track2_Long15);
            fillrgn_Long15.SetAttrs("Brush#70008000");

            var fillrgn_Short15 = FILLRGN((Long15 == 0), track1_Long15, track2_Long15);
            fillrgn_Short15.SetAttrs("Brush#70800000");

            var track1_Long20 =  IF((Long20 == 1), band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            var track2_Long20 =  IF((Long20 == 1), band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");

            var fillrgn_Long20 = FILLRGN((Long20 == 1), track1_Long20, track2_Long20);
            fillrgn_Long20.SetAttrs("Brush#70008000");

            var fillrgn_Short20 = FILLRGN((Long20 == 0), track1_Long20, track2_Long20);
            fillrgn_Short20.SetAttrs("Brush#70800000");

            var track1_Long25 =  IF((Long25 == 1), band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            var track2_Long25 =  IF((Long25 == 1), band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");

            var fillrgn_Long25 = FILLRGN((Long25 == 1), track1_Long25, track2_Long25);
            fillrgn_Long25.SetAttrs("Brush#70008000");

            var fillrgn_Short25 = FILLRGN((Long25 == 0), track1_Long25, track2_Long25);
            fillrgn_Short25.SetAttrs("Brush#70800000");

            var track1_Long30 =  IF((Long30 == 1), band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            var track2_Long30 =  IF((Long30 == 1), band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");

            var fillrgn_Long30 = FILLRGN((Long30 == 1), track1_Long30, track2_Long30);
            fillrgn_Long30.SetAttrs("Brush#70008000");

            var fillrgn_Short30 = FILLRGN((Long30 == 0), track1_Long30, track2_Long30);
            fillrgn_Short30.SetAttrs("Brush#70800000");

            var track1_Long35 =  IF((Long35 == 1), band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            var track2_Long35 =  IF((Long35 == 1), band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");

            var fillrgn_Long35 = FILLRGN((Long35 == 1), track1_Long35, track2_Long35);
            fillrgn_Long35.SetAttrs("Brush#70008000");

            var fillrgn_Short35 = FILLRGN((Long35 == 0), track1_Long35, track2_Long35);
            fillrgn_Short35.SetAttrs("Brush#70800000");

            var track1_Long40 =  IF((Long40 == 1), band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            var track2_Long40 =  IF((Long40 == 1), band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");

            var fillrgn_Long40 = FILLRGN((Long40 == 1), track1_Long40, track2_Long40);
            fillrgn_Long40.SetAttrs("Brush#70008000");

            var fillrgn_Short40 = FILLRGN((Long40 == 0), track1_Long40, track2_Long40);
            fillrgn_Short40.SetAttrs("Brush#70800000");

            var track1_Long45 =  IF((Long45 == 1), band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            var track2_Long45 =  IF((Long45 == 1), band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");

            var fillrgn_Long45 = FILLRGN((Long45 == 1), track1_Long45, track2_Long45);
            fillrgn_Long45.SetAttrs("Brush#70008000");

            var fillrgn_Short45 = FILLRGN((Long45 == 0), track1_Long45, track2_Long45);
            fillrgn_Short45.SetAttrs("Brush#70800000");

            // The last test uses band10 (10) and band11 (0), so the ten strips together fill the
            // full 0–100 range.
            var track1_Long50 =  IF((Long50 == 1), band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            var track2_Long50 =  IF((Long50 == 1), band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");

            var fillrgn_Long50 = FILLRGN((Long50 == 1), track1_Long50, track2_Long50);
            fillrgn_Long50.SetAttrs("Brush#70008000");

            var fillrgn_Short50 = FILLRGN((Long50 == 0), track1_Long50, track2_Long50);
            fillrgn_Short50.SetAttrs("Brush#70800000");

            // Text visibility is switched off for all twenty track series; Total, TotalA and the
            // fill series are not passed here and keep the host's default.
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
            
            // The order of this array is the order the host receives the series in; the second
            // argument is passed as an empty string.
            return new FormulaPackage(new FormulaData[]
                    {  
                       Total,
                       TotalA,
                       track1_Long5,
                       track2_Long5,
                       fillrgn_Long5,
                       fillrgn_Short5,
                       track1_Long10,
                       track2_Long10,
                       fillrgn_Long10,
                       fillrgn_Short10,
                       track1_Long15,
                       track2_Long15,
                       fillrgn_Long15,
                       fillrgn_Short15,
                       track1_Long20,
                       track2_Long20,
                       fillrgn_Long20,
                       fillrgn_Short20,
                       track1_Long25,
                       track2_Long25,
                       fillrgn_Long25,
                       fillrgn_Short25,
                       track1_Long30,
                       track2_Long30,
                       fillrgn_Long30,
                       fillrgn_Short30,
                       track1_Long35,
                       track2_Long35,
                       fillrgn_Long35,
                       fillrgn_Short35,
                       track1_Long40,
                       track2_Long40,
                       fillrgn_Long40,
                       fillrgn_Short40,
                       track1_Long45,
                       track2_Long45,
                       fillrgn_Long45,
                       fillrgn_Short45,
                       track1_Long50,
                       track2_Long50,
                       fillrgn_Long50,
                       fillrgn_Short50
                    }, "");

        }


        /// <summary>
        /// Fixed display name that the host shows for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Empty description; no text is given beyond LongName.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
