/*
 * Builds a chart indicator that follows ten weighted moving averages of the series C, with periods
 * 5 to 50 in steps of 5, and marks whether each average most recently rose or fell. The ten 0/1
 * flags are summed into a score from 0 to 100, with a 3-bar smoothed copy. Each flag also drives a
 * colored strip 10 units tall, and the strips are stacked from 100 down to 0 on the same vertical
 * scale as the score. Run builds everything as FormulaData series in one pass and returns the
 * series to plot in a FormulaPackage. DataProvider must be assigned first, because every series is
 * derived from it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// oracle
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA : FormulaBase  
    {
        /// <summary>
        /// Holds no setup; all input arrives through the provider passed to Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Weighted_MA()
        {

        }
        /// <summary>
        /// Sets DataProvider, then derives every series from C through chained operators. Later
        /// series only combine earlier ones, so the blocks below must keep their top-down order.
        /// The result is the package whose array lists what the chart draws.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Must come first: C and the library functions below read from DataProvider, so any
            // series built before this assignment would have no data.
            DataProvider = DP;

            // A5 is 1 on bars where the 5-period weighted average is above its value one bar
            // earlier, and B5 is 1 where it is below. On a flat bar neither is set, so a flat
            // stretch does not change the direction that Long5 reports.
            FormulaData A5 = WEIGHTEDMA(C, 5) > REF(WEIGHTEDMA(C, 5), 1);
            A5.Name = "A5";
            FormulaData B5 = WEIGHTEDMA(C, 5) < REF(WEIGHTEDMA(C, 5), 1);
            B5.Name = "B5";
            // Compares bars elapsed since the last rise with bars elapsed since the last fall.
            // Example: a rise 2 bars ago and a fall 6 bars ago give 2 < 6, so Long5 is 1, and it
            // stays 1 until a later fall is more recent. A5 and B5 are never true on the same bar,
            // so once both have occurred the two counts differ and exactly one of Long5 and Short5
            // is 1.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");

            // Mirror of Long5: 1 when the most recent fall is nearer than the most recent rise.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");


            // Same rise/fall/latest-direction pattern with a 10-bar average. Each block from here
            // to period 50 differs only in its period, so an edit to one block has to be repeated
            // in all ten to keep the strips comparable.
            FormulaData A10 = WEIGHTEDMA(C, 10) > REF(WEIGHTEDMA(C, 10), 1);
            A10.Name = "A10";
            FormulaData B10 = WEIGHTEDMA(C, 10) < REF(WEIGHTEDMA(C, 10), 1);
            B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData A15 = WEIGHTEDMA(C, 15) > REF(WEIGHTEDMA(C, 15), 1);
            A15.Name = "A15";
            FormulaData B15 = WEIGHTEDMA(C, 15) < REF(WEIGHTEDMA(C, 15), 1);
            B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");


            FormulaData A20 = WEIGHTEDMA(C, 20) > REF(WEIGHTEDMA(C, 20), 1);
            A20.Name = "A20";
            FormulaData B20 = WEIGHTEDMA(C, 20) < REF(WEIGHTEDMA(C, 20), 1);
            B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData A25 = WEIGHTEDMA(C, 25) > REF(WEIGHTEDMA(C, 25), 1);
            A25.Name = "A25";
            FormulaData B25 = WEIGHTEDMA(C, 25) < REF(WEIGHTEDMA(C, 25), 1);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");


            // Period 30 block; same logic, feeding band6 to band7 below.
            FormulaData A30 = WEIGHTEDMA(C, 30) > REF(WEIGHTEDMA(C, 30), 1);
            A30.Name = "A30";
            FormulaData B30 = WEIGHTEDMA(C, 30) < REF(WEIGHTEDMA(C, 30), 1);
            B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData A35 = WEIGHTEDMA(C, 35) > REF(WEIGHTEDMA(C, 35), 1);
            A35.Name = "A35";
            FormulaData B35 = WEIGHTEDMA(C, 35) < REF(WEIGHTEDMA(C, 35), 1);
            B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");


            FormulaData A40 = WEIGHTEDMA(C, 40) > REF(WEIGHTEDMA(C, 40), 1);
            A40.Name = "A40";
            FormulaData B40 = WEIGHTEDMA(C, 40) < REF(WEIGHTEDMA(C, 40), 1);
            B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData A45 = WEIGHTEDMA(C, 45) > REF(WEIGHTEDMA(C, 45), 1);
            A45.Name = "A45";
            FormulaData B45 = WEIGHTEDMA(C, 45) < REF(WEIGHTEDMA(C, 45), 1);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");


            // Longest period, 50. It changes direction least often, so its flag and the bottom
            // strip flip the least.
            FormulaData A50 = WEIGHTEDMA(C, 50) > REF(WEIGHTEDMA(C, 50), 1);
            A50.Name = "A50";
            FormulaData B50 = WEIGHTEDMA(C, 50) < REF(WEIGHTEDMA(C, 50), 1);
            B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");



            // Each LongN is 0 or 1, so the sum counts how many of the ten averages last rose, from
            // 0 to 10. Multiplying by 10 puts it on the 0 to 100 scale shared with the bands.
            // Example: 7 rising periods give 70, which lies in the band for period 35's strip
            // region.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

             // A 3-bar moving average of Total that damps one-bar flips. Example: Total values of
             // 70, 80 and 90 give 80 on the third bar.
             FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // These three constants set the band grid: BandWidth = (110 - 0) / 11 = 10. Changing
            // highest or width moves every band line and strip together.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // The bands step down from highest by BandWidth: band1 = 100, band2 = 90, and so on to
            // band11 = 0, so band k = 110 - 10k. Each consecutive pair bounds one period's strip,
            // and eleven lines give exactly ten strips for the ten periods.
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


            // Period 5 owns the top strip, between band1 (100) and band2 (90). When Long5 is 1,
            // track1 is the upper edge; otherwise the two tracks swap. Either way the pair spans
            // the same 90 to 100 region, so only which series holds which edge changes.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");

            // FILLRGN fills between the two tracks on bars where its condition holds. BuyLong5
            // paints bars with Long5 equal to 1 and SellLong5 paints bars with Long5 equal to 0,
            // each with its own brush. Because Long5 is only ever 0 or 1, each bar of the strip
            // gets exactly one of the two fills.
            FormulaData BuyLong5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            BuyLong5.SetAttrs("Brush#70008000");
            FormulaData SellLong5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            SellLong5.SetAttrs("Brush#70800000");


            // Period 10 moves one band lower, to band2 and band3 (90 down to 80). Every later
            // period shifts down one more band, so a strip's height on the chart shows which
            // period it belongs to.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");

            FormulaData BuyLong10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            BuyLong10.SetAttrs("Brush#70008000");
            FormulaData SellLong10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            SellLong10.SetAttrs("Brush#70800000");


            // Period 15 strip: band3 to band4, 80 down to 70.
            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");

            FormulaData BuyLong15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            BuyLong15.SetAttrs("Brush#70008000");
            FormulaData SellLong15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            SellLong15.SetAttrs("Brush#70800000");


            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");

            FormulaData BuyLong20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            BuyLong20.SetAttrs("Brush#70008000");
            FormulaData SellLong20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            SellLong20.SetAttrs("Brush#70800000");


            // Period 25 strip: band5 to band6, 60 down to 50, the middle of the stack.
            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");

            FormulaData BuyLong25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            BuyLong25.SetAttrs("Brush#70008000");
            FormulaData SellLong25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            SellLong25.SetAttrs("Brush#70800000");


            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");

            FormulaData BuyLong30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            BuyLong30.SetAttrs("Brush#70008000");
            FormulaData SellLong30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            SellLong30.SetAttrs("Brush#70800000");


            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");

            FormulaData BuyLong35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            BuyLong35.SetAttrs("Brush#70008000");
            FormulaData SellLong35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            SellLong35.SetAttrs("Brush#70800000");


            // Period 40 strip: band8 to band9, 30 down to 20.
            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");

            FormulaData BuyLong40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            BuyLong40.SetAttrs("Brush#70008000");
            FormulaData SellLong40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            SellLong40.SetAttrs("Brush#70800000");


            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");

            FormulaData BuyLong45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            BuyLong45.SetAttrs("Brush#70008000");
            FormulaData SellLong45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            SellLong45.SetAttrs("Brush#70800000");



            // Period 50 takes the bottom strip, band10 to band11 (10 down to 0), so it ends
            // exactly at lowest.
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");

            // Same paired fills as the other periods, on the bottom strip.
            FormulaData BuyLong50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            BuyLong50.SetAttrs("Brush#70008000");
            FormulaData SellLong50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            SellLong50.SetAttrs("Brush#70800000");

            // Turns off the text display for every track series. Total and TotalA are not passed
            // here, so they keep their text.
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

            // Only the series in this array are handed back. The band lines and the A/B flags are
            // not listed; they reach the chart only through the tracks and fills built from them.
            // The order is Total and TotalA first, then four series per period from 5 to 50. The
            // trailing empty string is passed as the package's second argument.
            return new FormulaPackage(
                new FormulaData[] { 
                    Total ,TotalA ,
                    track1_Long5,track2_Long5,BuyLong5,SellLong5,
                    track1_Long10,track2_Long10,BuyLong10,SellLong10,
                    track1_Long15,track2_Long15,BuyLong15,SellLong15,
                    track1_Long20,track2_Long20,BuyLong20,SellLong20,
                    track1_Long25,track2_Long25,BuyLong25,SellLong25,
                    track1_Long30,track2_Long30,BuyLong30,SellLong30,
                    track1_Long35,track2_Long35,BuyLong35,SellLong35,
                    track1_Long40,track2_Long40,BuyLong40,SellLong40,
                    track1_Long45,track2_Long45,BuyLong45,SellLong45,track1_Long50,track2_Long50,BuyLong50,SellLong50
                     },"");
        }


        /// <summary>
        /// Name reported for the formula: "Bands".
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
